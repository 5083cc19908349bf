using System.Xml.Serialization;

namespace QUANOTO.UnitControls.Vccx.Part {
    /// <summary>
    /// Class for Vccx Part
    /// </summary>
    [Serializable]
    [XmlType("VccxPart")]
    public class VccxPart : ControlsPart {
    }

    /// <summary>
    /// List of Vccx Parts
    /// </summary>
    [Serializable]
    [XmlType("VccxParts")]
    public class VccxParts : List<VccxPart>, ICloneable {
        /// <summary>
        /// Clone copies the list into a new list and shares the items.
        /// </summary>
        public int TotalNumberofRelays = 0;
        public object Clone() {
            var copy = new VccxParts { TotalNumberofRelays = TotalNumberofRelays };
            copy.AddRange(this);
            return copy;
        }
    }
}
