/*
 * Connects the components that the given Builder has created by subscribing their methods to each
 * other's events. No direct references between those components are set up here. InitialBind wires
 * navigation, local content, device transfers, the queue, options, store navigation, track
 * conversion, POI import and installer events. InternetBind wires the store, account, download,
 * marketing and track-upload events. Both methods read every component through the one Builder
 * field, plus the InternetConnection and StatusNotifier singletons. C# multicast events run
 * handlers in the order they were added, so the order of these lines, and of the two calls,
 * decides which handler sees an event first.
 */
namespace ELTADOR.CoPilot.Central
{
    /// <summary>
    /// Neither method ever unsubscribes, and each call adds handlers again, so calling a bind
    /// method twice makes every handler it adds run twice per event.
    /// </summary>
    public class EventBinder
    {
        /// <summary>
        /// Builder properties are read at bind time, so each one a method uses must already be
        /// non-null when that method is called, or that statement throws.
        /// </summary>
        private Builder _builder;

        /// <summary>
        /// The reference is stored unchecked; a null builder only shows up when a bind method first
        /// reads it.
        /// </summary>
        public EventBinder(Builder builder)
        {
            _builder = builder;
        }

        /// <summary>
        /// Some events bound here get more handlers in InternetBind, namely
        /// CollectionTransferEnded, Queue.CancelClicked, StoreControl.AddToCart and
        /// ShoppingCart.CartClosed. When this method runs first, its handlers run ahead of those.
        /// </summary>
        public void InitialBind()
        {
            // Handlers run in the order added: Navigator, then StoreControl, then FormMain, then
            // OnlineContent. The singleton's event keeps a reference to each of these four
            // objects.
            Business.InternetConnection.Instance.InternetPermissionChanged += _builder.Navigator.ConsumeInternetPermissionChanged;
            Business.InternetConnection.Instance.InternetPermissionChanged += _builder.StoreControl.ConsumeInternetPermissionChanged;
            Business.InternetConnection.Instance.InternetPermissionChanged += _builder.FormMain.ConsumeInternetPermissionChanged;
            Business.InternetConnection.Instance.InternetPermissionChanged += _builder.OnlineContent.ConsumeInternetPermissionChanged;
            // This binding points the other way: InternetConnection listens to Builder and is told
            // when Builder raises InternetObjectsInitialized.
            _builder.InternetObjectsInitialized += Business.InternetConnection.Instance.ConsumeInternetObjectsInitialized;

            // Each of these five Navigator events gets exactly one FormMain handler here.
            _builder.Navigator.ShowContent += _builder.FormMain.ShowLocalContent;
            _builder.Navigator.ViewBackupControl += _builder.FormMain.ShowBackupControl;
            _builder.Navigator.ShowUpdates += _builder.FormMain.ShowUpdates;
            _builder.Navigator.ShowLandingPage += _builder.FormMain.ShowLandingPage;
            _builder.Navigator.ShowHome += _builder.FormMain.ShowHome_Click;

            // Queue.ReportProgress is a shared progress sink that TripSharing, GPSTrackSharing,
            // DownloadCoordinator and TrackUploader also feed, so it must be compatible with all
            // five event types.
            _builder.TransferCoordinator.TransferProgress += _builder.Queue.ReportProgress;
            _builder.TransferCoordinator.CollectionTransferStarted += _builder.Queue.ConsumeTransferStarted;
            // CollectionTransferEnded runs DeviceStatus.RefreshMemoryValue first, then
            // Queue.ConsumeTransferEnded. Once InternetBind has run,
            // DownloadCoordinator.ConsumeTransferEnded runs third.
            _builder.TransferCoordinator.CollectionTransferEnded += _builder.DeviceStatus.RefreshMemoryValue;
            _builder.TransferCoordinator.CollectionTransferEnded += _builder.Queue.ConsumeTransferEnded;
            _builder.TransferCoordinator.ContentTransferEnded += _builder.ContentCoordinator.ConsumeTransferEnded;

            // ContentCoordinator listens to its own event and is subscribed first. Its
            // ConsumeDeleteEnded therefore runs before DeviceStatus refreshes memory and before
            // StatusNotifier is told.
            _builder.ContentCoordinator.CoordinatorContentDeleteEnded += _builder.ContentCoordinator.ConsumeDeleteEnded;
            _builder.ContentCoordinator.CoordinatorContentDeleteEnded += _builder.DeviceStatus.RefreshMemoryValue;
            _builder.ContentCoordinator.CoordinatorContentDeleteEnded += StatusNotifier.Instance.ConsumeContentDeleteEnded;

            // QueueCoordinator and ContentCoordinator are wired both ways. This line sends
            // finished downloads to ContentCoordinator, and the next sends
            // SoftwareInstallationReady back to QueueCoordinator.LaunchCopilotInstallation.
            _builder.QueueCoordinator.ContentDownloadEnded += _builder.ContentCoordinator.ConsumeDownloadEnded;

            _builder.ContentCoordinator.SoftwareInstallationReady += _builder.QueueCoordinator.LaunchCopilotInstallation;

            // One cancel click reaches TransferCoordinator.CancelTransfer and, once InternetBind
            // has run, DownloadCoordinator.CancelDownload, in that order. Both receive every
            // click.
            _builder.Queue.CancelClicked += _builder.TransferCoordinator.CancelTransfer;

            _builder.BackupMgr.RestoreEnded += _builder.ContentCoordinator.ConsumeRestoreEnded;

            // FormMain handles DisplayInternetForm raised by the connection singleton, reached
            // here through the Central-prefixed name.
            Central.Business.InternetConnection.Instance.DisplayInternetForm += _builder.FormMain.ConsumeDisplayInternetForm;

            // Options changes go two ways: the auto-connect setting goes to InternetConnection,
            // and ApplySettings makes FormMain run ShowMarketing.
            _builder.CentralOptions.UpdateAutoConnectSetting += Business.InternetConnection.Instance.ConsumeUpdateAutoConnectSetting;
            _builder.CentralOptions.ApplySettings += _builder.FormMain.ShowMarketing;

            _builder.MyAccount.ShowReceipt += _builder.FormMain.MyAccount_ShowReceipt;

            // store
            _builder.Navigator.ShowStore += _builder.FormMain.ShowStoreControl;
            // ShowStore has two handlers, and FormMain.ShowStoreControl from the previous line
            // runs before StoreControl.ShowStore.
            _builder.Navigator.ShowStore += _builder.StoreControl.ShowStore;
            // StoreControl.AddToCart gets FormMain.ItemAddedToCart here and
            // StoreCoordinator.AddItemToCart in InternetBind. When InitialBind runs first, the
            // form is notified before the coordinator. MapDataDownloader.AddToCart is bound in the
            // opposite order.
            _builder.StoreControl.AddToCart += _builder.FormMain.ItemAddedToCart;
            _builder.ShoppingCart.CartClosed += _builder.FormMain.CloseCart;
            // CartClosed runs FormMain.CloseCart, then MyAccount.CartClosed, and once InternetBind
            // has run, StoreCoordinator.CartClosed.
            _builder.ShoppingCart.CartClosed += _builder.MyAccount.CartClosed;

            // track sharing
            _builder.TripSharing.ConversionStarted += _builder.Queue.ConsumeTransferStarted;
            // Conversion start goes to Queue (previous line) and then StatusNotifier. The end
            // likewise reaches Queue.ConsumeProcessEnded first and StatusNotifier second.
            _builder.TripSharing.ConversionStarted += StatusNotifier.Instance.ConsumeKmlConversionStarted;
            _builder.TripSharing.ConversionProgress += _builder.Queue.ReportProgress;
            _builder.TripSharing.ConversionEnded += _builder.Queue.ConsumeProcessEnded;
            _builder.TripSharing.ConversionEnded += StatusNotifier.Instance.ConsumeKmlConversionEnded;
            _builder.TripSharing.TransferEnded += _builder.ContentCoordinator.ConsumeTransferEnded;  // because the imported tracks will show up in local content
            _builder.TripSharing.TransferEnded += _builder.DeviceStatus.RefreshMemoryValue;  // because the imported tracks will show up in local content
            
            //gps track sharing
            _builder.GPSTrackSharing.ConversionStarted += _builder.Queue.ConsumeTransferStarted;
            // GPSTrackSharing mirrors the four conversion bindings of TripSharing handler for
            // handler, sharing the same Queue and StatusNotifier methods.
            _builder.GPSTrackSharing.ConversionStarted += StatusNotifier.Instance.ConsumeKmlConversionStarted;
            _builder.GPSTrackSharing.ConversionProgress += _builder.Queue.ReportProgress;
            _builder.GPSTrackSharing.ConversionEnded += _builder.Queue.ConsumeProcessEnded;
            _builder.GPSTrackSharing.ConversionEnded += StatusNotifier.Instance.ConsumeKmlConversionEnded;

            //poi file import
            _builder.POIDataControl.TransferStarted += _builder.Queue.ConsumeTransferStarted;
            // POI import reuses the Queue's generic start and process-end handlers.
            _builder.POIDataControl.TransferEnded += _builder.Queue.ConsumeProcessEnded;

            // copilot install
            Business.CopilotInstaller.CopilotInstallEnded += _builder.Queue.CoPilotInstallEnded;
        }
        
