/*
 * Builds the R454B property engine from its two-phase and liquid/vapor parts, reports R454B
 * constants, and loads lookup data into the static tables of the R454B bubble, dew and
 * liquid/vapor engines. LoadData receives one flat span of floats with a FluidTableProperties
 * description and dispatches on its type to a loader. Each loader takes the lock of the class it
 * fills and returns at once if its marker array is already set. Otherwise it copies consecutive
 * blocks of rows values, or stacked 2D slices, into the static arrays. Saturation loads lock
 * bubble first, then dew.
 */
using System;
using System.Threading;

namespace QUANOTO.Platform.Fluid
{
    /// <summary>
    /// A class that provide methods to calculate thermodynamic properties
    /// for the refrigerant R454B.
    /// </summary>
    internal sealed class PropertyEngine_R454B : PropertyEngineRefrigerant
    {
        #region Constructors

        /// <summary>
        /// Targeted constructor so that <see cref="PropertyEngine"/>
        /// can create child instance.
        /// </summary>
        internal PropertyEngine_R454B()
            : base(new PropertyEngineTwoPhase_R454B(), new PropertyEngineLiquidVapor_R454B())
        {
            // Records which fluid this engine serves; the R454B two-phase and liquid/vapor engines
            // were already handed to the base constructor.
            Type = FluidType.R454B;
        }

        #endregion // Constructors

        #region Properties

        /// <summary>
        /// R454B is a refrigerant blend, so it is not reported as a pure fluid.
        /// </summary>
        public override bool IsPureFluid => false;

        /// <summary>
        /// Each constant in this region is forwarded from FluidProperties_R454B in the unit named
        /// by the property.
        /// </summary>
        public override double TemperatureCritical_K => FluidProperties_R454B.TemperatureCriticalPoint_K;

        public override double PressureCritical_MPa => FluidProperties_R454B.PressureCriticalPoint_MPa;

        public override double DensityCritical_kgM3 => FluidProperties_R454B.DensityCriticalPoint_kgM3;

        /// <summary>
        /// Critical enthalpy in J/kg.
        /// </summary>
        public override double EnthalpyCritical_jKG => FluidProperties_R454B.EnthalpyCriticalPoint_jKG;

        public override double TemperatureTriplePoint_K => FluidProperties_R454B.TemperatureTriplePoint_K;

        public override double PressureTriplePoint_MPa => FluidProperties_R454B.PressureTriplePoint_MPa;

        public override double DensityTriplePoint_kgM3 => FluidProperties_R454B.DensityTriplePoint_kgM3;

        public override double MolarMass_gMOL => FluidProperties_R454B.MolarMass_gMOL;

        public override double GasConstant_kjKGK => FluidProperties_R454B.GasConstant_kjKGK;

        #endregion // Properties

        #region Methods

        /// <summary>
        /// Loads the supplied values into the relevant tables,
        /// based on the given <see cref="FluidTableProperties"/>.
        /// </summary>
        /// <param name="values">Values to be inserted.</param>
        /// <param name="properties">
        /// Describes what <paramref name="values"/>
        /// represent and how to structure them.
        /// </param>
        internal static void LoadData(ReadOnlySpan<float> values, FluidTableProperties properties)
        {
            // Each case returns after its loader finishes; any type outside the five handled here
            // throws NotImplementedException naming the value received.
            switch (properties.Type)
            {
                case FluidTablePropertiesType.VariedSaturationTemperature:
                    LoadVariedTemperature(values, properties);
                    return;
                case FluidTablePropertiesType.VariedSaturationPressure:
                    LoadVariedPressure(values, properties);
                    return;
                case FluidTablePropertiesType.VariedPressureAndEnthalpy:
                    LoadVariedPressureEnthalpy(values, properties);
                    return;
                case FluidTablePropertiesType.VariedPressureAndEntropy:
                    LoadVariedPressureEntropy(values, properties);
                    return;
                case FluidTablePropertiesType.VariedPressureAndTemperature:
                    LoadVariedPressureTemperature(values, properties);
                    return;
                default:
                    throw new NotImplementedException($"Received unknown/invalid {nameof(FluidTablePropertiesType)} ({properties.Type}).");
            }
        }

