/*
 * Serves R454B single-phase property lookups from static tables indexed by pressure and by
 * enthalpy, entropy or temperature. The loaders in PropertyEngine_R454B fill these tables under
 * Lock. The constructor calls PropertyEngine.InitializeEngines when the pressure, enthalpy or
 * entropy axis is still null. It then derives the grid steps, bounds and sizes from the first,
 * second and last axis entries. Each Calculate override passes the matching axes, one 2D table and
 * a FluidProperty tag to a base interpolation method, and temperatures are converted between
 * Rankine (stored) and Fahrenheit (public) on the way in or out.
 */
using System.Threading;

namespace QUANOTO.Platform.Fluid
{
    /// <summary>
    /// Provides access to the R454B Liquid/Vapor Lookup Tables.
    /// </summary>
    internal sealed class PropertyEngineLiquidVapor_R454B : PropertyEngineLiquidVapor
    {
        /// <summary>
        /// Targeted constructor so that only
        /// <see cref="PropertyEngine_R454B"/> can create
        /// <see cref="PropertyEngineLiquidVapor_R454B"/>
        /// and attach it to itself.
        /// </summary>
#pragma warning disable S3963 // "static" fields should be initialized inline (can't)
        internal PropertyEngineLiquidVapor_R454B()
            : base(new PropertyEngineBubble_R454B(), new PropertyEngineDew_R454B())
        {
            // Checks only the pressure, enthalpy and entropy axes; if any is null the engines are
            // initialized first, since indexing a null array in the block below would throw.
            if (Initialized == false)
            {
                PropertyEngine.InitializeEngines();
            }

            // NaN in IncrementPressure marks the derived grid values as not yet computed, and once
            // it is set this block is skipped. Every axis used below needs at least two entries,
            // because each step is entry 1 minus entry 0, which also assumes even spacing; e.g.
            // pressures 5, 10, 15 psia give IncrementPressure 5, MaxPressure_psia 15 and
            // MaxPressureIndex 2.
            if (double.IsNaN(IncrementPressure))
            {
                IncrementPressure = VariedPressurePressure_psia[1] - VariedPressurePressure_psia[0];
                MaxPressure_psia = VariedPressurePressure_psia[^1];
                MaxPressureIndex = VariedPressurePressure_psia.Length - 1;

                // The density table's first dimension is taken as the enthalpy column count and
                // its second as Rows. MaxEnthalpy_btuLBM then reads the enthalpy axis at
                // ColumnsEnthalpy - 1, so that axis must hold at least as many entries as the
                // table's first dimension.
                ColumnsEnthalpy = VariedPressureEnthalpyDensity_lbmFT3.GetLength(0);
                Rows = VariedPressureEnthalpyDensity_lbmFT3.GetLength(1);
                IncrementEnthalpy = VariedPressureEnthalpyEnthalpy_btuLBM[1] - VariedPressureEnthalpyEnthalpy_btuLBM[0];
                MinEnthalpy_btuLBM = VariedPressureEnthalpyEnthalpy_btuLBM[0];
                MaxEnthalpy_btuLBM = VariedPressureEnthalpyEnthalpy_btuLBM[ColumnsEnthalpy - 1];

                // For a one-dimensional array GetLength(0) is simply its length, so ColumnsEntropy
                // and ColumnsTemperature are the axis lengths.
                ColumnsEntropy = VariedPressureEntropyEntropy_btuLBMR.GetLength(0);
                IncrementEntropy = VariedPressureEntropyEntropy_btuLBMR[1] - VariedPressureEntropyEntropy_btuLBMR[0];
                MinEntropy_btuLBMR = VariedPressureEntropyEntropy_btuLBMR[0];
                MaxEntropy_btuLBMR = VariedPressureEntropyEntropy_btuLBMR[^1];

                ColumnsTemperature = VariedPressureTemperatureTemperature_R.GetLength(0);
                IncrementTemperature = VariedPressureTemperatureTemperature_R[1] - VariedPressureTemperatureTemperature_R[0];
                MinTemperature_R = VariedPressureTemperatureTemperature_R[0];
                MaxTemperature_R = VariedPressureTemperatureTemperature_R[^1];
                // The temperature axis is in Rankine, so the Fahrenheit bounds are derived from
                // its two ends.
                MinTemperature_F = UnitConversions.Convert_RtoF(MinTemperature_R);
                MaxTemperature_F = UnitConversions.Convert_RtoF(MaxTemperature_R);
            }
        }
#pragma warning restore S3963 // "static" fields should be initialized inline (can't)

