/*
 * Defines the R410A refrigerant engine. Its fixed critical, triple-point and molar constants come
 * from FluidProperties_R410A, and its constructor hands the base class a two-phase engine and a
 * liquid/vapor engine. The static loaders take flat float buffers described by
 * FluidTableProperties and fill the static tables of the R410A bubble, dew and liquid/vapor
 * engines; LoadData picks the loader by table type. Each loader holds the locks of the classes it
 * writes and returns at once when its check array is already set. As a result, repeated calls for
 * a table type do nothing after the first one completes.
 */
using System;
using System.Threading;

namespace QUANOTO.Platform.Fluid
{
    internal sealed class PropertyEngine_R410A : PropertyEngineRefrigerant
    {
        /// <summary>
        /// Reports a mixture rather than a pure fluid; the getters below each return the matching
        /// FluidProperties_R410A value in the units named.
        /// </summary>
        public override bool IsPureFluid
        {
            get { return false; }
        }
        public override double TemperatureCritical_K
        {
            get { return FluidProperties_R410A.TemperatureCriticalPoint_K; }
        }
        public override double PressureCritical_MPa
        {
            get { return FluidProperties_R410A.PressureCriticalPoint_MPa; }
        }
        public override double DensityCritical_kgM3
        {
            get { return FluidProperties_R410A.DensityCriticalPoint_kgM3; }
        }
        public override double EnthalpyCritical_jKG
        {
            get { return FluidProperties_R410A.EnthalpyCriticalPoint_jKG; }
        }
        public override double TemperatureTriplePoint_K
        {
            get { return FluidProperties_R410A.TemperatureTriplePoint_K; }
        }
        public override double PressureTriplePoint_MPa
        {
            get { return FluidProperties_R410A.PressureTriplePoint_MPa; }
        }
        public override double DensityTriplePoint_kgM3
        {
            get { return FluidProperties_R410A.DensityTriplePoint_kgM3; }
        }
        public override double MolarMass_gMOL
        {
            get { return FluidProperties_R410A.MolarMass_gMOL; }
        }
        public override double GasConstant_kjKGK
        {
            get { return FluidProperties_R410A.GasConstant_kjKGK; }
        }

        /// <summary>
        /// Every construction creates new two-phase and liquid/vapor engine instances for the base;
        /// the liquid/vapor tables are static, so all instances share them.
        /// </summary>
        internal PropertyEngine_R410A() :
            base(new PropertyEngineTwoPhase_R410A(), new PropertyEngineLiquidVapor_R410A())
        {
            Type = FluidType.R410A;
        }

