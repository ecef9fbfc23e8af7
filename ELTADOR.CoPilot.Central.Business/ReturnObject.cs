using System;

namespace ELTADOR.CoPilot.Central.Business
{
    /// <summary>
    /// This object is intended to be returned from the UI or back-end infrastructure
    /// while dispatching a sender-defined message to the listener or handler.  The
    /// general idea is that the Success property notifies the caller that the message
    /// has been properly delivered and any instructions have been processed and
    /// were successful.
    /// </summary>
    public class ReturnObject
    {
        /// <summary>
        /// Defaults mean failure with an empty message until a handler sets them.
        /// </summary>
        private bool _success = false;
        private string _message = string.Empty;

        /// <summary>
        /// Gets or sets a value indicating whether the caller defines whether all instructions were processed successfully.
        /// </summary>
        /// <value><c>true</c> if success; otherwise, <c>false</c>.</value>
        public bool Success
        {
            get { return _success; }
            set { _success = value; }
        }

        /// <summary>
        /// Gets or sets an optional message set by either the caller or the dispatcher.
        /// </summary>
        /// <value>The message.</value>
        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }


        /// <summary>
        /// Default constructor for ReturnObject.
        /// </summary>
        public ReturnObject()
        {
        }


        /// <summary>
        /// Constructor for ReturnObject.
        /// </summary>
        /// <param name="success">Indication whether this return object is successful.</param>
        /// <param name="message">The message.</param>
        public ReturnObject(bool success, string message)
        {
            _success = success;
            // Trims the message, so a null message throws here, while the Message setter accepts
            // null unchanged.
            _message = message.Trim();
        }
    }
}
