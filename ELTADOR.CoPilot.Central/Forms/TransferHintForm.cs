/*
 * A fixed-size dialog laid out in code: each button's DialogResult ends it with Yes or No, Enter
 * maps to Yes and Escape to No, and the caller reads DontShowAgain from the check box afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ELTADOR.CoPilot.Central.Forms
{
    /// <summary>
    /// Asks before content is sent to the device through ActiveSync. Yes proceeds, No cancels;
    /// DontShowAgain holds the state of the "don't show again" box.
    /// </summary>
    public class TransferHintForm : Form
    {
        private Label lblMsg;
        private CheckBox chkDontShow;
        private Button btnYes;
        private Button btnNo;

        public TransferHintForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// True when the user ticked "Don't show this message again".
        /// </summary>
        public bool DontShowAgain
        {
            get { return chkDontShow.Checked; }
        }

        /// <summary>
        /// All texts come from GlobalResources, and layout stays suspended until every control is
        /// added.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblMsg = new Label();
            this.chkDontShow = new CheckBox();
            this.btnYes = new Button();
            this.btnNo = new Button();
            this.SuspendLayout();

            this.lblMsg.Location = new Point(12, 12);
            this.lblMsg.Size = new Size(376, 64);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Text = GlobalResources.TransferHintForm_Message;

            this.chkDontShow.Location = new Point(12, 82);
            this.chkDontShow.Size = new Size(376, 20);
            this.chkDontShow.Name = "chkDontShow";
            this.chkDontShow.Text = GlobalResources.TransferHintForm_DontShowAgain;

            this.btnYes.Location = new Point(212, 110);
            this.btnYes.Size = new Size(84, 26);
            this.btnYes.Name = "btnYes";
            this.btnYes.Text = GlobalResources.DialogForm_Yes;
            this.btnYes.DialogResult = DialogResult.Yes;

            this.btnNo.Location = new Point(304, 110);
            this.btnNo.Size = new Size(84, 26);
            this.btnNo.Name = "btnNo";
            this.btnNo.Text = GlobalResources.DialogForm_No;
            this.btnNo.DialogResult = DialogResult.No;

            this.AcceptButton = this.btnYes;
            this.CancelButton = this.btnNo;
            this.ClientSize = new Size(400, 148);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.chkDontShow);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.btnNo);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "TransferHintForm";
            this.Text = GlobalResources.CoPilotCentral;
            this.ResumeLayout(false);
        }
    }
}
