/*
 * Models an air-to-air energy recovery module with an outside-air side (side 1) and an exhaust
 * side (side 2). CalculatePerformance splits each entering stream into two parts. One part passes
 * through the optional filter bank and the heat exchanger, and the other goes around them. The two
 * parts are then mixed back into the leaving connections, and matching defrost leaving streams are
 * built when the exchanger reports defrost capacity. The bypass streams stored by
 * CalculatePerformance are read later by RunPostPerformanceValidation and GetModuleOutput, so both
 * need a prior calculation. The calculation may also change the feature string to select a bypass
 * option.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Performance.Filter;
using QUANOTO.Platform.Performance.HeatExchanger;
using QUANOTO.Platform.DataAccess;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance.Module
{
    internal class ModuleEnergyRecovery : ModuleBase
    {
        /// <summary>
        /// Second station (ex fixed outside air flow) air flow used by <see cref="CalculateRequiredOutsideAir" />.
        /// </summary>
        public double? InputStation2AirFlow { get; set; }
        /// <summary>
        /// Upper bound on each side's bypass flow, checked in RunPostPerformanceValidation. If it
        /// is never set it stays 0, so any positive bypass flow on either side is then reported as
        /// an error.
        /// </summary>
        public double BypassAirFlowMaxLimit { get; set; }
        
        /// <summary>
        /// An <see cref="IHeatExchangerAirToAir"/> that defines the heat exchanger performance.
        /// </summary>
        public IHeatExchangerAirToAir EnergyRecovery { get; set; }

        /// <summary>
        /// An more advanced node that will model an outside air filter.  The filter module can contain both a pre-filter and a main filter.
        /// </summary>
        public FilterBank FilterBankOutsideAir { get; set; }

        /// <summary>
        /// An more advanced node that will model an exhaust air filter.  The filter module can contain both a pre-filter and a main filter.
        /// </summary>
        public FilterBank FilterBankExhaustAir { get; set; }

        /// <summary>
        /// The entering points must already carry air streams before CalculatePerformance, which
        /// reads them and replaces the air streams of the leaving points.
        /// </summary>
        public ModuleConnection ModuleConnectionOutsideAirEntering { get; set; }
        public ModuleConnection ModuleConnectionOutsideAirLeaving { get; set; }
        public ModuleConnection ModuleConnectionExhaustAirEntering { get; set; }
        public ModuleConnection ModuleConnectionExhaustAirLeaving { get; set; }

        /// <summary>
        /// Access the bypassed portion of the incoming air separately from the main air stream.
        /// </summary>
        private AirStreamPoint EnergyRecoveryOutsideAirStreamBypass { get; set; }

        /// <summary>
        /// Access the bypassed portion of the incoming air separately from the main air stream.
        /// </summary>
        private AirStreamPoint EnergyRecoveryExhaustAirStreamBypass { get; set; }

        /// <summary>
        /// The leaving air stream (station 3) on the outside air side during defrost.
        /// </summary>
        public AirStreamPoint AirStream1LeavingDefrost { get; private set; }

        /// <summary>
        /// The leaving air stream (station 4) on the exhaust air side during defrost.
        /// </summary>
        public AirStreamPoint AirStream2LeavingDefrost { get; private set; }

        /// <summary>
        /// Corrects the entering airstream before calculation. Use cases: Defrost, fixed humidity setpoints, or other corrections.
        /// </summary>
        public AirStreamPoint AirStream1EnteringCorrected { get; internal set; }


        /// <summary>
        /// The exchanger passed in is stored as given. Only an EnergyRecoveryAirX instance is also
        /// handed the configuration here.
        /// </summary>
        public ModuleEnergyRecovery(PerformanceConfiguration config, ModuleID id, IHeatExchangerAirToAir hx) : base(config)
        {
            ModuleConnectionOutsideAirEntering = new ModuleConnection(ConnectionCharacteristicEnum.Entering);
            ModuleConnectionOutsideAirLeaving = new ModuleConnection(ConnectionCharacteristicEnum.Leaving);
            ModuleConnectionExhaustAirEntering = new ModuleConnection(ConnectionCharacteristicEnum.Entering);
            ModuleConnectionExhaustAirLeaving = new ModuleConnection(ConnectionCharacteristicEnum.Leaving);

            // Order is both entering points first (outside air before exhaust), then both leaving
            // points in the same side order. Code that walks ConnectionList by position sees this
            // order.
            this.ConnectionList = new List<ModuleConnection>(4) { this.ModuleConnectionOutsideAirEntering, this.ModuleConnectionExhaustAirEntering, this.ModuleConnectionOutsideAirLeaving, this.ModuleConnectionExhaustAirLeaving };
            Name = "Energy Recovery";
            ModuleID = id;
            this.ModuleTypeIdentifier = ModuleTypeEnum.EnergyRecovery;
            this.EnergyRecovery = hx;

            EnergyRecoveryAirX energyRecoveryAirX = this.EnergyRecovery as EnergyRecoveryAirX;
            if (energyRecoveryAirX != null)
            {
                energyRecoveryAirX.Config = config;
            }
        }

        public override void CalculatePerformance(UnitOperationMode operatingMode, FeatureString fs, PerformanceDAO dao)
        {
            OperatingMode = operatingMode;
            
            // required holds the outside-air flow above what the wheels can carry (side 1 maximum
            // per wheel times Quantity), floored at 0, and it becomes the bypass stream's flow.
            // Example: 10000 SCFM entering, 4000 per wheel and 2 wheels gives 2000.
            double required = Math.Max(ModuleConnectionOutsideAirEntering.AirStreamPoint.StandardVolumetricFlowRate - this.EnergyRecovery.AirFlowMaxSingleWheelSide1 * this.EnergyRecovery.Quantity, 0);
            // When the exchanger has a station 2 target flow, the excess is measured against that
            // target instead of the entering flow. The through-wheel flow below still subtracts it
            // from the actual entering flow. Example: entering 8000, target 9000 and capacity 8000
            // give 1000 bypassed and 7000 through the wheel.
            if (EnergyRecovery.Station2TargetAirFlow.HasValue)
            {
                required = Math.Max(this.EnergyRecovery.Station2TargetAirFlow.Value - this.EnergyRecovery.AirFlowMaxSingleWheelSide1 * this.EnergyRecovery.Quantity, 0);
            }
            // bypassAirFlowOutsideAir is the remainder that is routed through the filter bank and
            // the exchanger. With the 10000/2000 example it is 8000.
            double bypassAirFlowOutsideAir = ModuleConnectionOutsideAirEntering.AirStreamPoint.StandardVolumetricFlowRate - required;
            // The exhaust side uses the side 2 wheel maximum and has no target-flow override.
            // requiredEx and bypassAirFlowExhaustAir play the same roles as their outside-air
            // counterparts.
            double requiredEx = Math.Max(ModuleConnectionExhaustAirEntering.AirStreamPoint.StandardVolumetricFlowRate - this.EnergyRecovery.AirFlowMaxSingleWheelSide2 * this.EnergyRecovery.Quantity, 0);  
            double bypassAirFlowExhaustAir = ModuleConnectionExhaustAirEntering.AirStreamPoint.StandardVolumetricFlowRate - requiredEx;
            // Set when either side exceeds wheel capacity, even if the other side fits.
            bool requireHxBypass = (required > 0) || (requiredEx > 0);

            // When the feature string lacks the heat wheel bypass option, the data source's bypass
            // options are searched for the one whose feature currently holds its without-bypass
            // value. That feature is switched to its with-bypass value, so the feature string
            // passed in is changed by this calculation.
            if (requireHxBypass && !fs.UnitOptions.Has_HeatWheelBypass)
            {                 
                // SingleOrDefault throws InvalidOperationException when more than one option
                // matches. It returns null when none matches, and then the feature string is left
                // as it was.
                EnergyRecoveryBypassOption option = dao.GetEnergyRecoveryBypassOptions(fs).SingleOrDefault(o => { return fs.FeatureByName(o.FeatureCode, false) == o.FeatureValueWithoutBypass; });
                if (option != null)
                {
                    fs.SetFeatureByName(option.FeatureCode, option.FeatureValueWithBypass);
                }                
            }

            // The same test is evaluated again after the feature change. When the feature string
            // still reports no wheel bypass, nothing is bypassed: both bypass flows drop to 0 and
            // each full entering flow is sent through the exchanger, even above wheel capacity.
            if (requireHxBypass && !fs.UnitOptions.Has_HeatWheelBypass)
            {
                required = 0;
                requiredEx = 0;
                bypassAirFlowOutsideAir = ModuleConnectionOutsideAirEntering.AirStreamPoint.StandardVolumetricFlowRate;
                bypassAirFlowExhaustAir = ModuleConnectionExhaustAirEntering.AirStreamPoint.StandardVolumetricFlowRate;
            }            

            // Bypass points start from the entering conditions, so the mix below combines air in
            // its entering state with the exchanger's leaving air.
            EnergyRecoveryOutsideAirStreamBypass = ModuleConnectionOutsideAirEntering.AirStreamPoint.CopyOf();
            EnergyRecoveryExhaustAirStreamBypass = ModuleConnectionExhaustAirEntering.AirStreamPoint.CopyOf();

            // The bypass streams get the excess flow. It is zero when a side is within capacity or
            // after the reset above.
            EnergyRecoveryOutsideAirStreamBypass.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetricFlowKnown, required);
            EnergyRecoveryExhaustAirStreamBypass.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetricFlowKnown, requiredEx);
            AirStreamPoint route1EnteringAirstreamPoint = ModuleConnectionOutsideAirEntering.AirStreamPoint.CopyOf();
            AirStreamPoint route2EnteringAirstreamPoint = ModuleConnectionExhaustAirEntering.AirStreamPoint.CopyOf();

            // The route points get the through-wheel flow, and these are what the filter banks and
            // the exchanger see.
            route1EnteringAirstreamPoint.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetricFlowKnown, bypassAirFlowOutsideAir);
            route2EnteringAirstreamPoint.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetricFlowKnown, bypassAirFlowExhaustAir);
            
            // Pre-Filters
            if (this.FilterBankOutsideAir != null)
            {
                // When an outside-air filter bank is present, it conditions the stream before the
                // exchanger, so the exchanger's side 1 entering air is the filter's leaving state.
                // The bypass stream never passes through the filter.
                FilterBankOutsideAir.AirStreamEntering = route1EnteringAirstreamPoint.CopyOf();
                FilterBankOutsideAir.CalculatePerformance(operatingMode);
                EnergyRecovery.AirStream1Entering = FilterBankOutsideAir.AirStreamLeaving.CopyOf();
            }
            else
            {
                EnergyRecovery.AirStream1Entering = route1EnteringAirstreamPoint.CopyOf();
            }

            // Pre-Filters
            if (this.FilterBankExhaustAir != null)
            {
                // The exhaust side uses the same arrangement with its own filter bank.
                FilterBankExhaustAir.AirStreamEntering = route2EnteringAirstreamPoint.CopyOf();
                FilterBankExhaustAir.CalculatePerformance(operatingMode);
                EnergyRecovery.AirStream2Entering = FilterBankExhaustAir.AirStreamLeaving.CopyOf();
            }
            else
            {
                EnergyRecovery.AirStream2Entering = route2EnteringAirstreamPoint.CopyOf();
            }
            
            // Energy Recovery
            EnergyRecovery.CalculatePerformance(operatingMode);
            // The route variables are reused to hold the exchanger's leaving streams, which are
            // mixed with the bypass below.
            route1EnteringAirstreamPoint = EnergyRecovery.AirStream1Leaving.CopyOf();
            route2EnteringAirstreamPoint = EnergyRecovery.AirStream2Leaving.CopyOf();

            // Final Mixing of Outside Air and Bypass Air Streams
            ModuleConnectionOutsideAirLeaving.AirStreamPoint = AirStreamPoint.MixTwoAirStreamPoints(EnergyRecoveryOutsideAirStreamBypass, route1EnteringAirstreamPoint);
            // Whatever pressure the mix produced is replaced by the exchanger's side 1 leaving
            // pressure. The same is done on side 2 two lines below.
            ModuleConnectionOutsideAirLeaving.AirStreamPoint.RelativePressure = EnergyRecovery.AirStream1Leaving.RelativePressure;
            ModuleConnectionExhaustAirLeaving.AirStreamPoint = AirStreamPoint.MixTwoAirStreamPoints(EnergyRecoveryExhaustAirStreamBypass, route2EnteringAirstreamPoint);
            ModuleConnectionExhaustAirLeaving.AirStreamPoint.RelativePressure = EnergyRecovery.AirStream2Leaving.RelativePressure;

            // Create separate defrost leaving airstream that only contains the bypass and the result of the main heat exchanger.
            if (EnergyRecovery.CapacityTotalDefrost_btuHR > 0)
            {
                // Built only when the exchanger reports positive total defrost capacity. Otherwise
                // AirStream1LeavingDefrost and AirStream2LeavingDefrost are not reassigned and
                // keep their values from any earlier call, or null.
                AirStreamPoint airStreamLeaving1Defrost = EnergyRecovery.AirStream1LeavingDefrost.CopyOf();
                // E4 air flow methodology.
                if (PConfig.UseE4AirFlowMethodology)
                {
                    // Under the E4 methodology the exchanger's defrost stream is given the
                    // through-wheel flow before mixing with the bypass, for example 8000 SCFM in
                    // the 10000/2000 split.
                    airStreamLeaving1Defrost.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetricFlowKnown, bypassAirFlowOutsideAir);
                }
                this.AirStream1LeavingDefrost = AirStreamPoint.MixTwoAirStreamPoints(EnergyRecoveryOutsideAirStreamBypass, airStreamLeaving1Defrost);
                // Pressure is taken from the exchanger's normal side 1 leaving stream, not from
                // its defrost stream.
                AirStream1LeavingDefrost.RelativePressure = EnergyRecovery.AirStream1Leaving.RelativePressure;


                // The exhaust-side defrost stream follows the same steps with side 2 values.
                AirStreamPoint airStreamLeaving2Defrost = EnergyRecovery.AirStream2LeavingDefrost.CopyOf();
                // E4 air flow methodology.
                if (PConfig.UseE4AirFlowMethodology)
                {
                    airStreamLeaving2Defrost.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetricFlowKnown, bypassAirFlowExhaustAir);
                }
                this.AirStream2LeavingDefrost = AirStreamPoint.MixTwoAirStreamPoints(EnergyRecoveryExhaustAirStreamBypass, airStreamLeaving2Defrost);
                AirStream2LeavingDefrost.RelativePressure = EnergyRecovery.AirStream2Leaving.RelativePressure;
            }
        }

        /// <summary>
        /// Delegates entirely to the exchanger, so the filter banks are not validated here.
        /// </summary>
        public override List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return EnergyRecovery.RunPrePerformanceValidation(fs, dao);
        }

        public override List<ValidationResult> RunPostPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            List<ValidationResult> results = new List<ValidationResult>();
            results.AddRange(EnergyRecovery.RunPostComponentPerformanceValidation(fs, dao));
            // Needs CalculatePerformance first, because the bypass streams are only assigned
            // there. When both sides exceed the limit, only the outside-air error is added, since
            // the exhaust test is an else branch. Example: limit 2000 and bypass flows of 2500 and
            // 3000 give one error, for 2500.
            if (EnergyRecoveryOutsideAirStreamBypass.StandardVolumetricFlowRate > BypassAirFlowMaxLimit || EnergyRecoveryExhaustAirStreamBypass.StandardVolumetricFlowRate > BypassAirFlowMaxLimit)
            {
                if (EnergyRecoveryOutsideAirStreamBypass.StandardVolumetricFlowRate > BypassAirFlowMaxLimit)
                {
                    ValidationResult validationResult = new ValidationResult { Message = string.Format("The Energy Recovery wheel bypass CFM of {0} is greater than the maximum of {1} CFM.", EnergyRecoveryOutsideAirStreamBypass.StandardVolumetricFlowRate, BypassAirFlowMaxLimit), Status = ValidationEnum.Error, Title = "Energy Recovery Bypass Check" };
                    results.Add(validationResult);
                }
                else if (EnergyRecoveryExhaustAirStreamBypass.StandardVolumetricFlowRate > BypassAirFlowMaxLimit)
                {
                    ValidationResult validationResult = new ValidationResult { Message = string.Format("The Energy Recovery wheel bypass CFM of {0} is greater than the maximum of {1} CFM.", EnergyRecoveryExhaustAirStreamBypass.StandardVolumetricFlowRate, BypassAirFlowMaxLimit), Status = ValidationEnum.Error, Title = "Energy Recovery Bypass Check" };
                    results.Add(validationResult);
                }
            }
            else
            {
                // An info result is added only when neither side exceeds the limit. A flow equal
                // to the limit counts as within it.
                ValidationResult validationResult = new ValidationResult { Message = "Energy Recovery Wheel Bypass is within acceptable parameters.", Status = ValidationEnum.Info, Title = "Energy Recovery Bypass Check" };
                results.Add(validationResult);
            }

            return results;
        }
        public override ModuleOutput GetModuleOutput()
        {
            ModuleEnergyRecoveryOutput moduleOutput = ModuleUtility.ConvertToOutput<ModuleEnergyRecoveryOutput>(this);

            // Defrost values are copied from the exchanger. Its defrost streams use
            // null-conditional calls, so an absent stream yields a null output.
            moduleOutput.EnergyRecovery = new EnergyRecoveryOutput
            {
                Model = EnergyRecovery.Model,
                SoftwareVersion = EnergyRecovery.SoftwareVersion,
                HeatTransferType = EnergyRecovery.EnergyRecoveryType.ToString(),
                CapacityLatent = EnergyRecovery.CapacityLatent_btuHR,
                CapacitySensible = EnergyRecovery.CapacitySensible_btuHR,
                CapacityTotal = EnergyRecovery.CapacityTotal_btuHR,
                EffectivenessTotal = EnergyRecovery.EffectivenessTotal,
                EffectivenessSensible = EnergyRecovery.EffectivenessSensible,
                EffectivenessLatent = EnergyRecovery.EffectivenessLatent,
                Quantity = EnergyRecovery.Quantity,
                EATR = EnergyRecovery.EATR,
                OACF = EnergyRecovery.OACF,
                PurgeAngle = EnergyRecovery.PurgeAngle,
                RatedCFM = EnergyRecovery.RatedCFM,
                NetSupplyAirflowSCFM = EnergyRecovery.NetSupplyAirflowSCFM,

                AirStream1Entering = EnergyRecovery.AirStream1Entering.ConvertToOutput(),
                AirStream2Entering = EnergyRecovery.AirStream2Entering.ConvertToOutput(),
                AirStream1Leaving = EnergyRecovery.AirStream1Leaving.ConvertToOutput(),
                AirStream2Leaving = EnergyRecovery.AirStream2Leaving.ConvertToOutput(),

                PressureDropAirSide1 = EnergyRecovery.PressureDropAirSide1,
                PressureDropAirSide2 = EnergyRecovery.PressureDropAirSide2,

                // Defrost
                CapacityLatentDefrost = EnergyRecovery.CapacityLatentDefrost_btuHR,
                CapacitySensibleDefrost = EnergyRecovery.CapacitySensibleDefrost_btuHR,
                CapacityTotalDefrost = EnergyRecovery.CapacityTotalDefrost_btuHR,
                AirStream1LeavingDefrost = EnergyRecovery.AirStream1LeavingDefrost?.ConvertToOutput(),
                AirStream2LeavingDefrost = EnergyRecovery.AirStream2LeavingDefrost?.ConvertToOutput()
            };

            moduleOutput.OutsideAirFilterBank = FilterBankOutsideAir?.ConvertToOutput();
            moduleOutput.ExhaustAirFilterBank = FilterBankExhaustAir?.ConvertToOutput();
            // Bypass streams are dereferenced without a null check, so this method also requires a
            // prior CalculatePerformance call.
            moduleOutput.BypassAirStreamSide1 = EnergyRecoveryOutsideAirStreamBypass.ConvertToOutput();
            moduleOutput.BypassAirStreamSide2 = EnergyRecoveryExhaustAirStreamBypass.ConvertToOutput();

            // Module-level streams come from the connection points and hold the mixed entering and
            // leaving air. The exchanger block above holds only the through-wheel streams.
            moduleOutput.AirStream1Entering = this.ModuleConnectionOutsideAirEntering.AirStreamPoint.ConvertToOutput();
            moduleOutput.AirStream1Leaving = this.ModuleConnectionOutsideAirLeaving.AirStreamPoint.ConvertToOutput();
            moduleOutput.AirStream2Entering = this.ModuleConnectionExhaustAirEntering.AirStreamPoint.ConvertToOutput();
            moduleOutput.AirStream2Leaving = this.ModuleConnectionExhaustAirLeaving.AirStreamPoint.ConvertToOutput();

            moduleOutput.AirStream1LeavingDefrost = this.AirStream1LeavingDefrost?.ConvertToOutput();
            moduleOutput.AirStream2LeavingDefrost = this.AirStream2LeavingDefrost?.ConvertToOutput();

            // Frost potential is judged on the exchanger's entering streams, which come after any
            // filter bank and carry the through-wheel flow, not on the module's entering
            // connections.
            if (HeatExchangerManager.HasFrostPotential(EnergyRecovery.AirStream1Entering, EnergyRecovery.AirStream2Entering))
            {
                moduleOutput.EnergyRecoveryMessage = "Frost Warning - Conditions for frost forming on the energy recovery exists.  Outside air preheat is required to prevent frost formation.  Optionally, the return air humidity ratio could be lowered to prevent frost formation.  See QUANOTO literature titled 'AAONAIRE ENERGY RECOVERY' for details.";
            }
            // Runs last because the check reads the connection streams just filled into
            // moduleOutput.
            moduleOutput.AHRI1060Certified = AHRI1060CertificationCheck(moduleOutput);
            return moduleOutput;
        }

        /// <summary>
        /// Checks the conditions of AHRI 1060 Certified Energy Recovery Equipment.
        /// An ERV must meet below conditions
        /// Entering air conditions (35 F to 120 F db).
        /// Entering air conditions (at most 80 F wb).
        /// Entering air conditions (at least 10 grains).
        /// Entering air conditions (rh 95% or lower).
        /// SCFM flow through ERV (station 3 ) within 50% to 200% range of entering airflow  (station 4).
        /// Do not allow pressure differemce between station 4 entering and station 3 lvg to be less than -5 or greater than 5 inwg.
        /// 
        /// <see cref="ModuleEnergyRecoveryOutput"/> has the things calculated
        /// </summary>
        /// <param name="output"></param>
        /// <returns></returns>
        public bool AHRI1060CertificationCheck(ModuleEnergyRecoveryOutput output)
        {
            // Side 1 entering air must be 35 to 120 dry bulb, at most 80 wet bulb, at least 10
            // grains and at most 95 relative humidity, with all bounds inclusive. Any miss returns
            // false.
            if (output.AirStream1Entering.DryBulb >= 35 && output.AirStream1Entering.DryBulb <= 120 && output.AirStream1Entering.WetBulb <= 80 && output.AirStream1Entering.Grains >= 10 && output.AirStream1Entering.RelativeHumidity <= 95)
            {
                // The same limits apply to the side 2 entering air.
                if (output.AirStream2Entering.DryBulb >= 35 && output.AirStream2Entering.DryBulb <= 120 && output.AirStream2Entering.WetBulb <= 80 && output.AirStream2Entering.Grains >= 10 && output.AirStream2Entering.RelativeHumidity <= 95)
                {
                    // The ratio of side 1 leaving flow to side 2 entering flow must lie between
                    // 0.5 and 2. Example: 4000 over 5000 gives 0.8 and passes, while 12000 over
                    // 5000 gives 2.4 and fails.
                    if (output.AirStream1Leaving.StandardVolumetricFlowRate / output.AirStream2Entering.StandardVolumetricFlowRate >= .5 && output.AirStream1Leaving.StandardVolumetricFlowRate / output.AirStream2Entering.StandardVolumetricFlowRate <= 2)
                    {
                        // Side 2 entering pressure minus side 1 leaving pressure must lie within
                        // -5 to 5 inclusive. Example: 0.5 minus -1.5 gives 2.0 and passes.
                        if (output.AirStream2Entering.RelativePressure - output.AirStream1Leaving.RelativePressure >= -5 && output.AirStream2Entering.RelativePressure - output.AirStream1Leaving.RelativePressure <= 5)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Finds the outside air for this module. Only works when the <see cref="InputStation2AirFlow"/> is set.
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        /// <exception cref="PlatformException"></exception>
        internal double CalculateRequiredOutsideAir(UnitOperationMode mode)
        {
            // InputStation2AirFlow must be set. When it is not, a PlatformException of type
            // NullArgument is thrown and the exchanger is not called.
            if (!InputStation2AirFlow.HasValue)
            {
                PlatformException argumentException = new PlatformException();
                argumentException.ExceptionType = PlatformExceptionType.NullArgument;
                throw argumentException;
            }
            return EnergyRecovery.CalculateRequiredOutsideAir(mode, InputStation2AirFlow.Value);
        }

        public override void LoadModuleOperatingConditions(ModuleOperatingConditions moduleOperatingConditions)
        {
            //Do nothing
        }
    }
}
