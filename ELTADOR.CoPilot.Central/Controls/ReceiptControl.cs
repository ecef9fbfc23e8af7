using System;
using System.Drawing;
using System.Windows.Forms;
using ELTADOR.CoPilot.Central.Business;
using ELTADOR.Net;
using ELTADOR.Utilities;
using ELTADOR.Business;
using ELTADOR.CoPilot.FileManager;
using System.Collections.ObjectModel;

namespace ELTADOR.CoPilot.Central.Controls
{
    /// <summary>
    /// ReceiptControl displays the confirmation screen containing
    /// the user's order confirmation number, a list of the items
    /// that was purchased, and a list of map sets to be downloaded.
    /// If a mapset is about to be downloaded, the available storage
    /// space is displayed as well. 
    /// </summary>
    public partial class ReceiptControl : UserControl
    {
        #region Fields
        private Order _myOrder;
        private StoreDownloadCollection _downloadCollection;
        #endregion

        #region Constructors
        public ReceiptControl()
        {
            InitializeComponent();
        }
        #endregion

        #region Misc Events

        private void ReceiptControl_Load(object sender, EventArgs e)
        {
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// This method takes the most recently placed order and displays it
        /// on the control, so the user can see what mapsets will be available
        /// for download.
        /// </summary>
        public void DisplayOrder(string orderSalt)
        {
            // Missing Landmarks orders take their downloads from the map sets FootprintReader
            // reports as partial for "LMK", not from the order salt.
            ProductType currentType = Builder.Instance.StoreCoordinator.ProductList.CurrentType;
            StoreDownloadCollection coll = null;
            if (currentType == ProductType.MissingLandmarks)
            {
                //special behavior for the Missing Landmarks order
                coll = _getMissingLandmarksCollection();
            }
            else
            {
                coll = DownloadableContent.GetDownloadCollection(orderSalt);
            }

            // The receipt lines come from the order itself, separately from the download
            // collection, so an order with nothing left to download still lists its items.
            _myOrder = new Order();
            _myOrder.GetOrder(orderSalt);

            // Clearing first stops repeated calls from piling up rows and restarts the stripe
            // count at zero.
            pnlItemsContainer.Controls.Clear();

            lblConfirmationNumber.Text =
                String.Format(System.Globalization.CultureInfo.CurrentCulture,
                GlobalResources.ReceiptControl_Confirmation_Text, _myOrder.OrderId, Builder.Instance.AccountCoordinator.AccountEmail);

            // Marking the start of the update to the UI with items
            // a user has just purchased
            pnlItemsContainer.SuspendLayout();
            for (int i = 0; i < _myOrder.ProductCount; i++)
            {
                OrderItem item = _myOrder[i];
                _addProductToDisplayList(item.ProductName);
            }
            // Marking the end of the update to the UI with items
            // a user has just purchased
            pnlItemsContainer.ResumeLayout();

            _displayDownloadInfo(coll);
        }

        /// <summary>
        /// Gets a collection of downloads for mapsets that are known to be
        /// missing landmarks.
        /// </summary>
        /// <returns></returns>
        private StoreDownloadCollection _getMissingLandmarksCollection()
        {
            ReadOnlyCollection<CoPilotMapSet> mapSets = FootprintReader.Instance.GetPartialMapSets("LMK");
            return DownloadableContent.GetDownloadCollection(mapSets);
        }
        /// <summary>
        /// This method takes the collection of downloads that are still available and 
        /// displays information that lets the user know what is about to download
        /// in terms of sizes and available storage.
        /// </summary>
        /// <param name="coll"></param>
        private void _displayDownloadInfo(StoreDownloadCollection coll)
        {
            // The collection is kept even when it is null or empty, so the click handler always
            // sees the latest order.
            _downloadCollection = coll;
            // With nothing to download, the sizes show "--" and the email panel replaces the
            // download panel.
            if (coll == null || coll.Count == 0)
            {
                lblEstimatedSizeValue.Text = "--";
                lblAvailableVal.Text = "--";
                btnDownloadInstall.Enabled = false;

                // Avoid displaying both label types at once
                this.lblInstructions.Visible = pnlDownloadTransfer.Visible = false;
                pnlEmailConfirmation.Visible = true;
                return;
            }

            // Avoid displaying both label types at once
            this.lblInstructions.Visible = pnlDownloadTransfer.Visible = true;
            pnlEmailConfirmation.Visible = false;

            // Sizes are summed in a long because the total can pass the int limit: 150,000,000
            // plus 2,300,000,000 bytes is 2,450,000,000.
            long totalSize = 0;
            foreach (StoreDownload dl in coll)
            {
                totalSize += Convert.ToInt64(dl.CompressedFileSize, System.Globalization.CultureInfo.CurrentCulture);
            }

            lblEstimatedSizeValue.Text = ByteFormatter.ToString(System.Globalization.CultureInfo.CurrentCulture, totalSize);

            // Free space is read only for the first download's product type; the check above
            // ensures there is one.
            long available = _computeAvailableSize(coll[0].ProductType);
            lblAvailableVal.Text = ByteFormatter.ToString(System.Globalization.CultureInfo.CurrentCulture, available);

            // When the size exactly equals the free space, the button stays enabled.
            if (available < totalSize)
            {
                //disable the Download and Install button, so we're guaranteed to switch
                //to another device ( the user can say "later" ).
                btnDownloadInstall.Enabled = false;
            }
            else
            {
                btnDownloadInstall.Enabled = true;
            }
        }

        private long _computeAvailableSize(ProductType type)
        {
            // With no device selected the free space is 0, so any download with a non-zero size
            // disables the button.
            if (CoordinatorContent.Instance.SelectedDevice == null)
            {
                return 0;
            }
            return CoordinatorContent.Instance.SelectedDevice.GetAvailableMemory(type);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Adds to the list of products that the user has purchased through CoPilot. The
        /// product list starts at the bottom and builds upwards, and is represented by
        /// a label, oscillating between a transparent background for the even elements
        ///  in the list, and a white background for the odd elements.  The list orders the
        /// elements in such a way that the following occurs:
        /// * Elements are aligned on the top
        /// * The newest purchased elements are listed at the top (even on scroll)
        /// </summary>
        /// <param name="productName"></param>
        private void _addProductToDisplayList(string productName)
        {
            //  Add product to the list of purchased items
            Label lbl = new Label();
            lbl.Text = productName;
            lbl.TextAlign = ContentAlignment.MiddleLeft;
            // The fixed minimum width makes every row span the list, so the stripes line up.
            lbl.MinimumSize = new Size(290, 15);

            // the number of controls/items will be either even or odd
            if (pnlItemsContainer.Controls.Count % 2 == 0)
            {
                lbl.BackColor = Color.Transparent;
            }
            else
            {
                lbl.BackColor = Color.White;
            }

            pnlItemsContainer.Controls.Add(lbl);
            // Index 0 puts the new label first in the flow panel, so the last item added shows at
            // the top.
            pnlItemsContainer.Controls.SetChildIndex(lbl, 0);
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            // Nothing is queued when there is no collection or the user declines the warning.
            if (_downloadCollection != null && _confirmActiveSyncTransfer())
            {
                Builder.Instance.QueueCoordinator.AddDownloadsToQueue(_downloadCollection, true);
            }
        }

        /// <summary>
        /// This returns true when no device is connected or the warning is turned off. Otherwise
        /// only a Yes answer lets the queueing go ahead.
        /// </summary>
        private static bool _confirmActiveSyncTransfer()
        {
            bool isActiveSyncMode = MemoryOptions.Instance.DeviceConnected;
            bool response = true;

            if (isActiveSyncMode && Properties.Settings.Default.ShowTransferWarning)
            {
                //User is about to transfer an image to their device using ActiveSync.  Show the
                //user a message to warn them they could lose data from overwriting their device
                //Put option to continue or back into form
                using (ELTADOR.CoPilot.Central.Forms.TransferHintForm form = new ELTADOR.CoPilot.Central.Forms.TransferHintForm())
                {
                    DialogResult formResponse = form.ShowDialog();
                    response = (formResponse == DialogResult.Yes);

                    //save settings
                    Properties.Settings.Default.ShowTransferWarning = !form.DontShowAgain;
                }
            }

            return response;
        }

        #endregion
    }
}
