// Stand-in for System.Data.OleDb.OleDbParameterCollection: the parameters of an OleDbCommand, in
// the order OLE DB binds them.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;

namespace System.Data.OleDb
{
    public sealed class OleDbParameterCollection : DbParameterCollection
    {
        private readonly List<OleDbParameter> _items = new List<OleDbParameter>();

        internal OleDbParameterCollection() { }

        public override int Count => _items.Count;
        public override object SyncRoot => ((ICollection)_items).SyncRoot;

        public new OleDbParameter this[int index] { get => _items[index]; set => _items[index] = value; }
        public new OleDbParameter this[string name] { get => _items[IndexOfChecked(name)]; set => _items[IndexOfChecked(name)] = value; }

        /// <summary>
        /// There is no check that the parameter already belongs to another collection; the real
        /// collection throws ArgumentException in that case.
        /// </summary>
        public OleDbParameter Add(OleDbParameter value) { _items.Add(value ?? throw new ArgumentNullException(nameof(value))); return value; }
        public override int Add(object value) { Add((OleDbParameter)value); return _items.Count - 1; }
        public OleDbParameter Add(string name, OleDbType type) => Add(new OleDbParameter(name, type));
        public OleDbParameter Add(string name, OleDbType type, int size) => Add(new OleDbParameter(name, type, size));
        public OleDbParameter AddWithValue(string name, object value) => Add(new OleDbParameter(name, value));
        public override void AddRange(Array values) { foreach (var v in values) Add(v); }
        public void AddRange(OleDbParameter[] values) { foreach (var v in values) Add(v); }

        public override void Clear() => _items.Clear();
        public override bool Contains(object value) => value is OleDbParameter p && _items.Contains(p);
        public override bool Contains(string value) => IndexOf(value) >= 0;
        public override void CopyTo(Array array, int index) => ((ICollection)_items).CopyTo(array, index);
        public override IEnumerator GetEnumerator() => _items.GetEnumerator();
        public override int IndexOf(object value) => value is OleDbParameter p ? _items.IndexOf(p) : -1;
        public override int IndexOf(string parameterName) => _items.FindIndex(p => string.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase));
        /// <summary>
        /// A null value is inserted as is here; the real collection throws ArgumentNullException.
        /// </summary>
        public override void Insert(int index, object value) => _items.Insert(index, (OleDbParameter)value);
        /// <summary>
        /// Removing a parameter that is not in the list is silently ignored here, while the real
        /// collection throws ArgumentException.
        /// </summary>
        public override void Remove(object value) => _items.Remove((OleDbParameter)value);
        public override void RemoveAt(int index) => _items.RemoveAt(index);
        public override void RemoveAt(string parameterName) => _items.RemoveAt(IndexOfChecked(parameterName));

        protected override DbParameter GetParameter(int index) => _items[index];
        protected override DbParameter GetParameter(string parameterName) => _items[IndexOfChecked(parameterName)];
        protected override void SetParameter(int index, DbParameter value) => _items[index] = (OleDbParameter)value;
        protected override void SetParameter(string parameterName, DbParameter value) => _items[IndexOfChecked(parameterName)] = (OleDbParameter)value;

        private int IndexOfChecked(string name)
        {
            var i = IndexOf(name);
            if (i < 0) throw new IndexOutOfRangeException($"An OleDbParameter with ParameterName '{name}' is not contained by this OleDbParameterCollection.");
            return i;
        }
    }
}
