using System;
using System.Globalization;

namespace ELTADOR.CoPilot.Central.Business
{
    /// <summary>
    /// Thrown when a store service that needs the customer's information is used before the
    /// customer has signed in.
    /// </summary>
    [Serializable]
    public class CustomerNotLoggedInException : Exception
    {
        /// <param name="service">The name of the service, e.g. "purchase history".</param>
        public CustomerNotLoggedInException(string service)
            : base(String.Format(CultureInfo.CurrentCulture, GlobalResources.Exception_NotLoggedInSpecific, service))
        {
        }
    }
}
