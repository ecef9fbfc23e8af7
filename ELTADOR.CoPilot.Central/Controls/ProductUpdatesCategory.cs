/*
 * A user control that shows one category caption: the name property reads and writes the label
 * text directly, and loading zeroes the control's outer margin.
 */
using System;
using System.Windows.Forms;

namespace ELTADOR.CoPilot.Central.Controls
{
    public partial class ProductUpdatesCategory : UserControl
    {
        public ProductUpdatesCategory()
        {
            InitializeComponent();
        }

        private void ProductUpdatesCategory_Load(object sender, EventArgs e)
        {
            this.Margin = new Padding(0, 0, 0, 0);
        }

        public string ProductCategoryName
        {
            get { return lblCategoryName.Text; }
            set { lblCategoryName.Text = value; }
        }
    }
}
