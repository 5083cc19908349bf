/*
 * Provides the shared machinery for tabulated liquid and vapor property lookups. Derived classes
 * set the grid bounds, increments and counts, then pass their float tables to the protected
 * interpolation helpers. A lookup turns pressure and a second coordinate (enthalpy, entropy or
 * temperature in °R) into grid indices, throwing FluidInputOutOfRangeException when a value is
 * outside its bounds, and clamps a four-point window around each index. CalculateInterpolatedValue
 * copies that 4 × 4 window and may patch cells with saturated values from the Bubble or Dew
 * engine. It then interpolates each pressure row along the second coordinate and interpolates
 * those four results across pressure. The saturation helpers choose the bubble or dew side by
 * comparing enthalpy or entropy with the critical point.
 */
using System;

namespace QUANOTO.Platform.Fluid;

internal abstract class PropertyEngineLiquidVapor
{
    /// <summary>
    /// Saturated-liquid engine, read by GetBubbleValue and by the liquid branches of the saturation
    /// helpers.
    /// </summary>
    internal readonly PropertyEngineBubble Bubble;

    /// <summary>
    /// Saturated-vapor engine, used for FluidState.Vapor and for enthalpy or entropy above the
    /// critical point.
    /// </summary>
    internal readonly PropertyEngineDew Dew;

    /// <summary>
    /// Same value as the -2 literal in GetStartIndex, so a window starts two grid points before the
    /// point's index.
    /// </summary>
    internal const int Offset = -2;

    /// <summary>
    /// Window width along each axis; the stack buffers hold Count values per axis and Count × Count
    /// cells, and GetStartIndex's literal 4 matches it.
    /// </summary>
    internal const int Count = 4;

    /// <summary>
    /// Spacing of the pressure grid; GetIndex divides the distance from MinPressure_psia by it, so
    /// it must be nonzero and match the table.
    /// </summary>
    protected double IncrementPressure;

    protected double MinPressure_psia;

    protected double MaxPressure_psia;

    protected int MaxPressureIndex;

    /// <summary>
    /// Enthalpy grid spacing and bounds; GetEnthalpyIndex rejects values outside Min..Max before
    /// dividing by the spacing.
    /// </summary>
    protected double IncrementEnthalpy;

    protected double MinEnthalpy_btuLBM;

    protected double MaxEnthalpy_btuLBM;

    /// <summary>
    /// Entropy grid spacing and bounds, used by GetEntropyIndex in the same way.
    /// </summary>
    protected double IncrementEntropy;

    protected double MinEntropy_btuLBMR;

    protected double MaxEntropy_btuLBMR;

    /// <summary>
    /// Temperature grid in °R; the _F pair below is used only in the out-of-range message, so
    /// derived classes must keep both pairs consistent.
    /// </summary>
    protected double IncrementTemperature;

    protected double MinTemperature_R;

    protected double MaxTemperature_R;

    protected double MinTemperature_F;

    protected double MaxTemperature_F;

    /// <summary>
    /// Column counts per second coordinate; each serves as the upper bound GetStartIndex clamps its
    /// window against.
    /// </summary>
    protected int ColumnsEnthalpy;

    protected int ColumnsEntropy;

    protected int ColumnsTemperature;

    /// <summary>
    /// Pressure row count; MaxRow (Rows - 1) is the bound for the instance pressure window.
    /// </summary>
    protected int Rows;

    /// <summary>
    /// GetSaturationEnthalpyAtPressure_btuLBM treats enthalpy below this as liquid and above it as
    /// vapor.
    /// </summary>
    internal abstract double EnthalpyCriticalPoint_btuLBM { get; }

    /// <summary>
    /// GetSaturationEntropyAtPressure_btuLBMR uses this as its liquid/vapor split.
    /// </summary>
    internal abstract double EntropyCriticalPoint_btuLBMR { get; }

    internal abstract double TemperatureCriticalPoint_R { get; }

    protected int MaxRow => Rows - 1;

