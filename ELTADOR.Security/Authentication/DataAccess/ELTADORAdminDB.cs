using System;
using System.Linq;
using System.Text;
using ELTADOR.Framework.DataServices;

using System.Security.Principal;

namespace ELTADOR.Security.Authentication.DataAccess
{
    /// <summary>
    /// helpers
    /// </summary>
    public static partial class ELTADORAdminDB
    {
        /// <summary>
        /// Join the items into a comma separated string.
        /// </summary>
        /// <param name="items">String array</param>
        /// <returns>String</returns>
        private static string _buildString(string[] items)
        {
            // No trailing comma: {"a","b","c"} gives "a,b,c", a single item gives it unchanged,
            // and an empty array gives an empty string. Items containing commas are not escaped,
            // so they would split on the database side.
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < items.Length; i++)
            {
                sb.Append(items[i]);
                if (i < items.Length - 1)
                {
                    sb.Append(",");
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Null or empty string becomes DBNull.
        /// </summary>
        /// <param name="val">String value</param>
        /// <returns>Parameter value</returns>
        private static object _stringToObject(string val)
        {
            // Empty strings are sent as DBNull too, so the stored procedures never see "" and
            // cannot tell it apart from a missing value.
            if (!string.IsNullOrEmpty(val))
            {
                return val;
            }

            return DBNull.Value;
        }
    }
}
