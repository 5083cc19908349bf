using System;

namespace QUANOTO.Platform.Psychrometric
{
    /// <summary>
    /// Represents a psychometric point of an air steam with single flow rates.
    /// </summary>
    internal sealed class AirStreamPoint : PsychrometricPoint
    {
        #region Fields

        /// <summary>
        /// Defaults used by the parameterless constructor: sea-level altitude and zero mass flow,
        /// so a new point carries no flow until one is set.
        /// </summary>
        private const double DefaultDryBulb_F = 150;
        private const double DefaultGrains_grainLBM = 1476.9;
        private const double DefaultAltitude_ft = 0;
        private const double DefaultMassFlow_lbmHOUR = 0;

        /// <summary>
        /// The most recent flow input values
        /// </summary>
        private AirStreamPointFlowInput FlowInputs;
        /// <summary>
        /// The most recent flow input value
        /// </summary>
        private double FlowInput;

        #endregion // Fields

        #region Properties

        /// <summary>
        /// Mass flowrate
        /// </summary>
        internal double MassFlow_lbmHOUR
        {
            get;
            private set;
        }

        /// <summary>
        /// Mass flowrate
        /// </summary>
        internal double MassFlow_kgSEC
        {
            get { return UnitConversions.Convert_LBMHOURtoKGSEC(MassFlow_lbmHOUR); }
        }

        /// <summary>
        /// Mass flowrate
        /// </summary>
        internal double MassFlow_kgHOUR
        {
            get { return UnitConversions.Convert_LBMHOURtoKGHOUR(MassFlow_lbmHOUR); }
        }

        /// <summary>
        /// Volumetric flowrate
        /// </summary>
        internal double Airflow_ACFM
        {
            get;
            private set;
        }

        /// <summary>
        /// Volumetric flowrate
        /// </summary>
        internal double Airflow_SCFM
        {
            get;
            private set;
        }

        /// <summary>
        /// Volumetric flowrate
        /// </summary>
        internal double Airflow_SCFMa
        {
            get;
            private set;
        }

        internal double RelativePressure_inwg
        {
            get;
            set;
        }

        internal double RelativePressure
        {
            get { return RelativePressure_inwg; }
            set { RelativePressure_inwg = value; }
        }

