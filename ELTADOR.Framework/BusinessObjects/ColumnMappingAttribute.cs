using System;

namespace ELTADOR.Framework.BusinessObjects
{
	/// <summary>
	/// The <c>ColumnMappingAttribute</c> class indicate a property's database table
	/// column name as well as the associated parameter name in the stored
	/// procedure
	/// </summary>
	/// <remarks>
	/// <para>
	/// The reason for having two parameter names is that we are recycling
	/// the same stored procedure for fetching, updating, inserting and 
	/// deleting objects, but the parameter names should not be the same 
	/// as the table column names
	/// </para>
	/// </remarks>
	[AttributeUsage(
		AttributeTargets.Field, 
		AllowMultiple=false)]
	public sealed class ColumnMappingAttribute: Attribute 
	{
		/// <summary>
		/// These defaults only matter before the constructor runs. Passing null for either argument
		/// stores null.
		/// </summary>
		private string _name = string.Empty;
		private string _parameter = string.Empty;

		/// <summary>
		/// The class constructor.
		/// </summary>
		/// <param name="tableFieldName">Column name in SQL table</param>
		/// <param name="spParameter">Parameter name in the Stored Procedure</param>
		public ColumnMappingAttribute(string tableFieldName, string spParameter)
		{
			// The column name goes into generated SQL and the parameter name into stored procedure
			// calls. The two are kept separate so one procedure can serve fetch, insert, update
			// and delete.
			_name = tableFieldName;
			_parameter = spParameter;
		}

		/// <summary>
		/// Returns the SQL table column name
		/// </summary>
		public string Name
		{
			get{return _name;}
		}

		/// <summary>
		/// Returns the Stored Procedure parameter name
		/// </summary>
		public string Parameter
		{
			get{return _parameter;}
		}
	}

	/// <summary>
	/// <c>AutoNumberAttribute</c> indicates whether the database table column
	/// is defined as 'Identity' or 'AutoNumber'
	/// </summary>
	[AttributeUsage(
		AttributeTargets.Field, 
		AllowMultiple=false)]
	public sealed class AutoNumberAttribute: Attribute 
	{
		/// <summary>
		/// Applying [AutoNumber] with no arguments marks the field as an identity column. Set
		/// AutoNumber=false to state explicitly that it is not one.
		/// </summary>
		private bool _autoNumber = true;

		/// <summary>
		/// Determines the what the property should do after 
		/// inserting or updating an object. The value is
		/// retrieved from the SQL database.
		/// Sets the value, determines wether to read it from SQL
		/// </summary>
		public bool AutoNumber
		{
			get{return _autoNumber;}
			set{_autoNumber = value;}
		}
	}

	/// <summary>
	/// <c>KeyColumnAttribute</c> indicates that the column should be considered
	/// part of a key or index in the table.
	/// </summary>
	[AttributeUsage(
		AttributeTargets.Field, 
		AllowMultiple=false)]
	public sealed class KeyColumnAttribute: Attribute 
	{}

	/// <summary>
	/// <c>IgnoreAttribute</c> indicates that the attribute will be ignored 
	/// in the database table and stored procedures fieldmap
	/// </summary>
	[AttributeUsage(
		AttributeTargets.Field | AttributeTargets.Property)]
	public sealed class IgnoreAttribute: Attribute 
	{}
}
