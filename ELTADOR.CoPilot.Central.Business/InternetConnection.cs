/*
 * Keeps one shared record of whether the program may use the internet, and checks whether the
 * store's host can be reached. In manual mode, ConnectedToInternet asks the user through the
 * DisplayInternetForm event and returns false until access is permitted. Once access is permitted,
 * or in auto-connect mode, it runs a DNS lookup of the store host and reuses a success for 15
 * seconds. A change in permission first raises InitializeInternetObjects; after
 * ConsumeInternetObjectsInitialized is called, changes raise InternetPermissionChanged instead.
 */
using System;
using System.Net;
using System.Diagnostics;

namespace ELTADOR.CoPilot.Central.Business
{
    public sealed class InternetConnection
    {
        private static readonly InternetConnection _instance = new InternetConnection();
        private bool _autoConnect = false;
        private bool _accessRequested = false;
        private bool _accessPermitted = false;
        private bool _internetObjectsInitialized = false;
        /// <summary>
        /// MaxValue is later than any current time, so the first call to _hasInternetConnection
        /// always runs the lookup.
        /// </summary>
        private DateTime _lastConnectivityRequest = DateTime.MaxValue;

        #region Event Handlers

        public event EventHandler<InternetRequestEventArgs> DisplayInternetForm;
        public void OnDisplayInternetForm(object sender, InternetRequestEventArgs e)
        {
            EventHandler<InternetRequestEventArgs> handler = DisplayInternetForm;
            if (handler != null)
            {
                handler(sender, e);
                // The request is recorded only when a handler is subscribed, so with no subscriber
                // the form is requested again on the next check.
                _accessRequested = true;
            }
        }

        public event EventHandler<InternetPermissionChangedEventArgs> InternetPermissionChanged;
        public void OnInternetPermissionChanged(object sender, InternetPermissionChangedEventArgs e)
        {
            EventHandler<InternetPermissionChangedEventArgs> handler = InternetPermissionChanged;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        public event EventHandler InitializeInternetObjects;
        public void OnInitializeInternetObjects(object sender, EventArgs e)
        {
            EventHandler handler = InitializeInternetObjects;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        public void ConsumeUpdateAutoConnectSetting(object sender, AutoConnectEventArgs e)
        {
            _autoConnect = e.AutoConnectSetting;
        }

        public void ConsumeInternetObjectsInitialized(object sender, EventArgs e)
        {
            _internetObjectsInitialized = true;
            // Permission changes made before initialization raised no permission event, so the
            // current value is reported here once.
            OnInternetPermissionChanged(this, new InternetPermissionChangedEventArgs(_accessPermitted));

        }
        #endregion

        private InternetConnection() { }

        /// <summary>
        /// An explicit static constructor means the type is not marked beforefieldinit, so
        /// _instance is created when the type is first used.
        /// </summary>
        static InternetConnection() { }

        public static InternetConnection Instance
        {
            get
            {
                return _instance;
            }
        }

        public bool AutoConnect
        {
            get { return _autoConnect; }
            set { _autoConnect = value; }
        }

        public bool ConnectedToInternet()
        {
            bool isConnected = false;

            //If you are not in autoconnect mode, request the users OK before continuing.
            if (!_autoConnect)
            {
                if (_accessPermitted)
                {
                    Trace.WriteLine(string.Format("{0}: Requested internet access already, user allowed access.", DateTime.Now.ToString()));
                }
                else
                {
                    if (!_accessRequested)
                    {
                        Trace.WriteLine(string.Format("{0}: Display Internet request form.", DateTime.Now.ToString()));
                        OnDisplayInternetForm(this, new InternetRequestEventArgs());
                    }
                    else
                    {
                        Trace.WriteLine(string.Format("{0}: Requested internet access already, user denied access or response has not been recorded.", DateTime.Now.ToString()));
                    }

                    // In manual mode without permission, no lookup is made and false is returned.
                    return isConnected;
                }
            }

            isConnected = _hasInternetConnection();

            // Permission follows the lookup result. For example, if permission is true and the
            // lookup fails, the flag flips to false, and later manual-mode calls return false
            // without a lookup.
            if (isConnected != _accessPermitted)
            {
                ChangeInternetPermission();
            }
            return isConnected;
        }

        public void ChangeInternetPermission()
        {
            // This toggles rather than sets the flag, so callers must invoke it only when the
            // state should actually change.
            _accessPermitted = !_accessPermitted;

            // The first change before initialization triggers setup instead of reporting the
            // change.
            if (!_internetObjectsInitialized)
            {
                OnInitializeInternetObjects(this, EventArgs.Empty);
            }
            else
            {
                OnInternetPermissionChanged(this, new InternetPermissionChangedEventArgs(_accessPermitted));
            }
        }

        public void SetAccessPermitted(bool value)
        {
            // This can only grant permission; passing false, or true when permission is already
            // granted, does nothing.
            if (value && !_accessPermitted)
                ChangeInternetPermission(); 
        }

        private bool _hasInternetConnection()
        {
            // This starts as true, so a call that skips the lookup inside the 15-second window
            // reports connected.
            bool isConnected = true;
            try
            {
                // The lookup runs when the stored time is after now (never looked up) or more than
                // 15 seconds before now; within 15 seconds of a successful lookup, calls skip it.
                if (_lastConnectivityRequest > DateTime.Now || _lastConnectivityRequest < DateTime.Now.AddSeconds(-15))
                {
                    // The store's host comes from the store address setting (StoreWSUrl).
                    string storeHost = new Uri(Common.StoreService.Url).Host;
                    Trace.WriteLine(string.Format("{0}: Ping {1}.", DateTime.Now.ToString(), storeHost));
                    // GetHostEntry throws when the name cannot be resolved, and the catch below
                    // turns that into false.
                    System.Net.IPHostEntry host = System.Net.Dns.GetHostEntry(storeHost);
                    Trace.WriteLine(string.Format("{0}: Successfully connected to {1}", DateTime.Now.ToString(), host.HostName));
                    // The time is stored only after a successful lookup, so after a failure the
                    // next call tries again.
                    _lastConnectivityRequest = DateTime.Now;
                }
            }
            catch
            {
                Trace.WriteLine(string.Format("{0}: Unable to connect to the store.", DateTime.Now.ToString()));
                isConnected = false;
            }

            return isConnected;
        }
    }

}
