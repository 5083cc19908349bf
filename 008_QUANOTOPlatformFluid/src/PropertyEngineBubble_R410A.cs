namespace QUANOTO.Platform.Fluid;

/// <summary>
/// Represents property calculations for R-410A refrigerant on the bubble point,
/// including temperature, pressure, enthalpy, entropy, heat capacity, transport
/// properties, and surface tension in both SI and IP unit systems.
/// </summary>
internal sealed class PropertyEngineBubble_R410A : PropertyEngineBubble
{
    /// <summary>
    /// Lock object used to synchronize initialization of per-engine footer data.
    /// </summary>
    internal static readonly Lock Lock = new();

    /// <summary>
    /// Saturation tables indexed by bubble-point temperature in °R. These stay null until
    /// PropertyEngine.InitializeEngines fills them, and every array in this group must have the
    /// same length as this one.
    /// </summary>
    internal static float[] VariedBubblePointTemperature_R = null!;
    internal static float[] VariedBubblePointPressure_psia = null!;
    internal static float[] VariedBubblePointDensity_lbmFT3 = null!;
    internal static float[] VariedBubblePointEnthalpy_btuLBM = null!;
    internal static float[] VariedBubblePointEntropy_btuLBMR = null!;
    internal static float[] VariedBubblePointSpecificHeat_btuLBMR = null!;
    internal static float[] VariedBubblePointThermalConductivity_btuHRFTR = null!;
    internal static float[] VariedBubblePointDynamicViscosity_lbmFTSEC = null!;
    internal static float[] VariedBubblePointPrandtlNumber = null!;
    internal static float[] VariedBubblePointSurfaceTension_lbfFT = null!;
    /// <summary>
    /// Saturation tables indexed by pressure in psia. Each array must line up index-for-index with
    /// VariedPressurePressure_psia.
    /// </summary>
    internal static float[] VariedPressureBubblePoint_R = null!;
    internal static float[] VariedPressurePressure_psia = null!;
    internal static float[] VariedPressureDensity_lbmFT3 = null!;
    internal static float[] VariedPressureEnthalpy_btuLBM = null!;
    internal static float[] VariedPressureEntropy_btuLBMR = null!;

    /// <summary>
    /// The one-time initialization check.
    /// </summary>
    private static bool Initialized => VariedBubblePointTemperature_R is not null && VariedPressureBubblePoint_R is not null;

    /// <summary>
    /// Validates epref data availability and initializes engine-specific increment and range metadata.
    /// </summary>
    internal PropertyEngineBubble_R410A()
        : base()
    {
        // Loading is done only when both key tables are still null, so a second engine instance
        // reuses the static data already loaded.
        if (!Initialized)
        {
            PropertyEngine.InitializeEngines();
        }

        // The range metadata is worked out once. A NaN increment marks it as not yet set.
        if (double.IsNaN(TemperatureIncrement))
        {
            // This stores points per degree rather than the step itself. For example, a 0.1 °R
            // table spacing gives 1 / 0.1 = 10. Rounding absorbs float error such as 9.9999. The
            // table must be evenly spaced and hold at least two entries.
            TemperatureIncrement = Math.Round(1 / (VariedBubblePointTemperature_R![1] - VariedBubblePointTemperature_R![0]));
            // The same count is reused as an index, so the usable range starts one degree (that
            // many rows) above the first table entry.
            int index = (int)TemperatureIncrement;
            // One degree of rows is held back at the top as well. With 10 points per degree and a
            // table of 1000 entries, the maximum index is 990.
            TemperatureMaxIndex = VariedBubblePointTemperature_R!.Length - index;
            TemperatureMinBounds_R = VariedBubblePointTemperature_R[index];
            TemperatureMaxBounds_R = VariedBubblePointTemperature_R[TemperatureMaxIndex];
            TemperatureMin_R = VariedBubblePointTemperature_R[0];
            TemperatureMinBounds_F = UnitConversions.Convert_RtoF(TemperatureMinBounds_R);
            TemperatureMaxBounds_F = UnitConversions.Convert_RtoF(TemperatureMaxBounds_R);

            // This follows the same scheme as temperature: points per psi, which assumes the
            // pressure table is also evenly spaced.
            PressureIncrement = Math.Round(1 / (VariedPressurePressure_psia![1] - VariedPressurePressure_psia![0]));
            index = (int)PressureIncrement;
            PressureMaxIndex = VariedPressurePressure_psia.Length - index;
            // Unlike the temperature range, the lower pressure bound is fixed at zero instead of
            // being read from the table.
            PressureMinBounds_psia = 0.0;
            PressureMaxBounds_psia = VariedPressurePressure_psia[PressureMaxIndex];
            PressureMin_psia = VariedPressurePressure_psia[0];
        }
    }

    /// <summary>
    /// Interpolates a bubble-point property using the requested temperature and the selected saturation values.
    /// </summary>
    /// <param name="temperature_F">Temperature (°F).</param>
    /// <param name="values">The saturation property values to interpolate between.</param>
    /// <returns>The interpolated property value.</returns>
    private double GetValueFromTemperatures(double temperature_F, ReadOnlySpan<float> values)
    {
        // The temperature tables are in °R, so the °F input is converted before the lookup.
        double temperature_R = UnitConversions.Convert_FtoR(temperature_F);
        // The index comes from the base class, using the bounds set in the constructor.
        int index = GetTemperatureIndex(temperature_R);
        // This interpolates the chosen property column against the bubble-point temperature axis.
        // The values span must be a column from the temperature-indexed group.
        return PropertyEngineBubbleDew.GetInterpolatedValues(VariedBubblePointTemperature_R!, values, temperature_R, index);
    }

