/*
 * Builds the performance report values for a rooftop unit whose sizing result holds separate
 * cooling, heating and, for heat pumps, emergency-heat modes. The main method picks the cooling
 * condition and sorts each mode's modules into typed locals by module type and runtime class. It
 * then passes those locals to Add helpers that write keyed entries into one PerformanceValues
 * collection. Heater pressure drop is written while the heating module is sorted, and heater and
 * preheat drops are rewritten at the end by walking every mode. A small helper turns bypass flow
 * fractions into percentages.
 */
using QUANOTO.Platform.Domain.Method;
using QUANOTO.Platform.Domain.Objects;
using System;
using System.Linq;
using System.Collections.Generic;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Domain.Method
{
    public partial class PerformanceValuesManager
    {
        /// <summary>
        /// Pulls out all information from the unit and base output that gets printed to the performance report. 
        /// This function is normally used on a unit that has been ran on multiple operating conditions (i.e cooling and heating).  
        /// Each operating condition will have its own unit with the proper UnitOutput fields.
        /// </summary>
        /// <param name="uo">The sizing settings for the unit we are creating information for</param>
        /// <param name="fs">The FeatureString representation of the options chosen for the unit</param>
        /// <param name="unitTag">optional unit tag to give specific info if we have more than one unit</param>
        /// <returns>All building properties gathered from the unit in a dictionary</returns>
        private PerformanceValues GetPerformanceValuesRooftop(UnitOutput uo, FeatureString fs, List<OperatingCondition> oc, string unitTag, string versionNumber)
        {
            PerformanceValues values = PerformanceValues.CreateInstance();

            // Get the summer condition
            OperatingCondition cooling, heating;
            // The list is split into cooling and heating conditions; the cooling condition is what
            // drives the airflow options and basic unit information below.
            OperatingCondition.GetConditions(oc, out cooling, out heating);

            // Get Capacities / Energy Efficiencies seperated by unit
            RatingInformationOutput eeOutput = uo.RatingInformation;

            // Runs before GetAirflowType and before the PrintScfm and PrintAcfm checks. Keep this
            // order if those depend on the options it sets for this unit and cooling condition.
            SetAirflowOptions(uo, cooling);
            values.Add(ReportDictionaryUnitInformation.AirFlowInputUnits, GetAirflowType(uo, cooling));

            /*RECORD SW REVISION NUMBER*/
            values.Add(ReportDictionaryGeneralInformation.AppVersion, versionNumber);

            AddRefrigerantChargeDisclaimers(fs, uo, values);

            AddCondensateDrainValues(fs, uo, values);

            /*BASIC UNIT INFORMATION*/
            AddBasicInfo(values, uo.ModeCooling, cooling, fs, unitTag);

            // Standard and actual flow rates use separate keys, so both sets are reported when
            // both flags are set. Mixed air comes from the heating mode and supply fan airflow
            // from the cooling mode.
            if (PrintScfm)
            {
                values.Add(ReportDictionaryHeatingGeneral.MixedAirAirFlowRate, uo.ModeHeating.MixedAir.AirStreamPoint.StandardVolumetricFlowRate);
                values.Add(ReportDictionaryUnitInformation.SupplyFanAirFlow, uo.ModeCooling.SupplyAir.AirStreamPoint.StandardVolumetricFlowRate);
            }

            if (PrintAcfm)
            {
                values.Add(ReportDictionaryHeatingGeneral.MixedAirAirFlowRate_acfm, uo.ModeHeating.MixedAir.AirStreamPoint.ActualVolumetricFlowRate);
                values.Add(ReportDictionaryUnitInformation.SupplyFanAirFlow_acmf, uo.ModeCooling.SupplyAir.AirStreamPoint.ActualVolumetricFlowRate);
            }

            // Auxiliary heat for heat pumps is the supply air heater of the emergency-heat mode.
            // It stays null when there is no such mode, no such module, or the module is not a
            // ModuleHeaterOutput.
            ModuleHeaterOutput heatPumpAuxHeat = null;
            if (fs.UnitOptions.Has_HeatPump)
            {
                ModuleOutput output = uo.ModeEmergencyHeat?.Modules?.FirstOrDefault(m => m.Type == ModuleTypeEnum.SupplyAirHeater);
                heatPumpAuxHeat = output as ModuleHeaterOutput;
            }



            /*MODULE INFORMATION*/
            ModuleDivertingAirOutput raBypass = null, maBypass = null; //Pull bypass information
            ModuleFilterOutput oaFilter = null, mafFilter = null, fFilter = null; //Pull filter information
            ModuleAirMixerOutput airMixer = null;
            // The capacity of 2 only presizes the list; it is filled by the loop either way and
            // can hold any number of attenuators.
            List<ModuleSoundAttenuatorOutput> soundAttenuators = fs.UnitOptions.Has_SoundAttenuator ? new List<ModuleSoundAttenuatorOutput>(2) : new List<ModuleSoundAttenuatorOutput>();
            ModuleEnergyRecoveryOutput erv = null;
            ModuleFanOutput sFan = null, rFan = null, eFan = null;
            ModuleDamperMixingOutput economizerCoolingDamperMix = null;
            ModuleMixingAirOutput economizerCoolingFakeMix = null;
            ModuleRefrigerationPackageOutput refrigerationPackage = null;
            ModuleWaterCoilOutput coolingCoilWater = null;
            ModuleAirToAirRefrigerationOutput dxCoolingCoilOA = null;
            ModuleAirToWaterRefrigerationOutput dxCoolingCoilWater = null;
            ModuleRefrigerantCoilOutput dxCoolingCoilInt = null;
            // Each slot keeps the last module of its type when a type repeats. The `as` casts
            // leave a slot null when the module's class does not match, and both blow-through and
            // draw-through supply fans fill the one supply fan slot.
            foreach (ModuleOutput module in uo.ModeCooling.Modules)
            {
                switch (module.Type)
                {
                    case ModuleTypeEnum.MixedAirBypassDiverting:
                        maBypass = module as ModuleDivertingAirOutput;
                        break;
                    case ModuleTypeEnum.ReturnAirBypassDiverting:
                        raBypass = module as ModuleDivertingAirOutput;
                        break;
                    case ModuleTypeEnum.OutsideAirFilters:
                        oaFilter = module as ModuleFilterOutput;
                        break;
                    case ModuleTypeEnum.MixedAirCoilFilters:
                        mafFilter = module as ModuleFilterOutput;
                        break;
                    case ModuleTypeEnum.SupplyAirFinalFilters:
                        fFilter = module as ModuleFilterOutput;
                        break;
                    case ModuleTypeEnum.AirMixer:
                        airMixer = module as ModuleAirMixerOutput;
                        break;
                    case ModuleTypeEnum.SoundAttenuator:
                        soundAttenuators.Add(module as ModuleSoundAttenuatorOutput);
                        break;
                    case ModuleTypeEnum.EnergyRecovery:
                        erv = module as ModuleEnergyRecoveryOutput;
                        break;
                    case ModuleTypeEnum.BlowThroughSupplyFan:
                    case ModuleTypeEnum.DrawThroughSupplyFan:
                        sFan = module as ModuleFanOutput;
                        break;
                    case ModuleTypeEnum.ReturnAirFan:
                        rFan = module as ModuleFanOutput;
                        break;
                    case ModuleTypeEnum.ExhaustAirFan:
                        eFan = module as ModuleFanOutput;
                        break;
                    case ModuleTypeEnum.Economizer:
                        economizerCoolingDamperMix = module as ModuleDamperMixingOutput;
                        break;
                    case ModuleTypeEnum.EconomizerFake:
                        economizerCoolingFakeMix = module as ModuleMixingAirOutput;
                        break;
                    case ModuleTypeEnum.MixedAirCoolingCoil:
                        coolingCoilWater = module as ModuleWaterCoilOutput;
                        break;
                }
                // These class checks run for every module whatever its Type. Because of the
                // else-if, a module that is a refrigeration package is never also stored as the
                // refrigerant coil.
                if (module is ModuleRefrigerationPackageOutput rPackage)
                {
                    refrigerationPackage = rPackage;
                }
                else if (module is ModuleRefrigerantCoilOutput dxCoil)
                {
                    dxCoolingCoilInt = dxCoil;
                }

                // This is a separate check from the one above, so one module can fill both a
                // package or coil slot and an air-to-air or air-to-water slot.
                if (module is ModuleAirToAirRefrigerationOutput aaPackage)
                {
                    dxCoolingCoilOA = aaPackage;
                }
                else if (module is ModuleAirToWaterRefrigerationOutput awPackage)
                {
                    dxCoolingCoilWater = awPackage;
                }
            }

            ModuleEnergyRecoveryOutput ervH = null;
            ModuleOutput spaceHeaterH = null;
            ModuleOutput oaPreHeatH = null;
            ModuleOutput maPreHeatH = null;
            ModuleDamperMixingOutput econ = null;
            ModuleMixingAirOutput econFake = null;
            ModuleRefrigerationPackageOutput rPack = null;
            ModuleAirToWaterRefrigerationOutput awPak = null;
            // Heater and preheat modules are kept as the base ModuleOutput because their concrete
            // class (electric, direct-fire, hot water or steam) varies and is resolved further
            // down.
            foreach (ModuleOutput module in uo.ModeHeating.Modules)
            {
                switch (module.Type)
                {
                    case ModuleTypeEnum.EnergyRecovery:
                        ervH = module as ModuleEnergyRecoveryOutput;
                        break;
                    case ModuleTypeEnum.SupplyAirHeater:
                        spaceHeaterH = module;
                        break;
                    case ModuleTypeEnum.OutsideAirPreheat:
                        oaPreHeatH = module;
                        break;
                    case ModuleTypeEnum.MixedAirPreheat:
                        maPreHeatH = module;
                        break;
                    case ModuleTypeEnum.Economizer:
                        econ = module as ModuleDamperMixingOutput;
                        break;
                    case ModuleTypeEnum.EconomizerFake:
                        econFake = module as ModuleMixingAirOutput;
                        break;
                }
                if (module is ModuleRefrigerationPackageOutput rP)
                {
                    rPack = rP;
                }

                if (module is ModuleAirToWaterRefrigerationOutput awP)
                {
                    awPak = awP;
                }
                
            }

            /*STATIC PRESSURE INFORMATION */
            double returnPressure = Math.Abs(uo.ModeCooling.ReturnAir.AirStreamPoint.RelativePressure); //Return air static pressure
            if (rFan != null) returnPressure = 0; //No need to include external static of a RAF unit

            double filterDrop_inwg = 0; //Initialize unit filter pressure drop
            // Only the outdoor air and mixed air filters are summed; the final filter is reported
            // separately. For example, 0.25 plus 0.35 gives a 0.60 inwg unit filter drop.
            if (oaFilter != null) filterDrop_inwg = filterDrop_inwg + oaFilter.PressureDropFilters_inwg; //Outdoor air filter
            if (mafFilter != null) filterDrop_inwg = filterDrop_inwg + mafFilter.PressureDropFilters_inwg; //Mixed air filter
            values.Add(ReportDictionaryStaticPressure.UnitFilterPressureDrop, filterDrop_inwg);

            AddOaPreFilterValues(values, oaFilter);
            AddErvFilterValues(values, erv);
            AddMaCoilFilterValues(values, mafFilter);
            AddFinalFilterValues(values, fFilter);

            AddBypassValues(values, raBypass, maBypass);

            AddAirMixerValues(values, airMixer);

            AddSoundAttenuatorValues(values, soundAttenuators);

            /*ENERGY RECOVERY INFORMATION*/
            AddEnergyRecoveryValues(values, erv);

            AddSupplyFanValues(values, fs, sFan);
            // The return fan gets the raw return static even though returnPressure was zeroed for
            // units with a return fan. Only the exhaust fan receives the zeroed value.
            AddReturnFanValues(values, fs, rFan, Math.Abs(uo.ModeCooling.ReturnAir.AirStreamPoint.RelativePressure));
            AddExhaustFanValues(values, fs, eFan, returnPressure);

            ModuleHeaterOutput spaceHeater = null;
            ModuleWaterCoilOutput hotWaterCoilSpaceHeater = null;
            ModuleSteamOutput steamCoilSpaceHeater = null;
            // The heater must be present in the heating mode and heat must be selected. Its
            // concrete class sets exactly one typed local, which later decides between the
            // electric or gas, hot water and steam report sections. An unknown class throws.
            if (spaceHeaterH != null && fs.UnitOptions.Has_Heat)
            {
                double drop;
                if (spaceHeaterH is ModuleHeaterOutput eSpaceHeater)
                {
                    spaceHeater = eSpaceHeater;
                    drop = eSpaceHeater.Heater.PressureDropAirSide;
                }
                else if (spaceHeaterH is ModuleWaterCoilOutput hwSpaceHeater)
                {
                    hotWaterCoilSpaceHeater = hwSpaceHeater;
                    drop = hwSpaceHeater.CoilWater.PressureDropAirSide_inwg;
                }
                else if (spaceHeaterH is ModuleSteamOutput stSpaceHeater)
                {
                    steamCoilSpaceHeater = stSpaceHeater;
                    drop = stSpaceHeater.CoilSteam.PressureDropAirSide_inwg;
                }
                else throw new NotImplementedException("Received invalid heating module type (" + spaceHeaterH.GetType().FullName + ").");
                // This entry may be replaced at the end by UpdateHeaterPressureDrops, which reads
                // the drops from every mode.
                values.Add(ReportDictionaryStaticPressure.HeaterPressureDrop, drop);
            }

            // Direct-fire is tested before the generic heater class, so a direct-fire module goes
            // to the direct-fire helper even if it also matches ModuleHeaterOutput. Any class
            // outside the four handled ones throws.
            if (oaPreHeatH != null && fs.UnitOptions.Has_OAPreHeat)
            {
                if (oaPreHeatH is ModuleHeaterOutputDirectFire preHeaterO) AddDirectFirePreHeatValues(values, preHeaterO, uo.ModeHeating);
                else if (oaPreHeatH is ModuleWaterCoilOutput hotWaterPreHeaterO) AddHotWaterCoilPreHeatValues(values, hotWaterPreHeaterO, uo.ModeHeating);
                else if (oaPreHeatH is ModuleSteamOutput steamPreHeaterO) AddSteamCoilPreHeatValues(values, steamPreHeaterO, uo.ModeHeating);
                else if (oaPreHeatH is ModuleHeaterOutput ePreHeaterO) AddElectricPreHeatValues(values, ePreHeaterO, uo);
                else throw new NotImplementedException("Received invalid O/A preheating module type (" + oaPreHeatH.GetType().FullName + ").");
            }

            // The steam and hot water preheat options take priority and report from the unit-level
            // mixed air preheat coil outputs rather than from the module. Otherwise the module
            // class decides, and water or steam modules without those options add nothing.
            if (maPreHeatH != null && fs.UnitOptions.Has_MAPreHeat)
            {
                if (fs.UnitOptions.Has_SteamPreheat)
                    AddSteamCoilPreHeatValues(values, uo.MixedAirPreheatSteamCoilOutput, uo.ModeHeating);
                else if (fs.UnitOptions.Has_HotWaterPreheat)
                    AddHotWaterCoilPreHeatValues(values, uo.MixedAirPreheatHotWaterCoilOutput, uo.ModeHeating);
                else
                {
                    if (maPreHeatH is ModuleHeaterOutputDirectFire preHeaterM) AddDirectFirePreHeatValues(values, preHeaterM, uo.ModeHeating);
                    else if (maPreHeatH is ModuleHeaterOutput ePreHeaterM) AddElectricPreHeatValues(values, ePreHeaterM, uo);
                    else if (maPreHeatH is ModuleWaterCoilOutput || maPreHeatH is ModuleSteamOutput) { /* no heat here either */}
                    else throw new NotImplementedException("Received invalid M/A preheating module type (" + maPreHeatH.GetType().FullName + ").");
                }
            }
			
            // The initial true is always overwritten by one of the two branches below.
            bool erv_ra_for_supply_fan_purge = true;
            if (economizerCoolingDamperMix != null) 
            {
                values.Add(ReportDictionaryStaticPressure.EconomizerPressureDrop, economizerCoolingDamperMix.PressureDropEconomizer_inwg);
                erv_ra_for_supply_fan_purge = economizerCoolingDamperMix.UseReturnAirPath;
            }
            else
            {
                // This assumes the cooling mode has an EconomizerFake module whenever it has no
                // damper economizer.
                erv_ra_for_supply_fan_purge = economizerCoolingFakeMix.UseReturnAirPath;
            }
            AddSupplyFanPathValues(values, uo.ModeCooling, fs, economizerCoolingDamperMix, sFan, erv_ra_for_supply_fan_purge);

            //Add ERV RA combined
            if (erv != null && (economizerCoolingDamperMix != null || economizerCoolingFakeMix != null) && uo.ModeCooling.ReturnAir != null && ervH != null 
                && (econ != null || econFake != null) && uo.ModeHeating.ReturnAir != null)
            {
                // The damper economizer is preferred over the fake one. It can be assigned here
                // because ModuleDamperMixingOutput is usable as a ModuleMixingAirOutput.
                ModuleMixingAirOutput combinedEconCool = economizerCoolingDamperMix == null ? economizerCoolingFakeMix : economizerCoolingDamperMix;
                ModuleMixingAirOutput combinedEconHeat = econ == null ? econFake : econ;
                AddEnergyRecoveryReportValues(values, erv, combinedEconCool, uo.ModeCooling.ReturnAir, ervH, combinedEconHeat, uo.ModeHeating.ReturnAir, fs.UnitOptions.Has_HeatWheelDefrost);
            }

            /*ENERGY EFFICIENCY/PERFORMANCE INFORMATION*/
            bool bypassPresent = raBypass != null || maBypass != null;

            //Package information
            if (refrigerationPackage != null)
            {
                // The bypass flag is passed along so the package values can reflect that part of
                // the air bypasses the coil.
                AddDxPackageValues(values, refrigerationPackage, bypassPresent);
            }

            if (rPack != null)
            {
                // This reads the supply fan's temperature rise, so a unit with a refrigeration
                // package in heating mode is expected to have a supply fan.
                double fanTempRise = sFan.FanAssembly.FanTemperatureRise_dF;
                AddHeatPumpValues(values, rPack, uo.ModeHeating, ervH, fanTempRise);
            }


            // This is called for every unit with the unit's heat pump table and options, whether
            // or not a heat pump is selected.
            AddHeatPumpTableValues(values, uo.HeatPumpTable, fs);

            AddCapacityValues(values, uo.ModeCooling.EnergyEfficiency);

            //Unit equivalent cooling values
            if (erv != null)
            {
                // Capacities are reported in thousands of Btu/h. For example, a 240,000 Btu/h
                // gross coil plus 60,000 Btu/h recovered gives 300.
                double grossUnitEquivCapacity = uo.ModeCooling.EnergyEfficiency.CapacityCoilTotalGross_btuHR * 0.001 + erv.EnergyRecovery.CapacityTotal_btuHOUR * 0.001;
                values.Add(ReportDictionaryCoolingSectionAirHandler.UnitEquivalentTotalCapacityGross, grossUnitEquivCapacity);
                // This is the same sum using net coil capacity, so the gross and net values differ
                // only by the coil's gross-to-net difference.
                double netUnitEquivCapacity = uo.ModeCooling.EnergyEfficiency.CapacityCoilTotalNet_btuHR * 0.001 + erv.EnergyRecovery.CapacityTotal_btuHOUR * 0.001;
                values.Add(ReportDictionaryCoolingSectionAirHandler.UnitEquivalentTotalCapacityNet, netUnitEquivCapacity);
            }

            // The mixed air state is the economizer's leaving air, taken from the damper
            // economizer when there is one and from the fake mixer otherwise.
            if (economizerCoolingDamperMix != null) //Add mixed air temp back for validation
            {
                values.Add(ReportDictionaryCoolingSectionAirHandler.MixedAirDryBulb, economizerCoolingDamperMix.AirStreamLeaving.DryBulb);
                values.Add(ReportDictionaryCoolingSectionAirHandler.MixedAirWetBulb, economizerCoolingDamperMix.AirStreamLeaving.WetBulb);
            }
            else
            {
                values.Add(ReportDictionaryCoolingSectionAirHandler.MixedAirDryBulb, economizerCoolingFakeMix.AirStreamLeaving.DryBulb);
                values.Add(ReportDictionaryCoolingSectionAirHandler.MixedAirWetBulb, economizerCoolingFakeMix.AirStreamLeaving.WetBulb);
            }

            // Unit leaving conditions are taken from the supply air point of the cooling mode.
            values.Add(ReportDictionaryCoolingSectionAirHandler.UnitLeavingAirDryBulb, uo.ModeCooling.SupplyAir.AirStreamPoint.DryBulb);
            values.Add(ReportDictionaryCoolingSectionAirHandler.UnitLeavingAirWetBulb, uo.ModeCooling.SupplyAir.AirStreamPoint.WetBulb);

            if (fs.UnitOptions.Has_MainHeatAsReheat)
            {
                // Supply relative humidity is reported only when main heat serves as reheat.
                values.Add(ReportDictionaryCoolingSectionAirHandler.UnitRelativeHumidityPercent, uo.ModeCooling.SupplyAir.AirStreamPoint.RelativeHumidity);
            }

            //Water Cooled DX self-pumping section, and water cooled condenser pressure drop
            ModuleWatersideEconomizerCoilOutput wsec = uo.WatersideEconomizerCoilOutput;

            // This and the following helpers receive their module whether or not one was found, so
            // each may be null here.
            AddChilledWaterCoilValues(values, coolingCoilWater, bypassPresent);

            AddWatersideEconomizerValues(values, wsec);

            AddDxAirHandlerValues(values, dxCoolingCoilInt);

            AddEnergyEfficiencyValues(values, eeOutput);

            //Add water cooled condenser pressure drop
            AddWaterCooledCondenserValues(values, dxCoolingCoilWater, awPak, fs);
            
            // This uses the same internal refrigerant coil as the DX air handler values.
            AddDxAirHandlerPerCircuitCapacities(values, dxCoolingCoilInt);

            // This also gets the feature string, which the coil volume helper receives along with
            // the coil.
            AddDxAirHandlerCoilVolumes(values, fs, dxCoolingCoilInt);

            // The suction temperature for split units comes from the air-to-air refrigeration
            // module, which stays null if the cooling mode had none.
            if (uo.UnitIsSplit)
            {
                AddSplitSuctionTemp(values, dxCoolingCoilOA);
            }

            //Add Nameplate Data
            AddNameplateValues(values, uo.NameplatePrimaryPoint1, fs, NameplatePowerPoint.PowerPoint1);
            // The second nameplate power point is optional and is added only when the unit output
            // has one.
            if (uo.NameplatePrimaryPoint2 != null)
                AddNameplateValues(values, uo.NameplatePrimaryPoint2, fs, NameplatePowerPoint.PowerPoint2);

            //Add Weights and Dimensions
            AddWeightAndDimensionValues(values, uo);

            //Add Sound Data
            AddSoundValues(values, uo.SoundOutput);

            //Add A2L Charge Limits
            AddA2LRequirements(values, uo.A2LRequirementValues);

            // A units without preheat still gets a description entry so the preheat section is not
            // left blank.
            if (!fs.UnitOptions.Has_PreHeat)
            {
                values.Add(ReportDictionaryPreHeatSectionNoPreheat.PreheatDescription, "Std (No Preheat)");
            }
            if (!fs.UnitOptions.Has_Heat)
            {
                values.Add(ReportDictionaryHeatingGeneral.HeatDescription, "No Heat");
            }
            else
            {
                // Units with heat report their heating feature code as looked up from the feature
                // string; units without heat get only the description above.
                values.Add(ReportDictionaryHeatingGeneral.HeatingFeatureCode, fs.FeatureByName("B1", false));
            }

            // Point 1 is used when it lists an electric heat line item. If point 1 is null or
            // lacks that item, point 2 is used, and point 2 may itself be null.
            Nameplate selectedNameplatePoint = uo.NameplatePrimaryPoint1;
            if (selectedNameplatePoint?.LineItems.FirstOrDefault(n => n.Type == NameplateLineItemType.ElectricHeat) == null)
                selectedNameplatePoint = uo.NameplatePrimaryPoint2;

            if (fs.UnitOptions.Has_ElectricHeat)
            {
                if (fs.UnitOptions.Has_HeatPump)
                {
                    // Emergency handling applies if any operating condition is sized in emergency
                    // or no-auxiliary-heat mode, or if the heating refrigeration package is sized
                    // in emergency mode. In that case the emergency-mode heater fills the
                    // auxiliary slot and the space heater fills the second slot.
                    if (oc.Any(c => c.HeatSizing == HeatSizingMode.EmergencyMode)
                        || oc.Any(c => c.HeatSizing == HeatSizingMode.NoAuxiliaryHeat)
                        || (rPack != null && rPack.HeatSizingModeForHeatPump == HeatSizingMode.EmergencyMode))
                    {
                        //There's an emergency heat section or no aux heat section, so the emergency mode uses heatPumpAnxHeat
                        AddElectricHeatValues(values, fs, uo.ModeHeating, selectedNameplatePoint, heatPumpAuxHeat, spaceHeater);
                    }
                    else
                    {
                        //There is no emergency heat section or no aux heat section, so we will use the normal auxiliary heat section
                        AddElectricHeatValues(values, fs, uo.ModeHeating, selectedNameplatePoint, spaceHeater, spaceHeater);
                    }
                }
                else
                {
                    // Without a heat pump there is no auxiliary slot, so the second heater
                    // argument is null.
                    AddElectricHeatValues(values, fs, uo.ModeHeating, selectedNameplatePoint, spaceHeater, null);
                }
            }
            if (fs.UnitOptions.Has_GasHeat)
            {
                // Gas heat values are added only when the supply air heater resolved to a
                // ModuleHeaterOutput above. Hot water and steam heaters skip this block.
                if (spaceHeater != null)
                {
                    if (fs.UnitOptions.Has_HeatPump)
                    {
                        // This uses the same emergency test and slot choice as the electric heat
                        // block above.
                        if (oc.Any(c => c.HeatSizing == HeatSizingMode.EmergencyMode)
                            || oc.Any(c => c.HeatSizing == HeatSizingMode.NoAuxiliaryHeat)
                            || (rPack != null && rPack.HeatSizingModeForHeatPump == HeatSizingMode.EmergencyMode))
                        {
                            //There's an emergency heat section or no aux heat section, so the emergency mode uses heatPumpAnxHeat
                            AddGasHeatValues(values, fs, uo.ModeHeating, heatPumpAuxHeat, spaceHeater);
                        }
                        else
                        {
                            // There is no emergency heat section or no aux heat section, so the
                            // space heater fills both slots.
                            AddGasHeatValues(values, fs, uo.ModeHeating, spaceHeater, spaceHeater);
                        }
                    }
                    else
                    {
                        AddGasHeatValues(values, fs, uo.ModeHeating, spaceHeater, null);
                    }
                }
            }
            // These two are called unconditionally; at most one of the coils is non-null, and both
            // are null for electric or gas heat.
            AddHotWaterHeatingCoilValues(values, hotWaterCoilSpaceHeater, uo.ModeHeating);
            AddSteamHeatingCoilValues(values, steamCoilSpaceHeater, uo.ModeHeating);

            // Refrigerant piping sizes are read from the unit output as a whole.
            AddRefrigerationPipingSizeValues(values, uo);

            // This must stay last among the pressure entries because it replaces heater and
            // preheat drops written earlier.
            UpdateHeaterPressureDrops(values, fs, uo);
            
            return values;
        }

        /// <summary>
        /// This walks every mode, not only cooling and heating, and collects the air-side pressure
        /// drop of each heater and preheat module whose feature is selected.
        /// </summary>
        private static PressureDropValues GetHeaterPressureDrops(FeatureString fs, UnitOutput uo)
        {
            // This resolves the drop by runtime class, testing direct-fire before the generic
            // heater. Any class outside the four handled ones throws.
            double GetPressureDrop(ModuleOutput module)
            {
                if (module is ModuleHeaterOutputDirectFire dfHeater) return dfHeater.Heater.PressureDropAirSide;
                else if (module is ModuleHeaterOutput eHeater) return eHeater.Heater.PressureDropAirSide;
                else if (module is ModuleWaterCoilOutput hwHeater) return hwHeater.CoilWater.PressureDropAirSide_inwg;
                else if (module is ModuleSteamOutput stHeater) return stHeater.CoilSteam.PressureDropAirSide_inwg;
                else throw new NotImplementedException("Received invalid heating module type (" + module.GetType().FullName + ").");
            }

            // The 32 only sets an initial capacity.
            PressureDropValues result = new PressureDropValues(32);
            
            foreach (UnitPerformanceModeOutput mode in uo.Modes)
            {
                foreach (ModuleOutput module in mode.Modules)
                {
                    // The heater check is a separate if from the preheat chain. Outside air and
                    // mixed air preheat write the same PreheatPressureDrop key.
                    if (module.Type == ModuleTypeEnum.SupplyAirHeater && fs.UnitOptions.Has_Heat)
                    {
                        double drop = GetPressureDrop(module);
                        result.Add(ReportDictionaryStaticPressure.HeaterPressureDrop, drop);
                    }
                    if (module.Type == ModuleTypeEnum.OutsideAirPreheat && fs.UnitOptions.Has_OAPreHeat)
                    {
                        double drop = GetPressureDrop(module);
                        result.Add(ReportDictionaryStaticPressure.PreheatPressureDrop, drop);
                    }
                    else if (module.Type == ModuleTypeEnum.MixedAirPreheat && fs.UnitOptions.Has_MAPreHeat)
                    {
                        double drop = GetPressureDrop(module);
                        result.Add(ReportDictionaryStaticPressure.PreheatPressureDrop, drop);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// This rewrites the heater and preheat drop entries with the values gathered from all
        /// modes, and does nothing when the unit has no supply fan.
        /// </summary>
        private static void UpdateHeaterPressureDrops(PerformanceValues values, FeatureString fs, UnitOutput uo)
        {
            // If there is no supply fan, we don't need to do anything.
            if (!fs.UnitOptions.Has_SAFan) return;

            var pressureDrops = GetHeaterPressureDrops(fs, uo);

            foreach (var drop in pressureDrops)
            {
                // Remove before Add replaces any entry written earlier under the same key, such as
                // the heater drop added during the heating module scan.
                values.Remove(drop.Key);
                values.Add(drop.Key, drop.Value);
            }
        }

        /// <summary>
        /// Each present bypass reports its desired leaving secondary mass flow fraction as a
        /// percent, for example 0.35 becomes 35. A missing bypass adds no entry.
        /// </summary>
        private static void AddBypassValues(PerformanceValues values, ModuleDivertingAirOutput raBypass, ModuleDivertingAirOutput maBypass)
        {
            /*RETURN AIR BYPASS*/
            if (raBypass != null)
            {
                values.Add(ReportDictionaryCoolingSectionAirHandler.ReturnAirBypassPercent, raBypass.DivertingAirOutput.DesiredLeavingSecondaryMassFlowFraction * 100);
            }

            /*MIXED AIR BYPASS*/
            if (maBypass != null)
            {
                values.Add(ReportDictionaryCoolingSectionAirHandler.MixedAirBypassPercent, maBypass.DivertingAirOutput.DesiredLeavingSecondaryMassFlowFraction * 100);
            }
        }
    }
}
