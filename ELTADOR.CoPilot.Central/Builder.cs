/*
 * Builds and holds one shared set of forms, controls, coordinators and business managers, reached
 * through the static Instance property. The private constructor creates the splash and internet
 * forms, the event binder, settings, the account manager and several controls, and subscribes to
 * the internet connection's initialization event. Build must then run to create the queue, main
 * form and coordinators, register the content controls, hand the controls to the main form and
 * create the internet-dependent objects. When the connection signals, InitializeInternetObjects
 * sets up the account and store managers and raises InternetObjectsInitialized. Dispose releases
 * the forms and controls once.
 */
#define TRACE 

using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using ELTADOR.CoPilot.Central.Forms;
using ELTADOR.CoPilot.Central.Controls;
using ELTADOR.CoPilot.Central.Business;
using ELTADOR.CoPilot.Central.Properties;
using ELTADOR.Utilities;

namespace ELTADOR.CoPilot.Central
{
	/// <summary>
	/// Facade singleton class that creates and keeps record of CoPilotCentral classes
	/// </summary>
	public sealed class Builder : IDisposable
	{
		//------------------------------------------------------------------------------------------
		#region Data Members
		// Instance variable
		private static readonly Builder instance = new Builder();
		/// <summary>
		/// Set by Dispose(bool) so that repeated Dispose calls release nothing a second time.
		/// </summary>
		private bool _disposed;

		//  Event handler
		private EventBinder _binder;
		
		// Forms
		private  MainForm _mainForm;		
		private  SplashForm _splashForm;				
		private  InternetForm _internetForm;

		// Users options
		private  UserSettings _userSettings;

		// Coordinators controlling various application tasks
		private  CoordinatorStartup _startup;	
		private  CoordinatorShutdown _shutdown;
		private  CoordinatorCruise _cruise;
		private  CoordinatorContent _contentCoordinator;
		private  CoordinatorDownload _downloadCoordinator;
		private  CoordinatorQueue _queueCoordinator;	
		private	 CoordinatorTransfer _transferCoordinator;

		// Business layer components
		private  StoreManager _storeMgr;
		private  AccountManager _acctMgr;
		private  MarketingContentManager _marketMgr;

		// Controls that display application data.
		private  QueueControl _queue;
		private  DeviceStatusControl _deviceStatus;
		private  MarketingControl _onlineContent;
		private  LeftNavigation _navigator;


		// Content controls
		private IContentControl _mapContent;
		private IContentControl _poiContent;
		private IContentControl _gpsTracksContent;
		private IContentControl _tripContent;
		private IContentControl _voiceContent;
		private IContentControl _themeContent;
		private BackupControl _backup;
		private MyAccountControl _accountControl;
		private StoreControl _storeControl; 
		private UpdatesControl _updatesControl;
		private OptionsControl _optionsControl;
		private CartControl _cartControl;
		private ReceiptControl _receiptControl;
		private GPSTracksUploader _submitTracks;
		private GPSTrackSharing _gpsTrackSharing;
		private TripSharing _tripSharing;
		private MapDataDownloadControl _mapDownloadControl;

		private StoreLandingPageControl _storeLanding;
		private ExploreLandingPageControl _exploreLanding;

		#endregion
		//------------------------------------------------------------------------------------------
		#region Accessor Methods
		public static Builder Instance 
		{
			// The instance is created by the static field initializer, so the constructor below
			// runs once per application domain.
			get { return Builder.instance; }
		}

		public EventBinder			 Binder				{ get{ return _binder; }}
		public CoordinatorCruise	 Cruise				{ get{ return _cruise;	}}
		public CoordinatorShutdown	 Shutdown			{ get{ return _shutdown;}}
		public CoordinatorStartup	 Startup			{ get{ return _startup; 	}}
		public UserSettings			 Settings			{ get{ return _userSettings;	}}

		public CoordinatorContent	 ContentCoordinator { get{ return _contentCoordinator;}}		
		public CoordinatorDownload	 DownloadCoordinator{get{return _downloadCoordinator;}}		
		public CoordinatorTransfer	 TransferCoordinator{get{return _transferCoordinator;}}		
		public CoordinatorQueue		 QueueCoordinator	{get{return _queueCoordinator;}}
		
		/// <summary>
		/// These managers have setters, so other code can replace the ones created here; later
		/// getters then return the replacement.
		/// </summary>
		public StoreManager     StoreCoordinator   { get{ return _storeMgr;   } set {_storeMgr   = value;}}
		public AccountManager   AccountCoordinator { get{ return _acctMgr;    } set {_acctMgr    = value;}}
		public MarketingContentManager MarketingCoordinator 
							    { get{ return _marketMgr;    } set {_marketMgr    = value;}}

  		public MainForm			 FormMain			{ get{ return _mainForm;}}		
	   	public SplashForm        FormSplash       	{ get{ return _splashForm;}set {_splashForm = value;}}

		public LeftNavigation	 Navigator		    { get{ return _navigator;    }}

