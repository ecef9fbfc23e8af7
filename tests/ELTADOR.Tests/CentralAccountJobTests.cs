/*
 * Drives Central's account and internet-permission flows as a user would, by setting controls and
 * invoking the screens' private handlers through fixture helpers that reach members by name. Work
 * on controls runs inside _central.OnUserInterface, while waits and direct store checks run on the
 * test thread. The tests share the Builder, InternetConnection and CoordinatorContent singletons
 * and the store's log-on state, so most of them first log off or log on through the helpers. Any
 * setting or event subscription a test changes is put back in a finally block. The "Device folder"
 * collection keeps these tests from running alongside others that use that folder.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using ELTADOR.Controls;
using ELTADOR.CoPilot.Central;
using ELTADOR.CoPilot.Central.Business;
using ELTADOR.CoPilot.Central.Controls;
using ELTADOR.CoPilot.Central.Forms;
using Xunit;
using static ELTADOR.Tests.CentralFixture;
using Store = ELTADOR.CoPilot.Central.Business.ELTADORStore;

namespace ELTADOR.Tests
{
    /// <summary>
    /// Central's internet permission and account jobs, driven through the handlers of its screens as
    /// Builder joins them, against the store stand-in.
    /// </summary>
    [Collection("Device folder")]
    public class CentralAccountJobTests : IClassFixture<CentralFixture>
    {
        /// <summary>
        /// One CentralFixture serves every test in the class, so the running app, its window and
        /// the store carry over from test to test.
        /// </summary>
        private readonly CentralFixture _central;

        public CentralAccountJobTests(CentralFixture central)
        {
            _central = central;
        }

        [Fact]
        public void OptionsTurnAutoConnectOffAndTheInternetFormGrantsAccessAndTurnsItOn()
        {
            InternetConnection connection = InternetConnection.Instance;
            // The result is ignored; the menu assertion below expects the connection to be in its
            // online state.
            connection.ConnectedToInternet();
            MainForm form = Builder.Instance.FormMain;
            // Saved so that the finally block can restore the stored choice.
            object saved = Settings()["AutoConnectInternet"];
            EventHandler<InternetRequestEventArgs> ask = (s, e) => { };
            // The request opens a modal form: left out here.
            connection.DisplayInternetForm -= form.ConsumeDisplayInternetForm;
            // A handler stays subscribed while the form's own handler is removed; the finally
            // block swaps the two back.
            connection.DisplayInternetForm += ask;
            try
            {
                _central.OnUserInterface(() =>
                {
                    OptionsControl options = form.CentralOptionsView;
                    Find<CheckBox>(options, "chkAutoConnect").Checked = false;
                    // Apply copies the unchecked box into both the connection and the stored
                    // setting, which the two assertions check.
                    Call(options, "btnApply_Click", options, EventArgs.Empty);
                    Assert.False(connection.AutoConnect, "auto-connect after Apply");
                    Assert.False((bool)Settings()["AutoConnectInternet"], "setting after Apply");

                    // Disconnected without auto-connect, nothing goes online until the user says yes.
                    ToolStripMenuItem connect = Field<ToolStripMenuItem>(form, "mnuConnect");
                    Assert.Equal(Text("MainForm_Disconnect"), connect.Text);
                    // While online, the item reads Disconnect; clicking it flips the text to
                    // Connect, and with auto-connect off the connection then reports offline.
                    Call(form, "mnuConnect_Click", form, EventArgs.Empty);
                    Assert.Equal(Text("MainForm_Connect"), connect.Text);
                    Assert.False(connection.ConnectedToInternet(), "online after Disconnect");

                    // The form is built directly rather than through the event, so no modal loop
                    // runs; using disposes it after the click.
                    using (InternetForm internetForm = new InternetForm())
                    {
                        Find<CheckBox>(internetForm, "chkAlwaysConnect").Checked = true;
                        // Yes with "always connect" checked must turn auto-connect on, persist it,
                        // go online and update both the menu and the navigator label.
                        Call(internetForm, "btnYes_Click", internetForm, EventArgs.Empty);
                    }
                    Assert.True(connection.AutoConnect);
                    Assert.True((bool)Settings()["AutoConnectInternet"]);
                    Assert.True(connection.ConnectedToInternet());
                    Assert.Equal(Text("MainForm_Disconnect"), connect.Text);
                    Assert.Equal("Online", Field<Label>(Builder.Instance.Navigator, "lblConnection").Text);
                });
            }
            finally
            {
                // The form's handler, auto-connect, access permission and setting are restored,
                // and Save persists them so that later tests and the next start see the original
                // values.
                connection.DisplayInternetForm -= ask;
                connection.DisplayInternetForm += form.ConsumeDisplayInternetForm;
                connection.AutoConnect = true;
                connection.SetAccessPermitted(true);
                Settings()["AutoConnectInternet"] = saved;
                Settings().Save();
            }
        }

        [Fact]
        public void LogOnShowsTheAccountPage()
        {
            LogOn("driver@example.com", "Drive2026", false);
            _central.OnUserInterface(() =>
            {
                Builder b = Builder.Instance;
                // The account id and alias come from the store's record for this email.
                Assert.True(b.AccountCoordinator.LoggedOn);
                Assert.Equal(1001, b.AccountCoordinator.AccountId);
                Assert.Same(b.MyAccount, b.FormMain.CurrentView);
                AccountInfoControl info = Field<AccountInfoControl>(b.MyAccount, "_accountInfoControl");
                // The info control sits two levels below the account page when it is the screen
                // being shown; later tests use the same Parent.Parent check to tell which screen
                // is up.
                Assert.Same(b.MyAccount, info.Parent.Parent);
                Assert.Equal("driver@example.com", Field<Label>(info, "lblUsernameValue").Text);
                Assert.Equal("Dana", Field<Label>(info, "lblAliasValue").Text);
                Assert.Equal(Text("MainForm_Logout"), Field<ToolStripMenuItem>(b.FormMain, "mnuLogOn").Text);
            });
        }

        [Fact]
        public void LogOffFromTheMenuReturnsToTheLogin()
        {
            LogOn("driver@example.com", "Drive2026", false);
            _central.OnUserInterface(() =>
            {
                Builder b = Builder.Instance;
                // While logged on, the log-on menu item logs off, and its text goes back to Login.
                Call(b.FormMain, "mnuLogOn_Click", b.FormMain, EventArgs.Empty);
                Assert.False(b.AccountCoordinator.LoggedOn);
                Assert.Same(Field<LoginControl>(b.MyAccount, "_loginControl").Parent.Parent, b.MyAccount);
                Assert.Equal(Text("MainForm_Login"), Field<ToolStripMenuItem>(b.FormMain, "mnuLogOn").Text);
            });
        }

        [Fact]
        public void StayLoggedOnKeepsTheAccountForTheNextStartOnlyWhenChecked()
        {
            // The checked box keeps the account, so a fresh manager reports exactly one LoggedOn
            // while it loads.
            LogOn("driver@example.com", "Drive2026", true);
            Assert.Equal(new[] { UserState.LoggedOn }, NextStart());

            // LogOn logs off first, and logging on unchecked leaves nothing for the next start, so
            // no state is raised.
            LogOn("driver@example.com", "Drive2026", false);
            Assert.Empty(NextStart());
        }

        /// <summary>The states the account of the next start reports while it loads.</summary>
        private static UserState[] NextStart()
        {
            // Initialize on a new AccountManager plays out a fresh start; the states it raises are
            // collected in order.
            List<UserState> states = new List<UserState>();
            AccountManager nextStart = new AccountManager();
            nextStart.UserStateChange += s => states.Add(s);
            nextStart.Initialize();
            // LoggedOn must agree with whether any state was raised, so the returned array alone
            // tells both.
            Assert.Equal(states.Count > 0, nextStart.LoggedOn);
            return states.ToArray();
        }

        [Fact]
        public void WrongPasswordKeepsTheLoginScreen()
        {
            Builder b = Builder.Instance;
            List<UserState> states = new List<UserState>();
            UserStateChangeEventHandler seen = s => states.Add(s);
            // The account page answers a failed log on with a modal message: left out here.
            UserStateChangeEventHandler message = (UserStateChangeEventHandler)Delegate.CreateDelegate(
                typeof(UserStateChangeEventHandler), b.MyAccount, Method(b.MyAccount, "ConsumeUserChange"));
            // Logging off first makes the attempt below start from the login screen.
            LogOff();
            b.AccountCoordinator.UserStateChange -= message;
            b.AccountCoordinator.UserStateChange += seen;
            try
            {
                // The password differs from the account's, so the store refuses the log on.
                _central.OnUserInterface(() => EnterLogOn("driver@example.com", "Drive2027", false));
            }
            finally
            {
                b.AccountCoordinator.UserStateChange -= seen;
                b.AccountCoordinator.UserStateChange += message;
            }

            // A refused log on reports LoggingOn and then BadCredentials, and nothing else.
            Assert.Equal(new[] { UserState.LoggingOn, UserState.BadCredentials }, states.ToArray());
            Assert.False(b.AccountCoordinator.LoggedOn);
            _central.OnUserInterface(() =>
                Assert.Same(Field<LoginControl>(b.MyAccount, "_loginControl").Parent.Parent, b.MyAccount));
        }

        [Fact]
        public void ResetPasswordReturnsToTheLoginOnlyForAKnownEmail()
        {
            LogOff();
            _central.OnUserInterface(() =>
            {
                MyAccountControl account = Builder.Instance.MyAccount;
                LoginControl login = Field<LoginControl>(account, "_loginControl");
                ResetPasswordControl reset = Field<ResetPasswordControl>(account, "_resetPasswordControl");

                // Opens the reset screen from the login control, as its link would.
                Call(account, "_showResetControl", login, EventArgs.Empty);
                reset.UserName = "nobody@example.com";
                // An unknown email keeps the reset screen shown and leaves PasswordChanged false.
                Call(account, "_resetPassword", reset, EventArgs.Empty);
                Assert.Same(account, reset.Parent.Parent);
                Assert.False(reset.PasswordChanged);

                reset.UserName = "driver@example.com";
                // A known email sends the page back to the login screen.
                Call(account, "_resetPassword", reset, EventArgs.Empty);
                Assert.Same(account, login.Parent.Parent);
            });
        }

        [Fact]
        public void CreateAccountSavesTheCustomerAndLogsOn()
        {
            // Guid format "N" gives 32 hex digits without dashes, so each run creates an address
            // the store has not seen.
            string email = "new-" + Guid.NewGuid().ToString("N") + "@example.com";
            _central.ShowMainWindow();
            LogOff();
            _central.OnUserInterface(() =>
            {
                // A cancelled new account leaves the tabs for the next log on.
                Builder b = Builder.Instance;
                AccountInfoControl info = ShownAccountInfo();
                // Starting and then cancelling a new account before logging on checks that the
                // cancel does not leave the account tabs hidden.
                Call(b.MyAccount, "_createNewAccount", b.MyAccount, EventArgs.Empty);
                Call(info, "btnCancelAccount_Click", info, EventArgs.Empty);
            });
            LogOn("driver@example.com", "Drive2026", false);
            _central.OnUserInterface(() =>
            {
                AccountInfoControl info = ShownAccountInfo();
                // Both tab buttons must be visible for the logged-on user after the cancelled
                // creation.
                Assert.True(Field<Control>(info, "btnMyAccount").Visible && Field<Control>(info, "btnHistory").Visible);
            });
            LogOff();
            _central.OnUserInterface(() =>
            {
                Builder b = Builder.Instance;
                AccountInfoControl info = ShownAccountInfo();
                Call(b.MyAccount, "_createNewAccount", b.MyAccount, EventArgs.Empty);
                Assert.True(info.CreateAccountMode);

                Field<TextBox>(info, "txtEmail").Text = email;
                Field<TextBox>(info, "txtUserName").Text = "Nora";
                Field<TextBox>(info, "txtLastName").Text = "Newman";
                Field<TextBox>(info, "txtPassword").Text = "Start2026";
                // Saving in create mode creates the customer and logs on; the control leaves
                // create mode and the username label shows the email.
                Call(info, "btnSaveAccountInfo_Click", info, EventArgs.Empty);

                Assert.True(b.AccountCoordinator.LoggedOn);
                Assert.False(info.CreateAccountMode);
                Assert.Equal(email, Field<Label>(info, "lblUsernameValue").Text);
            });
            // Checked at the store itself: the new credentials log on with a positive customer id.
            Assert.True(Common.StoreService.CustomerLoginSSO(email, "Start2026").CustomerID > 0);
        }

        [Fact]
        public void EditedAccountDetailsAreSavedToTheStore()
        {
            // A fresh customer keeps the edit from touching the shared test account.
            string email = NewCustomer("Secret2026");
            LogOn(email, "Secret2026", false);
            _central.OnUserInterface(() =>
            {
                AccountInfoControl info = ShownAccountInfo();
                // Edit mode fills the boxes from the account, so the email box holds the log-on
                // email.
                Call(info, "btnEditAccount_Click", info, EventArgs.Empty);
                Assert.Equal(email, Field<TextBox>(info, "txtEmail").Text);
                Field<TextBox>(info, "txtUserName").Text = "Renamed";
                // The current password is typed in again together with the edit before saving.
                Field<TextBox>(info, "txtPassword").Text = "Secret2026";
                Call(info, "btnSaveAccountInfo_Click", info, EventArgs.Empty);
                Assert.Equal("Renamed", Field<Label>(info, "lblAliasValue").Text);
            });
            // The user-name box is saved as the store's FirstName.
            Assert.Equal("Renamed", Common.StoreService.CustomerLoginSSO(email, "Secret2026").FirstName);
        }

        [Fact]
        public void ChangedPasswordLogsOnAtTheStore()
        {
            string email = NewCustomer("Secret2026");
            LogOn(email, "Secret2026", false);
            _central.OnUserInterface(() =>
            {
                AccountInfoControl info = ShownAccountInfo();
                Call(info, "btnChangePW_Click", info, EventArgs.Empty);
                // What is typed into a password box is masked, as on the log-on page.
                Assert.All(new[] { "txtCurrentPassword", "txtNewPW", "txtConfirmNewPW" }, box => Assert.Equal('*', Field<TextBox>(info, box).PasswordChar));
                Field<TextBox>(info, "txtCurrentPassword").Text = "Secret2026";
                Field<TextBox>(info, "txtNewPW").Text = "Changed2026";
                Field<TextBox>(info, "txtConfirmNewPW").Text = "Changed2026";
                // The current, new and confirm boxes hold matching values, so the change should be
                // accepted.
                Call(info, "btnSavePW_Click", info, EventArgs.Empty);
            });
            // After the change the new password logs on, while the old one returns -1.
            Assert.True(Common.StoreService.CustomerLoginSSO(email, "Changed2026").CustomerID > 0);
            Assert.Equal(-1, Common.StoreService.CustomerLoginSSO(email, "Secret2026").CustomerID);
        }

        [Fact]
        public void EditedAddressIsSavedToTheStore()
        {
            string email = NewCustomer("Secret2026");
            // The id ties the address saved next to this customer.
            long id = Common.StoreService.CustomerLoginSSO(email, "Secret2026").CustomerID;
            Store.Address stored = new Store.Address();
            stored.CustomerID = id;
            stored.Display = true;
            stored.IsDefault = true;
            stored.ShippingName = "Test Customer";
            stored.Address1 = "Hauptstrasse 1";
            stored.City = "Berlin";
            stored.State = "Berlin";
            stored.Zip = "10115";
            stored.Country = "Germany";
            // The address goes straight to the store before log on, so the page has to load it.
            Assert.True(Common.StoreService.SaveAddress(stored).Success);

            LogOn(email, "Secret2026", false);
            _central.OnUserInterface(() =>
            {
                AccountInfoControl info = ShownAccountInfo();
                // Exactly the one stored address is listed.
                Assert.Single(Field<ComboBox>(info, "ddlAddresses").Items);
                Call(info, "btnEditAddress_Click", info, EventArgs.Empty);
                TextBox city = Field<TextBox>(info, "txtCity");
                Assert.Equal("Berlin", city.Text);
                city.Text = "Hamburg";
                Field<TextBox>(info, "txtZip").Text = "20095";
                // Only city and zip are edited; the stored country must survive the save.
                Call(info, "btnSaveAddress_Click", info, EventArgs.Empty);
            });
            // Read back through the coordinator once the UI work has finished.
            Address saved = Assert.Single(Builder.Instance.AccountCoordinator.GetAddressList());
            Assert.Equal("Hamburg", saved.City);
            Assert.Equal("Germany", saved.Country);
        }

        [Fact]
        public void PurchaseHistoryLinkOpensTheReceiptWhoseDownloadGoesToTheDevice()
        {
            string email = NewCustomer("Secret2026");
            long id = Common.StoreService.CustomerLoginSSO(email, "Secret2026").CustomerID;
            // One paid order is placed at the store before log on, so the history lists it.
            PaidOrder(id);
            LogOn(email, "Secret2026", false);
            // What was bought goes to the storage card.
            CoordinatorContent content = CoordinatorContent.Instance;
            // FindIndex returns -1 when no device has that name.
            CoordinatorTransfer.Instance.SelectedIndex = Array.FindIndex(content.AvailableDevices, d => d.Name == "Storage Card");
            // The free memory is refreshed on the UI thread after the target device changes.
            _central.OnUserInterface(content.RefreshAvailableMemory);
            // Kept so the finally block can restore the stored choice.
            object showTransferWarning = Settings()["ShowTransferWarning"];
            try
            {
                _central.OnUserInterface(() =>
                {
                    Builder b = Builder.Instance;
                    AccountInfoControl info = ShownAccountInfo();
                    DataGridView history = Field<DataGridView>(info, "dgPurchaseHistory");
                    // One order with one item gives one history row; its second column holds the
                    // product name.
                    Assert.Equal(1, history.RowCount);
                    Assert.Equal("US English Voice", history[1, 0].Value);
                    // The link shows its text, which is what a click reaches.
                    Assert.Equal(Text("PurchaseHistory_Download"), history[5, 0].FormattedValue);

                    // Clicking the link cell, column 5 of row 0, opens the receipt view for that
                    // order, whose confirmation label includes the customer's email.
                    Call(info, "dgPurchaseHistory_CellContentClick", history, new DataGridViewCellEventArgs(5, 0));
                    Assert.Same(b.Receipt, b.FormMain.CurrentView);
                    Assert.Contains(email, Field<Label>(b.Receipt, "lblConfirmationNumber").Text);
                    // No transfer warning dialog may open in a test.
                    Settings()["ShowTransferWarning"] = false;
                    // Download on the receipt queues the bought item for the selected device.
                    Call(b.Receipt, "btnDownload_Click", null, EventArgs.Empty);
                });

                // The queue downloads and unpacks it, sends it to the storage card and is free again.
                string sent = null;
                // WaitFor polls the condition; the assignment inside it keeps the path it found so
                // the file can be deleted afterwards.
                Assert.True(CentralFixture.WaitFor(() => (sent = Directory.GetFiles(_central.Device, "en-US.voice", SearchOption.AllDirectories).FirstOrDefault()) != null, 60));
                Assert.True(CentralFixture.WaitFor(() => Builder.Instance.QueueCoordinator.Queue.Count == 0, 10));
                // Removes the sent file from the device folder that the collection's tests share.
                File.Delete(sent);
            }
            finally
            {
                // Restored on the UI thread, where the setting was changed.
                _central.OnUserInterface(() => Settings()["ShowTransferWarning"] = showTransferWarning);
            }
        }

        [Fact]
        public void SubscriptionsAreListedOnTheAccountPage()
        {
            LogOn("driver@example.com", "Drive2026", false);
            _central.OnUserInterface(() =>
            {
                AccountInfoControl info = ShownAccountInfo();
                Call(info, "btnSubscriptions_Click", info, EventArgs.Empty);
                DataGridView subscriptions = Field<DataGridView>(info, "dgSubscriptions");
                // The shared account has one subscription, and column 3 shows the renew link's
                // text.
                Assert.Equal(1, subscriptions.RowCount);
                Assert.Equal("Live Traffic", subscriptions[0, 0].Value);
                Assert.Equal(Text("Account_Renew"), subscriptions[3, 0].FormattedValue);
            });
        }

        #region Helpers

        /// <summary>Logs off, then logs on through the account page's login screen.</summary>
        private void LogOn(string email, string password, bool stayLoggedOn)
        {
            LogOff();
            // EnterLogOn touches controls, so it runs through OnUserInterface.
            _central.OnUserInterface(() => EnterLogOn(email, password, stayLoggedOn));
        }

        /// <summary>
        /// Must run on the UI thread. It shows the account page, fills in the login control and
        /// invokes the page's log-on handler with no arguments, as the button would.
        /// </summary>
        private static void EnterLogOn(string email, string password, bool stayLoggedOn)
        {
            Builder b = Builder.Instance;
            b.FormMain.ShowAccountControl();
            LoginControl login = Field<LoginControl>(b.MyAccount, "_loginControl");
            login.UserName = email;
            login.Password = password;
            Find<CheckBox>(login, "chkKeepLoggedIn").Checked = stayLoggedOn;
            Call(b.MyAccount, "_loginClicked");
        }

        private void LogOff()
        {
            // The connection is checked before logging off; the log off happens only when someone
            // is logged on, so the helper can begin any test.
            InternetConnection.Instance.ConnectedToInternet();
            _central.OnUserInterface(() =>
            {
                Builder b = Builder.Instance;
                if (b.AccountCoordinator.LoggedOn)
                {
                    // this and EventArgs.Empty only fill the handler's signature.
                    b.AccountCoordinator.LogOff(this, EventArgs.Empty);
                }
            });
        }

        /// <summary>
        /// Shows the account page and returns its info control, whether or not that control is the
        /// one being shown.
        /// </summary>
        private static AccountInfoControl ShownAccountInfo()
        {
            Builder b = Builder.Instance;
            b.FormMain.ShowAccountControl();
            return Field<AccountInfoControl>(b.MyAccount, "_accountInfoControl");
        }

        /// <summary>A customer of this test's own, made at the store.</summary>
        private static string NewCustomer(string password)
        {
            // The "c-" prefix and a fresh Guid give each customer a new email.
            string email = "c-" + Guid.NewGuid().ToString("N") + "@example.com";
            Store.Customer customer = new Store.Customer();
            customer.CustomerID = -1;
            customer.Email = email;
            customer.Password = password;
            customer.FirstName = "Test";
            customer.LastName = "Customer";
            customer.CustomerType = "NA";
            // The test stops here if the store refuses the new customer.
            Assert.True(Common.StoreService.SaveCustomer(customer).Success);
            return email;
        }

        /// <summary>An order the test's own approved card paid.</summary>
        private void PaidOrder(long customerId)
        {
            // Builds a 16-digit number that starts with 4 from the clock. For example, ticks
            // 638400000000012345 modulo 10^15 is 400000000012345, which gives 4400000000012345;
            // D15 keeps any leading zeros.
            string card = "4" + (DateTime.Now.Ticks % 1000000000000000L).ToString("D15");
            // Approve is given the number before validation, so the validation below accepts it.
            _central.Store.Approve(card);
            Store.CreditCard credit = new Store.CreditCard();
            credit.CardNumber = card;
            string returnCode;
            // The returned transaction string is stored on the order as its payment reference.
            string transaction = Common.StoreService.ValidateCreditCard(credit, out returnCode);

            Store.OrderDetails item = new Store.OrderDetails();
            item.ProductID = 102;
            // This name must match the history row asserted later.
            item.ProductName = "US English Voice";
            Store.Order order = new Store.Order();
            order.CustomerID = customerId;
            order.VerisignID = transaction;
            order.AuthorizedDate = DateTime.Now;
            order.OrderDetails = new[] { item };
            Store.WriteResponse saved = Common.StoreService.SaveOrder(order);
            Assert.True(saved.Success);
        }

        private static string Text(string key)
        {
            // GetString without a culture uses the current UI culture, so the expected texts match
            // what the screens show.
            return new ResourceManager("ELTADOR.CoPilot.Central.Localization.GlobalResources", typeof(MainForm).Assembly).GetString(key);
        }

        #endregion
    }
}
