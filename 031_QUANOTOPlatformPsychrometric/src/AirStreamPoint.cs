using System;

namespace QUANOTO.Platform.Psychrometric;

/// <summary>
/// This class is used to define a psychrometric condition that contains a mass flow rate and
/// allows point entry via input of dry bulb and grains (humidity ratio).
/// </summary>
internal sealed class AirStreamPoint : PsychrometricPoint {
    #region Constants

    /// <summary>
    /// The default condition is built through the dry bulb and grains path, so these two values
    /// must stay valid for that input pair: grains may not be negative.
    /// </summary>
    private const double DefaultDryBulb_F = 150.0;
    private const double DefaultGrains_grainsLBM = 1476.9;
    private const double DefaultAltitude_ft = 0.0;
    private const double DefaultMassFlow_lbmHOUR = 0.0;

    #endregion // Constants

    #region Fields

    private AirStreamPointFlowInput FlowInputs;
    private double FlowInput;

    #endregion // Fields

    #region Properties

    /// <summary>
    /// Gets the mass flow rate (lbm/h).
    /// </summary>
    internal double MassFlow_lbmHOUR { get; private set; }

    /// <summary>
    /// Gets the mass flow rate (kg/s).
    /// </summary>
    internal double MassFlow_kgSEC {
        get {
            return UnitConversions.Convert_LBMHOURtoKGSEC(this.MassFlow_lbmHOUR);
        }
    }

    /// <summary>
    /// Gets the mass flow rate (kg/h).
    /// </summary>
    internal double MassFlow_kgHOUR {
        get {
            return UnitConversions.Convert_LBMHOURtoKGHOUR(this.MassFlow_lbmHOUR);
        }
    }

    /// <summary>
    /// Gets the actual airflow (ACFM).
    /// </summary>
    internal double Airflow_ACFM { get; private set; }

    /// <summary>
    /// Gets the standard airflow (SCFM).
    /// </summary>
    internal double Airflow_SCFM { get; private set; }

    /// <summary>
    /// Gets the altitude adjusted standard airflow (SCFMa).
    /// </summary>
    internal double Airflow_SCFMa { get; private set; }

    /// <summary>
    /// Gets or sets the relative pressure (in. wg).
    /// </summary>
    internal double RelativePressure_inwg { get; set; }

    #endregion // Properties

