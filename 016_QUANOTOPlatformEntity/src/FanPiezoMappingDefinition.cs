namespace QUANOTO.Platform.Entity;

#region TEXT
/// <summary>
/// In-memory mapping from a generation and feature code/value to a piezo value. It has no table.
/// </summary>
internal class FanPiezoMappingDefinition
{
    internal string Gen { get; set; }
    /// <summary>
    /// FeatureString 3 character code (AF, FR)
    /// </summary>
    internal string FeatureCode { get; set; }
    /// <summary>
    /// One character experssing slot option for FeatureCode (might be numerica or alphabetical)
    /// </summary>
    internal string FeatureValue { get; set; }
    /// <summary>
    /// piezo value (2DI, 3DOD, P)
    /// </summary>
    internal string PiezoValue { get; set; }
}
#endregion