        /// <summary>
        /// Dispatches one buffer by its declared table type; any type without a case throws
        /// NotImplementedException.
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
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Each column starts at offset c * rows and is rows long. Column 0 is the saturation
        /// temperature in Rankine, the axis for both engines. Bubble values sit in the odd columns
        /// 1 to 17 and dew values in the even columns 2 to 18. Both run in the order pressure,
        /// density, enthalpy, entropy, specific heat, conductivity, viscosity, Prandtl number and
        /// surface tension. With 100 rows, bubble density starts at values[300] and dew density at
        /// values[400].
        /// </summary>
        internal static void LoadVariedTemperature(ReadOnlySpan<float> values, FluidTableProperties properties)
        {
            using Lock.Scope bubbleLock = PropertyEngineBubble_R410A.Lock.EnterScope();
            using Lock.Scope dewLock = PropertyEngineDew_R410A.Lock.EnterScope();
            // Both lock scopes stay held until the method returns, including on this early return.
            // They are taken bubble first, then dew, the same order as LoadVariedPressure, so
            // these two loaders cannot deadlock each other. Checking only the dew axis is enough
            // because both engines are filled together under both locks.
            if (PropertyEngineDew_R410A.VariedDewPointTemperature_R is not null)
            {
                return; //Already set.
            }

            int rows = properties.Rows;
            PropertyEngine.CopyData(values, ref PropertyEngineBubble_R410A.VariedBubblePointTemperature_R, 0, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineBubble_R410A.VariedBubblePointPressure_psia, rows, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineBubble_R410A.VariedBubblePointDensity_lbmFT3, 3 * rows, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineBubble_R410A.VariedBubblePointEnthalpy_btuLBM, 5 * rows, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineBubble_R410A.VariedBubblePointEntropy_btuLBMR, 7 * rows, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineBubble_R410A.VariedBubblePointSpecificHeat_btuLBMR, 9 * rows, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineBubble_R410A.VariedBubblePointThermalConductivity_btuHRFTR, 11 * rows, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineBubble_R410A.VariedBubblePointDynamicViscosity_lbmFTSEC, 13 * rows, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineBubble_R410A.VariedBubblePointPrandtlNumber, 15 * rows, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineBubble_R410A.VariedBubblePointSurfaceTension_lbfFT, 17 * rows, rows);

            // The dew axis comes from the same column 0 as the bubble axis, so both engines use
            // identical temperature rows.
            PropertyEngine.CopyData(values, ref PropertyEngineDew_R410A.VariedDewPointTemperature_R, 0, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineDew_R410A.VariedDewPointPressure_psia, 2 * rows, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineDew_R410A.VariedDewPointDensity_lbmFT3, 4 * rows, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineDew_R410A.VariedDewPointEnthalpy_btuLBM, 6 * rows, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineDew_R410A.VariedDewPointEntropy_btuLBMR, 8 * rows, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineDew_R410A.VariedDewPointSpecificHeat_btuLBMR, 10 * rows, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineDew_R410A.VariedDewPointThermalConductivity_btuHRFTR, 12 * rows, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineDew_R410A.VariedDewPointDynamicViscosity_lbmFTSEC, 14 * rows, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineDew_R410A.VariedDewPointPrandtlNumber, 16 * rows, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineDew_R410A.VariedDewPointSurfaceTension_lbfFT, 18 * rows, rows);
        }

        /// <summary>
        /// Column 0 holds the bubble point and column 1 the dew point, both in Rankine, so each
        /// engine maps a pressure to its own saturation temperature. Column 2 is the pressure axis
        /// read by both engines. From column 3, bubble and dew alternate: density at 3 and 4,
        /// enthalpy at 5 and 6, entropy at 7 and 8.
        /// </summary>
        internal static void LoadVariedPressure(ReadOnlySpan<float> values, FluidTableProperties properties)
        {
            using Lock.Scope bubbleLock = PropertyEngineBubble_R410A.Lock.EnterScope();
            using Lock.Scope dewLock = PropertyEngineDew_R410A.Lock.EnterScope();
            // Keyed on the dew-point column, which like every array here is written while both
            // locks are held.
            if (PropertyEngineDew_R410A.VariedPressureDewPoint_R is not null)
            {
                return; //Already set.
            }

            int rows = properties.Rows;
            PropertyEngine.CopyData(values, ref PropertyEngineBubble_R410A.VariedPressureBubblePoint_R, 0, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineBubble_R410A.VariedPressurePressure_psia, 2 * rows, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineBubble_R410A.VariedPressureDensity_lbmFT3, 3 * rows, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineBubble_R410A.VariedPressureEnthalpy_btuLBM, 5 * rows, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineBubble_R410A.VariedPressureEntropy_btuLBMR, 7 * rows, rows);

            PropertyEngine.CopyData(values, ref PropertyEngineDew_R410A.VariedPressureDewPoint_R, rows, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineDew_R410A.VariedPressurePressure_psia, 2 * rows, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineDew_R410A.VariedPressureDensity_lbmFT3, 4 * rows, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineDew_R410A.VariedPressureEnthalpy_btuLBM, 6 * rows, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineDew_R410A.VariedPressureEntropy_btuLBMR, 8 * rows, rows);
        }

