namespace ELTADOR.CoPilot.Central.Controls
{
    partial class ContentListControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContentListControl));
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.tableHeader = new System.Windows.Forms.TableLayoutPanel();
            this.lblSelect = new System.Windows.Forms.Label();
            this.lblSize = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lblType = new System.Windows.Forms.Label();
            this.pnlContent = new System.Windows.Forms.FlowLayoutPanel();
            this.lblContentMessage = new System.Windows.Forms.Label();
            this.lblHR1 = new System.Windows.Forms.Label();
            this.pnlHeader.SuspendLayout();
            this.tableHeader.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.Color.Transparent;
            this.pnlHeader.Controls.Add(this.tableHeader);
            resources.ApplyResources(this.pnlHeader, "pnlHeader");
            this.pnlHeader.Name = "pnlHeader";
            // 
            // tableHeader
            // 
            resources.ApplyResources(this.tableHeader, "tableHeader");
            this.tableHeader.BackColor = System.Drawing.Color.Transparent;
            this.tableHeader.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.bknd_title_bar;
            this.tableHeader.Controls.Add(this.lblSelect, 3, 0);
            this.tableHeader.Controls.Add(this.lblSize, 2, 0);
            this.tableHeader.Controls.Add(this.lblName, 0, 0);
            this.tableHeader.Controls.Add(this.lblType, 1, 0);
            this.tableHeader.Name = "tableHeader";
            // 
            // lblSelect
            // 
            resources.ApplyResources(this.lblSelect, "lblSelect");
            this.lblSelect.BackColor = System.Drawing.Color.Transparent;
            this.lblSelect.ForeColor = System.Drawing.Color.FromArgb(94, 93, 93);
            this.lblSelect.Name = "lblSelect";
            // 
            // lblSize
            // 
            resources.ApplyResources(this.lblSize, "lblSize");
            this.lblSize.BackColor = System.Drawing.Color.Transparent;
            this.lblSize.ForeColor = System.Drawing.Color.FromArgb(94, 93, 93);
            this.lblSize.Name = "lblSize";
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.BackColor = System.Drawing.Color.Transparent;
            this.lblName.ForeColor = System.Drawing.Color.FromArgb(94, 93, 93);
            this.lblName.Name = "lblName";
            // 
            // lblType
            // 
            resources.ApplyResources(this.lblType, "lblType");
            this.lblType.BackColor = System.Drawing.Color.Transparent;
            this.lblType.ForeColor = System.Drawing.Color.FromArgb(94, 93, 93);
            this.lblType.Name = "lblType";
            // 
            // pnlContent
            // 
            resources.ApplyResources(this.pnlContent, "pnlContent");
            this.pnlContent.Controls.Add(this.lblContentMessage);
            this.pnlContent.Name = "pnlContent";
            // 
            // lblContentMessage
            // 
            resources.ApplyResources(this.lblContentMessage, "lblContentMessage");
            this.lblContentMessage.Name = "lblContentMessage";
            // 
            // lblHR1
            // 
            resources.ApplyResources(this.lblHR1, "lblHR1");
            this.lblHR1.BackColor = System.Drawing.Color.Black;
            this.lblHR1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHR1.MaximumSize = new System.Drawing.Size(0, 2);
            this.lblHR1.MinimumSize = new System.Drawing.Size(468, 0);
            this.lblHR1.Name = "lblHR1";
            // 
            // ContentListControl
            // 
            this.Controls.Add(this.lblHR1);
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.pnlHeader);
            resources.ApplyResources(this, "$this");
            this.MinimumSize = new System.Drawing.Size(468, 0);
            this.Name = "ContentListControl";
            this.pnlHeader.ResumeLayout(false);
            this.tableHeader.ResumeLayout(false);
            this.tableHeader.PerformLayout();
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblSize;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.Label lblSelect;
        private System.Windows.Forms.TableLayoutPanel tableHeader;
        private System.Windows.Forms.FlowLayoutPanel pnlContent;
        private System.Windows.Forms.Label lblHR1;
        private System.Windows.Forms.Label lblContentMessage;
    }
}
