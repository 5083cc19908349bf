/*
 * Serves R-410A properties in the liquid/vapor region by looking them up in two-dimensional grids
 * over pressure and enthalpy, pressure and entropy, or pressure and temperature. All grids and
 * axes are static and shared by every instance. The constructor hands a new bubble and dew engine
 * pair to the base, fills the tables through PropertyEngine.InitializeEngines if they are still
 * null, then derives grid spacing, bounds and sizes from them. Each Calculate method passes its
 * axes, one value grid, the inputs, the FluidState and a FluidProperty tag to a base interpolation
 * routine. Temperatures are stored in Rankine and converted to °F at the boundary.
 */
namespace QUANOTO.Platform.Fluid;

/// <summary>
/// Represents property calculations for R-410A refrigerant on the liquid/vapor boundary,
/// including temperature, pressure, enthalpy, entropy, heat capacity, transport
/// properties, and surface tension in both SI and IP unit systems.
/// </summary>
internal sealed class PropertyEngineLiquidVapor_R410A : PropertyEngineLiquidVapor
{
    /// <summary>
    /// Lock object used to synchronize initialization of per-engine footer data.
    /// </summary>
    internal static readonly Lock Lock = new();

    /// <summary>
    /// Pressure axis used by both the pressure-enthalpy and the pressure-entropy grids; its first
    /// two entries set the pressure spacing and its last entry sets the maximum pressure.
    /// </summary>
    internal static float[] VariedPressurePressure_psia = null!;
    /// <summary>
    /// The constructor indexes this axis with the first dimension of the density grid, so its
    /// length must be at least that many entries.
    /// </summary>
    internal static float[] VariedPressureEnthalpyEnthalpy_btuLBM = null!;
    /// <summary>
    /// First dimension runs along enthalpy and second along pressure; the constructor takes the
    /// column and row counts from this grid alone.
    /// </summary>
    internal static float[,] VariedPressureEnthalpyDensity_lbmFT3 = null!;
    /// <summary>
    /// Values are in Rankine; CalculateTemperatureFromPressureAndEnthalpy_F converts them to °F.
    /// </summary>
    internal static float[,] VariedPressureEnthalpyTemperature_R = null!;
    internal static float[,] VariedPressureEnthalpyEntropy_btuLBMR = null!;
    internal static float[,] VariedPressureEnthalpyDynamicViscosity_lbmFTSEC = null!;
    internal static float[,] VariedPressureEnthalpyPrandtlNumber = null!;
    internal static float[,] VariedPressureEnthalpySpecificHeat_btuLBMR = null!;
    internal static float[,] VariedPressureEnthalpySurfaceTension_lbfFT = null!;
    internal static float[,] VariedPressureEnthalpyThermalConductivity_btuHOURFTR = null!;
    /// <summary>
    /// Entropy axis for the pressure-entropy grids; unlike enthalpy, its own length sets the column
    /// count.
    /// </summary>
    internal static float[] VariedPressureEntropyEntropy_btuLBMR = null!;
    internal static float[,] VariedPressureEntropyEnthalpy_btuLBM = null!;
    internal static float[,] VariedPressureEntropyTemperature_R = null!;
    /// <summary>
    /// The pressure-temperature grid has its own pressure axis, separate from
    /// VariedPressurePressure_psia.
    /// </summary>
    internal static float[] VariedPressureTemperaturePressure_psia = null!;
    /// <summary>
    /// Rankine axis, so callers' °F input is converted before lookup.
    /// </summary>
    internal static float[] VariedPressureTemperatureTemperature_R = null!;
    /// <summary>
    /// Holds the enthalpy results for pressure-temperature lookups and is passed through unchanged.
    /// </summary>
    internal static float[,] VariedPressureTemperatureEnthalpy_btuLBMR = null!;

    /// <inheritdoc/>
    internal override double EnthalpyCriticalPoint_btuLBM => FluidProperties_R410A.EnthalpyCriticalPoint_btuLBM;

    /// <inheritdoc/>
    internal override double EntropyCriticalPoint_btuLBMR => FluidProperties_R410A.EntropyCriticalPoint_btuLBMR;

    /// <inheritdoc/>
    internal override double TemperatureCriticalPoint_R => FluidProperties_R410A.TemperatureCriticalPoint_R;

    /// <summary>
    /// The one-time initialization check.
    /// </summary>
    private static bool Initialized => VariedPressurePressure_psia is not null
        && VariedPressureEnthalpyEnthalpy_btuLBM is not null
        && VariedPressureEntropyEntropy_btuLBMR is not null;

