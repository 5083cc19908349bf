/*
 * Base class for fluid property engines, providing Fahrenheit–Rankine conversion and range checks
 * against caller-supplied limits. All of these are static, so derived engines call them
 * unqualified.
 */
using System;

namespace QUANOTO.Platform.Calculation.Fluid;

internal abstract class PropertyEngine
{
    /// <summary>
    /// Adds the 459.67 offset, so for example 32 F becomes 491.67 R.
    /// </summary>
    internal static double Convert_FtoR(double temperature_F)
    {
        const double RankineOffset = 459.67;

        return temperature_F + RankineOffset;
    }

    /// <summary>
    /// Inverse of Convert_FtoR using the same 459.67 offset, so 491.67 R returns to 32 F.
    /// </summary>
    internal static double Convert_RtoF(double temperature_R)
    {
        const double Temperature_R = 459.67;

        return temperature_R - Temperature_R;
    }

    /// <summary>
    /// Both bounds are inclusive and the maximum is tested first. NaN passes because comparisons
    /// with it are false.
    /// </summary>
    internal static void CheckTemperature(double temperature_F, double max_F, double min_F)
    {
        if (temperature_F > max_F)
            throw new ArgumentOutOfRangeException(nameof(temperature_F), $"Temperature ({temperature_F}) is above maximum temperature ({max_F}).");
        else if (temperature_F < min_F)
            throw new ArgumentOutOfRangeException(nameof(temperature_F), $"Temperature ({temperature_F}) is below minimum temperature ({min_F})");
    }

    /// <summary>
    /// Same rules as CheckTemperature, applied to pressure with the caller's limits.
    /// </summary>
    internal static void CheckPressure(double pressure_psia, double max_psia, double min_psia)
    {
        if (pressure_psia > max_psia)
            throw new ArgumentOutOfRangeException(nameof(pressure_psia), $"Pressure ({pressure_psia}) is above maximum pressure ({max_psia}).");
        else if (pressure_psia < min_psia)
            throw new ArgumentOutOfRangeException(nameof(pressure_psia), $"Pressure ({pressure_psia}) is below minimum pressure ({min_psia})");
    }
}
