/*
 * Controls subclass whose constructor sets ControlsType to "VCCX".
 */
using System.Xml.Serialization;

namespace QUANOTO.UnitControls.Vccx {
    [Serializable()]
    [XmlType("VccxControls")]
    public class VccxControls : Controls {
        public VccxControls() {
            ControlsType = "VCCX";
        }
    }
}
