/*
 * Named list of ControlsSetpoint, the type Controls.SetpointList uses.
 */
using System.Xml.Serialization;

namespace QUANOTO.UnitControls {
    public class ControlsSetpoints : List<ControlsSetpoint> { }
}
