namespace ELTADOR.CoPilot.Central
{
    partial class ProductUpdates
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProductUpdates));
            this.lblFileName = new System.Windows.Forms.Label();
            this.lblFileSize = new System.Windows.Forms.Label();
            this.chkItem = new System.Windows.Forms.CheckBox();
            this.pbxPrevious = new System.Windows.Forms.PictureBox();
            this.ttHover = new System.Windows.Forms.ToolTip(this.components);
            this.lblDetails = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbxPrevious)).BeginInit();
            this.SuspendLayout();
            // 
            // lblFileName
            // 
            resources.ApplyResources(this.lblFileName, "lblFileName");
            this.lblFileName.AutoEllipsis = true;
            this.lblFileName.MinimumSize = new System.Drawing.Size(150, 0);
            this.lblFileName.Name = "lblFileName";
            // 
            // lblFileSize
            // 
            resources.ApplyResources(this.lblFileSize, "lblFileSize");
            this.lblFileSize.MaximumSize = new System.Drawing.Size(75, 0);
            this.lblFileSize.MinimumSize = new System.Drawing.Size(75, 0);
            this.lblFileSize.Name = "lblFileSize";
            // 
            // chkItem
            // 
            resources.ApplyResources(this.chkItem, "chkItem");
            this.chkItem.Name = "chkItem";
            this.chkItem.UseVisualStyleBackColor = true;
            this.chkItem.CheckedChanged += new System.EventHandler(this.chkItem_CheckedChanged);
            // 
            // pbxPrevious
            // 
            this.pbxPrevious.ErrorImage = null;
            this.pbxPrevious.Image = global::ELTADOR.CoPilot.Central.Properties.Resources.check;
            this.pbxPrevious.InitialImage = null;
            resources.ApplyResources(this.pbxPrevious, "pbxPrevious");
            this.pbxPrevious.Name = "pbxPrevious";
            this.pbxPrevious.TabStop = false;
            this.ttHover.SetToolTip(this.pbxPrevious, resources.GetString("pbxPrevious.ToolTip"));
            // 
            // lblDetails
            // 
            resources.ApplyResources(this.lblDetails, "lblDetails");
            this.lblDetails.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblDetails.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblDetails.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(119)))), ((int)(((byte)(199)))));
            this.lblDetails.Name = "lblDetails";
            this.lblDetails.Click += new System.EventHandler(this.lblDetails_Click);
            // 
            // ProductUpdates
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.lblDetails);
            this.Controls.Add(this.pbxPrevious);
            this.Controls.Add(this.chkItem);
            this.Controls.Add(this.lblFileSize);
            this.Controls.Add(this.lblFileName);
            this.Name = "ProductUpdates";
            this.Load += new System.EventHandler(this.ProductUpdates_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbxPrevious)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblFileName;
        private System.Windows.Forms.Label lblFileSize;
        private System.Windows.Forms.CheckBox chkItem;
        private System.Windows.Forms.PictureBox pbxPrevious;
        private System.Windows.Forms.ToolTip ttHover;
        private System.Windows.Forms.Label lblDetails;
    }
}
