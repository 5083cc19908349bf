namespace Galmenix.Serialization.Ebml {
    /// <summary>
    /// Represents an EBML document header.
    /// </summary>
    internal sealed class EbmlHeader {

    }

}
