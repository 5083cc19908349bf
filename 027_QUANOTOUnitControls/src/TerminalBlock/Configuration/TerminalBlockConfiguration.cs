#nullable disable

namespace QUANOTO.UnitControls.TerminalBlock.Configuration;

/// <summary>
/// Class to hold shared data for Terminal Block configuration.
/// </summary>
/// <remarks>
/// Notes This class can hold temp strings for display if needed
/// </remarks>
public class TerminalBlockConfiguration
{
    /// <summary>
    /// int.MinValue marks a configuration that was not loaded from a row.
    /// </summary>
    public int Index = int.MinValue;
    public string Heading = string.Empty;
    public string Terminal = string.Empty;
    public string Description = string.Empty;
    public string DebugInfo = string.Empty;
    /// <summary>
    /// Summed directly into the terminal block base package price.
    /// </summary>
    public decimal Price = 0.00m;
    public string Notes = string.Empty;
    public string ConditionString = string.Empty;
}
