using System;

namespace ELTADOR.CoPilot.Central
{
    /// <summary>
    /// receipt event args passed to main form through the navigator
    /// </summary>
    public class ShowReceiptEventArgs : EventArgs
    {
        private string _orderSalt;

        public string OrderSalt
        {
            get { return _orderSalt; }
            set { _orderSalt = value; }
        }

        /// <summary>
        /// Wraps the order salt the main form needs to show a receipt; the value is stored as
        /// given, so null or empty pass through unchanged.
        /// </summary>
        public ShowReceiptEventArgs(string orderSalt)
        {
            _orderSalt = orderSalt;
        }
    }
}
