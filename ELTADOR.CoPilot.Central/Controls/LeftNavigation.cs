/*
 * Builds one top-down column of buttons grouped under bold headers, with a connection status label
 * docked at the bottom. Each click either raises a plain event through _raise or goes through
 * OnViewLocalContent, OnViewStore or _showLandingPage, which wrap the product type, store section
 * or landing page in event args. Other code can call the public OnView* methods to raise the same
 * events the buttons do. Nothing happens if an event has no subscribers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ELTADOR.Business;
using ELTADOR.CoPilot.Central.Business;

namespace ELTADOR.CoPilot.Central.Controls
{
    /// <summary>
    /// The navigation column of the main window. Its buttons and the OnView* methods raise the
    /// events that the main form (and the store) turn into the matching page.
    /// </summary>
    public class LeftNavigation : UserControl
    {
        private FlowLayoutPanel pnlButtons;
        private Label lblConnection;

        /// <summary>
        /// Built inside the Builder constructor, so nothing here may use Builder.Instance.
        /// </summary>
        public LeftNavigation()
        {
            InitializeComponent();
        }

        #region Events

        public event EventHandler ShowHome;
        public event EventHandler<ShowContentEventArgs> ShowContent;
        public event EventHandler ViewBackupControl;
        public event EventHandler ShowUpdates;
        public event EventHandler<ShowLandingPageEventArgs> ShowLandingPage;
        public event EventHandler<ShowStoreEventArgs> ShowStore;

        #endregion

        #region Public methods

        /// <summary>
        /// Opens the store at the given section.
        /// </summary>
        public void OnViewStore(StoreContent content)
        {
            // The delegate is copied to a local before the null check, so a subscriber removed
            // between the check and the call cannot leave a null to invoke.
            EventHandler<ShowStoreEventArgs> handler = ShowStore;
            if (handler != null)
            {
                handler(this, new ShowStoreEventArgs(content));
            }
        }

        /// <summary>
        /// Opens the computer and device page of a content type.
        /// </summary>
        public void OnViewLocalContent(ProductType type)
        {
            EventHandler<ShowContentEventArgs> handler = ShowContent;
            if (handler != null)
            {
                handler(this, new ShowContentEventArgs(type));
            }
        }

        /// <summary>
        /// e.Enabled true shows Online and false shows Offline; off the UI thread it re-posts
        /// itself with the same sender and args and returns.
        /// </summary>
        public void ConsumeInternetPermissionChanged(object sender, InternetPermissionChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate() { ConsumeInternetPermissionChanged(sender, e); }));
                return;
            }

            lblConnection.Text = e.Enabled ? "Online" : "Offline";
        }

        #endregion

        #region Private methods

        /// <summary>
        /// The caller passes the event's current delegate, read inside each button's handler at
        /// click time, so subscribers added after construction are still reached.
        /// </summary>
        private void _raise(EventHandler handler)
        {
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void _showLandingPage(LandingPageType page)
        {
            EventHandler<ShowLandingPageEventArgs> handler = ShowLandingPage;
            if (handler != null)
            {
                handler(this, new ShowLandingPageEventArgs(page));
            }
        }

        private Button _addButton(string name, string text, EventHandler click)
        {
            Button button = new Button();
            button.Name = name;
            button.Text = text;
            button.TextAlign = ContentAlignment.MiddleLeft;
            button.FlatStyle = FlatStyle.Flat;
            button.FlatAppearance.BorderSize = 0;
            button.Size = new Size(170, 28);
            button.Margin = new Padding(4, 1, 4, 1);
            button.Click += click;
            pnlButtons.Controls.Add(button);
            return button;
        }

        /// <summary>
        /// Headers get a top margin of 10 against the buttons' 1, which sets each group apart in
        /// the column.
        /// </summary>
        private void _addHeader(string text)
        {
            Label header = new Label();
            header.Text = text;
            header.Font = new Font(Font, FontStyle.Bold);
            header.Size = new Size(170, 22);
            header.Margin = new Padding(4, 10, 4, 2);
            header.TextAlign = ContentAlignment.BottomLeft;
            pnlButtons.Controls.Add(header);
        }

        private void InitializeComponent()
        {
            this.pnlButtons = new FlowLayoutPanel();
            this.lblConnection = new Label();
            this.SuspendLayout();

            this.pnlButtons.Dock = DockStyle.Fill;
            this.pnlButtons.FlowDirection = FlowDirection.TopDown;
            this.pnlButtons.WrapContents = false;
            this.pnlButtons.AutoScroll = true;
            this.pnlButtons.Name = "pnlButtons";

            this.lblConnection.Dock = DockStyle.Bottom;
            this.lblConnection.Height = 22;
            this.lblConnection.TextAlign = ContentAlignment.MiddleCenter;
            this.lblConnection.Name = "lblConnection";

            _addButton("btnHome", "Home", delegate { _raise(ShowHome); });

            _addHeader("My CoPilot");
            _addButton("btnMyMaps", "My Maps", delegate { OnViewLocalContent(ProductType.MapData); });
            _addButton("btnMyPOI", "My Points of Interest", delegate { OnViewLocalContent(ProductType.POISet); });
            _addButton("btnMyVoices", "My Voices", delegate { OnViewLocalContent(ProductType.Voice); });
            _addButton("btnMyThemes", "My Themes", delegate { OnViewLocalContent(ProductType.Skin); });
            _addButton("btnMyTrips", "My Saved Trips", delegate { OnViewLocalContent(ProductType.Trip); });
            _addButton("btnMyGPSTracks", "My GPS Tracks", delegate { OnViewLocalContent(ProductType.GPSTrack); });
            _addButton("btnMyBackup", "My Backup", delegate { _raise(ViewBackupControl); });

            _addHeader("Get More");
            _addButton("btnStore", "Store", delegate { _showLandingPage(LandingPageType.Store); });
            _addButton("btnExplore", "Explore", delegate { _showLandingPage(LandingPageType.Explore); });
            _addButton("btnGetMaps", "Map Regions", delegate { OnViewStore(StoreContent.Maps); });
            _addButton("btnUpdates", GlobalResources.LeftNav_GetUpdates, delegate { _raise(ShowUpdates); });

            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.lblConnection);
            this.Name = "LeftNavigation";
            this.Size = new Size(180, 560);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