        /// <summary>
        /// Loads the data into <see cref="PropertyEngineBubble_R454B"/>
        /// and <see cref="PropertyEngineDew_R454B"/>.
        /// </summary>
        internal static void LoadVariedTemperature(ReadOnlySpan<float> values, FluidTableProperties properties)
        {
            using Lock.Scope bubbleLock = PropertyEngineBubble_R454B.Lock.EnterScope();
            using Lock.Scope dewLock = PropertyEngineDew_R454B.Lock.EnterScope();
            // Another thread may have finished this load while this one waited on the locks; a
            // non-null dew temperature array means the data is already in place, so nothing is
            // copied again. Both saturation loaders take the bubble lock before the dew lock.
            // Keeping that order stops two threads from each holding one lock while waiting for
            // the other.
            if (PropertyEngineDew_R454B.VariedDewPointTemperature_R is not null)
            {
                return;
            }

            // The span holds 19 blocks of rows values. Block 0 is the temperature column shared by
            // bubble and dew, odd blocks hold bubble properties, and even blocks from 2 to 18 hold
            // the matching dew properties; e.g. with rows = 100, bubble enthalpy is read from 500
            // to 599 and dew enthalpy from 600 to 699.
            int rows = properties.Rows;

            // Must be copied at the same time due to being stacked.
            PropertyEngine.CopyData(values, ref PropertyEngineBubble_R454B.VariedBubblePointTemperature_R, offset: 0, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineBubble_R454B.VariedBubblePointPressure_psia, offset: 1 * rows, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineBubble_R454B.VariedBubblePointDensity_lbmFT3, offset: 3 * rows, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineBubble_R454B.VariedBubblePointEnthalpy_btuLBM, offset: 5 * rows, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineBubble_R454B.VariedBubblePointEntropy_btuLBMR, offset: 7 * rows, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineBubble_R454B.VariedBubblePointSpecificHeat_btuLBMR, offset: 9 * rows, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineBubble_R454B.VariedBubblePointThermalConductivity_btuHRFTR, offset: 11 * rows, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineBubble_R454B.VariedBubblePointDynamicViscosity_lbmFTSEC, offset: 13 * rows, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineBubble_R454B.VariedBubblePointPrandtlNumber, offset: 15 * rows, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineBubble_R454B.VariedBubblePointSurfaceTension_lbfFT, offset: 17 * rows, rows);
            // Dew temperature reuses block 0, the same values as bubble temperature.
            PropertyEngine.CopyData(values, ref PropertyEngineDew_R454B.VariedDewPointTemperature_R, offset: 0 * rows, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineDew_R454B.VariedDewPointPressure_psia, offset: 2 * rows, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineDew_R454B.VariedDewPointDensity_lbmFT3, offset: 4 * rows, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineDew_R454B.VariedDewPointEnthalpy_btuLBM, offset: 6 * rows, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineDew_R454B.VariedDewPointEntropy_btuLBMR, offset: 8 * rows, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineDew_R454B.VariedDewPointSpecificHeat_btuLBMR, offset: 10 * rows, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineDew_R454B.VariedDewPointThermalConductivity_btuHRFTR, offset: 12 * rows, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineDew_R454B.VariedDewPointDynamicViscosity_lbmFTSEC, offset: 14 * rows, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineDew_R454B.VariedDewPointPrandtlNumber, offset: 16 * rows, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineDew_R454B.VariedDewPointSurfaceTension_lbfFT, offset: 18 * rows, rows);
        }

        /// <summary>
        /// Loads the data into <see cref="PropertyEngineBubble_R454B"/>
        /// and <see cref="PropertyEngineDew_R454B"/>.
        /// </summary>
        internal static void LoadVariedPressure(ReadOnlySpan<float> values, FluidTableProperties properties)
        {
            using Lock.Scope bubbleLock = PropertyEngineBubble_R454B.Lock.EnterScope();
            using Lock.Scope dewLock = PropertyEngineDew_R454B.Lock.EnterScope();
            // Same early return as the temperature loader, keyed on the dew point array.
            if (PropertyEngineDew_R454B.VariedPressureDewPoint_R is not null)
            {
                return;
            }

            // Here the span holds 9 blocks. Bubble and dew temperatures are in blocks 0 and 1 and
            // the shared pressure column is in block 2. Bubble and dew density, enthalpy and
            // entropy alternate in blocks 3 to 8.
            int rows = properties.Rows;

            // Must be copied at the same time due to being stacked.
            PropertyEngine.CopyData(values, ref PropertyEngineBubble_R454B.VariedPressureBubblePoint_R, offset: 0, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineBubble_R454B.VariedPressurePressure_psia, offset: 2 * rows, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineBubble_R454B.VariedPressureDensity_lbmFT3, offset: 3 * rows, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineBubble_R454B.VariedPressureEnthalpy_btuLBM, offset: 5 * rows, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineBubble_R454B.VariedPressureEntropy_btuLBMR, offset: 7 * rows, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineDew_R454B.VariedPressureDewPoint_R, offset: 1 * rows, rows);
            // Dew also reads block 2, so both engines get the same pressure values.
            PropertyEngine.CopyData(values, ref PropertyEngineDew_R454B.VariedPressurePressure_psia, offset: 2 * rows, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineDew_R454B.VariedPressureDensity_lbmFT3, offset: 4 * rows, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineDew_R454B.VariedPressureEnthalpy_btuLBM, offset: 6 * rows, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineDew_R454B.VariedPressureEntropy_btuLBMR, offset: 8 * rows, rows);
        }

