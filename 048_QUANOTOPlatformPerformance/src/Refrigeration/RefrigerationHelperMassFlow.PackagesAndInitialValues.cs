/*
 * Assembles refrigeration packages from model DX system rows loaded through the DAO, and supplies
 * starting guesses for the compressor solve. The reheat, water-to-air and air-to-water builders
 * share one pattern. Each loads or receives system rows and rejects system numbers above 8. Each
 * casts the number to a RefrigerationSystemID and passes it to the shared GetAndTag helpers, so
 * every compressor and heat exchanger is tagged with its system. The water-to-air and air-to-water
 * builders then derive a staging manual from the first system row's sequence and start at the
 * maximum stage. The initial-value methods stand alone and only map an operating mode and entering
 * conditions to temperatures.
 */
using System.Collections.Generic;
using System.Linq;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Interface;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Performance.HeatExchanger;
using System;

namespace QUANOTO.Platform.Performance.Refrigeration
{
    internal partial class RefrigerationHelperMassFlow
    {
        #region Create Package

        /// <summary>
        /// Creation of reheat package
        /// </summary>
        /// <param name="dao"></param>
        /// <param name="systems"></param>
        /// <param name="fsAH"></param>
        /// <param name="fsCU"></param>
        /// <param name="oc"></param>
        /// <param name="pConfig"></param>
        /// <returns></returns>
        internal static RefrigerationPackageAirToAir CreateReheatPackage(PerformanceDAO dao, List<ModelDX> systems, FeatureString fsAH, FeatureString fsCU, OperatingCondition oc, PerformanceConfiguration pConfig)
        {
            // The system list is checked before the reheat row is loaded, so an empty list is
            // reported with the NullRefrigerationSystem code instead of failing later in the loop.
            ExceptionService.CheckDataIsAny(systems, "No data available to create a reheat package.", fsAH, fsCU, PlatformExceptionCode.NullRefrigerationSystem);

            // The reheat row holds the semicolon-separated SystemNumbers string and the reheat
            // heat exchanger model and quantity, which are shared by all the systems listed in it.
            var data = dao.GetModelReheat(fsAH);

            // The reheat row is required only when the air handler has hot gas reheat or
            // modulating hot gas reheat.
            if (fsAH.UnitOptions.Has_HGReheat || fsAH.UnitOptions.Has_ModulatingHotGasReheat)
            {
                ExceptionService.CheckDataIsAny(data, DataNullReheatCoilMessage, fsAH, fsCU, PlatformExceptionCode.NullReheat);
            }

            var refrigerationPackageAirToAir = new RefrigerationPackageAirToAir(pConfig, fsAH, dao)
            {
                    HasHotGasReheat = fsAH.UnitOptions.Has_HGReheat,
                    IsModulatingHotGasReheat = fsAH.UnitOptions.Has_ModulatingHotGasReheat,
                    SizeAuxHeatUsingReheat = oc.SizeAuxiliaryHeatUsingReheat
            };
            // SystemNumbers is a string, so Contains is a substring test. With "1;2", systems 1
            // and 2 are used and system 3 is skipped.
            foreach (var system in systems.Where(s => data.SystemNumbers.Contains(s.SystemNumber.ToString())))
            {
                // The check runs before the cast below, so a system number of 9 or more never
                // becomes a RefrigerationSystemID.
                if (system.SystemNumber > 8)
                {
                    throw (new PlatformException(fsAH, $"Received greater than current max # of possible refrigerant systems ({system.SystemNumber}) for ModelDX #{system.ModelDXID}"));
                }
                // The number maps straight onto the enum value. That value tags every compressor,
                // coil and circuit added for this system, and later code uses it to group
                // components by system.
                var systemID = (RefrigerationSystemID)system.SystemNumber;

                #region Indoor Compressors
                // Compressors are looked up with the condensing unit feature string when one is
                // supplied, and with the air handler's otherwise.
                CompressorsGetAndTag(fsCU ?? fsAH, refrigerationPackageAirToAir.Compressors, system.CompressorQuantity, system.CompressorModel, system.CompressorSpeeds, systemID, dao, oc, system.ModulationValueCooling, system.ModulationValueHeating);
                #endregion Indoor Compressors

                #region Hot Gas Reheat IHX
                // The first indoor coil is always added. The second is added only when its
                // quantity is positive and its code is not empty.
                HeatExchangerRefrigerantToAirGetAndTag(fsAH, refrigerationPackageAirToAir.IndoorHeatExchangerList, system.IndoorHeatExchanger1Quantity, system.IndoorHeatExchangerModel, system.IndoorHeatExchanger1Code, system.IndoorHeatExchanger1Circuit, null, systemID, dao, system.ModelDXID.ToString(), pConfig, null);
                if (system.IndoorHeatExchanger2Quantity.GetValueOrDefault() > 0 && !string.IsNullOrEmpty(system.IndoorHeatExchanger2Code))
                {
                    HeatExchangerRefrigerantToAirGetAndTag(fsAH, refrigerationPackageAirToAir.IndoorHeatExchangerList, system.IndoorHeatExchanger2Quantity.GetValueOrDefault(), system.IndoorHeatExchangerModel, system.IndoorHeatExchanger2Code, system.IndoorHeatExchanger2Circuit, null, systemID, dao, system.ModelDXID.ToString(), pConfig, null);
                }
                #endregion Hot Gas Reheat IHX

                #region Hot Gas Reheat Heating OHX
                // SystemNumbers "1;2" splits into two parts, so each of the two systems gets half
                // of the reheat coil quantity.
                var systemNumberParts = data.SystemNumbers.Split(';');
                var reheatHeatExchangerQuantity = data.ReheatHeatExchangerQuantity / systemNumberParts.Length; //Remember each reheat heat exchanger is not dedicating to each system, so varibles are split between systems operating.
                // The per-system name, for example "ReheatCoil#2", is used both as the heat
                // exchanger code and as the entry in the condenser bank list. This is what links
                // the coil to the bank.
                var reheatHeatName = $"ReheatCoil#{system.SystemNumber}";
                HeatExchangerRefrigerantToAirGetAndTag(fsAH, refrigerationPackageAirToAir.OutdoorHeatExchangerList, reheatHeatExchangerQuantity, data.ReheatHeatExchangerModel, reheatHeatName, "A", null, systemID, dao, system.ModelDXID.ToString(), pConfig, null);
                // Assign the condenser bank so they don't collide.
                if (!refrigerationPackageAirToAir.CondenserBankList.Any())
                {
                    // Only one bank is ever created here, on the first system. It has a default
                    // fan definition and no pressure drops, so Last() below always returns this
                    // same bank and every system's reheat coil joins it.
                    refrigerationPackageAirToAir.CondenserBankList.Add(new CondenserBank("ReheatHeatBank", new CondenserBankFanDefinition(), new List<CondenserBankPressureDrop>()));
                }

                refrigerationPackageAirToAir.CondenserBankList.Last().HeatExchangerNameList.Add(reheatHeatName);
                #endregion Hot Gas Reheat Heating OHX
            }

            // The reheat package is run in Heating mode, because its reheat coils are registered
            // as the outdoor heat exchangers.
            refrigerationPackageAirToAir.ActiveModesOfOperation = UnitOperationMode.Heating;

            return refrigerationPackageAirToAir;
        }


