/*
 * Holds a currency's id, name and symbol as a serializable value, trimming text on input and
 * returning the name from ToString. A new Currency starts with id -1 and empty strings. The Symbol
 * setter rejects symbols longer than four characters.
 */
using System;

namespace ELTADOR.CoPilot.Central.Business
{
    [Serializable()]
    public class Currency
    {
        private int _currencyID;
        private string _name;
        private string _symbol;

        #region Properties
        public int CurrencyId
        {
            get { return _currencyID; }
            set { _currencyID = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value.Trim(); }
        }

        public string Symbol
        {
            get { return _symbol; }
            set
            {
                // The length is checked after trimming, so " EUR " is stored as EUR. A
                // five-character symbol throws ArgumentException and leaves the old symbol in
                // place.
                if (value.Trim().Length > 4)
                {
                    throw new ArgumentException("Currency symbol cannot be greater than 4 characters long.");
                }

                _symbol = value.Trim();
            }
        }
        #endregion

        #region Constructors
        public Currency()
        {
            _currencyID = -1;
            _name = String.Empty;
            _symbol = String.Empty;
        }

        /// <summary>
        /// Values pass through Trim only, without the Symbol setter's length check. A null name or
        /// symbol throws NullReferenceException.
        /// </summary>
        public Currency(int id, string name, string symbol)
        {
            _currencyID = id;
            _name = name.Trim();
            _symbol = symbol.Trim();
        }
        #endregion

        #region Class Methods
        public override string ToString()
        {
            return _name;
        }
        #endregion
    }
}