        /// <summary>
        /// Loads the data into <see cref="PropertyEngineLiquidVapor_R454B"/>.
        /// </summary>
        internal static void LoadVariedPressureEnthalpy(ReadOnlySpan<float> values, FluidTableProperties properties)
        {
            using Lock.Scope @lock = PropertyEngineLiquidVapor_R454B.Lock.EnterScope();
            // The enthalpy axis is the marker and is assigned last, so a call after a completed
            // load returns here.
            if (PropertyEngineLiquidVapor_R454B.VariedPressureEnthalpyEnthalpy_btuLBM is not null)
            {
                return;
            }

            // scalarSize, columns times rows, is the distance in the span between consecutive
            // enthalpy axis values; width is how many such values there are.
            int rows = properties.Rows;
            int columns = properties.Columns;
            int scalarSize = properties.Columns * rows;
            int width = properties.StackedWidth;

            // The pressure axis is shared with the pressure-entropy tables, so it is copied only
            // when neither loader has filled it yet.
            if (PropertyEngineLiquidVapor_R454B.VariedPressurePressure_psia == null)
            {
                // Only the first array needs to be copied.
                PropertyEngine.CopyData(values, ref PropertyEngineLiquidVapor_R454B.VariedPressurePressure_psia,
                    offset: 0, rows);
            }

            // The eight property tables start at block offsets 2 * rows through 9 * rows; offset
            // rows is left for the enthalpy axis gathered below.
            PropertyEngine.CopyData(values, ref PropertyEngineLiquidVapor_R454B.VariedPressureEnthalpyDensity_lbmFT3,
                offsetDst: 2 * rows, rows, columns, width);
            PropertyEngine.CopyData(values, ref PropertyEngineLiquidVapor_R454B.VariedPressureEnthalpyTemperature_R,
                offsetDst: 3 * rows, rows, columns, width);
            PropertyEngine.CopyData(values, ref PropertyEngineLiquidVapor_R454B.VariedPressureEnthalpyEntropy_btuLBMR,
                offsetDst: 4 * rows, rows, columns, width);
            PropertyEngine.CopyData(values, ref PropertyEngineLiquidVapor_R454B.VariedPressureEnthalpyDynamicViscosity_lbmFTSEC,
                offsetDst: 5 * rows, rows, columns, width);
            PropertyEngine.CopyData(values, ref PropertyEngineLiquidVapor_R454B.VariedPressureEnthalpyPrandtlNumber,
                offsetDst: 6 * rows, rows, columns, width);
            PropertyEngine.CopyData(values, ref PropertyEngineLiquidVapor_R454B.VariedPressureEnthalpySpecificHeat_btuLBMR,
                offsetDst: 7 * rows, rows, columns, width);
            PropertyEngine.CopyData(values, ref PropertyEngineLiquidVapor_R454B.VariedPressureEnthalpySurfaceTension_lbfFT,
                offsetDst: 8 * rows, rows, columns, width);
            PropertyEngine.CopyData(values, ref PropertyEngineLiquidVapor_R454B.VariedPressureEnthalpyThermalConductivity_btuHOURFTR,
                offsetDst: 9 * rows, rows, columns, width);

            // The enthalpy axis takes the value at offset rows of each slice. With rows = 50 and
            // columns = 10, scalarSize is 500, so entries come from indexes 50, 550, 1050 and so
            // on, width times. The span must hold at least rows + (width - 1) * scalarSize + 1
            // values or the indexer throws. PropertyEngineLiquidVapor_R454B's constructor later
            // takes its enthalpy step from the first two entries.
            PropertyEngineLiquidVapor_R454B.VariedPressureEnthalpyEnthalpy_btuLBM = new float[width];
            int index = rows;
            for (int i = 0; i < width; i++)
            {
                PropertyEngineLiquidVapor_R454B.VariedPressureEnthalpyEnthalpy_btuLBM[i] = values[index];
                index += scalarSize;
            }
        }