    /// <summary>
    /// Initializes the two-phase engine with its bubble and dew engine pair.
    /// </summary>
    internal PropertyEngineLiquidVapor_R410A()
        : base(bubble: new PropertyEngineBubble_R410A(), dew: new PropertyEngineDew_R410A())
    {
        // Only the three one-dimensional axes are checked; the grids are assumed to be filled
        // together with them.
        if (!Initialized)
        {
            // The base constructor has already built the bubble and dew engines, and their
            // constructors may have filled these tables already, so this call often finds nothing
            // to do.
            PropertyEngine.InitializeEngines();
        }

        // The derived metadata is set once; later instances skip this block while
        // IncrementPressure is no longer NaN.
        if (double.IsNaN(IncrementPressure))
        {
            // The spacing comes from the first two entries only, so the axis must be evenly
            // spaced. For example, entries 10.0 and 10.5 give an increment of 0.5.
            IncrementPressure = VariedPressurePressure_psia![1] - VariedPressurePressure_psia![0];
            MaxPressure_psia = VariedPressurePressure_psia![^1];
            // Last valid index, not the length, so interpolation can be clamped to it.
            MaxPressureIndex = VariedPressurePressure_psia.Length - 1;
            // For example, a grid allocated as [300, 200] gives 300 enthalpy columns and 200
            // pressure rows.
            ColumnsEnthalpy = VariedPressureEnthalpyDensity_lbmFT3!.GetLength(0);
            Rows = VariedPressureEnthalpyDensity_lbmFT3!.GetLength(1);
            IncrementEnthalpy = VariedPressureEnthalpyEnthalpy_btuLBM![1] - VariedPressureEnthalpyEnthalpy_btuLBM![0];
            MinEnthalpy_btuLBM = VariedPressureEnthalpyEnthalpy_btuLBM![0];
            // The last enthalpy index is ColumnsEnthalpy - 1. With 300 columns, MaxEnthalpy_btuLBM
            // is entry 299.
            MaxEnthalpy_btuLBM = VariedPressureEnthalpyEnthalpy_btuLBM![ColumnsEnthalpy - 1];
            // Taken from the axis length, so the entropy grids must have this many entries along
            // their first dimension.
            ColumnsEntropy = VariedPressureEntropyEntropy_btuLBMR!.GetLength(0);
            IncrementEntropy = VariedPressureEntropyEntropy_btuLBMR![1] - VariedPressureEntropyEntropy_btuLBMR![0];
            MinEntropy_btuLBMR = VariedPressureEntropyEntropy_btuLBMR![0];
            MaxEntropy_btuLBMR = VariedPressureEntropyEntropy_btuLBMR![ColumnsEntropy - 1];
            ColumnsTemperature = VariedPressureTemperatureTemperature_R!.GetLength(0);
            // As with pressure and enthalpy, this increment assumes the temperature axis is evenly
            // spaced.
            IncrementTemperature = VariedPressureTemperatureTemperature_R![1] - VariedPressureTemperatureTemperature_R![0];
            MinTemperature_R = VariedPressureTemperatureTemperature_R![0];
            MaxTemperature_R = VariedPressureTemperatureTemperature_R![ColumnsTemperature - 1];
            // Fahrenheit bounds are kept alongside the Rankine ones so °F inputs can be
            // range-checked without converting.
            MinTemperature_F = UnitConversions.Convert_RtoF(MinTemperature_R);
            MaxTemperature_F = UnitConversions.Convert_RtoF(MaxTemperature_R);
        }
    }

    /// <inheritdoc/>
    internal override double CalculateDensityFromPressureAndEnthalpy_lbmFT3(double pressure_psia, double enthalpy_btuLBM, FluidState state)
    {
        // The FluidState and FluidProperty are forwarded unchanged; the base routine decides how
        // each state and property is handled.
        var retn = CalculateInterpolatedValueFromPressureAndEnthalpy(
            VariedPressurePressure_psia!,
            VariedPressureEnthalpyEnthalpy_btuLBM!,
            VariedPressureEnthalpyDensity_lbmFT3!,
            pressure_psia,
            enthalpy_btuLBM,
            state,
            FluidProperty.Density);

        return retn;
    }

    /// <inheritdoc/>
    internal override double CalculateDynamicViscosityFromPressureAndEnthalpy_lbmFTSEC(double pressure_psia, double enthalpy_btuLBM, FluidState state)
    {
        var retn = CalculateInterpolatedValueFromPressureAndEnthalpy(
            VariedPressurePressure_psia!,
            VariedPressureEnthalpyEnthalpy_btuLBM!,
            VariedPressureEnthalpyDynamicViscosity_lbmFTSEC!,
            pressure_psia,
            enthalpy_btuLBM,
            state,
            FluidProperty.ViscosityDynamic);

        return retn;
    }

    /// <inheritdoc/>
    internal override double CalculateEntropyFromPressureAndEnthalpy_btuLBMR(double pressure_psia, double enthalpy_btuLBM, FluidState state)
    {
        // Entropy is returned directly from the grid, with no unit conversion.
        return CalculateInterpolatedValueFromPressureAndEnthalpy(
            VariedPressurePressure_psia!,
            VariedPressureEnthalpyEnthalpy_btuLBM!,
            VariedPressureEnthalpyEntropy_btuLBMR!,
            pressure_psia,
            enthalpy_btuLBM,
            state,
            FluidProperty.Entropy);
    }

