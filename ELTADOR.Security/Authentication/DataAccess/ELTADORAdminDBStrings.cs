using System.Linq;

// extra using statements
using ELTADOR.Framework.DataServices;

using System.Security.Principal;

namespace ELTADOR.Security.Authentication.DataAccess
{
    /// <summary>
    /// global strings
    /// </summary>
    public static partial class ELTADORAdminDB
    {
        #region Fields
        /// <summary>
        /// Database connection string location
        /// </summary>
        private const string ELTADORAdminDBConnection = "ELTADORAdminDBConnection";

        #region Stored procedure
        /// <summary>
        /// Each constant holds the stored procedure name it is named after, so renaming a procedure
        /// means changing only the value.
        /// </summary>
        private const string SPR_ELTADOR_Applications_Create = "SPR_ELTADOR_Applications_Create";
        private const string SPR_ELTADOR_Applications_Get = "SPR_ELTADOR_Applications_Get";
        private const string SPR_ELTADOR_Applications_Description_Update = "SPR_ELTADOR_Applications_Description_Update";
        private const string SPR_AuthenticateUser = "SPR_AuthenticateUser";

        private const string SPR_Roles_Create = "SPR_Roles_Create";
        private const string SPR_Roles_GetAll = "SPR_Roles_GetAll";
        private const string SPR_Roles_Description_Update = "SPR_Roles_Description_Update";

        private const string SPR_UsersInRoles_AddUsersToRoles = "SPR_UsersInRoles_AddUsersToRoles";
        private const string SPR_UsersInRoles_GetRolesForUser = "SPR_UsersInRoles_GetRolesForUser";
        private const string SPR_UsersInRoles_GetUsersInRole = "SPR_UsersInRoles_GetUsersInRole";
        private const string SPR_UsersInRoles_RemoveUsersFromRoles = "SPR_UsersInRoles_RemoveUsersFromRoles";
        #endregion
        #endregion

        #region Strings
        #region Application
        /// <summary>
        /// Application name must not be null or empty
        /// </summary>
        private const string AppNameNotNull = "Application name can not be null.";

        /// <summary>
        /// Application has been added
        /// </summary>
        private const string AppAdded = "Applicaion has been added.";

        /// <summary>
        /// Application has been existed
        /// </summary>
        private const string AppExist = "Can not add an existing application.";

        /// <summary>
        /// DB rolled back add operation
        /// </summary>
        private const string AppAddDBProblem = "Database experiences a problem to add this record. Application name can not be null and has to be unique. Try again later.";
        #endregion

        #region Authentication
        /// <summary>
        /// user authentication failed
        /// </summary>
        private const string UserAuthenticationFailed = "Failed to authenticate user by user name and password.";
        #endregion

        #region Role
        /// <summary>
        /// role name must not be null or empty
        /// </summary>
        private const string RoleNameNotNull = "Role name can not be null.";

        /// <summary>
        /// role  has been added
        /// </summary>
        private const string RoleAdded = "Role has been added to this application.";

        /// <summary>
        /// Shared by the role-add, add-users and remove-users paths whenever the procedure reports
        /// the app as missing.
        /// </summary>
        private const string AppNotFound = "Application is not found.";

        /// <summary>
        /// role has been existed
        /// </summary>
        private const string RoleExist = "Can not add an existing application role.";

        /// <summary>
        /// DB rolled back add operation
        /// </summary>
        private const string AddRoleDBProblem = "Database experience a problem to add this record. Role name can not be null, and has to be unique in the application. Try again later.";
        #endregion

        #region UsersInRoles
        /// <summary>
        /// At least one and at most 10 users and 10 roles.
        /// </summary>
        private const string UserLimits = "At least 1 and at most 10 users are a must.";
        private const string RoleLimits = "At least 1 and at most 10 roles are a must.";

        /// <summary>
        /// Users have been added to roles
        /// </summary>
        private const string UsersAddedToRoles = "User(s) added to role(s)";

        /// <summary>
        /// Users may exist in roles
        /// </summary>
        private const string UsersExistInRoles = "User(s) may exist in role(s).";

        /// <summary>
        /// Users not exist
        /// </summary>
        private const string UsersNotFound = "User(s) not found in the user table.";

        /// <summary>
        /// roles not exist
        /// </summary>
        private const string RolesNotExistInApp = "Role(s) may not exist in the application.";

        /// <summary>
        /// add users to roles DB problem
        /// </summary>
        private const string AddUsersToRolesDBProblem = "Database experience a problem to add this record. Try again later.";

        /// <summary>
        /// user role have been removed
        /// </summary>
        private const string UsersRemoved = "User(s) removed from application role(s).";

        /// <summary>
        /// role not found
        /// </summary>
        private const string RolesNotFound = "Role(s) not found.";

        /// <summary>
        /// user role not found
        /// </summary>
        private const string UserRoleNotFound = "User role relationship not exist.";

        /// <summary>
        /// remove  users from roles DB problem
        /// </summary>
        private const string RemoveUserRoleDBProblem = "Database experiences a problem to remove users from roles. Try again later.";
        #endregion

        #endregion
    }
}