        /// <summary>
        /// Creation of water to air package
        /// </summary>
        /// <param name="dao"></param>
        /// <param name="fs"></param>
        /// <param name="oc"></param>
        /// <param name="pConfig"></param>
        /// <returns></returns>
        internal static RefrigerationPackageWaterToAir CreateWaterToAirPackage(PerformanceDAO dao, FeatureString fs, OperatingCondition oc, PerformanceConfiguration pConfig)
        {
            // The performance configuration is set on the package here, and later on any condenser
            // bank fan assembly that is created.
            var refrigerationPackageWaterToAir = new RefrigerationPackageWaterToAir() {pConfig = pConfig };
            var systems = dao.GetModelDx(fs);
            // An empty system list is rejected with the NullSystem code. The systems[0] and
            // FirstOrDefault lookups after the loop depend on this.
            ExceptionService.CheckDataIsAny(systems, "No data available to create a water to air package.", fs, PlatformExceptionCode.NullSystem);

            foreach (var system in systems)
            {
                if (system.SystemNumber > 8)
                {
                    throw (new PlatformException(fs, $"Received greater than current max # of possible refrigerant systems ({system.SystemNumber}) for ModelDX #{system.ModelDXID}"));
                }
                var systemID = (RefrigerationSystemID)system.SystemNumber;

                #region Indoor Compressors
                CompressorsGetAndTag(fs, refrigerationPackageWaterToAir.Compressors, system.CompressorQuantity, system.CompressorModel, system.CompressorSpeeds, systemID, dao, oc, system.ModulationValueCooling, system.ModulationValueHeating);
                #endregion Indoor Compressors
                #region Water to air IHX

                // On a water-to-air package the indoor heat exchangers are refrigerant-to-water.
                // The second one is added only when its quantity is positive and its code is not
                // empty.
                HeatExchangerRefrigerantToWaterGetAndTag(fs, refrigerationPackageWaterToAir.IndoorHeatExchangerList, system.IndoorHeatExchanger1Quantity, system.IndoorHeatExchangerModel, system.IndoorHeatExchanger1Code, system.IndoorHeatExchanger1Circuit, systemID, dao, system.ModelDXID.ToString());
                if (system.IndoorHeatExchanger2Quantity.GetValueOrDefault(0) > 0 && !string.IsNullOrEmpty(system.IndoorHeatExchanger2Code))
                {
                    // The cast is safe here because the guard above has already confirmed that the
                    // nullable quantity is greater than zero.
                    HeatExchangerRefrigerantToWaterGetAndTag(fs, refrigerationPackageWaterToAir.IndoorHeatExchangerList, (int)system.IndoorHeatExchanger2Quantity, system.IndoorHeatExchangerModel, system.IndoorHeatExchanger2Code, system.IndoorHeatExchanger2Circuit, systemID, dao, system.ModelDXID.ToString());
                }
                #endregion
                #region Air to water OHX
                // The outdoor coil is refrigerant-to-air, and it is the only call in this file
                // that passes a desuperheater model.
                HeatExchangerRefrigerantToAirGetAndTag(fs, refrigerationPackageWaterToAir.OutdoorHeatExchangerList, system.OutdoorHeatExchangerQuantity, system.OutdoorHeatExchangerModel, system.OutdoorHeatExchangerCode, system.OutdoorHeatExchangerCircuit, system.OutdoorDesuperheaterModel, systemID, dao, system.ModelDXID.ToString(), pConfig, null);

                // Add or update the bank
                var bank = refrigerationPackageWaterToAir.CondenserBankList.SingleOrDefault(s => s.Name == system.OutdoorFanBankCode);
                // For an existing bank only the heat exchanger name is merged in. The fan and
                // pressure drop data loaded for the first system with that code are reused.
                if (bank != null)
                {
                    // Add to existing only if not already there.
                    if (!bank.HeatExchangerNameList.Contains(system.OutdoorHeatExchangerCode))
                    {
                        bank.HeatExchangerNameList.Add(system.OutdoorHeatExchangerCode);
                    }
                    // Skipping to the next system avoids creating a second bank with the same
                    // name, which would make the SingleOrDefault lookup throw.
                    continue;
                }
                // Create bank while adding condenser and heat exchanger.
                var fanDefinition = dao.GetCondenserBankFanDefinition(system.OutdoorFanBankModel, fs, null);
                // A null OutdoorFanID becomes 0. In that case the bank is built without fan, fan
                // data, sound or motor records.
                var outdoorFanId = fanDefinition.OutdoorFanID.GetValueOrDefault();
                var pressureDrops = dao.GetCondenserBankPressureDrop(fs);
                if (outdoorFanId != 0)
                {
                    // Single requires exactly one fan row for the id and throws on none or
                    // several.
                    var fan = dao.GetFanByID(outdoorFanId).Single();
                    var fanData = dao.GetFanDataByFanID(outdoorFanId, fan.FanName, "");
                    var fanSounds = dao.GetFanSoundByFanName(fan.FanName);
                    var motor = dao.GetMotorDefinitionByMotorNameAndFs(fanDefinition.OutdoorFanMotorModel, fs);
                    refrigerationPackageWaterToAir.CondenserBankList.Add(new CondenserBank(system.OutdoorFanBankCode, fanDefinition, fan, fanData, fanSounds, motor, pressureDrops));
                }
                else
                {
                    // Without a fan id the bank gets only the fan definition and the pressure
                    // drops.
                    refrigerationPackageWaterToAir.CondenserBankList.Add(new CondenserBank(system.OutdoorFanBankCode, fanDefinition, pressureDrops));
                }

                // FanAssembly can be null, for example when the bank was built without fan
                // records. The configuration is therefore copied only when an assembly exists.
                if (refrigerationPackageWaterToAir.CondenserBankList.Last().FanAssembly != null)
                {
                    refrigerationPackageWaterToAir.CondenserBankList.Last().FanAssembly.PConfig = pConfig;
                }
                // The newly added bank is the last in the list, so Last() gives the bank just
                // created for this system's outdoor coil.
                refrigerationPackageWaterToAir.CondenserBankList.Last().HeatExchangerNameList.Add(system.OutdoorHeatExchangerCode);
                #endregion
            }

            // The staging sequence comes from the first system row only, and is applied to the
            // compressors of all systems.
            var compressorSequenceList = dao.GetCompressorStagingSequence(systems[0]);
            refrigerationPackageWaterToAir.StagingManual = StagingInstructionsGet(refrigerationPackageWaterToAir.Compressors, compressorSequenceList);
            // Operating starts at the highest stage in the staging manual, so the first solve runs
            // fully staged.
            refrigerationPackageWaterToAir.StageNumberOperating = refrigerationPackageWaterToAir.StagingManual.StageNumberMaximum;
            // The minimum part-load chiller flow rate is also taken from the first system row.
            refrigerationPackageWaterToAir.ChillerFlowRateMinimumPartLoad = systems.FirstOrDefault().ChillerFlowRateMinimumPartLoad;

            return refrigerationPackageWaterToAir;
        }

