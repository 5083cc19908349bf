/*
 * Extends a unit condition with a water temperature setting plus separate heating airflow, fluid
 * temperature and flow values. The constructor fills WaterTemperatureManagement with an empty
 * instance. Each Create overload then overwrites the listed fields with its arguments, passing
 * nulls through unchanged. fluidTemp and gpm land in HeatFluidTemp and HeatGpm, not inside
 * WaterTemperatureManagement.
 */
namespace QUANOTO.Ecat.Domain.Objects;

public class WaterSourceHeatPump : UnitCondition
{
    public WaterTemperatureManagement WaterTemperatureManagement { get; set; }
    public double HeatCfm { get; set; }
    public double HeatFluidTemp { get; set; }
    public double HeatGpm { get; set; }
    public bool Isheat { get; set; }
    public WaterSourceHeatPump() : base() => WaterTemperatureManagement = new WaterTemperatureManagement();

    /// <summary>
    /// Leaves Isheat at false; the other overload sets it.
    /// </summary>
    public static WaterSourceHeatPump Create(WaterTemperatureManagement waterTemperatureManagement,double heatCfm, double fluidTemp, double gpm, Conditions conditions)
    {
        var result = new WaterSourceHeatPump()
        {
            WaterTemperatureManagement = waterTemperatureManagement,
            HeatCfm = heatCfm,
            HeatFluidTemp = fluidTemp,
            HeatGpm = gpm,
            conditions = conditions,
        };
        return result;
    }
        
    public static WaterSourceHeatPump Create(WaterTemperatureManagement waterTemperatureManagement, double heatCfm, double fluidTemp, double gpm, bool isheat, Conditions conditions)
    {
        var result = new WaterSourceHeatPump()
        {
            WaterTemperatureManagement = waterTemperatureManagement,
            HeatCfm = heatCfm,
            HeatFluidTemp = fluidTemp,
            HeatGpm = gpm,
            Isheat = isheat,
            conditions = conditions,
        };
        return result;
    }
    /// <summary>
    /// Returns an instance with an empty WaterTemperatureManagement and all other values at their
    /// defaults.
    /// </summary>
    internal static WaterSourceHeatPump Create() => new();
}
