/*
 * Records exceptions through a stored procedure and e-mails support, with app settings controlling
 * both. A lazily created single instance reads the procedure name and the mail throttle in its
 * constructor. The HandleException overloads fill in defaults and all funnel into the
 * seven-argument version. That version runs _write, which gathers page, method, source and stack,
 * inserts the row, keeps the returned id and, when notifications are on, mails the details through
 * SendNotifications. Any failure inside _write is swallowed and may instead trigger a direct
 * exception e-mail, throttled by a minute threshold.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Configuration;
using System.Diagnostics;
using System.Web;
using System.Reflection;
using System.Data;
using ELTADOR.Framework.DataServices;
using ELTADOR.Utilities;
using System.Net.Mail;

namespace ELTADOR.Framework.Diagnostics
{
    public enum ExceptionPriority
    {
        Informational = 0,
        Low = 1,
        Medium = 3,
        High = 4,
        Critical = 5
    };

    public class ExceptionManager
    {
        #region Constants
        /// <summary>
        /// Keys into appSettings; LogExceptions and SendExceptionNotifications are read with
        /// Convert.ToBoolean, which gives false when the key is missing.
        /// </summary>
        private const string LOGGING_ACTIVATED = "LogExceptions";
        private const string EXCEPTION_DATABASE_LOCATION = "DiagnosticsConnection";
        private const string SEND_NOTIFICATIONS = "SendExceptionNotifications";
        private const string SEND_FROM = "SendNotificationsFrom";
        private const string SEND_TO = "SendNotificationsTo";
        #endregion

        #region Private Variables
        /// <summary>
        /// Default procedure name, replaced in the constructor by the ExceptionStoredProc setting
        /// when that is present.
        /// </summary>
        private string LOG_INSERT_STORED_PROC = "SPR_INSERT_LOG_ENTRY";
        /// <summary>
        /// Time of the last fallback e-mail that was sent; compared with the current time to
        /// throttle those mails.
        /// </summary>
        private DateTime _lastExceptionSent;
        private int _lastSentThresholdMinutes;
        private long _lastLogEntryID;
        #endregion

        #region Singleton instance
        private static ExceptionManager exceptionManager;
        #endregion

        #region Property declaration
        /// <summary>
        /// Creates the instance on first read and returns that same instance on every later read.
        /// </summary>
        public static ExceptionManager GetExceptionManagementService
        {
            get
            {
                if (exceptionManager == null) exceptionManager = new ExceptionManager();
                return exceptionManager;
            }
        }

        public long LastLogEntryID
        {
            get { return _lastLogEntryID; }
            set { _lastLogEntryID = value; }
        }
        #endregion

        #region Constructor
        private ExceptionManager()
        {
            // A fixed time in the past, so the throttle does not hold back the first fallback
            // mail.
            _lastExceptionSent = new DateTime(2010, 1, 1);

            if (ConfigurationManager.AppSettings["ExceptionStoredProc"] != null)
            {
                LOG_INSERT_STORED_PROC = ConfigurationManager.AppSettings["ExceptionStoredProc"];
            }

            if (ConfigurationManager.AppSettings["ExceptionSendMinutes"] != null)
            {
                // Convert.ToInt32 throws FormatException for a non-numeric value; when the key is
                // absent the else branch uses 30 minutes.
                _lastSentThresholdMinutes = Convert.ToInt32(ConfigurationManager.AppSettings["ExceptionSendMinutes"]);
            }
            else
            {
                _lastSentThresholdMinutes = 30;
            }
        }
        #endregion

        #region Public Method

        /// <summary>
        /// Writes an exception to the database and sends notifications, based on configuration.
        /// </summary>
        /// <param name="ex">The error.</param>
        public virtual void HandleException(Exception ex)
        {
            // Passes DBNull.Value as the user id, with category "Exception" and Medium priority.
            HandleException(ex, System.DBNull.Value, ExceptionPriority.Medium, "Exception", String.Empty, string.Empty);
        }

        public virtual void HandleException(Exception ex, object userId)
        {
            // Same as above, but with the caller's user id and category "Unspecified".
            HandleException(ex, userId, ExceptionPriority.Medium, "Unspecified", String.Empty, string.Empty);
        }

        public virtual void HandleException(Exception ex, object userId, ExceptionPriority priority, string category, string memo)
        {
            HandleException(ex, userId, priority, category, memo, string.Empty);
        }

        public virtual void HandleException(Exception ex, object userId, ExceptionPriority priority, string category, string memo, string appName)
        {
            HandleException(ex, userId, priority, category, memo, appName, string.Empty);
        }

        public virtual void HandleException(Exception ex, object userId, ExceptionPriority priority, string category, string memo, string appName, string detailedDesc)
        {
            // Nothing is written or mailed unless LogExceptions parses as true.
            if (Convert.ToBoolean(ConfigurationManager.AppSettings[LOGGING_ACTIVATED]))
            {
                bool sendNotifications = Convert.ToBoolean(ConfigurationManager.AppSettings[SEND_NOTIFICATIONS]);

                // The catch below gets failures from the insert and also from the notification
                // mail that _write sends after a successful insert.
                try
                {
                    // Write simple exception to database
                    _write(ex, userId, priority, category, memo, appName, detailedDesc);
                }
                catch (Exception innerEx)
                {
                    // ignore errors in exceptions business, but
                    // do not allow faults when logging exceptions
                    // We also want to use this oportunity to notify support staff

                    if (sendNotifications)
                    {
                        // Possible flood control - does not send notifications
                        // when a gap in last error send is less than threshold
                        if ((DateTime.Now - _lastExceptionSent).TotalMinutes > _lastSentThresholdMinutes)
                        {
                            // Stays -1 only when userId is null. int.TryParse writes 0 on failure,
                            // so DBNull.Value (whose text is empty) or any non-numeric id ends up
                            // as 0, while "42" gives 42.
                            int uid = -1;

                            if (userId != null)
                            {
                                int.TryParse(userId.ToString(), out uid);
                            }

                            // can't log right now, send an email iff allowed by timing
                            try
                            {
                                // With the default 30 minutes, a failure 20 minutes after the last
                                // mail sends nothing, and one 31 minutes after it sends again.
                                EmailHelper.SendExceptionEmail(
                                    ConfigurationManager.AppSettings["MailServer"],
                                    ConfigurationManager.AppSettings[SEND_FROM],
                                    ConfigurationManager.AppSettings[SEND_TO],
                                    "Exception",
                                    -1,
                                    uid,
                                    ex);

                                // The timestamp is set only after the e-mail call returns; if sending
                                // throws, the failure is ignored.
                                _lastExceptionSent = DateTime.Now;
                            }
                            catch (Exception)
                            {
                                // do not allow faults when notifying either
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Handles the _write.
        /// </summary>
        /// <param name="ex">The error.</param>
        private void _write(Exception ex, object userID, ExceptionPriority priority, string category, string memo, string appName, string detailedDesc)
        {
            // Both stay empty outside an ASP.NET request and when the trace has no frames.
            string pageName = string.Empty;
            string function = string.Empty;
            
            if(HttpContext.Current != null)
                pageName = HttpContext.Current.Request.PhysicalPath;

            // Passing true requests file and line information; only the last frame is used, to
            // build the method name as DeclaringType.Name.
            StackTrace stackTrace = new StackTrace(ex, true);
            if (stackTrace.FrameCount > 0)
            {
                StackFrame tFrame = stackTrace.GetFrame(stackTrace.FrameCount - 1);
                MethodBase method = tFrame.GetMethod();
                function = method.DeclaringType + "." + method.Name;

                if (string.IsNullOrEmpty(function))
                {
                    MethodBase oThrowSite = null;

                    // Determine whether to use the original tAggregateException or its inner
                    if (ex.TargetSite == null && ex.InnerException != null)
                    {
                        oThrowSite = ex.InnerException.TargetSite;
                    }
                    else
                    {
                        oThrowSite = ex.TargetSite;
                    }

                    function = oThrowSite.DeclaringType + "." + oThrowSite.Name;
                }
            }

            string source = string.Empty;
            string stack = string.Empty;
            // Source and stack come from the inner exception only when the outer one has no
            // Source.
            if (ex.Source == null && ex.InnerException != null)
            {
                source = ex.InnerException.Source;
                stack = ex.InnerException.StackTrace;
            }
            else
            {
                source = ex.Source;
                stack = ex.StackTrace;
            }
            
            // A blank category becomes "Unspecified" and a blank detailed description becomes the
            // exception message, so both columns get text.
            if (string.IsNullOrEmpty(category.Trim()))
            {
                category = "Unspecified";
            }

            if (string.IsNullOrEmpty(detailedDesc.Trim()))
            {
                detailedDesc = ex.Message;
            }

            OutputParameterCollection outputParam = new OutputParameterCollection();
            DatabaseGateway dbGateway = new DatabaseGateway();
            // When no DiagnosticsConnection entry exists, the gateway keeps its own location
            // setting.
            if (ConfigurationManager.ConnectionStrings[EXCEPTION_DATABASE_LOCATION] != null) // Use specific database connection if specified in the config
                dbGateway.ConnectionStringLocation = EXCEPTION_DATABASE_LOCATION;

            string[] parameterNames;
            object[] parameterValues;

            // Names and values are paired by position: ten each without an app name, or eleven
            // with @appName placed before @logId, using the trimmed name. The value paired with
            // @logId is DbType.Int64 rather than data.
            if (string.IsNullOrEmpty(appName.Trim()))
            {
                parameterNames = new string[] { "@userId", "@priority", "@category", 
                        "@description", "@detailedDescription", "@stackTrace", 
                        "@pageName", "@functionName", "@memo", "@logId" };
                parameterValues = new object[] { userID, (int)priority, category,
                        source, detailedDesc, stack,
                        pageName, function, memo, DbType.Int64};
            }
            else
            {
                parameterNames = new string[] { "@userId", "@priority", "@category", 
                        "@description", "@detailedDescription", "@stackTrace", 
                        "@pageName", "@functionName", "@memo", "@appName", "@logId" };
                parameterValues = new object[] { userID, (int)priority, category,
                        source, detailedDesc, stack,
                        pageName, function, memo, appName.Trim(), DbType.Int64};
            }

            dbGateway.ExecuteNonQuery(LOG_INSERT_STORED_PROC, parameterNames, parameterValues, ref outputParam);
            // The id is read from the output collection after ExecuteNonQuery and stays in
            // _lastLogEntryID for LastLogEntryID callers.
            _lastLogEntryID = Convert.ToInt64(outputParam["@logId"]);

            // Email exception 
            bool sendNotifications = Convert.ToBoolean(ConfigurationManager.AppSettings[SEND_NOTIFICATIONS]);

            // The setting is read again here, so while it is true every successful insert is
            // followed by a notification mail.
            if (sendNotifications)
            {
                SendNotifications(_lastLogEntryID, detailedDesc, stack, pageName, function, userID);
            }
        }

        /// <summary>
        /// Sends email notifications about the caught exception
        /// </summary>
        /// <param name="logEntryID"></param>
        /// <param name="description"></param>
        /// <param name="stack"></param>
        /// <param name="pageName"></param>
        /// <param name="function"></param>
        /// <param name="userID"></param>
        public void SendNotifications(long logEntryID, string description, string stack, string pageName,
            string function, object userID)
        {
            // Blocks are separated by blank lines; userID.ToString() throws on a null id before
            // any mail is sent.
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("Description: {0}\n\n", description);
            sb.AppendFormat("Stack: {0}\n\n", stack);
            sb.AppendFormat("Page: {0}\n\n", pageName);
            sb.AppendFormat("Method: {0}\n\n", function);
            sb.AppendFormat("User: {0}\n\n", userID.ToString());
            sb.AppendFormat("Time: {0}\n\n", DateTime.Now.ToString());
            
            // The default sender is built from the machine name and is used unless
            // SendNotificationsFrom is set.
            string from = string.Format("{0}@mail.example", System.Environment.MachineName);
            if (ConfigurationManager.AppSettings[SEND_FROM] != null)
            {
                from = ConfigurationManager.AppSettings[SEND_FROM];
            }

            // The default recipient is replaced by SendNotificationsTo when that is set.
            string mailTo = "alerts@mail.example";
            if (ConfigurationManager.AppSettings[SEND_TO] != null)
            {
                mailTo = ConfigurationManager.AppSettings[SEND_TO];
            }

            string mailServer = ConfigurationManager.AppSettings["MailServer"];
            string mailFrom = from;
            string mailSendTo = mailTo;
            string subject = from.Substring(0, from.IndexOf("@")) + " exception";

            // The log id heads the body so the mail can be matched to the stored row.
            EmailHelper.Send(mailServer, mailFrom, mailSendTo, subject, string.Concat("LogEntry #: ", logEntryID.ToString(), "\n\n", sb.ToString()) , false, MailPriority.Normal);
        }

        #endregion
    }
}
