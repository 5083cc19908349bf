// Plain stand-in for Microsoft Access's Application object: CompactRepair writes the destination
// file as a copy of the source database (the Access databases here are SQLite files, see
// stubs/System.Data.OleDb), so the caller's copy-back-and-delete sequence runs as written.
using System.IO;

namespace Microsoft.Office.Interop.Access
{
    public class Application
    {
        public bool Visible { get; set; }

        public bool CompactRepair(string SourceFile, string DestinationFile, bool LogFile = false)
        {
            if (!File.Exists(SourceFile) || File.Exists(DestinationFile))
                return false;
            File.Copy(SourceFile, DestinationFile);
            return true;
        }
    }
}
