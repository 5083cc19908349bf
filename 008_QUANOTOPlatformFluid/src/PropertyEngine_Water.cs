/*
 * Provides the water property engine and fills, from one flat float buffer, the static tables that
 * its bubble, dew and liquid/vapor engines share. The constructor hands a two-phase engine and a
 * liquid/vapor engine to the base class and tags the instance as water, while the critical and
 * triple point overrides return the water constants. LoadData picks a loader by table type. Each
 * loader takes the lock of the engines whose fields it fills, returns early if its guard field is
 * already set, and otherwise slices the buffer into those fields.
 */
using System;

namespace QUANOTO.Platform.Fluid;

sealed class PropertyEngine_Water : PropertyEngineRefrigerant
{
    /// <summary>
    /// Each override returns a constant from FluidProperties_Water, so the limits and constants the
    /// base class sees use kelvin, MPa, kg/m3, J/kg, g/mol and kJ/kg-K.
    /// </summary>
    public override bool IsPureFluid => true;
    public override double TemperatureCritical_K => FluidProperties_Water.TemperatureCriticalPoint_K;
    public override double PressureCritical_MPa => FluidProperties_Water.PressureCriticalPoint_MPa;
    public override double DensityCritical_kgM3 => FluidProperties_Water.DensityCriticalPoint_kgM3;
    public override double EnthalpyCritical_jKG => FluidProperties_Water.EnthalpyCriticalPoint_jKG;
    public override double TemperatureTriplePoint_K => FluidProperties_Water.TemperatureTriplePoint_K;
    public override double PressureTriplePoint_MPa => FluidProperties_Water.PressureTriplePoint_MPa;
    public override double DensityTriplePoint_kgM3 => FluidProperties_Water.DensityTriplePoint_kgM3;
    public override double MolarMass_gMOL => FluidProperties_Water.MolarMass_gMOL;
    public override double GasConstant_kjKGK => FluidProperties_Water.GasConstant_kjKGK;

    /// <summary>
    /// Hands the water two-phase and liquid/vapor engines to the base constructor, then marks the
    /// instance as FluidType.Water.
    /// </summary>
    internal PropertyEngine_Water()
        : base(new PropertyEngineTwoPhase_Water(), new PropertyEngineLiquidVapor_Water())
    {
        Type = FluidType.Water;
    }

    /// <summary>
    /// Routes a table buffer to its loader by properties.Type. The buffer and properties must
    /// describe the same table, because each loader takes Rows, Columns and StackedWidth from
    /// properties to slice values.
    /// </summary>
    internal static void LoadData(ReadOnlySpan<float> values, FluidTableProperties properties)
    {
        switch (properties.Type)
        {
            case FluidTablePropertiesType.VariedSaturationTemperature:
                LoadVariedTemperature(values, properties);
                break;
            case FluidTablePropertiesType.VariedSaturationPressure:
                LoadVariedPressure(values, properties);
                break;
            case FluidTablePropertiesType.VariedPressureAndEnthalpy:
                LoadVariedPressureEnthalpy(values, properties);
                break;
            case FluidTablePropertiesType.VariedPressureAndEntropy:
                LoadVariedPressureEntropy(values, properties);
                break;
            case FluidTablePropertiesType.VariedPressureAndTemperature:
                LoadVariedPressureTemperature(values, properties);
                break;
            // Any Type outside the five named cases, such as an out-of-range integer cast to the
            // enum, throws instead of dropping the buffer without notice.
            default:
                throw new NotImplementedException($"Received unknown/invalid {nameof(FluidTablePropertiesType)} ({properties.Type}).");
        }
    }

