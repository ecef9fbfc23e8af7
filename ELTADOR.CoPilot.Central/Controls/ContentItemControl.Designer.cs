namespace ELTADOR.CoPilot.Central.Controls
{
    partial class ContentItemControl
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContentItemControl));
            this.chbContentItem = new System.Windows.Forms.CheckBox();
            this.lblType = new System.Windows.Forms.Label();
            this.lblSize = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.tlpContent = new System.Windows.Forms.TableLayoutPanel();
            this.tlpContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // chbContentItem
            // 
            resources.ApplyResources(this.chbContentItem, "chbContentItem");
            this.chbContentItem.Name = "chbContentItem";
            this.chbContentItem.UseVisualStyleBackColor = true;
            this.chbContentItem.CheckedChanged += new System.EventHandler(this.chbContentItem_CheckedChanged);
            // 
            // lblType
            // 
            resources.ApplyResources(this.lblType, "lblType");
            this.lblType.AutoEllipsis = true;
            this.lblType.Name = "lblType";
            // 
            // lblSize
            // 
            resources.ApplyResources(this.lblSize, "lblSize");
            this.lblSize.AutoEllipsis = true;
            this.lblSize.Name = "lblSize";
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.AutoEllipsis = true;
            this.lblDescription.Name = "lblDescription";
            // 
            // tlpContent
            // 
            this.tlpContent.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tlpContent, "tlpContent");
            this.tlpContent.Controls.Add(this.lblDescription, 0, 0);
            this.tlpContent.Controls.Add(this.lblSize, 2, 0);
            this.tlpContent.Controls.Add(this.lblType, 1, 0);
            this.tlpContent.Controls.Add(this.chbContentItem, 3, 0);
            this.tlpContent.Name = "tlpContent";
            // 
            // ContentItemControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.tlpContent);
            this.Name = "ContentItemControl";
            this.tlpContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.CheckBox chbContentItem;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.Label lblSize;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.TableLayoutPanel tlpContent;
    }
}
