/*
 * Runs unit performance and reads the results the selection screens need: the mixed-air point per
 * mode, split-system refrigerant line sizes, and the pump and fan choices written back into the
 * unit. CalculateMixedAir and GetRefrigerantPipingPackage both run RunPerformance before reading
 * mode modules. GetRefrigerantPipingPackage fills RefrigerationPipingPackageForSelection and
 * resets SelectedRefrigerationPiping. SavePipingConfiguration then copies pipes out of that
 * package by outside diameter, so it does nothing until the package exists. SavePump and SaveFan
 * write feature values into both Fs1 and Fs1Original, and SaveFan also writes the chosen assembly
 * into the matching fan module of every mode.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Interface;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Fluid;
using QUANOTO.Platform.Performance.Unit;
using QUANOTO.Platform.Services;
using AirXDLL;
using LorlaFen;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Serilog;
using Serilog.Context;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Runtime.CompilerServices;

namespace QUANOTO.Platform.Performance.Unit
{
    public sealed partial class UnitManager
    {
        /// <summary>
        /// Never throws to the caller: any exception is stored on the result. Each stage runs only
        /// if the validations so far hold no Failure, so a failed pre-build check skips
        /// performance, and failed performance leaves both mixed-air points null.
        /// </summary>
        public MixedAirCalculationResult CalculateMixedAir()
        {
            MixedAirCalculationResult result = new();
            AirStreamPointInput? coolingMixedAir = null;
            AirStreamPointInput? heatingMixedAir = null;
            // Starts as an empty group so the result still carries a group when
            // RunPreBuildValidation itself throws.
            ValidationGroup validations = new();
            Exception? ex = null;
            try
            {
                validations = RunPreBuildValidation();
                if (validations.HighestValidationResult is not Domain.Enum.ValidationEnum.Failure)
                {
                    // Performance results are merged into the same group, so the second check sees
                    // pre-build and performance outcomes together.
                    validations.AddValidationResults(RunPerformance());
                    if (validations.HighestValidationResult is not Domain.Enum.ValidationEnum.Failure)
                    {
                        // Cooling is read before heating, so if the heating lookup throws, the
                        // result still carries the cooling point.
                        coolingMixedAir = GetMixedAirStreamPoint(Domain.Enum.UnitOperationMode.Cooling);
                        heatingMixedAir = GetMixedAirStreamPoint(Domain.Enum.UnitOperationMode.Heating);
                    }
                }
            }
            catch (Exception exc) 
            { 
                // Keeps whatever was assigned before the throw, such as the validations gathered
                // so far, so the caller gets partial results alongside the exception.
                ex = exc;
            }

            result.Exception = ex;
            result.Validations = validations;
            result.CoolingMixedAir = coolingMixedAir;
            result.HeatingMixedAir = heatingMixedAir;

            return result;

            // Takes the last Economizer or EconomizerFake module of the mode and the air point on
            // its first leaving connection. A missing mode or economizer makes First or Last
            // throw, and the catch above records it.
            AirStreamPointInput GetMixedAirStreamPoint(Domain.Enum.UnitOperationMode mode)
            {
                var mixedAirConnection = Modes.First(u => u.OperatingMode == mode).Modules.Last(m => m.Type is ModuleTypeEnum.Economizer or ModuleTypeEnum.EconomizerFake)
                    .LeavingConnections.FirstOrDefault()?.AirStreamPoint;
                if (mixedAirConnection != null)
                {
                    // Copies the dry bulb, wet bulb and both airflow figures from the connection's
                    // air point.
                    return new AirStreamPointInput(mixedAirConnection.DryBulb_F, mixedAirConnection.WetBulb_F, mixedAirConnection.Airflow_SCFM, mixedAirConnection.Airflow_ACFM);
                }
                else
                {
                    // Fallback when the economizer has no leaving air point: the temperatures are
                    // NaN and only the standard flow from the operating condition's mixed-air
                    // point is filled in. A caller must test for NaN instead of treating the
                    // temperatures as real.
                    var oc = Oc.First(j => j.OperatingMode == mode);
                    return new AirStreamPointInput(double.NaN, double.NaN, oc.MixedAirStreamPoint.StandardVolumetricFlowRate);
                }
            }
        }

        /// <summary>
        /// False when there is no manual. True once every chapter is marked read, which also holds
        /// for a manual with no chapters.
        /// </summary>
        public bool IsPerformanceComplete()
        {
            if (OperationManual == null) { return false; }
            return OperationManual.Chapters.All(c => c.HasBeenRead);
        }

        /// <summary>
        /// Passes cooling, heating and low outdoor cooling combined with | in a single call, so all
        /// three modes are computed together.
        /// </summary>
        public List<ValidationResult> RunPerformance() =>
            RunPerformancePrivate(Domain.Enum.UnitOperationMode.Cooling | Domain.Enum.UnitOperationMode.Heating | Domain.Enum.UnitOperationMode.LowOutdoorCooling);

        /// <summary>
        /// This runs the refrigerant piping sizing calculation, does validation, and also updates the Manual to hold the refrigerant piping package
        /// </summary>
        public List<ValidationResult> GetRefrigerantPipingPackage(RefrigerationPipingInput input)
        {
            // Guards the Oc list before it is changed below.
            CheckForNullOC();

            // Make all operating conditions have the same suction line loss to maintain consistency in the selection window
            Oc.ForEach(c => c.SuctionLineLossSplitSystem = 1.5);

            //Make sure the performance is calculated
            List<ValidationResult> validationResult = RunPerformance();
            // Non-split units return only the performance validations. The suction line loss above
            // has already been set to 1.5 on every condition by this point.
            if (!IsSplit) { return validationResult; }

            //A couple of validations that may be redundant with the UI's Build button disablement, but just to make sure...
            if (!Fs2.UnitOptions.Has_AirCooledCond) { throw new UnexpectedSituation(Fs1, Fs2, "Received invalid split unit condensing type (expected air-cooled only)"); }
            // Input validation results are only added to the list. Sizing below still runs
            // whatever they report.
            validationResult.AddRange(ValidationService.ValidateSplitSystemRefrigerantLineInputs(Fs1, Fs2, Dao, input));

            //Run split system sizing
            var inputs = GetSplitSystemPipingServiceInput(input);

            //This mutates the manual's refrigerant piping package too
            CalculateSplitSystemPiping_Old(inputs);


            // The title and failure text depend on heat pump versus cooling only. Both are used in
            // the pass/warn step below.
            string failMessage;
            string txt;
            if (IsAshp)
            {
                txt = "Split System Heat Pump Suction/Discharge Line Validation";
                failMessage = "No valid suction/discharge lines were calculated for the split system heat pump configuration.";
            }
            else
            {
                txt = "Split System Suction Line Validation";
                failMessage = "No valid suction lines were calculated for the split system configuration.";
            }

            // When no suction candidate is valid, including an empty list, a Warning is added
            // rather than a Failure, so the validation group does not count it as a failure.
            if (!RefrigerationPipingPackageForSelection.Suction.Any(p => p.IsValid))
            {
                validationResult.Add(ValidationResult.Warning(failMessage, txt));
            }
            else
            {
                validationResult.Add(ValidationResult.Pass("Suction/discharge line check passed.", txt));
            }

            return validationResult;
        }

        /// <summary>
        /// Sizes cooling-mode lines and stores the whole candidate package for the UI. It replaces
        /// SelectedRefrigerationPiping with a new package that holds only the option flags and
        /// lift, which drops any pipes chosen earlier. For heat pumps it then runs heating mode on
        /// the same package.
        /// </summary>
        private void CalculateSplitSystemPiping_Old(SplitSystemRefrigerantLineServiceInput inputs)
        {
            var spw = new RefrigerationPipingService(false, true, true, true);
            var package = spw.CalculateCoolingMode(inputs);
            RefrigerationPipingPackageForSelection = package;
            SelectedRefrigerationPiping = new RefrigerationPipingPackage()
            {
                HgbLineRequired = inputs.HasHotGasBypass,
                ReheatLineRequired = inputs.HasReheat,
                VerticalLift = inputs.VerticalRise_ft,
                IsSuctionFlowUp = inputs.IsSuctionFlowUp
            };

            // The inputs object is overwritten in place with heating values, so after this call it
            // no longer describes cooling mode.
            if (IsAshp)
            {
                var ac = inputs.DxPackage_Heating;
                var comp = inputs.Compressor_Heating;

                //Need these values for the heating mode inputs
                inputs.CapacityFirstCircuit_tons = ac.IndoorHeatExchangers.SelectMany(hx => hx.RefrigerationCircuits).Where(c => c.SystemId == RefrigerationSystemId.RefrigerationCircuit1).Sum(c => c.CapacityTotal_btuHOUR) * (1 / 12000d);
                // Saturated condensing is the compressor's discharge saturation minus discharge
                // line loss, and saturated evaporating is suction saturation plus suction line
                // loss. For example, 120 − 2 = 118 °F condensing.
                inputs.SCT_F = comp.SaturatedDischargeTemp_F - ac.DischargeLineLoss_dF;
                inputs.SET_F = comp.SaturatedSuctionTemp_F + ac.SuctionLineLoss_dF;
                inputs.Mode = Domain.Enum.UnitOperationMode.Heating;

                //Add heating suction/discharge mode
                spw.CalculateHeatingMode(inputs, package);
            }
        }

        /// <summary>
        /// Builds the piping service input from the DX package of the cooling and heating modes,
        /// plus the user's line geometry. It starts in cooling mode, and heat pumps switch the same
        /// object to heating later.
        /// </summary>
        internal SplitSystemRefrigerantLineServiceInput GetSplitSystemPipingServiceInput(RefrigerationPipingInput input)
        {
            DxPackageAc GetDxPackageAc(UnitPerformanceMode mode)
            {
                // The is-filter guarantees the cast succeeds, but First throws if the mode has no
                // ModuleDxPackageAc.
                var module = mode.Modules.First(m => m is ModuleDxPackageAc) as ModuleDxPackageAc;
                return module.Package;
            }
            var cooling = GetDxPackageAc(ModeCooling);
            var heating = GetDxPackageAc(ModeHeating);
            var compCool = cooling.Compressors.First(); //Split only supports one stage
            var compHeat = heating.Compressors.First(); //Split only supports one stage

            // The checks run in order, so the first match wins: a tandem compressor object beats
            // the digital option, which beats the two-step option. Anything else stays Standard.
            CompressorStyle compStyle = CompressorStyle.Standard;
            if (compCool is CompressorTandem)
            {
                compStyle = CompressorStyle.Tandem;
            }
            else if (Fs2.UnitOptions.Has_DigitalCompressor)
            {
                compStyle = CompressorStyle.DigitalScroll;
            }
            else if (Fs2.UnitOptions.Has_2StepCompressor)
            {
                compStyle = CompressorStyle.TwoStage;
            }

            var inputs = new SplitSystemRefrigerantLineServiceInput
            {
                //Cooling and heating mode inputs
                DxPackage_Cooling = cooling,
                DxPackage_Heating = heating,
                Compressor_Cooling = compCool,
                Compressor_Heating = compHeat,
                CapacityFirstCircuit_tons = cooling.IndoorHeatExchangers.SelectMany(hx => hx.RefrigerationCircuits).Where(c => c.SystemId == RefrigerationSystemId.RefrigerationCircuit1).Sum(c => c.CapacityTotal_btuHOUR) * (1 / 12000d),
                SCT_F = compCool.SaturatedDischargeTemp_F - cooling.DischargeLineLoss_dF,
                SET_F = compCool.SaturatedSuctionTemp_F + cooling.SuctionLineLoss_dF,
                Mode = Domain.Enum.UnitOperationMode.Cooling,
                CompressorStyle = compStyle,
                Refrigerant = compCool.Refrigerant,
                Subcooling_dF = 15,
                Superheat_dF = 10,

                //Specific options
                IsHeatPump = IsAshp,
                HasHotGasBypass = Fs1.UnitOptions.Has_HGB,
                HasReheat = Fs1.UnitOptions.Has_HGReheat,

                //User inputs
                SuctionFlowDirection = input.IsSuctionFlowUp ? Domain.Enum.SplitSystemSuctionLineFlow.FlowUp : Domain.Enum.SplitSystemSuctionLineFlow.FlowDown,
                ElbowQuantity = input.LineElbowQty,
                LineLength_ft = input.LineLength_ft,
                VerticalRise_ft = input.VerticalRise_ft,
            };

            return inputs;
        }

        /// <summary>
        /// This occurs when a user's selection or line size input changes such that we select the updated pipe OD to ultimately be sent to Piping_SubPlat
        /// </summary>
        public void SavePipingConfiguration(double? selectedSuctionLineOD = null, double? selectedLiquidLineOD = null, double? selectedHotGasBypassLineOD = null, double? selectedReheatLineOD = null)
        {
            // Does nothing until a package has been sized and the unit is split, so call
            // GetRefrigerantPipingPackage first.
            if (RefrigerationPipingPackageForSelection is null || !IsSplit) { return; }

            // A null argument leaves that line's current selection untouched. A value that matches
            // no candidate clears the line to an empty list.
            if (selectedSuctionLineOD != null)
            {
                double suctionOd = selectedSuctionLineOD.GetValueOrDefault();
                // Takes the first candidate whose outside diameter passes IsClose with the
                // tolerances given, and stores a new RefrigerationPipe built from it.
                var suction = RefrigerationPipingPackageForSelection.Suction.FirstOrDefault(p => p.PipeOutsideDiameter.IsClose(suctionOd, 1e-09, .001));
                SelectedRefrigerationPiping.Suction = suction is not null ? [new RefrigerationPipe(suction)] : [];
            }

            if (selectedLiquidLineOD != null)
            {
                double liquidOd = selectedLiquidLineOD.GetValueOrDefault();
                var liquid = RefrigerationPipingPackageForSelection.Liquid.FirstOrDefault(p => p.PipeOutsideDiameter.IsClose(liquidOd, 1e-09, .001));
                SelectedRefrigerationPiping.Liquid = liquid is not null ? [new RefrigerationPipe(liquid)] : [];
            }

            // The hot gas bypass OD is honoured only when Fs1 has the option. Otherwise the
            // argument is ignored.
            if (Fs1.UnitOptions.Has_HGB && selectedHotGasBypassLineOD != null)
            {
                double hgbOd = selectedHotGasBypassLineOD.GetValueOrDefault();
                var hgb = RefrigerationPipingPackageForSelection.HotGasBypass.FirstOrDefault(p => p.PipeOutsideDiameter.IsClose(hgbOd, 1e-09, .001));
                SelectedRefrigerationPiping.HotGasBypass = hgb is not null ? [new RefrigerationPipe(hgb)] : [];
            }

            // The reheat OD is likewise ignored unless Fs1 has the hot gas reheat option.
            if (Fs1.UnitOptions.Has_HGReheat && selectedReheatLineOD != null)
            {
                double reheatOd = selectedReheatLineOD.GetValueOrDefault();
                var reheat = RefrigerationPipingPackageForSelection.Reheat.FirstOrDefault(p => p.PipeOutsideDiameter.IsClose(reheatOd, 1e-09, .001));
                SelectedRefrigerationPiping.Reheat = reheat is not null ? [new RefrigerationPipe(reheat)] : [];
            }

            return;
        }

        /// <summary>
        /// Lists the pumps of each pump option for the cooling condition's building loop flow and
        /// head, of the pump type the condition names for that scope.
        /// </summary>
        internal void PackagePumpsForUISelection()
        {
            // Uses the first cooling condition, and First throws if there is none.
            var oc = Oc.First(c => c.IsCooling);
            // Each list is null when its pump option is absent from Fs1, not empty.
            BuildingPumpAssembliesForSelection = Fs1.UnitOptions.Has_BuildingPump
                ? Pump.PumpManager.ListAvailablePumps(Fs1, PumpScopeEnum.BuildingPump, oc.ChillerBuildingPumpType, oc.ChillerBuildingHead_ft, oc.ChillerBuildingFlowRate_gpm, ModuleID.Chiller01, Dao, Configuration)
                : null;
            // Takes its pump type from the recirculating field, but its head and flow from the
            // chiller building fields.
            RecirculatingPumpAssembliesForSelection = Fs1.UnitOptions.Has_RecirculatingPump
                ? Pump.PumpManager.ListAvailablePumps(Fs1, PumpScopeEnum.RecirculatingPump, oc.ChillerRecirculatingPumpType, oc.ChillerBuildingHead_ft, oc.ChillerBuildingFlowRate_gpm, ModuleID.Chiller01, Dao, Configuration)
                : null;
        }

        /// <summary>
        /// Saves the pump: the modified feature string's features are copied in as SaveFan does, then
        /// the selected pump's size and series and its chosen motor's size and type are written.
        /// </summary>
        public void SavePump(FeatureString modifiedFS, IPumpAssemblyForSelection selectedPump, int selectedMotorIndex, ModuleID moduleID)
        {
            // selectedMotorIndex must be in range for MotorList, or the indexer throws before
            // anything is written.
            var pump = selectedPump.Pump;
            var motor = selectedPump.MotorList[selectedMotorIndex];
            // With no modified feature string, only the four pump and motor features are applied.
            // Otherwise every feature name in Fs1 is copied first.
            List<(string Code, string Value)> features = modifiedFS is null ? [] : [.. Fs1.GetFeatureNameList().Select(f => (f, modifiedFS.FeatureByName(f)))];
            // The pump and motor pairs are appended after the copied features. Since the loop
            // applies them in order, they override a value for the same code taken from
            // modifiedFS.
            features.AddRange([(pump.FeatureCode1, pump.FeatureValue1), (pump.FeatureCode2, pump.FeatureValue2),
                               (motor.MotorSizeFeatureCode, motor.MotorSizeFeatureValue), (motor.MotorTypeFeatureCode, motor.MotorTypeFeatureValue)]);
            // Each feature goes into both Fs1 and Fs1Original so the two stay in step.
            foreach (var (code, value) in features.Where(f => !string.IsNullOrEmpty(f.Code)))
            {
                Fs1.SetFeatureByName(code, value);
                Fs1Original.SetFeatureByName(code, value);
            }
        }

        /// <summary>
        /// Saves the fan, but the fan is saved within the ModuleFan module assigned in GetFan(). 
        /// </summary>
        public void SaveFan(FeatureString? modifiedFeatureString, IFanAssemblyForSelection selectedFan, int selectedMotorIndex, ModuleID moduleID)
        {
            // When given, every feature name known to Fs1 is overwritten in both Fs1 and
            // Fs1Original from the modified string.
            if (modifiedFeatureString != null)
            {
                Fs1.GetFeatureNameList().ForEach(f =>
                {
                    Fs1.SetFeatureByName(f, modifiedFeatureString.FeatureByName(f));
                    Fs1Original.SetFeatureByName(f, modifiedFeatureString.FeatureByName(f));
                });
            }

            // Used for the FansToSelect lookup below if no mode holds a matching ModuleFan.
            var type = ModuleTypeEnum.SelectableFullFlowSupplyFan;

            var casted = selectedFan as FanAssemblyForSelection;
            foreach (var mode in Modes)
            {
                // Single throws if a mode has zero or several modules with this id. A non-fan
                // module gives null and that mode is skipped.
                var fanModule = mode.Modules.Single(m => m.Id == moduleID) as ModuleFan;

                if (fanModule != null)
                {
                    MotorEnclosureType motorEncl = MotorEnclosureType.OpenDripProof; //Just inferring this since there is no fan motor option in FS for that
                    bool useEcMotor;
                    bool useVfd;
                    // Reads the EC motor, VFD and enclosure options that belong to the fan's
                    // scope.
                    switch (casted.FanScope)
                    {
                        case FanScopeEnum.SupplyFan:
                            useEcMotor = Fs1.UnitOptions.Has_SupplyECM;
                            useVfd = Fs1.UnitOptions.Has_SupplyVFD;

                            // TEFC is checked first, so it wins when both enclosure options are
                            // set.
                            if (Fs1.UnitOptions.Has_SupplyTEFC)
                            {
                                motorEncl = MotorEnclosureType.TotallyEnclosedFanCooled;
                            }
                            else if (Fs1.UnitOptions.Has_SupplyTEAO)
                            {
                                motorEncl = MotorEnclosureType.TotallyEnclosedAirOverMotor;
                            }

                            break;
                        case FanScopeEnum.ReturnFan:
                            useEcMotor = Fs1.UnitOptions.Has_ReturnECM;
                            useVfd = Fs1.UnitOptions.Has_ReturnVFD;

                            if (Fs1.UnitOptions.Has_ReturnTEFC)
                            {
                                motorEncl = MotorEnclosureType.TotallyEnclosedFanCooled;
                            }
                            else if (Fs1.UnitOptions.Has_ReturnTEAO)
                            {
                                motorEncl = MotorEnclosureType.TotallyEnclosedAirOverMotor;
                            }
                            break;
                        case FanScopeEnum.ExhaustFan:
                            useEcMotor = Fs1.UnitOptions.Has_ExhaustECM;
                            useVfd = Fs1.UnitOptions.Has_ExhaustVFD;

                            if (Fs1.UnitOptions.Has_ExhaustTEFC)
                            {
                                motorEncl = MotorEnclosureType.TotallyEnclosedFanCooled;
                            }
                            else if (Fs1.UnitOptions.Has_ExhaustTEAO)
                            {
                                motorEncl = MotorEnclosureType.TotallyEnclosedAirOverMotor;
                            }
                            break;
                        default:
                            // An unknown scope throws after the feature strings above have already
                            // been updated.
                            throw new NotImplementedException($"Received unknown/invalid {nameof(casted.FanScope)} ({casted.FanScope}).");
                    }

                    // The index selects from the chosen assembly's motor list, so it must be in
                    // range for every mode reached.
                    var motor = casted.Motors[selectedMotorIndex];
                    fanModule.FanAssembly.Fan = casted.Fan;
                    fanModule.FanAssembly.FanDrive = casted.FanDrive;
                    fanModule.FanAssembly.FanScope = casted.FanScope;
                    // This overload keeps no other-speed assemblies and always leaves the list
                    // empty.
                    fanModule.FanAssemblyAtDifferentSpeeds = [];
                    fanModule.FanAssembly.Motor = motor;
                    fanModule.FanAssembly.Motor.Enclosure = motorEncl;
                    fanModule.FanAssembly.HasVfdBypass = casted.HasVfdBypass;
                    fanModule.FanAssembly.HasEcMotor = useEcMotor;
                    fanModule.FanAssembly.HasMotorVfd = useVfd;
                    fanModule.FanAssembly.ReliefDamperPressureDrop_inwg = casted.ReliefDamperPressureDrop_inwg;
                    // Runs after the fan, drive, motor and option fields are all set, so the index
                    // reflects the new selection.
                    fanModule.FanAssembly.CalculateFanEnergyIndex();
                    // The type comes from the last mode with a matching fan module. It then picks
                    // the single FansToSelect entry to flag, and Single throws if that entry is
                    // missing or duplicated.
                    type = fanModule.Type;
                }
            }

            // Mark the correct array item as selected
            FansToSelect.Single(f => f.FanModuleType == type).HasBeenSelected = true;

            //Reset performance chapters for manual
            OperationManual.ResetPostFanSelectionChapters();
        }

        /// <summary>
        /// Saves the fan, but the fan is saved within the ModuleFan module assigned in GetFan(). 
        /// </summary>
        /// <param name="fansAtOtherSpeeds">Used to set FanAssemblyAtDifferentSpeeds</param>
        public void SaveFan(FeatureString? modifiedFeatureString, IFanAssemblyForSelection selectedFan, int selectedMotorIndex, List<IFanAssemblyForSelection> fansAtOtherSpeeds, ModuleID moduleID)
        {
            // The feature copy is the same as in the other overload: both Fs1 and Fs1Original take
            // every named feature from the modified string.
            if (modifiedFeatureString != null)
            {
                Fs1.GetFeatureNameList().ForEach(f =>
                {
                    Fs1.SetFeatureByName(f, modifiedFeatureString.FeatureByName(f));
                    Fs1Original.SetFeatureByName(f, modifiedFeatureString.FeatureByName(f));
                });
            }

            var type = ModuleTypeEnum.SelectableFullFlowSupplyFan;

            var casted = selectedFan as FanAssemblyForSelection;
            foreach (var mode in Modes)
            {
                var fanModule = mode.Modules.Single(m => m.Id == moduleID) as ModuleFan;

                // Modes without a fan module under this id are skipped, as in the other overload.
                if (fanModule is not null)
                {
                    MotorEnclosureType motorEncl = MotorEnclosureType.OpenDripProof;
                    bool useEcMotor;
                    bool useVfd;
                    switch (casted.FanScope)
                    {
                        case FanScopeEnum.SupplyFan:
                            useEcMotor = Fs1.UnitOptions.Has_SupplyECM;
                            useVfd = Fs1.UnitOptions.Has_SupplyVFD;

                            // TEFC again takes priority over TEAO for the enclosure.
                            if (Fs1.UnitOptions.Has_SupplyTEFC)
                            {
                                motorEncl = MotorEnclosureType.TotallyEnclosedFanCooled;
                            }
                            else if (Fs1.UnitOptions.Has_SupplyTEAO)
                            {
                                motorEncl = MotorEnclosureType.TotallyEnclosedAirOverMotor;
                            }

                            break;
                        case FanScopeEnum.ReturnFan:
                            useEcMotor = Fs1.UnitOptions.Has_ReturnECM;
                            useVfd = Fs1.UnitOptions.Has_ReturnVFD;

                            if (Fs1.UnitOptions.Has_ReturnTEFC)
                            {
                                motorEncl = MotorEnclosureType.TotallyEnclosedFanCooled;
                            }
                            else if (Fs1.UnitOptions.Has_ReturnTEAO)
                            {
                                motorEncl = MotorEnclosureType.TotallyEnclosedAirOverMotor;
                            }
                            break;
                        case FanScopeEnum.ExhaustFan:
                            useEcMotor = Fs1.UnitOptions.Has_ExhaustECM;
                            useVfd = Fs1.UnitOptions.Has_ExhaustVFD;

                            if (Fs1.UnitOptions.Has_ExhaustTEFC)
                            {
                                motorEncl = MotorEnclosureType.TotallyEnclosedFanCooled;
                            }
                            else if (Fs1.UnitOptions.Has_ExhaustTEAO)
                            {
                                motorEncl = MotorEnclosureType.TotallyEnclosedAirOverMotor;
                            }
                            break;
                        default:
                            throw new NotImplementedException($"Received unknown/invalid {nameof(casted.FanScope)} ({casted.FanScope}).");
                    }

                    // Unlike the other overload, this one also copies belt loss and the sizing
                    // mode, does not set HasVfdBypass, and rebuilds the other-speed assemblies
                    // below.
                    fanModule.FanAssembly.Fan = casted.Fan;
                    fanModule.FanAssembly.FanDrive = casted.FanDrive;
                    fanModule.FanAssembly.FanScope = casted.FanScope;
                    fanModule.FanAssembly.BeltLossPower_bhp = casted.BeltLossPower_bhp;
                    fanModule.FanAssembly.Motor = casted.Motors[selectedMotorIndex];
                    fanModule.FanAssembly.Motor.Enclosure = motorEncl;
                    fanModule.FanAssembly.HasEcMotor = useEcMotor;
                    fanModule.FanAssembly.HasMotorVfd = useVfd;
                    fanModule.FanAssembly.ReliefDamperPressureDrop_inwg = casted.ReliefDamperPressureDrop_inwg;
                    fanModule.ModeUsedForFanSizing = casted.ModeUsedForFanSizing;
                    fanModule.FanAssembly.CalculateFanEnergyIndex();

                    //Update leftover fan assemblies, using the user selected motor
                    fanModule.FanAssemblyAtDifferentSpeeds = new(fansAtOtherSpeeds.Count);
                    // Cast throws if any entry is not a FanAssemblyForSelection. Each other-speed
                    // assembly takes the motor at the same selectedMotorIndex from its own list,
                    // so that index must exist in every list.
                    foreach (var fan in fansAtOtherSpeeds!.Cast<FanAssemblyForSelection>())
                    {
                        // Only fan, drive, scope and motor are set, and the new assembly keeps its
                        // own defaults for everything else.
                        var assembly = new FanAssembly(Configuration)
                        {
                            Fan = fan.Fan,
                            FanDrive = fan.FanDrive,
                            FanScope = fan.FanScope,
                            Motor = fan.Motors[selectedMotorIndex],
                        };
                        fanModule.FanAssemblyAtDifferentSpeeds.Add(assembly);
                    }

                    // The type of the last matching mode decides which FansToSelect entry is
                    // marked below.
                    type = fanModule.Type;
                }
            }

            // Mark the correct array item as selected
            FansToSelect.Single(f => f.FanModuleType == type).HasBeenSelected = true;

            //Reset performance chapters for manual
            OperationManual.ResetPostFanSelectionChapters();
        }
    }
}
