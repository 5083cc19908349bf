/*
 * Wraps one WaterTemperatureManagement in a unit condition. The parameterless constructor supplies
 * an empty one, which the two-argument Create then replaces with its argument.
 */
namespace QUANOTO.Ecat.Domain.Objects;
public class WaterCooledCondenser : UnitCondition
{
    public WaterTemperatureManagement WaterTemperatureManagement { get; set; }
    public WaterCooledCondenser() : base() => WaterTemperatureManagement = new WaterTemperatureManagement();

    /// <summary>
    /// Passes both arguments through unchanged, so null inputs stay null on the result.
    /// </summary>
    public static WaterCooledCondenser Create(WaterTemperatureManagement waterTemperatureManagement, Conditions conditions)
    {
        var result = new WaterCooledCondenser()
        {
            WaterTemperatureManagement = waterTemperatureManagement,
            conditions = conditions,
        };
        return result;
    }
    /// <summary>
    /// Returns an instance holding an empty WaterTemperatureManagement.
    /// </summary>
    internal static WaterCooledCondenser Create() => new();
}
