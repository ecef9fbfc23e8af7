using System;
using System.Configuration;
using ELTADOR.Framework.DataServices;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Collections.Generic;
using System.Text;

namespace ELTADOR.Framework.Diagnostics
{
    /// <summary>
    /// This class is a custom tracelistener that will save trace data to a table in Sql Server or any other data source
    /// </summary>
    public class DBTraceListener : TraceListener
    {
        /// <summary>
        /// Entries are stored as one delimited string; a "|" inside any field is escaped with "\"
        /// so it stays in its own parameter.
        /// </summary>
        private const string COLUMN_SEPARATOR = "|";
        private const string SP_INSERT_LOG_ENTRY = "[dbo].SPR_INSERT_TRACE_ENTRY";

        private static DBTraceListener traceListener;
        private int _maximumRequests;
        private StringCollection _collection;

        /// <summary>
        /// This class uses singleton pattern.
        /// </summary>
        public static DBTraceListener GetTraceListenerService
        {
            get
            {
                // Not thread-safe; concurrent first calls can create more than one listener.
                if (traceListener == null) traceListener = new DBTraceListener();
                return traceListener;
            }
        }

        /// <summary>
        /// Private constructor or singleton pattern
        /// </summary>
        private DBTraceListener()
        {
            InitializeListener();
        }

        #region Public methods
        /// <summary>
        /// This method is used to add log to the collection manually
        /// </summary>
        /// <param name="category">category of the log</param>
        /// <param name="description">description of the log</param>
        /// <param name="detailedDescription">detailed description of the log</param>
        /// <param name="executionTime">time taken to execte the code segment.</param>
        public virtual void WriteEntry(string category, string description, string detailedDescription, long executionTime)
        {
            // Add a log entry to the collection
            AddToCollection(category, description, detailedDescription, executionTime.ToString(), DateTime.Now.ToString());
        }

        /// <summary>
        /// This method will automatically be called by the Trace manager to write the log.
        /// </summary>
        /// <param name="message"></param>
        public override void Write(string message)
        {
            // Add a log entry to the collection
            AddToCollection("Info", message, string.Empty, "n/a", DateTime.Now.ToString());
        }

        /// <summary>
        /// Only one "\n" is appended; the entry still goes in as a single row with the "Info"
        /// category.
        /// </summary>
        public override void WriteLine(string message)
        {
            Write(message + "\n");
        }

        /// <summary>
        /// This method will automatically be called by the Trace manager when the application terminates normally.
        /// </summary>
        public override void Close()
        {
            // Save all the collection to the database
            SaveLogs();
        }

        /// <summary>
        /// Calling this method saves collection contents to the database manually.
        /// </summary>
        public override void Flush()
        {
            SaveLogs();
        }
        #endregion

        #region Private methods

        /// <summary>
        /// This private method adds log to the collection 
        /// </summary>
        private void AddToCollection(string category, string description, string detailedDescription,
            string executionTime, string logDateTime)
        {
            // Add the log to the collection
            string logEntry = string.Concat(EscapeField(category), COLUMN_SEPARATOR,
                EscapeField(description), COLUMN_SEPARATOR,
                EscapeField(detailedDescription), COLUMN_SEPARATOR,
                EscapeField(executionTime), COLUMN_SEPARATOR, EscapeField(logDateTime));

            // StringCollection is not synchronized; concurrent Write calls on the shared listener
            // can race here.
            _collection.Add(logEntry);

            // Save the collection if reached the limit
            if (_collection.Count >= _maximumRequests)
            {
                SaveLogs();
            }
        }

        private static string EscapeField(string value)
        {
            if (value == null) return value;
            return value.Replace("\\", "\\\\").Replace(COLUMN_SEPARATOR, "\\" + COLUMN_SEPARATOR);
        }

        private static string[] SplitFields(string entry)
        {
            List<string> fields = new List<string>();
            StringBuilder current = new StringBuilder();
            for (int i = 0; i < entry.Length; i++)
            {
                char c = entry[i];
                if (c == '\\' && i + 1 < entry.Length) current.Append(entry[++i]);
                else if (c == COLUMN_SEPARATOR[0]) { fields.Add(current.ToString()); current.Length = 0; }
                else current.Append(c);
            }
            fields.Add(current.ToString());
            return fields.ToArray();
        }

