// Stand-in for System.Data.OleDb.OleDbParameter: a parameter whose OLE DB type is given or, as in
// OLE DB, inferred from its value.
using System.Data.Common;

namespace System.Data.OleDb
{
    public sealed class OleDbParameter : DbParameter, ICloneable
    {
        private OleDbType? _type;
        private string _name = string.Empty;
        private string _sourceColumn = string.Empty;

        public OleDbParameter() { }

        public OleDbParameter(string name, object value) { ParameterName = name; Value = value; }

        public OleDbParameter(string name, OleDbType dataType) { ParameterName = name; OleDbType = dataType; }

        public OleDbParameter(string name, OleDbType dataType, int size) : this(name, dataType) { Size = size; }

        public OleDbParameter(string name, OleDbType dataType, int size, string srcColumn) : this(name, dataType, size) { SourceColumn = srcColumn; }

        public OleDbType OleDbType
        {
            get => _type ?? AccessTypes.FromValue(Value);
            set => _type = value;
        }

        public override DbType DbType
        {
            get => AccessTypes.ToDbType(OleDbType);
            set => _type = AccessTypes.FromDbType(value);
        }

        public override void ResetDbType() => _type = null;

        public void ResetOleDbType() => _type = null;

        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get => _name; set => _name = value ?? string.Empty; }
        public override int Size { get; set; }
        public override string SourceColumn { get => _sourceColumn; set => _sourceColumn = value ?? string.Empty; }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        public override object Value { get; set; }

        public OleDbParameter Clone() => (OleDbParameter)((ICloneable)this).Clone();

        /// <summary>
        /// The copy leaves out SourceColumnNullMapping, which the real OleDbParameter's clone
        /// carries over.
        /// </summary>
        object ICloneable.Clone() => new OleDbParameter
        {
            _type = _type, ParameterName = ParameterName, Value = Value, Size = Size, Direction = Direction,
            IsNullable = IsNullable, SourceColumn = SourceColumn, SourceVersion = SourceVersion, Precision = Precision, Scale = Scale
        };

        public override string ToString() => ParameterName;
    }
}
