// Stand-in for ADODB.Connection (Microsoft ActiveX Data Objects), as ADOX's Catalog hands it out:
// an open connection to the Access database, here through the System.Data.OleDb stand-in.
using System.Data;
using System.Data.OleDb;

namespace ADODB
{
    public class Connection
    {
        internal OleDbConnection Inner { get; private set; }

        public string ConnectionString { get; set; }

        /// <summary>1 (adStateOpen) while open, 0 (adStateClosed) otherwise.</summary>
        public int State => Inner?.State == ConnectionState.Open ? 1 : 0;

        public void Open(string ConnectionString = null, string UserID = null, string Password = null, int Options = -1)
        {
            this.ConnectionString = ConnectionString ?? this.ConnectionString;
            Inner = new OleDbConnection(this.ConnectionString);
            Inner.Open();
        }

        public void Close()
        {
            Inner?.Dispose();
            Inner = null;
        }
    }
}
