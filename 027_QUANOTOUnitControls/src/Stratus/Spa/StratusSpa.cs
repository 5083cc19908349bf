/*
 * Serializable Stratus spa record that adds a part-number list string, a configuration of
 * conditions and channels, excluded spas and a list price.
 */
#nullable disable

using QUANOTO.UnitControls.Stratus.Configuration;
using System;
using System.Xml.Serialization;

namespace QUANOTO.UnitControls.Stratus.Spa;

[Serializable]
[XmlType("StratusSpa")]
public class StratusSpa : ControlsSpa
{
    public string Parts { get; set; } = string.Empty;
    public StratusConfiguration Configuration { get; set; } = new StratusConfiguration();
    public string ExcludedSpas { get; set; } = string.Empty;
    public decimal Price;
}