        /// <summary>
        /// Creates the air to water package.
        /// </summary>
        /// <param name="dao"></param>
        /// <param name="fsMain"></param>
        /// <param name="fsDXCoil"></param>
        /// <param name="fsCondenser"></param>
        /// <param name="oc"></param>
        /// <param name="pConfig"></param>
        /// <returns></returns>
        internal static RefrigerationPackageAirToWater CreateAirToWaterPackage(PerformanceDAO dao, FeatureStringM2 fsMain, FeatureStringM2Module fsDXCoil, FeatureStringM2Module fsCondenser, OperatingCondition oc, PerformanceConfiguration pConfig)
        {
            // The reheat flags come from the DX coil module options, not from the main feature
            // string.
            var refrigerationPackageAirToWater = new RefrigerationPackageAirToWater()
            {
                    HasHotGasReheat = fsDXCoil.UnitOptions.Has_HGReheat,
                    IsModulatingHotGasReheat = fsDXCoil.UnitOptions.Has_ModulatingHotGasReheat,
                    SizeAuxHeatUsingReheat = oc.SizeAuxiliaryHeatUsingReheat
            };

            // The combined string joins the main, DX coil and condenser strings with ":" and "~".
            // It drives the model DX lookup, the compressor lookup, the system number exception
            // and the discharge pressure constant. The heat exchanger lookups use fsMain.
            var fsCombined = FeatureString.CreateInstance(fsMain.FullFeatureString + ":" + fsDXCoil.FullFeatureString + "~" + fsCondenser.FullFeatureString);
            var modelDx = dao.GetModelDx(fsCombined);

            // An empty result is reported against the main feature string with the NullSystem
            // code.
            ExceptionService.CheckDataIsAny(modelDx, "No data available to create an air to water package.", fsMain, PlatformExceptionCode.NullSystem);

            foreach (var system in modelDx)
            {
                if (system.SystemNumber > 8)
                {
                    throw (new PlatformException(fsCombined, $"Received greater than current max # of possible refrigerant systems ({system.SystemNumber}) for ModelDX #{system.ModelDXID}"));
                }
                var systemID = (RefrigerationSystemID)system.SystemNumber;

                #region Indoor Compressors
                CompressorsGetAndTag(fsCombined, refrigerationPackageAirToWater.Compressors, system.CompressorQuantity, system.CompressorModel, system.CompressorSpeeds, systemID, dao, oc, system.ModulationValueCooling, system.ModulationValueHeating);
                #endregion Indoor Compressors
                #region Indoor Heat Exchanger
                HeatExchangerRefrigerantToAirGetAndTag(fsMain, refrigerationPackageAirToWater.IndoorHeatExchangerList, system.IndoorHeatExchanger1Quantity, system.IndoorHeatExchangerModel, system.IndoorHeatExchanger1Code, system.IndoorHeatExchanger1Circuit, null, systemID, dao, system.ModelDXID.ToString(), pConfig, null);
                // A null second coil quantity is passed as 0, and the helper is called whatever
                // the quantity or code.
                HeatExchangerRefrigerantToAirGetAndTag(fsMain, refrigerationPackageAirToWater.IndoorHeatExchangerList, system.IndoorHeatExchanger2Quantity.GetValueOrDefault(0), system.IndoorHeatExchangerModel, system.IndoorHeatExchanger2Code, system.IndoorHeatExchanger2Circuit, null, systemID, dao, system.ModelDXID.ToString(), pConfig, null);

                #endregion Indoor Heat Exchanger
                #region Outdoor Heat Exchanger
                // On an air-to-water package the outdoor heat exchanger is refrigerant-to-water.
                HeatExchangerRefrigerantToWaterGetAndTag(fsMain, refrigerationPackageAirToWater.OutdoorHeatExchangerList, system.OutdoorHeatExchangerQuantity, system.OutdoorHeatExchangerModel, system.OutdoorHeatExchangerCode, system.OutdoorHeatExchangerCircuit, systemID, dao, system.ModelDXID.ToString());
                #endregion Outdoor Heat Exchanger
            }
            // The adjustment runs after every system's indoor coils are in place. Its return value
            // replaces the local package reference, so later steps work on what it returns.
            refrigerationPackageAirToWater = AdjustBlowThroughEvaporatorTemperatureGuess(fsMain, refrigerationPackageAirToWater);

            // Reheat heat exchangers are added once for the whole package after the system loop,
            // not per system as in CreateReheatPackage.
            GetReheatHeatExchangers(fsMain, dao, refrigerationPackageAirToWater);

            var compressorSequenceList = dao.GetCompressorStagingSequence(modelDx[0]);
            refrigerationPackageAirToWater.StagingManual = StagingInstructionsGet(refrigerationPackageAirToWater.Compressors, compressorSequenceList);
            refrigerationPackageAirToWater.StageNumberOperating = refrigerationPackageAirToWater.StagingManual.StageNumberMaximum;

            // The maximum discharge pressure constant is read with .Value, so it must be present
            // for the combined feature string.
            refrigerationPackageAirToWater.MaximumOperatingPressure_psig = dao.GetConstants(ConstantName.MAXDISCHARGEPRESSURE, fsCombined).Value;

            return refrigerationPackageAirToWater;
        }

