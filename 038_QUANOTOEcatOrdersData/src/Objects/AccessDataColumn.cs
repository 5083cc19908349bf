/*
 * Holds one column's schema details, where Size, Scale and Precision stay null when no value is
 * given. The Obsolete attribute makes every use raise a compiler warning.
 */
namespace QUANOTO.Ecat.Orders.Data.Objects
{
    using System;

    [Obsolete("Jqm, 04/25/2019: use ColumnSchemaInfo in DataService instead")]
    public class AccessDataColumn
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
