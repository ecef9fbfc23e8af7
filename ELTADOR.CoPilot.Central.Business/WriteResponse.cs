using System;

namespace ELTADOR.CoPilot.Central.Business
{
    /// <summary>
    /// The outcome of a store write as the UI sees it: whether it succeeded, the id the
    /// store gave the record, and the error message.
    /// </summary>
    public class WriteResponse
    {
        private bool _success;
        private long _internalId;
        private string _errorMessage;

        public bool Success
        {
            get { return _success; }
        }

        public string ErrorMessage
        {
            get { return _errorMessage; }
        }

        public WriteResponse(bool success, long internalId, string errorMessage)
        {
            _success = success;
            _internalId = internalId;
            _errorMessage = errorMessage;
        }
    }
}