    /// <inheritdoc/>
    internal override double CalculatePrandtlFromPressureAndEnthalpy(double pressure_psia, double enthalpy_btuLBM, FluidState state)
    {
        var retn = CalculateInterpolatedValueFromPressureAndEnthalpy(
            VariedPressurePressure_psia!,
            VariedPressureEnthalpyEnthalpy_btuLBM!,
            VariedPressureEnthalpyPrandtlNumber!,
            pressure_psia,
            enthalpy_btuLBM,
            state,
            FluidProperty.Prandtl);

        return retn;
    }

    /// <inheritdoc/>
    internal override double CalculateSpecificHeatFromPressureAndEnthalpy_btuLBMR(double pressure_psia, double enthalpy_btuLBM, FluidState state)
    {
        var retn = CalculateInterpolatedValueFromPressureAndEnthalpy(
            VariedPressurePressure_psia!,
            VariedPressureEnthalpyEnthalpy_btuLBM!,
            VariedPressureEnthalpySpecificHeat_btuLBMR!,
            pressure_psia,
            enthalpy_btuLBM,
            state,
            FluidProperty.SpecificHeat);

        return retn;
    }

    /// <inheritdoc/>
    internal override double CalculateSurfaceTensionFromPressureAndEnthalpy_lbfFT(double pressure_psia, double enthalpy_btuLBM, FluidState state)
    {
        var retn = CalculateInterpolatedValueFromPressureAndEnthalpy(
            VariedPressurePressure_psia!,
            VariedPressureEnthalpyEnthalpy_btuLBM!,
            VariedPressureEnthalpySurfaceTension_lbfFT!,
            pressure_psia,
            enthalpy_btuLBM,
            state,
            FluidProperty.SurfaceTension);

        return retn;
    }

    /// <inheritdoc/>
    internal override double CalculateTemperatureFromPressureAndEnthalpy_F(double pressure_psia, double enthalpy_btuLBM, FluidState state)
    {
        // The grid stores Rankine, so the result is converted before it is returned.
        var retn_R = CalculateInterpolatedValueFromPressureAndEnthalpy(
            VariedPressurePressure_psia!,
            VariedPressureEnthalpyEnthalpy_btuLBM!,
            VariedPressureEnthalpyTemperature_R!,
            pressure_psia,
            enthalpy_btuLBM,
            state,
            FluidProperty.Temperature);

        return UnitConversions.Convert_RtoF(retn_R);
    }

    /// <inheritdoc/>
    internal override double CalculateThermalConductivityFromPressureAndEnthalpy_btuHOURFTR(double pressure_psia, double enthalpy_btuLBM, FluidState state)
    {
        var retn = CalculateInterpolatedValueFromPressureAndEnthalpy(
            VariedPressurePressure_psia!,
            VariedPressureEnthalpyEnthalpy_btuLBM!,
            VariedPressureEnthalpyThermalConductivity_btuHOURFTR!,
            pressure_psia,
            enthalpy_btuLBM,
            state,
            FluidProperty.ConductivityThermal);

        return retn;
    }

    /// <inheritdoc/>
    internal override double CalculateEnthalpyFromPressureAndEntropy_btuLBM(double pressure_psia, double entropy_btuLBMR, FluidState state)
    {
        // Unlike the pressure-enthalpy routine, this overload takes the FluidProperty before the
        // FluidState.
        return CalculateInterpolatedValueFromPressureAndEntropy(
            VariedPressurePressure_psia!,
            VariedPressureEntropyEntropy_btuLBMR!,
            VariedPressureEntropyEnthalpy_btuLBM!,
            pressure_psia,
            entropy_btuLBMR,
            FluidProperty.Enthalpy,
            state);
    }

    /// <inheritdoc/>
    internal override double CalculateTemperatureFromPressureAndEntropy_F(double pressure_psia, double entropy_btuLBMR, FluidState state)
    {
        // The result comes back in Rankine and is converted to °F on return.
        var retn_R = CalculateInterpolatedValueFromPressureAndEntropy(
            VariedPressurePressure_psia!,
            VariedPressureEntropyEntropy_btuLBMR!,
            VariedPressureEntropyTemperature_R!,
            pressure_psia,
            entropy_btuLBMR,
            FluidProperty.Temperature,
            state);

        return UnitConversions.Convert_RtoF(retn_R);
    }

    /// <inheritdoc/>
    internal override double CalculateEnthalpyFromPressureAndTemperature_btuLBM(double pressure_psia, double temperature_F, FluidState state)
    {
        // The temperature axis is in Rankine, so the °F input is converted before the lookup.
        var temperature_R = UnitConversions.Convert_FtoR(temperature_F);
        // This calls the base overload that takes the tables explicitly; the public override just
        // supplies this fluid's arrays.
        return CalculateEnthalpyFromPressureAndTemperature_btuLBM(
            VariedPressureTemperaturePressure_psia!,
            VariedPressureTemperatureTemperature_R!,
            VariedPressureTemperatureEnthalpy_btuLBMR!,
            pressure_psia,
            temperature_R,
            state);
    }

    /// <inheritdoc/>
    internal override double CalculateFreezingPointFromPressure_F(double pressure_psia)
    {
        // No freezing-point data is tabulated for this fluid, so every pressure gives NaN.
        return double.NaN;
    }
}
