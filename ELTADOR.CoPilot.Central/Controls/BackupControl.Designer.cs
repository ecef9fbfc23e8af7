namespace ELTADOR.CoPilot.Central.Controls
{
    partial class BackupControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BackupControl));
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblLastBackup = new System.Windows.Forms.Label();
            this.lblBackupDate = new System.Windows.Forms.Label();
            this.lblMarketingText = new System.Windows.Forms.Label();
            this.tvBackupBrowser = new System.Windows.Forms.TreeView();
            this.radBackupAll = new System.Windows.Forms.RadioButton();
            this.radBackupSelected = new System.Windows.Forms.RadioButton();
            this.pnlBackup = new System.Windows.Forms.Panel();
            this.lblProgress = new System.Windows.Forms.Label();
            this.tvRestoreBrowser = new System.Windows.Forms.TreeView();
            this.pnlRestore = new System.Windows.Forms.Panel();
            this.radRestoreAll = new System.Windows.Forms.RadioButton();
            this.radRestoreSelected = new System.Windows.Forms.RadioButton();
            this.lblPercent = new System.Windows.Forms.Label();
            this.pnlContainer = new System.Windows.Forms.Panel();
            this.pnlProgress = new System.Windows.Forms.Panel();
            this.pbxHelpVoices = new System.Windows.Forms.PictureBox();
            this.btnCancel = new ELTADOR.Controls.HoverButton();
            this.btnRestoreTab = new ELTADOR.Controls.HoverButton();
            this.btnBackupTab = new ELTADOR.Controls.HoverButton();
            this.btnBackup = new ELTADOR.Controls.HoverButton();
            this.btnRestore = new ELTADOR.Controls.HoverButton();
            this.animatedWaitIcon1 = new ELTADOR.Controls.AnimatedWaitIcon();
            this.pnlBackup.SuspendLayout();
            this.pnlRestore.SuspendLayout();
            this.pnlContainer.SuspendLayout();
            this.pnlProgress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxHelpVoices)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            // 
            // lblLastBackup
            // 
            resources.ApplyResources(this.lblLastBackup, "lblLastBackup");
            this.lblLastBackup.Name = "lblLastBackup";
            // 
            // lblBackupDate
            // 
            resources.ApplyResources(this.lblBackupDate, "lblBackupDate");
            this.lblBackupDate.Name = "lblBackupDate";
            // 
            // lblMarketingText
            // 
            resources.ApplyResources(this.lblMarketingText, "lblMarketingText");
            this.lblMarketingText.MaximumSize = new System.Drawing.Size(500, 0);
            this.lblMarketingText.Name = "lblMarketingText";
            // 
            // tvBackupBrowser
            // 
            this.tvBackupBrowser.BackColor = System.Drawing.SystemColors.Control;
            this.tvBackupBrowser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvBackupBrowser.CheckBoxes = true;
            resources.ApplyResources(this.tvBackupBrowser, "tvBackupBrowser");
            this.tvBackupBrowser.Name = "tvBackupBrowser";
            this.tvBackupBrowser.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvBrowser_AfterCheck);
            this.tvBackupBrowser.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tvBrowser_MouseMove);
            this.tvBackupBrowser.MouseLeave += new System.EventHandler(this.tvBrowser_MouseLeave);
            // 
            // radBackupAll
            // 
            resources.ApplyResources(this.radBackupAll, "radBackupAll");
            this.radBackupAll.Checked = true;
            this.radBackupAll.Name = "radBackupAll";
            this.radBackupAll.TabStop = true;
            this.radBackupAll.UseVisualStyleBackColor = true;
            // 
            // radBackupSelected
            // 
            resources.ApplyResources(this.radBackupSelected, "radBackupSelected");
            this.radBackupSelected.Name = "radBackupSelected";
            this.radBackupSelected.UseVisualStyleBackColor = true;
            this.radBackupSelected.CheckedChanged += new System.EventHandler(this.radBackupSelected_CheckedChanged);
            // 
            // pnlBackup
            // 
            this.pnlBackup.Controls.Add(this.radBackupAll);
            this.pnlBackup.Controls.Add(this.radBackupSelected);
            this.pnlBackup.Controls.Add(this.btnBackup);
            this.pnlBackup.Controls.Add(this.tvBackupBrowser);
            resources.ApplyResources(this.pnlBackup, "pnlBackup");
            this.pnlBackup.Name = "pnlBackup";
            // 
            // lblProgress
            // 
            resources.ApplyResources(this.lblProgress, "lblProgress");
            this.lblProgress.Name = "lblProgress";
            // 
            // tvRestoreBrowser
            // 
            this.tvRestoreBrowser.BackColor = System.Drawing.SystemColors.Control;
            this.tvRestoreBrowser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvRestoreBrowser.CheckBoxes = true;
            resources.ApplyResources(this.tvRestoreBrowser, "tvRestoreBrowser");
            this.tvRestoreBrowser.Name = "tvRestoreBrowser";
            this.tvRestoreBrowser.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvBrowser_AfterCheck);
            this.tvRestoreBrowser.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tvBrowser_MouseMove);
            this.tvRestoreBrowser.MouseLeave += new System.EventHandler(this.tvBrowser_MouseLeave);
            // 
            // pnlRestore
            // 
            this.pnlRestore.Controls.Add(this.btnRestore);
            this.pnlRestore.Controls.Add(this.radRestoreAll);
            this.pnlRestore.Controls.Add(this.lblLastBackup);
            this.pnlRestore.Controls.Add(this.lblBackupDate);
            this.pnlRestore.Controls.Add(this.tvRestoreBrowser);
            this.pnlRestore.Controls.Add(this.radRestoreSelected);
            resources.ApplyResources(this.pnlRestore, "pnlRestore");
            this.pnlRestore.Name = "pnlRestore";
            // 
            // radRestoreAll
            // 
            resources.ApplyResources(this.radRestoreAll, "radRestoreAll");
            this.radRestoreAll.Checked = true;
            this.radRestoreAll.Name = "radRestoreAll";
            this.radRestoreAll.TabStop = true;
            this.radRestoreAll.UseVisualStyleBackColor = true;
            // 
            // radRestoreSelected
            // 
            resources.ApplyResources(this.radRestoreSelected, "radRestoreSelected");
            this.radRestoreSelected.Name = "radRestoreSelected";
            this.radRestoreSelected.UseVisualStyleBackColor = true;
            this.radRestoreSelected.CheckedChanged += new System.EventHandler(this.radRestoreSelected_CheckedChanged);
            // 
            // lblPercent
            // 
            resources.ApplyResources(this.lblPercent, "lblPercent");
            this.lblPercent.Name = "lblPercent";
            // 
            // pnlContainer
            // 
            this.pnlContainer.BackColor = System.Drawing.Color.Transparent;
            this.pnlContainer.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.MainContainer_BG;
            this.pnlContainer.Controls.Add(this.pnlProgress);
            this.pnlContainer.Controls.Add(this.btnRestoreTab);
            this.pnlContainer.Controls.Add(this.btnBackupTab);
            this.pnlContainer.Controls.Add(this.pnlBackup);
            this.pnlContainer.Controls.Add(this.pnlRestore);
            resources.ApplyResources(this.pnlContainer, "pnlContainer");
            this.pnlContainer.Name = "pnlContainer";
            // 
            // pnlProgress
            // 
            this.pnlProgress.Controls.Add(this.lblProgress);
            this.pnlProgress.Controls.Add(this.btnCancel);
            this.pnlProgress.Controls.Add(this.lblPercent);
            this.pnlProgress.Controls.Add(this.animatedWaitIcon1);
            resources.ApplyResources(this.pnlProgress, "pnlProgress");
            this.pnlProgress.Name = "pnlProgress";
            // 
            // pbxHelpVoices
            // 
            this.pbxHelpVoices.Image = global::ELTADOR.CoPilot.Central.Properties.Resources.help;
            resources.ApplyResources(this.pbxHelpVoices, "pbxHelpVoices");
            this.pbxHelpVoices.Name = "pbxHelpVoices";
            this.pbxHelpVoices.TabStop = false;
            this.pbxHelpVoices.Click += new System.EventHandler(this.pbxHelpVoices_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BorderColor = System.Drawing.Color.Black;
            this.btnCancel.CurrentButton = false;
            this.btnCancel.CurrentButtonImage = null;
            this.btnCancel.CurrentTextColor = System.Drawing.Color.White;
            this.btnCancel.DefaultImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn;
            this.btnCancel.DisabledImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_disabled;
            this.btnCancel.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.HoverBorderColor = System.Drawing.Color.FromArgb(188, 8, 3);
            this.btnCancel.HoverImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_hover;
            this.btnCancel.HoverTextColor = System.Drawing.Color.White;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.ShowBorder = false;
            this.btnCancel.TileBackground = false;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnRestoreTab
            // 
            this.btnRestoreTab.BackColor = System.Drawing.Color.Transparent;
            this.btnRestoreTab.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.tab;
            resources.ApplyResources(this.btnRestoreTab, "btnRestoreTab");
            this.btnRestoreTab.BorderColor = System.Drawing.Color.Black;
            this.btnRestoreTab.CurrentButton = false;
            this.btnRestoreTab.CurrentButtonImage = global::ELTADOR.CoPilot.Central.Properties.Resources.tab_ON;
            this.btnRestoreTab.CurrentTextColor = System.Drawing.Color.FromArgb(140, 11, 11);
            this.btnRestoreTab.DefaultImage = global::ELTADOR.CoPilot.Central.Properties.Resources.tab;
            this.btnRestoreTab.DisabledImage = global::ELTADOR.CoPilot.Central.Properties.Resources.tab;
            this.btnRestoreTab.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnRestoreTab.FlatAppearance.BorderSize = 0;
            this.btnRestoreTab.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnRestoreTab.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnRestoreTab.ForeColor = System.Drawing.Color.Black;
            this.btnRestoreTab.HoverBorderColor = System.Drawing.SystemColors.Control;
            this.btnRestoreTab.HoverImage = global::ELTADOR.CoPilot.Central.Properties.Resources.tab_HV;
            this.btnRestoreTab.HoverTextColor = System.Drawing.Color.White;
            this.btnRestoreTab.Name = "btnRestoreTab";
            this.btnRestoreTab.ShowBorder = false;
            this.btnRestoreTab.TileBackground = false;
            this.btnRestoreTab.UseVisualStyleBackColor = false;
            this.btnRestoreTab.Click += new System.EventHandler(this.btnRestoreTab_Click);
            // 
            // btnBackupTab
            // 
            this.btnBackupTab.BackColor = System.Drawing.Color.Transparent;
            this.btnBackupTab.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.tab;
            resources.ApplyResources(this.btnBackupTab, "btnBackupTab");
            this.btnBackupTab.BorderColor = System.Drawing.Color.Black;
            this.btnBackupTab.CurrentButton = true;
            this.btnBackupTab.CurrentButtonImage = global::ELTADOR.CoPilot.Central.Properties.Resources.tab_ON;
            this.btnBackupTab.CurrentTextColor = System.Drawing.Color.FromArgb(140, 11, 11);
            this.btnBackupTab.DefaultImage = global::ELTADOR.CoPilot.Central.Properties.Resources.tab;
            this.btnBackupTab.DisabledImage = global::ELTADOR.CoPilot.Central.Properties.Resources.tab;
            this.btnBackupTab.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnBackupTab.FlatAppearance.BorderSize = 0;
            this.btnBackupTab.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnBackupTab.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnBackupTab.ForeColor = System.Drawing.Color.Black;
            this.btnBackupTab.HoverBorderColor = System.Drawing.SystemColors.Control;
            this.btnBackupTab.HoverImage = global::ELTADOR.CoPilot.Central.Properties.Resources.tab_HV;
            this.btnBackupTab.HoverTextColor = System.Drawing.Color.White;
            this.btnBackupTab.Name = "btnBackupTab";
            this.btnBackupTab.ShowBorder = false;
            this.btnBackupTab.TileBackground = false;
            this.btnBackupTab.UseVisualStyleBackColor = false;
            this.btnBackupTab.Click += new System.EventHandler(this.btnBackupTab_Click);
            // 
            // btnBackup
            // 
            this.btnBackup.BackColor = System.Drawing.Color.Transparent;
            this.btnBackup.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn;
            resources.ApplyResources(this.btnBackup, "btnBackup");
            this.btnBackup.BorderColor = System.Drawing.Color.Black;
            this.btnBackup.CurrentButton = false;
            this.btnBackup.CurrentButtonImage = null;
            this.btnBackup.CurrentTextColor = System.Drawing.Color.White;
            this.btnBackup.DefaultImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn;
            this.btnBackup.DisabledImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_disabled;
            this.btnBackup.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnBackup.FlatAppearance.BorderSize = 0;
            this.btnBackup.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnBackup.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnBackup.ForeColor = System.Drawing.Color.White;
            this.btnBackup.HoverBorderColor = System.Drawing.Color.FromArgb(188, 8, 3);
            this.btnBackup.HoverImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_hover;
            this.btnBackup.HoverTextColor = System.Drawing.Color.White;
            this.btnBackup.Name = "btnBackup";
            this.btnBackup.ShowBorder = false;
            this.btnBackup.TileBackground = false;
            this.btnBackup.UseVisualStyleBackColor = false;
            this.btnBackup.Click += new System.EventHandler(this.btnBackup_Click);
            // 
            // btnRestore
            // 
            this.btnRestore.BackColor = System.Drawing.Color.Transparent;
            this.btnRestore.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn;
            resources.ApplyResources(this.btnRestore, "btnRestore");
            this.btnRestore.BorderColor = System.Drawing.Color.Black;
            this.btnRestore.CurrentButton = false;
            this.btnRestore.CurrentButtonImage = null;
            this.btnRestore.CurrentTextColor = System.Drawing.Color.White;
            this.btnRestore.DefaultImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn;
            this.btnRestore.DisabledImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_disabled;
            this.btnRestore.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnRestore.FlatAppearance.BorderSize = 0;
            this.btnRestore.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnRestore.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnRestore.ForeColor = System.Drawing.Color.White;
            this.btnRestore.HoverBorderColor = System.Drawing.Color.FromArgb(188, 8, 3);
            this.btnRestore.HoverImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_hover;
            this.btnRestore.HoverTextColor = System.Drawing.Color.White;
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.ShowBorder = false;
            this.btnRestore.TileBackground = false;
            this.btnRestore.UseVisualStyleBackColor = false;
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // animatedWaitIcon1
            // 
            resources.ApplyResources(this.animatedWaitIcon1, "animatedWaitIcon1");
            this.animatedWaitIcon1.Name = "animatedWaitIcon1";
            // 
            // BackupControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.pnlContainer);
            this.Controls.Add(this.lblMarketingText);
            this.Controls.Add(this.pbxHelpVoices);
            this.Controls.Add(this.lblTitle);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "BackupControl";
            this.Load += new System.EventHandler(this.BackupControl_Load);
            this.pnlBackup.ResumeLayout(false);
            this.pnlBackup.PerformLayout();
            this.pnlRestore.ResumeLayout(false);
            this.pnlRestore.PerformLayout();
            this.pnlContainer.ResumeLayout(false);
            this.pnlProgress.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbxHelpVoices)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.PictureBox pbxHelpVoices;
        private System.Windows.Forms.Label lblLastBackup;
        private System.Windows.Forms.Label lblBackupDate;
        private ELTADOR.Controls.HoverButton btnBackup;
        private ELTADOR.Controls.HoverButton btnRestore;
        private System.Windows.Forms.Label lblMarketingText;
        private System.Windows.Forms.TreeView tvBackupBrowser;
        private System.Windows.Forms.RadioButton radBackupAll;
        private System.Windows.Forms.RadioButton radBackupSelected;
        private System.Windows.Forms.Panel pnlBackup;
        private System.Windows.Forms.Label lblProgress;
        private System.Windows.Forms.TreeView tvRestoreBrowser;
        private System.Windows.Forms.Panel pnlRestore;
        private System.Windows.Forms.RadioButton radRestoreAll;
        private System.Windows.Forms.RadioButton radRestoreSelected;
        private System.Windows.Forms.Label lblPercent;
        private ELTADOR.Controls.HoverButton btnCancel;
        private System.Windows.Forms.Panel pnlContainer;
        private ELTADOR.Controls.HoverButton btnRestoreTab;
        private ELTADOR.Controls.HoverButton btnBackupTab;
        private System.Windows.Forms.Panel pnlProgress;
        private ELTADOR.Controls.AnimatedWaitIcon animatedWaitIcon1;
    }
}
