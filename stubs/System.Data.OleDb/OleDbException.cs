// Stand-in for System.Data.OleDb.OleDbException: an error from the Jet/Access engine (here the
// SQLite engine's error in Jet's wording where the calling code reads it).
using System.Data.Common;

namespace System.Data.OleDb
{
    public sealed class OleDbException : DbException
    {
        internal OleDbException(string message, Exception inner = null) : base(message, inner) { }

        public override int ErrorCode => unchecked((int)0x80004005);
    }
}
