/*
 * Extends HealthMonitor with a console tool: Start stores a URL, prints the name of every process
 * running on the local machine, then blocks until a line is read from the console.
 */
using System.Diagnostics;
using System.Net;
using System;
using System.Timers;
using System.Runtime.InteropServices;
using System.Security.Principal;


namespace ELTADOR.Framework.Diagnostics
{
    public sealed class LiveWebMonitor : HealthMonitor
    {
        #region Performance Counters
        private PerformanceCounter _pc;
        #endregion
    
        /// <summary>
        /// Method used to impersonate specific user in the domain
        /// </summary>
        /// <param name="lpszUsername"></param>
        /// <param name="lpszDomain"></param>
        /// <param name="lpszPassword"></param>
        /// <param name="dwLogonType"></param>
        /// <param name="dwLogonProvider"></param>
        /// <param name="phToken"></param>
        /// <returns></returns>
        [DllImport("advapi32.dll", EntryPoint = "LogonUser", SetLastError = true)]
        public static extern bool LogonUser(string lpszUsername, string lpszDomain,
            string lpszPassword, int dwLogonType,
            int dwLogonProvider, out System.IntPtr phToken);

        #region Properties
        /// <summary>
        /// Empty until Start stores the URL passed to it.
        /// </summary>
        private string _url = string.Empty;
        public string Url
        {
            get 
            { 
                return _url;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// The base constructor parses the address, so invalid text fails here as well.
        /// </summary>
        public LiveWebMonitor(string ipAddress, int port) :
            base(ipAddress, port)
        {
            // All instantiation is handled in the base class
        }

        public LiveWebMonitor(IPEndPoint ipEndPoint) :
            base(ipEndPoint)
        {
            // All instantiation is handled in the base class
        }
        #endregion

        /// <summary>
        /// The URL is only stored for the Url property; the calling thread then waits on
        /// Console.ReadLine until input arrives.
        /// </summary>
        public void Start(string url)
        {
            _url = url;
            _checkProcess();
            Console.ReadLine();
        }
        
        private void _checkProcess()
        {
            // GetProcesses returns a snapshot taken at the call, so processes started afterwards
            // are not listed.
            Process[] processes = Process.GetProcesses();

            foreach (Process p in processes)
            {
                Console.WriteLine(p.ProcessName);
            }
        }

        private void _checkResponse()
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(Url);
            HttpWebResponse resp = null;
            try
            {
                resp = (HttpWebResponse)req.GetResponse();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return;
            }

            WebHeaderCollection whc = resp.Headers;
            foreach (string str in whc)
            {
                Console.WriteLine(str + " - " + resp.GetResponseHeader(str));
            }

            HttpStatusCode code = resp.StatusCode;

            Console.WriteLine(code.ToString());
        }

        private void _checkPerformanceCounters()
        {
            PerformanceCounterPermissionEntry perm1 = new PerformanceCounterPermissionEntry(
                PerformanceCounterPermissionAccess.Browse, "devserver.example", "ASP.NET Applications");

            _pc = new PerformanceCounter("ASP.NET Applications", 
                "Anonymous Requests", "_LM_W3SVC_7_ROOT");

            _pc.MachineName = "devserver.example";
            System.Timers.Timer t = new System.Timers.Timer(5000);
            t.Elapsed += new ElapsedEventHandler(timer_Elapsed);
            t.Start();
        }

        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            Console.WriteLine(_pc.NextValue());
        }
    } // class LiveWebMonitor
}
