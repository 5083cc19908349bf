// Part of the stand-in for the System.Data.OleDb provider over Jet/Access: maps Access column
// types, OLE DB type codes and .NET types onto each other, and converts values between the forms
// SQLite stores and the types Jet hands back.
using System.Globalization;

namespace System.Data.OleDb
{
    internal static class AccessTypes
    {
        /// <summary>The .NET type Jet returns for a column declared with an Access type name.</summary>
        public static Type FromDeclared(string declared)
        {
            var t = (declared ?? string.Empty).Trim().ToUpperInvariant();
            var paren = t.IndexOf('(');
            if (paren >= 0) t = t.Substring(0, paren).Trim();
            switch (t)
            {
                case "": return null;
                case "COUNTER": case "AUTOINCREMENT": case "IDENTITY": case "INTEGER": case "INT": case "LONG": case "INTEGER4": case "INT4":
                    return typeof(int);
                case "SMALLINT": case "SHORT": case "INTEGER2": return typeof(short);
                case "BYTE": case "TINYINT": case "INTEGER1": return typeof(byte);
                case "BIGINT": return typeof(long);
                case "BIT": case "YESNO": case "LOGICAL": case "LOGICAL1": case "BOOLEAN": return typeof(bool);
                case "DATETIME": case "DATE": case "TIME": case "TIMESTAMP": return typeof(DateTime);
                case "CURRENCY": case "MONEY": case "DECIMAL": case "NUMERIC": case "DEC": return typeof(decimal);
                case "SINGLE": case "FLOAT4": case "IEEESINGLE": return typeof(float);
                case "DOUBLE": case "REAL": case "FLOAT": case "FLOAT8": case "NUMBER": case "IEEEDOUBLE": return typeof(double);
                case "GUID": case "UNIQUEIDENTIFIER": return typeof(Guid);
                case "BINARY": case "VARBINARY": case "LONGBINARY": case "OLEOBJECT": case "IMAGE": case "GENERAL": case "BLOB":
                    return typeof(byte[]);
                default: return typeof(string);
            }
        }

        /// <summary>Converts a value read from SQLite to the type the column has in Access.</summary>
        public static object ToClr(object value, Type type)
        {
            if (value == null || value is DBNull || type == null || type.IsInstanceOfType(value)) return value ?? DBNull.Value;
            var inv = CultureInfo.InvariantCulture;
            try
            {
                if (type == typeof(bool))
                    return value is string s ? (s.Equals("true", StringComparison.OrdinalIgnoreCase) || s == "1" || s == "-1") : Convert.ToDouble(value, inv) != 0;
                if (type == typeof(DateTime))
                    return value is string ds ? ParseDate(ds) : DateTime.FromOADate(Convert.ToDouble(value, inv));
                if (type == typeof(Guid))
                    return value is byte[] b ? new Guid(b) : Guid.Parse(value.ToString().Trim('{', '}'));
                if (type == typeof(string))
                    return value is byte[] bs ? Text.Encoding.UTF8.GetString(bs) : Convert.ToString(value, inv);
                if (type == typeof(byte[]))
                    return value is string str ? Text.Encoding.UTF8.GetBytes(str) : value;
                if (value is string num && num.Trim().Length == 0) return DBNull.Value;
                return Convert.ChangeType(value, type, inv);
            }
            catch (FormatException)
            {
                // Jet refuses a value it can't convert; SQLite kept it as it came.
                throw new OleDbException("Data type mismatch in criteria expression.");
            }
        }

        private static DateTime ParseDate(string s)
        {
            if (DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out var d)) return d;
            return DateTime.Parse(s, CultureInfo.CurrentCulture);
        }

        /// <summary>Converts a parameter value to the form this stand-in stores in SQLite.</summary>
        public static object ToStore(object value)
        {
            switch (value)
            {
                case null: return DBNull.Value;
                case DateTime d: return d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                case Guid g: return g.ToString("D");
                case bool b: return b ? 1 : 0;
                // Decimal values go to SQLite as double, so digits beyond double precision are
                // lost. Jet stores Currency as an exact fixed-point number scaled by 10,000.
                case decimal m: return (double)m;
                case Enum e: return Convert.ToInt64(e, CultureInfo.InvariantCulture);
                default: return value;
            }
        }

        public static OleDbType FromValue(object value)
        {
            switch (value)
            {
                case null: case DBNull _: return OleDbType.Empty;
                case string _: return OleDbType.VarWChar;
                case int _: return OleDbType.Integer;
                case short _: return OleDbType.SmallInt;
                case byte _: return OleDbType.UnsignedTinyInt;
                case sbyte _: return OleDbType.TinyInt;
                case long _: return OleDbType.BigInt;
                case bool _: return OleDbType.Boolean;
                // A DateTime value gives Date here. The real OleDbParameter infers DBTimeStamp
                // from a DateTime.
                case DateTime _: return OleDbType.Date;
                case decimal _: return OleDbType.Decimal;
                case double _: return OleDbType.Double;
                case float _: return OleDbType.Single;
                case Guid _: return OleDbType.Guid;
                case byte[] _: return OleDbType.VarBinary;
                case char[] _: case char _: return OleDbType.WChar;
                default: return OleDbType.Variant;
            }
        }

