namespace ELTADOR.CoPilot.Central.Business.ELTADORStore {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.Web.Services.Description;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://eltador.com/WebService/definitions.xsd")]
    public partial class Customer {
        
        private long customerIDField;
        
        private long netSuiteIDField;
        
        private string firstNameField;
        
        private string lastNameField;
        
        private string emailField;
        
        private string passwordField;
        
        private long defaultBillingAddressIDField;
        
        private long defaultShippingAddressIDField;
        
        private bool mailingListField;
        
        private string updatesDownloadedField;
        
        private string customerTypeField;
        
        private string bannerURLField;
        
        private string storeBannerURLField;
        
        private string exploreBannerURLField;
        
        private string welcomeTextField;
        
        private long sSOIdField;
        
        private long googleBuyerIDField;
        
        private string devicePlatformField;
        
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
        public long NetSuiteID {
            get {
                return this.netSuiteIDField;
            }
            set {
                this.netSuiteIDField = value;
            }
        }
        
        /// <remarks/>
        public string FirstName {
            get {
                return this.firstNameField;
            }
            set {
                this.firstNameField = value;
            }
        }
        
        /// <remarks/>
        public string LastName {
            get {
                return this.lastNameField;
            }
            set {
                this.lastNameField = value;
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
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        /// <remarks/>
        public long DefaultBillingAddressID {
            get {
                return this.defaultBillingAddressIDField;
            }
            set {
                this.defaultBillingAddressIDField = value;
            }
        }
        
        /// <remarks/>
        public long DefaultShippingAddressID {
            get {
                return this.defaultShippingAddressIDField;
            }
            set {
                this.defaultShippingAddressIDField = value;
            }
        }
        
        /// <remarks/>
        public bool MailingList {
            get {
                return this.mailingListField;
            }
            set {
                this.mailingListField = value;
            }
        }
        
        /// <remarks/>
        public string UpdatesDownloaded {
            get {
                return this.updatesDownloadedField;
            }
            set {
                this.updatesDownloadedField = value;
            }
        }
        
        /// <remarks/>
        public string CustomerType {
            get {
                return this.customerTypeField;
            }
            set {
                this.customerTypeField = value;
            }
        }
        
        /// <remarks/>
        public string BannerURL {
            get {
                return this.bannerURLField;
            }
            set {
                this.bannerURLField = value;
            }
        }
        
        /// <remarks/>
        public string StoreBannerURL {
            get {
                return this.storeBannerURLField;
            }
            set {
                this.storeBannerURLField = value;
            }
        }
        
        /// <remarks/>
        public string ExploreBannerURL {
            get {
                return this.exploreBannerURLField;
            }
            set {
                this.exploreBannerURLField = value;
            }
        }
        
        /// <remarks/>
        public string WelcomeText {
            get {
                return this.welcomeTextField;
            }
            set {
                this.welcomeTextField = value;
            }
        }
        
        /// <remarks/>
        public long SSOId {
            get {
                return this.sSOIdField;
            }
            set {
                this.sSOIdField = value;
            }
        }
        
        /// <remarks/>
        public long GoogleBuyerID {
            get {
                return this.googleBuyerIDField;
            }
            set {
                this.googleBuyerIDField = value;
            }
        }
        
        /// <remarks/>
        public string DevicePlatform {
            get {
                return this.devicePlatformField;
            }
            set {
                this.devicePlatformField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.eltador.com/")]
    public partial class WriteResponse {
        
        private bool successField;
        
        private long internalIDField;
        
        private string errorMessageField;
        
        /// <remarks/>
        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        /// <remarks/>
        public long InternalID {
            get {
                return this.internalIDField;
            }
            set {
                this.internalIDField = value;
            }
        }
        
        /// <remarks/>
        public string ErrorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
    }
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void CentinelLookupCompletedEventHandler(object sender, CentinelLookupCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void ChangePasswordCompletedEventHandler(object sender, ChangePasswordCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void CheckForContentListUpdateCompletedEventHandler(object sender, CheckForContentListUpdateCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void CurrentServiceVersionCompletedEventHandler(object sender, CurrentServiceVersionCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void CustomerLoginCompletedEventHandler(object sender, CustomerLoginCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void CustomerLoginSSOCompletedEventHandler(object sender, CustomerLoginSSOCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void GetAndroidProductKeyCompletedEventHandler(object sender, GetAndroidProductKeyCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void GetApplicationUpdatesByPlatformCompletedEventHandler(object sender, GetApplicationUpdatesByPlatformCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void GetApplicationUpdatesCompletedEventHandler(object sender, GetApplicationUpdatesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void GetAddressArrayCompletedEventHandler(object sender, GetAddressArrayCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void GetAddressDetailsCompletedEventHandler(object sender, GetAddressDetailsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void GetAvailablePatchesCompletedEventHandler(object sender, GetAvailablePatchesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void GetAvailableUpdatesCompletedEventHandler(object sender, GetAvailableUpdatesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void GetBaseFileCompletedEventHandler(object sender, GetBaseFileCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void GetCompatibleLandmarksCompletedEventHandler(object sender, GetCompatibleLandmarksCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void GetContentFileCompletedEventHandler(object sender, GetContentFileCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void GetCurrenciesCompletedEventHandler(object sender, GetCurrenciesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void GetCustomerAddressesCompletedEventHandler(object sender, GetCustomerAddressesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void GetCustomerSubscriptionsCompletedEventHandler(object sender, GetCustomerSubscriptionsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void GetDownloadableContentCompletedEventHandler(object sender, GetDownloadableContentCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void GetIncrementalUpdatesCompletedEventHandler(object sender, GetIncrementalUpdatesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void GetMapSetInfoCompletedEventHandler(object sender, GetMapSetInfoCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void GetMapSetInfoWithProductKeyCompletedEventHandler(object sender, GetMapSetInfoWithProductKeyCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void GetMapSetsCompletedEventHandler(object sender, GetMapSetsCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void GetMarketingContentCompletedEventHandler(object sender, GetMarketingContentCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void GetOrderDetailsBySaltCompletedEventHandler(object sender, GetOrderDetailsBySaltCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void GetOrderDetailsCompletedEventHandler(object sender, GetOrderDetailsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void GetProductDetailsByIdCompletedEventHandler(object sender, GetProductDetailsByIdCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void GetProductDetailsByIdAndAccountCompletedEventHandler(object sender, GetProductDetailsByIdAndAccountCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void GetProductListCompletedEventHandler(object sender, GetProductListCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void GetProductListForCustomerCompletedEventHandler(object sender, GetProductListForCustomerCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void GetPurchaseHistoryCompletedEventHandler(object sender, GetPurchaseHistoryCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void GetServerUpdatesCompletedEventHandler(object sender, GetServerUpdatesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void GetShippingMethodsCompletedEventHandler(object sender, GetShippingMethodsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void GetSubscriptionListCompletedEventHandler(object sender, GetSubscriptionListCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void GetDownloadOnlyShippingMethodsCompletedEventHandler(object sender, GetDownloadOnlyShippingMethodsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void GetSupportedCountriesCompletedEventHandler(object sender, GetSupportedCountriesCompletedEventArgs e);
}
