// Stand-in for System.Data.OleDb.OleDbDataAdapter (Jet/Access): the framework's DbDataAdapter
// over this folder's OleDbCommand.
using System.Data.Common;

namespace System.Data.OleDb
{
    /// <summary>
    /// This stub lacks the real adapter's connection-string constructor and its typed
    /// InsertCommand, UpdateCommand and DeleteCommand.
    /// </summary>
    public sealed class OleDbDataAdapter : DbDataAdapter
    {
        public OleDbDataAdapter() { }

        public OleDbDataAdapter(OleDbCommand selectCommand) { SelectCommand = selectCommand; }

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
            : this(new OleDbCommand(selectCommandText, selectConnection)) { }

        public new OleDbCommand SelectCommand
        {
            get => (OleDbCommand)base.SelectCommand;
            set => base.SelectCommand = value;
        }
    }
}