    /// <summary>
    /// Interpolates a bubble-point property using the requested pressure and the selected saturation values.
    /// </summary>
    /// <param name="pressure_psi">Pressure in psia.</param>
    /// <param name="values">The saturation property values to interpolate between.</param>
    /// <returns>The interpolated property value.</returns>
    private double GetValueFromPressures(double pressure_psi, ReadOnlySpan<float> values)
    {
        // The pressure is already in psia, the table's own unit, so no conversion is needed.
        int index = GetPressureIndex(pressure_psi);
        // The values span must be a column from the pressure-indexed group so that its indices
        // match the pressure axis.
        return PropertyEngineBubbleDew.GetInterpolatedValues(VariedPressurePressure_psia!, values, pressure_psi, index);
    }

    /// <summary>
    /// Calculates temperature from pressure in °F.
    /// </summary>
    /// <param name="pressure_psia">Pressure (psia).</param>
    /// <returns>Bubble point (°F).</returns>
    internal override double CalculateBubblePointFromPressure_F(double pressure_psia)
    {
        // The table holds °R, and the result is converted back to °F on return.
        double retn = GetValueFromPressures(pressure_psia, VariedPressureBubblePoint_R);

        return UnitConversions.Convert_RtoF(retn);
    }

    /// <summary>
    /// Calculates density from temperature in lbm/ft³.
    /// </summary>
    /// <param name="bubblePoint_F">Saturation temperature (°F).</param>
    /// <returns>Density (lbm/ft³).</returns>
    internal override double CalculateDensityFromBubblePoint_lbmFT3(double bubblePoint_F)
    {
        return GetValueFromTemperatures(bubblePoint_F, VariedBubblePointDensity_lbmFT3);
    }

    /// <summary>
    /// Calculates dynamic viscosity from temperature in lbm/(ft·s).
    /// </summary>
    /// <param name="bubblePoint_F">Saturation temperature (°F).</param>
    /// <returns>Dynamic viscosity (lbm/(ft·s)).</returns>
    internal override double CalculateDynamicViscosityFromBubblePoint_lbmFTSEC(double bubblePoint_F)
    {
        return GetValueFromTemperatures(bubblePoint_F, VariedBubblePointDynamicViscosity_lbmFTSEC);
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
    /// <param name="bubblePoint_F">Saturation temperature (°F).</param>
    /// <returns>Enthalpy (Btu/lbm).</returns>
    internal override double CalculateEnthalpyFromBubblePoint_btuLBM(double bubblePoint_F)
    {
        return GetValueFromTemperatures(bubblePoint_F, VariedBubblePointEnthalpy_btuLBM);
    }

    /// <summary>
    /// Calculates entropy from temperature in Btu/(lbm·°R).
    /// </summary>
    /// <param name="bubblePoint_F">Saturation temperature (°F).</param>
    /// <returns>Entropy (Btu/(lbm·°R)).</returns>
    internal override double CalculateEntropyFromBubblePoint_btuLBMR(double bubblePoint_F)
    {
        return GetValueFromTemperatures(bubblePoint_F, VariedBubblePointEntropy_btuLBMR);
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
    /// Calculates the Prandtl number from temperature as a dimensionless value.
    /// </summary>
    /// <param name="bubblePoint_F">Saturation temperature (°F).</param>
    /// <returns>Prandtl number (dimensionless).</returns>
    internal override double CalculatePrandtlNumberFromBubblePoint(double bubblePoint_F)
    {
        return GetValueFromTemperatures(bubblePoint_F, VariedBubblePointPrandtlNumber);
    }

    /// <summary>
    /// Calculates pressure from temperature in psia.
    /// </summary>
    /// <param name="bubblePoint_F">Saturation temperature (°F).</param>
    /// <returns>Pressure (psia).</returns>
    internal override double CalculatePressureFromBubblePoint_psia(double bubblePoint_F)
    {
        // This is the inverse of CalculateBubblePointFromPressure_F, but it comes from a separate
        // table, so a round trip is only as close as the two tables agree.
        return GetValueFromTemperatures(bubblePoint_F, VariedBubblePointPressure_psia);
    }

    /// <summary>
    /// Calculates specific heat capacity from temperature in Btu/(lbm·°R).
    /// </summary>
    /// <param name="bubblePoint_F">Saturation temperature (°F).</param>
    /// <returns>Specific heat capacity (Btu/(lbm·°R)).</returns>
    internal override double CalculateSpecificHeatCapacityFromBubblePoint_btuLBMR(double bubblePoint_F)
    {
        return GetValueFromTemperatures(bubblePoint_F, VariedBubblePointSpecificHeat_btuLBMR);
    }

    /// <summary>
    /// Calculates surface tension from temperature in lbf/ft.
    /// </summary>
    /// <param name="bubblePoint_F">Saturation temperature (°F).</param>
    /// <returns>Surface tension (lbf/ft).</returns>
    internal override double CalculateSurfaceTensionFromBubblePoint_lbfFT(double bubblePoint_F)
    {
        return GetValueFromTemperatures(bubblePoint_F, VariedBubblePointSurfaceTension_lbfFT);
    }

    /// <summary>
    /// Calculates thermal conductivity from temperature in Btu/(hr·ft·°R).
    /// </summary>
    /// <param name="bubblePoint_F">Saturation temperature (°F).</param>
    /// <returns>Thermal conductivity (Btu/(hr·ft·°R)).</returns>
    internal override double CalculateThermalConductivityFromBubblePoint_btuHOURFTR(double bubblePoint_F)
    {
        return GetValueFromTemperatures(bubblePoint_F, VariedBubblePointThermalConductivity_btuHRFTR);
    }
}
