using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Extension;
using QUANOTO.Platform.Fluid;
using System;
using System.Collections.Generic;
using System.Linq;
using FluidPointNew = QUANOTO.Platform.Fluid.FluidPoint;
using FluidType = QUANOTO.Platform.Domain.Enum.FluidType;
using FluidTypeNew = QUANOTO.Platform.Fluid.FluidType;

namespace QUANOTO.Platform.Performance
{
    internal abstract class Compressor : IComponentRefrigeration, IComponent
    {
        #region Constants
        protected const string Error_InactiveCompressor = "Attempted calculating compressor performance while compressor is inactive.";
        #endregion Constants

        #region Implementation of Private Members
        private double mInputPower_W;

        private double mMassFlow_lbmHOUR;

        private RefrigerationSystemId _systemId;
        #endregion Implementation of Private Members

        #region Implementation of Public Members
        internal List<ValidationCompressorEnvelope> Envelopes;
        /// <summary>
        /// Gets or sets bias for mass flow of the compressor in lbm/h.
        /// </summary>
        /// <value> Returns bias value for mass flow. </value>
        internal double MassFlowCorrection { get; set; } = 1.0;

        /// <summary>
        /// Gets or sets bias for power of the compressor in watts.
        /// </summary>
        /// <value> Returns bias value for power. </value>
        internal double PowerCorrection { get; set; } = 1.0;
        #endregion Implementation of Public Members
        #region Implementation of Protected Members

        /// <summary>
        /// The configuration with system, inputs, etc... needed to run performance.
        /// </summary>
        internal readonly PerformanceConfiguration Configuration;

        /// <summary>
        /// Class to represent a compressor model selected. Primarily used for providing compressor specifications and expected values.
        /// </summary>
        /// <param name="config"> The configuration with system, inputs, etc... needed to run performance. </param>
        protected Compressor(PerformanceConfiguration config)
        {
            Configuration = config;
            // Both connections must exist before SystemId can be assigned, because its setter
            // writes to them.
            Entering = new RefrigerationConnection(ConnectionCharacteristicEnum.Entering, 0, null);
            Leaving = new RefrigerationConnection(ConnectionCharacteristicEnum.Leaving, 0, null);
            // By default the compressor runs in cooling, heating and reverse-cycle defrost. Other
            // modes report it as inactive.
            ActiveModesOfOperation = UnitOperationMode.Cooling | UnitOperationMode.Heating | UnitOperationMode.DefrostReverseCycle;
        }
        #endregion Implementation of Protected Members

        #region Implementation of Internal Members
        /// <summary>
        /// Whether the compressor can operate at a variable speed.
        /// </summary>
        internal abstract bool IsVariableSpeed { get; }

        /// <summary>
        /// Gets or sets compressor's model number, which defines the behavior of performance.
        /// </summary>
        internal string Model { get; set; }

        internal string TandemModel1 { get; set; }

        internal string TandemModel2 { get; set; }

        /// <summary>
        /// Returns the compressor model escaped for JSON. Used when throwing errors during performance.
        /// </summary>
        internal string ErrorModel { get { return ExceptionHelper.EscapeEngineeringTerm(Model); } }

        /// <summary>
        /// Gets type of compressor (i.e. Constant Speed, Two-Speed Scroll, Single Screw, Refrigerant Injected).
        /// </summary>
        internal CompressorType Type { get; private protected set; }

        /// <summary>
        /// Gets or sets compressor rated superheat in delta Fahrenheit.
        /// </summary>
        /// <value> Returns the rated superheat in delta degrees Fahrenheit. </value>
        internal double RatedSuperheat_dF { get; set; }

        /// <summary>
        /// Gets or sets compressor rated subcooling in delta Fahrenheit.
        /// </summary>
        /// <value> Returns the rated subcooling in delta degrees Fahrenheit. </value>
        internal double RatedSubcool_dF { get; set; }

        /// <summary>
        /// Gets or sets type of refrigerant for the compressor.
        /// </summary>
        /// <value> Returns the type of refrigerant. </value>
        internal virtual FluidType Refrigerant { get; set; }

        /// <summary>
        /// Gets or sets type of refrigerant for the compressor.
        /// </summary>
        /// <value> Returns the type of refrigerant. </value>
        internal virtual FluidTypeNew RefrigerantNew { get; set; }

        /// <summary>
        /// Gets or sets saturated suction temperature in degrees Fahrenheit.
        /// </summary>
        /// <value> Returns the saturated suction temperature in degrees Fahrenheit. </value>
        internal double SaturatedSuctionTemp_F { get; set; }

        /// <summary>
        /// Gets or sets saturated discharge temperature in degrees Fahrenheit.
        /// </summary>
        /// <value> Returns the saturated discharge temperature in degrees Fahrenheit. </value>
        internal double SaturatedDischargeTemp_F { get; set; }

        /// <summary>
        /// Gets or sets operating superheat in delta Fahrenheit. Can be non-zero even if rated superheat is 0.
        /// </summary>
        /// <value> Returns the operating superheat in delta Fahrenheit. </value>
        internal double Superheat_dF { get; set; }

        /// <summary>
        /// Gets or sets operating subcooling in delta Fahrenheit. Can be non-zero even if rated subcooling is 0.
        /// </summary>
        /// <value> Returns the operating subcooling in delta Fahrenheit. </value>
        internal double Subcool_dF { get; set; }

