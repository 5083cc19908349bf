// Stand-in for System.Data.OleDb.OleDbConnection with the Jet/Access engine: the Access file named
// by Data Source is a SQLite database (the suite ships its Access databases as SQL text that the
// build turns into such files). As with Jet, the file, and the workgroup file when one is named,
// must exist; accounts are not checked.
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : DbConnection, ICloneable
    {
        private string _connectionString = string.Empty;
        private SqliteConnection _inner;
        internal OleDbTransaction CurrentTransaction;

        public OleDbConnection() { }

        public OleDbConnection(string connectionString) { ConnectionString = connectionString; }

        public override string ConnectionString
        {
            get => _connectionString;
            set
            {
                if (State != ConnectionState.Closed)
                    throw new InvalidOperationException("Not allowed to change the 'ConnectionString' property. The connection's current state is open.");
                _connectionString = value ?? string.Empty;
            }
        }

        /// <summary>
        /// This is always 15, whatever the connection string holds. The real class reads the
        /// Connect Timeout keyword and falls back to 15 only when that keyword is absent.
        /// </summary>
        public override int ConnectionTimeout => 15;

        public override string Database => string.Empty;

        public override string DataSource => ResolvePath(new OleDbConnectionStringBuilder(_connectionString).DataSource);

        public string Provider => new OleDbConnectionStringBuilder(_connectionString).Provider;

        /// <summary>
        /// This returns a fixed string even while the connection is closed. The real connection
        /// throws InvalidOperationException when ServerVersion is read on a closed connection.
        /// </summary>
        public override string ServerVersion => "04.00.0000";

        public override ConnectionState State => _inner?.State == ConnectionState.Open ? ConnectionState.Open : ConnectionState.Closed;

        internal SqliteConnection Inner => _inner ?? throw new InvalidOperationException("ExecuteReader requires an open and available Connection. The connection's current state is closed.");

        /// <summary>An Access path as the code builds it (backslashes, |DataDirectory|) made usable here.</summary>
        internal static string ResolvePath(string path)
        {
            if (string.IsNullOrEmpty(path)) return path;
            if (path.StartsWith("|DataDirectory|", StringComparison.OrdinalIgnoreCase))
                path = Path.Combine(AppContext.GetData("DataDirectory") as string ?? AppContext.BaseDirectory, path.Substring(15).TrimStart('\\', '/'));
            if (Path.DirectorySeparatorChar != '\\') path = path.Replace('\\', Path.DirectorySeparatorChar);
            return path;
        }

        public override void Open()
        {
            if (State == ConnectionState.Open)
                throw new InvalidOperationException("The connection was not closed. The connection's current state is open.");
            var b = new OleDbConnectionStringBuilder(_connectionString);
            var path = ResolvePath(b.DataSource);
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                throw new OleDbException($"Could not find file '{path}'.");
            var system = b.TryGetValue("Jet OLEDB:System database", out var s) ? ResolvePath(s as string) : null;
            if (!string.IsNullOrEmpty(system) && !File.Exists(system))
                throw new OleDbException("Cannot start your application. The workgroup information file is missing or opened exclusively by another user.");
            var mode = b.TryGetValue("Mode", out var m) ? (m as string ?? string.Empty) : string.Empty;
            var readOnly = mode.IndexOf("Read", StringComparison.OrdinalIgnoreCase) >= 0 && mode.IndexOf("Write", StringComparison.OrdinalIgnoreCase) < 0;
            var cs = new SqliteConnectionStringBuilder { DataSource = path, Mode = readOnly ? SqliteOpenMode.ReadOnly : SqliteOpenMode.ReadWrite, Pooling = false };
            var inner = new SqliteConnection(cs.ToString());
            try
            {
                inner.Open();
                using (var probe = inner.CreateCommand())
                {
                    probe.CommandText = "SELECT count(*) FROM sqlite_master";
                    probe.ExecuteScalar();
                }
            }
            catch (SqliteException e)
            {
                inner.Dispose();
                throw AccessSql.Error(e, path);
            }
            _inner = inner;
            OnStateChange(new StateChangeEventArgs(ConnectionState.Closed, ConnectionState.Open));
        }

        public override void Close()
        {
            if (_inner == null) return;
            CurrentTransaction = null;
            _inner.Dispose();
            _inner = null;
            OnStateChange(new StateChangeEventArgs(ConnectionState.Open, ConnectionState.Closed));
        }

        public override void ChangeDatabase(string databaseName) =>
            throw new InvalidOperationException("The 'Microsoft.Jet.OLEDB.4.0' provider does not support changing the database.");

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            if (CurrentTransaction != null)
                throw new InvalidOperationException("OleDbConnection does not support parallel transactions.");
            CurrentTransaction = new OleDbTransaction(this, Inner.BeginTransaction(), isolationLevel);
            return CurrentTransaction;
        }

        public new OleDbTransaction BeginTransaction() => (OleDbTransaction)BeginDbTransaction(IsolationLevel.ReadCommitted);

        public new OleDbTransaction BeginTransaction(IsolationLevel isolationLevel) => (OleDbTransaction)BeginDbTransaction(isolationLevel);

        protected override DbCommand CreateDbCommand() => new OleDbCommand { Connection = this };

        public new OleDbCommand CreateCommand() => (OleDbCommand)CreateDbCommand();

        public object Clone() => new OleDbConnection(_connectionString);

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Tables, Columns, Indexes and Primary_Keys rowsets with the OLE DB column names Jet gives;
        /// restrictions are matched by position as in OLE DB (null matches anything).
        /// </summary>
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            restrictions = restrictions ?? new object[0];
            string R(int i) => i < restrictions.Length ? restrictions[i] as string : null;
            bool Ok(string value, int i) => R(i) == null || string.Equals(R(i), value, StringComparison.OrdinalIgnoreCase);
            var tables = Query("SELECT name, type FROM sqlite_master WHERE type IN ('table','view') AND name NOT LIKE 'sqlite_%' ORDER BY name")
                .Select(r => (Name: (string)r[0], Type: (string)r[1] == "view" ? "VIEW" : "TABLE")).ToList();
            var dt = new DataTable(schema == OleDbSchemaGuid.Tables ? "Tables" : schema == OleDbSchemaGuid.Columns ? "Columns" : schema == OleDbSchemaGuid.Indexes ? "Indexes" : "Primary_Keys");
            DataColumn C(string n, Type t) => dt.Columns.Add(n, t);
            if (schema == OleDbSchemaGuid.Tables)
            {
                C("TABLE_CATALOG", typeof(string)); C("TABLE_SCHEMA", typeof(string)); C("TABLE_NAME", typeof(string)); C("TABLE_TYPE", typeof(string));
                // Only TABLE and VIEW rows are produced here, and TABLE_GUID, DESCRIPTION,
                // TABLE_PROPID and the two date columns stay null. Jet also reports system and
                // Access tables, and it fills in the creation and modification dates.
                C("TABLE_GUID", typeof(Guid)); C("DESCRIPTION", typeof(string)); C("TABLE_PROPID", typeof(long)); C("DATE_CREATED", typeof(DateTime)); C("DATE_MODIFIED", typeof(DateTime));
                foreach (var t in tables.Where(t => Ok(t.Name, 2) && Ok(t.Type, 3)))
                    dt.Rows.Add(null, null, t.Name, t.Type);
            }
            else if (schema == OleDbSchemaGuid.Columns)
            {
                C("TABLE_CATALOG", typeof(string)); C("TABLE_SCHEMA", typeof(string)); C("TABLE_NAME", typeof(string)); C("COLUMN_NAME", typeof(string));
                C("ORDINAL_POSITION", typeof(long)); C("COLUMN_HASDEFAULT", typeof(bool)); C("COLUMN_DEFAULT", typeof(string)); C("IS_NULLABLE", typeof(bool));
                C("DATA_TYPE", typeof(int)); C("CHARACTER_MAXIMUM_LENGTH", typeof(long));
                foreach (var t in tables.Where(t => Ok(t.Name, 2)))
                    foreach (var c in Query($"PRAGMA table_info([{t.Name}])").Where(c => Ok((string)c[1], 3)))
                        dt.Rows.Add(null, null, t.Name, c[1], (long)c[0] + 1, !(c[4] is DBNull), c[4] is DBNull ? null : c[4].ToString(),
                            (long)c[3] == 0 && (long)c[5] == 0, (int)AccessTypes.OleDbFromDeclared((string)c[2]), DBNull.Value);
            }
            else if (schema == OleDbSchemaGuid.Indexes)
            {
                C("TABLE_CATALOG", typeof(string)); C("TABLE_SCHEMA", typeof(string)); C("TABLE_NAME", typeof(string)); C("INDEX_CATALOG", typeof(string));
                C("INDEX_SCHEMA", typeof(string)); C("INDEX_NAME", typeof(string)); C("PRIMARY_KEY", typeof(bool)); C("UNIQUE", typeof(bool));
                C("CLUSTERED", typeof(bool)); C("ORDINAL_POSITION", typeof(long)); C("COLUMN_NAME", typeof(string));
                foreach (var t in tables.Where(t => t.Type == "TABLE" && Ok(t.Name, 4)))
                {
                    var pk = Query($"PRAGMA table_info([{t.Name}])").Where(c => (long)c[5] > 0).OrderBy(c => (long)c[5]).ToList();
                    if (Ok("PrimaryKey", 2))
                        for (int i = 0; i < pk.Count; i++)
                            dt.Rows.Add(null, null, t.Name, null, null, "PrimaryKey", true, true, false, i + 1L, pk[i][1]);
                    foreach (var ix in Query($"PRAGMA index_list([{t.Name}])").Where(x => (string)x[3] != "pk" && Ok((string)x[1], 2)))
                    {
                        var cols = Query($"PRAGMA index_info([{ix[1]}])");
                        for (int i = 0; i < cols.Count; i++)
                            dt.Rows.Add(null, null, t.Name, null, null, ix[1], false, (long)ix[2] == 1, false, i + 1L, cols[i][2]);
                    }
                }
            }
            else if (schema == OleDbSchemaGuid.Primary_Keys)
            {
                C("TABLE_CATALOG", typeof(string)); C("TABLE_SCHEMA", typeof(string)); C("TABLE_NAME", typeof(string)); C("COLUMN_NAME", typeof(string));
                C("COLUMN_GUID", typeof(Guid)); C("COLUMN_PROPID", typeof(long)); C("ORDINAL", typeof(long)); C("PK_NAME", typeof(string));
                foreach (var t in tables.Where(t => t.Type == "TABLE" && Ok(t.Name, 2)))
                    foreach (var c in Query($"PRAGMA table_info([{t.Name}])").Where(c => (long)c[5] > 0).OrderBy(c => (long)c[5]))
                        dt.Rows.Add(null, null, t.Name, c[1], null, null, (long)c[5], "PrimaryKey");
            }
            else
                throw new ArgumentException("The stand-in provider supports the Tables, Columns, Indexes and Primary_Keys schema rowsets only.", nameof(schema));
            return dt;
        }

        private List<object[]> Query(string sql)
        {
            using (var cmd = Inner.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.Transaction = CurrentTransaction?.Inner;
                using (var r = cmd.ExecuteReader())
                {
                    var rows = new List<object[]>();
                    while (r.Read())
                    {
                        var v = new object[r.FieldCount];
                        r.GetValues(v);
                        rows.Add(v);
                    }
                    return rows;
                }
            }
        }
    }
}
