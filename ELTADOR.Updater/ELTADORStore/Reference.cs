namespace ELTADOR.Updater.ELTADORStore {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Xml;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://vendor.example/WebService/definitions.xsd")]
    public class Product {
        
        private long productIDField;
        
        private long netsuiteIDField;
        
        private string sKUField;
        
        private int productTypeIDField;
        
        private ProductStatus statusField;
        
        private float priceField;
        
        private double weightField;
        
        private string uRLField;
        
        private string downloadURLField;
        
        private System.DateTime availableDateField;
        
        private int shipFromIDField;
        
        private bool isPhysicalShipField;
        
        private int productListOrderPriorityIDField;
        
        private string nameField;
        
        private string descriptionField;
        
        private string titleField;
        
        private string whatsIncludedField;
        
        private string systemRequirementsField;
        
        private string hardwareCompatabilityField;
        
        private VersionType productVersionField;
        
        private float upgradePriceField;
        
        public long ProductID {
            get {
                return this.productIDField;
            }
            set {
                this.productIDField = value;
            }
        }
        
        public long NetsuiteID {
            get {
                return this.netsuiteIDField;
            }
            set {
                this.netsuiteIDField = value;
            }
        }
        
        public string SKU {
            get {
                return this.sKUField;
            }
            set {
                this.sKUField = value;
            }
        }
        
        public int ProductTypeID {
            get {
                return this.productTypeIDField;
            }
            set {
                this.productTypeIDField = value;
            }
        }
        
        public ProductStatus Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        public float Price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
            }
        }
        
        public double Weight {
            get {
                return this.weightField;
            }
            set {
                this.weightField = value;
            }
        }
        
        public string URL {
            get {
                return this.uRLField;
            }
            set {
                this.uRLField = value;
            }
        }
        
        public string DownloadURL {
            get {
                return this.downloadURLField;
            }
            set {
                this.downloadURLField = value;
            }
        }
        
        public System.DateTime AvailableDate {
            get {
                return this.availableDateField;
            }
            set {
                this.availableDateField = value;
            }
        }
        
        public int ShipFromID {
            get {
                return this.shipFromIDField;
            }
            set {
                this.shipFromIDField = value;
            }
        }
        
        public bool IsPhysicalShip {
            get {
                return this.isPhysicalShipField;
            }
            set {
                this.isPhysicalShipField = value;
            }
        }
        
        public int ProductListOrderPriorityID {
            get {
                return this.productListOrderPriorityIDField;
            }
            set {
                this.productListOrderPriorityIDField = value;
            }
        }
        
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        public string Title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
        
        public string WhatsIncluded {
            get {
                return this.whatsIncludedField;
            }
            set {
                this.whatsIncludedField = value;
            }
        }
        
        public string SystemRequirements {
            get {
                return this.systemRequirementsField;
            }
            set {
                this.systemRequirementsField = value;
            }
        }
        
        public string HardwareCompatability {
            get {
                return this.hardwareCompatabilityField;
            }
            set {
                this.hardwareCompatabilityField = value;
            }
        }
        
        public VersionType ProductVersion {
            get {
                return this.productVersionField;
            }
            set {
                this.productVersionField = value;
            }
        }
        
        public float UpgradePrice {
            get {
                return this.upgradePriceField;
            }
            set {
                this.upgradePriceField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/")]
    public class WriteResponse {
        
        private bool successField;
        
        private long internalIDField;
        
        private string errorMessageField;
        
        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        public long InternalID {
            get {
                return this.internalIDField;
            }
            set {
                this.internalIDField = value;
            }
        }
        
        public string ErrorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ELTADORWebStoreServiceSoap", Namespace="http://www.vendor.example/")]
    public class ELTADORWebStoreService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private AuthHeader authHeaderValueField;
        
        private System.Threading.SendOrPostCallback GetAvailablePatchesOperationCompleted;
        
        public ELTADORWebStoreService() {
            this.Url = global::ELTADOR.Updater.Properties.Settings.Default.ELTADOR_Updater_ELTADORStore_ELTADORWebStoreService;
        }
        
        public AuthHeader AuthHeaderValue {
            get {
                return this.authHeaderValueField;
            }
            set {
                this.authHeaderValueField = value;
            }
        }
        
        public event GetAvailablePatchesCompletedEventHandler GetAvailablePatchesCompleted;
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/GetIncrementalUpdates", RequestNamespace="http://www.vendor.example/", ResponseNamespace="http://www.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Update[] GetIncrementalUpdates(ProductType productType, string version) {
            object[] results = this.Invoke("GetIncrementalUpdates", new object[] {
                        productType,
                        version});
            return ((Update[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/GetAvailablePatches", RequestNamespace="http://www.vendor.example/", ResponseNamespace="http://www.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Update[] GetAvailablePatches(UpdateableProduct[] products) {
            object[] results = this.Invoke("GetAvailablePatches", new object[] {
                        products});
            return ((Update[])(results[0]));
        }
        
        public void GetAvailablePatchesAsync(UpdateableProduct[] products) {
            this.GetAvailablePatchesAsync(products, null);
        }
        
        public void GetAvailablePatchesAsync(UpdateableProduct[] products, object userState) {
            if ((this.GetAvailablePatchesOperationCompleted == null)) {
                this.GetAvailablePatchesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAvailablePatchesOperationCompleted);
            }
            this.InvokeAsync("GetAvailablePatches", new object[] {
                        products}, this.GetAvailablePatchesOperationCompleted, userState);
        }
        
        private void OnGetAvailablePatchesOperationCompleted(object arg) {
            if ((this.GetAvailablePatchesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAvailablePatchesCompleted(this, new GetAvailablePatchesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.vendor.example/", IsNullable=false)]
    public class AuthHeader : System.Web.Services.Protocols.SoapHeader {
        
        private string usernameField;
        
        private string passwordField;
        
        private string customerLanguageField;
        
        private string applicationNameField;
        
        public string Username {
            get {
                return this.usernameField;
            }
            set {
                this.usernameField = value;
            }
        }
        
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        public string CustomerLanguage {
            get {
                return this.customerLanguageField;
            }
            set {
                this.customerLanguageField = value;
            }
        }
        
        public string ApplicationName {
            get {
                return this.applicationNameField;
            }
            set {
                this.applicationNameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/")]
    public class Update {
        
        private int updateIDField;
        
        private string productNameField;
        
        private string serverVersionNumberField;
        
        private string hTTPDownloadURLField;
        
        private string hTTPDownloadURL64BitField;
        
        private string fileSizeField;
        
        private string extractLocationField;
        
        private string updateTagField;
        
        public int UpdateID {
            get {
                return this.updateIDField;
            }
            set {
                this.updateIDField = value;
            }
        }
        
        public string ProductName {
            get {
                return this.productNameField;
            }
            set {
                this.productNameField = value;
            }
        }
        
        public string ServerVersionNumber {
            get {
                return this.serverVersionNumberField;
            }
            set {
                this.serverVersionNumberField = value;
            }
        }
        
        public string HTTPDownloadURL {
            get {
                return this.hTTPDownloadURLField;
            }
            set {
                this.hTTPDownloadURLField = value;
            }
        }
        
        public string HTTPDownloadURL64Bit {
            get {
                return this.hTTPDownloadURL64BitField;
            }
            set {
                this.hTTPDownloadURL64BitField = value;
            }
        }
        
        public string FileSize {
            get {
                return this.fileSizeField;
            }
            set {
                this.fileSizeField = value;
            }
        }
        
        public string ExtractLocation {
            get {
                return this.extractLocationField;
            }
            set {
                this.extractLocationField = value;
            }
        }
        
        public string UpdateTag {
            get {
                return this.updateTagField;
            }
            set {
                this.updateTagField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/")]
    public enum ProductType {
        
        CentralApplicationUpdate,
        
        LaptopApplicationUpdate,
        
        PCMilerApplicationUpdate,
        
        PCMCarrierApplicationUpdate,
        
        DTODApplicationUpdate,
        
        PCMWWApplicationUpdate,
        
        PCMilerRailApplicationUpdate,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/")]
    public class UpdateableProduct {
        
        private ProductType categoryField;
        
        private string versionNumberField;
        
        public ProductType Category {
            get {
                return this.categoryField;
            }
            set {
                this.categoryField = value;
            }
        }
        
        public string VersionNumber {
            get {
                return this.versionNumberField;
            }
            set {
                this.versionNumberField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://vendor.example/WebService/definitions.xsd")]
    public enum ProductStatus {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://vendor.example/WebService/definitions.xsd")]
    public class VersionType {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void GetAvailablePatchesCompletedEventHandler(object sender, GetAvailablePatchesCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetAvailablePatchesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetAvailablePatchesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public Update[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Update[])(this.results[0]));
            }
        }
    }
}
