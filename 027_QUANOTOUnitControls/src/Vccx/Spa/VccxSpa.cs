/*
 * Holds one VCCX SPA option: its semicolon-separated part numbers, excluded SPA list and list
 * price, plus a configuration whose conditions decide whether the SPA is kept for the current
 * feature string.
 */
using System.Xml.Serialization;

using QUANOTO.UnitControls.Vccx.Configuration;

namespace QUANOTO.UnitControls.Vccx.Spa {
    /// <summary>
    /// Class for a single Vccx Spa
    /// </summary>
    [Serializable]
    [XmlType("VccxSpa")]
    public class VccxSpa : ControlsSpa {
        public string Parts { get; set; } = string.Empty;

        public VccxConfiguration Configuration { get; set; } = new VccxConfiguration();
        public string ExcludedSpas { get; set; } = string.Empty;
        public decimal Price = 0;
    }

    [Serializable]
    class VccxSpas : List<VccxSpa> { }
}
