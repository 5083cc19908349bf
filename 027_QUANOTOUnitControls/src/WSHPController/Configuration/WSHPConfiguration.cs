/*
 * WSHP configuration adding config byte, parts and points text and an index to the inherited
 * conditions; WSHPConfigurations lists them.
 */
namespace QUANOTO.UnitControls.WSHPController.Configuration {
    public class WSHPConfiguration : ControlsConditions {
        public string ConfigByte = string.Empty;
        public string Parts = string.Empty;
        public string Points = string.Empty;
        public int Index { get; set; }
    }

    public class WSHPConfigurations : List<WSHPConfiguration> { }
}
