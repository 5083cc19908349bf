/*
 * Computes refrigerant states and their properties. One of several input pairs fixes the state:
 * the code classifies it as liquid, vapor, bubble point, dew point or two-phase, and stores
 * pressure, temperature, quality and, on each path here, the saturation temperature. After that,
 * each property getter computes its value on first read from the Dew, Bubble, TwoPhase or
 * LiquidVapor helpers and caches it in a nullable field. UpdateState must run before any getter,
 * because it clears those caches through ResetState and then dispatches to the matching
 * SetStateFrom method. Getters for liquid and vapor states read the cached enthalpy, so each
 * setter here that yields those states also stores enthalpy.
 */
using System;

namespace QUANOTO.Platform.Fluid
{
    /// <summary>
    /// Abstract, so a concrete refrigerant engine must pass its two-phase and liquid/vapor engines
    /// to the constructor and then shares all the state setters and property getters below.
    /// </summary>
    internal abstract class PropertyEngineRefrigerant : PropertyEngine
    {
        /// <summary>
        /// Computed at most once per state: the nullable cache is checked first and filled by the
        /// switch, so repeated reads return the same number until ResetState clears it. Saturated
        /// endpoints use temperature alone, single-phase states use pressure and enthalpy, and
        /// two-phase has no value.
        /// </summary>
        internal override double ConductivityThermal_btuHOURFTR
        {
            get
            {
                if (mConductivityThermal_btuHOURFTR is double thermalConductivity)
                {
                    return thermalConductivity;
                }

                switch (State)
                {
                    case FluidState.Dew:
                        mConductivityThermal_btuHOURFTR = Dew.CalculateThermalConductivityFromDewPoint_btuHOURFTR(TemperatureActual_F);
                        break;
                    case FluidState.Bubble:
                        mConductivityThermal_btuHOURFTR = Bubble.CalculateThermalConductivityFromBubblePoint_btuHOURFTR(TemperatureActual_F);
                        break;
                    case FluidState.TwoPhase:
                        // Two-phase gives NaN rather than throwing, so this property can be read
                        // in any state and callers must test for NaN themselves.
                        mConductivityThermal_btuHOURFTR = double.NaN;
                        break;
                    case FluidState.Vapor:
                    case FluidState.Liquid:
                        // Reads Enthalpy_btuLBM, which for Liquid and Vapor only returns a cached
                        // value; each setter here that produces those states stores enthalpy,
                        // otherwise this read would throw.
                        mConductivityThermal_btuHOURFTR = LiquidVapor.CalculateThermalConductivityFromPressureAndEnthalpy_btuHOURFTR(Pressure_psia, Enthalpy_btuLBM, State);
                        break;

                    default:
                        throw new NotImplementedException($"Received unknown/invalid {nameof(FluidState)} ({State}).");
                }

                return mConductivityThermal_btuHOURFTR.Value;
            }
        }
        /// <summary>
        /// Same cache-then-switch pattern as conductivity, but two-phase density has a value here
        /// because it is interpolated between the saturated endpoints.
        /// </summary>
        internal override double Density_lbmFT3
        {
            get
            {
                if (mDensity_lbmFT3 is double density)
                {
                    return density;
                }

                switch (State)
                {
                    case FluidState.Dew:
                        mDensity_lbmFT3 = Dew.CalculateDensityFromDewPoint_lbmFT3(TemperatureActual_F);
                        break;
                    case FluidState.Bubble:
                        mDensity_lbmFT3 = Bubble.CalculateDensityFromBubblePoint_lbmFT3(TemperatureActual_F);
                        break;
                    case FluidState.TwoPhase:
                        // With the base TwoPhase interpolation this mixes specific volumes, not
                        // densities, then inverts: bubble 80 and dew 2 lbm/ft³ at quality 0.5 give
                        // volumes 0.0125 and 0.5, averaging 0.25625, so density is about 3.90
                        // rather than the arithmetic mean of 41.
                        mDensity_lbmFT3 = TwoPhase.CalculateDensityFromSaturationTemperature_lbmFT3(TemperatureActual_F, Quality_fraction);
                        break;
                    case FluidState.Vapor:
                    case FluidState.Liquid:
                        mDensity_lbmFT3 = LiquidVapor.CalculateDensityFromPressureAndEnthalpy_lbmFT3(Pressure_psia, Enthalpy_btuLBM, State);
                        break;

                    default:
                        throw new NotImplementedException($"Received unknown/invalid {nameof(FluidState)} ({State}).");
                }

                return mDensity_lbmFT3.Value;
            }
        }
        /// <summary>
        /// For Liquid and Vapor this getter cannot compute anything and relies entirely on the
        /// value the setter cached; the other getters depend on that through their Enthalpy_btuLBM
        /// argument.
        /// </summary>
        internal override double Enthalpy_btuLBM
        {
            get
            {
                if (mEnthalpy_btuLBM is double enthalpy)
                {
                    return enthalpy;
                }

                switch (State)
                {
                    case FluidState.Dew:
                        mEnthalpy_btuLBM = Dew.CalculateEnthalpyFromDewPoint_btuLBM(TemperatureActual_F);
                        break;
                    case FluidState.Bubble:
                        mEnthalpy_btuLBM = Bubble.CalculateEnthalpyFromBubblePoint_btuLBM(TemperatureActual_F);
                        break;
                    case FluidState.TwoPhase:
                        // Linear in quality with the base TwoPhase engine: bubble 20 and dew 100
                        // BTU/lbm at quality 0.25 give 20 × 0.75 + 100 × 0.25 = 40.
                        mEnthalpy_btuLBM = TwoPhase.CalculateEnthalpyFromSaturationTemperature_btuLBM(TemperatureActual_F, Quality_fraction);
                        break;
                    case FluidState.Vapor:
                    case FluidState.Liquid:
                        // Liquid and vapor enthalpy is never derived from the stored pressure and
                        // temperature here; the setter must have cached it, so reaching this case
                        // means no setter stored it after the last ResetState.
                        throw new Exception("Liquid/vapor enthalpy not set");

                    default:
                        throw new NotImplementedException($"Received unknown/invalid {nameof(FluidState)} ({State}).");
                }

                return mEnthalpy_btuLBM.Value;
            }
        }
        internal override double Entropy_btuLBMR
        {
            get
            {
                if (mEntropy_btuLBMR is double entropy)
                {
                    return entropy;
                }

                switch (State)
                {
                    case FluidState.Dew:
                        mEntropy_btuLBMR = Dew.CalculateEntropyFromDewPoint_btuLBMR(TemperatureActual_F);
                        break;
                    case FluidState.Bubble:
                        mEntropy_btuLBMR = Bubble.CalculateEntropyFromBubblePoint_btuLBMR(TemperatureActual_F);
                        break;
                    case FluidState.TwoPhase:
                        // Interpolated the same way as two-phase enthalpy, from bubble and dew
                        // entropies at the current temperature.
                        mEntropy_btuLBMR = TwoPhase.CalculateEntropyFromSaturationTemperature_btuLBMR(TemperatureActual_F, Quality_fraction);
                        break;
                    case FluidState.Vapor:
                    case FluidState.Liquid:
                        // Entropy is also cached directly by SetStateFromPressureAndEntropy, in
                        // which case this branch is skipped.
                        mEntropy_btuLBMR = LiquidVapor.CalculateEntropyFromPressureAndEnthalpy_btuLBMR(Pressure_psia, Enthalpy_btuLBM, State);
                        break;

                    default:
                        throw new NotImplementedException($"Received unknown/invalid {nameof(FluidState)} ({State}).");
                }

                return mEntropy_btuLBMR.Value;
            }
        }
        internal override double Prandtl
        {
            get
            {
                if (mPrandtl is double prandtl)
                {
                    return prandtl;
                }

                switch (State)
                {
                    case FluidState.Dew:
                        mPrandtl = Dew.CalculatePrandtlNumberFromDewPoint(TemperatureActual_F);
                        break;
                    case FluidState.Bubble:
                        mPrandtl = Bubble.CalculatePrandtlNumberFromBubblePoint(TemperatureActual_F);
                        break;
                    case FluidState.TwoPhase:
                        // As with the other transport properties, a two-phase mixture has no
                        // single Prandtl number here, so NaN is stored and returned.
                        mPrandtl = double.NaN;
                        break;
                    case FluidState.Vapor:
                    case FluidState.Liquid:
                        mPrandtl = LiquidVapor.CalculatePrandtlFromPressureAndEnthalpy(Pressure_psia, Enthalpy_btuLBM, State);
                        break;

                    default:
                        throw new NotImplementedException($"Received unknown/invalid {nameof(FluidState)} ({State}).");
                }

                return mPrandtl.Value;
            }
        }
        internal override double SpecificHeat_btuLBMR
        {
            get
            {
                if (mSpecificHeat_btuLBMR is double specificHeat)
                {
                    return specificHeat;
                }

                switch (State)
                {
                    case FluidState.Dew:
                        mSpecificHeat_btuLBMR = Dew.CalculateSpecificHeatCapacityFromDewPoint_btuLBMR(TemperatureActual_F);
                        break;
                    case FluidState.Bubble:
                        mSpecificHeat_btuLBMR = Bubble.CalculateSpecificHeatCapacityFromBubblePoint_btuLBMR(TemperatureActual_F);
                        break;
                    case FluidState.TwoPhase:
                        // Two-phase specific heat is reported as positive infinity rather than
                        // NaN, so dividing a finite heat by it yields zero instead of NaN.
                        mSpecificHeat_btuLBMR = double.PositiveInfinity;
                        break;
                    case FluidState.Vapor:
                    case FluidState.Liquid:
                        mSpecificHeat_btuLBMR = LiquidVapor.CalculateSpecificHeatFromPressureAndEnthalpy_btuLBMR(Pressure_psia, Enthalpy_btuLBM, State);
                        break;

                    default:
                        throw new NotImplementedException($"Received unknown/invalid {nameof(FluidState)} ({State}).");
                }

                return mSpecificHeat_btuLBMR.Value;
            }
        }
        internal override double SurfaceTension_lbfFT
        {
            get
            {
                if (mSurfaceTension_lbfFT is double surfaceTension)
                {
                    return surfaceTension;
                }

                switch (State)
                {
                    case FluidState.Dew:
                        mSurfaceTension_lbfFT = Dew.CalculateSurfaceTensionFromDewPoint_lbfFT(TemperatureActual_F);
                        break;
                    case FluidState.Bubble:
                        mSurfaceTension_lbfFT = Bubble.CalculateSurfaceTensionFromBubblePoint_lbfFT(TemperatureActual_F);
                        break;
                    case FluidState.TwoPhase:
                        mSurfaceTension_lbfFT = double.NaN;
                        break;
                    case FluidState.Vapor:
                    case FluidState.Liquid:
                        mSurfaceTension_lbfFT = LiquidVapor.CalculateSurfaceTensionFromPressureAndEnthalpy_lbfFT(Pressure_psia, Enthalpy_btuLBM, State);
                        break;

                    default:
                        throw new NotImplementedException($"Received unknown/invalid {nameof(FluidState)} ({State}).");
                }

                return mSurfaceTension_lbfFT.Value;
            }
        }
        /// <summary>
        /// The setters assign mTemperatureSaturation_F alongside State, so after an update this
        /// normally returns the cached value and the switch below is only a fallback for an empty
        /// cache.
        /// </summary>
        internal override double TemperatureSaturation_F
        {
            get
            {
                if (mTemperatureSaturation_F is double saturationTemperature)
                {
                    return saturationTemperature;
                }

                // Dew and Vapor share a branch, as do Bubble and Liquid, matching how the setters
                // use the dew point as the vapor reference and the bubble point as the liquid
                // reference.
                switch (State)
                {
                    case FluidState.Dew:
                    case FluidState.Vapor:
                        mTemperatureSaturation_F = Dew.CalculatePressureFromDewPoint_psia(Pressure_psia);
                        break;
                    case FluidState.Bubble:
                    case FluidState.Liquid:
                        mTemperatureSaturation_F = Bubble.CalculatePressureFromBubblePoint_psia(Pressure_psia);
                        break;
                    case FluidState.TwoPhase:
                        mTemperatureSaturation_F = TwoPhase.CalculateSaturationTemperatureFromPressure_F(Pressure_psia, Quality_fraction);
                        break;

                    default:
                        throw new NotImplementedException($"Received unknown/invalid {nameof(FluidState)} ({State}).");
                }

                return mTemperatureSaturation_F.Value;
            }
        }
        internal override double ViscosityDynamic_lbmFTSEC
        {
            get
            {
                if (mViscosityDynamic_lbmFTSEC is double viscosityDynamic)
                {
                    return viscosityDynamic;
                }

                switch (State)
                {
                    case FluidState.Dew:
                        mViscosityDynamic_lbmFTSEC = Dew.CalculateDynamicViscosityFromDewPoint_lbmFTSEC(TemperatureActual_F);
                        break;
                    case FluidState.Bubble:
                        mViscosityDynamic_lbmFTSEC = Bubble.CalculateDynamicViscosityFromBubblePoint_lbmFTSEC(TemperatureActual_F);
                        break;
                    case FluidState.TwoPhase:
                        mViscosityDynamic_lbmFTSEC = double.NaN;
                        break;
                    case FluidState.Vapor:
                    case FluidState.Liquid:
                        mViscosityDynamic_lbmFTSEC = LiquidVapor.CalculateDynamicViscosityFromPressureAndEnthalpy_lbmFTSEC(Pressure_psia, Enthalpy_btuLBM, State);
                        break;

                    default:
                        throw new NotImplementedException($"Received unknown/invalid {nameof(FluidState)} ({State}).");
                }

                return mViscosityDynamic_lbmFTSEC.Value;
            }
        }
        /// <summary>
        /// Zero for any state other than Vapor, including the saturated endpoints and two-phase.
        /// </summary>
        internal double Superheat_deltaF
        {
            get
            {
                if (State != FluidState.Vapor)
                {
                    return 0;
                }

                // Taken on the absolute-scale properties; a Rankine difference has the same size
                // as a Fahrenheit difference, so 60 °F actual over a 45 °F dew point gives 15.
                return TemperatureActual_R - TemperatureSaturation_R;
            }
        }
        internal double Superheat_deltaC
        {
            get
            {
                if (State != FluidState.Vapor)
                {
                    return 0;
                }

                return TemperatureActual_K - TemperatureSaturation_K;
            }
        }
        /// <summary>
        /// Zero for any state other than Liquid, including the saturated endpoints and two-phase.
        /// </summary>
        internal double Subcooling_deltaF
        {
            get
            {
                if (State != FluidState.Liquid)
                {
                    return 0;
                }

                // Negated so the result is positive below saturation: 30 °F actual under a 40 °F
                // bubble point gives −(−10) = 10.
                return -(TemperatureActual_R - TemperatureSaturation_R);
            }
        }
        internal double Subcooling_deltaC
        {
            get
            {
                if (State != FluidState.Liquid)
                {
                    return 0;
                }

                // Kelvin differences equal Celsius differences, so this is the same subcooling
                // expressed in °C.
                return -(TemperatureActual_K - TemperatureSaturation_K);
            }
        }

