using System;
using System.Linq;
using System.Text;

// extra using statements
using ELTADOR.Framework.DataServices;
using System.Data;

using System.Security.Principal;
using System.Threading;

namespace ELTADOR.Security.Authentication.DataAccess
{
    /// <summary>
    /// authentication and roles related
    /// </summary>
    public static partial class ELTADORAdminDB
    {
        #region Authentication and Role CheckList
        /// <summary>
        /// Authenticate a user on the specified 
        /// application by username and password.
        /// </summary>
        /// <param name="username">UserName</param>
        /// <param name="password">Password</param>
        /// <param name="userInfo">Current user info</param>
        /// <returns>If successful return true.</returns>
        public static bool AuthenticateUser(string userName, string password, out UserInfo userInfo)
        {
            try
            {
                // Assigned before any return so the out parameter is always set, even when the
                // credentials are empty.
                userInfo = new UserInfo();

                if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(password))
                {
                    return false;
                }

                string[] paramNames = { "@username", "@password" };
                object[] paramValues = { _stringToObject(userName), _stringToObject(password) };

                DatabaseGateway dbg = new DatabaseGateway();
                dbg.ConnectionStringLocation = ELTADORAdminDBConnection;
                // Success depends only on whether the procedure returns a row; the password check
                // is done inside the procedure.
                DataRow dr = dbg.ExecuteSingleRow(SPR_AuthenticateUser, paramNames, paramValues);

                if (dr != null)
                {
                    // user_id is converted without a DBNull check, so a null id throws and is
                    // wrapped as an authentication exception.
                    userInfo.UserID = Convert.ToInt64(dr["user_id"]);
                    userInfo.UserName = dr["user_login"] != DBNull.Value ? dr["user_login"].ToString() : string.Empty;
                    userInfo.FirstName = dr["first_name"] != DBNull.Value ? dr["first_name"].ToString() : string.Empty;
                    userInfo.LastName = dr["last_name"] != DBNull.Value ? dr["last_name"].ToString() : string.Empty;
                    userInfo.Email = dr["email"] != DBNull.Value ? dr["email"].ToString() : string.Empty;
                    // A null gender becomes '\0', a null ok_toEmail becomes false and a null
                    // lan_id becomes 0, which callers cannot tell apart from stored values.
                    userInfo.Gender = dr["gender"] != DBNull.Value ? Convert.ToChar(dr["gender"]) : '\0';
                    userInfo.AgeRange = dr["age_range"] != DBNull.Value ? dr["age_range"].ToString() : string.Empty;
                    userInfo.OkToEmail = dr["ok_toEmail"] != DBNull.Value ? Convert.ToBoolean(dr["ok_toEmail"]) : false;
                    userInfo.LanguageID = dr["lan_id"] != DBNull.Value ? Convert.ToInt32(dr["lan_id"]) : 0;
                    return true;
                }

                return false;
            }
            catch (Exception e)
            {
                throw ELTADORAdminDBException.AuthenticateUserProcessException(e);
            }
        }

        /// <summary>
        /// Authenticate a user on the specified 
        /// application by username and password.
        /// </summary>
        /// <param name="username">UserName</param>
        /// <param name="password">Password</param>
        /// <param name="applicationName">Application name</param>
        /// <param name="roles">Current user roles, in the form of "role_1|role_2"</param>
        /// <returns>If successful return true.</returns>
        public static bool AuthenticateUser(string username, string password, string applicationName, out string roles)
        {
            // initial
            roles = string.Empty;

            // first checks usernmae and password
            UserInfo userInfo;
            // Roles are fetched only after the credentials succeed, so a failed login never
            // queries roles.
            bool ret = AuthenticateUser(username, password, out userInfo);

            // then checks roles
            if (ret == true)
            {
                // Uses the name the caller passed, not the stored user_login, so role lookup
                // follows whatever matching the procedure applies.
                string[] roleList = GetRolesForUser(applicationName, username);
                // A user with no roles still authenticates, and roles stays empty.
                if (roleList != null && roleList.Length > 0)
                {
                    // build string
                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < roleList.Length; i++)
                    {
                        sb.Append(roleList[i]);
                        if (i < roleList.Length - 1)
                        {
                            sb.Append("|");
                        }
                    }

                    // Roles are joined with "|", e.g. {"Admin","Editor"} gives "Admin|Editor". A
                    // role name that contains "|" would split wrongly.
                    roles = sb.ToString();
                }
            }

