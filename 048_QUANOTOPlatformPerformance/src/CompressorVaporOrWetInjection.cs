/*
 * Models a variable-speed compressor by switching among separate sub-models. There is one
 * sub-model for cooling and one for heating without injection. Heating with injection uses vapor
 * and wet injection mode models, and a single injection-on model covers whichever of those is
 * missing. A caller loads speed tables with LoadCompressorSpeeds, then calls SetModulationValue
 * with the mode and outdoor temperature; this reads the modulation from the speed tables and, in
 * heating or reheat, picks the injection state from two temperature thresholds.
 * CalculatePerformance then turns one sub-model on, copies the composite's refrigerant-side inputs
 * into it, runs it and copies its results back. Property setters and modulation calls fan out to
 * every sub-model to keep them in step, while envelope checks, validation and output read
 * whichever sub-model is on.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Fluid;
using QUANOTO.Platform.Calculation;
using System.Collections.Generic;
using System.Linq;
using System;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Callers see a single compressor, but every calculation is delegated to one sub-model. The
    /// fan-out setters and the Calculate methods dereference Cooling and HeatingInjectionOff, which
    /// Load assigns.
    /// </summary>
    internal class CompressorVaporOrWetInjection : Compressor
    {
        #region Internal Properties

        /// <summary>
        /// Cooling sub-model; Load also copies its modulation range, stage numbers, refrigerant,
        /// subcool and superheat onto the composite.
        /// </summary>
        internal Compressor Cooling;
        internal Compressor HeatingInjectionOff;
        /// <summary>
        /// Null when the created compressor is not a CompressorTwentyTermInjectionOn, because Load
        /// casts with as. When present, it is used for vapor or wet heating whenever Vapor or Wet
        /// is absent.
        /// </summary>
        internal CompressorTwentyTermInjectionOn HeatingInjectionOn;
        internal bool HasHeatingInjectionOn => HeatingInjectionOn != null;

        /// <summary>
        /// Optional vapor injection model, built only when the input data has vapor injection; its
        /// modulation range and units come from HeatingInjectionOff.
        /// </summary>
        internal CompressorInjectionMode Vapor;
        internal bool HasVapor => Vapor != null;

        /// <summary>
        /// Optional wet injection model, built under the same rules as Vapor.
        /// </summary>
        internal CompressorInjectionMode Wet;
        internal bool HasWet => Wet != null;

        /// <summary>
        /// Optional heating speed table; it also holds the two outdoor-temperature thresholds that
        /// pick the injection state. Without it, heating and reheat leave the modulation alone and
        /// force injection off.
        /// </summary>
        internal CompressorSpeedMode HeatingSpeeds { get; private set; }
        /// <summary>
        /// Cooling speed table; LoadCompressorSpeeds reads its points unconditionally, so it must
        /// be present.
        /// </summary>
        internal CompressorSpeedMode CoolingSpeeds { get; private set; }
        /// <summary>
        /// Solver over the HeatingSpeeds points; it stays null when no heating speeds were loaded.
        /// </summary>
        internal SolverManager HeatingSpeedSolver { get; private set; }
        internal SolverManager CoolingSpeedSolver { get; private set; }
        internal bool HasHeatingSpeeds => HeatingSpeeds != null;
        internal bool HasCoolingSpeeds => CoolingSpeeds != null;

        /// <summary>
        /// The setter writes the base value and pushes it to each sub-model, so whichever one runs
        /// next starts from the same initial modulation; absent optional models are skipped.
        /// </summary>
        internal override double ModulationValueInitial
        {
            get { return base.ModulationValueInitial; }
            set
            {
                base.ModulationValueInitial = value;
                Cooling.ModulationValueInitial = value;
                HeatingInjectionOff.ModulationValueInitial = value;
                if (HasHeatingInjectionOn) HeatingInjectionOn.ModulationValueInitial = value;
                if (HasVapor) Vapor.ModulationValueInitial = value;
                if (HasWet) Wet.ModulationValueInitial = value;
            }
        }

        /// <summary>
        /// Same fan-out as ModulationValueInitial; when Load assigns Cooling's refrigerant here, it
        /// is copied into every sub-model.
        /// </summary>
        internal override Domain.Enum.FluidType Refrigerant
        {
            get { return base.Refrigerant; }
            set
            {
                base.Refrigerant = value;
                Cooling.Refrigerant = value;
                HeatingInjectionOff.Refrigerant = value;
                if (HasHeatingInjectionOn) HeatingInjectionOn.Refrigerant = value;
                if (HasVapor) Vapor.Refrigerant = value;
                if (HasWet) Wet.Refrigerant = value;
            }
        }

        /// <summary>
        /// Same fan-out for the new fluid type, also seeded from Cooling in Load.
        /// </summary>
        internal override Fluid.FluidType RefrigerantNew
        {
            get { return base.RefrigerantNew; }
            set
            {
                base.RefrigerantNew = value;
                Cooling.RefrigerantNew = value;
                HeatingInjectionOff.RefrigerantNew = value;
                if (HasHeatingInjectionOn) HeatingInjectionOn.RefrigerantNew = value;
                if (HasVapor) Vapor.RefrigerantNew = value;
                if (HasWet) Wet.RefrigerantNew = value;
            }
        }

        /// <summary>
        /// NaN until the first performance calculation; the cooling and injection-off paths then
        /// set pressure and saturation temperature to 0 rather than NaN.
        /// </summary>
        internal double PressureInjection_psia { get; private set; } = double.NaN;
        internal double SaturationInjectionTemperature_F { get; private set; } = double.NaN;
        /// <summary>
        /// With injection off, suction flow equals the total mass flow and injection flow is 0.
        /// </summary>
        internal double MassFlowSuction_lbmHOUR { get; private set; } = double.NaN;
        internal double MassFlowInjection_lbmHOUR { get; private set; } = double.NaN;

        /// <summary>
        /// Set by the mode-aware SetModulationValue or directly. CalculatePerformanceComponentOn
        /// reads it in heating and reheat to choose a path, so it must be current before
        /// calculating.
        /// </summary>
        internal CompressorInjectionState InjectionState { get; set; }
        /// <summary>
        /// True for Vapor, Wet and any other state that is not Off.
        /// </summary>
        internal bool IsInjectionOn => InjectionState != CompressorInjectionState.Off;
        internal bool IsVaporInjectionOn => InjectionState == CompressorInjectionState.Vapor;
        internal bool IsWetInjectionOn => InjectionState == CompressorInjectionState.Wet;

        /// <summary>
        /// Always reports variable speed, whatever the sub-models report.
        /// </summary>
        internal override bool IsVariableSpeed { get { return true; } }

        /// <summary>
        /// Has no storage of its own: the getter reads Cooling's flag and the setter writes it into
        /// each sub-model, so the composite reports Cooling's value even if another sub-model was
        /// changed directly.
        /// </summary>
        internal override bool UseNewFluidEngine
        {
            get => Cooling.UseNewFluidEngine;
            set
            {
                Cooling.UseNewFluidEngine = value;
                HeatingInjectionOff.UseNewFluidEngine = value;
                if (HasHeatingInjectionOn) HeatingInjectionOn.UseNewFluidEngine = value;
                if (HasVapor) Vapor.UseNewFluidEngine = value;
                if (HasWet) Wet.UseNewFluidEngine = value;
            }
        }

        #endregion Internal Properties

        #region Constructors

        /// <summary>
        /// Marks the compressor on and modulating; Load later replaces IsModulatingCompressor with
        /// Cooling's value.
        /// </summary>
        private CompressorVaporOrWetInjection(PerformanceConfiguration config) : base(config)
        {
            IsCompressorOn = true;
            IsModulatingCompressor = true;
        }

        /// <summary>
        /// MotorData must be set before Load, because every sub-model is created with it.
        /// </summary>
        internal CompressorVaporOrWetInjection(ComplexCompressorInjection data, MotorDefinition motor, PerformanceConfiguration config) : this(config)
        {
            MotorData = motor;
            Load(data);
        }

        #endregion Constructors

        #region Indeterminate Properties
        /// <summary>
        /// Loads envelopes into every sub-model that exists, since any of them may become the
        /// active one.
        /// </summary>
        internal override void LoadEnvelopes(PerformanceDAO dao)
        {
            Cooling.LoadEnvelopes(dao);
            HeatingInjectionOff.LoadEnvelopes(dao);
            HeatingInjectionOn?.LoadEnvelopes(dao);
            Vapor?.LoadEnvelopes(dao);
            Wet?.LoadEnvelopes(dao);
        }

        /// <summary>
        /// Validates the first sub-model found on, in the order Cooling, HeatingInjectionOff,
        /// HeatingInjectionOn, Vapor, Wet. After any Calculate method exactly one is on, so this is
        /// the one last run; if none is on it throws NotImplementedException.
        /// </summary>
        internal override bool IsWithinEnvelope(UnitOperationMode mode)
        {
            List<ValidationResult> results;

            if (Cooling.IsCompressorOn) results = ValidationService.PostComponentPerformanceValidateCompressor(Cooling, Cooling.Envelopes, mode);
            else if (HeatingInjectionOff.IsCompressorOn) results = ValidationService.PostComponentPerformanceValidateCompressor(HeatingInjectionOff, HeatingInjectionOff.Envelopes, mode);
            else if (HasHeatingInjectionOn && HeatingInjectionOn.IsCompressorOn) results = ValidationService.PostComponentPerformanceValidateCompressor(HeatingInjectionOn, HeatingInjectionOn.Envelopes, mode);
            else if (HasVapor && Vapor.IsCompressorOn) results = ValidationService.PostComponentPerformanceValidateCompressor(Vapor, Vapor.Envelopes, mode);
            else if (HasWet && Wet.IsCompressorOn) results = ValidationService.PostComponentPerformanceValidateCompressor(Wet, Wet.Envelopes, mode);
            else throw new NotImplementedException();
            
            // Within the envelope only when no result counts as a failed envelope check; an empty
            // result list gives true.
            return !results.Any(Compressor.EnvelopeCheckFailed);
        }

        /// <summary>
        /// Applies the fraction to the base and to every sub-model, so the modulation is the same
        /// whichever one runs.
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
        /// Same fan-out for an absolute modulation value; the mode-aware overload below ends here.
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
        /// Call before CalculatePerformance whenever the mode or outdoor temperature changes. In
        /// heating or reheat with speeds loaded, it sets the modulation from the heating table and
        /// the injection state from the thresholds. Without heating speeds, it only forces
        /// injection Off and keeps any earlier modulation. Cooling uses the cooling table with
        /// injection Off, and other modes throw.
        /// </summary>
        internal void SetModulationValue(UnitOperationMode mode, double temperatureOutsideAir_F)
        {
            double modulationValue;

            switch (mode)
            {
                case UnitOperationMode.Heating:
                case UnitOperationMode.Reheat:
                    if (HasHeatingSpeeds)
                    {
                        modulationValue = GetHeatingModulationValue(temperatureOutsideAir_F);
                        SetInjectionState(temperatureOutsideAir_F);
                        SetModulationValue(modulationValue);
                        break;
                    }
                    else
                    {
                        InjectionState = CompressorInjectionState.Off;
                        break;
                    }
                case UnitOperationMode.Cooling:
                    modulationValue = GetCoolingModulationValue(temperatureOutsideAir_F);
                    InjectionState = CompressorInjectionState.Off;
                    SetModulationValue(modulationValue);
                    break;
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Looks up a modulation (X) for an outdoor temperature (Y) among the solver's points. The
        /// first point whose Y is close to the temperature, per Mathematics.IsClose with 1e-09 and
        /// 0.1, returns its X unchanged. Otherwise the solver's linear estimate at that temperature
        /// is returned, so tabulated temperatures bypass interpolation.
        /// </summary>
        private static double GetModulationValue(SolverManager solver, double temperatureOutsideAir_F)
        {
            foreach (var dp in solver.DataPoints)
                if (Mathematics.IsClose(temperatureOutsideAir_F, dp.Y, 1e-09, 0.1)) return dp.X;

            return solver.GetNextGuess(SolverMethod.Linear, temperatureOutsideAir_F);
        }

        /// <summary>
        /// Works only after heating speeds were loaded, since HeatingSpeedSolver is null otherwise.
        /// </summary>
        internal double GetHeatingModulationValue(double temperatureOutsideAir_F)
        {
            return GetModulationValue(HeatingSpeedSolver, temperatureOutsideAir_F);
        }
        internal double GetCoolingModulationValue(double temperatureOutsideAir_F)
        {
            return GetModulationValue(CoolingSpeedSolver, temperatureOutsideAir_F);
        }

        /// <summary>
        /// Only the Wet and Vapor mode models receive the operating conditions and condenser
        /// airflow; the other sub-models are not touched.
        /// </summary>
        public void UpdateOperatingConditions(List<OperatingCondition> oc, double condenser_CFM)
        {
            Wet?.UpdateOperatingConditions(oc, condenser_CFM);
            Vapor?.UpdateOperatingConditions(oc, condenser_CFM);
        }

        /// <summary>
        /// Each call builds a new cooling solver, and a new heating solver when heating speeds are
        /// given, replacing earlier tables.
        /// </summary>
        internal void LoadCompressorSpeeds(CompressorSpeed speeds)
        {
            CoolingSpeeds = speeds.Cooling;
            CoolingSpeedSolver = new SolverManager(CoolingSpeeds.Points);

            HeatingSpeeds = speeds.Heating;
            if (HasHeatingSpeeds) HeatingSpeedSolver = new SolverManager(HeatingSpeeds.Points);
        }

        /// <summary>
        /// Thresholds are compared strictly: above vapor-on gives Off, above wet-on gives Vapor,
        /// else Wet. Example with vapor-on 20 and wet-on 0: 30 gives Off; 20 gives Vapor, since it
        /// is not above 20; 10 gives Vapor; 0 and -5 give Wet.
        /// </summary>
        private void SetInjectionState(double temperatureOutsideAir_F)
        {
            InjectionState = CompressorInjectionState.Off;

            if (temperatureOutsideAir_F > HeatingSpeeds.TemperatureVaporOn_F.Value) InjectionState = CompressorInjectionState.Off;
            else if (temperatureOutsideAir_F > HeatingSpeeds.TemperatureWetOn_F.Value) InjectionState = CompressorInjectionState.Vapor;
            else InjectionState = CompressorInjectionState.Wet;
        }

        /// <summary>
        /// Stores the mode that CalculatePerformanceComponentOn and the validations read; an
        /// inactive component throws instead of being calculated.
        /// </summary>
        public override void CalculatePerformance(UnitOperationMode operatingMode)
        {
            OperatingMode = operatingMode;

            if (IsComponentActive) CalculatePerformanceComponentOn();
            else throw new NotImplementedException();
        }

        /// <summary>
        /// Cooling ignores InjectionState, while heating and reheat branch on it; unknown modes or
        /// states throw.
        /// </summary>
        public void CalculatePerformanceComponentOn()
        {
            switch (OperatingMode)
            {
                case UnitOperationMode.Heating:
                case UnitOperationMode.Reheat:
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
                            throw new NotImplementedException();
                    }

                    break;
                case UnitOperationMode.Cooling:
                    CalculateCoolingPerformanceOn();
                    break;
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Switches every sub-model off first, so that after this only the chosen one is on, which
        /// the envelope, validation and output methods depend on. Vapor is used when present,
        /// otherwise HeatingInjectionOn, one of which Load guarantees.
        /// </summary>
        private void CalculateHeatingVaporInjectionPerformanceOn()
        {
            Cooling.IsCompressorOn = false;
            HeatingInjectionOff.IsCompressorOn = false;
            if (HasHeatingInjectionOn) HeatingInjectionOn.IsCompressorOn = false;
            if (HasVapor) Vapor.IsCompressorOn = false;
            if (HasWet) Wet.IsCompressorOn = false;

            if (HasVapor)
            {
                Vapor.IsCompressorOn = true;
                // Copies the composite's inputs in before running, so the sub-model computes at
                // the same state; its Entering and Leaving are read back afterwards so the
                // composite reflects the sub-model's states.
                Vapor.Subcool = Subcool;
                Vapor.Superheat = Superheat;
                Vapor.ActiveModesOfOperation = ActiveModesOfOperation;
                Vapor.Entering = Entering;
                Vapor.Leaving = Leaving;
                Vapor.SaturatedSuctionTemp = SaturatedSuctionTemp;
                Vapor.SaturatedDischargeTemp = SaturatedDischargeTemp;
                Vapor.CalculatePerformance(OperatingMode);
                Capacity = Vapor.Capacity;
                Power = Vapor.Power;
                Current = Vapor.Current;
                MassFlow = Vapor.MassFlow;
                // The vapor model reports suction and injection flows itself.
                MassFlowSuction_lbmHOUR = Vapor.MassFlowSuction_lbmHOUR;
                MassFlowInjection_lbmHOUR = Vapor.MassFlowInjection_lbmHOUR;
                HeatOfRejection = Vapor.HeatOfRejection;
                Entering = Vapor.Entering;
                Leaving = Vapor.Leaving;
                PressureInjection_psia = Vapor.PressureInjection_psia;
                SaturationInjectionTemperature_F = Vapor.SaturationInjectionTemperature_F;
            }
            else
            {
                // Fallback when no vapor model exists.
                HeatingInjectionOn.IsCompressorOn = true;
                HeatingInjectionOn.Subcool = Subcool;
                HeatingInjectionOn.Superheat = Superheat;
                HeatingInjectionOn.ActiveModesOfOperation = ActiveModesOfOperation;
                HeatingInjectionOn.Entering = Entering;
                HeatingInjectionOn.Leaving = Leaving;
                HeatingInjectionOn.SaturatedSuctionTemp = SaturatedSuctionTemp;
                HeatingInjectionOn.SaturatedDischargeTemp = SaturatedDischargeTemp;
                HeatingInjectionOn.CalculatePerformance(OperatingMode);
                Capacity = HeatingInjectionOn.Capacity;
                Power = HeatingInjectionOn.Power;
                Current = HeatingInjectionOn.Current;
                MassFlow = HeatingInjectionOn.MassFlow;
                MassFlowInjection_lbmHOUR = HeatingInjectionOn.MassFlowInjection_lbmHOUR;
                // Suction flow is derived as total minus injection; for example, 500 lbm/h total
                // with 80 injected gives 420 suction.
                MassFlowSuction_lbmHOUR = MassFlow - MassFlowInjection_lbmHOUR;
                HeatOfRejection = HeatingInjectionOn.HeatOfRejection;
                Entering = HeatingInjectionOn.Entering;
                Leaving = HeatingInjectionOn.Leaving;
                PressureInjection_psia = HeatingInjectionOn.PressureInjection_psia;
                SaturationInjectionTemperature_F = HeatingInjectionOn.SaturationInjectionTemperature_F;
            }
        }

        /// <summary>
        /// Follows the same pattern as the vapor path, preferring Wet and falling back to
        /// HeatingInjectionOn. When neither mode model exists, that single injection-on model
        /// serves both the vapor and wet states.
        /// </summary>
        private void CalculateHeatingWetInjectionPerformanceOn()
        {
            Cooling.IsCompressorOn = false;
            HeatingInjectionOff.IsCompressorOn = false;
            if (HasHeatingInjectionOn) HeatingInjectionOn.IsCompressorOn = false;
            if (HasVapor) Vapor.IsCompressorOn = false;
            if (HasWet) Wet.IsCompressorOn = false;

            if (HasWet)
            {
                // wet injection - Vilter - HelixCORE
                Cooling.IsCompressorOn = false;
                HeatingInjectionOff.IsCompressorOn = false;
                if (HasHeatingInjectionOn) HeatingInjectionOn.IsCompressorOn = false;
                if (HasVapor) Vapor.IsCompressorOn = false;
                Wet.IsCompressorOn = true;
                Wet.Subcool = Subcool;
                Wet.Superheat = Superheat;
                Wet.ActiveModesOfOperation = ActiveModesOfOperation;
                Wet.Entering = Entering;
                Wet.Leaving = Leaving;
                Wet.SaturatedSuctionTemp = SaturatedSuctionTemp;
                Wet.SaturatedDischargeTemp = SaturatedDischargeTemp;
                Wet.CalculatePerformance(OperatingMode);
                Capacity = Wet.Capacity;
                Power = Wet.Power;
                Current = Wet.Current;
                MassFlow = Wet.MassFlow;
                // The wet model reports both flows directly, like the vapor model.
                MassFlowSuction_lbmHOUR = Wet.MassFlowSuction_lbmHOUR;
                MassFlowInjection_lbmHOUR = Wet.MassFlowInjection_lbmHOUR;
                HeatOfRejection = Wet.HeatOfRejection;
                Entering = Wet.Entering;
                Leaving = Wet.Leaving;
                PressureInjection_psia = Wet.PressureInjection_psia;
                SaturationInjectionTemperature_F = Wet.SaturationInjectionTemperature_F;
            }
            else
            {
                // compound compression - Copeland - ZHW-SQWV-7410
                HeatingInjectionOn.IsCompressorOn = true;
                // Same input copy, read-back and derived suction flow as the vapor fallback.
                HeatingInjectionOn.Subcool = Subcool;
                HeatingInjectionOn.Superheat = Superheat;
                HeatingInjectionOn.ActiveModesOfOperation = ActiveModesOfOperation;
                HeatingInjectionOn.Entering = Entering;
                HeatingInjectionOn.Leaving = Leaving;
                HeatingInjectionOn.SaturatedSuctionTemp = SaturatedSuctionTemp;
                HeatingInjectionOn.SaturatedDischargeTemp = SaturatedDischargeTemp;
                HeatingInjectionOn.CalculatePerformance(OperatingMode);
                Capacity = HeatingInjectionOn.Capacity;
                Power = HeatingInjectionOn.Power;
                Current = HeatingInjectionOn.Current;
                MassFlow = HeatingInjectionOn.MassFlow;
                MassFlowInjection_lbmHOUR = HeatingInjectionOn.MassFlowInjection_lbmHOUR;
                MassFlowSuction_lbmHOUR = MassFlow - MassFlowInjection_lbmHOUR;
                HeatOfRejection = HeatingInjectionOn.HeatOfRejection;
                Entering = HeatingInjectionOn.Entering;
                Leaving = HeatingInjectionOn.Leaving;
                PressureInjection_psia = HeatingInjectionOn.PressureInjection_psia;
                SaturationInjectionTemperature_F = HeatingInjectionOn.SaturationInjectionTemperature_F;
            }
        }

        /// <summary>
        /// Only HeatingInjectionOff stays on; all flow counts as suction, and injection flow,
        /// pressure and saturation temperature are reported as 0.
        /// </summary>
        private void CalculateHeatingInjectionOffPeformanceOn()
        {
            Cooling.IsCompressorOn = false;
            HeatingInjectionOff.IsCompressorOn = true;
            if (HasHeatingInjectionOn) HeatingInjectionOn.IsCompressorOn = false;
            if (HasVapor) Vapor.IsCompressorOn = false;
            if (HasWet) Wet.IsCompressorOn = false;
            HeatingInjectionOff.Subcool = Subcool;
            HeatingInjectionOff.Superheat = Superheat;
            HeatingInjectionOff.ActiveModesOfOperation = ActiveModesOfOperation;
            HeatingInjectionOff.Entering = Entering;
            HeatingInjectionOff.Leaving = Leaving;
            HeatingInjectionOff.SaturatedSuctionTemp = SaturatedSuctionTemp;
            HeatingInjectionOff.SaturatedDischargeTemp = SaturatedDischargeTemp;
            HeatingInjectionOff.CalculatePerformance(OperatingMode);
            Capacity = HeatingInjectionOff.Capacity;
            Power = HeatingInjectionOff.Power;
            Current = HeatingInjectionOff.Current;
            MassFlow = HeatingInjectionOff.MassFlow;
            MassFlowSuction_lbmHOUR = HeatingInjectionOff.MassFlow;
            MassFlowInjection_lbmHOUR = 0;
            HeatOfRejection = HeatingInjectionOff.HeatOfRejection;
            Entering = HeatingInjectionOff.Entering;
            Leaving = HeatingInjectionOff.Leaving;
            PressureInjection_psia = 0;
            SaturationInjectionTemperature_F = 0;
        }

        /// <summary>
        /// Only Cooling stays on; there is no injection, so the injection values are zeroed as in
        /// injection-off heating.
        /// </summary>
        private void CalculateCoolingPerformanceOn()
        {
            Cooling.IsCompressorOn = true;
            HeatingInjectionOff.IsCompressorOn = false;
            if (HasHeatingInjectionOn) HeatingInjectionOn.IsCompressorOn = false;
            if (HasVapor) Vapor.IsCompressorOn = false;
            if (HasWet) Wet.IsCompressorOn = false;
            Cooling.Subcool = Subcool;
            Cooling.Superheat = Superheat;
            Cooling.ActiveModesOfOperation = ActiveModesOfOperation;
            Cooling.Entering = Entering;
            Cooling.Leaving = Leaving;
            Cooling.SaturatedSuctionTemp = SaturatedSuctionTemp;
            Cooling.SaturatedDischargeTemp = SaturatedDischargeTemp;
            Cooling.CalculatePerformance(OperatingMode);
            Capacity = Cooling.Capacity;
            Power = Cooling.Power;
            Current = Cooling.Current;
            MassFlow = Cooling.MassFlow;
            MassFlowSuction_lbmHOUR = Cooling.MassFlow;
            MassFlowInjection_lbmHOUR = 0;
            HeatOfRejection = Cooling.HeatOfRejection;
            Entering = Cooling.Entering;
            Leaving = Cooling.Leaving;
            PressureInjection_psia = 0;
            SaturationInjectionTemperature_F = 0;
        }

        /// <summary>
        /// Pre-performance validation is not supported for this compressor and throws.
        /// </summary>
        public override List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Delegates to the active sub-model, chosen in the same order as IsWithinEnvelope, and
        /// throws when none is on.
        /// </summary>
        public override List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            List<ValidationResult> results;

            if (Cooling.IsCompressorOn) results = Cooling.RunPostComponentPerformanceValidation(fs, dao);
            else if (HeatingInjectionOff.IsCompressorOn) results = HeatingInjectionOff.RunPostComponentPerformanceValidation(fs, dao);
            else if (HasHeatingInjectionOn && HeatingInjectionOn.IsCompressorOn) results = HeatingInjectionOn.RunPostComponentPerformanceValidation(fs, dao);
            else if (HasVapor && Vapor.IsCompressorOn) results = Vapor.RunPostComponentPerformanceValidation(fs, dao);
            else if (HasWet && Wet.IsCompressorOn) results = Wet.RunPostComponentPerformanceValidation(fs, dao);
            else throw new NotImplementedException();

            // The discharge temperature check runs on the composite itself, which carries the
            // Leaving state copied back from the sub-model.
            results.AddRange(ValidationService.PostComponentPerformanceValidateDischargeTemperature(this, OperatingMode));
            return results;
        }

        #endregion Indeterminant Properties

        #region Load

        /// <summary>
        /// Builds the sub-models through a CompressorManager given only Configuration, and fixes
        /// the composite's mass-flow and power corrections at 1. Cooling's modulation range,
        /// stages, refrigerant, subcool and superheat are then copied onto the composite.
        /// </summary>
        private void Load(ComplexCompressorInjection data)
        {
            Model = data.Models.CombinedModel;
            MassFlowCorrection = 1;
            PowerCorrection = 1;

            var compMgr = new CompressorManager(null, null, Configuration);
            Cooling = compMgr.CreateCompressor(data.Cooling, MotorData);
            HeatingInjectionOff = compMgr.CreateCompressor(data.HeatingInjectionOff, MotorData);
            // The as cast yields null if the created compressor is of another type, which leaves
            // HasHeatingInjectionOn false.
            HeatingInjectionOn = compMgr.CreateCompressor(data.HeatingInjectionOn, MotorData) as CompressorTwentyTermInjectionOn;
            // The mode models take their modulation range and units from HeatingInjectionOff, the
            // heating model, while the composite takes its own from Cooling.
            if(data.VaporInjection != null) Vapor = new CompressorInjectionMode(data.VaporInjection, MotorData, Configuration) { ModulationValueMinimum = HeatingInjectionOff.ModulationValueMinimum, 
                                                                                                                                ModulationValueMaximum = HeatingInjectionOff.ModulationValueMaximum, 
                                                                                                                                ModulationUnits = HeatingInjectionOff.ModulationUnits };
            if (data.WetInjection != null) Wet = new CompressorInjectionMode(data.WetInjection, MotorData, Configuration) { ModulationValueMinimum = HeatingInjectionOff.ModulationValueMinimum,
                                                                                                                                ModulationValueMaximum = HeatingInjectionOff.ModulationValueMaximum,
                                                                                                                                ModulationUnits = HeatingInjectionOff.ModulationUnits };
            // Each injection state needs a model: vapor needs Vapor or HeatingInjectionOn, wet
            // needs Wet or HeatingInjectionOn, and construction throws otherwise.
            if (!HasVapor && !HasHeatingInjectionOn) throw new NotImplementedException();
            if (!HasWet && !HasHeatingInjectionOn) throw new NotImplementedException();

            IsModulatingCompressor = Cooling.IsModulatingCompressor;
            ModulationValueMinimum = Cooling.ModulationValueMinimum;
            ModulationValueMaximum = Cooling.ModulationValueMaximum;
            ModulationUnits = Cooling.ModulationUnits;

            StageNumberMaximum = Cooling.StageNumberMaximum;
            StageNumberMinimum = Cooling.StageNumberMinimum;
            StageNumberOperating = Cooling.StageNumberOperating;

            // Runs after every sub-model exists, so the overridden setters copy Cooling's
            // refrigerant into all of them.
            Refrigerant = Cooling.Refrigerant;
            RefrigerantNew = Cooling.RefrigerantNew;

            RatedSubcool = Cooling.RatedSubcool;
            Subcool = Cooling.Subcool;
            RatedSuperheat = Cooling.RatedSuperheat;
            Superheat = Cooling.Superheat;
        }

        #endregion Load

        #region Output Mapping

        /// <summary>
        /// Builds the base output as a CompressorInjectionOutput and adds the injection state.
        /// Indoor and outdoor capacities are set only when a Vapor or Wet mode model is on;
        /// otherwise they stay as GetOutput left them.
        /// </summary>
        internal override CompressorOutput ConvertToOutput()
        {
            var output = base.GetOutput<CompressorInjectionOutput>();
            output.InjectionState = InjectionState;
            if (HasVapor && Vapor.IsCompressorOn) { output.CapacityIndoor_btuHOUR = Vapor.CapacityIndoor_btuHOUR; output.CapacityOutdoor_btuHOUR = Vapor.CapacityOutdoor_btuHOUR; }
            else if (HasWet && Wet.IsCompressorOn) { output.CapacityIndoor_btuHOUR = Wet.CapacityIndoor_btuHOUR; output.CapacityOutdoor_btuHOUR = Wet.CapacityOutdoor_btuHOUR; }

            return output;
        }

        #endregion Output Mapping

        #region ToString

        /// <summary>
        /// Adds the injection state to the base description.
        /// </summary>
        public override string ToString()
        {
            return $"{BaseString()}, State: {InjectionState}";
        }

        #endregion ToString
    }
}
