using System;
using System.Data;
using System.Data.SqlClient;

namespace ELTADOR.Framework.DataServices
{
	/// <summary>
	/// Connects to SQL Server
	/// </summary>
	public sealed class SQLServerConnection: IConnectionFactory {
		/// <summary>
		/// Fetches a connection using the default connection string
		/// </summary>
		public System.Data.IDbConnection Fetch() {		
			// The "DefaultConnection" entry is read from configuration on every call.
			return Fetch(ConnectionHelper.DefaultConnectionString);
		}

		/// <summary>
		/// Fetches a connection
		/// </summary>
		/// <param name="connString">Connection String</param>
		/// <returns>IDBConnection</returns>
		public System.Data.IDbConnection Fetch(string connString) {			
			// The connection is returned unopened; callers open it themselves, as the fetchers in
			// ObjectFetcher do.
			IDbConnection conn = new SqlConnection(connString);
			return conn;
		}
		
		/// <summary>
		/// Fetches and Opens a connection
		/// </summary>
		/// <param name="connString">Connection String</param>
		/// <returns>IDBConnection</returns>
		public System.Data.IDbConnection FetchOpen(string connString) {			
			IDbConnection conn = Fetch(connString);
			// If Open throws, the exception propagates and no connection is returned to the
			// caller.
			conn.Open();
			return conn;
		}
	}

	/// <summary>
	/// The <c>ConnectionHelper</c> class contains helper functions for connections
	/// </summary>
	public class ConnectionHelper {
		#region connection helpers
		/// <summary>
		/// Close a connection if it's open
		/// </summary>
		/// <param name="cn">IDbConnection</param>
		public static void SafeCloseConnection(IDbConnection cn) {
			// Connections already in the Closed state are left as they are. Only non-closed
			// connections are closed and disposed here.
			if(cn != null && cn.State != ConnectionState.Closed) {
				cn.Close();
				cn.Dispose();
				// This clears only the local parameter; the caller's reference still points to the
				// disposed connection.
				cn = null;
			}
		}

		/// <summary>
		/// Gets the connection string as configured in the application level config file under &lt;connectionStrings&gt;
		/// </summary>
		public static string DefaultConnectionString {
			get {
				// The indexer returns null for a missing name, so reading ConnectionString then
				// throws NullReferenceException.
				return System.Configuration.ConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString;
			}
		}

		/// <summary>
		/// Gets the connection string based on the key into the &lt;connectionStrings&gt; dictionary
		/// </summary>
		/// <param name="configKey">The key into the &lt;connectionStrings&gt; dictionary</param>
		/// <returns>String. Configured connection string.</returns>
		public static string GetConnectionString(string configKey) {
			return System.Configuration.ConfigurationManager.ConnectionStrings[configKey].ConnectionString;
		}
		#endregion
	}
}
