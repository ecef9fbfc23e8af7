/*
 * Shows a title, a banner picture and a flowing panel of six buttons, one per product type. Each
 * button asks the Builder's navigator to open the computer and device page for its type.
 * ConsumeUserChange swaps the banner to the account's explore image once a user has logged on.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ELTADOR.Business;
using ELTADOR.CoPilot.Central.Business;
using ELTADOR.CoPilot.Central.Properties;

namespace ELTADOR.CoPilot.Central.Controls
{
    /// <summary>
    /// The explore landing page: a banner and one button per kind of content on the computer
    /// and the device.
    /// </summary>
    public class ExploreLandingPageControl : UserControl
    {
        private Label lblTitle;
        private PictureBox pbxBanner;
        private FlowLayoutPanel pnlButtons;

        /// <summary>
        /// Built inside the Builder constructor, so nothing here may use Builder.Instance.
        /// </summary>
        public ExploreLandingPageControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// After a log-on the banner shows the account's explore page image.
        /// </summary>
        public void ConsumeUserChange(UserState state)
        {
            // User state changes may arrive off the UI thread, so the call is re-posted to the
            // control's own thread and this invocation returns.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate() { ConsumeUserChange(state); }));
                return;
            }

            Uri explore = Builder.Instance.AccountCoordinator.ExploreURL;
            // The banner changes only on LoggedOn with a non-empty URL; any other state keeps
            // whatever image is already shown, so logging off does not bring back the built-in
            // banner.
            if (state == UserState.LoggedOn && explore != null && !string.IsNullOrEmpty(explore.AbsoluteUri))
            {
                pbxBanner.ImageLocation = explore.AbsoluteUri;
            }
        }

        private void _addButton(string name, string text, ProductType type)
        {
            Button button = new Button();
            button.Name = name;
            button.Text = text;
            button.Size = new Size(200, 60);
            button.Margin = new Padding(8);
            // Builder.Instance is read only when the button is clicked, well after construction,
            // which keeps the constructor rule; each handler captures its own type.
            button.Click += delegate { Builder.Instance.Navigator.OnViewLocalContent(type); };
            pnlButtons.Controls.Add(button);
        }

        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.pbxBanner = new PictureBox();
            this.pnlButtons = new FlowLayoutPanel();
            this.SuspendLayout();

            this.lblTitle.Location = new Point(20, 12);
            this.lblTitle.Size = new Size(640, 24);
            this.lblTitle.Font = new Font(Font.FontFamily, 12F, FontStyle.Bold);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = GlobalResources.ExploreLandingPageControl_Title;

            this.pbxBanner.Location = new Point(20, 44);
            this.pbxBanner.Size = new Size(640, 120);
            this.pbxBanner.SizeMode = PictureBoxSizeMode.Zoom;
            this.pbxBanner.Image = Resources.central_explore;
            this.pbxBanner.Name = "pbxBanner";

            this.pnlButtons.Location = new Point(20, 176);
            this.pnlButtons.Size = new Size(660, 240);
            this.pnlButtons.Name = "pnlButtons";

            _addButton("btnMaps", GlobalResources.Store_MarketingMaps, ProductType.MapData);
            _addButton("btnPOI", GlobalResources.Store_MarketingPointsOfInterest, ProductType.POISet);
            _addButton("btnVoices", GlobalResources.Store_MarketingVoices, ProductType.Voice);
            _addButton("btnThemes", GlobalResources.Store_MarketingThemes, ProductType.Skin);
            _addButton("btnTrips", GlobalResources.ExploreLandingPageControl_Trips, ProductType.Trip);
            _addButton("btnGPSTracks", GlobalResources.ExploreLandingPageControl_GPSTracks, ProductType.GPSTrack);

            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.pbxBanner);
            this.Controls.Add(this.pnlButtons);
            this.Name = "ExploreLandingPageControl";
            this.Size = new Size(680, 480);
            this.ResumeLayout(false);
        }
    }
}
