/*
 * Chooses a heater for one air-handling module, runs its performance on the air entering the
 * module, and passes the resulting air on to the leaving connection while writing the chosen
 * heater's feature codes into the feature string. The configuration flag read in the constructor
 * picks one of two paths. In the user-selected path, every candidate is calculated up front, a
 * cached table of main and auxiliary staging options is built, and defaults are picked from it. In
 * the other path, FindHeater searches by leaving dry bulb and a smaller staging table is pruned
 * against an auxiliary capacity. Heater, FullLoadHeater, PartialLoadHeater and both staging tables
 * persist across CalculatePerformance calls for different operating modes until SetSelectedHeater
 * or RemoveSelectedHeaters replaces or clears them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Extension;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Performance.Heater;
using QUANOTO.Platform.Performance.Logging;
using QUANOTO.FeatureStrings;

using QUANOTO.Platform.DataAccess;

namespace QUANOTO.Platform.Performance.Module
{
    /// <summary>
    /// Owns exactly two connections, entering then leaving; the entering air point is read at the
    /// start of each calculation and the leaving point is replaced at the end.
    /// </summary>
    internal class ModuleHeater : ModuleBase
    {
        /// <summary>
        /// The entering air point is copied before use, so heater calculations never modify the
        /// connection itself.
        /// </summary>
        public ModuleConnection ModuleConnectionEntering { get; set; }

        /// <summary>
        /// Replaced with a fresh copy on every CalculatePerformance call rather than being updated
        /// in place.
        /// </summary>
        public ModuleConnection ModuleConnectionLeaving { get; set; }

        /// <summary>
        /// Returns null when no heater is currently selected, for example right after
        /// SetSelectedHeater clears Heater for an auxiliary selection.
        /// </summary>
        public override string GetHeaterName()
        {
            return this.Heater?.Model;
        }

        /// <summary>
        /// The heater whose performance, features and output represent the module. It can be null
        /// between calls, which makes the next CalculatePerformance select one.
        /// </summary>
        public IHeater Heater { get; set; }

        /// <summary>
        /// The candidate pool. Every search, staging table and default lookup in this class filters
        /// this list, so it must be assigned before any of them run.
        /// </summary>
        public List<IHeater> HeaterAvailableList { get; set; }

        /// <summary>
        /// Target leaving dry bulb. FindHeater uses it as the pass threshold, and
        /// SetModulatingCapacity uses it to turn a heater down.
        /// </summary>
        public double HeatDesiredTemperature { get; set; }

        /// <summary>
        /// When false, an electric heater in a free-cooling module passes the entering air straight
        /// through to the leaving connection.
        /// </summary>
        public bool UseElectricPreheatInHeatSizing { get; set; }

        /// <summary>
        /// Filled by SetDefaultHeater from the staging table and used when no full-load heater has
        /// been chosen yet.
        /// </summary>
        internal IHeater DefaultFullLoadHeater { get; set; }

        /// <summary>
        /// Filled by SetDefaultHeater only when the module uses auxiliary heat.
        /// </summary>
        internal IHeater DefaultPartialLoadHeater { get; set; }

        /// <summary>
        /// The main heater at full capacity. In the user-selected path, its leaving air is passed
        /// on whenever the partial-load heater does not apply.
        /// </summary>
        private IHeater FullLoadHeater { get; set; }

        /// <summary>
        /// The auxiliary or reduced-size heater. In the non-user path, a non-null value stops the
        /// reduced-size search from running again.
        /// </summary>
        internal IHeater PartialLoadHeater { get; set; }

        /// <summary>
        /// When true, FindHeater turns heaters down to HeatDesiredTemperature, both as a fallback
        /// when none validate and for the heater it finally picks.
        /// </summary>
        public bool ModulateHeaterToDesiredTemperature { get; set; }

        /// <summary>
        /// Set true when SetDefaultHeater cannot use the heater already encoded in the feature
        /// string, and reset by SetSelectedHeater. It is passed to the module's post-performance
        /// validation.
        /// </summary>
        internal bool DidUserSelectedHeaterChange { get; set; }

        /// <summary>
        /// Staging table for the non-user path. It is null when the heater has no stages or no
        /// auxiliary staging applies.
        /// </summary>
        public HeatStagingAvailability HeatStagingAvailability { get; set;}

        /// <summary>
        /// Staging table for the user-selected path. It is built once and reused until
        /// RemoveSelectedHeaters sets it back to null.
        /// </summary>
        public HeatStagingAvailability AllHeatStagingAvailability { get; set; }

        /// <summary>
        /// Only the RecipHeatDiv value changes behaviour here: together with peak preheating
        /// sizing, it makes the non-user path write the heater's auxiliary features.
        /// </summary>
        public HeatSizingMode UnitHeatSizing { get; internal set; } = HeatSizingMode.Modulating;


        /// <summary>
        /// Fixed for the module's lifetime; every public entry point branches on it.
        /// </summary>
        public readonly bool UseUserSelectedHeatMethodology;

        public ModuleHeater(PerformanceConfiguration config)
          : base(config)
        {
            // Each connection is tagged with its direction, and the same instances are placed in
            // ConnectionList below, so both views share one object.
            this.ModuleConnectionEntering = new ModuleConnection(ConnectionCharacteristicEnum.Entering);
            this.ModuleConnectionLeaving = new ModuleConnection(ConnectionCharacteristicEnum.Leaving);

            this.UseUserSelectedHeatMethodology = config.UseUserSelectedHeatMethodology;

            this.ConnectionList = new List<ModuleConnection>(2)
            {
                this.ModuleConnectionEntering,
                this.ModuleConnectionLeaving
            };
        }

        /// <summary>
        /// Sets the heater from a model name. In the user-selected path, several list entries can
        /// share a model and differ only in heat staging; the feature string's current stage value
        /// picks among them. If no entry matches that stage, or no entry has the model at all,
        /// Heater becomes null.
        /// </summary>
        public void SetSelectedHeater(FeatureString fs, string heaterModel, string auxHeaterModel = null)
        {
            if (UseUserSelectedHeatMethodology) {

                List<IHeater> availableHeaters = this.HeaterAvailableList.Where(h => h.Model == heaterModel).ToList();

                if (availableHeaters.Count > 1 && fs != null)
                {
                    // The stage code comes from the first matching entry, on the assumption that
                    // all entries of one model use the same stage feature code.
                    string stagingFeature = fs.FeatureByName(availableHeaters.First().FeatureCodeHeatStage);
                    this.Heater = availableHeaters.FirstOrDefault(h => h.FeatureValueHeatStage == stagingFeature);
                }
                else
                {
                    this.Heater = availableHeaters.FirstOrDefault();
                }

                // FullLoadHeater is kept even when Heater is cleared below. The next calculation
                // then looks it up again in HeaterAvailableList instead of falling back to the
                // default.
                this.FullLoadHeater = this.Heater;
                this.DidUserSelectedHeaterChange = false;

                // An auxiliary model sets the partial-load heater and clears Heater. That forces
                // CalculatePerformance to run the picking logic again, which restores Heater from
                // FullLoadHeater and keeps this PartialLoadHeater unless a staging selection
                // overrides it.
                if (auxHeaterModel != null)
                {
                    IHeater auxHeater = this.HeaterAvailableList.FirstOrDefault(h => h.Model == auxHeaterModel);
                    this.PartialLoadHeater = auxHeater;
                    this.Heater = null;
                }
            } else {

                // Captured before Heater is overwritten. The staging table is therefore built only
                // when no heater was selected before this call; changing from one model to another
                // keeps the existing table.
                bool shouldInitializeStagingAvailability = this.Heater == null;
                this.Heater = this.HeaterAvailableList.Where(h => h.Model == heaterModel).FirstOrDefault();
                this.FullLoadHeater = this.Heater;

                // NumberOfStages is nullable. A missing value and a value below 1 (0 for
                // modulating, or -1) both mean no staging table.
                if (this.Heater == null || this.Heater.NumberOfStages == null || this.Heater.NumberOfStages.Value < 1) {
                    this.HeatStagingAvailability = null;
                } else {
                    if (shouldInitializeStagingAvailability) {
                        this.HeatStagingAvailability = this.GetMainHeaterStagingAvailability(Heater, HeaterAvailableList);
                    }
                }
            }
           
        }
        /// <summary>
        /// Returns the module to an unselected state so the next calculation picks again.
        /// OperatingCapacity is restored to CapacityOutput, undoing the reductions and zeroing
        /// applied during earlier calculations.
        /// </summary>
        public void RemoveSelectedHeaters()
        {
            this.Heater = null;
            this.FullLoadHeater = null;
            this.PartialLoadHeater = null;
            this.HeatStagingAvailability = null;
            this.AllHeatStagingAvailability = null;
            
            // Covers the whole pool, not just the selected heaters, because
            // RunPerformanceForAllHeaters and FindHeater change every candidate.
            foreach (IHeater heater in this.HeaterAvailableList)
            {
                heater.OperatingCapacity = heater.CapacityOutput;
            }
        }
        /// <summary>
        /// Collects the heaters with the same input capacity as the selected one, compared after
        /// rounding to one decimal (30.04 and 30.0 both give 30.0). Modulating heaters with zero
        /// stages and auxiliary-only heaters are left out; a null stage count still passes the
        /// non-zero test.
        /// </summary>
        private HeatStagingAvailability GetMainHeaterStagingAvailability(IHeater selectedHeater, List<IHeater> availableHeaters)
        {
            IEnumerable<IHeater> modulatingHeaters = availableHeaters.Where(heater => Math.Round(heater.CapacityInput, 1) == Math.Round(selectedHeater.CapacityInput, 1) && heater.NumberOfStages != 0 && !heater.IsAuxiliaryHeaterOnly);
            HeatStagingAvailability availability = new HeatStagingAvailability();
            // The field is replaced with an empty instance here. Callers then overwrite it with
            // the returned object.
            this.HeatStagingAvailability = new HeatStagingAvailability();

            foreach (IHeater heater in modulatingHeaters)
            {
                HeatingStagingOption option = new HeatingStagingOption
                {
                    HeaterSize = heater.CapacityInput.ToString(),
                    NumberOfStages = heater.NumberOfStages ?? 0,  // Handle this case appropriately in your processing logic
                    FeatureOptionPairs = new Dictionary<string, string>(3)
                    {
                        [heater.FeatureCode1 ?? string.Empty] = heater.FeatureValue1 ?? string.Empty,
                        [heater.FeatureCode2 ?? string.Empty] = heater.FeatureValue2 ?? string.Empty,
                        [heater.FeatureCode3 ?? string.Empty] = heater.FeatureValue3 ?? string.Empty,
                        [heater.FeatureCodeHeatStage ?? string.Empty] = heater.FeatureValueHeatStage ?? string.Empty
                    }
                };
                availability.MainHeaters.Add(option);
            }

            // Strips the placeholder entry so that only real feature codes remain for matching
            // against the feature string.
            availability.MainHeaters.ForEach(o => o.FeatureOptionPairs.Remove(string.Empty));

            return availability;
        }

        /// <summary>
        /// Returns true only when no heater is selected. With a heater present, every remaining
        /// branch returns false, so re-picking in the user-selected path otherwise depends on the
        /// auxiliary-heat check at the call site.
        /// </summary>
        private bool DoWeNeedToPickAHeater()
        {
            bool doWeNeedToPickAHeater = false;

            if (this.Heater == null)
            {
                return true;
            }

            if (!HeaterAvailableList.Any(h => h.IsComponentActive))
            {
                return false;
            }
            
            if (OperatingMode != UnitOperationMode.HeatingPeakHeatingSizing && OperatingMode != UnitOperationMode.HeatingPeakPreHeatingSizing)
            {
                return false;
            }


            return doWeNeedToPickAHeater;
        }

        /// <summary>
        /// Auxiliary heat applies only to a HEAT module on a unit with electric or gas heat, and
        /// only in two cases: a heat pump in peak preheating sizing, or main heat used as reheat in
        /// cooling reheat sizing. It reads the stored OperatingMode, so it must run after
        /// CalculatePerformance has set that mode.
        /// </summary>
        private bool DoesThisModuleUseTheAuxHeater(FeatureString fs)
        {
            bool reheatSizeSelection = fs.UnitOptions.Has_MainHeatAsReheat && OperatingMode == UnitOperationMode.CoolingPeakReheatSizing;
            bool heatpumpHeatingSizeSelection = fs.UnitOptions.Has_HeatPump && OperatingMode == UnitOperationMode.HeatingPeakPreHeatingSizing;
            bool needsHeat = fs.UnitOptions.Has_ElectricHeat || fs.UnitOptions.Has_GasHeat;
            bool thisIsAHeatModule = ModuleTypeIdentifier == ModuleTypeEnum.HEAT;

            return (heatpumpHeatingSizeSelection || reheatSizeSelection) && needsHeat && thisIsAHeatModule;
        }

        /// <summary>
        /// One calculation pass for one operating mode. It ensures a heater is chosen, runs it on a
        /// copy of the entering air, decides which heater's leaving air the next module receives,
        /// and writes features. Results of a previous pass stay in the properties and influence
        /// this one.
        /// </summary>
        public override void CalculatePerformance(UnitOperationMode operatingMode, FeatureString fs, PerformanceDAO dao)
        {
            // Stored first because DoesThisModuleUseTheAuxHeater, DoWeNeedToPickAHeater and
            // SetDefaultHeater read the property rather than the argument.
            this.OperatingMode = operatingMode;

            AirStreamPoint enteringPoint = this.ModuleConnectionEntering.AirStreamPoint.CopyOf();

            // Read once so that every flow update in this pass uses the same setting.
            bool useE4Flows = this.PConfig.UseE4AirFlowMethodology;

            if (UseUserSelectedHeatMethodology)
            {
                // Every candidate is calculated at the current entering air before any choice, so
                // validation results in the staging table reflect this operating mode.
                this.RunPerformanceForAllHeaters(operatingMode, fs, dao, enteringPoint);
                

                bool usesAuxHeater = DoesThisModuleUseTheAuxHeater(fs);
                // If the Selected Heater is null, pick a heater automatically
                // If the current unit uses an auxiliary heat, always set the AllHeatStagingAvailability and its corresponding default heaters
                bool needToPickAHeater = this.DoWeNeedToPickAHeater() || usesAuxHeater;
                // With auxiliary heat, this block runs on every pass even when a heater is already
                // selected, so the partial-load heater is re-derived for each mode.
                if (needToPickAHeater)
                {
                    // Built once. Later passes reuse the table, including the validation results
                    // from the first mode that built it.
                    if (this.AllHeatStagingAvailability == null)
                    {
                        this.AllHeatStagingAvailability = this.GetAllHeatStagingAvailability(fs, dao);
                    }

                    // Fills the default heaters, or throws when no main option validates.
                    this.SetDefaultHeater(fs, this.AllHeatStagingAvailability);


                    // Use the first main heater by default unless the user selection changed the first main heater. If so, use the matching main heater instead
                    if (this.FullLoadHeater != null)
                    {
                        // Looks up the previous full-load heater by equality in the current list.
                        // The result is null if it is no longer a candidate.
                        this.Heater = this.HeaterAvailableList.FirstOrDefault(h => h.Equals(this.FullLoadHeater));
                    }
                    else
                    {
                        this.Heater = this.DefaultFullLoadHeater;
                        this.FullLoadHeater = this.Heater;
                    }

                    // If the unit uses auxiliary heats, try to pick an aux heater. Otherwise the partial heater will be null
                    if (usesAuxHeater)
                    {
                        // Use the first auxiliary heater by default unless the user selection changed the first auxiliary heater. If so, use the matching auxiliary heater instead
                        if (this.AllHeatStagingAvailability.SelectedHeater != null)
                        {
                            // Prefers the auxiliary heater recorded on the table's SelectedHeater,
                            // using the model of its first auxiliary option. First throws if that
                            // option list is empty or the model is not in the pool.
                            this.PartialLoadHeater = this.HeaterAvailableList.First(h => h.Model == this.AllHeatStagingAvailability.SelectedHeater.AuxiliaryHeaters.First().HeaterModel);
                        }
                        else
                        {
                            this.PartialLoadHeater = this.DefaultPartialLoadHeater;
                        }

                        // Size in heater cooling operations need to be ran on fullload
                        if (operatingMode != UnitOperationMode.HeatingPeakHeatingSizing)
                        {
                            // Outside peak heating sizing, the main heater runs at the auxiliary
                            // heater's output. For example, a 60 kW main heater with a 30 kW
                            // auxiliary heater gets OperatingCapacity 30.
                            this.Heater.OperatingCapacity = PartialLoadHeater.CapacityOutput;
                        }
                        // Hack for aux heat doing some size calcs in parent module
                        this.Heater.CalculatePerformance(operatingMode);
                    }
                }

                // Gives the heater its own copy so flow updates do not alter enteringPoint, which
                // is reused below.
                this.Heater.AirStreamEntering = enteringPoint.CopyOf();
                // With E4 flows, the copied point's flow rates are recomputed from the standard
                // volumetric flow.
                if (useE4Flows)
                {
                    this.Heater.AirStreamEntering.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetricFlowRate, enteringPoint.StandardVolumetricFlowRate);
                }
                else if (this.PConfig.UseE4AirFlowMethodology)
                {
                    this.Heater.AirStreamEntering.UpdateFlowRates(AirStreamPointFlowInputOption.DryBulb, enteringPoint.StandardVolumetricFlowRate);
                }

                // If we're modulating a free cooling heat, set the modulating capacity
                if (this.ModuleTypeIdentifier == ModuleTypeEnum.FREECOOL)
                {
                    this.Heater.SetModulatingCapacity(this.HeatDesiredTemperature, this.Heater.CapacityUnits);
                }

                // Calculate Performance
                this.Heater.CalculatePerformance(operatingMode);    // Do not do anything else after this. This module has been rerun already atleast once

                // An electric heater in a free-cooling module that is not used as preheat does not
                // change the air: the entering point is passed on unchanged.
                if (this.ModuleTypeIdentifier == ModuleTypeEnum.FREECOOL
                    && this.Heater is HeaterElectric // Direct expansion heas are electric
                    && !this.UseElectricPreheatInHeatSizing)
                {
                    enteringPoint = this.ModuleConnectionEntering.AirStreamPoint.CopyOf();
                }
                else if (this.PartialLoadHeater != null && operatingMode != UnitOperationMode.HeatingPeakHeatingSizing)   // Only use the partial load heater for sizes online
                {
                    enteringPoint = this.PartialLoadHeater.AirStreamLeaving.CopyOf();
                }
                else
                {
                    // For partial load cases, air streams will pass the unmodified air stream leaving and is handled by vforce
                    enteringPoint = this.FullLoadHeater.AirStreamLeaving.CopyOf();
                }

                // The leaving connection gets its own copy, so the heater's leaving point is not
                // shared with the next module.
                this.ModuleConnectionLeaving.AirStreamPoint = enteringPoint.CopyOf();
                // With E4 flows, the leaving point's flow rates are recomputed from the entering
                // connection's standard volumetric flow, keeping the flow equal across the module.
                if (useE4Flows && this.PConfig.UseE4AirFlowMethodology)
                {
                    this.ModuleConnectionLeaving.AirStreamPoint.UpdateFlowRates(AirStreamPointFlowInputOption.Enthalpy, this.ModuleConnectionEntering.AirStreamPoint.StandardVolumetricFlowRate);
                }

                // Special Sizing selection has already been handled from inside of the heater object
                if (operatingMode != UnitOperationMode.CoolingPeakCoolingSizing)
                {
                    if (this.Heater.HasFeature1)
                    {
                        fs.SetFeatureByName(this.Heater.FeatureCode1, this.Heater.FeatureValue1);
                    }
                    if (this.Heater.HasFeature2)
                    {
                        fs.SetFeatureByName(this.Heater.FeatureCode2, this.Heater.FeatureValue2);
                    }
                    if (this.Heater.HasFeature3)
                    {
                        fs.SetFeatureByName(this.Heater.FeatureCode3, this.Heater.FeatureValue3);
                    }
                    if (this.Heater.HasFeatureHeatStage)
                    {
                        fs.SetFeatureByName(this.Heater.FeatureCodeHeatStage, this.Heater.FeatureValueHeatStage);
                    }

                    // Feature Code Stage
                    if (this.PartialLoadHeater != null)
                    {
                        if (PartialLoadHeater.HasFeatureAuxiliaryHeat1)
                        {
                            fs.SetFeatureByName(PartialLoadHeater.FeatureCodeAuxiliaryHeat1, PartialLoadHeater.FeatureValueAuxiliaryHeat1);
                        }
                        if (PartialLoadHeater.HasFeatureAuxiliaryHeat2)
                        {
                            fs.SetFeatureByName(PartialLoadHeater.FeatureCodeAuxiliaryHeat2, PartialLoadHeater.FeatureValueAuxiliaryHeat2);
                        }
                    }

                }
            }
            else
            {
                // True only when this pass selected the heater. It gates the main feature writes,
                // so features are written once, at selection time.
                bool hasFeatureSetbeenAssigned = false;

                #region Make Sure we have a heater
                // Reset the heater to allow for fresh calculations
                if (this.Heater == null)
                {
                    hasFeatureSetbeenAssigned = true;
                    // FindHeater calculates every candidate and returns the smallest one that
                    // reaches HeatDesiredTemperature, or one sized like the largest valid heater
                    // if none does.
                    this.Heater = this.FindHeater(useE4Flows, operatingMode, fs, dao, enteringPoint, false);
                    this.FullLoadHeater = this.Heater;

                    // The staging table is built in two cases: a heat pump or reheat sizing with
                    // non-modulating electric heat in a HEAT module, or reheat sizing with
                    // non-modulating gas heat.
                    bool reheatSizeSelection = fs.UnitOptions.Has_MainHeatAsReheat && OperatingMode == UnitOperationMode.CoolingPeakReheatSizing;
                    bool needsHeatElectric = fs.UnitOptions.Has_ElectricHeat && !fs.UnitOptions.Has_ModulatingElectricHeat && this.ModuleTypeIdentifier == ModuleTypeEnum.HEAT;
                    bool needsHeatGas = fs.UnitOptions.Has_GasHeat && !fs.UnitOptions.Has_ModulatingGasHeat;

                    if (((fs.UnitOptions.Has_HeatPump || reheatSizeSelection) && needsHeatElectric) || (reheatSizeSelection && needsHeatGas))
                    {
                        this.HeatStagingAvailability = this.GetMainHeaterStagingAvailability(Heater, HeaterAvailableList);

                        // Outside peak heating sizing, the table is pruned to main options that
                        // have an auxiliary option at the main heater's own input capacity.
                        if (operatingMode != UnitOperationMode.HeatingPeakHeatingSizing)
                        {
                            bool _holder = false; //Needed for pass by reference. Smart block version of this method does not care about this output
                            this.HeatStagingAvailability = this.GetAuxiliaryHeatStaging(this.Heater.CapacityInput, this.HeatStagingAvailability, ref _holder);
                        }
                    }
                    else
                    {
                        this.HeatStagingAvailability = null;
                    }

                    if (this.Heater == null)
                    {
                        throw new DataNullException(fs, "Error on selecting a heater. Unable to update feature string.");
                    }
                    // Main features are written directly only when there is no staging table or
                    // the heater has zero input capacity. Otherwise the staging selection carries
                    // them. Cooling peak cooling sizing never writes here.
                    if ((operatingMode != UnitOperationMode.CoolingPeakCoolingSizing && (HeatStagingAvailability == null || this.Heater.CapacityInput == 0)) && hasFeatureSetbeenAssigned)
                    {
                        if (this.Heater.HasFeature1)
                        {
                            fs.SetFeatureByName(this.Heater.FeatureCode1, this.Heater.FeatureValue1);
                        }
                        if (this.Heater.HasFeature2)
                        {
                            fs.SetFeatureByName(this.Heater.FeatureCode2, this.Heater.FeatureValue2);
                        }
                        if (this.Heater.HasFeature3)
                        {
                            fs.SetFeatureByName(this.Heater.FeatureCode3, this.Heater.FeatureValue3);
                        }
                        if (this.Heater.HasFeatureHeatStage)
                        {
                            fs.SetFeatureByName(this.Heater.FeatureCodeHeatStage, this.Heater.FeatureValueHeatStage);
                        }
                    }
                    // The main heater's own auxiliary features are written in peak preheating
                    // sizing under RecipHeatDiv, or in reheat sizing when main heat is used as
                    // reheat.
                    if ((operatingMode == UnitOperationMode.HeatingPeakPreHeatingSizing && this.UnitHeatSizing == HeatSizingMode.RecipHeatDiv) || (operatingMode == UnitOperationMode.CoolingPeakReheatSizing && fs.UnitOptions.Has_MainHeatAsReheat))
                    {
                        if (this.Heater.HasFeatureAuxiliaryHeat1)
                        {
                            fs.SetFeatureByName(this.Heater.FeatureCodeAuxiliaryHeat1, this.Heater.FeatureValueAuxiliaryHeat1);
                        }
                        if (this.Heater.HasFeatureAuxiliaryHeat2)
                        {
                            fs.SetFeatureByName(this.Heater.FeatureCodeAuxiliaryHeat2, this.Heater.FeatureValueAuxiliaryHeat2);
                        }
                    }
                }
                #endregion


                // This is the accommodation for staged heat modules with a reduced size
                else if ((this.ModuleFlags & ModuleFlag.ModulateableForSizes) == ModuleFlag.ModulateableForSizes
                    && operatingMode != UnitOperationMode.PerformanceHeatingFullLoad
                    && this.PartialLoadHeater == null)
                {

                    // Find the heater that can accomodate the temp need
                    IHeater reducedSizeHeater = this.FindHeater(useE4Flows, operatingMode, fs, dao, enteringPoint, true);
                    // The reduced-size heater is chosen only among heaters with auxiliary features
                    // and an input capacity no larger than the main heater's. Storing it as
                    // PartialLoadHeater prevents this branch from running on later passes.
                    this.PartialLoadHeater = reducedSizeHeater;

                    // Finding an auxiliary heater must occur if we are using staged heat
                    bool isReductedSizeHeaterValid = false;
                    // A zero-capacity reduced heater means no auxiliary staging is needed. The
                    // table is dropped, and the main heater's features are written as the whole
                    // selection.
                    if (this.PartialLoadHeater.CapacityInput == 0)
                    {
                        HeatStagingAvailability = null;
                        isReductedSizeHeaterValid = true;

                        if (this.Heater.HasFeature1)
                        {
                            fs.SetFeatureByName(this.Heater.FeatureCode1, this.Heater.FeatureValue1);
                        }
                        if (this.Heater.HasFeature2)
                        {
                            fs.SetFeatureByName(this.Heater.FeatureCode2, this.Heater.FeatureValue2);
                        }
                        if (this.Heater.HasFeature3)
                        {
                            fs.SetFeatureByName(this.Heater.FeatureCode3, this.Heater.FeatureValue3);
                        }
                        if (this.Heater.HasFeatureHeatStage)
                        {
                            fs.SetFeatureByName(this.Heater.FeatureCodeHeatStage, this.Heater.FeatureValueHeatStage);
                        }
                    }
                    else if (HeatStagingAvailability == null)
                    {
                        // Its a modulatable heater with enough capacity for the reduced size. No auxHeats are needed. This is a valid workable heater
                        var auxilicaryHeaterWithCorrectCapacity = HeaterAvailableList.FirstOrDefault(h =>
                                                                            Math.Round(h.CapacityInput, 1) == Math.Round(reducedSizeHeater.CapacityInput, 1) &&
                                                                            h.NumberOfStages == 0 &&
                                                                            (h.HasFeatureAuxiliaryHeat1 
                                                                            || h.HasFeatureAuxiliaryHeat2));

                        // Without a staging table, the reduced capacity must be covered by a
                        // modulating heater: zero stages, the same rounded input capacity, and
                        // auxiliary features. If none exists, selection stops with an exception.
                        if(auxilicaryHeaterWithCorrectCapacity == null)
                        {
                            throw new DataNullException(fs, "Could not find a modulating auxiliary heater.");
                        }
                        isReductedSizeHeaterValid = true;
                    }
                    else
                    {
                        // Set the auxiliary heat models. Find out if anything is workable.
                        this.HeatStagingAvailability = GetAuxiliaryHeatStaging(reducedSizeHeater.CapacityInput, HeatStagingAvailability, ref isReductedSizeHeaterValid);
                    }

                    // An unusable combination does not throw. The error is logged and attached to
                    // the staging table, and the main options are cleared, so the calculation
                    // still completes for this mode.
                    if (!isReductedSizeHeaterValid)
                    {
                        var ex = new PlatformException(fs, "Could not find any heater / aux heater combinations that are compatible. Try modulating heat for more possible combinations.")
                        {
                            ExceptionType = PlatformExceptionType.Selection,
                            ErrorCode = PlatformExceptionCode.Limiting_Exceeded_Heat_Size,
                            OperatingMode = operatingMode,
                            Information = $"Heater kW: {this.Heater.CapacityInput} / Aux heater kW: {reducedSizeHeater.CapacityInput}"
                        };

                        LoggingHelper.LogError(this.PConfig.Logger, ex, ex.LoggerMessage());

                        HeatStagingAvailability.MainHeaters = null;
                        HeatStagingAvailability.HeatSelectionException = ex;
                    }

                    // Calculate Performance on this heater, but with reduced operating size for when we go to the next module
                    this.Heater.OperatingCapacity = reducedSizeHeater.CapacityOutput;
                    this.Heater.CalculatePerformance(operatingMode);

                    // Set Feature values for aux heater
                    if (operatingMode != UnitOperationMode.CoolingPeakCoolingSizing && isReductedSizeHeaterValid)
                    {
                        // Auxiliary features are written only when a workable combination was
                        // found and the mode is not cooling peak cooling sizing.
                        if (PartialLoadHeater.HasFeatureAuxiliaryHeat1)
                        {
                            fs.SetFeatureByName(PartialLoadHeater.FeatureCodeAuxiliaryHeat1, PartialLoadHeater.FeatureValueAuxiliaryHeat1);
                        }
                        if (PartialLoadHeater.HasFeatureAuxiliaryHeat2)
                        {
                            fs.SetFeatureByName(PartialLoadHeater.FeatureCodeAuxiliaryHeat2, PartialLoadHeater.FeatureValueAuxiliaryHeat2);
                        }
                    }
                }
                else
                {
                    // Existing selection: the same heater is recalculated on this pass's entering
                    // air.
                    this.Heater.AirStreamEntering = enteringPoint.CopyOf();
                    if (useE4Flows)
                    {
                        this.Heater.AirStreamEntering.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetricFlowRate, enteringPoint.StandardVolumetricFlowRate);
                    }
                    else if (this.PConfig.UseE4AirFlowMethodology)
                    {
                        this.Heater.AirStreamEntering.UpdateFlowRates(AirStreamPointFlowInputOption.DryBulb, enteringPoint.StandardVolumetricFlowRate);
                    }

                    // Modulate heat needs to pass back out the same AirStreamPoint as its connected to
                    if (operatingMode == UnitOperationMode.CoolingPeakCoolingSizing && this.ModuleTypeIdentifier == ModuleTypeEnum.FREECOOL)
                    {
                        // In this path, free-cooling modulation is applied only in cooling peak
                        // cooling sizing; the user-selected path applies it in every mode.
                        this.Heater.SetModulatingCapacity(this.HeatDesiredTemperature, this.Heater.CapacityUnits);
                    }

                    this.Heater.CalculatePerformance(operatingMode);

                }

                // Set the entering point to be the correct entering for this module, which includes recalculating AirflowPercentBypassed when mbh sizing that trickles down to fans
                // Freecooling is an exception, it doesnt need an adjustment to its entering dry bulb just because we are using e4 flows
                if (this.ModuleTypeIdentifier == ModuleTypeEnum.FREECOOL
                    && this.Heater is HeaterElectric // Direct exapnsion heaters are electric
                    && !this.UseElectricPreheatInHeatSizing)
                {
                    // Pass-through case, matching the user-selected path: the entering air is
                    // handed on unchanged.
                    enteringPoint = this.ModuleConnectionEntering.AirStreamPoint.CopyOf();
                }
                else
                {
                    // Otherwise, the main heater's leaving air is used, whatever capacity it was
                    // last calculated at.
                    enteringPoint = this.Heater.AirStreamLeaving.CopyOf();
                }

                this.ModuleConnectionLeaving.AirStreamPoint = enteringPoint.CopyOf();
                if (useE4Flows && this.PConfig.UseE4AirFlowMethodology)
                {
                    // Keeps the leaving flow equal to the entering connection's standard
                    // volumetric flow when E4 flows are on.
                    this.ModuleConnectionLeaving.AirStreamPoint.UpdateFlowRates(AirStreamPointFlowInputOption.Enthalpy, this.ModuleConnectionEntering.AirStreamPoint.StandardVolumetricFlowRate);
                }
            }
        }

        /// <summary>
        /// Attaches auxiliary options to main options and removes main options left without any.
        /// The flag is only ever set to true here, so the caller's initial value stands when
        /// nothing matches. MainHeaters must be non-empty, because its first option's size is read.
        /// </summary>
        private HeatStagingAvailability GetAuxiliaryHeatStaging(double partialLoadHeaterCapacityInput, HeatStagingAvailability heatStagingAvailability, ref bool isReductedSizeHeaterValid)
        {
            // Select The Auxiliary Staging For This Main Heater
            IEnumerable<IHeater> modulatingAuxiliaryHeaters = HeaterAvailableList
                .Where(h =>
                    (h.CapacityInput.ToString() == heatStagingAvailability.MainHeaters.First().HeaterSize) &&
                    h.NumberOfStages != 0 && h.StageCapacities.Count > 0);  // No point in adding capacities with zero stages. Its never a modulating aux heater

            // First find combinations where the aux heat capacity matches the required capacity
            var auxillicaryHeaters = HeaterAvailableList.Where(h =>
                                        Math.Round(h.CapacityInput, 1) == Math.Round(partialLoadHeaterCapacityInput, 1) &&
                                        h.NumberOfStages > 0 && (h.HasFeatureAuxiliaryHeat1 || h.HasFeatureAuxiliaryHeat2));

            // Auxiliary candidates must have the required capacity (rounded to one decimal), at
            // least one stage, and an auxiliary feature.
            foreach (var auxHeater in auxillicaryHeaters)
            {
                // Found a valid aux heater
                var auxStagingOption = new HeatingStagingOption()
                {
                    NumberOfStages = auxHeater.NumberOfStages.Value,
                    FeatureOptionPairs = new Dictionary<string, string>(),
                    HeaterSize = auxHeater.CapacityInput.ToString(),
                    AuxiliaryHeaters = null
                };

                // Feature pairs are added directly. Both auxiliary codes must differ when both are
                // present, since Add rejects a duplicate key.
                if (auxHeater.HasFeatureAuxiliaryHeat1)
                {
                    auxStagingOption.FeatureOptionPairs.Add(auxHeater.FeatureCodeAuxiliaryHeat1, auxHeater.FeatureValueAuxiliaryHeat1);
                }
                if (auxHeater.HasFeatureAuxiliaryHeat2)
                {
                    auxStagingOption.FeatureOptionPairs.Add(auxHeater.FeatureCodeAuxiliaryHeat2, auxHeater.FeatureValueAuxiliaryHeat2);
                }

                // The parent aux heat heater also needs to be a valid combination. So if we found an aux heater, look in the mainHeaterStages 
                // for the main heaters which contain the found aux heater combination (this happens because we only check staging capacity input
                foreach (var heater in modulatingAuxiliaryHeaters.Where(h => h.StageCapacities.Count() >= auxHeater.NumberOfStages && Math.Round(h.StageCapacities[auxHeater.NumberOfStages.Value - 1], 1) == Math.Round(partialLoadHeaterCapacityInput, 1)))
                {
                    // A main heater qualifies when its stage at index (auxiliary stages − 1) has
                    // the required capacity. For example, a 2-stage auxiliary heater at 20 kW
                    // matches main stage capacities [10, 20, 40], because index 1 is 20. The match
                    // is by size string and stage count; SingleOrDefault throws if two main
                    // options match.
                    var main = heatStagingAvailability.MainHeaters.SingleOrDefault(o => o.HeaterSize == heater.CapacityInput.ToString() && o.NumberOfStages == heater.NumberOfStages);
                    
                    if (main != null)
                    {
                        if (main.AuxiliaryHeaters == null)
                        {
                            main.AuxiliaryHeaters = new List<HeatingStagingOption>();
                        }

                        // The same auxiliary option object can be added to several main options,
                        // so later changes to it show up under each of them.
                        main.AuxiliaryHeaters.Add(auxStagingOption);

                        isReductedSizeHeaterValid = true;   // One of these is valid
                    }
                }
            }

            // All main heaters should hae accompanying aux heater stages, since sometimes a main heater doesnt have any aux heat coils attached, 
            // we need to clean up those combinations since they arent valid
            for(int i = heatStagingAvailability.MainHeaters.Count - 1; i > -1; i--)
            {
                // Walks backwards so that RemoveAt does not shift entries that have not been
                // checked yet.
                var heater = heatStagingAvailability.MainHeaters[i];

                if (heater.AuxiliaryHeaters == null || heater.AuxiliaryHeaters.Count == 0)
                {
                    heatStagingAvailability.MainHeaters.RemoveAt(i);
                }
            }

            // Returns the same instance it was given, modified in place.
            return heatStagingAvailability;
        }

        /// <summary>
        /// Builds the table the user-selected path works from. Each main option carries validation
        /// results and, when auxiliary heat applies, its compatible auxiliary options. The local
        /// functions capture fs and dao for validation.
        /// </summary>
        public HeatStagingAvailability GetAllHeatStagingAvailability(FeatureString fs, PerformanceDAO dao)
        {
            HeatStagingAvailability GetAllHeaterStagingAvailability(List<IHeater> availableHeaters)
            {
                HeatStagingAvailability availability = new HeatStagingAvailability();

                // Groups options under the input capacity as text, alongside a flat MainHeaters
                // list that spans all capacities.
                availability.MainHeatersBySize = new();

                // Group Heaters By Size. We need main heaters to have the exact same capacity and the information in that capacity combination i.e. what auxiliary heaters we can use
                foreach (IHeater heaterOfSize in availableHeaters.DistinctBy(h => h.CapacityInput).ToList())
                {
                    // One group per distinct input capacity; the input is already sorted ascending
                    // by capacity.
                    double key = heaterOfSize.CapacityInput;

                    List<HeatingStagingOption> availableOptions = new();

                    // Add configuration of modulating
                    foreach (IHeater hc in availableHeaters)
                    {
                        // An option object is created for each heater, but only heaters whose
                        // capacity equals the group key are filled in and kept.
                        HeatingStagingOption option = new HeatingStagingOption()
                        {
                            HeaterSize = hc.CapacityInput.ToString(),
                            NumberOfStages = hc.NumberOfStages ?? 0,  // Handle this case appropriately in your processing logic
                            FeatureOptionPairs = new Dictionary<string, string>(3)
                        };

                        if (key == hc.CapacityInput)
                        {
                            // A null stage count gives false here, because only an exact 0 counts
                            // as modulating.
                            option.IsModulating = hc.NumberOfStages == 0;

                            // Null codes collapse into the empty key; the filter below drops pairs
                            // with a blank key or a blank value.
                            option.FeatureOptionPairs[hc.FeatureCode1 ?? string.Empty] = hc.FeatureValue1 ?? string.Empty;
                            option.FeatureOptionPairs[hc.FeatureCode2 ?? string.Empty] = hc.FeatureValue2 ?? string.Empty;
                            option.FeatureOptionPairs[hc.FeatureCode3 ?? string.Empty] = hc.FeatureValue3 ?? string.Empty;
                            option.FeatureOptionPairs[hc.FeatureCodeHeatStage ?? string.Empty] = hc.FeatureValueHeatStage ?? string.Empty;

                            option.FeatureOptionPairs = option.FeatureOptionPairs
                                .Where(pair => !string.IsNullOrWhiteSpace(pair.Key) && !string.IsNullOrWhiteSpace(pair.Value))
                                .ToDictionary(pair => pair.Key, pair => pair.Value);

                            option.HeaterModel = hc.Model;

                            string append = string.Empty;
                            if (hc.NumberOfStages == 0)
                            {
                                // Modulating entries get their heat-stage code and value appended
                                // to the displayed model, which distinguishes them from staged
                                // entries of the same model.
                                append = $" ({hc.FeatureCodeHeatStage}-{hc.FeatureValueHeatStage})";
                            }

                            option.DisplayedHeaterModel = hc.DisplayedHeaterModel + append;

                            #region Validate Options
                            // Validation uses the performance already calculated in
                            // RunPerformanceForAllHeaters. Pass and CustomerAckRequired both count
                            // as a valid heater.
                            option.HeatSelectionValidation = new ValidationGroup(hc.RunPostComponentPerformanceValidation(fs, dao));

                            if (option.HeatSelectionValidation.HighestValidationResult == ValidationEnum.Pass ||
                                 option.HeatSelectionValidation.HighestValidationResult == ValidationEnum.CustomerAckRequired)
                            {
                                option.IsValidHeater = true;
                            }
                            #endregion

                            #region Add Auxiliary Heat

                            // Find any associated aux heats
                            this.AddAuxHeaters(option, hc);

                            // The group list is re-sorted by stage count after each add, so the
                            // front end sees staging in ascending order.
                            availableOptions.Add(option);

                            // Sort the staging amounts for front-end purposes
                            availableOptions = availableOptions.OrderBy(s => s.NumberOfStages).ToList();
                            // OrderBy is stable, so options with equal stage counts keep capacity
                            // order. SetDefaultHeater therefore tries the smallest capacity first
                            // within a stage count.
                            availability.MainHeaters.Add(option);
                            availability.MainHeaters = availability.MainHeaters.OrderBy(s => s.NumberOfStages).ToList();

                            #endregion

                        }
                    }

                    // The group key is the same text form that HeaterSize uses.
                    availability.MainHeatersBySize.Add(Convert.ToString(key), availableOptions);

                    // Sanitize the options of garbage empty keys if any, and save final product
                    availability.MainHeaters.ForEach(o => o.FeatureOptionPairs.Remove(string.Empty));
                    // Re-sorts after the placeholder keys are removed; the stage order is
                    // unchanged.
                    availability.MainHeaters = availability.MainHeaters.OrderBy(mainHeater => mainHeater.NumberOfStages).ToList();
                }

                return availability;
            }

            // helper
            void AddAuxHeaters(HeatingStagingOption mainHeaterOption, IHeater mainHeater)
            {
                // When the module does not use auxiliary heat, the option's AuxiliaryHeaters is
                // left untouched.
                if (!this.DoesThisModuleUseTheAuxHeater(fs))
                {
                    return;
                }

                // Candidates are heaters with auxiliary features whose rounded capacity is no
                // larger than the main heater's; the main heater itself can be one of them.
                List<IHeater> auxillicaryHeaters = this.HeaterAvailableList.Where(h => Math.Round(h.CapacityInput, 1) <= Math.Round(mainHeater.CapacityInput, 1) && (h.HasFeatureAuxiliaryHeat1 || h.HasFeatureAuxiliaryHeat2)).ToList();
                try
                {
                    // A modulating main heater accepts only auxiliary heaters with zero or
                    // negative stages; null is excluded. A staged main heater needs the stage
                    // capacity at index (auxiliary stages − 1) to equal the auxiliary capacity.
                    // For example, main stages [15, 30, 45] accept a 2-stage 30 kW auxiliary
                    // heater. A stage count of -1 skips the capacity check.
                    if (mainHeater.NumberOfStages == 0)
                    {
                        // Modulating filters are less restrictive
                        auxillicaryHeaters = auxillicaryHeaters.Where(h => h.NumberOfStages <= 0).ToList();
                    }
                    else
                    {
                        // Look for auxilicary heater combinations that make sense. I.e. one where the main heater has a stage capacity that's equal to the auxHeaters capacity
                        auxillicaryHeaters = auxillicaryHeaters.Where(h => h.NumberOfStages != 0 && h.StageCapacities.Count() <= mainHeater.NumberOfStages && (h.NumberOfStages != -1 ? Math.Round(mainHeater.StageCapacities[h.NumberOfStages.Value-1],1) == Math.Round(h.CapacityInput,1) : true)).ToList();
                    }
                }
                catch
                {
                    // If filtering throws, for example on an out-of-range stage index, only
                    // heaters with stage count -1 are kept.
                    auxillicaryHeaters = auxillicaryHeaters.Where(h => h.NumberOfStages.GetValueOrDefault() == -1).ToList();
                }

                // Replaces any earlier list, so calling this again for the same option does not
                // duplicate entries.
                mainHeaterOption.AuxiliaryHeaters = new();
                foreach (var auxHeater in auxillicaryHeaters)
                {
                    // Found a valid aux heater
                    var auxStagingOption = new HeatingStagingOption()
                    {
                        HeaterSize = auxHeater.CapacityInput.ToString(),
                        NumberOfStages = auxHeater.NumberOfStages ?? 0,
                        FeatureOptionPairs = new Dictionary<string, string>(3),
                        IsModulating = auxHeater.NumberOfStages == 0,
                        
                    };

                    // Same placeholder-key approach as for the main options, filtered just below.
                    auxStagingOption.FeatureOptionPairs[auxHeater.FeatureCodeAuxiliaryHeat1 ?? string.Empty] = auxHeater.FeatureValueAuxiliaryHeat1 ?? string.Empty;
                    auxStagingOption.FeatureOptionPairs[auxHeater.FeatureCodeAuxiliaryHeat2 ?? string.Empty] = auxHeater.FeatureValueAuxiliaryHeat2 ?? string.Empty;

                    auxStagingOption.HeaterModel = auxHeater.Model;

                    auxStagingOption.FeatureOptionPairs = auxStagingOption.FeatureOptionPairs
                        .Where(pair => !string.IsNullOrWhiteSpace(pair.Key) && !string.IsNullOrWhiteSpace(pair.Value))
                        .ToDictionary(pair => pair.Key, pair => pair.Value);

                    string append = string.Empty;
                    if (auxHeater.NumberOfStages == 0)
                    {
                        // The display suffix uses the second auxiliary code and value when
                        // present, otherwise the first.
                        string auxCode = auxHeater.FeatureCodeAuxiliaryHeat2 ?? auxHeater.FeatureCodeAuxiliaryHeat1;
                        string auxValue = auxHeater.FeatureValueAuxiliaryHeat2 ?? auxHeater.FeatureValueAuxiliaryHeat1;
                        append = $" ({auxCode}-{auxValue})";
                    }

                    auxStagingOption.DisplayedHeaterModel = auxHeater.DisplayedHeaterModel + append;


                    #region Validate Options
                    // Auxiliary options are validated the same way as main options and marked
                    // valid on Pass or CustomerAckRequired.
                    auxStagingOption.HeatSelectionValidation = new ValidationGroup(auxHeater.RunPostComponentPerformanceValidation(fs, dao));

                    if (auxStagingOption.HeatSelectionValidation.HighestValidationResult == ValidationEnum.Pass ||
                         auxStagingOption.HeatSelectionValidation.HighestValidationResult == ValidationEnum.CustomerAckRequired)
                    {
                        auxStagingOption.IsValidHeater = true;
                    }
                    #endregion

                    mainHeaterOption.AuxiliaryHeaters.Add(auxStagingOption);
                    // Kept sorted by stage count. SetDefaultHeater's fallback takes the last
                    // entry, which is the highest stage count.
                    mainHeaterOption.AuxiliaryHeaters = mainHeaterOption.AuxiliaryHeaters.OrderBy(s => s.NumberOfStages).ToList();
                }

                // Sort in case a heater went from stage 2 to modulating
                mainHeaterOption.AuxiliaryHeaters = mainHeaterOption.AuxiliaryHeaters.OrderBy(s => s.NumberOfStages).ToList();
            }

            // These are all the available heaters that are no auxilicary heat only, and to keep things clean we should filter out heaters that have invalid validation messages on their standard operating condition ***
            List<IHeater> validHeaters = this.HeaterAvailableList.Where(h => !h.IsAuxiliaryHeaterOnly).ToList().Where(h => h.CapacityInput > 0).ToList().OrderBy(h => h.CapacityInput).ToList();

            // The input excludes auxiliary-only heaters and those with non-positive input
            // capacity, and is ordered by ascending capacity, which fixes the order of groups and
            // of tied options.
            return GetAllHeaterStagingAvailability(validHeaters);
        }

        /// <summary>
        /// Run Heat Performance for all heaters up front. Needed this way for running multiple sizes use cases
        /// 
        /// This should include the calculation of the aux heat in heat pumps
        /// </summary>
        /// <param name="operatingMode"></param>
        /// <param name="fs"></param>
        /// <param name="dao"></param>
        /// <param name="enteringAir"></param>
        /// <exception cref="PlatformException"></exception>
        internal void RunPerformanceForAllHeaters(UnitOperationMode operatingMode, FeatureString fs, PerformanceDAO dao, AirStreamPoint enteringAir)
        {
            // An empty pool throws before any calculation.
            if (this.HeaterAvailableList.Count == 0)
            {
                throw new PlatformException(fs, "Could not find any heaters to choose from for the sizing calculation.");
            }

            // Each heater gets its own copy of the entering air, so one heater's calculation
            // cannot change another's input.
            this.HeaterAvailableList.ForEach(h =>
            {
                // Set the working point. Calculate Performance
                h.AirStreamEntering = enteringAir.CopyOf();
                // Flow rates are recomputed from the standard volumetric flow with E4, or on the
                // dry-bulb basis otherwise.
                if (this.PConfig.UseE4AirFlowMethodology)
                {
                    h.AirStreamEntering.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetricFlowRate, enteringAir.StandardVolumetricFlowRate);
                }
                else
                {
                    h.AirStreamEntering.UpdateFlowRates(AirStreamPointFlowInputOption.DryBulb, enteringAir.StandardVolumetricFlowRate);
                }

                h.CalculatePerformance(operatingMode);

                // Constant Volume wants to use the functional max of the heater and not the calcualted design size of the heater we way
                if (!this.ModuleFlags.HasFlag(ModuleFlag.Modulateable))
                {
                    // Modules without the Modulateable flag zero OperatingCapacity after the run;
                    // RemoveSelectedHeaters restores it to CapacityOutput.
                    h.OperatingCapacity = 0;
                }
            });
        }

        /// <summary>
        /// Delegates to the selected heater, or reports nothing when none is selected.
        /// </summary>
        public override List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            if (this.Heater != null)
            {
                return this.Heater.RunPrePerformanceValidation(fs, dao);
            }
            return new List<ValidationResult>();
        }

        /// <summary>
        /// Runs only for a selected, active heater. It adds a module-level result that depends on
        /// whether the default selection replaced the user's heater.
        /// </summary>
        public override List<ValidationResult> RunPostPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            List<ValidationResult> results = new List<ValidationResult>();

            if (this.Heater != null && this.Heater.IsComponentActive)
            {
                results.AddRange(this.Heater.RunPostComponentPerformanceValidation(fs, dao));
                results.AddRange(ValidationService.ValidateHeaterModulePostPerformance(DidUserSelectedHeaterChange));
            }

            return results;
        }

        /// <summary>
        /// Without a heater, the output contains only module data. A direct-fire heater adds burner
        /// application and geometry; any other heater uses the generic heater output.
        /// </summary>
        public override ModuleOutput GetModuleOutput()
        {
            if (this.Heater == null)
            {
                return ModuleUtility.ConvertToOutput<ModuleHeaterOutput>(this);
            }

            HeaterGasDirectMaxon directFireHeater = this.Heater as HeaterGasDirectMaxon;
            if (directFireHeater != null)
            {
                ModuleHeaterOutputDirectFire output = ModuleUtility.ConvertToOutput<ModuleHeaterOutputDirectFire>(this);
                output.Heater = ModuleUtility.ConvertToOutput(directFireHeater);

                output.Heater.Application = directFireHeater.Application;
                output.Heater.BurnerLength_ft = directFireHeater.BurnerLength_ft;
                output.Heater.BurnerProfileWidth_in = directFireHeater.ProfileWidth_in;
                output.Heater.BurnerProfileHeight_in = directFireHeater.ProfileHeight_in;

                return output;
            }
            else
            {
                ModuleHeaterOutput output = ModuleUtility.ConvertToOutput<ModuleHeaterOutput>(this);
                output.Heater = ModuleUtility.ConvertToOutput(this.Heater);

                return output;
            }
        }

        /// <summary>
        /// A null argument leaves the previous target temperature in place.
        /// </summary>
        public override void LoadModuleOperatingConditions(ModuleOperatingConditions moduleOperatingConditions)
        {
            if (moduleOperatingConditions != null)
            {
                this.HeatDesiredTemperature = moduleOperatingConditions.GetDouble(ModuleInputs.HeatDischargeDryBulb);
            }
        }

        /// <summary>
        /// Returns null at once in the user-selected methodology. Otherwise it calculates every
        /// candidate, keeps the validated ones, and walks them by ascending capacity until one
        /// reaches the target. Siblings of that capacity are then filtered and chosen by stage. The
        /// result can still be null when every sibling fails with KickBackFail.
        /// </summary>
        private IHeater FindHeater(bool forceSCFM, UnitOperationMode operatingMode, FeatureString fs, PerformanceDAO dao,
            AirStreamPoint enteringAir, bool useAuxiliaryOnlyHeaters)
        {
            IHeater foundHeater = null;
            if (UseUserSelectedHeatMethodology) {
                return foundHeater;
            }

            if (this.HeaterAvailableList.Count == 0)
            {
                throw new PlatformException(fs, "Could not find any heaters to choose from for the sizing calculation.");
            }

            this.HeaterAvailableList.ForEach(h =>
            {
                // Set the working point. Calculate Performance
                h.AirStreamEntering = enteringAir.CopyOf();
                // Without forceSCFM or E4, the copied entering point is used as it is, with no
                // flow update.
                if (forceSCFM)
                {
                    h.AirStreamEntering.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetricFlowRate, enteringAir.StandardVolumetricFlowRate);
                }
                else if (this.PConfig.UseE4AirFlowMethodology)
                {
                    h.AirStreamEntering.UpdateFlowRates(AirStreamPointFlowInputOption.DryBulb, enteringAir.StandardVolumetricFlowRate);
                }

                h.CalculatePerformance(operatingMode);
            });

            // Sort the models by capacity
            List<IHeater> availableHeaters = this.HeaterAvailableList.OrderBy(h => h.CapacityInput).ToList();

            // Remove any invalid heaters
            List<IHeater> validHeaters = availableHeaters.Where(h => h.RunPostComponentPerformanceValidation(fs, dao).All(r => r.Status == ValidationEnum.Pass || r.Status == ValidationEnum.CustomerAckRequired)).ToList().DistinctBy(h => h.CapacityInput).ToList();

            // Valid means every post-validation result is Pass or CustomerAckRequired, keeping one
            // heater per input capacity. In auxiliary mode, candidates are further limited to
            // those with auxiliary features and no more capacity than the current Heater.
            if (useAuxiliaryOnlyHeaters)
            {
                validHeaters = validHeaters.Where(h => h.HasFeatureAuxiliaryHeat1 || h.HasFeatureAuxiliaryHeat2).ToList().Where(s => s.CapacityInput <= this.Heater.CapacityInput).ToList();
            }

            // Fallback: turn every heater down to the target and revalidate. This time only Pass
            // results count.
            if (validHeaters.Count == 0 && this.ModulateHeaterToDesiredTemperature)
            {
                foreach (IHeater h in availableHeaters)
                {
                    h.SetModulatingCapacity(this.HeatDesiredTemperature, h.CapacityUnits);
                    h.CalculatePerformance(operatingMode);
                }

                validHeaters = availableHeaters.Where(h => h.RunPostComponentPerformanceValidation(fs, dao).All(r => r.Status == ValidationEnum.Pass)).ToList().DistinctBy(h => h.CapacityInput).ToList();
            }

            // The message names the type of the currently selected heater. When Heater is null,
            // only the discard pattern matches, so no type is named.
            if (validHeaters.Count == 0)
            {
                string heaterModuleType = this.Heater switch
                {
                    HeaterGasDirectMaxon => "direct fire ",
                    HeaterGasIndirect => "gas ",
                    HeaterElectric => "electric ",
                    _ => ""
                };
                PlatformException ex = new PlatformException($"There are no available valid {heaterModuleType}heaters for these operating conditions. Temp rise and/or discharge limits exceeded.") { ErrorCode = PlatformExceptionCode.Limiting_Exceeded, ExceptionType = PlatformExceptionType.Limiting, FeatureString = fs, OperatingMode = operatingMode };
                LoggingHelper.LogError(this.PConfig.Logger, ex, ex.LoggerMessage());
                throw ex;
            }

            // Find the lowest capacity that can meet the conditions, or the largest if none can
            IHeater defaultHeater = validHeaters.Last();

            // The default is the largest valid capacity. For example, with a 90° target and valid
            // heaters leaving at 80, 92 and 105, the 92 heater is chosen; if none reached 90, the
            // largest would be. A capacity whose siblings all fail moves the search to the next
            // capacity.
            foreach (IHeater heater in validHeaters)
            {
                if ((useAuxiliaryOnlyHeaters || !heater.IsAuxiliaryHeaterOnly) && (heater.AirStreamLeaving.DryBulb >= this.HeatDesiredTemperature || heater == defaultHeater))
                {
                    // Each time this runs, the fan needs to be rerun at runtime to get the bhp or power drawn from the selected heater
                    if (this.ModulateHeaterToDesiredTemperature)
                    {
                        // Turns the chosen capacity down to the target before its siblings are
                        // compared.
                        heater.SetModulatingCapacity(this.HeatDesiredTemperature, heater.CapacityUnits);
                        heater.CalculatePerformance(operatingMode);
                    }

                    // Siblings are all pool entries with this rounded capacity, which can differ
                    // in staging or auxiliary features.
                    var remainingHeaters = HeaterAvailableList.Where(h => Math.Round(h.CapacityInput, 1) == Math.Round(heater.CapacityInput, 1)).ToList();

                    List<IHeater> otherAvailableHeaters = new();
                    if (useAuxiliaryOnlyHeaters)
                    {
                        otherAvailableHeaters = remainingHeaters.Where(h => h.HasFeatureAuxiliaryHeat1 || h.HasFeatureAuxiliaryHeat2).ToList();
                    }
                    else
                    {
                        otherAvailableHeaters = remainingHeaters.Where(h => !h.IsAuxiliaryHeaterOnly).ToList();
                    }

                    // Any KickBackFail result excludes a sibling; the rest are ordered by
                    // heat-stage value as text.
                    var validPossibleHeaters = otherAvailableHeaters.Where(h => !h.RunPostComponentPerformanceValidation(fs, dao).Any(r => r.Status == ValidationEnum.KickBackFail)).OrderBy(h => h.FeatureValueHeatStage).ToList();

                    if (validPossibleHeaters.Any())
                    {
                        if (validPossibleHeaters.Count == 1)
                        {
                            foundHeater = validPossibleHeaters.First();
                        }
                        else if (heater.HasFeatureHeatStage)
                        {
                            // Default to the heat staging currently set in the feature string

                            string stagingFeature = fs.FeatureByName(heater.FeatureCodeHeatStage);
                            // Uses the stage already in the feature string; if none matches, the
                            // first sibling is used.
                            int defaultIndex = 0;
                            for (int i = 0; i < validPossibleHeaters.Count; i++)
                            {
                                if (validPossibleHeaters[i].FeatureValueHeatStage == stagingFeature)
                                {
                                    defaultIndex = i;
                                    break;
                                }
                            }

                            foundHeater = validPossibleHeaters[defaultIndex];
                        }
                        else
                        {
                            foundHeater = validPossibleHeaters.First();
                        }

                        // Stops at the first capacity that produced a heater, so larger capacities
                        // are never considered after a match.
                        break;
                    }
                }
            }

            // Null is possible here, and the non-user caller throws on it.
            return foundHeater;
        }

        /// <summary>
        /// Keeps the heater already encoded in the feature string if it, and its auxiliary heater
        /// when needed, validate. Otherwise it falls back to the first validating option and throws
        /// when none exists. It writes to AllHeatStagingAvailability, which the caller passes in as
        /// options.
        /// </summary>
        private void SetDefaultHeater(FeatureString fs, HeatStagingAvailability options)
        {
            // No main heaters available, slip out the back door silently. Exception will be
            // tossed later.
            if (options.MainHeaters.Count == 0)
            {
                return;
            }

            // Keys come from the first option. Every option is expected to carry all of them,
            // because the indexer below throws for a missing key.
            List<string> keys = options.MainHeaters[0].FeatureOptionPairs.Keys.Select(k => k).ToList();

            List<HeatingStagingOption> relevantStagingOptions = new List<HeatingStagingOption>();
            // An option is relevant only if each of its feature values equals the current value in
            // the feature string.
            foreach (HeatingStagingOption option in options.MainHeaters)
            {
                bool isOptionRelevant = true;

                foreach (string key in keys)
                {
                    isOptionRelevant = isOptionRelevant && fs.FeatureByName(key) == option.FeatureOptionPairs[key];
                }

                if (isOptionRelevant)
                {
                    relevantStagingOptions.Add(option);
                }
            }

            // Copied so that trimming its auxiliary list does not change the shared table.
            var selectedHeater = relevantStagingOptions.FirstOrDefault();
            if (selectedHeater != null)
            {
                selectedHeater = selectedHeater.CopyOf();
            }

            // Needs to be valid. If it has aux heat, then the aux heat needs to be valid too.
            bool defaultSelectedHeaterIsValid = selectedHeater != null && selectedHeater.IsValidHeater;
            bool auxDefaultSelectedHeaterIsValid = false;
            List<HeatingStagingOption> modifiedAuxTable = null;
            bool usesAuxHeater = DoesThisModuleUseTheAuxHeater(fs);
            if (usesAuxHeater && selectedHeater != null && selectedHeater.AuxiliaryHeaters != null && selectedHeater.AuxiliaryHeaters.Count > 0)
            {
                // The auxiliary feature key is taken from the first auxiliary option's first pair
                // and used to filter every auxiliary option against the feature string.
                string auxFeatureKey = selectedHeater.AuxiliaryHeaters[0].FeatureOptionPairs.First().Key;

                modifiedAuxTable = selectedHeater.AuxiliaryHeaters.Where(h => fs.FeatureByName(auxFeatureKey) == h.FeatureOptionPairs[auxFeatureKey]).ToList();

                if (modifiedAuxTable.Count > 0)
                {
                    auxDefaultSelectedHeaterIsValid = modifiedAuxTable.First().IsValidHeater;
                    selectedHeater.AuxiliaryHeaters = modifiedAuxTable;
                }
                else
                {
                    // An encoded main heater without a matching auxiliary option is treated as
                    // invalid, which forces the fallback.
                    defaultSelectedHeaterIsValid = false;
                }
            }


            // If valid, we need to pick a heater as default. Does not need an aux heater
            if ((defaultSelectedHeaterIsValid && !usesAuxHeater) || (defaultSelectedHeaterIsValid && auxDefaultSelectedHeaterIsValid && usesAuxHeater) || (OperatingMode == UnitOperationMode.HeatingPeakPreHeatingSizing && auxDefaultSelectedHeaterIsValid && usesAuxHeater))
                
            {
                // Accepted when the main heater is valid and either no auxiliary heat is used or
                // the auxiliary heater is valid too. In peak preheating sizing, a valid auxiliary
                // heater alone is enough.
                this.AllHeatStagingAvailability.DefaultHeater = selectedHeater;
                // Entries sharing a model are told apart by matching their heat-stage value
                // against the option's pair for that stage code.
                var defaultHeaterList = HeaterAvailableList.Where(h => h.Model == selectedHeater.HeaterModel).ToList();
                if (defaultHeaterList.Count <= 1)
                {
                    this.DefaultFullLoadHeater = defaultHeaterList.FirstOrDefault();
                }
                else
                {
                    this.DefaultFullLoadHeater = defaultHeaterList.FirstOrDefault(h => h.FeatureValueHeatStage == selectedHeater.FeatureOptionPairs[h.FeatureCodeHeatStage]);
                }

                if (usesAuxHeater)
                {
                    // The default auxiliary heater is the first pool entry with the model of the
                    // first remaining auxiliary option.
                    this.DefaultPartialLoadHeater = this.HeaterAvailableList.FirstOrDefault(h => h.Model == selectedHeater.AuxiliaryHeaters.First().HeaterModel);
                }
            }
            else
            {
                // Marks that the selection no longer matches the feature string; post-performance
                // validation reports this.
                this.DidUserSelectedHeaterChange = true;
                // Default Heater Choosing Time
                // Find Aux Heat Option Where the First Main Heater Doesnt have to Change
                List<HeatingStagingOption> validHeatStagingOptions = options.MainHeaters.Where(m => m.HeatSelectionValidation.HighestValidationResult == ValidationEnum.Pass).ToList();
                if (validHeatStagingOptions.Count == 0)
                {
                    validHeatStagingOptions = options.MainHeaters.Where(m => m.HeatSelectionValidation.HighestValidationResult == ValidationEnum.CustomerAckRequired).ToList();
                }
                if (usesAuxHeater)
                {
                    // Filter out main heat staging that doesnt have any valid aux heats
                    foreach (var option in validHeatStagingOptions)
                    {
                        // These options are the table's own objects, not copies, so invalid
                        // auxiliary entries are removed from AllHeatStagingAvailability itself.
                        option.AuxiliaryHeaters = option.AuxiliaryHeaters.Where(m => m.HeatSelectionValidation.HighestValidationResult == ValidationEnum.Pass || m.HeatSelectionValidation.HighestValidationResult == ValidationEnum.CustomerAckRequired).ToList();
                    }

                    validHeatStagingOptions = validHeatStagingOptions.Where(h => h.AuxiliaryHeaters.Count > 0).ToList();
                }

                // The exception is stored on the table before it is thrown, so it stays readable
                // afterwards.
                if (validHeatStagingOptions.Count == 0)
                {
                    this.AllHeatStagingAvailability.HeatSelectionException = new Exception("No Heaters currently meet design conditions temp rise or discharge limits exceeded.");
                    throw this.AllHeatStagingAvailability.HeatSelectionException;
                }

                // Only the first option is ever used, since both branches break. Its model and,
                // when the option has that heater's stage code, its stage value select the pool
                // entry.
                foreach (var Heater in validHeatStagingOptions)
                {
                    this.DefaultFullLoadHeater = this.HeaterAvailableList.FirstOrDefault(h => h.Model == Heater.HeaterModel && (!Heater.FeatureOptionPairs.TryGetValue(h.FeatureCodeHeatStage ?? string.Empty, out string stage) || stage == h.FeatureValueHeatStage));

                    if (!usesAuxHeater)
                    {
                        break;
                    }

                    // The last auxiliary option is taken, which is the highest stage count after
                    // sorting.
                    var auxModel = Heater.AuxiliaryHeaters.Last().HeaterModel;
                    this.DefaultPartialLoadHeater = this.HeaterAvailableList.FirstOrDefault(h => h.Model == auxModel);
                    break;  // One set of staged heaters met the criteria. We need to select this group!
                }

                this.AllHeatStagingAvailability.DefaultHeater = validHeatStagingOptions.FirstOrDefault();
                // A copy is stored so the trimming below leaves the option in MainHeaters intact.
                this.AllHeatStagingAvailability.DefaultHeater = this.AllHeatStagingAvailability.DefaultHeater.CopyOf();
                
                if (this.DefaultPartialLoadHeater != null)
                {
                    // The default's auxiliary list is narrowed to the chosen auxiliary model.
                    this.AllHeatStagingAvailability.DefaultHeater.AuxiliaryHeaters = this.AllHeatStagingAvailability.DefaultHeater.AuxiliaryHeaters.Where(m => m.HeaterModel == this.DefaultPartialLoadHeater.Model).ToList();
                }

                // Both defaults must exist before the caller uses them; missing ones throw here
                // instead of failing later.
                if (this.DefaultFullLoadHeater == null)
                {
                    throw new Exception("No default Full Load heater available.");
                }
                if (this.DefaultPartialLoadHeater == null && usesAuxHeater)
                {
                    throw new Exception("No default Part Load heater available.");
                }
            }
        }
    }
}
