namespace ELTADOR.CoPilot.Central.Forms
{
    partial class AboutForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
            this.label1 = new System.Windows.Forms.Label();
            this.lblPrivacy = new System.Windows.Forms.LinkLabel();
            this.btnOK = new ELTADOR.Controls.HoverButton();
            this.pnlImage = new System.Windows.Forms.Panel();
            this.lblAppTitle = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblAppVersion = new System.Windows.Forms.Label();
            this.lblLinkCompany = new System.Windows.Forms.LinkLabel();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblAppCompany = new System.Windows.Forms.Label();
            this.lblCopyright = new System.Windows.Forms.Label();
            this.lblAppCopyright = new System.Windows.Forms.Label();
            this.pnlTopBar = new System.Windows.Forms.Panel();
            this.pbxX = new System.Windows.Forms.PictureBox();
            this.lblAbout = new System.Windows.Forms.Label();
            this.pnlImage.SuspendLayout();
            this.pnlTopBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxX)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Name = "label1";
            // 
            // lblPrivacy
            // 
            this.lblPrivacy.ActiveLinkColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.lblPrivacy, "lblPrivacy");
            this.lblPrivacy.ForeColor = System.Drawing.Color.Black;
            this.lblPrivacy.LinkColor = System.Drawing.Color.Black;
            this.lblPrivacy.Name = "lblPrivacy";
            this.lblPrivacy.TabStop = true;
            this.lblPrivacy.VisitedLinkColor = System.Drawing.Color.DarkSalmon;
            this.lblPrivacy.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblPrivacy_LinkClicked);
            // 
            // btnOK
            // 
            this.btnOK.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.cancel_btn;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BorderColor = System.Drawing.Color.Black;
            this.btnOK.CurrentButton = false;
            this.btnOK.CurrentButtonImage = global::ELTADOR.CoPilot.Central.Properties.Resources.cancel_btn_hover;
            this.btnOK.CurrentTextColor = System.Drawing.Color.White;
            this.btnOK.DefaultImage = global::ELTADOR.CoPilot.Central.Properties.Resources.cancel_btn;
            this.btnOK.DisabledImage = global::ELTADOR.CoPilot.Central.Properties.Resources.cancel_btn_disabled;
            this.btnOK.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnOK.FlatAppearance.BorderSize = 0;
            this.btnOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.HoverBorderColor = System.Drawing.Color.FromArgb(188, 8, 3);
            this.btnOK.HoverImage = global::ELTADOR.CoPilot.Central.Properties.Resources.cancel_btn_hover;
            this.btnOK.HoverTextColor = System.Drawing.Color.White;
            this.btnOK.Name = "btnOK";
            this.btnOK.ShowBorder = false;
            this.btnOK.TileBackground = false;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // pnlImage
            // 
            this.pnlImage.BackColor = System.Drawing.Color.Transparent;
            this.pnlImage.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.aboutscreen;
            this.pnlImage.Controls.Add(this.lblAppTitle);
            this.pnlImage.Controls.Add(this.lblTitle);
            this.pnlImage.Controls.Add(this.lblAppVersion);
            this.pnlImage.Controls.Add(this.lblLinkCompany);
            this.pnlImage.Controls.Add(this.lblVersion);
            this.pnlImage.Controls.Add(this.lblAppCompany);
            this.pnlImage.Controls.Add(this.lblCopyright);
            this.pnlImage.Controls.Add(this.lblAppCopyright);
            resources.ApplyResources(this.pnlImage, "pnlImage");
            this.pnlImage.Name = "pnlImage";
            // 
            // lblAppTitle
            // 
            resources.ApplyResources(this.lblAppTitle, "lblAppTitle");
            this.lblAppTitle.ForeColor = System.Drawing.Color.White;
            this.lblAppTitle.Name = "lblAppTitle";
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Name = "lblTitle";
            // 
            // lblAppVersion
            // 
            resources.ApplyResources(this.lblAppVersion, "lblAppVersion");
            this.lblAppVersion.ForeColor = System.Drawing.Color.White;
            this.lblAppVersion.Name = "lblAppVersion";
            // 
            // lblLinkCompany
            // 
            this.lblLinkCompany.ActiveLinkColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblLinkCompany, "lblLinkCompany");
            this.lblLinkCompany.ForeColor = System.Drawing.Color.White;
            this.lblLinkCompany.LinkColor = System.Drawing.Color.White;
            this.lblLinkCompany.Name = "lblLinkCompany";
            this.lblLinkCompany.TabStop = true;
            this.lblLinkCompany.VisitedLinkColor = System.Drawing.Color.White;
            this.lblLinkCompany.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblLinkCompany_LinkClicked);
            // 
            // lblVersion
            // 
            resources.ApplyResources(this.lblVersion, "lblVersion");
            this.lblVersion.ForeColor = System.Drawing.Color.White;
            this.lblVersion.Name = "lblVersion";
            // 
            // lblAppCompany
            // 
            resources.ApplyResources(this.lblAppCompany, "lblAppCompany");
            this.lblAppCompany.ForeColor = System.Drawing.Color.White;
            this.lblAppCompany.Name = "lblAppCompany";
            // 
            // lblCopyright
            // 
            resources.ApplyResources(this.lblCopyright, "lblCopyright");
            this.lblCopyright.ForeColor = System.Drawing.Color.White;
            this.lblCopyright.Name = "lblCopyright";
            // 
            // lblAppCopyright
            // 
            resources.ApplyResources(this.lblAppCopyright, "lblAppCopyright");
            this.lblAppCopyright.ForeColor = System.Drawing.Color.White;
            this.lblAppCopyright.Name = "lblAppCopyright";
            // 
            // pnlTopBar
            // 
            resources.ApplyResources(this.pnlTopBar, "pnlTopBar");
            this.pnlTopBar.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.menu_bknd;
            this.pnlTopBar.Controls.Add(this.pbxX);
            this.pnlTopBar.Controls.Add(this.lblAbout);
            this.pnlTopBar.Name = "pnlTopBar";
            this.pnlTopBar.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelTopBar_MouseMove);
            this.pnlTopBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelTopBar_MouseDown);
            this.pnlTopBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelTopBar_MouseUp);
            // 
            // pbxX
            // 
            resources.ApplyResources(this.pbxX, "pbxX");
            this.pbxX.BackColor = System.Drawing.Color.Transparent;
            this.pbxX.ErrorImage = null;
            this.pbxX.Image = global::ELTADOR.CoPilot.Central.Properties.Resources.x;
            this.pbxX.InitialImage = null;
            this.pbxX.Name = "pbxX";
            this.pbxX.TabStop = false;
            this.pbxX.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblAbout
            // 
            resources.ApplyResources(this.lblAbout, "lblAbout");
            this.lblAbout.BackColor = System.Drawing.Color.Transparent;
            this.lblAbout.ForeColor = System.Drawing.Color.White;
            this.lblAbout.Name = "lblAbout";
            this.lblAbout.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelTopBar_MouseMove);
            this.lblAbout.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelTopBar_MouseDown);
            this.lblAbout.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelTopBar_MouseUp);
            // 
            // AboutForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(210, 207, 207);
            this.Controls.Add(this.lblPrivacy);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.pnlImage);
            this.Controls.Add(this.pnlTopBar);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.AboutForm_Load);
            this.pnlImage.ResumeLayout(false);
            this.pnlImage.PerformLayout();
            this.pnlTopBar.ResumeLayout(false);
            this.pnlTopBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxX)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblAppCopyright;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblAppCompany;
        private System.Windows.Forms.Label lblAppVersion;
        private System.Windows.Forms.Label lblAppTitle;
        private System.Windows.Forms.Label lblCopyright;
        private System.Windows.Forms.LinkLabel lblLinkCompany;
        private System.Windows.Forms.Panel pnlTopBar;
        private System.Windows.Forms.PictureBox pbxX;
        private System.Windows.Forms.Label lblAbout;
        private System.Windows.Forms.Panel pnlImage;
        private ELTADOR.Controls.HoverButton btnOK;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel lblPrivacy;
    }
}