        /// <summary>
        /// The two engines go straight to the base constructor; this class adds only the
        /// freezing-temperature default.
        /// </summary>
        protected PropertyEngineRefrigerant(PropertyEngineTwoPhase twoPhase, PropertyEngineLiquidVapor liquidVapor) : base(twoPhase, liquidVapor)
        {
            // Every engine derived from this class starts with no numeric freezing temperature.
            TemperatureFreezing_F = double.NaN;
        }

        /// <summary>
        /// Interpolates values based on divided difference method.
        /// </summary>
        /// <param name="xValues">Independent data values.</param>
        /// <param name="yValues">Dependent data values.</param>
        /// <param name="x">Target value of independent value.</param>
        /// <param name="start">Start index (inclusive).</param>
        /// <param name="count">Number of entries to include.</param>
        /// <returns>Interpolated value.</returns>
        internal static double GetInterpolatedValues(ReadOnlySpan<float> xValues, ReadOnlySpan<float> yValues, double x, int start, int count)
        {
            // Both spans are cut to the same window, e.g. start 2 and count 4 use entries 2
            // through 5 of each; a window past the end of either span throws from Slice.
            ReadOnlySpan<float> xSegment = xValues.Slice(start, count);
            ReadOnlySpan<float> ySegment = yValues.Slice(start, count);

            // Only the selected points take part in the divided-difference fit, so the caller
            // chooses how many neighbouring table points surround x.
            return DividedDifferenceInterpolation(xSegment, ySegment, x);
        }
        /// <summary>
        /// Resets calculated state.
        /// </summary>
        protected override void ResetState()
        {
            // Set calculated properties to defaults
            mPrandtl = default;
            // Cached properties go back to null so each getter recomputes, while the raw inputs
            // become NaN so a pressure, temperature or quality from the previous state is never
            // read as current; State itself is not cleared here.
            Quality_fraction = double.NaN;
            mConductivityThermal_btuHOURFTR = default;
            mDensity_lbmFT3 = default;
            mEnthalpy_btuLBM = default;
            mEntropy_btuLBMR = default;
            // The setters below mostly assign Pressure_psia near their end, so until then the
            // property reads NaN; calls made before that point pass the pressure parameter
            // instead.
            Pressure_psia = double.NaN;
            mSpecificHeat_btuLBMR = default;
            mSurfaceTension_lbfFT = default;
            TemperatureActual_F = double.NaN;
            mTemperatureSaturation_F = default;
            mViscosityDynamic_lbmFTSEC = default;
        }
        /// <summary>
        /// Updates fluid state based on input options.
        /// </summary>
        /// <param name="concentration">Fluid concentration (assumed mass-fraction for incompressible substances and volume-percent for volatile substances)</param>
        /// <param name="inputOption">Fluid input option type.</param>
        /// <param name="input1">First argument.</param>
        /// <param name="input2">Second argument.</param>
        /// <exception cref="NotImplementedException">Unknown state condition</exception>
        internal override void UpdateState(double concentration, FluidStateInputs inputOption, double input1, double input2)
        {
            // Clear evaluated state
            ResetState();

            // Evaluate the current state based on the given input option
            switch (inputOption)
            {
                // Vapor/liquid region inputs
                case FluidStateInputs.PressureAndActualTemperature:
                    // input1 and input2 arrive in the order the option names, e.g. pressure then
                    // temperature here, and temperature then enthalpy for TemperatureAndEnthalpy.
                    SetStateFromPressureAndActualTemperature(input1, input2);
                    break;
                case FluidStateInputs.ActualTemperatureAndSaturationTemperature:
                    SetStateFromActualTemperatureAndSaturationTemperature(input1, input2);
                    break;

                // Two-phase region inputs
                case FluidStateInputs.TwoPhasePressureAndQuality:
                    SetStateFromTwoPhasePressureAndQuality(input1, input2);
                    break;
                case FluidStateInputs.TwoPhaseSaturationTemperatureAndQuality:
                    SetStateFromTwoPhaseSaturationTemperatureAndQuality(input1, input2);
                    break;

                // Non-saturated inputs. Could be two-phase, vapor, or liquid.
                case FluidStateInputs.TemperatureAndEnthalpy:
                    SetStateFromTemperatureAndEnthalpy(input1, input2);
                    break;
                case FluidStateInputs.PressureAndEnthalpy:
                    SetStateFromPressureAndEnthalpy(input1, input2);
                    break;
                case FluidStateInputs.PressureAndEntropy:
                    SetStateFromPressureAndEntropy(input1, input2);
                    break;

                default:
                    // An option not handled here throws after ResetState has already run, leaving
                    // the caches empty and the inputs NaN.
                    throw new NotImplementedException($"Received unknown/invalid {nameof(FluidStateInputs)} ({inputOption}).");
            }
        }
        /// <param name="pressure_psia">Fluid pressure [psia]</param>
        /// <param name="temperature_F">Fluid actual temperature [°F]</param>
        /// <exception cref="ArgumentException">Insufficient state information</exception>
        protected override void SetStateFromPressureAndActualTemperature(double pressure_psia, double temperature_F)
        {
            // Dew/bubble points
            double dew_F = Dew.CalculateDewPointFromPressure_F(pressure_psia);
            // Dew and bubble temperatures at the given pressure differ for a mixture with glide
            // and coincide for a single-component fluid.
            double bubble_F = Bubble.CalculateBubblePointFromPressure_F(pressure_psia);
            // Toss error for incompatible pressure
            // Note: it would seem that a range of dew & bubble point temperatures would be acceptable for incompressible substances, but no
            if (Math.Abs(bubble_F - dew_F) < 0.010 && Math.Abs(temperature_F - dew_F) < 0.010)
            {
                // Rejects a fluid with no glide when the temperature sits on its saturation line:
                // with dew 40.000, bubble 40.005 and T 40.008 °F, both differences are under
                // 0.010, and pressure and temperature alone cannot give the quality.
                throw new ArgumentException("Insufficient information to determine fluid state.");
            }

            // Determine the necessary thermophysical properties
            // Also note that in the two-phase condition, at the dew/bubble point the pressure can be plus/minus precision error (10^-9) and either dew/bubble can be computed
            if (temperature_F >= dew_F)      // Vapor
            {
                // A temperature equal to the dew point counts as vapor, because this test runs
                // before the bubble test.
                State = FluidState.Vapor;
                Quality_fraction = 1.0;
                mTemperatureSaturation_F = dew_F;
            }
            else if (temperature_F <= bubble_F)      // Liquid
            {
                State = FluidState.Liquid;
                Quality_fraction = 0.0;
                mTemperatureSaturation_F = bubble_F;
            }
            else      // Two-phase
            {
                // Temperatures strictly between the bubble and dew points are not resolved from
                // pressure and temperature; two-phase states must come from a quality, enthalpy or
                // entropy input.
                throw new ArgumentException("Insufficient information to determine fluid state.");
            }

            // Pressure and temperature are stored before the enthalpy call so the state is
            // complete once the cache is filled.
            Pressure_psia = pressure_psia;
            TemperatureActual_F = temperature_F;
            // Caching enthalpy here lets the Liquid and Vapor getters work, since they pass
            // Enthalpy_btuLBM to the liquid/vapor engine.
            mEnthalpy_btuLBM = LiquidVapor.CalculateEnthalpyFromPressureAndTemperature_btuLBM(Pressure_psia, temperature_F, State);
        }
        /// <summary>
        /// Updates thermophysical properties based on the given actual and saturation temperatures.
        /// </summary>
        /// <param name="temperature_F">Fluid actual temperature [°F]</param>
        /// <param name="temperatureSaturation_F">Saturation temperature [°F]</param>
        /// <exception cref="ArgumentException">Insufficient state information</exception>
        protected override void SetStateFromActualTemperatureAndSaturationTemperature(double temperature_F, double temperatureSaturation_F)
        {
            // Determine saturation state
            if (temperature_F == temperatureSaturation_F)
            {
                // Equal temperatures leave it undecided whether the fluid is saturated liquid,
                // saturated vapor or a mixture, so the call is rejected.
                throw new ArgumentException("Insufficient information to determine fluid state (T == Tsat).");
            }
            else if (temperature_F < temperatureSaturation_F)
            {
                State = FluidState.Liquid;
                Quality_fraction = 0.0;
                // For liquid the saturation temperature is treated as a bubble point, so pressure
                // comes from the bubble curve: T 30 °F with Tsat 40 °F gives liquid with 10 °F of
                // subcooling.
                Pressure_psia = Bubble.CalculatePressureFromBubblePoint_psia(temperatureSaturation_F);
            }
            else if (temperature_F > temperatureSaturation_F)
            {
                State = FluidState.Vapor;
                Quality_fraction = 1.0;
                // For vapor the saturation temperature is treated as a dew point, and pressure
                // comes from the dew curve instead.
                Pressure_psia = Dew.CalculatePressureFromDewPoint_psia(temperatureSaturation_F);
            }

            TemperatureActual_F = temperature_F;
            mTemperatureSaturation_F = temperatureSaturation_F;
            // Enthalpy is computed from the derived pressure, which is why Pressure_psia is set in
            // the branches above before this line.
            mEnthalpy_btuLBM = LiquidVapor.CalculateEnthalpyFromPressureAndTemperature_btuLBM(Pressure_psia, temperature_F, State);
        }
        /// <summary>
        /// Updates thermophysical properties based on the given saturation pressure and quality.
        /// </summary>
        /// <param name="pressure_psia">Fluid pressure [psia]</param>
        /// <param name="quality">Vapor quality. [fraction]</param>
        /// <exception cref="ArgumentException">Insufficient state information</exception>
        protected override void SetStateFromTwoPhasePressureAndQuality(double pressure_psia, double quality)
        {
            // Quality must lie in [0, 1]; values outside are rejected before any state is stored.
            if (quality < 0.0)
            {
                throw new ArgumentException($"Received quality below 0 ({quality})");
            }
            else if (quality > 1.0)
            {
                throw new ArgumentException($"Received quality above 1 ({quality})");
            }

            // Only exact 0 and 1 map to the saturated endpoints; 0.999999 still takes the
            // two-phase branch.
            if (quality == 0.0)
            {
                State = FluidState.Bubble;
                Quality_fraction = 0.0;
                TemperatureActual_F = Bubble.CalculateBubblePointFromPressure_F(pressure_psia);
                Pressure_psia = pressure_psia;
                mTemperatureSaturation_F = TemperatureActual_F;
            }
            else if (quality == 1.0)
            {
                State = FluidState.Dew;
                Quality_fraction = 1.0;
                TemperatureActual_F = Dew.CalculateDewPointFromPressure_F(pressure_psia);
                Pressure_psia = pressure_psia;
                mTemperatureSaturation_F = TemperatureActual_F;
            }
            else
            {
                State = FluidState.TwoPhase;
                Quality_fraction = quality;
                // With the base linear interpolation, bubble 40 °F and dew 48 °F at quality 0.25
                // give 40 × 0.75 + 48 × 0.25 = 42 °F, which becomes both actual and saturation
                // temperature.
                TemperatureActual_F = TwoPhase.CalculateSaturationTemperatureFromPressure_F(pressure_psia, quality);
                mTemperatureSaturation_F = TemperatureActual_F;
                // Pressure is recomputed from the interpolated temperature and quality through the
                // two-phase engine, so the stored value is that round trip's result, not the input
                // copied.
                Pressure_psia = TwoPhase.CalculatePressureFromSaturationTemperature_psia(TemperatureActual_F, quality);
            }
        }
        /// <summary>
        /// Updates thermophysical properties based on the given saturation temperature and quality.
        /// </summary>
        /// <param name="temperature_F">Saturation temperature. °F</param>
        /// <param name="quality">Vapor quality. [fraction]</param>
        /// <exception cref="ArgumentException">Insufficient state information</exception>
        protected override void SetStateFromTwoPhaseSaturationTemperatureAndQuality(double temperature_F, double quality)
        {
            // Same range check as the pressure-and-quality setter, so both two-phase inputs accept
            // exactly [0, 1].
            if (quality < 0.0)
            {
                throw new ArgumentException($"Received quality below 0 {quality}");
            }
            else if (quality > 1.0)
            {
                throw new ArgumentException($"Received quality above 1 {quality}");
            }

            // At quality 0 the given temperature is a bubble point, so pressure comes from the
            // bubble curve; quality 1 uses the dew curve below.
            if (quality == 0.0)
            {
                State = FluidState.Bubble;
                Quality_fraction = 0.0;
                Pressure_psia = Bubble.CalculatePressureFromBubblePoint_psia(temperature_F);
                TemperatureActual_F = temperature_F;
                mTemperatureSaturation_F = temperature_F;
            }
            else if (quality == 1.0)
            {
                State = FluidState.Dew;
                Quality_fraction = 1.0;
                Pressure_psia = Dew.CalculatePressureFromDewPoint_psia(temperature_F);
                TemperatureActual_F = temperature_F;
                mTemperatureSaturation_F = temperature_F;
            }
            else
            {
                State = FluidState.TwoPhase;
                Quality_fraction = quality;
                // Inside the two-phase range the pressure is interpolated between the bubble and
                // dew pressures at this temperature by the two-phase engine.
                Pressure_psia = TwoPhase.CalculatePressureFromSaturationTemperature_psia(temperature_F, quality);
                TemperatureActual_F = temperature_F;
                mTemperatureSaturation_F = temperature_F;
            }
        }
        /// <param name="temperature_F">Fluid temperature [°F]</param>
        /// <param name="enthalpy_btuLBM">Fluid enthalpy [BTU/LBM]</param>
        /// <exception cref="NotImplementedException">Vapor/compressed liquid state</exception>
        protected override void SetStateFromTemperatureAndEnthalpy(double temperature_F, double enthalpy_btuLBM)
        {
            // Dew/bubble points
            double dew_btuLBM = Dew.CalculateEnthalpyFromDewPoint_btuLBM(temperature_F);
            // Saturated enthalpies at this temperature bound the two-phase band that the tests
            // below classify against.
            double bubble_btuLBM = Bubble.CalculateEnthalpyFromBubblePoint_btuLBM(temperature_F);

            // Two-phase                
            if (enthalpy_btuLBM < dew_btuLBM && enthalpy_btuLBM > bubble_btuLBM)
            {
                // The band test is strict and runs first, so an enthalpy just inside it counts as
                // two-phase even when it is within tolerance of an endpoint.
                State = FluidState.TwoPhase;

                // Quality is the enthalpy's position across the band: bubble 20, dew 100 and given
                // 40 BTU/lbm give (40 − 20) / (100 − 20) = 0.25.
                Quality_fraction = PropertyEngineTwoPhase.CalculateQuality(bubble_btuLBM, dew_btuLBM, enthalpy_btuLBM);
                Pressure_psia = TwoPhase.CalculatePressureFromSaturationTemperature_psia(temperature_F, Quality_fraction);
                mTemperatureSaturation_F = temperature_F;
            }
            // Nominal compressible “saturation point” condition
            else if (Mathematics.IsClose(enthalpy_btuLBM, dew_btuLBM, 1e-9, 0.01))
            {
                // Dew is tested before bubble, so an enthalpy close to both endpoints is
                // classified as Dew.
                State = FluidState.Dew;
                Quality_fraction = 1.0;
                Pressure_psia = Dew.CalculatePressureFromDewPoint_psia(temperature_F);
                mTemperatureSaturation_F = temperature_F;
            }
            // Nominal compressible “saturation point” condition
            else if (Mathematics.IsClose(enthalpy_btuLBM, bubble_btuLBM, 1e-9, 0.01))
            {
                State = FluidState.Bubble;
                Quality_fraction = 0.0;
                Pressure_psia = Bubble.CalculatePressureFromBubblePoint_psia(temperature_F);
                mTemperatureSaturation_F = temperature_F;
            }
            // Vapor/liquid
            else
            {
                // Enthalpies outside the band and not close to either endpoint, i.e. single-phase
                // states, are not supported from temperature and enthalpy.
                throw new NotImplementedException("Vapor/liquid from temperature and enthalpy");
            }

            TemperatureActual_F = temperature_F;
            // The input enthalpy is cached, so the Enthalpy getter returns it without going
            // through the saturated formulas.
            mEnthalpy_btuLBM = enthalpy_btuLBM;
        }
        /// <param name="pressure_psia">Fluid pressure [psia]</param>
        /// <param name="enthalpy_btuLBM">Fluid enthalpy [BTU/LBM]</param>
        protected override void SetStateFromPressureAndEnthalpy(double pressure_psia, double enthalpy_btuLBM)
        {
            // Dew/bubble
            double dew_btuLBM = Dew.CalculateEnthalpyFromPressure_btuLBM(pressure_psia);
            double bubble_btuLBM = Bubble.CalculateEnthalpyFromPressure_btuLBM(pressure_psia);

            // Dew/bubble point properties
            double dew_F = Dew.CalculateDewPointFromPressure_F(pressure_psia);
            // Dew and bubble temperatures are computed up front because every branch below uses
            // one or both of them as the saturation temperature.
            double bubble_F = Bubble.CalculateBubblePointFromPressure_F(pressure_psia);

            // Two-phase
            if (enthalpy_btuLBM < dew_btuLBM && enthalpy_btuLBM > bubble_btuLBM)
            {
                State = FluidState.TwoPhase;

                // Quality comes from where the enthalpy falls between the saturated enthalpies at
                // this pressure, as in the temperature-and-enthalpy setter.
                Quality_fraction = PropertyEngineTwoPhase.CalculateQuality(bubble_btuLBM, dew_btuLBM, enthalpy_btuLBM);
                // With the base engine this interpolates temperature linearly in quality: bubble
                // 40 °F and dew 46 °F at quality 0.5 give 43 °F.
                mTemperatureSaturation_F = TwoPhase.CalculateSaturatedValueFromPressure(FluidProperty.Temperature, pressure_psia, bubble_F, dew_F, Quality_fraction);
                // In every two-phase and endpoint branch the actual temperature equals the
                // saturation temperature.
                TemperatureActual_F = mTemperatureSaturation_F.Value;
            }
            // Nominal compressible “saturation point” condition
            else if (Mathematics.IsClose(enthalpy_btuLBM, dew_btuLBM, 1e-9, 0.01))
            {
                State = FluidState.Dew;
                Quality_fraction = 1.0;

                mTemperatureSaturation_F = dew_F;
                TemperatureActual_F = mTemperatureSaturation_F.Value;
            }
            // Nominal incompressible “saturation point” condition
            else if (Mathematics.IsClose(enthalpy_btuLBM, bubble_btuLBM, 1e-9, 0.01))
            {
                // Reached only when the enthalpy is not in the band and not close to the dew
                // value, so Dew wins when both endpoints are within tolerance.
                State = FluidState.Bubble;
                Quality_fraction = 0.0;

                mTemperatureSaturation_F = bubble_F;
                TemperatureActual_F = mTemperatureSaturation_F.Value;
            }
            // Superheated vapor
            else if (enthalpy_btuLBM > dew_btuLBM)       
            {
                // An enthalpy above the dew value that is not within tolerance of it is
                // superheated vapor, referenced to the dew point.
                State = FluidState.Vapor;
                Quality_fraction = 1.0;
                // Uses the pressure parameter because Pressure_psia still holds the NaN from
                // ResetState until the end of this method.
                TemperatureActual_F = LiquidVapor.CalculateTemperatureFromPressureAndEnthalpy_F(pressure_psia, enthalpy_btuLBM, State);
                mTemperatureSaturation_F = dew_F;
            }
            // Compressed liquid
            else     
            {
                // Anything left, meaning below the bubble enthalpy and not close to it, is
                // compressed liquid referenced to the bubble point.
                State = FluidState.Liquid;
                Quality_fraction = 0.0;
                TemperatureActual_F = LiquidVapor.CalculateTemperatureFromPressureAndEnthalpy_F(pressure_psia, enthalpy_btuLBM, State);
                mTemperatureSaturation_F = bubble_F;
            }

            Pressure_psia = pressure_psia;
            // Caching the input enthalpy here also supplies the Liquid and Vapor getters, which
            // need it as an argument.
            mEnthalpy_btuLBM = enthalpy_btuLBM;
        }
        /// <param name="pressure_psia">Fluid pressure [psia]</param>
        /// <param name="entropy_btuLBMR">Fluid entropy [BTU/LBM°R]</param>
        protected override void SetStateFromPressureAndEntropy(double pressure_psia, double entropy_btuLBMR)
        {
            // Dew/bubble
            double dew_btuLBMR = Dew.CalculateEntropyFromPressure_btuLBMR(pressure_psia);
            double bubble_btuLBMR = Bubble.CalculateEntropyFromPressure_btuLBMR(pressure_psia);

            // Dew/bubble point properties
            double dew_F = Dew.CalculateDewPointFromPressure_F(pressure_psia);
            // Same dew/bubble bracketing as the enthalpy setter, but the band is built from
            // saturated entropies at this pressure.
            double bubble_F = Bubble.CalculateBubblePointFromPressure_F(pressure_psia);

            // Two-phase
            if (entropy_btuLBMR < dew_btuLBMR && entropy_btuLBMR > bubble_btuLBMR)
            {
                State = FluidState.TwoPhase;
                // Quality is the entropy's fraction of the way from the bubble value to the dew
                // value.
                Quality_fraction = PropertyEngineTwoPhase.CalculateQuality(bubble_btuLBMR, dew_btuLBMR, entropy_btuLBMR);
                mTemperatureSaturation_F = TwoPhase.CalculateSaturatedValueFromPressure(FluidProperty.Temperature, pressure_psia, bubble_F, dew_F, Quality_fraction);
                // Reads through the getter, which returns the cache assigned on the previous line;
                // reversing these two lines would send the getter into its switch while
                // Pressure_psia is still NaN.
                TemperatureActual_F = TemperatureSaturation_F;
            }
            // Nominal compressible “saturation point” condition
            else if (Mathematics.IsClose(entropy_btuLBMR, dew_btuLBMR, 1e-9, 0.01))
            {
                State = FluidState.Dew;
                Quality_fraction = 1.0;
                mTemperatureSaturation_F = dew_F;
                // Same getter read as in the two-phase branch, so it also depends on
                // mTemperatureSaturation_F being assigned first.
                TemperatureActual_F = TemperatureSaturation_F;
            }
            // Nominal incompressible “saturation point” condition
            else if (Mathematics.IsClose(entropy_btuLBMR, bubble_btuLBMR, 1e-9, 0.01))
            {
                State = FluidState.Bubble;
                Quality_fraction = 0.0;
                mTemperatureSaturation_F = bubble_F;
                TemperatureActual_F = TemperatureSaturation_F;
            }
            // Vapor/liquid
            else      
            {
                // Superheated vapor
                if (entropy_btuLBMR > dew_btuLBMR)
                {
                    // Entropy above the dew value and not close to it means superheated vapor,
                    // referenced to the dew point.
                    State = FluidState.Vapor;
                    Quality_fraction = 1.0;
                    mTemperatureSaturation_F = dew_F;
                }
                // Compressed liquid
                else if (entropy_btuLBMR < bubble_btuLBMR)
                {
                    // Entropy below the bubble value and not close to it means compressed liquid,
                    // referenced to the bubble point.
                    State = FluidState.Liquid;
                    Quality_fraction = 0.0;
                    mTemperatureSaturation_F = bubble_F;
                }

                // Set remaining values
                mEnthalpy_btuLBM = LiquidVapor.CalculateEnthalpyFromPressureAndEntropy_btuLBM(pressure_psia, entropy_btuLBMR, State);
                // Like the enthalpy call, this uses the pressure parameter and the State chosen
                // just above.
                TemperatureActual_F = LiquidVapor.CalculateTemperatureFromPressureAndEntropy_F(pressure_psia, entropy_btuLBMR, State);
            }

            Pressure_psia = pressure_psia;
            // The input entropy is cached for every outcome, so the Entropy getter returns it
            // instead of recomputing.
            mEntropy_btuLBMR = entropy_btuLBMR;
        }
    }
}
