namespace ELTADOR.CoPilot.Central.Controls
{
    public partial class CartControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CartControl));
            this.pnlCart = new System.Windows.Forms.Panel();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblHelpText = new System.Windows.Forms.Label();
            this.pnlCartContainer = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pbxDeleteSep = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblProductName = new System.Windows.Forms.Label();
            this.lblItemTotal = new System.Windows.Forms.Label();
            this.lblDelete = new System.Windows.Forms.Label();
            this.lblUnitPrice = new System.Windows.Forms.Label();
            this.pnlCartItems = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlSubTotal = new System.Windows.Forms.Panel();
            this.lnkReturnPolicy = new System.Windows.Forms.LinkLabel();
            this.pbxDotLine = new System.Windows.Forms.PictureBox();
            this.btnUpdateCart = new global::ELTADOR.Controls.HoverButton();
            this.lblOffer = new System.Windows.Forms.Label();
            this.txtOfferCode = new System.Windows.Forms.TextBox();
            this.lblTaxValue = new System.Windows.Forms.Label();
            this.lblSubTotalValue = new System.Windows.Forms.Label();
            this.lblOrderTotal = new System.Windows.Forms.Label();
            this.lblTax = new System.Windows.Forms.Label();
            this.lblSubTotal = new System.Windows.Forms.Label();
            this.lblOrderTotalValue = new System.Windows.Forms.Label();
            this.lblTaxAdded = new System.Windows.Forms.Label();
            this.pbxRight = new System.Windows.Forms.PictureBox();
            this.pbxBoxLeft = new System.Windows.Forms.PictureBox();
            this.pnlAddress = new System.Windows.Forms.Panel();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.lblAddressTitle = new System.Windows.Forms.Label();
            this.lblAddressHelp = new System.Windows.Forms.Label();
            this.pnlAddressContainer = new System.Windows.Forms.Panel();
            this.lblLastName = new System.Windows.Forms.Label();
            this.lblRequired = new System.Windows.Forms.Label();
            this.txtLastName = new System.Windows.Forms.TextBox();
            this.lblFirstName = new System.Windows.Forms.Label();
            this.txtFirstName = new System.Windows.Forms.TextBox();
            this.pnlTypeAddress = new System.Windows.Forms.Panel();
            this.txtPhone = new System.Windows.Forms.MaskedTextBox();
            this.txtAddress1 = new System.Windows.Forms.TextBox();
            this.lblPhone = new System.Windows.Forms.Label();
            this.ddlStates = new System.Windows.Forms.ComboBox();
            this.lblCountry = new System.Windows.Forms.Label();
            this.txtState = new System.Windows.Forms.TextBox();
            this.ddlCountry = new System.Windows.Forms.ComboBox();
            this.lblZip = new System.Windows.Forms.Label();
            this.txtZip = new System.Windows.Forms.TextBox();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.lblState = new System.Windows.Forms.Label();
            this.lblCity = new System.Windows.Forms.Label();
            this.txtAddress2 = new System.Windows.Forms.TextBox();
            this.lblAddress1 = new System.Windows.Forms.Label();
            this.lblAddress2 = new System.Windows.Forms.Label();
            this.ddlAddresses = new System.Windows.Forms.ComboBox();
            this.lblAddresses = new System.Windows.Forms.Label();
            this.lblEnterNewAddress = new System.Windows.Forms.Label();
            this.pnlConfirm = new System.Windows.Forms.Panel();
            this.lblCreditHelp = new System.Windows.Forms.Label();
            this.lblCreditTitle = new System.Windows.Forms.Label();
            this.pnlCreditConfirm = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlConfirmCart = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlConfirmTop = new System.Windows.Forms.Panel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.lblConfirmProductName = new System.Windows.Forms.Label();
            this.lblConfirmItemTotal = new System.Windows.Forms.Label();
            this.lblConfirmUnitPrice = new System.Windows.Forms.Label();
            this.pnlConfirmCartItems = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlConfirmSubTotal = new System.Windows.Forms.Panel();
            this.lblConfirmTaxValue = new System.Windows.Forms.Label();
            this.lblConfirmSubTotalValue = new System.Windows.Forms.Label();
            this.lblConfirmTotal = new System.Windows.Forms.Label();
            this.lblConfirmTax = new System.Windows.Forms.Label();
            this.lblConfirmSubTotal = new System.Windows.Forms.Label();
            this.lblConfirmTotalValue = new System.Windows.Forms.Label();
            this.pbxConfirmSep1 = new System.Windows.Forms.PictureBox();
            this.lblAddress = new System.Windows.Forms.Label();
            this.pnlConfirmAddress = new System.Windows.Forms.Panel();
            this.lblSelectedAddressInfo = new System.Windows.Forms.Label();
            this.pbxConfirmSep2 = new System.Windows.Forms.PictureBox();
            this.lblPaymentInfo = new System.Windows.Forms.Label();
            this.pnlConfirmCreditInfo = new System.Windows.Forms.Panel();
            this.txtNameOnCard = new System.Windows.Forms.TextBox();
            this.ddlExpMonth = new System.Windows.Forms.ComboBox();
            this.lblCardType = new System.Windows.Forms.Label();
            this.lblCardNo = new System.Windows.Forms.Label();
            this.txtIssueValue = new System.Windows.Forms.TextBox();
            this.ddlExpYear = new System.Windows.Forms.ComboBox();
            this.lblIssueValue = new System.Windows.Forms.Label();
            this.ddlCreditCards = new System.Windows.Forms.ComboBox();
            this.lblStart = new System.Windows.Forms.Label();
            this.lblCardName = new System.Windows.Forms.Label();
            this.ddlStartYear = new System.Windows.Forms.ComboBox();
            this.txtCardNo = new System.Windows.Forms.TextBox();
            this.ddlStartMonth = new System.Windows.Forms.ComboBox();
            this.lblExpires = new System.Windows.Forms.Label();
            this.txtSecurityCode = new System.Windows.Forms.TextBox();
            this.lblCVV = new System.Windows.Forms.Label();
            this.erpRequiredFields = new System.Windows.Forms.ErrorProvider(this.components);
            this.btnSubmit = new global::ELTADOR.Controls.HoverButton();
            this.btnBack = new global::ELTADOR.Controls.HoverButton();
            this.btnNext = new global::ELTADOR.Controls.HoverButton();
            this.btnCancel = new global::ELTADOR.Controls.HoverButton();
            this.pnlCart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            this.pnlCartContainer.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxDeleteSep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlSubTotal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxDotLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxBoxLeft)).BeginInit();
            this.pnlAddress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            this.pnlAddressContainer.SuspendLayout();
            this.pnlTypeAddress.SuspendLayout();
            this.pnlConfirm.SuspendLayout();
            this.pnlCreditConfirm.SuspendLayout();
            this.pnlConfirmCart.SuspendLayout();
            this.pnlConfirmTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.pnlConfirmSubTotal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxConfirmSep1)).BeginInit();
            this.pnlConfirmAddress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxConfirmSep2)).BeginInit();
            this.pnlConfirmCreditInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.erpRequiredFields)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlCart
            // 
            resources.ApplyResources(this.pnlCart, "pnlCart");
            this.pnlCart.Controls.Add(this.pictureBox7);
            this.pnlCart.Controls.Add(this.pictureBox8);
            this.pnlCart.Controls.Add(this.lblTitle);
            this.pnlCart.Controls.Add(this.lblHelpText);
            this.pnlCart.Controls.Add(this.pnlCartContainer);
            this.pnlCart.Name = "pnlCart";
            // 
            // pictureBox7
            // 
            this.pictureBox7.ErrorImage = null;
            resources.ApplyResources(this.pictureBox7, "pictureBox7");
            this.pictureBox7.InitialImage = null;
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.TabStop = false;
            // 
            // pictureBox8
            // 
            this.pictureBox8.ErrorImage = null;
            resources.ApplyResources(this.pictureBox8, "pictureBox8");
            this.pictureBox8.InitialImage = null;
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.TabStop = false;
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            // 
            // lblHelpText
            // 
            resources.ApplyResources(this.lblHelpText, "lblHelpText");
            this.lblHelpText.MaximumSize = new System.Drawing.Size(640, 0);
            this.lblHelpText.Name = "lblHelpText";
            // 
            // pnlCartContainer
            // 
            resources.ApplyResources(this.pnlCartContainer, "pnlCartContainer");
            this.pnlCartContainer.BackColor = System.Drawing.Color.White;
            this.pnlCartContainer.Controls.Add(this.pnlHeader);
            this.pnlCartContainer.Controls.Add(this.pnlCartItems);
            this.pnlCartContainer.Controls.Add(this.pnlSubTotal);
            this.pnlCartContainer.MaximumSize = new System.Drawing.Size(654, 367);
            this.pnlCartContainer.MinimumSize = new System.Drawing.Size(654, 367);
            this.pnlCartContainer.Name = "pnlCartContainer";
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.Color.FromArgb(229, 229, 229);
            this.pnlHeader.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.bknd_title_bar;
            this.pnlHeader.Controls.Add(this.pictureBox3);
            this.pnlHeader.Controls.Add(this.pbxDeleteSep);
            this.pnlHeader.Controls.Add(this.pictureBox1);
            this.pnlHeader.Controls.Add(this.lblProductName);
            this.pnlHeader.Controls.Add(this.lblItemTotal);
            this.pnlHeader.Controls.Add(this.lblDelete);
            this.pnlHeader.Controls.Add(this.lblUnitPrice);
            this.pnlCartContainer.SetFlowBreak(this.pnlHeader, true);
            resources.ApplyResources(this.pnlHeader, "pnlHeader");
            this.pnlHeader.ForeColor = System.Drawing.Color.Black;
            this.pnlHeader.Name = "pnlHeader";
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox3.ErrorImage = null;
            this.pictureBox3.Image = global::ELTADOR.CoPilot.Central.Properties.Resources.title_bar_divider;
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.InitialImage = null;
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // pbxDeleteSep
            // 
            this.pbxDeleteSep.BackColor = System.Drawing.Color.Transparent;
            this.pbxDeleteSep.ErrorImage = null;
            this.pbxDeleteSep.Image = global::ELTADOR.CoPilot.Central.Properties.Resources.title_bar_divider;
            resources.ApplyResources(this.pbxDeleteSep, "pbxDeleteSep");
            this.pbxDeleteSep.InitialImage = null;
            this.pbxDeleteSep.Name = "pbxDeleteSep";
            this.pbxDeleteSep.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.ErrorImage = null;
            this.pictureBox1.Image = global::ELTADOR.CoPilot.Central.Properties.Resources.title_bar_divider;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // lblProductName
            // 
            resources.ApplyResources(this.lblProductName, "lblProductName");
            this.lblProductName.BackColor = System.Drawing.Color.Transparent;
            this.lblProductName.ForeColor = System.Drawing.Color.Black;
            this.lblProductName.Name = "lblProductName";
            // 
            // lblItemTotal
            // 
            resources.ApplyResources(this.lblItemTotal, "lblItemTotal");
            this.lblItemTotal.BackColor = System.Drawing.Color.Transparent;
            this.lblItemTotal.ForeColor = System.Drawing.Color.Black;
            this.lblItemTotal.Name = "lblItemTotal";
            // 
            // lblDelete
            // 
            resources.ApplyResources(this.lblDelete, "lblDelete");
            this.lblDelete.BackColor = System.Drawing.Color.Transparent;
            this.lblDelete.ForeColor = System.Drawing.Color.Black;
            this.lblDelete.Name = "lblDelete";
            // 
            // lblUnitPrice
            // 
            resources.ApplyResources(this.lblUnitPrice, "lblUnitPrice");
            this.lblUnitPrice.BackColor = System.Drawing.Color.Transparent;
            this.lblUnitPrice.ForeColor = System.Drawing.Color.Black;
            this.lblUnitPrice.Name = "lblUnitPrice";
            // 
            // pnlCartItems
            // 
            resources.ApplyResources(this.pnlCartItems, "pnlCartItems");
            this.pnlCartContainer.SetFlowBreak(this.pnlCartItems, true);
            this.pnlCartItems.MaximumSize = new System.Drawing.Size(648, 210);
            this.pnlCartItems.MinimumSize = new System.Drawing.Size(648, 30);
            this.pnlCartItems.Name = "pnlCartItems";
            // 
            // pnlSubTotal
            // 
            this.pnlSubTotal.Controls.Add(this.lnkReturnPolicy);
            this.pnlSubTotal.Controls.Add(this.pbxDotLine);
            this.pnlSubTotal.Controls.Add(this.btnUpdateCart);
            this.pnlSubTotal.Controls.Add(this.lblOffer);
            this.pnlSubTotal.Controls.Add(this.txtOfferCode);
            this.pnlSubTotal.Controls.Add(this.lblTaxValue);
            this.pnlSubTotal.Controls.Add(this.lblSubTotalValue);
            this.pnlSubTotal.Controls.Add(this.lblOrderTotal);
            this.pnlSubTotal.Controls.Add(this.lblTax);
            this.pnlSubTotal.Controls.Add(this.lblSubTotal);
            this.pnlSubTotal.Controls.Add(this.lblOrderTotalValue);
            this.pnlSubTotal.Controls.Add(this.lblTaxAdded);
            resources.ApplyResources(this.pnlSubTotal, "pnlSubTotal");
            this.pnlSubTotal.Name = "pnlSubTotal";
            // 
            // lnkReturnPolicy
            // 
            resources.ApplyResources(this.lnkReturnPolicy, "lnkReturnPolicy");
            this.lnkReturnPolicy.Name = "lnkReturnPolicy";
            this.lnkReturnPolicy.TabStop = true;
            this.lnkReturnPolicy.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkReturnPolicy_LinkClicked);
            // 
            // pbxDotLine
            // 
            this.pbxDotLine.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.dotted_line_bg;
            resources.ApplyResources(this.pbxDotLine, "pbxDotLine");
            this.pbxDotLine.ErrorImage = null;
            this.pbxDotLine.InitialImage = null;
            this.pbxDotLine.Name = "pbxDotLine";
            this.pbxDotLine.TabStop = false;
            // 
            // btnUpdateCart
            // 
            this.btnUpdateCart.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_126;
            resources.ApplyResources(this.btnUpdateCart, "btnUpdateCart");
            this.btnUpdateCart.BorderColor = System.Drawing.Color.Black;
            this.btnUpdateCart.CurrentButton = false;
            this.btnUpdateCart.CurrentButtonImage = null;
            this.btnUpdateCart.CurrentTextColor = System.Drawing.Color.White;
            this.btnUpdateCart.DefaultImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_126;
            this.btnUpdateCart.DisabledImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_disabled_126;
            this.btnUpdateCart.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnUpdateCart.FlatAppearance.BorderSize = 0;
            this.btnUpdateCart.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnUpdateCart.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnUpdateCart.ForeColor = System.Drawing.Color.White;
            this.btnUpdateCart.HoverBorderColor = System.Drawing.Color.FromArgb(188, 8, 3);
            this.btnUpdateCart.HoverImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_hover_126;
            this.btnUpdateCart.HoverTextColor = System.Drawing.Color.White;
            this.btnUpdateCart.Name = "btnUpdateCart";
            this.btnUpdateCart.ShowBorder = false;
            this.btnUpdateCart.TileBackground = false;
            this.btnUpdateCart.UseVisualStyleBackColor = true;
            this.btnUpdateCart.Click += new System.EventHandler(this.btnUpdateCart_Click);
            // 
            // lblOffer
            // 
            resources.ApplyResources(this.lblOffer, "lblOffer");
            this.lblOffer.MaximumSize = new System.Drawing.Size(300, 0);
            this.lblOffer.MinimumSize = new System.Drawing.Size(140, 0);
            this.lblOffer.Name = "lblOffer";
            // 
            // txtOfferCode
            // 
            resources.ApplyResources(this.txtOfferCode, "txtOfferCode");
            this.txtOfferCode.Name = "txtOfferCode";
            // 
            // lblTaxValue
            // 
            resources.ApplyResources(this.lblTaxValue, "lblTaxValue");
            this.lblTaxValue.ForeColor = System.Drawing.Color.Black;
            this.lblTaxValue.Name = "lblTaxValue";
            // 
            // lblSubTotalValue
            // 
            resources.ApplyResources(this.lblSubTotalValue, "lblSubTotalValue");
            this.lblSubTotalValue.ForeColor = System.Drawing.Color.Black;
            this.lblSubTotalValue.Name = "lblSubTotalValue";
            // 
            // lblOrderTotal
            // 
            resources.ApplyResources(this.lblOrderTotal, "lblOrderTotal");
            this.lblOrderTotal.ForeColor = System.Drawing.Color.FromArgb(57, 191, 21);
            this.lblOrderTotal.MaximumSize = new System.Drawing.Size(150, 0);
            this.lblOrderTotal.MinimumSize = new System.Drawing.Size(190, 0);
            this.lblOrderTotal.Name = "lblOrderTotal";
            // 
            // lblTax
            // 
            resources.ApplyResources(this.lblTax, "lblTax");
            this.lblTax.MaximumSize = new System.Drawing.Size(100, 0);
            this.lblTax.MinimumSize = new System.Drawing.Size(100, 0);
            this.lblTax.Name = "lblTax";
            // 
            // lblSubTotal
            // 
            resources.ApplyResources(this.lblSubTotal, "lblSubTotal");
            this.lblSubTotal.MaximumSize = new System.Drawing.Size(150, 0);
            this.lblSubTotal.MinimumSize = new System.Drawing.Size(150, 0);
            this.lblSubTotal.Name = "lblSubTotal";
            // 
            // lblOrderTotalValue
            // 
            resources.ApplyResources(this.lblOrderTotalValue, "lblOrderTotalValue");
            this.lblOrderTotalValue.ForeColor = System.Drawing.Color.FromArgb(57, 191, 21);
            this.lblOrderTotalValue.Name = "lblOrderTotalValue";
            // 
            // lblTaxAdded
            // 
            resources.ApplyResources(this.lblTaxAdded, "lblTaxAdded");
            this.lblTaxAdded.Name = "lblTaxAdded";
            // 
            // pbxRight
            // 
            this.pbxRight.ErrorImage = null;
            resources.ApplyResources(this.pbxRight, "pbxRight");
            this.pbxRight.InitialImage = null;
            this.pbxRight.Name = "pbxRight";
            this.pbxRight.TabStop = false;
            // 
            // pbxBoxLeft
            // 
            this.pbxBoxLeft.ErrorImage = null;
            resources.ApplyResources(this.pbxBoxLeft, "pbxBoxLeft");
            this.pbxBoxLeft.InitialImage = null;
            this.pbxBoxLeft.Name = "pbxBoxLeft";
            this.pbxBoxLeft.TabStop = false;
            // 
            // pnlAddress
            // 
            resources.ApplyResources(this.pnlAddress, "pnlAddress");
            this.pnlAddress.Controls.Add(this.pictureBox4);
            this.pnlAddress.Controls.Add(this.pictureBox6);
            this.pnlAddress.Controls.Add(this.lblAddressTitle);
            this.pnlAddress.Controls.Add(this.lblAddressHelp);
            this.pnlAddress.Controls.Add(this.pnlAddressContainer);
            this.pnlAddress.Name = "pnlAddress";
            // 
            // pictureBox4
            // 
            this.pictureBox4.ErrorImage = null;
            resources.ApplyResources(this.pictureBox4, "pictureBox4");
            this.pictureBox4.InitialImage = null;
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox6
            // 
            this.pictureBox6.ErrorImage = null;
            resources.ApplyResources(this.pictureBox6, "pictureBox6");
            this.pictureBox6.InitialImage = null;
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.TabStop = false;
            // 
            // lblAddressTitle
            // 
            resources.ApplyResources(this.lblAddressTitle, "lblAddressTitle");
            this.lblAddressTitle.Name = "lblAddressTitle";
            // 
            // lblAddressHelp
            // 
            resources.ApplyResources(this.lblAddressHelp, "lblAddressHelp");
            this.lblAddressHelp.MaximumSize = new System.Drawing.Size(640, 0);
            this.lblAddressHelp.Name = "lblAddressHelp";
            // 
            // pnlAddressContainer
            // 
            resources.ApplyResources(this.pnlAddressContainer, "pnlAddressContainer");
            this.pnlAddressContainer.BackColor = System.Drawing.Color.White;
            this.pnlAddressContainer.Controls.Add(this.lblLastName);
            this.pnlAddressContainer.Controls.Add(this.lblRequired);
            this.pnlAddressContainer.Controls.Add(this.txtLastName);
            this.pnlAddressContainer.Controls.Add(this.lblFirstName);
            this.pnlAddressContainer.Controls.Add(this.txtFirstName);
            this.pnlAddressContainer.Controls.Add(this.pnlTypeAddress);
            this.pnlAddressContainer.Controls.Add(this.ddlAddresses);
            this.pnlAddressContainer.Controls.Add(this.lblAddresses);
            this.pnlAddressContainer.Controls.Add(this.lblEnterNewAddress);
            this.pnlAddressContainer.MaximumSize = new System.Drawing.Size(654, 367);
            this.pnlAddressContainer.MinimumSize = new System.Drawing.Size(654, 367);
            this.pnlAddressContainer.Name = "pnlAddressContainer";
            // 
            // lblLastName
            // 
            resources.ApplyResources(this.lblLastName, "lblLastName");
            this.lblLastName.ForeColor = System.Drawing.Color.FromArgb(175, 0, 0);
            this.lblLastName.MinimumSize = new System.Drawing.Size(121, 0);
            this.lblLastName.Name = "lblLastName";
            // 
            // lblRequired
            // 
            resources.ApplyResources(this.lblRequired, "lblRequired");
            this.lblRequired.ForeColor = System.Drawing.Color.FromArgb(175, 0, 0);
            this.lblRequired.MinimumSize = new System.Drawing.Size(100, 0);
            this.lblRequired.Name = "lblRequired";
            // 
            // txtLastName
            // 
            resources.ApplyResources(this.txtLastName, "txtLastName");
            this.txtLastName.Name = "txtLastName";
            // 
            // lblFirstName
            // 
            resources.ApplyResources(this.lblFirstName, "lblFirstName");
            this.lblFirstName.ForeColor = System.Drawing.Color.FromArgb(175, 0, 0);
            this.lblFirstName.MinimumSize = new System.Drawing.Size(121, 0);
            this.lblFirstName.Name = "lblFirstName";
            // 
            // txtFirstName
            // 
            resources.ApplyResources(this.txtFirstName, "txtFirstName");
            this.txtFirstName.Name = "txtFirstName";
            // 
            // pnlTypeAddress
            // 
            this.pnlTypeAddress.Controls.Add(this.txtPhone);
            this.pnlTypeAddress.Controls.Add(this.txtAddress1);
            this.pnlTypeAddress.Controls.Add(this.lblPhone);
            this.pnlTypeAddress.Controls.Add(this.ddlStates);
            this.pnlTypeAddress.Controls.Add(this.lblCountry);
            this.pnlTypeAddress.Controls.Add(this.txtState);
            this.pnlTypeAddress.Controls.Add(this.ddlCountry);
            this.pnlTypeAddress.Controls.Add(this.lblZip);
            this.pnlTypeAddress.Controls.Add(this.txtZip);
            this.pnlTypeAddress.Controls.Add(this.txtCity);
            this.pnlTypeAddress.Controls.Add(this.lblState);
            this.pnlTypeAddress.Controls.Add(this.lblCity);
            this.pnlTypeAddress.Controls.Add(this.txtAddress2);
            this.pnlTypeAddress.Controls.Add(this.lblAddress1);
            this.pnlTypeAddress.Controls.Add(this.lblAddress2);
            resources.ApplyResources(this.pnlTypeAddress, "pnlTypeAddress");
            this.pnlTypeAddress.Name = "pnlTypeAddress";
            // 
            // txtPhone
            // 
            resources.ApplyResources(this.txtPhone, "txtPhone");
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Tag = "Optional";
            this.txtPhone.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
            // 
            // txtAddress1
            // 
            resources.ApplyResources(this.txtAddress1, "txtAddress1");
            this.txtAddress1.Name = "txtAddress1";
            // 
            // lblPhone
            // 
            resources.ApplyResources(this.lblPhone, "lblPhone");
            this.lblPhone.ForeColor = System.Drawing.Color.Black;
            this.lblPhone.MinimumSize = new System.Drawing.Size(100, 0);
            this.lblPhone.Name = "lblPhone";
            // 
            // ddlStates
            // 
            this.ddlStates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlStates.FormattingEnabled = true;
            resources.ApplyResources(this.ddlStates, "ddlStates");
            this.ddlStates.Name = "ddlStates";
            // 
            // lblCountry
            // 
            resources.ApplyResources(this.lblCountry, "lblCountry");
            this.lblCountry.ForeColor = System.Drawing.Color.FromArgb(175, 0, 0);
            this.lblCountry.MinimumSize = new System.Drawing.Size(100, 0);
            this.lblCountry.Name = "lblCountry";
            // 
            // txtState
            // 
            resources.ApplyResources(this.txtState, "txtState");
            this.txtState.Name = "txtState";
            // 
            // ddlCountry
            // 
            this.ddlCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlCountry.FormattingEnabled = true;
            resources.ApplyResources(this.ddlCountry, "ddlCountry");
            this.ddlCountry.Name = "ddlCountry";
            this.ddlCountry.SelectedIndexChanged += new System.EventHandler(this.ddlCountry_SelectedIndexChanged);
            // 
            // lblZip
            // 
            resources.ApplyResources(this.lblZip, "lblZip");
            this.lblZip.ForeColor = System.Drawing.Color.FromArgb(175, 0, 0);
            this.lblZip.MinimumSize = new System.Drawing.Size(100, 0);
            this.lblZip.Name = "lblZip";
            // 
            // txtZip
            // 
            resources.ApplyResources(this.txtZip, "txtZip");
            this.txtZip.Name = "txtZip";
            // 
            // txtCity
            // 
            resources.ApplyResources(this.txtCity, "txtCity");
            this.txtCity.Name = "txtCity";
            // 
            // lblState
            // 
            resources.ApplyResources(this.lblState, "lblState");
            this.lblState.ForeColor = System.Drawing.Color.FromArgb(175, 0, 0);
            this.lblState.MinimumSize = new System.Drawing.Size(100, 0);
            this.lblState.Name = "lblState";
            // 
            // lblCity
            // 
            resources.ApplyResources(this.lblCity, "lblCity");
            this.lblCity.ForeColor = System.Drawing.Color.FromArgb(175, 0, 0);
            this.lblCity.MinimumSize = new System.Drawing.Size(100, 0);
            this.lblCity.Name = "lblCity";
            // 
            // txtAddress2
            // 
            resources.ApplyResources(this.txtAddress2, "txtAddress2");
            this.txtAddress2.Name = "txtAddress2";
            this.txtAddress2.Tag = "Optional";
            // 
            // lblAddress1
            // 
            resources.ApplyResources(this.lblAddress1, "lblAddress1");
            this.lblAddress1.ForeColor = System.Drawing.Color.FromArgb(175, 0, 0);
            this.lblAddress1.MinimumSize = new System.Drawing.Size(100, 0);
            this.lblAddress1.Name = "lblAddress1";
            // 
            // lblAddress2
            // 
            resources.ApplyResources(this.lblAddress2, "lblAddress2");
            this.lblAddress2.ForeColor = System.Drawing.Color.Black;
            this.lblAddress2.MinimumSize = new System.Drawing.Size(100, 0);
            this.lblAddress2.Name = "lblAddress2";
            // 
            // ddlAddresses
            // 
            this.ddlAddresses.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlAddresses.FormattingEnabled = true;
            this.ddlAddresses.Items.AddRange(new object[] {
            resources.GetString("ddlAddresses.Items")});
            resources.ApplyResources(this.ddlAddresses, "ddlAddresses");
            this.ddlAddresses.Name = "ddlAddresses";
            this.ddlAddresses.SelectedIndexChanged += new System.EventHandler(this.ddlAddresses_SelectedIndexChanged);
            // 
            // lblAddresses
            // 
            resources.ApplyResources(this.lblAddresses, "lblAddresses");
            this.lblAddresses.Name = "lblAddresses";
            // 
            // lblEnterNewAddress
            // 
            resources.ApplyResources(this.lblEnterNewAddress, "lblEnterNewAddress");
            this.lblEnterNewAddress.Name = "lblEnterNewAddress";
            // 
            // pnlConfirm
            // 
            resources.ApplyResources(this.pnlConfirm, "pnlConfirm");
            this.pnlConfirm.Controls.Add(this.lblCreditHelp);
            this.pnlConfirm.Controls.Add(this.lblCreditTitle);
            this.pnlConfirm.Controls.Add(this.pnlCreditConfirm);
            this.pnlConfirm.Name = "pnlConfirm";
            // 
            // lblCreditHelp
            // 
            resources.ApplyResources(this.lblCreditHelp, "lblCreditHelp");
            this.lblCreditHelp.MaximumSize = new System.Drawing.Size(640, 0);
            this.lblCreditHelp.Name = "lblCreditHelp";
            // 
            // lblCreditTitle
            // 
            resources.ApplyResources(this.lblCreditTitle, "lblCreditTitle");
            this.lblCreditTitle.Name = "lblCreditTitle";
            // 
            // pnlCreditConfirm
            // 
            resources.ApplyResources(this.pnlCreditConfirm, "pnlCreditConfirm");
            this.pnlCreditConfirm.BackColor = System.Drawing.Color.White;
            this.pnlCreditConfirm.Controls.Add(this.pnlConfirmCart);
            this.pnlCreditConfirm.Controls.Add(this.pbxConfirmSep1);
            this.pnlCreditConfirm.Controls.Add(this.lblAddress);
            this.pnlCreditConfirm.Controls.Add(this.pnlConfirmAddress);
            this.pnlCreditConfirm.Controls.Add(this.pbxConfirmSep2);
            this.pnlCreditConfirm.Controls.Add(this.lblPaymentInfo);
            this.pnlCreditConfirm.Controls.Add(this.pnlConfirmCreditInfo);
            this.pnlCreditConfirm.MaximumSize = new System.Drawing.Size(680, 0);
            this.pnlCreditConfirm.MinimumSize = new System.Drawing.Size(680, 407);
            this.pnlCreditConfirm.Name = "pnlCreditConfirm";
            // 
            // pnlConfirmCart
            // 
            resources.ApplyResources(this.pnlConfirmCart, "pnlConfirmCart");
            this.pnlConfirmCart.BackColor = System.Drawing.Color.White;
            this.pnlConfirmCart.Controls.Add(this.pnlConfirmTop);
            this.pnlConfirmCart.Controls.Add(this.pnlConfirmCartItems);
            this.pnlConfirmCart.Controls.Add(this.pnlConfirmSubTotal);
            this.pnlCreditConfirm.SetFlowBreak(this.pnlConfirmCart, true);
            this.pnlConfirmCart.MinimumSize = new System.Drawing.Size(652, 0);
            this.pnlConfirmCart.Name = "pnlConfirmCart";
            // 
            // pnlConfirmTop
            // 
            this.pnlConfirmTop.BackColor = System.Drawing.Color.FromArgb(229, 229, 229);
            this.pnlConfirmTop.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.bknd_title_bar;
            this.pnlConfirmTop.Controls.Add(this.pictureBox2);
            this.pnlConfirmTop.Controls.Add(this.pictureBox5);
            this.pnlConfirmTop.Controls.Add(this.lblConfirmProductName);
            this.pnlConfirmTop.Controls.Add(this.lblConfirmItemTotal);
            this.pnlConfirmTop.Controls.Add(this.lblConfirmUnitPrice);
            resources.ApplyResources(this.pnlConfirmTop, "pnlConfirmTop");
            this.pnlConfirmTop.ForeColor = System.Drawing.Color.Black;
            this.pnlConfirmTop.Name = "pnlConfirmTop";
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.ErrorImage = null;
            this.pictureBox2.Image = global::ELTADOR.CoPilot.Central.Properties.Resources.title_bar_divider;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.InitialImage = null;
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox5
            // 
            this.pictureBox5.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox5.ErrorImage = null;
            this.pictureBox5.Image = global::ELTADOR.CoPilot.Central.Properties.Resources.title_bar_divider;
            resources.ApplyResources(this.pictureBox5, "pictureBox5");
            this.pictureBox5.InitialImage = null;
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.TabStop = false;
            // 
            // lblConfirmProductName
            // 
            resources.ApplyResources(this.lblConfirmProductName, "lblConfirmProductName");
            this.lblConfirmProductName.BackColor = System.Drawing.Color.Transparent;
            this.lblConfirmProductName.ForeColor = System.Drawing.Color.Black;
            this.lblConfirmProductName.Name = "lblConfirmProductName";
            // 
            // lblConfirmItemTotal
            // 
            resources.ApplyResources(this.lblConfirmItemTotal, "lblConfirmItemTotal");
            this.lblConfirmItemTotal.BackColor = System.Drawing.Color.Transparent;
            this.lblConfirmItemTotal.ForeColor = System.Drawing.Color.Black;
            this.lblConfirmItemTotal.Name = "lblConfirmItemTotal";
            // 
            // lblConfirmUnitPrice
            // 
            resources.ApplyResources(this.lblConfirmUnitPrice, "lblConfirmUnitPrice");
            this.lblConfirmUnitPrice.BackColor = System.Drawing.Color.Transparent;
            this.lblConfirmUnitPrice.ForeColor = System.Drawing.Color.Black;
            this.lblConfirmUnitPrice.Name = "lblConfirmUnitPrice";
            // 
            // pnlConfirmCartItems
            // 
            resources.ApplyResources(this.pnlConfirmCartItems, "pnlConfirmCartItems");
            this.pnlConfirmCartItems.MinimumSize = new System.Drawing.Size(650, 22);
            this.pnlConfirmCartItems.Name = "pnlConfirmCartItems";
            // 
            // pnlConfirmSubTotal
            // 
            this.pnlConfirmSubTotal.Controls.Add(this.lblConfirmTaxValue);
            this.pnlConfirmSubTotal.Controls.Add(this.lblConfirmSubTotalValue);
            this.pnlConfirmSubTotal.Controls.Add(this.lblConfirmTotal);
            this.pnlConfirmSubTotal.Controls.Add(this.lblConfirmTax);
            this.pnlConfirmSubTotal.Controls.Add(this.lblConfirmSubTotal);
            this.pnlConfirmSubTotal.Controls.Add(this.lblConfirmTotalValue);
            resources.ApplyResources(this.pnlConfirmSubTotal, "pnlConfirmSubTotal");
            this.pnlConfirmSubTotal.Name = "pnlConfirmSubTotal";
            // 
            // lblConfirmTaxValue
            // 
            resources.ApplyResources(this.lblConfirmTaxValue, "lblConfirmTaxValue");
            this.lblConfirmTaxValue.Name = "lblConfirmTaxValue";
            // 
            // lblConfirmSubTotalValue
            // 
            resources.ApplyResources(this.lblConfirmSubTotalValue, "lblConfirmSubTotalValue");
            this.lblConfirmSubTotalValue.Name = "lblConfirmSubTotalValue";
            // 
            // lblConfirmTotal
            // 
            resources.ApplyResources(this.lblConfirmTotal, "lblConfirmTotal");
            this.lblConfirmTotal.ForeColor = System.Drawing.Color.FromArgb(57, 191, 21);
            this.lblConfirmTotal.MaximumSize = new System.Drawing.Size(150, 0);
            this.lblConfirmTotal.MinimumSize = new System.Drawing.Size(190, 0);
            this.lblConfirmTotal.Name = "lblConfirmTotal";
            // 
            // lblConfirmTax
            // 
            resources.ApplyResources(this.lblConfirmTax, "lblConfirmTax");
            this.lblConfirmTax.MaximumSize = new System.Drawing.Size(100, 0);
            this.lblConfirmTax.MinimumSize = new System.Drawing.Size(100, 0);
            this.lblConfirmTax.Name = "lblConfirmTax";
            // 
            // lblConfirmSubTotal
            // 
            resources.ApplyResources(this.lblConfirmSubTotal, "lblConfirmSubTotal");
            this.lblConfirmSubTotal.MaximumSize = new System.Drawing.Size(150, 0);
            this.lblConfirmSubTotal.MinimumSize = new System.Drawing.Size(150, 0);
            this.lblConfirmSubTotal.Name = "lblConfirmSubTotal";
            // 
            // lblConfirmTotalValue
            // 
            resources.ApplyResources(this.lblConfirmTotalValue, "lblConfirmTotalValue");
            this.lblConfirmTotalValue.ForeColor = System.Drawing.Color.FromArgb(57, 191, 21);
            this.lblConfirmTotalValue.Name = "lblConfirmTotalValue";
            // 
            // pbxConfirmSep1
            // 
            this.pbxConfirmSep1.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.dotted_line_bg;
            this.pbxConfirmSep1.ErrorImage = null;
            this.pnlCreditConfirm.SetFlowBreak(this.pbxConfirmSep1, true);
            resources.ApplyResources(this.pbxConfirmSep1, "pbxConfirmSep1");
            this.pbxConfirmSep1.InitialImage = null;
            this.pbxConfirmSep1.Name = "pbxConfirmSep1";
            this.pbxConfirmSep1.TabStop = false;
            // 
            // lblAddress
            // 
            resources.ApplyResources(this.lblAddress, "lblAddress");
            this.lblAddress.Name = "lblAddress";
            // 
            // pnlConfirmAddress
            // 
            this.pnlConfirmAddress.BackColor = System.Drawing.Color.White;
            this.pnlConfirmAddress.Controls.Add(this.lblSelectedAddressInfo);
            this.pnlCreditConfirm.SetFlowBreak(this.pnlConfirmAddress, true);
            resources.ApplyResources(this.pnlConfirmAddress, "pnlConfirmAddress");
            this.pnlConfirmAddress.Name = "pnlConfirmAddress";
            // 
            // lblSelectedAddressInfo
            // 
            resources.ApplyResources(this.lblSelectedAddressInfo, "lblSelectedAddressInfo");
            this.lblSelectedAddressInfo.MaximumSize = new System.Drawing.Size(650, 60);
            this.lblSelectedAddressInfo.Name = "lblSelectedAddressInfo";
            // 
            // pbxConfirmSep2
            // 
            this.pbxConfirmSep2.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.dotted_line_bg;
            this.pbxConfirmSep2.ErrorImage = null;
            this.pnlCreditConfirm.SetFlowBreak(this.pbxConfirmSep2, true);
            resources.ApplyResources(this.pbxConfirmSep2, "pbxConfirmSep2");
            this.pbxConfirmSep2.InitialImage = null;
            this.pbxConfirmSep2.Name = "pbxConfirmSep2";
            this.pbxConfirmSep2.TabStop = false;
            // 
            // lblPaymentInfo
            // 
            resources.ApplyResources(this.lblPaymentInfo, "lblPaymentInfo");
            this.pnlCreditConfirm.SetFlowBreak(this.lblPaymentInfo, true);
            this.lblPaymentInfo.Name = "lblPaymentInfo";
            // 
            // pnlConfirmCreditInfo
            // 
            this.pnlConfirmCreditInfo.BackColor = System.Drawing.Color.White;
            this.pnlConfirmCreditInfo.Controls.Add(this.txtNameOnCard);
            this.pnlConfirmCreditInfo.Controls.Add(this.ddlExpMonth);
            this.pnlConfirmCreditInfo.Controls.Add(this.lblCardType);
            this.pnlConfirmCreditInfo.Controls.Add(this.lblCardNo);
            this.pnlConfirmCreditInfo.Controls.Add(this.txtIssueValue);
            this.pnlConfirmCreditInfo.Controls.Add(this.ddlExpYear);
            this.pnlConfirmCreditInfo.Controls.Add(this.lblIssueValue);
            this.pnlConfirmCreditInfo.Controls.Add(this.ddlCreditCards);
            this.pnlConfirmCreditInfo.Controls.Add(this.lblStart);
            this.pnlConfirmCreditInfo.Controls.Add(this.lblCardName);
            this.pnlConfirmCreditInfo.Controls.Add(this.ddlStartYear);
            this.pnlConfirmCreditInfo.Controls.Add(this.txtCardNo);
            this.pnlConfirmCreditInfo.Controls.Add(this.ddlStartMonth);
            this.pnlConfirmCreditInfo.Controls.Add(this.lblExpires);
            this.pnlConfirmCreditInfo.Controls.Add(this.txtSecurityCode);
            this.pnlConfirmCreditInfo.Controls.Add(this.lblCVV);
            resources.ApplyResources(this.pnlConfirmCreditInfo, "pnlConfirmCreditInfo");
            this.pnlConfirmCreditInfo.Name = "pnlConfirmCreditInfo";
            // 
            // txtNameOnCard
            // 
            resources.ApplyResources(this.txtNameOnCard, "txtNameOnCard");
            this.txtNameOnCard.Name = "txtNameOnCard";
            // 
            // ddlExpMonth
            // 
            this.ddlExpMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlExpMonth.FormattingEnabled = true;
            this.ddlExpMonth.Items.AddRange(new object[] {
            resources.GetString("ddlExpMonth.Items"),
            resources.GetString("ddlExpMonth.Items1"),
            resources.GetString("ddlExpMonth.Items2"),
            resources.GetString("ddlExpMonth.Items3"),
            resources.GetString("ddlExpMonth.Items4"),
            resources.GetString("ddlExpMonth.Items5"),
            resources.GetString("ddlExpMonth.Items6"),
            resources.GetString("ddlExpMonth.Items7"),
            resources.GetString("ddlExpMonth.Items8"),
            resources.GetString("ddlExpMonth.Items9"),
            resources.GetString("ddlExpMonth.Items10"),
            resources.GetString("ddlExpMonth.Items11")});
            resources.ApplyResources(this.ddlExpMonth, "ddlExpMonth");
            this.ddlExpMonth.Name = "ddlExpMonth";
            // 
            // lblCardType
            // 
            resources.ApplyResources(this.lblCardType, "lblCardType");
            this.lblCardType.MinimumSize = new System.Drawing.Size(150, 0);
            this.lblCardType.Name = "lblCardType";
            // 
            // lblCardNo
            // 
            resources.ApplyResources(this.lblCardNo, "lblCardNo");
            this.lblCardNo.MinimumSize = new System.Drawing.Size(150, 0);
            this.lblCardNo.Name = "lblCardNo";
            // 
            // txtIssueValue
            // 
            resources.ApplyResources(this.txtIssueValue, "txtIssueValue");
            this.txtIssueValue.Name = "txtIssueValue";
            // 
            // ddlExpYear
            // 
            this.ddlExpYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlExpYear.FormattingEnabled = true;
            this.ddlExpYear.Items.AddRange(new object[] {
            resources.GetString("ddlExpYear.Items"),
            resources.GetString("ddlExpYear.Items1"),
            resources.GetString("ddlExpYear.Items2"),
            resources.GetString("ddlExpYear.Items3"),
            resources.GetString("ddlExpYear.Items4"),
            resources.GetString("ddlExpYear.Items5"),
            resources.GetString("ddlExpYear.Items6"),
            resources.GetString("ddlExpYear.Items7"),
            resources.GetString("ddlExpYear.Items8"),
            resources.GetString("ddlExpYear.Items9"),
            resources.GetString("ddlExpYear.Items10"),
            resources.GetString("ddlExpYear.Items11")});
            resources.ApplyResources(this.ddlExpYear, "ddlExpYear");
            this.ddlExpYear.Name = "ddlExpYear";
            // 
            // lblIssueValue
            // 
            resources.ApplyResources(this.lblIssueValue, "lblIssueValue");
            this.lblIssueValue.MinimumSize = new System.Drawing.Size(125, 0);
            this.lblIssueValue.Name = "lblIssueValue";
            // 
            // ddlCreditCards
            // 
            this.ddlCreditCards.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlCreditCards.FormattingEnabled = true;
            resources.ApplyResources(this.ddlCreditCards, "ddlCreditCards");
            this.ddlCreditCards.Name = "ddlCreditCards";
            this.ddlCreditCards.SelectedIndexChanged += new System.EventHandler(this.ddlCreditCards_SelectedIndexChanged);
            // 
            // lblStart
            // 
            resources.ApplyResources(this.lblStart, "lblStart");
            this.lblStart.MinimumSize = new System.Drawing.Size(125, 0);
            this.lblStart.Name = "lblStart";
            // 
            // lblCardName
            // 
            resources.ApplyResources(this.lblCardName, "lblCardName");
            this.lblCardName.MinimumSize = new System.Drawing.Size(150, 0);
            this.lblCardName.Name = "lblCardName";
            // 
            // ddlStartYear
            // 
            this.ddlStartYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.ddlStartYear, "ddlStartYear");
            this.ddlStartYear.FormattingEnabled = true;
            this.ddlStartYear.Items.AddRange(new object[] {
            resources.GetString("ddlStartYear.Items"),
            resources.GetString("ddlStartYear.Items1"),
            resources.GetString("ddlStartYear.Items2"),
            resources.GetString("ddlStartYear.Items3"),
            resources.GetString("ddlStartYear.Items4"),
            resources.GetString("ddlStartYear.Items5"),
            resources.GetString("ddlStartYear.Items6"),
            resources.GetString("ddlStartYear.Items7"),
            resources.GetString("ddlStartYear.Items8"),
            resources.GetString("ddlStartYear.Items9"),
            resources.GetString("ddlStartYear.Items10"),
            resources.GetString("ddlStartYear.Items11"),
            resources.GetString("ddlStartYear.Items12"),
            resources.GetString("ddlStartYear.Items13")});
            this.ddlStartYear.Name = "ddlStartYear";
            // 
            // txtCardNo
            // 
            resources.ApplyResources(this.txtCardNo, "txtCardNo");
            this.txtCardNo.Name = "txtCardNo";
            // 
            // ddlStartMonth
            // 
            this.ddlStartMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.ddlStartMonth, "ddlStartMonth");
            this.ddlStartMonth.FormattingEnabled = true;
            this.ddlStartMonth.Items.AddRange(new object[] {
            resources.GetString("ddlStartMonth.Items"),
            resources.GetString("ddlStartMonth.Items1"),
            resources.GetString("ddlStartMonth.Items2"),
            resources.GetString("ddlStartMonth.Items3"),
            resources.GetString("ddlStartMonth.Items4"),
            resources.GetString("ddlStartMonth.Items5"),
            resources.GetString("ddlStartMonth.Items6"),
            resources.GetString("ddlStartMonth.Items7"),
            resources.GetString("ddlStartMonth.Items8"),
            resources.GetString("ddlStartMonth.Items9"),
            resources.GetString("ddlStartMonth.Items10"),
            resources.GetString("ddlStartMonth.Items11")});
            this.ddlStartMonth.Name = "ddlStartMonth";
            // 
            // lblExpires
            // 
            resources.ApplyResources(this.lblExpires, "lblExpires");
            this.lblExpires.MinimumSize = new System.Drawing.Size(125, 0);
            this.lblExpires.Name = "lblExpires";
            // 
            // txtSecurityCode
            // 
            resources.ApplyResources(this.txtSecurityCode, "txtSecurityCode");
            this.txtSecurityCode.Name = "txtSecurityCode";
            // 
            // lblCVV
            // 
            resources.ApplyResources(this.lblCVV, "lblCVV");
            this.lblCVV.MinimumSize = new System.Drawing.Size(125, 0);
            this.lblCVV.Name = "lblCVV";
            // 
            // erpRequiredFields
            // 
            this.erpRequiredFields.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.erpRequiredFields.ContainerControl = this;
            // 
            // btnSubmit
            // 
            resources.ApplyResources(this.btnSubmit, "btnSubmit");
            this.btnSubmit.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_126;
            this.btnSubmit.BorderColor = System.Drawing.Color.Black;
            this.btnSubmit.CurrentButton = false;
            this.btnSubmit.CurrentButtonImage = null;
            this.btnSubmit.CurrentTextColor = System.Drawing.Color.White;
            this.btnSubmit.DefaultImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_126;
            this.btnSubmit.DisabledImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_disabled_126;
            this.btnSubmit.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnSubmit.FlatAppearance.BorderSize = 0;
            this.btnSubmit.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSubmit.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSubmit.ForeColor = System.Drawing.Color.White;
            this.btnSubmit.HoverBorderColor = System.Drawing.Color.FromArgb(188, 8, 3);
            this.btnSubmit.HoverImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_hover_126;
            this.btnSubmit.HoverTextColor = System.Drawing.Color.White;
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.ShowBorder = false;
            this.btnSubmit.TileBackground = false;
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // btnBack
            // 
            resources.ApplyResources(this.btnBack, "btnBack");
            this.btnBack.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_126;
            this.btnBack.BorderColor = System.Drawing.Color.Black;
            this.btnBack.CurrentButton = false;
            this.btnBack.CurrentButtonImage = null;
            this.btnBack.CurrentTextColor = System.Drawing.Color.White;
            this.btnBack.DefaultImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_126;
            this.btnBack.DisabledImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_disabled_126;
            this.btnBack.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnBack.FlatAppearance.BorderSize = 0;
            this.btnBack.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnBack.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnBack.ForeColor = System.Drawing.Color.White;
            this.btnBack.HoverBorderColor = System.Drawing.Color.FromArgb(188, 8, 3);
            this.btnBack.HoverImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_hover_126;
            this.btnBack.HoverTextColor = System.Drawing.Color.White;
            this.btnBack.Name = "btnBack";
            this.btnBack.ShowBorder = false;
            this.btnBack.TileBackground = false;
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnNext
            // 
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_126;
            this.btnNext.BorderColor = System.Drawing.Color.Black;
            this.btnNext.CurrentButton = false;
            this.btnNext.CurrentButtonImage = null;
            this.btnNext.CurrentTextColor = System.Drawing.Color.White;
            this.btnNext.DefaultImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_126;
            this.btnNext.DisabledImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_disabled_126;
            this.btnNext.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnNext.FlatAppearance.BorderSize = 0;
            this.btnNext.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnNext.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnNext.ForeColor = System.Drawing.Color.White;
            this.btnNext.HoverBorderColor = System.Drawing.Color.FromArgb(188, 8, 3);
            this.btnNext.HoverImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_hover_126;
            this.btnNext.HoverTextColor = System.Drawing.Color.White;
            this.btnNext.Name = "btnNext";
            this.btnNext.ShowBorder = false;
            this.btnNext.TileBackground = false;
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_126;
            this.btnCancel.BorderColor = System.Drawing.Color.Black;
            this.btnCancel.CurrentButton = false;
            this.btnCancel.CurrentButtonImage = null;
            this.btnCancel.CurrentTextColor = System.Drawing.Color.White;
            this.btnCancel.DefaultImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_126;
            this.btnCancel.DisabledImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_disabled_126;
            this.btnCancel.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.HoverBorderColor = System.Drawing.Color.FromArgb(188, 8, 3);
            this.btnCancel.HoverImage = global::ELTADOR.CoPilot.Central.Properties.Resources.standard_btn_hover_126;
            this.btnCancel.HoverTextColor = System.Drawing.Color.White;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.ShowBorder = false;
            this.btnCancel.TileBackground = false;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // CartControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pnlConfirm);
            this.Controls.Add(this.pnlAddress);
            this.Controls.Add(this.pnlCart);
            this.ForeColor = System.Drawing.Color.Black;
            this.MinimumSize = new System.Drawing.Size(780, 525);
            this.Name = "CartControl";
            this.Load += new System.EventHandler(this.CartControl_Load);
            this.pnlCart.ResumeLayout(false);
            this.pnlCart.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            this.pnlCartContainer.ResumeLayout(false);
            this.pnlCartContainer.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxDeleteSep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlSubTotal.ResumeLayout(false);
            this.pnlSubTotal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxDotLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxBoxLeft)).EndInit();
            this.pnlAddress.ResumeLayout(false);
            this.pnlAddress.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            this.pnlAddressContainer.ResumeLayout(false);
            this.pnlAddressContainer.PerformLayout();
            this.pnlTypeAddress.ResumeLayout(false);
            this.pnlTypeAddress.PerformLayout();
            this.pnlConfirm.ResumeLayout(false);
            this.pnlConfirm.PerformLayout();
            this.pnlCreditConfirm.ResumeLayout(false);
            this.pnlCreditConfirm.PerformLayout();
            this.pnlConfirmCart.ResumeLayout(false);
            this.pnlConfirmCart.PerformLayout();
            this.pnlConfirmTop.ResumeLayout(false);
            this.pnlConfirmTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.pnlConfirmSubTotal.ResumeLayout(false);
            this.pnlConfirmSubTotal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxConfirmSep1)).EndInit();
            this.pnlConfirmAddress.ResumeLayout(false);
            this.pnlConfirmAddress.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxConfirmSep2)).EndInit();
            this.pnlConfirmCreditInfo.ResumeLayout(false);
            this.pnlConfirmCreditInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.erpRequiredFields)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private global::ELTADOR.Controls.HoverButton btnCancel;
        private global::ELTADOR.Controls.HoverButton btnNext;
        private System.Windows.Forms.Panel pnlCart;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblHelpText;
        private System.Windows.Forms.Panel pnlAddress;
        private System.Windows.Forms.Label lblAddressTitle;
        private System.Windows.Forms.Label lblAddressHelp;
        private System.Windows.Forms.Label lblAddresses;
        private System.Windows.Forms.ComboBox ddlAddresses;
        private System.Windows.Forms.Label lblEnterNewAddress;
        private System.Windows.Forms.Label lblZip;
        private System.Windows.Forms.Label lblState;
        private System.Windows.Forms.Label lblCity;
        private System.Windows.Forms.Label lblAddress2;
        private System.Windows.Forms.Label lblAddress1;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.TextBox txtZip;
        private System.Windows.Forms.TextBox txtAddress2;
        private System.Windows.Forms.TextBox txtAddress1;
        private global::ELTADOR.Controls.HoverButton btnBack;
        private System.Windows.Forms.Panel pnlConfirm;
        private System.Windows.Forms.Label lblCreditTitle;
        private System.Windows.Forms.Panel pnlAddressContainer;
        private System.Windows.Forms.Label lblPhone;
        private System.Windows.Forms.Label lblCountry;
        private System.Windows.Forms.FlowLayoutPanel pnlCartContainer;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pbxDeleteSep;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblProductName;
        private System.Windows.Forms.Label lblItemTotal;
        private System.Windows.Forms.Label lblDelete;
        private System.Windows.Forms.Label lblUnitPrice;
        private System.Windows.Forms.FlowLayoutPanel pnlCartItems;
        private System.Windows.Forms.Panel pnlSubTotal;
        private global::ELTADOR.Controls.HoverButton btnUpdateCart;
        private System.Windows.Forms.Label lblOffer;
        private System.Windows.Forms.TextBox txtOfferCode;
        private System.Windows.Forms.Label lblTaxValue;
        private System.Windows.Forms.Label lblSubTotalValue;
        private System.Windows.Forms.Label lblOrderTotal;
        private System.Windows.Forms.Label lblTax;
        private System.Windows.Forms.Label lblSubTotal;
        private System.Windows.Forms.Label lblOrderTotalValue;
        private System.Windows.Forms.Label lblTaxAdded;
        private System.Windows.Forms.ErrorProvider erpRequiredFields;
        private System.Windows.Forms.Label lblCreditHelp;
        private System.Windows.Forms.FlowLayoutPanel pnlCreditConfirm;
        private System.Windows.Forms.FlowLayoutPanel pnlConfirmCart;
        private System.Windows.Forms.Panel pnlConfirmTop;
        private System.Windows.Forms.Label lblConfirmProductName;
        private System.Windows.Forms.Label lblConfirmItemTotal;
        private System.Windows.Forms.Label lblConfirmUnitPrice;
        private System.Windows.Forms.FlowLayoutPanel pnlConfirmCartItems;
        private System.Windows.Forms.Panel pnlConfirmSubTotal;
        private System.Windows.Forms.Label lblConfirmTaxValue;
        private System.Windows.Forms.Label lblConfirmSubTotalValue;
        private System.Windows.Forms.Label lblConfirmTotal;
        private System.Windows.Forms.Label lblConfirmTax;
        private System.Windows.Forms.Label lblConfirmSubTotal;
        private System.Windows.Forms.Label lblConfirmTotalValue;
        private System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.Label lblSelectedAddressInfo;
        private System.Windows.Forms.Label lblPaymentInfo;
        private System.Windows.Forms.Panel pnlConfirmCreditInfo;
        private System.Windows.Forms.TextBox txtNameOnCard;
        private System.Windows.Forms.ComboBox ddlExpMonth;
        private System.Windows.Forms.Label lblCardType;
        private System.Windows.Forms.Label lblCardNo;
        private System.Windows.Forms.TextBox txtIssueValue;
        private System.Windows.Forms.ComboBox ddlExpYear;
        private System.Windows.Forms.Label lblIssueValue;
        private System.Windows.Forms.ComboBox ddlCreditCards;
        private System.Windows.Forms.Label lblStart;
        private System.Windows.Forms.Label lblCardName;
        private System.Windows.Forms.ComboBox ddlStartYear;
        private System.Windows.Forms.TextBox txtCardNo;
        private System.Windows.Forms.ComboBox ddlStartMonth;
        private System.Windows.Forms.Label lblExpires;
        private System.Windows.Forms.TextBox txtSecurityCode;
        private System.Windows.Forms.Label lblCVV;
        private global::ELTADOR.Controls.HoverButton btnSubmit;
        private System.Windows.Forms.ComboBox ddlCountry;
        private System.Windows.Forms.ComboBox ddlStates;
        private System.Windows.Forms.TextBox txtState;
        private System.Windows.Forms.Panel pnlTypeAddress;
        private System.Windows.Forms.MaskedTextBox txtPhone;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.Label lblRequired;
        private System.Windows.Forms.PictureBox pbxBoxLeft;
        private System.Windows.Forms.PictureBox pbxRight;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.Label lblLastName;
        private System.Windows.Forms.TextBox txtLastName;
        private System.Windows.Forms.Label lblFirstName;
        private System.Windows.Forms.TextBox txtFirstName;
        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.PictureBox pictureBox8;
        private System.Windows.Forms.PictureBox pbxDotLine;
        private System.Windows.Forms.PictureBox pbxConfirmSep1;
        private System.Windows.Forms.PictureBox pbxConfirmSep2;
        private System.Windows.Forms.Panel pnlConfirmAddress;
        private System.Windows.Forms.LinkLabel lnkReturnPolicy;
    }
}
