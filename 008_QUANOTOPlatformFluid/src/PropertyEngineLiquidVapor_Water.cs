/*
 * Looks up water properties from two-dimensional grids keyed by pressure and by one more quantity:
 * enthalpy, entropy or temperature. The base constructor receives fresh bubble-point and dew-point
 * engines, which are built before this constructor body runs. The body then ensures the static
 * tables are loaded and derives steps, counts and limits for each grid. Each override passes a
 * pressure axis, a second axis, one grid, the caller's FluidState and a FluidProperty tag to a
 * base helper; temperature results are turned from Rankine into Fahrenheit. The enthalpy lookup
 * from temperature first rejects inputs below a pressure-dependent freezing point computed here.
 */
using System;
using CommunityToolkit.HighPerformance;

namespace QUANOTO.Platform.Fluid {
    internal sealed class PropertyEngineLiquidVapor_Water : PropertyEngineLiquidVapor {
        internal static readonly System.Threading.Lock Lock = new();

        #region Critical Points

        /// <summary>
        /// The critical-point values are forwarded from FluidProperties_Water rather than being
        /// stored by this engine.
        /// </summary>
        internal override double EnthalpyCriticalPoint_btuLBM { get { return FluidProperties_Water.EnthalpyCriticalPoint_btuLBM; } }
        internal override double EntropyCriticalPoint_btuLBMR { get { return FluidProperties_Water.EntropyCriticalPoint_btuLBMR; } }
        internal override double TemperatureCriticalPoint_R   { get { return FluidProperties_Water.TemperatureCriticalPoint_R;   } }

        #endregion

        #region Varied Point Data

        /// <summary>
        /// This pressure axis is shared by the pressure-enthalpy and pressure-entropy lookups; the
        /// pressure-temperature lookup uses its own axis, VariedPressureTemperaturePressure_psia.
        /// </summary>
        internal static float[] VariedPressurePressure_psia = null;

        internal static float[]         VariedPressureEnthalpyEnthalpy_btuLBM              = null;
        /// <summary>
        /// The grids are read as [column on the second axis, row], going by how the constructor
        /// takes their dimensions.
        /// </summary>
        internal static float[,] VariedPressureEnthalpyDensity_lbmFT3               = null;
        internal static float[,] VariedPressureEnthalpyTemperature_R                = null;
        internal static float[,] VariedPressureEnthalpyEntropy_btuLBMR              = null;
        internal static float[,] VariedPressureEnthalpyDynamicViscosity_lbmFTSEC    = null;
        internal static float[,] VariedPressureEnthalpyPrandtlNumber                = null;
        internal static float[,] VariedPressureEnthalpySpecificHeat_btuLBMR         = null;
        internal static float[,] VariedPressureEnthalpySurfaceTension_lbfFT         = null;
        internal static float[,] VariedPressureEnthalpyThermalConductivity_btuHOURFTR = null;

        internal static float[] VariedPressureEntropyEntropy_btuLBMR = null;

        /// <summary>
        /// These grids pair with the VariedPressureEntropyEntropy_btuLBMR axis.
        /// </summary>
        internal static float[,] VariedPressureEntropyEnthalpy_btuLBM    = null;
        internal static float[,] VariedPressureEntropyTemperature_R      = null;

        /// <summary>
        /// This pressure-temperature grid is used only for the enthalpy lookup from pressure and
        /// temperature.
        /// </summary>
        internal static float[] VariedPressureTemperaturePressure_psia  = null;
        internal static float[] VariedPressureTemperatureTemperature_R  = null;

        internal static float[,] VariedPressureTemperatureEnthalpy_btuLBMR = null;

        #endregion

        /// <summary>
        /// Three arrays are checked to decide whether table loading must run.
        /// </summary>
        private static bool Initialized =>
            VariedPressurePressure_psia          != null &&
            VariedPressureEnthalpyEnthalpy_btuLBM != null &&
            VariedPressureEntropyEntropy_btuLBMR  != null;