        /// <summary>
        /// The buffer stacks StackedWidth slices, each a block of columns * rows values laid out in
        /// columns. Column 0 is pressure and column 1 is the slice's enthalpy level. Density,
        /// temperature, entropy, viscosity, Prandtl number, specific heat, surface tension and
        /// conductivity fill columns 2 to 9. Each stacked CopyData call receives the property's
        /// offset within a slice together with the slice geometry.
        /// </summary>
        internal static void LoadVariedPressureEnthalpy(ReadOnlySpan<float> values, FluidTableProperties properties)
        {
            using Lock.Scope liquidVaporLock = PropertyEngineLiquidVapor_R410A.Lock.EnterScope();
            // This check keys on the enthalpy levels, which are written last, so it only passes
            // after a load has reached its end.
            if (PropertyEngineLiquidVapor_R410A.VariedPressureEnthalpyEnthalpy_btuLBM is not null)
            {
                return; //Already set.
            }

            int rows = properties.Rows;
            int columns = properties.Columns;
            int totalValuesPerPropertyArray = properties.Columns * rows;
            int totalDimensions = properties.StackedWidth;
            // This pressure axis is shared with LoadVariedPressureEntropy. Whichever of the two
            // runs first reads it from column 0 of the first slice, and both run under the same
            // lock.
            if (PropertyEngineLiquidVapor_R410A.VariedPressurePressure_psia is null)
            { //Only load this once.
                PropertyEngine.CopyData(values, ref PropertyEngineLiquidVapor_R410A.VariedPressurePressure_psia, 0, rows);
            }
            PropertyEngine.CopyData(values, ref PropertyEngineLiquidVapor_R410A.VariedPressureEnthalpyDensity_lbmFT3, 2 * rows, rows, columns, totalDimensions);
            PropertyEngine.CopyData(values, ref PropertyEngineLiquidVapor_R410A.VariedPressureEnthalpyTemperature_R, 3 * rows, rows, columns, totalDimensions);
            PropertyEngine.CopyData(values, ref PropertyEngineLiquidVapor_R410A.VariedPressureEnthalpyEntropy_btuLBMR, 4 * rows, rows, columns, totalDimensions);
            PropertyEngine.CopyData(values, ref PropertyEngineLiquidVapor_R410A.VariedPressureEnthalpyDynamicViscosity_lbmFTSEC, 5 * rows, rows, columns, totalDimensions);
            PropertyEngine.CopyData(values, ref PropertyEngineLiquidVapor_R410A.VariedPressureEnthalpyPrandtlNumber, 6 * rows, rows, columns, totalDimensions);
            PropertyEngine.CopyData(values, ref PropertyEngineLiquidVapor_R410A.VariedPressureEnthalpySpecificHeat_btuLBMR, 7 * rows, rows, columns, totalDimensions);
            PropertyEngine.CopyData(values, ref PropertyEngineLiquidVapor_R410A.VariedPressureEnthalpySurfaceTension_lbfFT, 8 * rows, rows, columns, totalDimensions);
            PropertyEngine.CopyData(values, ref PropertyEngineLiquidVapor_R410A.VariedPressureEnthalpyThermalConductivity_btuHOURFTR, 9 * rows, rows, columns, totalDimensions);

            //Pressure is single dimension. Get slice for current level (column).
            PropertyEngineLiquidVapor_R410A.VariedPressureEnthalpyEnthalpy_btuLBM = new float[totalDimensions];
            // Reads the first value of column 1 in every slice. With 40 rows and 10 columns, a
            // slice holds 400 values, so the levels come from values[40], values[440], values[840]
            // and so on.
            int count = rows;
            for (int i = 0; i < totalDimensions; i++)
            {
                PropertyEngineLiquidVapor_R410A.VariedPressureEnthalpyEnthalpy_btuLBM[i] = values[count];
                count += totalValuesPerPropertyArray;
            }
        }