        public static DbType ToDbType(OleDbType t)
        {
            switch (t)
            {
                case OleDbType.SmallInt: return DbType.Int16;
                case OleDbType.Integer: return DbType.Int32;
                case OleDbType.BigInt: return DbType.Int64;
                case OleDbType.TinyInt: return DbType.SByte;
                case OleDbType.UnsignedTinyInt: return DbType.Byte;
                case OleDbType.UnsignedSmallInt: return DbType.UInt16;
                case OleDbType.UnsignedInt: return DbType.UInt32;
                case OleDbType.UnsignedBigInt: return DbType.UInt64;
                case OleDbType.Single: return DbType.Single;
                case OleDbType.Double: return DbType.Double;
                case OleDbType.Currency: return DbType.Currency;
                case OleDbType.Decimal: case OleDbType.Numeric: case OleDbType.VarNumeric: return DbType.Decimal;
                case OleDbType.Date: case OleDbType.DBTimeStamp: case OleDbType.Filetime: return DbType.DateTime;
                case OleDbType.DBDate: return DbType.Date;
                case OleDbType.DBTime: return DbType.Time;
                case OleDbType.Boolean: return DbType.Boolean;
                case OleDbType.Guid: return DbType.Guid;
                case OleDbType.Binary: case OleDbType.VarBinary: case OleDbType.LongVarBinary: return DbType.Binary;
                case OleDbType.Char: case OleDbType.VarChar: case OleDbType.LongVarChar: return DbType.AnsiString;
                case OleDbType.WChar: case OleDbType.VarWChar: case OleDbType.LongVarWChar: case OleDbType.BSTR: return DbType.String;
                default: return DbType.Object;
            }
        }

        public static OleDbType FromDbType(DbType t)
        {
            switch (t)
            {
                case DbType.Int16: return OleDbType.SmallInt;
                case DbType.Int32: return OleDbType.Integer;
                case DbType.Int64: return OleDbType.BigInt;
                case DbType.SByte: return OleDbType.TinyInt;
                case DbType.Byte: return OleDbType.UnsignedTinyInt;
                case DbType.UInt16: return OleDbType.UnsignedSmallInt;
                case DbType.UInt32: return OleDbType.UnsignedInt;
                case DbType.UInt64: return OleDbType.UnsignedBigInt;
                case DbType.Single: return OleDbType.Single;
                case DbType.Double: return OleDbType.Double;
                case DbType.Currency: return OleDbType.Currency;
                case DbType.Decimal: case DbType.VarNumeric: return OleDbType.Decimal;
                case DbType.DateTime: case DbType.DateTime2: case DbType.DateTimeOffset: return OleDbType.DBTimeStamp;
                case DbType.Date: return OleDbType.DBDate;
                case DbType.Time: return OleDbType.DBTime;
                case DbType.Boolean: return OleDbType.Boolean;
                case DbType.Guid: return OleDbType.Guid;
                case DbType.Binary: return OleDbType.VarBinary;
                case DbType.AnsiString: return OleDbType.VarChar;
                case DbType.AnsiStringFixedLength: return OleDbType.Char;
                case DbType.StringFixedLength: return OleDbType.WChar;
                case DbType.String: case DbType.Xml: return OleDbType.VarWChar;
                default: return OleDbType.Variant;
            }
        }

        /// <summary>The OLE DB type code Access reports for a declared column type.</summary>
        public static OleDbType OleDbFromDeclared(string declared)
        {
            var t = FromDeclared(declared) ?? typeof(string);
            if (t == typeof(int)) return OleDbType.Integer;
            if (t == typeof(short)) return OleDbType.SmallInt;
            if (t == typeof(byte)) return OleDbType.UnsignedTinyInt;
            if (t == typeof(long)) return OleDbType.BigInt;
            if (t == typeof(bool)) return OleDbType.Boolean;
            if (t == typeof(DateTime)) return OleDbType.Date;
            if (t == typeof(decimal)) return (declared ?? "").ToUpperInvariant().StartsWith("CURRENCY") || (declared ?? "").ToUpperInvariant().StartsWith("MONEY") ? OleDbType.Currency : OleDbType.Numeric;
            if (t == typeof(float)) return OleDbType.Single;
            if (t == typeof(double)) return OleDbType.Double;
            if (t == typeof(Guid)) return OleDbType.Guid;
            if (t == typeof(byte[])) return OleDbType.LongVarBinary;
            return (declared ?? "").ToUpperInvariant().Contains("MEMO") || (declared ?? "").ToUpperInvariant().StartsWith("LONGTEXT") ? OleDbType.LongVarWChar : OleDbType.VarWChar;
        }
    }
}
