/*
 * Name and value of a changed view-model property; the parameterless constructor leaves both null
 * despite their non-nullable types.
 */
namespace QUANOTO.Ecat.CoreLib.Messages.Types {
    public class ViewModelPropertyInfoBase {
        public ViewModelPropertyInfoBase() { }

        public ViewModelPropertyInfoBase(string name, object value) {
            Name = name;
            Value = value;
        }

        public string Name { get; set; } = null!;
        public object Value { get; set; } = null!;
    }
}