		public OptionsControl    CentralOptions 	{ get{ return _optionsControl;    }}
		public QueueControl		 Queue			    { get{ return _queue;    }}
		public DeviceStatusControl DeviceStatus		{ get{ return _deviceStatus;    }}
		public MarketingControl  OnlineContent      { get{ return _onlineContent; }}
		public BackupControl	 BackupMgr		    { get{ return _backup;    }}
		public MyAccountControl  MyAccount		    { get{ return _accountControl; }}
		
		public CartControl		 ShoppingCart	    { get{ return _cartControl; }}
		public ReceiptControl	 Receipt		    { get{ return _receiptControl; }
													 set{ _receiptControl=value;}}
														   
		public MapDataDownloadControl MapDataDownloader { get{return _mapDownloadControl;}
														  set{_mapDownloadControl=value;}}

		public StoreControl		 StoreControl	    { get{ return _storeControl; }
													  set{ _storeControl = value;}}
		public UpdatesControl	 Updates			{ get{ return _updatesControl; }
													  set{ _updatesControl = value;}}

		public GPSTracksUploader TrackUploader		{ get { return _submitTracks; }}
		
		public GPSTrackSharing	 GPSTrackSharing    { get { return _gpsTrackSharing; }}
		
		public TripSharing		 TripSharing		{ get { return _tripSharing; }}
		
		/// <summary>
		/// The field is typed as IContentControl, so this casts back to the concrete class; before
		/// Build runs the field is null and the cast returns null.
		/// </summary>
		public PoiDataControl    POIDataControl		{ get { return (PoiDataControl)_poiContent;}}
		
		/// <summary>
		/// Same cast pattern: null until _buildContentObjects assigns a GPSTracksControl.
		/// </summary>
		public GPSTracksControl	 GPSTracksControl	{ get { return (GPSTracksControl) _gpsTracksContent; }}
		
		public StoreLandingPageControl StoreLandingPage{get {return _storeLanding;}}
		
		public ExploreLandingPageControl	ExploreLandingPage	{get{return _exploreLanding;}}
		
		#endregion
		//------------------------------------------------------------------------------------------
		#region Methods
		private Builder()
		{
			// SetCompatibleTextRenderingDefault must be called before any window is created, which
			// is why this comes before the forms and controls below are constructed.
			if(Application.VisualStyleState == VisualStyleState.NoneEnabled)
			{
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);
			}
			
			_splashForm = new SplashForm();

			_internetForm = new InternetForm();
		
			_binder = new EventBinder( this );

		 	_startup = new CoordinatorStartup();

			_userSettings = new UserSettings();
			
			_onlineContent = new MarketingControl();

			_navigator = new LeftNavigation();

			_storeControl = new StoreControl();
			
			_cartControl = new CartControl();

			_receiptControl = new ReceiptControl();
			
			_updatesControl = new UpdatesControl();

			_optionsControl = new OptionsControl();

			_storeLanding = new StoreLandingPageControl();

			_exploreLanding = new ExploreLandingPageControl();

			_acctMgr = new AccountManager();

			_accountControl = new MyAccountControl();

			// Binds to the two-argument overload of InitializeInternetObjects, so the account and
			// store managers are initialized whenever the connection raises this event.
			InternetConnection.Instance.InitializeInternetObjects += new EventHandler(InitializeInternetObjects);
		}
		
		/// <summary>
		/// Builds necessary components to get CPC up and running.
		/// </summary>
		public bool Build()
		{
			Trace.WriteLine( DateTime.Now.ToString() + ": Builder.Build().");

			bool success = false;

			// Any exception from the steps below is logged and Build returns false; fields
			// assigned before the failure keep their objects.
			try
			{
				// Build all non-internet access objects.
				_queue				= new QueueControl();
				// These coordinators come from their own Instance properties, so this class holds
				// the same objects other code reaches through those properties.
				_contentCoordinator = CoordinatorContent.Instance;
				_mainForm = new MainForm();
				_cruise = new CoordinatorCruise();
				_shutdown = new CoordinatorShutdown();
				_transferCoordinator= CoordinatorTransfer.Instance;
				_deviceStatus = new DeviceStatusControl();

				// The Queue Coodinator constructor requires the View queue.
				_queueCoordinator   = new CoordinatorQueue( _queue );
		
				// Build the content objects.
				_buildContentObjects();
						
				// Update the Form with all controls
				_mainForm.Navigator = _navigator;
				// Controls created in the constructor and in Build are handed to the main form
				// here, so they must all exist before these assignments.
				_mainForm.DeviceStatus = _deviceStatus;
				_mainForm.Queue = _queue;
				_mainForm.MarketingView = _onlineContent;
				_mainForm.StoreControl = _storeControl;
				_mainForm.ShoppingCart = _cartControl;
				_mainForm.Receipt = _receiptControl;
				_mainForm.Updates = _updatesControl;
				
                _mainForm.StoreLandingPage = _storeLanding;
                _mainForm.ExploreLandingPage = _exploreLanding;
				_mainForm.CentralOptionsView = _optionsControl;
				_mainForm.AccountControl = _accountControl;				

				// Runs last because it sets _mainForm.MapDownload; its exceptions are rethrown and
				// end up in the catch below, making Build return false.
				_buildInternetObjects();

				success = true;
			}
			catch(Exception exception)
			{
				Common.LogMessage("Unable to build top-level application objects: " + exception.ToString());
			}

			return success;
		}
		
