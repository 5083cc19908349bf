/*
 * Holds one value to bind in a statement: Name names the @ parameter, ColumnName the column it is
 * compared with or stored in, and Value is bound as the parameter value.
 */
using System.Data.OleDb;
using System.Data.SqlClient;

namespace QUANOTO.Utility.Data.Objects
{
	public class DbProperty
	{
		public string Name { get; set; }
		public object Value { get; set; }
		public string ColumnName { get; set; }

		public DbProperty()
		{
		}

		public DbProperty(string name, object value, string colName)
        {
			Name = name;
			Value = value;
			ColumnName = colName;
		}

		public SqlParameter CreateSqlParameter()
        {
			// Prefixing "@" matches the placeholder DbOperator writes, so a Name of "id" binds to
			// "@id".
			return new SqlParameter("@" + Name, Value);
		}

		public OleDbParameter CreateOleDbParameter()
        {
			return new OleDbParameter("@" + Name, Value);
        }

		/// <summary>
		/// The column name defaults to the parameter name.
		/// </summary>
		public static DbProperty Create(string name, object value)
        {
			return new DbProperty(name, value, name);
        }

		public static DbProperty Create(string name, object value, string colName)
        {
			return new DbProperty(name, value, colName);
        }
	}
}
