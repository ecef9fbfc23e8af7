/*
 * Defines a database-layer exception that can only be created through its internal static
 * factories, each pairing a fixed message with an exception the caller passes in. Both
 * constructors are private, so code outside this class cannot construct one directly, and code
 * outside the assembly cannot reach the factories. Each factory returns the new instance rather
 * than throwing it, so the caller must throw it.
 */
using System;
using System.Linq;

namespace ELTADOR.Security.Authentication.DataAccess
{
    public class ELTADORAdminDBException : Exception
    {

        private ELTADORAdminDBException(string message)
            : base(message)
        {
        }
        /// <summary>
        /// Keeps the passed exception as InnerException, so its type, message and stack trace stay
        /// available beside the fixed message.
        /// </summary>
        private ELTADORAdminDBException(string message, Exception ex)
            : base(message, ex)
        {
        }
        /// <summary>
        /// Every factory has this shape and does no checks on ex; passing null produces an
        /// exception whose InnerException is null.
        /// </summary>
        internal static ELTADORAdminDBException AddELTADORApplicationProcessException(Exception ex)
        {
            return new ELTADORAdminDBException("System failed to add application to the database.", ex);
        }
        internal static ELTADORAdminDBException GetELTADORApplicationProcessException(Exception ex)
        {
            return new ELTADORAdminDBException("System failed to get the search job done.", ex);
        }
        internal static ELTADORAdminDBException UpdateELTADORApplicationDescriptionException(Exception ex)
        {
            return new ELTADORAdminDBException("System failed to update application description.", ex);
        }
        /// <summary>
        /// The message only says the database query failed, so the details of the failure have to
        /// be read from the inner exception.
        /// </summary>
        internal static ELTADORAdminDBException AuthenticateUserProcessException(Exception ex)
        {
            return new ELTADORAdminDBException("System failed to query the database.", ex);
        }
        internal static ELTADORAdminDBException AddRoleProcessException(Exception ex)
        {
            return new ELTADORAdminDBException("System failed to add role to the database.", ex);
        }
        internal static ELTADORAdminDBException GetAllRolesProcessException(Exception ex)
        {
            return new ELTADORAdminDBException("System failed to get roles from the database.", ex);
        }
        internal static ELTADORAdminDBException UpdateRoleDescriptionException(Exception ex)
        {
            return new ELTADORAdminDBException("System failed to update role description.", ex);
        }
        internal static ELTADORAdminDBException AddUsersToRolesProcessException(Exception ex)
        {
            return new ELTADORAdminDBException("System failed to add users to roles.", ex);
        }
        internal static ELTADORAdminDBException GetRolesForUser(Exception ex)
        {
            return new ELTADORAdminDBException("System failed to get roles by the user.", ex);
        }
        internal static ELTADORAdminDBException RemoveUsersFromRolesProcessException(Exception ex)
        {
            return new ELTADORAdminDBException("System failed to remove users from roles.", ex);
        }

        /// <summary>
        /// Like the other factories, the message names no role or user, so any such detail can only
        /// come from the inner exception.
        /// </summary>
        internal static ELTADORAdminDBException GetUsersInRoleProcessException(Exception ex)
        {
            return new ELTADORAdminDBException("System failed to get users in the role.", ex);
        }
    }
}