        /// <summary>
        /// Loads the data into <see cref="PropertyEngineLiquidVapor_R454B"/>.
        /// </summary>
        internal static void LoadVariedPressureEntropy(ReadOnlySpan<float> values, FluidTableProperties properties)
        {
            using Lock.Scope @lock = PropertyEngineLiquidVapor_R454B.Lock.EnterScope();
            // Same pattern as the pressure-enthalpy loader, with the entropy axis as the marker,
            // which is also assigned last.
            if (PropertyEngineLiquidVapor_R454B.VariedPressureEntropyEntropy_btuLBMR is not null)
            {
                return;
            }

            int rows = properties.Rows;
            int columns = properties.Columns;
            int scalarSize = properties.Columns * rows;
            int width = properties.StackedWidth;

            // Fills the shared pressure axis only if the pressure-enthalpy loader has not already
            // done so.
            if (PropertyEngineLiquidVapor_R454B.VariedPressurePressure_psia == null)
            {
                // Only the first array needs to be copied.
                PropertyEngine.CopyData(values, ref PropertyEngineLiquidVapor_R454B.VariedPressurePressure_psia,
                    offset: 0, rows);
            }

            // Only two tables are loaded here: temperature from block offset 2 * rows and enthalpy
            // from 3 * rows.
            PropertyEngine.CopyData(values, ref PropertyEngineLiquidVapor_R454B.VariedPressureEntropyTemperature_R,
                offsetDst: 2 * rows, rows, columns, width);
            PropertyEngine.CopyData(values, ref PropertyEngineLiquidVapor_R454B.VariedPressureEntropyEnthalpy_btuLBM,
                offsetDst: 3 * rows, rows, columns, width);

            // The entropy axis is gathered the same way: one value at offset rows of each slice,
            // scalarSize apart.
            PropertyEngineLiquidVapor_R454B.VariedPressureEntropyEntropy_btuLBMR = new float[width];
            int index = rows;
            for (int i = 0; i < width; i++)
            {
                PropertyEngineLiquidVapor_R454B.VariedPressureEntropyEntropy_btuLBMR[i] = values[index];
                index += scalarSize;
            }
        }

        /// <summary>
        /// Loads the data into <see cref="PropertyEngineLiquidVapor_R454B"/>.
        /// </summary>
        internal static void LoadVariedPressureTemperature(ReadOnlySpan<float> values, FluidTableProperties properties)
        {
            using Lock.Scope @lock = PropertyEngineLiquidVapor_R454B.Lock.EnterScope();
            // Here the pressure axis itself is the marker. It is copied unconditionally because
            // this table does not use the axis shared by the other two loaders.
            if (PropertyEngineLiquidVapor_R454B.VariedPressureTemperaturePressure_psia is not null)
            {
                return;
            }

            int rows = properties.Rows;
            int columns = properties.Columns;
            int scalarSize = properties.Columns * rows;
            int width = properties.StackedWidth;
            PropertyEngine.CopyData(values, ref PropertyEngineLiquidVapor_R454B.VariedPressureTemperaturePressure_psia,
                offset: 0, rows);
            // The single enthalpy table starts at block offset 2 * rows.
            PropertyEngine.CopyData(values, ref PropertyEngineLiquidVapor_R454B.VariedPressureTemperatureEnthalpy_btuLBMR,
                offsetDst: 2 * rows, rows, columns, width);

            // The temperature axis, in Rankine, is gathered like the other axes;
            // PropertyEngineLiquidVapor_R454B converts incoming Fahrenheit to Rankine before
            // passing it to the interpolation.
            PropertyEngineLiquidVapor_R454B.VariedPressureTemperatureTemperature_R = new float[width];
            int index = rows;
            for (int i = 0; i < width; i++)
            {
                PropertyEngineLiquidVapor_R454B.VariedPressureTemperatureTemperature_R[i] = values[index];
                index += scalarSize;
            }
        }
        #endregion // Methods
    }
}
