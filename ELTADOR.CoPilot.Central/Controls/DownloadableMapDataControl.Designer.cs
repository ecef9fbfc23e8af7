namespace ELTADOR.CoPilot.Central.Controls
{
    partial class DownloadableMapDataControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose( );
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent( )
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( DownloadableMapDataControl ) );
            this.lblSetName = new System.Windows.Forms.Label();
            this.pbxLine = new System.Windows.Forms.PictureBox();
            ( (System.ComponentModel.ISupportInitialize)( this.pbxLine ) ).BeginInit();
            this.SuspendLayout();
            // 
            // lblSetName
            // 
            this.lblSetName.AutoEllipsis = true;
            resources.ApplyResources( this.lblSetName, "lblSetName" );
            this.lblSetName.MaximumSize = new System.Drawing.Size( 140, 16 );
            this.lblSetName.MinimumSize = new System.Drawing.Size( 140, 16 );
            this.lblSetName.Name = "lblSetName";
            this.lblSetName.MouseLeave += new System.EventHandler( this.lblSetName_MouseLeave );
            this.lblSetName.Click += new System.EventHandler( this.lblSetName_Click );
            this.lblSetName.MouseEnter += new System.EventHandler( this.lblSetName_MouseEnter );
            // 
            // pbxLine
            // 
            resources.ApplyResources( this.pbxLine, "pbxLine" );
            this.pbxLine.ErrorImage = null;
            this.pbxLine.Image = global::ELTADOR.CoPilot.Central.Properties.Resources.dashed_line;
            this.pbxLine.Name = "pbxLine";
            this.pbxLine.TabStop = false;
            // 
            // DownloadableMapDataControl
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add( this.pbxLine );
            this.Controls.Add( this.lblSetName );
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.MinimumSize = new System.Drawing.Size( 131, 0 );
            this.Name = "DownloadableMapDataControl";
            this.MouseLeave += new System.EventHandler( this.lblSetName_MouseLeave );
            this.Click += new System.EventHandler( this.lblSetName_Click );
            this.MouseEnter += new System.EventHandler( this.lblSetName_MouseEnter );
            ( (System.ComponentModel.ISupportInitialize)( this.pbxLine ) ).EndInit();
            this.ResumeLayout( false );

        }

        #endregion

        private System.Windows.Forms.Label lblSetName;
        private System.Windows.Forms.PictureBox pbxLine;
    }
}