        /// <summary>
        /// Gets compression ratio.
        /// </summary>
        /// <value> Returns the compression ratio as a fraction. </value>
        internal double CompressionRatio_fraction { get; private protected set; }

        /// <summary>
        /// Gets heat of rejection in BTU/hr.
        /// </summary>
        /// <value> Returns the heat of rejection in BTU/hr. </value>
        internal double HeatOfRejection_btuHOUR { get; private protected set; }

        /// <summary>
        /// Gets capacity in BTU/hr (Gross).
        /// </summary>
        /// <value> Returns the capacity in BTU/hr. </value>
        internal double Capacity_btuHOUR { get; private protected set; }

        /// <summary>
        /// Gets power in watts.
        /// </summary>
        /// <value> Returns the input power in watts. </value>
        internal double InputPower_W
        {
            get => mInputPower_W;
            // The setter multiplies by PowerCorrection, so assign the raw value only. Reading
            // InputPower_W and assigning it back applies the correction a second time.
            // PowerCorrection must be set before the power is assigned, because a later change
            // does not rescale a stored value.
            private protected set => mInputPower_W = value * PowerCorrection;
        }

        /// <summary>
        /// Gets power current in amps.
        /// </summary>
        /// <value> Returns the amperage in amps. </value>
        internal double Current_A { get; private protected set; }

        /// <summary>
        /// Gets or sets the total mass flow across the compressor.
        /// </summary>
        /// <value> Returns the mass flow across the compressor in lbm/hr. </value>
        public double MassFlow_lbmHOUR
        {
            get => mMassFlow_lbmHOUR;
            // The setter multiplies by MassFlowCorrection, so assign the uncorrected flow.
            // Reassigning the value read from the getter compounds the correction. A later change
            // to MassFlowCorrection does not rescale a flow already stored.
            protected set => mMassFlow_lbmHOUR = value * MassFlowCorrection;
        }

        /// <summary>
        /// The nominal displacement of the compressor. Occasionally used to validate the compressor size against the system size. A displacement of 0 should be considered unvalidated.
        /// </summary>
        internal double DisplacementNominal { get; set; }

        /// <summary>
        /// The operational displacement of the compressor subcircuit, which is the nominal displacement multiplied by the subcircuit ratio.
        /// </summary>
        internal double DisplacementOperating { get; set; }

        /// <summary>
        /// Gets fraction of modulation the compressor is operating at as a function of speed from calculated LWT and EWT.
        /// </summary>
        /// <value> Returns the fraction of modulation as a fraction. </value>
        internal double ModulationFractionOperating { get; private set; }

        /// <summary>
        /// Gets the maximum modulation fraction the compressor can operate at.
        /// </summary>
        internal readonly double ModulationFractionMaximum = 1.00;

        /// <summary>
        /// Gets the minimum modulation fraction the compressor can operate at.
        /// </summary>
        internal double ModulationFractionMinimum { get { return ModulationValueMaximum == ModulationValueMinimum ? 1.00 : 0.00; } }

        /// <summary>
        /// Gets the value of modulation the compressor is operating at as a function of speed from calculated LWT and EWT.
        /// </summary>
        internal double ModulationValueOperating { get; private set; }

        /// <summary>
        /// Gets or sets the operating speed of the compressor while in amp limit calculations.
        /// </summary>
        internal double ModulationValueOperatingInternalLimit { get; set; }

        /// <summary>
        /// Gets or sets the initial modulation value of the compressor.
        /// </summary>
        internal virtual double ModulationValueInitial { get; set; }

        /// <summary>
        /// Gets minimum speed the compressor must operate at.
        /// </summary>
        internal double ModulationValueMinimum { get; set; }

        /// <summary>
        /// Gets maximum speed the compressor must operate at.
        /// </summary>
        internal double ModulationValueMaximum { get; set; }

        /// <summary>
        /// Gets modulation units the compressor operates at.
        /// </summary>
        internal virtual ModulationValueUnits ModulationUnits { get; set; }

        /// <summary>
        /// Gets the minumum number of stages the compressor can operate at.
        /// </summary>
        internal int StageNumberMinimum { get; set; }

        /// <summary>
        /// Gets the maximum number of stages the compressor can operate at.
        /// </summary>
        internal int StageNumberMaximum { get; set; }

        /// <summary>
        /// Gets the number of stages the compressor is operating at.
        /// </summary>
        internal int StageNumberOperating { get; set; }

        /// <summary>
        /// Gets a value indicating whether the compressor is on or off (not staged off).
        /// </summary>
        internal bool IsOn { get; set; }

        /// <summary>
        /// Gets a value indicating whether the compressor is able to modulate.
        /// </summary>
        internal bool IsModulating { get; set; }

        /// <summary>
        /// Gets a value indicating whether the compressor is able to stage.
        /// </summary>
        internal bool IsStaged { get; set; }

        /// <summary>
        /// Gets a value indicating whether or not the compressor will operate at the set conditions.
        /// </summary>
        internal bool IsValidOperatingConditions { get; set; }

        /// <summary>
        /// Gets or sets motor's data.
        /// </summary>
        /// <value> Returns motor's data within a <see cref="MotorDefinition"/> class. </value>
        internal MotorDefinition MotorData { get; set; }
        #endregion Implementation of Internal Members
        #region Implementation of Interface Members

        internal string EnvelopeGroup { get; private protected set; }

        /// <summary>
        /// Gets system entering connection.
        /// </summary>
        /// <value> Returns entering connection class object. </value>
        public RefrigerationConnection Entering { get; set; }

