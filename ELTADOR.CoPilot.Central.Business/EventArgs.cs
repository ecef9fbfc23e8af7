using System;
using System.Collections.ObjectModel;
using System.Data;



namespace ELTADOR.CoPilot.Central.Business
{
    /// <summary>
    /// Carries sign-in details from the form to whatever handles the request.
    /// </summary>
    public class LogOnRequestEventArgs : EventArgs
    {
        #region Private Fields

        private String _userName;
        private String _password;
        private bool _stayLoggedOn;

        #endregion Private Fields

        #region Public Properties

        public string UserName
        {
            get { return _userName; }
        }

        public string Password
        {
            get { return _password; }
        }

        public bool StayLoggedOn
        {
            get { return _stayLoggedOn; }
        }

        #endregion Public Properties

        #region Constructor
        public LogOnRequestEventArgs(string userName, string password, bool stayLoggedOn)
        {
            // Both name and password are trimmed, so surrounding spaces typed by the user are
            // dropped; a null for either throws.
            _userName = userName.Trim();
            _password = password.Trim();
            _stayLoggedOn = stayLoggedOn;
        }

        #endregion Constructor

    }

    /// <summary>
    /// Carries an account to be saved and whether it should be created rather than updated.
    /// </summary>
    public class SaveCustomerEventArgs : EventArgs
    {
        #region Fields
        /// <summary>
        /// _customerToSave.
        /// </summary>
        Account _account;

        /// <summary>
        /// _createNew.
        /// </summary>
        bool _createNew;
        #endregion Fields

        #region Properties
        /// <summary>
        /// CreateNew.
        /// </summary>
        public bool CreateNew
        {
            get { return _createNew; }
            // Settable after construction, so a handler can change whether the save creates a new
            // account.
            set { _createNew = value; }
        }

        /// <summary>
        /// CustomerToSave.
        /// </summary>
        public Account Account
        {
            get { return _account; }
        }

        #endregion Properties

        #region Constructor
        public SaveCustomerEventArgs(Account customerToSave, bool createNew)
        {
            _account = customerToSave;
            _createNew = createNew;
        }
        #endregion Constructor
    }

    /// <summary>
    /// Reports the outcome of a customer save back to the caller.
    /// </summary>
    public class SaveCustomerCompletedEventArgs : EventArgs
    {
        #region Fields
        /// <summary>
        /// success.
        /// </summary>
        private bool _success;

        /// <summary>
        /// message.
        /// </summary>
        private string _message;

        #endregion Fields

        #region Properties
        public bool Success
        {
            get { return _success; }
        }

        public string Message
        {
            get { return _message; }
        }
        #endregion Properties

        #region Constructor
        public SaveCustomerCompletedEventArgs(bool success, string message)
        {
            _success = success;
            // A null message throws here, so callers must pass at least an empty string even on
            // success.
            _message = message.Trim();
        }
        #endregion Constructor

    }

    /// <summary>
    /// Event args for invoking the Address List Request event.
    /// </summary>
    public class AddressListRequestEventArgs : EventArgs
    {
        #region Private Fields
        /// <summary>
        /// The Customer Id used to retrieve the associated addresses.
        /// </summary>
        private long _customerId;
        #endregion Private Fields

        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="customerId">The Customer Id used to retreive the associated addresses.</param>
        public AddressListRequestEventArgs(long customerId)
        {
            _customerId = customerId;
        }
        #endregion Constructor
        #region Public Properties
        /// <summary>
        /// The Customer Id used to retrieve the associated addresses.
        /// </summary>
        public long CustomerId
        {
            get { return _customerId; }
        }
        #endregion Public Properties
    }

    /// <summary>
    /// Event args containing the Address List invoked during the Address List event.
    /// </summary>
    public class AddressListEventArgs : EventArgs
    {
        #region Private Fields
        /// <summary>
        /// A List of Addresses
        /// </summary>
        private Collection<Address> _addressList;
        #endregion Private Fields
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="list">A Collection of Addresses</param>
        public AddressListEventArgs(Collection<Address> list)
        {
            // The collection is stored by reference, so changes made to it by either side are seen
            // by the other.
            _addressList = list;
        }
        #endregion Constructor
        #region Public Properties
        /// <summary>
        /// A List of Addresses
        /// </summary>
        public Collection<Address> AddressList
        {
            get { return _addressList; }
        }
        #endregion Public Properties
    }

