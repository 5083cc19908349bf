// Stand-in for System.Data.OleDb.OleDbSchemaGuid: names the schema rowsets that
// OleDbConnection.GetOleDbSchemaTable returns in this stand-in.
namespace System.Data.OleDb
{
    public sealed class OleDbSchemaGuid
    {
        public static readonly Guid Tables = new Guid("b2a2c9f0-0001-4f6e-9a51-6e6a0d1b0001");
        public static readonly Guid Columns = new Guid("b2a2c9f0-0002-4f6e-9a51-6e6a0d1b0001");
        public static readonly Guid Indexes = new Guid("b2a2c9f0-0003-4f6e-9a51-6e6a0d1b0001");
        public static readonly Guid Primary_Keys = new Guid("b2a2c9f0-0004-4f6e-9a51-6e6a0d1b0001");
    }
}