        /// <summary>
        /// Gets system leaving connection.
        /// </summary>
        /// <value> Returns a system leaving connection class object. </value>
        public RefrigerationConnection Leaving { get; set; }

        /// <summary>
        /// Gets system identification number.
        /// </summary>
        internal RefrigerationSystemId SystemId
        {
            get => _systemId;
            set
            {
                _systemId = value;
                // The connections are created in the constructor, so this setter can always push
                // the id to both of them.
                Entering.SystemId = value;
                Leaving.SystemId = value;
            }
        }

        /// <summary>
        /// The operating modes the compressor can perform work, typically to distinguish compressors that only operate in a single mode, but most compressors will operate in any situation.
        /// </summary>
        public UnitOperationMode ActiveModesOfOperation { get; set; }

        /// <summary>
        /// Gets the operating mode set for the compressor.
        /// </summary>
        public UnitOperationMode OperatingMode { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether the compressor is set to active operation.
        /// </summary>
        /// <returns> Returns true if active, else false. </returns>
        public bool IsComponentActive => ActiveModesOfOperation.HasFlag(OperatingMode);
        #endregion Implementation of Interface Members

        /// <summary>
        /// Whether or not to use the new fluid engine for refrigerant calculations.
        /// </summary>
        internal virtual bool UseNewFluidEngine { get; set; }

        /// <summary>
        /// Converts and validates common compressor properties.
        /// </summary>
        /// <param name="data"> The compressor specification. </param>
        protected void LoadCommonProperties(CompressorDefinition data)
        {
            EnvelopeGroup = data.EnvelopeGroupName;
            Model = data.Model;
            // A missing displacement becomes 0, which marks the size as unvalidated.
            DisplacementNominal = data.Displacement ?? 0;
            // Refrigerant names that cannot be parsed become Undefined in both engines, not
            // exceptions.
            Refrigerant = data.Refrigerant.Parse<FluidType>(true, FluidType.Unassigned);
            RefrigerantNew = data.Refrigerant.Parse<FluidTypeNew>(true, FluidTypeNew.Undefined);
            RatedSubcool_dF = RatedSuperheat_dF = Subcool_dF = Superheat_dF = data.SubCoolRated;
            // Rated and operating superheat come from the superheat rating.
            RatedSuperheat_dF = Superheat_dF = data.SuperHeatRated;
            MassFlowCorrection = data.MassFlowCorrection;
            PowerCorrection = data.PowerCorrection;
            Type = data.CompressorType;
            // Blank modulation units leave the current units unchanged. Text that does not parse
            // becomes NA.
            if (!string.IsNullOrWhiteSpace(data.ModulationUnits))
                ModulationUnits = data.ModulationUnits.Parse<ModulationValueUnits>(true, ModulationValueUnits.NA);
        }

        #region Implementation of Methods

        /// <summary>
        /// Calculate compressor performance with previously set operating conditions.
        /// </summary>
        /// <param name="operatingMode"> The unit operating mode. </param>
        public abstract void CalculatePerformance(UnitOperationMode operatingMode);

        /// <summary> Envelopes come with the compressor data in Load; a compressor made of modes loads each mode's. </summary>
        internal virtual void LoadEnvelopes(PerformanceDAO dao) { }

        internal virtual bool IsWithinEnvelope(UnitOperationMode mode)
        {
            // Only compressor-envelope results with Error or ErrorCritical status count as outside
            // the envelope. Warnings and other validation types do not.
            return !ValidationService.PostComponentPerformanceValidateCompressor(this, Envelopes, mode).Any(EnvelopeCheckFailed);
        }

        protected static bool EnvelopeCheckFailed(ValidationResult validation) { return validation.ValidationType == ValidationType.EnvelopeCompressor && (validation.Status == ValidationEnum.Error || validation.Status == ValidationEnum.ErrorCritical); }

        /// <summary>
        /// Gets an output with common compressor performance details.
        /// </summary>
        /// <typeparam name="T"> The type of compressor performance output. </typeparam>
        /// <returns> Returns the performance output. </returns>
        protected T GetOutput<T>() where T : CompressorOutput, new()
        {
            FluidStreamOutput entering;
            FluidStreamOutput leaving;
            // The new engine's output is used whenever the entering point has a new-engine state.
            // Leaving is assumed to use the same engine as Entering.
            if (Entering.RefrigerationStreamPointNew == null)
            {
                entering = Entering.RefrigerationStreamPoint.ConvertToOutput();
                leaving = Leaving.RefrigerationStreamPoint.ConvertToOutput();
            }
            else
            {
                entering = new FluidStreamOutput(Entering.RefrigerationStreamPointNew);
                leaving = new FluidStreamOutput(Leaving.RefrigerationStreamPointNew);
            }
            var output = new T
            {
                CompressorModel = Model,
                TandemModel1 = TandemModel1,
                TandemModel2 = TandemModel2,

                CapacityTotal_btuHOUR = Capacity_btuHOUR,
                Superheat_dF = Superheat_dF,
                MassFlow_lbmHOUR = MassFlow_lbmHOUR,
                Current_A = Current_A,
                PowerInput_W = InputPower_W,


                EnteringRefrigerant = entering,
                LeavingRefrigerant = leaving,

                ModulationValueOperating = ModulationValueOperating,
                ModulationValueMinimum = ModulationValueMinimum,
                ModulationValueMaximum = ModulationValueMaximum,
                ModulationUnits = ModulationUnits,

                ModulationFractionOperating = ModulationFractionOperating,
                ModulationFractionMinimum = ModulationFractionMinimum,
                ModulationFractionMaximum = ModulationFractionMaximum,

                StageNumberOperating = StageNumberOperating,
                StageNumberMaximum = StageNumberMaximum,

                SystemID = Entering.SystemId
            };
            return output;
        }
        #endregion Implementation of Methods
        #region Implementation of Internal Methods

        /// <summary>
        /// Sets modulation value to operate compressor.
        /// </summary>
        /// <param name="modulationFraction"> The modulation fraction. </param>
        /// <exception cref="NotImplementedException"></exception>
        internal virtual void SetModulationFraction(double modulationFraction)
        {
            if (ModulationFractionMaximum > ModulationFractionMinimum)
            {
                if (modulationFraction >= ModulationFractionMinimum && modulationFraction <= ModulationFractionMaximum)
                    ModulationFractionOperating = modulationFraction;
                else
                    throw new NotImplementedException($"Received invalid modulationFraction ({modulationFraction}).");
            }
            else ModulationFractionOperating = ModulationFractionMaximum;
            // Value is scaled between the minimum and ModulationValueInitial, not the maximum. For
            // example, a minimum of 30, an initial value of 80 and a fraction of 0.5 give 30 + 0.5
            // × 50 = 55. ModulationValueInitial must be set before calling this.
            ModulationValueOperating = ModulationValueMinimum + (ModulationFractionOperating * (ModulationValueInitial - ModulationValueMinimum));
        }

        internal virtual void SetModulationValue(double modulationValue)
        {
            if (ModulationValueMaximum > ModulationValueMinimum)
            {
                if (modulationValue >= ModulationValueMinimum && modulationValue <= ModulationValueMaximum)
                    ModulationValueOperating = modulationValue;
                else
                    throw new NotImplementedException($"Received invalid modulationValue ({modulationValue}).");
            }
            else ModulationValueOperating = ModulationValueMaximum;
            double modulationValueDelta = ModulationValueMaximum - ModulationValueMinimum;
            double modulationValueActual = ModulationValueOperating - ModulationValueMinimum;
            // Fraction is the position of the speed between minimum and maximum. For example, a
            // minimum of 30, a maximum of 90 and a value of 60 give (60 − 30) / 60 = 0.5.
            ModulationFractionOperating = modulationValueDelta == 0 ? ModulationFractionMaximum : modulationValueActual / modulationValueDelta;
        }

        internal virtual void StageDownCompressor()
        {
            // Stepping down at the minimum stage turns the compressor off and leaves the stage one
            // below the minimum. Another step down from there throws.
            if (StageNumberOperating > StageNumberMinimum)
            {
                StageNumberOperating--;
            }
            else if (StageNumberOperating == StageNumberMinimum)
            {
                IsOn = false;
                StageNumberOperating--;
            }
            else if (StageNumberOperating < StageNumberMinimum)
            {
                throw new Exception($"Stage ({StageNumberOperating}) must be greater than minimum staging ({StageNumberMinimum}).");
            }
        }

        internal virtual void StageUpCompressor()
        {
            // At the maximum stage, stepping up leaves the stage unchanged. Stepping up from off
            // turns the compressor back on.
            if (StageNumberOperating < StageNumberMaximum)
            {
                StageNumberOperating++;
                IsOn = true;
            }
            else if (StageNumberOperating > StageNumberMaximum)
            {
                throw new Exception($"Stage ({StageNumberOperating}) must be less than minimum staging ({StageNumberMaximum}).");
            }
        }

        /// <summary>
        /// Finds compressor speed that gives us a locked RLA which is less than the motors amps value (this is likely found in the products definition but this calculation operates as a safety mechanism if it is not)
        /// </summary>
        internal void CheckAmpLimit(Func<double> inputPowerFunction)
        {
            // Current is input power divided by (voltage × √3 × 0.95) for three-phase motors, or
            // by (voltage × 0.95) otherwise. For example, 10,000 W at 460 VAC three-phase gives
            // 10,000 / (460 × 1.732 × 0.95) ≈ 13.2 A.
            double powerFactor = .95;
            double motorVoltage = (double)MotorData.Voltage_VAC;
            double phaseDivider = MotorData.Phase.Value == 3 ? Math.Sqrt(3) : 1;
            Current_A = inputPowerFunction.Invoke() / (motorVoltage * phaseDivider * powerFactor);
            // Speed reduction is attempted only for modulating compressors. A non-modulating
            // compressor keeps the calculated current even when it is above the run load amps.
            if (Current_A > (double)MotorData.AmpsRunLoad && IsModulating)
            {
                // The solver is seeded with two points: the current operating speed and the
                // minimum speed. Linear guesses then home in on the speed whose current equals the
                // run load amps.
                var modulationSolver = new SolverManager(4);
                modulationSolver.AddDataPoint(ModulationValueOperatingInternalLimit, Current_A);
                // inputPowerFunction must compute power from
                // ModulationValueOperatingInternalLimit, because this loop moves only that value
                // between calls. If the function ignores it, every iteration returns the same
                // current, and the loop ends on the iteration limit.
                ModulationValueOperatingInternalLimit = ModulationValueMinimum;
                double motorLimitedAmperage = inputPowerFunction.Invoke() / (motorVoltage * phaseDivider * powerFactor);
                modulationSolver.AddDataPoint(ModulationValueMinimum, motorLimitedAmperage);
                // If even the minimum speed draws more than the run load amps, no speed can meet
                // the limit, so the error is raised before any iteration.
                if (motorLimitedAmperage > (double)MotorData.AmpsRunLoad)
                {
                    throw new InvalidInputsCalculationException($"The limiting nameplate RLA value of {ExceptionHelper.FormatValue_A(MotorData.AmpsRunLoad)} is lower than the compressor " + ErrorModel + " can achieve through modulation.");
                }
                double newSpeedNeeded = modulationSolver.GetNextGuess(SolverMethod.Linear, (double)MotorData.AmpsRunLoad);
                int iterationLimiter = 0;
                // The loop stops once the current is within 0.05 A of the run load amps. After 31
                // guesses it throws. On exit, ModulationValueOperatingInternalLimit and Current_A
                // hold the last guess.
                do
                {
                    if (iterationLimiter++ > 30)
                    {
                        throw new ExceedsIterationLimitsException($"The compressor {ErrorModel} could not converge on a modulation value to achieve the limiting nameplate RLA value of {ExceptionHelper.FormatValue_A(MotorData.AmpsRunLoad)}.");
                    }
                    ModulationValueOperatingInternalLimit = newSpeedNeeded;
                    Current_A = inputPowerFunction.Invoke() / (motorVoltage * phaseDivider * powerFactor);
                    modulationSolver.AddDataPoint(ModulationValueOperatingInternalLimit, Current_A);
                    newSpeedNeeded = modulationSolver.GetNextGuess(SolverMethod.Linear, (double)MotorData.AmpsRunLoad);
                }
                while (Math.Abs(Current_A - (double)MotorData.AmpsRunLoad) > .05);
            }
        }
        #endregion Implementation of Internal Methods
        #region Implementation of Methods
        /// <summary>
        /// Runs pre-performance validation for a specific component, including data editor validations and data manager validations
        /// </summary>
        /// <param name="fs"> The feature strings for performance service from unit configuration. </param>
        /// <param name="dao"> The performance data access. </param>
        public virtual List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return new List<ValidationResult>();
        }
        #endregion Implementation of Methods