    /// <summary>
    /// Event args containing a list of Credit Cards.
    /// </summary>
    public class CreditCardListEventArgs : EventArgs
    {
        #region Private Fields
        /// <summary>
        /// All the credit cards available in the dataset.
        /// </summary>
        private DataSet _ccList;
        #endregion Private Fields
        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="list">A DataSet containing a list of credit cards.</param>
        public CreditCardListEventArgs(DataSet list)
        {
            // The DataSet is stored as given; no table or row checks are made.
            _ccList = list;
        }
        #endregion Constructor
        #region Public Properties
        /// <summary>
        /// All the credit cards available in the dataset.
        /// </summary>
        public DataSet CreditCardList
        {
            get { return _ccList; }
        }
        #endregion Public Properties
    }

    /// <summary>
    /// Contains a list of countries.
    /// </summary>
    public class CountryListEventArgs : EventArgs
    {
        #region Private Fields
        /// <summary>
        /// A DataView of the countries.
        /// </summary>
        private DataView _countryList;
        #endregion Private Fields
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="list">A DataSet containing the Countries.</param>
        public CountryListEventArgs(DataSet list)
        {
            // Only the first table of the DataSet is used; an empty table collection throws and a
            // null DataSet fails here.
            _countryList = list.Tables[0].DefaultView;
        }
        #endregion Constructor
        #region Public Properties
        /// <summary>
        /// A DataView of the countries.
        /// </summary>
        public DataView CountryList
        {
            // Returns the first table's default view, so sorting or filtering it affects every
            // other user of that view.
            get { return _countryList; }
        }
        #endregion Public Properties
    }

    /// <summary>
    /// Contains a list of states.
    /// </summary>
    public class StateListEventArgs : EventArgs
    {
        #region Private Fields
        /// <summary>
        /// A DataView of the states.
        /// </summary>
        private DataView _stateList;
        #endregion Private Fields
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="list">A DataSet containing the States.</param>
        public StateListEventArgs(DataSet list)
        {
            // Same rule as the country list: the first table must exist, and only its default view
            // is kept.
            _stateList = list.Tables[0].DefaultView;
        }
        #endregion Constructor
        #region Public Properties
        /// <summary>
        /// A DataView of the states.
        /// </summary>
        public DataView StateList
        {
            get { return _stateList; }
        }
        #endregion Public Properties
    }

    /// <summary>
    /// Carries the address chosen by the user; the value may be null, since the constructor does
    /// not check it.
    /// </summary>
    public class AddressSelectedEventArgs : EventArgs
    {
        #region Private Fields
        /// <summary>
        /// The selected address.
        /// </summary>
        private Address _address;
        #endregion Private Fields

        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="selectedAddress">The selected address.</param>
        public AddressSelectedEventArgs(Address selectedAddress)
        {
            _address = selectedAddress;
        }
        #endregion Constructor

        #region Public Properties
        /// <summary>
        /// The selected address.
        /// </summary>
        public Address Address
        {
            get { return _address; }
        }
        #endregion Public Properties
    }

    /// <summary>
    /// Carries a view of a customer's purchase history, stored by reference without checks.
    /// </summary>
    public class PurchaseHistoryEventArgs : EventArgs
    {
        #region Fields
        private DataView _dvHistory;
        #endregion Fields

        #region Constructor

        public PurchaseHistoryEventArgs(DataView theHistory)
        {
            _dvHistory = theHistory;
        }
        #endregion

        #region Property
        public DataView PurchaseHistoryList
        {
            get { return _dvHistory; }
        }
        #endregion
    }

    /// <summary>
    /// Carries a view of a customer's subscriptions, stored by reference without checks.
    /// </summary>
    public class CustomerSubscriptionEventArgs : EventArgs
    {
        #region Fields
        private DataView _dvSubscriptions;
        #endregion Fields

        #region Constructor

        public CustomerSubscriptionEventArgs(DataView theSubscriptions)
        {
            _dvSubscriptions = theSubscriptions;
        }
        #endregion

        #region Property
        public DataView CustomerSubscriptionList
        {
            get { return _dvSubscriptions; }
        }
        #endregion
    }
}
