/*
 * Holds shared state and arithmetic for a refrigeration compressor whose subclasses supply the
 * performance calculation and the validation passes. The operating point is set either by
 * modulation, where a fraction maps linearly onto a value range, or by integer stages. Inlet and
 * outlet refrigerant points are built on two fluid libraries side by side. The outlet adds
 * compressor power to the inlet enthalpy, so the entering connection's point must be set first.
 * CheckAmpLimit re-runs a supplied power function while moving an internal modulation limit until
 * running amps meet the nameplate load, and GetOutput copies the final state into an output
 * object.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Calculation.Math;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Performance.Refrigeration;
using System;
using System.Collections.Generic;
using FluidType = QUANOTO.Platform.Domain.Enum.FluidType;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Abstract: a subclass must provide IsVariableSpeed, CalculatePerformance and both validation
    /// methods before an instance can exist.
    /// </summary>
    internal abstract class CompressorBase : IComponentRefrigeration, IComponent
    {
        /// <summary>
        /// Set once by the constructor from the caller's configuration and never replaced
        /// afterwards.
        /// </summary>
        internal readonly PerformanceConfiguration Configuration;
        #region Properties

        /// <summary>
        /// Compressor model number
        /// </summary>
        public string Model { get; set; }
        /// <summary>
        /// Only copied into the output by GetOutput; the base class never assigns either tandem
        /// model.
        /// </summary>
        public string TandemModel1 { get; set; }
        public string TandemModel2 { get; set; }

        /// <summary>
        /// Filled from the rated data by LoadCommonProperties, which also seeds Superheat and
        /// Subcool with the same values.
        /// </summary>
        public double RatedSuperheat { get; set; }
        public double RatedSubcool { get; set; }
        /// <summary>
        /// Both refrigerant properties are parsed from the same data string; the older fluid code
        /// reads Refrigerant and the Platform.Fluid path reads RefrigerantNew.
        /// </summary>
        public virtual FluidType Refrigerant { get; set; }
        public virtual QUANOTO.Platform.Fluid.FluidType RefrigerantNew { get; set; }

        /// <summary>
        /// Saturated suction temperature.
        /// </summary>
        public double SaturatedSuctionTemp { get; set; }

        /// <summary>
        /// Saturated discharge temperature.
        /// </summary>
        public double SaturatedDischargeTemp { get; set; }

        /// <summary>
        /// Zero or negative makes the inlet point builders use the saturated form; a positive value
        /// is added to the suction temperature.
        /// </summary>
        public double Superheat { get; set; }

        public double Subcool { get; set; }

        /// <summary>
        /// Calculated compression ratio.
        /// </summary>
        public double CompressionRatio { get; internal set; }

        /// <summary>
        /// BTU/h.
        /// </summary>
        public double HeatOfRejection { get; internal set; }

        /// <summary>
        /// Operating gross capacity.
        /// </summary>
        public double Capacity { get; internal set; }

        /// <summary>
        /// Treated as watts by the heat-of-rejection and outlet calculations, which multiply it by
        /// 3.412141285851795 to reach BTU/h.
        /// </summary>
        public double Power { get; internal set; }

        /// <summary>
        /// Operating running amps.
        /// </summary>
        public double Current { get; internal set; }

        /// <summary>
        /// CheckAmpLimit reads Voltage, Phase and AmpsRunLoad from this, so it must be set before
        /// that call; AmpsRunLoad is nullable and its Value is read directly.
        /// </summary>
        public MotorDefinition MotorData { get; set; }

        /// <summary>
        /// Calculated mass flow [lbm/h].
        /// </summary>
        public double MassFlow { get; internal set; }

        /// <summary>
        /// Zero when the compressor definition has no displacement.
        /// </summary>
        public double DisplacementNominal { get; set; }

        public double DisplacementOperating { get; internal set; }

        /// <summary>
        /// Changed only by SetModulationFraction and SetModulationValue, each of which also sets
        /// ModulationValueOperating to match.
        /// </summary>
        public double ModulationFractionOperating { get; private set; }

        /// <summary>
        /// 1 when the maximum and minimum values are equal and 0 otherwise.
        /// </summary>
        public double ModulationFractionMinimum => ModulationValueMaximum == ModulationValueMinimum ? 1 : 0;

        /// <summary>
        /// Maximum value relative to the initial value: Initial 100 and Maximum 120 give 1.2, so
        /// SetModulationFraction then accepts fractions above 1. A zero Initial gives an infinite
        /// or NaN result.
        /// </summary>
        public double ModulationFractionMaximum => ModulationValueMaximum / ModulationValueInitial;

        public double ModulationValueOperating { get; private set; }

        /// <summary>
        /// This is used when performing an alternative calculation for RLA
        /// </summary>
        public double ModulationValueOperatingInternalLimit { get; internal set; }

        /// <summary>
        /// Anchor of the linear fraction mapping: fraction 1 maps to this value, not to
        /// ModulationValueMaximum.
        /// </summary>
        public virtual double ModulationValueInitial { get; set; }

        public double ModulationValueMinimum { get; set; }

        public double ModulationValueMaximum { get; set; }

        public virtual ModulationValueUnits ModulationUnits { get; set; }

        /// <summary>
        /// StageNumberOperating drops to one below this minimum when the compressor is staged off.
        /// </summary>
        public int StageNumberMinimum { get; internal set; }

        public int StageNumberMaximum { get; internal set; }

        public int StageNumberOperating { get; internal set; }

        /// <summary>
        /// Cleared by StageDownCompressor at the minimum stage and set by each stage increase in
        /// StageUpCompressor.
        /// </summary>
        public bool IsCompressorOn { get; set; }

        /// <summary>
        /// When false, CheckAmpLimit leaves an over-limit Current in place without reducing
        /// modulation.
        /// </summary>
        public bool IsModulatingCompressor { get; internal set; }

        public bool IsStagedCompressor { get; internal set; }

        public bool IsValidOperatingConditions { get; set; }

        /// <summary>
        /// Both connections are created in the constructor; their stream points are not set in this
        /// class.
        /// </summary>
        public RefrigerationConnection RefrigerantEnteringConnection { get; set; }

        public RefrigerationConnection RefrigerantLeavingConnection { get; set; }

        public UnitOperationMode ActiveModesOfOperation { get; set; }

        public UnitOperationMode OperatingMode { get; internal set; }

        /// <summary>
        /// Enum.HasFlag is true when every bit of OperatingMode is set in ActiveModesOfOperation,
        /// so an OperatingMode of zero counts as active.
        /// </summary>
        public bool IsComponentActive => ActiveModesOfOperation.HasFlag(OperatingMode);
        #endregion

        #region Constructors
        /// <summary>
        /// The connections are created here so the inlet, outlet and output methods can reach them
        /// from the first calculation on.
        /// </summary>
        protected CompressorBase(PerformanceConfiguration config)
        {
            Configuration = config;

            RefrigerantEnteringConnection = new RefrigerationConnection(ConnectionCharacteristicEnum.Entering);
            RefrigerantLeavingConnection = new RefrigerationConnection(ConnectionCharacteristicEnum.Leaving);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Subclasses supply these; the base class calls none of them.
        /// </summary>
        internal abstract bool IsVariableSpeed { get; }
        public abstract void CalculatePerformance(UnitOperationMode operatingMode);
        public abstract List<ValidationResult> RunPrePerformanceValidation(QUANOTO.FeatureStrings.FeatureString fs, PerformanceDAO dao);
        public abstract List<ValidationResult> RunPostComponentPerformanceValidation(QUANOTO.FeatureStrings.FeatureString fs, PerformanceDAO dao);

        /// <summary>
        /// Stores the fraction and maps it linearly from ModulationValueMinimum at 0 to
        /// ModulationValueInitial at 1: with Minimum 30 and Initial 100, fraction 0.5 gives 30 +
        /// 0.5 × 70 = 65. A fraction outside the minimum-to-maximum fraction range throws
        /// NotImplementedException.
        /// </summary>
        public virtual void SetModulationFraction(double modulationFraction)
        {
            // An empty fraction range means the compressor cannot modulate, so the argument is
            // ignored and the maximum fraction is used.
            if (ModulationFractionMaximum > ModulationFractionMinimum)
            {
                if (modulationFraction >= ModulationFractionMinimum &&
                    modulationFraction <= ModulationFractionMaximum)
                {
                    ModulationFractionOperating = modulationFraction;
                }
                else
                {
                    throw new NotImplementedException();
                }
            }
            else
            {
                ModulationFractionOperating = ModulationFractionMaximum;
            }

            // Derived after either branch, so the value always matches the stored fraction.
            ModulationValueOperating =
                ModulationValueMinimum + ModulationFractionOperating *
                (ModulationValueInitial - ModulationValueMinimum);
        }

        /// <summary>
        /// Accepts a value between ModulationValueMinimum and ModulationValueMaximum and recomputes
        /// the fraction: 65 with Minimum 30 and Initial 100 gives (65 − 30) / 70 = 0.5. An
        /// out-of-range value throws NotImplementedException.
        /// </summary>
        public virtual void SetModulationValue(double modulationValue)
        {
            // With no value range the argument is ignored and the maximum value is used.
            if (ModulationValueMaximum > ModulationValueMinimum)
            {
                if (modulationValue >= ModulationValueMinimum &&
                    modulationValue <= ModulationValueMaximum)
                {
                    ModulationValueOperating = modulationValue;
                }
                else
                {
                    throw new NotImplementedException();
                }
            }
            else
            {
                ModulationValueOperating = ModulationValueMaximum;
            }
            // This is the inverse of the mapping in SetModulationFraction. When Initial equals
            // Minimum, every fraction maps to the same value, so the maximum fraction is taken.
            ModulationFractionOperating = ModulationValueInitial == ModulationValueMinimum ? ModulationFractionMaximum : (ModulationValueOperating - ModulationValueMinimum) / (ModulationValueInitial - ModulationValueMinimum);
        }

        /// <summary>
        /// At the minimum stage, stepping down turns the compressor off and leaves the stage one
        /// below the minimum; with minimum 1, stage 1 becomes 0 and off. A further call from there
        /// throws NotImplementedException.
        /// </summary>
        public virtual void StageDownCompressor()
        {
            if (StageNumberOperating > StageNumberMinimum)
            {
                StageNumberOperating -= 1;
            }
            else if (StageNumberOperating == StageNumberMinimum)
            {
                IsCompressorOn = false;
                StageNumberOperating -= 1;
            }
            else if (StageNumberOperating < StageNumberMinimum)
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Any stage below the maximum, including the off state one below the minimum, is raised by
        /// one and switched on; at the maximum nothing changes.
        /// </summary>
        public virtual void StageUpCompressor()
        {
            if (StageNumberOperating < StageNumberMaximum)
            {
                StageNumberOperating += 1;
                IsCompressorOn = true;
            }
            else if (StageNumberOperating == StageNumberMaximum)
            {
                // no-op, we are running at max stage
            }
            else if (StageNumberOperating > StageNumberMaximum)
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Converts the power function's result to amps as power / (volts × √3 × 0.95) for
        /// three-phase and power / (volts × 0.95) otherwise: 10,000 at 460 V three-phase gives
        /// 10,000 / 756.9 ≈ 13.2 A. Above RLA, a modulating compressor has its internal limit
        /// searched until the current is within 0.05 A of RLA.
        /// </summary>
        internal void CheckAmpLimit(Func<double> inputPowerFunction)
        {
            double efficiency = 0.95;
            var volts = (double)MotorData.Voltage;
            double sqrt = MotorData.Phase == 3 ? Math.Sqrt(3) : 1;
            Current = inputPowerFunction.Invoke() / (volts * sqrt * efficiency);

            if (Current > MotorData.AmpsRunLoad.Value)
            {
                if (IsModulatingCompressor)
                {
                    // The solver starts from two points: the existing limit with its current, and
                    // the minimum modulation with its current.
                    SolverManager sm = new SolverManager();
                    sm.AddDataPoint(ModulationValueOperatingInternalLimit, Current);

                    // The power function is called again after this change, so it must read
                    // ModulationValueOperatingInternalLimit for the second point to differ.
                    ModulationValueOperatingInternalLimit = ModulationValueMinimum;

                    // Although named power, this holds the current at minimum modulation.
                    double power = inputPowerFunction.Invoke() / (volts * sqrt * efficiency);
                    sm.AddDataPoint(ModulationValueMinimum, power);

                    // If even minimum modulation exceeds RLA no limit can meet it, so the
                    // calculation stops with an invalid-input error.
                    if (power > MotorData.AmpsRunLoad.Value)
                    {
                        string msg = "The limiting nameplate RLA value of {0} amps is lower than the compressor {1} can achieve through modulation.";
                        throw new InvalidInputsCalculationException(string.Format(msg, MotorData.AmpsRunLoad.Value, Model));
                    }

                    // Linear guess for the limit at which the current equals RLA, from the points
                    // gathered so far.
                    double modulationGuess = sm.GetNextGuess(SolverMethod.Linear, MotorData.AmpsRunLoad.Value);
                    int iter = 0;
                    do
                    {
                        // iter is compared before it is incremented, so 31 guesses are evaluated
                        // and the 32nd pass throws.
                        if (iter++ > 30)
                        {
                            string msg = "The compressor {0} could not converge on a modulation value to achieve the limiting nameplate RLA value of {1} Amps.";
                            throw new ExceedsIterationLimitsException(string.Format(msg, Model, MotorData.AmpsRunLoad.Value));
                        }
                        ModulationValueOperatingInternalLimit = modulationGuess;
                        Current = inputPowerFunction.Invoke() / (volts * sqrt * efficiency);

                        // Each evaluation is added to the solver before the next guess is taken.
                        sm.AddDataPoint(ModulationValueOperatingInternalLimit, Current);
                        modulationGuess = sm.GetNextGuess(SolverMethod.Linear, MotorData.AmpsRunLoad.Value);
                    }
                    while (Math.Abs(Current - MotorData.AmpsRunLoad.Value) > 0.05);
                }
            }
        }

        /// <summary>
        /// Finds the first adjacent pair whose ModulationValues bracket the argument and
        /// interpolates each capacity, power, amps and mass-flow coefficient linearly; entries at
        /// 50 and 100 with a coefficient of 2 and 4 give 3 at 75. The list must be in ascending
        /// ModulationValue order; a value out of range, or fewer than two entries, returns null.
        /// </summary>
        internal CoefficientGroup InterpolateCoefficientGroup(List<CoefficientGroup> coefficients, double modulationValue)
        {
            CoefficientGroup coefficientGroup = new CoefficientGroup();

            for (int i = 0; i < coefficients.Count - 1; i++)
            {
                if (coefficients[i].ModulationValue <= modulationValue && coefficients[i + 1].ModulationValue >= modulationValue)
                {
                    // The count comes from the lower entry's capacity list; every other
                    // coefficient list in both entries must be at least that long.
                    for (int j = 0; j < coefficients[i].CoefficientCapacity.Count; j++)
                    {
                        coefficientGroup.CoefficientCapacity.Add(Solvers.LinearInterpolation(coefficients[i].ModulationValue, coefficients[i].CoefficientCapacity[j],
                            coefficients[i + 1].ModulationValue, coefficients[i + 1].CoefficientCapacity[j], modulationValue));
                        coefficientGroup.CoefficientPower.Add(Solvers.LinearInterpolation(coefficients[i].ModulationValue, coefficients[i].CoefficientPower[j],
                            coefficients[i + 1].ModulationValue, coefficients[i + 1].CoefficientPower[j], modulationValue));
                        coefficientGroup.CoefficientAmps.Add(Solvers.LinearInterpolation(coefficients[i].ModulationValue, coefficients[i].CoefficientAmps[j],
                            coefficients[i + 1].ModulationValue, coefficients[i + 1].CoefficientAmps[j], modulationValue));
                        coefficientGroup.CoefficientMassFlow.Add(Solvers.LinearInterpolation(coefficients[i].ModulationValue, coefficients[i].CoefficientMassFlow[j],
                            coefficients[i + 1].ModulationValue, coefficients[i + 1].CoefficientMassFlow[j], modulationValue));
                    }
                    return coefficientGroup;
                }
            }

            return null;
        }

        /// <summary>
        /// Adds compressor power, converted from watts to BTU/h, to capacity: 36,000 plus 3,000 W
        /// (≈10,236) gives about 46,236 BTU/h.
        /// </summary>
        protected double CalculateTotalHeatOfRejection()
        {
            return this.Capacity + this.Power * 3.412141285851795;
        }

        /// <summary>
        /// Builds the suction-side point for the older fluid library from SaturatedSuctionTemp and
        /// Superheat, passing MassFlow as the flow.
        /// </summary>
        protected FluidStreamPoint CalculateInletRefrigerantPoint()
        {
            FluidStreamPoint returnPoint;

            // With no superheat the point is fixed by the suction temperature and a second input
            // of 1 instead of a temperature above saturation.
            if (this.Superheat <= 0)
            {
                 returnPoint = new FluidStreamPoint(
                     FluidStreamFlowInputOption.FlowRate_VolumeIP,
                    MassFlow,
                    Refrigerant,
                    FluidPointInputOption.PressureTemperature_Pa_K,
                    SaturatedSuctionTemp,
                    1);
            }
            else
            {
                // Temperature is SST plus superheat, with SST supplying the pressure: SST 40 and
                // superheat 10 give 50.
                returnPoint = new FluidStreamPoint(
                    FluidStreamFlowInputOption.FlowRate_VolumeIP,
                    MassFlow,
                    Refrigerant,
                    FluidPointInputOption.Temperature_Pressure_K_Pa,
                    SaturatedSuctionTemp + this.Superheat,
                    SaturatedSuctionTemp);
            }

            return returnPoint;
        }

        /// <summary>
        /// Same choice as CalculateInletRefrigerantPoint on the Platform.Fluid types, but with a
        /// fixed mass flow of 0.1 lbm/h instead of MassFlow. A failure is rethrown with SST and
        /// superheat in the message and the original as the inner exception.
        /// </summary>
        protected Platform.Fluid.FluidStreamPoint CalculateInletRefrigerantPointNew()
        {
            try
            {
                Platform.Fluid.FluidStreamPoint returnPoint;
                if (this.Superheat <= 0)
                {
                    returnPoint = new Platform.Fluid.FluidStreamPoint(
                        Platform.Fluid.FluidStreamFlowInput.MassFlow_lbmhr, 0.1, RefrigerantNew,
                        Platform.Fluid.FluidStateInputs.PressureTemperature, SaturatedSuctionTemp,
                        1);
                }
                else
                {
                    returnPoint = new Platform.Fluid.FluidStreamPoint(
                        Platform.Fluid.FluidStreamFlowInput.MassFlow_lbmhr, 0.1, this.RefrigerantNew,
                        Platform.Fluid.FluidStateInputs.TemperaturePressure, SaturatedSuctionTemp + this.Superheat,
                        SaturatedSuctionTemp);
                }
                return returnPoint;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Failed creating the compressor inlet fluid point: SST: {0:f1}, SH: {1:f1}", SaturatedSuctionTemp, Superheat), ex);
            }
        }

        /// <summary>
        /// Discharge enthalpy is inlet enthalpy plus power over mass flow: 110 BTU/lbm inlet, 3,000
        /// W (≈10,236 BTU/h) and 500 lbm/h give about 130.5 BTU/lbm. The entering connection's
        /// RefrigerationStreamPoint must already be set.
        /// </summary>
        protected FluidStreamPoint CalculateOutletRefrigerantPoint()
        {
            double entalpy = this.RefrigerantEnteringConnection.RefrigerationStreamPoint.Enthalpy;
            double powerInBtu = this.Power * 3.412141285851795;
            double mass = this.MassFlow;
            // With zero power or zero mass flow the inlet enthalpy is kept, which avoids a
            // division by zero.
            if (powerInBtu != 0 && mass != 0)
            {
                entalpy = entalpy + (powerInBtu / mass);
            }
            // This point at the saturated discharge temperature only supplies the discharge
            // pressure; it is then moved to that pressure and the new enthalpy.
            FluidStreamPoint returnPoint = new FluidStreamPoint(
                FluidStreamFlowInputOption.FlowRate_VolumeIP,
               MassFlow,
               Refrigerant,
               FluidPointInputOption.PressureTemperature_Pa_K,
               SaturatedDischargeTemp,
               1);
            returnPoint.UpdateConditions(FluidPointInputOption.PressureEnthalpy_Pa_j_kg, returnPoint.Pressure, entalpy);

            // Rejects a discharge temperature below saturation or more than 350 above it,
            // attaching SST, SDT and mass flow to the exception data.
            if (returnPoint.Temperature < returnPoint.SaturationTemperature ||
                returnPoint.Temperature > returnPoint.SaturationTemperature + 350)
            {
                throw new PlatformException("The compressor calculated an invalid discharge state.")
                {
                    Data =
                    {
                        { "SST", SaturatedSuctionTemp },
                        { "SDT", SaturatedDischargeTemp },
                        { "Mass Flow", MassFlow }
                    }
                };
            }

            return returnPoint;
        }

        /// <summary>
        /// Platform.Fluid form of the outlet calculation with the same enthalpy rise but no range
        /// check on the result. Each of the two point constructions is wrapped so the rethrown
        /// message shows the inputs that failed.
        /// </summary>
        protected Platform.Fluid.FluidStreamPoint CalculateOutletRefrigerantPointNew()
        {
            double entalpy = this.RefrigerantEnteringConnection.RefrigerationStreamPointNew.Enthalpy_btuLBM;
            //unit is Btu/hr
            double powerInBtu = this.Power * 3.412141285851795;
            //unit is Lb/hr
            double mass = this.MassFlow;
            if (powerInBtu != 0 && mass != 0)
            {
                entalpy += (powerInBtu / mass);
            }

            Platform.Fluid.FluidStreamPoint interimReturnPoint;
            try {
                // This first point exists only to read the saturation pressure in psia at the
                // discharge temperature.
                interimReturnPoint = new Platform.Fluid.FluidStreamPoint(
                Platform.Fluid.FluidStreamFlowInput.MassFlow_lbmhr,
                MassFlow,
               this.RefrigerantNew,
                Platform.Fluid.FluidStateInputs.PressureTemperature,
               SaturatedDischargeTemp,
               1);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Failed creating the compressor outlet fluid point. MassFlow: {0:f1} lbm/h, Power: {1:f1} W, SDT: {2:f1} °F, SH: {3:f1} d°F",
                    MassFlow, Power, SaturatedDischargeTemp, Superheat), ex);
            }

            Platform.Fluid.FluidStreamPoint returnPoint;
            try {

                returnPoint = new Platform.Fluid.FluidStreamPoint(
                    Platform.Fluid.FluidStreamFlowInput.MassFlow_lbmhr,
                    MassFlow,
                    this.RefrigerantNew,
                    Platform.Fluid.FluidStateInputs.PressureEnthalpy,
                    interimReturnPoint.Pressure_psia,
                entalpy);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Failed creating the compressor outlet fluid point. {0:f1} lbm/h, Power: {1:f1} W, Pressure: {2:f1} psia, Enthalpy: {3:f1} BTU/lbm",
                    MassFlow, Power, interimReturnPoint.Pressure_psia, entalpy), ex);
            }

            return returnPoint;
        }

        /// <summary>
        /// Copies identity, displacement, refrigerant and rated conditions from the definition. If
        /// either rated value is null it throws NotImplementedException before any property
        /// changes. Operating Superheat and Subcool start at the rated values.
        /// </summary>
        internal void LoadCommonProperties(CompressorDefinition data)
        {
            if (data.SubCoolRated == null || data.SuperHeatRated == null)
            {
                throw new NotImplementedException();
            }
            Model = data.Model;
            DisplacementNominal = data.Displacement ?? 0;
            // The same refrigerant string is parsed into both enum types, so it must name a member
            // of each.
            Refrigerant = data.Refrigerant.ToEnum<FluidType>();
            RefrigerantNew = data.Refrigerant.ToEnum<Platform.Fluid.FluidType>();
            RatedSubcool = (double)data.SubCoolRated;
            Subcool = (double)data.SubCoolRated;
            RatedSuperheat = (double)data.SuperHeatRated;
            Superheat = (double)data.SuperHeatRated;
            // A blank ModulationUnits leaves the current units unchanged.
            if (!string.IsNullOrWhiteSpace(data.ModulationUnits))
            {
                ModulationUnits = data.ModulationUnits.ToEnum<ModulationValueUnits>();
            }
        }

        /// <summary>
        /// Copies the current results into a new output of type T, so subclasses can return a
        /// derived output type.
        /// </summary>
        protected T GetOutput<T>() where T : CompressorOutput, new()
        {
            var performance = new T
            {
                CapacityTotal = Capacity,
                Superheat = Superheat,
                MassFlow = MassFlow,
                Current = Current,
                PowerInput = Power,
                CompressorModel = Model,
                ModulationValueOperating = ModulationValueOperating,
                ModulationValueMinimum = ModulationValueMinimum,
                ModulationValueMaximum = ModulationValueMaximum,
                ModulationFractionOperating = ModulationFractionOperating,
                ModulationFractionMinimum = ModulationFractionMinimum,
                ModulationFractionMaximum = ModulationFractionMaximum,
                TandemModel1 = TandemModel1,
                TandemModel2 = TandemModel2,
                StageNumberOperating = StageNumberOperating,
                StageNumberMaximum = StageNumberMaximum,
                SystemID = RefrigerantEnteringConnection.SystemID
            };
            // The fluid form is chosen by whether the entering connection has a Platform.Fluid
            // point; the leaving connection is read in the same form, so it must hold the matching
            // point.
            if (RefrigerantEnteringConnection.RefrigerationStreamPointNew == null)
            {
                performance.EnteringRefrigerant = RefrigerantEnteringConnection.RefrigerationStreamPoint.ConvertToOutput();
                performance.LeavingRefrigerant = RefrigerantLeavingConnection.RefrigerationStreamPoint.ConvertToOutput();
            }
            else {
                performance.EnteringRefrigerant = new FluidStreamOutput(RefrigerantEnteringConnection.RefrigerationStreamPointNew);
                performance.LeavingRefrigerant = new FluidStreamOutput(RefrigerantLeavingConnection.RefrigerationStreamPointNew);
            }
            return performance;
        }

        internal virtual CompressorOutput ConvertToOutput()
        {
            return GetOutput<CompressorOutput>();
        }

        public override string ToString()
        {
            return GetType().Name + ": " + Model;
        }
        #endregion
    }
}
