/*
 * Shows a welcome dialog whose checkbox loads the ShowGettingStarted setting at construction and
 * writes it back when the close button is clicked.
 */
using System;
using System.Windows.Forms;
using ELTADOR.CoPilot.Central.Properties;

namespace ELTADOR.CoPilot.Central.Forms
{
    public partial class GettingStartedForm : Form
    {
        public GettingStartedForm()
        {
            InitializeComponent();
            // Replaces the designer's checked default with the stored preference.
            chxShow.Checked = Settings.Default.ShowGettingStarted;
            btnClose.Focus();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Enter and Escape also reach this handler, since btnClose is both AcceptButton and
            // CancelButton.
            Settings.Default.ShowGettingStarted = chxShow.Checked;
            Close();
        }
    }
}