        #endregion // Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AirStreamPoint"/> class.
        /// </summary>
        internal AirStreamPoint() : base(PsychrometricInputs.DryBulbAndGrains, DefaultDryBulb_F, DefaultGrains_grainLBM, DefaultAltitude_ft)
        {
            // Runs after the base constructor has set conditions, because the volumetric rates
            // depend on the density those conditions give.
            UpdateFlowRates(AirStreamPointFlowInput.MassFlow, DefaultMassFlow_lbmHOUR);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AirStreamPoint"/> class.
        /// </summary>
        /// <param name="other">The object to initialize this object from.</param>
        internal AirStreamPoint(AirStreamPoint other) : base(other)
        {
            // Replays the source's original flow input rather than copying its four rates, so all
            // of them are rebuilt from one value.
            UpdateFlowRates(other.FlowInputs, other.FlowInput);
            RelativePressure_inwg = other.RelativePressure_inwg;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AirStreamPoint"/> class.
        /// </summary>
        /// <param name="optionFlow">The data option.</param>
        /// <param name="flow">The known flow rate.</param>
        /// <param name="option">The data option.</param>
        /// <param name="input1">The first input value.</param>
        /// <param name="input2">The second input value.</param>
        /// <param name="altitude_ft">The altitude of the psychrometric point in foot.</param>
        internal AirStreamPoint(AirStreamPointFlowInput optionFlow, double flow,
            PsychrometricInputs option, double input1, double input2, double altitude_ft) : base(option, input1, input2, altitude_ft)
        {
            // NaN is rejected here because UpdateFlowRates would otherwise carry it silently into
            // every derived rate.
            if (double.IsNaN(flow))
            {
                throw new PsychrometricInvalidInputException("Received invalid air stream flow rate input (NaN)");
            }

            UpdateFlowRates(optionFlow, flow);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AirStreamPoint"/> class.
        /// </summary>
        /// <param name="option">The data option.</param>
        /// <param name="flow">The volumetric flowrate in CFM.</param>
        /// <param name="other">The object to initialize this object from.</param>
        internal AirStreamPoint(AirStreamPointFlowInput option, double flow, AirStreamPoint other) : base(other)
        {
            if (double.IsNaN(flow))
            {
                throw new PsychrometricInvalidInputException("Received invalid air stream flow rate input (NaN)");
            }

            UpdateFlowRates(option, flow);
            RelativePressure_inwg = other.RelativePressure_inwg;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AirStreamPoint"/> class.
        /// </summary>
        /// <param name="option">The data option.</param>
        /// <param name="flow">The volumetric flowrate in CFM.</param>
        /// <param name="point">The object to initialize this object from.</param>
        internal AirStreamPoint(AirStreamPointFlowInput option, double flow, PsychrometricPoint point) : base(point)
        {
            if (double.IsNaN(flow))
            {
                throw new PsychrometricInvalidInputException("Received invalid air stream flow rate input (NaN)");
            }

            UpdateFlowRates(option, flow);
        }

        #endregion // Constructors

        #region Methods

        internal override void UpdateConditions(PsychrometricInputs inputs, double input1, double input2, double altitude)
        {
            base.UpdateConditions(inputs, input1, input2, altitude);
            // Mass flow is held fixed when conditions change, so the volumetric rates are
            // recomputed from the new density while the mass flow stays the same.
            UpdateFlowRates(AirStreamPointFlowInput.MassFlow, MassFlow_lbmHOUR);
        }

        /// <summary>
        /// Updates all flowrate information according to which flowrate is provided and the 
        /// current psychrometric conditions.
        /// </summary>
        /// <param name="option">The option that defines what </param>
        /// <param name="flow">The current flowrate value based on the option</param>
        internal void UpdateFlowRates(AirStreamPointFlowInput option, double flow)
        {
            // Stored before any validation, so the most recent request is kept even if the checks
            // below throw.
            FlowInputs = option;
            FlowInput = flow;

            // Was dry/wet bulb a valid amount?
            bool invalidDryWetBulb = false;
            // With invalid conditions only actual CFM depends on actual density; the other inputs
            // can still set mass flow and standard flow, leaving actual CFM as NaN.
            if (double.IsNaN(DryBulb_F) || double.IsNaN(WetBulb_F))
            {
                switch (option)
                {
                    case AirStreamPointFlowInput.MassFlow:
                    case AirStreamPointFlowInput.SCFM:
                    case AirStreamPointFlowInput.SCFMa:
                        invalidDryWetBulb = true;
                        break;
                    case AirStreamPointFlowInput.ACFM:
                        throw new PsychrometricInvalidInputException($"Cannot adjust the airflow when the dry bulb ({DryBulb_F:f2}) and/or wet bulb ({WetBulb_F:f2}) is invalid.");
                    default:
                        throw new NotImplementedException($"Received unknown/invalid {nameof(AirStreamPointFlowInput)} ({option}).");
                }
            }

            // Handle 0 flow
            if (Mathematics.IsClose(0, flow))
            {
                MassFlow_lbmHOUR = 0;
                Airflow_ACFM = 0;
                Airflow_SCFM = 0;
                Airflow_SCFMa = 0;
                return;
            }

            // Update flowrates according to the option
            switch (option)
            {
                case AirStreamPointFlowInput.MassFlow:
                {
                    MassFlow_lbmHOUR = flow;
                    // Dividing lbm/h by lbm/ft³ gives ft³/h, and dividing by 60 gives ft³/min. For
                    // example, 4500 lbm/h at 0.075 lbm/ft³ gives 1000 ACFM.
                    Airflow_ACFM = invalidDryWetBulb ? double.NaN : (MassFlow_lbmHOUR / Density_lbmFT3) / 60;
                    Airflow_SCFM = (MassFlow_lbmHOUR / DensityStandardAir_lbmFT3) / 60;
                    // SCFMa is SCFM divided by the altitude ratio, and SCFMa input multiplies back
                    // by it, so the two conversions are inverses.
                    Airflow_SCFMa = Airflow_SCFM / AltitudeAdjustmentRatio;
                    break;
                }
                case AirStreamPointFlowInput.ACFM:
                {
                    Airflow_ACFM = flow;
                    MassFlow_lbmHOUR = (Airflow_ACFM * Density_lbmFT3) / Constants.Time.MinAsHour;
                    Airflow_SCFM = (MassFlow_lbmHOUR / DensityStandardAir_lbmFT3) / 60;
                    Airflow_SCFMa = Airflow_SCFM / AltitudeAdjustmentRatio;
                    break;
                }
                case AirStreamPointFlowInput.SCFM:
                {
                    Airflow_SCFM = flow;
                    Airflow_SCFMa = Airflow_SCFM / AltitudeAdjustmentRatio;
                    MassFlow_lbmHOUR = (Airflow_SCFM * DensityStandardAir_lbmFT3) / Constants.Time.MinAsHour;
                    Airflow_ACFM = invalidDryWetBulb ? double.NaN : (MassFlow_lbmHOUR / Density_lbmFT3) / 60;
                    break;
                }
                case AirStreamPointFlowInput.SCFMa:
                {
                    Airflow_SCFMa = flow;
                    Airflow_SCFM = Airflow_SCFMa * AltitudeAdjustmentRatio;
                    MassFlow_lbmHOUR = (Airflow_SCFM * DensityStandardAir_lbmFT3) / Constants.Time.MinAsHour;
                    Airflow_ACFM = invalidDryWetBulb ? double.NaN : (MassFlow_lbmHOUR / Density_lbmFT3) / 60;
                    break;
                }
                default: throw new NotImplementedException($"Received unknown/invalid {nameof(AirStreamPointFlowInput)} ({option}).");
            }
        }

        /// <summary>
        /// Determines the psychrometric properties of the point of two mixed air streams.
        /// </summary>
        /// <param name="input1">One of the air stream inputs.</param>
        /// <param name="input2">The other air stream input.</param>
        /// <returns>The air stream representing the mixed air streams.</returns>
        /// <exception cref="System.NullReferenceException">Cannot mix 2 null AirStreamPoints.</exception>
        internal static AirStreamPoint MixTwoAirStreamPoints(AirStreamPoint input1, AirStreamPoint input2)
        {
            // Mixing with null returns a copy of the other stream, so the result is never one of
            // the inputs themselves.
            if (input1 == null && input2 == null) { throw new NullReferenceException("Cannot mix 2 null AirStreamPoints"); }
            else if (input1 == null) { return new AirStreamPoint(input2); }
            else if (input2 == null) { return new AirStreamPoint(input1); }
            else
            {
                // Verify inputs are valid
                if (input1.MassFlow_lbmHOUR < 0 || input2.MassFlow_lbmHOUR < 0)
                {
                    throw new InvalidInputException("Cannot mix air streams with negative flow.");
                }

                // Exact equality is required because the mixed point is built at input1's
                // altitude.
                if (input1.Altitude_ft != input2.Altitude_ft)
                {
                    throw new InvalidInputException("Cannot mix air streams at different altitudes");
                }

                // Calculate new mass flow
                double massFlow_lbmHOUR = input1.MassFlow_lbmHOUR + input2.MassFlow_lbmHOUR;
                // When the flows total zero the weighted averages would divide by zero, so a copy
                // of input1 is returned instead.
                if (Mathematics.IsClose(0, massFlow_lbmHOUR))
                {
                    return new AirStreamPoint(input1);
                }

                // Calculate new point
                double dryBulb_F = ((input1.MassFlow_lbmHOUR * input1.DryBulb_F) + (input2.MassFlow_lbmHOUR * input2.DryBulb_F)) / massFlow_lbmHOUR;
                double enthalpy_btuLBM = ((input1.MassFlow_lbmHOUR * input1.Enthalpy_btuLBM) + (input2.MassFlow_lbmHOUR * input2.Enthalpy_btuLBM)) / massFlow_lbmHOUR;
                double humidityRatio_lbmLBM = ((input1.MassFlow_lbmHOUR * input1.HumidityRatio_lbmLBM) + (input2.MassFlow_lbmHOUR * input2.HumidityRatio_lbmLBM)) / massFlow_lbmHOUR;

                // Check fully saturated condition
                PsychrometricPoint sat = new PsychrometricPoint(PsychrometricInputs.DryBulbAndRelativeHumidity, dryBulb_F, 100, input1.Altitude_ft);
                // If the mixed humidity ratio is above saturation at the mixed dry bulb, the point
                // is rebuilt from enthalpy at 100% RH, which moves it onto the saturation curve.
                if (sat.HumidityRatio_lbmLBM < humidityRatio_lbmLBM)
                {
                    return new AirStreamPoint(AirStreamPointFlowInput.MassFlow, massFlow_lbmHOUR, PsychrometricInputs.EnthalpyAndRelativeHumidity, enthalpy_btuLBM, 100, input1.Altitude_ft);
                }

                return new AirStreamPoint(AirStreamPointFlowInput.MassFlow, massFlow_lbmHOUR, PsychrometricInputs.DryBulbAndHumidityRatio, dryBulb_F, humidityRatio_lbmLBM, input1.Altitude_ft);
            }
        }

        /// <summary>
        /// The + operator is plain mixing, so a null operand is allowed and follows the same rules.
        /// </summary>
        public static AirStreamPoint operator +(AirStreamPoint p0, AirStreamPoint p1) => MixTwoAirStreamPoints(p0, p1);

        public override string ToString() => $"Dry Bulb: {DryBulb_F:f2} °F, Wet Bulb {WetBulb_F:f2} °F, {Airflow_SCFM:f0} SCFM, {MassFlow_lbmHOUR:f1} lbm/h";
        #endregion // Methods
    }
}
