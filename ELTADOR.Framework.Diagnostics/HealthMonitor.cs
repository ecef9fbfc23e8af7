/*
 * Holds a network endpoint to be checked and exposes its address, port and host name.
 */
using System.Net;

namespace ELTADOR.Framework.Diagnostics
{
    public class HealthMonitor
    {
        #region Properties
        private IPEndPoint _ipEndPoint;

        public IPEndPoint EndPoint
        {
            get { return _ipEndPoint; }
        }

        public string Host
        {
            get 
            { 
                // Performs a reverse DNS lookup on every read, so it can be slow, or throw when
                // the address has no entry.
                return Dns.GetHostEntry(IPAddress).HostName;
            }
        }

        public IPAddress IPAddress
        {
            get { return _ipEndPoint.Address; }
        }

        public int Port
        {
            get { return _ipEndPoint.Port; }
        }
        #endregion

        #region Constructor
        public HealthMonitor(string ipAddress, int port)
        {
            // IPAddress.Parse throws FormatException for text that is not an IP address.
            _ipEndPoint = new IPEndPoint(IPAddress.Parse(ipAddress), port);
        }

        public HealthMonitor(IPEndPoint ipEndPoint)
        {
            _ipEndPoint = ipEndPoint;
        }
        #endregion


        public override string ToString()
        {
            return IPAddress.ToString() + ":" + Port.ToString();
        }
    } // class HealthMonitor
}
