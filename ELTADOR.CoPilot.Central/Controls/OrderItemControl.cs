/*
 * Displays one order line from an OrderItem held by reference. Name, price, quantity and total are
 * written once in the constructor, and CanEdit switches between an editable quantity box and a
 * plain label in the same spot. UpdateValues later writes the edited quantity back into that same
 * OrderItem.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ELTADOR.CoPilot.Central.Business;

namespace ELTADOR.CoPilot.Central.Controls
{
    /// <summary>
    /// One cart line: product name, unit price, quantity and line total. With CanEdit the
    /// quantity can be changed; UpdateValues writes it back to the order item.
    /// </summary>
    public class OrderItemControl : UserControl
    {
        private Label lblName;
        private Label lblPrice;
        private NumericUpDown nudQuantity;
        private Label lblQuantity;
        private Label lblTotal;

        /// <summary>
        /// Shared with the caller; UpdateValues changes this object directly.
        /// </summary>
        private OrderItem _item;
        private string _currencySymbol;
        private bool _alternating;

        public OrderItemControl(OrderItem item, string currencySymbol)
        {
            InitializeComponent();
            _item = item;
            _currencySymbol = currencySymbol;

            lblName.Text = item.ProductName;
            lblPrice.Text = _formatPrice(item.UnitPrice);
            // Clamped at 0 because the box's minimum is 0; the label beside it shows the raw
            // quantity.
            nudQuantity.Value = Math.Max(0, item.Quantity);
            lblQuantity.Text = item.Quantity.ToString(CultureInfo.CurrentCulture);
            // Example: unit price 4.99 and quantity 3 give a total shown as 14.97. The total is
            // fixed here and does not follow later edits in the box.
            lblTotal.Text = _formatPrice(item.UnitPrice * item.Quantity);
            // Lines start read-only; the cart step turns editing on afterwards.
            CanEdit = false;
        }

        /// <summary>
        /// The order item this line shows.
        /// </summary>
        public OrderItem TheItem
        {
            get { return _item; }
        }

        /// <summary>
        /// Every second line gets a light background.
        /// </summary>
        public bool AlternatingItem
        {
            get { return _alternating; }
            set
            {
                _alternating = value;
                BackColor = value ? Color.FromArgb(235, 240, 245) : Color.White;
            }
        }

        /// <summary>
        /// Shows the quantity as an editable box (cart step) or as text (confirmation step).
        /// </summary>
        public bool CanEdit
        {
            get { return nudQuantity.Visible; }
            set
            {
                nudQuantity.Visible = value;
                lblQuantity.Visible = !value;
            }
        }

        /// <summary>
        /// Copies the edited quantity into the order item; 0 removes the line when the order is
        /// updated.
        /// </summary>
        public void UpdateValues()
        {
            if (CanEdit)
            {
                // The box keeps no decimal places and tops out at 99, so the cast yields a whole
                // number from 0 to 99.
                _item.Quantity = (int)nudQuantity.Value;
            }
        }

        private string _formatPrice(float price)
        {
            // Unit prices and totals both go through this format, so they share symbol and
            // culture.
            return _currencySymbol + price.ToString("0.00", CultureInfo.CurrentCulture);
        }

        private void InitializeComponent()
        {
            this.lblName = new Label();
            this.lblPrice = new Label();
            this.nudQuantity = new NumericUpDown();
            this.lblQuantity = new Label();
            this.lblTotal = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.nudQuantity)).BeginInit();
            this.SuspendLayout();

            this.lblName.AutoEllipsis = true;
            this.lblName.Location = new Point(6, 6);
            this.lblName.Size = new Size(360, 18);
            this.lblName.Name = "lblName";

            this.lblPrice.Location = new Point(372, 6);
            this.lblPrice.Size = new Size(90, 18);
            this.lblPrice.TextAlign = ContentAlignment.TopRight;
            this.lblPrice.Name = "lblPrice";

            this.nudQuantity.Location = new Point(476, 3);
            this.nudQuantity.Size = new Size(56, 20);
            this.nudQuantity.Maximum = 99;
            this.nudQuantity.Name = "nudQuantity";

            this.lblQuantity.Location = new Point(476, 6);
            this.lblQuantity.Size = new Size(56, 18);
            this.lblQuantity.TextAlign = ContentAlignment.TopCenter;
            this.lblQuantity.Name = "lblQuantity";

            this.lblTotal.Location = new Point(540, 6);
            this.lblTotal.Size = new Size(100, 18);
            this.lblTotal.TextAlign = ContentAlignment.TopRight;
            this.lblTotal.Name = "lblTotal";

            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblPrice);
            this.Controls.Add(this.nudQuantity);
            this.Controls.Add(this.lblQuantity);
            this.Controls.Add(this.lblTotal);
            this.Margin = new Padding(0);
            this.Name = "OrderItemControl";
            this.Size = new Size(648, 28);
            ((System.ComponentModel.ISupportInitialize)(this.nudQuantity)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