        /// <summary>
        /// Runs post-performance validation using upcoming technical specifications, current results, and user inputs. If specific component isn't running performance, you'll need to run validations within the component classes.
        /// </summary>
        /// <param name="fs"> The feature strings for performance service from unit configuration. </param>
        /// <param name="dao"> The performance data access. </param>
        /// <returns></returns>
        public abstract List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao);

        /// <summary>
        /// Interpolates near the operating modulation point from the coefficients for temperatures close to or at the operating temperatures.
        /// </summary>
        /// <param name="coefficients"> The coefficient dictionary. </param>
        /// <param name="modulationValue"> The current modulation of the compressor. </param>
        /// <exception cref="InvalidInputException"></exception>
        internal static CoefficientGroup InterpolateCoefficientGroup(
            List<CoefficientGroup> coefficients, double modulationValue)
        {
            if (coefficients.Count == 0)
            {
                throw new InvalidInputException(nameof(coefficients));
            }

            // The capacity, power, amperage and mass flow lists are filled in the same order, so
            // index j refers to the same term in each list.
            CoefficientGroup interpolatedCoefficients =
                new CoefficientGroup(coefficients.First().Capacity_btuHOUR.Count);
            //Have an underlying coefficient group made up of Coefficient class of each modulation, Iterate through coefficient groups (Modulations)
            for (var i = 0; i < coefficients.Count - 1; i++)
            {
                // The groups must be sorted by ascending ModulationValue, and every group must
                // have the same number of coefficients as the first group. A speed equal to a
                // shared breakpoint uses the lower bracket, which gives the same values. A speed
                // outside the first and last breakpoints, or a list with only one group, returns
                // null, so callers must handle null.
                if (coefficients[i].ModulationValue <= modulationValue &&
                    coefficients[i + 1].ModulationValue >= modulationValue)
                {
                    for (int j = 0; j < coefficients[i].Capacity_btuHOUR.Count; j++)
                    {
                        interpolatedCoefficients.Capacity_btuHOUR.Add(Solvers.LinearInterpolation(
                            coefficients[i].ModulationValue, coefficients[i].Capacity_btuHOUR[j], coefficients[i + 1].ModulationValue, coefficients[i + 1].Capacity_btuHOUR[j], modulationValue));
                        interpolatedCoefficients.Power_W.Add(Solvers.LinearInterpolation(
                            coefficients[i].ModulationValue, coefficients[i].Power_W[j], coefficients[i + 1].ModulationValue, coefficients[i + 1].Power_W[j], modulationValue));
                        interpolatedCoefficients.Amperage_A.Add(Solvers.LinearInterpolation(coefficients[i].ModulationValue, coefficients[i].Amperage_A[j], coefficients[i + 1].ModulationValue, coefficients[i + 1].Amperage_A[j], modulationValue));
                        interpolatedCoefficients.MassFlow_lbmHOUR.Add(Solvers.LinearInterpolation(coefficients[i].ModulationValue, coefficients[i].MassFlow_lbmHOUR[j], coefficients[i + 1].ModulationValue, coefficients[i + 1].MassFlow_lbmHOUR[j], modulationValue));
                    }
                    return interpolatedCoefficients;
                }
            }

            return null;
        }

