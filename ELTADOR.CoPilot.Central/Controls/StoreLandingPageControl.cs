/*
 * Builds a store landing page that shows a title, marketing text, a banner picture and six hover
 * buttons inside a background panel, with texts and layout taken from the localized resources.
 * Every button's click goes to one handler, which maps the clicked button's Name to a StoreContent
 * value and passes it to Builder.Instance.Navigator.OnViewStore. When the user state becomes
 * Established and the account has a store URL, ConsumeUserChange points the banner at that URL in
 * place of its built-in image.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ELTADOR.CoPilot.Central.Business;
using ELTADOR.CoPilot.Central.Properties;

namespace ELTADOR.CoPilot.Central.Controls
{
    /// <summary>
    /// Represents the store landing page item.
    /// </summary>
    public class StoreLandingPageControl : System.Windows.Forms.UserControl
    {

        /// <summary>
        /// Its maximum size has a width of 625 and a height of 0, which caps the width while
        /// leaving the height unbounded.
        /// </summary>
        private Label lblMarketingText;
        private Label lblTitle;
        private Panel pnlContainer;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The six hover buttons share one Click handler, which tells them apart only by their Name
        /// strings.
        /// </summary>
        private ELTADOR.Controls.HoverButton btnLiveServices;
        private ELTADOR.Controls.HoverButton btnThemes;
        private ELTADOR.Controls.HoverButton btnVoices;
        private ELTADOR.Controls.HoverButton btnPOI;
        private ELTADOR.Controls.HoverButton btnMapExtras;
        private ELTADOR.Controls.HoverButton btnMaps;
        /// <summary>
        /// Starts with the built-in store image. ConsumeUserChange can point it at the account's
        /// store URL instead.
        /// </summary>
        private PictureBox pbxBanner;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {

                // components stays null when the designer adds no components that need disposing.
                if (components != null)
                {

                    components.Dispose();

                }

            }

            // Runs whether disposing is true or false, so the base control still releases its own
            // resources when called from a finalizer.
            base.Dispose(disposing);

        }


        /// <summary>
        /// Required method for Designer support - do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StoreLandingPageControl));
        this.lblMarketingText = new System.Windows.Forms.Label();
        this.lblTitle = new System.Windows.Forms.Label();
        this.pnlContainer = new System.Windows.Forms.Panel();
        this.pbxBanner = new System.Windows.Forms.PictureBox();
        this.btnLiveServices = new ELTADOR.Controls.HoverButton();
        this.btnThemes = new ELTADOR.Controls.HoverButton();
        this.btnVoices = new ELTADOR.Controls.HoverButton();
        this.btnPOI = new ELTADOR.Controls.HoverButton();
        this.btnMapExtras = new ELTADOR.Controls.HoverButton();
        this.btnMaps = new ELTADOR.Controls.HoverButton();
        this.pnlContainer.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pbxBanner)).BeginInit();
        this.SuspendLayout();
        // 
        // lblMarketingText
        // 
        resources.ApplyResources(this.lblMarketingText, "lblMarketingText");
        this.lblMarketingText.MaximumSize = new System.Drawing.Size(625, 0);
        this.lblMarketingText.Name = "lblMarketingText";
        // 
        // lblTitle
        // 
        resources.ApplyResources(this.lblTitle, "lblTitle");
        this.lblTitle.Name = "lblTitle";
        // 
        // pnlContainer
        // 
        this.pnlContainer.BackColor = System.Drawing.Color.Transparent;
        this.pnlContainer.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.MainContainer_BG;
        this.pnlContainer.Controls.Add(this.pbxBanner);
        this.pnlContainer.Controls.Add(this.btnLiveServices);
        this.pnlContainer.Controls.Add(this.btnThemes);
        this.pnlContainer.Controls.Add(this.btnVoices);
        this.pnlContainer.Controls.Add(this.btnPOI);
        this.pnlContainer.Controls.Add(this.btnMapExtras);
        this.pnlContainer.Controls.Add(this.btnMaps);
        resources.ApplyResources(this.pnlContainer, "pnlContainer");
        this.pnlContainer.Name = "pnlContainer";
        // 
        // pbxBanner
        // 
        this.pbxBanner.Image = global::ELTADOR.CoPilot.Central.Properties.Resources.central_store;
        resources.ApplyResources(this.pbxBanner, "pbxBanner");
        this.pbxBanner.InitialImage = null;
        this.pbxBanner.Name = "pbxBanner";
        this.pbxBanner.TabStop = false;
        // 
        // btnLiveServices
        // 
        this.btnLiveServices.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.landing_btn;
        this.btnLiveServices.BorderColor = System.Drawing.Color.Black;
        this.btnLiveServices.CurrentButton = false;
        this.btnLiveServices.CurrentButtonImage = null;
        this.btnLiveServices.CurrentTextColor = System.Drawing.Color.White;
        this.btnLiveServices.DefaultImage = global::ELTADOR.CoPilot.Central.Properties.Resources.landing_btn;
        this.btnLiveServices.DisabledImage = null;
        this.btnLiveServices.FlatAppearance.BorderColor = System.Drawing.Color.Black;
        this.btnLiveServices.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
        this.btnLiveServices.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
        resources.ApplyResources(this.btnLiveServices, "btnLiveServices");
        this.btnLiveServices.ForeColor = System.Drawing.Color.White;
        this.btnLiveServices.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(8)))), ((int)(((byte)(3)))));
        this.btnLiveServices.HoverImage = global::ELTADOR.CoPilot.Central.Properties.Resources.landing_btn_hover;
        this.btnLiveServices.HoverTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(173)))), ((int)(((byte)(173)))));

        this.btnLiveServices.Name = "btnLiveServices";
        this.btnLiveServices.ShowBorder = true;
        this.btnLiveServices.TileBackground = true;
        this.btnLiveServices.UseVisualStyleBackColor = true;

        this.btnLiveServices.Click += new System.EventHandler(this.btnContent_Click);
        //
        // btnThemes
        // 
        this.btnThemes.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.landing_btn;
        this.btnThemes.BorderColor = System.Drawing.Color.Black;
        this.btnThemes.CurrentButton = false;
        this.btnThemes.CurrentButtonImage = null;
        this.btnThemes.CurrentTextColor = System.Drawing.Color.White;
        this.btnThemes.DefaultImage = global::ELTADOR.CoPilot.Central.Properties.Resources.landing_btn;
        this.btnThemes.DisabledImage = null;
        this.btnThemes.FlatAppearance.BorderColor = System.Drawing.Color.Black;
        this.btnThemes.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
        this.btnThemes.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
        resources.ApplyResources(this.btnThemes, "btnThemes");
        this.btnThemes.ForeColor = System.Drawing.Color.White;
        this.btnThemes.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(8)))), ((int)(((byte)(3)))));
        this.btnThemes.HoverImage = global::ELTADOR.CoPilot.Central.Properties.Resources.landing_btn_hover;
        this.btnThemes.HoverTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(173)))), ((int)(((byte)(173)))));

        this.btnThemes.Name = "btnThemes";
        this.btnThemes.ShowBorder = true;
        this.btnThemes.TileBackground = true;
        this.btnThemes.UseVisualStyleBackColor = true;

        this.btnThemes.Click += new System.EventHandler(this.btnContent_Click);
        //
        // btnVoices
        // 
        this.btnVoices.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.landing_btn;
        this.btnVoices.BorderColor = System.Drawing.Color.Black;
        this.btnVoices.CurrentButton = false;
        this.btnVoices.CurrentButtonImage = null;
        this.btnVoices.CurrentTextColor = System.Drawing.Color.White;
        this.btnVoices.DefaultImage = global::ELTADOR.CoPilot.Central.Properties.Resources.landing_btn;
        this.btnVoices.DisabledImage = null;
        this.btnVoices.FlatAppearance.BorderColor = System.Drawing.Color.Black;
        this.btnVoices.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
        this.btnVoices.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
        resources.ApplyResources(this.btnVoices, "btnVoices");
        this.btnVoices.ForeColor = System.Drawing.Color.White;
        this.btnVoices.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(8)))), ((int)(((byte)(3)))));
        this.btnVoices.HoverImage = global::ELTADOR.CoPilot.Central.Properties.Resources.landing_btn_hover;
        this.btnVoices.HoverTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(173)))), ((int)(((byte)(173)))));

        this.btnVoices.Name = "btnVoices";
        this.btnVoices.ShowBorder = true;
        this.btnVoices.TileBackground = true;
        this.btnVoices.UseVisualStyleBackColor = true;

        this.btnVoices.Click += new System.EventHandler(this.btnContent_Click);
        // 
        // btnPOI
        // 
        this.btnPOI.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.landing_btn;
        this.btnPOI.BorderColor = System.Drawing.Color.Black;
        this.btnPOI.CurrentButton = false;
        this.btnPOI.CurrentButtonImage = null;
        this.btnPOI.CurrentTextColor = System.Drawing.Color.White;
        this.btnPOI.DefaultImage = global::ELTADOR.CoPilot.Central.Properties.Resources.landing_btn;
        this.btnPOI.DisabledImage = null;
        this.btnPOI.FlatAppearance.BorderColor = System.Drawing.Color.Black;
        this.btnPOI.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
        this.btnPOI.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
        resources.ApplyResources(this.btnPOI, "btnPOI");
        this.btnPOI.ForeColor = System.Drawing.Color.White;
        this.btnPOI.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(8)))), ((int)(((byte)(3)))));
        this.btnPOI.HoverImage = global::ELTADOR.CoPilot.Central.Properties.Resources.landing_btn_hover;
        this.btnPOI.HoverTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(173)))), ((int)(((byte)(173)))));

        this.btnPOI.Name = "btnPOI";
        this.btnPOI.ShowBorder = true;
        this.btnPOI.TileBackground = true;
        this.btnPOI.UseVisualStyleBackColor = true;

        this.btnPOI.Click += new System.EventHandler(this.btnContent_Click);
        // 
        // btnMapExtras
        // 
        this.btnMapExtras.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.landing_btn;
        this.btnMapExtras.BorderColor = System.Drawing.Color.Black;
        this.btnMapExtras.CurrentButton = false;
        this.btnMapExtras.CurrentButtonImage = null;
        this.btnMapExtras.CurrentTextColor = System.Drawing.Color.White;
        this.btnMapExtras.DefaultImage = global::ELTADOR.CoPilot.Central.Properties.Resources.landing_btn;
        this.btnMapExtras.DisabledImage = null;
        this.btnMapExtras.FlatAppearance.BorderColor = System.Drawing.Color.Black;
        this.btnMapExtras.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
        this.btnMapExtras.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
        resources.ApplyResources(this.btnMapExtras, "btnMapExtras");
        this.btnMapExtras.ForeColor = System.Drawing.Color.White;
        this.btnMapExtras.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(8)))), ((int)(((byte)(3)))));
        this.btnMapExtras.HoverImage = global::ELTADOR.CoPilot.Central.Properties.Resources.landing_btn_hover;
        this.btnMapExtras.HoverTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(173)))), ((int)(((byte)(173)))));

        this.btnMapExtras.Name = "btnMapExtras";
        this.btnMapExtras.ShowBorder = true;
        this.btnMapExtras.TileBackground = true;
        this.btnMapExtras.UseVisualStyleBackColor = true;

        this.btnMapExtras.Click += new System.EventHandler(this.btnContent_Click);
        // 
        // btnMaps
        // 
        this.btnMaps.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.landing_btn;
        this.btnMaps.BorderColor = System.Drawing.Color.Black;
        this.btnMaps.CurrentButton = false;
        this.btnMaps.CurrentButtonImage = null;
        this.btnMaps.CurrentTextColor = System.Drawing.Color.White;
        this.btnMaps.DefaultImage = global::ELTADOR.CoPilot.Central.Properties.Resources.landing_btn;
        this.btnMaps.DisabledImage = null;
        this.btnMaps.FlatAppearance.BorderColor = System.Drawing.Color.Black;
        this.btnMaps.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
        this.btnMaps.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
        resources.ApplyResources(this.btnMaps, "btnMaps");
        this.btnMaps.ForeColor = System.Drawing.Color.White;
        this.btnMaps.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(8)))), ((int)(((byte)(3)))));
        this.btnMaps.HoverImage = global::ELTADOR.CoPilot.Central.Properties.Resources.landing_btn_hover;
        this.btnMaps.HoverTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(173)))), ((int)(((byte)(173)))));

        this.btnMaps.Name = "btnMaps";
        this.btnMaps.ShowBorder = true;
        this.btnMaps.TileBackground = true;
        this.btnMaps.UseVisualStyleBackColor = true;

        this.btnMaps.Click += new System.EventHandler(this.btnContent_Click);

        // 
        // StoreLandingPageControl
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
        this.Controls.Add(this.pnlContainer);
        this.Controls.Add(this.lblMarketingText);
        this.Controls.Add(this.lblTitle);
        this.ForeColor = System.Drawing.Color.Black;
        this.MinimumSize = new System.Drawing.Size(775, 520);
        this.Name = "StoreLandingPageControl";
        this.pnlContainer.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.pbxBanner)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

        }

        /// <summary>
        /// Constructs a new instance.
        /// </summary>
        public StoreLandingPageControl()
			: base()
        {
            // The child-control fields stay null until this returns, so the click and user-change
            // handlers depend on it having run first.
            InitializeComponent();
        }

         /// <summary>
        /// Handles the behavior when a store content button has been clicked on the screen.
        /// </summary>
        private void btnContent_Click(object sender, EventArgs e)
        {
            // Maps is the fallback when the sender's name matches no case below, so a renamed
            // button opens the Maps section instead of failing.
            StoreContent content = StoreContent.Maps;

            // The cases match the Name values set in InitializeComponent, so renaming a button
            // there must be mirrored here.
            switch (((Control)sender).Name)
            {
                case "btnMaps":
                    {
                        content = StoreContent.Maps;
                        break;
                    }
                case "btnMapExtras":
                    {
                        content = StoreContent.MapExtras;
                        break;
                    }
                case "btnPOI":
                    {
                        content = StoreContent.POI;
                        break;
                    }
                case "btnVoices":
                    {
                        content = StoreContent.Voices;
                        break;
                    }
                case "btnThemes":
                    {
                        content = StoreContent.Themes;
                        break;
                    }
                case "btnLiveServices":
                    {
                        // The live services button opens the Subscriptions section.
                        content = StoreContent.Subscriptions;
                        break;
                    }
            }
            // Navigation runs on every click, including an unmatched Name, which navigates with
            // the Maps fallback.
            Builder.Instance.Navigator.OnViewStore(content);
        }

        /// <summary>
        /// Called when the value of user state changes.
        /// </summary>
        public void ConsumeUserChange(UserState state)
        {
           // StoreURL is checked for null before AbsoluteUri is read. In any other state, or
           // without a URL, the banner keeps whatever image it already has: the built-in one, or a
           // URL set earlier, since nothing here resets it.
           if (state == UserState.Established && Builder.Instance.AccountCoordinator.StoreURL != null && !string.IsNullOrEmpty(Builder.Instance.AccountCoordinator.StoreURL.AbsoluteUri))
            {
              // Setting ImageLocation makes the PictureBox load the image from the store URL,
              // replacing the built-in image assigned in InitializeComponent.
              pbxBanner.ImageLocation = Builder.Instance.AccountCoordinator.StoreURL.AbsoluteUri;
            }
        }

    }
}
