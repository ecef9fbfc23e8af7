// Stand-in for the online store's SOAP web service (ELTADORWebStoreService.asmx): the contracts of
// the operations that the programs call, with the SOAP actions, element names and XML namespaces of
// their client proxies. Central's proxy (003 ELTADORStore) uses http://www.eltador.com/; the
// updater's proxy (012 ELTADORStore) uses http://www.vendor.example/ for the two calls it makes.
// XmlSerializerFormat sits on each operation because Mono's WCF ignores it on the contract.
using System.Data;
using System.ServiceModel;
using System.Xml.Serialization;
using ELTADOR.CoPilot.Central.Business.ELTADORStore;

namespace ELTADOR.Stubs.StoreService
{
    [ServiceContract(Namespace = Ns.Store, Name = "ELTADORWebStoreServiceSoap")]
    public interface IStoreService
    {
        [OperationContract(Action = Ns.Store + "CustomerLoginSSO"), XmlSerializerFormat]
        Customer CustomerLoginSSO(string email, string password);

        [OperationContract(Action = Ns.Store + "ResetPassword"), XmlSerializerFormat]
        bool ResetPassword(string email);

        [OperationContract(Action = Ns.Store + "SaveCustomer"), XmlSerializerFormat]
        WriteResponse SaveCustomer(Customer customer);

        [OperationContract(Action = Ns.Store + "GetAddressArray"), XmlSerializerFormat]
        Address[] GetAddressArray(long customerID);

        [OperationContract(Action = Ns.Store + "SaveAddress"), XmlSerializerFormat]
        WriteResponse SaveAddress(Address address);

        [OperationContract(Action = Ns.Store + "GetCustomerAddresses"), XmlSerializerFormat]
        DataSet GetCustomerAddresses(long customerID);

        [OperationContract(Action = Ns.Store + "GetPurchaseHistory"), XmlSerializerFormat]
        DataSet GetPurchaseHistory(string customerID);

        [OperationContract(Action = Ns.Store + "GetCustomerSubscriptions"), XmlSerializerFormat]
        DataSet GetCustomerSubscriptions(long customerID);

        [OperationContract(Action = Ns.Store + "IncrementDownloadedUpdates"), XmlSerializerFormat]
        void IncrementDownloadedUpdates(long customerID, string updates, string allUpdates);

        [OperationContract(Action = Ns.Store + "GetSupportedCreditCards"), XmlSerializerFormat]
        DataSet GetSupportedCreditCards();

        [OperationContract(Action = Ns.Store + "GetSupportedCountries"), XmlSerializerFormat]
        DataSet GetSupportedCountries();

        [OperationContract(Action = Ns.Store + "GetSupportedStates"), XmlSerializerFormat]
        DataSet GetSupportedStates();

        [OperationContract(Action = Ns.Store + "GetProductListForCustomer"), XmlSerializerFormat]
        DataSet GetProductListForCustomer(long customerID);

        [OperationContract(Action = Ns.Store + "GetProductDetailsByIdAndAccount"), XmlSerializerFormat]
        Product GetProductDetailsByIdAndAccount(long productID, long accountID, long currencyID);

        [OperationContract(Action = Ns.Store + "GetCurrencies"), XmlSerializerFormat]
        DataSet GetCurrencies();

        [OperationContract(Action = Ns.Store + "GetMapSets"), XmlSerializerFormat]
        DownloadableMapData[] GetMapSets(long parentID, long accountID);

        [OperationContract(Action = Ns.Store + "GetBaseFile"), XmlSerializerFormat]
        DownloadableMapData GetBaseFile(string region, string email);

        [OperationContract(Action = Ns.Store + "SetTaxRates"), XmlSerializerFormat]
        bool SetTaxRates(long customerID, string city, string state, out int taxRateID, out float taxRate);

        [OperationContract(Action = Ns.Store + "SaveOrder"), XmlSerializerFormat]
        WriteResponse SaveOrder(Order order);

        [OperationContract(Action = Ns.Store + "GetOrderDetailsBySalt"), XmlSerializerFormat]
        Order GetOrderDetailsBySalt(string orderSalt);

        [OperationContract(Action = Ns.Store + "ValidateCreditCard"), XmlSerializerFormat]
        string ValidateCreditCard(CreditCard card, out string returnCode);

        [OperationContract(Action = Ns.Store + "CentinelLookup"), XmlSerializerFormat]
        CentinelSecureResponse CentinelLookup(CreditCard card);

        [OperationContract(Action = Ns.Store + "GetDownloadableContent"), XmlSerializerFormat]
        ProductDownloadDetails[] GetDownloadableContent(string orderSalt);

        [OperationContract(Action = Ns.Store + "GetCompatibleLandmarks"), XmlSerializerFormat]
        ProductDownloadDetails[] GetCompatibleLandmarks(string[] mapSetNames);

        [OperationContract(Action = Ns.Store + "GetMarketingContent"), XmlSerializerFormat]
        DataSet GetMarketingContent(string vendor, long customerID);

        [OperationContract(Action = Ns.Store + "IsNewVersionAvailable"), XmlSerializerFormat]
        Update IsNewVersionAvailable(ProductType productType, string version);

        [OperationContract(Action = Ns.Store + "GetApplicationUpdatesByPlatform"), XmlSerializerFormat]
        ApplicationUpdate[] GetApplicationUpdatesByPlatform(long accountID, bool evcpy, string platform);

        [OperationContract(Action = Ns.Store + "SubmitTechSupportEmail"), XmlSerializerFormat]
        void SubmitTechSupportEmail(string body, string email, byte[] zipFile, byte[] accountXml, byte[] footprint);

        [OperationContract(Action = Ns.Store + "SubmitGPSTracks"), XmlSerializerFormat]
        void SubmitGPSTracks(byte[] zipFile, string fileName, string body);
    }

    /// <summary>The two calls of the updater's proxy.</summary>
    [ServiceContract(Namespace = Ns.Updater, Name = "ELTADORWebStoreServiceSoap")]
    public interface IUpdaterService
    {
        // The product type travels as its enum name, so it is read as a string.
        [OperationContract(Action = Ns.Updater + "GetIncrementalUpdates"), XmlSerializerFormat]
        PatchUpdate[] GetIncrementalUpdates(string productType, string version);

        [OperationContract(Action = Ns.Updater + "GetAvailablePatches"), XmlSerializerFormat]
        PatchUpdate[] GetAvailablePatches(UpdateableProduct[] products);
    }

    /// <summary>The updater's Update, as its proxy reads it.</summary>
    [XmlType("Update", Namespace = Ns.Updater)]
    public class PatchUpdate
    {
        public int UpdateID;
        public string ProductName;
        public string ServerVersionNumber;
        public string HTTPDownloadURL;
        public string HTTPDownloadURL64Bit;
        public string FileSize;
        public string ExtractLocation;
        public string UpdateTag;
    }

    /// <summary>The updater's UpdateableProduct, as its proxy writes it.</summary>
    [XmlType(Namespace = Ns.Updater)]
    public class UpdateableProduct
    {
        public string Category;
        public string VersionNumber;
    }

    internal static class Ns
    {
        public const string Store = "http://www.eltador.com/";
        public const string Updater = "http://www.vendor.example/";
    }
}
