using System;

// extra using statements
using ELTADOR.Framework.DataServices;
using System.Data;

namespace ELTADOR.Security.Authentication.DataAccess
{
    /// <summary>
    /// application related
    /// </summary>
    public static partial class ELTADORAdminDB
    {
        #region CheckList
        /// <summary>
        /// Adding a new application name.  
        /// Application name duplicates are not allowed.
        /// </summary>
        /// <param name="name">Application name</param>
        /// <param name="description">Application description</param>
        /// <returns>Status</returns>
        public static Status AddELTADORApplication(string name, string description)
        {
            // Validation failures and stored procedure status codes come back as a Failed Status;
            // only exceptions escape, wrapped by ELTADORAdminDBException.
            try
            {
                // check name
                if (string.IsNullOrEmpty(name))
                {
                    return new Status(StatusCode.Failed, AppNameNotNull);
                }

                // preapre for stored procedure
                string[] paramNames = { 
                    "@ApplicationName", "@ApplicationId", "@Description", 
                    "@Status" 
                };
                // Values line up with paramNames by position. The DbType entries sit in the slots
                // of output parameters, so reordering either array breaks the call.
                object[] paramValues = { 
                    _stringToObject(name),
                    System.Data.DbType.Guid,                    
                    _stringToObject(description),
                    System.Data.DbType.Int32
                };

                // Filled by ExecuteNonQuery with the output parameter values; @Status is read from
                // it afterwards.
                OutputParameterCollection opc = new OutputParameterCollection();
                DatabaseGateway dbg = new DatabaseGateway();
                dbg.ConnectionStringLocation = ELTADORAdminDBConnection;
                dbg.ExecuteNonQuery(SPR_ELTADOR_Applications_Create, paramNames, paramValues, ref opc);

                // output parameters
                int res = Convert.ToInt32(opc["@Status"]);

                // Status 1 means the name already exists and 2 means the database step failed. Any
                // other value, including 0, is reported as success.
                int failedToAdd = 1; // failed to add an existing app
                int dbProblem = 2; // db problem, maybe name is null

                if (res == dbProblem)
                {
                    return new Status(StatusCode.Failed, AppAddDBProblem);
                }

                if (res == failedToAdd)
                {
                    return new Status(StatusCode.Failed, AppExist);
                }

                // default successful, should be 0
                return new Status(StatusCode.Successful, AppAdded);
            }
            catch (Exception e)
            {
                throw ELTADORAdminDBException.AddELTADORApplicationProcessException(e);
            }
        }

        /// <summary>
        /// Get a specified application name in the DB.
        /// Empty string if not found.
        /// </summary>
        /// <param name="name">application name</param>
        /// <returns>ApplicationName</returns>
        public static string GetApplicationName(string name)
        {
            DataRow row = null;

            // empty return
            if (string.IsNullOrEmpty(name))
            {
                // Returns the input unchanged, so null stays null and "" stays "", instead of the
                // empty string used for not found.
                return name;
            }

            try
            {
                string[] paramNames = { "@ApplicationName" };
                object[] paramValues = { _stringToObject(name) };

                DatabaseGateway dbg = new DatabaseGateway();
                dbg.ConnectionStringLocation = ELTADORAdminDBConnection;
                row = dbg.ExecuteSingleRow(SPR_ELTADOR_Applications_Get, paramNames, paramValues);

                if (row == null)
                {
                    return string.Empty;
                }

                // A DataRow returns DBNull rather than null for a null column, so this test does
                // not catch a database null; that value would become "" through ToString.
                if (row["ApplicationName"] == null)
                {
                    return string.Empty;
                }

                // Returns the name as stored, which may differ in case from the argument if the
                // database compares names without regard to case.
                return row["ApplicationName"].ToString();

            }
            catch (Exception e)
            {
                throw ELTADORAdminDBException.GetELTADORApplicationProcessException(e);
            }
        }

        /// <summary>
        /// Get all the application names in the db.
        /// </summary>
        /// <returns>String array</returns>
        public static string[] GetApplicationName()
        {
            try
            {
                string[] list = null;

                // provide null or empty string to get all
                string[] paramNames = { "@ApplicationName" };
                // Sent as DBNull, which the procedure treats as a request for every application.
                object[] paramValues = { _stringToObject(string.Empty) };

                DatabaseGateway dbg = new DatabaseGateway();
                dbg.ConnectionStringLocation = ELTADORAdminDBConnection;
                DataSet ds = dbg.ExecuteDataSet(SPR_ELTADOR_Applications_Get, paramNames, paramValues);

                if (ds == null || ds.Tables.Count == 0)
                {
                    // Returns null, not an empty array, when nothing comes back; callers must
                    // check for null.
                    return list;
                }

                DataTable dt = new DataTable("applications");
                // The new DataTable is replaced at once; only the first result table is used.
                dt = ds.Tables[0];

                if (dt != null && dt.Rows.Count != 0)
                {
                    list = new string[dt.Rows.Count];

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        DataRow row = dt.Rows[i];
                        list[i] = row["ApplicationName"].ToString();
                    }
                }

                return list;
            }

            catch (Exception e)
            {
                throw ELTADORAdminDBException.GetELTADORApplicationProcessException(e);
            }
        }

        /// <summary>
        /// Get all rows of table or a specified row.
        /// </summary>
        /// <param name="name">Application name</param>
        /// <returns>DataTable</returns>
        public static DataTable GetApplicationTable(string name)
        {
            try
            {
                #region store proc
                // provide null or empty string to get all
                string[] paramNames = { "@ApplicationName" };
                // A null or empty name becomes DBNull and returns all applications, which is what
                // the parameterless overload relies on.
                object[] paramValues = { _stringToObject(name) };

                DatabaseGateway dbg = new DatabaseGateway();
                dbg.ConnectionStringLocation = ELTADORAdminDBConnection;
                DataSet ds = dbg.ExecuteDataSet(SPR_ELTADOR_Applications_Get, paramNames, paramValues);

                if (ds == null || ds.Tables.Count == 0)
                {
                    return null;
                }

                DataTable dt = new DataTable("applications");
                dt = ds.Tables[0];

                return dt;
                #endregion
            }
            catch (Exception e)
            {
                throw ELTADORAdminDBException.GetELTADORApplicationProcessException(e);
            }

        }

        /// <summary>
        /// Get all rows of table or a specified row
        /// </summary>
        /// <returns>DataTable</returns>
        public static DataTable GetApplicationTable()
        {
            // An empty name returns every row.
            return GetApplicationTable(string.Empty);
        }

        /// <summary>
        /// Update application description.
        /// </summary>
        /// <param name="name">Application name</param>
        /// <param name="description">Application description</param>
        public static void UpdateApplicationDescription(string name, string description)
        {
            try
            {
                string[] paramNames = { "@ApplicationName", "@Description" };
                object[] paramValues = { _stringToObject(name), _stringToObject(description) };

                DatabaseGateway dbg = new DatabaseGateway();
                dbg.ConnectionStringLocation = ELTADORAdminDBConnection;
                // No status is read back, so an unknown application name passes silently unless
                // the procedure raises an error.
                dbg.ExecuteNonQuery(SPR_ELTADOR_Applications_Description_Update, paramNames, paramValues);
            }
            catch (Exception e)
            {
                throw ELTADORAdminDBException.UpdateELTADORApplicationDescriptionException(e);
            }
        }

        #endregion

    }

}