        /// <summary>
        /// Calculates heat rejection from compressor, helpful when calculating heat rejection for floating head components.
        /// </summary>
        /// <returns> Returns heat of rejection in btu per hour. </returns>
        protected double CalculateTotalHeatOfRejection()
        {
            // Heat of rejection is the gross capacity plus all input power, with watts converted
            // to BTU/hr by the factor 3.412141285851795. For example, 60,000 BTU/hr capacity and
            // 5,000 W input give 60,000 + 17,060.7 = 77,060.7 BTU/hr.
            return Capacity_btuHOUR + (InputPower_W * 3.412141285851795);
        }

        /// <summary>
        /// Returns the inlet state of the compressor for QA/QC purposes.
        /// </summary>
        /// <returns> Returns the calculated point. </returns>
        protected Calculation.Fluid.FluidStreamPoint CalculateInletRefrigerantPoint()
        {
            Calculation.Fluid.FluidStreamPoint suctionFluidStreamPoint;
            // When superheat is zero or negative, the suction point is saturated vapor (quality
            // 1.0) at SST. Otherwise it is SST plus superheat, above SST saturation.
            if (Superheat_dF <= 0.0)
            {
                suctionFluidStreamPoint = new Calculation.Fluid.FluidStreamPoint(
                    FluidStreamFlowInputOption.MassFlow,
                    MassFlow_lbmHOUR,
                    Refrigerant,
                    FluidPointInputOption.TU,
                    SaturatedSuctionTemp_F,
                    1.0);
            }
            else
            {
                suctionFluidStreamPoint = new Calculation.Fluid.FluidStreamPoint(
                    FluidStreamFlowInputOption.MassFlow,
                    MassFlow_lbmHOUR,
                    Refrigerant,
                    FluidPointInputOption.TandDeltaT,
                    SaturatedSuctionTemp_F + Superheat_dF,
                    SaturatedSuctionTemp_F);
            }

            return suctionFluidStreamPoint;
        }

