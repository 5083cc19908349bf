/*
 * Data for one SPA: its price, its descriptions, and the Number, Title and Channels shown in the
 * report. The report prints Number, Title, Channels, BriefDescription and TotalPrice for each SPA.
 * Its strings start empty, not null. ControlsSpas is the list type that Controls.Spas holds.
 */
using QUANOTO.UnitControls.Stratus.Spa;
using QUANOTO.UnitControls.Vccx.Spa;
using System.Xml.Serialization;

namespace QUANOTO.UnitControls {
    /// <summary>
    /// Base special-pricing adjustment; VccxSpa and StratusSpa must be listed to serialize through this type.
    /// </summary>
    [Serializable()]
    [XmlType("ControlsSpa")]
    [XmlInclude(typeof(VccxSpa))]
    [XmlInclude(typeof(StratusSpa))]
    public class ControlsSpa {
        public decimal TotalPrice { get; set; }
        public string BriefDescription { get; set; } = string.Empty;
        public string DetailedDescription { get; set; } = string.Empty;
        public string FeatureDescription { get; set; } = string.Empty;
        public string PartDescription { get; set; } = string.Empty;
        public string Number { get; set; } = string.Empty;
        public string Title { get; set; } = string.Empty;
        public string Channels { get; set; } = string.Empty;
    }

    public class ControlsSpas : List<ControlsSpa> { }
}
