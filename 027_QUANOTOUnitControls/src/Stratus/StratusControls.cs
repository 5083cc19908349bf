#nullable disable

using System;
using System.Xml.Serialization;

namespace QUANOTO.UnitControls.Stratus;

/// <summary>
///     Class used to hold Stratus configuration build.
/// </summary>
[Serializable]
[XmlType("StratusControls")]
public class StratusControls : Controls
{
    /// <summary>
    /// Sets the type label at construction so every Stratus package is tagged the same way.
    /// </summary>
    public StratusControls()
    {
        ControlsType = "Stratus";
    }
}
