/*
 * Lays out a login form on a background panel and turns the clicks, Enter key and checkbox toggles
 * of its child controls into its own events for a host form to handle. InitializeComponent builds
 * the child controls and places them from the control's resources, and the constructor then sets
 * up the balloon tooltip that the help picture box shows on click or hover. UserName, Password and
 * StayLoggedIn read or write the text boxes and checkbox directly, while ButtonImage, HoverImage
 * and ButtonTextColor push one value to all three HoverButtons. Each private handler calls a
 * protected virtual On method, which raises the matching event only when a handler is attached.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ELTADOR.Controls
{
	public class LoginControl : UserControl
	{
		#region constants
		/// <summary>
		/// http://msdn.microsoft.com/en-us/library/system.windows.forms.tooltip.showalways.aspx
		/// The sample on this page said there was something wrong with the tooltip not showing. this ensures that the TT stays visible
		/// </summary>
		private const int TOOLTIP_DISPLAY_TIME = 2000;
		#endregion
		#region member vars
		private IContainer components;
		private Panel pnlLoginSub;
		private Label lblExample;
		private LinkLabel lblPrivacy;
		private HoverButton btnResetPassword;
		private HoverButton btnCreateNew;
		private Label lblWhyRegister;
		private Label lblRegisterText;
		private CheckBox chkKeepLoggedIn;
		private HoverButton btnLogin;
		private TextBox txtPassword;
		private Label lblPassword;
		private TextBox txtUserName;
		private Label lblUsername;
		private Label lblLogin;
		private PictureBox pbxHelp;
		private PictureBox pbxLiveId;
		private Label lblCreateInstruct;
		/// <summary>
		/// Help balloon shared by the picture box handlers; being readonly, it is assigned once in
		/// the constructor.
		/// </summary>
		private readonly ToolTip _helpToolTip;
		/// <summary>
		/// Backing fields for the button appearance properties; they keep their defaults until a
		/// setter copies a value to the buttons.
		/// </summary>
		protected Image _buttonImage;
		protected Image _hoverImage;
		protected Color _buttonTextColor;
		#endregion
		#region constructors
		public LoginControl()
		{
			// Must run first, because the child controls used by every property and handler are
			// created here.
			InitializeComponent();

			_helpToolTip = new ToolTip();
			_helpToolTip.IsBalloon = true;
			_helpToolTip.UseAnimation = false;
			_helpToolTip.UseFading = false;
			_helpToolTip.ToolTipTitle = string.Empty;
		}
		#endregion
		#region clean up

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion
		#region component initialization

		/// <summary>
		/// Creates the children and suspends layout while ApplyResources sets each one's position,
		/// size and text, then wires the event handlers and resumes layout.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(LoginControl));
			this.pnlLoginSub = new Panel();
			this.lblCreateInstruct = new Label();
			this.pbxLiveId = new PictureBox();
			this.pbxHelp = new PictureBox();
			this.lblExample = new Label();
			this.lblPrivacy = new LinkLabel();
			this.btnResetPassword = new HoverButton();
			this.btnCreateNew = new HoverButton();
			this.lblWhyRegister = new Label();
			this.lblRegisterText = new Label();
			this.chkKeepLoggedIn = new CheckBox();
			this.btnLogin = new HoverButton();
			this.txtPassword = new TextBox();
			this.lblPassword = new Label();
			this.txtUserName = new TextBox();
			this.lblUsername = new Label();
			this.lblLogin = new Label();
			this.pnlLoginSub.SuspendLayout();
			((ISupportInitialize)this.pbxLiveId).BeginInit();
			((ISupportInitialize)this.pbxHelp).BeginInit();
			this.SuspendLayout();
			//
			// pnlLoginSub
			//
			this.pnlLoginSub.BackColor = Color.Transparent;
			this.pnlLoginSub.BackgroundImage = Properties.Resources.MainContainer_BG;
			this.pnlLoginSub.Controls.Add(this.lblCreateInstruct);
			this.pnlLoginSub.Controls.Add(this.pbxLiveId);
			this.pnlLoginSub.Controls.Add(this.pbxHelp);
			this.pnlLoginSub.Controls.Add(this.lblExample);
			this.pnlLoginSub.Controls.Add(this.lblPrivacy);
			this.pnlLoginSub.Controls.Add(this.btnResetPassword);
			this.pnlLoginSub.Controls.Add(this.btnCreateNew);
			this.pnlLoginSub.Controls.Add(this.lblWhyRegister);
			this.pnlLoginSub.Controls.Add(this.lblRegisterText);
			this.pnlLoginSub.Controls.Add(this.chkKeepLoggedIn);
			this.pnlLoginSub.Controls.Add(this.btnLogin);
			this.pnlLoginSub.Controls.Add(this.txtPassword);
			this.pnlLoginSub.Controls.Add(this.lblPassword);
			this.pnlLoginSub.Controls.Add(this.txtUserName);
			this.pnlLoginSub.Controls.Add(this.lblUsername);
			this.pnlLoginSub.Controls.Add(this.lblLogin);
			resources.ApplyResources(this.pnlLoginSub, "pnlLoginSub");
			this.pnlLoginSub.ForeColor = Color.Black;
			this.pnlLoginSub.Name = "pnlLoginSub";
			//
			// lblCreateInstruct
			//
			resources.ApplyResources(this.lblCreateInstruct, "lblCreateInstruct");
			this.lblCreateInstruct.MaximumSize = new Size(200, 0);
			this.lblCreateInstruct.Name = "lblCreateInstruct";
			//
			// pbxLiveId
			//
			this.pbxLiveId.Image = Properties.Resources.CoPilot_ID;
			resources.ApplyResources(this.pbxLiveId, "pbxLiveId");
			this.pbxLiveId.InitialImage = null;
			this.pbxLiveId.Name = "pbxLiveId";
			this.pbxLiveId.TabStop = false;
			//
			// pbxHelp
			//
			this.pbxHelp.ErrorImage = null;
			resources.ApplyResources(this.pbxHelp, "pbxHelp");
			this.pbxHelp.InitialImage = null;
			this.pbxHelp.Name = "pbxHelp";
			this.pbxHelp.TabStop = false;
			this.pbxHelp.MouseLeave += new EventHandler(this.pbxHelp_MouseLeave);
			this.pbxHelp.Click += new EventHandler(this.pbxHelp_Click);
			this.pbxHelp.MouseEnter += new EventHandler(this.pbxHelp_MouseEnter);
			//
			// lblExample
			//
			resources.ApplyResources(this.lblExample, "lblExample");
			this.lblExample.Name = "lblExample";
			//
			// lblPrivacy
			//
			this.lblPrivacy.ActiveLinkColor = Color.FromArgb(36, 134, 211);
			resources.ApplyResources(this.lblPrivacy, "lblPrivacy");
			this.lblPrivacy.LinkBehavior = LinkBehavior.NeverUnderline;
			this.lblPrivacy.LinkColor = Color.FromArgb(36, 134, 211);
			this.lblPrivacy.Name = "lblPrivacy";
			this.lblPrivacy.TabStop = true;
			this.lblPrivacy.VisitedLinkColor = Color.FromArgb(36, 134, 211);
			this.lblPrivacy.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lblPrivacy_LinkClicked);
			//
			// btnResetPassword
			//
			resources.ApplyResources(this.btnResetPassword, "btnResetPassword");
			this.btnResetPassword.BorderColor = Color.Black;
			this.btnResetPassword.CurrentButton = false;
			this.btnResetPassword.CurrentButtonImage = null;
			this.btnResetPassword.CurrentTextColor = Color.White;
			this.btnResetPassword.DefaultImage = null;
			this.btnResetPassword.DisabledImage = null;
			this.btnResetPassword.FlatAppearance.BorderColor = Color.Black;
			this.btnResetPassword.FlatAppearance.BorderSize = 0;
			this.btnResetPassword.FlatAppearance.MouseDownBackColor = Color.Transparent;
			this.btnResetPassword.FlatAppearance.MouseOverBackColor = Color.Transparent;
			this.btnResetPassword.ForeColor = Color.Black;
			this.btnResetPassword.HoverBorderColor = Color.White;
			this.btnResetPassword.HoverImage = null;
			this.btnResetPassword.HoverTextColor = Color.White;
			this.btnResetPassword.Name = "btnResetPassword";
			this.btnResetPassword.ShowBorder = false;
			this.btnResetPassword.TileBackground = false;
			this.btnResetPassword.UseVisualStyleBackColor = true;
			this.btnResetPassword.Click += new EventHandler(this.btnForgotPassword_Click);
			//
			// btnCreateNew
			//
			this.btnCreateNew.BackColor = Color.Transparent;
			resources.ApplyResources(this.btnCreateNew, "btnCreateNew");
			this.btnCreateNew.BorderColor = Color.Black;
			this.btnCreateNew.CurrentButton = false;
			this.btnCreateNew.CurrentButtonImage = null;
			this.btnCreateNew.CurrentTextColor = Color.White;
			this.btnCreateNew.DefaultImage = null;
			this.btnCreateNew.DisabledImage = null;
			this.btnCreateNew.FlatAppearance.BorderColor = Color.Black;
			this.btnCreateNew.FlatAppearance.BorderSize = 0;
			this.btnCreateNew.FlatAppearance.MouseDownBackColor = Color.Transparent;
			this.btnCreateNew.FlatAppearance.MouseOverBackColor = Color.Transparent;
			this.btnCreateNew.ForeColor = Color.Black;
			this.btnCreateNew.HoverBorderColor = Color.White;
			this.btnCreateNew.HoverImage = null;
			this.btnCreateNew.HoverTextColor = Color.White;
			this.btnCreateNew.Name = "btnCreateNew";
			this.btnCreateNew.ShowBorder = false;
			this.btnCreateNew.TileBackground = false;
			this.btnCreateNew.UseVisualStyleBackColor = false;
			this.btnCreateNew.Click += new EventHandler(this.btnCreate_Click);
			//
			// lblWhyRegister
			//
			resources.ApplyResources(this.lblWhyRegister, "lblWhyRegister");
			this.lblWhyRegister.ForeColor = Color.FromArgb(190, 15, 15);
			this.lblWhyRegister.Name = "lblWhyRegister";
			//
			// lblRegisterText
			//
			resources.ApplyResources(this.lblRegisterText, "lblRegisterText");
			this.lblRegisterText.MaximumSize = new Size(255, 0);
			this.lblRegisterText.Name = "lblRegisterText";
			//
			// chkKeepLoggedIn
			//
			resources.ApplyResources(this.chkKeepLoggedIn, "chkKeepLoggedIn");
			this.chkKeepLoggedIn.Checked = true;
			this.chkKeepLoggedIn.CheckState = CheckState.Checked;
			this.chkKeepLoggedIn.Name = "chkKeepLoggedIn";
			this.chkKeepLoggedIn.UseVisualStyleBackColor = true;
			this.chkKeepLoggedIn.CheckedChanged += new EventHandler(this.chkKeepLoggedIn_CheckedChanged);
			//
			// btnLogin
			//
			this.btnLogin.BackColor = Color.Transparent;
			resources.ApplyResources(this.btnLogin, "btnLogin");
			this.btnLogin.BorderColor = Color.Black;
			this.btnLogin.CurrentButton = false;
			this.btnLogin.CurrentButtonImage = null;
			this.btnLogin.CurrentTextColor = Color.White;
			this.btnLogin.DefaultImage = null;
			this.btnLogin.DisabledImage = null;
			this.btnLogin.FlatAppearance.BorderColor = Color.Black;
			this.btnLogin.FlatAppearance.BorderSize = 0;
			this.btnLogin.FlatAppearance.MouseDownBackColor = Color.Transparent;
			this.btnLogin.FlatAppearance.MouseOverBackColor = Color.Transparent;
			this.btnLogin.ForeColor = Color.Black;
			this.btnLogin.HoverBorderColor = Color.White;
			this.btnLogin.HoverImage = null;
			this.btnLogin.HoverTextColor = Color.White;
			this.btnLogin.Name = "btnLogin";
			this.btnLogin.ShowBorder = false;
			this.btnLogin.TileBackground = false;
			this.btnLogin.UseVisualStyleBackColor = false;
			this.btnLogin.Click += new EventHandler(this.btnLogin_Click);
			//
			// txtPassword
			//
			resources.ApplyResources(this.txtPassword, "txtPassword");
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.KeyUp += new KeyEventHandler(this.txtPassword_KeyUp);
			//
			// lblPassword
			//
			resources.ApplyResources(this.lblPassword, "lblPassword");
			this.lblPassword.MinimumSize = new Size(70, 0);
			this.lblPassword.Name = "lblPassword";
			//
			// txtUserName
			//
			resources.ApplyResources(this.txtUserName, "txtUserName");
			this.txtUserName.Name = "txtUserName";
			//
			// lblUsername
			//
			resources.ApplyResources(this.lblUsername, "lblUsername");
			this.lblUsername.MinimumSize = new Size(70, 0);
			this.lblUsername.Name = "lblUsername";
			//
			// lblLogin
			//
			resources.ApplyResources(this.lblLogin, "lblLogin");
			this.lblLogin.ForeColor = Color.FromArgb(190, 15, 15);
			this.lblLogin.Name = "lblLogin";
			//
			// LoginControl
			//
			this.AutoScaleMode = AutoScaleMode.Inherit;
			this.BackColor = Color.Transparent;
			this.Controls.Add(this.pnlLoginSub);
			this.DoubleBuffered = true;
			resources.ApplyResources(this, "$this");
			this.ForeColor = Color.Black;
			this.Name = "LoginControl";
			this.pnlLoginSub.ResumeLayout(false);
			this.pnlLoginSub.PerformLayout();
			((ISupportInitialize)this.pbxLiveId).EndInit();
			((ISupportInitialize)this.pbxHelp).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
		#region properties
		[Category("Appearance"), Description("Gets or sets the name in the text box")]
		public string UserName
		{
			get { return txtUserName.Text; }
			set { txtUserName.Text = value; }
		}

		[Category("Appearance"), Description("Gets or sets the name in the text box")]
		public string Password
		{
			get { return txtPassword.Text; }
			set { txtPassword.Text = value; }
		}

		[Category("Appearance"), Description("Gets the checked state of the StayLoggedIn setting")]
		public bool StayLoggedIn
		{
			get { return chkKeepLoggedIn.Checked; }
		}

		[Category("Appearance"), Description("Gets or Sets the image displayed behind all button controls.")]
		public Image ButtonImage {
			get { return _buttonImage; }
			set {
				_buttonImage = value;
				// The value must not be null, because its Height is read here; each button takes
				// the image's height so the whole image shows.
				btnCreateNew.Height = _buttonImage.Height;
				btnLogin.Height = _buttonImage.Height;
				btnResetPassword.Height = _buttonImage.Height;
				// The HoverButton DefaultImage setter also sets BackgroundImage, so the image
				// appears at once.
				btnCreateNew.DefaultImage = _buttonImage;
				btnLogin.DefaultImage = _buttonImage;
				btnResetPassword.DefaultImage = _buttonImage;
			}
		}

		[Category("Appearance"), Description("Gets or Sets the image displayed behind all button controls on hover.")]
		public Image HoverImage {
			get { return _hoverImage; }
			set {
				_hoverImage = value;
				// ButtonImage and HoverImage both set the button heights, so the one set last
				// wins: a 30 pixel default image followed by a 34 pixel hover image leaves 34.
				btnCreateNew.Height = _hoverImage.Height;
				btnLogin.Height = _hoverImage.Height;
				btnResetPassword.Height = _hoverImage.Height;
				// Only stored on each button, which shows it on mouse enter while the button is
				// not current.
				btnCreateNew.HoverImage = _hoverImage;
				btnLogin.HoverImage = _hoverImage;
				btnResetPassword.HoverImage = _hoverImage;
			}
		}

		[Category("Appearance"), Description("Gets or Sets the color used for the text on all button controls.")]
		public Color ButtonTextColor {
			get { return _buttonTextColor; }
			set {
				_buttonTextColor = value;
				// The HoverButton ForeColor setter also records this as the color restored on
				// mouse leave.
				btnCreateNew.ForeColor = _buttonTextColor;
				btnLogin.ForeColor = _buttonTextColor;
				btnResetPassword.ForeColor = _buttonTextColor;
			}
		}

		/// <summary>
		/// Sets the visiblity of the create account button and accompanying label.
		/// </summary>
		[Category("Appearance"), Description("Gets or Sets the visiblity of the create account button.")]
		public bool ShowCreateAccount {
			get { return btnCreateNew.Visible; }
			// The chained assignment gives both controls the same value, but the getter reads only
			// the button's.
			set { btnCreateNew.Visible = lblCreateInstruct.Visible = value; }
		}

		#endregion

		#region public methods

		public void Clear()
		{
			txtUserName.Clear();
			txtPassword.Clear();

			txtUserName.Focus();
		}

		#endregion
		#region event handling

		private void txtPassword_KeyUp(object sender, KeyEventArgs e)
		{
			// Enter goes through PerformClick, so it takes the same Click path to OnLoginClicked
			// as a mouse click.
			if (e.KeyCode == Keys.Return)
			{
				btnLogin.Focus();
				btnLogin.PerformClick();
			}
		}

		private void btnLogin_Click(object sender, EventArgs e)
		{
			OnLoginClicked();
		}

		private void chkKeepLoggedIn_CheckedChanged(object sender, EventArgs e)
		{
			OnStayLoggedInChecked(chkKeepLoggedIn.Checked);
		}

		private void btnCreate_Click(object sender, EventArgs e)
		{
			OnCreateNewAccountClicked();
		}

		private void btnForgotPassword_Click(object sender, EventArgs e)
		{
			OnResetPasswordClicked();
		}

		private void lblPrivacy_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The LinkLabel event args are passed on, so the handler can see which link was
			// clicked.
			OnViewPrivacyClicked(e);
		}

		private void pbxHelp_Click(object sender, EventArgs e)
		{
			_showToolTip();
		}

		private void pbxHelp_MouseEnter(object sender, EventArgs e)
		{
			this.Cursor = Cursors.Hand;
			_showToolTip();
		}

		private void pbxHelp_MouseLeave(object sender, EventArgs e)
		{
			this.Cursor = Cursors.Default;
			_helpToolTip.Hide(this);
		}

		private void _showToolTip()
		{
			// The first call shows empty text and the second shows the help text for
			// TOOLTIP_DISPLAY_TIME milliseconds. The point is relative to pnlLoginSub and lies at
			// the icon's right edge, halfway down: Y 10 and Bottom 30 give 20.
			_helpToolTip.Show(string.Empty, pnlLoginSub, new Point(pbxHelp.Bounds.Right, (pbxHelp.Bounds.Y + pbxHelp.Bounds.Bottom) / 2));

			_helpToolTip.Show(GlobalResources.LoginControl_LoginHelp, pnlLoginSub, new Point(pbxHelp.Bounds.Right, (pbxHelp.Bounds.Y + pbxHelp.Bounds.Bottom) / 2), TOOLTIP_DISPLAY_TIME); //Can't call Control.Bounds until after placement
		}

		#endregion
		#region custom events

		public delegate void LoginClickedEventHandler();
		[Category("Action"), Description("Raised when the Login button is clicked.")]
		public event LoginClickedEventHandler LoginClicked;
		protected virtual void OnLoginClicked()
		{
			// Handlers take no arguments.
			if (LoginClicked != null)
                LoginClicked();
		}

		public delegate void StayLoggedInCheckedEventHandler(bool check);
		[Category("Action"), Description("Raised when the checkbox to stay logged in is toggled.")]
		public event StayLoggedInCheckedEventHandler StayLoggedInChecked;
		protected virtual void OnStayLoggedInChecked(bool check)
		{
			if (StayLoggedInChecked != null)
                StayLoggedInChecked(check);
		}


		[Category("Action"), Description("Raised when the link to view privacy statement is clicked.")]
		public event EventHandler<LinkLabelLinkClickedEventArgs> ViewPrivacyStatementClicked;
		protected virtual void OnViewPrivacyClicked(LinkLabelLinkClickedEventArgs e)
		{
			//raise event
			EventHandler<LinkLabelLinkClickedEventArgs> handler = ViewPrivacyStatementClicked;
			// The local copy keeps the delegate from turning null between the check and the call.
			if (handler != null)
			{
				handler(this, e);
			}
		}

		[Category("Action"), Description("Raised when Reset Password button is clicked.")]
		public event EventHandler ResetPasswordClicked;
		/// <summary>
		/// Raised with this control as sender and empty args.
		/// </summary>
		protected virtual void OnResetPasswordClicked()
		{
			//raise event
			if (ResetPasswordClicked != null)
				ResetPasswordClicked(this, EventArgs.Empty);
		}

		[Category("Action"), Description("Raised when Create Account button is clicked.")]
		public event EventHandler CreateNewAccountClicked;
		protected virtual void OnCreateNewAccountClicked()
		{
			//raise event
			if (CreateNewAccountClicked != null)
				CreateNewAccountClicked(this, EventArgs.Empty);
		}

		#endregion
	}
}