        #region Fields

        /// <summary>
        /// The loaders in PropertyEngine_R454B take this lock while filling the tables below, so
        /// only one thread populates them and a repeated load returns early.
        /// </summary>
        internal static readonly Lock Lock = new();
        /// <summary>
        /// Pressure axis shared by the pressure-enthalpy and pressure-entropy tables; whichever of
        /// those two loaders runs first fills it.
        /// </summary>
        internal static float[] VariedPressurePressure_psia = null;
        /// <summary>
        /// Enthalpy axis of the pressure-enthalpy tables; its loader assigns it last and also uses
        /// it as the already-loaded marker.
        /// </summary>
        internal static float[] VariedPressureEnthalpyEnthalpy_btuLBM = null;
        /// <summary>
        /// Pressure-enthalpy property tables; the constructor treats the first dimension as
        /// enthalpy columns and the second as pressure rows.
        /// </summary>
        internal static float[,] VariedPressureEnthalpyDensity_lbmFT3 = null;
        internal static float[,] VariedPressureEnthalpyTemperature_R = null;
        internal static float[,] VariedPressureEnthalpyEntropy_btuLBMR = null;
        internal static float[,] VariedPressureEnthalpyDynamicViscosity_lbmFTSEC = null;
        internal static float[,] VariedPressureEnthalpyPrandtlNumber = null;
        internal static float[,] VariedPressureEnthalpySpecificHeat_btuLBMR = null;
        internal static float[,] VariedPressureEnthalpySurfaceTension_lbfFT = null;
        internal static float[,] VariedPressureEnthalpyThermalConductivity_btuHOURFTR = null;

        /// <summary>
        /// Pressure-entropy tables, which use VariedPressurePressure_psia as their pressure axis.
        /// </summary>
        internal static float[] VariedPressureEntropyEntropy_btuLBMR = null;
        internal static float[,] VariedPressureEntropyEnthalpy_btuLBM = null;
        internal static float[,] VariedPressureEntropyTemperature_R = null;

        /// <summary>
        /// Pressure-temperature tables keep their own pressure axis, which the
        /// enthalpy-from-temperature lookup uses instead of VariedPressurePressure_psia; the
        /// temperature axis is in Rankine.
        /// </summary>
        internal static float[] VariedPressureTemperaturePressure_psia = null;
        internal static float[] VariedPressureTemperatureTemperature_R = null;
        internal static float[,] VariedPressureTemperatureEnthalpy_btuLBMR = null;

        #endregion // Fields

        #region Properties

        /// <summary>
        /// True only when the three axes tested below are non-null; the 2D tables and the
        /// pressure-temperature tables are not checked.
        /// </summary>
        private static bool Initialized
        {
            get
            {
                return VariedPressurePressure_psia is not null
                    && VariedPressureEnthalpyEnthalpy_btuLBM is not null
                    && VariedPressureEntropyEntropy_btuLBMR is not null;
            }
        }

        /// <summary>
        /// Specific enthalpy (btu/lbm).
        /// </summary>
        internal override double EnthalpyCriticalPoint_btuLBM
        {
            get
            {
                // Critical-point values are read from FluidProperties_R454B, not from the lookup
                // tables.
                return FluidProperties_R454B.EnthalpyCriticalPoint_btuLBM;
            }
        }

        /// <summary>
        /// Specific entropy (btu/lbm-R).
        /// </summary>
        internal override double EntropyCriticalPoint_btuLBMR
        {
            get
            {
                return FluidProperties_R454B.EntropyCriticalPoint_btuLBMR;
            }
        }

        /// <summary>
        /// Temperature (R).
        /// </summary>
        internal override double TemperatureCriticalPoint_R
        {
            get
            {
                return FluidProperties_R454B.TemperatureCriticalPoint_R;
            }
        }

