/*
 * Holds heater results, with input, output and operating capacity all stored in one unit,
 * CapacityUnits, and converted on request by the three getters. It also keeps the air-side data,
 * temperature limits and turndown.
 */
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Domain;

internal class HeaterOutput
{
    internal string Model;
    internal double CapacityInput;
    internal double CapacityOutput;
    internal double CapacityOperating;
    internal Units CapacityUnits;
    internal double PressureDropAirSide;
    internal AirStreamOutput AirEntering;
    internal AirStreamOutput AirLeaving;
    internal double TemperatureRise_dF;
    internal string MaxTurndown;
    internal double? TemperatureEnteringMaximum_F;
    internal double? TemperatureLeavingMaximum_F;
    /// <summary>
    /// These two start at -1 instead of 0 when they are never assigned.
    /// </summary>
    internal double OpeningArea_ft2 = -1;
    internal double MinimumAirflow_cfm = -1;

    /// <summary>
    /// Converts from CapacityUnits to the requested unit as a power quantity. If CapacityUnits was
    /// never set, its enum default is taken as the source unit.
    /// </summary>
    internal double GetInputCapacity(Units units)
    {
        return UnitConversions.ConvertUnits(CapacityInput, CapacityUnits, units, UnitType.Power);
    }

    internal double GetOutputCapacity(Units units)
    {
        return UnitConversions.ConvertUnits(CapacityOutput, CapacityUnits, units, UnitType.Power);
    }

    internal double GetOperatingCapacity(Units units)
    {
        return UnitConversions.ConvertUnits(CapacityOperating, CapacityUnits, units, UnitType.Power);
    }
}
