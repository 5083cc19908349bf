/*
 * Setpoint type with no data fields; Clone makes a shallow MemberwiseClone copy.
 */
using System.Xml.Serialization;

namespace QUANOTO.UnitControls {
    public class ControlsSetpoint {
        public object Clone() {
            return MemberwiseClone();
        }
    }
}
