/*
 * Sizes and runs a heating module. It evaluates every available heater against the entering air,
 * picks a full load heater, and picks a part load auxiliary heater for heat pump or
 * main-heat-as-reheat units in the various-sizing module type. It then passes the resulting
 * leaving air to the Leaving connection. CalculatePerformance drives the flow:
 * RunPerformanceForAllHeaters computes each candidate, GetAllHeatStagingAvailability with
 * AddAuxHeaters builds validated main and auxiliary options grouped by input capacity, and
 * SetDefaultHeaterOptions picks defaults that match the feature string or falls back to options
 * validated as Info, then Attention. A heater chosen through SetSelectedHeater is kept in
 * FullLoadHeater and wins over the default, and outside psychrometric runs the chosen heater's
 * feature codes are written back into the feature string so later passes match it. Selection state
 * lives in fields shared between calls; RemoveSelectedHeaters clears the selection but not the
 * defaults.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Psychrometric;
using System;
using System.Collections.Generic;
using System.Linq;


namespace QUANOTO.Platform.Performance
{
    internal class ModuleHeater : Module
    {
        /// <summary>
        /// Candidate heaters for this module; every sizing step filters this list, and Heater,
        /// FullLoadHeater and AuxiliaryHeater are entries taken from it. It must hold at least one
        /// heater before CalculatePerformance runs.
        /// </summary>
        internal List<Heater> AvailableHeaters;
        /// <summary>
        /// Full load selection that survives SetSelectedHeater clearing Heater;
        /// CalculatePerformance prefers it over DefaultFullLoadHeater and reads its leaving air for
        /// the Leaving connection.
        /// </summary>
        private Heater FullLoadHeater;
        /// <summary>
        /// Part load heater; outside Normal mode its leaving air feeds Leaving, and on auxiliary
        /// heat passes its output sets the main heater's operating capacity.
        /// </summary>
        internal Heater AuxiliaryHeater;
        /// <summary>
        /// {0} is filled with outside or mixed depending on IsOutsideAirPreheat.
        /// </summary>
        internal const string Error_NoAvailableHeatersFmt = "No heaters are available for the design conditions and leaving air temperature set point. Lower the {0} air entering temperatures and/or increase outside airflow so leaving air temperature set point ≥ mixed air dry bulb temperature.";
        internal const string Error_NoValidHeaters = "No heaters are valid for the design conditions and leaving air temperature set point, or all heaters exceed temperature rise and/or discharge limits.";
        private double desiredLeavingAirTemperature_F;
        internal ModuleConnection Entering = new(ConnectionCharacteristicEnum.Entering, AirStreamLocation.None);
        internal ModuleConnection Leaving = new(ConnectionCharacteristicEnum.Leaving, AirStreamLocation.None);
        /// <summary>
        /// When false, an electric outside air coil passes its entering air unchanged to Leaving;
        /// only preheat applications set it from the operating conditions.
        /// </summary>
        internal bool UseElectricPreheatInHeatSizing = false;
        /// <summary>
        /// Set true when SetDefaultHeaterOptions has to fall back away from the feature string's
        /// heater, reset by SetSelectedHeater, and passed to the post-performance module
        /// validation.
        /// </summary>
        internal bool DidUserSelectedHeaterChange = false;
        internal HeatSizingMode UnitHeatSizing = HeatSizingMode.Mixed;
        internal HeaterApplication Application = HeaterApplication.MainHeat;
        internal HeatStagingAvailability HeatStagingAvailability;
        /// <summary>
        /// Options built on each selection pass; it also carries the DefaultHeater option and, on
        /// failure, the exception that was thrown.
        /// </summary>
        internal HeatStagingAvailability AllHeatStagingAvailability;

        internal string GetHeaterName()
        {
            // Null when no heater is selected.
            return Heater?.Model;
        }

        /// <summary>
        /// Active heater whose performance becomes the module result; null makes the next
        /// CalculatePerformance rebuild the options and reselect.
        /// </summary>
        internal Heater Heater
        {
            get;
            private set;
        }

        /// <summary>
        /// Chosen by SetDefaultHeaterOptions and not cleared by RemoveSelectedHeaters, so it keeps
        /// its last value until a later pass assigns it.
        /// </summary>
        internal Heater DefaultFullLoadHeater
        {
            get;
            private set;
        }

        internal Heater DefaultAuxiliaryHeater
        {
            get;
            private set;
        }

        internal double DesiredLeavingAirTemperature_F
        {
            get => desiredLeavingAirTemperature_F;
            set
            {
                desiredLeavingAirTemperature_F = value;
                // Only preheat modules push the set point to their modulating heaters, so
                // AvailableHeaters must be assigned before this is set on a preheat module; other
                // modules just store the value.
                if (ModulateHeaterToDesiredTemperature)
                {
                    foreach (Heater h in AvailableHeaters.Where(h => h.IsModulating))
                    {
                        h.TemperatureLeavingSetPoint_F = value;
                    }
                }
            }
        }

        /// <summary>
        /// Follows the module type rather than the Application field.
        /// </summary>
        internal bool ModulateHeaterToDesiredTemperature { get => IsPreheat; }
        
        internal bool IsMixedAirPreheat { get => Type == ModuleTypeEnum.PreheatCoil; }
        internal bool IsOutsideAirPreheat { get => Type == ModuleTypeEnum.OutsideAirCoil; }
        internal bool IsPreheat { get => IsMixedAirPreheat || IsOutsideAirPreheat; }

        internal ModuleHeater(UnitPerformanceMode mode, ModuleID id, ModuleTypeEnum type, string name)
            : base(mode, id, type, name)
        {
            // Entering and Leaving are the only connections; CalculatePerformance reads Entering
            // and writes Leaving.
            Connections = [ Entering, Leaving ];
        }

        internal void SetSelectedHeater(FeatureString fs, string modelMainHeater, string modelAuxiliaryHeater = null)
        {
            // Several heaters can share a model and differ only by heat stage feature; the feature
            // string's current value for that feature picks among them, and without a feature
            // string the first one wins. No match leaves Heater null.
            List<Heater> heaters = AvailableHeaters.Where(h => h.Model == modelMainHeater).ToList();
            if (heaters.Count > 1 && fs != null)
            {
                string stagingFeature = fs.FeatureByName(heaters.First().FeatureCodeHeatStage);
                Heater = heaters.FirstOrDefault(h => h.FeatureValueHeatStage == stagingFeature);
            }
            else
            {
                Heater = heaters.FirstOrDefault();
            }
            FullLoadHeater = Heater;

            DidUserSelectedHeaterChange = false;

            if (!String.IsNullOrWhiteSpace(modelAuxiliaryHeater))
            {
                AuxiliaryHeater = AvailableHeaters.FirstOrDefault(h => h.Model == modelAuxiliaryHeater);
                // Clearing Heater while FullLoadHeater stays set makes the next
                // CalculatePerformance rebuild the staging options before restoring Heater from
                // FullLoadHeater.
                Heater = null;
            }
        }

        internal void RemoveSelectedHeaters()
        {
            Heater = null;
            FullLoadHeater = null;
            AuxiliaryHeater = null;
            HeatStagingAvailability = null;
            AllHeatStagingAvailability = null;
        }

        private bool DoesThisModuleUseAuxiliaryHeat(FeatureString fs)
        {
            // True only when all three hold: a heat pump unit running in HeatPump mode or a
            // main-heat-as-reheat unit running in Reheat mode, electric or gas heat on the unit,
            // and the VariousHeatSizingMode module type. It reads OperatingMode, so the mode must
            // be set first.
            bool isReheatUnit = fs.UnitOptions.Has_MainHeatAsReheat && OperatingMode == UnitOperationMode.Reheat;
            bool isHeatPump = fs.UnitOptions.Has_HeatPump && OperatingMode == UnitOperationMode.HeatPump;
            bool isAuxiliaryHeatAvailable = fs.UnitOptions.Has_ElectricHeat || fs.UnitOptions.Has_GasHeat;
            bool isVariousHeatSizingMode = Type == ModuleTypeEnum.VariousHeatSizingMode;

            return (isHeatPump || isReheatUnit) && isAuxiliaryHeatAvailable && isVariousHeatSizingMode;
        }

        internal override void CalculatePerformance(UnitOperationMode mode, FeatureString fs, PerformanceDAO dao)
        {
            // Set before anything else because DoesThisModuleUseAuxiliaryHeat and
            // SetDefaultHeaterOptions read OperatingMode.
            OperatingMode = mode;
            // Snapshot of the entering air taken before any heater runs; it seeds the chosen
            // heater's entering air below and is later reused to hold the leaving point.
            AirStreamPoint original = new AirStreamPoint(Entering.AirStreamPoint);

            // Captured once; the leaving flow update further down runs only when both this value
            // and the current setting are E4.
            bool isSameMethodology = Config.UseE4AirFlowMethodology;

            // Every candidate needs fresh performance before validation and option building read
            // it.
            RunPerformanceForAllHeaters(mode, fs);

            // Preheat modules never use auxiliary heat.
            bool useAuxiliaryHeat = !IsPreheat && DoesThisModuleUseAuxiliaryHeat(fs);

            // Options are rebuilt when nothing is selected and on every pass that uses auxiliary
            // heat.
            if (Heater == null || useAuxiliaryHeat)
            {
                AllHeatStagingAvailability = GetAllHeatStagingAvailability(fs, dao);

                // AllHeatStagingAvailability is passed as options, so writes through either name
                // inside SetDefaultHeaterOptions reach the same object.
                SetDefaultHeaterOptions(fs, AllHeatStagingAvailability);

                if(DefaultFullLoadHeater == null)
                {
                    string message = string.Format(Error_NoAvailableHeatersFmt, IsOutsideAirPreheat ? "outside" : "mixed");
                    // The exception is stored on the availability before it is thrown, so the
                    // output can still report it.
                    AllHeatStagingAvailability.HeatSelectionException = new PlatformException(fs, message);
                    throw AllHeatStagingAvailability.HeatSelectionException;
                }

                // A user choice kept in FullLoadHeater wins over the computed default.
                if (FullLoadHeater != null)
                {
                    Heater = FullLoadHeater;
                }
                else
                {
                    Heater = DefaultFullLoadHeater;
                    FullLoadHeater = Heater;
                }

                if (useAuxiliaryHeat)
                {
                    // The part load heater comes from the first auxiliary option of
                    // SelectedHeater, or from a zero-output heater when that option has no
                    // auxiliary list, or from DefaultAuxiliaryHeater when SelectedHeater is null;
                    // First throws if no such heater exists.
                    if (AllHeatStagingAvailability.SelectedHeater != null)
                    {
                        if (AllHeatStagingAvailability.SelectedHeater.AuxiliaryHeaters != null)
                        {
                            string modelAux = AllHeatStagingAvailability.SelectedHeater.AuxiliaryHeaters.First().HeaterModel;
                            AuxiliaryHeater = AvailableHeaters.First(h => h.Model == modelAux);
                        }
                        else
                        {
                            AuxiliaryHeater = AvailableHeaters.First(h => h.CapacityOutput == 0);
                        }
                    }
                    else
                    {
                        AuxiliaryHeater = DefaultAuxiliaryHeater;
                    }

                    // Outside Normal mode the main heater runs at the part load heater's full
                    // output; an auxiliary heater with output 40 sets the main heater's operating
                    // capacity to 40, and the check after this block leaves that value in place.
                    if (mode != UnitOperationMode.Normal)
                    {
                        Heater.CapacityOperating = AuxiliaryHeater.CapacityOutput;
                    }
                                       
                    // This run uses the entering air from the all-heater pass; the run below
                    // repeats it with the snapshot.
                    Heater.CalculatePerformance(mode);
                }
            }

            // The all-heater pass leaves every candidate at zero operating capacity; the selected
            // heater runs at its full output unless the part-load heater set it above.
            if (!useAuxiliaryHeat || mode == UnitOperationMode.Normal) Heater.CapacityOperating = Heater.CapacityOutput;

            // A new entering point built from the snapshot, with flow rates recomputed by the E4
            // or E3 method according to the captured setting.
            Heater.AirStreamEntering = new AirStreamPoint(original);
            if (isSameMethodology)
            {
                Heater.AirStreamEntering.UpdateFlowRates(AirStreamPointFlowInput.E4, original.Airflow_SCFM);
            }
            else
            {
                 Heater.AirStreamEntering.UpdateFlowRates(AirStreamPointFlowInput.E3, original.Airflow_SCFM);
            }

            // Final performance of the chosen heater at the operating capacity set above.
            Heater.CalculatePerformance(mode);

            // An electric outside air coil that is not used in heat sizing passes its entering air
            // through unchanged; otherwise the leaving air comes from the part load heater outside
            // Normal mode, or from the full load heater.
            if (Type == ModuleTypeEnum.OutsideAirCoil && Heater is HeaterElectric && !UseElectricPreheatInHeatSizing)
            {
                original = new AirStreamPoint(Entering.AirStreamPoint);
            }
            else
            {
                if (AuxiliaryHeater != null && mode != UnitOperationMode.Normal)
                {
                    original = new AirStreamPoint(AuxiliaryHeater.AirStreamLeaving);                    
                }
                else
                {
                    original = new AirStreamPoint(FullLoadHeater.AirStreamLeaving);
                }
            }

            Leaving.AirStreamPoint = new AirStreamPoint(original);
            // Under E4 the leaving flow rates are recomputed from the entering SCFM.
            if (isSameMethodology && Config.UseE4AirFlowMethodology)
            {
                Leaving.AirStreamPoint.UpdateFlowRates(AirStreamPointFlowInput.Leaving, Entering.AirStreamPoint.Airflow_SCFM);
            }

            // Psychrometric runs leave the feature string alone; other modes write the chosen
            // heater's values back so SetDefaultHeaterOptions matches the same heater on the next
            // pass.
            if (mode != UnitOperationMode.Psychrometric)
            {
                if (Heater.HasFeature1) fs.SetFeatureByName(Heater.FeatureCode1, Heater.FeatureValue1);
                if (Heater.HasFeature2) fs.SetFeatureByName(Heater.FeatureCode2, Heater.FeatureValue2);
                if (Heater.HasFeature3) fs.SetFeatureByName(Heater.FeatureCode3, Heater.FeatureValue3);
                if (Heater.HasFeatureHeatStage) fs.SetFeatureByName(Heater.FeatureCodeHeatStage, Heater.FeatureValueHeatStage);
                // Only the auxiliary feature codes are written for the part load heater.
                if (AuxiliaryHeater != null)
                {
                    if (AuxiliaryHeater.HasFeatureAuxiliaryHeat1) fs.SetFeatureByName(AuxiliaryHeater.FeatureCodeAuxiliaryHeat1, AuxiliaryHeater.FeatureValueAuxiliaryHeat1);
                    if (AuxiliaryHeater.HasFeatureAuxiliaryHeat2) fs.SetFeatureByName(AuxiliaryHeater.FeatureCodeAuxiliaryHeat2, AuxiliaryHeater.FeatureValueAuxiliaryHeat2);
                }
            }
        }

        private HeatStagingAvailability GetMainHeaterStagingAvailability(Heater heaterSelected)
        {
            HeatStagingAvailability = new HeatStagingAvailability();
            // Lists the non-modulating, non-auxiliary-only heaters with the same input capacity as
            // the given heater, each as an option carrying the feature pairs its HasFeature flags
            // allow.
            List<Heater> availableOptions = AvailableHeaters.Where(h => h.IsSameInputCapacity(heaterSelected) && !h.IsModulating && !h.IsAuxiliaryHeaterOnly).ToList();
            HeatStagingAvailability result = new HeatStagingAvailability();

            foreach (Heater h in availableOptions)
            {
                HeatingStagingOption heatingStagingOption = new HeatingStagingOption()
                {
                    NominalInputCapacity = h.CapacityInput,
                    CapacityUnits = h.CapacityUnits,
                    NumberOfStages = h.Stages,
                };

                if (h.HasFeature1) heatingStagingOption.FeatureOptionPairs[h.FeatureCode1] = h.FeatureValue1;
                if (h.HasFeature2) heatingStagingOption.FeatureOptionPairs[h.FeatureCode2] = h.FeatureValue2;
                if (h.HasFeature3) heatingStagingOption.FeatureOptionPairs[h.FeatureCode3] = h.FeatureValue3;
                if (h.HasFeatureHeatStage) heatingStagingOption.FeatureOptionPairs[h.FeatureCodeHeatStage] = h.FeatureValueHeatStage;

                result.MainHeaters.Add(heatingStagingOption);
            }

            return result;
        }

        /// <summary>
        /// Pairs part load heaters with the main options whose staging can produce the part load
        /// capacity, then returns the same availability object after pruning main options left
        /// without any pairing. The ref flag is only ever set to true here, so the caller must
        /// initialize it.
        /// </summary>
        private HeatStagingAvailability GetAuxiliaryHeatStaging(double partialLoadHeaterCapacityInput, HeatStagingAvailability heatStagingAvailability, ref bool isReductedSizeHeaterValid)
        {
            // Expects at least one main option; the first one's capacity selects the full load
            // candidates.
            double capacityMain = heatStagingAvailability.MainHeaters.First().NominalInputCapacity;

            List<Heater> availableOptionsFullLoad = AvailableHeaters.Where(h => h.IsSameInputCapacity(capacityMain) && !h.IsModulating && h.StageCapacities.Count > 0).ToList();


            /*add aux heater data into heatingstagingoption */
            List<Heater> availableOptionsPartialLoad = AvailableHeaters.Where(h => h.IsSameInputCapacity(partialLoadHeaterCapacityInput) && !h.IsModulating && h.HasFeatureAuxiliaryHeat).ToList();
            foreach (Heater heaterAux in availableOptionsPartialLoad)
            {
                HeatingStagingOption auxHeatingStagingOption = new HeatingStagingOption()
                {
                    NominalInputCapacity = heaterAux.CapacityInput,
                    CapacityUnits = heaterAux.CapacityUnits,
                    NumberOfStages = heaterAux.Stages,
                };

                if (heaterAux.HasFeatureAuxiliaryHeat1)
                {
                    auxHeatingStagingOption.FeatureOptionPairs.Add(heaterAux.FeatureCodeAuxiliaryHeat1, heaterAux.FeatureValueAuxiliaryHeat1);
                }
                if (heaterAux.HasFeatureAuxiliaryHeat2)
                {
                    auxHeatingStagingOption.FeatureOptionPairs.Add(heaterAux.FeatureCodeAuxiliaryHeat2, heaterAux.FeatureValueAuxiliaryHeat2);
                }

                // A full load heater matches when its stage at the part load heater's stage count
                // equals the part load capacity; a 2-stage part load heater at 100 matches stage
                // capacities 50, 100, 150 because index 1 holds 100.
                List<Heater> matchingFullLoadHeaters = availableOptionsFullLoad.Where(h => h.StageCapacities.Count >= heaterAux.Stages && Math.Round(h.StageCapacities[heaterAux.Stages - 1], 1) == Math.Round(partialLoadHeaterCapacityInput)).ToList();
                foreach (Heater heaterMatching in matchingFullLoadHeaters)
                {
                    // The main option is found by capacity text and stage count; SingleOrDefault
                    // throws if two options share both.
                    HeatingStagingOption mainHeatSizes = heatStagingAvailability.MainHeaters.SingleOrDefault(o => o.HeaterSize == heaterMatching.CapacityInput.ToString() && o.NumberOfStages == heaterMatching.Stages);

                    if (mainHeatSizes != null)
                    {
                        mainHeatSizes.AuxiliaryHeaters ??= new List<HeatingStagingOption>();
                        mainHeatSizes.AuxiliaryHeaters.Add(auxHeatingStagingOption);
                        isReductedSizeHeaterValid = true; //expected case. There must be a match for one of the full load heaters for this to be valid.
                    }
                }
            }

            //Remove any full load heaters that had 0 valid matches.
            for (int i = heatStagingAvailability.MainHeaters.Count - 1; i > -1; i--)
            {
                // Walking backwards keeps the remaining indexes valid after RemoveAt.
                HeatingStagingOption heater = heatStagingAvailability.MainHeaters[i];
                if (heater.AuxiliaryHeaters == null || heater.AuxiliaryHeaters.Count == 0)
                {
                    heatStagingAvailability.MainHeaters.RemoveAt(i);
                }
            }


            return heatStagingAvailability;
        }

        // helper for output
        internal HeatStagingAvailability GetAllHeatStagingAvailability(FeatureString fs, PerformanceDAO dao)
        {
            // Only heaters usable as main heat with positive input capacity are offered;
            // auxiliary-only heaters appear later as AddAuxHeaters children.
            List<Heater> heaters = AvailableHeaters.Where(h => !h.IsAuxiliaryHeaterOnly && h.CapacityInput > 0).ToList();
            HeatStagingAvailability availability = new HeatStagingAvailability()
            {
                MainHeatersBySize = new Dictionary<string, List<HeatingStagingOption>>()
            };
            // One group per distinct input capacity; DistinctBy keeps the first heater of each
            // capacity, and its value names the group.
            List<Heater> dh = heaters.DistinctBy(h => h.CapacityInput).ToList();
            foreach (Heater distinctHeater in dh)
            {
                double d2 = distinctHeater.CapacityInput;
                List<HeatingStagingOption> heatingStagingOptions = new List<HeatingStagingOption>();
                foreach (Heater h in heaters)
                {
                    HeatingStagingOption option = new HeatingStagingOption()
                    {
                        NominalInputCapacity = h.CapacityInput,
                        CapacityUnits = h.CapacityUnits,
                        NumberOfStages = h.Stages,
                        IsModulating = h.IsModulating
                    };
                    // Every heater is rechecked against the group capacity with
                    // IsSameInputCapacity.
                    if (!h.IsSameInputCapacity(d2))
                    {
                        continue;
                    }
                    if (h.HasFeature1)
                    {
                        option.FeatureOptionPairs[h.FeatureCode1] = h.FeatureValue1;
                    }
                    if (h.HasFeature2)
                    {
                        option.FeatureOptionPairs[h.FeatureCode2] = h.FeatureValue2;
                    }
                    if (h.HasFeature3)
                    {
                        option.FeatureOptionPairs[h.FeatureCode3] = h.FeatureValue3;
                    }
                    if (h.HasFeatureHeatStage)
                    {
                        option.FeatureOptionPairs[h.FeatureCodeHeatStage] = h.FeatureValueHeatStage;
                    }
                    option.HeaterModel = h.Model;
                    string dispModeled = String.Empty;
                    // Modulating heaters show their heat stage code and value, and indirect gas
                    // heaters show output as a percentage of input; output 80 over input 100 gives
                    // 80.0%. The positive-capacity filter keeps the divisor above zero.
                    if (h.IsModulating)
                    {
                        dispModeled = $" ({h.FeatureCodeHeatStage}-{h.FeatureValueHeatStage})";
                    }
                    if (h is HeaterGasIndirect)
                    {
                        double percentageCapacity = Math.Round(100 * h.CapacityOutput / h.CapacityInput, 1);
                        dispModeled += $" {percentageCapacity:f1}%";
                    }
                    option.DisplayedHeaterModel = h.DisplayedHeaterModel + dispModeled;
                    // An option is valid only when its highest validation result is Info or
                    // Attention; anything else leaves IsValid false.
                    option.HeatSelectionValidation = new ValidationGroup(h.RunPostComponentPerformanceValidation(fs, dao));
                    if (option.HeatSelectionValidation.HighestValidationResult == ValidationEnum.Info || option.HeatSelectionValidation.HighestValidationResult == ValidationEnum.Attention)
                    {
                        option.IsValid = true;
                    }
                    // Auxiliary options are attached only when the module uses auxiliary heat;
                    // otherwise AuxiliaryHeaters stays unset.
                    AddAuxHeaters(fs, dao, option, h);
                    heatingStagingOptions.Add(option);
                    // Both lists are re-sorted after each add so options run from fewest to most
                    // stages; OrderBy is stable, so equal stage counts keep insertion order.
                    heatingStagingOptions = heatingStagingOptions.OrderBy((HeatingStagingOption o) => o.NumberOfStages).ToList();
                    availability.MainHeaters.Add(option);
                    availability.MainHeaters = availability.MainHeaters.OrderBy((HeatingStagingOption h) => h.NumberOfStages).ToList();
                }
                // The per-size list, keyed by the capacity's ToString text, holds only that
                // capacity's heaters, while MainHeaters collects every size.
                availability.MainHeatersBySize.Add(d2.ToString(), heatingStagingOptions);
                // Pairs keyed by an empty string are dropped from every main option, so feature
                // matching in SetDefaultHeaterOptions never uses them.
                availability.MainHeaters.ForEach(delegate (HeatingStagingOption o)
                {
                    o.FeatureOptionPairs.Remove(string.Empty);
                });
                availability.MainHeaters = availability.MainHeaters.OrderBy((HeatingStagingOption h) => h.NumberOfStages).ToList();
            }
            return availability;
        }

        private void AddAuxHeaters(FeatureString fs, PerformanceDAO dao, HeatingStagingOption mainHeaterOption, Heater heater)
        {
            // Attaches to one main option the auxiliary heaters it can pair with, each validated
            // and sorted by stage count; the list is replaced, not appended to.
            if (!DoesThisModuleUseAuxiliaryHeat(fs))
            {
                return;
            }
            // Candidates carry the auxiliary feature and have an input capacity no larger than the
            // main heater's, or one that IsSameInputCapacity treats as equal.
            List<Heater> auxHeaters = AvailableHeaters.Where((Heater h) => (h.IsSameInputCapacity(heater) || h.CapacityInput <= heater.CapacityInput) && h.HasFeatureAuxiliaryHeat).ToList();
            try
            {
                if (heater.IsModulating)
                {
                    // A modulating main heater pairs only with auxiliary heaters that have no
                    // stages.
                    auxHeaters = auxHeaters.Where((Heater h) => h.Stages <= 0).ToList();
                }
                else
                {
                    // A staged main heater pairs with non-modulating auxiliary heaters that have
                    // no more stage capacities than its stage count and are either empty or match
                    // its stage capacity at their own stage count. Stages 40, 80, 120 pair with a
                    // 2-stage auxiliary heater of 80. ToList runs the filter inside the try.
                    auxHeaters = auxHeaters.Where((Heater h) => !h.IsModulating && h.StageCapacities.Count <= heater.Stages && (h.IsEmptyAuxiliaryHeater || h.IsSameInputCapacity(heater.StageCapacities[h.Stages - 1]))).ToList();
                }
            }
            catch
            {
                // Any error from the filter, such as a stage index outside the main heater's list,
                // leaves only the empty auxiliary heaters.
                auxHeaters = auxHeaters.Where((Heater h) => h.IsEmptyAuxiliaryHeater).ToList();
            }
            mainHeaterOption.AuxiliaryHeaters = new List<HeatingStagingOption>();
            foreach (Heater h in auxHeaters)
            {
                HeatingStagingOption option = new HeatingStagingOption()
                {
                    NominalInputCapacity = h.CapacityInput,
                    CapacityUnits = h.CapacityUnits,
                    NumberOfStages = h.Stages,
                    IsModulating = h.IsModulating
                };
                if (h.HasFeatureAuxiliaryHeat1)
                {
                    option.FeatureOptionPairs[h.FeatureCodeAuxiliaryHeat1] = h.FeatureValueAuxiliaryHeat1;
                }
                if (h.HasFeatureAuxiliaryHeat2)
                {
                    option.FeatureOptionPairs[h.FeatureCodeAuxiliaryHeat2] = h.FeatureValueAuxiliaryHeat2;
                }
                option.HeaterModel = h.Model;
                string dispModeled = string.Empty;
                if (h.IsModulating)
                {
                    // Modulating auxiliary heaters show the second auxiliary feature when present,
                    // else the first.
                    string featureParam = h.FeatureCodeAuxiliaryHeat2 ?? h.FeatureCodeAuxiliaryHeat1;
                    string featureValue = h.FeatureValueAuxiliaryHeat2 ?? h.FeatureValueAuxiliaryHeat1;
                    dispModeled = $" ({featureParam}-{featureValue})";
                }
                option.DisplayedHeaterModel = h.DisplayedHeaterModel + dispModeled;
                option.HeatSelectionValidation = new ValidationGroup(h.RunPostComponentPerformanceValidation(fs, dao));
                if (option.HeatSelectionValidation.HighestValidationResult == ValidationEnum.Info || option.HeatSelectionValidation.HighestValidationResult == ValidationEnum.Attention)
                {
                    option.IsValid = true;
                }
                mainHeaterOption.AuxiliaryHeaters.Add(option);
            }
            // Sorted so the last entry has the most stages; the fallback in
            // SetDefaultHeaterOptions takes that last entry.
            mainHeaterOption.AuxiliaryHeaters = mainHeaterOption.AuxiliaryHeaters.OrderBy((HeatingStagingOption h) => h.NumberOfStages).ToList();
        }

        private void RunPerformanceForAllHeaters(UnitOperationMode mode, FeatureString fs)
        {
            // An empty list throws, because no option could be built from it.
            if (AvailableHeaters.Count == 0)
            {
                throw new DataNullException(fs, $"Could not find any heaters to choose from for the sizing calculation.");
            }

            foreach (Heater h in AvailableHeaters)
            {
                // Each candidate gets a new entering point from the Entering connection, with
                // flows updated by the configured methodology.
                h.AirStreamEntering = new AirStreamPoint(Entering.AirStreamPoint);
                if (Config.UseE4AirFlowMethodology)
                {
                    h.AirStreamEntering.UpdateFlowRates(AirStreamPointFlowInput.E4, Entering.AirStreamPoint.Airflow_SCFM);
                }
                else
                {
                    h.AirStreamEntering.UpdateFlowRates(AirStreamPointFlowInput.E3, Entering.AirStreamPoint.Airflow_SCFM);
                }

                h.CalculatePerformance(mode);

                // With UseMaximumCapacityHeaterCooling set, candidates keep the operating capacity
                // their calculation produced.
                if (!Flags.HasFlag(ModuleFlag.UseMaximumCapacityHeaterCooling))
                {
                    h.CapacityOperating = 0.00;
                }
            }
        }

        internal override List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            // Validation before performance delegates to the selected heater; with none selected
            // the list is empty.
            if (Heater != null)
            {
                return Heater.RunPrePerformanceValidation(fs, dao);
            }
            else
            {
                return new List<ValidationResult>();
            }
        }

        internal override List<ValidationResult> RunPostPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            List<ValidationResult> results = new List<ValidationResult>();
            // A missing or inactive heater yields an empty list; the module check gets the flag
            // saying whether the default had to move away from the feature string's heater.
            if (Heater?.IsComponentActive ?? false)
            {
                results.AddRange(Heater.RunPostComponentPerformanceValidation(fs, dao));
                results.AddRange(ValidationService.ValidateHeaterModulePostPerformance(didUserSelectedHeaterChange: DidUserSelectedHeaterChange));
                return results;
            }
            return results;
        }

        internal override void UpdateOperatingConditions(OperatingCondition oc)
        {
            // The Application field, not the module type, chooses between preheat and main heat
            // conditions; only preheat reads the sizing flag.
            if (Application == HeaterApplication.Preheat)
            {
                DesiredLeavingAirTemperature_F = oc.PreheatDesiredTemperature;
                UseElectricPreheatInHeatSizing = oc.UsePreheatForMainHeatSizing;
            }
            else
            {
                DesiredLeavingAirTemperature_F = oc.HeatDesiredTemperature;
            }
        }

        internal override ModuleOutput GetOutput()
        {
            // Without a heater, the output carries only module data.
            if (Heater == null)
            {
                return this.ConvertToOutput<ModuleHeaterOutput>();
            }
            // Direct-fire heaters of this type get their own output class; all others share
            // ModuleHeaterOutput.
            HeaterGasDirectMaxon h = Heater as HeaterGasDirectMaxon;
            if (h != null)
            {
                ModuleHeaterOutputDirectFire directFireOutput = ConvertToOutput<ModuleHeaterOutputDirectFire>();
                directFireOutput.Heater = h.ConvertToOutput();
                return directFireOutput;
            }
            ModuleHeaterOutput output = ConvertToOutput<ModuleHeaterOutput>();
            output.Heater = Heater.ConvertToOutput();
            return output;
        }

        internal override void LoadOperatingConditions(ModuleOperatingConditions oc)
        {
            // Null conditions leave the set point unchanged.
            if (oc != null)
            {
                DesiredLeavingAirTemperature_F = oc.GetDouble(ModuleInputs.PrimaryDesiredSupplyTemperature);
            }
        }

        private void SetDefaultHeaterOptions(FeatureString fs, HeatStagingAvailability options)
        {
            // Picks the defaults from the option that matches the feature string or, when it or
            // its auxiliary pairing fails, from the validated options. No options leaves the
            // defaults as they were.
            if (options.MainHeaters.Count == 0)
            {
                return;
            }
            // The first option's feature codes are the matching keys; an option matches when the
            // feature string holds the same value for every one of them, and only the first match
            // is used.
            List<string> features = options.MainHeaters.First().FeatureOptionPairs.Keys.ToList();
            List<HeatingStagingOption> heaterOptions = options.MainHeaters.Where(h => features.All(f => fs.FeatureByName(f) == h.FeatureOptionPairs[f])).ToList();
            HeatingStagingOption selectedHeater = heaterOptions.FirstOrDefault()?.CopyOf();

            bool isMainHerOk = selectedHeater?.IsValid ?? false;
            bool isAuxHerOk = false;
            bool isReheat = DoesThisModuleUseAuxiliaryHeat(fs);

            List<HeatingStagingOption> auxHeaterOptions = null;

            if (isReheat)
            {
                if (selectedHeater?.AuxiliaryHeaters?.Count > 0)
                {
                    // Auxiliary options are matched on the first code of the first auxiliary
                    // option; if none agree with the feature string, the main option is treated as
                    // not OK.
                    string auxFeatureKey = selectedHeater.AuxiliaryHeaters[0].FeatureOptionPairs.First().Key;
                    auxHeaterOptions = selectedHeater.AuxiliaryHeaters.Where(h => fs.FeatureByName(auxFeatureKey) == h.FeatureOptionPairs[auxFeatureKey]).ToList();
                    if (auxHeaterOptions.Count > 0)
                    {
                        isAuxHerOk = auxHeaterOptions.First().IsValid;
                        selectedHeater.AuxiliaryHeaters = auxHeaterOptions;
                    }
                    else
                    {
                        isMainHerOk = false;
                    }
                }
            }

            // The feature string's heater is kept when the main option is valid without auxiliary
            // heat, when both options are valid, or in HeatPump mode when the auxiliary option
            // alone is valid. With auxiliary heat, reaching here means the auxiliary list holds at
            // least one entry.
            if (isMainHerOk && !isReheat || (isMainHerOk && isAuxHerOk && isReheat) || ((OperatingMode == UnitOperationMode.HeatPump) && isAuxHerOk && isReheat))
            {
                AllHeatStagingAvailability.DefaultHeater = selectedHeater;

                var f = AvailableHeaters.Where(h => h.Model == selectedHeater.HeaterModel).ToList();
                // When several heaters share the model, the one whose heat stage value equals the
                // option's value for that heater's heat stage code is used.
                if (f.Count > 1)
                {
                    DefaultFullLoadHeater = f.FirstOrDefault(h => h.FeatureValueHeatStage == selectedHeater.FeatureOptionPairs[h.FeatureCodeHeatStage]);
                }
                else
                {
                    DefaultFullLoadHeater = f.FirstOrDefault();
                }

                if (isReheat)
                {
                    string modelAux = selectedHeater.AuxiliaryHeaters.First().HeaterModel;
                    DefaultAuxiliaryHeater = AvailableHeaters.FirstOrDefault(h => h.Model == modelAux);
                }
            }
            else
            {
                DidUserSelectedHeaterChange = true;
                // Options with Info as their highest result are preferred; Attention options are
                // used only when no Info option exists.
                List<HeatingStagingOption> heatingStagingOptions = options.MainHeaters.Where(m => m.HeatSelectionValidation.HighestValidationResult == ValidationEnum.Info).ToList();
                if (heatingStagingOptions.Count == 0)
                {
                    heatingStagingOptions = options.MainHeaters.Where(m => m.HeatSelectionValidation.HighestValidationResult == ValidationEnum.Attention).ToList();
                }

                if (isReheat)
                {
                    // These are the same objects held in options.MainHeaters, so their auxiliary
                    // lists are trimmed there too; AddAuxHeaters has given each a list whenever
                    // auxiliary heat is used.
                    foreach (HeatingStagingOption option in heatingStagingOptions)
                    {
                        option.AuxiliaryHeaters = option.AuxiliaryHeaters.Where(m => m.HeatSelectionValidation.HighestValidationResult == ValidationEnum.Info || m.HeatSelectionValidation.HighestValidationResult == ValidationEnum.Attention).ToList();
                    }

                    heatingStagingOptions = heatingStagingOptions.Where(h => h.AuxiliaryHeaters.Count > 0).ToList();
                }

                if (heatingStagingOptions.Count == 0)
                {
                    AllHeatStagingAvailability.HeatSelectionException = new PlatformException(fs, Error_NoValidHeaters); 
                    throw AllHeatStagingAvailability.HeatSelectionException;
                }

                HeatingStagingOption? chosenOption = null;
                foreach (HeatingStagingOption heater in heatingStagingOptions)
                {
                    // Options are tried in stage order, and the first whose model, plus heat stage
                    // value where the heater has one, resolves to an available heater wins. Its
                    // auxiliary heater comes from the last auxiliary option, which has the most
                    // stages.
                    DefaultFullLoadHeater = AvailableHeaters.FirstOrDefault(h => h.Model == heater.HeaterModel && (!h.HasFeatureHeatStage || (heater.FeatureOptionPairs.TryGetValue(h.FeatureCodeHeatStage, out string stage) && stage == h.FeatureValueHeatStage)));
                    if (isReheat)
                    {
                        var v = heater.AuxiliaryHeaters.Last();
                        string auxModel = v.HeaterModel;
                        DefaultAuxiliaryHeater = AvailableHeaters.FirstOrDefault(h => h.Model == auxModel);
                    }
                    if (DefaultFullLoadHeater != null)
                    {
                        chosenOption = heater;
                        break;
                    }
                }

                // Both defaults must resolve, or selection fails with a PlatformException that is
                // not stored on the availability.
                if (DefaultFullLoadHeater == null)
                {
                    throw new PlatformException(fs, $"No default full load heater available.");
                }

                if (DefaultAuxiliaryHeater == null && isReheat)
                {
                    throw new PlatformException(fs, $"No default part load heater available.");
                }

                AllHeatStagingAvailability.DefaultHeater = chosenOption;
                AllHeatStagingAvailability.DefaultHeater = AllHeatStagingAvailability.DefaultHeater.CopyOf();

                // The stored default's auxiliary list is cut down to the chosen auxiliary model.
                if(DefaultAuxiliaryHeater != null)
                {
                    AllHeatStagingAvailability.DefaultHeater.AuxiliaryHeaters = AllHeatStagingAvailability.DefaultHeater.AuxiliaryHeaters.Where(h => h.HeaterModel == DefaultAuxiliaryHeater.Model).ToList();
                }

            }
        }
    }
}
