namespace ELTADOR.CoPilot.Central.Controls
{
  partial class UpdatesControl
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

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdatesControl));
      this.pnlUpdates = new System.Windows.Forms.FlowLayoutPanel();
      this.pnlDetails = new System.Windows.Forms.Panel();
      this.lblUpdateDetails = new System.Windows.Forms.Label();
      this.lblMarketingText = new System.Windows.Forms.Label();
      this.lblTitle = new System.Windows.Forms.Label();
      this.lblFileSize = new System.Windows.Forms.Label();
      this.lblSelect = new System.Windows.Forms.Label();
      this.pnlContainer = new System.Windows.Forms.Panel();
      this.lblInstructions = new System.Windows.Forms.Label();
      this.lblAvailable = new System.Windows.Forms.Label();
      this.btnDownloadInstall = new ELTADOR.Controls.HoverButton();
      this.lblSize = new System.Windows.Forms.Label();
      this.lblTotal = new System.Windows.Forms.Label();
      this.pbxHelp = new System.Windows.Forms.PictureBox();
      this.pnlDetails.SuspendLayout();
      this.pnlContainer.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbxHelp)).BeginInit();
      this.SuspendLayout();
      // 
      // pnlUpdates
      // 
      resources.ApplyResources(this.pnlUpdates, "pnlUpdates");
      this.pnlUpdates.BackColor = System.Drawing.Color.Transparent;
      this.pnlUpdates.MaximumSize = new System.Drawing.Size(450, 0);
      this.pnlUpdates.MinimumSize = new System.Drawing.Size(431, 288);
      this.pnlUpdates.Name = "pnlUpdates";
      // 
      // pnlDetails
      // 
      this.pnlDetails.BackColor = System.Drawing.Color.White;
      resources.ApplyResources(this.pnlDetails, "pnlDetails");
      this.pnlDetails.Controls.Add(this.lblUpdateDetails);
      this.pnlDetails.Name = "pnlDetails";
      // 
      // lblUpdateDetails
      // 
      this.lblUpdateDetails.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.lblUpdateDetails, "lblUpdateDetails");
      this.lblUpdateDetails.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
      this.lblUpdateDetails.Name = "lblUpdateDetails";
      // 
      // lblMarketingText
      // 
      resources.ApplyResources(this.lblMarketingText, "lblMarketingText");
      this.lblMarketingText.MaximumSize = new System.Drawing.Size(500, 0);
      this.lblMarketingText.Name = "lblMarketingText";
      // 
      // lblTitle
      // 
      resources.ApplyResources(this.lblTitle, "lblTitle");
      this.lblTitle.Name = "lblTitle";
      // 
      // lblFileSize
      // 
      resources.ApplyResources(this.lblFileSize, "lblFileSize");
      this.lblFileSize.ForeColor = System.Drawing.Color.Black;
      this.lblFileSize.MinimumSize = new System.Drawing.Size(50, 0);
      this.lblFileSize.Name = "lblFileSize";
      // 
      // lblSelect
      // 
      resources.ApplyResources(this.lblSelect, "lblSelect");
      this.lblSelect.ForeColor = System.Drawing.Color.Black;
      this.lblSelect.MinimumSize = new System.Drawing.Size(50, 0);
      this.lblSelect.Name = "lblSelect";
      // 
      // pnlContainer
      // 
      resources.ApplyResources(this.pnlContainer, "pnlContainer");
      this.pnlContainer.BackColor = System.Drawing.Color.Transparent;
      this.pnlContainer.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.MainContainer_BG;
      this.pnlContainer.Controls.Add(this.lblInstructions);
      this.pnlContainer.Controls.Add(this.lblAvailable);
      this.pnlContainer.Controls.Add(this.btnDownloadInstall);
      this.pnlContainer.Controls.Add(this.lblSelect);
      this.pnlContainer.Controls.Add(this.lblSize);
      this.pnlContainer.Controls.Add(this.lblFileSize);
      this.pnlContainer.Controls.Add(this.lblTotal);
      this.pnlContainer.Controls.Add(this.pnlUpdates);
      this.pnlContainer.Controls.Add(this.pnlDetails);
      this.pnlContainer.MaximumSize = new System.Drawing.Size(775, 0);
      this.pnlContainer.MinimumSize = new System.Drawing.Size(753, 394);
      this.pnlContainer.Name = "pnlContainer";
      // 
      // lblInstructions
      // 
      resources.ApplyResources(this.lblInstructions, "lblInstructions");
      this.lblInstructions.BackColor = System.Drawing.Color.Transparent;
      this.lblInstructions.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
      this.lblInstructions.MaximumSize = new System.Drawing.Size(303, 0);
      this.lblInstructions.MinimumSize = new System.Drawing.Size(205, 0);
      this.lblInstructions.Name = "lblInstructions";
      // 
      // lblAvailable
      // 
      resources.ApplyResources(this.lblAvailable, "lblAvailable");
      this.lblAvailable.ForeColor = System.Drawing.Color.Red;
      this.lblAvailable.MinimumSize = new System.Drawing.Size(50, 0);
      this.lblAvailable.Name = "lblAvailable";
      // 
      // btnDownloadInstall
      // 
      this.btnDownloadInstall.BackColor = System.Drawing.Color.Transparent;
      this.btnDownloadInstall.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn;
      resources.ApplyResources(this.btnDownloadInstall, "btnDownloadInstall");
      this.btnDownloadInstall.BorderColor = System.Drawing.Color.Black;
      this.btnDownloadInstall.CurrentButton = false;
      this.btnDownloadInstall.CurrentButtonImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_hover;
      this.btnDownloadInstall.CurrentTextColor = System.Drawing.Color.White;
      this.btnDownloadInstall.DefaultImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn;
      this.btnDownloadInstall.DisabledImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_disabled;
      this.btnDownloadInstall.FlatAppearance.BorderColor = System.Drawing.Color.Black;
      this.btnDownloadInstall.FlatAppearance.BorderSize = 0;
      this.btnDownloadInstall.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
      this.btnDownloadInstall.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
      this.btnDownloadInstall.ForeColor = System.Drawing.Color.White;
      this.btnDownloadInstall.HoverBorderColor = System.Drawing.Color.FromArgb(188, 8, 3);
      this.btnDownloadInstall.HoverImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_hover;
      this.btnDownloadInstall.HoverTextColor = System.Drawing.Color.White;
      this.btnDownloadInstall.Name = "btnDownloadInstall";
      this.btnDownloadInstall.ShowBorder = false;
      this.btnDownloadInstall.TileBackground = false;
      this.btnDownloadInstall.UseVisualStyleBackColor = false;
      this.btnDownloadInstall.Click += new System.EventHandler(this.btnDownload_Click);
      // 
      // lblSize
      // 
      resources.ApplyResources(this.lblSize, "lblSize");
      this.lblSize.ForeColor = System.Drawing.Color.Black;
      this.lblSize.MinimumSize = new System.Drawing.Size(50, 0);
      this.lblSize.Name = "lblSize";
      // 
      // lblTotal
      // 
      resources.ApplyResources(this.lblTotal, "lblTotal");
      this.lblTotal.ForeColor = System.Drawing.Color.Black;
      this.lblTotal.MinimumSize = new System.Drawing.Size(50, 0);
      this.lblTotal.Name = "lblTotal";
      // 
      // pbxHelp
      // 
      this.pbxHelp.Image = global::ELTADOR.CoPilot.Central.Properties.Resources.help;
      resources.ApplyResources(this.pbxHelp, "pbxHelp");
      this.pbxHelp.Name = "pbxHelp";
      this.pbxHelp.TabStop = false;
      this.pbxHelp.MouseLeave += new System.EventHandler(this.pbxHelp_MouseLeave);
      this.pbxHelp.Click += new System.EventHandler(this.pbxHelp_Click);
      this.pbxHelp.MouseEnter += new System.EventHandler(this.pbxHelp_MouseEnter);
      // 
      // UpdatesControl
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.pnlContainer);
      this.Controls.Add(this.lblMarketingText);
      this.Controls.Add(this.pbxHelp);
      this.Controls.Add(this.lblTitle);
      this.DoubleBuffered = true;
      this.ForeColor = System.Drawing.Color.Black;
      this.MinimumSize = new System.Drawing.Size(775, 520);
      this.Name = "UpdatesControl";
      this.pnlDetails.ResumeLayout(false);
      this.pnlContainer.ResumeLayout(false);
      this.pnlContainer.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbxHelp)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.FlowLayoutPanel pnlUpdates;
    private ELTADOR.Controls.HoverButton btnDownloadInstall;
    private System.Windows.Forms.Panel pnlDetails;
    private System.Windows.Forms.Label lblUpdateDetails;
    private System.Windows.Forms.Label lblMarketingText;
    private System.Windows.Forms.PictureBox pbxHelp;
    private System.Windows.Forms.Label lblTitle;
    private System.Windows.Forms.Label lblFileSize;
    private System.Windows.Forms.Label lblSelect;
    private System.Windows.Forms.Panel pnlContainer;
    private System.Windows.Forms.Label lblSize;
    private System.Windows.Forms.Label lblTotal;
    private System.Windows.Forms.Label lblAvailable;
    private System.Windows.Forms.Label lblInstructions;
  }
}