    /// <summary>
    /// Fills the saturated bubble and dew columns from one saturation-temperature table. The bubble
    /// lock is taken before the dew lock, the same order LoadVariedPressure uses, so the two
    /// loaders can never each hold one lock while waiting on the other.
    /// </summary>
    internal static void LoadVariedTemperature(ReadOnlySpan<float> values, FluidTableProperties properties)
    {
        lock (PropertyEngineBubble_Water.Lock)
        {
            lock (PropertyEngineDew_Water.Lock)
            {
                // Only the dew temperature array is checked. Once a load has finished inside these
                // locks, later calls return here, so a second buffer changes nothing.
                if (PropertyEngineDew_Water.VariedDewPointTemperature_R is not null)
                    return;

                // start is an offset into values that grows by rows or rows * 2 before each call.
                // With rows = 100, the bubble temperature begins at 0, pressure at 100, density at
                // 200 and enthalpy at 400.
                var rows = properties.Rows;
                var start = 0;

                // Each field is passed by ref, so the call can assign the array it fills.
                CopyData(values, ref PropertyEngineBubble_Water.VariedBubblePointTemperature_R, start, rows);
                CopyData(values, ref PropertyEngineBubble_Water.VariedBubblePointPressure_psia, start += rows, rows);
                CopyData(values, ref PropertyEngineBubble_Water.VariedBubblePointDensity_lbmFT3, start += rows, rows);
                CopyData(values, ref PropertyEngineBubble_Water.VariedBubblePointEnthalpy_btuLBM, start += rows * 2, rows);
                CopyData(values, ref PropertyEngineBubble_Water.VariedBubblePointEntropy_btuLBMR, start += rows * 2, rows);
                CopyData(values, ref PropertyEngineBubble_Water.VariedBubblePointSpecificHeat_btuLBMR, start += rows * 2, rows);
                CopyData(values, ref PropertyEngineBubble_Water.VariedBubblePointThermalConductivity_btuHRFTR, start += rows * 2, rows);
                CopyData(values, ref PropertyEngineBubble_Water.VariedBubblePointDynamicViscosity_lbmFTSEC, start += rows * 2, rows);
                CopyData(values, ref PropertyEngineBubble_Water.VariedBubblePointPrandtlNumber, start += rows * 2, rows);
                CopyData(values, ref PropertyEngineBubble_Water.VariedBubblePointSurfaceTension_lbfFT, start += rows * 2, rows);

                // start = 0 resets the offset, so the dew columns are read from the same buffer
                // again from its first value. With rows = 100, dew pressure starts at 100 and dew
                // density at 300.
                CopyData(values, ref PropertyEngineDew_Water.VariedDewPointTemperature_R, start = 0, rows);
                CopyData(values, ref PropertyEngineDew_Water.VariedDewPointPressure_psia, start += rows, rows);
                CopyData(values, ref PropertyEngineDew_Water.VariedDewPointDensity_lbmFT3, start += rows * 2, rows);
                CopyData(values, ref PropertyEngineDew_Water.VariedDewPointEnthalpy_btuLBM, start += rows * 2, rows);
                CopyData(values, ref PropertyEngineDew_Water.VariedDewPointEntropy_btuLBMR, start += rows * 2, rows);
                CopyData(values, ref PropertyEngineDew_Water.VariedDewPointSpecificHeat_btuLBMR, start += rows * 2, rows);
                CopyData(values, ref PropertyEngineDew_Water.VariedDewPointThermalConductivity_btuHRFTR, start += rows * 2, rows);
                CopyData(values, ref PropertyEngineDew_Water.VariedDewPointDynamicViscosity_lbmFTSEC, start += rows * 2, rows);
                CopyData(values, ref PropertyEngineDew_Water.VariedDewPointPrandtlNumber, start += rows * 2, rows);
                CopyData(values, ref PropertyEngineDew_Water.VariedDewPointSurfaceTension_lbfFT, start += rows, rows);
            }
        }
    }

