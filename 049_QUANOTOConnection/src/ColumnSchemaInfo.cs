/*
 * Holds one column's schema as settable properties; the nullable size, scale and precision may
 * stay unset.
 */
namespace QUANOTO.Connection
{
    public class ColumnSchemaInfo
    {
        public string Name { get; set; }
        public string DataType { get; set; }
        public int? Size { get; set; }
        public int? Scale { get; set; }
        public int? Precision { get; set; }
        public bool IsKey { get; set; }
        public bool IsAutoIncrement { get; set; }
    }

}