    /// <summary>
    /// Lookups each derived engine implements; the protected helpers below take the same FluidState
    /// to choose bubble or dew saturated values and the liquid or vapor sanitizing rules.
    /// </summary>
    internal abstract double CalculateDensityFromPressureAndEnthalpy_lbmFT3(double pressure_psia, double enthalpy_btuLBM, FluidState state);

    internal abstract double CalculateDynamicViscosityFromPressureAndEnthalpy_lbmFTSEC(double pressure_psia, double enthalpy_btuLBM, FluidState state);

    internal abstract double CalculateEntropyFromPressureAndEnthalpy_btuLBMR(double pressure_psia, double enthalpy_btuLBM, FluidState state);

    internal abstract double CalculatePrandtlFromPressureAndEnthalpy(double pressure_psia, double enthalpy_btuLBM, FluidState state);

    internal abstract double CalculateSpecificHeatFromPressureAndEnthalpy_btuLBMR(double pressure_psia, double enthalpy_btuLBM, FluidState state);

    internal abstract double CalculateSurfaceTensionFromPressureAndEnthalpy_lbfFT(double pressure_psia, double enthalpy_btuLBM, FluidState state);

    internal abstract double CalculateTemperatureFromPressureAndEnthalpy_F(double pressure_psia, double enthalpy_btuLBM, FluidState state);

    internal abstract double CalculateThermalConductivityFromPressureAndEnthalpy_btuHOURFTR(double pressure_psia, double enthalpy_btuLBM, FluidState state);

    internal abstract double CalculateEnthalpyFromPressureAndEntropy_btuLBM(double pressure_psia, double entropy_btuLBMR, FluidState state);

    internal abstract double CalculateTemperatureFromPressureAndEntropy_F(double pressure_psia, double entropy_btuLBMR, FluidState state);

    internal abstract double CalculateEnthalpyFromPressureAndTemperature_btuLBM(double pressure_psia, double temperature_F, FluidState state);

    internal abstract double CalculateFreezingPointFromPressure_F(double pressure_psia);

    /// <summary>
    /// Stores the two saturation engines and marks grid settings as unknown with NaN or -1; derived
    /// constructors must assign real bounds, increments and counts before any index or window
    /// lookup.
    /// </summary>
    protected PropertyEngineLiquidVapor(PropertyEngineBubble bubble, PropertyEngineDew dew)
    {
        Bubble = bubble;
        Dew = dew;
        IncrementPressure = double.NaN;
        MaxPressure_psia = double.NaN;
        MaxPressureIndex = -1;
        IncrementEnthalpy = double.NaN;
        MinEnthalpy_btuLBM = double.NaN;
        MaxEnthalpy_btuLBM = double.NaN;
        IncrementEntropy = double.NaN;
        MinEntropy_btuLBMR = double.NaN;
        MaxEntropy_btuLBMR = double.NaN;
        IncrementTemperature = double.NaN;
        MinTemperature_R = double.NaN;
        MaxTemperature_R = double.NaN;
        MinTemperature_F = double.NaN;
        MaxTemperature_F = double.NaN;
        ColumnsEnthalpy = -1;
        ColumnsEntropy = -1;
        ColumnsTemperature = -1;
        Rows = -1;
    }

    /// <summary>
    /// Maps a value onto the grid by truncating its offset in increments and adding 1. Example: min
    /// 10, increment 5, value 22 gives (int)(12 / 5) = 2, so index 3. Callers range-check first, so
    /// the offset is not below min.
    /// </summary>
    protected static int GetIndex(double value, double min, double increment)
    {
        return (int)((value - min) / increment) + 1;
    }

    /// <summary>
    /// Checks the instance pressure bounds before indexing; the message shows the value and both
    /// bounds to one decimal.
    /// </summary>
    protected int GetPressureIndex(double pressure_psia)
    {
        if (!PropertyEngine.IsInRange(pressure_psia, MinPressure_psia, MaxPressure_psia))
        {
            throw new FluidInputOutOfRangeException($"Encountered fluid pressure outside of data bounds ({pressure_psia:f1} psia). Max: {MaxPressure_psia:f1} psia  Min: {MinPressure_psia:f1} psia");
        }

        return GetIndex(pressure_psia, MinPressure_psia, IncrementPressure);
    }

