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
}
