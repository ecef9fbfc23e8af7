/*
 * Plain mutable holder that carries a card-check result between callers. Each public property
 * reads and writes one private field, with no validation or conversion.
 */
using System;

namespace ELTADOR.CoPilot.Central.Business
{
    public class CentinelReturn
    {
        /// <summary>
        /// Null until a caller sets it; nothing here builds or checks the URI.
        /// </summary>
        private Uri _acsURL;
        private string _payload;
        /// <summary>
        /// Both flags default to false, so a fresh instance reads as not enrolled and not allowed
        /// to continue until a caller sets them.
        /// </summary>
        private bool _enrolled;
        private bool _continueAllowed;
        private CreditCardInfo _cardData;
        private string _errorMessage;
        private string _transactionId;
        private string _orderId;

       
        public bool Enrolled
        {
            get { return _enrolled; }
            set { _enrolled = value; }
        }
        public bool ContinueAllowed
        {
            get { return _continueAllowed; }
            set { _continueAllowed = value; }
        }
        public Uri ACSURL
        {
            get { return _acsURL; }
            set { _acsURL = value; }
        }
        public string Payload
        {
            get { return _payload; }
            set { _payload = value; }
        }
        public CreditCardInfo CardData
        {
            get { return _cardData; }
            set { _cardData = value; }
        }
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }
        public string TransactionId
        {
            get { return _transactionId; }
            set { _transactionId = value; }
        }
        public string OrderId
        {
            get { return _orderId; }
            set { _orderId = value; }
        }
    }
}
