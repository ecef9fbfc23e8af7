namespace ELTADOR.CoPilot.Central.Forms
{
    partial class GettingStartedForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GettingStartedForm));
            this.lblMyCoPilot = new System.Windows.Forms.Label();
            this.lblAddOns = new System.Windows.Forms.Label();
            this.lblNewVersion = new System.Windows.Forms.Label();
            this.btnClose = new ELTADOR.Controls.HoverButton();
            this.lblWelcome = new System.Windows.Forms.Label();
            this.chxShow = new System.Windows.Forms.CheckBox();
            this.lblGettingStarted = new System.Windows.Forms.Label();
            this.lblWelcome2 = new System.Windows.Forms.Label();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.lblMyCoPilotText = new System.Windows.Forms.Label();
            this.lblAddOnsText = new System.Windows.Forms.Label();
            this.lblNewVersionText = new System.Windows.Forms.Label();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblMyCoPilot
            // 
            resources.ApplyResources(this.lblMyCoPilot, "lblMyCoPilot");
            this.lblMyCoPilot.BackColor = System.Drawing.Color.Transparent;
            this.lblMyCoPilot.ForeColor = System.Drawing.Color.White;
            this.lblMyCoPilot.MaximumSize = new System.Drawing.Size(175, 0);
            this.lblMyCoPilot.MinimumSize = new System.Drawing.Size(175, 0);
            this.lblMyCoPilot.Name = "lblMyCoPilot";
            // 
            // lblAddOns
            // 
            resources.ApplyResources(this.lblAddOns, "lblAddOns");
            this.lblAddOns.BackColor = System.Drawing.Color.Transparent;
            this.lblAddOns.ForeColor = System.Drawing.Color.White;
            this.lblAddOns.MaximumSize = new System.Drawing.Size(175, 0);
            this.lblAddOns.MinimumSize = new System.Drawing.Size(175, 0);
            this.lblAddOns.Name = "lblAddOns";
            // 
            // lblNewVersion
            // 
            resources.ApplyResources(this.lblNewVersion, "lblNewVersion");
            this.lblNewVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblNewVersion.ForeColor = System.Drawing.Color.White;
            this.lblNewVersion.MaximumSize = new System.Drawing.Size(175, 0);
            this.lblNewVersion.MinimumSize = new System.Drawing.Size(175, 0);
            this.lblNewVersion.Name = "lblNewVersion";
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_126;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(207)))));
            this.btnClose.CurrentButton = false;
            this.btnClose.CurrentButtonImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_hover_126;
            this.btnClose.CurrentTextColor = System.Drawing.Color.White;
            this.btnClose.DefaultImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_126;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.DisabledImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_disabled_126;
            this.btnClose.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(207)))));
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnClose.ForeColor = System.Drawing.Color.White;
            this.btnClose.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(207)))));
            this.btnClose.HoverImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_hover_126;
            this.btnClose.HoverTextColor = System.Drawing.Color.White;
            this.btnClose.Name = "btnClose";
            this.btnClose.ShowBorder = false;
            this.btnClose.TileBackground = false;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblWelcome
            // 
            resources.ApplyResources(this.lblWelcome, "lblWelcome");
            this.lblWelcome.BackColor = System.Drawing.Color.Transparent;
            this.lblWelcome.ForeColor = System.Drawing.Color.FromArgb(188, 31, 25);
            this.lblWelcome.MaximumSize = new System.Drawing.Size(450, 0);
            this.lblWelcome.MinimumSize = new System.Drawing.Size(450, 0);
            this.lblWelcome.Name = "lblWelcome";
            // 
            // chxShow
            // 
            resources.ApplyResources(this.chxShow, "chxShow");
            this.chxShow.BackColor = System.Drawing.Color.Transparent;
            this.chxShow.Checked = true;
            this.chxShow.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chxShow.Name = "chxShow";
            this.chxShow.UseVisualStyleBackColor = false;
            // 
            // lblGettingStarted
            // 
            resources.ApplyResources(this.lblGettingStarted, "lblGettingStarted");
            this.lblGettingStarted.BackColor = System.Drawing.Color.Transparent;
            this.lblGettingStarted.ForeColor = System.Drawing.Color.Black;
            this.lblGettingStarted.Name = "lblGettingStarted";
            // 
            // lblWelcome2
            // 
            resources.ApplyResources(this.lblWelcome2, "lblWelcome2");
            this.lblWelcome2.BackColor = System.Drawing.Color.Transparent;
            this.lblWelcome2.ForeColor = System.Drawing.Color.Black;
            this.lblWelcome2.MaximumSize = new System.Drawing.Size(460, 0);
            this.lblWelcome2.MinimumSize = new System.Drawing.Size(450, 0);
            this.lblWelcome2.Name = "lblWelcome2";
            // 
            // pnlContent
            // 
            this.pnlContent.BackColor = System.Drawing.Color.White;
            this.pnlContent.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.startup_bknd;
            resources.ApplyResources(this.pnlContent, "pnlContent");
            this.pnlContent.Controls.Add(this.lblMyCoPilotText);
            this.pnlContent.Controls.Add(this.lblAddOnsText);
            this.pnlContent.Controls.Add(this.lblNewVersionText);
            this.pnlContent.Controls.Add(this.lblWelcome2);
            this.pnlContent.Controls.Add(this.lblGettingStarted);
            this.pnlContent.Controls.Add(this.chxShow);
            this.pnlContent.Controls.Add(this.lblWelcome);
            this.pnlContent.Controls.Add(this.btnClose);
            this.pnlContent.Controls.Add(this.lblNewVersion);
            this.pnlContent.Controls.Add(this.lblAddOns);
            this.pnlContent.Controls.Add(this.lblMyCoPilot);
            this.pnlContent.Name = "pnlContent";
            // 
            // lblMyCoPilotText
            // 
            resources.ApplyResources(this.lblMyCoPilotText, "lblMyCoPilotText");
            this.lblMyCoPilotText.BackColor = System.Drawing.Color.Transparent;
            this.lblMyCoPilotText.ForeColor = System.Drawing.Color.FromArgb(254, 167, 167);
            this.lblMyCoPilotText.MaximumSize = new System.Drawing.Size(180, 0);
            this.lblMyCoPilotText.MinimumSize = new System.Drawing.Size(180, 28);
            this.lblMyCoPilotText.Name = "lblMyCoPilotText";
            // 
            // lblAddOnsText
            // 
            resources.ApplyResources(this.lblAddOnsText, "lblAddOnsText");
            this.lblAddOnsText.BackColor = System.Drawing.Color.Transparent;
            this.lblAddOnsText.ForeColor = System.Drawing.Color.FromArgb(254, 167, 167);
            this.lblAddOnsText.MaximumSize = new System.Drawing.Size(175, 0);
            this.lblAddOnsText.MinimumSize = new System.Drawing.Size(175, 0);
            this.lblAddOnsText.Name = "lblAddOnsText";
            // 
            // lblNewVersionText
            // 
            resources.ApplyResources(this.lblNewVersionText, "lblNewVersionText");
            this.lblNewVersionText.BackColor = System.Drawing.Color.Transparent;
            this.lblNewVersionText.ForeColor = System.Drawing.Color.FromArgb(254, 167, 167);
            this.lblNewVersionText.MaximumSize = new System.Drawing.Size(175, 0);
            this.lblNewVersionText.MinimumSize = new System.Drawing.Size(175, 28);
            this.lblNewVersionText.Name = "lblNewVersionText";
            // 
            // GettingStartedForm
            // 
            this.AcceptButton = this.btnClose;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnClose;
            this.Controls.Add(this.pnlContent);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GettingStartedForm";
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblMyCoPilot;
        private System.Windows.Forms.Label lblAddOns;
        private System.Windows.Forms.Label lblNewVersion;
        private ELTADOR.Controls.HoverButton btnClose;
        private System.Windows.Forms.Label lblWelcome;
        private System.Windows.Forms.CheckBox chxShow;
        private System.Windows.Forms.Label lblGettingStarted;
        private System.Windows.Forms.Label lblWelcome2;
        private System.Windows.Forms.Panel pnlContent;
        private System.Windows.Forms.Label lblNewVersionText;
        private System.Windows.Forms.Label lblAddOnsText;
        private System.Windows.Forms.Label lblMyCoPilotText;
    }
}
