/*
 * Models a vapor-injection compressor by wrapping a required cooling model, a required heating
 * model with injection off, and up to three injection models: a generic injection-on model plus
 * dedicated vapor and wet injection modes. The usual call order is LoadCompressorSpeeds, then
 * SetModulationValue with the mode and outdoor temperature (in heating this also picks the
 * injection state), then CalculatePerformance. CalculatePerformance switches every sub-model off,
 * turns on the one matching the mode and injection state, pushes the wrapper's shared inputs into
 * it, runs it, and copies its results back. Envelope checks, post-calculation validation and
 * output conversion all defer to whichever sub-model was left on. Setters for refrigerant, fluid
 * engine and initial modulation push the same value into every sub-model that is present.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Fluid;
using System;
using System.Collections.Generic;
using DataPoint = QUANOTO.Platform.Calculation.Math.DataPoint;

namespace QUANOTO.Platform.Performance
{
    internal class CompressorVaporInjection : Compressor
    {
        #region Constructors

        /// <summary>
        /// Starts the wrapper switched on; the public constructor later replaces IsModulating with
        /// the cooling model's value.
        /// </summary>
        private CompressorVaporInjection(PerformanceConfiguration config) : base(config)
        {
            IsOn = true;
            IsModulating = true;
        }

        /// <summary>
        /// The cooling and injection-off models are dereferenced without null checks, so both must
        /// be supplied; the other three may be null.
        /// </summary>
        internal CompressorVaporInjection(string model, Compressor cooling, Compressor heatingInjectionOff, Compressor heatingInjectionOn, CompressorVaporInjectionMode vapor, CompressorVaporInjectionMode wet, PerformanceConfiguration config) : this(config)
        {
            Model = model;
            Cooling = cooling;
            HeatingInjectionOff = heatingInjectionOff;
            HeatingInjectionOn = heatingInjectionOn;
            Vapor = vapor;
            Wet = wet;
            MotorData = cooling.MotorData;
            // At least one injection model must exist. This also keeps the vapor and wet paths
            // from calling each other forever: with neither a vapor nor an injection-on model, a
            // wet model must be present, so the wet path stops at its own model.
            if (!(HasHeatingInjectionOn || HasVapor || HasWet))
            {
                throw new Exception("Cannot create vapor injection compressor without manufacturer or lab coefficients");
            }
            MassFlowCorrection = 1;
            PowerCorrection = 1;
            if (Vapor != null)
            {
                // The vapor mode takes its modulation range and units from the heating
                // injection-off model, not from cooling, but only when the cooling model
                // modulates.
                if (Cooling.IsModulating)
                {
                    Vapor.ModulationValueMinimum = HeatingInjectionOff.ModulationValueMinimum;
                    Vapor.ModulationValueMaximum = HeatingInjectionOff.ModulationValueMaximum;
                    Vapor.ModulationUnits = HeatingInjectionOff.ModulationUnits;
                }
            }
            if (Wet != null)
            {
                if (Cooling.IsModulating)
                {
                    Wet.ModulationValueMinimum = HeatingInjectionOff.ModulationValueMinimum;
                    Wet.ModulationValueMaximum = HeatingInjectionOff.ModulationValueMaximum;
                    Wet.ModulationUnits = HeatingInjectionOff.ModulationUnits;
                }
            }

            // The wrapper's own modulation, staging and subcool/superheat settings come from the
            // cooling model.
            IsModulating = Cooling.IsModulating;
            ModulationValueMinimum = Cooling.ModulationValueMinimum;
            ModulationValueMaximum = Cooling.ModulationValueMaximum;
            ModulationUnits = Cooling.ModulationUnits;
            StageNumberMaximum = Cooling.StageNumberMaximum;
            StageNumberMinimum = Cooling.StageNumberMinimum;
            StageNumberOperating = Cooling.StageNumberOperating;
            // These two assignments go through the overridden setters below, so the cooling
            // model's refrigerant is pushed back into every sub-model that is present.
            Refrigerant = Cooling.Refrigerant;
            RefrigerantNew = Cooling.RefrigerantNew;
            RatedSubcool_dF = Cooling.RatedSubcool_dF;
            Subcool_dF = Cooling.Subcool_dF;
            RatedSuperheat_dF = Cooling.RatedSuperheat_dF;
            Superheat_dF = Cooling.Superheat_dF;
        }

        #endregion

        #region Properties
        /// <summary>
        /// Sub-models selected by the calculation paths; only Cooling and HeatingInjectionOff are
        /// used without null checks.
        /// </summary>
        internal Compressor Cooling;
        internal Compressor HeatingInjectionOff;
        internal Compressor HeatingInjectionOn;
        internal CompressorVaporInjectionMode Vapor;
        internal CompressorVaporInjectionMode Wet;

        internal bool HasHeatingInjectionOn
        {
            get { return HeatingInjectionOn != null; }
        }

        internal bool HasVapor
        {
            get { return Vapor != null; }
        }

        internal bool HasWet
        {
            get { return Wet != null; }
        }

        /// <summary>
        /// Outdoor-temperature speed curves and their solvers, set only by LoadCompressorSpeeds;
        /// heating curves may be absent, while the cooling curve is used without a null check.
        /// </summary>
        internal CompressorSpeedMode HeatingSpeeds { get; private set; }
        internal CompressorSpeedMode CoolingSpeeds { get; private set; }
        internal SolverManager HeatingSpeedSolver { get; private set; }
        internal SolverManager CoolingSpeedSolver { get; private set; }

        internal bool HasHeatingSpeeds
        {
            get { return HeatingSpeeds != null; }
        }
        internal bool HasCoolingSpeeds
        {
            get { return CoolingSpeeds != null; }
        }

        /// <summary>
        /// Writes go to the wrapper and to every present sub-model, so whichever model runs next
        /// starts from the same initial modulation.
        /// </summary>
        internal override double ModulationValueInitial
        {
            get
            {
                return base.ModulationValueInitial;
            }
            set
            {
                base.ModulationValueInitial = value;
                Cooling.ModulationValueInitial = value;
                HeatingInjectionOff.ModulationValueInitial = value;
                if (HasHeatingInjectionOn)
                {
                    HeatingInjectionOn.ModulationValueInitial = value;
                }
                if (HasVapor)
                {
                    Vapor.ModulationValueInitial = value;
                }
                if (HasWet)
                {
                    Wet.ModulationValueInitial = value;
                }
            }
        }

        internal override QUANOTO.Platform.Domain.Enum.FluidType Refrigerant
        {
            get
            {
                return base.Refrigerant;
            }
            set
            {
                base.Refrigerant = value;
                Cooling.Refrigerant = value;
                HeatingInjectionOff.Refrigerant = value;
                if (HasHeatingInjectionOn)
                {
                    HeatingInjectionOn.Refrigerant = value;
                }
                if (HasVapor)
                {
                    Vapor.Refrigerant = value;
                }
                if (HasWet)
                {
                    Wet.Refrigerant = value;
                }
            }
        }

        internal override QUANOTO.Platform.Fluid.FluidType RefrigerantNew
        {
            get
            {
                return base.RefrigerantNew;
            }
            set
            {
                base.RefrigerantNew = value;
                Cooling.RefrigerantNew = value;
                HeatingInjectionOff.RefrigerantNew = value;
                if (HasHeatingInjectionOn)
                {
                    HeatingInjectionOn.RefrigerantNew = value;
                }
                if (HasVapor)
                {
                    Vapor.RefrigerantNew = value;
                }
                if (HasWet)
                {
                    Wet.RefrigerantNew = value;
                }
            }
        }

        /// <summary>
        /// Chosen by SetInjectionState from outdoor temperature, or forced to Off for cooling or
        /// when no heating curve exists; it selects the heating calculation path.
        /// </summary>
        internal CompressorInjectionState InjectionState { get; set; }

        /// <summary>
        /// True for Vapor, Wet and any other state that is not Off.
        /// </summary>
        internal bool IsInjectionOn
        {
            get { return InjectionState != CompressorInjectionState.Off; }
        }

        internal bool IsVaporInjectionOn
        {
            get { return InjectionState == CompressorInjectionState.Vapor; }
        }

        internal bool IsWetInjectionOn
        {
            get { return InjectionState == CompressorInjectionState.Wet; }
        }

        /// <summary>
        /// Whether the unit is variable speed comes from the cooling model alone, which also gates
        /// SetModulationValue(mode, temperature).
        /// </summary>
        internal override bool IsVariableSpeed
        {
            get { return Cooling.IsVariableSpeed; }
        }

        /// <summary>
        /// No value is stored on the wrapper itself; reads come from the cooling model and writes
        /// go to every present sub-model.
        /// </summary>
        internal override bool UseNewFluidEngine
        {
            get
            {
                return Cooling.UseNewFluidEngine;
            }
            set
            {
                Cooling.UseNewFluidEngine = value;
                HeatingInjectionOff.UseNewFluidEngine = value;
                if (HasHeatingInjectionOn)
                {
                    HeatingInjectionOn.UseNewFluidEngine = value;
                }
                if (HasVapor)
                {
                    Vapor.UseNewFluidEngine = value;
                }
                if (HasWet)
                {
                    Wet.UseNewFluidEngine = value;
                }
            }
        }

        /// <summary>
        /// NaN until a calculation runs; the cooling and injection-off paths then set pressure and
        /// saturation temperature to 0 rather than NaN.
        /// </summary>
        internal double PressureInjection_psia { get; private set; } = double.NaN;
        internal double SaturationInjectionTemperature_F { get; private set; } = double.NaN;
        internal double MassFlowSuction_lbmHOUR { get; private set; } = double.NaN;
        internal double MassFlowInjection_lbmHOUR { get; private set; } = double.NaN;

        #endregion

        #region Polymorphic Members

        /// <summary>
        /// Checks sub-models in a fixed order and answers for the first one that is on; the
        /// calculation paths leave exactly one on. Throws when none is on.
        /// </summary>
        internal override bool IsWithinEnvelope(UnitOperationMode mode)
        {
            if (Cooling.IsOn)
            {
                return Cooling.IsWithinEnvelope(mode);
            }
            if (HeatingInjectionOff.IsOn)
            {
                return HeatingInjectionOff.IsWithinEnvelope(mode);
            }
            if (HasHeatingInjectionOn && HeatingInjectionOn.IsOn)
            {
                return HeatingInjectionOn.IsWithinEnvelope(mode);
            }
            if (HasVapor && Vapor.IsOn)
            {
                return Vapor.IsWithinEnvelope(mode);
            }
            if (HasWet && Wet.IsOn)
            {
                return Wet.IsWithinEnvelope(mode);
            }
            throw new Exception("Unable to determine if vapor injection compressor is within envelope due to unknown/invalid injection state.");
        }

        /// <summary>
        /// Proposes a new injection state but does not apply it; the caller decides. When the state
        /// is Wet the envelope is not checked and false is returned. Otherwise, outside the
        /// envelope, Off becomes Vapor and any other state becomes Off, and the method returns true
        /// with an envelope validation. For example, Off and out of envelope gives Vapor and true.
        /// Inside the envelope it returns false with Off and a null validation.
        /// </summary>
        internal bool SwitchInjectionState(out CompressorInjectionState state, out ValidationResult validation)
        {
            validation = null;
            state = CompressorInjectionState.Off;
            if (!(InjectionState == CompressorInjectionState.Wet) && !IsWithinEnvelope(OperatingMode))
            {
                if (InjectionState == CompressorInjectionState.Off)
                {
                    state = CompressorInjectionState.Vapor;
                }
                else
                {
                    state = CompressorInjectionState.Off;
                }
                validation = ValidationService.CreateCompressorEnvelopeValidation(this, false, OperatingMode);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Applies the fraction to the wrapper and every present sub-model so that any of them can
        /// be the one that runs.
        /// </summary>
        internal override void SetModulationFraction(double modulation_fraction)
        {

            base.SetModulationFraction(modulation_fraction);
            Cooling.SetModulationFraction(modulation_fraction);
            HeatingInjectionOff.SetModulationFraction(modulation_fraction);
            HeatingInjectionOn?.SetModulationFraction(modulation_fraction);
            Vapor?.SetModulationFraction(modulation_fraction);
            Wet?.SetModulationFraction(modulation_fraction);
        }

        /// <summary>
        /// Same fan-out as SetModulationFraction, but with an absolute modulation value.
        /// </summary>
        internal override void SetModulationValue(double modulation)
        {
            base.SetModulationValue(modulation);
            Cooling.SetModulationValue(modulation);
            HeatingInjectionOff.SetModulationValue(modulation);
            HeatingInjectionOn?.SetModulationValue(modulation);
            Vapor?.SetModulationValue(modulation);
            Wet?.SetModulationValue(modulation);
        }

        /// <summary>
        /// Fixed-speed units return at once, leaving the modulation and injection state unchanged.
        /// Needs LoadCompressorSpeeds first, because the solvers are read here.
        /// </summary>
        internal void SetModulationValue(UnitOperationMode mode, double temperatureOutsideAir_F)
        {
            if (!IsVariableSpeed)
                return;

            switch (mode)
            {
                case UnitOperationMode.Cooling:
                    // Cooling takes its modulation from the cooling curve and never uses
                    // injection.
                    double coolingModulation = GetCoolingModulationValue(temperatureOutsideAir_F);
                    InjectionState = CompressorInjectionState.Off;
                    SetModulationValue(coolingModulation);
                    break;
                case UnitOperationMode.Heating:
                case UnitOperationMode.HeatPumpTable:
                    // Without heating curves, injection is forced off and the modulation is left
                    // unchanged.
                    if (HasHeatingSpeeds)
                    {
                        double heatingModulation = GetHeatingModulationValue(temperatureOutsideAir_F);
                        SetInjectionState(temperatureOutsideAir_F);
                        SetModulationValue(heatingModulation);
                    }
                    else
                    {
                        InjectionState = CompressorInjectionState.Off;
                    }
                    break;
                default:
                    throw new NotImplementedException($"Received unknown/invalid {nameof(UnitOperationMode)} ({mode}) for setting vapor injection compressor modulation value (must be cooling, heating, or HP table).");
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Speed curves store modulation in X and outdoor temperature in Y. If Mathematics.IsClose,
        /// called with 2 as its third argument, matches the temperature against a point's Y, that
        /// point's X is returned without solving. The first matching point in list order wins. For
        /// example, with points (X=50, Y=47) and a temperature of 47, the result is 50.
        /// </summary>
        private static double GetModulationValue(SolverManager solver, double temperatureOutsideAir_F)
        {
            foreach (DataPoint datapoint in solver.DataPoints)
            {
                if (Mathematics.IsClose(temperatureOutsideAir_F, datapoint.Y, 2))
                    return datapoint.X;
            }
            // With no close point, the solver finds modulation from the temperature through
            // quadratic polynomial roots.
            return solver.GetNextGuess(SolverMethod.QuadraticPolynomialRoots, temperatureOutsideAir_F);
        }

        internal double GetHeatingModulationValue(double temperatureOutsideAir_F)
        {
            return GetModulationValue(HeatingSpeedSolver, temperatureOutsideAir_F);
        }

        internal double GetCoolingModulationValue(double temperatureOutsideAir_F)
        {
            return GetModulationValue(CoolingSpeedSolver, temperatureOutsideAir_F);
        }

        /// <summary>
        /// Only the dedicated vapor and wet modes receive operating conditions and condenser
        /// airflow here; the cooling, injection-off and injection-on models are not updated.
        /// </summary>
        public void UpdateOperatingConditions(List<OperatingCondition> oc, double condenser_CFM)
        {
            Wet?.UpdateOperatingConditions(oc, condenser_CFM);
            Vapor?.UpdateOperatingConditions(oc, condenser_CFM);
        }

        /// <summary>
        /// Rebuilds the cooling solver on each call. When the heating curve is null,
        /// HeatingSpeedSolver keeps whatever value it had before.
        /// </summary>
        internal void LoadCompressorSpeeds(CompressorSpeed speeds)
        {
            CoolingSpeeds = speeds.Cooling;
            CoolingSpeedSolver = new SolverManager(CoolingSpeeds.Points);
            HeatingSpeeds = speeds.Heating;
            if (HasHeatingSpeeds)
                HeatingSpeedSolver = new SolverManager(HeatingSpeeds.Points);
        }

        /// <summary>
        /// Thresholds come from the heating curve. For example, with TemperatureVaporOn_F 40 and
        /// TemperatureWetOn_F 10, an outdoor temperature of 50 gives Off, 40 or 25 gives Vapor, and
        /// 10 or below gives Wet, because both tests are strict greater-than.
        /// </summary>
        private void SetInjectionState(double temperatureOutsideAir_F)
        {
            InjectionState = CompressorInjectionState.Off;
            if (temperatureOutsideAir_F > HeatingSpeeds.TemperatureVaporOn_F.Value)
            {
                // Temperature too high for injection
                InjectionState = CompressorInjectionState.Off;
            }
            else if (temperatureOutsideAir_F > HeatingSpeeds.TemperatureWetOn_F.Value)
            {
                // Vapor injection
                InjectionState = CompressorInjectionState.Vapor;
            }
            else
            {
                // Wet injection
                InjectionState = CompressorInjectionState.Wet;
            }
        }

        /// <summary>
        /// The mode is stored before dispatch because the calculation paths, the envelope check and
        /// validation all read OperatingMode.
        /// </summary>
        public override void CalculatePerformance(UnitOperationMode operatingMode)
        {
            OperatingMode = operatingMode;

            if (!IsComponentActive)
                throw new Exception(Error_InactiveCompressor);
            else
                CalculatePerformanceComponentOn();
        }

        private void CalculatePerformanceComponentOn()
        {
            // Heating and heat-pump-table modes branch on InjectionState, so
            // SetModulationValue(mode, temperature) or a direct state assignment must come first.
            switch (OperatingMode)
            {
                case UnitOperationMode.Heating:
                case UnitOperationMode.HeatPumpTable:
                    switch (InjectionState)
                    {
                        case CompressorInjectionState.Off:
                            CalculateHeatingInjectionOffPeformanceOn();
                            break;
                        case CompressorInjectionState.Vapor:
                            CalculateHeatingVaporInjectionPerformanceOn();
                            break;
                        case CompressorInjectionState.Wet:
                            CalculateHeatingWetInjectionPerformanceOn();
                            break;
                        default:
                            throw new NotImplementedException($"Received unknown/invalid {nameof(CompressorInjectionState)} ({InjectionState}).");
                    }
                    break;
                case UnitOperationMode.Cooling:
                    CalculateCoolingPerformanceOn();
                    break;
                default:
                    throw new NotImplementedException($"Received unknown/invalid {nameof(UnitOperationMode)} ({OperatingMode}).");
            }
        }

        /// <summary>
        /// Uses the dedicated vapor model first, then the generic injection-on model, then the wet
        /// path.
        /// </summary>
        private void CalculateHeatingVaporInjectionPerformanceOn()
        {
            // Everything is switched off first so only one sub-model ends up on, which the
            // envelope check, validation and ConvertToOutput rely on.
            Cooling.IsOn = false;
            HeatingInjectionOff.IsOn = false;
            if (HasHeatingInjectionOn)
                HeatingInjectionOn.IsOn = false;
            if (HasVapor)
                Vapor.IsOn = false;
            if (HasWet)
                Wet.IsOn = false;

            // The dedicated Vapor model is preferred. Otherwise the generic injected-heating model
            // is used, or the Wet model when neither is present.
            if (HasVapor)
            {
                Vapor.IsOn = true;

                // The chosen model receives the wrapper's current inputs, including Entering and
                // Leaving, before it runs.
                Vapor.Subcool_dF = Subcool_dF;
                Vapor.Superheat_dF = Superheat_dF;
                Vapor.ActiveModesOfOperation = ActiveModesOfOperation;
                Vapor.Entering = Entering;
                Vapor.Leaving = Leaving;
                Vapor.SaturatedSuctionTemp_F = SaturatedSuctionTemp_F;
                Vapor.SaturatedDischargeTemp_F = SaturatedDischargeTemp_F;
                Vapor.CalculatePerformance(OperatingMode);

                // Results are copied back, including Entering and Leaving, so the wrapper reports
                // the sub-model's state points.
                Capacity_btuHOUR = Vapor.Capacity_btuHOUR;
                InputPower_W = Vapor.InputPower_W;
                Current_A = Vapor.Current_A;
                MassFlow_lbmHOUR = Vapor.MassFlow_lbmHOUR;
                MassFlowSuction_lbmHOUR = Vapor.MassFlowSuction_lbmHOUR;
                MassFlowInjection_lbmHOUR = Vapor.MassFlowInjection_lbmHOUR;
                HeatOfRejection_btuHOUR = Vapor.HeatOfRejection_btuHOUR;
                Entering = Vapor.Entering;
                Leaving = Vapor.Leaving;
                PressureInjection_psia = Vapor.PressureInjection_psia;
                SaturationInjectionTemperature_F = Vapor.TemperatureSaturationInjection_F;
            }
            else if (!HasHeatingInjectionOn)
            {
                // Reached only with no vapor and no injection-on model; the constructor then
                // ensures a wet model exists, so the wet path uses it and does not call back here.
                CalculateHeatingWetInjectionPerformanceOn();
            }
            else
            {
                HeatingInjectionOn.IsOn = true;

                HeatingInjectionOn.Subcool_dF = Subcool_dF;
                HeatingInjectionOn.Superheat_dF = Superheat_dF;
                HeatingInjectionOn.ActiveModesOfOperation = ActiveModesOfOperation;
                HeatingInjectionOn.Entering = Entering;
                HeatingInjectionOn.Leaving = Leaving;
                HeatingInjectionOn.SaturatedSuctionTemp_F = SaturatedSuctionTemp_F;
                HeatingInjectionOn.SaturatedDischargeTemp_F = SaturatedDischargeTemp_F;
                HeatingInjectionOn.CalculatePerformance(OperatingMode);

                // Both injection-on model types report total and injection flow; suction flow is
                // their difference, so a total of 600 lbm/h with 100 lbm/h injected gives 500
                // lbm/h of suction.
                if (HeatingInjectionOn is CompressorTwentyTermInjectionOn injectionOn20)
                {
                    Capacity_btuHOUR = injectionOn20.Capacity_btuHOUR;
                    InputPower_W = injectionOn20.InputPower_W;
                    Current_A = injectionOn20.Current_A;
                    MassFlow_lbmHOUR = injectionOn20.MassFlow_lbmHOUR;
                    MassFlowInjection_lbmHOUR = injectionOn20.MassFlowInjection_lbmHOUR;
                    MassFlowSuction_lbmHOUR = MassFlow_lbmHOUR - MassFlowInjection_lbmHOUR;
                    HeatOfRejection_btuHOUR = injectionOn20.HeatOfRejection_btuHOUR;
                    Entering = injectionOn20.Entering;
                    Leaving = injectionOn20.Leaving;
                    PressureInjection_psia = injectionOn20.PressureInjection_psia;
                    SaturationInjectionTemperature_F = injectionOn20.SaturationInjectionTemperature_F;
                }
                else if (HeatingInjectionOn is CompressorTenTermInjectionOn injectionOn10)
                {
                    Capacity_btuHOUR = injectionOn10.Capacity_btuHOUR;
                    InputPower_W = injectionOn10.InputPower_W;
                    Current_A = injectionOn10.Current_A;
                    MassFlow_lbmHOUR = injectionOn10.MassFlow_lbmHOUR;
                    MassFlowInjection_lbmHOUR = injectionOn10.MassFlowInjection_lbmHOUR;
                    MassFlowSuction_lbmHOUR = MassFlow_lbmHOUR - MassFlowInjection_lbmHOUR;
                    HeatOfRejection_btuHOUR = injectionOn10.HeatOfRejection_btuHOUR;
                    Entering = injectionOn10.Entering;
                    Leaving = injectionOn10.Leaving;
                    PressureInjection_psia = injectionOn10.PressureInjection_psia;
                    SaturationInjectionTemperature_F = injectionOn10.SaturationInjectionTemperature_F;
                }
                else
                    throw new NotImplementedException($"Unhandled injection compressor type ({HeatingInjectionOn.GetType().FullName})");
            }
        }

        /// <summary>
        /// Mirrors the vapor path, but prefers the dedicated wet model and falls back to the
        /// generic injection-on model, then the vapor path.
        /// </summary>
        private void CalculateHeatingWetInjectionPerformanceOn()
        {
            Cooling.IsOn = false;
            HeatingInjectionOff.IsOn = false;
            if (HasHeatingInjectionOn)
                HeatingInjectionOn.IsOn = false;
            if (HasVapor)
                Vapor.IsOn = false;
            if (HasWet)
                Wet.IsOn = false;

            // The wet model is the only sub-model left on; its results, including suction and
            // injection flow, are copied back unchanged.
            if (HasWet)
            {
                Cooling.IsOn = false;
                HeatingInjectionOff.IsOn = false;
                if (HasHeatingInjectionOn)
                    HeatingInjectionOn.IsOn = false;
                if (HasVapor)
                    Vapor.IsOn = false;
                Wet.IsOn = true;

                Wet.Subcool_dF = Subcool_dF;
                Wet.Superheat_dF = Superheat_dF;
                Wet.ActiveModesOfOperation = ActiveModesOfOperation;
                Wet.Entering = Entering;
                Wet.Leaving = Leaving;
                Wet.SaturatedSuctionTemp_F = SaturatedSuctionTemp_F;
                Wet.SaturatedDischargeTemp_F = SaturatedDischargeTemp_F;
                Wet.CalculatePerformance(OperatingMode);

                Capacity_btuHOUR = Wet.Capacity_btuHOUR;
                InputPower_W = Wet.InputPower_W;
                Current_A = Wet.Current_A;
                MassFlow_lbmHOUR = Wet.MassFlow_lbmHOUR;
                MassFlowSuction_lbmHOUR = Wet.MassFlowSuction_lbmHOUR;
                MassFlowInjection_lbmHOUR = Wet.MassFlowInjection_lbmHOUR;
                HeatOfRejection_btuHOUR = Wet.HeatOfRejection_btuHOUR;
                Entering = Wet.Entering;
                Leaving = Wet.Leaving;
                PressureInjection_psia = Wet.PressureInjection_psia;
                SaturationInjectionTemperature_F = Wet.TemperatureSaturationInjection_F;
            }
            else if (!HasHeatingInjectionOn)
            {
                // Reached only with no wet and no injection-on model, so by the constructor rule a
                // vapor model exists and the vapor path runs it.
                CalculateHeatingVaporInjectionPerformanceOn();
            }
            else
            {
                HeatingInjectionOn.IsOn = true;

                HeatingInjectionOn.Subcool_dF = Subcool_dF;
                HeatingInjectionOn.Superheat_dF = Superheat_dF;
                HeatingInjectionOn.ActiveModesOfOperation = ActiveModesOfOperation;
                HeatingInjectionOn.Entering = Entering;
                HeatingInjectionOn.Leaving = Leaving;
                HeatingInjectionOn.SaturatedSuctionTemp_F = SaturatedSuctionTemp_F;
                HeatingInjectionOn.SaturatedDischargeTemp_F = SaturatedDischargeTemp_F;
                HeatingInjectionOn.CalculatePerformance(OperatingMode);

                // As in the vapor path, suction flow is derived as total flow minus injection
                // flow.
                if (HeatingInjectionOn is CompressorTwentyTermInjectionOn injectionOn20)
                {
                    Capacity_btuHOUR = injectionOn20.Capacity_btuHOUR;
                    InputPower_W = injectionOn20.InputPower_W;
                    Current_A = injectionOn20.Current_A;
                    MassFlow_lbmHOUR = injectionOn20.MassFlow_lbmHOUR;
                    MassFlowInjection_lbmHOUR = injectionOn20.MassFlowInjection_lbmHOUR;
                    MassFlowSuction_lbmHOUR = MassFlow_lbmHOUR - MassFlowInjection_lbmHOUR;
                    HeatOfRejection_btuHOUR = injectionOn20.HeatOfRejection_btuHOUR;
                    Entering = injectionOn20.Entering;
                    Leaving = injectionOn20.Leaving;
                    PressureInjection_psia = injectionOn20.PressureInjection_psia;
                    SaturationInjectionTemperature_F = injectionOn20.SaturationInjectionTemperature_F;
                }
                else if (HeatingInjectionOn is CompressorTenTermInjectionOn injectionOn10)
                {
                    Capacity_btuHOUR = injectionOn10.Capacity_btuHOUR;
                    InputPower_W = injectionOn10.InputPower_W;
                    Current_A = injectionOn10.Current_A;
                    MassFlow_lbmHOUR = injectionOn10.MassFlow_lbmHOUR;
                    MassFlowInjection_lbmHOUR = injectionOn10.MassFlowInjection_lbmHOUR;
                    MassFlowSuction_lbmHOUR = MassFlow_lbmHOUR - MassFlowInjection_lbmHOUR;
                    HeatOfRejection_btuHOUR = injectionOn10.HeatOfRejection_btuHOUR;
                    Entering = injectionOn10.Entering;
                    Leaving = injectionOn10.Leaving;
                    PressureInjection_psia = injectionOn10.PressureInjection_psia;
                    SaturationInjectionTemperature_F = injectionOn10.SaturationInjectionTemperature_F;
                }
                else
                    throw new NotImplementedException($"Unhandled injection compressor type ({HeatingInjectionOn.GetType().FullName})");
            }
        }

        /// <summary>
        /// With injection off, all refrigerant flow counts as suction flow, and injection flow,
        /// pressure and saturation temperature are reported as 0.
        /// </summary>
        private void CalculateHeatingInjectionOffPeformanceOn()
        {
            Cooling.IsOn = false;
            HeatingInjectionOff.IsOn = true;
            if (HasHeatingInjectionOn)
                HeatingInjectionOn.IsOn = false;
            if (HasVapor)
                Vapor.IsOn = false;
            if (HasWet)
                Wet.IsOn = false;

            HeatingInjectionOff.Subcool_dF = Subcool_dF;
            HeatingInjectionOff.Superheat_dF = Superheat_dF;
            HeatingInjectionOff.ActiveModesOfOperation = ActiveModesOfOperation;
            HeatingInjectionOff.Entering = Entering;
            HeatingInjectionOff.Leaving = Leaving;
            HeatingInjectionOff.SaturatedSuctionTemp_F = SaturatedSuctionTemp_F;
            HeatingInjectionOff.SaturatedDischargeTemp_F = SaturatedDischargeTemp_F;
            HeatingInjectionOff.CalculatePerformance(OperatingMode);

            Capacity_btuHOUR = HeatingInjectionOff.Capacity_btuHOUR;
            InputPower_W = HeatingInjectionOff.InputPower_W;
            Current_A = HeatingInjectionOff.Current_A;
            MassFlow_lbmHOUR = HeatingInjectionOff.MassFlow_lbmHOUR;
            MassFlowSuction_lbmHOUR = HeatingInjectionOff.MassFlow_lbmHOUR;
            MassFlowInjection_lbmHOUR = 0;
            HeatOfRejection_btuHOUR = HeatingInjectionOff.HeatOfRejection_btuHOUR;
            Entering = HeatingInjectionOff.Entering;
            Leaving = HeatingInjectionOff.Leaving;
            PressureInjection_psia = 0;
            SaturationInjectionTemperature_F = 0;
        }

        /// <summary>
        /// Cooling never injects, so it reports results the same way as the injection-off path but
        /// from the cooling model.
        /// </summary>
        private void CalculateCoolingPerformanceOn()
        {
            Cooling.IsOn = true;
            HeatingInjectionOff.IsOn = false;
            if (HasHeatingInjectionOn)
                HeatingInjectionOn.IsOn = false;
            if (HasVapor)
                Vapor.IsOn = false;
            if (HasWet)
                Wet.IsOn = false;

            Cooling.Subcool_dF = Subcool_dF;
            Cooling.Superheat_dF = Superheat_dF;
            Cooling.ActiveModesOfOperation = ActiveModesOfOperation;
            Cooling.Entering = Entering;
            Cooling.Leaving = Leaving;
            Cooling.SaturatedSuctionTemp_F = SaturatedSuctionTemp_F;
            Cooling.SaturatedDischargeTemp_F = SaturatedDischargeTemp_F;
            Cooling.CalculatePerformance(OperatingMode);

            Capacity_btuHOUR = Cooling.Capacity_btuHOUR;
            InputPower_W = Cooling.InputPower_W;
            Current_A = Cooling.Current_A;
            MassFlow_lbmHOUR = Cooling.MassFlow_lbmHOUR;
            MassFlowSuction_lbmHOUR = Cooling.MassFlow_lbmHOUR;
            MassFlowInjection_lbmHOUR = 0;
            HeatOfRejection_btuHOUR = Cooling.HeatOfRejection_btuHOUR;
            Entering = Cooling.Entering;
            Leaving = Cooling.Leaving;
            PressureInjection_psia = 0;
            SaturationInjectionTemperature_F = 0;
        }

        /// <summary>
        /// Runs the post-calculation checks of the first sub-model found on, in the same order as
        /// IsWithinEnvelope, then adds a discharge-temperature check on the wrapper itself. Throws
        /// when none is on.
        /// </summary>
        public override List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            List<ValidationResult> vr;

            if (Cooling.IsOn)
            {
                vr = Cooling.RunPostComponentPerformanceValidation(fs, dao);
            }
            else if (HeatingInjectionOff.IsOn)
            {
                vr = HeatingInjectionOff.RunPostComponentPerformanceValidation(fs, dao);
            }
            else if (HasHeatingInjectionOn && HeatingInjectionOn.IsOn)
            {
                vr = HeatingInjectionOn.RunPostComponentPerformanceValidation(fs, dao);
            }
            else if (HasVapor && Vapor.IsOn)
            {
                vr = Vapor.RunPostComponentPerformanceValidation(fs, dao);
            }
            else if (HasWet && Wet.IsOn)
            {
                vr = Wet.RunPostComponentPerformanceValidation(fs, dao);
            }
            else
                throw new NotImplementedException($"Encountered unknown/invalid vapor injection compressor state.");

            vr.AddRange(ValidationService.PostComponentPerformanceValidateDischargeTemperature(this, OperatingMode));
            return vr;
        }

        /// <summary>
        /// Indoor and outdoor capacities are filled in only when the vapor or wet mode ran; in
        /// other states they keep whatever GetOutput produced.
        /// </summary>
        internal override CompressorOutput ConvertToOutput()
        {
            CompressorInjectionOutput output = GetOutput<CompressorInjectionOutput>();
            output.InjectionState = InjectionState;
            if (HasVapor && Vapor.IsOn)
            {
                output.CapacityIndoor_btuHOUR = Vapor.CapacityIndoor_btuHOUR;
                output.CapacityOutdoor_btuHOUR = Vapor.CapacityOutdoor_btuHOUR;
            }
            else if (HasWet && Wet.IsOn)
            {
                output.CapacityIndoor_btuHOUR = Wet.CapacityIndoor_btuHOUR;
                output.CapacityOutdoor_btuHOUR = Wet.CapacityOutdoor_btuHOUR;
            }
            return output;
        }

        #endregion

        #region Enums and Constants

        /// <summary>
        /// Adds the injection state to the base description.
        /// </summary>
        public override string ToString()
        {
            return $"{BaseString()}, State: {InjectionState}";
        }

        #endregion
    }
}