    /// <summary>
    /// Follows the same pattern for the saturation-pressure table, with five columns per side. It
    /// shares the bubble and dew locks, and their order, with LoadVariedTemperature.
    /// </summary>
    internal static void LoadVariedPressure(ReadOnlySpan<float> values, FluidTableProperties properties)
    {
        lock (PropertyEngineBubble_Water.Lock)
        {
            lock (PropertyEngineDew_Water.Lock)
            {
                if (PropertyEngineDew_Water.VariedPressureDewPoint_R is not null)
                    return;

                var rows = properties.Rows;
                var start = 0;

                // With rows = 100, the bubble columns start at 0, 100, 200, 400 and 600, and the
                // dew columns below start at 0, 100, 300, 500 and 700.
                CopyData(values, ref PropertyEngineBubble_Water.VariedPressureBubblePoint_R, start, rows);
                CopyData(values, ref PropertyEngineBubble_Water.VariedPressurePressure_psia, start += rows, rows);
                CopyData(values, ref PropertyEngineBubble_Water.VariedPressureDensity_lbmFT3, start += rows, rows);
                CopyData(values, ref PropertyEngineBubble_Water.VariedPressureEnthalpy_btuLBM, start += rows * 2, rows);
                CopyData(values, ref PropertyEngineBubble_Water.VariedPressureEntropy_btuLBMR, start += rows * 2, rows);

                CopyData(values, ref PropertyEngineDew_Water.VariedPressureDewPoint_R, start = 0, rows);
                CopyData(values, ref PropertyEngineDew_Water.VariedPressurePressure_psia, start += rows, rows);
                CopyData(values, ref PropertyEngineDew_Water.VariedPressureDensity_lbmFT3, start += rows * 2, rows);
                CopyData(values, ref PropertyEngineDew_Water.VariedPressureEnthalpy_btuLBM, start += rows * 2, rows);
                CopyData(values, ref PropertyEngineDew_Water.VariedPressureEntropy_btuLBMR, start += rows * 2, rows);
            }
        }
    }

    /// <summary>
    /// Fills the pressure–enthalpy grids while holding only the liquid/vapor lock.
    /// </summary>
    internal static void LoadVariedPressureEnthalpy(ReadOnlySpan<float> values, FluidTableProperties properties)
    {
        lock (PropertyEngineLiquidVapor_Water.Lock)
        {
            // The enthalpy axis is assigned last, after every grid, so a non-null value here means
            // an earlier call inside this lock finished the whole load.
            if (PropertyEngineLiquidVapor_Water.VariedPressureEnthalpyEnthalpy_btuLBM is not null)
                return;

            var rows = properties.Rows;
            var columns = properties.Columns;
            // cells is the size of one stacked section, rows times columns values; for example, 50
            // rows by 4 columns gives 200.
            var cells = properties.Rows * properties.Columns;
            var sections = properties.StackedWidth;
            var start = 0;

            // The pressure column is shared with LoadVariedPressureEntropy, so whichever of the
            // two runs first supplies it and the other leaves it as it is.
            if (PropertyEngineLiquidVapor_Water.VariedPressurePressure_psia is null)
                CopyData(values, ref PropertyEngineLiquidVapor_Water.VariedPressurePressure_psia, start, rows);

            // Grid calls also pass rows, columns and sections so that each call covers every
            // stacked section. start advances by rows between grid fields.
            CopyData(values, ref PropertyEngineLiquidVapor_Water.VariedPressureEnthalpyDensity_lbmFT3, start += rows * 2, rows, columns, sections);
            CopyData(values, ref PropertyEngineLiquidVapor_Water.VariedPressureEnthalpyTemperature_R, start += rows, rows, columns, sections);
            CopyData(values, ref PropertyEngineLiquidVapor_Water.VariedPressureEnthalpyEntropy_btuLBMR, start += rows, rows, columns, sections);
            CopyData(values, ref PropertyEngineLiquidVapor_Water.VariedPressureEnthalpyDynamicViscosity_lbmFTSEC, start += rows, rows, columns, sections);
            CopyData(values, ref PropertyEngineLiquidVapor_Water.VariedPressureEnthalpyPrandtlNumber, start += rows, rows, columns, sections);
            CopyData(values, ref PropertyEngineLiquidVapor_Water.VariedPressureEnthalpySpecificHeat_btuLBMR, start += rows, rows, columns, sections);
            CopyData(values, ref PropertyEngineLiquidVapor_Water.VariedPressureEnthalpySurfaceTension_lbfFT, start += rows, rows, columns, sections);
            CopyData(values, ref PropertyEngineLiquidVapor_Water.VariedPressureEnthalpyThermalConductivity_btuHOURFTR, start += rows, rows, columns, sections);

            // Reads one enthalpy value per section, starting at index rows and stepping by cells.
            // With rows = 50 and cells = 200, three sections read indices 50, 250 and 450.
            PropertyEngineLiquidVapor_Water.VariedPressureEnthalpyEnthalpy_btuLBM = new float[sections];
            for (int section = 0, index = rows; section < sections; section++, index += cells)
                PropertyEngineLiquidVapor_Water.VariedPressureEnthalpyEnthalpy_btuLBM[section] = values[index];
        }
    }

