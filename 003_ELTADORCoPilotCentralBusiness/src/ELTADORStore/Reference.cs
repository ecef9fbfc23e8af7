namespace ELTADOR.CoPilot.Central.Business.ELTADORStore {
    
    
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
}
