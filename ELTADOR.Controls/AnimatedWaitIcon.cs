/*
 * Shows an animated image from the project's resources inside a picture box, and the control
 * starts out hidden. On load the box first gets a thumbnail copy of the image at full size. In
 * design mode that copy is kept; at run time it is replaced by the original image.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ELTADOR.Controls
{
    public class AnimatedWaitIcon : System.Windows.Forms.UserControl
    {
        Image gifImage = ELTADOR.Controls.Properties.Resources.animated_copilot_icon;

        public AnimatedWaitIcon()
        {
            InitializeComponent();

            // Starts hidden, so the owner must set Visible to show it.
            this.Visible = false;
        }

        private void AnimatedWaitIcon_Load(object sender, EventArgs e)
        {
            pbIcon.Image = gifImage.GetThumbnailImage(gifImage.Width, gifImage.Height, null, IntPtr.Zero);

            // The designer therefore sees only the thumbnail copy.
            if (DesignMode == true)
                return;

            pbIcon.Image = gifImage;
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox pbIcon;
        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnimatedWaitIcon));
            this.pbIcon = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // pbIcon
            // 
            resources.ApplyResources(this.pbIcon, "pbIcon");
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.TabStop = false;
            // 
            // AnimatedWaitIcon
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pbIcon);
            this.Name = "AnimatedWaitIcon";
            this.Load += new System.EventHandler(this.AnimatedWaitIcon_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
