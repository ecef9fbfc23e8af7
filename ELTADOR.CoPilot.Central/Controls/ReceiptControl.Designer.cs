namespace ELTADOR.CoPilot.Central.Controls
{
    partial class ReceiptControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReceiptControl));
            this.lblThank = new System.Windows.Forms.Label();
            this.lblConfirmationNumber = new System.Windows.Forms.Label();
            this.lblInstructions = new System.Windows.Forms.Label();
            this.pnlContainer = new System.Windows.Forms.Panel();
            this.pnlItemsPurchased = new System.Windows.Forms.Panel();
            this.lblEstimatedSize = new System.Windows.Forms.Label();
            this.lblEstimatedSizeValue = new System.Windows.Forms.Label();
            this.pnlItemsContainer = new System.Windows.Forms.FlowLayoutPanel();
            this.lblPurchased = new System.Windows.Forms.Label();
            this.pnlDownloadTransfer = new System.Windows.Forms.Panel();
            this.lblAvailableVal = new System.Windows.Forms.Label();
            this.btnDownloadInstall = new ELTADOR.Controls.HoverButton();
            this.lblAvailableSpace = new System.Windows.Forms.Label();
            this.lblDownloadInstall = new System.Windows.Forms.Label();
            this.pbxThumb = new System.Windows.Forms.PictureBox();
            this.pnlEmailConfirmation = new System.Windows.Forms.Panel();
            this.lblEmailConfirmation = new System.Windows.Forms.Label();
            this.pnlContainer.SuspendLayout();
            this.pnlItemsPurchased.SuspendLayout();
            this.pnlDownloadTransfer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxThumb)).BeginInit();
            this.pnlEmailConfirmation.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblThank
            // 
            resources.ApplyResources(this.lblThank, "lblThank");
            this.lblThank.ForeColor = System.Drawing.Color.FromArgb(81, 179, 54);
            this.lblThank.Name = "lblThank";
            // 
            // lblConfirmationNumber
            // 
            resources.ApplyResources(this.lblConfirmationNumber, "lblConfirmationNumber");
            this.lblConfirmationNumber.Name = "lblConfirmationNumber";
            // 
            // lblInstructions
            // 
            resources.ApplyResources(this.lblInstructions, "lblInstructions");
            this.lblInstructions.Name = "lblInstructions";
            // 
            // pnlContainer
            // 
            this.pnlContainer.BackColor = System.Drawing.Color.Transparent;
            this.pnlContainer.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.download_container_BG;
            resources.ApplyResources(this.pnlContainer, "pnlContainer");
            this.pnlContainer.Controls.Add(this.pnlItemsPurchased);
            this.pnlContainer.Controls.Add(this.pnlDownloadTransfer);
            this.pnlContainer.Controls.Add(this.pnlEmailConfirmation);
            this.pnlContainer.Name = "pnlContainer";
            // 
            // pnlItemsPurchased
            // 
            resources.ApplyResources(this.pnlItemsPurchased, "pnlItemsPurchased");
            this.pnlItemsPurchased.BackColor = System.Drawing.Color.Transparent;
            this.pnlItemsPurchased.Controls.Add(this.lblEstimatedSize);
            this.pnlItemsPurchased.Controls.Add(this.lblEstimatedSizeValue);
            this.pnlItemsPurchased.Controls.Add(this.pnlItemsContainer);
            this.pnlItemsPurchased.Controls.Add(this.lblPurchased);
            this.pnlItemsPurchased.Name = "pnlItemsPurchased";
            // 
            // lblEstimatedSize
            // 
            resources.ApplyResources(this.lblEstimatedSize, "lblEstimatedSize");
            this.lblEstimatedSize.MaximumSize = new System.Drawing.Size(190, 0);
            this.lblEstimatedSize.Name = "lblEstimatedSize";
            // 
            // lblEstimatedSizeValue
            // 
            resources.ApplyResources(this.lblEstimatedSizeValue, "lblEstimatedSizeValue");
            this.lblEstimatedSizeValue.ForeColor = System.Drawing.Color.FromArgb(175, 0, 0);
            this.lblEstimatedSizeValue.MaximumSize = new System.Drawing.Size(190, 0);
            this.lblEstimatedSizeValue.Name = "lblEstimatedSizeValue";
            // 
            // pnlItemsContainer
            // 
            resources.ApplyResources(this.pnlItemsContainer, "pnlItemsContainer");
            this.pnlItemsContainer.MaximumSize = new System.Drawing.Size(310, 150);
            this.pnlItemsContainer.Name = "pnlItemsContainer";
            // 
            // lblPurchased
            // 
            resources.ApplyResources(this.lblPurchased, "lblPurchased");
            this.lblPurchased.MaximumSize = new System.Drawing.Size(190, 0);
            this.lblPurchased.Name = "lblPurchased";
            // 
            // pnlDownloadTransfer
            // 
            this.pnlDownloadTransfer.BackColor = System.Drawing.Color.Transparent;
            this.pnlDownloadTransfer.Controls.Add(this.lblAvailableVal);
            this.pnlDownloadTransfer.Controls.Add(this.btnDownloadInstall);
            this.pnlDownloadTransfer.Controls.Add(this.lblAvailableSpace);
            this.pnlDownloadTransfer.Controls.Add(this.lblDownloadInstall);
            resources.ApplyResources(this.pnlDownloadTransfer, "pnlDownloadTransfer");
            this.pnlDownloadTransfer.Name = "pnlDownloadTransfer";
            // 
            // lblAvailableVal
            // 
            resources.ApplyResources(this.lblAvailableVal, "lblAvailableVal");
            this.lblAvailableVal.ForeColor = System.Drawing.Color.FromArgb(175, 0, 0);
            this.lblAvailableVal.MinimumSize = new System.Drawing.Size(50, 0);
            this.lblAvailableVal.Name = "lblAvailableVal";
            // 
            // btnDownloadInstall
            // 
            this.btnDownloadInstall.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn;
            resources.ApplyResources(this.btnDownloadInstall, "btnDownloadInstall");
            this.btnDownloadInstall.BorderColor = System.Drawing.Color.Black;
            this.btnDownloadInstall.CurrentButton = false;
            this.btnDownloadInstall.CurrentButtonImage = null;
            this.btnDownloadInstall.CurrentTextColor = System.Drawing.Color.White;
            this.btnDownloadInstall.DefaultImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn;
            this.btnDownloadInstall.DisabledImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_disabled;
            this.btnDownloadInstall.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnDownloadInstall.FlatAppearance.BorderSize = 0;
            this.btnDownloadInstall.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnDownloadInstall.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnDownloadInstall.ForeColor = System.Drawing.Color.White;
            this.btnDownloadInstall.HoverBorderColor = System.Drawing.SystemColors.Control;
            this.btnDownloadInstall.HoverImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_hover;
            this.btnDownloadInstall.HoverTextColor = System.Drawing.Color.White;
            this.btnDownloadInstall.Name = "btnDownloadInstall";
            this.btnDownloadInstall.ShowBorder = false;
            this.btnDownloadInstall.TileBackground = false;
            this.btnDownloadInstall.UseVisualStyleBackColor = true;
            this.btnDownloadInstall.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // lblAvailableSpace
            // 
            resources.ApplyResources(this.lblAvailableSpace, "lblAvailableSpace");
            this.lblAvailableSpace.Name = "lblAvailableSpace";
            // 
            // lblDownloadInstall
            // 
            resources.ApplyResources(this.lblDownloadInstall, "lblDownloadInstall");
            this.lblDownloadInstall.MaximumSize = new System.Drawing.Size(290, 0);
            this.lblDownloadInstall.Name = "lblDownloadInstall";
            // 
            // pbxThumb
            // 
            this.pbxThumb.ErrorImage = null;
            this.pbxThumb.Image = global::ELTADOR.CoPilot.Central.Properties.Resources.thumbsUp;
            this.pbxThumb.InitialImage = null;
            resources.ApplyResources(this.pbxThumb, "pbxThumb");
            this.pbxThumb.Name = "pbxThumb";
            this.pbxThumb.TabStop = false;
            // 
            // pnlEmailConfirmation
            // 
            this.pnlEmailConfirmation.Controls.Add(this.lblEmailConfirmation);
            resources.ApplyResources(this.pnlEmailConfirmation, "pnlEmailConfirmation");
            this.pnlEmailConfirmation.Name = "pnlEmailConfirmation";
            // 
            // lblEmailConfirmation
            // 
            resources.ApplyResources(this.lblEmailConfirmation, "lblEmailConfirmation");
            this.lblEmailConfirmation.MaximumSize = new System.Drawing.Size(290, 0);
            this.lblEmailConfirmation.Name = "lblEmailConfirmation";
            // 
            // ReceiptControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.Controls.Add(this.pbxThumb);
            this.Controls.Add(this.pnlContainer);
            this.Controls.Add(this.lblInstructions);
            this.Controls.Add(this.lblConfirmationNumber);
            this.Controls.Add(this.lblThank);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "ReceiptControl";
            this.Load += new System.EventHandler(this.ReceiptControl_Load);
            this.pnlContainer.ResumeLayout(false);
            this.pnlContainer.PerformLayout();
            this.pnlItemsPurchased.ResumeLayout(false);
            this.pnlItemsPurchased.PerformLayout();
            this.pnlDownloadTransfer.ResumeLayout(false);
            this.pnlDownloadTransfer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxThumb)).EndInit();
            this.pnlEmailConfirmation.ResumeLayout(false);
            this.pnlEmailConfirmation.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblThank;
        private System.Windows.Forms.Label lblConfirmationNumber;
        private System.Windows.Forms.Label lblInstructions;
        private System.Windows.Forms.Panel pnlContainer;
        private System.Windows.Forms.Panel pnlItemsPurchased;
        private System.Windows.Forms.FlowLayoutPanel pnlItemsContainer;
        private System.Windows.Forms.Label lblPurchased;
        private System.Windows.Forms.Panel pnlDownloadTransfer;
        private System.Windows.Forms.Label lblAvailableVal;
        private ELTADOR.Controls.HoverButton btnDownloadInstall;
        private System.Windows.Forms.Label lblAvailableSpace;
        private System.Windows.Forms.Label lblDownloadInstall;
        private System.Windows.Forms.PictureBox pbxThumb;
        private System.Windows.Forms.Label lblEstimatedSize;
        private System.Windows.Forms.Label lblEstimatedSizeValue;
        private System.Windows.Forms.Panel pnlEmailConfirmation;
        private System.Windows.Forms.Label lblEmailConfirmation;
    }
}
