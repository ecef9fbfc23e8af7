/*
 * Hosts the views the builder hands over through its properties and swaps the single page shown in
 * the content panel. Navigator and Queue are docked into the form, DeviceStatus goes into the
 * header and MarketingView is shown at once; the other views are only stored until a navigation,
 * store, cart, account or menu handler passes one to _showView. Many handlers first re-post
 * themselves to the UI thread through _marshal, because their events can arrive on other threads.
 * _internetPermitted and _loggedOn are set by the permission and user consumers and decide what
 * the File menu's connect and log-on items do. The constructor must build the controls before any
 * view is set, and OnShown posts the getting-started and internet prompts to run after the window
 * appears.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ELTADOR.CoPilot.Central.Business;
using ELTADOR.CoPilot.Central.Controls;
using ELTADOR.CoPilot.Central.Properties;

namespace ELTADOR.CoPilot.Central.Forms
{
    /// <summary>
    /// The main window. It hosts the views the builder hands it: the navigation on the left, the
    /// device status and cart in the header, the queue at the bottom and one page at a time in
    /// the middle, which it swaps when the navigation, the store or the account ask for another.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// The help file, beside the program; each topic starts with a line "== Topic ==".
        /// </summary>
        private const string HELP_FILE = "Help" + "/" + "CentralHelp.txt";

        /// <summary>
        /// Menu and header controls built in InitializeComponent; the menu items get their click
        /// handlers through their constructors there.
        /// </summary>
        private MenuStrip mnuMain;
        private ToolStripMenuItem mnuFile;
        private ToolStripMenuItem mnuConnect;
        private ToolStripMenuItem mnuLogOn;
        private ToolStripMenuItem mnuOptions;
        private ToolStripMenuItem mnuExit;
        private ToolStripMenuItem mnuHelp;
        private ToolStripMenuItem mnuHelpTopics;
        private ToolStripMenuItem mnuGettingStarted;
        private ToolStripMenuItem mnuCheckUpdates;
        private ToolStripMenuItem mnuAbout;
        private Panel pnlHeader;
        private Label lblWelcome;
        private Button btnAccount;
        private Button btnCart;
        private Panel pnlContent;
        private StatusStrip stsMain;
        private ToolStripStatusLabel lblStatus;

        /// <summary>
        /// Views set by the builder; each stays null until its property is set, and _showView
        /// returns without change for a null view.
        /// </summary>
        private LeftNavigation _navigator;
        private DeviceStatusControl _deviceStatus;
        private QueueControl _queue;
        private MarketingControl _marketingView;
        private StoreControl _storeControl;
        private CartControl _shoppingCart;
        private ReceiptControl _receipt;
        private UpdatesControl _updates;
        private StoreLandingPageControl _storeLandingPage;
        private ExploreLandingPageControl _exploreLandingPage;
        private OptionsControl _optionsView;
        private MyAccountControl _accountControl;
        private MapDataDownloadControl _mapDownload;

        /// <summary>
        /// Set by ConsumeInternetPermissionChanged; mnuConnect_Click reads it to choose between
        /// changing the permission and granting access.
        /// </summary>
        private bool _internetPermitted;
        /// <summary>
        /// Set by ConsumeUserChange; mnuLogOn_Click reads it to choose between raising
        /// LogOffRequest and showing the account page.
        /// </summary>
        private bool _loggedOn;

        public MainForm()
        {
            // Must run before any view property is set, since those setters add to pnlHeader and
            // move pnlContent.
            InitializeComponent();
            StatusNotifier.Instance.StatusChanged += new EventHandler<StatusNotifierEventArgs>(ConsumeStatusChanged);
        }

        #region Views handed over by the builder

        public LeftNavigation Navigator
        {
            get { return _navigator; }
            // Docking also moves the content panel back to index 0, so it fills the space the
            // navigation leaves.
            set { _navigator = value; _dock(value, DockStyle.Left); }
        }

        public DeviceStatusControl DeviceStatus
        {
            get { return _deviceStatus; }
            set
            {
                _deviceStatus = value;
                if (value != null)
                {
                    // Placed at the header's left edge; the account and cart buttons sit at x 750
                    // and 866, anchored to the right.
                    value.Location = new Point(4, 2);
                    pnlHeader.Controls.Add(value);
                }
            }
        }

        public QueueControl Queue
        {
            get { return _queue; }
            set { _queue = value; _dock(value, DockStyle.Bottom); }
        }

        public MarketingControl MarketingView
        {
            get { return _marketingView; }
            // Setting it shows it, which makes it the first page the window shows.
            set { _marketingView = value; _showView(value); }
        }

        public StoreControl StoreControl { get { return _storeControl; } set { _storeControl = value; } }
        public CartControl ShoppingCart { get { return _shoppingCart; } set { _shoppingCart = value; } }
        public ReceiptControl Receipt { get { return _receipt; } set { _receipt = value; } }
        public UpdatesControl Updates { get { return _updates; } set { _updates = value; } }
        public StoreLandingPageControl StoreLandingPage { get { return _storeLandingPage; } set { _storeLandingPage = value; } }
        public ExploreLandingPageControl ExploreLandingPage { get { return _exploreLandingPage; } set { _exploreLandingPage = value; } }
        public OptionsControl CentralOptionsView { get { return _optionsView; } set { _optionsView = value; } }
        public MyAccountControl AccountControl { get { return _accountControl; } set { _accountControl = value; } }
        public MapDataDownloadControl MapDownload { get { return _mapDownload; } set { _mapDownload = value; } }

        /// <summary>
        /// The page shown in the middle of the window.
        /// </summary>
        public Control CurrentView
        {
            // Index 0 is the only child, because _showView clears the panel before adding a view.
            get { return pnlContent.Controls.Count > 0 ? pnlContent.Controls[0] : null; }
        }

        #endregion

        #region Events

        public event EventHandler<UpdateListRequestEventArgs> RequestUpdates;
        public event EventHandler LogOffRequest;

        #endregion

        #region Public methods

        public void ShowAccountControl()
        {
            if (_marshal(new MethodInvoker(ShowAccountControl))) return;
            _showView(_accountControl);
        }

        /// <summary>
        /// Shows the help topic ("Map", "Queue", "Trip", "GPS Tracks", "Update", "Backup",
        /// "Voice", "Theme", "POI") from the help file; an unknown topic shows the whole file.
        /// </summary>
        public void ShowHelpFile(string topic)
        {
            // A missing help file yields empty text and the dialog still opens. The Help menu
            // passes an empty topic; that only matches a heading with no text, such as "====", so
            // the whole file is shown otherwise.
            string text = ReadHelpTopic(Path.Combine(Application.StartupPath, HELP_FILE), topic);

            using (Form help = new Form())
            {
                TextBox txtHelp = new TextBox();
                txtHelp.Multiline = true;
                txtHelp.ReadOnly = true;
                txtHelp.ScrollBars = ScrollBars.Vertical;
                txtHelp.Dock = DockStyle.Fill;
                txtHelp.Text = text;
                Button btnClose = new Button();
                btnClose.Text = GlobalResources.DialogForm_OK;
                btnClose.Dock = DockStyle.Bottom;
                btnClose.DialogResult = DialogResult.OK;
                help.Controls.Add(txtHelp);
                help.Controls.Add(btnClose);
                help.AcceptButton = btnClose;
                help.CancelButton = btnClose;
                // Clears the selection the box gets when it first takes the focus, so the text
                // opens unhighlighted with the caret at its start.
                help.Shown += delegate { txtHelp.Select(0, 0); };
                help.Text = GlobalResources.CoPilotCentral + " - " + topic;
                help.ClientSize = new Size(480, 360);
                help.StartPosition = FormStartPosition.CenterParent;
                help.ShowInTaskbar = false;
                // Modal with this form as owner; the using block disposes the dialog and its
                // controls after it closes.
                help.ShowDialog(this);
            }
        }

        /// <summary>
        /// The lines of one topic of the help file, without its heading.
        /// </summary>
        public static string ReadHelpTopic(string helpFile, string topic)
        {
            if (!File.Exists(helpFile))
            {
                return string.Empty;
            }

            string[] lines = File.ReadAllLines(helpFile);
            StringBuilder section = new StringBuilder();
            bool inTopic = false;
            foreach (string line in lines)
            {
                string trimmed = line.Trim();
                // Every heading resets inTopic, so a section ends at the next heading. Example:
                // "== GPS Tracks ==" trims to "GPS Tracks" and matches the topic "gps tracks"
                // because the comparison ignores case. A topic heading that appears twice adds
                // both sections.
                if (trimmed.StartsWith("==") && trimmed.EndsWith("=="))
                {
                    inTopic = string.Equals(trimmed.Trim('=', ' '), topic, StringComparison.OrdinalIgnoreCase);
                    continue;
                }
                if (inTopic)
                {
                    // The untrimmed line is kept, so indentation inside a topic survives.
                    section.AppendLine(line);
                }
            }

            // A topic whose section holds only blank lines still has length, so it returns an
            // empty string rather than the whole file.
            return section.Length > 0 ? section.ToString().Trim() : string.Join(Environment.NewLine, lines);
        }

        #endregion

        #region Navigation handlers

        /// <summary>
        /// Home and the marketing link both show the marketing page.
        /// </summary>
        public void ShowHome_Click(object sender, EventArgs e)
        {
            _showView(_marketingView);
        }

        public void ShowMarketing(object sender, EventArgs e)
        {
            _showView(_marketingView);
        }

        /// <summary>
        /// Shows the computer and device page of a content type from the content coordinator.
        /// </summary>
        public void ShowLocalContent(object sender, ShowContentEventArgs e)
        {
            if (_marshal(new MethodInvoker(delegate() { ShowLocalContent(sender, e); }))) return;
            // The content type name is mapped with ContentKey; a key with no registered view, or a
            // view that is not a Control, shows nothing.
            Control view = CoordinatorContent.Instance.GetContentControl(ContentKey(e.Type.ToString())) as Control;
            if (view != null)
            {
                _showView(view);
            }
        }

        public void ShowBackupControl(object sender, EventArgs e)
        {
            // Nothing changes when no view is registered under "Backup".
            _showView(CoordinatorContent.Instance.GetContentControl("Backup") as Control);
        }

        /// <summary>
        /// Shows the updates page and asks for the updates of the connected device.
        /// </summary>
        public void ShowUpdates(object sender, EventArgs e)
        {
            // The page is shown before the request, so it is visible while the updates are
            // queried.
            _showView(_updates);

            EventHandler<UpdateListRequestEventArgs> handler = RequestUpdates;
            if (handler != null)
            {
                // Passes whether a device footprint has been read and the current account id.
                handler(this, new UpdateListRequestEventArgs(FootprintReader.Instance.FootprintAcquired,
                    Builder.Instance.AccountCoordinator.AccountId, false));
            }
        }

        public void ShowLandingPage(object sender, ShowLandingPageEventArgs e)
        {
            // Any page type other than Explore shows the store landing page.
            _showView(e.PageType == LandingPageType.Explore ? (Control)_exploreLandingPage : _storeLandingPage);
        }

        /// <summary>
        /// Map regions are chosen on the map download page; every other section is the store.
        /// </summary>
        public void ShowStoreControl(object sender, ShowStoreEventArgs e)
        {
            if (_marshal(new MethodInvoker(delegate() { ShowStoreControl(sender, e); }))) return;
            // Without a map download page, maps fall back to the store page.
            if (e.Content == StoreContent.Maps && _mapDownload != null)
            {
                _showView(_mapDownload);
            }
            else
            {
                _showView(_storeControl);
            }
        }

        public void MyAccount_ShowReceipt(object sender, ShowReceiptEventArgs e)
        {
            if (_marshal(new MethodInvoker(delegate() { MyAccount_ShowReceipt(sender, e); }))) return;
            // The receipt is shown first and then filled with the order given by its salt.
            _showView(_receipt);
            _receipt.DisplayOrder(e.OrderSalt);
        }

        #endregion

        #region Store, account and internet handlers

        public void ItemAddedToCart(object sender, AddToCartEventArgs e)
        {
            // Not marshalled here; _setStatus moves the update to the UI thread itself.
            _setStatus(GlobalResources.MainForm_Item_Added_To_Cart);
        }

        public void CartUpdated(object sender, CartUpdatedEventArgs e)
        {
            if (_marshal(new MethodInvoker(delegate() { CartUpdated(sender, e); }))) return;
            // The count fills the resource format; the full-cart icon is used from one item up.
            btnCart.Text = string.Format(GlobalResources.MainForm_Cart, e.Count);
            btnCart.Image = e.Count > 0 ? Resources.icon_cartFULL : Resources.icon_cartEMPTY;
        }

        /// <summary>
        /// After an order the receipt is shown; a cancelled cart returns to the home page.
        /// </summary>
        public void CloseCart(object sender, CartCloseEventArgs e)
        {
            if (_marshal(new MethodInvoker(delegate() { CloseCart(sender, e); }))) return;
            // A cancelled cart or an order without a salt both return to the marketing page.
            if (!e.Canceled && !string.IsNullOrEmpty(e.OrderSalt))
            {
                _showView(_receipt);
                _receipt.DisplayOrder(e.OrderSalt);
            }
            else
            {
                _showView(_marketingView);
            }
        }

        public void ConsumeUpdatesQueryEnded(object sender, UpdateCollectionEventArgs e)
        {
            // A null or empty collection reports that no updates are available.
            bool available = e.UpdatesCollection != null && e.UpdatesCollection.Count > 0;
            _setStatus(available ? GlobalResources.UpdatesControl_UpdatesAvailable : GlobalResources.UpdatesControl_NoUpdatesAvailable);
        }

        public void ConsumeUserChange(UserState state)
        {
            if (_marshal(new MethodInvoker(delegate() { ConsumeUserChange(state); }))) return;
            _loggedOn = (state == UserState.LoggedOn);
            mnuLogOn.Text = _loggedOn ? GlobalResources.MainForm_Logout : GlobalResources.MainForm_Login;
            // The welcome text is cleared on log-off, so the header shows no name.
            lblWelcome.Text = _loggedOn
                ? string.Format(GlobalResources.MainForm_Welcome, Builder.Instance.AccountCoordinator.FullName)
                : string.Empty;
        }

        public void ConsumeInternetPermissionChanged(object sender, InternetPermissionChangedEventArgs e)
        {
            if (_marshal(new MethodInvoker(delegate() { ConsumeInternetPermissionChanged(sender, e); }))) return;
            _internetPermitted = e.Enabled;
            mnuConnect.Text = e.Enabled ? GlobalResources.MainForm_Disconnect : GlobalResources.MainForm_Connect;
        }

        /// <summary>
        /// Asks whether the program may go online. The form's Yes grants access, which builds the
        /// internet objects.
        /// </summary>
        public void ConsumeDisplayInternetForm(object sender, InternetRequestEventArgs e)
        {
            // With a handle the dialog is posted, so the caller returns at once and the form opens
            // from the message loop; before the handle exists it opens directly and without an
            // owner.
            if (IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(_showInternetForm));
            }
            else
            {
                _showInternetForm();
            }
        }

        public void ConsumeStatusChanged(object sender, StatusNotifierEventArgs e)
        {
            _setStatus(StatusText(e));
        }

        /// <summary>
        /// The status bar text for a notifier status.
        /// </summary>
        public static string StatusText(StatusNotifierEventArgs e)
        {
            // Generic and deleted statuses are checked before the ended state, so an ended generic
            // message still shows its own text. Any other ended status shows the complete text,
            // whatever its type.
            if (e.Type == StatusNotifierEventArgs.StatusType.GenericMessage)
            {
                return e.Message;
            }
            if (e.Type == StatusNotifierEventArgs.StatusType.ContentDeleted)
            {
                return GlobalResources.QueueControl_ContentDeleted;
            }
            if (e.State == StatusNotifierEventArgs.ProgressState.Ended)
            {
                return GlobalResources.QueueControl_Complete;
            }

            switch (e.Type)
            {
                case StatusNotifierEventArgs.StatusType.Populating:
                    return GlobalResources.QueueControl_LoadingCoPilotContent;
                case StatusNotifierEventArgs.StatusType.QueryingStore:
                    return GlobalResources.QueueControl_RetrievingProducts;
                case StatusNotifierEventArgs.StatusType.QueryingCentralUpdates:
                    return GlobalResources.QueueControl_CheckingForCentralUpdates;
                default:
                    // Any type not listed above, while not ended, shows the content-updates text.
                    return GlobalResources.QueueControl_CheckingForContentUpdates;
            }
        }

        /// <summary>
        /// The content coordinator key of a content type name; names from other parts of the
        /// program ("Theme", "POI", "Map", ...) map to the key of the same page.
        /// </summary>
        public static string ContentKey(string type)
        {
            // Matching is case-sensitive: "POIData" gives "POISet", while "map" and a name with no
            // case, such as "Backup", are returned unchanged, so keys registered under their own
            // name pass through.
            switch (type)
            {
                case "Map":
                case "MapSet":
                    return "MapData";
                case "POI":
                case "PoiSetData":
                case "POIData":
                    return "POISet";
                case "Theme":
                case "ThemeData":
                    return "Skin";
                case "Speech":
                case "TTS":
                case "TtsVoices":
                    return "Voice";
                case "GPSTrackData":
                case "GpsTrax":
                    return "GPSTrack";
                case "TripData":
                case "SavedTrip":
                    return "Trip";
            }
            return type;
        }

        #endregion

        #region Form events

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Posted, so the startup coordinator closes the splash before these dialogs open.
            BeginInvoke(new MethodInvoker(_afterShown));
        }

        /// <summary>
        /// Runs once per OnShown; the getting-started dialog closes before the internet question is
        /// asked, because each dialog is modal.
        /// </summary>
        private void _afterShown()
        {
            if (Settings.Default.ShowGettingStarted)
            {
                using (GettingStartedForm gettingStarted = new GettingStartedForm())
                {
                    gettingStarted.ShowDialog(this);
                }
            }

            // Without auto-connect the user is asked once whether the program may go online.
            if (!InternetConnection.Instance.AutoConnect)
            {
                InternetConnection.Instance.ConnectedToInternet();
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Runs the call again on the UI thread when it arrived on another; true when it did.
        /// </summary>
        private bool _marshal(MethodInvoker call)
        {
            // Before the handle exists BeginInvoke cannot be used, so the call then runs on the
            // current thread and the caller goes on.
            if (IsHandleCreated && InvokeRequired)
            {
                BeginInvoke(call);
                return true;
            }
            return false;
        }

        private void _dock(Control control, DockStyle dock)
        {
            if (control != null)
            {
                // Dock is set before the control is added, so it is laid out docked from the
                // start.
                control.Dock = dock;
                Controls.Add(control);
                // Docked controls are laid out from the highest index down: the menu, status bar
                // and header first, then the views added here, and the content panel, kept at
                // index 0, fills what is left.
                control.BringToFront();
                pnlContent.BringToFront();
            }
        }

        private void _showView(Control view)
        {
            // Showing the current page again does nothing: no scroll reset and no refocus.
            if (view == null || CurrentView == view)
            {
                return;
            }

            // Views are taken out of the panel when they are not shown; the cart and the account
            // rely on having no parent then. A view keeps its height, and the panel scrolls to
            // the lower part of a view taller than the space the queue leaves.
            // A view is shown from its top and takes the focus from the view it replaces.
            pnlContent.SuspendLayout();
            pnlContent.Controls.Clear();
            pnlContent.AutoScrollPosition = Point.Empty;
            view.Dock = DockStyle.Top;
            pnlContent.Controls.Add(view);
            // Layout runs once here, after the panel holds only the new view.
            pnlContent.ResumeLayout();
            view.Focus();
        }

        private void _setStatus(string text)
        {
            if (_marshal(new MethodInvoker(delegate() { _setStatus(text); }))) return;
            lblStatus.Text = text;
        }

        private void _showInternetForm()
        {
            using (InternetForm internetForm = new InternetForm())
            {
                // Without a handle the dialog has no owner and is placed on its own.
                internetForm.ShowDialog(IsHandleCreated ? this : null);
            }
        }

        private void mnuConnect_Click(object sender, EventArgs e)
        {
            // The menu text is not changed here; it follows ConsumeInternetPermissionChanged when
            // the permission changes.
            if (_internetPermitted)
            {
                InternetConnection.Instance.ChangeInternetPermission();
            }
            else
            {
                InternetConnection.Instance.SetAccessPermitted(true);
            }
        }

        private void mnuLogOn_Click(object sender, EventArgs e)
        {
            if (_loggedOn)
            {
                EventHandler handler = LogOffRequest;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
            else
            {
                ShowAccountControl();
            }
        }

        private void btnCart_Click(object sender, EventArgs e)
        {
            // Setup runs on every click, even when the cart is already shown and _showView then
            // does nothing.
            _shoppingCart.Setup();
            _showView(_shoppingCart);
        }

        private void mnuCheckUpdates_Click(object sender, EventArgs e)
        {
            // Does nothing while the builder holds no download coordinator.
            if (Builder.Instance.DownloadCoordinator != null)
            {
                Builder.Instance.DownloadCoordinator.CheckForCentralUpdates();
            }
        }

        private void mnuGettingStarted_Click(object sender, EventArgs e)
        {
            using (GettingStartedForm gettingStarted = new GettingStartedForm())
            {
                gettingStarted.ShowDialog(this);
            }
        }

        private void mnuAbout_Click(object sender, EventArgs e)
        {
            using (AboutForm about = new AboutForm())
            {
                about.ShowDialog(this);
            }
        }

        /// <summary>
        /// The panels are added content first and menu last, so pnlContent sits at index 0 and
        /// fills what the menu, status bar and header leave, as _dock keeps it.
        /// </summary>
        private void InitializeComponent()
        {
            this.mnuMain = new MenuStrip();
            this.mnuFile = new ToolStripMenuItem(GlobalResources.MainForm_File);
            this.mnuConnect = new ToolStripMenuItem(GlobalResources.MainForm_Connect, null, new EventHandler(mnuConnect_Click));
            this.mnuLogOn = new ToolStripMenuItem(GlobalResources.MainForm_Login, null, new EventHandler(mnuLogOn_Click));
            this.mnuOptions = new ToolStripMenuItem(GlobalResources.MainForm_Options, null, delegate { _showView(_optionsView); });
            this.mnuExit = new ToolStripMenuItem(GlobalResources.MainForm_Exit, null, delegate { Close(); });
            this.mnuHelp = new ToolStripMenuItem(GlobalResources.MainForm_Help);
            this.mnuHelpTopics = new ToolStripMenuItem(GlobalResources.MainForm_Help, null, delegate { ShowHelpFile(string.Empty); });
            this.mnuGettingStarted = new ToolStripMenuItem(GlobalResources.MainForm_GettingStarted, null, new EventHandler(mnuGettingStarted_Click));
            this.mnuCheckUpdates = new ToolStripMenuItem(GlobalResources.MainForm_CheckForUpdates, null, new EventHandler(mnuCheckUpdates_Click));
            this.mnuAbout = new ToolStripMenuItem(GlobalResources.MainForm_About, null, new EventHandler(mnuAbout_Click));
            this.pnlHeader = new Panel();
            this.lblWelcome = new Label();
            this.btnAccount = new Button();
            this.btnCart = new Button();
            this.pnlContent = new Panel();
            this.stsMain = new StatusStrip();
            this.lblStatus = new ToolStripStatusLabel();
            this.SuspendLayout();

            this.mnuConnect.Name = "mnuConnect";
            this.mnuLogOn.Name = "mnuLogOn";
            this.mnuOptions.Name = "mnuOptions";
            this.mnuExit.Name = "mnuExit";
            this.mnuHelpTopics.Name = "mnuHelpTopics";
            this.mnuGettingStarted.Name = "mnuGettingStarted";
            this.mnuCheckUpdates.Name = "mnuCheckUpdates";
            this.mnuAbout.Name = "mnuAbout";
            this.mnuFile.DropDownItems.AddRange(new ToolStripItem[] { mnuConnect, mnuLogOn, mnuOptions, new ToolStripSeparator(), mnuExit });
            this.mnuHelp.DropDownItems.AddRange(new ToolStripItem[] { mnuHelpTopics, mnuGettingStarted, mnuCheckUpdates, mnuAbout });
            this.mnuMain.Items.AddRange(new ToolStripItem[] { mnuFile, mnuHelp });
            this.mnuMain.Name = "mnuMain";

            this.lblWelcome.Location = new Point(750, 38);
            this.lblWelcome.Size = new Size(226, 20);
            this.lblWelcome.TextAlign = ContentAlignment.MiddleRight;
            this.lblWelcome.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblWelcome.Name = "lblWelcome";

            this.btnAccount.Location = new Point(750, 6);
            this.btnAccount.Size = new Size(110, 26);
            this.btnAccount.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnAccount.Name = "btnAccount";
            this.btnAccount.Text = GlobalResources.MainForm_MyAccount;
            this.btnAccount.Click += delegate { ShowAccountControl(); };

            this.btnCart.Location = new Point(866, 6);
            this.btnCart.Size = new Size(110, 26);
            this.btnCart.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCart.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnCart.Name = "btnCart";
            this.btnCart.Text = string.Format(GlobalResources.MainForm_Cart, 0);
            this.btnCart.Click += new EventHandler(btnCart_Click);

            // Sized to the window before the right-anchored buttons go in, so they keep their
            // place when the header is docked.
            this.pnlHeader.Size = new Size(984, 64);
            this.pnlHeader.Dock = DockStyle.Top;
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Controls.Add(this.lblWelcome);
            this.pnlHeader.Controls.Add(this.btnAccount);
            this.pnlHeader.Controls.Add(this.btnCart);

            this.pnlContent.Dock = DockStyle.Fill;
            this.pnlContent.AutoScroll = true;
            this.pnlContent.Name = "pnlContent";

            this.lblStatus.Name = "lblStatus";
            this.stsMain.Items.Add(this.lblStatus);
            this.stsMain.Name = "stsMain";

            this.ClientSize = new Size(984, 740);
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.stsMain);
            this.Controls.Add(this.mnuMain);
            this.MainMenuStrip = this.mnuMain;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "MainForm";
            this.Text = GlobalResources.CoPilotCentral;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
