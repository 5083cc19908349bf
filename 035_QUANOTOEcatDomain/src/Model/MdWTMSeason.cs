/*
 * Pairs a cooling and a heating water temperature setting as one unit condition. Its constructor
 * is protected, so outside subclasses an instance is built through Create.
 */
using QUANOTO.Ecat.Domain.Objects;

namespace QUANOTO.Ecat.Domain.Model;

public class MdWTMSeason : UnitCondition
{
    public WaterTemperatureManagement Cooling { get; set; }
    public WaterTemperatureManagement Heating { get; set; }

    protected MdWTMSeason() { }

    public static MdWTMSeason Create(WaterTemperatureManagement coolingCondenser,
                                     WaterTemperatureManagement heatingCondenser,
                                     Conditions conditions = null)
    {
        // A null or omitted conditions argument becomes a new Conditions, so Create never leaves
        // it null; Cooling and Heating are stored as passed, null included.
        var result = new MdWTMSeason()
        {
            Cooling = coolingCondenser,
            Heating = heatingCondenser,
            conditions = conditions ?? new()
        };
        return result;
    }
}