        /// <summary>
        /// Returns the inlet state of the compressor for QA/QC purposes.
        /// </summary>
        /// <returns> Returns the calculated point. </returns>
        protected FluidStreamPoint CalculateInletRefrigerantPointNew()
        {
            try
            {
                FluidStreamPoint suctionFluidStreamPoint;
                // Same split as the older engine: superheat of zero or less gives saturated vapor
                // at SST.
                if (Superheat_dF <= 0.0)
                {
                    // Flow here is fixed at 0.1 rather than MassFlow_lbmHOUR, so only the
                    // thermodynamic state of this point is meaningful.
                    suctionFluidStreamPoint = new FluidStreamPoint(
                        FluidStreamFlowInput.MassFlowRate,
                        0.1,
                        RefrigerantNew,
                        FluidStateInputs.TemperatureVaporQuality,
                        SaturatedSuctionTemp_F,
                        1.0);
                }
                else
                {
                    suctionFluidStreamPoint = new FluidStreamPoint(
                        FluidStreamFlowInput.MassFlowRate,
                        0.1,
                        RefrigerantNew,
                        FluidStateInputs.TemperatureAndDeltaT,
                        SaturatedSuctionTemp_F + Superheat_dF,
                        SaturatedSuctionTemp_F);
                }

                return suctionFluidStreamPoint;
            }
            catch (Exception e) 
            { 
                throw new Exception("Failed creating the compressor inlet fluid point: SST: " + ExceptionHelper.FormatValue_F(SaturatedSuctionTemp_F) + ", SH: " + ExceptionHelper.FormatValue_dF(Superheat_dF), e); 
            }
        }

        /// <summary>
        /// Returns the outlet state of the compressor for QA/QC purposes.
        /// </summary>
        /// <returns> Returns the calculated point. </returns>
        protected Calculation.Fluid.FluidStreamPoint CalculateOutletRefrigerantPoint()
        {
            // Outlet enthalpy is suction enthalpy plus input power spread over the mass flow. For
            // example, 10,000 W is 34,121 BTU/hr, and at 1,000 lbm/h that adds 34.1 BTU/lbm. With
            // zero power or zero flow the suction enthalpy is used unchanged, which avoids
            // dividing by zero.
            double enthalpy = this.Entering.RefrigerationStreamPoint.Enthalpy;
            double heatRejection = InputPower_W * 3.412141285851795;
            double heatAdded = enthalpy;
            if (heatRejection != 0.0 && MassFlow_lbmHOUR != 0.0)
                heatAdded += heatRejection / MassFlow_lbmHOUR;

            // Cannot guarantee that entering.RefrigerationStreamPoint is still valid at this point, so create a new FluidStreamPoint
            // using the Interface API rather than the "Immutable API" inside RefrigerationStreamPoint here
            Calculation.Fluid.FluidStreamPoint outletstreamPoint =
                new Calculation.Fluid.FluidStreamPoint(
                    FluidStreamFlowInputOption.MassFlow,
                    MassFlow_lbmHOUR,
                    Refrigerant,
                    FluidPointInputOption.TU,
                    SaturatedDischargeTemp_F,
                    1.0);

            // The saturated vapor point at SDT sets only the discharge pressure. The state is then
            // re-solved from that pressure and the outlet enthalpy.
            outletstreamPoint.UpdateConditions(FluidPointInputOption.PH, outletstreamPoint.Pressure, heatAdded);

            // A valid discharge state must be at or above saturation and no more than 350 °F above
            // it. Anything outside that range throws with SST, SDT and mass flow attached to the
            // exception.
            if (outletstreamPoint.Temperature < outletstreamPoint.SaturationTemperature || outletstreamPoint.Temperature > outletstreamPoint.SaturationTemperature + 350)
            {
                throw new PlatformException("The compressor calculated an invalid discharge state.")
                {
                    Data =
                {
                    { "SST", this.SaturatedSuctionTemp_F },
                    { "SDT", this.SaturatedDischargeTemp_F },
                    { "Mass Flow", this.MassFlow_lbmHOUR },
                }
                };
            }

            return outletstreamPoint;
        }

