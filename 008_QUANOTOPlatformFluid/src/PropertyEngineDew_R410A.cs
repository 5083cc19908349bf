namespace QUANOTO.Platform.Fluid;

/// <summary>
/// Represents property calculations for R-410A refrigerant on the dew point,
/// including temperature, pressure, enthalpy, entropy, heat capacity, transport
/// properties, and surface tension in both SI and IP unit systems.
/// </summary>
internal sealed class PropertyEngineDew_R410A : PropertyEngineDew
{
    /// <summary>
    /// Lock object used to synchronize initialization of per-engine footer data.
    /// </summary>
    internal static readonly Lock Lock = new();

    /// <summary>
    /// Saturation tables indexed by dew-point temperature in °R. These stay null until
    /// PropertyEngine.InitializeEngines fills them, and every array in this group must have the
    /// same length as this one.
    /// </summary>
    internal static float[] VariedDewPointTemperature_R = null!;
    internal static float[] VariedDewPointPressure_psia = null!;
    internal static float[] VariedDewPointDensity_lbmFT3 = null!;
    internal static float[] VariedDewPointEnthalpy_btuLBM = null!;
    internal static float[] VariedDewPointEntropy_btuLBMR = null!;
    internal static float[] VariedDewPointSpecificHeat_btuLBMR = null!;
    internal static float[] VariedDewPointThermalConductivity_btuHRFTR = null!;
    internal static float[] VariedDewPointDynamicViscosity_lbmFTSEC = null!;
    internal static float[] VariedDewPointPrandtlNumber = null!;
    internal static float[] VariedDewPointSurfaceTension_lbfFT = null!;
    /// <summary>
    /// Saturation tables indexed by pressure in psia. Each array must line up index-for-index with
    /// VariedPressurePressure_psia.
    /// </summary>
    internal static float[] VariedPressureDewPoint_R = null!;
    internal static float[] VariedPressurePressure_psia = null!;
    internal static float[] VariedPressureDensity_lbmFT3 = null!;
    internal static float[] VariedPressureEnthalpy_btuLBM = null!;
    internal static float[] VariedPressureEntropy_btuLBMR = null!;

    /// <summary>
    /// The one-time initialization check.
    /// </summary>
    private static bool Initialized => VariedDewPointTemperature_R is not null && VariedPressureDewPoint_R is not null;

    /// <summary>
    /// Validates epref data availability and initializes engine-specific increment and range metadata.
    /// </summary>
    internal PropertyEngineDew_R410A()
        : base()
    {
        // Loading is done only when both key tables are still null, so later instances reuse the
        // static data already loaded.
        if (!Initialized)
        {
            PropertyEngine.InitializeEngines();
        }

        // The range metadata is worked out once. A NaN increment marks it as not yet set.
        if (double.IsNaN(TemperatureIncrement))
        {
            // This stores points per degree, not the step. For example, a 0.1 °R spacing gives 10.
            // The table must be evenly spaced and hold at least two entries.
            TemperatureIncrement = Math.Round(1 / (VariedDewPointTemperature_R![1] - VariedDewPointTemperature_R![0]));
            // That count is also used as an index offset, so one degree of rows at the bottom
            // falls outside the bounds.
            int index = (int)TemperatureIncrement;
            // The same offset is taken off the top. With 10 points per degree and 1000 entries,
            // the maximum index is 990.
            TemperatureMaxIndex = VariedDewPointTemperature_R!.Length - index;
            TemperatureMinBounds_R = VariedDewPointTemperature_R[index];
            TemperatureMaxBounds_R = VariedDewPointTemperature_R[TemperatureMaxIndex];
            TemperatureMin_R = VariedDewPointTemperature_R[0];
            TemperatureMinBounds_F = UnitConversions.Convert_RtoF(TemperatureMinBounds_R);
            TemperatureMaxBounds_F = UnitConversions.Convert_RtoF(TemperatureMaxBounds_R);

            // This is points per psi for the pressure axis, which must also be evenly spaced.
            PressureIncrement = Math.Round(1 / (VariedPressurePressure_psia![1] - VariedPressurePressure_psia![0]));
            index = (int)PressureIncrement;
            PressureMaxIndex = VariedPressurePressure_psia.Length - index;
            // The lower pressure bound is fixed at zero rather than read from the table.
            PressureMinBounds_psia = 0.0;
            PressureMaxBounds_psia = VariedPressurePressure_psia[PressureMaxIndex];
            PressureMin_psia = VariedPressurePressure_psia[0];
        }
    }

