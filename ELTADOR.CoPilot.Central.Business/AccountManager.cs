/*
 * Keeps one customer account and exposes its fields as properties, whose string setters trim
 * before storing. The methods with (sender, e) signatures answer requests from other parts of the
 * program. They deliver their results by raising the matching Ready or Completed callback instead
 * of returning them. Log on and log off report progress through UserStateChange: LoggingOn is
 * followed by LoggedOn or LogOnFailed, and LoggingOff by LoggedOff. An account id of -1 means no
 * customer is logged on, and several handlers do nothing in that case. Store lookups run only
 * while InternetConnection reports a connection.
 */
using System;
using ELTADOR.Business;
using ELTADOR.CoPilot.Central.Business.Content;
using System.Collections.ObjectModel;
using System.Data;

namespace ELTADOR.CoPilot.Central.Business
{
    public class AccountManager
    {
        /// <summary>
        /// The one account this manager reads and writes. It is created in the constructor and
        /// never reassigned here, so the properties below use it without a null check.
        /// </summary>
        private Account _myAccount;

        #region Events
        /// <summary>
        /// Raised only through _onUserStateChange, so nothing happens when no one subscribes.
        /// </summary>
        public event UserStateChangeEventHandler UserStateChange;
        /// <summary>
        /// This and the result callbacks below are plain delegate fields, not events. Subscribers
        /// still attach with +=, and each handler raises its callback only when one is attached.
        /// </summary>
        public EventHandler<AddressListEventArgs> AddressListReady;
        public EventHandler<CreditCardListEventArgs> CreditCardListReady;
        public EventHandler<CountryListEventArgs> CountryListReady;
        public EventHandler<StateListEventArgs> StateListReady;
        public EventHandler<PurchaseHistoryEventArgs> PurchaseHistoryReady;
        public EventHandler<CustomerSubscriptionEventArgs> CustomerSubscriptionsReady;
        public EventHandler<SaveCustomerCompletedEventArgs> SaveCustomerCompleted;
        #endregion

        #region Properties
        /// <summary>
        /// A missing account and an account whose id is -1 both read as not logged on.
        /// </summary>
        public bool LoggedOn
        {
            get
            {
                if ((_myAccount == null) ||
                    (_myAccount.AccountId == -1))
                {
                    return false;
                }

                return true;
            }
        }

        public long AccountId
        {
            get { return _myAccount.AccountId; }
        }

        /// <summary>
        /// Setters like this one trim their value, so " Ann " is stored as "Ann". Passing null
        /// throws NullReferenceException from Trim.
        /// </summary>
        public string AccountEmail
        {
            get { return _myAccount.Email; }
            set { _myAccount.Email = value.Trim(); }
        }

        public string AccountPassword
        {
            get { return _myAccount.Password; }
            set { _myAccount.Password = value.Trim(); }
        }

        public bool MailingList
        {
            get { return _myAccount.MailingList; }
            set { _myAccount.MailingList = value; }
        }

        public string CustomerFirstName
        {
            get { return _myAccount.FirstName; }
            set { _myAccount.FirstName = value.Trim(); }
        }

        public string CustomerLastName
        {
            get { return _myAccount.LastName; }
            set { _myAccount.LastName = value.Trim(); }
        }
        /// <summary>
        /// Joins the names with one space, e.g. "Ann" and "Lee" give "Ann Lee", while an empty last
        /// name gives "Ann " with a trailing space.
        /// </summary>
        public string FullName
        {
            get { return (_myAccount.FirstName + " " + _myAccount.LastName); }
        }
        public string UpdatesDownloaded
        {
            get { return _myAccount.UpdatesDownloaded; }
            set { _myAccount.UpdatesDownloaded = value.Trim(); }
        }

        public bool StayLoggedIn
        {
            get { return _myAccount.StayLoggedIn; }
            set { _myAccount.StayLoggedIn = value; }
        }

        public string AccountType
        {
            get { return _myAccount.AccountType; }
        }