        #endregion // Properties

        #region Methods

        /// <summary>
        /// Calculates the density at the given pressure and enthalpy.
        /// </summary>
        internal override double CalculateDensityFromPressureAndEnthalpy_lbmFT3(double pressure_psia, double enthalpy_btuLBM, FluidState state)
        {
            // Every pressure-enthalpy lookup shares the same two axes and differs only in the
            // table and FluidProperty it passes. This base method takes state before the property,
            // while the pressure-entropy method takes it after.
            return CalculateInterpolatedValueFromPressureAndEnthalpy(VariedPressurePressure_psia,
                VariedPressureEnthalpyEnthalpy_btuLBM, VariedPressureEnthalpyDensity_lbmFT3, pressure_psia, enthalpy_btuLBM, state, FluidProperty.Density);
        }

        /// <summary>
        /// Calculates the dynamic viscosity at the given pressure and enthalpy.
        /// </summary>
        internal override double CalculateDynamicViscosityFromPressureAndEnthalpy_lbmFTSEC(double pressure_psia, double enthalpy_btuLBM, FluidState state)
        {
            return CalculateInterpolatedValueFromPressureAndEnthalpy(VariedPressurePressure_psia,
                VariedPressureEnthalpyEnthalpy_btuLBM, VariedPressureEnthalpyDynamicViscosity_lbmFTSEC, pressure_psia, enthalpy_btuLBM, state, FluidProperty.ViscosityDynamic);
        }

        /// <summary>
        /// Calculates the entropy at the given pressure and enthalpy.
        /// </summary>
        internal override double CalculateEntropyFromPressureAndEnthalpy_btuLBMR(double pressure_psia, double enthalpy_btuLBM, FluidState state)
        {
            return CalculateInterpolatedValueFromPressureAndEnthalpy(VariedPressurePressure_psia,
                VariedPressureEnthalpyEnthalpy_btuLBM, VariedPressureEnthalpyEntropy_btuLBMR, pressure_psia, enthalpy_btuLBM, state, FluidProperty.Entropy);
        }

        /// <summary>
        /// Calculates the Prandtl number at the given pressure and enthalpy.
        /// </summary>
        internal override double CalculatePrandtlFromPressureAndEnthalpy(double pressure_psia, double enthalpy_btuLBM, FluidState state)
        {
            return CalculateInterpolatedValueFromPressureAndEnthalpy(VariedPressurePressure_psia,
                VariedPressureEnthalpyEnthalpy_btuLBM, VariedPressureEnthalpyPrandtlNumber, pressure_psia, enthalpy_btuLBM, state, FluidProperty.Prandtl);
        }

        /// <summary>
        /// Calculates the specific heat at the given pressure and enthalpy.
        /// </summary>
        internal override double CalculateSpecificHeatFromPressureAndEnthalpy_btuLBMR(double pressure_psia, double enthalpy_btuLBM, FluidState state)
        {
            return CalculateInterpolatedValueFromPressureAndEnthalpy(VariedPressurePressure_psia,
                VariedPressureEnthalpyEnthalpy_btuLBM, VariedPressureEnthalpySpecificHeat_btuLBMR, pressure_psia, enthalpy_btuLBM, state, FluidProperty.SpecificHeat);
        }

        /// <summary>
        /// Calculates the surface tension at the given pressure and enthalpy.
        /// </summary>
        /// <returns>Surface tension of the refrigerant (lbf/ft).</returns>
        internal override double CalculateSurfaceTensionFromPressureAndEnthalpy_lbfFT(double pressure_psia, double enthalpy_btuLBM, FluidState state)
        {
            return CalculateInterpolatedValueFromPressureAndEnthalpy(VariedPressurePressure_psia,
                VariedPressureEnthalpyEnthalpy_btuLBM, VariedPressureEnthalpySurfaceTension_lbfFT, pressure_psia, enthalpy_btuLBM, state, FluidProperty.SurfaceTension);
        }

