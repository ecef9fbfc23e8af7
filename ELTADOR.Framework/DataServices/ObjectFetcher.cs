using System;
using System.Data;
using System.Data.SqlClient;

namespace ELTADOR.Framework.DataServices
{
	/// <summary>
	/// The class contains two overrides to fetch single objects from the
	/// database.
	/// </summary>
	public sealed class ObjectFetcher
	{
		/// <summary>
		/// Fetches an object from the database based on the type and ID.
		/// </summary>
		/// <param name="objectType">The requested object type using the ObjectType enumeration.</param>
		/// <param name="id">the requested ID.</param>
		/// <exception cref="System.Exception">Object not found in database</exception>
		public static object Fetch(ObjectType objectType, long id)
		{
			// Resolves the enum value to a System.Type so both overloads share the same
			// stored-procedure or SQL fetch path.
			Type type = ReflectionHelper.ResolveType(objectType);
			object obj = null;
			
			//Check whether we need to use stored procs for this class, or a static sql commandtext
			if( ReflectionHelper.IsUseStoredProcs(type)){
				obj = fetchObjectWithSP (type, id);
			}else{
				obj = fetchObjectWithSQL (type, id);
			}

			// Both fetch helpers return null when no row matches. Callers never receive null; they
			// get an exception naming the type instead.
			if (obj == null) 
				throw new Exception(type.FullName + " returned null.");
			
			return obj;
		}

		/// <summary>
		/// Fetches an object from the database based on the type and ID.
		/// </summary>
		/// <param name="type">System.Type</param>
		/// <param name="id">the requested ID.</param>
		/// <exception cref="System.Exception">Object not found in database</exception>
		public static object Fetch(Type type, long id)
		{
			object obj = null;
			
			//Check whether we need to use stored procs for this class, or a static sql commandtext			
			if( ReflectionHelper.IsUseStoredProcs(type)){
				obj = fetchObjectWithSP (type, id);
			}else{
				obj = fetchObjectWithSQL (type, id);
			}				

			if (obj == null) 
				throw new Exception(type.FullName + " of ID " + id +" not found.");
			
			return obj;
		}

		private static object fetchObjectWithSQL(Type type, long id){
			IDbConnection conn = ConnectionFactory.Connection.Fetch();
			IDbCommand cmd = conn.CreateCommand();
			// The WHERE clause is left open here. The text is only a valid statement after
			// FillKeyColumns appends the key column condition.
			string commandText = "SELECT " + ReflectionHelper.GetColumnNames(type) 
				+ " FROM [" + ReflectionHelper.GetTableName(type) + "] WHERE ";

			//Determine the key column name
			ReflectionHelper.FillKeyColumns(type, ref commandText, ref cmd);
			
			cmd.CommandText = commandText;
			// Only the single id is supplied as a value, so the key filter is expected to take
			// exactly one parameter.
			ReflectionHelper.FillParameterValues(new object[]{id}, 
				cmd.Parameters);
			
			IDataReader dr = null;

			try{
				cmd.Connection.Open();
				dr = cmd.ExecuteReader();
				// Only the first row is read; any further rows returned are ignored.
				if (dr.Read())
					return ReflectionHelper.CreateFromReader(type, dr	);
				else
					return null;
			}
			finally {
				// The finally block runs on both the found and not-found paths, so the connection,
				// reader and command are released either way.
				ConnectionHelper.SafeCloseConnection(conn);
				if (dr != null) {
					dr.Close();
					dr.Dispose();
				}
				cmd.Dispose();
			}
		}

		private static object fetchObjectWithSP(Type type, long id){
			IDbConnection conn = ConnectionFactory.Connection.Fetch();
			IDbCommand cmd = conn.CreateCommand();
			ObjectStoredProcs spNames = ReflectionHelper.ReflectStoredProcs(type);
			
			// The procedure name and its identity parameter name both come from the type's
			// stored-procedure metadata.
			cmd.CommandText = spNames.spFetchName;
			cmd.CommandType = CommandType.StoredProcedure;
			ReflectionHelper.FillParameterValues(new string[]{spNames.IdentityParameterName}, 
				new object[]{id},  ref cmd);
			
			IDataReader dr = null;

			try{
				cmd.Connection.Open();
				dr = cmd.ExecuteReader();
				if (dr.Read())
					return ReflectionHelper.CreateFromReader(type, dr);
				else
					return null;
			}
			finally {
				ConnectionHelper.SafeCloseConnection(conn);
				if (dr != null) {
					dr.Close();
					dr.Dispose();
				}
				cmd.Dispose();
			}
		}
	}
}
