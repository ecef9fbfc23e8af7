using System;
using System.Data;
using System.Data.SqlClient;

namespace ELTADOR.Framework.DataServices
{
	/// <summary>
	/// The <c>DBConvert</c> class contains functions to conveniently convert
	/// data that is returned in a IDataReader or the status field of a list
	/// to primitives
	/// </summary>
	public class DBConvert
	{
		/// <summary>
		/// Converts database Bit to a C# boolean
		/// </summary>
		/// <param name="value">The database value to convert to a C# boolean</param>
		public static bool ToBool(object value) {
			// DBNull maps to false. String forms "1" and "0" map directly, which covers bit values
			// delivered as integers. Anything else must already be a bool, or the cast throws
			// InvalidCastException.
			if (value == System.DBNull.Value)
				return false;
			else if (Convert.ToString(value) == "1")
				return true;
			else if (Convert.ToString(value) == "0")
				return false;
			return (bool)value;
		}

		/// <summary>
		/// Converts database integer to a C# int
		/// </summary>
		/// <param name="value">The database value to convert to a C# int</param>
		public static int ToInt(object value) {
			// DBNull returns -1, the same value a stored -1 would return.
			if (value != System.DBNull.Value)
				return Convert.ToInt32(value);
			else
				return -1;
		}
		
		/// <summary>
		/// Converts database varchar to a C# string
		/// </summary>
		/// <param name="value">The database value to convert to a C# string</param>
		public static string ToString(object value) {
			// Non-null values must already be strings, or the cast throws. DBNull gives an empty
			// string.
			if (value != System.DBNull.Value)
				return (string)value;
			else
				return "";
		}
		
		/// <summary>
		/// Converts database bigint to a C# long
		/// </summary>
		/// <param name="value">The database value to convert to a C# long</param>
		public static long ToLong(object value) {
			// DBNull returns -1, so -1 doubles as the null marker for bigint columns.
			if (value != System.DBNull.Value)
				return Convert.ToInt64(value);
			else
				return -1;
		}
		
		/// <summary>
		/// Converts database datetime to a C# DateTime
		/// </summary>
		/// <param name="value">The database value to convert to a C# DateTime</param>
		public static DateTime ToDateTime(object value) {
			// DBNull becomes DateTime.MinValue, so callers test against MinValue rather than null.
			if (value != System.DBNull.Value)
				return Convert.ToDateTime(value);
			else
				return DateTime.MinValue;
		}
	}
}
