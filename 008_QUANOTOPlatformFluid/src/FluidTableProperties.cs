using Newtonsoft.Json;

namespace QUANOTO.Platform.Fluid;

/// <summary>
/// Header for one block of table values; it is read from JSON by field, since each field is marked
/// with JsonProperty.
/// </summary>
struct FluidTableProperties
{
    /// <summary>
    /// The type of fluid table data.
    /// </summary>
    [JsonProperty]
    internal FluidTablePropertiesType Type;
    /// <summary>
    /// The number of table rows to receive.
    /// </summary>
    [JsonProperty]
    internal int Rows;
    /// <summary>
    /// The number of table columns to receive.
    /// </summary>
    [JsonProperty]
    internal int Columns;
    /// <summary>
    /// The number of stacked table sections to receive.
    /// </summary>
    [JsonProperty]
    internal int StackedWidth;
    /// <summary>
    /// The minimum valid Temperature value that this instance will accept.
    /// </summary>
    [JsonProperty]
    internal double MinimumValue;
    /// <summary>
    /// The maximum valid Temperature value that this instance will accept.
    /// </summary>
    [JsonProperty]
    internal double MaximumValue;
    /// <summary>
    /// The worksheet increment between Temperature rows in this instance.
    /// </summary>
    [JsonProperty]
    internal double Increment;
}