        /// <summary>
        /// Creates the air to water package.
        /// </summary>
        /// <param name="dao"></param>
        /// <param name="fsAH"></param>
        /// <param name="fsCU"></param>
        /// <param name="oc"></param>
        /// <param name="pConfig"></param>
        /// <returns></returns>
        internal static RefrigerationPackageAirToWater CreateAirToWaterPackage(PerformanceDAO dao, FeatureString fsAH, FeatureString fsCU, OperatingCondition oc, PerformanceConfiguration pConfig)
        {
            // This overload serves a split system: the reheat flags come from the air handler, and
            // the rows are loaded from both the air handler and condensing unit strings.
            var refrigerationPackageAirToWater = new RefrigerationPackageAirToWater()
            {
                    HasHotGasReheat = fsAH.UnitOptions.Has_HGReheat,
                    IsModulatingHotGasReheat = fsAH.UnitOptions.Has_ModulatingHotGasReheat,
                    SizeAuxHeatUsingReheat = oc.SizeAuxiliaryHeatUsingReheat
            };

            var modelDx = dao.GetModelDx(fsAH, fsCU);

            // An empty result is reported with the NullSplitSystem code against both feature
            // strings.
            ExceptionService.CheckDataIsAny(modelDx, "No data available to create an air to water package.", fsAH, fsCU, PlatformExceptionCode.NullSplitSystem);

            foreach (var system in modelDx)
            {
                if (system.SystemNumber > 8)
                {
                    throw (new PlatformException(fsAH, $"Received greater than current max # of possible refrigerant systems ({system.SystemNumber}) for ModelDX #{system.ModelDXID}"));
                }
                var systemID = (RefrigerationSystemID)system.SystemNumber;

                #region Indoor Compressors
                // Unlike CreateReheatPackage, the compressors here are looked up with the air
                // handler string even though a condensing unit string is supplied.
                CompressorsGetAndTag(fsAH, refrigerationPackageAirToWater.Compressors, system.CompressorQuantity, system.CompressorModel, system.CompressorSpeeds, systemID, dao, oc, system.ModulationValueCooling, system.ModulationValueHeating);
                #endregion Indoor Compressors
                #region Indoor Heat Exchanger
                HeatExchangerRefrigerantToAirGetAndTag(fsAH, refrigerationPackageAirToWater.IndoorHeatExchangerList, system.IndoorHeatExchanger1Quantity, system.IndoorHeatExchangerModel, system.IndoorHeatExchanger1Code, system.IndoorHeatExchanger1Circuit, null, systemID, dao, system.ModelDXID.ToString(), pConfig, null);
                HeatExchangerRefrigerantToAirGetAndTag(fsAH, refrigerationPackageAirToWater.IndoorHeatExchangerList, system.IndoorHeatExchanger2Quantity.GetValueOrDefault(0), system.IndoorHeatExchangerModel, system.IndoorHeatExchanger2Code, system.IndoorHeatExchanger2Circuit, null, systemID, dao, system.ModelDXID.ToString(), pConfig, null);

                #endregion Indoor Heat Exchanger
                #region Outdoor Heat Exchanger
                HeatExchangerRefrigerantToWaterGetAndTag(fsAH, refrigerationPackageAirToWater.OutdoorHeatExchangerList, system.OutdoorHeatExchangerQuantity, system.OutdoorHeatExchangerModel, system.OutdoorHeatExchangerCode, system.OutdoorHeatExchangerCircuit, systemID, dao, system.ModelDXID.ToString());
                #endregion Outdoor Heat Exchanger
            }
            // As in the modular overload, the blow-through adjustment runs after all indoor coils
            // are added and replaces the package reference.
            refrigerationPackageAirToWater = AdjustBlowThroughEvaporatorTemperatureGuess(fsAH, refrigerationPackageAirToWater);

            GetReheatHeatExchangers(fsAH, dao, refrigerationPackageAirToWater);

            var compressorSequenceList = dao.GetCompressorStagingSequence(modelDx[0]);
            refrigerationPackageAirToWater.StagingManual = StagingInstructionsGet(refrigerationPackageAirToWater.Compressors, compressorSequenceList);
            refrigerationPackageAirToWater.StageNumberOperating = refrigerationPackageAirToWater.StagingManual.StageNumberMaximum;

            // The discharge pressure constant is looked up with the air handler string.
            refrigerationPackageAirToWater.MaximumOperatingPressure_psig = dao.GetConstants(ConstantName.MAXDISCHARGEPRESSURE, fsAH).Value;

            return refrigerationPackageAirToWater;
        }
        #endregion

