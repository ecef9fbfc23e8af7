#region Imports

using System;
using System.Windows.Forms;
using ELTADOR.Business;

#endregion Imports

namespace ELTADOR.CoPilot.Central
{
    /// <summary>
    /// A simple user control for a UI that display product information and buttons for a product. 
    /// </summary>
    public partial class ProductUpdates : UserControl
    {
        #region Fields
        
        StoreDownload _item = null;
        string _details = null;
        Uri _downloadURL;
        string _filePath;
        string _fileName;
        long _fileSize;
        bool _isDirectory;
        string _productId;
        bool _previouslyDownloaded;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// The ProductUpdates construcor.
        /// </summary>
        public ProductUpdates()
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// A boolean value indicating whether the checkbox is checked.
        /// </summary>
        public bool Checked
        {
            get { return chkItem.Checked; }
            // Changing the value raises chkItem_CheckedChanged and so CheckEvent. Assigning the
            // current value raises nothing.
            set { chkItem.Checked = value; }
        }

        /// <summary>
        /// The details about the product.
        /// </summary>
        public string Details
        {
            get 
            {
                // Built once from the first item and then cached. ProductInfo must hold a
                // StoreDownload before this is read, and a later item does not rebuild it.
                if (_details == null)
                {
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    string name = _item.ProdName;
                    string description = _item.ProdDescription;
                    sb.Append(name);
                    sb.Append(Environment.NewLine);
                    sb.Append(description);
                    _details = sb.ToString();
                }
                return _details;
            }
        }

        /// <summary>
        /// The URI for the updates product.
        /// </summary>
        public Uri DownloadURL
        {
            get { return _downloadURL; }
            set { _downloadURL = value; }
        }

        /// <summary>
        /// Gets or sets the name of the file.
        /// </summary>
        /// <value>The name of the file.</value>
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value.Trim(); }
        }

        /// <summary>
        /// The path to the download. 
        /// </summary>
        public string FilePath
        {
            get { return _filePath; }
            set { _filePath = value.Trim(); }
        }

        /// <summary>
        /// Gets or sets the size of the file.
        /// </summary>
        /// <value>The size of the file.</value>
        public long FileSize
        {
            get { return _fileSize; }
            set { _fileSize = value; }
        }

        /// <summary>
        /// Gets or sets if the download is a directory.
        /// </summary>
        /// <value>If the download is a directory.</value>
        public bool IsDirectory
        {
            get { return _isDirectory; }
            set { _isDirectory = value; }
        }

        /// <summary>
        /// The product ID.
        /// </summary>
        public string ProductId
        {
            get { return _productId; }
            set { _productId = value.Trim(); }
        }

        /// <summary>
        /// The product information about the update.
        /// </summary>
        public object ProductInfo
        {
            get { return _item; }
            set
            {
                // Anything that is not a StoreDownload leaves _item null and keeps the labels and
                // fields unchanged.
                _item = value as StoreDownload;
                if (_item != null)
                {
                    long result = 0;
                    // The product type is kept on the checkbox so chkItem_CheckedChanged can
                    // report it. Set ProductInfo before Checked changes.
                    chkItem.Tag = _item.ProductType;
                    lblFileName.Text = _item.ProdName;
                    // The size arrives as text. Parsing throws FormatException on non-numeric
                    // input; by then the name label is already set, but none of the fields below
                    // are assigned.
                    result = long.Parse(_item.FileSize, System.Globalization.CultureInfo.CurrentCulture);
                    lblFileSize.Text = ELTADOR.Utilities.ByteFormatter.ToString(System.Globalization.CultureInfo.CurrentCulture, result);

                    // These setters trim, so a null TargetDirectory, ProdName or ProductId throws
                    // here.
                    FilePath = _item.TargetDirectory;
                    FileName = _item.ProdName;
                    ProductId = _item.ProductId;
                    FileSize = result;
                    PreviouslyDownloaded = _item.PreviouslyDownloaded;
                }
            }
        }

        /// <summary>
        /// The property to allow us to display that the product has been downloaded before, if the installer still exists in the cache. 
        /// </summary>
        public bool PreviouslyDownloaded
        {
            get { return _previouslyDownloaded; }
            set
            {
                _previouslyDownloaded = value;
                // The check-mark picture is visible exactly when the flag is true.
                pbxPrevious.Visible = value;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// A function to allow us to disable the checkbox next to the download.
        /// </summary>
        /// <param name="value">Whether the checkbox is enabled.</param>
        public void SetEnabled(bool value)
        {
            chkItem.Enabled = value;
        }

        #endregion Methods

        #region Event Handlers

        /// <summary>
        /// Allow for the color setting to be set by the UI. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProductUpdates_Load(object sender, EventArgs e)
        {
            lblFileName.ForeColor = ELTADOR.CoPilot.Central.Properties.Settings.Default.DefaultForeColor;
            lblFileSize.ForeColor = ELTADOR.CoPilot.Central.Properties.Settings.Default.DefaultForeColor;
            // Clears the default margin so the row adds no spacing inside a parent layout that
            // honours Margin.
            this.Margin = new Padding(0);
        }

        /// <summary>
        /// Handle the updating of notifying other objects that the state of the check box has changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkItem_CheckedChanged(object sender, EventArgs e)
        {
            // This cast relies on the Tag stored by ProductInfo.
            ProductType prodType = (ProductType)((CheckBox)sender).Tag;
            OnCheckedEvent(this, new CheckedEventArgs(prodType));
        }

        private void lblDetails_Click(object sender, EventArgs e)
        {
            Label lbl = sender as Label;
            if (lbl != null)
            {
                // lblDetails is added directly to this control, so its parent is this row, and the
                // event hands the whole row to listeners.
                ProductUpdates item = lbl.Parent as ProductUpdates;
                if (item != null)
                {
                    OnDisplayDetailsEvent(this, new DisplayDetailsEventArgs(item));
                }
            }
        }

        #endregion Event Handlers

        #region EventHandlers

        /// <summary>
        /// Notify suscribers that an event has occurred.
        /// </summary>
        public event EventHandler<CheckedEventArgs> CheckEvent;

        /// <summary>
        /// Handle updating those who want to be notified when a checkbox state is changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnCheckedEvent(object sender, CheckedEventArgs e)
        {
            // Copied to a local so an unsubscribe between the null check and the call cannot leave
            // a null delegate.
            EventHandler<CheckedEventArgs> handler = CheckEvent;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Notify suscribers that a display event has occurred.
        /// </summary>
        public event EventHandler<DisplayDetailsEventArgs> DisplayDetailsEvent;

        public void OnDisplayDetailsEvent(object sender, DisplayDetailsEventArgs e)
        {
            // Copied to a local so an unsubscribe between the null check and the call cannot leave
            // a null delegate.
            EventHandler<DisplayDetailsEventArgs> handler = DisplayDetailsEvent;
            if (handler != null)
            {
                handler(sender, e);
            }
        }
        #endregion EventHandlers
    }
}
