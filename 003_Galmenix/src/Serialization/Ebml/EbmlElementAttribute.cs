namespace Galmenix.Serialization.Ebml {

    using System;

    /// <summary>
    /// Marks a member as an EBML element.
    /// </summary>
    internal sealed class EbmlElementAttribute : Attribute {

    }

}