        /// <summary>
        /// The base initializer's arguments are evaluated first, so the bubble and dew engines have
        /// run their own checks and setup before the check in this body.
        /// </summary>
        internal PropertyEngineLiquidVapor_Water()
            : base(new PropertyEngineBubble_Water(), new PropertyEngineDew_Water()) {
            // Force initialization of the PropertyEngine classes.
            if (!Initialized) PropertyEngine.InitializeEngines();

            // Setup runs only while IncrementPressure is NaN and covers four axes: pressure,
            // enthalpy, entropy and temperature.
            if (double.IsNaN(IncrementPressure)) {
                // Here the pressure step is kept as is, not as the reciprocal that the bubble and
                // dew engines store; a 0.5 psia step stays 0.5.
                IncrementPressure                       = VariedPressurePressure_psia[1] - VariedPressurePressure_psia[0];
                MaxPressure_psia                        = VariedPressurePressure_psia[VariedPressurePressure_psia.Length - 1];
                MaxPressureIndex                        = VariedPressurePressure_psia.Length - 1;

                // Setup enthalpy-vapor properties.
                ColumnsEnthalpy                         = VariedPressureEnthalpyDensity_lbmFT3.GetLength(0);
                // Both counts come from the density grid alone, and every other pressure-enthalpy
                // grid is read with them, so all of these grids must share its shape.
                // MaxEnthalpy_btuLBM indexes the enthalpy axis with ColumnsEnthalpy - 1, so that
                // axis needs at least as many entries as dimension 0.
                Rows                                    = VariedPressureEnthalpyDensity_lbmFT3.GetLength(1);
                // Each step comes from the first two entries of its axis, so each axis must be
                // evenly spaced.
                IncrementEnthalpy                       = VariedPressureEnthalpyEnthalpy_btuLBM[1] - VariedPressureEnthalpyEnthalpy_btuLBM[0];
                MinEnthalpy_btuLBM                      = 0;
                MaxEnthalpy_btuLBM                      = VariedPressureEnthalpyEnthalpy_btuLBM[ColumnsEnthalpy - 1];

                // Setup entropy-vapor properties.
                ColumnsEntropy                          = VariedPressureEntropyEntropy_btuLBMR.GetLength(0);
                IncrementEntropy                        = VariedPressureEntropyEntropy_btuLBMR[1] - VariedPressureEntropyEntropy_btuLBMR[0];
                MinEntropy_btuLBMR                      = 0;
                MaxEntropy_btuLBMR                      = VariedPressureEntropyEntropy_btuLBMR[ColumnsEntropy - 1];

                // Setup temperature-vapor properties.
                ColumnsTemperature                      = VariedPressureTemperatureTemperature_R.GetLength(0);
                IncrementTemperature                    = VariedPressureTemperatureTemperature_R[1] - VariedPressureTemperatureTemperature_R[0];
                // The temperature limits use the actual first and last entries of the axis, and
                // Fahrenheit copies follow.
                MinTemperature_R                        = VariedPressureTemperatureTemperature_R[0];
                MaxTemperature_R                        = VariedPressureTemperatureTemperature_R[ColumnsTemperature - 1];
                MinTemperature_F                        = UnitConversions.Convert_RtoF(MinTemperature_R);
                MaxTemperature_F                        = UnitConversions.Convert_RtoF(MaxTemperature_R);
            }
        }

        /// <summary>
        /// Each pressure-enthalpy override passes the same two axes, one grid and a FluidProperty
        /// tag that tells the base helper which property is wanted; only the grid and the tag
        /// change from one override to the next.
        /// </summary>
        internal override double CalculateDensityFromPressureAndEnthalpy_lbmFT3(double pressure_psia, double enthalpy_btuLBM, FluidState state) {
            return CalculateInterpolatedValueFromPressureAndEnthalpy(
                VariedPressurePressure_psia,
                VariedPressureEnthalpyEnthalpy_btuLBM,
                VariedPressureEnthalpyDensity_lbmFT3,
                pressure_psia,
                enthalpy_btuLBM,
                state,
                FluidProperty.Density);
        }

        internal override double CalculateDynamicViscosityFromPressureAndEnthalpy_lbmFTSEC(double pressure_psia, double enthalpy_btuLBM, FluidState state) {
            return CalculateInterpolatedValueFromPressureAndEnthalpy(
                VariedPressurePressure_psia,
                VariedPressureEnthalpyEnthalpy_btuLBM,
                VariedPressureEnthalpyDynamicViscosity_lbmFTSEC,
                pressure_psia,
                enthalpy_btuLBM,
                state,
                FluidProperty.ViscosityDynamic);
        }

        internal override double CalculateEntropyFromPressureAndEnthalpy_btuLBMR(double pressure_psia, double enthalpy_btuLBM, FluidState state) {
            return CalculateInterpolatedValueFromPressureAndEnthalpy(
                VariedPressurePressure_psia,
                VariedPressureEnthalpyEnthalpy_btuLBM,
                VariedPressureEnthalpyEntropy_btuLBMR,
                pressure_psia,
                enthalpy_btuLBM,
                state,
                FluidProperty.Entropy);
        }

        internal override double CalculatePrandtlFromPressureAndEnthalpy(double pressure_psia, double enthalpy_btuLBM, FluidState state) {
            return CalculateInterpolatedValueFromPressureAndEnthalpy(
                VariedPressurePressure_psia,
                VariedPressureEnthalpyEnthalpy_btuLBM,
                VariedPressureEnthalpyPrandtlNumber,
                pressure_psia,
                enthalpy_btuLBM,
                state,
                FluidProperty.Prandtl);
        }

        internal override double CalculateSpecificHeatFromPressureAndEnthalpy_btuLBMR(double pressure_psia, double enthalpy_btuLBM, FluidState state) {
            return CalculateInterpolatedValueFromPressureAndEnthalpy(
                VariedPressurePressure_psia,
                VariedPressureEnthalpyEnthalpy_btuLBM,
                VariedPressureEnthalpySpecificHeat_btuLBMR,
                pressure_psia,
                enthalpy_btuLBM,
                state,
                FluidProperty.SpecificHeat);
        }

