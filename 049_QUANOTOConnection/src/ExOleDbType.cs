using System;
using System.Data.OleDb;

namespace QUANOTO.Connection
{
    /// <summary>
    /// The OLE DB parameter type for a .NET type or for the runtime type of a value.
    /// </summary>
    public static class ExOleDbType
    {
        public static OleDbType ToOleDbType(this Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;

            if (type.IsEnum)
                return OleDbType.Integer;
            if (type == typeof(string) || type == typeof(char))
                return OleDbType.VarWChar;
            if (type == typeof(int))
                return OleDbType.Integer;
            if (type == typeof(short))
                return OleDbType.SmallInt;
            if (type == typeof(byte))
                return OleDbType.UnsignedTinyInt;
            if (type == typeof(long))
                return OleDbType.BigInt;
            if (type == typeof(bool))
                return OleDbType.Boolean;
            if (type == typeof(DateTime))
                return OleDbType.Date;
            if (type == typeof(decimal))
                return OleDbType.Numeric;
            if (type == typeof(double))
                return OleDbType.Double;
            if (type == typeof(float))
                return OleDbType.Single;
            if (type == typeof(Guid))
                return OleDbType.Guid;
            if (type == typeof(byte[]))
                return OleDbType.LongVarBinary;

            return OleDbType.Variant;
        }

        /// <summary>
        /// A null or DBNull value is typed as text, so it is sent as a text NULL.
        /// </summary>
        public static OleDbType ToOleDbType(this object value)
        {
            return value == null || value is DBNull ? OleDbType.VarWChar : value.GetType().ToOleDbType();
        }
    }
}
