using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using ELTADOR.Security;
using ELTADOR.Utilities;
using ELTADORStore = ELTADOR.CoPilot.Central.Business.ELTADORStore;

namespace ELTADOR.CoPilot.Central.Business
{
	/// <summary>
	/// The Account class enables three abstractions: 
	/// 1.	Account Log On - authenticates by email and password against the web store
	/// 2.	Address retrieval - populates a list of Addresses from the web store
	/// 3.	Purchase history retrieval - populates a list of PurchaseHistory items from the web store
	/// </summary>
	public class Account
	{
        private const string CONFIG_FILE = @"\account.xml";     //takes account values(plain text) and mix results in encrypted output file 
        private const string DECRYPT_FILE = @"\accountDecr.xml";    //used to write temp decrypted strings to (decrypt CONFIG_FILE to this file), then should be deleted immediately

        // determines if the user is logged to disk at the end of the session
        private bool _stayLoggedIn; 

        // represents a customer to help cache login and address information
        private ELTADORStore.Customer _customer;

        // represents the current or previous set of addresses that have been
        // retrieved from the store
        private Collection<Address> _addresses;

        ///////////////////////////////////////////////////////////////////////
		//Creator Properties
		///////////////////////////////////////////////////////////////////////

		/// <summary>
		/// Gets the account identifier.
		/// </summary>
		/// <value>The account identifier.</value>
		public long AccountId
		{
			get { return _customer.CustomerID; }
		}

		/// <summary>
		/// The first name.
		/// </summary>
		/// <value>The first name.</value>
		public string FirstName
		{
            get { return _customer.FirstName; }
            set { _customer.FirstName = value.Trim(); }
		}

		/// <summary>
		/// The last name.
		/// </summary>
		/// <value>The last name.</value>
		public string LastName
		{
            get { return _customer.LastName; }
            set { _customer.LastName = value.Trim(); }
		}

		/// <summary>
		/// The password.
		/// </summary>
		/// <value>The password.</value>
		public string Password
		{
            get { return _customer.Password; }
            set { _customer.Password = value.Trim(); }
		}

		/// <summary>
		/// The email.
		/// </summary>
		/// <value>The email.</value>
		public string Email
		{
            get { return _customer.Email; }
            set { _customer.Email = value.Trim(); }
		}

		/// <summary>
		/// The mailing list.
		/// </summary>
		/// <value>The mailing list.</value>
		public bool MailingList
		{
			get { return _customer.MailingList; }
			set { _customer.MailingList = value; }
		}

		/// <summary>
		/// The net suite identifier.
		/// </summary>
		/// <value>The net suite identifier.</value>
		public long NetSuiteId
		{
			get { return _customer.NetSuiteID; }
			set { _customer.NetSuiteID = value; }
		}

		/// <summary>
		/// Gets or sets the updates downloaded.
		/// </summary>
		/// <value>The updates downloaded.</value>
		public String UpdatesDownloaded
		{
			get { return _customer.UpdatesDownloaded; }
			set { _customer.UpdatesDownloaded = value.Trim(); }
		}

		/// <summary>
		/// Gets or sets the default billing address identifier.
		/// </summary>
		/// <value>The default billing address identifier.</value>
		public long DefaultBillingAddressId
		{
			get { return _customer.DefaultBillingAddressID; }
			set { _customer.DefaultBillingAddressID = value; }
		}

		/// <summary>
		/// Gets or sets the default shipping address identifier.
		/// </summary>
		/// <value>The default shipping address identifier.</value>
		public long DefaultShippingAddressId
		{
			get { return _customer.DefaultShippingAddressID; }
			set { _customer.DefaultShippingAddressID = value; }
		}

        /// <summary>
        /// Gets the type of account
        /// </summary>
        /// <value>The type of account</value>
        public string AccountType
        {
            get { return _customer.CustomerType; }
        }

		///////////////////////////////////////////////////////////////////////
        //Web Services Properties
		///////////////////////////////////////////////////////////////////////

        public Uri BannerURL
        {
            get
            {
                if ((_customer == null) ||
                    (String.IsNullOrEmpty(_customer.BannerURL)))
                {
                    return null;
                }
                return new Uri(_customer.BannerURL);
            }
        }

        public Uri StoreURL
        {
            get
            {
                if ((_customer == null) ||
                    (String.IsNullOrEmpty(_customer.StoreBannerURL)))
                    {
                    return null;
                }
                return new Uri(_customer.StoreBannerURL);
            }
        }

        public Uri ExploreURL
        {
            get
            {
                if ((_customer == null) ||
                    (String.IsNullOrEmpty(_customer.ExploreBannerURL)))
                {
                    return null;
                }
				return new Uri(_customer.ExploreBannerURL);
            }
        }

