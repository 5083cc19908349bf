/*
 * Named, serializable list of ControlsPart.
 */
namespace QUANOTO.UnitControls {
    [Serializable()]
    public class ControlsParts : List<ControlsPart> {
        public ControlsParts() { }
    }
}
