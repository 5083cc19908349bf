/*
 * Describes a water loop's glycol share, fluid temperature, flow rate and fluid type, with the
 * glycol share range-checked on every set.
 */
using System;
using QUANOTO.Ecat.Domain.Enums;

namespace QUANOTO.Ecat.Domain.Objects;

public class WaterTemperatureManagement
{
    private double glycolPercent = 0.0;

    /// <summary>
    /// Has no storage of its own: it is true exactly when the glycol share is above zero, so 0
    /// gives false and 0.5 gives true.
    /// </summary>
    public bool IsGlycol => glycolPercent > 0; 

    public double GlycolPercent { get {  return glycolPercent; }
        // Accepts 0 to 100 inclusive; -1 or 100.5 throws before the field changes, and Create
        // raises the same exception because it sets GlycolPercent through this setter.
        set { if (value < 0 || value > 100)
                throw new ArgumentOutOfRangeException(nameof(GlycolPercent), "Glycol percentage must be a value from 0 to 100");
            glycolPercent = value; } }

    public double FluidTemp { get; set; }
    public WaterType FluidType { get; set; } = WaterType.Unassigned;
    public double Gpm { get; set; }

    public WaterTemperatureManagement() { }

    public static WaterTemperatureManagement Create(double glycolPercent, double fluidTemp, double gpm, WaterType fluidType = WaterType.Unassigned)
    {
        var result = new WaterTemperatureManagement()
        {
            GlycolPercent = glycolPercent,
            FluidTemp = fluidTemp,
            Gpm = gpm,
            FluidType = fluidType,
        };
        return result;
    }
}
