#nullable disable

using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace QUANOTO.UnitControls.TerminalBlock.Configuration;

/// <summary>
///     Class used to store all TerminalBlockConfigurations
/// </summary>
[Serializable]
[XmlInclude(typeof(TerminalBlockConfiguration))]
public class TerminalBlockConfigurations : List<TerminalBlockConfiguration>, ICloneable
{
    /// <summary>
    /// Creates a new list holding the same items, so the clone has its own storage separate
    /// from the source.
    /// </summary>
    public object Clone()
    {
        var clone = new TerminalBlockConfigurations();
        clone.AddRange(this);
        return clone;
    }
    internal string ToXMLString
    {
        get
        {
            var builder = new StringWriter();

            var serializer = new XmlSerializer(GetType());
            // Serializes a shallow copy using the runtime type, so XmlInclude is needed for the
            // element type to be recognised.
            serializer.Serialize(builder, MemberwiseClone()); //note MemberwiseClone

            var xmlOut = builder.ToString();

            return xmlOut;
        }
    }
}
