/*
 * WSHP SPA with a float Price beside the inherited decimal TotalPrice, its own configuration and
 * an ExcludedSpas string; WSHPSpas lists them.
 */
using QUANOTO.UnitControls.WSHPController.Configuration;
using System.Xml.Serialization;

namespace QUANOTO.UnitControls.WSHPController.Spa {
    [Serializable()]
    [XmlType("WSHPSpa")]
    public class WSHPSpa : ControlsSpa {
        public float Price;
        public WSHPConfiguration Configuration = new WSHPConfiguration();
        public string ExcludedSpas = string.Empty;
    }

    [Serializable()]
    public class WSHPSpas : List<WSHPSpa> { }
}
