namespace ELTADOR.CoPilot.Central.Forms
{
    partial class InternetForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent( )
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( InternetForm ) );
            this.btnNo = new ELTADOR.Controls.HoverButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkAlwaysConnect = new System.Windows.Forms.CheckBox();
            this.btnYes = new ELTADOR.Controls.HoverButton();
            this.pbxConnectPicture = new System.Windows.Forms.PictureBox();
            this.lblMsg = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.pbxConnectPicture ) ).BeginInit();
            this.SuspendLayout();
            // 
            // btnNo
            // 
            this.btnNo.BackColor = System.Drawing.Color.Transparent;
            this.btnNo.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_126;
            resources.ApplyResources( this.btnNo, "btnNo" );
            this.btnNo.BorderColor = System.Drawing.Color.White;
            this.btnNo.CurrentButton = false;
            this.btnNo.CurrentButtonImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_126;
            this.btnNo.CurrentTextColor = System.Drawing.Color.White;
            this.btnNo.DefaultImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_126;
            this.btnNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btnNo.DisabledImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_disabled_126;
            this.btnNo.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnNo.FlatAppearance.BorderSize = 0;
            this.btnNo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnNo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnNo.ForeColor = System.Drawing.Color.White;
            this.btnNo.HoverBorderColor = System.Drawing.Color.White;
            this.btnNo.HoverImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_hover_126;
            this.btnNo.HoverTextColor = System.Drawing.Color.White;
            this.btnNo.Name = "btnNo";
            this.btnNo.ShowBorder = false;
            this.btnNo.TileBackground = false;
            this.btnNo.UseVisualStyleBackColor = false;
            this.btnNo.Click += new System.EventHandler( this.btnNo_Click );
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.popup_BG;
            this.panel1.Controls.Add( this.chkAlwaysConnect );
            this.panel1.Controls.Add( this.btnNo );
            this.panel1.Controls.Add( this.btnYes );
            this.panel1.Controls.Add( this.pbxConnectPicture );
            this.panel1.Controls.Add( this.lblMsg );
            resources.ApplyResources( this.panel1, "panel1" );
            this.panel1.Name = "panel1";
            // 
            // chkAlwaysConnect
            // 
            resources.ApplyResources( this.chkAlwaysConnect, "chkAlwaysConnect" );
            this.chkAlwaysConnect.BackColor = System.Drawing.Color.Transparent;
            this.chkAlwaysConnect.Name = "chkAlwaysConnect";
            this.chkAlwaysConnect.UseVisualStyleBackColor = false;
            // 
            // btnYes
            // 
            this.btnYes.BackColor = System.Drawing.Color.Transparent;
            this.btnYes.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_126;
            resources.ApplyResources( this.btnYes, "btnYes" );
            this.btnYes.BorderColor = System.Drawing.SystemColors.Control;
            this.btnYes.CurrentButton = false;
            this.btnYes.CurrentButtonImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_126;
            this.btnYes.CurrentTextColor = System.Drawing.Color.White;
            this.btnYes.DefaultImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_126;
            this.btnYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnYes.DisabledImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_disabled_126;
            this.btnYes.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnYes.FlatAppearance.BorderSize = 0;
            this.btnYes.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnYes.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnYes.ForeColor = System.Drawing.Color.White;
            this.btnYes.HoverBorderColor = System.Drawing.Color.White;
            this.btnYes.HoverImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_hover_126;
            this.btnYes.HoverTextColor = System.Drawing.Color.White;
            this.btnYes.Name = "btnYes";
            this.btnYes.ShowBorder = false;
            this.btnYes.TileBackground = false;
            this.btnYes.UseVisualStyleBackColor = false;
            this.btnYes.Click += new System.EventHandler( this.btnYes_Click );
            // 
            // pbxConnectPicture
            // 
            this.pbxConnectPicture.BackColor = System.Drawing.Color.Transparent;
            this.pbxConnectPicture.ErrorImage = null;
            this.pbxConnectPicture.Image = global::ELTADOR.CoPilot.Central.Properties.Resources.alert_icon;
            resources.ApplyResources( this.pbxConnectPicture, "pbxConnectPicture" );
            this.pbxConnectPicture.InitialImage = null;
            this.pbxConnectPicture.Name = "pbxConnectPicture";
            this.pbxConnectPicture.TabStop = false;
            // 
            // lblMsg
            // 
            resources.ApplyResources( this.lblMsg, "lblMsg" );
            this.lblMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg.MaximumSize = new System.Drawing.Size( 250, 0 );
            this.lblMsg.MinimumSize = new System.Drawing.Size( 250, 0 );
            this.lblMsg.Name = "lblMsg";
            // 
            // InternetForm
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Red;
            this.CancelButton = this.btnNo;
            this.Controls.Add( this.panel1 );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "InternetForm";
            this.TopMost = true;
            this.MouseUp += new System.Windows.Forms.MouseEventHandler( this.InternetAsk_MouseUp );
            this.MouseDown += new System.Windows.Forms.MouseEventHandler( this.InternetAsk_MouseDown );
            this.MouseMove += new System.Windows.Forms.MouseEventHandler( this.InternetAsk_MouseMove );
            this.panel1.ResumeLayout( false );
            this.panel1.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.pbxConnectPicture ) ).EndInit();
            this.ResumeLayout( false );

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox chkAlwaysConnect;
        private ELTADOR.Controls.HoverButton btnNo;
        private ELTADOR.Controls.HoverButton btnYes;
        private System.Windows.Forms.PictureBox pbxConnectPicture;
        private System.Windows.Forms.Label lblMsg;
    }
}
