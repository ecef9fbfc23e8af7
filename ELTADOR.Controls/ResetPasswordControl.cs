/*
 * A user control with a box for the user name, a hidden failure message, and Reset and Cancel
 * buttons. Each button only raises its event. The handler reads UserName and afterwards sets
 * PasswordChanged, which shows or hides the failure message. ClearUI readies the screen for
 * another attempt.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ELTADOR.Controls
{
	/// <summary>
	/// The reset password screen shown in place of LoginControl. Like LoginControl it only collects
	/// input and raises events; the caller does the reset and reports the outcome through
	/// PasswordChanged.
	/// </summary>
	public class ResetPasswordControl : UserControl
	{
		#region member vars
		private Label lblReset;
		private Label lblInstruct;
		private Label lblUsername;
		private TextBox txtUserName;
		private Label lblFailed;
		private Button btnReset;
		private Button btnCancel;
		/// <summary>
		/// Starts false, yet lblFailed starts hidden, so the message appears only once the caller
		/// assigns false.
		/// </summary>
		private bool _passwordChanged;
		#endregion
		#region constructors
		public ResetPasswordControl()
		{
			InitializeComponent();
		}
		#endregion
		#region component initialization

		private void InitializeComponent()
		{
			this.lblReset = new Label();
			this.lblInstruct = new Label();
			this.lblUsername = new Label();
			this.txtUserName = new TextBox();
			this.lblFailed = new Label();
			this.btnReset = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();
			//
			// lblReset
			//
			this.lblReset.AutoSize = true;
			this.lblReset.ForeColor = Color.FromArgb(190, 15, 15);
			this.lblReset.Location = new Point(10, 10);
			this.lblReset.Name = "lblReset";
			this.lblReset.Text = "Reset Password";
			//
			// lblInstruct
			//
			this.lblInstruct.Location = new Point(10, 40);
			this.lblInstruct.Name = "lblInstruct";
			this.lblInstruct.Size = new Size(400, 30);
			this.lblInstruct.Text = "Enter the user name of your account and a new password will be sent to its e-mail address.";
			//
			// lblUsername
			//
			this.lblUsername.AutoSize = true;
			this.lblUsername.Location = new Point(10, 85);
			this.lblUsername.Name = "lblUsername";
			this.lblUsername.Text = "User name:";
			//
			// txtUserName
			//
			this.txtUserName.Location = new Point(90, 82);
			this.txtUserName.Name = "txtUserName";
			this.txtUserName.Size = new Size(170, 20);
			//
			// lblFailed
			//
			this.lblFailed.AutoSize = true;
			this.lblFailed.ForeColor = Color.FromArgb(190, 15, 15);
			this.lblFailed.Location = new Point(90, 107);
			this.lblFailed.Name = "lblFailed";
			this.lblFailed.Text = "The password could not be reset. Check the user name and try again.";
			this.lblFailed.Visible = false;
			//
			// btnReset
			//
			this.btnReset.Location = new Point(90, 130);
			this.btnReset.Name = "btnReset";
			this.btnReset.Size = new Size(126, 25);
			this.btnReset.Text = "Reset Password";
			this.btnReset.Click += new EventHandler(this.btnReset_Click);
			//
			// btnCancel
			//
			this.btnCancel.Location = new Point(226, 130);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(126, 25);
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			//
			// ResetPasswordControl
			//
			this.BackColor = Color.Transparent;
			this.Controls.Add(this.lblReset);
			this.Controls.Add(this.lblInstruct);
			this.Controls.Add(this.lblUsername);
			this.Controls.Add(this.txtUserName);
			this.Controls.Add(this.lblFailed);
			this.Controls.Add(this.btnReset);
			this.Controls.Add(this.btnCancel);
			this.ForeColor = Color.Black;
			this.Name = "ResetPasswordControl";
			this.Size = new Size(560, 270);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
		#region properties
		[Category("Appearance"), Description("Gets or sets the name in the text box")]
		public string UserName
		{
			get { return txtUserName.Text; }
			set { txtUserName.Text = value; }
		}

		/// <summary>
		/// Set by the caller after a reset; false shows the failure message.
		/// </summary>
		[Browsable(false)]
		public bool PasswordChanged
		{
			get { return _passwordChanged; }
			set
			{
				_passwordChanged = value;
				// The message follows the flag inversely: assigning false after a failed attempt
				// shows it, and assigning true hides it.
				lblFailed.Visible = !value;
			}
		}

		#endregion
		#region public methods

		/// <summary>
		/// Empties the box and hides the failure message.
		/// </summary>
		public void ClearUI()
		{
			// _passwordChanged keeps its last value; only the text and the visible message are
			// reset.
			txtUserName.Clear();
			lblFailed.Visible = false;
		}

		#endregion
		#region event handling

		private void btnReset_Click(object sender, EventArgs e)
		{
			// With no subscriber, the click does nothing.
			if (ResetPasswordClicked != null)
				ResetPasswordClicked(this, EventArgs.Empty);
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			if (CancelClicked != null)
				CancelClicked(this, EventArgs.Empty);
		}

		#endregion
		#region custom events

		[Category("Action"), Description("Raised when the Reset Password button is clicked.")]
		public event EventHandler ResetPasswordClicked;

		[Category("Action"), Description("Raised when the Cancel button is clicked.")]
		public event EventHandler CancelClicked;

		#endregion
	}
}