		/// <summary>
		/// Lets code without an event call run the same initialization, passing this Builder as the
		/// sender.
		/// </summary>
		public void InitializeInternetObjects()
		{
			InitializeInternetObjects(this, EventArgs.Empty);
		}

		/// <summary>
		/// Builds Content objects
		/// </summary>
		private void _buildContentObjects()
		{			
			// Each content control is created before any is registered, so the coordinator
			// receives non-null controls.
			_mapContent     = new MapDataControl();
		   	_poiContent     = new PoiDataControl();
			_gpsTracksContent= new GPSTracksControl();
			_tripContent	= new TripsControl();
			_voiceContent	= new VoicesControl();
			_themeContent	= new ThemesControl();
			_backup			= new BackupControl();
				
			// Each control is registered under a fixed string key; the coordinator is what maps
			// these keys to controls.
			_contentCoordinator.AddContentControl(_mapContent    ,"MapData");
			_contentCoordinator.AddContentControl(_poiContent    ,"POISet");
			_contentCoordinator.AddContentControl(_gpsTracksContent, "GPSTrack");
			_contentCoordinator.AddContentControl(_voiceContent  ,"Voice");
			_contentCoordinator.AddContentControl(_themeContent  ,"Skin");
			_contentCoordinator.AddContentControl(_tripContent	 ,"Trip");
			_contentCoordinator.AddContentControl(_backup , "Backup");
		}

		/// <summary>
		/// Builds internet-dependent objects.
		/// </summary>
		private void _buildInternetObjects()
		{
			Trace.WriteLine(DateTime.Now.ToString() + ": Builder._buildInternetObjects().");

			try
			{
				_storeMgr           = new StoreManager();
				_marketMgr			= new MarketingContentManager();
				
				// The map download control is created among the internet-dependent objects and
				// attached to the main form here rather than in Build.
				_mapDownloadControl = new MapDataDownloadControl();
				_mainForm.MapDownload = _mapDownloadControl;
				
				// The wait time in seconds comes from the application settings.
				_downloadCoordinator= new CoordinatorDownload(Properties.Settings.Default.SelfExtractWaitSec);
				_submitTracks		= new GPSTracksUploader();
				_tripSharing		= new TripSharing();
				_gpsTrackSharing	= new GPSTrackSharing();

				// Binding runs after every internet object above exists.
				_binder.InternetBind();
			}
			catch (Exception exception)
			{
				// Only the message is logged here, then the exception is rethrown with its stack
				// intact so Build's catch logs it again and fails.
				Common.LogMessage("Unable to build internet objects: " + exception.Message);
				throw;
			}
		}

		/// <summary>
		/// Raised after the account manager and, if present, the store manager finish initializing.
		/// </summary>
		public event EventHandler InternetObjectsInitialized;
		
		private void OnInternetObjectsInitialized(object sender, EventArgs e)
		{
			// The event is raised only when at least one handler is attached.
			if(InternetObjectsInitialized != null)
			{
				InternetObjectsInitialized(sender, e);
			}
		}

		public void InitializeInternetObjects(object sender, EventArgs e)
		{
			Trace.WriteLine(DateTime.Now.ToString() + ": Builder.InitializeInternetObjects().");
			// The account manager is created in the constructor, so it is always present here, and
			// it initializes first because the store manager needs its AccountId.
			_acctMgr.Initialize();
			// _storeMgr stays null until _buildInternetObjects runs, so if the connection event
			// fires before Build, store initialization is skipped.
			if(_storeMgr != null)
			{
				_storeMgr.Initialize(_acctMgr.AccountId);
			}
			// Subscribers always receive this Builder as sender, whatever sender triggered the
			// initialization.
			OnInternetObjectsInitialized(this, EventArgs.Empty);
		}


		public void Dispose()
		{
			// Finalization is suppressed because the managed objects have just been released.
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing)
		{
			if(_disposed == false)
			{
				// The shown code only calls this with true, from Dispose().
				if(disposing)
				{
					// Releases the forms and controls created by the constructor, Build and
					// _buildInternetObjects.
					_splashForm.Dispose();
					_internetForm.Dispose();
					_navigator.Dispose();
					_onlineContent.Dispose();
					_storeControl.Dispose();
					_cartControl.Dispose();
					_accountControl.Dispose();
					_backup.Dispose();
					_optionsControl.Dispose();
					_updatesControl.Dispose();
					_receiptControl.Dispose();
					_mapDownloadControl.Dispose();
					_queue.Dispose();
					_deviceStatus.Dispose();
					_mainForm.Dispose();
					_exploreLanding.Dispose();
					_storeLanding.Dispose();
					_submitTracks.Dispose();
					_tripSharing.Dispose();
					_gpsTrackSharing.Dispose();
					_downloadCoordinator.Dispose();
				}

			}
			// Set whether or not anything was released, so later calls pass straight through.
			_disposed = true;
		}

		#endregion
		
	}
}