        public Uri BannerURL
        {
            get { return _myAccount.BannerURL; }
        }

        public Uri StoreURL
        {
            get { return _myAccount.StoreURL; }
        }

        public Uri ExploreURL
        {
            get { return _myAccount.ExploreURL; }
        }
        public string WelcomeText
        {
            get { return _myAccount.WelcomeText; }
        }

        public string DevicePlatform
        {
            get { return _myAccount.DevicePlatform; }
            set { _myAccount.DevicePlatform = value.Trim(); }
        }
        #endregion

        #region Constructors
        public AccountManager()
        {
            _myAccount = new Account();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Returns true and raises LoggedOn only when the saved account loads and carries a real
        /// id. If loading fails or the id is -1, it returns false and raises no state event.
        /// </summary>
        public bool Initialize()
        {
            // The file a log off leaves holds no account (id -1), so that load logs no one on.
            bool rc = _myAccount.LoadFromAccountXML(true) && LoggedOn;
            if (rc)
            {
                _onUserStateChange(UserState.LoggedOn);
            }

            return rc;
        }

        public Collection<Address> GetAddressList()
        {
            return _myAccount.GetAddresses(true);
        }

        public bool ResetPassword(string email)
        {
            return _myAccount.ResetPassword(email);
        }
        #endregion
        
        #region Event Handlers
        public void AppendUpdates(object sender, UpdatesTransferredEventArgs e)
        {
            _myAccount.AppendUpdates(e.UpdateIds);
        }

        /// <summary>
        /// Raises LoggingOn, then LoggedOn or LogOnFailed depending on the account's log on result.
        /// The stay-logged-on choice is stored before the attempt and is kept even when the attempt
        /// fails.
        /// </summary>
        public void LogOn(object sender, LogOnRequestEventArgs e)
        {
            _onUserStateChange(UserState.LoggingOn);

            _myAccount.StayLoggedIn = e.StayLoggedOn;

            bool rc = _myAccount.LogOn(e.UserName, e.Password);

            if (rc)
            {
                _onUserStateChange(UserState.LoggedOn);
            }
            else
            {
                _onUserStateChange(UserState.LogOnFailed);
            }
        }

        /// <summary>
        /// Listeners always see LoggingOff and then LoggedOff around the account's log off, with no
        /// failure state.
        /// </summary>
        public void LogOff(object sender, EventArgs e)
        {
            _onUserStateChange(UserState.LoggingOff);
            _myAccount.LogOff();
            _onUserStateChange(UserState.LoggedOff);
        }

        /// <summary>
        /// Saves the account first. A new customer is then logged on, and the account values are
        /// written locally only if the customer chose to stay logged in.
        /// </summary>
        public void SaveCustomer(object sender, SaveCustomerEventArgs e)
        {
            WriteResponse rp = _myAccount.Save();
            if (rp.Success)
            {
                //if this is a new customer account, logon to the database
                if (e.CreateNew)
                {
                    // Logs on with the email and password just saved. If this fails, no state
                    // event is raised, but SaveCustomerCompleted still reports the save as
                    // successful.
                    bool blLoggedOn = _myAccount.LogOn(_myAccount.Email, _myAccount.Password);
                    if (blLoggedOn)
                    {
                        _onUserStateChange(UserState.LoggedOn);
                    }
                }

                if (_myAccount.StayLoggedIn)
                {
                    _myAccount.WriteAccountXMLValues();
                }
            }
            
            // Raised whether or not the save succeeded, carrying the success flag and error
            // message from the write response.
            if (this.SaveCustomerCompleted != null)
            {
                this.SaveCustomerCompleted(this, new SaveCustomerCompletedEventArgs(rp.Success, rp.ErrorMessage));
            }
        }

        /// <summary>
        /// Fetches the customer's store addresses and keeps only those flagged Display. Offline,
        /// nothing is fetched and AddressListReady is not raised. A null reply still raises it with
        /// an empty collection.
        /// </summary>
        public void GetAddressList(object sender, AddressListRequestEventArgs e)
        {
            if (InternetConnection.Instance.ConnectedToInternet())
            {
                Collection<Address> addresses = new Collection<Address>();
                ELTADORStore.Address[] data = Common.StoreService.GetAddressArray(e.CustomerId);
                if (data != null)
                {
                    Address addr;
                    foreach (ELTADORStore.Address a in data)
                    {
                        if (a.Display)
                        {
                            addr = new Address(a);
                            addresses.Add(addr);
                        }
                    }
                }

                if (this.AddressListReady != null)
                {
                    this.AddressListReady(this, new AddressListEventArgs(addresses));
                }
            }
        }

        /// <summary>
        /// Like the country and state lookups below, this runs only with a connection and passes
        /// the service's DataSet to the listener unchanged. Offline, no callback is raised.
        /// </summary>
        public void GetSupportedCreditCards(object sender, EventArgs e)
        {
            if (InternetConnection.Instance.ConnectedToInternet())
            {
                DataSet ds = Common.StoreService.GetSupportedCreditCards();
                if (this.CreditCardListReady != null)
                {
                    this.CreditCardListReady(this, new CreditCardListEventArgs(ds));
                }
            }
        }

        public void GetSupportedCountries(object sender, EventArgs e)
        {
            if (InternetConnection.Instance.ConnectedToInternet())
            {
                DataSet ds = Common.StoreService.GetSupportedCountries();
                if (this.CountryListReady != null)
                {
                    this.CountryListReady(this, new CountryListEventArgs(ds));
                }
            }
        }

        public void GetSupportedStates(object sender, EventArgs e)
        {
            if (InternetConnection.Instance.ConnectedToInternet())
            {
                DataSet ds = Common.StoreService.GetSupportedStates();
                if (this.StateListReady != null)
                {
                    this.StateListReady(this, new StateListEventArgs(ds));
                }
            }
        }

        /// <summary>
        /// Skipped while no one is logged on (id -1). A CustomerNotLoggedInException is logged and
        /// no callback is raised; other exceptions reach the caller.
        /// </summary>
        public void GetPurchaseHistory(object sender, EventArgs e)
        {
            try
            {
                if (_myAccount.AccountId != -1)
                {
                    DataView dv = _myAccount.GetPurchaseHistory();

                    if (this.PurchaseHistoryReady != null)
                    {
                        this.PurchaseHistoryReady(this, new PurchaseHistoryEventArgs(dv));
                    }
                }
            }
            catch(CustomerNotLoggedInException ex)
            {
                Common.LogErrorMessage(ex);
            }
        }

        /// <summary>
        /// Uses the same guard and error handling as GetPurchaseHistory, for the customer's
        /// subscriptions.
        /// </summary>
        public void GetCustomerSubscriptions(object sender, EventArgs e)
        {
            try
            {
                if (_myAccount.AccountId != -1)
                {
                    DataView dv = _myAccount.GetSubscriptions();

                    if (this.CustomerSubscriptionsReady != null)
                    {
                        this.CustomerSubscriptionsReady(this, new CustomerSubscriptionEventArgs(dv));
                    }
                }
            }
            catch (CustomerNotLoggedInException ex)
            {
                Common.LogErrorMessage(ex);
            }
        }

        /// <summary>
        /// Routes through the GetAddressList handler with the current account id. The result
        /// therefore arrives on AddressListReady, and only when online.
        /// </summary>
        public void GetCustomerAddresses(object sender, EventArgs e)
        {
            if (_myAccount.AccountId != -1)
            {
                this.GetAddressList(sender, new AddressListRequestEventArgs(_myAccount.AccountId));
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// The single place UserStateChange is raised, tolerating a missing handler.
        /// </summary>
        private void _onUserStateChange(UserState state)
        {
            if (this.UserStateChange != null)
            {
                UserStateChange(state);
            }
        }
        #endregion
    }
}
