// Stand-in for System.Data.OleDb.OleDbTransaction (Jet/Access), over a SQLite transaction.
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// Unlike the real class, this stub has no Begin methods for nested transactions.
    /// </summary>
    public sealed class OleDbTransaction : DbTransaction
    {
        private OleDbConnection _connection;
        private readonly IsolationLevel _level;
        internal SqliteTransaction Inner { get; }

        internal OleDbTransaction(OleDbConnection connection, SqliteTransaction inner, IsolationLevel level)
        {
            _connection = connection;
            Inner = inner;
            _level = level;
        }

        public new OleDbConnection Connection => _connection;
        protected override DbConnection DbConnection => _connection;
        public override IsolationLevel IsolationLevel => _level;

        public override void Commit() { Check(); Inner.Commit(); End(); }

        public override void Rollback() { Check(); Inner.Rollback(); End(); }

        private void Check()
        {
            if (_connection == null)
                throw new InvalidOperationException("This OleDbTransaction has completed; it is no longer usable.");
        }

        private void End()
        {
            if (_connection.CurrentTransaction == this) _connection.CurrentTransaction = null;
            _connection = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _connection != null) Rollback();
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