    #region Constructors

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <remarks>
    /// Default condition is 150 °F dry bulb and 1476.9 gr/lbm at sea level with no flow.
    /// </remarks>
    internal AirStreamPoint() : base(PsychrometricInputs.DryBulbAndGrains, DefaultDryBulb_F, DefaultGrains_grainsLBM, DefaultAltitude_ft) {
        // This runs after the base constructor has already solved the condition, because the flow
        // conversions read the density that the condition provides.
        this.UpdateFlowRates(AirStreamPointFlowInput.MassFlow, DefaultMassFlow_lbmHOUR);
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <remarks>
    /// Creates a point identical to another point.
    /// </remarks>
    /// <param name="other">The psychrometric point to match.</param>
    internal AirStreamPoint(AirStreamPoint other) : base(other) {
        // The original flow selection and raw value are replayed rather than the derived flows
        // being copied. Every flow is then recalculated from this point's own condition.
        this.UpdateFlowRates(other.FlowInputs, other.FlowInput);

        // Relative pressure is not set by UpdateFlowRates, so it has to be copied separately here.
        this.RelativePressure_inwg = other.RelativePressure_inwg;
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="optionFlow">Flow input selection.</param>
    /// <param name="flow">Flow input.</param>
    /// <param name="option">Psychrometric input selection.</param>
    /// <param name="input1">Psychrometric input #1.</param>
    /// <param name="input2">Psychrometric input #2.</param>
    /// <param name="altitude_ft">The altitude in feet.</param>
    internal AirStreamPoint(AirStreamPointFlowInput optionFlow, double flow, PsychrometricInputs option, double input1, double input2, double altitude_ft) :
        base(option, input1, input2, altitude_ft) {
        // A NaN flow is rejected up front. NaN in the conversion switch would otherwise spread
        // silently into every flow property.
        if (double.IsNaN(flow)) {
            throw new PsychrometricInvalidInputException("Received invalid air stream flow rate input (NaN)");
        }

        this.UpdateFlowRates(optionFlow, flow);
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="option">Flow input selection.</param>
    /// <param name="flow">Flow input.</param>
    /// <param name="other">Air stream condition to mixin.</param>
    internal AirStreamPoint(AirStreamPointFlowInput option, double flow, AirStreamPoint other) : base(other) {
        if (double.IsNaN(flow)) {
            throw new PsychrometricInvalidInputException("Received invalid air stream flow rate input (NaN)");
        }

        // The base copy keeps the condition of the other point, but the flow is replaced by the
        // new input and recalculated against that condition.
        this.UpdateFlowRates(option, flow);

        this.RelativePressure_inwg = other.RelativePressure_inwg;
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="option">Flow input selection.</param>
    /// <param name="flow">Flow input.</param>
    /// <param name="point">PsychrometricPoint to mixin.</param>
    /// <remarks>
    /// This constructor is used in all cases except 
    /// that the input can come from PsychrometricPoint 
    /// as well as <see cref="AirStreamPoint"/>.
    /// </remarks>
    internal AirStreamPoint(AirStreamPointFlowInput option, double flow, PsychrometricPoint point)
        : base(point) {
        // Unlike the other copying constructor, this one leaves RelativePressure_inwg at its
        // default, because a PsychrometricPoint does not carry one.
        if (double.IsNaN(flow)) {
            throw new PsychrometricInvalidInputException("Received invalid air stream flow rate input (NaN)");
        }

        this.UpdateFlowRates(option, flow);
    }

    #endregion // Constructors

    #region Public Methods

    /// <summary>
    /// Updates the conditions of the psychrometric point based on two inputs.
    /// </summary>
    /// <param name="inputs">The selected psychrometric inputs.</param>
    /// <param name="input1">The first psychrometric value.</param>
    /// <param name="input2">The second psychrometric value.</param>
    /// <param name="altitude_ft">The altitude in feet.</param>
    internal override void UpdateConditions(PsychrometricInputs inputs, double input1, double input2, double altitude_ft) {
        // Changing the condition changes the density, so the flows are rebuilt afterwards. Mass
        // flow is held constant, and ACFM, SCFM and SCFMa move with the new state.
        base.UpdateConditions(inputs, input1, input2, altitude_ft);
        // Mass flow is deliberately taken as the conserved quantity, even if the point was first
        // entered in ACFM, SCFM or SCFMa.
        this.UpdateFlowRates(AirStreamPointFlowInput.MassFlow, this.MassFlow_lbmHOUR);
    }

    /// <summary>
    /// Updates the flow rates of the point.
    /// </summary>
    /// <param name="option">The units of the input.</param>
    /// <param name="flow">The value of the flow rate.</param>
    internal void UpdateFlowRates(AirStreamPointFlowInput option, double flow) {
        // Store Record
        this.FlowInputs = option;
        // The raw input and its kind are kept so that the copy constructor can repeat exactly the
        // same conversion.
        this.FlowInput = flow;

        // Calculate flow conversions
        bool isInvalidPoint = false;
        // With no valid dry bulb or wet bulb, density is unknown. Only ACFM depends on actual
        // density, so the other inputs still give mass flow, SCFM and SCFMa, and ACFM becomes NaN.
        if (double.IsNaN(this.DryBulb_F) || double.IsNaN(this.WetBulb_F)) {
            switch (option) {
            case AirStreamPointFlowInput.MassFlow:
            case AirStreamPointFlowInput.SCFM:
            case AirStreamPointFlowInput.SCFMa:
                isInvalidPoint = true;
                break;
            case AirStreamPointFlowInput.ACFM:
                // ACFM input cannot be converted without actual density, so this is an error
                // rather than a NaN result.
                throw new PsychrometricInvalidInputException($"Cannot adjust the airflow when the dry bulb ({this.DryBulb_F:f2}) and/or wet bulb ({this.WetBulb_F:f2}) is invalid.");
            default:
                throw new NotImplementedException($"Received unknown/invalid {nameof(AirStreamPointFlowInput)} ({option}).");
            }
        }

        // A flow within tolerance of zero is snapped to exactly zero for every flow, so tiny
        // residues never produce nonzero airflows. This also skips the invalid-point handling, so
        // a zero flow at an invalid point still gives zeros rather than NaN.
        if (Mathematics.IsClose(0, flow, 1e-9, 0.001)) {
            this.MassFlow_lbmHOUR = 0;
            this.Airflow_ACFM = 0;
            this.Airflow_SCFM = 0;
            this.Airflow_SCFMa = 0;
            return;
        }
        switch (option) {
        case AirStreamPointFlowInput.MassFlow:
            this.MassFlow_lbmHOUR = flow;
            // ACFM is mass flow divided by actual density and converted per hour to per minute.
            // For example, 4500 lbm/h at 0.075 lbm/ft³ gives 4500 / 0.075 / 60 = 1000 ACFM.
            this.Airflow_ACFM = isInvalidPoint ? double.NaN : this.MassFlow_lbmHOUR / this.Density_lbmFT3 / 60.0;
            // SCFM uses standard air density in place of the actual density, so it does not depend
            // on the point's temperature or humidity.
            this.Airflow_SCFM = this.MassFlow_lbmHOUR / this.DensityStandardAir_lbmFT3 / 60.0;
            // SCFMa is SCFM divided by the altitude ratio. For example, a ratio of 0.9 turns 1000
            // SCFM into about 1111 SCFMa.
            this.Airflow_SCFMa = this.Airflow_SCFM / this.AltitudeAdjustmentRatio;
            break;
        case AirStreamPointFlowInput.ACFM:
            this.Airflow_ACFM = flow;
            // Dividing by 1/60 is the same as multiplying by 60. For example, 1000 ACFM × 0.075
            // lbm/ft³ × 60 = 4500 lbm/h.
            this.MassFlow_lbmHOUR = this.Airflow_ACFM * this.Density_lbmFT3 / (1.0 / 60.0);
            this.Airflow_SCFM = this.MassFlow_lbmHOUR / this.DensityStandardAir_lbmFT3 / 60.0;
            this.Airflow_SCFMa = this.Airflow_SCFM / this.AltitudeAdjustmentRatio;
            break;
        case AirStreamPointFlowInput.SCFM:
            this.Airflow_SCFM = flow;
            // SCFMa and SCFM are related by the same ratio used in the mass flow case, so
            // converting in either direction is consistent.
            this.Airflow_SCFMa = this.Airflow_SCFM / this.AltitudeAdjustmentRatio;
            this.MassFlow_lbmHOUR = this.Airflow_SCFM * this.DensityStandardAir_lbmFT3 / (1.0 / 60.0);
            this.Airflow_ACFM = isInvalidPoint ? double.NaN : this.MassFlow_lbmHOUR / this.Density_lbmFT3 / 60.0;
            break;
        case AirStreamPointFlowInput.SCFMa:
            this.Airflow_SCFMa = flow;
            // This is the inverse of the division in the SCFM case, so an SCFMa of 1111 with a
            // ratio of 0.9 gives back about 1000 SCFM.
            this.Airflow_SCFM = this.Airflow_SCFMa * this.AltitudeAdjustmentRatio;
            this.MassFlow_lbmHOUR = this.Airflow_SCFM * this.DensityStandardAir_lbmFT3 / (1.0 / 60.0);
            this.Airflow_ACFM = isInvalidPoint ? double.NaN : this.MassFlow_lbmHOUR / this.Density_lbmFT3 / 60.0;
            break;
        default:
            throw new NotImplementedException($"Received unknown/invalid {nameof(AirStreamPointFlowInput)} ({option}).");
        }
    }

    #endregion // Public Methods

    #region Public Static Methods

    /// <summary>
    /// Calculates a mixture of two air stream points by summing flows and weighted sum of inputs.
    /// </summary>
    /// <param name="input1">The first air stream point.</param>
    /// <param name="input2">The second air stream point.</param>
    /// <returns>The mixed air point.</returns>
    internal static AirStreamPoint MixTwoAirStreamPoints(AirStreamPoint input1, AirStreamPoint input2) {
        // A null point counts as no stream. With only one point present, a copy of that point is
        // returned, and only a pair of nulls is an error.
        if (input1 == null && input2 == null) {
            throw new NullReferenceException("Cannot mix 2 null AirStreamPoints");
        }
        if (input1 == null) {
            return new AirStreamPoint(input2);
        }
        if (input2 == null) {
            return new AirStreamPoint(input1);
        }

        if (input1.MassFlow_lbmHOUR < 0 || input2.MassFlow_lbmHOUR < 0) {
            throw new InvalidInputException("Cannot mix air streams with negative flow.");
        }

        // Both streams must share one atmospheric pressure, because the mixed state is built at
        // the altitude of the first stream.
        if (input1.Altitude_ft != input2.Altitude_ft) {
            throw new InvalidInputException("Cannot mix air streams at different altitudes");
        }

        // Calculate total flow
        double massFlow_lbmHOUR = input1.MassFlow_lbmHOUR + input2.MassFlow_lbmHOUR;

        // If the sum of the flows is zero, this combination is arbitrary and won't affect the model. 
        // So return the first point to avoid floating point errors.
        if (Mathematics.IsClose(0, massFlow_lbmHOUR, 1e-9, 0.001)) {
            // When the flows cancel, the weighted averages below would divide by nearly zero. A
            // copy of the first point is returned instead.
            return new AirStreamPoint(input1);
        }

        // Calculate weighted sum of each psychrometric input
        double avgDryBulb_F = (input1.MassFlow_lbmHOUR * input1.DryBulb_F + input2.MassFlow_lbmHOUR * input2.DryBulb_F) / massFlow_lbmHOUR;
        // The mix is an adiabatic mass balance, so dry bulb, enthalpy and humidity ratio are each
        // mass-flow weighted. For example, 1000 lbm/h at 70 °F mixed with 3000 lbm/h at 90 °F
        // gives (70000 + 270000) / 4000 = 85 °F.
        double avgEnthalpy_btuLBM = (input1.MassFlow_lbmHOUR * input1.Enthalpy_btuLBM + input2.MassFlow_lbmHOUR * input2.Enthalpy_btuLBM) / massFlow_lbmHOUR;
        double avgHumidityRatio_lbmLBM = (input1.MassFlow_lbmHOUR * input1.HumidityRatio_lbmLBM + input2.MassFlow_lbmHOUR * input2.HumidityRatio_lbmLBM) / massFlow_lbmHOUR;

        // Create a psychrometric point for comparison
        // Use dry bulb and saturated relative humidity inputs.
        PsychrometricPoint point = new PsychrometricPoint(PsychrometricInputs.DryBulbAndRelativeHumidity, avgDryBulb_F, 100, input1.Altitude_ft);
        // The saturated point at the averaged dry bulb gives the largest humidity ratio that air
        // can hold at that temperature.
        AirStreamPoint result;

        if (point.HumidityRatio_lbmLBM < avgHumidityRatio_lbmLBM) { // If the calculated humidity ratio is GREATER than the calculated saturation humidity ratio from dry bulb temp
            // If the mix would be supersaturated, it is placed on the saturation curve at the
            // averaged enthalpy, which conserves energy instead of dry bulb. Averaged enthalpy is
            // passed as input1 and 100 % relative humidity as input2.
            result = new AirStreamPoint(AirStreamPointFlowInput.MassFlow, massFlow_lbmHOUR, PsychrometricInputs.EnthalpyAndRelativeHumidity, avgEnthalpy_btuLBM, 100, input1.Altitude_ft);
        } else {
            // Otherwise the mix is below saturation, and the averaged dry bulb and humidity ratio
            // define it directly.
            result = new AirStreamPoint(AirStreamPointFlowInput.MassFlow,
                massFlow_lbmHOUR, PsychrometricInputs.DryBulbAndHumidityRatio,
                avgDryBulb_F, avgHumidityRatio_lbmLBM, input1.Altitude_ft);
        }

        return result;
    }

    #endregion // Public Static Methods

    #region Operators

    /// <summary>
    /// Calculates a mixture of two air stream points by summing flows and weighted sum of inputs.
    /// </summary>
    /// <param name="p0">The first air stream point.</param>
    /// <param name="p1">The second air stream point.</param>
    /// <returns>The mixed air point.</returns>
    public static AirStreamPoint operator +(AirStreamPoint p0, AirStreamPoint p1) {
        return AirStreamPoint.MixTwoAirStreamPoints(p0, p1);
    }

    #endregion // Operators

    #region Overriden Methods

    /// <summary>
    /// Returns a string that represents the current object.
    /// </summary>
    /// <returns>A string that represents the current object.</returns>
    public override string ToString() {
        return $"Dry Bulb: {this.DryBulb_F:f2} °F, Wet Bulb {this.WetBulb_F:f2} °F, {this.Airflow_SCFM:f0} SCFM, {this.MassFlow_lbmHOUR:f1} lbm/h";
    }

    #endregion // Overriden Methods
}
