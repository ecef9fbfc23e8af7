namespace ELTADOR.CoPilot.Central.Controls
{
    partial class AccountInfoControl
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccountInfoControl));
            this.erpValidate = new System.Windows.Forms.ErrorProvider(this.components);
            this.pnlMain = new System.Windows.Forms.FlowLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pbxImage = new System.Windows.Forms.PictureBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlAccount = new System.Windows.Forms.Panel();
            this.btnMyAccount = new ELTADOR.Controls.HoverButton();
            this.btnSubscriptions = new ELTADOR.Controls.HoverButton();
            this.btnHistory = new ELTADOR.Controls.HoverButton();
            this.pnlEditAccount = new System.Windows.Forms.Panel();
            this.lblPWRequired = new System.Windows.Forms.Label();
            this.chkMailingList = new System.Windows.Forms.CheckBox();
            this.lblLastName = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.lblUsername = new System.Windows.Forms.Label();
            this.txtLastName = new System.Windows.Forms.TextBox();
            this.lblAlias = new System.Windows.Forms.Label();
            this.btnSaveAccountInfo = new ELTADOR.Controls.HoverButton();
            this.lblPassword = new System.Windows.Forms.Label();
            this.btnCancelAccount = new ELTADOR.Controls.HoverButton();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.pnlEditPassword = new System.Windows.Forms.Panel();
            this.btnSavePW = new ELTADOR.Controls.HoverButton();
            this.btnCancelPW = new ELTADOR.Controls.HoverButton();
            this.lblMinimumPW = new System.Windows.Forms.Label();
            this.txtConfirmNewPW = new System.Windows.Forms.TextBox();
            this.lblConfirmNewPassword = new System.Windows.Forms.Label();
            this.txtNewPW = new System.Windows.Forms.TextBox();
            this.lblNewPassword = new System.Windows.Forms.Label();
            this.lblCurrentPassword = new System.Windows.Forms.Label();
            this.txtCurrentPassword = new System.Windows.Forms.TextBox();
            this.pnlEditAddress = new System.Windows.Forms.Panel();
            this.txtPhone = new System.Windows.Forms.MaskedTextBox();
            this.lblPhone = new System.Windows.Forms.Label();
            this.chkDefault = new System.Windows.Forms.CheckBox();
            this.btnDelete = new ELTADOR.Controls.HoverButton();
            this.ddlStates = new System.Windows.Forms.ComboBox();
            this.ddlCountry = new System.Windows.Forms.ComboBox();
            this.lblCountry = new System.Windows.Forms.Label();
            this.lblZip = new System.Windows.Forms.Label();
            this.lblState = new System.Windows.Forms.Label();
            this.lblCity = new System.Windows.Forms.Label();
            this.lblAddress2 = new System.Windows.Forms.Label();
            this.lblAddress1 = new System.Windows.Forms.Label();
            this.btnCancelAddress = new ELTADOR.Controls.HoverButton();
            this.btnSaveAddress = new ELTADOR.Controls.HoverButton();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.txtZip = new System.Windows.Forms.TextBox();
            this.txtState = new System.Windows.Forms.TextBox();
            this.txtAddress2 = new System.Windows.Forms.TextBox();
            this.txtAddress1 = new System.Windows.Forms.TextBox();
            this.pnlPurchaseHistory = new System.Windows.Forms.Panel();
            this.dgPurchaseHistory = new System.Windows.Forms.DataGridView();
            this.dgSubscriptions = new System.Windows.Forms.DataGridView();
            this.pnlInfo = new System.Windows.Forms.Panel();
            this.btnChangePW = new ELTADOR.Controls.HoverButton();
            this.lblAliasValue = new System.Windows.Forms.Label();
            this.lblUserName1 = new System.Windows.Forms.Label();
            this.lblAlias1 = new System.Windows.Forms.Label();
            this.ddlAddresses = new System.Windows.Forms.ComboBox();
            this.lblUsernameValue = new System.Windows.Forms.Label();
            this.btnEditAccount = new ELTADOR.Controls.HoverButton();
            this.lblStoredAddresses = new System.Windows.Forms.Label();
            this.btnEditAddress = new ELTADOR.Controls.HoverButton();
            ((System.ComponentModel.ISupportInitialize)(this.erpValidate)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxImage)).BeginInit();
            this.pnlAccount.SuspendLayout();
            this.pnlEditAccount.SuspendLayout();
            this.pnlEditPassword.SuspendLayout();
            this.pnlEditAddress.SuspendLayout();
            this.pnlPurchaseHistory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgPurchaseHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgSubscriptions)).BeginInit();
            this.pnlInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // erpValidate
            // 
            this.erpValidate.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.erpValidate.ContainerControl = this;
            // 
            // pnlMain
            // 
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Controls.Add(this.panel1);
            this.pnlMain.Controls.Add(this.pnlAccount);
            this.pnlMain.Name = "pnlMain";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pbxImage);
            this.panel1.Controls.Add(this.lblTitle);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // pbxImage
            // 
            this.pbxImage.ErrorImage = null;
            this.pbxImage.Image = global::ELTADOR.CoPilot.Central.Properties.Resources.CoPilot_ID_sml;
            resources.ApplyResources(this.pbxImage, "pbxImage");
            this.pbxImage.InitialImage = null;
            this.pbxImage.Name = "pbxImage";
            this.pbxImage.TabStop = false;
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.ForeColor = System.Drawing.Color.Black;
            this.lblTitle.Name = "lblTitle";
            // 
            // pnlAccount
            // 
            resources.ApplyResources(this.pnlAccount, "pnlAccount");
            this.pnlAccount.BackColor = System.Drawing.Color.Transparent;
            this.pnlAccount.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.MainContainer_BG;
            this.pnlAccount.Controls.Add(this.btnMyAccount);
            this.pnlAccount.Controls.Add(this.btnSubscriptions);
            this.pnlAccount.Controls.Add(this.btnHistory);
            this.pnlAccount.Controls.Add(this.pnlEditAccount);
            this.pnlAccount.Controls.Add(this.pnlEditPassword);
            this.pnlAccount.Controls.Add(this.pnlEditAddress);
            this.pnlAccount.Controls.Add(this.pnlPurchaseHistory);
            this.pnlAccount.Controls.Add(this.pnlInfo);
            this.pnlAccount.ForeColor = System.Drawing.Color.Black;
            this.pnlAccount.MinimumSize = new System.Drawing.Size(753, 394);
            this.pnlAccount.Name = "pnlAccount";
            // 
            // btnMyAccount
            // 
            this.btnMyAccount.BackColor = System.Drawing.Color.Transparent;
            this.btnMyAccount.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.tab;
            resources.ApplyResources(this.btnMyAccount, "btnMyAccount");
            this.btnMyAccount.BorderColor = System.Drawing.Color.FromArgb(125, 127, 148);
            this.btnMyAccount.CurrentButton = true;
            this.btnMyAccount.CurrentButtonImage = global::ELTADOR.CoPilot.Central.Properties.Resources.tab_ON;
            this.btnMyAccount.CurrentTextColor = System.Drawing.Color.FromArgb(140, 11, 11);
            this.btnMyAccount.DefaultImage = global::ELTADOR.CoPilot.Central.Properties.Resources.tab;
            this.btnMyAccount.DisabledImage = global::ELTADOR.CoPilot.Central.Properties.Resources.tab;
            this.btnMyAccount.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnMyAccount.FlatAppearance.BorderSize = 0;
            this.btnMyAccount.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnMyAccount.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnMyAccount.ForeColor = System.Drawing.Color.Black;
            this.btnMyAccount.HoverBorderColor = System.Drawing.SystemColors.Control;
            this.btnMyAccount.HoverImage = global::ELTADOR.CoPilot.Central.Properties.Resources.tab_HV;
            this.btnMyAccount.HoverTextColor = System.Drawing.Color.White;
            this.btnMyAccount.Name = "btnMyAccount";
            this.btnMyAccount.ShowBorder = false;
            this.btnMyAccount.TileBackground = false;
            this.btnMyAccount.UseVisualStyleBackColor = false;
            this.btnMyAccount.Click += new System.EventHandler(this.btnMyAccount_Click);
            // 
            // btnSubscriptions
            // 
            this.btnSubscriptions.BackColor = System.Drawing.Color.Transparent;
            this.btnSubscriptions.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.tab;
            resources.ApplyResources(this.btnSubscriptions, "btnSubscriptions");
            this.btnSubscriptions.BorderColor = System.Drawing.Color.FromArgb(125, 127, 148);
            this.btnSubscriptions.CurrentButton = false;
            this.btnSubscriptions.CurrentButtonImage = global::ELTADOR.CoPilot.Central.Properties.Resources.tab_ON;
            this.btnSubscriptions.CurrentTextColor = System.Drawing.Color.FromArgb(140, 11, 11);
            this.btnSubscriptions.DefaultImage = global::ELTADOR.CoPilot.Central.Properties.Resources.tab;
            this.btnSubscriptions.DisabledImage = global::ELTADOR.CoPilot.Central.Properties.Resources.tab;
            this.btnSubscriptions.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(125, 127, 148);
            this.btnSubscriptions.FlatAppearance.BorderSize = 0;
            this.btnSubscriptions.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSubscriptions.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSubscriptions.ForeColor = System.Drawing.Color.Black;
            this.btnSubscriptions.HoverBorderColor = System.Drawing.SystemColors.Control;
            this.btnSubscriptions.HoverImage = global::ELTADOR.CoPilot.Central.Properties.Resources.tab_HV;
            this.btnSubscriptions.HoverTextColor = System.Drawing.Color.White;
            this.btnSubscriptions.Name = "btnSubscriptions";
            this.btnSubscriptions.ShowBorder = false;
            this.btnSubscriptions.TileBackground = false;
            this.btnSubscriptions.UseVisualStyleBackColor = false;
            this.btnSubscriptions.Click += new System.EventHandler(this.btnSubscriptions_Click);
            // 
            // btnHistory
            // 
            this.btnHistory.BackColor = System.Drawing.Color.Transparent;
            this.btnHistory.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.tab;
            resources.ApplyResources(this.btnHistory, "btnHistory");
            this.btnHistory.BorderColor = System.Drawing.Color.FromArgb(125, 127, 148);
            this.btnHistory.CurrentButton = false;
            this.btnHistory.CurrentButtonImage = global::ELTADOR.CoPilot.Central.Properties.Resources.tab_ON;
            this.btnHistory.CurrentTextColor = System.Drawing.Color.FromArgb(140, 11, 11);
            this.btnHistory.DefaultImage = global::ELTADOR.CoPilot.Central.Properties.Resources.tab;
            this.btnHistory.DisabledImage = global::ELTADOR.CoPilot.Central.Properties.Resources.tab;
            this.btnHistory.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(125, 127, 148);
            this.btnHistory.FlatAppearance.BorderSize = 0;
            this.btnHistory.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnHistory.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnHistory.ForeColor = System.Drawing.Color.Black;
            this.btnHistory.HoverBorderColor = System.Drawing.SystemColors.Control;
            this.btnHistory.HoverImage = global::ELTADOR.CoPilot.Central.Properties.Resources.tab_HV;
            this.btnHistory.HoverTextColor = System.Drawing.Color.White;
            this.btnHistory.Name = "btnHistory";
            this.btnHistory.ShowBorder = false;
            this.btnHistory.TileBackground = false;
            this.btnHistory.UseVisualStyleBackColor = false;
            this.btnHistory.Click += new System.EventHandler(this.btnHistory_Click);
            // 
            // pnlEditAccount
            // 
            this.pnlEditAccount.Controls.Add(this.lblPWRequired);
            this.pnlEditAccount.Controls.Add(this.chkMailingList);
            this.pnlEditAccount.Controls.Add(this.lblLastName);
            this.pnlEditAccount.Controls.Add(this.txtEmail);
            this.pnlEditAccount.Controls.Add(this.lblUsername);
            this.pnlEditAccount.Controls.Add(this.txtLastName);
            this.pnlEditAccount.Controls.Add(this.lblAlias);
            this.pnlEditAccount.Controls.Add(this.btnSaveAccountInfo);
            this.pnlEditAccount.Controls.Add(this.lblPassword);
            this.pnlEditAccount.Controls.Add(this.btnCancelAccount);
            this.pnlEditAccount.Controls.Add(this.txtPassword);
            this.pnlEditAccount.Controls.Add(this.txtUserName);
            resources.ApplyResources(this.pnlEditAccount, "pnlEditAccount");
            this.pnlEditAccount.Name = "pnlEditAccount";
            // 
            // lblPWRequired
            // 
            resources.ApplyResources(this.lblPWRequired, "lblPWRequired");
            this.lblPWRequired.Name = "lblPWRequired";
            // 
            // chkMailingList
            // 
            resources.ApplyResources(this.chkMailingList, "chkMailingList");
            this.chkMailingList.Name = "chkMailingList";
            this.chkMailingList.UseVisualStyleBackColor = true;
            // 
            // lblLastName
            // 
            resources.ApplyResources(this.lblLastName, "lblLastName");
            this.lblLastName.ForeColor = System.Drawing.Color.Black;
            this.lblLastName.MinimumSize = new System.Drawing.Size(121, 0);
            this.lblLastName.Name = "lblLastName";
            // 
            // txtEmail
            // 
            resources.ApplyResources(this.txtEmail, "txtEmail");
            this.txtEmail.Name = "txtEmail";
            // 
            // lblUsername
            // 
            resources.ApplyResources(this.lblUsername, "lblUsername");
            this.lblUsername.ForeColor = System.Drawing.Color.Black;
            this.lblUsername.MinimumSize = new System.Drawing.Size(121, 0);
            this.lblUsername.Name = "lblUsername";
            // 
            // txtLastName
            // 
            resources.ApplyResources(this.txtLastName, "txtLastName");
            this.txtLastName.Name = "txtLastName";
            // 
            // lblAlias
            // 
            resources.ApplyResources(this.lblAlias, "lblAlias");
            this.lblAlias.ForeColor = System.Drawing.Color.Black;
            this.lblAlias.MinimumSize = new System.Drawing.Size(121, 0);
            this.lblAlias.Name = "lblAlias";
            // 
            // btnSaveAccountInfo
            // 
            this.btnSaveAccountInfo.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_126;
            resources.ApplyResources(this.btnSaveAccountInfo, "btnSaveAccountInfo");
            this.btnSaveAccountInfo.BorderColor = System.Drawing.Color.Black;
            this.btnSaveAccountInfo.CurrentButton = false;
            this.btnSaveAccountInfo.CurrentButtonImage = null;
            this.btnSaveAccountInfo.CurrentTextColor = System.Drawing.Color.White;
            this.btnSaveAccountInfo.DefaultImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_126;
            this.btnSaveAccountInfo.DisabledImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_disabled_126;
            this.btnSaveAccountInfo.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnSaveAccountInfo.FlatAppearance.BorderSize = 0;
            this.btnSaveAccountInfo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSaveAccountInfo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSaveAccountInfo.ForeColor = System.Drawing.Color.White;
            this.btnSaveAccountInfo.HoverBorderColor = System.Drawing.Color.FromArgb(188, 8, 3);
            this.btnSaveAccountInfo.HoverImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_hover_126;
            this.btnSaveAccountInfo.HoverTextColor = System.Drawing.Color.White;
            this.btnSaveAccountInfo.Name = "btnSaveAccountInfo";
            this.btnSaveAccountInfo.ShowBorder = false;
            this.btnSaveAccountInfo.TileBackground = false;
            this.btnSaveAccountInfo.UseVisualStyleBackColor = true;
            this.btnSaveAccountInfo.Click += new System.EventHandler(this.btnSaveAccountInfo_Click);
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.ForeColor = System.Drawing.Color.Black;
            this.lblPassword.MinimumSize = new System.Drawing.Size(121, 0);
            this.lblPassword.Name = "lblPassword";
            // 
            // btnCancelAccount
            // 
            this.btnCancelAccount.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_126;
            resources.ApplyResources(this.btnCancelAccount, "btnCancelAccount");
            this.btnCancelAccount.BorderColor = System.Drawing.Color.Black;
            this.btnCancelAccount.CurrentButton = false;
            this.btnCancelAccount.CurrentButtonImage = null;
            this.btnCancelAccount.CurrentTextColor = System.Drawing.Color.White;
            this.btnCancelAccount.DefaultImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_126;
            this.btnCancelAccount.DisabledImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_disabled_126;
            this.btnCancelAccount.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnCancelAccount.FlatAppearance.BorderSize = 0;
            this.btnCancelAccount.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCancelAccount.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCancelAccount.ForeColor = System.Drawing.Color.White;
            this.btnCancelAccount.HoverBorderColor = System.Drawing.Color.FromArgb(188, 8, 3);
            this.btnCancelAccount.HoverImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_hover_126;
            this.btnCancelAccount.HoverTextColor = System.Drawing.Color.White;
            this.btnCancelAccount.Name = "btnCancelAccount";
            this.btnCancelAccount.ShowBorder = false;
            this.btnCancelAccount.TileBackground = false;
            this.btnCancelAccount.UseVisualStyleBackColor = true;
            this.btnCancelAccount.Click += new System.EventHandler(this.btnCancelAccount_Click);
            // 
            // txtPassword
            // 
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            // 
            // txtUserName
            // 
            resources.ApplyResources(this.txtUserName, "txtUserName");
            this.txtUserName.Name = "txtUserName";
            // 
            // pnlEditPassword
            // 
            this.pnlEditPassword.Controls.Add(this.btnSavePW);
            this.pnlEditPassword.Controls.Add(this.btnCancelPW);
            this.pnlEditPassword.Controls.Add(this.lblMinimumPW);
            this.pnlEditPassword.Controls.Add(this.txtConfirmNewPW);
            this.pnlEditPassword.Controls.Add(this.lblConfirmNewPassword);
            this.pnlEditPassword.Controls.Add(this.txtNewPW);
            this.pnlEditPassword.Controls.Add(this.lblNewPassword);
            this.pnlEditPassword.Controls.Add(this.lblCurrentPassword);
            this.pnlEditPassword.Controls.Add(this.txtCurrentPassword);
            resources.ApplyResources(this.pnlEditPassword, "pnlEditPassword");
            this.pnlEditPassword.Name = "pnlEditPassword";
            // 
            // btnSavePW
            // 
            this.btnSavePW.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_126;
            resources.ApplyResources(this.btnSavePW, "btnSavePW");
            this.btnSavePW.BorderColor = System.Drawing.Color.Black;
            this.btnSavePW.CurrentButton = false;
            this.btnSavePW.CurrentButtonImage = null;
            this.btnSavePW.CurrentTextColor = System.Drawing.Color.White;
            this.btnSavePW.DefaultImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_126;
            this.btnSavePW.DisabledImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_disabled_126;
            this.btnSavePW.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnSavePW.FlatAppearance.BorderSize = 0;
            this.btnSavePW.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSavePW.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSavePW.ForeColor = System.Drawing.Color.White;
            this.btnSavePW.HoverBorderColor = System.Drawing.Color.FromArgb(188, 8, 3);
            this.btnSavePW.HoverImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_hover_126;
            this.btnSavePW.HoverTextColor = System.Drawing.Color.White;
            this.btnSavePW.Name = "btnSavePW";
            this.btnSavePW.ShowBorder = false;
            this.btnSavePW.TileBackground = false;
            this.btnSavePW.UseVisualStyleBackColor = true;
            this.btnSavePW.Click += new System.EventHandler(this.btnSavePW_Click);
            // 
            // btnCancelPW
            // 
            this.btnCancelPW.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_126;
            resources.ApplyResources(this.btnCancelPW, "btnCancelPW");
            this.btnCancelPW.BorderColor = System.Drawing.Color.Black;
            this.btnCancelPW.CurrentButton = false;
            this.btnCancelPW.CurrentButtonImage = null;
            this.btnCancelPW.CurrentTextColor = System.Drawing.Color.White;
            this.btnCancelPW.DefaultImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_126;
            this.btnCancelPW.DisabledImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_disabled_126;
            this.btnCancelPW.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnCancelPW.FlatAppearance.BorderSize = 0;
            this.btnCancelPW.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCancelPW.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCancelPW.ForeColor = System.Drawing.Color.White;
            this.btnCancelPW.HoverBorderColor = System.Drawing.Color.FromArgb(188, 8, 3);
            this.btnCancelPW.HoverImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_hover_126;
            this.btnCancelPW.HoverTextColor = System.Drawing.Color.White;
            this.btnCancelPW.Name = "btnCancelPW";
            this.btnCancelPW.ShowBorder = false;
            this.btnCancelPW.TileBackground = false;
            this.btnCancelPW.UseVisualStyleBackColor = true;
            this.btnCancelPW.Click += new System.EventHandler(this.btnCancelPW_Click);
            // 
            // lblMinimumPW
            // 
            resources.ApplyResources(this.lblMinimumPW, "lblMinimumPW");
            this.lblMinimumPW.Name = "lblMinimumPW";
            // 
            // txtConfirmNewPW
            // 
            resources.ApplyResources(this.txtConfirmNewPW, "txtConfirmNewPW");
            this.txtConfirmNewPW.Name = "txtConfirmNewPW";
            // 
            // lblConfirmNewPassword
            // 
            resources.ApplyResources(this.lblConfirmNewPassword, "lblConfirmNewPassword");
            this.lblConfirmNewPassword.ForeColor = System.Drawing.Color.Black;
            this.lblConfirmNewPassword.MinimumSize = new System.Drawing.Size(121, 0);
            this.lblConfirmNewPassword.Name = "lblConfirmNewPassword";
            // 
            // txtNewPW
            // 
            resources.ApplyResources(this.txtNewPW, "txtNewPW");
            this.txtNewPW.Name = "txtNewPW";
            // 
            // lblNewPassword
            // 
            resources.ApplyResources(this.lblNewPassword, "lblNewPassword");
            this.lblNewPassword.ForeColor = System.Drawing.Color.Black;
            this.lblNewPassword.MinimumSize = new System.Drawing.Size(121, 0);
            this.lblNewPassword.Name = "lblNewPassword";
            // 
            // lblCurrentPassword
            // 
            resources.ApplyResources(this.lblCurrentPassword, "lblCurrentPassword");
            this.lblCurrentPassword.ForeColor = System.Drawing.Color.Black;
            this.lblCurrentPassword.MinimumSize = new System.Drawing.Size(121, 0);
            this.lblCurrentPassword.Name = "lblCurrentPassword";
            // 
            // txtCurrentPassword
            // 
            resources.ApplyResources(this.txtCurrentPassword, "txtCurrentPassword");
            this.txtCurrentPassword.Name = "txtCurrentPassword";
            // 
            // pnlEditAddress
            // 
            this.pnlEditAddress.Controls.Add(this.txtPhone);
            this.pnlEditAddress.Controls.Add(this.lblPhone);
            this.pnlEditAddress.Controls.Add(this.chkDefault);
            this.pnlEditAddress.Controls.Add(this.btnDelete);
            this.pnlEditAddress.Controls.Add(this.ddlStates);
            this.pnlEditAddress.Controls.Add(this.ddlCountry);
            this.pnlEditAddress.Controls.Add(this.lblCountry);
            this.pnlEditAddress.Controls.Add(this.lblZip);
            this.pnlEditAddress.Controls.Add(this.lblState);
            this.pnlEditAddress.Controls.Add(this.lblCity);
            this.pnlEditAddress.Controls.Add(this.lblAddress2);
            this.pnlEditAddress.Controls.Add(this.lblAddress1);
            this.pnlEditAddress.Controls.Add(this.btnCancelAddress);
            this.pnlEditAddress.Controls.Add(this.btnSaveAddress);
            this.pnlEditAddress.Controls.Add(this.txtCity);
            this.pnlEditAddress.Controls.Add(this.txtZip);
            this.pnlEditAddress.Controls.Add(this.txtState);
            this.pnlEditAddress.Controls.Add(this.txtAddress2);
            this.pnlEditAddress.Controls.Add(this.txtAddress1);
            resources.ApplyResources(this.pnlEditAddress, "pnlEditAddress");
            this.pnlEditAddress.Name = "pnlEditAddress";
            // 
            // txtPhone
            // 
            resources.ApplyResources(this.txtPhone, "txtPhone");
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Tag = "Optional";
            this.txtPhone.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
            // 
            // lblPhone
            // 
            resources.ApplyResources(this.lblPhone, "lblPhone");
            this.lblPhone.ForeColor = System.Drawing.Color.Black;
            this.lblPhone.MinimumSize = new System.Drawing.Size(100, 0);
            this.lblPhone.Name = "lblPhone";
            // 
            // chkDefault
            // 
            resources.ApplyResources(this.chkDefault, "chkDefault");
            this.chkDefault.Name = "chkDefault";
            this.chkDefault.UseVisualStyleBackColor = true;
            // 
            // btnDelete
            // 
            this.btnDelete.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_126;
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.BorderColor = System.Drawing.Color.Black;
            this.btnDelete.CurrentButton = false;
            this.btnDelete.CurrentButtonImage = null;
            this.btnDelete.CurrentTextColor = System.Drawing.Color.White;
            this.btnDelete.DefaultImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_126;
            this.btnDelete.DisabledImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_disabled_126;
            this.btnDelete.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnDelete.FlatAppearance.BorderSize = 0;
            this.btnDelete.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnDelete.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnDelete.ForeColor = System.Drawing.Color.White;
            this.btnDelete.HoverBorderColor = System.Drawing.Color.FromArgb(188, 8, 3);
            this.btnDelete.HoverImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_hover_126;
            this.btnDelete.HoverTextColor = System.Drawing.Color.White;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.ShowBorder = false;
            this.btnDelete.TileBackground = false;
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // ddlStates
            // 
            this.ddlStates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlStates.FormattingEnabled = true;
            resources.ApplyResources(this.ddlStates, "ddlStates");
            this.ddlStates.Name = "ddlStates";
            // 
            // ddlCountry
            // 
            this.ddlCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlCountry.FormattingEnabled = true;
            resources.ApplyResources(this.ddlCountry, "ddlCountry");
            this.ddlCountry.Name = "ddlCountry";
            this.ddlCountry.SelectedIndexChanged += new System.EventHandler(this.ddlCountry_SelectedIndexChanged);
            // 
            // lblCountry
            // 
            resources.ApplyResources(this.lblCountry, "lblCountry");
            this.lblCountry.ForeColor = System.Drawing.Color.Black;
            this.lblCountry.MinimumSize = new System.Drawing.Size(100, 0);
            this.lblCountry.Name = "lblCountry";
            // 
            // lblZip
            // 
            resources.ApplyResources(this.lblZip, "lblZip");
            this.lblZip.ForeColor = System.Drawing.Color.Black;
            this.lblZip.MinimumSize = new System.Drawing.Size(100, 0);
            this.lblZip.Name = "lblZip";
            // 
            // lblState
            // 
            resources.ApplyResources(this.lblState, "lblState");
            this.lblState.ForeColor = System.Drawing.Color.Black;
            this.lblState.MinimumSize = new System.Drawing.Size(100, 0);
            this.lblState.Name = "lblState";
            // 
            // lblCity
            // 
            resources.ApplyResources(this.lblCity, "lblCity");
            this.lblCity.ForeColor = System.Drawing.Color.Black;
            this.lblCity.MinimumSize = new System.Drawing.Size(100, 0);
            this.lblCity.Name = "lblCity";
            // 
            // lblAddress2
            // 
            resources.ApplyResources(this.lblAddress2, "lblAddress2");
            this.lblAddress2.ForeColor = System.Drawing.Color.Black;
            this.lblAddress2.MinimumSize = new System.Drawing.Size(100, 0);
            this.lblAddress2.Name = "lblAddress2";
            // 
            // lblAddress1
            // 
            resources.ApplyResources(this.lblAddress1, "lblAddress1");
            this.lblAddress1.ForeColor = System.Drawing.Color.Black;
            this.lblAddress1.MinimumSize = new System.Drawing.Size(100, 0);
            this.lblAddress1.Name = "lblAddress1";
            // 
            // btnCancelAddress
            // 
            this.btnCancelAddress.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_126;
            resources.ApplyResources(this.btnCancelAddress, "btnCancelAddress");
            this.btnCancelAddress.BorderColor = System.Drawing.Color.Black;
            this.btnCancelAddress.CurrentButton = false;
            this.btnCancelAddress.CurrentButtonImage = null;
            this.btnCancelAddress.CurrentTextColor = System.Drawing.Color.White;
            this.btnCancelAddress.DefaultImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_126;
            this.btnCancelAddress.DisabledImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_disabled_126;
            this.btnCancelAddress.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnCancelAddress.FlatAppearance.BorderSize = 0;
            this.btnCancelAddress.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCancelAddress.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCancelAddress.ForeColor = System.Drawing.Color.White;
            this.btnCancelAddress.HoverBorderColor = System.Drawing.Color.FromArgb(188, 8, 3);
            this.btnCancelAddress.HoverImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_hover_126;
            this.btnCancelAddress.HoverTextColor = System.Drawing.Color.White;
            this.btnCancelAddress.Name = "btnCancelAddress";
            this.btnCancelAddress.ShowBorder = false;
            this.btnCancelAddress.TileBackground = false;
            this.btnCancelAddress.UseVisualStyleBackColor = true;
            this.btnCancelAddress.Click += new System.EventHandler(this.btnCancelAddress_Click);
            // 
            // btnSaveAddress
            // 
            this.btnSaveAddress.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_126;
            resources.ApplyResources(this.btnSaveAddress, "btnSaveAddress");
            this.btnSaveAddress.BorderColor = System.Drawing.Color.Black;
            this.btnSaveAddress.CurrentButton = false;
            this.btnSaveAddress.CurrentButtonImage = null;
            this.btnSaveAddress.CurrentTextColor = System.Drawing.Color.White;
            this.btnSaveAddress.DefaultImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_126;
            this.btnSaveAddress.DisabledImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_disabled_126;
            this.btnSaveAddress.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnSaveAddress.FlatAppearance.BorderSize = 0;
            this.btnSaveAddress.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSaveAddress.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSaveAddress.ForeColor = System.Drawing.Color.White;
            this.btnSaveAddress.HoverBorderColor = System.Drawing.Color.FromArgb(188, 8, 3);
            this.btnSaveAddress.HoverImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_hover_126;
            this.btnSaveAddress.HoverTextColor = System.Drawing.Color.White;
            this.btnSaveAddress.Name = "btnSaveAddress";
            this.btnSaveAddress.ShowBorder = false;
            this.btnSaveAddress.TileBackground = false;
            this.btnSaveAddress.UseVisualStyleBackColor = true;
            this.btnSaveAddress.Click += new System.EventHandler(this.btnSaveAddress_Click);
            // 
            // txtCity
            // 
            resources.ApplyResources(this.txtCity, "txtCity");
            this.txtCity.Name = "txtCity";
            // 
            // txtZip
            // 
            resources.ApplyResources(this.txtZip, "txtZip");
            this.txtZip.Name = "txtZip";
            // 
            // txtState
            // 
            resources.ApplyResources(this.txtState, "txtState");
            this.txtState.Name = "txtState";
            // 
            // txtAddress2
            // 
            resources.ApplyResources(this.txtAddress2, "txtAddress2");
            this.txtAddress2.Name = "txtAddress2";
            // 
            // txtAddress1
            // 
            resources.ApplyResources(this.txtAddress1, "txtAddress1");
            this.txtAddress1.Name = "txtAddress1";
            // 
            // pnlPurchaseHistory
            // 
            this.pnlPurchaseHistory.BackColor = System.Drawing.Color.Transparent;
            this.pnlPurchaseHistory.Controls.Add(this.dgPurchaseHistory);
            this.pnlPurchaseHistory.Controls.Add(this.dgSubscriptions);
            this.pnlPurchaseHistory.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.pnlPurchaseHistory, "pnlPurchaseHistory");
            this.pnlPurchaseHistory.Name = "pnlPurchaseHistory";
            // 
            // dgPurchaseHistory
            // 
            this.dgPurchaseHistory.AllowUserToAddRows = false;
            this.dgPurchaseHistory.AllowUserToDeleteRows = false;
            this.dgPurchaseHistory.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.dgPurchaseHistory.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgPurchaseHistory.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgPurchaseHistory.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.dgPurchaseHistory.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgPurchaseHistory.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgPurchaseHistory.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgPurchaseHistory.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgPurchaseHistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgPurchaseHistory.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.dgPurchaseHistory, "dgPurchaseHistory");
            this.dgPurchaseHistory.Name = "dgPurchaseHistory";
            this.dgPurchaseHistory.RowHeadersVisible = false;
            this.dgPurchaseHistory.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgPurchaseHistory.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgPurchaseHistory_DataBindingComplete);
            this.dgPurchaseHistory.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgPurchaseHistory_CellContentClick);
            // 
            // dgSubscriptions
            // 
            this.dgSubscriptions.AllowUserToAddRows = false;
            this.dgSubscriptions.AllowUserToDeleteRows = false;
            this.dgSubscriptions.AllowUserToResizeRows = false;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.dgSubscriptions.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgSubscriptions.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgSubscriptions.BackgroundColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.dgSubscriptions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgSubscriptions.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgSubscriptions.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgSubscriptions.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dgSubscriptions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgSubscriptions.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this.dgSubscriptions, "dgSubscriptions");
            this.dgSubscriptions.Name = "dgSubscriptions";
            this.dgSubscriptions.RowHeadersVisible = false;
            this.dgSubscriptions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgSubscriptions.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgSubscriptions_DataBindingComplete);
            this.dgSubscriptions.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgSubscriptions_CellContentClick);
            // 
            // pnlInfo
            // 
            this.pnlInfo.Controls.Add(this.btnChangePW);
            this.pnlInfo.Controls.Add(this.lblAliasValue);
            this.pnlInfo.Controls.Add(this.lblUserName1);
            this.pnlInfo.Controls.Add(this.lblAlias1);
            this.pnlInfo.Controls.Add(this.ddlAddresses);
            this.pnlInfo.Controls.Add(this.lblUsernameValue);
            this.pnlInfo.Controls.Add(this.btnEditAccount);
            this.pnlInfo.Controls.Add(this.lblStoredAddresses);
            this.pnlInfo.Controls.Add(this.btnEditAddress);
            resources.ApplyResources(this.pnlInfo, "pnlInfo");
            this.pnlInfo.Name = "pnlInfo";
            // 
            // btnChangePW
            // 
            this.btnChangePW.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_126;
            resources.ApplyResources(this.btnChangePW, "btnChangePW");
            this.btnChangePW.BorderColor = System.Drawing.Color.Black;
            this.btnChangePW.CurrentButton = false;
            this.btnChangePW.CurrentButtonImage = null;
            this.btnChangePW.CurrentTextColor = System.Drawing.Color.White;
            this.btnChangePW.DefaultImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_126;
            this.btnChangePW.DisabledImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_disabled_126;
            this.btnChangePW.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnChangePW.FlatAppearance.BorderSize = 0;
            this.btnChangePW.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnChangePW.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnChangePW.ForeColor = System.Drawing.Color.White;
            this.btnChangePW.HoverBorderColor = System.Drawing.Color.FromArgb(188, 8, 3);
            this.btnChangePW.HoverImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_hover_126;
            this.btnChangePW.HoverTextColor = System.Drawing.Color.White;
            this.btnChangePW.Name = "btnChangePW";
            this.btnChangePW.ShowBorder = false;
            this.btnChangePW.TileBackground = false;
            this.btnChangePW.UseVisualStyleBackColor = true;
            this.btnChangePW.Click += new System.EventHandler(this.btnChangePW_Click);
            // 
            // lblAliasValue
            // 
            resources.ApplyResources(this.lblAliasValue, "lblAliasValue");
            this.lblAliasValue.ForeColor = System.Drawing.Color.Black;
            this.lblAliasValue.Name = "lblAliasValue";
            // 
            // lblUserName1
            // 
            resources.ApplyResources(this.lblUserName1, "lblUserName1");
            this.lblUserName1.ForeColor = System.Drawing.Color.Black;
            this.lblUserName1.MinimumSize = new System.Drawing.Size(121, 0);
            this.lblUserName1.Name = "lblUserName1";
            // 
            // lblAlias1
            // 
            resources.ApplyResources(this.lblAlias1, "lblAlias1");
            this.lblAlias1.ForeColor = System.Drawing.Color.Black;
            this.lblAlias1.MinimumSize = new System.Drawing.Size(121, 0);
            this.lblAlias1.Name = "lblAlias1";
            // 
            // ddlAddresses
            // 
            this.ddlAddresses.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlAddresses.FormattingEnabled = true;
            this.ddlAddresses.Items.AddRange(new object[] {
            resources.GetString("ddlAddresses.Items")});
            resources.ApplyResources(this.ddlAddresses, "ddlAddresses");
            this.ddlAddresses.Name = "ddlAddresses";
            // 
            // lblUsernameValue
            // 
            resources.ApplyResources(this.lblUsernameValue, "lblUsernameValue");
            this.lblUsernameValue.ForeColor = System.Drawing.Color.Black;
            this.lblUsernameValue.Name = "lblUsernameValue";
            // 
            // btnEditAccount
            // 
            this.btnEditAccount.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_126;
            resources.ApplyResources(this.btnEditAccount, "btnEditAccount");
            this.btnEditAccount.BorderColor = System.Drawing.Color.Black;
            this.btnEditAccount.CurrentButton = false;
            this.btnEditAccount.CurrentButtonImage = null;
            this.btnEditAccount.CurrentTextColor = System.Drawing.Color.White;
            this.btnEditAccount.DefaultImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_126;
            this.btnEditAccount.DisabledImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_disabled_126;
            this.btnEditAccount.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnEditAccount.FlatAppearance.BorderSize = 0;
            this.btnEditAccount.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnEditAccount.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnEditAccount.ForeColor = System.Drawing.Color.White;
            this.btnEditAccount.HoverBorderColor = System.Drawing.Color.FromArgb(188, 8, 3);
            this.btnEditAccount.HoverImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_hover_126;
            this.btnEditAccount.HoverTextColor = System.Drawing.Color.White;
            this.btnEditAccount.Name = "btnEditAccount";
            this.btnEditAccount.ShowBorder = false;
            this.btnEditAccount.TileBackground = false;
            this.btnEditAccount.UseVisualStyleBackColor = true;
            this.btnEditAccount.Click += new System.EventHandler(this.btnEditAccount_Click);
            // 
            // lblStoredAddresses
            // 
            resources.ApplyResources(this.lblStoredAddresses, "lblStoredAddresses");
            this.lblStoredAddresses.ForeColor = System.Drawing.Color.Black;
            this.lblStoredAddresses.MinimumSize = new System.Drawing.Size(121, 0);
            this.lblStoredAddresses.Name = "lblStoredAddresses";
            // 
            // btnEditAddress
            // 
            this.btnEditAddress.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_126;
            resources.ApplyResources(this.btnEditAddress, "btnEditAddress");
            this.btnEditAddress.BorderColor = System.Drawing.Color.Black;
            this.btnEditAddress.CurrentButton = false;
            this.btnEditAddress.CurrentButtonImage = null;
            this.btnEditAddress.CurrentTextColor = System.Drawing.Color.White;
            this.btnEditAddress.DefaultImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_126;
            this.btnEditAddress.DisabledImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_disabled_126;
            this.btnEditAddress.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnEditAddress.FlatAppearance.BorderSize = 0;
            this.btnEditAddress.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnEditAddress.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnEditAddress.ForeColor = System.Drawing.Color.White;
            this.btnEditAddress.HoverBorderColor = System.Drawing.Color.FromArgb(188, 8, 3);
            this.btnEditAddress.HoverImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_hover_126;
            this.btnEditAddress.HoverTextColor = System.Drawing.Color.White;
            this.btnEditAddress.Name = "btnEditAddress";
            this.btnEditAddress.ShowBorder = false;
            this.btnEditAddress.TileBackground = false;
            this.btnEditAddress.UseVisualStyleBackColor = true;
            this.btnEditAddress.Click += new System.EventHandler(this.btnEditAddress_Click);
            // 
            // AccountInfoControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnlMain);
            this.Name = "AccountInfoControl";
            this.Load += new System.EventHandler(this.AccountInfoControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.erpValidate)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxImage)).EndInit();
            this.pnlAccount.ResumeLayout(false);
            this.pnlEditAccount.ResumeLayout(false);
            this.pnlEditAccount.PerformLayout();
            this.pnlEditPassword.ResumeLayout(false);
            this.pnlEditPassword.PerformLayout();
            this.pnlEditAddress.ResumeLayout(false);
            this.pnlEditAddress.PerformLayout();
            this.pnlPurchaseHistory.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgPurchaseHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgSubscriptions)).EndInit();
            this.pnlInfo.ResumeLayout(false);
            this.pnlInfo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel pnlPurchaseHistory;
        private System.Windows.Forms.DataGridView dgPurchaseHistory;
        private System.Windows.Forms.ErrorProvider erpValidate;
        private System.Windows.Forms.FlowLayoutPanel pnlMain;
        private System.Windows.Forms.DataGridView dgSubscriptions;
        private ELTADOR.Controls.HoverButton btnSubscriptions;
        private ELTADOR.Controls.HoverButton btnHistory;
        private System.Windows.Forms.Panel pnlAccount;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel pnlInfo;
        private ELTADOR.Controls.HoverButton btnChangePW;
        private System.Windows.Forms.Label lblAliasValue;
        private System.Windows.Forms.Label lblUserName1;
        private System.Windows.Forms.Label lblAlias1;
        private System.Windows.Forms.ComboBox ddlAddresses;
        private System.Windows.Forms.Label lblUsernameValue;
        private ELTADOR.Controls.HoverButton btnEditAccount;
        private System.Windows.Forms.Label lblStoredAddresses;
        private ELTADOR.Controls.HoverButton btnEditAddress;
        private System.Windows.Forms.Panel pnlEditAddress;
        private ELTADOR.Controls.HoverButton btnDelete;
        private System.Windows.Forms.ComboBox ddlStates;
        private System.Windows.Forms.ComboBox ddlCountry;
        private System.Windows.Forms.Label lblCountry;
        private System.Windows.Forms.Label lblZip;
        private System.Windows.Forms.Label lblState;
        private System.Windows.Forms.Label lblCity;
        private System.Windows.Forms.Label lblAddress2;
        private System.Windows.Forms.Label lblAddress1;
        private ELTADOR.Controls.HoverButton btnCancelAddress;
        private ELTADOR.Controls.HoverButton btnSaveAddress;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.TextBox txtZip;
        private System.Windows.Forms.TextBox txtState;
        private System.Windows.Forms.TextBox txtAddress2;
        private System.Windows.Forms.TextBox txtAddress1;
        private System.Windows.Forms.Panel pnlEditPassword;
        private ELTADOR.Controls.HoverButton btnSavePW;
        private ELTADOR.Controls.HoverButton btnCancelPW;
        private System.Windows.Forms.Label lblMinimumPW;
        private System.Windows.Forms.TextBox txtConfirmNewPW;
        private System.Windows.Forms.Label lblConfirmNewPassword;
        private System.Windows.Forms.TextBox txtNewPW;
        private System.Windows.Forms.Label lblNewPassword;
        private System.Windows.Forms.Label lblCurrentPassword;
        private System.Windows.Forms.TextBox txtCurrentPassword;
        private System.Windows.Forms.Panel pnlEditAccount;
        private System.Windows.Forms.Label lblPWRequired;
        private System.Windows.Forms.CheckBox chkMailingList;
        private System.Windows.Forms.Label lblLastName;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Label lblUsername;
        private System.Windows.Forms.TextBox txtLastName;
        private System.Windows.Forms.Label lblAlias;
        private ELTADOR.Controls.HoverButton btnSaveAccountInfo;
        private System.Windows.Forms.Label lblPassword;
        private ELTADOR.Controls.HoverButton btnCancelAccount;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.CheckBox chkDefault;
        private System.Windows.Forms.Label lblPhone;
        private System.Windows.Forms.MaskedTextBox txtPhone;
        private ELTADOR.Controls.HoverButton btnMyAccount;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pbxImage;
    }
}
