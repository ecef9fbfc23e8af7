using System;
using System.Data;
using System.Data.Common;

namespace ELTADOR.Framework.DataServices
{
	/// <summary>
	/// This class helps in creation of paarameters
	/// </summary>
	public class ParameterHelper
	{
		// do not create this class.
		private ParameterHelper() {}

		/// <summary>
		/// Creates new Paramter. The underlying type of the parameter is set to the default 
		/// (DataProvider specific) parameter type.
		/// </summary>
		/// <param name="paramName">Name of the parameter</param>
		/// <param name="dbtype">DBType of the parameter. This is used to decide how to infer 
		/// the underlying DataProvider specific parameter type of value.</param>
		/// <param name="size">Size of the parameter. If 0 is passed then the default value of size
		/// is set depending on the underlying type</param>
		/// <param name="paramValue">The parameter object to be persisted.</param>
		/// <returns>A IDbDataParameter instance corresponding to the 
		/// given set of parameters. The underlying type is set to the default DataProvider specific
		/// parameter type.</returns>
		public static IDbDataParameter CreateParameter(IDbCommand cmd, 
													   string paramName, 
													   DbType dbtype, 
													   int size, 
													   object paramValue)
		{
			// The parameter comes from the caller's command, so it matches that command's provider
			// and no connection is opened here.
			IDbDataParameter parameter = cmd.CreateParameter();
			parameter.ParameterName = paramName;
			parameter.DbType = dbtype;
			parameter.Size = size;
			// A null value is stored as DBNull.Value, because providers do not send a null Value
			// as SQL NULL; the overloads without a command keep null as given.
			parameter.Value = ( paramValue == null) ? ((object)System.DBNull.Value) : paramValue;
			return parameter;
		}

		/// <summary>
		/// Same as the overload above, with the direction also set; ParameterDirection.Input is the
		/// usual default for providers.
		/// </summary>
		public static IDbDataParameter CreateParameter(IDbCommand cmd, 
													   string paramName, 
													   DbType dbtype, 
													   int size, 
													   object paramValue,
													   ParameterDirection direction)
		{
			IDbDataParameter parameter = cmd.CreateParameter();
			parameter.ParameterName = paramName;
			parameter.DbType = dbtype;
			parameter.Size = size;
			parameter.Value = ( paramValue == null) ? ((object)System.DBNull.Value) : paramValue;
			parameter.Direction = direction;
			return parameter;
		}

		/// <summary>
		/// Create an empty parameter associated with a active database connection.
		/// 
		/// This function will return a parameter object that can be filled in with the 
		/// required values. Note, this function is used in the framework before other 
		/// execute functions that are passed in PARAM objects, and is a utility 
		/// function that can be used by all calling clients to fetch a working 
		/// DataProvider specific parameter type.
		/// </summary>
		/// <returns>Fetch a valid and active DataProvider specific parameter to create a
		/// Database independent parameter</returns>
		public static IDbDataParameter CreateParameter()
		{
			// A connection is fetched only to reach a provider-specific command, and through it a
			// parameter of the right type.
			IDbConnection connection = ConnectionFactory.Connection.Fetch();
			IDbCommand command = connection.CreateCommand();
			IDbDataParameter param = command.CreateParameter();
			// The connection is closed and the command disposed before returning; the parameter is
			// detached from both and can be added to another command.
			ConnectionHelper.SafeCloseConnection(connection);
			command.Dispose();
			return param;
		}
		public static IDbDataParameter CreateParameter(string paramName, object value)
		{
			// Each call fetches and closes a connection, so building many parameters this way
			// costs one connection round per parameter.
			IDbDataParameter parameter = CreateParameter();
			parameter.ParameterName = paramName;
			// Unlike the overloads that take a command, null is assigned as is and not turned into
			// DBNull.Value.
			parameter.Value = value;
			return parameter;
		}
		/// <summary>
		/// Direction is set before Value; the order has no effect on the result.
		/// </summary>
		public static IDbDataParameter CreateParameter(string paramName, ParameterDirection direction, object value)
		{
			IDbDataParameter parameter = CreateParameter();
			parameter.ParameterName = paramName;
			parameter.Direction = direction;
			parameter.Value = value;
			return parameter;
		}
	
		/// <summary>
		/// Create a empty parameter object with required data that will be filled in.
		/// This is a utility function that will return an DataProvider independent
		/// parameter type to the framework. 
		/// 
		/// The returned object is a valid database object, and has the correct data 
		/// provider type information assigned and required within the object. The 
		/// object is tied to a valid and usable database provider.
		/// </summary>
		/// <param name="paramName">The name of the parameter to fill in</param>
		/// <param name="dataType">The data type of the parameter</param>
		/// <param name="value">The value of the parameter</param>
		/// <returns>A valid IDbDataParameter object of the active data provider.</returns>
		public static IDbDataParameter CreateParameter(string paramName, DbType dataType, object value)
		{
			// DbType is set after the provider chose a type, so the provider infers its own type
			// from it.
			IDbDataParameter parameter = CreateParameter();
			parameter.ParameterName = paramName;
			parameter.DbType = dataType;
			parameter.Value = value;
			return parameter;
		}

		public static IDbDataParameter CreateParameter(string paramName, DbType dataType,
			ParameterDirection direction,  object value)
		{
			// Used for output or return-value parameters, where value may be null and is read back
			// after execution.
			IDbDataParameter parameter = CreateParameter();
			parameter.ParameterName = paramName;
			parameter.DbType = dataType;
			parameter.Direction = direction;
			parameter.Value = value;
			return parameter;
		}

		/// <summary>
		/// Create a parameter object (DataProvider independent) at the 
		/// framework requests.
		/// 
		/// This utility function will create a working database provider independent
		/// parameter object at the framework's request, and fill in required data.
		/// </summary>
		/// <param name="parameterName">Name of the parameter</param>
		/// <param name="dataType">The data type of the parameter</param>
		/// <param name="size">The size of the parameter</param>
		/// <param name="value">The value of the parameter</param>
		/// <returns>A valid database parameter object to hold data within the
		/// framework</returns>
		public static IDbDataParameter CreateParameter(string parameterName, 
			DbType dataType, 
			int size, 
			object value)
		{
			// Size is passed straight through; 0 leaves the provider to work out the size from the
			// type or value.
			IDbDataParameter parameter = CreateParameter();
			parameter.ParameterName = parameterName;
			parameter.DbType = dataType;
			parameter.Size = size;
			parameter.Value = value;
			return parameter;
		}

		/// <summary>
		/// Create a parameter object (DataProvider independent) at the 
		/// framework requests.
		/// 
		/// This utility function will create a working database provider independent
		/// parameter object at the framework's request, and fill in required data.
		/// </summary>
		/// <param name="parameterName">Name of the parameter</param>
		/// <param name="dataType">The data type of the parameter</param>
		/// <param name="size">The size of the parameter</param>
		/// <param name="direction">The direction of the parameter</param>
		/// <param name="value">The value of the parameter</param>
		/// <returns>A valid database parameter object to hold data within the
		/// framework</returns>
		public static IDbDataParameter CreateParameter(string parameterName, 
			DbType dataType, 
			int size, 
			ParameterDirection direction,
			object value)
		{
			// For output strings, size must be large enough to hold the returned text, or the
			// provider may fail or cut it off.
			IDbDataParameter parameter = CreateParameter();
			parameter.ParameterName = parameterName;
			parameter.DbType = dataType;
			parameter.Size = size;
			parameter.Direction = direction;
			parameter.Value = value;
			return parameter;
		}
	}
}
