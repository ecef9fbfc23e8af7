using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ELTADOR.CoPilot.Central.Business;
using ELTADOR.Utilities;

namespace ELTADOR.CoPilot.Central.Controls
{
    /// <summary>
    /// One row of the queue list: the name and size of a queued download or transfer.
    /// </summary>
    public class QueueItemControl : UserControl
    {
        private Label lblName;
        private Label lblSize;
        private IQueuedProcess _productInfo;

        public QueueItemControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The queued process this row shows; setting it fills the labels.
        /// </summary>
        public IQueuedProcess ProductInfo
        {
            get { return _productInfo; }
            set
            {
                _productInfo = value;
                lblName.Text = (value == null) ? string.Empty : value.Name;
                lblSize.Text = (value == null) ? string.Empty : ByteFormatter.ToString(CultureInfo.CurrentCulture, value.Size);
            }
        }

        /// <summary>
        /// Size in bytes of the queued process, 0 without one.
        /// </summary>
        public long ItemSize
        {
            get { return (_productInfo == null) ? 0 : _productInfo.Size; }
        }

        private void InitializeComponent()
        {
            this.lblName = new Label();
            this.lblSize = new Label();
            this.SuspendLayout();

            this.lblName.AutoEllipsis = true;
            this.lblName.Location = new Point(2, 2);
            this.lblName.Size = new Size(220, 16);
            this.lblName.Name = "lblName";

            this.lblSize.Location = new Point(224, 2);
            this.lblSize.Size = new Size(70, 16);
            this.lblSize.TextAlign = ContentAlignment.TopRight;
            this.lblSize.Name = "lblSize";

            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblSize);
            this.Margin = new Padding(0);
            this.Name = "QueueItemControl";
            this.Size = new Size(296, 20);
            this.ResumeLayout(false);
        }
    }
}
