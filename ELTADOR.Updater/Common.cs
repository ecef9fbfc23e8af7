using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using ELTADOR.Framework.Diagnostics;

namespace ELTADOR.Updater
{
    /// <summary>
    /// This class holds common functions/properties to be used by all classes in the application.
    /// </summary>
    internal class Common
    {
        #region Private & Internal Class Constants

        // Log file name
        private const string LOG_FILE_NAME = "updater.log";

        #endregion Private Class Constants

        #region Properties

        /// <summary>
        /// Empty means not yet computed. The first result is kept for the life of the process.
        /// </summary>
        private static String _applicationDataDirectory = string.Empty;

        // This is the directory where any files that the application creates are put
        // it is necessary to get away from CurrentDirectory because applications installed into Program Files require write permissions
        // which normal users do not have.
        internal static string ApplicationDataDirectory
        {
            get
            {
                // On the CurrentDirectory path, the directory at the first call is kept even if it
                // changes later.
                if (String.IsNullOrEmpty(_applicationDataDirectory))
                {
                    String startupPath = Application.StartupPath;

                    // The match is case-insensitive through ToUpper. Dropping the last segment of
                    // UserAppDataPath removes the product-version folder, so the log path stays
                    // the same across versions.
                    if (startupPath.ToUpper().Contains("COPILOT"))
                    {
                        String appPath = Application.UserAppDataPath; // "%APPDATA%\ELTADOR\PCMILER\22.0.0.0"
                        _applicationDataDirectory =
                            appPath.Substring(0,
                                              appPath.LastIndexOf(Path.DirectorySeparatorChar));
                    }
                    else
                        _applicationDataDirectory = System.Environment.CurrentDirectory;
                }
                return _applicationDataDirectory;
            }
        }

        // Names for all files created by the application (LogFile, Status, etc)
        public static string LogFileName
        {
            // Every log call goes through this path, so it depends on ApplicationDataDirectory
            // above.
            get { return Path.Combine(ApplicationDataDirectory, LOG_FILE_NAME); }
        }

        #endregion Properties

        #region Constructors and Destructors

        // Private constructor to prevent creation
        private Common() { }

        #endregion Constructors and Destructors

        #region Methods

        // This method creates and initialized a proxy to the web service
        public static ELTADOR.Updater.ELTADORStore.ELTADORWebStoreService CreateWebService()
        {
            // Create a new web service and a auth header that will be used to send the username, password,
            // language, and application name to the server
            ELTADORStore.ELTADORWebStoreService service;
            ELTADORStore.AuthHeader auth;

            // Construct an auth header with the encoded username
            auth = new ELTADORStore.AuthHeader();
            auth.Username = "YOUR_SERVICE_USERNAME";
            auth.Password = "YOUR_SERVICE_PASSWORD";
            // The calling thread's UI culture name is sent, such as "en-US".
            auth.CustomerLanguage = System.Threading.Thread.CurrentThread.CurrentUICulture.Name;
            auth.ApplicationName = "Updater";

            service = new ELTADORStore.ELTADORWebStoreService();

            service.AuthHeaderValue = auth;

            // A cookie container lets cookies set by one call go back on later calls made with
            // this proxy.
            service.CookieContainer = new System.Net.CookieContainer();

            return service;
        }

        // This method will close an application that is currently running. We use this to close application 
        // prior to downloading an update.
        public static bool CloseRunningApplication(Int32 appProcessId)
        {
            // Returns true when the process exits within 3 minutes or is not running at all, and
            // false if it is still running. Exceptions other than ArgumentException propagate.
            bool rc = false;

            try
            {
                Process processToClose = Process.GetProcessById(appProcessId);

                if (processToClose != null)
                {
                    rc = processToClose.CloseMainWindow();

                    // wait 3 minutes for the app to close
                    processToClose.WaitForExit(180000);
                    // The result depends only on whether the process has exited, not on whether
                    // the close request was accepted.
                    rc = processToClose.HasExited;
                }
            }
            catch (ArgumentException)
            {
                // GetProcessById throws ArgumentException when no process has this id, and that
                // counts as already closed.
                rc = true;
            }

            return rc;
        }

        #endregion Methods

        #region Methods

        /// <summary>
        /// Frame 1 is the caller of this method, so the caller's class and method name is returned.
        /// </summary>
        internal static string GetClassAndMethod()
        {
            System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
            System.Diagnostics.StackFrame sf = st.GetFrame( 1 );
            System.Reflection.MethodBase m = sf.GetMethod();
            return m.DeclaringType + "." + m.Name;
        }

        #endregion Methods
    }
}
