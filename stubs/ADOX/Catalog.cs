// Stand-in for ADOX.Catalog, Table, Column, their collections and enums (Microsoft ADO Ext. for
// DDL and Security): Create makes a new, empty Access database, here a SQLite file; appending a
// table creates it there through the System.Data.OleDb stand-in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace ADOX
{
    public enum DataTypeEnum
    {
        adEmpty = 0, adSmallInt = 2, adInteger = 3, adSingle = 4, adDouble = 5, adCurrency = 6, adDate = 7,
        adBSTR = 8, adBoolean = 11, adDecimal = 14, adTinyInt = 16, adUnsignedTinyInt = 17, adBigInt = 20,
        adGUID = 72, adBinary = 128, adChar = 129, adWChar = 130, adNumeric = 131, adDBTimeStamp = 135,
        adVarChar = 200, adLongVarChar = 201, adVarWChar = 202, adLongVarWChar = 203, adVarBinary = 204, adLongVarBinary = 205
    }

    [Flags]
    public enum ColumnAttributesEnum { adColFixed = 1, adColNullable = 2 }

    public class Catalog
    {
        private object _activeConnection;

        public Catalog() { Tables = new Tables(this); }

        public Tables Tables { get; }

        /// <summary>An ADODB.Connection, or a connection string that opens one.</summary>
        public object ActiveConnection
        {
            get => _activeConnection;
            set
            {
                if (value is string cs)
                {
                    var cn = new ADODB.Connection();
                    cn.Open(cs);
                    _activeConnection = cn;
                }
                else
                    _activeConnection = value;
            }
        }

        /// <summary>Creates the database the connection string names and connects to it.</summary>
        public object Create(string connectString)
        {
            var path = new OleDbConnection(connectString).DataSource;
            if (File.Exists(path))
                throw new COMException("Database already exists.", unchecked((int)0x80040E14));
            // An empty file is an empty SQLite database.
            File.WriteAllBytes(path, new byte[0]);
            ActiveConnection = connectString;
            return _activeConnection;
        }

        internal OleDbConnection OleDb =>
            (_activeConnection as ADODB.Connection)?.Inner ?? throw new COMException("Operation is not allowed when the object is closed.", unchecked((int)0x800A0E78));
    }

    /// <summary>
    /// Holds only the tables appended through this catalog, so Count and the enumerator leave out
    /// any table the database already had, unlike ADOX, whose Tables lists every table of the
    /// connected database, system tables included.
    /// </summary>
    public class Tables : IEnumerable
    {
        private readonly Catalog _catalog;
        private readonly List<Table> _appended = new List<Table>();

        internal Tables(Catalog catalog) { _catalog = catalog; }

        public int Count => _appended.Count;

        /// <summary>
        /// A name that is not in the list makes First throw InvalidOperationException here, unlike
        /// ADOX, which raises a COM error for an item it cannot find.
        /// </summary>
        public Table this[object index] => index is string s ? _appended.First(t => t.Name == s) : _appended[Convert.ToInt32(index)];

        /// <summary>Creates the table, with its columns as they stand now.</summary>
        public void Append(object item)
        {
            var table = item as Table ?? new Table { Name = item.ToString() };
            if (table.Columns.Count == 0)
                throw new COMException("Table must have at least one column.", unchecked((int)0x80040E14));
            var columns = string.Join(", ", table.Columns.Cast<Column>().Select(c => "[" + c.Name + "] " + c.Declaration()));
            using (var cmd = _catalog.OleDb.CreateCommand())
            {
                cmd.CommandText = "CREATE TABLE [" + table.Name + "] (" + columns + ")";
                cmd.ExecuteNonQuery();
            }
            _appended.Add(table);
        }

        public IEnumerator GetEnumerator() => _appended.GetEnumerator();
    }

    public class Table
    {
        public Table() { Columns = new Columns(); }
        public string Name { get; set; }
        public Columns Columns { get; }
    }

    public class Columns : IEnumerable
    {
        private readonly List<Column> _items = new List<Column>();

        public int Count => _items.Count;

        /// <summary>
        /// As with Tables, an unknown name throws InvalidOperationException here rather than the
        /// COM error ADOX gives.
        /// </summary>
        public Column this[object index] => index is string s ? _items.First(c => c.Name == s) : _items[Convert.ToInt32(index)];

        /// <summary>
        /// Item is a Column or a column name; Type and DefinedSize apply only to a name, a Column keeps
        /// its own.
        /// </summary>
        public void Append(object item, DataTypeEnum Type = DataTypeEnum.adVarWChar, int DefinedSize = 0)
        {
            var column = item as Column ?? new Column { Name = item.ToString(), Type = Type, DefinedSize = DefinedSize };
            if (_items.Any(c => string.Equals(c.Name, column.Name, StringComparison.OrdinalIgnoreCase)))
                throw new COMException("Object is already in collection. Append cannot complete.", unchecked((int)0x800A0C93));
            _items.Add(column);
        }

        public IEnumerator GetEnumerator() => _items.GetEnumerator();
    }

    public class Column
    {
        public string Name { get; set; }
        public DataTypeEnum Type { get; set; } = DataTypeEnum.adVarWChar;
        public ColumnAttributesEnum Attributes { get; set; }
        public int DefinedSize { get; set; }
        public int Precision { get; set; }
        public byte NumericScale { get; set; }
        public Catalog ParentCatalog { get; set; }

        /// <summary>The Access type and nullability of the column; without adColNullable it is required.</summary>
        internal string Declaration()
        {
            string type;
            switch (Type)
            {
                case DataTypeEnum.adSmallInt: type = "SMALLINT"; break;
                case DataTypeEnum.adInteger: type = "INTEGER"; break;
                case DataTypeEnum.adBigInt: type = "BIGINT"; break;
                case DataTypeEnum.adTinyInt: case DataTypeEnum.adUnsignedTinyInt: type = "BYTE"; break;
                case DataTypeEnum.adSingle: type = "SINGLE"; break;
                case DataTypeEnum.adDouble: type = "DOUBLE"; break;
                case DataTypeEnum.adCurrency: type = "CURRENCY"; break;
                case DataTypeEnum.adDate: case DataTypeEnum.adDBTimeStamp: type = "DATETIME"; break;
                case DataTypeEnum.adBoolean: type = "BIT"; break;
                case DataTypeEnum.adDecimal: case DataTypeEnum.adNumeric:
                    type = string.Format(CultureInfo.InvariantCulture, "DECIMAL({0},{1})", Precision == 0 ? 18 : Precision, NumericScale); break;
                case DataTypeEnum.adGUID: type = "GUID"; break;
                case DataTypeEnum.adBinary: case DataTypeEnum.adVarBinary: type = "BINARY"; break;
                case DataTypeEnum.adLongVarBinary: type = "LONGBINARY"; break;
                case DataTypeEnum.adLongVarChar: case DataTypeEnum.adLongVarWChar: type = "MEMO"; break;
                case DataTypeEnum.adChar: case DataTypeEnum.adWChar: case DataTypeEnum.adVarChar: case DataTypeEnum.adVarWChar: case DataTypeEnum.adBSTR:
                    type = "TEXT(" + (DefinedSize > 0 ? DefinedSize : 255).ToString(CultureInfo.InvariantCulture) + ")"; break;
                default:
                    throw new COMException("Type is invalid.", unchecked((int)0x80040E14));
            }
            return (Attributes & ColumnAttributesEnum.adColNullable) != 0 ? type : type + " NOT NULL";
        }
    }
}