    /// <summary>
    /// Static form for tables with their own pressure grid, taking bounds and spacing as arguments
    /// instead of the fields.
    /// </summary>
    protected static int GetPressureIndex(double pressure_psia, double min_psia, double max_psia, double increment_psia)
    {
        if (!PropertyEngine.IsInRange(pressure_psia, min_psia, max_psia))
        {
            throw new FluidInputOutOfRangeException($"Encountered fluid pressure outside of data bounds ({pressure_psia:f1} psia). Max: {max_psia:f1} psia  Min: {min_psia:f1} psia");
        }

        return GetIndex(pressure_psia, min_psia, increment_psia);
    }

    protected int GetEnthalpyIndex(double enthalpy_btuLBM)
    {
        if (!PropertyEngine.IsInRange(enthalpy_btuLBM, MinEnthalpy_btuLBM, MaxEnthalpy_btuLBM))
        {
            throw new FluidInputOutOfRangeException($"Encountered fluid enthalpy outside of data bounds ({enthalpy_btuLBM:f1} BTU/lbm). Max: {MaxEnthalpy_btuLBM:f1} BTU/lbm  Min: {MinEnthalpy_btuLBM:f1} BTU/lbm");
        }

        return GetIndex(enthalpy_btuLBM, MinEnthalpy_btuLBM, IncrementEnthalpy);
    }

    protected int GetEntropyIndex(double entropy_btuLBMR)
    {
        if (!PropertyEngine.IsInRange(entropy_btuLBMR, MinEntropy_btuLBMR, MaxEntropy_btuLBMR))
        {
            throw new FluidInputOutOfRangeException($"Encountered fluid entropy outside of data bounds ({entropy_btuLBMR:f1} BTU/lbm·°R). Max: {MaxEntropy_btuLBMR:f1} BTU/lbm·°R  Min: {MinEntropy_btuLBMR:f1} BTU/lbm·°R");
        }

        return GetIndex(entropy_btuLBMR, MinEntropy_btuLBMR, IncrementEntropy);
    }

    /// <summary>
    /// Indexes in °R but reports the rejected value converted to °F next to the stored °F bounds.
    /// </summary>
    protected int GetTemperatureIndex(double temperature_R)
    {
        if (!PropertyEngine.IsInRange(temperature_R, MinTemperature_R, MaxTemperature_R))
        {
            throw new FluidInputOutOfRangeException($"Encountered fluid temperature outside of data bounds ({UnitConversions.Convert_RtoF(temperature_R):f1} °F). Max: {MaxTemperature_F:f1} °F  Min: {MinTemperature_F:f1} °F");
        }

        return GetIndex(temperature_R, MinTemperature_R, IncrementTemperature);
    }

    /// <summary>
    /// Picks the first index of a four-point window: two points back, floored at 0, and moved to
    /// max - 4 when the window would reach max. Example: index 3, max 20 gives 1 (window 1..4);
    /// index 19, max 20 gives 17, and 17 + 4 ≥ 20, so 16 (window 16..19). A max below 4 gives a
    /// negative start.
    /// </summary>
    internal static int GetStartIndex(int index, int max)
    {
        int start = Math.Max(0, index + -2);
        if (start + 4 >= max)
        {
            return max - 4;
        }

        return start;
    }

    /// <summary>
    /// Bounds by MaxRow rather than Rows, so the window's last row is at most Rows - 2.
    /// </summary>
    protected int GetPressureStartIndex(int index)
    {
        return GetStartIndex(index, MaxRow);
    }

    /// <summary>
    /// Static variant that also floors the start at 1, so row 0 of those tables never enters the
    /// window.
    /// </summary>
    protected static int GetPressureStartIndex(int index, int maxRow)
    {
        return Math.Max(1, GetStartIndex(index, maxRow));
    }

    /// <summary>
    /// Bounds by the full column count, so the window may end on the last enthalpy column.
    /// </summary>
    protected int GetEnthalpyStartIndex(int index)
    {
        return GetStartIndex(index, ColumnsEnthalpy);
    }