        /// <summary>
        /// Calculates the temperature at the given pressure and enthalpy.
        /// </summary>
        /// <returns>Temperature of the refrigerant (F).</returns>
        internal override double CalculateTemperatureFromPressureAndEnthalpy_F(double pressure_psia, double enthalpy_btuLBM, FluidState state)
        {
            // The temperature table is in Rankine, so the interpolated value is converted to
            // Fahrenheit before it is returned; e.g. 500 R becomes about 40.33 F.
            double temperature_R = CalculateInterpolatedValueFromPressureAndEnthalpy(VariedPressurePressure_psia,
                VariedPressureEnthalpyEnthalpy_btuLBM, VariedPressureEnthalpyTemperature_R, pressure_psia, enthalpy_btuLBM, state, FluidProperty.Temperature);
            return UnitConversions.Convert_RtoF(temperature_R);
        }

        /// <summary>
        /// Calculates the thermal conductivity at the given pressure and enthalpy.
        /// </summary>
        internal override double CalculateThermalConductivityFromPressureAndEnthalpy_btuHOURFTR(double pressure_psia, double enthalpy_btuLBM, FluidState state)
        {
            return CalculateInterpolatedValueFromPressureAndEnthalpy(VariedPressurePressure_psia,
                VariedPressureEnthalpyEnthalpy_btuLBM, VariedPressureEnthalpyThermalConductivity_btuHOURFTR, pressure_psia, enthalpy_btuLBM, state, FluidProperty.ConductivityThermal);
        }

        /// <summary>
        /// Calculates the enthalpy at the given pressure and entropy.
        /// </summary>
        /// <returns>Enthalpy of the refrigerant (btu/lbm).</returns>
        internal override double CalculateEnthalpyFromPressureAndEntropy_btuLBM(
            double pressure_psia, double entropy_btuLBMR, FluidState state)
        {
            // Interpolates enthalpy over the entropy axis together with the shared pressure axis.
            return CalculateInterpolatedValueFromPressureAndEntropy(VariedPressurePressure_psia,
                VariedPressureEntropyEntropy_btuLBMR, VariedPressureEntropyEnthalpy_btuLBM, pressure_psia, entropy_btuLBMR, FluidProperty.Enthalpy, state);
        }

        /// <summary>
        /// Calculates the temperature at the given pressure and entropy.
        /// </summary>
        /// <returns>The temperature of the refrigerant (F).</returns>
        internal override double CalculateTemperatureFromPressureAndEntropy_F(double pressure_psia, double entropy_btuLBMR, FluidState state)
        {
            // Applies the same Rankine-to-Fahrenheit conversion as the pressure-enthalpy
            // temperature lookup.
            double temperature_R = CalculateInterpolatedValueFromPressureAndEntropy(VariedPressurePressure_psia,
                VariedPressureEntropyEntropy_btuLBMR, VariedPressureEntropyTemperature_R, pressure_psia, entropy_btuLBMR, FluidProperty.Temperature, state);
            return UnitConversions.Convert_RtoF(temperature_R);
        }

        /// <summary>
        /// Calculates the enthalpy at the given pressure and temperature.
        /// </summary>
        /// <returns>Enthalpy of the refrigerant (btu/lbm).</returns>
        internal override double CalculateEnthalpyFromPressureAndTemperature_btuLBM(double pressure_psia, double temperature_F, FluidState state)
        {
            // The input is in Fahrenheit but the temperature axis is in Rankine, so it is
            // converted first; e.g. 40 F becomes 499.67 R. The base overload then receives the
            // pressure-temperature table's own pressure axis.
            double temperature_R = UnitConversions.Convert_FtoR(temperature_F);
            return CalculateEnthalpyFromPressureAndTemperature_btuLBM(VariedPressureTemperaturePressure_psia,
                VariedPressureTemperatureTemperature_R, VariedPressureTemperatureEnthalpy_btuLBMR, pressure_psia, temperature_R, state);
        }

        /// <summary>
        /// Calculates the freezing point at the given pressure.
        /// </summary>
        /// <param name="pressure_psia">Pressure (psia).</param>
        /// <returns>Freezing point (F).</returns>
        internal override double CalculateFreezingPointFromPressure_F(double pressure_psia)
        {
            // Freezing point not used for refrigerants.
            return double.NaN;
        }
        #endregion // Methods
    }
}
