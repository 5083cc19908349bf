using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Events;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Interface;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Extension;
using QUANOTO.Platform.Performance.Refrigeration;
using QUANOTO.Platform.Psychrometric;
using System;
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace QUANOTO.Platform.Performance.Unit
{
    public sealed partial class UnitManager
    {
        #region READ ONLY MEMBERS
        internal const string Error_HasFansToSelect = "The unit manager is expecting more fans to be selected before running performance.";
        internal const string Error_NotBuiltFans = "The unit has not been built so it is unknown if there are fans to be selected.";
        internal const string Error_NotBuiltMixedAir = "The unit has not been built so the mixed air cannot be calculated.";
        #endregion

        #region EVENT HANDLERS
        /// <summary>
        /// Will Be Invoked When Feature String Changes
        /// </summary>
        public EventHandler<DictionaryEventArgs> OnFeatureStringChangedEventHandler;
        /// <summary>
        /// Will Be Invoked When Feature String Condensing Unit Changes
        /// </summary>
        public EventHandler<DictionaryEventArgs> OnFeatureStringCondensingUnitChangedEventHandler;
        #endregion

        #region MEMBERS
        private HeatStagingAvailability allHeatStagingAvailability;
        private UnitBuilder Builder;
        // All Are Guaranteed At Lest Two In Count
        private List<OperatingCondition> Oc;
        private List<OperatingCondition> OcOriginal;
        private FeatureString Fs1Original;
        private FeatureString Fs2Original;
        private OperationManual OperationManual;
        private RefrigerationPipingPackage SelectedRefrigerationPiping;
        private bool statusFlag;
        #endregion

        #region PROPERTIES...
        public RefrigerationPipingPackage RefrigerationPipingPackageForSelection { get; private set; }
        /// <summary>
        /// When supply fan selection is active, this property will return the supply fan selection object.
        /// </summary>
        public List<IFanAssemblyForSelection> SupplyFanAssembliesForSelection { get; private set; }
        /// <summary>
        /// When return fan selection is active, this property will return the return fan selection object.
        /// </summary>
        public List<IFanAssemblyForSelection> ReturnFanAssembliesForSelection { get; private set; }
        /// <summary>
        /// When exhaust fan selection is active, this property will return the exhaust fan selection object.
        /// </summary>
        public List<IFanAssemblyForSelection> ExhaustFanAssembliesForSelection { get; private set; }
        /// <summary>
        /// When building pump selection is active, this property will return the building pump selection object.
        /// </summary>
        public List<IPumpAssemblyForSelection> BuildingPumpAssembliesForSelection { get; private set; }
        /// <summary>
        /// When recirculating pump selection is active, this property will return the recirculating pump selection object.
        /// </summary>
        public List<IPumpAssemblyForSelection> RecirculatingPumpAssembliesForSelection { get; private set; }
        /// <summary>
        /// Recomputed on every read, unlike AllHeatStagingAvailability.
        /// </summary>
        public HeatStagingAvailability HeatStagingAvailability => GetAuxiliaryHeatStagingOptions();
        /// <summary>
        /// Will Calculate what Heat Staging can be done based off of the availability of coils for firing in the unit.
        /// </summary>
        public HeatStagingAvailability AllHeatStagingAvailability
        {
            get
            {
                // Computed once on first read and cached; the private setter can replace the
                // cached value.
                allHeatStagingAvailability ??= GetAllHeatStagingOptions();
                return allHeatStagingAvailability;
            }
            private set => allHeatStagingAvailability = value;
        }
        /// <summary>
        /// Returns True If The Performance Has Stopped.
        /// <para>This Means That There Is Either A Validation Error That Was Returned As System Result Invalid,</para>
        /// <para>OR The Calculation Could Not Converge After Multiple Attempts.</para>
        /// </summary>
        public bool HasPerformanceFailed { get; private set; }
        #endregion

        #region ^S PUBLIC INVOCATION...

        public bool HasFanToSelect()
        {
            // Without any supply, return or exhaust fan there is nothing to select, and no build
            // is required.
            if (Fs1.UnitOptions.Has_SAFan || Fs1.UnitOptions.Has_RAFan || Fs1.UnitOptions.Has_EAFan)
            {
                // An empty mode list means the unit has not been built, so pending fans cannot be
                // known and this throws rather than returning false.
                if (Modes.Count == 0)
                {
                    throw new UnexpectedSituation(Fs1, Fs2, Error_NotBuiltFans);
                }

                // A failed performance reports no fans to select, even if some are still
                // unselected.
                return FansToSelect.Any(f => !f.HasBeenSelected) && HasPerformanceFailed == false;
            }

            return false;
        }
        #endregion

        #region ^FS PUBLIC MEMBERS...
        public ValidationGroup PerformanceValidationResult { get; private set; } = new ValidationGroup();
        #endregion

        private List<FanAssemblyForSelection> supplyFanAssembliesForSelection;
        private List<FanAssemblyForSelection> returnFanAssembliesForSelection;
        private List<FanAssemblyForSelection> exhaustFanAssembliesForSelection;
        #region ^FS INTERNAL MEMBERS...
        /// <summary>
        /// A Collection Of FanToSelect.
        /// <para>This Model Is to Help assist in determining Fan Selection Flow and Control Needs.</para>
        /// <para>It is used when the unit is built and there are fans to select in the unit.</para>
        /// </summary>
        internal List<FanToSelect> FansToSelect { get; private set; } = new List<FanToSelect>(4);
        internal bool IsInternal;
        #endregion

        #region CONSTRUCTORS...
        /// <summary>
        /// Performance Manager Constructor
        /// </summary>
        /// <param name="fs">Feature String That Is Used For this Performance</param>
        /// <param name="operatingConditions">Collection of <seealso cref="OperatingCondition"/> to be is Entered Into Module</param>
        public UnitManager(FeatureString fs, List<OperatingCondition> operatingConditions)
        {
            // Configuration is assigned before initialization so InitializeUnitManager can read
            // it.
            Configuration = new PerformanceConfiguration();
            InitializeUnitManager(fs, null, operatingConditions, null);
        }
        /// <summary>
        /// Performance Manager Constructor Used For Test Behavior
        /// </summary>
        /// <param name="fs">Feature String That Is Used For this Performance</param>
        /// <param name="operatingConditions">Collection of <seealso cref="OperatingCondition"/> to be is Entered Into Module</param>
        /// <param name="performanceConfiguration">Configuration For Performance Options</param>
        public UnitManager(FeatureString fs, List<OperatingCondition> operatingConditions, PerformanceConfiguration performanceConfiguration)
        {
            Configuration = performanceConfiguration;
            InitializeUnitManager(fs, null, operatingConditions, null);
        }
        /// <summary>
        /// Performance Manager Constructor Used For Test Behavior
        /// </summary>
        /// <param name="fsAirHandler">Air Handler Model!</param>
        /// <param name="fsCondensingUnit">Condensing Unit Model!</param>
        /// <param name="operatingConditions">Collection of <seealso cref="OperatingCondition"/> to be is Entered Into Module</param>
        /// <param name="performanceConfiguration">Configuration For Performance Options</param>
        public UnitManager(FeatureString fsAirHandler, FeatureString fsCondensingUnit, List<OperatingCondition> operatingConditions, PerformanceConfiguration performanceConfiguration)
        {
            Configuration = performanceConfiguration;
            InitializeUnitManager(fsAirHandler, fsCondensingUnit, operatingConditions, null);
        }
        /// <summary>
        /// PARAMETERIZED Constructor To Support Internal-Only Calls That Have A NonRefrigeration Model
        /// </summary>
        internal UnitManager(FeatureString fsAH, FeatureString fsCU, List<OperatingCondition> oc, PerformanceConfiguration config, PerformanceDAO dao)
        {
            Configuration = config;
            IsInternal = true;
            // Only this internal constructor reads the mass-flow balance setting from the
            // configuration; the public ones leave it false.
            UseMassFlowSystemBalance = config.UseMassFlowRefrigerationPackageBalance;
            InitializeUnitManager (fsAH, fsCU, oc, dao);
        }
        #endregion

        /// <summary>
        /// The UV By Unit
        /// </summary>
        /// <param name="operatingConditions">Performance Manager Findings</param>
        public void UpdateInputs(FeatureString fs, List<OperatingCondition> operatingConditions)
        {
            // A feature string change that affects performance rebuilds the whole manager with the
            // new conditions; any other change only updates the operating conditions.
            if (DidFsChangeAndAffectPerformance(Fs1, fs))
            {
                InitializeUnitManager(fs, null, operatingConditions, null);
            }
            else
            {
                OperatingConditionsUpdate(operatingConditions);
            }
        }
        /// <summary>
        /// The UV By Unit
        /// </summary>
        /// <param name="operatingConditions">Performance Manager Findings</param>
        public void UpdateInputs(FeatureString fsAirHandler, FeatureString fsCondensingUnit, List<OperatingCondition> operatingConditions)
        {
            // Either feature string changing is enough to reinitialize both together.
            if (DidFsChangeAndAffectPerformance(Fs1, fsAirHandler) || DidFsChangeAndAffectPerformance(Fs2, fsCondensingUnit))
            {
                InitializeUnitManager(fsAirHandler, fsCondensingUnit, operatingConditions, null);
            }
            else
            {
                OperatingConditionsUpdate(operatingConditions);
            }
        }
        /// <summary>
        /// This function is called to check operating conditions.
        /// </summary>
        /// <param name="operatingConditions">The set of operating conditions to check.</param>
        public void OperatingConditionsUpdate(List<OperatingCondition> operatingConditions)
        {
            UpdateOperatingConditionsInternal(operatingConditions);
        }
        /// <summary>
        /// Airflows are calculated before the change check, so they are refreshed even when nothing
        /// else changed and no modules are reset.
        /// </summary>
        internal void UpdateOperatingConditionsInternal(List<OperatingCondition> oc, bool resetModules = true, bool bypassOperatingConditionsCheck = false)
        {
            CalculateAirflows(oc);
            // This is for an external outside call that may access this.
            // This will prevent trouble shooting support calls and SELECTION when fans are selected.
            if (bypassOperatingConditionsCheck || DidOperatingConditionsChange(OcOriginal, oc))
            {
                // Clone To Keep Old Operating Conditions
                CloneAndReplaceOperatingConditions(oc);
                // Mode pruning and the prebuild refresh happen only after a build; before that,
                // Modes is updated as it stands.
                if (Builder != null)
                {
                    UpdateFsAndOcPrebuild();
                    // We should crawl through and remove any extra operating modes that are no longer valid.
                    for (int i = Modes.Count - 1; i > -1; i--)
                    {
                        // A mode survives only if some operating condition still carries its
                        // operating mode; otherwise the Single lookup below would find no match
                        // and throw.
                        if (!Oc.Any(c => c.OperatingMode == Modes[i].OperatingMode))
                        {
                            Modes.RemoveAt(i);
                        }
                    }
                }
                Modes.ForEach((m) =>
                {
                    // Single requires exactly one condition per mode; two conditions with the same
                    // operating mode throw here.
                    m.UpdateModuleOperatingConditions(Oc.Single(c => c.OperatingMode == m.OperatingMode));
                });

                // The operation manual is reset on every accepted change, but modules are reset
                // only when resetModules is true.
                ResetOperationManual();
                if (resetModules)
                {
                    ResetExistingModules();
                }
            }
        }
        /// <summary>
        /// Stages Up The Refrigeration Package In Every Operating Mode Of The Unit.
        /// <para>Also It Will Call <seealso cref="ResetOperationManual"/></para>
        /// </summary>
        internal void StageUpRefrigerationPackage()
        {
            foreach (UnitPerformanceMode mode in Modes)
            {
                // Each mode must hold exactly one refrigeration package module, or Single throws.
                IModuleRefrigerationPackage package = (IModuleRefrigerationPackage)mode.Modules.Single(m => m.Type == ModuleTypeEnum.RefrigerationPackage);
                package.GenericRefrigerationPackage.StageUpRefrigerationPackage();
            }
            // The operation manual is reset once after all modes are staged, not per mode.
            ResetOperationManual();
        }
        internal void StageDownRefrigerationPackage()
        {
            foreach (UnitPerformanceMode mode in Modes)
            {
                IModuleRefrigerationPackage package = (IModuleRefrigerationPackage)mode.Modules.Single(m => m.Type == ModuleTypeEnum.RefrigerationPackage);
                package.GenericRefrigerationPackage.StageDownRefrigerationPackage();
            }
            ResetOperationManual();
        }

        /// <summary>
        /// Null operating conditions are checked first, since every step below iterates them.
        /// </summary>
        public ValidationGroup RunPreBuildValidation()
        {
            CheckForNullOC();

            // Modes are compared only when both conditions are found; a missing one skips the
            // cross-mode check.
            OperatingCondition.GetConditions(Oc, out OperatingCondition? a, out OperatingCondition? b);

            List<ValidationResult> results = ValidationService.ValidateOcInputs(Oc, Fs1, Dao, Configuration);
            if (a != null && b != null)
            {
                results.AddRange(ValidationService.CompareOperatingConditionModes(Fs1, b, a, Dao, Configuration));
            }
            // Run High Level unit validation that doesn't care what State of the Unit is being run.
            foreach (OperatingCondition operatingCondition in Oc)
            {
                results.AddRange(ValidationService.ValidateUnitPrePerformance(Fs1, operatingCondition, Dao));
            }

            // Results are appended to the running PerformanceValidationResult, while the returned
            // group holds only this run's results.
            PerformanceValidationResult.AddValidationResults(results);
            return new ValidationGroup(results);
        }
        /// <summary>
        /// Will Determine the max staging for cooling that is based on the unit and what it contains.
        /// <para>It will be less complex than the code found at the unit builder level as it does keep the excess modules from being created.</para>
        /// </summary>
        public UnitCoolingStagingOptions GetUnitStagingOptions()
        {
            return GetUnitStagingOptions(Dao, Fs1, Fs2, Configuration);
        }

        /// <summary>
        /// Will Determine the max staging for cooling that is based on the unit and what it contains.
        /// <para>It will be less complex than the code found at the unit builder level as it does keep the excess modules from being created.</para>
        /// </summary>
        internal static UnitCoolingStagingOptions GetUnitStagingOptions(PerformanceDAO dao, FeatureString fsAH, FeatureString fsCU, PerformanceConfiguration? config = null)
        {
            // Every option starts at "none" so a unit with no DX models returns zero stages, no
            // modulation and unset units, while the minimum stays at 1.
            UnitCoolingStagingOptions options = new()
            {
                DefaultModulationValueCooling = 0.0,
                DefaultModulationValueHeating = 0.0,
                HasModulatingCompressors = false,
                MaximumModulationValue = 0.0,
                MinimumModulationValue = 0.0,
                ModulationValueUnits = ModulationValueUnits.Unset,
                HasStagedCompressors = false,
                MaximumStages = 0,
                MinimumStages = 1,    // Typically Compressor 1 Is Never Removed From Unit
            };
            // Without a condensing unit feature string, models come from the air handler alone;
            // the compressor service likewise falls back to the air handler string.
            List<ModelDx> mDxes = fsCU == null ? dao.GetModelDx(fsAH) : dao.GetModelDx(fsAH, fsCU);
            bool hasModulating = false;
            double? defaultModulationValueCooling = null, defaultModulationValueHeating = null;
            // A fresh default configuration is used when none is passed, so the static call works
            // without a manager instance.
            CompressorService compressorService = new CompressorService(fsCU ?? fsAH, dao, config ?? new PerformanceConfiguration());
            foreach (ModelDx mdx in mDxes)
            {
                Compressor c = compressorService.CreateCompressor(mdx.CompressorData);
                // Only the first modulating compressor sets the modulation range and units; later
                // modulating compressors are skipped by the hasModulating guard.
                if (c.IsModulating && hasModulating == false)
                {
                    // Because Compressor Modulation Is Limited At The DX Configuration Level, Only Modulating 1 Compressor Is Supported By This Option It Uses The First One And Uses It As The Uniform Setting.
                    hasModulating = true;
                    // The cooling default starts at the compressor's maximum modulation value and
                    // is replaced below when the DX model supplies its own cooling default.
                    options.DefaultModulationValueCooling = c.ModulationValueMaximum;
                    options.HasModulatingCompressors = true;
                    options.MaximumModulationValue = c.ModulationValueMaximum;
                    options.MinimumModulationValue = c.ModulationValueMinimum;
                    options.ModulationValueUnits = c.ModulationUnits;
                    defaultModulationValueCooling = mdx.ModulationValueCooling;
                    defaultModulationValueHeating = mdx.ModulationValueHeating;
                }
                // This will properly update the default to whatever the user defines.
                if (defaultModulationValueCooling.HasValue)
                {
                    options.DefaultModulationValueCooling = defaultModulationValueCooling.Value;
                }
                if (defaultModulationValueHeating.HasValue)
                {
                    options.DefaultModulationValueHeating = defaultModulationValueHeating.Value;
                }
                // Maximum stages is the sum of every compressor's maximum stage number, e.g. two
                // compressors with 2 stages each give 4, unless a staging order string overrides
                // it below.
                options.MaximumStages += c.StageNumberMaximum;
            }
            // There has to be more math at the Performance Manager Level than the Unit Builder Level.  Otherwise, Calculations Happen On the Frontend That Require That The Staging Staged Exactly The Same.
            if (mDxes.Count > 0)
            {
                // Only the first DX model's staging order is read; any later models' staging
                // strings do not affect the result.
                ModelDx mdx = mDxes.First();
                if (!String.IsNullOrWhiteSpace(mdx.CompressorStaging?.StagingOrder))
                {
                    // The stage count comes from the staging order string, not from the
                    // compressors: "1|2|3" has two separators, so MaximumStages is 3. When set,
                    // this replaces the per-compressor sum built up in the loop above.
                    options.MaximumStages = (mdx.CompressorStaging.StagingOrder.Count('|') + 1);
                }
            }
            return options;
        }

        /// <summary>
        /// This function will return the Standard (2) and Alternate Operating Conditions (4).
        /// <para>Standard Will Include Altitude and Account for Flow Differences</para>
        /// <para>Alternate Does Not Include or Account for Altitude</para>
        /// </summary>
        public List<OperatingCondition> GetDefaultOperatingConditions(FeatureString fs, int altitude = 0)
        {
            return GetDefaultOperatingConditions(Dao, fs, Configuration, altitude_ft: altitude);
        }

        /// <summary>
        /// This function will return the Standard (2) and Alternate Operating Conditions (4).
        /// <para>Standard Will Include Altitude and Account for Flow Differences</para>
        /// <para>Alternate Does Not Include or Account for Altitude</para>
        /// </summary>
        public static List<OperatingCondition> GetDefaultOperatingConditions(FeatureString fs, PerformanceConfiguration configuration, int altitude_ft = 0)
        {
            // Creates a new data access object for each call, so the caller needs no manager
            // instance.
            return GetDefaultOperatingConditions(new PerformanceDAO(), fs, configuration, altitude_ft: altitude_ft);
        }
        /// <summary>
        /// This function will return the Standard (2) and Alternate Operating Conditions (4).
        /// <para>Standard Will Include Altitude and Account for Flow Differences</para>
        /// <para>Alternate Does Not Include or Account for Altitude</para>
        /// </summary>
        internal static List<OperatingCondition> GetDefaultOperatingConditions(PerformanceDAO dao, FeatureString fs, PerformanceConfiguration? config = null, int altitude_ft = 0)
        {
            // Converts a stream point's flow to actual CFM at the requested altitude using the
            // chosen flow input type.
            double GetAcfm(AirStreamPointInput input, AirStreamPointFlowInput optionAirFlow)
            {
                return input.ConvertToAirStreamPoint(optionAirFlow, altitude_ft).Airflow_ACFM;
            }
            // Get Database Values
            ModelDefaultInput defaultValues = dao.GetModelDefaultInputs(fs).Single();
            FrozenDictionary<ConstantName, double> constants = dao.GetConstants();
            // I Converted from struct to object because, if these two calls were made and each action modified the same airstream pointer, wrong calculations could happen.
            config ??= new PerformanceConfiguration();
            OperatingCondition occ2 = new(UnitOperationMode.ActiveHeating)
            {
                #region BEGIN: CONDENSING UNIT - ALL CONDITIONS...
                Altitude = altitude_ft,
                ChilledWaterCoilFluidStreamPoint = new FluidStreamPointInput(defaultValues.ChilledWaterGPM ?? 0, constants[ConstantName.CHWCoil_EntTemp], 0, FluidType.Water),
                WatersideEconomizerFluidStreamPoint = new FluidStreamPointInput(defaultValues.WatersideEconomizerGPM ?? 0, constants[ConstantName.WatersideEconomizerFluidStreamPoint_Temp], 0, FluidType.Water),
                CompressorModulationFraction = 1,
                DirtyFilterAllowance = defaultValues.DirtyFilterStaticPressure ?? 0,
                PreheatDesiredTemperature = constants[ConstantName.PreheatDesiredTemp],
                ESPMinVAVSystem = defaultValues.VAVStaticPressure ?? 0,
                ExhaustFanSizingOption = ExhaustFanSizingTypeEnum.Undefined,
                HeadPressureSetPoint = -100d,
                HeatDesiredTemperature = constants[ConstantName.HeatDesiredTemp_AlternateStandardOC],
                HeatSizing = HeatSizingMode.BlowThroughElectricCooling,
                HotWaterCoilFluidStreamPoint = new FluidStreamPointInput(defaultValues.HotWaterGPM ?? 0, constants[ConstantName.HWCoil_EntTemp], 0, FluidType.Water),
                HotWaterPreheatCoilFluidStreamPoint = new FluidStreamPointInput(defaultValues.HotWaterPreHeatGPM ?? 0, constants[ConstantName.HWPreheatCoil_EntTemp], 0, FluidType.Water),
                IsStandardAirInputs = true,    // This One Doesn't Matter Because We Are Specifying The Values For Each This Fan
                MinimumBandSize = 0,
                MixedAirBypassFraction = 0,    // This One Doesn't Matter Because We Are Specifying The Values For Each This Fan
                MixedAirStreamPoint = new AirStreamPointInput(constants[ConstantName.SCWT_MA_Temp], constants[ConstantName.MA_AbsoluteHumidity], defaultValues.MixedAirCFM ?? 0),
                ModuleConditions = null,
                OutsideAirStreamPoint = new AirStreamPointInput(constants[ConstantName.SCWT_OA_Temp], constants[ConstantName.OAS_AbsoluteHumidity], defaultValues.OutsideAirCFM ?? 0),
                ESPReturn = defaultValues.ReturnStaticPressureExternal ?? 0,
                ReheatDesiredTemperature = constants[ConstantName.ReheatController_DesiredTemp],
                ReturnAirBypassFraction = 0,    // This One Doesn't Matter Because We Are Specifying The Values For Each This Fan
                ReturnAirStreamPoint = new AirStreamPointInput(constants[ConstantName.SCWT_RA_Temp], constants[ConstantName.RA_AbsoluteHumidity], defaultValues.ReturnAirCFM ?? 0),
                SaturatedSuctionEvaporatorTemperature = defaultValues.SuctionTemperature ?? 0,
                DesignAirStreamPoint = new AirStreamPointInput(constants[ConstantName.SCSA_MA_Temp], constants[ConstantName.SCSA_MA_AbsoluteHumidity], defaultValues.MixedAirCFM ?? 0),
                SteamCoilPressureGauge_psi = constants[ConstantName.SteamCoilPressureGauge_psi],
                SteamPreheatCoilPressureGauge_psi = constants[ConstantName.SteamPreheatCoilPressureGauge_psi],
                SuctionLineLossSplitSystem = constants[ConstantName.DirectExpansionSuctionLineLoss],
                ESPSupply = defaultValues.SupplyStaticPressureExternal ?? 0,
                WaterCondenserFluidStreamPoint = new FluidStreamPointInput((defaultValues.WaterHXFluidGPM ?? 0), constants[ConstantName.WCCondenser_EntTemp], 0, FluidType.Water),
                ChillerBuildingHead_ft = 40d,
                ChillerFluidStreamPoint = new FluidStreamPointInput(defaultValues.ChillerGPM ?? 0d, 54d, 0, FluidType.Water),
                ChillerBuildingFlowRate_gpm = defaultValues.ChillerGPM ?? 0d,
                #endregion
                WatersideEconomizerOperatingMode = WatersideEconomizerOperationMode.Economizing,
            };
            // 6.4.0.27
            AirStreamPointFlowInput unitAirflowType = config.UseScfmInputAtAltitude
                ? AirStreamPointFlowInput.ScfmAtAltitudeWithFixedHumidityRatio
                : AirStreamPointFlowInput.StandardVolumeFlowRate;
            // Actual volumetric flows are set after the object initializer because they depend on
            // the stream points and altitude built there.
            occ2.OutsideAirStreamPoint.ActualVolumetricFlowRate = GetAcfm(occ2.OutsideAirStreamPoint, unitAirflowType);
            occ2.MixedAirStreamPoint.ActualVolumetricFlowRate = GetAcfm(occ2.MixedAirStreamPoint, unitAirflowType);
            occ2.ReturnAirStreamPoint.ActualVolumetricFlowRate = GetAcfm(occ2.ReturnAirStreamPoint, unitAirflowType);
            occ2.DesignAirStreamPoint.ActualVolumetricFlowRate = GetAcfm(occ2.DesignAirStreamPoint, unitAirflowType);
            OperatingCondition occ4 = new(UnitOperationMode.StartupHeating)
            {
                #region BEGIN: CONDENSING UNIT - ALL CONDITIONS...
                Altitude = altitude_ft,
                ChilledWaterCoilFluidStreamPoint = new FluidStreamPointInput(defaultValues.ChilledWaterGPM ?? 0, constants[ConstantName.CHWCoil_EntTemp], 0, FluidType.Water),
                WatersideEconomizerFluidStreamPoint = new FluidStreamPointInput(defaultValues.WatersideEconomizerGPM ?? 0, constants[ConstantName.WatersideEconomizerFluidStreamPoint_Temp], 0, FluidType.Water),
                CompressorModulationFraction = 1,
                DirtyFilterAllowance = defaultValues.DirtyFilterStaticPressure ?? 0,
                PreheatDesiredTemperature = constants[ConstantName.PreheatDesiredTemp],
                ESPMinVAVSystem = defaultValues.VAVStaticPressure ?? 0,
                ExhaustFanSizingOption = ExhaustFanSizingTypeEnum.Undefined,
                HeadPressureSetPoint = -100d,
                HeatDesiredTemperature = constants[ConstantName.HeatDesiredTemp_AlternateStandardOC],
                HeatSizing = HeatSizingMode.BlowThroughElectricCooling,
                HotWaterCoilFluidStreamPoint = new FluidStreamPointInput(defaultValues.HotWaterGPM ?? 0, constants[ConstantName.HWCoil_EntTemp], 0, FluidType.Water),
                HotWaterPreheatCoilFluidStreamPoint = new FluidStreamPointInput(defaultValues.HotWaterPreHeatGPM ?? 0, constants[ConstantName.HWPreheatCoil_EntTemp], 0, FluidType.Water),
                IsStandardAirInputs = true,    // This One Doesn't Matter Because We Are Specifying The Values For Each This Fan
                MinimumBandSize = 0,
                MixedAirBypassFraction = 0,    // This One Doesn't Matter Because We Are Specifying The Values For Each This Fan
                MixedAirStreamPoint = new AirStreamPointInput(constants[ConstantName.HC_MA_Temp], constants[ConstantName.HC_MA_AbsoluteHumidity], defaultValues.MixedAirCFM ?? 0),
                ModuleConditions = null,
                OutsideAirStreamPoint = new AirStreamPointInput(constants[ConstantName.HC_OA_Temp], constants[ConstantName.HC_OA_AbsoluteHumidity], defaultValues.OutsideAirCFM ?? 0),
                ESPReturn = defaultValues.ReturnStaticPressureExternal ?? 0,
                ReheatDesiredTemperature = 0,
                ReturnAirBypassFraction = 0,    // This One Doesn't Matter Because We Are Specifying The Values For Each This Fan
                ReturnAirStreamPoint = new AirStreamPointInput(constants[ConstantName.HC_RA_Temp], constants[ConstantName.HC_RA_AbsoluteHumidity], defaultValues.ReturnAirCFM ?? 0),
                SaturatedSuctionEvaporatorTemperature = defaultValues.SuctionTemperature ?? 0,
                DesignAirStreamPoint = new AirStreamPointInput(constants[ConstantName.HCDA_MA_Temp], constants[ConstantName.HCDA_MA_AbsoluteHumidity], defaultValues.MixedAirCFM ?? 0),    // Dependent Upon The Unit. Default at  0 F & Pa = 100F 
                SteamCoilPressureGauge_psi = constants[ConstantName.SteamCoilPressureGauge_psi],
                SteamPreheatCoilPressureGauge_psi = constants[ConstantName.SteamPreheatCoilPressureGauge_psi],
                SuctionLineLossSplitSystem = constants[ConstantName.DirectExpansionSuctionLineLoss],
                WaterCondenserFluidStreamPoint = new FluidStreamPointInput((defaultValues.WaterHXFluidGPM ?? 0), constants[ConstantName.StandardAirWC_EntTemp], 0, FluidType.Water),
                ESPSupply = defaultValues.SupplyStaticPressureExternal ?? 0,
                ChillerBuildingHead_ft = 40d,
                ChillerFluidStreamPoint = new FluidStreamPointInput(defaultValues.ChillerGPM ?? 0d, 54d, 0, FluidType.Water),
                ChillerBuildingFlowRate_gpm = defaultValues.ChillerGPM ?? 0d,
                #endregion
                WatersideEconomizerOperatingMode = WatersideEconomizerOperationMode.Economizing,
            };
            // The startup heating condition always sizes heat on standard air, overriding the
            // blow-through value set in its initializer.
            occ4.HeatSizing = HeatSizingMode.StandardAir;
            occ4.OutsideAirStreamPoint.ActualVolumetricFlowRate = GetAcfm(occ4.OutsideAirStreamPoint, unitAirflowType);
            occ4.MixedAirStreamPoint.ActualVolumetricFlowRate = GetAcfm(occ4.MixedAirStreamPoint, unitAirflowType);
            occ4.ReturnAirStreamPoint.ActualVolumetricFlowRate = GetAcfm(occ4.ReturnAirStreamPoint, unitAirflowType);
            occ4.DesignAirStreamPoint.ActualVolumetricFlowRate = GetAcfm(occ4.DesignAirStreamPoint, unitAirflowType);

            // Initialize Extras  Valid
            if (fs.UnitOptions.Has_RABypass)
            {
                // Bypass percentages are applied only to the active heating condition, and only
                // when the unit has that bypass.
                occ2.ReturnAirBypassPercent = constants[ConstantName.Bypass_AirResistance_Percent];
            }

            if (fs.UnitOptions.Has_MABypass)
            {
                occ2.MixedAirBypassPercent = constants[ConstantName.Bypass_MixedAir_Percent];
            }
            if (fs.UnitOptions.Has_DirectFirePreheat)
            {
                // With direct-fire preheat, the startup heating preheat target takes the same
                // value as the heat target.
                occ4.PreheatDesiredTemperature = constants[ConstantName.HeatDesiredTemp_AlternateStandardOC];
            }
            // 6.4.0.10.  This tested to be valid for the SB-010-3-A2-2706 Model.
            if (fs.Gen == "SB")
            {
                // For the SB generation both conditions size heat on standard air.
                occ2.HeatSizing = HeatSizingMode.StandardAir;
                occ4.HeatSizing = HeatSizingMode.StandardAir;
            }
            // This will hold preheat at the preheat coil's setpoint.  Simple Control Logic Scheme.
            occ4.UsePreheatForMainHeatSizing = fs.UnitOptions.Has_HeatPump ? false : fs.UnitOptions.Has_MAPreHeat;
            // Always returns two conditions: active heating first, then startup heating.
            return new(){occ2, occ4};
        }

        /// <summary>
        /// Goal is to manage environmental temperatures better, so this is not within others validation call.
        /// </summary>
        public ValidationGroup ValidateSpecificInput(ValidateInput input)
        {
            return new ValidationGroup(ValidationService.ValidateSpecificInput(input.value, input.InputToValidate, input.OperatingConditions, input.fs, Dao, Configuration));
        }
    }
}
