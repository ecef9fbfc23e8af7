/*
 * Loads the store's currency list once, in the constructor, and exposes it by index, count and
 * enumeration; when no internet connection is reported, the list stays empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace ELTADOR.CoPilot.Central.Business
{
	public class CurrencyList
	{
		/// <summary>
		/// Only the constructor fills this list; after that, entries change only through the
		/// indexer setter.
		/// </summary>
		private List<Currency> _list;

		public Currency this[int index]
   {
       get { return _list[index]; }
       set { _list[index] = value; }
   }

   public int Count
   {
       get { return _list.Count; }
   }

		public CurrencyList()
		{
			_list = new List<Currency>();
			if (InternetConnection.Instance.ConnectedToInternet())
			{
				System.Data.DataSet ds = Common.StoreService.GetCurrencies();
				Currency c;
				foreach(System.Data.DataRow dr in ds.Tables[0].Rows)
				{
					c = new Currency(Convert.ToInt32(dr["currency_id"], CultureInfo.InvariantCulture), dr["currency_name"].ToString(), dr["symbol"].ToString());
					_list.Add(c);
				}
				// Sorts by name with an ordinal, case-insensitive comparison, so the order does
				// not depend on the current culture.
				_list.Sort(delegate(Currency c1, Currency c2)
				           	{
				           		return String.Compare(c1.Name, c2.Name, StringComparison.OrdinalIgnoreCase);
				           	});
			}
		}

		public IEnumerator GetEnumerator()
		{
			return _list.GetEnumerator();
		}

	}

}