        /// <summary>
        /// Returns the outlet state of the compressor for QA/QC purposes.
        /// </summary>
        /// <returns> Returns the calculated point. </returns>
        protected FluidStreamPoint CalculateOutletRefrigerantPointNew()
        {
            // This method requires Entering.RefrigerationStreamPointNew to be set before it is
            // called. Its entropy is read without a null check.
            var suctionFluid = Entering.RefrigerationStreamPointNew;
            FluidStreamPoint outletstreamPoint;
            try
            {

                // Cannot guarantee that entering.RefrigerationStreamPoint is still valid at this point, so create a new FluidStreamPoint
                // using the Interface API rather than the "Immutable API" inside RefrigerationStreamPoint here
                outletstreamPoint =
                    new FluidStreamPoint(
                        FluidStreamFlowInput.MassFlowRate,
                        MassFlow_lbmHOUR,
                        RefrigerantNew,
                        FluidStateInputs.TemperatureVaporQuality,
                        SaturatedDischargeTemp_F,
                        1.0);
            }
            catch (Exception e) 
            { 
                throw new PlatformException((FeatureString)null, "Failed creating the compressor outlet fluid point. SDT: " + ExceptionHelper.FormatValue_F(SaturatedDischargeTemp_F), e); 
            }

            // Outlet entropy is suction entropy plus a fixed offset in BTU/lbm·°R. The offset is
            // +0.004 by default, −0.004 with full vapor injection and +0.0035 with partial
            // injection. The state is then solved at the discharge saturation pressure.
            double entropyAdjust = 0.004;

            if (this is CompressorVaporInjection vaporInjectionCompressor)
            {
                if (vaporInjectionCompressor.InjectionState == CompressorInjectionState.Full)
                {
                    entropyAdjust = -0.004;
                }
                else if (vaporInjectionCompressor.InjectionState == CompressorInjectionState.Partial)
                {
                    entropyAdjust = 0.0035;
                }
            }

            double entropy = suctionFluid.Entropy_btuLBMR + entropyAdjust;

            FluidStreamPoint newFluidStreamPoint;
            try
            {
                newFluidStreamPoint = new FluidStreamPoint(
                FluidStreamFlowInput.MassFlowRate,
                MassFlow_lbmHOUR,
                RefrigerantNew,
                FluidStateInputs.PressureAndEntropySpecific,
                outletstreamPoint.Pressure_psia,
                entropy);
            }
            catch (Exception e) 
            { 
                throw new PlatformException((FeatureString)null, "Failed creating the compressor outlet fluid point. Pressure: " + ExceptionHelper.FormatValue_psia(outletstreamPoint.Pressure_psia) + ", Entropy: " + ExceptionHelper.FormatValue(entropy, 1, "BTU/lbm·°R"), e); 
            }

            return newFluidStreamPoint;
        }

        /// <summary>
        /// Updates calculation data per the <see cref="UnitOperationMode"/>
        /// </summary>
        /// <param name="system"> The dx system data needed to analyze refrigeration sidge which is modeled within <see cref="ModelDx"/> class. </param>
        /// <param name="mode"> The current mode of operation as according to <see cref="UnitOperationMode"/>. </param>
        internal void UpdateSystemModulation(ModelDx system, UnitOperationMode mode)
        {
            double? initialModulation = null;
            // Cooling takes the system's cooling speed. Heating, the heat pump table and
            // reverse-cycle defrost take the heating speed. The listed modes without a speed
            // leave the current modulation untouched, and any other mode throws.
            switch (mode)
            {
                case UnitOperationMode.Cooling:
                    initialModulation = system.ModulationValueCooling;
                    break;
                case UnitOperationMode.Heating:
                case UnitOperationMode.HeatPumpTable:
                case UnitOperationMode.DefrostReverseCycle:
                    initialModulation = system.ModulationValueHeating;
                    break;
                case UnitOperationMode.DefrostHotGasBypass:
                case UnitOperationMode.OtherCondenserHeatRecovery:
                case UnitOperationMode.VariableRefrigerantFlowVrf:
                case UnitOperationMode.VaporCompressionDual:
                    break;
                default:
                    throw new PlatformException((FeatureString)null, "Unknown operating mode for setting initial compressor speed.") { OperatingMode = mode, ErrorCode = PlatformExceptionCode.InvalidOperatingMode };
            }

            if (initialModulation != null)
            {
                // ModulationValueInitial is set first so it matches the value passed to
                // SetModulationValue.
                ModulationValueInitial = (double)initialModulation;
                SetModulationValue((double)initialModulation);
            }
        }

