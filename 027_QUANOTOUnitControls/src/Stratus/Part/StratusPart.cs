/*
 * Stratus-specific part type serialized under the XML name StratusPart, adding no members.
 */
#nullable disable

using System;
using System.Xml.Serialization;

namespace QUANOTO.UnitControls.Stratus.Part;

[Serializable]
[XmlType("StratusPart")]
public class StratusPart : ControlsPart
{
}
