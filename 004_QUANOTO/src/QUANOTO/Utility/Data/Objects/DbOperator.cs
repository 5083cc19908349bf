/*
 * Builds SELECT, DELETE, INSERT and UPDATE statements for a named table from DbProperty objects
 * and hands them to DataServices with the connection. Each property supplies two things: a column
 * name, which is escaped and bracketed into the SQL text, and a name/value pair, which is bound as
 * an @-named parameter. Each public method tests whether the connection is a SqlConnection and
 * builds SqlParameters if so, otherwise OleDbParameters. ItemExists reuses the select methods, and
 * the single-property Update overloads wrap their argument in a list and delegate.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Linq;

using QUANOTO.Connection;

namespace QUANOTO.Utility.Data.Objects
{
	public static class DbOperator
	{
		public static DataTable GetAllAtTableName(string tableName, IDbConnection cn)
		{
			string query = string.Format("SELECT * FROM [{0}]", EscapeIdentifier(tableName));

			DataTable data = DataServices.CreateDataTable(query, cn);

			return data;
		}

		public static DataTable GetDataAtPropertyMatch(string tableName, DbProperty property, IDbConnection cn)
        {
			// The property's Name becomes the placeholder and its ColumnName the bracketed column,
			// so Create("id", 5) gives WHERE [id] = @id with 5 bound as @id rather than written
			// into the SQL.
			string query = string.Format("SELECT * FROM [{0}] WHERE [{1}] = @{2}", EscapeIdentifier(tableName), EscapeIdentifier(property.ColumnName), property.Name);

			// Any connection that is not a SqlConnection takes the OleDb branch, so this type test
			// alone decides which parameter class is built.
			if (cn is SqlConnection)
			{
				List<SqlParameter> parameters = new List<SqlParameter>();
				parameters.Add(property.CreateSqlParameter());

				DataTable data = DataServices.CreateDataTable(query, parameters, cn);

				return data;
			}
			else
			{
				List<OleDbParameter> parameters = new List<OleDbParameter>();
				parameters.Add(property.CreateOleDbParameter());

				DataTable data = DataServices.CreateDataTable(query, parameters, cn);

				return data;
			}
		}

		public static DataTable GetDataAtPropertyMatch(string tableName, List<DbProperty> properties, IDbConnection cn)
		{
			// Each property adds "[Col] = @Name AND "; columns Id and Nm with names id and n give
			// "[Id] = @id AND [Nm] = @n AND ".
			string propQuery = properties.Aggregate(string.Empty, (current, prop) => current + string.Format("[{0}] = @{1} AND ", EscapeIdentifier(prop.ColumnName), prop.Name));
			// Drops the five-character trailing " AND ". An empty list leaves an empty string, so
			// Substring gets a negative length and throws ArgumentOutOfRangeException before any
			// query runs.
			propQuery = propQuery.Substring(0, propQuery.Length - 5);

			string query = string.Format("SELECT * FROM [{0}] WHERE {1}", EscapeIdentifier(tableName), propQuery);

			if (cn is SqlConnection)
			{
				List<SqlParameter> parameters = GetSqlParameters(properties);

				DataTable data = DataServices.CreateDataTable(query, parameters, cn);

				return data;
			}
			else
			{
				List<OleDbParameter> parameters = GetOleDbParameters(properties);

				DataTable data = DataServices.CreateDataTable(query, parameters, cn);

				return data;
			}
		}

		public static bool ItemExists(string tableName, DbProperty property, IDbConnection cn)
		{
			DataTable data = DbOperator.GetDataAtPropertyMatch(tableName, property, cn);

			// A null table counts as no match, as does an empty one; true needs at least one row.
			return data != null && data.Rows.Count > 0;
		}

		public static bool ItemExists(string tableName, List<DbProperty> properties, IDbConnection cn)
		{
			DataTable data = DbOperator.GetDataAtPropertyMatch(tableName, properties, cn);

			return data != null && data.Rows.Count > 0;
		}

		public static void Delete(string tableName, DbProperty property, IDbConnection cn)
        {
			// Same WHERE shape as the single-property select, but every matching row is deleted.
			string query = string.Format("DELETE FROM [{0}] WHERE [{1}] = @{2}", EscapeIdentifier(tableName), EscapeIdentifier(property.ColumnName), property.Name);

			if (cn is SqlConnection)
			{
				List<SqlParameter> parameters = new List<SqlParameter>();
				parameters.Add(property.CreateSqlParameter());

				DataServices.ExecuteNonQuery(query, parameters, cn);
			}
			else
			{
				List<OleDbParameter> parameters = new List<OleDbParameter>();
				parameters.Add(property.CreateOleDbParameter());

				DataServices.ExecuteNonQuery(query, parameters, cn);
			}
		}

		public static void Delete(string tableName, List<DbProperty> properties, IDbConnection cn)
		{
			string propQuery = properties.Aggregate(string.Empty, (current, prop) => current + string.Format("[{0}] = @{1} AND ", EscapeIdentifier(prop.ColumnName), prop.Name));
			// Removes the trailing " AND " as in the select overload, and throws the same way on
			// an empty list.
			propQuery = propQuery.Substring(0, propQuery.Length - 5);

			string query = string.Format("DELETE FROM [{0}] WHERE {1}", EscapeIdentifier(tableName), propQuery);

			if (cn is SqlConnection)
			{
				List<SqlParameter> parameters = GetSqlParameters(properties);

				DataServices.ExecuteNonQuery(query, parameters, cn);
			}
			else
			{
				List<OleDbParameter> parameters = GetOleDbParameters(properties);

				DataServices.ExecuteNonQuery(query, parameters, cn);
			}
		}

		public static object Insert(string tableName, List<DbProperty> properties, IDbConnection cn)
		{
			//trim off any final commas
			string colQuery = properties.Aggregate(string.Empty, (current, prop) => current + "[" + EscapeIdentifier(prop.ColumnName) + "],").Trim(new[] {','});
			// Trim strips the final comma; the strings start with '[' or '@', so only the end
			// changes. Columns and placeholders come from the same list in the same order, so the
			// nth column pairs with the nth parameter, e.g. ([Id],[Nm]) VALUES (@id,@n).
			string propQuery = properties.Aggregate(string.Empty, (current, prop) => current + "@" + prop.Name + ",").Trim(new[] {','});

			// Get the identity of newly added record
			string query = string.Format("INSERT INTO [{0}] ({1}) VALUES ({2}); SELECT SCOPE_IDENTITY();", 
												EscapeIdentifier(tableName), colQuery, propQuery);
			
			// The result is whatever ExecuteScalar yields for the batch; on SQL Server the
			// trailing SELECT SCOPE_IDENTITY() makes it the identity of the inserted row.
			if (cn is SqlConnection)
			{
				return DataServices.ExecuteScalar(query, GetSqlParameters(properties), cn);
			}
			else
			{
				return DataServices.ExecuteScalar(query, GetOleDbParameters(properties), cn);
			}
		}

		public static void Update(string tableName, DbProperty property, DbProperty pk, IDbConnection cn)
		{
			Update(tableName, new List<DbProperty>{ property }, pk, cn);
		}

		public static void Update(string tableName, DbProperty property, List<DbProperty> pk, IDbConnection cn)
        {
			Update(tableName, new List<DbProperty> { property }, pk, cn);
		}

		public static void Update(string tableName, List<DbProperty> properties, DbProperty pk, IDbConnection cn)
		{
			//trim off any final commas
			string propQuery = properties.Aggregate(string.Empty, (current, prop) => current + string.Format("[{0}] = @{1},", EscapeIdentifier(prop.ColumnName), prop.Name)).Trim(new[] { ',' });

			string query = string.Format("UPDATE [{0}] SET {1} WHERE [{2}]=@{3}", 
											EscapeIdentifier(tableName), propQuery, EscapeIdentifier(pk.ColumnName), pk.Name);
			
			if (cn is SqlConnection)
			{
				List<SqlParameter> parameters = GetSqlParameters(properties);
				// The key parameter is appended after the SET parameters, matching the order of
				// placeholders in the SQL, which matters for OleDb providers that bind by
				// position.
				parameters.Add(pk.CreateSqlParameter());

				DataServices.ExecuteScalar(query, parameters, cn);
			}
			else
			{
				List<OleDbParameter> parameters = GetOleDbParameters(properties);
				parameters.Add(pk.CreateOleDbParameter());

				DataServices.ExecuteScalar(query, parameters, cn);
			}
		}

		public static void Update(string tableName, List<DbProperty> properties, List<DbProperty> primaryKeys, IDbConnection cn)
        {
			//trim off any final commas
			string propQuery = properties.Aggregate(string.Empty, (current, prop) => current + string.Format("[{0}] = @{1},", EscapeIdentifier(prop.ColumnName), prop.Name)).Trim(new[] { ',' });

			// Keys are joined with AND as in the select overload; an empty primaryKeys list makes
			// the next Substring throw.
			string pkQuery = primaryKeys.Aggregate(string.Empty, (current, prop) => current + string.Format("[{0}] = @{1} AND ", EscapeIdentifier(prop.ColumnName), prop.Name));
			pkQuery = pkQuery.Substring(0, pkQuery.Length - 5);

			string query = string.Format("UPDATE [{0}] SET {1} WHERE {2}", EscapeIdentifier(tableName), propQuery, pkQuery);

			if (cn is SqlConnection)
			{
				List<SqlParameter> parameters = GetSqlParameters(properties);
				// SET parameters come first and key parameters after, the same order as their
				// placeholders in the query text.
				parameters.AddRange(GetSqlParameters(primaryKeys));

				DataServices.ExecuteScalar(query, parameters, cn);
			}
			else
			{
				List<OleDbParameter> parameters = GetOleDbParameters(properties);
				parameters.AddRange(GetOleDbParameters(primaryKeys));

				DataServices.ExecuteScalar(query, parameters, cn);
			}
		}

		#region Private
		private static List<SqlParameter> GetSqlParameters(List<DbProperty> properties)
		{
			List<SqlParameter> parameters = properties.Select(prop => prop.CreateSqlParameter()).ToList();

			return parameters;
		}

		private static List<OleDbParameter> GetOleDbParameters(List<DbProperty> properties)
		{
			List<OleDbParameter> parameters = properties.Select(prop => prop.CreateOleDbParameter()).ToList();

			return parameters;
		}

		private static string EscapeIdentifier(string name)
		{
			// Doubling ']' keeps a closing bracket inside the [..] quoting, e.g. "a]b" becomes
			// "a]]b"; null passes through and string.Format renders it as empty brackets.
			return name == null ? null : name.Replace("]", "]]");
		}

		#endregion
	}
}
