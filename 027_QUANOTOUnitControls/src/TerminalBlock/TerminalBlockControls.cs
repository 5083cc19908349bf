using System.Xml.Serialization;

namespace QUANOTO.UnitControls.TerminalBlock {
    /// <summary>
    /// Has no members of its own and only returns the base Controls shape.
    /// </summary>
    [Serializable]
    [XmlType("TerminalBlockControls")]
    /// <summary>
    /// An empty return for any terminal block system we decide to implement. 
    /// </summary>
    public class TerminalBlockControls : Controls {
    }
}
