/*
 * Shows one marketing item as a clickable picture with a hover tooltip, and turns a click into an
 * action chosen by the item's content type. The picture is loaded from the item's image URI. The
 * click handler interprets the item's ContentData string according to ContentType: as an enum name
 * for store or local-content views, as a numeric product id for add-to-cart, or as a web address.
 */
using System;
using System.Windows.Forms;
using ELTADOR.CoPilot.Central.Business;
using ELTADOR.CoPilot.Central.Forms;
using ELTADOR.Business;
using System.Windows.Forms.VisualStyles;

namespace ELTADOR.CoPilot.Central.Controls
{
    /// <summary>
    /// UserControl that shows available marketing content.
    /// </summary>
    public class MarketingContentControl : UserControl
    {
        #region Private Variables

        private System.ComponentModel.IContainer components = null;
        private PictureBox pbxImage;
        private ToolTip ttHover;

        /// <summary>
        /// Set only by the overloaded constructor; the click handler reads it.
        /// </summary>
        private MarketingContent _currentContent;

        #endregion Private Variables

        #region Constructors

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public MarketingContentControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Overloaded constructor.
        /// </summary>
        /// <param name="content">MarketingContent containing data to be displayed.</param>
        public MarketingContentControl(MarketingContent content)
        {
            InitializeComponent();

            _currentContent         = content;
            // Content must not be null; the picture is loaded from the absolute URI, with the
            // downloading image shown until the load finishes.
            pbxImage.ImageLocation  = content.ImageUri.AbsoluteUri;
            ttHover.SetToolTip(pbxImage, content.ContentText);
        }

        #endregion Constructors

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MarketingContentControl));
            this.pbxImage = new System.Windows.Forms.PictureBox();
            this.ttHover = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pbxImage)).BeginInit();
            this.SuspendLayout();
            // 
            // pbxImage
            // 
            resources.ApplyResources(this.pbxImage, "pbxImage");
            this.pbxImage.ErrorImage = null;
            this.pbxImage.InitialImage = Properties.Resources.downloading;
            this.pbxImage.Name = "pbxImage";
            this.pbxImage.TabStop = false;
            this.pbxImage.MouseLeave += new System.EventHandler(this.pnlImage_MouseLeave);
            this.pbxImage.Click += new System.EventHandler(this.pnlImage_Click);
            this.pbxImage.MouseEnter += new System.EventHandler(this.pnlImage_MouseEnter);
            // 
            // MarketingContentControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.pbxImage);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "MarketingContentControl";
            ((System.ComponentModel.ISupportInitialize)(this.pbxImage)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code

        #region Private Methods

        private void pnlImage_Click(object sender, EventArgs e)
        {
            // Click arrives as MouseEventArgs for mouse clicks; other EventArgs give a null here
            // and fall through to the action.
            MouseEventArgs me = e as MouseEventArgs;
            if (me != null && me.Button == MouseButtons.Right)
            {
                // The right button doesn't do anything.
                return;
            }
            // A content type not listed below does nothing.
            switch (_currentContent.ContentType)
            {
                case MarketingContentType.Store:
                    // ContentData must be a StoreContent member name; Enum.Parse throws for any
                    // other string.
                    StoreContent content = (StoreContent)Enum.Parse(typeof(StoreContent), _currentContent.ContentData);
                      Builder.Instance.Navigator.OnViewStore(content);
                    break;
                case MarketingContentType.Product:
                    Product p = new Product();
                    // ContentData is converted to a 64-bit product id, and details are filled for
                    // the current account and store currency before the add-to-cart event is
                    // raised.
                    p.FillProductDetails(Convert.ToInt64(_currentContent.ContentData), Builder.Instance.AccountCoordinator.AccountId, (long)Builder.Instance.StoreCoordinator.CurrentCurrency.CurrencyId);
                    AddToCartEventArgs addToCartArgs = new AddToCartEventArgs(p);
                      Builder.Instance.StoreControl.OnAddToCart(this, addToCartArgs);
                    break;
                case MarketingContentType.URL:
                    // A dialog is shown only when OpenWebsite reports failure.
                    if (!Common.OpenWebsite(_currentContent.ContentData))
                    {
                        DialogForm.Show(GlobalResources.General_CannotOpenWebsite, MessageBoxButtons.OK);
                    }
                    break;
                case MarketingContentType.MAK:
                    // ContentData must be a ProductType member name, which selects the local
                    // content view.
                    ProductType type = (ProductType)Enum.Parse(typeof(ProductType), _currentContent.ContentData);
                      Builder.Instance.Navigator.OnViewLocalContent(type);
                    break;
            }
        }

        private void pnlImage_MouseEnter(object sender, EventArgs e)
        {
            // The cursor is set on the whole control, not just the picture, while the pointer is
            // over the image.
            this.Cursor = Cursors.Hand;
        }

        private void pnlImage_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        #endregion Private Methods
    }
}