    /// <summary>
    /// Interpolates a dew-point property using the requested temperature and the selected saturation values.
    /// </summary>
    /// <param name="temperature_F">Temperature (°F).</param>
    /// <param name="values">The saturation property values to interpolate between.</param>
    /// <returns>The interpolated property value.</returns>
    private double GetValueFromTemperatures(double temperature_F, ReadOnlySpan<float> values)
    {
        // The dew-point tables are in °R, so the °F input is converted before the lookup.
        double temperature_R = UnitConversions.Convert_FtoR(temperature_F);
        int index = GetTemperatureIndex(temperature_R);
        // The values span must be a column from the dew-temperature group so that its indices
        // match this axis.
        return PropertyEngineBubbleDew.GetInterpolatedValues(VariedDewPointTemperature_R!, values, temperature_R, index);
    }

    /// <summary>
    /// Interpolates a dew-point property using the requested pressure and the selected saturation values.
    /// </summary>
    /// <param name="pressure_psi">Pressure in psia.</param>
    /// <param name="values">The saturation property values to interpolate between.</param>
    /// <returns>The interpolated property value.</returns>
    private double GetValueFromPressures(double pressure_psi, ReadOnlySpan<float> values)
    {
        int index = GetPressureIndex(pressure_psi);
        // The values span must be a column from the pressure-indexed group.
        return PropertyEngineBubbleDew.GetInterpolatedValues(VariedPressurePressure_psia!, values, pressure_psi, index);
    }

    /// <summary>
    /// Calculates density from temperature in lbm/ft³.
    /// </summary>
    /// <param name="dewPoint_F">Saturation temperature (°F).</param>
    /// <returns>Density (lbm/ft³).</returns>
    internal override double CalculateDensityFromDewPoint_lbmFT3(double dewPoint_F)
    {
        return GetValueFromTemperatures(dewPoint_F, VariedDewPointDensity_lbmFT3);
    }

    /// <summary>
    /// Calculates temperature from pressure in °F.
    /// </summary>
    /// <param name="pressure_psia">Pressure (psia).</param>
    /// <returns>Dew point (°F).</returns>
    internal override double CalculateDewPointFromPressure_F(double pressure_psia)
    {
        // The table holds °R, and the result is converted back to °F on return.
        double retn = GetValueFromPressures(pressure_psia, VariedPressureDewPoint_R);

        return UnitConversions.Convert_RtoF(retn);
    }

    /// <summary>
    /// Calculates dynamic viscosity from temperature in lbm/(ft·s).
    /// </summary>
    /// <param name="dewPoint_F">Saturation temperature (°F).</param>
    /// <returns>Dynamic viscosity (lbm/(ft·s)).</returns>
    internal override double CalculateDynamicViscosityFromDewPoint_lbmFTSEC(double dewPoint_F)
    {
        return GetValueFromTemperatures(dewPoint_F, VariedDewPointDynamicViscosity_lbmFTSEC);
    }

    /// <summary>
    /// Calculates enthalpy from pressure in Btu/lbm.
    /// </summary>
    /// <param name="pressure_psia">Pressure (psia).</param>
    /// <returns>Enthalpy (Btu/lbm).</returns>
    internal override double CalculateEnthalpyFromPressure_btuLBM(double pressure_psia)
    {
        return GetValueFromPressures(pressure_psia, VariedPressureEnthalpy_btuLBM);
    }