    /// <summary>
    /// Uses the same layout rules as LoadVariedPressureEnthalpy but fills only the temperature and
    /// enthalpy grids. The entropy axis is again assigned last and serves as the guard.
    /// </summary>
    internal static void LoadVariedPressureEntropy(ReadOnlySpan<float> values, FluidTableProperties properties)
    {
        lock (PropertyEngineLiquidVapor_Water.Lock)
        {
            if (PropertyEngineLiquidVapor_Water.VariedPressureEntropyEntropy_btuLBMR is not null)
                return;

            var rows = properties.Rows;
            var columns = properties.Columns;
            var cells = properties.Rows * properties.Columns;
            var sections = properties.StackedWidth;
            var start = 0;

            if (PropertyEngineLiquidVapor_Water.VariedPressurePressure_psia is null)
                CopyData(values, ref PropertyEngineLiquidVapor_Water.VariedPressurePressure_psia, start, rows);

            CopyData(values, ref PropertyEngineLiquidVapor_Water.VariedPressureEntropyTemperature_R, start += rows * 2, rows, columns, sections);
            CopyData(values, ref PropertyEngineLiquidVapor_Water.VariedPressureEntropyEnthalpy_btuLBM, start += rows, rows, columns, sections);

            PropertyEngineLiquidVapor_Water.VariedPressureEntropyEntropy_btuLBMR = new float[sections];
            for (int section = 0, index = rows; section < sections; section++, index += cells)
                PropertyEngineLiquidVapor_Water.VariedPressureEntropyEntropy_btuLBMR[section] = values[index];
        }
    }

    /// <summary>
    /// Fills the pressure–temperature table under the liquid/vapor lock. Its pressure column is its
    /// own field, separate from the shared one, and that field is the guard checked below.
    /// </summary>
    internal static void LoadVariedPressureTemperature(ReadOnlySpan<float> values, FluidTableProperties properties)
    {
        lock (PropertyEngineLiquidVapor_Water.Lock)
        {
            if (PropertyEngineLiquidVapor_Water.VariedPressureTemperaturePressure_psia is not null)
                return;

            var rows = properties.Rows;
            var columns = properties.Columns;
            var cells = properties.Rows * properties.Columns;
            var sections = properties.StackedWidth;
            var start = 0;

            CopyData(values, ref PropertyEngineLiquidVapor_Water.VariedPressureTemperaturePressure_psia, start, rows);
            CopyData(values, ref PropertyEngineLiquidVapor_Water.VariedPressureTemperatureEnthalpy_btuLBMR, start += rows * 2, rows, columns, sections);

            // Temperature axis values come from index rows, then rows + cells, rows + 2 * cells
            // and so on, one per stacked section. A StackedWidth of 0 leaves an empty array.
            PropertyEngineLiquidVapor_Water.VariedPressureTemperatureTemperature_R = new float[sections];
            for (int section = 0, index = rows; section < sections; section++, index += cells)
                PropertyEngineLiquidVapor_Water.VariedPressureTemperatureTemperature_R[section] = values[index];
        }
    }
}