    protected int GetEntropyStartIndex(int index)
    {
        return GetStartIndex(index, ColumnsEntropy);
    }

    protected int GetTemperatureStartIndex(int index)
    {
        return GetStartIndex(index, ColumnsTemperature);
    }

    /// <summary>
    /// Density, enthalpy, entropy, temperature and pressure return true; every other property falls
    /// to default and returns false, which makes CalculateInterpolatedValue sanitize its window.
    /// </summary>
    internal static bool HasTwoPhaseValues(FluidProperty property)
    {
        switch (property)
        {
            case FluidProperty.Density:
            case FluidProperty.Enthalpy:
            case FluidProperty.Entropy:
            case FluidProperty.Temperature:
            case FluidProperty.Pressure:
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Below the critical enthalpy gives bubble enthalpy and Liquid, above gives dew enthalpy and
    /// Vapor. Only an exact match, or NaN (both comparisons are then false), returns the input
    /// unchanged with TwoPhase.
    /// </summary>
    internal double GetSaturationEnthalpyAtPressure_btuLBM(double pressure_psia, double enthalpy_btuLBM, out FluidState state)
    {
        if (enthalpy_btuLBM < EnthalpyCriticalPoint_btuLBM)
        {
            double result = Bubble.CalculateEnthalpyFromPressure_btuLBM(pressure_psia);
            state = FluidState.Liquid;
            return result;
        }
        if (enthalpy_btuLBM > EnthalpyCriticalPoint_btuLBM)
        {
            double result = Dew.CalculateEnthalpyFromPressure_btuLBM(pressure_psia);
            state = FluidState.Vapor;
            return result;
        }

        state = FluidState.TwoPhase;
        return enthalpy_btuLBM;
    }

    /// <summary>
    /// Entropy counterpart, with the same three outcomes decided against the critical entropy.
    /// </summary>
    internal double GetSaturationEntropyAtPressure_btuLBMR(double pressure_psia, double entropy_btuLBMR, out FluidState state)
    {
        if (entropy_btuLBMR < EntropyCriticalPoint_btuLBMR)
        {
            double result = Bubble.CalculateEntropyFromPressure_btuLBMR(pressure_psia);
            state = FluidState.Liquid;
            return result;
        }
        if (entropy_btuLBMR > EntropyCriticalPoint_btuLBMR)
        {
            double result = Dew.CalculateEntropyFromPressure_btuLBMR(pressure_psia);
            state = FluidState.Vapor;
            return result;
        }

        state = FluidState.TwoPhase;
        return entropy_btuLBMR;
    }

    /// <summary>
    /// Any state other than Vapor, including TwoPhase, reads the bubble side.
    /// </summary>
    internal double GetSaturatedValue(double pressure_psia, FluidState state, FluidProperty property)
    {
        if (state == FluidState.Vapor)
        {
            return GetDewValue(pressure_psia, property);
        }

        return GetBubbleValue(pressure_psia, property);
    }

    /// <summary>
    /// Computes the bubble-point temperature first and derives most properties from it; enthalpy
    /// and entropy come from pressure directly. Properties without a case, such as Pressure, return
    /// NaN.
    /// </summary>
    internal double GetBubbleValue(double pressure_psia, FluidProperty property)
    {
        double bubblePoint_F = Bubble.CalculateBubblePointFromPressure_F(pressure_psia);
        switch (property)
        {
            case FluidProperty.ConductivityThermal:
                return Bubble.CalculateThermalConductivityFromBubblePoint_btuHOURFTR(bubblePoint_F);
            case FluidProperty.Density:
                return Bubble.CalculateDensityFromBubblePoint_lbmFT3(bubblePoint_F);
            case FluidProperty.Enthalpy:
                return Bubble.CalculateEnthalpyFromPressure_btuLBM(pressure_psia);
            case FluidProperty.Entropy:
                return Bubble.CalculateEntropyFromPressure_btuLBMR(pressure_psia);
            case FluidProperty.Prandtl:
                return Bubble.CalculatePrandtlNumberFromBubblePoint(bubblePoint_F);
            case FluidProperty.SpecificHeat:
                return Bubble.CalculateSpecificHeatCapacityFromBubblePoint_btuLBMR(bubblePoint_F);
            case FluidProperty.SurfaceTension:
                return Bubble.CalculateSurfaceTensionFromBubblePoint_lbfFT(bubblePoint_F);
            case FluidProperty.Temperature:
                return bubblePoint_F;
            case FluidProperty.ViscosityDynamic:
                return Bubble.CalculateDynamicViscosityFromBubblePoint_lbmFTSEC(bubblePoint_F);
            default:
                return double.NaN;
        }
    }

    /// <summary>
    /// Mirror of GetBubbleValue on the dew line, with the same NaN default.
    /// </summary>
    internal double GetDewValue(double pressure_psia, FluidProperty property)
    {
        double dewPoint_F = Dew.CalculateDewPointFromPressure_F(pressure_psia);
        switch (property)
        {
            case FluidProperty.ConductivityThermal:
                return Dew.CalculateThermalConductivityFromDewPoint_btuHOURFTR(dewPoint_F);
            case FluidProperty.Density:
                return Dew.CalculateDensityFromDewPoint_lbmFT3(dewPoint_F);
            case FluidProperty.Enthalpy:
                return Dew.CalculateEnthalpyFromPressure_btuLBM(pressure_psia);
            case FluidProperty.Entropy:
                return Dew.CalculateEntropyFromPressure_btuLBMR(pressure_psia);
            case FluidProperty.Prandtl:
                return Dew.CalculatePrandtlNumberFromDewPoint(dewPoint_F);
            case FluidProperty.SpecificHeat:
                return Dew.CalculateSpecificHeatCapacityFromDewPoint_btuLBMR(dewPoint_F);
            case FluidProperty.SurfaceTension:
                return Dew.CalculateSurfaceTensionFromDewPoint_lbfFT(dewPoint_F);
            case FluidProperty.Temperature:
                return dewPoint_F;
            case FluidProperty.ViscosityDynamic:
                return Dew.CalculateDynamicViscosityFromDewPoint_lbmFTSEC(dewPoint_F);
            default:
                return double.NaN;
        }
    }

    /// <summary>
    /// Interpolates a pressure-enthalpy table (one section per enthalpy level, one row per
    /// pressure): a Count × Count window around the point, sanitized against the saturated value at
    /// each pressure, is interpolated along enthalpy for each pressure and then along pressure.
    /// </summary>
    protected double CalculateInterpolatedValueFromPressureAndEnthalpy(float[] pressures, float[] enthalpies, float[,] values, double pressure_psia, double enthalpy_btuLBM, FluidState state, FluidProperty property)
    {
        // The range checks inside the index calls run before the window is chosen, so out-of-range
        // input throws before any table is read.
        int pressureStart = GetPressureStartIndex(GetPressureIndex(pressure_psia));
        int enthalpyStart = GetEnthalpyStartIndex(GetEnthalpyIndex(enthalpy_btuLBM));
        return CalculateInterpolatedValue(pressures, enthalpies, values, pressureStart, enthalpyStart, pressure_psia, enthalpy_btuLBM, state, property);
    }

    /// <summary>
    /// The pressure-entropy twin of CalculateInterpolatedValueFromPressureAndEnthalpy.
    /// </summary>
    protected double CalculateInterpolatedValueFromPressureAndEntropy(float[] pressures, float[] entropies, float[,] values, double pressure_psia, double entropy_btuLBMR, FluidProperty property, FluidState state)
    {
        // Argument order differs here: property comes before state, unlike the enthalpy and
        // temperature helpers.
        int pressureStart = GetPressureStartIndex(GetPressureIndex(pressure_psia));
        int entropyStart = GetEntropyStartIndex(GetEntropyIndex(entropy_btuLBMR));
        return CalculateInterpolatedValue(pressures, entropies, values, pressureStart, entropyStart, pressure_psia, entropy_btuLBMR, state, property);
    }

    /// <summary>
    /// Enthalpy from a pressure-temperature table (one section per temperature level, in °R).
    /// Enthalpy is a two-phase property, so the window is not sanitized.
    /// </summary>
    protected double CalculateEnthalpyFromPressureAndTemperature_btuLBM(float[] pressures, float[] temperatures, float[,] enthalpies, double pressure_psia, double temperature_R, FluidState state)
    {
        // Temperature must already be in °R, because both the index and the interpolation use the
        // °R grid.
        int pressureStart = GetPressureStartIndex(GetPressureIndex(pressure_psia));
        int temperatureStart = GetTemperatureStartIndex(GetTemperatureIndex(temperature_R));
        return CalculateInterpolatedValue(pressures, temperatures, enthalpies, pressureStart, temperatureStart, pressure_psia, temperature_R, state, FluidProperty.Enthalpy);
    }

    private double CalculateInterpolatedValue(float[] pressures, float[] levels, float[,] values, int pressureStart, int levelStart, double pressure_psia, double level, FluidState state, FluidProperty property)
    {
        // The axis windows are copied from the float tables into doubles on the stack, starting at
        // the clamped start indices.
        Span<double> pressureWindow = stackalloc double[Count];
        Span<double> levelWindow = stackalloc double[Count];
        CopyValues(pressureWindow, pressures, Count, pressureStart);
        CopyValues(levelWindow, levels, Count, levelStart);

        // values is [level, pressure]; the window is laid out with one row per pressure.
        Span<double> window = stackalloc double[Count * Count];
        Span<double> transposed = stackalloc double[Count * Count];
        // transposed[i * Count + j] holds values[levelStart + i, pressureStart + j]; the loop
        // swaps the indices so window row i is pressure pressureStart + i and column j is level
        // levelStart + j, the layout the sanitizing and interpolation steps expect.
        CopyValues(transposed, new CommunityToolkit.HighPerformance.ReadOnlySpan2D<float>(values), Count, levelStart, pressureStart);
        for (int i = 0; i < Count; i++)
            for (int j = 0; j < Count; j++)
                window[i * Count + j] = transposed[j * Count + i];

        // Density is sanitized although it has two-phase values; the other two-phase properties
        // are interpolated as read. Saturated values are taken at the four window pressures.
        if (property == FluidProperty.Density || !HasTwoPhaseValues(property))
        {
            Span<double> saturated = stackalloc double[Count];
            CalculateSaturatedValues(saturated, pressureWindow, Count, state, property);
            SanitizeValues(window, saturated, Count, state, property);
        }

        // First pass gives, for each window pressure, the value at the requested level; the second
        // pass interpolates those four values across pressure.
        Span<double> atLevel = stackalloc double[Count];
        CalculateInterpolations(atLevel, window, levelWindow, level, Count);
        return PropertyEngine.DividedDifferenceInterpolation(pressureWindow, atLevel, pressure_psia);
    }

    /// <summary>
    /// Copies a count × count block starting at [offsetA, offsetB] into dst row by row.
    /// </summary>
    private static void CopyValues(Span<double> dst, CommunityToolkit.HighPerformance.ReadOnlySpan2D<float> src, int count, int offsetA, int offsetB)
    {
        for (int i = 0; i < count; i++)
        {
            for (int j = 0; j < count; j++)
            {
                dst[i * count + j] = src[i + offsetA, j + offsetB];
            }
        }
    }

    /// <summary>
    /// Copies count consecutive floats starting at offset, widening them to double.
    /// </summary>
    private static void CopyValues(Span<double> dst, ReadOnlySpan<float> src, int count, int offset)
    {
        for (int i = 0; i < count; i++)
        {
            dst[i] = src[i + offset];
        }
    }

    /// <summary>
    /// Treats yValues as count rows of count values and interpolates each row at x over the shared
    /// xValues, writing one result per row.
    /// </summary>
    private static void CalculateInterpolations(Span<double> dst, ReadOnlySpan<double> yValues, ReadOnlySpan<double> xValues, double x, int count)
    {
        for (int i = 0; i < count; i++)
        {
            ReadOnlySpan<double> yValues2 = yValues.Slice(i * count, count);
            dst[i] = PropertyEngine.DividedDifferenceInterpolation(xValues, yValues2, x);
        }
    }

    /// <summary>
    /// Queries the saturation engine once per window pressure, on the side picked by state.
    /// </summary>
    private void CalculateSaturatedValues(Span<double> dst, Span<double> pressures, int count, FluidState state, FluidProperty property)
    {
        for (int i = 0; i < count; i++)
        {
            dst[i] = GetSaturatedValue(pressures[i], state, property);
        }
    }

    /// <summary>
    /// Liquid gets the liquid rules; Vapor and TwoPhase both go to the vapor rules.
    /// </summary>
    private static void SanitizeValues(Span<double> values, ReadOnlySpan<double> saturated, int count, FluidState state, FluidProperty property)
    {
        if (state == FluidState.Liquid)
        {
            SanitizeLiquidValues(values, saturated, count, property);
        }
        else
        {
            SanitizeVaporValues(values, saturated, count, property);
        }
    }

    /// <summary>
    /// Walks each pressure row from the last level column back to the first. For density, a
    /// last-column cell more than 25 from the saturated value becomes that value, and any other
    /// cell more than 15 from the row's original last-column value is replaced by the value kept to
    /// its right.
    /// </summary>
    private static void SanitizeLiquidValues(Span<double> values, ReadOnlySpan<double> saturated, int count, FluidProperty property)
    {
        int last = count - 1;
        if (property == FluidProperty.Density)
        {
            // previous is always set while handling the last column of each row, so this 0.0 is
            // never written into the window.
            double previous = 0.0;
            for (int row = last; row > -1; row--)
            {
                // edge is read before any replacement, so after a last cell is replaced the rest
                // of the row is still compared with its original value.
                double edge = values[row * count + last];
                for (int column = last; column > -1; column--)
                {
                    double value = values[row * count + column];
                    // Example with saturated 60 and row 58, 59, 40, 61: 61 stays (1 off), 40 is 21
                    // off 61 and becomes 61, then 59 and 58 stay.
                    if (column == last && Math.Abs(value - saturated[row]) > 25.0)
                    {
                        values[row * count + column] = saturated[row];
                        previous = saturated[row];
                    }
                    else if (Math.Abs(value - edge) > 15.0)
                    {
                        values[row * count + column] = previous;
                    }
                    else
                    {
                        previous = value;
                    }
                }
            }

            return;
        }

        // For the other properties only NaN cells change: a NaN in the last column takes the
        // saturated value, and other NaNs copy the nearest filled value to their right, so an
        // all-NaN row becomes all saturated.
        if (!HasTwoPhaseValues(property))
        {
            double previous = 0.0;
            for (int row = last; row > -1; row--)
            {
                for (int column = last; column > -1; column--)
                {
                    double value = values[row * count + column];
                    if (column == last && double.IsNaN(value))
                    {
                        values[row * count + column] = saturated[row];
                        previous = saturated[row];
                    }
                    else if (double.IsNaN(value))
                    {
                        values[row * count + column] = previous;
                    }
                    else
                    {
                        previous = value;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Applies the same right-to-left NaN filling as the liquid case; vapor density and the other
    /// two-phase properties pass through unchanged.
    /// </summary>
    private static void SanitizeVaporValues(Span<double> values, ReadOnlySpan<double> saturated, int count, FluidProperty property)
    {
        int last = count - 1;
        if (!HasTwoPhaseValues(property))
        {
            double previous = 0.0;
            for (int row = last; row > -1; row--)
            {
                for (int column = last; column > -1; column--)
                {
                    double value = values[row * count + column];
                    if (column == last && double.IsNaN(value))
                    {
                        values[row * count + column] = saturated[row];
                        previous = saturated[row];
                    }
                    else if (double.IsNaN(value))
                    {
                        values[row * count + column] = previous;
                    }
                    else
                    {
                        previous = value;
                    }
                }
            }
        }
    }
}