        /// <summary>
        /// Updates calculation data per the <see cref="UnitOperationMode"/>
        /// </summary>
        /// <param name="system"> The dx system data needed to analyze refrigeration sidge which is modeled within <see cref="ModelDxCondensingUnit"/> class. </param>
        /// <param name="mode"> The current mode of operation as according to <see cref="UnitOperationMode"/>. </param>
        internal void UpdateSystemModulation(ModelDxCondensingUnit system, UnitOperationMode mode)
        {
            double? initialModulation = null;
            // Same mode mapping as the ModelDx overload, applied to a condensing unit.
            switch (mode)
            {
                case UnitOperationMode.Cooling:
                    initialModulation = system.ModulationValueCooling;
                    break;
                case UnitOperationMode.Heating:
                case UnitOperationMode.HeatPumpTable:
                case UnitOperationMode.DefrostReverseCycle:
                    initialModulation = system.ModulationValueHeating;
                    break;
                case UnitOperationMode.DefrostHotGasBypass:
                case UnitOperationMode.OtherCondenserHeatRecovery:
                case UnitOperationMode.VariableRefrigerantFlowVrf:
                case UnitOperationMode.VaporCompressionDual:
                    break;
                default:
                    throw new PlatformException((FeatureString)null, "Unknown operating mode for setting initial compressor speed.") { OperatingMode = mode, ErrorCode = PlatformExceptionCode.InvalidOperatingMode };
            }

            if (initialModulation != null)
            {
                ModulationValueInitial = (double)initialModulation;
                SetModulationValue((double)initialModulation);
            }
        }

        /// <summary>
        /// Updates calculation data per the <see cref="UnitOperationMode"/>
        /// </summary>
        /// <param name="system"> The dx system data needed to analyze refrigeration sidge which is modeled within <see cref="ModelDx"/> class. </param>
        /// <param name="mode"> The current mode of operation as according to <see cref="UnitOperationMode"/>. </param>
        internal void UpdateSystemInformation(ModelDx system, UnitOperationMode mode)
        {
            // Only the connections receive the system id here. The backing field returned by
            // SystemId is not updated.
            Entering.SystemId = system.SystemId;
            Leaving.SystemId = system.SystemId;

            double? initialModulation = null;
            switch (mode)
            {
                case UnitOperationMode.Cooling:
                    initialModulation = system.ModulationValueCooling;
                    break;
                case UnitOperationMode.Heating:
                case UnitOperationMode.DefrostReverseCycle:
                    initialModulation = system.ModulationValueHeating;
                    break;
                case UnitOperationMode.DefrostHotGasBypass:
                case UnitOperationMode.OtherCondenserHeatRecovery:
                case UnitOperationMode.VariableRefrigerantFlowVrf:
                case UnitOperationMode.VaporCompressionDual:
                    break;
                default:
                    throw new PlatformException((FeatureString)null, "Unknown operating mode for setting initial compressor speed.") { OperatingMode = mode, ErrorCode = PlatformExceptionCode.InvalidOperatingMode };
            }

            if (initialModulation != null)
            {
                ModulationValueInitial = (double)initialModulation;
                SetModulationValue((double)initialModulation);
            }
        }
        #region Implementation of Interface Methods
        #region Implementation of Virtual Methods
        internal virtual CompressorOutput ConvertToOutput() { return GetOutput<CompressorOutput>(); }
        #endregion Implementation of Virtual Methods
        #endregion Implementation of Interface Methods

        #region Implementation of Utility Methods

        internal static double SubcoolingAdjustment(double capacity_btuHOUR, double subcool_dF, double ratedSubcool_dF)
        {
            // Capacity rises 0.25% per degree of subcooling above the rated value and falls by the
            // same rate below it. For example, 100,000 BTU/hr at 15 dF operating subcooling and 10
            // dF rated gives 100,000 + 5 × 0.0025 × 100,000 = 101,250 BTU/hr. Equal subcooling
            // values return the capacity unchanged.
            return capacity_btuHOUR + ((subcool_dF - ratedSubcool_dF) * 0.0025 * capacity_btuHOUR);
        }

        /// <summary>
        /// Calculates compressor mass flow correction by comparing mass flows at different superheats.
        /// </summary>
        /// <param name="ratedSuperheat_dF"> The rated superheat of the compressor. </param>
        internal static double CalculateMassFlowCorrection(Calculation.Fluid.FluidStreamPoint suction, double ratedSuperheat_dF)
        {
            // The ratio compares the actual suction density with the density at rated superheat
            // and the same saturation temperature. For example, 1.20 lbm/ft³ against a rated 1.30
            // lbm/ft³ gives 0.923, so extra superheat lowers the flow. Equal superheat gives 1.0.
            var dkconfig = new Calculation.Fluid.FluidPoint(suction.FluidName,
                                                            FluidPointInputOption.TandDeltaT,
                                                            suction.SaturationTemperature + ratedSuperheat_dF,
                                                            suction.SaturationTemperature);
            return suction.Density / dkconfig.Density;
        }
        internal static double CalculateMassFlowCorrection(FluidPointNew suction, double ratedSuperheat_dF)
        {
            // Same density ratio as the older fluid engine, computed on the new fluid types.
            var dkconfig = new FluidPointNew(suction.Type,
                                              FluidStateInputs.TemperatureAndDeltaT,
                                              suction.TemperatureSaturation_F + ratedSuperheat_dF,
                                              suction.TemperatureSaturation_F);
            return suction.Density_lbmFT3 / dkconfig.Density_lbmFT3;
        }

        protected string BaseString()
        {
            // Summary text shows the type name, model, SDT, SST and mass flow, each to one decimal
            // place.
            return $"{this.GetType().Name}: {Model}, SDT: {this.SaturatedDischargeTemp_F:f1} °F, SST: {this.SaturatedSuctionTemp_F:f1} °F, MassFlow: {MassFlow_lbmHOUR:f1} lbm/h";
        }

        public override string ToString()
        {
            return BaseString();
        }

        #endregion Implementation of Utility Methods
    }
}
