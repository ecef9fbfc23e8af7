using System;
using System.Windows.Forms;
using System.Drawing;

namespace ELTADOR.CoPilot.Central.Forms
{
    public partial class AboutForm : Form
    {
        #region Fields
        /// <summary>
        /// Set by a left-button press and cleared by a left-button release; MouseMove moves the
        /// form only while it is true.
        /// </summary>
        private bool _bMoving;

        /// <summary>
        /// Where the pointer was when the left button went down, in the coordinates of the control
        /// that raised the event.
        /// </summary>
        private int _mouseDownX;
        private int _mouseDownY;
        #endregion

        #region Constructors
        public AboutForm()
        {
            InitializeComponent();
        }

        #endregion

        #region Misc. Events

        private void AboutForm_Load(object sender, EventArgs e)
        {
            try
            {
                System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();

                lblTitle.Text = Application.ProductName;
                lblVersion.Text = Application.ProductVersion;
                lblCopyright.Text = ((System.Reflection.AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(assembly, typeof(System.Reflection.AssemblyCopyrightAttribute))).Copyright;
                // Both link handlers build their addresses from this text, so changing it changes
                // where both links go.
                lblLinkCompany.Text = "www.product-site.example";
            }
            catch (Exception ex)
            {
                // Any failure while filling the labels is shown in a dialog and does not stop the
                // form from loading.
                DialogForm.Show(ex.Message, MessageBoxButtons.OK);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void lblLinkCompany_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ELTADOR.CoPilot.Central.Business.Common.OpenWebsite(String.Format(System.Globalization.CultureInfo.InvariantCulture, "http://{0}/", this.lblLinkCompany.Text));
        }

        private void lblPrivacy_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The privacy page is privacy.asp under the same host as the company link.
            ELTADOR.CoPilot.Central.Business.Common.OpenWebsite(String.Format(System.Globalization.CultureInfo.InvariantCulture, "http://{0}/{1}", this.lblLinkCompany.Text, "privacy.asp"));
        }
        #endregion
        #region Graphic Methods
        protected override void OnPaint(PaintEventArgs e)
        {
            _drawBorderLine();

            base.OnPaint(e);
        }
        private void _drawBorderLine()
        {
            using (Graphics graphics = CreateGraphics())
            using (Pen linePen = new Pen(Color.FromArgb(165, 165, 167), 2))
            {
                Point topLeft = new Point(0, 0);
                Point topRight = new Point(Width, 0);
                Point bottomRight = new Point(Width, Height);
                Point bottomLeft = new Point(0, Height);

                graphics.DrawLine(linePen, topLeft, topRight);
                graphics.DrawLine(linePen, topRight, bottomRight);
                graphics.DrawLine(linePen, bottomRight, bottomLeft);
                graphics.DrawLine(linePen, bottomLeft, topLeft);
            }
        }
        #endregion

        #region Form Dragging

        private void panelTopBar_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this._bMoving = true;
                this._mouseDownX = e.X;
                this._mouseDownY = e.Y;
            }
        }

        private void panelTopBar_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this._bMoving = false;
            }
        }

        private void panelTopBar_MouseMove(object sender, MouseEventArgs e)
        {
            if (_bMoving)
            {
                Point newLoc = new Point();
                Point origLoc = this.Location;
                // The form moves along with the pointer, so the press point stays under it. For
                // example, a press at X 10 followed by a move to X 15 shifts the form 5 pixels
                // right, and the pointer is back at X 10 relative to the moved control.
                newLoc.X = origLoc.X + (e.X - this._mouseDownX);
                newLoc.Y = this.Location.Y + (e.Y - this._mouseDownY);
                this.Location = newLoc;
            }
        }

        #endregion
    }
}
