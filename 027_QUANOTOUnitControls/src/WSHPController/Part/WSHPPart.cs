/*
 * WSHP part and part-list types. The list has its own TotalNumberofRelays, separate from the one
 * each part inherits, and XmlSerializer writes only a List subclass's items.
 */
using QUANOTO.UnitControls.Vccx.Part;
using QUANOTO.UnitControls.WSHPController.Board;
using QUANOTO.UnitControls.WSHPController.Configuration;
using System.Xml.Serialization;

namespace QUANOTO.UnitControls.WSHPController.Part {
    [Serializable()]
    [XmlType("WSHPPart")]
    public class WSHPPart : ControlsPart {
    }

    [Serializable()]
    [XmlType("WSHPParts")]
    public class WSHPParts : List<WSHPPart> {
        public int TotalNumberofRelays = 0;
    }
}
