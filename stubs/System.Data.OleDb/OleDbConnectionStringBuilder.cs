// Stand-in for System.Data.OleDb.OleDbConnectionStringBuilder: reads and writes the keys of an
// OLE DB (Jet/Access) connection string.
using System.Data.Common;

namespace System.Data.OleDb
{
    /// <summary>
    /// Unlike the real builder, this stub has no OleDbServices or PersistSecurityInfo properties.
    /// </summary>
    public sealed class OleDbConnectionStringBuilder : DbConnectionStringBuilder
    {
        public OleDbConnectionStringBuilder() { }

        public OleDbConnectionStringBuilder(string connectionString) { ConnectionString = connectionString ?? string.Empty; }

        public string DataSource
        {
            get => TryGetValue("Data Source", out var v) ? v as string : string.Empty;
            set => this["Data Source"] = value;
        }

        public string Provider
        {
            get => TryGetValue("Provider", out var v) ? v as string : string.Empty;
            set => this["Provider"] = value;
        }

        public string FileName
        {
            get => TryGetValue("File Name", out var v) ? v as string : string.Empty;
            set => this["File Name"] = value;
        }
    }
}