        /// <summary>
        /// Must run after Builder has set the store, account, download, marketing and upload
        /// components. To get the handler orders noted in InitialBind, it must also run after
        /// InitialBind.
        /// </summary>
        public void InternetBind()
        {
            // The StatusNotifier lines come first, so for RequestProductList, ProductListReady,
            // RequestMapList, RequestMapDataSiblings and MapListReadyHandler the notifier runs
            // before the store handlers added further down. Both map requests map to the same
            // ConsumeMapListRequested.
            _builder.StoreControl.RequestProductList += StatusNotifier.Instance.ConsumeProductListRequested;
            _builder.StoreCoordinator.ProductListReady += StatusNotifier.Instance.ConsumeFillProductList;
            _builder.MapDataDownloader.RequestMapDataSiblings += StatusNotifier.Instance.ConsumeMapListRequested;
            _builder.MapDataDownloader.RequestMapList += StatusNotifier.Instance.ConsumeMapListRequested;
            _builder.StoreCoordinator.MapListReadyHandler += StatusNotifier.Instance.ConsumeMapSetReady;
            
            _builder.DownloadCoordinator.UpdatesQueryStarted += StatusNotifier.Instance.ConsumeUpdatesQueryStarted;
            _builder.DownloadCoordinator.UpdatesQueryEnded += StatusNotifier.Instance.ConsumeUpdatesQueryEnded;
            _builder.DownloadCoordinator.UpdaterQueryStarted += StatusNotifier.Instance.ConsumeUpdaterQueryStarted;
            _builder.DownloadCoordinator.UpdaterQueryEnded += StatusNotifier.Instance.ConsumeUpdaterQueryEnded;
            // UpdatesQueryEnded runs StatusNotifier, then Updates, then
            // FormMain.ConsumeUpdatesQueryEnded.
            _builder.DownloadCoordinator.UpdatesQueryStarted += _builder.Updates.ConsumeUpdatesQueryStarted;
            _builder.DownloadCoordinator.UpdatesQueryEnded += _builder.Updates.ConsumeUpdatesQueryEnded;
            _builder.DownloadCoordinator.UpdatesQueryEnded += _builder.FormMain.ConsumeUpdatesQueryEnded;
            // Download start, progress and end all reach the Queue, and DownloadEnded also reaches
            // Updates, after the Queue.
            _builder.DownloadCoordinator.BeginDownload += _builder.Queue.ConsumeDownloadStarted;
            _builder.DownloadCoordinator.DownloadEnded += _builder.Queue.ConsumeDownloadEnded;
            _builder.DownloadCoordinator.DownloadEnded += _builder.Updates.ConsumeDownloadEnded;
            // This adds a third listener to the TransferCoordinator event bound in InitialBind, so
            // DownloadCoordinator sees a finished collection transfer after DeviceStatus and
            // Queue.
            _builder.TransferCoordinator.CollectionTransferEnded += _builder.DownloadCoordinator.ConsumeTransferEnded;
            _builder.DownloadCoordinator.DownloadProgress += _builder.Queue.ReportProgress;

            // FormMain asks DownloadCoordinator for the update list, and UpdatesTransferred passes
            // updates on to AccountCoordinator.AppendUpdates.
            _builder.FormMain.RequestUpdates += _builder.DownloadCoordinator.UpdatesListRequested;
            
            _builder.DownloadCoordinator.UpdatesTransferred += _builder.AccountCoordinator.AppendUpdates;
            
            // DeviceChanged gets two listeners: DownloadCoordinator here runs before
            // StoreCoordinator.MapListLicenseCheck, which is added further down.
            _builder.ContentCoordinator.DeviceChanged += _builder.DownloadCoordinator.ConsumeDeviceChanged;

            _builder.Queue.CancelClicked += _builder.DownloadCoordinator.CancelDownload;

            // Log-on comes from MyAccount and log-off from FormMain, and AccountCoordinator
            // handles both.
            _builder.MyAccount.LogOnRequest += _builder.AccountCoordinator.LogOn;
            _builder.FormMain.LogOffRequest += _builder.AccountCoordinator.LogOff;
            // Ten handlers run in this order. OnlineContent is subscribed twice, with ShowContent
            // second and ConsumerUserStateChange seventh, so it reacts twice per user change.
            _builder.AccountCoordinator.UserStateChange += _builder.MyAccount.ConsumeUserChange;
            _builder.AccountCoordinator.UserStateChange += _builder.OnlineContent.ShowContent;
            _builder.AccountCoordinator.UserStateChange += _builder.FormMain.ConsumeUserChange;
            _builder.AccountCoordinator.UserStateChange += _builder.StoreControl.ConsumeUserChange;
            _builder.AccountCoordinator.UserStateChange += _builder.ShoppingCart.ConsumeUserChange;
            _builder.AccountCoordinator.UserStateChange += _builder.Updates.ConsumeUserChange;
            _builder.AccountCoordinator.UserStateChange += _builder.OnlineContent.ConsumerUserStateChange;
            _builder.AccountCoordinator.UserStateChange += _builder.MapDataDownloader.ConsumeUserChange;
            _builder.AccountCoordinator.UserStateChange += _builder.StoreLandingPage.ConsumeUserChange;
            _builder.AccountCoordinator.UserStateChange += _builder.ExploreLandingPage.ConsumeUserChange;

            _builder.StoreControl.ChangeContentType += _builder.StoreCoordinator.ChangeContentType;
            // Currency changes are cross-wired. A StoreControl change reaches StoreCoordinator and
            // MapDataDownloader.CurrencyChanged. A MapDataDownloader change reaches
            // StoreCoordinator and StoreControl.CurrencyChanged.
            _builder.StoreControl.ChangeCurrency += _builder.StoreCoordinator.ChangeCurrency;
            _builder.StoreControl.ChangeCurrency += _builder.MapDataDownloader.CurrencyChanged;
            _builder.StoreControl.AddToCart += _builder.StoreCoordinator.AddItemToCart;
            _builder.StoreControl.RequestProductList += _builder.StoreCoordinator.ProductListRequested;
            
            // ShoppingCart requests go to StoreCoordinator. Its OrderUpdated,
            // CreditCardValidationComplete, CentinelValidationComplete and OrderSubmitCompleted
            // events are routed back to ShoppingCart further down.
            _builder.ShoppingCart.UpdateOrderItems += _builder.StoreCoordinator.UpdateOrder;
            _builder.ShoppingCart.RequestOrderInformation += _builder.StoreCoordinator.OrderInformationRequested;
            _builder.ShoppingCart.RequestCreditCardValidation += _builder.StoreCoordinator.ValidateCreditCard;
            _builder.ShoppingCart.RequestMaestroValidation += _builder.StoreCoordinator.ValidateMaestroCard;
            _builder.ShoppingCart.OrderAddressSelected += _builder.StoreCoordinator.AddressChosenForOrder;
            _builder.ShoppingCart.SubmitOrder += _builder.StoreCoordinator.SubmitOrder;
            _builder.ShoppingCart.CartClosed += _builder.StoreCoordinator.CartClosed;

            _builder.MapDataDownloader.RequestMapList += _builder.StoreCoordinator.MapListRequested;
            _builder.MapDataDownloader.MapDataSelected += _builder.StoreCoordinator.MapDataSelected;
            _builder.MapDataDownloader.RequestMapDataSiblings += _builder.StoreCoordinator.GetMapDataSiblings;
            _builder.MapDataDownloader.RequestPriceCheck += _builder.StoreCoordinator.PriceCheckRequested;
            _builder.MapDataDownloader.ChangeCurrency += _builder.StoreCoordinator.ChangeCurrency;
            _builder.MapDataDownloader.ChangeCurrency += _builder.StoreControl.CurrencyChanged;
            // Here StoreCoordinator adds the item before FormMain is told, the reverse of the
            // StoreControl.AddToCart order.
            _builder.MapDataDownloader.AddToCart += _builder.StoreCoordinator.AddItemToCart;
            _builder.MapDataDownloader.AddToCart += _builder.FormMain.ItemAddedToCart;
            _builder.StoreCoordinator.CartUpdated += _builder.FormMain.CartUpdated;
            _builder.StoreCoordinator.OrderUpdated += _builder.ShoppingCart.UpdateOrder;
            _builder.StoreCoordinator.CreditCardValidationComplete += _builder.ShoppingCart.CreditCardResult;
            _builder.StoreCoordinator.CentinelValidationComplete += _builder.ShoppingCart.CentinelResult;
            _builder.StoreCoordinator.OrderSubmitCompleted += _builder.ShoppingCart.OrderSubmitCompleted;
            _builder.StoreCoordinator.MapListReadyHandler += _builder.MapDataDownloader.DisplayMapList;
            _builder.StoreCoordinator.ProductListReady += _builder.StoreControl.FillProductList;
            _builder.ContentCoordinator.DeviceChanged += _builder.StoreCoordinator.MapListLicenseCheck;
            _builder.StoreCoordinator.MapSetRefresh += _builder.MapDataDownloader.MapSetRefresh;

            // MyAccount and ShoppingCart share AccountCoordinator's CountryListReady,
            // StateListReady and AddressListReady events. A list raised for one is also delivered
            // to the other's handler, and MyAccount's handler runs first.
            _builder.MyAccount.RequestCountryList += _builder.AccountCoordinator.GetSupportedCountries;
            _builder.MyAccount.RequestStateList += _builder.AccountCoordinator.GetSupportedStates;
            _builder.MyAccount.RequestAddressList += _builder.AccountCoordinator.GetCustomerAddresses;
            _builder.AccountCoordinator.CountryListReady += _builder.MyAccount.CountryListRequestCompleted;
            _builder.AccountCoordinator.StateListReady += _builder.MyAccount.StateListRequestCompleted;
            _builder.AccountCoordinator.AddressListReady += _builder.MyAccount.AddressListRequestCompleted;
            // The two address requests call different methods: GetCustomerAddresses for MyAccount
            // and GetAddressList here. Both listeners still sit on AddressListReady.
            _builder.ShoppingCart.RequestAddressList += _builder.AccountCoordinator.GetAddressList;
            _builder.ShoppingCart.RequestCreditCardList += _builder.AccountCoordinator.GetSupportedCreditCards;
            _builder.ShoppingCart.RequestCountryList += _builder.AccountCoordinator.GetSupportedCountries;
            _builder.ShoppingCart.RequestStateList += _builder.AccountCoordinator.GetSupportedStates;
            _builder.MyAccount.RequestPurchaseHistory += _builder.AccountCoordinator.GetPurchaseHistory;
            _builder.MyAccount.RequestCustomerSubscriptions += _builder.AccountCoordinator.GetCustomerSubscriptions;

            _builder.AccountCoordinator.AddressListReady += _builder.ShoppingCart.AddressRequestFinished;
            _builder.AccountCoordinator.CreditCardListReady += _builder.ShoppingCart.CreditCardListRequestCompleted;
            _builder.AccountCoordinator.CountryListReady += _builder.ShoppingCart.CountryListRequestCompleted;
            _builder.AccountCoordinator.StateListReady += _builder.ShoppingCart.StateListRequestCompleted;
            _builder.AccountCoordinator.PurchaseHistoryReady += _builder.MyAccount.PurchaseHistoryRequestCompleted;
            _builder.AccountCoordinator.CustomerSubscriptionsReady += _builder.MyAccount.CustomerSubscriptionsRequestCompleted;
            _builder.AccountCoordinator.SaveCustomerCompleted += _builder.MyAccount.SaveCustomerCompleted;

            // OnlineContent and MarketingCoordinator form a request-and-response pair.
            _builder.OnlineContent.RequestMarketingContent += _builder.MarketingCoordinator.GetMarketingContent;
            _builder.MarketingCoordinator.MarketingContentRequestCompleted += _builder.OnlineContent.ProcessMarketingContent;

            // Uploads use the shared Queue.ReportProgress, and UploadEnded notifies
            // GPSTracksControl before Queue.ConsumeProcessEnded.
            _builder.TrackUploader.UploadStarted += _builder.Queue.ConsumeTransferStarted;
            _builder.TrackUploader.UploadProgress += _builder.Queue.ReportProgress;
            _builder.TrackUploader.UploadEnded += _builder.GPSTracksControl.TrackUploader_UploadEnded;
            _builder.TrackUploader.UploadEnded += _builder.Queue.ConsumeProcessEnded;
        }
    }
}
