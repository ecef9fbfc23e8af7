/*
 * Shared static helpers for the Central desktop application, plus the event-argument and card-data
 * types its shop screens pass around. Common lazily builds one store web service client. Building
 * it attaches an auth header and adds a process-wide certificate check. Common also caches paths
 * for its log and data files and appends to a size-capped log. It can zip local, updater and
 * device logs into a support bundle, and it decrypts app settings that supply regexes, masks and
 * limits. CreditCardInfo wraps the service's CreditCard, normalizes it before each call, and runs
 * validation and the enrollment lookup through Common.StoreService. The cached static fields are
 * filled on first read and never reset.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using ELTADOR.CoPilot.FileManager;
using ELTADOR.CoPilot.Central.Business.ELTADORStore;
using ELTADOR.CoPilot.Central.Business.Properties;
using ELTADOR.Business;
using ProductType = ELTADOR.Business.ProductType;
using ELTADOR.Communication;
using System.Collections.Generic;
using System.Net;
using System.Collections.ObjectModel;
using System.Net.Security;
using System.Security.Authentication;
using System.Security.Principal;
using System.Threading;
using System.Data;
using ICSharpCode.SharpZipLib.Zip;

namespace ELTADOR.CoPilot.Central.Business
{
    /// <summary>
    /// Global utility methods, constants and web services
    /// </summary>
    public sealed class Common
    { 
        #region Constructors
        /// <summary>
        /// Private constructor, so Common is used only through its static members.
        /// </summary>
        private Common()
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Returns an instance of the ELTADOR Store web service
        /// </summary>
        public static ELTADORWebStoreService StoreService
        {
            get
            {
                // Only the first read builds the client. The instance, its URL, auth header and
                // cookie container then stay for the rest of the process.
                if (_storeService == null)
                {
                    _storeService = new ELTADORWebStoreService();
                    // The StoreWSUrl app setting overrides the proxy's default Url. A missing or
                    // empty value keeps the default.
                    string webServiceUrl = System.Configuration.ConfigurationManager.AppSettings["StoreWSUrl"];
                    if (!string.IsNullOrEmpty(webServiceUrl))
                    {
                        _storeService.Url = webServiceUrl;
                    }
                    
                    // _buildAuthorization writes into _storeService, so it must run after the
                    // field is assigned above. The version sent is the running application's
                    // ProductVersion.
                    _buildAuthorization(Application.ProductVersion);

                    // This is added once per client creation, and the field is never cleared, so
                    // it is added once per process. ServicePointManager applies it to every HTTPS
                    // request in the process, not only store calls.
                    ServicePointManager.ServerCertificateValidationCallback +=
                        _customCertificateValidation;
                }
                
                return _storeService;
            }
        }

        public static string MyDocumentsFolder
        {
            get
            {
                // The resolved folder is cached, and later reads skip GetFolderPath unless the
                // cached value is empty.
                if (string.IsNullOrEmpty(_myDocumentsPath))
                {
                    _myDocumentsPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                }

                return _myDocumentsPath;
            }
        }

        /// <summary>
        /// Returns the log file that Central uses to log errors.
        /// </summary>
        public static string LogFilePath
        {
            get
            {
                if (string.IsNullOrEmpty(_logFilePath))
                {
                    // The log lives directly in the version-independent data directory described
                    // on ApplicationDataDirectory.
                    _logFilePath = Path.Combine(ApplicationDataDirectory, "central.log");
                }

                return _logFilePath;
            }
        }

        public static string UpdaterLogFilePath
        {
            get
            {
                // The path is set only when the data directory's parent exists. Otherwise it stays
                // null, the next read tries again, and callers receive null. File.Exists(null)
                // returns false, so _createSupportFiles then skips the updater log.
                if (string.IsNullOrEmpty(_updaterLogFilePath))
                {
                    DirectoryInfo dataDirectory = new DirectoryInfo(ApplicationDataDirectory);
                    if (dataDirectory.Parent.Exists)
                    {
                        string updaterPath = Path.Combine(dataDirectory.Parent.FullName, "Updater");
                        _updaterLogFilePath = Path.Combine(updaterPath, "updater.log");
                    }

                }

                return _updaterLogFilePath;
            }
        }
        
        /// <summary>
        /// Returns the local application data directory for the central application
        /// </summary>
        internal static string ApplicationDataDirectory
        {
            get
            {
                if (string.IsNullOrEmpty(_applicationDataDirectory))
                {
                    string parentDir = Application.UserAppDataPath;

                    _applicationDataDirectory = parentDir.Substring(0,
                        parentDir.LastIndexOf(Path.DirectorySeparatorChar));
                }

                return _applicationDataDirectory;
            }
        }
        #endregion

        #region Global Methods

        /// <summary>
        /// Validates the SSL certifcate using a specific hash if it is an ELTADOR URL
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        static bool _customCertificateValidation(Object sender, X509Certificate cert,
            X509Chain chain, SslPolicyErrors error)
        {
            // Starts as reject. Only a matching case below turns it to true.
            bool result = false;

            //determine the URL used to connect and if we need to grab a specific hash
            switch (StoreService.Url.ToUpper(CultureInfo.InvariantCulture))
            {
                // Reading StoreService here creates the client if needed. The switch keys on the
                // configured store URL in upper case, not on the host of the request being
                // checked.
                case "HTTPS://SHOP.EXAMPLE/SERVICE.ASMX":

                    // For this URL the certificate passes only when the platform reports no policy
                    // errors at all.
                    if (error == SslPolicyErrors.None)
                    {
                        result = true;
                    }
                    break;
                case "HTTPS://DEV.SHOP.EXAMPLE/SERVICE.ASMX":

                    // The error must equal chain errors exactly, so a name mismatch combined with
                    // it still fails. GetCertHashString returns the upper-case hex SHA-1
                    // thumbprint, which is compared to the pinned constant.
                    if (error == SslPolicyErrors.RemoteCertificateChainErrors && cert.GetCertHashString() == SWS_DEV_CERT_HASH)
                    {
                        result = true;
                    }
                    break;
                case "HTTPS://QA.SHOP.EXAMPLE/SERVICE.ASMX":

                    if (error == SslPolicyErrors.RemoteCertificateChainErrors && cert.GetCertHashString() == SWS_QA_CERT_HASH)
                    {
                        result = true;
                    }
                    break;
                default:

                    // For any other configured URL, only HttpWebRequest senders are judged. Other
                    // senders, such as an SslStream, are refused.
                    HttpWebRequest request = sender as HttpWebRequest;

                    if(request != null)
                    {
                        // Hosts containing S3.AMAZONAWS.COM pass when there are no policy errors.
                        // Every other host is refused, including a configured store host that
                        // matches none of the cases above.
                        int position = request.Address.Host.ToUpperInvariant().IndexOf("S3.AMAZONAWS.COM");

                        result = position > -1 && error == SslPolicyErrors.None;
                    }
                    else
                    {
                        result = false;
                    }

                    break;
            }

            return result;
        }        

        /// <summary>
        /// "voices" in any casing maps to the enum name Voice. Every other string goes to
        /// Enum.Parse unchanged and case-sensitively, so "voice" throws ArgumentException and null
        /// throws ArgumentNullException.
        /// </summary>
        public static ProductType ConvertTypeToCategory(string type)
        {
            if (string.Compare(type, "voices", StringComparison.OrdinalIgnoreCase) == 0)
            {
                type = "Voice";            
            }

            return (ProductType)Enum.Parse(typeof(ProductType), type);
        }

        /// <summary>
        /// Tries to open up the browser to a specific web site
        /// </summary>
        /// <param name="url">The web site URL to go to</param>
        /// <returns>If the browser was successfully opened</returns>
        public static bool OpenWebsite(string url)
        {
            bool success = false;

            try
            {
                // With a URL as the file name, the shell opens it in the default browser.
                Process.Start(url);

                success = true;
            }
            catch (Exception ex)
            {
                // A Win32Exception is not retried and not logged, and the method returns false.
                // Any other exception type, compared by exact type name, gets a second attempt
                // through IExplore.exe.
                if (ex.GetType().ToString() != "System.ComponentModel.Win32Exception")
                {
                    try
                    {
                    
                        //if the first call fails due an security exception attempt
                        //to launch IE instead.

                        ProcessStartInfo si = new ProcessStartInfo("IExplore.exe", url);
                        Process.Start(si);
                        si = null;
                        success = true;
                    }
                    catch
                    {
                        // Only the fallback's failure is logged. The result stays false.
                        LogMessage("Could not open browser to view the site " + url);
                    }
                }
            }

            return success;
        }

        public static bool IsEmailValid(string email)
        {
            // The pattern is decrypted from the EMRX setting on every call. _standardOptions
            // ignore case and unescaped whitespace in the pattern. A null email makes
            // Regex.IsMatch throw ArgumentNullException.
            return Regex.IsMatch(email, DecryptAppConfigSetting(Settings.Default.EMRX), _standardOptions);
        }

        public static bool IsPasswordValid(string password)
        {
            // Same as IsEmailValid, but the pattern comes from the PSRX setting.
            return Regex.IsMatch(password, DecryptAppConfigSetting(Settings.Default.PSRX), _standardOptions);
        }

        public static bool IsNorthAmericanAccount(long accountId)
        {
            bool isNAAccount = false;

            // An id of -1 means no account, and the method returns false without touching the
            // network. Being offline or having no address rows also yields false. Exceptions from
            // the service call propagate to the caller.
            if (accountId != -1)
            {
                if (InternetConnection.Instance.ConnectedToInternet())
                {
                    DataSet ds = StoreService.GetCustomerAddresses(accountId);

                    if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        //loop through and see if one of them is default
                        DataView dv = ds.Tables[0].DefaultView;

                        // The row marked IS_DEFAULT = 1 is preferred. With rows US (not default)
                        // and Germany (default), Germany is used and the result is false.
                        dv.RowFilter = "IS_DEFAULT = 1";

                        //if there is no default, just use the fist one
                        if (dv.Count == 0)
                        {
                            // With no default row, clearing the filter makes dv[0] the first
                            // address returned.
                            dv.RowFilter = string.Empty;
                        }

                        string country = dv[0]["country"].ToString();

                        // The country text is passed to the string overload, which needs an exact
                        // match.
                        isNAAccount = Common.IsNorthAmericanAccount(country);
                    }    
                }    
            }

            return isNAAccount; 
        }  

        public static bool IsNorthAmericanAccount(string country)
        {
            // The comparison is exact and case-sensitive, so "USA" or "united states" gives false.
            return (country == "United States" ||
                    country == "Canada" ||
                    country == "Mexico");
        }

        public static string GetPhoneMask(long accountId)
        {
            // An account lookup that yields false for any reason (offline, id -1, no address)
            // falls to the "EU" branch.
            if (IsNorthAmericanAccount(accountId))
            {
                return GetPhoneMask("NA");
            }
            else
            {
                return GetPhoneMask("EU");
            }  
        }

        public static string GetPhoneMask(string region)
        {
            string phoneMask = string.Empty;
            // Only "NA" produces a mask, decrypted from USPM. Any other region, "EU" included,
            // returns string.Empty.
            if (region == "NA")
            {
                phoneMask = DecryptAppConfigSetting(Settings.Default.USPM);
            }
            
            return phoneMask;
        }

        /// <summary>
        /// Zips together several files for a diagnostic file.
        /// </summary>
        /// <param name="userInfo">The user issue the report is for.</param>
        public static void CreateSupportFile(string userInfo, string deviceApplicationPath)
        {
            // Passing true adds account.xml and the device footprint to the bundle. A null result
            // means no entry was added, and then no file is written.
            byte[] supportFileContents = _createSupportFiles(deviceApplicationPath, userInfo, true);

            if (supportFileContents != null && supportFileContents.Length > 0)
            {
                string supportFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop).ToString(),
                    SUPPORT_FILE);

                // An earlier bundle of the same name on the desktop is replaced.
                if (File.Exists(supportFile))
                {
                    File.Delete(supportFile);
                }

                using (Stream output = File.Create(supportFile))
                {
                    output.Write(supportFileContents, 0, supportFileContents.Length);
                }
            }
        }

        /// <summary>
        /// Delete the error log
        /// </summary>
        public static void DeleteLogFile()
        {
            try
            {
                // A missing file is not an error for File.Delete. Other failures, such as a locked
                // file, are logged into the same log it tried to delete.
                File.Delete(LogFilePath);
            }
            catch (Exception ex)
            {
                LogMessage(ex.Message + " " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Delete the log file if it has been over the timespan.
        /// </summary>
        /// <param name="span">The time that may pass since the log file was updated.</param>
        public static void DeleteLogFile(TimeSpan span) 
        {
            // For a missing file this returns a fixed early default time, so the test below passes
            // and the delete runs as a no-op.
            DateTime modified = File.GetLastWriteTime(LogFilePath);
            modified = modified.Add(span);

            // With a span of 7 days and a last write 10 days ago, modified ends up 3 days in the
            // past and the log is deleted.
            if (modified < DateTime.Now)
            {
                DeleteLogFile();
            }
        }

        /// <summary>
        /// Logs an Exceptions message with stack traces to the error log
        /// </summary>
        /// <param name="ex">The exception that was thrown</param>
        public static void LogErrorMessage(Exception ex)
        {
            // The entry is wrapped in blank lines so exceptions stand out among single-line
            // messages.
            LogMessage("\n\n Exception " + ex.Message + Environment.NewLine + ex.StackTrace + "\n\n");
        }

        /// <summary>
        /// Appends a message to the log file
        /// </summary>
        public static void LogMessage(string logMessage)
        {
            string logFilePath = LogFilePath;

            try
            {
                // If the write demand fails, the message is dropped silently.
                if (_hasWritePermissions(logFilePath))
                {
                    FileInfo fi = new FileInfo(logFilePath);

                    // The limit is decrypted from LFLIB and compared in bytes with
                    // FileInfo.Length. Once the log is larger, the whole file is removed before
                    // appending, so the log restarts instead of being trimmed. Any exception here,
                    // including a limit that does not parse, drops the message.
                    if (fi != null && fi.Exists && fi.Length > Convert.ToInt64(DecryptAppConfigSetting(Settings.Default.LFLIB), CultureInfo.InvariantCulture))
                    {
                        fi.Delete();
                    }

                    using (StreamWriter w = new StreamWriter(new FileStream(logFilePath, FileMode.Append, FileAccess.Write)))
                    {
                        // Each entry is one CRLF-terminated line, prefixed with the local date and
                        // time in the current culture's formats.
                        w.Write(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + " - " + logMessage + "\r\n");
                    }
                }
            }
            catch (Exception)
            {
                //we don't want to throw any exceptions here or we will be in a never ending cycle.
            }
        }

        /// <summary>
        /// Sends an email to support with the logs attached.
        /// </summary>
        /// <param name="email">The email address of the user.</param>
        /// <param name="body">The text of the email.</param>
        /// <returns>Error message if any.</returns>
        public static string SendErrorLog(string email, string body, string deviceApplicationPath)
        {
            // An empty return means the send succeeded or the machine was offline. Offline nothing
            // is sent, and the result is still empty.
            string errorMessage = string.Empty;

            if (InternetConnection.Instance.ConnectedToInternet())
            {
                byte[] zipData = null;
                byte[] accountXMLData = null;
                byte[] footprintData = null;

                try
                {
                    // No user info and no extras, so the zip holds only the logs. Account and
                    // footprint data are sent as separate arguments instead. zipData is null when
                    // no log exists.
                    zipData = _createSupportFiles(deviceApplicationPath, string.Empty, false);

                    string accountXmlPath = ApplicationDataDirectory + @"\\account.xml";
                    if (File.Exists(accountXmlPath))
                    {
                        using (FileStream fs = new FileStream(accountXmlPath, FileMode.Open, FileAccess.Read))
                        {
                            accountXMLData = new byte[fs.Length];
                            fs.Read(accountXMLData, 0, Convert.ToInt32(fs.Length));
                        }
                    }

                    // The footprint is read fresh from the device reader for each send.
                    footprintData = FootprintReader.Instance.GetFootprint();

                    StoreService.SubmitTechSupportEmail(body, email, zipData, accountXMLData, footprintData);
                }
                catch (Exception ex)
                {
                    LogMessage(ex.Message + " " + ex.StackTrace);
                    // Every failure, from file reads to the web call, is logged and reported with
                    // the same localized message.
                    errorMessage = GlobalResources.Error_CannotSend;
                }
            }

            return errorMessage;
        }

        /// <summary>
        /// Returns an in-memory zip with log entries under Central\, Updater\ and CoPilot\ folders.
        /// Information.html, account.xml and DeviceInfo.xml go at the root. Returns null when no
        /// entry was added.
        /// </summary>
        [CLSCompliant(false)]
        public static byte[] _createSupportFiles(string deviceApplicationPath,
            string userInfo, bool includeAll)
        {
            string logFilePath = LogFilePath;
            string updaterLogPath = UpdaterLogFilePath;

            byte[] zipData = null;

            int filesAdded = 0;

            using (MemoryStream memoryData = new MemoryStream())
            {
                using (ZipOutputStream s = new ZipOutputStream(memoryData))
                {
                    // Each file is read whole, and ze.Size is set before PutNextEntry so the entry
                    // header records the length.
                    if (File.Exists(logFilePath))
                    {
                        using (FileStream fs = new FileStream(logFilePath, FileMode.Open, FileAccess.Read))
                        {
                            byte[] logFileData = new byte[fs.Length];
                            fs.Read(logFileData, 0, Convert.ToInt32(fs.Length));

                            ZipEntry ze = new ZipEntry(@"Central\" + Path.GetFileName(logFilePath));
                            ze.Size = logFileData.Length;
                            s.PutNextEntry(ze);
                            s.Write(logFileData, 0, logFileData.Length);

                            filesAdded++;
                        }
                    }

                    if (File.Exists(updaterLogPath))
                    {
                        using (FileStream fs = new FileStream(updaterLogPath, FileMode.Open, FileAccess.Read))
                        {
                            byte[] updaterLogData = new byte[fs.Length];
                            fs.Read(updaterLogData, 0, Convert.ToInt32(fs.Length));

                            ZipEntry ze = new ZipEntry(@"Updater\" + Path.GetFileName(updaterLogPath));
                            ze.Size = updaterLogData.Length;
                            s.PutNextEntry(ze);
                            s.Write(updaterLogData, 0, updaterLogData.Length);

                            filesAdded++;
                        }
                    }

                    // Device logs arrive keyed by path. Each entry keeps only the file name under
                    // CoPilot\.
                    Dictionary<string, byte[]> copilotLogs =
                        CoordinatorTransfer.Instance.GetCoPilotLogFiles(deviceApplicationPath);

                    foreach (string file in copilotLogs.Keys)
                    {
                        byte[] copilotLogData = copilotLogs[file];

                        ZipEntry ze = new ZipEntry(@"CoPilot\" + Path.GetFileName(file));
                        ze.Size = copilotLogData.Length;
                        s.PutNextEntry(ze);
                        s.Write(copilotLogData, 0, copilotLogData.Length);

                        filesAdded++;
                    }

                    //all this extra data only gets sent for support files
                    if (userInfo.Length > 0)
                    {
                        byte[] userInfoData = System.Text.Encoding.UTF8.GetBytes(userInfo);

                        ZipEntry ze = new ZipEntry("Information.html");
                        ze.Size = userInfoData.Length;
                        s.PutNextEntry(ze);
                        s.Write(userInfoData, 0, userInfoData.Length);

                        filesAdded++;
                    }

                    if (includeAll)
                    {
                        byte[] accountXmlData = null;
                        byte[] footprintData = null;

                        string accountXmlPath = ApplicationDataDirectory + @"\\account.xml";
                        if (File.Exists(accountXmlPath))
                        {
                            using (FileStream fs = new FileStream(accountXmlPath, FileMode.Open, FileAccess.Read))
                            {
                                accountXmlData = new byte[fs.Length];
                                fs.Read(accountXmlData, 0, Convert.ToInt32(fs.Length));

                                ZipEntry ze = new ZipEntry("account.xml");
                                ze.Size = accountXmlData.Length;
                                s.PutNextEntry(ze);
                                s.Write(accountXmlData, 0, accountXmlData.Length);

                                filesAdded++;
                            }
                        }

                        footprintData = FootprintReader.Instance.GetFootprint();

                        // The footprint is added only when the reader returns data.
                        if (footprintData != null && footprintData.Length > 0)
                        {
                            ZipEntry ze = new ZipEntry("DeviceInfo.xml");
                            ze.Size = footprintData.Length;
                            s.PutNextEntry(ze);
                            s.Write(footprintData, 0, footprintData.Length);

                            filesAdded++;
                        }
                    }

                    // Finish writes the zip central directory, and Close also closes memoryData.
                    // ToArray below still works, because a MemoryStream keeps its buffer after
                    // closing.
                    s.Finish();
                    s.Close();

                    // An empty archive still has bytes, but zero entries gives null, so callers
                    // can test for nothing to send.
                    if (filesAdded > 0)
                    {
                        zipData = memoryData.ToArray();
                    }
                }

                return zipData;
            }
        }

        private static bool _hasWritePermissions(string path)
        {
            // A code-access demand for write access to this one path. Any exception becomes false
            // instead of propagating into LogMessage.
            FileIOPermission filePermission = new FileIOPermission(FileIOPermissionAccess.Write,
                path);
            try
            {
                filePermission.Demand();
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Decodes Base64, then decrypts with the cipher from _getRM. Any failure, such as bad
        /// Base64 or bad padding, returns string.Empty.
        /// </summary>
        internal static string DecryptAppConfigSetting(string value)
        {
            string returnValue = string.Empty;

            try
            {
                RijndaelManaged rjm = _getRM();

                using (MemoryStream ms = new MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(ms, rjm.CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        byte[] buffer = Convert.FromBase64String(value);
                        cs.Write(buffer, 0, buffer.Length);
                        // FlushFinalBlock must run before ms.ToArray, or the last padded block
                        // would be missing from the output.
                        cs.FlushFinalBlock();
                        returnValue = Encoding.UTF8.GetString(ms.ToArray());
                    }
                }
            }
            catch (Exception ex)
            {
                // Traced, not logged: LogMessage decrypts its size limit through this method, so
                // logging a failure here would call itself without end.
                Trace.WriteLine(ex.ToString() + " " + ex.StackTrace);
            }

            return returnValue;
        }

        /// <summary>
        /// The inverse of DecryptAppConfigSetting. Its Base64 output is the form Decrypt accepts,
        /// so a value stored this way round-trips. It can log through LogMessage, because
        /// LogMessage calls only Decrypt.
        /// </summary>
        internal static string EncryptAppConfigSetting(string value)
        {
            string returnValue = string.Empty;

            try
            {
                RijndaelManaged rjm = _getRM();

                using (MemoryStream ms = new MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(ms, rjm.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] buffer = Encoding.UTF8.GetBytes(value);
                        cs.Write(buffer, 0, buffer.Length);
                        cs.FlushFinalBlock();
                        returnValue = Convert.ToBase64String(ms.ToArray());
                    }
                }
            }
            catch (Exception ex)
            {
                Common.LogMessage(ex.ToString() + " " + ex.StackTrace);
            }

            return returnValue;
        }

        /// <summary>
        /// Builds a new cipher for every call. Any change to these parameters makes existing
        /// encrypted settings unreadable.
        /// </summary>
        static RijndaelManaged _getRM()
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            byte[] vector = new byte[32];

            RijndaelManaged rjm = new RijndaelManaged();
            rjm.Padding = PaddingMode.PKCS7;
            // A 256-bit block is Rijndael-only, so data produced here can't be read with the fixed
            // 128-bit AES classes. BlockSize is set before IV because the IV setter checks its
            // 32-byte length against it.
            rjm.BlockSize = 256;
            rjm.IV = vector;
            rjm.KeySize = 256;
            // MD5 yields 16 bytes, and the Key setter resizes KeySize to match, so the effective
            // key is 128 bits despite the line above.
            rjm.Key = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(_privateKey));

            return rjm;
        }
        
        private static void _buildAuthorization(string version)
        {
            AuthHeader authHeader = new AuthHeader();

            // Username and password go out as stored, while the application name below is
            // decrypted first.
            authHeader.Username = Settings.Default.WSUNE;
            authHeader.Password = Settings.Default.WSPE;
            // The UI culture is captured once, when the client is built. Later culture changes are
            // not sent.
            authHeader.CustomerLanguage = System.Threading.Thread.CurrentThread.CurrentUICulture.Name;
            authHeader.CentralVersionNo = version;

            authHeader.ApplicationName = DecryptAppConfigSetting(Settings.Default.APST);

            _storeService.AuthHeaderValue = authHeader;
            // A cookie container keeps session cookies across all later calls on the shared
            // client.
            _storeService.CookieContainer = new CookieContainer();        
        }

        internal static string GetClassAndMethod()
        {
            StackTrace stackTrace = new StackTrace();
            // Frame 0 is this method, so frame 1 is its caller. The result is that caller's type
            // name, a dot and its method name.
            StackFrame stackFrame = stackTrace.GetFrame(1);
            MethodBase method = stackFrame.GetMethod();
            return method.DeclaringType + "." + method.Name;
        }

        #endregion

        #region Member Variables

        //we should really pull this from a unique manifest but we don't need it to that specific for this particular use.
        private const string _privateKey = "PRIVATE_KEY_PLACEHOLDER";

        private const string SWS_CERT_HASH = "27254ADAF84150ABDB540B94C64FAECAD01726E9";
        /// <summary>
        /// Upper-case hex thumbprints compared with GetCertHashString by the certificate callback.
        /// </summary>
        private const string SWS_DEV_CERT_HASH = "EAF602A5C45E6B5E60770C323DCA5C65043E1703";
        private const string SWS_QA_CERT_HASH =  "067AEB5C94427FD82FE59D298A7370A1FF6E181A";

        /// <summary>
        /// File name of the bundle CreateSupportFile writes to the desktop.
        /// </summary>
        private const string SUPPORT_FILE = "CoPilotCentralSupportFiles.zip";
        /// <summary>
        /// Path caches filled by their matching properties on first read and never cleared.
        /// </summary>
        private static string _logFilePath;
        private static string _applicationDataDirectory;
        private static string _myDocumentsPath;
        private static string _updaterLogFilePath;

        /// <summary>
        /// The single client returned by StoreService.
        /// </summary>
        private static ELTADORWebStoreService _storeService;
        /// <summary>
        /// IgnorePatternWhitespace makes unescaped spaces in decrypted patterns ignored and treats
        /// # as a comment start. CultureInvariant keeps case-insensitive matching independent of
        /// the user's culture.
        /// </summary>
        private static RegexOptions _standardOptions = RegexOptions.IgnoreCase |
            RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace |
            RegexOptions.CultureInvariant;

        #endregion
    }

    /// <summary>
    /// Adds Central-specific names to the inherited constants. The private constructor means it is
    /// used only for its constants.
    /// </summary>
    public sealed class CentralConstants : ELTADOR.CoPilot.FileManager.Constants
    {
        // File Constants
        public const string ELTADOR_COPILOT_UPDATER = "eltador.updater";
        public const string ELTADOR_COPILOT_UPDATER_EXE = "eltador.updater.exe";
        public const string DATA_AFRICA = "Africa";
        public const string DATA_ASIA = "Asia";
        public const string DATA_AUSTRALIA = "Australia";
        public const string DATA_EUROPE = "Europe";
        public const string DATA_MIDDLEEAST = "Middle East";
        public const string DATA_NORTHAMERICA = "North America";
        public const string DATA_RUSSIA = "Russia";
        public const string DATA_SOUTHAFRICA = "South Africa";
        public const string DATA_TURKEY = "Turkey";
        public const string CENTRAL_DATA_INSTALLERDIR = "InstallerDir";
        public const string CENTRAL_DATA_ROOTDIR = "RootDir";
        public const string CENTRAL_DATA_MAPSDIR = "MapsDir";
        public const string CENTRAL_DATA_POISETSDIR = "POIDir";
        public const string CENTRAL_DATA_TRIPSDIR = "TripsDir";
        public const string CENTRAL_DATA_SPEECHDIR = "SpeechDir";
        public const string CENTRAL_DATA_GPSTRACKSDIR = "GPSTracksDir";
        public const string CENTRAL_DATA_SKINSDIR = "SkinDir";

        /// <summary>
        /// Relative path under the device application folder. It ends in COPILOT_VERSION_FILE.
        /// </summary>
        public const string COPILOT_VERSION_PATH = @"CoPilot\SAVE\versionno.h";
        public const string COPILOT_VERSION_FILE = @"versionno.h";

        // CAB Constants
        public const string ROM_FILE_COPILOT_PPC_CAB = @"\Windows\copilot.wmppc.cab";
        /// <summary>
        /// Rooted device paths without a drive letter.
        /// </summary>
        public const string ROM_FILE_COPILOT_SP_CAB = @"\Windows\copilot.wmsp.cab";

        #region Constructor

        private CentralConstants() : base()
        {
        }

        #endregion
    }

    #region Event Classes

    /// <summary>
    /// CustomerId has a setter, so a handler can change the customer the list is requested for.
    /// </summary>
    public class RequestProductListEventArgs : EventArgs
    {
        #region Member Variables

        private long _customerId;

        #endregion

        #region Public Interface

        public long CustomerId
        {
            get { return _customerId; }
            set { _customerId = value; }
        }

        #endregion

        #region Constructor and Destructor

        public RequestProductListEventArgs(long customerId)
        {
            _customerId = customerId;
        }

        #endregion
    }

    /// <summary>
    /// Immutable carrier of the product category that was selected.
    /// </summary>
    public class ChangeProductListEventArgs : EventArgs
    {
        #region Member Variables

        ProductType _type;

        #endregion

        #region Public Interface

        public ProductType ProductType
        {
            get { return _type; }
        }

        #endregion

        #region Constructor and Destructor

        public ChangeProductListEventArgs(ProductType type)
        {
            _type = type;
        }

        #endregion
    }

    public class ChangeCurrencyEventArgs : EventArgs
    {
        #region Member Variables

        Currency _newCurrency;

        #endregion

        #region Public Interface

        public Currency NewCurrency
        {
            get { return _newCurrency; }
        }

        #endregion

        #region Constructor and Destructor

        public ChangeCurrencyEventArgs(Currency newCurrency)
        {
            _newCurrency = newCurrency;
        }

        #endregion
    }

    /// <summary>
    /// MapSetId is -1 when the one-argument constructor is used.
    /// </summary>
    public class AddToCartEventArgs : EventArgs
    {
        #region Member Variables

        private Product _product;
        private long _mapSetId;

        #endregion

        #region Public Interface

        public Product Product
        {
            [DebuggerStepThrough]
            get { return _product; }
        }

        public long MapSetId
        {
            get { return _mapSetId; }
        }

        #endregion

        #region Constructors
        [DebuggerStepThrough]
        public AddToCartEventArgs(Product product)
            : this(product, -1)
        {
        }

        [DebuggerStepThrough]
        public AddToCartEventArgs(Product product, long mapSetId)
        {
            _product = product;
            _mapSetId = mapSetId;
        }
        #endregion
    }

    /// <summary>
    /// Count is writable, so handlers may adjust it.
    /// </summary>
    public class CartUpdatedEventArgs : EventArgs
    {
        #region Member Variables

        private int _count;

        #endregion

        #region Public Interface

        public int Count
        {
            get { return _count; }
            set { _count = value; }
        }

        #endregion

        #region Constructor and Destructor

        public CartUpdatedEventArgs(int count)
        {
            _count = count;
        }

        #endregion
    }

    /// <summary>
    /// Holds the caller's collection reference, so changes made through Items affect the sender's
    /// list.
    /// </summary>
    public class UpdateOrderItemsEventArgs : EventArgs
    {
        #region Member Variables

        Collection<OrderItem> _items;

        #endregion

        #region Public Interface

        public Collection<OrderItem> Items
        {
            get { return _items; }
        }

        #endregion

        #region Constructor and Destructor

        public UpdateOrderItemsEventArgs(Collection<OrderItem> list)
        {
            _items = list;
        }

        #endregion
    }

    public class ValidateCreditCardEventArgs : EventArgs
    {
        #region Member Variables

        CreditCardInfo _ccInfo;

        #endregion

        #region Public Interface

        public CreditCardInfo CreditCard
        {
            get { return _ccInfo; }
        }

        #endregion

        #region Constructor and Destructor

        public ValidateCreditCardEventArgs(CreditCardInfo creditCard)
        {
            _ccInfo = creditCard;
        }

        #endregion
    }

    /// <summary>
    /// Read-only result of a card check with the accompanying message.
    /// </summary>
    public class CreditCardValidationCompletedEventArgs : EventArgs
    {
        #region Member Variables

        bool _validCard;
        string _errorMessage;

        #endregion

        #region Public Interface

        public bool ValidCard
        {
            get { return _validCard; }
        }

        public string ErrorMessage
        {
            get { return _errorMessage; }
        }

        #endregion

        #region Constructor and Destructor

        public CreditCardValidationCompletedEventArgs(bool success, string message)
        {
            _validCard = success;
            _errorMessage = message;
        }

        #endregion
    }

    /// <summary>
    /// OrderSalt travels with the outcome so later steps can identify the submitted order.
    /// </summary>
    public class OrderSubmitCompletedEventArgs : EventArgs
    {
        #region Member Variables

        bool _success;
        string _errorMessage;
        string _orderSalt;

        #endregion

        #region Public Interface

        public bool Success
        {
            get { return _success; }
        }

        public string OrderSalt
        {
            get { return _orderSalt; }
        }

        public string ErrorMessage
        {
            get { return _errorMessage; }
        }

        #endregion

        #region Constructor and Destructor

        public OrderSubmitCompletedEventArgs(bool success, string message, string orderSalt)
        {
            _success = success;
            _errorMessage = message;
            _orderSalt = orderSalt;
        }


        #endregion
    }

    public class CartCloseEventArgs : EventArgs
    {
        #region Member Variables

        bool _cancel;
        string _orderSalt;

        #endregion

        #region Public Interface

        public string OrderSalt
        {
            get { return _orderSalt; }
        }

        public bool Canceled
        {
            get { return _cancel; }
        }

        #endregion

        #region Constructor and Destructor

        /// <summary>
        /// Closing without a salt stores string.Empty, never null.
        /// </summary>
        public CartCloseEventArgs(bool cancel)
            : this(cancel, string.Empty)
        {
        }

        public CartCloseEventArgs(bool cancel, string orderSalt)
        {
            _cancel = cancel;
            _orderSalt = orderSalt;
        }

        #endregion
    }

    /// <summary>
    /// Both values are writable, so a handler can veto continuing or replace the lookup data.
    /// </summary>
    public class CentinelVerificationCompleteEventArgs : EventArgs
    {
        #region Member Variables

        bool _continue;
        CentinelReturn _centinelValues;

        #endregion

        #region Public Interface

        public bool Continue
        {
            get { return _continue; }
            set { _continue = value; }
        }

        public CentinelReturn CentinelValues
        {
            get { return _centinelValues; }
            set { _centinelValues = value; }
        }

        #endregion

        #region Constructors

        public CentinelVerificationCompleteEventArgs(bool allowContinue, CentinelReturn retObject)
        {
            _continue = allowContinue;
            _centinelValues = retObject;
        }

        #endregion
    }

    #endregion

    #region Non-UI objects
    /// <summary>
    /// Object that contains the data for a credit card authorization
    /// </summary>
    [Serializable]
    public class CreditCardInfo
    {
        /// <summary>
        /// Every card property reads and writes this service object directly. String setters trim
        /// first, so assigning null throws NullReferenceException.
        /// </summary>
        ELTADOR.CoPilot.Central.Business.ELTADORStore.CreditCard _cardInfo;

        /// <summary>
        /// Set only by Validate. They keep the last service response for internal readers.
        /// </summary>
        string _creditValidationResult;
        string _returnCode;

        #region Properties

        public string CardType
        {
            get { return _cardInfo.CardType; }
            set { _cardInfo.CardType = value.Trim(); }
        }

        public string CardNumber
        {
            get { return _cardInfo.CardNumber; }
            set { _cardInfo.CardNumber = value.Trim(); }
        }

        public int CVV
        {
            get { return _cardInfo.CVV; }
            set { _cardInfo.CVV = value; }
        }

        public DateTime StartDate
        {
            get { return _cardInfo.StartDate; }
            set { _cardInfo.StartDate = value; }
        }

        public DateTime ExpirationDate
        {
            get { return _cardInfo.ExpirationDate; }
            set { _cardInfo.ExpirationDate = value; }
        }

        /// <summary>
        /// Issue number passed through unchanged to the service object.
        /// </summary>
        public int IssueValue
        {
            get { return _cardInfo.IssueValue; }
            set { _cardInfo.IssueValue = value; }
        }

        /// <summary>
        /// Stored as given. _prepareCardObject rounds it to two decimals before each service call.
        /// </summary>
        public float Amount
        {
            get { return _cardInfo.Amount; }
            set { _cardInfo.Amount = value; }
        }

        public float TaxAmount
        {
            get { return _cardInfo.TaxAmount; }
            set { _cardInfo.TaxAmount = value; }
        }

        public long OrderId
        {
            get { return _cardInfo.OrderID; }
            set { _cardInfo.OrderID = value; }
        }

        public string CustomerName
        {
            get { return _cardInfo.CustomerName; }
            set { _cardInfo.CustomerName = value.Trim(); }
        }

        public string Email
        {
            get { return _cardInfo.Email; }
            set { _cardInfo.Email = value.Trim(); }
        }

        public string Address
        {
            get { return _cardInfo.Address; }
            set { _cardInfo.Address = value.Trim(); }
        }

        public string City
        {
            get { return _cardInfo.City; }
            set { _cardInfo.City = value.Trim(); }
        }

        public string State
        {
            get { return _cardInfo.State; }
            set { _cardInfo.State = value.Trim(); }
        }

        public string ZipCode
        {
            get { return _cardInfo.ZipCode; }
            set { _cardInfo.ZipCode = value.Trim(); }
        }

        public string Country
        {
            get { return _cardInfo.Country; }
            set { _cardInfo.Country = value.Trim(); }
        }

        public int CurrencyCodeId
        {
            get { return _cardInfo.CurrencyCodeID; }
            set { _cardInfo.CurrencyCodeID = value; }
        }

        internal string OrderDescription
        {
            get { return _cardInfo.OrderDescription; }
            set { _cardInfo.OrderDescription = value.Trim(); }
        }

        /// <summary>
        /// No setter here. _prepareCardObject sets it from Country on every call.
        /// </summary>
        internal string ELTADORDivision
        {
            get { return _cardInfo.ELTADORDivision; }
        }

        internal string CreditValidationResult
        {
            get { return _creditValidationResult; }
        }

        internal string ReturnCode
        {
            get { return _returnCode; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Each instance starts with its own empty service CreditCard.
        /// </summary>
        public CreditCardInfo()
        {
            _cardInfo = new ELTADORStore.CreditCard();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Validates the credit card information.
        /// </summary>
        /// <returns>The error message or empty if successful</returns>
        public ReturnObject Validate()
        {
            // Offline returns (false, empty message) without contacting the service.
            bool succeeded = false;
            string message = string.Empty;

            if (InternetConnection.Instance.ConnectedToInternet())
            {
                // Rounding and division must be set before the card is sent.
                _prepareCardObject();            

                _returnCode = string.Empty;

                _creditValidationResult = Common.StoreService.ValidateCreditCard(_cardInfo, out _returnCode);

                // An empty or whitespace validation result is failure, and any other text is
                // success. A null result throws on Trim.
                if (string.IsNullOrEmpty(_creditValidationResult.Trim()))
                {
                    //_returnCode is now something along the lines of RESULT=12
                    string[] result = _returnCode.Substring(_returnCode.
                        IndexOf("RESULT", StringComparison.OrdinalIgnoreCase) + 7).Split('&');
                    // Skips the seven characters of "RESULT=" and cuts at the next '&'.
                    // "X=1&RESULT=12&MSG=ok" gives "12", which is appended to a fixed key prefix.
                    // Without RESULT, IndexOf is -1, so the substring starts at index 6.
                    message = "Verisign_" + result[0];

                    succeeded = false;
                }
                else
                {
                    succeeded = true;
                }
            }

            return new ReturnObject(succeeded, message);
        }

        //this is an internal method that is called at the start of authorizing a credit card
        internal CentinelReturn CentinelVerify()
        {
            // Offline returns this default object with no fields set.
            CentinelReturn retObject = new CentinelReturn();

            if (InternetConnection.Instance.ConnectedToInternet())
            {
                _prepareCardObject();

                _returnCode = string.Empty;

                CentinelSecureResponse resp = Common.StoreService.CentinelLookup(_cardInfo);

                // Error "0" with enrollment "Y" means enrolled and allowed to continue.
                if (resp.ErrorNumber == "0" &&
                    resp.CardEnrolled == "Y")
                {
                    retObject.ContinueAllowed = true;
                    retObject.Enrolled = true;
                    retObject.ErrorMessage = string.Empty;
                }
                else
                {
                    // Error "0" with "U" or "N" still allows continuing, but as not enrolled.
                    // ErrorMessage keeps its default.
                    if (resp.ErrorNumber == "0" &&
                        (resp.CardEnrolled == "U" ||
                        resp.CardEnrolled == "N"))
                    {
                        //in either case, the backup will be that the user is put through ELTADOR's authorization system
                        //and not have full security.

                        retObject.ContinueAllowed = true;
                        retObject.Enrolled = false;
                    }
                    else
                    {
                        retObject.ContinueAllowed = false;
                        retObject.Enrolled = false;
                        // Any other reply blocks continuing. The message is "<error number> -
                        // <localized general text>".
                        retObject.ErrorMessage = string.Format("{0} - {1}",
                            resp.ErrorNumber,
                            GlobalResources.ResourceManager.GetString("Verisign_General",
                            Thread.CurrentThread.CurrentUICulture));
                    }
                }

                // Response data is copied on every outcome so the caller can continue or report.
                retObject.CardData = this;
                retObject.Payload = resp.Payload;
                retObject.TransactionId = resp.TransactionId;
                retObject.OrderId = resp.OrderId;

                // The lookup's order id is kept on the card for the later authorization request.
                _cardInfo.CentinelOrderId = resp.OrderId;

                if (!string.IsNullOrEmpty(resp.AcsURL))
                {
                    // Set only for a non-empty ACS URL. A malformed URL makes new Uri throw
                    // UriFormatException.
                    retObject.ACSURL = new Uri(resp.AcsURL);
                }
            }

            return retObject;
        }
        #endregion

        #region Private Methods
        void _prepareCardObject()
        {
            // Rounds through double and back to float. 19.999 becomes 20, though float can't hold
            // every two-decimal value exactly.
            _cardInfo.Amount = (float)Math.Round(_cardInfo.Amount, 2);

            //validated based on the country of the card
            bool NA = (_cardInfo.Country == "United States" ||
                       _cardInfo.Country == "Canada" ||
                       _cardInfo.Country == "Mexico");
            

            //US
            if (NA)
            {
                _cardInfo.ELTADORDivision = "CoPilot North America";
            }
            else //EU
            {
                _cardInfo.ELTADORDivision = "CoPilot Europe";
            }
        }
        #endregion
    }

    #endregion
}
