// Stand-in for System.Data.OleDb.OleDbCommand with the Jet/Access engine: the Access SQL is
// rewritten for SQLite (AccessSql) and run on the connection's SQLite file. A stored procedure is
// a saved query, here a view of that name.
using System.Collections.Generic;
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbCommand : DbCommand, ICloneable
    {
        private readonly OleDbParameterCollection _parameters = new OleDbParameterCollection();
        private string _commandText = string.Empty;

        public OleDbCommand() { }

        public OleDbCommand(string cmdText) { CommandText = cmdText; }

        public OleDbCommand(string cmdText, OleDbConnection connection) { CommandText = cmdText; Connection = connection; }

        public OleDbCommand(string cmdText, OleDbConnection connection, OleDbTransaction transaction) : this(cmdText, connection) { Transaction = transaction; }

        public override string CommandText { get => _commandText; set => _commandText = value ?? string.Empty; }
        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; } = UpdateRowSource.Both;

        public new OleDbConnection Connection { get; set; }
        protected override DbConnection DbConnection { get => Connection; set => Connection = (OleDbConnection)value; }

        public new OleDbTransaction Transaction { get; set; }
        protected override DbTransaction DbTransaction { get => Transaction; set => Transaction = (OleDbTransaction)value; }

        public new OleDbParameterCollection Parameters => _parameters;
        protected override DbParameterCollection DbParameterCollection => _parameters;

        /// <summary>
        /// Cancel and Prepare do nothing here. The real command asks the provider to cancel a
        /// running command, or to prepare it on the open connection.
        /// </summary>
        public override void Cancel() { }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() => new OleDbParameter();
        public new OleDbParameter CreateParameter() => new OleDbParameter();

        public object Clone()
        {
            var c = new OleDbCommand(_commandText, Connection, Transaction) { CommandType = CommandType, CommandTimeout = CommandTimeout };
            foreach (OleDbParameter p in _parameters) c.Parameters.Add(p.Clone());
            return c;
        }

        private SqliteCommand Build()
        {
            if (Connection == null)
                throw new InvalidOperationException("ExecuteReader: Connection property has not been initialized.");
            if (Connection.State != ConnectionState.Open)
                throw new InvalidOperationException("ExecuteReader requires an open and available Connection. The connection's current state is closed.");
            if (Connection.CurrentTransaction != null && Transaction == null)
                throw new InvalidOperationException("ExecuteReader requires the command to have a transaction when the connection assigned to the command is in a pending local transaction.  The Transaction property of the command has not been initialized.");
            var text = CommandType == CommandType.StoredProcedure ? "SELECT * FROM [" + _commandText + "]" : _commandText;
            var binds = new List<KeyValuePair<string, object>>();
            var list = new List<OleDbParameter>();
            foreach (OleDbParameter p in _parameters) list.Add(p);
            var cmd = Connection.Inner.CreateCommand();
            cmd.CommandText = AccessSql.Translate(text, list, binds);
            cmd.Transaction = Transaction?.Inner;
            foreach (var b in binds) cmd.Parameters.AddWithValue(b.Key, b.Value);
            return cmd;
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            var cmd = Build();
            try
            {
                return new OleDbDataReader(cmd, cmd.ExecuteReader(behavior & ~CommandBehavior.KeyInfo), behavior, Connection);
            }
            catch (SqliteException e)
            {
                cmd.Dispose();
                throw AccessSql.Error(e, Connection.DataSource);
            }
        }

        public new OleDbDataReader ExecuteReader() => (OleDbDataReader)ExecuteDbDataReader(CommandBehavior.Default);

        public new OleDbDataReader ExecuteReader(CommandBehavior behavior) => (OleDbDataReader)ExecuteDbDataReader(behavior);

        public override int ExecuteNonQuery()
        {
            using (var cmd = Build())
            {
                try { return cmd.ExecuteNonQuery(); }
                catch (SqliteException e) { throw AccessSql.Error(e, Connection.DataSource); }
            }
        }

        public override object ExecuteScalar()
        {
            using (var r = ExecuteReader())
                return r.Read() ? r.GetValue(0) : null;
        }
    }
}
