using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ELTADOR.CoPilot.Central.Business;
using ELTADOR.CoPilot.Central.Forms;
using ELTADOR.CoPilot.Central.Properties;
using ELTADOR.Utilities;

namespace ELTADOR.CoPilot.Central.Controls
{
    public partial class AccountInfoControl : UserControl
    {
        /// <summary>
        /// This one value sets both the hint in lblMinimumPW and the length check in
        /// _validatePasswordInfo.
        /// </summary>
        private const int PASSWORD_MIN_LEN = 6;
        #region Data Members

        /// <summary>
        /// This is the list last passed to ApplyAddresses. ddlAddresses is bound to the same
        /// collection, so its SelectedIndex indexes into it.
        /// </summary>
        private Collection<Address> _ourAddresses = null;
        private bool _createAccountMode = false;
        private bool _recentPurchase = false;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether this instance is in the create account mode.
        /// </summary>
        /// <value><c>true</c> if in create account mode; otherwise, <c>false</c>.</value>
        public bool CreateAccountMode
        {
            get { return _createAccountMode; }
            set { _createAccountMode = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [recent purchase].
        /// </summary>
        /// <value><c>true</c> if [recent purchase]; otherwise, <c>false</c>.</value>
        public bool RecentPurchase
        {
            get { return _recentPurchase; }
            set { _recentPurchase = value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="AccountInfoControl"/> class.
        /// </summary>
        public AccountInfoControl()
        {
            InitializeComponent();

            lblMinimumPW.Text = string.Format(CultureInfo.CurrentCulture,
                GlobalResources.AccountInfoControl_Password_Min_Len_Text, PASSWORD_MIN_LEN);
        }


        private void AccountInfoControl_Load(object sender, EventArgs e)
        {
            // Subscribing here sends both account and password saves raised by this control to the
            // coordinator's SaveCustomer. Load fires after the control is created, so saves raised
            // before then reach no handler and are skipped by the null checks.
            SaveCustomer += Builder.Instance.AccountCoordinator.SaveCustomer;

            pnlAccount.Visible = true;
            pnlEditAccount.Visible = pnlEditAddress.Visible = pnlEditPassword.Visible = false;

            // The phone mask depends on the signed-in account, so it is set on Load rather than in
            // the designer. _validateAddress reads MaskCompleted against this mask.
            txtPhone.Mask = Common.GetPhoneMask(Builder.Instance.AccountCoordinator.AccountId);
        }


        #endregion

        #region Supporting Methods

        /// <summary>
        /// Fills the countries.
        /// </summary>
        /// <param name="countries">The countries.</param>
        public void FillCountries(DataView countries)
        {
            // Countries are bound only once; later calls keep the first DataView.
            if (ddlCountry.DataSource == null)
            {
                ddlCountry.DataSource = countries;
                ddlCountry.DisplayMember = "country_name";
                ddlCountry.ValueMember = "country_name";
                ddlCountry.SelectedValue = 1;
            }
        }

        /// <summary>
        /// Fills the states.
        /// </summary>
        /// <param name="states">The states.</param>
        public void FillStates(DataView states)
        {
            ddlStates.DataSource = states;
            ddlStates.DisplayMember = "name";
            ddlStates.ValueMember = "abbr";
        }

        /// <summary>
        /// Fills this instance.
        /// </summary>
        public void Fill()
        {
            // Layout is suspended so the refresh and tab switch paint once.
            SuspendLayout();
            _fillAccountDetails();
            _showAccount(true);
            ResumeLayout();
        }

        /// <summary>
        /// Fills the purchase history.
        /// </summary>
        /// <param name="history">The history.</param>
        public void FillPurchaseHistory(DataView history)
        {
            // Columns are built only on the first fill; later fills just rebind the grid.
            if (dgPurchaseHistory.ColumnCount == 0)
            {
                _setupPurchaseHistoryColumns();
            }
            dgPurchaseHistory.DataSource = history;
            dgPurchaseHistory.Visible = true;
        }

        /// <summary>
        /// Fills the subscriptions.
        /// </summary>
        /// <param name="theSubscriptions">The subscriptions.</param>
        public void FillSubscriptions(DataView theSubscriptions)
        {
            if (dgSubscriptions.Columns.Count == 0)
            {
                _setupSubscriptionColumns();
            }
            dgSubscriptions.DataSource = theSubscriptions;
            dgSubscriptions.Visible = true;
        }

        /// <summary>
        /// Applies the addresses.
        /// </summary>
        /// <param name="addressList">The address list.</param>
        public void ApplyAddresses(Collection<Address> addressList)
        {
            // The binding is dropped before Items.Clear because a bound ComboBox does not allow
            // changes to its Items. Clearing also removes the placeholder item the designer loads
            // from resources.
            ddlAddresses.DataSource = null;
            ddlAddresses.Items.Clear();
            if (addressList.Count > 0)
            {
                btnEditAddress.Enabled = ddlAddresses.Enabled = true;
                ddlAddresses.DataSource = addressList;
                ddlAddresses.SelectedIndex = 0;
            }
            else
            {
                btnEditAddress.Enabled = ddlAddresses.Enabled = false;
            }
            // The list is stored even when it is empty. btnSaveAddress_Click then creates a new
            // Address instead of indexing into it, and ddlAddresses.SelectedIndex stays aligned
            // with this collection.
            _ourAddresses = addressList;
        }


        /// <summary>
        /// Saves the success.
        /// </summary>
        public void SaveSuccessful()
        {
            // The labels are refreshed from the coordinator. Once a created account is saved, the
            // tabs and info panel hidden by ShowCreateUI return.
            _fillAccountDetails();
            _showEditAccountUI(false);

            if (_createAccountMode)
            {
                btnMyAccount.Visible = btnHistory.Visible = true;
                pnlInfo.Visible = true;
                _createAccountMode = false;
            }
        }

        private void _fillAccountDetails()
        {
            lblUsernameValue.Text = Builder.Instance.AccountCoordinator.AccountEmail;
            lblAliasValue.Text = Builder.Instance.AccountCoordinator.CustomerFirstName;
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear()
        { 
            SuspendLayout();

            _clearAccountDetails();
            _clearPurchaseHistory();
            _clearSubscriptions();

            ResumeLayout();
        }

        /// <summary>
        /// Shows the create UI.
        /// </summary>
        internal void ShowCreateUI()
        {
            // _showEditAccountUI always makes lblPWRequired visible, so it must run before the
            // label is hidden below. If the order is swapped, the label shows in create mode.
            _showEditAccountUI(true);
            btnMyAccount.Visible = btnHistory.Visible = false;
            lblPWRequired.Visible = false;
            _createAccountMode = true;
            chkMailingList.Checked = true;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Handles the Click event of the btnEditAccount control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnEditAccount_Click(object sender, EventArgs e)
        {
            // The edit boxes start from the labels, which _fillAccountDetails fills from the
            // coordinator.
            txtEmail.Text = lblUsernameValue.Text;
            txtUserName.Text = lblAliasValue.Text;
            txtLastName.Text = Builder.Instance.AccountCoordinator.CustomerLastName;
            chkMailingList.Checked = Builder.Instance.AccountCoordinator.MailingList;
            _showEditAccountUI(true);
        }

        /// <summary>
        /// Handles the Click event of the btnChangePW control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnChangePW_Click(object sender, EventArgs e)
        {
            _showEditPasswordUI(true);
        }

        /// <summary>
        /// Handles the Click event of the btnSavePW control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnSavePW_Click(object sender, EventArgs e)
        {
            bool result = _validatePasswordInfo();
            if (result)
            {
                // The trimmed new password goes to the coordinator. The event carries false, so
                // the receiver treats it as an update, not a new account.
                Builder.Instance.AccountCoordinator.AccountPassword = txtNewPW.Text.Trim();
                if (SaveCustomer != null)
                {
                    SaveCustomer(this, new SaveCustomerEventArgs(null, false));
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the btnCancelPW control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnCancelPW_Click(object sender, EventArgs e)
        {
            erpValidate.Clear();
            _showEditPasswordUI(false);
        }

        /// <summary>
        /// Handles the Click event of the btnSaveAccountInfo control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnSaveAccountInfo_Click(object sender, EventArgs e)
        {
            bool result = _validateAccountInfo();
            if (result)
            {

                Builder.Instance.AccountCoordinator.AccountEmail = txtEmail.Text;
                Builder.Instance.AccountCoordinator.CustomerFirstName = txtUserName.Text;
                Builder.Instance.AccountCoordinator.CustomerLastName = txtLastName.Text;
                Builder.Instance.AccountCoordinator.MailingList = chkMailingList.Checked;
                // The device platform is set on every account save, not only when a new account is
                // created.
                Builder.Instance.AccountCoordinator.DevicePlatform = FootprintReader.Instance.Platform;
                
                if (_createAccountMode)
                {
                    // In edit mode txtPassword only proves the current password, so it is not
                    // written back.
                    Builder.Instance.AccountCoordinator.AccountPassword = txtPassword.Text;
                }

                if (SaveCustomer != null)
                {
                    // The create flag lets the receiver tell a new account from an update.
                    // SaveSuccessful clears the flag once the save goes through.
                    SaveCustomer(this, new SaveCustomerEventArgs(null, _createAccountMode));
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the btnCancelAccount control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnCancelAccount_Click(object sender, EventArgs e)
        {
            erpValidate.Clear();
            _showEditAccountUI(false);
            // Cancelling a new account logs the session off and brings back the tabs ShowCreateUI
            // hid. The flag is then cleared in either mode.
            if (_createAccountMode)
            {
                btnMyAccount.Visible = btnHistory.Visible = true;
                Builder.Instance.AccountCoordinator.LogOff(this, EventArgs.Empty);
            }

            _createAccountMode = false;
        }

        private void _showEditAccountUI(bool show)
        {
            SuspendLayout();
            pnlEditAccount.Visible = show;
            // This label is reset to visible on every call; ShowCreateUI hides it afterwards.
            lblPWRequired.Visible = true;

            // Password boxes are cleared on every open and close so that earlier input never
            // carries over.
            txtPassword.Text = txtNewPW.Text = txtConfirmNewPW.Text = "";

            pnlEditAddress.Visible = pnlEditPassword.Visible = false ;
            // An edit panel and the info and history panels are never shown together.
            pnlPurchaseHistory.Visible = pnlInfo.Visible = !show;
            ResumeLayout();
        }

        private void _showEditAddressUI(bool show)
        {
            SuspendLayout();
            pnlEditAddress.Visible = show;
            pnlEditAccount.Visible = pnlEditPassword.Visible = false;
            pnlPurchaseHistory.Visible = pnlInfo.Visible = !show;
            ResumeLayout();
        }

        private void _showEditPasswordUI(bool show)
        {
            SuspendLayout();
            pnlEditPassword.Visible = show;

            txtCurrentPassword.Text = txtNewPW.Text = txtConfirmNewPW.Text = "";

            pnlEditAddress.Visible = pnlEditAccount.Visible = false;
            pnlPurchaseHistory.Visible = pnlInfo.Visible = !show;
            ResumeLayout();
        }

        private bool _validateAccountInfo()
        {
            bool result = true;
            erpValidate.Clear();

            // Trimmed values are written back to the boxes, because btnSaveAccountInfo_Click
            // copies the box text after validation.
            txtEmail.Text = txtEmail.Text.Trim();
            txtUserName.Text = txtUserName.Text.Trim();
            txtLastName.Text = txtLastName.Text.Trim();
            txtPassword.Text = txtPassword.Text.Trim();

            if (string.IsNullOrEmpty(txtEmail.Text))
            {
                result = false;
                erpValidate.SetError(txtEmail, GlobalResources.AccountInfoControl_Required_Not_Filled);
            }
            
            if (string.IsNullOrEmpty(txtUserName.Text))
            {
                result = false;
                erpValidate.SetError(txtUserName, GlobalResources.AccountInfoControl_Required_Not_Filled);
            }

            if (string.IsNullOrEmpty(txtLastName.Text))
            {
                result = false;
                erpValidate.SetError(txtLastName, GlobalResources.AccountInfoControl_Required_Not_Filled);
            }

            // A password is required in both modes. Outside create mode it must equal the stored
            // password exactly, compared ordinally and after trimming.
            if (string.IsNullOrEmpty(txtPassword.Text))
            {
                result = false;
                erpValidate.SetError(txtPassword, GlobalResources.AccountInfoControl_Required_Not_Filled);
            }

            if (!_createAccountMode && string.Compare(txtPassword.Text, Builder.Instance.AccountCoordinator.AccountPassword, StringComparison.Ordinal) != 0)
            {
                result = false;
                DialogForm.Show(GlobalResources.AccountInfoControl_InvalidUserOrPass, MessageBoxButtons.OK);
            }

            // The email format is checked only once every other check has passed, so it never adds
            // a second error beside a missing field.
            if (result)
            {
                result = EmailHelper.ValidateEmailAddress(txtEmail.Text);
                if (!result)
                {
                    erpValidate.SetError(txtEmail, GlobalResources.Error_BadEmail);
                }
            }

            return result;
        }

        /// <summary>
        /// Every check runs so that all errors show at once. Lengths are counted after trimming, so
        /// "  abc12  " counts as 5 characters and fails the 6-character minimum.
        /// </summary>
        private bool _validatePasswordInfo()
        {
            bool result = true;
            erpValidate.Clear();

            txtCurrentPassword.Text = txtCurrentPassword.Text.Trim();
            txtNewPW.Text = txtNewPW.Text.Trim();
            txtConfirmNewPW.Text = txtConfirmNewPW.Text.Trim();

            if (string.IsNullOrEmpty(txtCurrentPassword.Text))
            {
                result = false;
                erpValidate.SetError(txtCurrentPassword, GlobalResources.AccountInfoControl_Required_Not_Filled);
            }
            // This comparison also runs when the current-password box is empty, so the
            // required-field error and the dialog can both appear.
            if (string.Compare(txtCurrentPassword.Text, Builder.Instance.AccountCoordinator.AccountPassword, StringComparison.Ordinal) != 0)
            {
                result = false;
                DialogForm.Show(GlobalResources.AccountInfoControl_InvalidUserOrPass, MessageBoxButtons.OK);
            }

            if (!string.IsNullOrEmpty(txtNewPW.Text))
            {
                if (txtNewPW.Text.Length < PASSWORD_MIN_LEN)
                {
                    result = false;
                    erpValidate.SetError(txtNewPW, string.Format(CultureInfo.InvariantCulture,
                        GlobalResources.AccountInfoControl_Password_Min_Len_Text, PASSWORD_MIN_LEN));
                }

                // The confirmation is compared ordinally after both boxes are trimmed; a mismatch
                // is flagged on the confirmation box.
                if (string.Compare(txtNewPW.Text, txtConfirmNewPW.Text, StringComparison.Ordinal) != 0)
                {
                    result = false;
                    erpValidate.SetError(txtConfirmNewPW, GlobalResources.AccountInfoControl_Passwords_Donot_Match);
                }

            }
            else
            {
                result = false;
                erpValidate.SetError(txtNewPW, GlobalResources.AccountInfoControl_Required_Not_Filled);
            }

            return result;
        }

        /// <summary>
        /// Handles the Click event of the btnEditAddress control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnEditAddress_Click(object sender, EventArgs e)
        {
            // A missing selection falls back to the first address. Fields are only copied when the
            // list has entries; otherwise the panel opens blank for a new address.
            int index = ddlAddresses.SelectedIndex;

            if (index < 0)
            {
                index = 0;
            }

            if (_ourAddresses != null && _ourAddresses.Count > 0)
            {
                txtAddress1.Text = _ourAddresses[index].Address1;
                txtAddress2.Text = _ourAddresses[index].Address2;
                txtCity.Text = _ourAddresses[index].City;
                txtState.Text = _ourAddresses[index].State;
                txtZip.Text = _ourAddresses[index].Zip;
                txtPhone.Text = _ourAddresses[index].HomePhone;
                // Setting the country raises SelectedIndexChanged, which chooses between txtState
                // and ddlStates. Both are filled with the stored State so that whichever is shown
                // holds it.
                ddlCountry.SelectedValue = _ourAddresses[index].Country;
                chkDefault.Checked = _ourAddresses[index].IsDefault;
                ddlStates.SelectedValue = _ourAddresses[index].State;
            }

            _showEditAddressUI(true);
        }

        /// <summary>
        /// Handles the Click event of the btnSaveAddress control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnSaveAddress_Click(object sender, EventArgs e)
        {
            int index = ddlAddresses.SelectedIndex;

            if( index < 0 )
            {
                index = 0;
            }

            bool result = _validateAddress();
            if (result)
            {
                Address ourCurrentAddress;

                // With no stored addresses a new record is made. Otherwise the collection item
                // itself is changed before Save, so after a failed save it keeps the edited values
                // until the list is reloaded.
                if (_ourAddresses == null || _ourAddresses.Count == 0)
                {
                    ourCurrentAddress = new Address();
                }
                else
                {
                    ourCurrentAddress = _ourAddresses[index];
                }

                ourCurrentAddress.CustomerId = Builder.Instance.AccountCoordinator.AccountId;
                ourCurrentAddress.Address1 = txtAddress1.Text;
                ourCurrentAddress.Address2 = txtAddress2.Text;
                ourCurrentAddress.City = txtCity.Text;
                ourCurrentAddress.Zip = txtZip.Text;
                ourCurrentAddress.HomePhone = txtPhone.Text;
                ourCurrentAddress.Country = ddlCountry.SelectedValue.ToString();
                ourCurrentAddress.IsDefault = chkDefault.Checked;

                // An existing shipping name is kept; the account's full name is only a default for
                // records that have none.
                if (string.IsNullOrEmpty(ourCurrentAddress.ShippingName))
                {
                    ourCurrentAddress.ShippingName = Builder.Instance.AccountCoordinator.FullName;
                }
                // The state comes from whichever control ddlCountry_SelectedIndexChanged left
                // visible: an abbreviation from the list for the United States, free text for
                // other countries.
                if (ddlStates.Visible)
                {
                    ourCurrentAddress.State = ddlStates.SelectedValue.ToString();
                }
                else
                {
                    ourCurrentAddress.State = txtState.Text;
                }

                bool dataSaved = ourCurrentAddress.Save();
                if (dataSaved)
                {
                    // The list is reloaded from the coordinator after a save. ApplyAddresses
                    // resets the selection to the first entry.
                    ApplyAddresses(Builder.Instance.AccountCoordinator.GetAddressList());
                    _fillAccountDetails();
                    _showEditAddressUI(false);
                    return;
                }
                DialogForm.Show(GlobalResources.AccountInfoControl_ErrorSavingAddress, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Handles the Click event of the btnCancelAddress control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnCancelAddress_Click(object sender, EventArgs e)
        {
            erpValidate.Clear();
            _showEditAddressUI(false);
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the ddlCountry control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ddlCountry_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlCountry.SelectedValue != null)
            {
                // This is an exact, case-sensitive match on the country name, which is both the
                // display and the value member set in FillCountries.
                bool isUs = ddlCountry.SelectedValue.ToString() == "United States";
                txtState.Visible = !isUs;
                ddlStates.Visible = isUs;
            }
        }

        private bool _validateAddress()
        {
            bool result = true;
            erpValidate.Clear();

            txtAddress1.Text = txtAddress1.Text.Trim();
            txtAddress2.Text = txtAddress2.Text.Trim();
            txtCity.Text = txtCity.Text.Trim();
            txtState.Text = txtState.Text.Trim();
            txtZip.Text = txtZip.Text.Trim();
            

            if (string.IsNullOrEmpty(txtAddress1.Text))
            {
                result = false;
                erpValidate.SetError(txtAddress1, GlobalResources.AccountInfoControl_Required_Not_Filled);
            }

            if (string.IsNullOrEmpty(txtCity.Text))
            {
                result = false;
                erpValidate.SetError(txtCity, GlobalResources.AccountInfoControl_Required_Not_Filled);
            }

            if (string.IsNullOrEmpty(txtZip.Text))
            {
                result = false;
                erpValidate.SetError(txtZip, GlobalResources.AccountInfoControl_Required_Not_Filled);
            }

            if (ddlCountry.SelectedIndex < 0)
            {
                result = false;
                erpValidate.SetError(ddlCountry, GlobalResources.AccountInfoControl_Required_Not_Filled);
            }

            if (ddlStates.Visible)
            {
                if (ddlStates.SelectedIndex < 0)
                {
                    result = false;
                    erpValidate.SetError(ddlStates, GlobalResources.AccountInfoControl_Required_Not_Filled);
                }
            }
            else
            {
                if (string.IsNullOrEmpty(txtState.Text))
                {
                    result = false;
                    erpValidate.SetError(txtState, GlobalResources.AccountInfoControl_Required_Not_Filled);
                }
            }

            // Prompts and literals are excluded so that Length counts only typed characters. With
            // a mask such as (000) 000-0000, an untouched box gives length 0 here, but 14 with
            // literals included. An empty box passes because the phone is optional; a partly
            // filled one fails MaskCompleted.
            txtPhone.TextMaskFormat = MaskFormat.ExcludePromptAndLiterals;
            bool hasValue = txtPhone.Text.Length > 0;

            if (hasValue && !txtPhone.MaskCompleted)
            {
                result = false;
                erpValidate.SetError(txtPhone, GlobalResources.CartControl_Invalid_Phone);
            }

            // The designer format is restored for a filled box because btnSaveAddress_Click copies
            // txtPhone.Text into HomePhone after validation, so the saved value keeps the mask's
            // literals. An empty box keeps the excluding format so that an empty phone is saved.
            txtPhone.TextMaskFormat = hasValue ? MaskFormat.IncludePromptAndLiterals : MaskFormat.ExcludePromptAndLiterals;

            return result;
        }

        /// <summary>
        /// Handles the DataBindingComplete event of the dgPurchaseHistory control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewBindingCompleteEventArgs"/> instance containing the event data.</param>
        private void dgPurchaseHistory_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Column 5 is the receipt link, the sixth column added in
            // _setupPurchaseHistoryColumns; DisplayIndex does not change this index. A row keeps
            // its link only when DOWNLOAD_URL has a value and ORDER_STATUS is exactly "Processed".
            // Otherwise the cell becomes a read-only text cell so no link is drawn.
            DataView purchaseSource = dgPurchaseHistory.DataSource as DataView;
            if (purchaseSource != null)
            {
                for (int iCurRow = 0; iCurRow < purchaseSource.Count; iCurRow++)
                {
                    // remove link cells
                    bool noUrl = (purchaseSource[iCurRow]["DOWNLOAD_URL"] is DBNull || 
                                  string.IsNullOrEmpty(purchaseSource[iCurRow]["DOWNLOAD_URL"].ToString()));

                    string orderStatus = purchaseSource[iCurRow]["ORDER_STATUS"].ToString();
                    var notProcessed = orderStatus != "Processed";

                    if (noUrl || notProcessed)
                    {
                        dgPurchaseHistory[5, iCurRow] = new DataGridViewTextBoxCell();
                        dgPurchaseHistory[5, iCurRow].ReadOnly = true;
                    }
                    else
                    {
                        _applyLinkSettings(dgPurchaseHistory[5, iCurRow]);
                    }
                }
            }
        }

        /// <summary>
        /// Handles the CellContentClick event of the dgPurchaseHistory control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewCellEventArgs"/> instance containing the event data.</param>
        private void dgPurchaseHistory_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 means the header row was clicked.
            if (e.RowIndex > -1)
            {
                DataView purchaseSource = dgPurchaseHistory.DataSource as DataView;
                if (purchaseSource != null)
                {
                    switch (e.ColumnIndex)
                    {
                        case 5:
                            if (ShowReceipt != null)
                            {
                                // The receipt is requested by the row's order_salt value. Column 5
                                // is the receipt column set up in _setupPurchaseHistoryColumns.
                                var orderSalt = purchaseSource[e.RowIndex]["order_salt"].ToString();
                                ShowReceipt(this, new ShowReceiptEventArgs(orderSalt));
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Handles the DataBindingComplete event of the dgSubscriptions control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewBindingCompleteEventArgs"/> instance containing the event data.</param>
        private void dgSubscriptions_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // The test reads ordinal 3 of the bound DataView row, while the cell replaced is grid
            // column 3, the Renew link. A null or DBNull value leaves that row with no link.
            DataView subsSource = dgSubscriptions.DataSource as DataView;
            if (subsSource != null)
            {
                for (int iCurRow = 0; iCurRow < subsSource.Count; iCurRow++)
                {
                    // remove link cells
                    object subExp = subsSource[iCurRow][3];
                    if (subExp == null || subExp is DBNull)
                    {
                        dgSubscriptions[3, iCurRow] = new DataGridViewTextBoxCell();
                        dgSubscriptions[3, iCurRow].ReadOnly = true;
                    }
                    else
                    {
                        _applyLinkSettings(dgSubscriptions[3, iCurRow]);
                    }
                }
            }
        }

        /// <summary>
        /// Handles the CellContentClick event of the dgSubscriptions control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewCellEventArgs"/> instance containing the event data.</param>
        private void dgSubscriptions_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Handles the Click event of the btnMyAccount control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnMyAccount_Click(object sender, EventArgs e)
        {
            _showAccount(true);
        }

        /// <summary>
        /// Handles the Click event of the btnHistory control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnHistory_Click(object sender, EventArgs e)
        {
            _showHistory(true);
        }

        /// <summary>
        /// Handles the Click event of the btnSubscriptions control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnSubscriptions_Click(object sender, EventArgs e)
        {
            _showHistory(false);
        }

        /// <summary>
        /// Handles the Click event of the btnDelete control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            DialogResult result = DialogForm.Show(GlobalResources.AccountInfoControl_DeleteAddress, MessageBoxButtons.YesNo);
            if (result == DialogResult.Yes)
            {
                int index = ddlAddresses.SelectedIndex;
                if (index < 0)
                {
                    index = 0;
                }
                // Deleting hides the address by clearing Display and saving it; the record itself
                // is not removed here.
                Address ourCurrentAddress= _ourAddresses[index];
                ourCurrentAddress.Display = false;
                bool dataSaved = ourCurrentAddress.Save();
                if (dataSaved)
                {
                    ApplyAddresses(Builder.Instance.AccountCoordinator.GetAddressList());
                    _fillAccountDetails();
                    _showEditAddressUI(false);
                    return;
                }
                DialogForm.Show(GlobalResources.AccountInfoControl_ErrorSavingAddress, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Both grids share pnlPurchaseHistory; only one is visible at a time.
        /// </summary>
        private void _showHistory(bool historyVisible)
        {
            pnlPurchaseHistory.BringToFront();
            dgPurchaseHistory.Visible = historyVisible;
            dgSubscriptions.Visible = !historyVisible;
            btnHistory.CurrentButton = historyVisible;
            btnSubscriptions.CurrentButton = !historyVisible;
            btnMyAccount.CurrentButton = false;
        }

        /// <summary>
        /// Marks My Account (or History) as the current tab and unmarks Subscriptions.
        /// </summary>
        private void _showAccount(bool showAccount)
        {
            pnlInfo.BringToFront();
            btnMyAccount.CurrentButton = showAccount;
            btnHistory.CurrentButton = !showAccount;
            btnSubscriptions.CurrentButton = false;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets up PurchaseHistory columns.
        /// </summary>
        private void _setupPurchaseHistoryColumns()
        {
            DataGridViewTextBoxColumn orderNoCol = new DataGridViewTextBoxColumn();
            orderNoCol.DisplayIndex = 1;
            orderNoCol.DataPropertyName = "ORDER_ID";
            orderNoCol.HeaderText = GlobalResources.PurchaseHistory_OrderNo;
            orderNoCol.Frozen = true;

            DataGridViewTextBoxColumn itemCol = new DataGridViewTextBoxColumn();
            itemCol.DisplayIndex = 2;
            itemCol.DataPropertyName = "PRODUCT_NAME";
            itemCol.HeaderText = GlobalResources.PurchaseHistory_Item;

            DataGridViewTextBoxColumn dateCol = new DataGridViewTextBoxColumn();
            dateCol.DisplayIndex = 3;
            dateCol.DataPropertyName = "CREATED_ON";
            dateCol.HeaderText = GlobalResources.PurchaseHistory_DateTime;

            DataGridViewTextBoxColumn statusCol = new DataGridViewTextBoxColumn();
            statusCol.DisplayIndex = 4;
            statusCol.DataPropertyName = "ORDER_STATUS";
            statusCol.HeaderText = GlobalResources.PurchaseHistory_OrderStatus;

            DataGridViewTextBoxColumn productKeyCol = new DataGridViewTextBoxColumn();
            productKeyCol.DisplayIndex = 5;
            productKeyCol.DataPropertyName = "UPGRADE_PRODUCT_KEY";
            productKeyCol.HeaderText = GlobalResources.PurchaseHistory_ProductKey;

            DataGridViewLinkColumn receiptCol = new DataGridViewLinkColumn();
            receiptCol.Name = @"Download";
            receiptCol.Width = 80;
            receiptCol.DisplayIndex = 6;
            receiptCol.HeaderText = GlobalResources.PurchaseHistory_Download;

            dgPurchaseHistory.Columns.Add(orderNoCol);
            dgPurchaseHistory.Columns.Add(itemCol);
            dgPurchaseHistory.Columns.Add(dateCol);
            dgPurchaseHistory.Columns.Add(statusCol);
            dgPurchaseHistory.Columns.Add(productKeyCol);
            dgPurchaseHistory.Columns.Add(receiptCol);
            // With UseColumnTextForLinkValue, every row shows the column's Text as the link label
            // instead of a bound value. These link properties are set once the column is in the
            // grid: Mono's setters walk the grid's rows and throw for a column without one.
            receiptCol.Text = GlobalResources.PurchaseHistory_Download;
            receiptCol.UseColumnTextForLinkValue = true;
            receiptCol.ActiveLinkColor = Color.White;
            receiptCol.LinkBehavior = LinkBehavior.SystemDefault;
            receiptCol.LinkColor = Settings.Default.LinkColor;
            receiptCol.TrackVisitedState = false;
            // Automatic generation is turned off so that binding a DataView does not add its
            // columns beside these hand-built ones. It is set here, before FillPurchaseHistory
            // assigns DataSource.
            dgPurchaseHistory.AutoGenerateColumns = false;
        }

        /// <summary>
        /// Sets up Subscription columns.
        /// </summary>
        private void _setupSubscriptionColumns()
        {
            DataGridViewTextBoxColumn itemCol = new DataGridViewTextBoxColumn();
            itemCol.DisplayIndex = 1;
            itemCol.DataPropertyName = "PRODUCT_NAME";
            itemCol.HeaderText = GlobalResources.Subscription_YourSubscriptions;
            itemCol.Frozen = true;
            
            DataGridViewTextBoxColumn dateCol = new DataGridViewTextBoxColumn();
            dateCol.DisplayIndex = 2;
            dateCol.DataPropertyName = "DATE_PURCHASED";
            dateCol.HeaderText = GlobalResources.Subscription_DatePurchased;

            DataGridViewTextBoxColumn expireDateCol = new DataGridViewTextBoxColumn();
            expireDateCol.DisplayIndex = 3;
            expireDateCol.DataPropertyName = "EXPIRATION_DATE";
            // The shared resource text carries a trailing colon that does not suit a column
            // header.
            expireDateCol.HeaderText = GlobalResources.Store_ExpirationDate.Replace(@":", "");

            DataGridViewLinkColumn renewCol = new DataGridViewLinkColumn();
            renewCol.Name = @"Renew";
            renewCol.Width = 80;
            renewCol.DisplayIndex = 4;
            renewCol.HeaderText = GlobalResources.Subscription_Action;
            
            dgSubscriptions.Columns.Add(itemCol);
            dgSubscriptions.Columns.Add(dateCol);
            dgSubscriptions.Columns.Add(expireDateCol);
            dgSubscriptions.Columns.Add(renewCol);
            // Set once the column is in the grid, as for the purchase history.
            renewCol.Text = GlobalResources.Account_Renew;
            renewCol.UseColumnTextForLinkValue = true;
            renewCol.ActiveLinkColor = Color.White;
            renewCol.LinkBehavior = LinkBehavior.SystemDefault;
            renewCol.LinkColor = Settings.Default.LinkColor;
            renewCol.TrackVisitedState = false;
            dgSubscriptions.AutoGenerateColumns = false;
        }

        /// <summary>
        /// Gives a row's link cell the link settings of its column. Mono does not copy them from the
        /// column's cell template into the cells of the rows it binds, and the link shows no text.
        /// </summary>
        private static void _applyLinkSettings(DataGridViewCell cell)
        {
            DataGridViewLinkCell link = (DataGridViewLinkCell)cell;
            DataGridViewLinkColumn column = (DataGridViewLinkColumn)cell.OwningColumn;
            link.UseColumnTextForLinkValue = column.UseColumnTextForLinkValue;
            link.ActiveLinkColor = column.ActiveLinkColor;
            link.LinkBehavior = column.LinkBehavior;
            link.LinkColor = column.LinkColor;
            link.TrackVisitedState = column.TrackVisitedState;
        }

        /// <summary>
        /// Unbinding empties the address list shown; _ourAddresses still holds the last list given
        /// to ApplyAddresses.
        /// </summary>
        private void _clearAccountDetails()
        {
            ddlAddresses.DataSource = null;
            lblUsernameValue.Text = string.Empty;
            lblAliasValue.Text = string.Empty;
        }
        private void _clearPurchaseHistory()
        {
            dgPurchaseHistory.Visible = false;
        }
        private void _clearSubscriptions()
        {
            dgSubscriptions.Visible = false;
        }


        #endregion

        #region Events

        /// <summary>
        /// Save customer (either account or address) handler
        /// </summary>
        public event EventHandler<SaveCustomerEventArgs> SaveCustomer;

        /// <summary>
        /// Show receipt handler
        /// </summary>
        public event EventHandler<ShowReceiptEventArgs> ShowReceipt;

        #endregion

    }
}