        /// <summary>
        /// This method create a collection of parameters
        /// </summary>
        /// <param name="cmd"></param>
        private void CreateParameters(IDbCommand cmd, string message)
        {
            // A null message throws on Split; an empty one leaves the parameters from the previous
            // row in place.
            if (cmd != null && message != string.Empty)
            {
                // The split fields are matched to the parameters by position: Category,
                // Description, DetailedDescription, ExecutionTime, LogDateTime. Do not change the
                // order of either list.
                string[] param = SplitFields(message);
                IDataParameterCollection commandParameters = cmd.Parameters;
                commandParameters.Clear();

                // add parameters
                IDbDataParameter parameter = null;
                parameter = ParameterHelper.CreateParameter(cmd, "@Category", DbType.AnsiString, 10, DBNull.Value);
                commandParameters.Add(parameter);

                parameter = ParameterHelper.CreateParameter(cmd, "@Description", DbType.AnsiString, 1000, DBNull.Value);
                commandParameters.Add(parameter);

                parameter = ParameterHelper.CreateParameter(cmd, "@DetailedDescription", DbType.AnsiString, 2000, DBNull.Value);
                commandParameters.Add(parameter);

                parameter = ParameterHelper.CreateParameter(cmd, "@ExecutionTime", DbType.Int64, 64, DBNull.Value);
                commandParameters.Add(parameter);

                parameter = ParameterHelper.CreateParameter(cmd, "@LogDateTime", DbType.DateTime, 8, DBNull.Value);
                commandParameters.Add(parameter);

                // The output parameter is last so that five split fields never overwrite it.
                parameter = ParameterHelper.CreateParameter(cmd, "@LogEntryID", DbType.Int32, 8, DBNull.Value, ParameterDirection.Output);
                commandParameters.Add(parameter);

                int size = param.GetLength(0);
                string tmp = string.Empty;
                object val = null;

                for (int i = 0; i < size; i++)
                {
                    tmp = param.GetValue(i).ToString().Trim();
                    // Blank fields become DBNull. The "n/a" execution time also becomes DBNull.
                    if (tmp == string.Empty || (i == 3 && tmp == "n/a")) val = DBNull.Value;
                    else val = tmp;

                    ((IDbDataParameter)commandParameters[i]).Value = val;
                }
            }
        }

        /// <summary>
        /// This method initializes the listener and the connections
        /// </summary>
        private void InitializeListener()
        {
            // Convert.ToInt32 returns 0 for a missing setting and throws on text that is not a
            // number, which makes the singleton getter fail.
            _maximumRequests = Convert.ToInt32(ConfigurationManager.AppSettings["MaximumRequests"]);
            _collection = new StringCollection();
        }

        /// <summary>
        /// Finally this method writes the contents to the database
        /// </summary>
        private void SaveLogs()
        {
            IDbConnection conn = ConnectionFactory.Connection.Fetch();
            IDbCommand cmd = conn.CreateCommand();

            #region Create Command
            try
            {
                cmd.Connection = conn;
                cmd.CommandText = SP_INSERT_LOG_ENTRY;
                cmd.CommandType = CommandType.StoredProcedure;
                // All buffered entries go over one open connection; if any insert throws, the
                // collection is not cleared, so the entries already sent are sent again on the
                // next save.
                conn.Open();

                foreach (string str in _collection)
                {
                    // Create parameter
                    CreateParameters(cmd, str);

                    // Insert a log entry
                    cmd.ExecuteNonQuery();
                }

                // Reset the string collection
                _collection.Clear();
            }
            #endregion

            #region Exception Handling Code
            catch (Exception ex)
            {
                // Rethrowing this way resets the stack trace to this line.
                throw ex;
            }
            #endregion

            #region Close the connectoin
            finally
            {
                // The connection is closed before the command is disposed; both always run, even
                // when the insert throws.
                ConnectionHelper.SafeCloseConnection(conn);
                cmd.Dispose();
            }
            #endregion
        }

        #endregion // Private methods

    }
}
