/*
 * Wraps an address record from the store service so callers read and write its fields through
 * properties, and every string assigned is trimmed. An address loaded from the store arrives with
 * encrypted text fields, which the internal constructor decrypts in place. Save sends the wrapped
 * record to the store service when online and takes the id the service returns. FormattedString
 * and ToString render the text fields for display.
 */
using System;
using ELTADOR.CoPilot.Central.Business.ELTADORStore;
using ELTADOR.Security;
using ELTADOR.Utilities;
using System.Globalization;

namespace ELTADOR.CoPilot.Central.Business
{
	[Serializable]
	public class Address
	{
		/// <summary>
		/// The wrapped service record. Every property reads and writes it directly, and
		/// WebStoreAddress hands out this same instance.
		/// </summary>
		private ELTADORStore.Address _address;

		public long AddressId
		{
			get { return _address.AddressID; }
			set { _address.AddressID = value; }
		}

		public long CustomerId
		{
			get { return _address.CustomerID; }
			set { _address.CustomerID = value; }
		}

		public string ShippingName
		{
			get { return _address.ShippingName; }
			// Trim is called on the value, so assigning null here or in any other string setter
			// throws NullReferenceException.
			set { _address.ShippingName = value.Trim(); }
		}

		public string Label
		{
			get { return _address.Label; }
			set { _address.Label = value.Trim(); }
		}

		public string Company
		{
			get { return _address.Company; }
			set { _address.Company = value.Trim(); }
		}

		public string Address1
		{
			get { return _address.Address1; }
			set { _address.Address1 = value.Trim(); }
		}

		public string Address2
		{
			get { return _address.Address2; }
			set { _address.Address2 = value.Trim(); }
		}

		public string City
		{
			get { return _address.City; }
			set { _address.City = value.Trim(); }
		}

		public string State
		{
			get { return _address.State; }
			set { _address.State = value.Trim(); }
		}

		public string Zip
		{
			get { return _address.Zip; }
			set { _address.Zip = value.Trim(); }
		}

		public string Country
		{
			get { return _address.Country; }
			set { _address.Country = value.Trim(); }
		}

		public string HomePhone
		{
			get { return _address.HomePhone; }
			set { _address.HomePhone = value.Trim(); }
		}

		public string WorkPhone
		{
			get { return _address.WorkPhone; }
			set { _address.WorkPhone = value.Trim(); }
		}

		public bool IsDefault
		{
			get { return _address.IsDefault; }
			set { _address.IsDefault = value; }
		}

		public bool Display
		{
			get { return _address.Display; }
			set { _address.Display = value; }
		}

		internal ELTADORStore.Address WebStoreAddress
		{
			get {return _address;}
		}


		public Address()
		{
			_address = new ELTADORStore.Address();
			// The id starts at -1 until a successful Save replaces it with the InternalID from the
			// store's response.
			_address.AddressID = -1;
			_address.Display = true;
			_address.IsDefault = true;
			_address.AddressType = 1;
		}


		/// <summary>
		/// Decrypts the text fields of the given record in place, so the caller's object itself now
		/// holds plain text. AddressID, CustomerID, AddressType and the two flags are left as they
		/// are.
		/// </summary>
		internal Address(ELTADORStore.Address addr)
		{
			_address = addr;
			RijndaelEncryption encrypt = new RijndaelEncryption();
			_address.ShippingName = encrypt.Decrypt(_address.ShippingName);
			_address.Label = encrypt.Decrypt(_address.Label);
			_address.Company = encrypt.Decrypt(_address.Company);
			_address.Address1 = encrypt.Decrypt(_address.Address1);
			_address.Address2 = encrypt.Decrypt(_address.Address2);
			_address.City = encrypt.Decrypt(_address.City);
			_address.State = encrypt.Decrypt(_address.State);
			_address.Zip = encrypt.Decrypt(_address.Zip);
			_address.Country = encrypt.Decrypt(_address.Country);
			_address.HomePhone = encrypt.Decrypt(_address.HomePhone);
			_address.WorkPhone = encrypt.Decrypt(_address.WorkPhone);
		}


		public bool Save()
		{
			// When offline, nothing is sent and false is returned, the same result as a failure
			// reported by the store.
			if (InternetConnection.Instance.ConnectedToInternet())
			{
				ELTADORStore.WriteResponse response = Common.StoreService.SaveAddress(_address);
				if (response.Success == true)
				{
					// On success the store's InternalID becomes this address's id, so a new
					// address created with id -1 takes on the id the store gave it.
					_address.AddressID = response.InternalID;
				}
				else
				{
					// A failure is only logged, with the store's error message, and the caller
					// just sees false.
					Common.LogMessage(String.Format("Error saving address({0}): {1}", response.InternalID, response.ErrorMessage));
				}
				return response.Success;
			}

			return false;
		}


		/// <summary>
		/// Builds four lines, each ending in a newline: shipping name, Address1, a city line and
		/// country. Company, Address2 and the phone numbers are left out. With City "Springfield",
		/// State "IL" and Zip "62701", the third line is "Springfield, IL  62701", with two spaces
		/// before the zip.
		/// </summary>
		public string FormattedString()
		{
			return String.Format(CultureInfo.InvariantCulture,
								 "{0}\n{1}\n{2}\n{3}\n",
								 _address.ShippingName,
								 _address.Address1,
								 String.Format(CultureInfo.InvariantCulture, "{0}, {1}  {2}", _address.City, _address.State, _address.Zip),
								 _address.Country);
		}


		/// <summary>
		/// Single-line form, "Address1 City, State Zip". The shipping name is not included.
		/// </summary>
		public override string ToString()
		{
			return String.Format(CultureInfo.InvariantCulture, "{0} {1}, {2} {3}", _address.Address1, _address.City, _address.State, _address.Zip);
		}
	}
}
