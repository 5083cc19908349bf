// Stand-in for System.Data.OleDb.OleDbDataReader with the Jet/Access engine: reads a SQLite
// result and hands each value back with the type its Access column has (Long as Int32, Yes/No as
// Boolean, Date/Time as DateTime, Currency as Decimal, ...).
using System.Collections;
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbDataReader : DbDataReader
    {
        private readonly SqliteCommand _command;
        private readonly SqliteDataReader _inner;
        private readonly CommandBehavior _behavior;
        private readonly OleDbConnection _connection;
        private Type[] _types;

        internal OleDbDataReader(SqliteCommand command, SqliteDataReader inner, CommandBehavior behavior, OleDbConnection connection)
        {
            _command = command;
            _inner = inner;
            _behavior = behavior;
            _connection = connection;
        }

        private Type TypeOf(int i)
        {
            if (_types == null || _types.Length != _inner.FieldCount) _types = new Type[_inner.FieldCount];
            if (_types[i] != null) return _types[i];
            Type t = null;
            try { t = AccessTypes.FromDeclared(_inner.GetDataTypeName(i)); } catch (InvalidOperationException) { }
            if (t == null) t = _inner.GetFieldType(i);
            if (t == typeof(long)) t = typeof(int);
            return _types[i] = t;
        }

        public override object this[int ordinal] => GetValue(ordinal);
        public override object this[string name] => GetValue(GetOrdinal(name));
        public override int Depth => 0;
        public override int FieldCount => _inner.FieldCount;
        public override bool HasRows => _inner.HasRows;
        public override bool IsClosed => _inner.IsClosed;
        public override int RecordsAffected => _inner.RecordsAffected;

        public override bool Read()
        {
            try { return _inner.Read(); }
            catch (SqliteException e) { throw AccessSql.Error(e, _connection.DataSource); }
        }

        public override bool NextResult()
        {
            _types = null;
            return _inner.NextResult();
        }

        public override void Close()
        {
            _inner.Close();
            _command.Dispose();
            if ((_behavior & CommandBehavior.CloseConnection) != 0) _connection.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && !IsClosed) Close();
            base.Dispose(disposing);
        }

        public override DataTable GetSchemaTable()
        {
            var schema = _inner.GetSchemaTable();
            if (schema == null) return null;
            var col = schema.Columns["DataType"];
            col.ReadOnly = false;
            // Only the DataType column is rewritten; the other schema columns stay as SQLite gives
            // them, not as the real OLE DB reader's schema lists them.
            for (int i = 0; i < schema.Rows.Count; i++) schema.Rows[i][col] = TypeOf(i);
            return schema;
        }

        public override Type GetFieldType(int ordinal) => TypeOf(ordinal);
        /// <summary>
        /// Gives the CLR type name, such as Int32, where the real OleDbDataReader gives the OLE DB
        /// name, such as DBTYPE_I4.
        /// </summary>
        public override string GetDataTypeName(int ordinal) => TypeOf(ordinal).Name;
        public override string GetName(int ordinal) => _inner.GetName(ordinal);
        public override int GetOrdinal(string name) => _inner.GetOrdinal(name);
        public override bool IsDBNull(int ordinal) => _inner.IsDBNull(ordinal);
        public override object GetValue(int ordinal) => AccessTypes.ToClr(_inner.GetValue(ordinal), TypeOf(ordinal));

        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < n; i++) values[i] = GetValue(i);
            return n;
        }

        private T Get<T>(int ordinal)
        {
            var v = GetValue(ordinal);
            if (v is DBNull) throw new InvalidCastException("Specified cast is not valid.");
            // Any mismatch is bridged with Convert.ChangeType, so GetInt64 on an Integer column
            // succeeds here; the real OLE DB reader throws InvalidCastException when the column's
            // type differs.
            return v is T t ? t : (T)Convert.ChangeType(v, typeof(T), Globalization.CultureInfo.InvariantCulture);
        }

        public override bool GetBoolean(int ordinal) => Get<bool>(ordinal);
        public override byte GetByte(int ordinal) => Get<byte>(ordinal);
        public override char GetChar(int ordinal) => Get<string>(ordinal)[0];
        public override DateTime GetDateTime(int ordinal) => Get<DateTime>(ordinal);
        public override decimal GetDecimal(int ordinal) => Get<decimal>(ordinal);
        public override double GetDouble(int ordinal) => Get<double>(ordinal);
        public override float GetFloat(int ordinal) => Get<float>(ordinal);
        public override Guid GetGuid(int ordinal) => (Guid)AccessTypes.ToClr(_inner.GetValue(ordinal), typeof(Guid));
        public override short GetInt16(int ordinal) => Get<short>(ordinal);
        public override int GetInt32(int ordinal) => Get<int>(ordinal);
        public override long GetInt64(int ordinal) => Get<long>(ordinal);
        public override string GetString(int ordinal) => Get<string>(ordinal);

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            var data = (byte[])AccessTypes.ToClr(_inner.GetValue(ordinal), typeof(byte[]));
            if (buffer == null) return data.Length;
            var n = (int)Math.Max(0, Math.Min(length, data.Length - dataOffset));
            Array.Copy(data, dataOffset, buffer, bufferOffset, n);
            return n;
        }

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            var data = GetString(ordinal);
            if (buffer == null) return data.Length;
            var n = (int)Math.Max(0, Math.Min(length, data.Length - dataOffset));
            data.CopyTo((int)dataOffset, buffer, bufferOffset, n);
            return n;
        }

        public override IEnumerator GetEnumerator() => new DbEnumerator(this, (_behavior & CommandBehavior.CloseConnection) != 0);
    }
}