            return ret;
        }

        /// <summary>
        /// Authenticate a user on the specified 
        /// application by username and password.
        /// </summary>
        /// <param name="username">UserName</param>
        /// <param name="password">Password</param>
        /// <param name="applicationName">Application name</param>
        /// <param name="userInfo">Current user info</param>
        /// <returns>If successful return true.</returns>
        public static bool AuthenticateUser(string username, string password, string applicationName, out UserInfo userInfo)
        {
            // first checks usernmae and password
            bool ret = AuthenticateUser(username, password, out userInfo);

            // then checks roles
            if (ret == true)
            {
                string[] roleList = GetRolesForUser(applicationName, username);
                if (roleList != null && roleList.Length > 0)
                {
                    // When the user has no roles, userInfo.Roles stays null rather than becoming
                    // an empty array.
                    userInfo.Roles = roleList;
                }
            }

            return ret;
        }

        /// <summary>
        /// Authenticate a user on the specified 
        /// application by username and password.
        /// </summary>
        /// <param name="username">UserName</param>
        /// <param name="password">Password</param>
        /// <param name="applicationName">Application name</param>
        /// <param name="userInfo">Current user info</param>
        /// <param name="roles">Current user roles, in the form of "role_1|role_2"</param>
        /// <returns>If successful return true.</returns>
        public static bool AuthenticateUser(string username, string password, string applicationName, out UserInfo userInfo, out string roles)
        {
            // initial
            roles = string.Empty;

            // first checks usernmae and password
            bool ret = AuthenticateUser(username, password, out userInfo);

            // then checks roles
            if (ret == true)
            {
                string[] roleList = GetRolesForUser(applicationName, username);

                if (roleList != null && roleList.Length > 0)
                {
                    // The same list is returned as an array in userInfo and as a "|" joined string
                    // in roles.
                    userInfo.Roles = roleList;

                    // build string
                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < roleList.Length; i++)
                    {
                        sb.Append(roleList[i]);
                        if (i < roleList.Length - 1)
                        {
                            sb.Append("|");
                        }
                    }

                    roles = sb.ToString();
                }
            }

            return ret;
        }

        /// <summary>
        /// Add a new role to application.
        /// </summary>
        /// <param name="applicationName">Application name</param>
        /// <param name="roleName">Role name</param>
        /// <param name="description">Role description</param>
        /// <returns>Status</returns>
        public static Status AddRole(string eltadorAppName, string roleName, string description)
        {
            try
            {
                #region Precheck 
                // check null
                if (string.IsNullOrEmpty(eltadorAppName))
                {
                    return new Status(StatusCode.Failed, AppNameNotNull);
                }
                if (string.IsNullOrEmpty(roleName))
                {
                    return new Status(StatusCode.Failed, RoleNameNotNull);
                }
                #endregion

                #region Proc SPR_Roles_Create
                // preapre for stored procedure
                string[] paramNames = { "@ApplicationName", "@RoleName", "@Description",
                                       "@Status" };
                // The final DbType.Int32 matches the @Status output slot; keep both arrays in the
                // same order.
                object[] paramValues = { _stringToObject(eltadorAppName), _stringToObject(roleName), 
                                          _stringToObject(description), 
                                          System.Data.DbType.Int32};

                OutputParameterCollection opc = new OutputParameterCollection();
                DatabaseGateway dbg = new DatabaseGateway();
                dbg.ConnectionStringLocation = ELTADORAdminDBConnection;
                dbg.ExecuteNonQuery(SPR_Roles_Create, paramNames, paramValues, ref opc);

                // output parameters
                int res = Convert.ToInt32(opc["@Status"]);

                // Codes differ from AddELTADORApplication: success here is 3 and 0 means the app
                // was not found. Any value that is not listed, including 2, is reported as a
                // database problem.
                int appNotFound = 0; // appname not exist
                int failedToAdd = 1; // (role unique) failed to add an existing role 
                int successful = 3;

                if (res == successful)
                {
                    return new Status(StatusCode.Successful, RoleAdded);
                }
                else if (res == appNotFound)
                {
                    return new Status(StatusCode.Failed, AppNotFound);
                }
                else if (res == failedToAdd)
                {
                    return new Status(StatusCode.Failed, RoleExist);
                }
                else
                {
                    // db maybe rollback
                    return new Status(StatusCode.Failed, AddRoleDBProblem);
                }
                #endregion

            }
            catch (Exception e)
            {
                throw ELTADORAdminDBException.AddRoleProcessException(e);
            }
        }

        /// <summary>
        /// Return all the roles belongs to the application. 
        /// </summary>
        /// <param name="eltadorAppName">Application name</param>
        /// <returns>String array</returns>
        public static string[] GetRoles(string eltadorAppName)
        {
            try
            {
                string[] allroles = null;

                // check null
                if (string.IsNullOrEmpty(eltadorAppName))
                {
                    // A null or empty app name returns null without calling the database.
                    return allroles;
                }

                // preapre for stored procedure
                string[] paramNames = { "@ApplicationName" };
                object[] paramValues = { _stringToObject(eltadorAppName) };

                DatabaseGateway dbg = new DatabaseGateway();
                dbg.ConnectionStringLocation = ELTADORAdminDBConnection;
                DataSet ds = dbg.ExecuteDataSet(SPR_Roles_GetAll, paramNames, paramValues);

                if (ds == null || ds.Tables.Count == 0)
                {
                    return allroles;
                }

                DataTable dt = ds.Tables[0];

                if (dt != null && dt.Rows.Count != 0)
                {
                    allroles = new string[dt.Rows.Count];

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        DataRow row = dt.Rows[i];
                        // A database null in RoleName becomes "" through DBNull.ToString.
                        allroles[i] = row["RoleName"].ToString();
                    }
                }

                return allroles;
            }
            catch (Exception e)
            {
                throw ELTADORAdminDBException.GetAllRolesProcessException(e);
            }
        }

        /// <summary>
        /// Return table of the roles belongs to the application. 
        /// </summary>
        /// <param name="eltadorAppName">Application name</param>
        /// <returns>DataTable</returns>
        public static DataTable GetRoleTable(string eltadorAppName)
        {
            // preapre for stored procedure
            string[] paramNames = { "@ApplicationName" };
            // Unlike GetRoles, there is no guard and no try/catch. An empty name goes to the
            // procedure as DBNull, and errors reach the caller unwrapped.
            object[] paramValues = { _stringToObject(eltadorAppName) };

            DatabaseGateway dbg = new DatabaseGateway();
            dbg.ConnectionStringLocation = ELTADORAdminDBConnection;
            DataSet ds = dbg.ExecuteDataSet(SPR_Roles_GetAll, paramNames, paramValues);

            if (ds == null || ds.Tables.Count == 0)
            {
                return null;
            }

            DataTable dt = ds.Tables[0];

            return dt;
        }

        /// <summary>
        /// Update role description. If the role is not found,
        /// it will throw exception.
        /// </summary>
        /// <param name="roleName">Role name</param>
        /// <param name="description">Role description</param>
        public static void UpdateRoleDescription(Guid roleID, string description)
        {
            try
            {
                DatabaseGateway dbg = new DatabaseGateway();

                // preapre for stored procedure
                string[] paramNames = { "@RoleID", "@Description" };
                // The Guid is passed as is; only the description goes through DBNull conversion.
                object[] paramValues = { roleID, _stringToObject(description) };

                dbg.ConnectionStringLocation = ELTADORAdminDBConnection;
                dbg.ExecuteNonQuery(SPR_Roles_Description_Update, paramNames, paramValues);
            }
            catch (Exception e)
            {
                throw ELTADORAdminDBException.UpdateRoleDescriptionException(e);
            }
        }

        /// <summary>
        /// Adds the specified user names to the specified roles 
        /// for the configured applicationName.
        /// </summary>
        /// <param name="usernames">A string array of user names to be added to the specified roles.</param>
        /// <param name="rolenames">A string array of the role names to add the specified user names to.</param>
        public static Status AddUsersToRoles(string appName, string[] userNames, string[] roleNames)
        {
            // must have args 
            if (string.IsNullOrEmpty(appName))
            {
                return new Status(StatusCode.Failed, AppNameNotNull);
            }

            // The 1 to 10 limit applies to each list separately, so up to 100 user-role pairs can
            // be requested in one call.
            if (userNames == null || userNames.Length == 0 || userNames.Length > 10)
            {
                return new Status(StatusCode.Failed, UserLimits);
            }

            if (roleNames == null || roleNames.Length == 0 || roleNames.Length > 10)
            {
                return new Status(StatusCode.Failed, RoleLimits);
            }

            // build strings
            string strUser = _buildString(userNames);
            string strRole = _buildString(roleNames);

            // parameters are valid, proceed
            try
            {
                #region sql scored
                #region Proc SPR_UsersInRoles_AddUsersToRoles
                // preapre for stored procedure
                string[] paramNames = { "@ApplicationName", "@UserNames", "@RoleNames",
                                       "@Status" };
                // appName goes in directly rather than through _stringToObject; it is already
                // known to be non-empty here.
                object[] paramValues = { appName, strUser, strRole, 
                                          System.Data.DbType.Int32};

                OutputParameterCollection opc = new OutputParameterCollection();
                DatabaseGateway dbg = new DatabaseGateway();
                dbg.ConnectionStringLocation = ELTADORAdminDBConnection;
                dbg.ExecuteNonQuery(SPR_UsersInRoles_AddUsersToRoles, paramNames, paramValues, ref opc);

                // output parameters
                int res = Convert.ToInt32(opc["@Status"]);

                // Codes count up from 0 as app not found, 1 missing role, 2 missing user and 3
                // existing pair, to 4 for success; anything else is a database problem.
                int successful = 4;                
                int failToaddUsersToRoles = 3; // fail to add users to roles. usr-role combo exist already
                int notExistUser = 2; // some users do not exist in the user table
                int notExistRole = 1; // roles may not exist in the app
                int appNotFound = 0; // appname not exist

                if (res == successful)
                {
                    return new Status(StatusCode.Successful, UsersAddedToRoles);
                }
                else if (res == failToaddUsersToRoles)
                {
                    return new Status(StatusCode.Failed, UsersExistInRoles);
                }
                else if (res == notExistUser)
                {
                    return new Status(StatusCode.Failed, UsersNotFound);
                }
                else if (res == notExistRole)
                {
                    return new Status(StatusCode.Failed, RolesNotExistInApp);
                }
                else if (res == appNotFound)
                {
                    return new Status(StatusCode.Failed, AppNotFound);
                }
                else
                {
                    // db maybe rollback
                    return new Status(StatusCode.Failed, AddUsersToRolesDBProblem);
                }
                #endregion

                #endregion

            }
            catch (Exception e)
            {
                throw ELTADORAdminDBException.AddUsersToRolesProcessException(e);
            }
        }

        /// <summary>
        /// Gets a list of the roles that a specified user is in for the configured applicationName.
        /// </summary>
        /// <param name="usernames">The user to return a list of roles for.</param>
        /// <returns></returns>
        public static string[] GetRolesForUser(string appName, string userName)
        {
            try
            {
                string[] roles = null;

                // must have both name
                if (string.IsNullOrEmpty(appName) || string.IsNullOrEmpty(userName))
                {
                    // Returns null, not an empty array, on missing input, no result, or a user
                    // with no roles.
                    return roles;
                }

                // preapre for stored procedure
                string[] paramNames = { "@ApplicationName", "@UserName" };
                object[] paramValues = { _stringToObject(appName), _stringToObject(userName) };

                DatabaseGateway dbg = new DatabaseGateway();
                dbg.ConnectionStringLocation = ELTADORAdminDBConnection;
                DataSet ds = dbg.ExecuteDataSet(SPR_UsersInRoles_GetRolesForUser, paramNames, paramValues);

                if (ds == null || ds.Tables.Count == 0)
                {
                    return roles;
                }

                DataTable dt = ds.Tables[0];

                if (dt != null && dt.Rows.Count != 0)
                {
                    roles = new string[dt.Rows.Count];

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        DataRow row = dt.Rows[i];
                        roles[i] = row["RoleName"].ToString();
                    }
                }

                return roles;
            }
            catch (Exception e)
            {
                throw ELTADORAdminDBException.GetRolesForUser(e);
            }
        }

        /// <summary>
        /// Gets a list of the users that is in a specified role for the 
        /// configured applicationName.
        /// </summary>
        /// <param name="appName">Application name</param>
        /// <param name="roleName">Role name</param>
        /// <returns>String array</returns>
        public static string[] GetUsersInRole(string appName, string roleName)
        {
            try
            {
                string[] users = null;

                // must have both name
                if (string.IsNullOrEmpty(appName) || string.IsNullOrEmpty(roleName))
                {
                    return users;
                }

                // preapre for stored procedure
                string[] paramNames = { "@ApplicationName", "@RoleName" };
                object[] paramValues = { _stringToObject(appName), _stringToObject(roleName) };

                DatabaseGateway dbg = new DatabaseGateway();
                dbg.ConnectionStringLocation = ELTADORAdminDBConnection;
                DataSet ds = dbg.ExecuteDataSet(SPR_UsersInRoles_GetUsersInRole, paramNames, paramValues);

                if (ds == null || ds.Tables.Count == 0)
                {
                    return users;
                }

                DataTable dt = ds.Tables[0];

                if (dt != null && dt.Rows.Count != 0)
                {
                    users = new string[dt.Rows.Count];

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        DataRow row = dt.Rows[i];
                        // The column name is upper case, unlike the lower-case user_login read
                        // during authentication.
                        users[i] = row["USER_LOGIN"].ToString();
                    }
                }

                return users;
            }
            catch (Exception e)
            {
                throw ELTADORAdminDBException.GetUsersInRoleProcessException(e);
            }
        }

        /// <summary>
        /// Removes the specified user names from the specified roles
        /// for the configured applicationName.  Multiple rows will
        /// be removed if multiple relationships exist
        /// </summary>
        /// <param name="usernames">A string array of user names to be removed from the specified roles.</param>
        /// <param name="rolenames">A string array of the role names to remove the specified user names from.</param>
        public static Status RemoveUsersFromRoles(string appName, string[] userNames, string[] roleNames)
        {
            // must have args 
            if (string.IsNullOrEmpty(appName))
            {
                return new Status(StatusCode.Failed, AppNameNotNull);
            }

            // The limits match AddUsersToRoles: 1 to 10 names in each list.
            if (userNames == null || userNames.Length == 0 || userNames.Length > 10)
            {
                return new Status(StatusCode.Failed, UserLimits);
            }

            if (roleNames == null || roleNames.Length == 0 || roleNames.Length > 10)
            {
                return new Status(StatusCode.Failed, RoleLimits);
            }

            // build strings
            string strUser = _buildString(userNames);
            string strRole = _buildString(roleNames);

            try
            {
                #region storeproc
                // preapre for stored procedure
                string[] paramNames = { "@ApplicationName", "@UserNames", "@RoleNames",
                                       "@Status" };
                object[] paramValues = { appName, strUser, strRole, 
                                          System.Data.DbType.Int32};

                OutputParameterCollection opc = new OutputParameterCollection();
                DatabaseGateway dbg = new DatabaseGateway();
                dbg.ConnectionStringLocation = ELTADORAdminDBConnection;
                dbg.ExecuteNonQuery(SPR_UsersInRoles_RemoveUsersFromRoles, paramNames, paramValues, ref opc);

                // output parameters
                int res = Convert.ToInt32(opc["@Status"]);

                // Removal uses the same 0 to 4 code layout as AddUsersToRoles, but 3 here means
                // the user-role relationship does not exist.
                int failedToRemove = 0; // app or above lowest not exist
                int notExistRole = 1; // role names not exist
                int notExistUser = 2; // user lo not exist
                int notExistRel = 3; // so that not exist rel
                int successful = 4;

                if (res == successful)
                {
                    return new Status(StatusCode.Successful, UsersRemoved);
                }
                else if (res == notExistRel)
                {
                    return new Status(StatusCode.Failed, UserRoleNotFound);
                }
                else if (res == notExistUser)
                {
                    return new Status(StatusCode.Failed, UsersNotFound);
                }
                else if (res == notExistRole)
                {
                    return new Status(StatusCode.Failed, RolesNotFound);
                }
                else if (res == failedToRemove)
                {
                    return new Status(StatusCode.Failed, AppNotFound);
                }
                else
                {
                    // db maybe rollback
                    return new Status(StatusCode.Failed, RemoveUserRoleDBProblem);
                }
                #endregion
            }
            catch (Exception e)
            {
                throw ELTADORAdminDBException.RemoveUsersFromRolesProcessException(e);
            }
        }
        #endregion
    }
}
