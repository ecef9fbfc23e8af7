namespace ELTADOR.CoPilot.Central.Controls
{
    partial class PageableDataControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageableDataControl));
            this.pnlContainer = new System.Windows.Forms.Panel();
            this.pnlPager = new System.Windows.Forms.Panel();
            this.btnPrevious = new ELTADOR.Controls.HoverButton();
            this.btnNext = new ELTADOR.Controls.HoverButton();
            this.lblPages = new System.Windows.Forms.Label();
            this.pnlMaps = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlContainer.SuspendLayout();
            this.pnlPager.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContainer
            // 
            this.pnlContainer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.pnlContainer.Controls.Add(this.pnlPager);
            this.pnlContainer.Controls.Add(this.pnlMaps);
            this.pnlContainer.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.pnlContainer, "pnlContainer");
            this.pnlContainer.Name = "pnlContainer";
            // 
            // pnlPager
            // 
            this.pnlPager.BackColor = System.Drawing.Color.Transparent;
            this.pnlPager.Controls.Add(this.btnPrevious);
            this.pnlPager.Controls.Add(this.btnNext);
            this.pnlPager.Controls.Add(this.lblPages);
            resources.ApplyResources(this.pnlPager, "pnlPager");
            this.pnlPager.Name = "pnlPager";
            // 
            // btnPrevious
            // 
            this.btnPrevious.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.back_btn;
            resources.ApplyResources(this.btnPrevious, "btnPrevious");
            this.btnPrevious.BorderColor = System.Drawing.Color.Black;
            this.btnPrevious.CurrentButton = false;
            this.btnPrevious.CurrentButtonImage = global::ELTADOR.CoPilot.Central.Properties.Resources.cancel_btn;
            this.btnPrevious.CurrentTextColor = System.Drawing.Color.Black;
            this.btnPrevious.DefaultImage = global::ELTADOR.CoPilot.Central.Properties.Resources.back_btn;
            this.btnPrevious.DisabledImage = global::ELTADOR.CoPilot.Central.Properties.Resources.back_btn_DISABLED;
            this.btnPrevious.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnPrevious.FlatAppearance.BorderSize = 0;
            this.btnPrevious.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnPrevious.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnPrevious.ForeColor = System.Drawing.Color.White;
            this.btnPrevious.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnPrevious.HoverImage = global::ELTADOR.CoPilot.Central.Properties.Resources.back_btn;
            this.btnPrevious.HoverTextColor = System.Drawing.Color.White;
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.ShowBorder = false;
            this.btnPrevious.TileBackground = false;
            this.btnPrevious.UseVisualStyleBackColor = true;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // btnNext
            // 
            this.btnNext.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.next_btn;
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.BorderColor = System.Drawing.Color.Black;
            this.btnNext.CurrentButton = false;
            this.btnNext.CurrentButtonImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_hover;
            this.btnNext.CurrentTextColor = System.Drawing.Color.White;
            this.btnNext.DefaultImage = global::ELTADOR.CoPilot.Central.Properties.Resources.next_btn;
            this.btnNext.DisabledImage = global::ELTADOR.CoPilot.Central.Properties.Resources.next_btn_DISABLED;
            this.btnNext.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnNext.FlatAppearance.BorderSize = 0;
            this.btnNext.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnNext.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnNext.ForeColor = System.Drawing.Color.White;
            this.btnNext.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnNext.HoverImage = global::ELTADOR.CoPilot.Central.Properties.Resources.next_btn;
            this.btnNext.HoverTextColor = System.Drawing.Color.White;
            this.btnNext.Name = "btnNext";
            this.btnNext.ShowBorder = false;
            this.btnNext.TileBackground = false;
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // lblPages
            // 
            resources.ApplyResources(this.lblPages, "lblPages");
            this.lblPages.Name = "lblPages";
            // 
            // pnlMaps
            // 
            resources.ApplyResources(this.pnlMaps, "pnlMaps");
            this.pnlMaps.BackColor = System.Drawing.Color.White;
            this.pnlMaps.Name = "pnlMaps";
            // 
            // PageableDataControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.Controls.Add(this.pnlContainer);
            this.Name = "PageableDataControl";
            this.pnlContainer.ResumeLayout(false);
            this.pnlPager.ResumeLayout(false);
            this.pnlPager.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlContainer;
        private System.Windows.Forms.Panel pnlPager;
        private ELTADOR.Controls.HoverButton btnPrevious;
        private ELTADOR.Controls.HoverButton btnNext;
        private System.Windows.Forms.Label lblPages;
        private System.Windows.Forms.FlowLayoutPanel pnlMaps;

    }
}
