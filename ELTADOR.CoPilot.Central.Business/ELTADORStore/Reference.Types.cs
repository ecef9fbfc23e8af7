namespace ELTADOR.CoPilot.Central.Business.ELTADORStore {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://eltador.com/WebService/definitions.xsd")]
    public partial class Address {
        
        private long addressIDField;
        
        private long customerIDField;
        
        private string shippingNameField;
        
        private string labelField;
        
        private string companyField;
        
        private string address1Field;
        
        private string address2Field;
        
        private string cityField;
        
        private string stateField;
        
        private string zipField;
        
        private string countryField;
        
        private string homePhoneField;
        
        private string workPhoneField;
        
        private bool isDefaultField;
        
        private bool displayField;
        
        private int addressTypeField;
        
        /// <remarks/>
        public long AddressID {
            get {
                return this.addressIDField;
            }
            set {
                this.addressIDField = value;
            }
        }
        
        /// <remarks/>
        public long CustomerID {
            get {
                return this.customerIDField;
            }
            set {
                this.customerIDField = value;
            }
        }
        
        /// <remarks/>
        public string ShippingName {
            get {
                return this.shippingNameField;
            }
            set {
                this.shippingNameField = value;
            }
        }
        
        /// <remarks/>
        public string Label {
            get {
                return this.labelField;
            }
            set {
                this.labelField = value;
            }
        }
        
        /// <remarks/>
        public string Company {
            get {
                return this.companyField;
            }
            set {
                this.companyField = value;
            }
        }
        
        /// <remarks/>
        public string Address1 {
            get {
                return this.address1Field;
            }
            set {
                this.address1Field = value;
            }
        }
        
        /// <remarks/>
        public string Address2 {
            get {
                return this.address2Field;
            }
            set {
                this.address2Field = value;
            }
        }
        
        /// <remarks/>
        public string City {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
            }
        }
        
        /// <remarks/>
        public string State {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        /// <remarks/>
        public string Zip {
            get {
                return this.zipField;
            }
            set {
                this.zipField = value;
            }
        }
        
        /// <remarks/>
        public string Country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
            }
        }
        
        /// <remarks/>
        public string HomePhone {
            get {
                return this.homePhoneField;
            }
            set {
                this.homePhoneField = value;
            }
        }
        
        /// <remarks/>
        public string WorkPhone {
            get {
                return this.workPhoneField;
            }
            set {
                this.workPhoneField = value;
            }
        }
        
        /// <remarks/>
        public bool IsDefault {
            get {
                return this.isDefaultField;
            }
            set {
                this.isDefaultField = value;
            }
        }
        
        /// <remarks/>
        public bool Display {
            get {
                return this.displayField;
            }
            set {
                this.displayField = value;
            }
        }
        
        /// <remarks/>
        public int AddressType {
            get {
                return this.addressTypeField;
            }
            set {
                this.addressTypeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://eltador.com/WebService/definitions.xsd")]
    public partial class Order {
        
        private long orderIDField;
        
        private long customerIDField;
        
        private OrderDetails[] orderDetailsField;
        
        private OrderStatus orderStatusField;
        
        private int currencyIDField;
        
        private System.DateTime creditCardExpirationDateField;
        
        private string nameOnCreditCardField;
        
        private string creditCardNumberField;
        
        private int cardTypeField;
        
        private string securityCodeField;
        
        private string verisignIDField;
        
        private string verisignReturnCodeField;
        
        private float subTotalField;
        
        private float taxAmountField;
        
        private float orderTotalField;
        
        private float shippingCostField;
        
        private int taxRateIDField;
        
        private float taxRateField;
        
        private bool taxShippingField;
        
        private string mapSetIdsField;
        
        private string orderSaltField;
        
        private System.DateTime authorizedDateField;
        
        private System.DateTime authorizingDateField;
        
        private Address billingAddressField;
        
        private Address shippingAddressField;
        
        private int shippingMethodIDField;
        
        private int netSuiteShippingMethodIDField;
        
        private string iPAddressField;
        
        /// <remarks/>
        public long OrderID {
            get {
                return this.orderIDField;
            }
            set {
                this.orderIDField = value;
            }
        }
        
        /// <remarks/>
        public long CustomerID {
            get {
                return this.customerIDField;
            }
            set {
                this.customerIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("OrderDetails")]
        public OrderDetails[] OrderDetails {
            get {
                return this.orderDetailsField;
            }
            set {
                this.orderDetailsField = value;
            }
        }
        
        /// <remarks/>
        public OrderStatus OrderStatus {
            get {
                return this.orderStatusField;
            }
            set {
                this.orderStatusField = value;
            }
        }
        
        /// <remarks/>
        public int CurrencyID {
            get {
                return this.currencyIDField;
            }
            set {
                this.currencyIDField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime CreditCardExpirationDate {
            get {
                return this.creditCardExpirationDateField;
            }
            set {
                this.creditCardExpirationDateField = value;
            }
        }
        
        /// <remarks/>
        public string NameOnCreditCard {
            get {
                return this.nameOnCreditCardField;
            }
            set {
                this.nameOnCreditCardField = value;
            }
        }
        
        /// <remarks/>
        public string CreditCardNumber {
            get {
                return this.creditCardNumberField;
            }
            set {
                this.creditCardNumberField = value;
            }
        }
        
        /// <remarks/>
        public int CardType {
            get {
                return this.cardTypeField;
            }
            set {
                this.cardTypeField = value;
            }
        }
        
        /// <remarks/>
        public string SecurityCode {
            get {
                return this.securityCodeField;
            }
            set {
                this.securityCodeField = value;
            }
        }
        
        /// <remarks/>
        public string VerisignID {
            get {
                return this.verisignIDField;
            }
            set {
                this.verisignIDField = value;
            }
        }
        
        /// <remarks/>
        public string VerisignReturnCode {
            get {
                return this.verisignReturnCodeField;
            }
            set {
                this.verisignReturnCodeField = value;
            }
        }
        
        /// <remarks/>
        public float SubTotal {
            get {
                return this.subTotalField;
            }
            set {
                this.subTotalField = value;
            }
        }
        
        /// <remarks/>
        public float TaxAmount {
            get {
                return this.taxAmountField;
            }
            set {
                this.taxAmountField = value;
            }
        }
        
        /// <remarks/>
        public float OrderTotal {
            get {
                return this.orderTotalField;
            }
            set {
                this.orderTotalField = value;
            }
        }
        
        /// <remarks/>
        public float ShippingCost {
            get {
                return this.shippingCostField;
            }
            set {
                this.shippingCostField = value;
            }
        }
        
        /// <remarks/>
        public int TaxRateID {
            get {
                return this.taxRateIDField;
            }
            set {
                this.taxRateIDField = value;
            }
        }
        
        /// <remarks/>
        public float TaxRate {
            get {
                return this.taxRateField;
            }
            set {
                this.taxRateField = value;
            }
        }
        
        /// <remarks/>
        public bool TaxShipping {
            get {
                return this.taxShippingField;
            }
            set {
                this.taxShippingField = value;
            }
        }
        
        /// <remarks/>
        public string MapSetIds {
            get {
                return this.mapSetIdsField;
            }
            set {
                this.mapSetIdsField = value;
            }
        }
        
        /// <remarks/>
        public string OrderSalt {
            get {
                return this.orderSaltField;
            }
            set {
                this.orderSaltField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime AuthorizedDate {
            get {
                return this.authorizedDateField;
            }
            set {
                this.authorizedDateField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime AuthorizingDate {
            get {
                return this.authorizingDateField;
            }
            set {
                this.authorizingDateField = value;
            }
        }
        
        /// <remarks/>
        public Address BillingAddress {
            get {
                return this.billingAddressField;
            }
            set {
                this.billingAddressField = value;
            }
        }
        
        /// <remarks/>
        public Address ShippingAddress {
            get {
                return this.shippingAddressField;
            }
            set {
                this.shippingAddressField = value;
            }
        }
        
        /// <remarks/>
        public int ShippingMethodID {
            get {
                return this.shippingMethodIDField;
            }
            set {
                this.shippingMethodIDField = value;
            }
        }
        
        /// <remarks/>
        public int NetSuiteShippingMethodID {
            get {
                return this.netSuiteShippingMethodIDField;
            }
            set {
                this.netSuiteShippingMethodIDField = value;
            }
        }
        
        /// <remarks/>
        public string IPAddress {
            get {
                return this.iPAddressField;
            }
            set {
                this.iPAddressField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://eltador.com/WebService/definitions.xsd")]
    public partial class OrderDetails {
        
        private long productIDField;
        
        private string sKUField;
        
        private string productNameField;
        
        private int quantityField;
        
        private float unitPriceField;
        
        private bool physicalProductField;
        
        /// <remarks/>
        public long ProductID {
            get {
                return this.productIDField;
            }
            set {
                this.productIDField = value;
            }
        }
        
        /// <remarks/>
        public string SKU {
            get {
                return this.sKUField;
            }
            set {
                this.sKUField = value;
            }
        }
        
        /// <remarks/>
        public string ProductName {
            get {
                return this.productNameField;
            }
            set {
                this.productNameField = value;
            }
        }
        
        /// <remarks/>
        public int Quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        /// <remarks/>
        public float UnitPrice {
            get {
                return this.unitPriceField;
            }
            set {
                this.unitPriceField = value;
            }
        }
        
        /// <remarks/>
        public bool PhysicalProduct {
            get {
                return this.physicalProductField;
            }
            set {
                this.physicalProductField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://eltador.com/WebService/definitions.xsd")]
    public partial class Product {
        
        private long productIDField;
        
        private long netsuiteIDField;
        
        private string sKUField;
        
        private int productTypeIDField;
        
        private float priceField;
        
        private string downloadURLField;
        
        private bool isPhysicalShipField;
        
        private string nameField;
        
        private string descriptionField;
        
        private float upgradePriceField;
        
        /// <remarks/>
        public long ProductID {
            get {
                return this.productIDField;
            }
            set {
                this.productIDField = value;
            }
        }
        
        /// <remarks/>
        public long NetsuiteID {
            get {
                return this.netsuiteIDField;
            }
            set {
                this.netsuiteIDField = value;
            }
        }
        
        /// <remarks/>
        public string SKU {
            get {
                return this.sKUField;
            }
            set {
                this.sKUField = value;
            }
        }
        
        /// <remarks/>
        public int ProductTypeID {
            get {
                return this.productTypeIDField;
            }
            set {
                this.productTypeIDField = value;
            }
        }
        
        /// <remarks/>
        public float Price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
            }
        }
        
        /// <remarks/>
        public string DownloadURL {
            get {
                return this.downloadURLField;
            }
            set {
                this.downloadURLField = value;
            }
        }
        
        /// <remarks/>
        public bool IsPhysicalShip {
            get {
                return this.isPhysicalShipField;
            }
            set {
                this.isPhysicalShipField = value;
            }
        }
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        public float UpgradePrice {
            get {
                return this.upgradePriceField;
            }
            set {
                this.upgradePriceField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://eltador.com/WebService/definitions.xsd")]
    public partial class CreditCard {
        
        private string cardTypeField;
        
        private string cardNumberField;
        
        private int cVVField;
        
        private System.DateTime startDateField;
        
        private System.DateTime expirationDateField;
        
        private int issueValueField;
        
        private float amountField;
        
        private float taxAmountField;
        
        private long orderIDField;
        
        private string customerNameField;
        
        private string emailField;
        
        private string addressField;
        
        private string cityField;
        
        private string stateField;
        
        private string zipCodeField;
        
        private string countryField;
        
        private int currencyCodeIDField;
        
        private string orderDescriptionField;
        
        private string eLTADORDivisionField;
        
        private string centinelOrderIdField;
        
        /// <remarks/>
        public string CardType {
            get {
                return this.cardTypeField;
            }
            set {
                this.cardTypeField = value;
            }
        }
        
        /// <remarks/>
        public string CardNumber {
            get {
                return this.cardNumberField;
            }
            set {
                this.cardNumberField = value;
            }
        }
        
        /// <remarks/>
        public int CVV {
            get {
                return this.cVVField;
            }
            set {
                this.cVVField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime StartDate {
            get {
                return this.startDateField;
            }
            set {
                this.startDateField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime ExpirationDate {
            get {
                return this.expirationDateField;
            }
            set {
                this.expirationDateField = value;
            }
        }
        
        /// <remarks/>
        public int IssueValue {
            get {
                return this.issueValueField;
            }
            set {
                this.issueValueField = value;
            }
        }
        
        /// <remarks/>
        public float Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
        
        /// <remarks/>
        public float TaxAmount {
            get {
                return this.taxAmountField;
            }
            set {
                this.taxAmountField = value;
            }
        }
        
        /// <remarks/>
        public long OrderID {
            get {
                return this.orderIDField;
            }
            set {
                this.orderIDField = value;
            }
        }
        
        /// <remarks/>
        public string CustomerName {
            get {
                return this.customerNameField;
            }
            set {
                this.customerNameField = value;
            }
        }
        
        /// <remarks/>
        public string Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        /// <remarks/>
        public string Address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
        
        /// <remarks/>
        public string City {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
            }
        }
        
        /// <remarks/>
        public string State {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        /// <remarks/>
        public string ZipCode {
            get {
                return this.zipCodeField;
            }
            set {
                this.zipCodeField = value;
            }
        }
        
        /// <remarks/>
        public string Country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
            }
        }
        
        /// <remarks/>
        public int CurrencyCodeID {
            get {
                return this.currencyCodeIDField;
            }
            set {
                this.currencyCodeIDField = value;
            }
        }
        
        /// <remarks/>
        public string OrderDescription {
            get {
                return this.orderDescriptionField;
            }
            set {
                this.orderDescriptionField = value;
            }
        }
        
        /// <remarks/>
        public string ELTADORDivision {
            get {
                return this.eLTADORDivisionField;
            }
            set {
                this.eLTADORDivisionField = value;
            }
        }
        
        /// <remarks/>
        public string CentinelOrderId {
            get {
                return this.centinelOrderIdField;
            }
            set {
                this.centinelOrderIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.eltador.com/")]
    public partial class CentinelSecureResponse {
        
        private string errorNumberField;
        
        private string cardEnrolledField;
        
        private string payloadField;
        
        private string transactionIdField;
        
        private string orderIdField;
        
        private string acsURLField;
        
        /// <remarks/>
        public string ErrorNumber {
            get {
                return this.errorNumberField;
            }
            set {
                this.errorNumberField = value;
            }
        }
        
        /// <remarks/>
        public string CardEnrolled {
            get {
                return this.cardEnrolledField;
            }
            set {
                this.cardEnrolledField = value;
            }
        }
        
        /// <remarks/>
        public string Payload {
            get {
                return this.payloadField;
            }
            set {
                this.payloadField = value;
            }
        }
        
        /// <remarks/>
        public string TransactionId {
            get {
                return this.transactionIdField;
            }
            set {
                this.transactionIdField = value;
            }
        }
        
        /// <remarks/>
        public string OrderId {
            get {
                return this.orderIdField;
            }
            set {
                this.orderIdField = value;
            }
        }
        
        /// <remarks/>
        public string AcsURL {
            get {
                return this.acsURLField;
            }
            set {
                this.acsURLField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.eltador.com/")]
    public partial class DownloadableMapDataVersion {
        
        private long iDField;
        
        private string versionField;
        
        private string sKUField;
        
        private long productIDField;
        
        private string directoryField;
        
        private string uRLField;
        
        private long fileSizeField;
        
        private long unpackedSizeField;
        
        private System.DateTime releaseDateField;
        
        private bool availableField;
        
        private MapDataPrice[] pricesField;
        
        /// <remarks/>
        public long ID {
            get {
                return this.iDField;
            }
            set {
                this.iDField = value;
            }
        }
        
        /// <remarks/>
        public string Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        /// <remarks/>
        public string SKU {
            get {
                return this.sKUField;
            }
            set {
                this.sKUField = value;
            }
        }
        
        /// <remarks/>
        public long ProductID {
            get {
                return this.productIDField;
            }
            set {
                this.productIDField = value;
            }
        }
        
        /// <remarks/>
        public string Directory {
            get {
                return this.directoryField;
            }
            set {
                this.directoryField = value;
            }
        }
        
        /// <remarks/>
        public string URL {
            get {
                return this.uRLField;
            }
            set {
                this.uRLField = value;
            }
        }
        
        /// <remarks/>
        public long FileSize {
            get {
                return this.fileSizeField;
            }
            set {
                this.fileSizeField = value;
            }
        }
        
        /// <remarks/>
        public long UnpackedSize {
            get {
                return this.unpackedSizeField;
            }
            set {
                this.unpackedSizeField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime ReleaseDate {
            get {
                return this.releaseDateField;
            }
            set {
                this.releaseDateField = value;
            }
        }
        
        /// <remarks/>
        public bool Available {
            get {
                return this.availableField;
            }
            set {
                this.availableField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Prices")]
        public MapDataPrice[] Prices {
            get {
                return this.pricesField;
            }
            set {
                this.pricesField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.eltador.com/")]
    public partial class MapDataPrice {
        
        private int currencyIdField;
        
        private float priceField;
        
        private float upgradePriceField;
        
        /// <remarks/>
        public int CurrencyId {
            get {
                return this.currencyIdField;
            }
            set {
                this.currencyIdField = value;
            }
        }
        
        /// <remarks/>
        public float Price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
            }
        }
        
        /// <remarks/>
        public float UpgradePrice {
            get {
                return this.upgradePriceField;
            }
            set {
                this.upgradePriceField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.eltador.com/")]
    public partial class ProductDownloadDetails {
        
        private long productIDField;
        
        private string productNameField;
        
        private int productTypeIDField;
        
        private string productDownloadURLField;
        
        private string extractDirectoryField;
        
        private long compressedSizeField;
        
        private long totalSizeField;
        
        /// <remarks/>
        public long ProductID {
            get {
                return this.productIDField;
            }
            set {
                this.productIDField = value;
            }
        }
        
        /// <remarks/>
        public string ProductName {
            get {
                return this.productNameField;
            }
            set {
                this.productNameField = value;
            }
        }
        
        /// <remarks/>
        public int ProductTypeID {
            get {
                return this.productTypeIDField;
            }
            set {
                this.productTypeIDField = value;
            }
        }
        
        /// <remarks/>
        public string ProductDownloadURL {
            get {
                return this.productDownloadURLField;
            }
            set {
                this.productDownloadURLField = value;
            }
        }
        
        /// <remarks/>
        public string ExtractDirectory {
            get {
                return this.extractDirectoryField;
            }
            set {
                this.extractDirectoryField = value;
            }
        }
        
        /// <remarks/>
        public long CompressedSize {
            get {
                return this.compressedSizeField;
            }
            set {
                this.compressedSizeField = value;
            }
        }
        
        /// <remarks/>
        public long TotalSize {
            get {
                return this.totalSizeField;
            }
            set {
                this.totalSizeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.eltador.com/")]
    public partial class Update {
        
        private bool updateAvailableField;
        
        private int updateIDField;
        
        private string serverVersionNumberField;
        
        private string extractLocationField;
        
        private string fileSizeField;
        
        private string hTTPDownloadURLField;
        
        private string hTTPDownloadURL64BitField;
        
        /// <remarks/>
        public bool UpdateAvailable {
            get {
                return this.updateAvailableField;
            }
            set {
                this.updateAvailableField = value;
            }
        }
        
        /// <remarks/>
        public int UpdateID {
            get {
                return this.updateIDField;
            }
            set {
                this.updateIDField = value;
            }
        }
        
        /// <remarks/>
        public string ServerVersionNumber {
            get {
                return this.serverVersionNumberField;
            }
            set {
                this.serverVersionNumberField = value;
            }
        }
        
        /// <remarks/>
        public string ExtractLocation {
            get {
                return this.extractLocationField;
            }
            set {
                this.extractLocationField = value;
            }
        }
        
        /// <remarks/>
        public string FileSize {
            get {
                return this.fileSizeField;
            }
            set {
                this.fileSizeField = value;
            }
        }
        
        /// <remarks/>
        public string HTTPDownloadURL {
            get {
                return this.hTTPDownloadURLField;
            }
            set {
                this.hTTPDownloadURLField = value;
            }
        }
        
        /// <remarks/>
        public string HTTPDownloadURL64Bit {
            get {
                return this.hTTPDownloadURL64BitField;
            }
            set {
                this.hTTPDownloadURL64BitField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.eltador.com/")]
    public partial class ApplicationUpdate {
        
        private int updateIDField;
        
        private long productIDField;
        
        private string productTypeField;
        
        private int productTypeIDField;
        
        private string hTTPDownloadURLField;
        
        private string versionXMLField;
        
        private int previouslyDownloadedField;
        
        /// <remarks/>
        public int UpdateID {
            get {
                return this.updateIDField;
            }
            set {
                this.updateIDField = value;
            }
        }
        
        /// <remarks/>
        public long ProductID {
            get {
                return this.productIDField;
            }
            set {
                this.productIDField = value;
            }
        }
        
        /// <remarks/>
        public string ProductType {
            get {
                return this.productTypeField;
            }
            set {
                this.productTypeField = value;
            }
        }
        
        /// <remarks/>
        public int ProductTypeID {
            get {
                return this.productTypeIDField;
            }
            set {
                this.productTypeIDField = value;
            }
        }
        
        /// <remarks/>
        public string HTTPDownloadURL {
            get {
                return this.hTTPDownloadURLField;
            }
            set {
                this.hTTPDownloadURLField = value;
            }
        }
        
        /// <remarks/>
        public string VersionXML {
            get {
                return this.versionXMLField;
            }
            set {
                this.versionXMLField = value;
            }
        }
        
        /// <remarks/>
        public int PreviouslyDownloaded {
            get {
                return this.previouslyDownloadedField;
            }
            set {
                this.previouslyDownloadedField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://eltador.com/WebService/definitions.xsd")]
    public enum OrderStatus {
        
        /// <remarks/>
        Cart,
        
        /// <remarks/>
        Placed
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.eltador.com/")]
    public enum ProductType {
        
        /// <remarks/>
        CentralUpdaterUpdate
    }
}