        /// <summary>
        /// Uses the same stacked layout, with the slice's entropy level in column 1, temperature in
        /// column 2 and enthalpy in column 3.
        /// </summary>
        internal static void LoadVariedPressureEntropy(ReadOnlySpan<float> values, FluidTableProperties properties)
        {
            using Lock.Scope liquidVaporLock = PropertyEngineLiquidVapor_R410A.Lock.EnterScope();
            // Keyed on the entropy levels, which are written last, as in the enthalpy loader.
            if (PropertyEngineLiquidVapor_R410A.VariedPressureEntropyEntropy_btuLBMR is not null)
            {
                return; //Already set.
            }

            int rows = properties.Rows;
            int columns = properties.Columns;
            int totalValuesPerPropertyArray = properties.Columns * rows;
            int totalDimensions = properties.StackedWidth;
            if (PropertyEngineLiquidVapor_R410A.VariedPressurePressure_psia is null)
            { //Only load this once.
                PropertyEngine.CopyData(values, ref PropertyEngineLiquidVapor_R410A.VariedPressurePressure_psia, 0, rows);
            }
            PropertyEngine.CopyData(values, ref PropertyEngineLiquidVapor_R410A.VariedPressureEntropyTemperature_R, 2 * rows, rows, columns, totalDimensions);
            PropertyEngine.CopyData(values, ref PropertyEngineLiquidVapor_R410A.VariedPressureEntropyEnthalpy_btuLBM, 3 * rows, rows, columns, totalDimensions);

            //Pressure is single dimension. Get slice for current level (column).
            PropertyEngineLiquidVapor_R410A.VariedPressureEntropyEntropy_btuLBMR = new float[totalDimensions];
            // Level i is read from values[rows + i * columns * rows].
            int count = rows;
            for (int i = 0; i < totalDimensions; i++)
            {
                PropertyEngineLiquidVapor_R410A.VariedPressureEntropyEntropy_btuLBMR[i] = values[count];
                count += totalValuesPerPropertyArray;
            }
        }

        /// <summary>
        /// Uses the stacked layout, with the slice's temperature level in column 1 and
        /// VariedPressureTemperatureEnthalpy_btuLBMR from column 2. This table keeps its own
        /// pressure axis instead of the one shared by the enthalpy and entropy loaders.
        /// </summary>
        internal static void LoadVariedPressureTemperature(ReadOnlySpan<float> values, FluidTableProperties properties)
        {
            using Lock.Scope liquidVaporLock = PropertyEngineLiquidVapor_R410A.Lock.EnterScope();
            // Here the check keys on the pressure axis, the first array this loader writes.
            if (PropertyEngineLiquidVapor_R410A.VariedPressureTemperaturePressure_psia is not null)
            {
                return; //Already set.
            }

            int rows = properties.Rows;
            int columns = properties.Columns;
            int totalValuesPerPropertyArray = properties.Columns * rows;
            int totalDimensions = properties.StackedWidth;
            PropertyEngine.CopyData(values, ref PropertyEngineLiquidVapor_R410A.VariedPressureTemperaturePressure_psia, 0, rows);
            PropertyEngine.CopyData(values, ref PropertyEngineLiquidVapor_R410A.VariedPressureTemperatureEnthalpy_btuLBMR, 2 * rows, rows, columns, totalDimensions);

            //Pressure is single dimension. Get slice for current level (column).
            PropertyEngineLiquidVapor_R410A.VariedPressureTemperatureTemperature_R = new float[totalDimensions];
            // Temperature levels are gathered from each slice, stepping by columns * rows, as in
            // the other stacked loaders.
            int count = rows;
            for (int i = 0; i < totalDimensions; i++)
            {
                PropertyEngineLiquidVapor_R410A.VariedPressureTemperatureTemperature_R[i] = values[count];
                count += totalValuesPerPropertyArray;
            }
        }
    }
}
