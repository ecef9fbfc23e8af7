using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using ELTADOR.CoPilot.Central.Business;

namespace ELTADOR.CoPilot.Central.Forms
{
    public partial class InternetForm : Form
    {
        private bool _startMoving;
        private int _mouseDownX;
        private int _mouseDownY;

        /// <summary>
        /// Constructor
        /// </summary>
        public InternetForm( )
        {
            InitializeComponent( );
            CenterToScreen( );
        }

        /// <summary>
        ///  Event handler for the Click event that occurs when the Yes button is clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnYes_Click(object sender, EventArgs e)
        {
            Trace.WriteLine(string.Format("{0}: InternetForm - User clicked Yes.", DateTime.Now.ToString()));

            // One assignment stores the checkbox in settings and applies it to the live
            // connection; only a Yes answer records it.
            Properties.Settings.Default.AutoConnectInternet = InternetConnection.Instance.AutoConnect = chkAlwaysConnect.Checked;
            InternetConnection.Instance.SetAccessPermitted(true);
            Close();
        }

        /// <summary>
        /// Event handler for the Click event that occurs when the No button is clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNo_Click(object sender, EventArgs e)
        {
            Trace.WriteLine(string.Format("{0}: InternetForm - User clicked No.", DateTime.Now.ToString()));

            // AutoConnect and the saved setting are left as they were, so an earlier "always
            // connect" choice survives a No.
            InternetConnection.Instance.SetAccessPermitted(false);
            Close();
        }

        /// <summary>
        /// Draw the form's border line.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint( PaintEventArgs e )
        {
            base.OnPaint( e );

            _drawBorderLine();
        }

        /// <summary>
        /// Draw border line.
        /// </summary>
        private void _drawBorderLine()
        {
            // Lines run clockwise from the top-left corner along all four edges. The 2-pixel pen
            // is centred on each line, so at the form's edges only part of its width falls inside
            // the form.
            Graphics graphics = CreateGraphics();
            Pen pen = new Pen(Color.FromArgb(0xa5, 0xa5, 0xa7), 2);

            Point startPoint = new Point(0, 0);
            Point endPoint = new Point(Width, 0);

            graphics.DrawLine(pen, startPoint, endPoint);

            startPoint = endPoint;
            endPoint = new Point(startPoint.X, Height);

            graphics.DrawLine(pen, startPoint, endPoint);

            startPoint = endPoint;
            endPoint = new Point(0, Height);

            graphics.DrawLine(pen, startPoint, endPoint);

            startPoint = endPoint;
            endPoint = new Point(0, 0);

            graphics.DrawLine(pen, startPoint, endPoint);

        }

        /// <summary>
        /// Start dragging the Internet Access Dialog.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void InternetAsk_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts a drag. The press point is kept in client coordinates.
            if (e.Button == MouseButtons.Left)
            {
                _startMoving = true;
                _mouseDownX = e.X;
                _mouseDownY = e.Y;
            }
        }

        /// <summary>
        /// Stop dragging the Internet Access Dialog.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void InternetAsk_MouseUp(object sender, MouseEventArgs e)
        {
            // Only releasing the left button ends the drag, matching the button that started it.
            if (e.Button == MouseButtons.Left)
                _startMoving = false;
        }

        /// <summary>
        /// Drag the Internet Access Dialog.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void InternetAsk_MouseMove(object sender, MouseEventArgs e)
        {
            // The hand cursor marks the borderless form as draggable.
            Cursor = Cursors.Hand;

            if (_startMoving)
            {
                Point newLocation = new Point();
                // e.X is client-relative and the form moves with the cursor, so the offset from
                // the press point is the move delta. Pressed at x 10, now at 15: the form shifts 5
                // pixels right and the press point is back under the cursor.
                newLocation.X = this.Location.X + (e.X - _mouseDownX);
                newLocation.Y = this.Location.Y + (e.Y - _mouseDownY);

                this.Location = newLocation;
            }
        }
    }
}
