/*
 * Hosts one of three reusable child views in a single panel: login, password reset or account
 * details. It swaps between them as the user logs on, resets a password, creates an account or
 * logs out. It does not fetch data itself. Instead it raises request events for its owner: log on,
 * countries, states, addresses, purchase history, subscriptions and receipts. The owner passes
 * results back through the internal ...Completed methods, which forward them to the account view.
 * Logon outcomes arrive through ConsumeUserChange, which picks the view and ends the wait cursor
 * that the login click started.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ELTADOR.CoPilot.Central.Business;
using ELTADOR.CoPilot.Central.Forms;
using ELTADOR.CoPilot.Central.Properties;
using ELTADOR.Controls;

namespace ELTADOR.CoPilot.Central.Controls
{
    public partial class MyAccountControl : UserControl
    {
        /// <summary>
        /// Backing delegates for the add/remove events at the end of the class. Every raise checks
        /// them for null, because no handler need be attached.
        /// </summary>
        private event EventHandler<LogOnRequestEventArgs> _logOnRequest;
        private event EventHandler<ShowReceiptEventArgs> _showReceipt;
        /// <summary>
        /// These three are public delegate fields, not events. Outside code can assign or invoke
        /// them directly, and this class raises them only when they are non-null.
        /// </summary>
        public EventHandler RequestCountryList;
        public EventHandler RequestStateList;
        public EventHandler RequestAddressList;
        private event EventHandler _requestPurchaseHistory;
        private event EventHandler _requestCustomerSubscriptions;

        /// <summary>
        /// Created once and kept for the control's lifetime. The panel holds only one of them at a
        /// time, and each switch re-adds the same instance.
        /// </summary>
        private LoginControl _loginControl;
        private ResetPasswordControl _resetPasswordControl;
        private AccountInfoControl _accountInfoControl;

        /// <summary>
        /// Each child view's events are wired here, once. Later view switches only move the
        /// instances in and out of pnlTop, so no handler is attached twice.
        /// </summary>
        public MyAccountControl()
        {
            InitializeComponent();

            //skins
            _loginControl = new LoginControl();
            _accountInfoControl = new AccountInfoControl();
            _resetPasswordControl = new ResetPasswordControl();

            _loginControl.ButtonImage = Resources.standard_btn_126;
            _loginControl.HoverImage = Resources.standard_btn_hover_126;
            _loginControl.ButtonTextColor = Color.White;
            

            _loginControl.LoginClicked += _loginClicked;
            _loginControl.StayLoggedInChecked += StayLoggedInToggled;
            _loginControl.ViewPrivacyStatementClicked += ViewPrivacyPolicy;
            _loginControl.ResetPasswordClicked += _showResetControl;
            _loginControl.CreateNewAccountClicked += _createNewAccount;
            _resetPasswordControl.ResetPasswordClicked += _resetPassword;
            _resetPasswordControl.CancelClicked += _cancelResetPassword;
            _accountInfoControl.ShowReceipt += _accountInfoControl_ShowReceipt;

            // Lets a recent purchase trigger a fresh purchase-history request when this control is
            // attached to a parent again.
            ParentChanged += MyAccountControl_ParentChanged;
        }

        /// <summary>
        /// Country and state lists are requested before a view is chosen, so the account form's
        /// lists can be filled whether or not the user is logged on. Replies come back through
        /// CountryListRequestCompleted and StateListRequestCompleted.
        /// </summary>
        void AccountControl_Load(object sender, EventArgs e)
        {
            if (RequestCountryList != null)
            {
                RequestCountryList(this, EventArgs.Empty);
            }
            if (RequestStateList != null)
            {
                RequestStateList(this, EventArgs.Empty);
            }

            // Logon state is read from the shared coordinator only at load; later changes arrive
            // through ConsumeUserChange.
            if (!Builder.Instance.AccountCoordinator.LoggedOn)
            {
                _showLogin();
            }
            else
            {
                _showMyAccount(true);
            }
        }

        private void _showLogin()
        {
            _loginControl.Clear();
            // only show the "Create New Account" button if we are on Windows Mobile
            // i.e. The NON Windows version
            _loginControl.ShowCreateAccount = (FootprintReader.Instance.Platform.Contains("Windows CE"));
            pnlTop.Controls.Clear();
            // Only the login view gets an explicit position inside the panel; the other views are
            // added at their existing location.
            _loginControl.Location = new Point(4, 57);
            pnlTop.Controls.Add(_loginControl);
            // The account view is emptied as well, so the reused instance holds no earlier data
            // when it is shown next.
            _accountInfoControl.Clear();
        }

        /// <summary>
        /// With fillForm true, purchase history, subscriptions and addresses are requested before Fill; with false
        /// the form is shown empty, as the create-account path needs.
        /// </summary>
        private void _showMyAccount(bool fillForm)
        {
            pnlTop.Controls.Clear();
            pnlTop.Controls.Add(_accountInfoControl);
            if (fillForm)
            {
                if (_requestPurchaseHistory != null)
                {
                    _requestPurchaseHistory(this, EventArgs.Empty);
                }
                if (_requestCustomerSubscriptions != null)
                {
                    _requestCustomerSubscriptions(this, EventArgs.Empty);
                }
                if (RequestAddressList != null)
                {
                    RequestAddressList(this, EventArgs.Empty);
                }
                // Fill is called straight after the requests are raised. Results that handlers
                // deliver later still reach the view through the ...Completed methods below.
                _accountInfoControl.Fill();
            }
            else
            {
                _accountInfoControl.Clear();
            }
        }

        private void _showReset()
        {
            pnlTop.Controls.Clear();
            pnlTop.Controls.Add(_resetPasswordControl);
        }

        /// <summary>
        /// Called by the owner after a logon attempt or state change. BadCredentials leaves the
        /// login view in place and only shows a message. Any other UserState value changes nothing
        /// but the cursor, which is reset here for every value.
        /// </summary>
        internal void ConsumeUserChange(UserState state)
        {
            switch(state)
            {
                case UserState.LoggedOut:
                    _showLogin();
                    break;
                case UserState.BadCredentials:
                    DialogForm.Show(GlobalResources.AccountInfoControl_InvalidUserOrPass, MessageBoxButtons.OK);
                    break;
                case UserState.LoggedIn:
                    _showMyAccount(true);
                    break;
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Reply to RequestCountryList, passed straight to the account view.
        /// </summary>
        internal void CountryListRequestCompleted(object sender, CountryListEventArgs e)
        {
            _accountInfoControl.FillCountries(e.CountryList);
        }

        internal void StateListRequestCompleted(object sender, StateListEventArgs e)
        {
            _accountInfoControl.FillStates(e.StateList);
        }

        /// <summary>
        /// Re-raised with the original sender, so handlers see the account view rather than this
        /// control as the source.
        /// </summary>
        void _accountInfoControl_ShowReceipt(object sender, ShowReceiptEventArgs e)
        {
            if (_showReceipt != null)
            {
                _showReceipt(sender, e);
            }
        }

        /// <summary>
        /// The wait cursor is reset only in ConsumeUserChange, so it stays on until the owner
        /// reports a user state.
        /// </summary>
        private void _loginClicked()
        {
            Cursor = Cursors.WaitCursor;
            LogOnRequestEventArgs args = new LogOnRequestEventArgs(
                _loginControl.UserName
                , _loginControl.Password
                , _loginControl.StayLoggedIn);

            if (_logOnRequest != null)
            {
                _logOnRequest(this, args);
            }
        }

        /// <summary>
        /// Written to the shared coordinator on every toggle, not only when login is clicked; the
        /// value is also sent in LogOnRequestEventArgs.
        /// </summary>
        private void StayLoggedInToggled(bool check)
        {
            Builder.Instance.AccountCoordinator.StayLoggedIn = check;
        }

        /// <summary>
        /// Opens the privacy statement through Common.OpenWebsite, with the page address fixed in
        /// code.
        /// </summary>
        private void ViewPrivacyPolicy(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Common.OpenWebsite("http://www.vendor.example/privacy.asp");
        }

        /// <summary>
        /// ResetPassword runs synchronously on the UI thread, hence the wait cursor around it. On
        /// success the reset form is emptied and the login view returns. On failure the reset view
        /// stays and its PasswordChanged is set false.
        /// </summary>
        private void _resetPassword(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            bool success = Builder.Instance.AccountCoordinator.ResetPassword(_resetPasswordControl.UserName);
            if (success)
            {
                _resetPasswordControl.ClearUI();
                _showLogin();
            }
            else
            {
                _resetPasswordControl.PasswordChanged = false;
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Same end state as a successful reset, but without calling the coordinator.
        /// </summary>
        private void _cancelResetPassword(object sender, EventArgs e)
        {
            _resetPasswordControl.ClearUI();
            _showLogin();
        }

        private void _showResetControl(object sender, EventArgs e)
        {
            _showReset();
        }

        internal void CartClosed(object sender, CartCloseEventArgs e)
        {
            // A canceled cart changes nothing. After a purchase, history, subscriptions and
            // addresses are refreshed.
            if (!e.Canceled)
            {
                if (_requestPurchaseHistory != null)
                {
                    _requestPurchaseHistory(this, EventArgs.Empty);
                }
                if (_requestCustomerSubscriptions != null)
                {
                    _requestCustomerSubscriptions(this, EventArgs.Empty);
                }
                if (RequestAddressList != null)
                {
                    RequestAddressList(this, EventArgs.Empty);
                }
                _accountInfoControl.Fill();
                // The flag lets MyAccountControl_ParentChanged request the history again the next
                // time this control gets a parent.
                _accountInfoControl.RecentPurchase = true;
            }
        }

        /// <summary>
        /// ParentChanged fires on both attach and detach; only attach, with a non-null Parent, does
        /// anything. Only purchase history is refreshed here, not subscriptions or addresses.
        /// </summary>
        private void MyAccountControl_ParentChanged(object sender, EventArgs e)
        {
            if(Parent != null)
            {
                if(_accountInfoControl.RecentPurchase)
                {
                    if (_requestPurchaseHistory != null)
                    {
                        _requestPurchaseHistory(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Replies to the history, subscription and address requests, each handed to the matching
        /// method on the account view.
        /// </summary>
        internal void PurchaseHistoryRequestCompleted(object sender, PurchaseHistoryEventArgs e)
        {
            _accountInfoControl.FillPurchaseHistory(e.PurchaseHistoryList);
        }

        internal void CustomerSubscriptionsRequestCompleted(object sender, CustomerSubscriptionEventArgs e)
        {
            _accountInfoControl.FillSubscriptions(e.CustomerSubscriptionList);
        }

        internal void AddressListRequestCompleted(object sender, AddressListEventArgs e)
        {
            _accountInfoControl.ApplyAddresses(e.AddressList);
        }

        /// <summary>
        /// On failure, e.Message is first looked up as a resource key in the current UI culture. If
        /// the lookup gives null or empty, the raw message is shown as is. For example, a known key
        /// shows its localized text, while any other text falls back to itself.
        /// </summary>
        internal void SaveCustomerCompleted(object sender, SaveCustomerCompletedEventArgs e)
        {
            if (e.Success)
            {
                _accountInfoControl.SaveSuccessful();
            }
            else
            {
                string msg = GlobalResources.ResourceManager.GetString(e.Message
                                        , System.Threading.Thread.CurrentThread.CurrentUICulture);

                if (string.IsNullOrEmpty(msg))
                {
                    msg = e.Message;
                }
                DialogForm.Show(msg, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// The account view is shown empty, because fillForm is false, and then switched to its
        /// create-account mode.
        /// </summary>
        private void _createNewAccount(object sender, EventArgs e)
        {
            _showMyAccount(false);
            _accountInfoControl.ShowCreateUI();
        }

        /// <summary>
        /// Custom accessors forward to the private delegates, so outside code can subscribe while
        /// only this class raises the event.
        /// </summary>
        public event EventHandler<LogOnRequestEventArgs> LogOnRequest
        {
            add
            {
                _logOnRequest += value;
            }
            remove
            {
                _logOnRequest -= value;
            }
        }

        public event EventHandler<ShowReceiptEventArgs> ShowReceipt
        {
            add
            {
                _showReceipt += value;
            }
            remove
            {
                _showReceipt -= value;
            }
        }

        public event EventHandler RequestPurchaseHistory
        {
            add
            {
                _requestPurchaseHistory += value;
            }
            remove
            {
                _requestPurchaseHistory -= value;
            }
        }

        public event EventHandler RequestCustomerSubscriptions
        {
            add
            {
                _requestCustomerSubscriptions += value;
            }
            remove
            {
                _requestCustomerSubscriptions -= value;
            }
        }
    }
}