        internal override double CalculateSurfaceTensionFromPressureAndEnthalpy_lbfFT(double pressure_psia, double enthalpy_btuLBM, FluidState state) {
            return CalculateInterpolatedValueFromPressureAndEnthalpy(
                VariedPressurePressure_psia,
                VariedPressureEnthalpyEnthalpy_btuLBM,
                VariedPressureEnthalpySurfaceTension_lbfFT,
                pressure_psia,
                enthalpy_btuLBM,
                state,
                FluidProperty.SurfaceTension);
        }

        /// <summary>
        /// The temperature grid holds Rankine, so the result is converted to Fahrenheit before it
        /// is returned.
        /// </summary>
        internal override double CalculateTemperatureFromPressureAndEnthalpy_F(double pressure_psia, double enthalpy_btuLBM, FluidState state) {
            double T = CalculateInterpolatedValueFromPressureAndEnthalpy(
                VariedPressurePressure_psia,
                VariedPressureEnthalpyEnthalpy_btuLBM,
                VariedPressureEnthalpyTemperature_R,
                pressure_psia,
                enthalpy_btuLBM,
                state,
                FluidProperty.Temperature);
            return UnitConversions.Convert_RtoF(T);
        }

        internal override double CalculateThermalConductivityFromPressureAndEnthalpy_btuHOURFTR(double pressure_psia, double enthalpy_btuLBM, FluidState state) {
            return CalculateInterpolatedValueFromPressureAndEnthalpy(
                VariedPressurePressure_psia,
                VariedPressureEnthalpyEnthalpy_btuLBM,
                VariedPressureEnthalpyThermalConductivity_btuHOURFTR,
                pressure_psia,
                enthalpy_btuLBM,
                state,
                FluidProperty.ConductivityThermal);
        }

        /// <summary>
        /// The entropy-keyed helper takes the FluidProperty tag before the state, the reverse of
        /// the enthalpy helper, so new overrides must keep this argument order.
        /// </summary>
        internal override double CalculateEnthalpyFromPressureAndEntropy_btuLBM(double pressure_psia, double entropy_btuLBMR, FluidState state) {
            return CalculateInterpolatedValueFromPressureAndEntropy(
                VariedPressurePressure_psia,
                VariedPressureEntropyEntropy_btuLBMR,
                VariedPressureEntropyEnthalpy_btuLBM,
                pressure_psia,
                entropy_btuLBMR,
                FluidProperty.Enthalpy,
                state);
        }

        internal override double CalculateTemperatureFromPressureAndEntropy_F(double pressure_psia, double entropy_btuLBMR, FluidState state) {
            double T = CalculateInterpolatedValueFromPressureAndEntropy(
                VariedPressurePressure_psia,
                VariedPressureEntropyEntropy_btuLBMR,
                VariedPressureEntropyTemperature_R,
                pressure_psia,
                entropy_btuLBMR,
                FluidProperty.Temperature,
                state);
            return UnitConversions.Convert_RtoF(T);
        }

        /// <summary>
        /// Inputs below the freezing point throw FluidInvalidInputException, with both temperatures
        /// formatted to three decimals; an input exactly at the freezing point passes. For example,
        /// 32.0 F at 14.7 psia is below 32.01799624 and throws.
        /// </summary>
        internal override double CalculateEnthalpyFromPressureAndTemperature_btuLBM(double pressure_psia, double temperature_F, FluidState state) {
            double tFreeze = CalculateFreezingPointFromPressure_F(pressure_psia);
            if (temperature_F < tFreeze)
                throw new FluidInvalidInputException(
                    $"Received temperature below freezing point: {temperature_F:f3} (T_freeze = {tFreeze:f3})");

            // The temperature grid is in Rankine, so the input is converted before the lookup.
            double temperature_R = UnitConversions.Convert_FtoR(temperature_F);
            // This calls the base overload of the same name with the pressure-temperature axes and
            // the enthalpy grid.
            return CalculateEnthalpyFromPressureAndTemperature_btuLBM(
                VariedPressureTemperaturePressure_psia,
                VariedPressureTemperatureTemperature_R,
                VariedPressureTemperatureEnthalpy_btuLBMR,
                pressure_psia,
                temperature_R,
                state);
        }

        /// <summary>
        /// A quadratic in pressure, rounded to 8 decimals; it gives 32.031811055 F at 0 psia and
        /// 32.01799624 F at 14.7 psia, and it falls as positive pressure rises.
        /// </summary>
        internal override double CalculateFreezingPointFromPressure_F(double pressure_psia) {
            return Math.Round(
                (-0.000000009400000) * Math.Pow(pressure_psia, 2) -
                (0.0009396449) * pressure_psia +
                32.031811055,
                8);
        }
    }
}
