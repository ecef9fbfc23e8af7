/*
 * Shows one content item as a row with its name, product type, size, version and a check box. The
 * constructor fills the labels from the ContentData. DisplayVersionField rebuilds the table to add
 * a version column. Toggling the box raises CheckedChanged carrying that same item.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ELTADOR.CoPilot.Central.Business.Content;
using ELTADOR.Utilities;
using System.Globalization;

namespace ELTADOR.CoPilot.Central.Controls
{
    public partial class ContentItemControl : UserControl
    {
        public ContentItemControl(ContentData item)
        {
            InitializeComponent();
            _contentItem = item;

            lblDescription.Text = _contentItem.Name;
            lblType.Text = _contentItem.ProductType.ToString();
            lblSize.Text = ELTADOR.Utilities.ByteFormatter.ToString(CultureInfo.CurrentCulture, _contentItem.Size);
            // lblVersion is built by its field initializer before this body runs, so its text can
            // be set here, but it stays hidden until DisplayVersionField puts it in the table.
            lblVersion.Text = _contentItem.Version;

            // These three styles make the control paint itself through a back buffer in a single
            // paint pass.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
        }
        private Label lblVersion = new Label();
        public void DisplayVersionField()
        {
            lblVersion.Font = lblType.Font;
            lblVersion.BackColor = Color.Transparent;
            lblVersion.ForeColor = Color.FromArgb(94, 93, 93);
            lblVersion.Name = "lblVersion";
            lblVersion.TextAlign = ContentAlignment.MiddleCenter;
            // The designer's four columns are cleared first so the five placements below don't mix
            // with them; the new percentages add up to 100.
            this.tlpContent.Controls.Clear();
            this.tlpContent.ColumnStyles.Clear(); 
            this.tlpContent.ColumnCount = 0;
            
            this.tlpContent.Controls.Add(this.lblDescription, 0, 0);
            this.tlpContent.Controls.Add(this.lblType, 1, 0);
            this.tlpContent.Controls.Add(this.lblVersion, 2, 0);
            this.tlpContent.Controls.Add(this.lblSize, 3, 0);
            this.tlpContent.Controls.Add(this.chbContentItem, 4, 0);

            this.tlpContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 35F));
            this.tlpContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 15F));
            this.tlpContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 22F));
            this.tlpContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 18F));
            this.tlpContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10F));
        }
        public bool Checked
        {
            get { return chbContentItem.Checked; }
            set { chbContentItem.Checked = value; }
        }
        public Image ContentImage
        {
            get { return lblDescription.Image; }
            set { lblDescription.Image = value; }
        }
        /// <summary>
        /// This reads and writes the type label, so setting it replaces the product type text; Trim
        /// throws on a null value.
        /// </summary>
        public string Comments
        {
            get { return lblType.Text; }
            set { lblType.Text = value.Trim(); }
        }

        public event EventHandler<ContentItemCheckedEventArgs> CheckedChanged;

        /// <summary>
        /// This also fires when the Checked setter changes the box in code; subscribers get the
        /// row's item, not the check box.
        /// </summary>
        private void chbContentItem_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckedChanged != null)
                CheckedChanged(this, new ContentItemCheckedEventArgs(_contentItem));
        }

        private ContentData _contentItem;
        public ContentData Item
        {
            get { return _contentItem; }
        }
    }
}