        #region Pressure & Temperature Getting

        /// <summary>
        /// Compressor Break down.
        /// </summary>
        /// <param name="operatingMode"></param>
        /// <param name="indoorHeatExchangerEnteringAir"></param>
        /// <param name="outdoorHeatExchangerEnteringFluid"></param>
        /// <param name="condensingTemperature"></param>
        /// <param name="evaporatingTemperature"></param>
        /// <param name="superHeat"></param>
        /// <param name="subcool"></param>
        internal static void GetInitialCompressorValuesA2W(UnitOperationMode operatingMode, IPsychrometricPoint indoorHeatExchangerEnteringAir, IFluidPoint outdoorHeatExchangerEnteringFluid, out double condensingTemperature, out double evaporatingTemperature, out double? superHeat, out double? subcool)
        {
            // Superheat and subcool are always returned as null.
            superHeat = null;
            subcool = null;
            // The defaults of 120 and 55 are overwritten in both supported modes. Any other mode
            // throws, so the defaults are never returned.
            condensingTemperature = 120;
            evaporatingTemperature = 55;
            switch (operatingMode)
            {
                case UnitOperationMode.Cooling:
                    // In cooling the guess is indoor air dry bulb plus 20, floored at 80. A dry
                    // bulb of 75 gives 95, and a dry bulb of 55 gives 80.
                    condensingTemperature = Math.Max(80, indoorHeatExchangerEnteringAir.DryBulb + 20);
                    // A fluid temperature of 44 gives an evaporating guess of 29.
                    evaporatingTemperature = outdoorHeatExchangerEnteringFluid.Temperature - 15;
                    break;
                case UnitOperationMode.Heating:
                    // In heating the guess is indoor wet bulb minus 5, capped at 55. A wet bulb of
                    // 57 gives 52, and a wet bulb of 67 gives 55.
                    evaporatingTemperature = Math.Min(55, indoorHeatExchangerEnteringAir.WetBulb - 5);
                    // A fluid temperature of 60 gives a condensing guess of 80.
                    condensingTemperature = outdoorHeatExchangerEnteringFluid.Temperature + 20;
                    break;
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Gets the evaporating and condensing temperatures, superheat, subcool and derivative step multiplier for the initial compressor guess.
        /// </summary>
        /// <param name="operatingMode">The operating mode.</param>
        /// <param name="indoorHeatExchangerEnteringAir">The indoor heat exchanger entering air.</param>
        /// <param name="outdoorHeatExchangerEnteringAir">The outdoor heat exchanger entering air.</param>
        /// <param name="isEvaporativeCondenser">if set to <c>true</c> [is evaporative condenser].</param>
        /// <param name="condensingTemperature">The condensing temperature.</param>
        /// <param name="evaporatingTemperature">The evaporating temperature.</param>
        /// <param name="superHeat">The super heat.</param>
        /// <param name="subcool">The subcool.</param>
        /// <param name="derivativeStepMultiplier">The derivative step multiplier.</param>
        internal static void GetInitialCompressorValuesA2A(UnitOperationMode operatingMode, IPsychrometricPoint indoorHeatExchangerEnteringAir, IPsychrometricPoint outdoorHeatExchangerEnteringAir, bool isEvaporativeCondenser, out double condensingTemperature, out double evaporatingTemperature, out double? superHeat, out double? subcool, out double derivativeStepMultiplier)
        {
            // The multiplier stays at 1.0 in every case except heating with an evaporative
            // condenser.
            derivativeStepMultiplier = 1.0;
            superHeat = null;
            subcool = null;
            condensingTemperature = 120;
            // Any mode other than heating, cooling or extended cooling throws, so the defaults of
            // 120 and 50 are never returned.
            evaporatingTemperature = 50;
            switch (operatingMode)
            {
                case UnitOperationMode.Heating:
                    // The guess is indoor wet bulb minus 5, capped at 50. A wet bulb of 62 gives
                    // 50.
                    evaporatingTemperature = Math.Min(50, indoorHeatExchangerEnteringAir.WetBulb - 5);
                    // An outdoor dry bulb of 95 gives a condensing guess of 120.
                    condensingTemperature = outdoorHeatExchangerEnteringAir.DryBulb + 25;
                    if (isEvaporativeCondenser)
                    {
                        // An evaporative condenser is driven by outdoor wet bulb instead. A wet
                        // bulb of 75 gives 95, and the derivative step multiplier is raised to 4.
                        condensingTemperature = outdoorHeatExchangerEnteringAir.WetBulb + 20;
                        derivativeStepMultiplier = 4;
                    }
                    break;
                case UnitOperationMode.Cooling:
                case UnitOperationMode.ExtendedCooling:
                    // Cooling and extended cooling share the same guesses, and the evaporative
                    // condenser flag has no effect in these modes. An indoor dry bulb of 80 gives
                    // a condensing guess of 115.
                    condensingTemperature = indoorHeatExchangerEnteringAir.DryBulb + 35;
                    // An outdoor dry bulb of 60 gives an evaporating guess of 51.
                    evaporatingTemperature = outdoorHeatExchangerEnteringAir.DryBulb - 9;
                    break;
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Gets reheat max capacity for W2A and A2A Refrigerant Packages.
        /// </summary>
        /// <param name="compressors"></param>
        /// <param name="heatExchangers"></param>
        /// <returns></returns>
        internal static double GetReheatMaxCapacity(IEnumerable<CompressorBase> compressors, List<IHeatExchangerDxReheat> heatExchangers)
        {
            var retValue = 0.0;
            // The reheat factor is read from the first heat exchanger only, so an empty list
            // throws ArgumentOutOfRangeException.
            var maxReheatFactor = heatExchangers[0].MaxReheatCapacityFactor;
            // System IDs are gathered from the entering connection of every reheat circuit.
            // Distinct ensures that a system feeding several circuits is summed only once.
            foreach (var system in heatExchangers.SelectMany(x => x.RefrigerationCircuits.Select(y => y.RefrigerantEnteringConnection.SystemID)).Distinct())
            {
                // This sums the heat of rejection of every compressor whose entering connection
                // belongs to the system. Compressors on systems without a reheat circuit are left
                // out.
                retValue += compressors.Where(x => x.RefrigerantEnteringConnection.SystemID == system).Sum(y => y.HeatOfRejection);
            }
            // Systems with heat of rejection 30 and 20 and a factor of 0.8 give (30 + 20) × 0.8 =
            // 40.
            retValue *= maxReheatFactor;
            return retValue;
        }

        /// <summary>
        /// Compressor Break down.
        /// </summary>
        /// <param name="operatingMode"></param>
        /// <param name="indoorHeatExchangerEnteringFluid"></param>
        /// <param name="outdoorHeatExchangerEnteringAir"></param>
        /// <param name="isEvaporativeCondenser"></param>
        /// <param name="condensingTemperature"></param>
        /// <param name="evaporatingTemperature"></param>
        /// <param name="superHeat"></param>
        /// <param name="subcool"></param>
        internal static void GetInitialCompressorValuesW2A(UnitOperationMode operatingMode, IFluidPoint indoorHeatExchangerEnteringFluid, IPsychrometricPoint outdoorHeatExchangerEnteringAir, bool isEvaporativeCondenser, out double condensingTemperature, out double evaporatingTemperature, out double? superHeat, out double? subcool)
        {
            // Superheat and subcool are always null, and unlike the A2A version no derivative step
            // multiplier is produced.
            superHeat = null;
            subcool = null;
            condensingTemperature = 120;
            // Any mode other than heating, cooling or extended cooling throws, so the defaults of
            // 120 and 50 are never returned.
            evaporatingTemperature = 50;
            switch (operatingMode)
            {
                case UnitOperationMode.Heating:
                    // The guess is indoor fluid temperature minus 12, capped at 50. A fluid
                    // temperature of 55 gives 43, and 70 gives 50.
                    evaporatingTemperature = Math.Min(50, indoorHeatExchangerEnteringFluid.Temperature - 12);
                    // An outdoor dry bulb of 95 gives a condensing guess of 110.
                    condensingTemperature = outdoorHeatExchangerEnteringAir.DryBulb + 15;
                    if (isEvaporativeCondenser)
                    {
                        // For an evaporative condenser the outdoor wet bulb plus 20 replaces the
                        // dry bulb guess. A wet bulb of 75 gives 95.
                        condensingTemperature = outdoorHeatExchangerEnteringAir.WetBulb + 20;
                    }
                    break;
                case UnitOperationMode.Cooling:
                case UnitOperationMode.ExtendedCooling:
                    // In cooling and extended cooling the condensing guess is indoor fluid plus
                    // 30. A fluid temperature of 85 gives 115.
                    condensingTemperature = indoorHeatExchangerEnteringFluid.Temperature + 30;
                    // An outdoor dry bulb of 60 gives an evaporating guess of 45.
                    evaporatingTemperature = outdoorHeatExchangerEnteringAir.DryBulb - 15;
                    break;
                default:
                    throw new NotImplementedException();
            }
        }
        #endregion
    }
}