        public string WelcomeText
        {
            get { return _customer.WelcomeText; }
        }
		/// <summary>
		/// Stay logged in to the device.
		/// </summary>
		/// <value>
		/// If true the user is logged in for all subsequent sessions until
		/// the user logs off of the device.
		/// </value>
		public bool StayLoggedIn
		{
			get { return _stayLoggedIn; }
			set { _stayLoggedIn = value; }
		}

		/// <summary>
		/// Gets/sets the platform of the device being used to download data
		/// </summary>
		/// <value>The platform from the list: ppc, pna, android, or blackberry</value>
		public string DevicePlatform
		{
			get { return _customer.DevicePlatform; }
			set { _customer.DevicePlatform = value; }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Account"/> class.
		/// </summary>
		public Account()
		{
		    _customer = new ELTADORStore.Customer();
			_customer.CustomerID = -1;
			_customer.UpdatesDownloaded = string.Empty;
		    _stayLoggedIn = true;
		}

		/// <summary>
		/// Logs the on.
		/// </summary>
		/// <param name="email">The email.</param>
		/// <param name="password">The password.</param>
		/// <returns></returns>
		public bool LogOn(string email, string password)
		{
			bool success = false;

            if (InternetConnection.Instance.ConnectedToInternet())
            {
                Trace.WriteLine(String.Format("{0}: ACCOUNT - log on.", DateTime.Now.ToString()));

                try
                {
                    _customer = Common.StoreService.CustomerLoginSSO(email, password);
                    _customer.Password = password;  //service store database is not send back in plain text
                    success = (_customer.CustomerID > 0);
                }
                catch (Exception ex)
                {
                    Common.LogErrorMessage(ex);
                }

                //if successful, write data to XML configuration file on disk
                if (success && _stayLoggedIn)
                {
                    WriteAccountXMLValues(true);
                }
            }
			return success;
		}

		/// <summary>
		/// Resets the password.
		/// </summary>
		/// <param name="email">The email.</param>
		/// <returns></returns>
		public bool ResetPassword(string email)
		{
            bool success = InternetConnection.Instance.ConnectedToInternet();

            if (success)
            {
                success = Common.StoreService.ResetPassword(email);
            }

            return success;
		}

		/// <summary>
		/// Gets the addresses.
		/// </summary>
		/// <returns></returns>
		public Collection<Address> GetAddresses()
		{
			return GetAddresses(false);
		}

		/// <summary>
		/// Gets the addresses.
		/// </summary>
		/// <param name="forceRefresh">if set to <c>true</c> [force refresh].</param>
		/// <returns></returns>
		public Collection<Address> GetAddresses(bool forceRefresh)
		{
			if (forceRefresh || _addresses == null)
			{
                ELTADORStore.Address[] sAddresses = null;

                if (InternetConnection.Instance.ConnectedToInternet())
                {
                    sAddresses = Common.StoreService.GetAddressArray(_customer.CustomerID);
                }

				if (sAddresses != null)
				{
					_addresses = new Collection<Address>();

					for (int loop = 0; loop < sAddresses.Length; loop++)
					{
						if (sAddresses[loop].Display)
							_addresses.Add(new Address(sAddresses[loop]));
					}
				}
				else 
				{
					_addresses = new Collection<Address>();
				}

			}

			return _addresses;
		}

		/// <summary>
		/// Gets the purchase history.
		/// </summary>
		/// <returns></returns>
		public DataView GetPurchaseHistory()
		{
            DataView sDataView = null;

            if (InternetConnection.Instance.ConnectedToInternet())
            {
                if (_customer == null || _customer.CustomerID == -1)
                {
                    // raise the exception through a standard message box handler
                    throw new CustomerNotLoggedInException("purchase history");
                }

                RijndaelEncryption rijnEncrypt = new RijndaelEncryption();
                string encryptedId = rijnEncrypt.Encrypt(_customer.CustomerID.ToString());

                //dataSet => (only) table => rows information
                DataSet returnPurchaseHistory = Common.StoreService.GetPurchaseHistory(encryptedId);
                sDataView = returnPurchaseHistory.Tables[0].DefaultView;
                sDataView.AllowEdit = false;
                sDataView.AllowDelete = false;
            }

            return sDataView;
		}

		/// <summary>
		/// Gets the subscriptions.
		/// </summary>
		/// <returns></returns>
		public DataView GetSubscriptions()
		{
            DataView sDataView = null;

            if (InternetConnection.Instance.ConnectedToInternet())
            {
                if (_customer == null || _customer.CustomerID == -1)
                {
                    // raise the exception through a standard message box handler
                    throw new CustomerNotLoggedInException("subscriptions");
                }

                DataSet returnSubscriptions = Common.StoreService.GetCustomerSubscriptions(_customer.CustomerID);
                sDataView = returnSubscriptions.Tables[0].DefaultView;
                sDataView.AllowEdit = false;
                sDataView.AllowDelete = false;
            }

            return sDataView;
		}

		/// <summary>
		/// Saves the customer to the store.
		/// </summary>
		/// <returns>The store's write response, or null when there is no internet connection.</returns>
		public WriteResponse Save()
		{
            WriteResponse sResponse = null;

            if (InternetConnection.Instance.ConnectedToInternet())
            {
                bool success = (!string.IsNullOrEmpty(_customer.Email) &&
                    !string.IsNullOrEmpty(_customer.Password));

                if (success)
                {
                    ELTADORStore.WriteResponse response = Common.StoreService.SaveCustomer(_customer);

                    // if the customer was added or updated in the store
                    // set the customer id to the id that the store has
                    if (response.Success)
                    {
                        _customer.CustomerID = response.InternalID;
                    }

                    sResponse = new WriteResponse(response.Success, response.InternalID,
                        response.ErrorMessage);
                }
                else
                {
                    sResponse = new WriteResponse(false, -1, "Error_RequiredField");
                }
            }

            return sResponse;
		}

		/// <summary>
		/// Logs the off.
		/// </summary>
		public void LogOff()
		{
			_customer = new ELTADORStore.Customer();
			_customer.CustomerID = -1;
			_customer.FirstName = string.Empty;
			_customer.Email = string.Empty;
			_customer.Password = string.Empty;
			_customer.UpdatesDownloaded = string.Empty;
			_addresses = null;

            //overwrites stored account.xml data with non-valid values
            WriteAccountXMLValues(false);
        }

		public void AppendUpdates(string updates)
        {
            //get the customer id
            
            if (_customer != null && _customer.CustomerID != -1)
            {
                //set and append the updates to the customer record that's downloading them (handheld device)
                string tempUpd = string.Empty;

                if (!string.IsNullOrEmpty(_customer.UpdatesDownloaded))
                {
                    tempUpd = _customer.UpdatesDownloaded + " " + updates;
                }
                else
                {
                    tempUpd = updates.ToString();
                }

                _customer.UpdatesDownloaded = _removeDuplicates(tempUpd.Trim());

                //write to local XML configuration file on device
                WriteAccountXMLValues(true);

                //(App) PC - *Central/Basic* update only
                //increment downloaded updates in store
                Common.StoreService.IncrementDownloadedUpdates(_customer.CustomerID, updates, _customer.UpdatesDownloaded);
            }
		}

		/// <summary>
		/// Loads the account from xml.
		/// </summary>
		/// <returns>boolean stating whether file exists or not</returns>
		public bool LoadFromAccountXML(bool authorize)
		{
			bool exists = false;

			if (_stayLoggedIn)
			{
                Trace.WriteLine(String.Format("{0}: ACCOUNT - load from XML", DateTime.Now.ToString()));
                //returns boolean that states whether account.xml exists or not - 
                //to determine if first time user
				exists = _readAccountXMLValues(); 

                //if account.xml doesn't exist perform necessary web service calls to authorize and retrieve login information
                //if it does exist, use the previous retrieve data
                ELTADORStore.Customer tempCust;

                if (exists && _customer.CustomerID > 0)
                {
                    Trace.WriteLine(String.Format("{0}: ACCOUNT - verify SSO.", DateTime.Now.ToString()));

                    if (authorize)
                    {
                        //Login to web service using account info to verify login was successful on account info on local filesystem (account.xml)
                        if (InternetConnection.Instance.ConnectedToInternet())
                        {
                            tempCust = Common.StoreService.CustomerLoginSSO(_customer.Email, _customer.Password);

                            if (tempCust.CustomerID > 0)
                            {
                                tempCust.Password = _customer.Password;  //service store database is not send back in plain text
                                _customer = tempCust;
                            }
                            else
                            {
                                LogOff();
                                exists = false;
                            }
                        }
                    }
                }
			}

			return exists;
		}

        public void WriteAccountXMLValues()
        {
            //default value to true so that configuration file on device is overwritten with valid values
            WriteAccountXMLValues(true);
        }

        /// <summary>
        /// Writes the account XML values
        /// </summary>
		public void WriteAccountXMLValues(bool validate)
		{
            //make sure customer id is valid
            //using text file (accountXML) instead of environment variables
            //(1) to save on memory (2) because Copilot doesn't have permissions to alter them

            bool isValidCustomer = (_customer.CustomerID != -1 &&
                !string.IsNullOrEmpty(_customer.Password));

            //validate customer information is prior to 
            //updating which is required when updating 
            if (validate && !isValidCustomer)
            {
                return;
            }

            try
            {
                DESEncryption encrypter = new DESEncryption();
                ParseXml xml = new ParseXml();

                //configuration file
                DataTable xmlTable = xml.FillAccountXMLColumns();   //memory representation of account.xml file

                //can't use rows.Add since datatable was assigned named columns
                //principle is create key value pairs, or in this case column names and column data pairs 
                //(to preserve column values that aren't assigned)
                DataRow accountRow = xmlTable.NewRow();
                accountRow["AcctID"] = _customer.CustomerID;
                accountRow["FirstName"] = _customer.FirstName;
                accountRow["Email"] = _customer.Email;
                accountRow["Password"] = _customer.Password;
                accountRow["updates"] = _customer.UpdatesDownloaded;
                xmlTable.Rows.Add(accountRow);   //fill with real credentials

                // initialize dataset with one loaded datatable
                DataSet accountXMLDataSet = new DataSet("user") { Tables = { xmlTable } };
                accountXMLDataSet.WriteXml(Common.ApplicationDataDirectory + DECRYPT_FILE);    //create file before encrypting    
                encrypter.Encrypt(Common.ApplicationDataDirectory + DECRYPT_FILE, Common.ApplicationDataDirectory + CONFIG_FILE, encrypter.DefaultKey);
            }
            catch (Exception e)
            {
                Common.LogMessage(e.Message + " " + e.StackTrace);
            }
            finally
            {
                //remove temp file to insure user isn't capable of reading readable credentials
                try
                {
                    if (File.Exists(Common.ApplicationDataDirectory + DECRYPT_FILE))
                    {
                        File.Delete(Common.ApplicationDataDirectory + DECRYPT_FILE);
                    }
                }
                catch
                {
                    //rudely surpress exceptions
                }
            }
		}

        /// <summary>
        /// Read df values from account.xml file - when user selects to store login on account tab
        /// </summary>
        /// <returns></returns>
		private bool _readAccountXMLValues()
		{
			bool exists = false;
			DESEncryption desEncryption = null;
            ParseXml xml = new ParseXml();

            try
			{
				if (File.Exists(Common.ApplicationDataDirectory + CONFIG_FILE))
				{
					desEncryption = new DESEncryption();
					desEncryption.Decrypt(Common.ApplicationDataDirectory + CONFIG_FILE, Common.ApplicationDataDirectory + DECRYPT_FILE, desEncryption.DefaultKey);
				}

				if (File.Exists(Common.ApplicationDataDirectory + DECRYPT_FILE))
				{
                    DataSet dfDS = xml.GetXmlDataSet(Common.ApplicationDataDirectory + DECRYPT_FILE);

                    if ((dfDS != null) && (dfDS.Tables.Count > 0))
                    {
                        _stayLoggedIn = true;
                        foreach (DataRow row in dfDS.Tables[0].Rows)
                        {
                            _customer.CustomerID = Int32.Parse(row["AcctID"].ToString());
                            _customer.FirstName = row["FirstName"].ToString();
                            _customer.Email = row["Email"].ToString();
                            _customer.Password = row["Password"].ToString();
                            _customer.UpdatesDownloaded = row["Updates"].ToString();
                        }
                        exists = true;
                    }
                }
			}
			catch (Exception e)
			{
                Common.LogMessage(e.Message + " " + e.StackTrace);
            }
            finally
            {
                try
                {
                    if (File.Exists(Common.ApplicationDataDirectory + DECRYPT_FILE))
                    {
                        File.Delete(Common.ApplicationDataDirectory + DECRYPT_FILE);
                    }
                }
                catch (Exception)
                {
                }
            }

			return exists;
		}

        /// <summary>
        /// Helper method to remove duplicate updates from the customer's updates downloaded list
        /// </summary>
        /// <param name="inputList">The space delimited list to remove the duplicates from</param>
        /// <returns></returns>
        private string _removeDuplicates(string inputList)
        {
            List<string> stringList = new List<string>();
            stringList.AddRange(inputList.Split(' '));

            List<string> returnList = new List<string>();

            //loop through the input list, removing the entries from the local copy as 
            //we go through.  This method allowed the original order to be maintained.
            foreach(string entry in stringList)
            {
                if (!returnList.Contains(entry))
                {
                    returnList.Add(entry.Trim());
                }
            }

            System.Text.StringBuilder returnString = new System.Text.StringBuilder();

            //loop through formatting the return string
            foreach (string entry in returnList)
            {
                returnString.AppendFormat("{0} ", entry);
            }

            return returnString.ToString();
        }
	}
}
