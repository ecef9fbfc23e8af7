/*
 * Runs a three-step checkout inside one UserControl: a cart panel, an address panel and a
 * confirm-and-pay panel, switched by the Next and Back buttons through _showNextPanel and
 * _showPreviousPanel. The control gets its data by raising public request delegates, such as order
 * information, saved addresses, cards, countries and states. The host answers through public
 * callback methods such as UpdateOrder and AddressRequestFinished. Setup must be called before the
 * control is shown, because it clears every entry field and returns to the cart panel. Submitting
 * validates the card fields, builds a CreditCardInfo and raises a validation request; the outcome
 * returns through CreditCardResult, CentinelResult and OrderSubmitCompleted, which restore the
 * Submit button and cursor on failure or completion.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using ELTADOR.CoPilot.Central.Business;
using ELTADOR.CoPilot.Central.Forms;

namespace ELTADOR.CoPilot.Central.Controls
{
    public partial class CartControl : UserControl
    {
        /// <summary>
        /// Raised with a CartCloseEventArgs on Cancel, on a user-state change and after a
        /// successful submit; none of those places checks it for null, so a host must assign it
        /// before any of them can run.
        /// </summary>
        public EventHandler<CartCloseEventArgs> CartClosed;
        public EventHandler<UpdateOrderItemsEventArgs> UpdateOrderItems;
        public EventHandler RequestOrderInformation;
        /// <summary>
        /// Raised from the submit flow for every card whose resolved type value is not "9", and
        /// from the Centinel callbacks once verification lets the order continue.
        /// </summary>
        public EventHandler<ValidateCreditCardEventArgs> RequestCreditCardValidation;
        /// <summary>
        /// Raised in place of RequestCreditCardValidation when the resolved card type value equals
        /// "9".
        /// </summary>
        public EventHandler<ValidateCreditCardEventArgs> RequestMaestroValidation;
        /// <summary>
        /// The request carries the current account id from AccountCoordinator; the host answers
        /// through AddressRequestFinished.
        /// </summary>
        public EventHandler<AddressListRequestEventArgs> RequestAddressList;
        public EventHandler RequestCreditCardList;
        public EventHandler RequestCountryList;
        public EventHandler RequestStateList;
        /// <summary>
        /// Raised by _applyAddressToOrder with the saved or typed address just before the confirm
        /// panel is shown.
        /// </summary>
        public EventHandler<AddressSelectedEventArgs> OrderAddressSelected;
        /// <summary>
        /// Raised directly by Submit when the order's grand total is zero, otherwise only after
        /// CreditCardResult reports a valid card.
        /// </summary>
        public EventHandler SubmitOrder;

        public CartControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// When the component is loaded.
        /// </summary>
        /// <param name="sender">The component firing this event</param>
        /// <param name="e">The <see cref="EventArgs"/> of this event.</param>
        private void CartControl_Load(object sender, EventArgs e)
        {
            // The three list requests are raised on load so the card, country and state dropdowns
            // can be filled through the matching RequestCompleted callbacks before the user
            // reaches the address or payment step.
            if (this.RequestCreditCardList != null)
            {
                this.RequestCreditCardList(this, EventArgs.Empty);
            }

            if (this.RequestCountryList != null)
            {
                this.RequestCountryList(this, EventArgs.Empty);
            }

            if (this.RequestStateList != null)
            {
                this.RequestStateList(this, EventArgs.Empty);
            }

            // SaveCustomer is wired here and nowhere else, and _applyNameInfo raises it without a
            // null check, so Load must have run before the address step can save a customer name.
            this.SaveCustomer += new EventHandler<SaveCustomerEventArgs>(Builder.Instance.AccountCoordinator.SaveCustomer);
        }

        /// <summary>
        /// Gets everything ready to get moved to an active display.
        /// </summary>
        public void Setup()
        {
            // Order information is requested first so the host can call UpdateOrder and rebuild
            // both item lists before the cart panel is shown again.
            if (this.RequestOrderInformation != null)
            {
                this.RequestOrderInformation(this, EventArgs.Empty);
            }

            if (this.RequestAddressList != null)
            {
                this.RequestAddressList(this, new AddressListRequestEventArgs(Builder.Instance.AccountCoordinator.AccountId));
            }

            // Typed address fields are cleared so a later checkout does not reuse the previous
            // entry; SelectedIndex -1 removes any dropdown choice.
            this.txtAddress1.Text = string.Empty;
            this.txtAddress2.Text = string.Empty;
            this.txtCity.Text = string.Empty;
            this.txtState.Text = string.Empty;
            this.ddlStates.SelectedIndex = -1;
            this.txtZip.Text = string.Empty;
            this.ddlCountry.SelectedIndex = -1;
            this.txtPhone.Text = string.Empty;
            // The phone mask is fetched per account, so it is reapplied on every Setup instead of
            // once in the designer.
            this.txtPhone.Mask = Common.GetPhoneMask(Builder.Instance.AccountCoordinator.AccountId);
            // Index 0 is the prompt entry that AddressRequestFinished inserts, so this only
            // selects the prompt when nothing is selected yet and keeps a selection the user or
            // the default address already set.
            if (this.ddlAddresses.Items.Count > 0 && this.ddlAddresses.SelectedIndex == -1)
            {
                this.ddlAddresses.SelectedIndex = 0;
            }

            // All card data, including the security code, is wiped each time so a new checkout
            // starts with an empty payment form.
            this.txtCardNo.Text = string.Empty;
            this.txtIssueValue.Text = string.Empty;
            this.txtNameOnCard.Text = string.Empty;
            this.txtSecurityCode.Text = string.Empty;
            this.ddlExpMonth.SelectedIndex = -1;
            this.ddlExpYear.SelectedIndex = -1;
            this.ddlStartMonth.SelectedIndex = -1;
            this.ddlStartYear.SelectedIndex = -1;

            // _showNextPanel hides the payment section for zero-total orders; these lines restore
            // it for the next order.
            this.pnlConfirmCreditInfo.Visible = true;
            this.lblPaymentInfo.Visible = true;

            // Setup always returns to the first step: Back is disabled because no earlier panel
            // exists, and Submit stays hidden until the confirm panel.
            this.pnlCart.Visible = true;
            this.pnlCart.BringToFront();

            this.btnBack.Enabled = false;
            this.btnNext.Visible = true;
            this.btnSubmit.Visible = false;
        }

        /// <summary>
        /// When Address Request is Finished.
        /// </summary>
        /// <param name="sender">The object sending the Event.</param>
        /// <param name="e">The <see cref="AddressListEventArgs"/> of the call.</param>
        public void AddressRequestFinished(object sender, AddressListEventArgs e)
        {
            // The default of 0 keeps the prompt entry selected when no address is marked as
            // default.
            int selectedItem = 0;
            Collection<Address> addressList = e.AddressList;

            this.ddlAddresses.Items.Clear();
            // The prompt sits at index 0, so any index above 0 means a saved Address object;
            // _getSelectedAddress and _validAddress rely on that split.
            this.ddlAddresses.Items.Add(string.Format("-- {0} --", GlobalResources.CartControl_SelectAddress));

            foreach (Address address in addressList)
            {
                this.ddlAddresses.Items.Add(address);
                if (address.IsDefault)
                {
                    // FindString returns the first item whose text starts with this address's
                    // text, and a later default address overwrites an earlier one. For example,
                    // with items [prompt, A, B] and B marked default, selectedItem becomes 2.
                    selectedItem = this.ddlAddresses.FindString(address.ToString());
                }
            }

            // Setting SelectedIndex raises ddlAddresses_SelectedIndexChanged, which disables the
            // typed-address fields when a saved address ends up selected.
            this.ddlAddresses.SelectedIndex = selectedItem;
        }

        /// <summary>
        /// When the Credit Card Request is Complete.
        /// </summary>
        /// <param name="sender">The object sending the Event.</param>
        /// <param name="e">Credit Card List Event Arguments.</param>
        public void CreditCardListRequestCompleted(object sender, CreditCardListEventArgs e)
        {
            // The dropdown binds to the first table's default view; the Netsuite_id value becomes
            // the card type for North American addresses, while Submit reads the paypaluk_id
            // column of the same row for all other addresses.
            this.ddlCreditCards.DataSource = e.CreditCardList.Tables[0].DefaultView;
            this.ddlCreditCards.DisplayMember = "card_name";
            this.ddlCreditCards.ValueMember = "Netsuite_id";
        }

        /// <summary>
        /// When the Country List Request is Complete.
        /// </summary>
        /// <param name="sender">The object sending the Event.</param>
        /// <param name="e">Country List Event Arguments.</param>
        public void CountryListRequestCompleted(object sender, CountryListEventArgs e)
        {
            // Country name serves as both display text and value, so SelectedValue yields the name
            // string that ddlCountry_SelectedIndexChanged and Submit compare with "United States"
            // and "Ireland".
            this.ddlCountry.DataSource = e.CountryList;
            this.ddlCountry.DisplayMember = "country_name";
            this.ddlCountry.ValueMember = "country_name";                                             
            this.ddlCountry.SelectedValue = 1;                            
        }

        /// <summary>
        /// When the State List Request is Complete.
        /// </summary>
        /// <param name="sender">The object sending the Event.</param>
        /// <param name="e">State List Event Arguments.</param>
        public void StateListRequestCompleted(object sender, StateListEventArgs e)
        {
            // The abbreviation is the value, so for United States addresses the state stored on
            // the order is the abbr column, not the displayed name.
            this.ddlStates.DataSource = e.StateList;
            this.ddlStates.DisplayMember = "name";
            this.ddlStates.ValueMember = "abbr";
        }

        /// <summary>
        /// Handles when the user state changes (expanded or mini)
        /// </summary>
        /// <param name="state">The new user state</param>
        public void ConsumeUserChange(UserState state)
        {
            // The state argument is not read: any user-state change closes the cart, but only
            // while the control is placed in a parent.
            if (this.Parent != null)
            {
                this.CartClosed(this, new CartCloseEventArgs(true));
            }
        }

        /// <summary>
        /// When the return policy link is clicked.
        /// </summary>
        /// <param name="sender">The component firing this event</param>
        /// <param name="e">The <see cref="LinkLabelLinkClickedEventArgs"/> of this event.</param>
        private void lnkReturnPolicy_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // When Common.OpenWebsite reports that the configured URL could not be opened, the
            // user sees a general message instead of an exception.
            string url = Properties.Settings.Default.ReturnPolicyUrl;
            if (!Common.OpenWebsite(url))
            {
                DialogForm.Show(GlobalResources.General_CannotOpenWebsite, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Take the user to the next panel.
        /// </summary>
        /// <param name="sender">The component firing this event</param>
        /// <param name="e">The <see cref="EventArgs"/> of this event.</param>
        private void btnNext_Click(object sender, EventArgs e)
        {
            // Clearing the error markers before switching steps keeps markers from the previous
            // attempt from lingering; _showNextPanel sets new ones only for fields that still
            // fail.
            this.erpRequiredFields.Clear();
            this._showNextPanel();
        }

        /// <summary>
        /// Take the user to the previous panel.
        /// </summary>
        /// <param name="sender">The component firing this event</param>
        /// <param name="e">The <see cref="EventArgs"/> of this event.</param>
        private void btnBack_Click(object sender, EventArgs e)
        {
            this.erpRequiredFields.Clear();
            this._showPreviousPanel();
        }

        /// <summary>
        /// Close the cart.
        /// </summary>
        /// <param name="sender">The component firing this event</param>
        /// <param name="e">The <see cref="EventArgs"/> of this event.</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel closes the cart with the same argument used for a user-state change, leaving
            // the order untouched.
            this.CartClosed(this, new CartCloseEventArgs(true));
        }

        /// <summary>
        /// Update current quantitys for items in the cart.
        /// </summary>
        /// <param name="sender">Control sending this event.</param>
        /// <param name="e">Arguments for this event.</param>
        private void btnUpdateCart_Click(object sender, EventArgs e)
        {
            // The foreach casts every child of pnlCartItems to OrderItemControl, which holds
            // because UpdateOrder adds only those controls; UpdateValues is called on each before
            // its TheItem is collected.
            List<OrderItem> itemsToUpdate = new List<OrderItem>();
            foreach (OrderItemControl itemControl in this.pnlCartItems.Controls)
            {
                itemControl.UpdateValues();
                itemsToUpdate.Add(itemControl.TheItem);
            }

            if (this.UpdateOrderItems != null)
            {
                // Every item in the cart is sent, not only the ones whose values changed.
                this.UpdateOrderItems(this, new UpdateOrderItemsEventArgs(new Collection<OrderItem>(itemsToUpdate)));
            }
        }

        /// <summary>
        /// Apply changes for Maestro processing.
        /// </summary>
        /// <param name="sender">Control sending this event.</param>
        /// <param name="e">Arguments for this event.</param>
        private void ddlCreditCards_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The choice is made by display text: only Maestro and Solo enable the issue number
            // and start date. For any other card the issue box is cleared, and its Enabled flag
            // then tells _validateOrder and Submit to skip those fields.
            if (this.ddlCreditCards.Text == "Maestro" || this.ddlCreditCards.Text == "Solo")
            {
                this.lblIssueValue.Enabled = true;
                this.txtIssueValue.Enabled = true;
                this.ddlStartMonth.Enabled = true;
                this.ddlStartYear.Enabled = true;
            }
            else
            {
                this.lblIssueValue.Enabled = false;
                this.txtIssueValue.Clear();
                this.txtIssueValue.Enabled = false;
                this.ddlStartMonth.Enabled = false;
                this.ddlStartYear.Enabled = false;
            }
        }

        /// <summary>
        /// Handle Selected index change for ddlCountry.
        /// </summary>
        /// <param name="sender">Sender of this event.</param>
        /// <param name="e">Arguments of this event.</param>
        private void ddlCountry_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedValue can be null while the list is being bound or when nothing is selected,
            // so the visibility switch waits for a real value.
            if (this.ddlCountry.SelectedValue != null)
            {
                // Only one state input is visible at a time; _validAddress checks whichever is
                // visible, and _getSelectedAddress reads text or the dropdown value based on
                // txtState.Visible.
                bool isUnitedStates = this.ddlCountry.SelectedValue.ToString() == "United States";
                this.txtState.Visible = !isUnitedStates;
                this.ddlStates.Visible = isUnitedStates;

                if (this.ddlCountry.SelectedValue.ToString() == "Ireland")
                {
                    // Ireland fills the zip with "n/a" and locks it, so the required-field check
                    // in _validAddress still passes on a non-empty zip.
                    this.txtZip.Text = "n/a";
                    this.txtZip.Enabled = false;
                }
                else
                {
                    // Zip editability follows txtAddress1, which is disabled while a saved address
                    // is selected, and a leftover "n/a" is cleared when the user moves away from
                    // Ireland.
                    this.txtZip.Enabled = this.txtAddress1.Enabled;
                    if (this.txtZip.Text == "n/a")
                    {
                        this.txtZip.Text = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// When the selected address changes.
        /// </summary>
        /// <param name="sender">Control sending this event.</param>
        /// <param name="e">Arguments for this event.</param>
        private void ddlAddresses_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 (the prompt) or -1 means typed entry, so every control in the typed-address
            // panel, labels and dropdowns included, is enabled; a saved address disables them all.
            this.erpRequiredFields.Clear();
            bool enable = this.ddlAddresses.SelectedIndex <= 0;
            foreach (Control theControl in this.pnlTypeAddress.Controls)
            {
                theControl.Enabled = enable;
            }
        }

        /// <summary>
        /// Update the control showing the order.
        /// </summary>
        /// <param name="myOrder">The order we are putting together.</param>
        public void UpdateOrder(Order myOrder)
        {
            // Layout is suspended while the cart rows are rebuilt so the flow panel arranges them
            // once at ResumeLayout.
            this.pnlCartItems.SuspendLayout();
            this.pnlCartItems.Controls.Clear();

            for (int i = 0; i < myOrder.ProductCount; i++)
            {
                OrderItemControl temp = new OrderItemControl(myOrder[i], myOrder.Currency.Symbol);
                // Odd row indices get the alternating style: rows 1, 3, 5 are true and rows 0, 2,
                // 4 are false.
                temp.AlternatingItem = i % 2 > 0;
                temp.CanEdit = true;
                this.pnlCartItems.Controls.Add(temp);
            }

            this.pnlCartItems.ResumeLayout();

            // Each total is formatted as "symbol amount" with two decimals; for example, symbol
            // "$" and subtotal 1234.5 give "$ 1,234.50" under a culture that uses commas for
            // thousands.
            this.lblSubTotalValue.Text = string.Format(CultureInfo.CurrentCulture, "{0} {1}", myOrder.Currency.Symbol, myOrder.Subtotal.ToString("n2"));
            this.lblTaxValue.Text = string.Format(CultureInfo.CurrentCulture, "{0} {1}", myOrder.Currency.Symbol, myOrder.TaxAmount.ToString("n2"));
            this.lblOrderTotalValue.Text = string.Format(CultureInfo.CurrentCulture, "{0} {1}", myOrder.Currency.Symbol, myOrder.GrandTotal.ToString("n2"));

            // The confirm panel copies the already formatted cart totals, so both panels always
            // show identical text.
            this.lblConfirmSubTotalValue.Text = this.lblSubTotalValue.Text;
            this.lblConfirmTaxValue.Text = this.lblTaxValue.Text;
            this.lblConfirmTotalValue.Text = this.lblOrderTotalValue.Text;

            this._displayOrderItems(myOrder);

            // An empty cart disables Next, so the address and payment steps cannot be reached with
            // zero products.
            this.btnNext.Enabled = myOrder.ProductCount > 0;            
        }

        /// <summary>
        /// When the card validation process is complete.
        /// </summary>
        /// <param name="sender">Object that fired this event.</param>
        /// <param name="e">Arguments for this event.</param>
        public void CreditCardResult(object sender, CreditCardValidationCompletedEventArgs e)
        {
            // A valid card goes straight to order submission; Submit stays disabled until
            // OrderSubmitCompleted re-enables it.
            if (e.ValidCard)
            {
                if (this.SubmitOrder != null)
                {
                    this.SubmitOrder(this, EventArgs.Empty);
                }
            }
            else
            {
                // A blank error message from the validator falls back to the general error text,
                // and Submit is re-enabled so the user can correct the card and retry.
                if (string.IsNullOrEmpty(e.ErrorMessage))
                {
                    DialogForm.Show(GlobalResources.Error_General, MessageBoxButtons.OK);
                }
                else
                {
                    DialogForm.Show(e.ErrorMessage, MessageBoxButtons.OK);
                }
                
                this.btnSubmit.Enabled = true;
            }
            
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// When the submit button is clicked.
        /// </summary>
        /// <param name="sender">The component firing this event</param>
        /// <param name="e">The <see cref="EventArgs"/> of this event.</param>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            this.erpRequiredFields.Clear();
            // A zero grand total skips all card validation and submits at once, which matches the
            // confirm panel hiding the payment fields for such orders.
            if (Builder.Instance.StoreCoordinator.MyOrder.GrandTotal == 0)
            {
                this.Cursor = Cursors.WaitCursor;
                this.btnSubmit.Enabled = false;

                if (this.SubmitOrder != null)
                {
                    this.SubmitOrder(this, EventArgs.Empty);
                }
            }                                  
            else if (this.RequestCreditCardValidation != null)
            {
                int cvv;
                int issueValue;
                int expMonth;
                int expYear;
                // _validateOrder stops at the first bad field and marks it; on success its out
                // values hold the parsed CVV, issue number and expiry.
                bool validOrder = this._validateOrder(out cvv, out issueValue, out expMonth, out expYear);
                if (validOrder)
                {
                    this.Cursor = Cursors.WaitCursor;
                    this.btnSubmit.Enabled = false;
                    CreditCardInfo cardInfo = new CreditCardInfo();
                    cardInfo.CustomerName = this.txtNameOnCard.Text;
                    cardInfo.Email = Builder.Instance.AccountCoordinator.AccountEmail;
                    cardInfo.CardNumber = this.txtCardNo.Text;
                    // CardType first holds the Netsuite_id value and is reassigned below once the
                    // billing country is known.
                    cardInfo.CardType = this.ddlCreditCards.SelectedValue.ToString();
                    cardInfo.CVV = cvv;

                    // Index above 0 means a saved Address object; otherwise billing data comes
                    // from the typed fields, using the state dropdown value only for United
                    // States.
                    if (this.ddlAddresses.SelectedIndex > 0)
                    {
                        Address addr = this.ddlAddresses.SelectedItem as Address;
                        cardInfo.Address = addr.Address1;
                        cardInfo.City = addr.City;
                        cardInfo.State = addr.State;
                        cardInfo.ZipCode = addr.Zip;
                        cardInfo.Country = addr.Country;
                    }
                    else
                    {
                        cardInfo.Address = this.txtAddress1.Text;
                        cardInfo.City = this.txtCity.Text;
                        cardInfo.ZipCode = this.txtZip.Text;
                        cardInfo.Country = this.ddlCountry.SelectedValue.ToString();
                        if (cardInfo.Country != "United States")
                        {
                            cardInfo.State = this.txtState.Text.ToString(CultureInfo.CurrentCulture);
                        }
                        else
                        {
                            cardInfo.State = this.ddlStates.SelectedValue.ToString();
                        }
                    }

                    // The expiration is set to the last day of the chosen month; for example,
                    // month 2 of a leap year gives day 29.
                    cardInfo.ExpirationDate = new DateTime(expYear, expMonth, DateTime.DaysInMonth(expYear, expMonth));
                    DataRowView selectedCardItem = this.ddlCreditCards.SelectedItem as DataRowView;

                    bool isNorthAmerica = Common.IsNorthAmericanAccount(cardInfo.Country);
                    // A card that needs an issue number (Maestro or Solo) is refused for a North
                    // American billing country; the error is shown on the card dropdown and the
                    // button and cursor are restored before returning.
                    if (isNorthAmerica && this.txtIssueValue.Enabled)
                    {
                        this.erpRequiredFields.SetError(this.ddlCreditCards, GlobalResources.CartControl_InvalidCardRegion);
                        this.Cursor = Cursors.Default;
                        this.btnSubmit.Enabled = true;
                        return;
                    }
                    else if (isNorthAmerica)
                    {
                        cardInfo.CardType = this.ddlCreditCards.SelectedValue.ToString();
                    }
                    else
                    {
                        // Billing countries outside North America use the paypaluk_id column of
                        // the selected card row instead of Netsuite_id.
                        cardInfo.CardType = selectedCardItem["paypaluk_id"].ToString();
                    }

                    // Start year and month are parsed from the dropdown text with the invariant
                    // culture, and the start date is the first day of that month; _validateOrder
                    // has already required both selections.
                    if (this.txtIssueValue.Enabled)
                    {
                        cardInfo.IssueValue = issueValue;
                        int startYear = int.Parse(this.ddlStartYear.SelectedItem.ToString(), CultureInfo.InvariantCulture);
                        int startMonth = int.Parse(this.ddlStartMonth.SelectedItem.ToString(), CultureInfo.InvariantCulture);
                        cardInfo.StartDate = new DateTime(startYear, startMonth, 1);
                    }

                    ValidateCreditCardEventArgs ccArgs = new ValidateCreditCardEventArgs(cardInfo);
                    // The type value compared here is the one resolved above, so the same card can
                    // take different paths depending on the billing country.
                    if (cardInfo.CardType == "9")
                    {
                        this.RequestMaestroValidation(this, ccArgs);
                    }
                    else
                    {
                        this.RequestCreditCardValidation(this, ccArgs);
                    }
                }
            }
        }

        /// <summary>
        /// When the centinel process has returned.
        /// </summary>
        /// <param name="sender">Service sending this event.</param>
        /// <param name="e">Arguments for this event.</param>
        public void CentinelResult(object sender, CentinelVerificationCompleteEventArgs e)
        {
            // When Continue is false, the Centinel error is shown and Submit and the cursor are
            // restored.
            if (e.Continue)
            {
                CentinelReturn values = e.CentinelValues;
                // An enrolled card opens MaestroForm modally, and its result is handled by
                // mf_VerificationComplete; a card that is not enrolled goes straight to standard
                // validation with the card data carried back in the Centinel values.
                if (values.Enrolled)
                {
                    MaestroForm mf = new MaestroForm();
                    mf.CentinelObject = e.CentinelValues;
                    mf.VerificationComplete += new EventHandler<CentinelVerificationCompleteEventArgs>(this.mf_VerificationComplete);
                    mf.ShowDialog();
                }
                else
                {
                    this.RequestCreditCardValidation(this, new ValidateCreditCardEventArgs(e.CentinelValues.CardData));
                }
            }
            else
            {
                DialogForm.Show(e.CentinelValues.ErrorMessage, MessageBoxButtons.OK);
                this.btnSubmit.Enabled = true;
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// When the secureaccess form is done.
        /// </summary>
        /// <param name="sender">The component firing this event</param>
        /// <param name="e">The <see cref="CentinelVerificationCompleteEventArgs"/> of this event.</param>
        private void mf_VerificationComplete(object sender, CentinelVerificationCompleteEventArgs e)
        {
            // Continuing sends the card data to standard validation, and CreditCardResult finishes
            // that path; stopping only re-enables Submit.
            if (e.Continue)
            {
                this.RequestCreditCardValidation(this, new ValidateCreditCardEventArgs(e.CentinelValues.CardData));
            }
            else
            {
                this.btnSubmit.Enabled = true;
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// When the web service call for order completion is done.
        /// </summary>
        /// <param name="sender">Object that is firing this call.</param>
        /// <param name="e">Arguments for this event.</param>
        public void OrderSubmitCompleted(object sender, OrderSubmitCompletedEventArgs e)
        {
            // On success, Setup resets the form and re-requests order data before the cart closes
            // with false and the returned order salt; on failure the message is shown and the form
            // stays on the confirm panel.
            if (e.Success)
            {
                this.Setup();
                this.CartClosed(this, new CartCloseEventArgs(false, e.OrderSalt));
            }
            else
            {
                DialogForm.Show(e.ErrorMessage, MessageBoxButtons.OK);
            }

            this.btnSubmit.Enabled = true;
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Shows the next panel and hides the current panel.
        /// </summary>
        private void _showNextPanel()
        {
            // Cart to address: the name fields are shown only when the account lacks a first or
            // last name, per _nameInfoSet.
            if (this.pnlCart.Visible)
            {
                this.pnlAddress.Visible = true;
                this.pnlAddress.BringToFront();
                this.btnBack.Enabled = true;
                this.btnNext.Visible = true;
                this.btnSubmit.Visible = false;

                this.pnlCart.Visible = false;
                this.pnlConfirm.Visible = false;

                this.lblFirstName.Visible = this.lblLastName.Visible = this.txtFirstName.Visible = this.txtLastName.Visible = !this._nameInfoSet();
            }
            else if (this.pnlAddress.Visible)
            {
                // Address and name are both validated before either result is used, so every
                // failing field gets its error marker in one pass; a valid name is saved at once,
                // even if the address then fails.
                bool validAddress = this._validAddress();
                bool validName = true;
                bool validCurrency = true;

                if (!this._nameInfoSet())
                {
                    if (this._validateName())
                    {
                        this._applyNameInfo();
                    }
                    else
                    {
                        validName = false;
                    }
                }

                if (validAddress)
                {
                    Address selectedAddress = this._getSelectedAddress();
                    // A North American address requires the store's current currency to have id 1;
                    // any other currency shows a dialog and keeps the user on the address step.
                    if (Common.IsNorthAmericanAccount(selectedAddress.Country))
                    {
                        Currency myCurrency = Builder.Instance.StoreCoordinator.CurrentCurrency;
                        if (myCurrency.CurrencyId != 1)
                        {
                            validCurrency = false;
                            DialogForm.Show(GlobalResources.Store_WrongCurrency, MessageBoxButtons.OK);
                        }
                    }
                }

                if (validAddress)
                {
                    if (validName)
                    {
                        if (validCurrency)
                        {
                            // Applying the address fills the confirm summary and raises
                            // OrderAddressSelected before the confirm panel is shown.
                            this._applyAddressToOrder();

                            // With a zero total, the payment inputs and their heading are hidden;
                            // Setup shows them again.
                            if (Builder.Instance.StoreCoordinator.MyOrder.GrandTotal == 0)
                            {
                                this.pnlConfirmCreditInfo.Visible = false;
                                this.lblPaymentInfo.Visible = false;
                            }

                            this.pnlConfirm.Visible = true;
                            this.pnlConfirm.BringToFront();
                            this.btnBack.Enabled = true;
                            this.btnNext.Visible = false;
                            this.btnSubmit.Visible = true;

                            this.pnlCart.Visible = false;
                            this.pnlAddress.Visible = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows the previous panel and hides the current panel.
        /// </summary>
        private void _showPreviousPanel()
        {
            // Back moves one step only: address returns to cart, confirm returns to address, and
            // nothing happens on the cart panel.
            if (this.pnlAddress.Visible)
            {
                this.pnlCart.Visible = true;
                this.pnlCart.BringToFront();
                this.btnBack.Enabled = false;
                this.btnNext.Visible = true;
                this.btnSubmit.Visible = false;
                this.pnlAddress.Visible = false;
                this.pnlConfirm.Visible = false;
            }
            else if (this.pnlConfirm.Visible)
            {
                this.pnlAddress.Visible = true;
                this.pnlAddress.BringToFront();
                this.btnBack.Enabled = true;
                this.btnNext.Visible = true;
                this.btnSubmit.Visible = false;

                this.pnlCart.Visible = false;
                this.pnlConfirm.Visible = false;

                // Name visibility is recomputed because a name saved on the way forward removes
                // the need to ask again.
                this.lblFirstName.Visible = this.lblLastName.Visible = this.txtFirstName.Visible = this.txtLastName.Visible = !this._nameInfoSet();
            }
        }

        /// <summary>
        /// Do basic validation on the address fields.
        /// </summary>
        /// <returns>True if valid; false otherwise.</returns>
        private bool _validAddress()
        {
            bool valid = true;
            // Only typed entry is checked; a selected saved address is always treated as valid.
            if (this.ddlAddresses.SelectedIndex <= 0)
            {
                foreach (Control ctrl in this.pnlTypeAddress.Controls)
                {
                    TextBox currentBox = ctrl as TextBox;
                    if (currentBox != null)
                    {
                        // Each text box is trimmed in place, so the trimmed text is what
                        // _getSelectedAddress later reads.
                        currentBox.Text = currentBox.Text.Trim();
                        // A box is required when it is visible and its Tag is null; txtAddress2
                        // carries "Optional", and the hidden state box is skipped. The phone is a
                        // MaskedTextBox, not a TextBox, so the cast skips it and it is checked
                        // below.
                        if (currentBox.Visible && currentBox.Tag == null && string.IsNullOrEmpty(currentBox.Text))
                        {
                            this.erpRequiredFields.SetError(currentBox, GlobalResources.CartControl_Required_Field);
                            valid = false;
                        }
                    }
                }

                if (this.ddlStates.Visible)
                {
                    if (this.ddlStates.SelectedIndex < 0)
                    {
                        valid = false;
                        this.erpRequiredFields.SetError(this.ddlStates, GlobalResources.CartControl_Select_State);
                    }
                }

                if (this.ddlCountry.SelectedIndex < 0)
                {
                    valid = false;
                    this.erpRequiredFields.SetError(this.ddlCountry, GlobalResources.CartControl_Select_Country);
                }

                // Excluding prompts and literals makes Text hold only typed characters, so an
                // empty phone passes and a partial one fails; for a mask with ten digit positions
                // and three typed, Text is three characters and MaskCompleted is false.
                this.txtPhone.TextMaskFormat = MaskFormat.ExcludePromptAndLiterals;
                bool phonePopulated = this.txtPhone.Text.Length > 0;
                if (phonePopulated && !this.txtPhone.MaskCompleted)
                {
                    valid = false;
                    this.erpRequiredFields.SetError(this.txtPhone, GlobalResources.CartControl_Invalid_Phone);
                }

                // The display format is restored, so _getSelectedAddress stores the phone with its
                // literals.
                this.txtPhone.TextMaskFormat = MaskFormat.IncludePromptAndLiterals;
            }

            return valid;
        }

        /// <summary>
        /// Do basic validation on the a name.
        /// </summary>
        /// <returns>True if valid; false otherwise.</returns>
        private bool _validateName()
        {
            bool valid = true;
            // Blank or whitespace-only names fail, but _applyNameInfo stores the untrimmed text.
            if (string.IsNullOrEmpty(this.txtFirstName.Text.Trim()))
            {
                valid = false;
                this.erpRequiredFields.SetError(this.txtFirstName, GlobalResources.CartControl_Required_Field);
            }

            if (string.IsNullOrEmpty(this.txtLastName.Text.Trim()))
            {
                valid = false;
                this.erpRequiredFields.SetError(this.txtLastName, GlobalResources.CartControl_Required_Field);
            }

            return valid;
        }

        /// <summary>
        /// Applies the name info if needed.
        /// </summary>
        private void _applyNameInfo()
        {
            // The names are set on AccountCoordinator before SaveCustomer is raised, so the
            // handler wired in Load sees the new values.
            Builder.Instance.AccountCoordinator.CustomerFirstName = this.txtFirstName.Text;
            Builder.Instance.AccountCoordinator.CustomerLastName = this.txtLastName.Text;

            this.SaveCustomer(this, new SaveCustomerEventArgs(null, false));
        }

        /// <summary>
        /// When the SaveCustomerEvent happens
        /// </summary>
        public event EventHandler<SaveCustomerEventArgs> SaveCustomer;

        /// <summary>
        /// Verifies if name information has been set.
        /// </summary>
        /// <returns>True if set; false otherwise.</returns>
        private bool _nameInfoSet()
        {
            // Both names must be non-blank after trimming; a missing first or last name alone
            // makes the address step ask for both.
            if (Builder.Instance.AccountCoordinator.CustomerFirstName.Trim().Length == 0 || Builder.Instance.AccountCoordinator.CustomerLastName.Trim().Length == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Applies the address information to the order.
        /// </summary>
        private void _applyAddressToOrder()
        {
            Address selectedAddress = this._getSelectedAddress();

            // The confirm panel shows the address's own formatted text, whether the address was
            // saved or typed.
            this.lblSelectedAddressInfo.Text = selectedAddress.FormattedString();
            if (this.OrderAddressSelected != null)
            {
                this.OrderAddressSelected(this, new AddressSelectedEventArgs(selectedAddress));
            }
        }

        /// <summary>
        /// Returns the selected address from either the typed or existing info.
        /// </summary>
        /// <returns>A Address representing the user's selected address information.</returns>
        private Address _getSelectedAddress()
        {
            Address selectedAddress = null;
            // Index above 0 returns the saved Address object itself; otherwise a new Address is
            // built from the typed fields, the account's full name and account id.
            if (this.ddlAddresses.SelectedIndex > 0)
            {
                selectedAddress = this.ddlAddresses.SelectedItem as Address;
            }
            else
            {
                selectedAddress = new Address();
                selectedAddress.ShippingName = Builder.Instance.AccountCoordinator.FullName;
                selectedAddress.Address1 = this.txtAddress1.Text;
                selectedAddress.Address2 = this.txtAddress2.Text;
                selectedAddress.City = this.txtCity.Text;
                selectedAddress.Country = this.ddlCountry.SelectedValue.ToString();
                selectedAddress.Zip = this.txtZip.Text;
                selectedAddress.CustomerId = Builder.Instance.AccountCoordinator.AccountId;

                string phone = this.txtPhone.Text;
                // An incomplete mask stores an empty phone; _validAddress has already rejected a
                // partial phone, so this mainly covers an empty phone box.
                if (!this.txtPhone.MaskCompleted)
                {
                    phone = string.Empty;
                }

                selectedAddress.HomePhone = phone;
                if (this.txtState.Visible)
                {
                    selectedAddress.State = this.txtState.Text.ToString();
                }
                else
                {
                    selectedAddress.State = this.ddlStates.SelectedValue.ToString();
                }
            }

            return selectedAddress;
        }

        /// <summary>
        /// Validate the order.
        /// </summary>
        /// <param name="cvv">Card Verification Value.</param>
        /// <param name="issueValue">Card Issue Value.</param>
        /// <param name="expireMonth">Card Expiration Month.</param>
        /// <param name="expireYear">Card Expiration Year.</param>
        /// <returns>True if valid; false otherwise.</returns>
        private bool _validateOrder(out int cvv, out int issueValue, out int expireMonth, out int expireYear)
        {
            // The out values are given defaults first so every early return leaves them assigned.
            cvv = 0;
            issueValue = 0;
            expireMonth = 1;
            expireYear = 2008;

            // Checks run in a fixed order and return at the first failure, so only one field is
            // marked per Submit click.
            bool valid = !string.IsNullOrEmpty(this.txtNameOnCard.Text.Trim());
            if (!valid)
            {
                this.erpRequiredFields.SetError(this.txtNameOnCard, GlobalResources.CartControl_MissingName);
                return false;
            }

            valid = !string.IsNullOrEmpty(this.txtCardNo.Text.Trim());
            if (!valid)
            {
                this.erpRequiredFields.SetError(this.txtCardNo, GlobalResources.CartControl_MissingCCNumber);
                return false;
            }

            // Month and year are parsed from the selected item's text; a missing selection or
            // non-numeric text marks that dropdown.
            valid = this.ddlExpMonth.SelectedItem != null && int.TryParse(this.ddlExpMonth.SelectedItem.ToString(), out expireMonth);
            if (!valid)
            {
                this.erpRequiredFields.SetError(this.ddlExpMonth, GlobalResources.CartControl_SelectMonth);
                return false;
            }

            valid = this.ddlExpYear.SelectedItem != null && int.TryParse(this.ddlExpYear.SelectedItem.ToString(), out expireYear);
            if (!valid)
            {
                this.erpRequiredFields.SetError(this.ddlExpYear, GlobalResources.CartControl_SelectYear);
                return false;
            }

            // A card is accepted if its year is later than the current year, or it is the current
            // year with a month no earlier than now. With the current month 3, month 3 passes,
            // month 2 fails, and any month of next year passes.
            valid = (expireMonth >= DateTime.Now.Month && expireYear == DateTime.Now.Year) || expireYear > DateTime.Now.Year;
            if (!valid)
            {
                this.erpRequiredFields.SetError(this.ddlExpYear, GlobalResources.CartControl_InvalidExpiration);
                return false;
            }

            valid = int.TryParse(this.txtSecurityCode.Text, out cvv);
            if (!valid)
            {
                this.erpRequiredFields.SetError(this.txtSecurityCode, GlobalResources.CartControl_MustBeNumeric);
                return false;
            }

            // Issue number and start dates are required only while the issue box is enabled, which
            // ddlCreditCards_SelectedIndexChanged allows just for Maestro and Solo.
            if (this.txtIssueValue.Enabled)
            {
                valid = int.TryParse(this.txtIssueValue.Text, out issueValue);
                if (!valid)
                {
                    this.erpRequiredFields.SetError(this.txtIssueValue, GlobalResources.CartControl_MustBeNumeric);
                    return false;
                }

                if (this.ddlStartMonth.SelectedItem == null)
                {
                    this.erpRequiredFields.SetError(this.ddlStartMonth, GlobalResources.CartControl_SelectMonth);
                    return false;
                }

                if (this.ddlStartYear.SelectedItem == null)
                {
                    this.erpRequiredFields.SetError(this.ddlStartYear, GlobalResources.CartControl_SelectYear);
                    return false;
                }
            }

            return valid;
        }

        /// <summary>
        /// Displays the order items to the user for confirmation.
        /// </summary>
        /// <param name="myOrder">Order to display.</param>
        private void _displayOrderItems(Order myOrder)
        {
            // Mirrors the cart rows into the confirm panel with editing turned off, using the same
            // alternating-row rule as UpdateOrder.
            this.pnlConfirmCartItems.SuspendLayout();
            this.pnlConfirmCartItems.Controls.Clear();

            for (int i = 0; i < myOrder.ProductCount; i++)
            {
                OrderItemControl temp = new OrderItemControl(myOrder[i], myOrder.Currency.Symbol);
                temp.AlternatingItem = i % 2 > 0;
                temp.CanEdit = false;
                this.pnlConfirmCartItems.Controls.Add(temp);
            }

            this.pnlConfirmCartItems.ResumeLayout();
        }
    }
}