    /// <summary>
    /// Calculates enthalpy from temperature in Btu/lbm.
    /// </summary>
    /// <param name="dewPoint_F">Saturation temperature (°F).</param>
    /// <returns>Enthalpy (Btu/lbm).</returns>
    internal override double CalculateEnthalpyFromDewPoint_btuLBM(double dewPoint_F)
    {
        return GetValueFromTemperatures(dewPoint_F, VariedDewPointEnthalpy_btuLBM);
    }

    /// <summary>
    /// Calculates entropy from pressure in Btu/(lbm·°R).
    /// </summary>
    /// <param name="pressure_psia">Pressure (psia).</param>
    /// <returns>Entropy (Btu/(lbm·°R)).</returns>
    internal override double CalculateEntropyFromPressure_btuLBMR(double pressure_psia)
    {
        return GetValueFromPressures(pressure_psia, VariedPressureEntropy_btuLBMR);
    }

    /// <summary>
    /// Calculates entropy from temperature in Btu/(lbm·°R).
    /// </summary>
    /// <param name="dewPoint_F">Saturation temperature (°F).</param>
    /// <returns>Entropy (Btu/(lbm·°R)).</returns>
    internal override double CalculateEntropyFromDewPoint_btuLBMR(double dewPoint_F)
    {
        return GetValueFromTemperatures(dewPoint_F, VariedDewPointEntropy_btuLBMR);
    }

    /// <summary>
    /// Calculates the Prandtl number from temperature as a dimensionless value.
    /// </summary>
    /// <param name="dewPoint_F">Saturation temperature (°F).</param>
    /// <returns>Prandtl number (dimensionless).</returns>
    internal override double CalculatePrandtlNumberFromDewPoint(double dewPoint_F)
    {
        return GetValueFromTemperatures(dewPoint_F, VariedDewPointPrandtlNumber);
    }

    /// <summary>
    /// Calculates pressure from temperature in psia.
    /// </summary>
    /// <param name="dewPoint_F">Saturation temperature (°F).</param>
    /// <returns>Pressure (psia).</returns>
    internal override double CalculatePressureFromDewPoint_psia(double dewPoint_F)
    {
        // This comes from the temperature-indexed table, separate from the one used by
        // CalculateDewPointFromPressure_F, so a round trip depends on the two tables agreeing.
        return GetValueFromTemperatures(dewPoint_F, VariedDewPointPressure_psia);
    }

    /// <summary>
    /// Calculates specific heat capacity from temperature in Btu/(lbm·°R).
    /// </summary>
    /// <param name="dewPoint_F">Saturation temperature (°F).</param>
    /// <returns>Specific heat capacity (Btu/(lbm·°R)).</returns>
    internal override double CalculateSpecificHeatCapacityFromDewPoint_btuLBMR(double dewPoint_F)
    {
        return GetValueFromTemperatures(dewPoint_F, VariedDewPointSpecificHeat_btuLBMR);
    }

    /// <summary>
    /// Calculates surface tension from temperature in lbf/ft.
    /// </summary>
    /// <param name="dewPoint_F">Saturation temperature (°F).</param>
    /// <returns>Surface tension (lbf/ft).</returns>
    internal override double CalculateSurfaceTensionFromDewPoint_lbfFT(double dewPoint_F)
    {
        return GetValueFromTemperatures(dewPoint_F, VariedDewPointSurfaceTension_lbfFT);
    }

    /// <summary>
    /// Calculates thermal conductivity from temperature in Btu/(hr·ft·°R).
    /// </summary>
    /// <param name="dewPoint_F">Saturation temperature (°F).</param>
    /// <returns>Thermal conductivity (Btu/(hr·ft·°R)).</returns>
    internal override double CalculateThermalConductivityFromDewPoint_btuHOURFTR(double dewPoint_F)
    {
        return GetValueFromTemperatures(dewPoint_F, VariedDewPointThermalConductivity_btuHRFTR);
    }
}
