using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Calculation.Psychrometric
{
    /// <summary>
    /// Air stream that pairs a psychrometric condition with a flow. Mass flow is the quantity the
    /// other flows are derived from, and it is kept when the conditions change.
    /// </summary>
    public sealed class AirStreamPoint : PsychrometricPoint
    {
        #region Flow Variables

        // Internal values
        private AirStreamPointFlowInputOption FlowOption; // initialized in the constructor
        /// <summary>
        /// Together with FlowOption, this stores the last flow input so the copy constructor can
        /// replay it against the copied conditions.
        /// </summary>
        private double FlowInput = double.NaN; // initialized in the constructor

        #region Mass Flow

        /// <summary>
        /// Gets the psychrometric mass flow in lbm/hr.
        /// </summary>
        public double MassFlow_lbmHOUR { get => _massFlow_lbmHOUR; private set => _massFlow_lbmHOUR = value; }
        private double _massFlow_lbmHOUR; // initialized in the constructor

        /// <summary>
        /// Gets the psychrometric mass flow in kg/s.
        /// </summary>
        public double MassFlow_kgSEC => UnitConversions.Convert_LBMHOURtoKGSEC(MassFlow_lbmHOUR);

        /// <summary>
        /// Gets the psychrometric mass flow in kg/hr.
        /// </summary>
        public double MassFlow_kgHOUR => UnitConversions.Convert_LBMHOURtoKGHOUR(MassFlow_lbmHOUR);

        #endregion

        #region Airflow Rates

        /// <summary>
        /// Gets the actual volumetric flow rate in ft³/min.
        /// </summary>
        public double Airflow_ACFM { get => _airflow_ACFM; private set => _airflow_ACFM = value; }
        private double _airflow_ACFM; // initialized in the constructor

        /// <summary>
        /// Standard airflow at sea level in ft³/min, based on the standard air density constant.
        /// </summary>
        public double Airflow_SCFM { get => _airflow_SCFM; private set => _airflow_SCFM = value; }
        private double _airflow_SCFM; // initialized in the constructor

        /// <summary>
        /// Gets the standard airflow at the current altitude in ft³/min.
        /// </summary>
        public double Airflow_SCFMa { get => _airflow_SCFMa; private set => _airflow_SCFMa = value; }
        /// <summary>
        /// SCFMa = SCFM / AltitudeAdjustmentRatio. The ratio is below 1 above sea level, so SCFMa
        /// is larger than SCFM there. For example, a ratio of 0.8 turns 1000 SCFM into 1250 SCFMa.
        /// </summary>
        private double _airflow_SCFMa; // initialized in the constructor

        /// <summary>
        /// Gets the actual volumetric flow rate in ft³/min.
        /// </summary>
        public double ActualVolumetricFlowRate => Airflow_ACFM;

        /// <summary>
        /// Gets the standard volumetric flow rate in ft³/min.
        /// </summary>
        public double StandardVolumetricFlowRate => Airflow_SCFM;

        #endregion

        /// <summary>
        /// Gets and sets the relative pressure of the air stream in inches of water gauge at 39.2 °F (4 °C).
        /// </summary>
        public double RelativePressure_inwg { get; set; } = 0;

        #endregion

        #region Constructors

        /// <summary>
        /// Instantiates an <see cref="AirStreamPoint"/> object.
        /// </summary>
        public AirStreamPoint() : base(PsychrometricInputOption.DryBulb_Grains, 150, 1476.9, 0)
        {
            // Default condition is 150 °F with 1476.9 grains at sea level and zero mass flow, so
            // every flow property starts at 0.
            UpdateFlowRates(AirStreamPointFlowInputOption.MassFlow, 0);
        }

        /// <summary>
        /// Instantiates an <see cref="AirStreamPoint"/> object.
        /// </summary>
        /// <param name="other">An existing <see cref="AirStreamPoint"/> to copy the conditions and properties from.</param>
        public AirStreamPoint(AirStreamPoint other) : base(other)
        {
            // Replays the other point's flow input instead of copying the computed flows. The
            // result matches because the base copy has already rebuilt the same conditions.
            UpdateFlowRates(other.FlowOption, other.FlowInput);
            RelativePressure_inwg = other.RelativePressure_inwg;
        }

        /// <summary>
        /// Instantiates an <see cref="AirStreamPoint"/> object.
        /// </summary>
        /// <param name="optionFlow">The input option that defines the value passed in for the flow.</param>
        /// <param name="flow">Flow rate in lb/hr, ACFM, or SCFM.</param>
        /// <param name="option">The input option for how the parameters will be used.</param>
        /// <param name="input1">Dry bulb (°F).</param>
        /// <param name="input2">Wet bulb (°F).</param>
        /// <param name="altitude_ft">Elevation (ft).</param>
        public AirStreamPoint(AirStreamPointFlowInputOption optionFlow, double flow, PsychrometricInputOption option, double input1, double input2, double altitude_ft) : base(option, input1, input2, altitude_ft)
        {
            // Conditions must be set by the base constructor before this runs, because the flow
            // conversion reads density and the altitude ratio.
            UpdateFlowRates(optionFlow, flow);
        }

        /// <summary>
        /// Instantiates an <see cref="AirStreamPoint"/> object.
        /// </summary>
        /// <param name="option">The input option that defines the value passed in for the flow.</param>
        /// <param name="flow">Flow rate in lb/hr, ACFM, or SCFM.</param>
        /// <param name="point">Current condition to use when initializing the values.</param>
        internal AirStreamPoint(AirStreamPointFlowInputOption option, double flow, PsychrometricPoint point) : base(point)
        {
            // Conditions come from the copied point, so the flow is converted against that point's
            // density and altitude.
            UpdateFlowRates(option, flow);
        }

        /// <summary>
        /// Instantiates an <see cref="AirStreamPoint"/> object.
        /// </summary>
        /// <param name="input">Current condition to use when initializing the values.</param>
        /// <param name="option">The input option that defines the value passed in for the flow.</param>
        public AirStreamPoint(AirStreamPointInput input, AirStreamPointFlowInputOption option, double altitude_ft) : base(PsychrometricInputOption.DryBulb_Grains, 150, 1476.9, altitude_ft)
        {
            // The base constructor has already run with the default condition, so this check
            // happens after that default calculation.
            if (input == null)
            {
                // The default conditions are replaced by dry bulb and wet bulb, and no override
                // runs here. Flow rates are set only once, by the call below.
                throw new ArgumentNullException(nameof(input));
            }

            // Update the conditions with the proper parameters
            base.UpdateConditions(PsychrometricInputOption.DryBulb_WetBulb, input.DryBulb, input.WetBulb, altitude_ft);

            // Update the flow rates with the proper parameter
            // Use ACFM when the option is the actual volumetric flow rate, otherwise use SCFM
            double flow = (option == AirStreamPointFlowInputOption.ActualVolumetricFlowRate) ? input.Airflow_acfm : input.Airflow_scfm;
            // Every option other than ActualVolumetricFlowRate takes the SCFM value, including
            // MassFlow and StandardVolumetricFlowRateAtAltitude.
            UpdateFlowRates(option, flow);
        }

        #endregion

        #region Update Conditions Methods

        /// <summary>
        /// Mass flow is conserved when the conditions change. ACFM and SCFMa are recomputed from
        /// the new density and altitude.
        /// </summary>
        public override void UpdateConditions(PsychrometricInputOption option, double input1, double input2, double altitude_ft)
        {
            // Update the psychrometric point calculator values
            base.UpdateConditions(option, input1, input2, altitude_ft);

            // Recalculate the flow rates from the current mass flow
            double flow = MassFlow_lbmHOUR;
            // The flow option is switched to MassFlow, so a later copy replays the mass flow
            // rather than the original volumetric input.
            AirStreamPointFlowInputOption flowOption = AirStreamPointFlowInputOption.MassFlow;

            // This reads MassFlow_lbmHOUR before it is overwritten. If the previous ACFM input had
            // failed, the mass flow kept here is the stale value.
            UpdateFlowRates(flowOption, flow);
        }

        /// <summary>
        /// Stores the input, then derives all four flows from it. For example, 4500 lbm/hr gives
        /// 4500 / 0.075 / 60 = 1000 SCFM. An unknown option throws.
        /// </summary>
        public void UpdateFlowRates(AirStreamPointFlowInputOption option, double flow)
        {
            // Save the input options and values
            FlowOption = option;
            // The input is stored before any check, so it is kept even when this method throws.
            FlowInput = flow;

            // Determine if feasible to support calculating actual volumetric flow rate (e.g., how to check if the air stream is saturated)
            bool cannotCalculateAcfm = false;
            // A NaN dry bulb or wet bulb still allows the mass and standard flows, which do not
            // depend on density. ACFM cannot be derived, and an ACFM input cannot be converted.
            if (double.IsNaN(DryBulb_F) || double.IsNaN(WetBulb_F))
            {
                cannotCalculateAcfm = option switch
                {
                    AirStreamPointFlowInputOption.MassFlow => true,
                    AirStreamPointFlowInputOption.StandardVolumetricFlowRate => true,
                    AirStreamPointFlowInputOption.StandardVolumetricFlowRateAtAltitude => true,
                    AirStreamPointFlowInputOption.ActualVolumetricFlowRate => throw new InvalidInputsCalculationException($"Cannot adjust the airflow when the dry bulb or wet bulb is NaN (DB: {ExceptionHelper.FormatValue_F(DryBulb_F)}, WB: {ExceptionHelper.FormatValue_F(WetBulb_F)})."),
                    _ => throw new NotImplementedException($"Received unknown/invalid {nameof(AirStreamPointFlowInputOption)} ({option}).")
                };
            }

            // Return if the input flow is zero
            if (flow == 0)
            {
                // A zero flow skips the density math. This check runs after the NaN check, so an
                // ACFM option still throws on NaN even when the flow is zero.
                MassFlow_lbmHOUR = 0;
                Airflow_ACFM = 0;
                Airflow_SCFM = 0;
                Airflow_SCFMa = 0;
                return;
            }

            switch (option)
            {
                case AirStreamPointFlowInputOption.MassFlow:
                    // Directly set the mass flow
                    MassFlow_lbmHOUR = flow;

                    // Cannot calculate the actual airflow when the dry bulb is NaN, which would only be because the input was wet bulb and grains (saturation)
                    if (cannotCalculateAcfm)
                    {
                        Airflow_ACFM = double.NaN;
                    }
                    else
                    {
                        // ACFM = lbm/hr ÷ lbm/ft³ ÷ 60 min/hr, using the actual density at this
                        // condition and altitude.
                        Airflow_ACFM = MassFlow_lbmHOUR / Density_lbmFT3 / 60;
                    }

                    // Standard flow always uses the constant 0.075 lbm/ft³, independent of the
                    // current condition.
                    Airflow_SCFM = MassFlow_lbmHOUR / DensityStandardAir_lbmFT3 / 60;
                    Airflow_SCFMa = Airflow_SCFM / AltitudeAdjustmentRatio;

                    break;
                case AirStreamPointFlowInputOption.ActualVolumetricFlowRate:
                    // Directly set the actual volumetric flow rate at the current dry bulb
                    Airflow_ACFM = flow;
                    // Dividing by (1/60) is the same as multiplying by 60, converting per-minute
                    // to per-hour. For example, 1000 ACFM × 0.07 lbm/ft³ × 60 = 4200 lbm/hr.
                    MassFlow_lbmHOUR = Airflow_ACFM * Density_lbmFT3 / (1d / 60);
                    Airflow_SCFM = MassFlow_lbmHOUR / DensityStandardAir_lbmFT3 / 60;
                    Airflow_SCFMa = Airflow_SCFM / AltitudeAdjustmentRatio;

                    break;
                case AirStreamPointFlowInputOption.StandardVolumetricFlowRate:
                    // Directly set the standard volumetric flow rate at 70 °F and 14.7 psia
                    Airflow_SCFM = flow;
                    Airflow_SCFMa = Airflow_SCFM / AltitudeAdjustmentRatio;
                    // 1000 SCFM × 0.075 × 60 = 4500 lbm/hr.
                    MassFlow_lbmHOUR = Airflow_SCFM * DensityStandardAir_lbmFT3 / (1d / 60);

                    // Cannot calculate the actual airflow when the dry bulb is NaN, which would likely only be because the input was wet bulb and grains (saturation)
                    if (cannotCalculateAcfm)
                    {
                        Airflow_ACFM = double.NaN;
                    }
                    else
                    {
                        Airflow_ACFM = MassFlow_lbmHOUR / Density_lbmFT3 / 60;
                    }

                    break;
                case AirStreamPointFlowInputOption.StandardVolumetricFlowRateAtAltitude:
                    // Directly set the standard volumetric flow rate at the current altitude
                    Airflow_SCFMa = flow;
                    // This inverts the SCFMa relation. With a ratio of 0.8, 1250 SCFMa becomes
                    // 1000 SCFM.
                    Airflow_SCFM = Airflow_SCFMa * AltitudeAdjustmentRatio;
                    MassFlow_lbmHOUR = Airflow_SCFM * DensityStandardAir_lbmFT3 / (1d / 60);

                    // Cannot calculate the actual airflow when the dry bulb is NaN, which would likely only be because the input was wet bulb and grains (saturation)
                    if (cannotCalculateAcfm)
                    {
                        Airflow_ACFM = double.NaN;
                    }
                    else
                    {
                        Airflow_ACFM = MassFlow_lbmHOUR / Density_lbmFT3 / 60;
                    }

                    break;
                default:
                    throw new NotImplementedException($"Received unknown/invalid {nameof(AirStreamPointFlowInputOption)} ({option}).");
            }
        }

        #endregion

        #region Mixing Air Streams

        /// <summary>
        /// Mixes by mass-flow-weighted averages and returns a new point; the inputs are not
        /// modified. The result carries the total mass flow at input1's altitude, and
        /// RelativePressure_inwg is not carried over.
        /// </summary>
        public static AirStreamPoint MixTwoAirStreamPoints(AirStreamPoint input1, AirStreamPoint input2)
        {
            // Check for nulls - we should never be adding two nulls, but just in case
            if (input1 == null && input2 == null)
            {
                // Only the both-null case throws. A single null returns a copy of the other
                // stream.
                throw new Exception("Received 2 null AirStreamPoints");
            }
            else if (input1 == null)
            {
                return new AirStreamPoint(input2);
            }
            else if (input2 == null)
            {
                return new AirStreamPoint(input1);
            }

            // Check for negative flows
            if (input1.MassFlow_lbmHOUR < 0 || input2.MassFlow_lbmHOUR < 0)
            {
                // This throws when either mass flow is negative.
                throw new Exception($"Cannot mix air streams with negative flow (Point1: {ExceptionHelper.FormatValue_lbmHOUR(input1.MassFlow_lbmHOUR)}, Point2: {ExceptionHelper.FormatValue_lbmHOUR(input2.MassFlow_lbmHOUR)})");
            }

            // Validate the altitude is the same
            if (input1.Altitude_ft != input2.Altitude_ft)
            {
                // Exact floating-point comparison, so altitudes must be identical values.
                throw new Exception($"Cannot mix air streams at different altitudes (Point1: {ExceptionHelper.FormatValue_ft(input1.Altitude_ft)}, Point2: {ExceptionHelper.FormatValue_ft(input2.Altitude_ft)})");
            }

            // Calculate the new flows
            double totalFlow = input1.MassFlow_lbmHOUR + input2.MassFlow_lbmHOUR;
            if (totalFlow == 0)
            {
                // Avoids a division by zero. The result has input1's condition and input1's own
                // flow input replayed.
                return new AirStreamPoint(input1);
            }

            // Weighted averages based on mass flow
            double db = ((input1.MassFlow_lbmHOUR * input1.DryBulb_F) + (input2.MassFlow_lbmHOUR * input2.DryBulb_F)) / totalFlow;
            // Mixing conserves enthalpy and moisture per mass of dry air. Averaging the dry bulb
            // only gives a trial temperature for the saturation test.
            double en = ((input1.MassFlow_lbmHOUR * input1.Enthalpy_btuLBM) + (input2.MassFlow_lbmHOUR * input2.Enthalpy_btuLBM)) / totalFlow;
            double hr = ((input1.MassFlow_lbmHOUR * input1.HumidityRatio_lbmLBM) + (input2.MassFlow_lbmHOUR * input2.HumidityRatio_lbmLBM)) / totalFlow;

            // Get the saturated point at the mixed dry bulb - if its humidity ratio is lower than the mixed humidity ratio we will use the enthalpy
            PsychrometricPoint satPoint = new PsychrometricPoint(PsychrometricInputOption.DryBulb_RelativeHumidity, db, 100, input1.Altitude_ft);
            AirStreamPoint mixedPoint;
            // If the mixed humidity ratio exceeds saturation at the averaged dry bulb, the point
            // is placed on the saturation line at the mixed enthalpy. The excess moisture is
            // treated as condensed.
            if (satPoint.HumidityRatio_lbmLBM < hr)
            {
                // Colder air with more moisture will have condensation
                mixedPoint = new AirStreamPoint(AirStreamPointFlowInputOption.MassFlow, totalFlow, PsychrometricInputOption.Enthalpy_RelativeHumidity, en, 100, input1.Altitude_ft);
            }
            else
            {
                // No condensation
                mixedPoint = new AirStreamPoint(AirStreamPointFlowInputOption.MassFlow, totalFlow, PsychrometricInputOption.DryBulb_HumidityRatio, db, hr, input1.Altitude_ft);
            }

            return mixedPoint;
        }

        #endregion

        #region Copy

        /// <summary>
        /// Returns a deep copy of this <see cref="AirStreamPoint"/> object.
        /// </summary>
        public AirStreamPoint CopyOf()
        {
            return new AirStreamPoint(this);
        }

        #endregion

        #region Conversions

        /// <summary>
        /// Converts to an <see cref="AirStreamOutput"/> object.
        /// </summary>
        public AirStreamOutput ConvertToOutput()
        {
            // Altitude is truncated toward zero by the int cast, so 1000.9 ft becomes 1000.
            return new AirStreamOutput()
            {
                ActualVolumetricFlowRate = Airflow_ACFM,
                StandardVolumetricFlowRate = Airflow_SCFM,
                StandardVolumetricFlowRateAtAltitude = Airflow_SCFMa,
                Altitude = (int)Altitude_ft,
                Density = Density_lbmFT3,
                DryBulb = DryBulb_F,
                HumidityRatio = HumidityRatio_lbmLBM,
                WetBulb = WetBulb_F,
                RelativePressure = RelativePressure_inwg,
                AtmosphericPressure = AtmosphericPressure_psia,
                DewPoint = DewPoint_F,
                Enthalpy = Enthalpy_btuLBM,
                Grains = Grains_grainsLBM,
                RelativeHumidity = RelativeHumidity_percent,
                SpecificHeat = SpecificHeat_btuLBMR
            };
        }

        #endregion

        #region Operators

        /// <summary>
        /// Mixes two <see cref="AirStreamPoint"/> instances using the <see cref="MixTwoAirStreamPoints"/> method
        /// and returns a new <see cref="AirStreamPoint"/> instances
        /// </summary>
        /// <param name="p0"><see cref="AirStreamPoint"/> input 1.</param>
        /// <param name="p1"><see cref="AirStreamPoint"/> input 2.</param>
        /// <returns>A new <see cref="AirStreamPoint"/> instance.</returns>
        public static AirStreamPoint operator +(AirStreamPoint p0, AirStreamPoint p1)
        {
            // Null handling follows MixTwoAirStreamPoints, so null + point returns a copy of the
            // point.
            return Psychrometric.AirStreamPoint.MixTwoAirStreamPoints(p0, p1);
        }

        #endregion

        #region ToString

        public override string ToString()
        {
            // SCFM is shown with no decimals and mass flow with one decimal.
            return $"{base.ToString()}, {Airflow_SCFM:f0} SCFM, {MassFlow_lbmHOUR:f1} lbm/h";
        }

        #endregion
    }
}
