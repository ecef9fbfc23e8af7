/*
 * Edits one option, automatic internet connection. The checkbox is reloaded from the saved
 * settings every time the page is parented, so a change left unapplied is gone the next time the
 * page appears.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ELTADOR.CoPilot.Central.Business;
using ELTADOR.CoPilot.Central.Properties;

namespace ELTADOR.CoPilot.Central.Controls
{
    /// <summary>
    /// Program options. Apply stores them, tells the internet connection the auto-connect choice
    /// and raises ApplySettings, upon which the main form returns to the home page.
    /// </summary>
    public class OptionsControl : UserControl
    {
        private Label lblTitle;
        private CheckBox chkAutoConnect;
        private Button btnApply;

        public OptionsControl()
        {
            InitializeComponent();
            ParentChanged += new EventHandler(OptionsControl_ParentChanged);
        }

        public event EventHandler<AutoConnectEventArgs> UpdateAutoConnectSetting;
        public event EventHandler ApplySettings;

        private void OptionsControl_ParentChanged(object sender, EventArgs e)
        {
            // Each time the main form shows the page it shows the stored values.
            if (Parent != null)
            {
                // Runs on every showing and overwrites any unsaved tick.
                chkAutoConnect.Checked = Settings.Default.AutoConnectInternet;
            }
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            Settings.Default.AutoConnectInternet = chkAutoConnect.Checked;
            // Saved before the events are raised, so their handlers already find the new value in
            // Settings.Default.
            Settings.Default.Save();

            EventHandler<AutoConnectEventArgs> autoConnect = UpdateAutoConnectSetting;
            if (autoConnect != null)
            {
                // Raised on every Apply, even when the value is unchanged.
                autoConnect(this, new AutoConnectEventArgs(chkAutoConnect.Checked));
            }

            EventHandler apply = ApplySettings;
            if (apply != null)
            {
                apply(this, EventArgs.Empty);
            }
        }

        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.chkAutoConnect = new CheckBox();
            this.btnApply = new Button();
            this.SuspendLayout();

            this.lblTitle.Location = new Point(20, 20);
            this.lblTitle.Size = new Size(400, 24);
            this.lblTitle.Font = new Font(Font.FontFamily, 12F, FontStyle.Bold);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = GlobalResources.MainForm_Options;

            this.chkAutoConnect.Location = new Point(24, 60);
            this.chkAutoConnect.Size = new Size(420, 22);
            this.chkAutoConnect.Name = "chkAutoConnect";
            this.chkAutoConnect.Text = GlobalResources.OptionsControl_AutoConnect;

            this.btnApply.Location = new Point(24, 96);
            this.btnApply.Size = new Size(100, 28);
            this.btnApply.Name = "btnApply";
            this.btnApply.Text = GlobalResources.OptionsControl_Apply;
            this.btnApply.Click += new EventHandler(btnApply_Click);

            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.chkAutoConnect);
            this.Controls.Add(this.btnApply);
            this.Name = "OptionsControl";
            this.Size = new Size(680, 480);
            this.ResumeLayout(false);
        }
    }
}
