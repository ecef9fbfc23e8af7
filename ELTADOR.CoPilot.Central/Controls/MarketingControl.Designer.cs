namespace ELTADOR.CoPilot.Central.Controls
{
  partial class MarketingControl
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

    #region Component Designer generated code

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MarketingControl));
      this.lblTitle = new System.Windows.Forms.Label();
      this.pnlMarketingInfo = new System.Windows.Forms.Panel();
      this.pbxMarketing = new System.Windows.Forms.PictureBox();
      this.pnlContent = new ELTADOR.Controls.ScrollingPanel();
      this.pnlMarketingInfo.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbxMarketing)).BeginInit();
      this.SuspendLayout();
      // 
      // lblTitle
      // 
      resources.ApplyResources(this.lblTitle, "lblTitle");
      this.lblTitle.ForeColor = System.Drawing.Color.Black;
      this.lblTitle.MaximumSize = new System.Drawing.Size(765, 0);
      this.lblTitle.MinimumSize = new System.Drawing.Size(765, 50);
      this.lblTitle.Name = "lblTitle";
      // 
      // pnlMarketingInfo
      // 
      this.pnlMarketingInfo.Controls.Add(this.lblTitle);
      this.pnlMarketingInfo.Controls.Add(this.pbxMarketing);
      resources.ApplyResources(this.pnlMarketingInfo, "pnlMarketingInfo");
      this.pnlMarketingInfo.Name = "pnlMarketingInfo";
      // 
      // pbxMarketing
      // 
      this.pbxMarketing.BackColor = System.Drawing.Color.Transparent;
      this.pbxMarketing.ErrorImage = null;
      this.pbxMarketing.Image = global::ELTADOR.CoPilot.Central.Properties.Resources.generic_bnr;
      resources.ApplyResources(this.pbxMarketing, "pbxMarketing");
      this.pbxMarketing.InitialImage = null;
      this.pbxMarketing.Name = "pbxMarketing";
      this.pbxMarketing.TabStop = false;
      // 
      // pnlContent
      // 
      resources.ApplyResources(this.pnlContent, "pnlContent");
      this.pnlContent.Name = "pnlContent";
      // 
      // MarketingControl
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
      this.Controls.Add(this.pnlContent);
      this.Controls.Add(this.pnlMarketingInfo);
      resources.ApplyResources(this, "$this");
      this.Name = "MarketingControl";
      this.pnlMarketingInfo.ResumeLayout(false);
      this.pnlMarketingInfo.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbxMarketing)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.Label lblTitle;
    private System.Windows.Forms.Panel pnlMarketingInfo;
    private System.Windows.Forms.PictureBox pbxMarketing;
    private ELTADOR.Controls.ScrollingPanel pnlContent;
  }
}
