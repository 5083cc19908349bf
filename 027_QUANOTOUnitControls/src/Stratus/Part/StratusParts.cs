#nullable disable

using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace QUANOTO.UnitControls.Stratus.Part;

[Serializable]
[XmlType("StratusParts")]
public class StratusParts : List<StratusPart>, ICloneable
{
    /// <summary>
    /// Public field, so it is included in XML serialization alongside the list items.
    /// </summary>
    public int TotalNumberofRelays;
    /// <summary>
    /// Shallow copy: the clone is a new list that shares the same part instances.
    /// </summary>
    public object Clone()
    {
        var copy = new StratusParts { TotalNumberofRelays = TotalNumberofRelays };
        copy.AddRange(this);
        return copy;
    }
}
