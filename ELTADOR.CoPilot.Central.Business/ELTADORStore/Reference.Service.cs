namespace ELTADOR.CoPilot.Central.Business.ELTADORStore {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.Web.Services.Description;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ELTADORWebStoreServiceSoap", Namespace="http://www.eltador.com/")]
    public partial class ELTADORWebStoreService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private AuthHeader authHeaderValueField;
        
        private System.Threading.SendOrPostCallback GetApplicationUpdatesByPlatformOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMapSetsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMarketingContentOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetProductListForCustomerOperationCompleted;
        
        /// <remarks/>
        public ELTADORWebStoreService() {
            this.Url = global::ELTADOR.CoPilot.Central.Business.Properties.Settings.Default.eltador_copilot_central_business_ELTADORStore_ELTADORWebStoreService;
        }
        
        public AuthHeader AuthHeaderValue {
            get {
                return this.authHeaderValueField;
            }
            set {
                this.authHeaderValueField = value;
            }
        }
        
        /// <remarks/>
        public event GetApplicationUpdatesByPlatformCompletedEventHandler GetApplicationUpdatesByPlatformCompleted;
        
        /// <remarks/>
        public event GetMapSetsCompletedEventHandler GetMapSetsCompleted;
        
        /// <remarks/>
        public event GetMarketingContentCompletedEventHandler GetMarketingContentCompleted;
        
        /// <remarks/>
        public event GetProductListForCustomerCompletedEventHandler GetProductListForCustomerCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.eltador.com/CentinelLookup", RequestNamespace="http://www.eltador.com/", ResponseNamespace="http://www.eltador.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CentinelSecureResponse CentinelLookup(CreditCard card) {
            object[] results = this.Invoke("CentinelLookup", new object[] {
                        card});
            return ((CentinelSecureResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.eltador.com/CustomerLoginSSO", RequestNamespace="http://www.eltador.com/", ResponseNamespace="http://www.eltador.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Customer CustomerLoginSSO(string email, string password) {
            object[] results = this.Invoke("CustomerLoginSSO", new object[] {
                        email,
                        password});
            return ((Customer)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.eltador.com/GetAddressArray", RequestNamespace="http://www.eltador.com/", ResponseNamespace="http://www.eltador.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Address[] GetAddressArray(long customerID) {
            object[] results = this.Invoke("GetAddressArray", new object[] {
                        customerID});
            return ((Address[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.eltador.com/GetApplicationUpdatesByPlatform", RequestNamespace="http://www.eltador.com/", ResponseNamespace="http://www.eltador.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ApplicationUpdate[] GetApplicationUpdatesByPlatform(long accountID, bool evcpy, string platform) {
            object[] results = this.Invoke("GetApplicationUpdatesByPlatform", new object[] {
                        accountID,
                        evcpy,
                        platform});
            return ((ApplicationUpdate[])(results[0]));
        }
        
        /// <remarks/>
        public void GetApplicationUpdatesByPlatformAsync(long accountID, bool evcpy, string platform) {
            this.GetApplicationUpdatesByPlatformAsync(accountID, evcpy, platform, null);
        }
        
        /// <remarks/>
        public void GetApplicationUpdatesByPlatformAsync(long accountID, bool evcpy, string platform, object userState) {
            if ((this.GetApplicationUpdatesByPlatformOperationCompleted == null)) {
                this.GetApplicationUpdatesByPlatformOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetApplicationUpdatesByPlatformOperationCompleted);
            }
            this.InvokeAsync("GetApplicationUpdatesByPlatform", new object[] {
                        accountID,
                        evcpy,
                        platform}, this.GetApplicationUpdatesByPlatformOperationCompleted, userState);
        }
        
        private void OnGetApplicationUpdatesByPlatformOperationCompleted(object arg) {
            if ((this.GetApplicationUpdatesByPlatformCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetApplicationUpdatesByPlatformCompleted(this, new GetApplicationUpdatesByPlatformCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.eltador.com/GetBaseFile", RequestNamespace="http://www.eltador.com/", ResponseNamespace="http://www.eltador.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DownloadableMapData GetBaseFile(string region, string email) {
            object[] results = this.Invoke("GetBaseFile", new object[] {
                        region,
                        email});
            return ((DownloadableMapData)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.eltador.com/GetCompatibleLandmarks", RequestNamespace="http://www.eltador.com/", ResponseNamespace="http://www.eltador.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ProductDownloadDetails[] GetCompatibleLandmarks(string[] mapSetNames) {
            object[] results = this.Invoke("GetCompatibleLandmarks", new object[] {
                        mapSetNames});
            return ((ProductDownloadDetails[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.eltador.com/GetCurrencies", RequestNamespace="http://www.eltador.com/", ResponseNamespace="http://www.eltador.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetCurrencies() {
            object[] results = this.Invoke("GetCurrencies", new object[0]);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.eltador.com/GetCustomerAddresses", RequestNamespace="http://www.eltador.com/", ResponseNamespace="http://www.eltador.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetCustomerAddresses(long customerID) {
            object[] results = this.Invoke("GetCustomerAddresses", new object[] {
                        customerID});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.eltador.com/GetCustomerSubscriptions", RequestNamespace="http://www.eltador.com/", ResponseNamespace="http://www.eltador.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetCustomerSubscriptions(long customerID) {
            object[] results = this.Invoke("GetCustomerSubscriptions", new object[] {
                        customerID});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.eltador.com/GetDownloadableContent", RequestNamespace="http://www.eltador.com/", ResponseNamespace="http://www.eltador.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ProductDownloadDetails[] GetDownloadableContent(string orderSalt) {
            object[] results = this.Invoke("GetDownloadableContent", new object[] {
                        orderSalt});
            return ((ProductDownloadDetails[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.eltador.com/GetMapSets", RequestNamespace="http://www.eltador.com/", ResponseNamespace="http://www.eltador.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DownloadableMapData[] GetMapSets(long parentID, long accountID) {
            object[] results = this.Invoke("GetMapSets", new object[] {
                        parentID,
                        accountID});
            return ((DownloadableMapData[])(results[0]));
        }
        
        /// <remarks/>
        public void GetMapSetsAsync(long parentID, long accountID) {
            this.GetMapSetsAsync(parentID, accountID, null);
        }
        
        /// <remarks/>
        public void GetMapSetsAsync(long parentID, long accountID, object userState) {
            if ((this.GetMapSetsOperationCompleted == null)) {
                this.GetMapSetsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMapSetsOperationCompleted);
            }
            this.InvokeAsync("GetMapSets", new object[] {
                        parentID,
                        accountID}, this.GetMapSetsOperationCompleted, userState);
        }
        
        private void OnGetMapSetsOperationCompleted(object arg) {
            if ((this.GetMapSetsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMapSetsCompleted(this, new GetMapSetsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.eltador.com/GetMarketingContent", RequestNamespace="http://www.eltador.com/", ResponseNamespace="http://www.eltador.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetMarketingContent(string vendor, long customerID) {
            object[] results = this.Invoke("GetMarketingContent", new object[] {
                        vendor,
                        customerID});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetMarketingContentAsync(string vendor, long customerID) {
            this.GetMarketingContentAsync(vendor, customerID, null);
        }
        
        /// <remarks/>
        public void GetMarketingContentAsync(string vendor, long customerID, object userState) {
            if ((this.GetMarketingContentOperationCompleted == null)) {
                this.GetMarketingContentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMarketingContentOperationCompleted);
            }
            this.InvokeAsync("GetMarketingContent", new object[] {
                        vendor,
                        customerID}, this.GetMarketingContentOperationCompleted, userState);
        }
        
        private void OnGetMarketingContentOperationCompleted(object arg) {
            if ((this.GetMarketingContentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMarketingContentCompleted(this, new GetMarketingContentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.eltador.com/GetOrderDetailsBySalt", RequestNamespace="http://www.eltador.com/", ResponseNamespace="http://www.eltador.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Order GetOrderDetailsBySalt(string orderSalt) {
            object[] results = this.Invoke("GetOrderDetailsBySalt", new object[] {
                        orderSalt});
            return ((Order)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.eltador.com/GetProductDetailsByIdAndAccount", RequestNamespace="http://www.eltador.com/", ResponseNamespace="http://www.eltador.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Product GetProductDetailsByIdAndAccount(long productID, long accountID, long currencyID) {
            object[] results = this.Invoke("GetProductDetailsByIdAndAccount", new object[] {
                        productID,
                        accountID,
                        currencyID});
            return ((Product)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.eltador.com/GetProductListForCustomer", RequestNamespace="http://www.eltador.com/", ResponseNamespace="http://www.eltador.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetProductListForCustomer(long customerID) {
            object[] results = this.Invoke("GetProductListForCustomer", new object[] {
                        customerID});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetProductListForCustomerAsync(long customerID) {
            this.GetProductListForCustomerAsync(customerID, null);
        }
        
        /// <remarks/>
        public void GetProductListForCustomerAsync(long customerID, object userState) {
            if ((this.GetProductListForCustomerOperationCompleted == null)) {
                this.GetProductListForCustomerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProductListForCustomerOperationCompleted);
            }
            this.InvokeAsync("GetProductListForCustomer", new object[] {
                        customerID}, this.GetProductListForCustomerOperationCompleted, userState);
        }
        
        private void OnGetProductListForCustomerOperationCompleted(object arg) {
            if ((this.GetProductListForCustomerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProductListForCustomerCompleted(this, new GetProductListForCustomerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.eltador.com/GetPurchaseHistory", RequestNamespace="http://www.eltador.com/", ResponseNamespace="http://www.eltador.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetPurchaseHistory(string customerID) {
            object[] results = this.Invoke("GetPurchaseHistory", new object[] {
                        customerID});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.eltador.com/GetSupportedCountries", RequestNamespace="http://www.eltador.com/", ResponseNamespace="http://www.eltador.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetSupportedCountries() {
            object[] results = this.Invoke("GetSupportedCountries", new object[0]);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.eltador.com/GetSupportedCreditCards", RequestNamespace="http://www.eltador.com/", ResponseNamespace="http://www.eltador.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetSupportedCreditCards() {
            object[] results = this.Invoke("GetSupportedCreditCards", new object[0]);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.eltador.com/GetSupportedStates", RequestNamespace="http://www.eltador.com/", ResponseNamespace="http://www.eltador.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetSupportedStates() {
            object[] results = this.Invoke("GetSupportedStates", new object[0]);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.eltador.com/IncrementDownloadedUpdates", RequestNamespace="http://www.eltador.com/", ResponseNamespace="http://www.eltador.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void IncrementDownloadedUpdates(long customerID, string updates, string allUpdates) {
            this.Invoke("IncrementDownloadedUpdates", new object[] {
                        customerID,
                        updates,
                        allUpdates});
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.eltador.com/IsNewVersionAvailable", RequestNamespace="http://www.eltador.com/", ResponseNamespace="http://www.eltador.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Update IsNewVersionAvailable(ProductType productType, string version) {
            object[] results = this.Invoke("IsNewVersionAvailable", new object[] {
                        productType,
                        version});
            return ((Update)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.eltador.com/ResetPassword", RequestNamespace="http://www.eltador.com/", ResponseNamespace="http://www.eltador.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ResetPassword(string email) {
            object[] results = this.Invoke("ResetPassword", new object[] {
                        email});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.eltador.com/SaveAddress", RequestNamespace="http://www.eltador.com/", ResponseNamespace="http://www.eltador.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WriteResponse SaveAddress(Address address) {
            object[] results = this.Invoke("SaveAddress", new object[] {
                        address});
            return ((WriteResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.eltador.com/SaveCustomer", RequestNamespace="http://www.eltador.com/", ResponseNamespace="http://www.eltador.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WriteResponse SaveCustomer(Customer customer) {
            object[] results = this.Invoke("SaveCustomer", new object[] {
                        customer});
            return ((WriteResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.eltador.com/SaveOrder", RequestNamespace="http://www.eltador.com/", ResponseNamespace="http://www.eltador.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WriteResponse SaveOrder(Order order) {
            object[] results = this.Invoke("SaveOrder", new object[] {
                        order});
            return ((WriteResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.eltador.com/SetTaxRates", RequestNamespace="http://www.eltador.com/", ResponseNamespace="http://www.eltador.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SetTaxRates(long customerID, string city, string state, out int taxRateID, out float taxRate) {
            object[] results = this.Invoke("SetTaxRates", new object[] {
                        customerID,
                        city,
                        state});
            taxRateID = ((int)(results[1]));
            taxRate = ((float)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.eltador.com/SubmitGPSTracks", RequestNamespace="http://www.eltador.com/", ResponseNamespace="http://www.eltador.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SubmitGPSTracks(byte[] zipFile, string fileName, string body) {
            this.Invoke("SubmitGPSTracks", new object[] {
                        zipFile,
                        fileName,
                        body});
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.eltador.com/SubmitTechSupportEmail", RequestNamespace="http://www.eltador.com/", ResponseNamespace="http://www.eltador.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SubmitTechSupportEmail(string body, string email, byte[] zipFile, byte[] accountXml, byte[] footprint) {
            this.Invoke("SubmitTechSupportEmail", new object[] {
                        body,
                        email,
                        zipFile,
                        accountXml,
                        footprint});
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.eltador.com/ValidateCreditCard", RequestNamespace="http://www.eltador.com/", ResponseNamespace="http://www.eltador.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ValidateCreditCard(CreditCard card, out string returnCode) {
            object[] results = this.Invoke("ValidateCreditCard", new object[] {
                        card});
            returnCode = ((string)(results[1]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.eltador.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.eltador.com/", IsNullable=false)]
    public partial class AuthHeader : System.Web.Services.Protocols.SoapHeader {
        
        private string usernameField;
        
        private string passwordField;
        
        private string customerLanguageField;
        
        private string centralVersionNoField;
        
        private string applicationNameField;
        
        /// <remarks/>
        public string Username {
            get {
                return this.usernameField;
            }
            set {
                this.usernameField = value;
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
        public string CustomerLanguage {
            get {
                return this.customerLanguageField;
            }
            set {
                this.customerLanguageField = value;
            }
        }
        
        /// <remarks/>
        public string CentralVersionNo {
            get {
                return this.centralVersionNoField;
            }
            set {
                this.centralVersionNoField = value;
            }
        }
        
        /// <remarks/>
        public string ApplicationName {
            get {
                return this.applicationNameField;
            }
            set {
                this.applicationNameField = value;
            }
        }
    }
}
