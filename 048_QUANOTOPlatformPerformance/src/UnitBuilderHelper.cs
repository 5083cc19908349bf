/*
 * Builds the modules of a unit's performance model and the operation manual that orders fan
 * selection across those modules. Each Create…Module method asks the performance mode to create a
 * module, links its entering side to the given upstream connection, tags its leaving air-stream
 * location and fills it with component data. That data comes either from the UnitBuilderData
 * preloaded in the constructor or from PerformanceDAO queries, and Config.UseUpdatedUnitBuilder
 * chooses which on every call. The constructor fixes the shared inputs (feature strings, operating
 * condition, constants and fan-energy-index data), so all instance methods on one helper read the
 * same values. UpdateLeavingConnections and the two connection walks follow the module graph so
 * that CreateOperationManual can list, per fan, which modules are on or off, and ValidateAirflows
 * checks that supply, outside and return airflows balance.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using System.Collections.Frozen;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Holds the inputs for building one unit and turns them into modules; every builder method
    /// takes the target performance mode, an upstream connection and a ModuleID, and returns the
    /// new module already wired to that upstream connection.
    /// </summary>
    internal class UnitBuilderHelper
    {
        /// <summary>
        /// Data access used on the legacy path, and also on the updated path wherever a method
        /// queries it directly, such as heater definitions per selection master and the
        /// refrigeration helpers.
        /// </summary>
        internal readonly PerformanceDAO Dao;
        /// <summary>
        /// Fs1 is the feature string that every lookup uses; Fs2 is a second feature string that
        /// matters only in split systems and in the water-cooled package's piping lookup.
        /// </summary>
        internal readonly FeatureString Fs1, Fs2;
        internal readonly OperatingCondition Oc;
        internal readonly PerformanceConfiguration Config;
        /// <summary>
        /// Numeric constants keyed by name; this class reads the safety-disconnect heating kW
        /// limits and the maximum chilled-water and waterside-economizer pressures from it, so
        /// those keys must be present or the indexer throws KeyNotFoundException.
        /// </summary>
        internal readonly FrozenDictionary<ConstantName, double> Constants;
        /// <summary>
        /// Fan energy index settings whose calculation standard and motor-efficiency method are
        /// copied onto every fan assembly the class builds.
        /// </summary>
        internal readonly FanEnergyIndexDefinition Fei;
        /// <summary>
        /// True only when both feature strings are given; it switches the air-cooled package title
        /// and adds a locking flag to that module.
        /// </summary>
        private readonly bool IsSplit;
        private readonly UnitOperationMode OperatingMode;
        internal readonly UnitBuilderData Data;
        /// <summary>
        /// Assigned only on the updated path and left null otherwise; every use of it sits behind
        /// the same UseUpdatedUnitBuilder check, so the legacy path never touches it.
        /// </summary>
        internal readonly DxService DxPackageBuilder;

        /// <summary>
        /// The config flag is read here and again in every builder method, so it must not change
        /// during the helper's lifetime or constants and definitions would come from different
        /// sources.
        /// </summary>
        internal UnitBuilderHelper(PerformanceDAO dao, FeatureString fs1, FeatureString fs2, OperatingCondition oc, PerformanceConfiguration config, UnitBuilderData data)
        {
            Dao = dao;
            Fs1 = fs1;
            Fs2 = fs2;
            // A split system needs both feature strings; with only one of them present the unit is
            // built as a single package.
            IsSplit = fs1 != null && fs2 != null;
            Oc = oc;
            OperatingMode = Oc.OperatingMode;
            Config = config;
            Data = data;

            // The updated path takes constants and fan-energy-index data from the preloaded data
            // object and builds a DX service over both feature strings; the legacy path queries
            // the DAO for the same two values.
            if(Config.UseUpdatedUnitBuilder)
            {
                DxPackageBuilder = new DxService(fs1, fs2, data, config, false);

                Constants = data.Constants;
                Fei = data.Fei;
            }
            else
            {
                // The fan energy index lookup is keyed on Fs1 only, even in a split system.
                Constants = Dao.GetConstants();
                Fei = Dao.GetFanEnergyIndex(Fs1);
            }
        }

        /// <summary>
        /// Builds six chapters in a fixed order: return fan, post return fan, exhaust fan, post
        /// exhaust fan, supply fan, post supply fan. Every chapter is added even when its fan is
        /// absent, so consumers must check HasFanToSelect. The return chapter is filled first, the
        /// exhaust chapter next and the supply chapter last, because each later walk is given the
        /// earlier chapters and skips any module already listed there.
        /// </summary>
        internal OperationManual CreateOperationManual(UnitPerformanceMode mode)
        {
            OperationManual operationManual = new();

            // The second constructor argument is true for the three post chapters and false for
            // the three selection chapters.
            OperationChapter exhaustFan_chapter = new("Exhaust fan selection", false);
            OperationChapter exhaustFanPost_chapter = new("Post exhaust fan selection", true);
            OperationChapter returnFan_chapter = new("Return fan selection", false);
            OperationChapter returnFanPost_chapter = new("Post return fan selection", true);
            OperationChapter supplyFan_chapter = new("Supply fan selection", false);
            OperationChapter supplyFanPost_chapter = new("Post supply fan selection", true);

            #region Return fan
            // For the return fan, the walk upstream starts at the fan but skips the fan itself,
            // and lists every module feeding it as switched on.
            if(mode.ReturnAirFan != null)
            {
                returnFan_chapter.HasFanToSelect = true;
                returnFan_chapter.FanModuleType = mode.ReturnAirFan.Type;
                returnFan_chapter.FanScope = FanScopeEnum.Return;

                returnFanPost_chapter.FanModuleType = mode.ReturnAirFan.Type;
                returnFanPost_chapter.FanScope = FanScopeEnum.Return;

                // Passing no previous chapters means nothing is excluded here; the return chapter
                // is the first one filled.
                returnFan_chapter.Steps.AddRange(CreateStepsForEnteringConnections(mode.ReturnAirFan.Id, mode, null, null, true, true));

                // Without an exhaust fan the return fan also drives the exhaust path, so its
                // chapter also records the downstream modules on the Exhaust branch; a diverting
                // module there follows only its exhaust-tagged outlet.
                if(mode.ExhaustAirFan == null)
                {
                    // skipStartingModule is false here, so the return fan itself heads this list,
                    // and like every module after it the step is marked off.
                    returnFan_chapter.Steps.AddRange(CreateStepsForLeavingConnections(mode.ReturnAirFan.Id, mode, null, null, false, false, AirStreamLocation.Exhaust));
                    // The post chapter repeats the same downstream walk with every module switched
                    // on.
                    returnFanPost_chapter.Steps.AddRange(CreateStepsForLeavingConnections(mode.ReturnAirFan.Id, mode, null, null, true, false, AirStreamLocation.Exhaust));
                }
            }
            #endregion

            #region Exhaust fan
            // The exhaust fan walks are given the return chapter, so modules already listed for
            // the return fan stop the walk and are not repeated.
            if(mode.ExhaustAirFan != null)
            {
                exhaustFan_chapter.HasFanToSelect = true;
                exhaustFan_chapter.FanModuleType = mode.ExhaustAirFan.Type;
                exhaustFan_chapter.FanScope = FanScopeEnum.Exhaust;

                // Upstream modules feeding the exhaust fan are listed on; the fan itself is
                // skipped.
                exhaustFan_chapter.Steps.AddRange(CreateStepsForEnteringConnections(mode.ExhaustAirFan.Id, mode, returnFan_chapter, null, true, true));
                // AirStreamLocation.None disables the branch filter, so every outlet of a module
                // with several leaving connections is followed; the fan itself is listed as off.
                exhaustFan_chapter.Steps.AddRange(CreateStepsForLeavingConnections(mode.ExhaustAirFan.Id, mode, returnFan_chapter, null, false, false, AirStreamLocation.None));

                exhaustFanPost_chapter.FanModuleType = mode.ExhaustAirFan.Type;
                exhaustFanPost_chapter.FanScope = FanScopeEnum.Exhaust;

                // The post chapter repeats the downstream walk with every module on.
                exhaustFanPost_chapter.Steps.AddRange(CreateStepsForLeavingConnections(mode.ExhaustAirFan.Id, mode, returnFan_chapter, null, true, false, AirStreamLocation.None));
            }
            #endregion

            #region Supply fan
            // Three cases for the supply chapter: a supply fan, no fan and no air tunnel, or an
            // air tunnel without a supply fan.
            if(mode.SupplyAirFan != null)
            {
                supplyFan_chapter.HasFanToSelect = true;
                supplyFan_chapter.FanModuleType = mode.SupplyAirFan.Type;
                supplyFan_chapter.FanScope = FanScopeEnum.Supply;

                // Both earlier chapters are passed so that modules already covered by the exhaust
                // or return chapters end the walk.
                supplyFan_chapter.Steps.AddRange(CreateStepsForEnteringConnections(mode.SupplyAirFan.Id, mode, exhaustFan_chapter, returnFan_chapter, true, true));
                supplyFan_chapter.Steps.AddRange(CreateStepsForLeavingConnections(mode.SupplyAirFan.Id, mode, exhaustFan_chapter, returnFan_chapter, false, false, AirStreamLocation.None));

                // With a return fan present, the return-air path into the supply side is placed
                // ahead of the supply steps.
                if(mode.ReturnAirFan != null)
                {
                    // The walk follows only air-tunnel outlets from the return fan and stops at
                    // modules already in the supply chapter; with skip false the return fan itself
                    // is the first step.
                    List<OperationStep> returnAirHistoryToSupplyFan = CreateStepsForLeavingConnections(mode.ReturnAirFan.Id, mode, supplyFan_chapter, null, true, false, AirStreamLocation.AirTunnel);
                    // Inserting at index 0 puts the return-air history before the supply steps, so
                    // the steps read in airflow order from the return fan.
                    supplyFan_chapter.Steps.InsertRange(0, returnAirHistoryToSupplyFan);
                }

                supplyFanPost_chapter.FanModuleType = mode.SupplyAirFan.Type;
                supplyFanPost_chapter.FanScope = FanScopeEnum.Supply;

                // The post supply chapter repeats the downstream walk with all modules on.
                supplyFanPost_chapter.Steps.AddRange(CreateStepsForLeavingConnections(mode.SupplyAirFan.Id, mode, exhaustFan_chapter, returnFan_chapter, true, false, AirStreamLocation.None));
            }
            else if(!mode.HasAirTunnel)
            {
                // With no supply fan and no air tunnel, every module in the mode becomes a
                // switched-on step, in the order of mode.Modules.
                mode.Modules.ForEach(m =>
                {
                    supplyFan_chapter.Steps.Add(new()
                    {
                        ModuleId = m.Id,
                        ModuleType = m.Type,
                        ModuleFS = m.FeatureString,
                        IsOn = true,
                    });
                });

                // No fan is selected in this case; the chapter instead records whether the unit
                // option asks for a pump.
                supplyFan_chapter.HasPumpToSelect = Fs1.UnitOptions.Has_Pump;
            }
            else
            {
                // Finds the module whose first leaving connection points at the mode's supply-air
                // connection; that value is the one UpdateLeavingConnections sets, and the
                // First-or-null chain yields null when no module or no leaving connection matches.
                ModuleID? moduleId = mode.Modules.FirstOrDefault(m => m.Connections.FirstOrDefault(c => c.IsLeaving)?.ConnectedTo == mode.SupplyAir.Id)?.Id;

                supplyFan_chapter.HasFanToSelect = false;
                supplyFan_chapter.FanModuleType = ModuleTypeEnum.None;
                supplyFan_chapter.FanScope = FanScopeEnum.None;

                // The null-forgiving Value on a null ModuleID? throws InvalidOperationException
                // when no module feeds supply air; otherwise the walk lists that module and
                // everything upstream of it.
                supplyFan_chapter.Steps.AddRange(CreateStepsForEnteringConnections(moduleId!.Value, mode, exhaustFan_chapter, returnFan_chapter, true, false));
            }
            #endregion

            // Chapters are added in a fixed order regardless of which fans exist, so an empty
            // chapter still appears in its place.
            operationManual.Chapters.Add(returnFan_chapter);
            operationManual.Chapters.Add(returnFanPost_chapter);

            operationManual.Chapters.Add(exhaustFan_chapter);
            operationManual.Chapters.Add(exhaustFanPost_chapter);

            operationManual.Chapters.Add(supplyFan_chapter);
            operationManual.Chapters.Add(supplyFanPost_chapter);

            return operationManual;
        }

        /// <summary>
        /// Makes each leaving connection point back to whatever connection points at it, so links
        /// built one way by ConnectTwoModules can be read from both ends. For a leaving connection
        /// L, the first connection in any module whose ConnectedTo equals L.Id wins and
        /// L.ConnectedTo becomes that connection's Id. If no module matches, the mode's SupplyAir
        /// and then ExhaustAir boundary connections are tried; if neither matches, L keeps its
        /// previous value.
        /// </summary>
        internal static void UpdateLeavingConnections(UnitPerformanceMode mode)
        {
            foreach(ModuleBase module in mode.Modules)
            {
                foreach(ModuleConnection leavingConnection in module.LeavingConnections)
                {
                    // Tracks whether the inner search matched, so both nested loops stop at the
                    // first hit and the boundary fallback runs only on a miss.
                    bool isFound = false;

                    foreach(ModuleBase m in mode.Modules)
                    {
                        foreach(ModuleConnection c in m.Connections)
                        {
                            // The search includes the module's own connections and scans modules
                            // in list order, so with duplicate references the earliest one found
                            // is used.
                            if(c.ConnectedTo == leavingConnection.Id)
                            {
                                // After this assignment the leaving side names the downstream
                                // entering connection rather than the other way round.
                                leavingConnection.ConnectedTo = c.Id;

                                isFound = true;
                                break;
                            }
                        } 
                        
                        if(isFound)
                        {
                            break;
                        }
                    }

                    // Connections at the unit boundary are not owned by any module, so they are
                    // checked separately.
                    if(!isFound)
                    {
                        // SupplyAir is tried before ExhaustAir; only the first match is used.
                        foreach(ModuleConnection connection in new List<ModuleConnection>() { mode.SupplyAir, mode.ExhaustAir })
                        {
                            if(connection.ConnectedTo == leavingConnection.Id)
                            {
                                leavingConnection.ConnectedTo = connection.Id;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks upstream from a module, breadth first, through every module that has a connection
        /// pointing at one of the current module's entering connections. Each new step is inserted
        /// at the front, so the last module reached (furthest upstream) comes first in the result.
        /// A module listed in either previous chapter is neither added nor expanded, so the walk
        /// stops there. Returns an empty list when the start module itself is in a previous
        /// chapter.
        /// </summary>
        private static List<OperationStep> CreateStepsForEnteringConnections(ModuleID moduleId, UnitPerformanceMode mode, OperationChapter? previousChapter1, OperationChapter? previousChapter2, bool areModulesOn, bool skipStartingModule)
        {
            List<OperationStep> steps = new();
            // The queue of modules still to visit; the front is taken and new upstream neighbours
            // are appended, which gives breadth-first order.
            List<ModuleID> moduleIds = new() { moduleId };

            do
            {
                // Grab current module ID from the front of the list and remove it
                ModuleID currentModuleID = moduleIds.First();
                moduleIds.RemoveAt(0);

                // The lookup yields null for an ID not in the mode, and the following Exists calls
                // then dereference module.
                ModuleBase module = mode.Modules.FirstOrDefault(m => m.Id == currentModuleID);
                // Membership is checked by module ID only, so a module listed in an earlier
                // chapter is excluded whatever its on or off state was there.
                bool isInPreviousChapter1 = previousChapter1 != null && previousChapter1.Steps.Exists(s => s.ModuleId == module.Id);
                bool isInPreviousChapter2 = previousChapter2 != null && previousChapter2.Steps.Exists(s => s.ModuleId == module.Id);

                if(!isInPreviousChapter1 && !isInPreviousChapter2)
                {
                    // skipStartingModule can only be true on the first pass, because it is cleared
                    // right after; it lets fan chapters list the feeders without the fan itself.
                    if(!skipStartingModule)
                    {
                        OperationStep step = new()
                        {
                            ModuleId = module.Id,
                            ModuleType = module.Type,
                            ModuleFS = module.FeatureString,
                            IsOn = areModulesOn,
                        };

                        // Remove relies on OperationStep equality; if an equal step is already in
                        // the list, it is taken out so the module moves to the front instead of
                        // appearing twice.
                        _ = steps.Remove(step);
                        // Front insertion reverses the visit order. For example, a fan fed by a
                        // coil that is fed by a filter yields [filter, coil] when the fan is
                        // skipped.
                        steps.Insert(0, step);
                    }

                    // Cleared here so that only the first module in the walk can be skipped.
                    skipStartingModule = false;

                    // For each entering connection, every module with any connection pointing at
                    // it is queued. A module reached along two paths is queued and visited twice.
                    foreach(ModuleConnection enteringConnection in module.EnteringConnections)
                    {
                        moduleIds.AddRange(mode.Modules.Where(m => m.Connections.Any(c => c.ConnectedTo == enteringConnection.Id)).Select(m => m.Id));
                    }
                }
            } while(moduleIds.Count > 0);

            return steps;
        }
        /// <summary>
        /// Walks downstream from a module, breadth first, appending steps so the result runs in
        /// airflow order. Modules listed in either previous chapter are neither added nor expanded.
        /// When divertingAirSteamChoice is not None and a module has several leaving connections,
        /// only those tagged with that location are followed, provided at least one exists. For
        /// example, with Exhaust chosen, a diverting module tagged AirTunnel and Exhaust passes the
        /// walk only to its exhaust side.
        /// </summary>
        private static List<OperationStep> CreateStepsForLeavingConnections(ModuleID moduleId, UnitPerformanceMode mode, OperationChapter? previousChapter1, OperationChapter? previousChapter2, bool areModulesOn, bool skipStartingModule, AirStreamLocation divertingAirSteamChoice)
        {
            List<OperationStep> steps = new();
            List<ModuleID> moduleIds = new() { moduleId };

            do
            {
                // Grab current module ID from the front of the list and remove it
                ModuleID currentModuleID = moduleIds.First();
                moduleIds.RemoveAt(0);

                // As in the upstream walk, an ID not in the mode leaves module null and the checks
                // below dereference it.
                ModuleBase module = mode.Modules.FirstOrDefault(m => m.Id == currentModuleID);
                bool isInPreviousChapter1 = previousChapter1 != null && previousChapter1.Steps.Exists(s => s.ModuleId == module.Id);
                bool isInPreviousChapter2 = previousChapter2 != null && previousChapter2.Steps.Exists(s => s.ModuleId == module.Id);

                // A module already covered by an earlier chapter ends this branch of the walk.
                if(!isInPreviousChapter1 && !isInPreviousChapter2)
                {
                    if(!skipStartingModule)
                    {
                        // Appending rather than inserting keeps the list in the order modules were
                        // reached going downstream.
                        steps.Add(new()
                        {
                            ModuleId = module.Id,
                            ModuleType = module.Type,
                            ModuleFS = module.FeatureString,
                            IsOn = areModulesOn,
                        });
                    }

                    // Only the first module can be skipped; the flag is cleared again at the end
                    // of the loop.
                    skipStartingModule = false;

                    List<ModuleConnection> leavingConnections = module.LeavingConnections;

                    // The branch filter applies only to modules with more than one outlet;
                    // single-outlet modules are always followed whatever their location tag.
                    if(divertingAirSteamChoice != AirStreamLocation.None && leavingConnections.Count > 1)
                    {
                        if(leavingConnections.Any(c => c.AirConnectionLocation == divertingAirSteamChoice))
                        {
                            // If no outlet has the chosen location, every outlet is kept and all
                            // branches are followed. RemoveAll works on the list returned by
                            // module.LeavingConnections.
                            _ = leavingConnections.RemoveAll(c => c.AirConnectionLocation != divertingAirSteamChoice);
                        }
                    }

                    // Each remaining outlet queues every module whose connections point at it.
                    foreach(ModuleConnection leavingConnection in leavingConnections)
                    {
                        moduleIds.AddRange(mode.Modules.Where(m => m.Connections.Any(c => c.ConnectedTo == leavingConnection.Id)).Select(m => m.Id));
                    }
                }

                skipStartingModule = false;
            } while(moduleIds.Count > 0);

            return steps;
        }

        /// <summary>
        /// Computes the return-air fraction as (supply − outside) / return using standard
        /// volumetric flows. For example, supply 10000, outside 3000 and return 8000 give 7000 /
        /// 8000 = 0.875. Returns 0 when the return flow is zero or negative, which avoids dividing
        /// by zero.
        /// </summary>
        internal static double CalculateReturnAirflowFraction(AirStreamPoint airSupply, AirStreamPoint airOutside, AirStreamPoint airReturn)
        {
            double sa = airSupply.StandardVolumetricFlowRate;
            double returnAirFraction = 0;

            // Any return flow at or below zero leaves the fraction at 0, which ValidateAirflows
            // accepts as passed.
            if(airReturn.StandardVolumetricFlowRate > 0)
            {
                returnAirFraction = (sa - airOutside.StandardVolumetricFlowRate) / airReturn.StandardVolumetricFlowRate;
            }

            return returnAirFraction;
        }

        /// <summary>
        /// Builds a single airflow validation result, returned in a list. A fraction in [0, 1)
        /// passes; a negative fraction means outside air exceeds supply; a fraction above 1 means
        /// outside plus return cannot meet supply; exactly 1 means no air is left for exhaust,
        /// which fails only when energy recovery or a sized exhaust fan needs that air. Messages
        /// use standard or actual flows, following isStandardAirInputs.
        /// </summary>
        internal static List<ValidationResult> ValidateAirflows(AirStreamPoint airSupply, AirStreamPoint airOutside, AirStreamPoint airReturn, UnitOperationMode mode, ExhaustFanSizingTypeEnum exhaustFanSizingType, bool isStandardAirInputs, FeatureString fs)
        {
            List<ValidationResult> results = new();

            ValidationResult result = new()
            {
                Title = "Validate airflow sums",
                ValidationType = ValidationType.AirflowValidation,
                OperatingMode = mode,
            };

            // All three branches below compare this single fraction; the inputs are not read again
            // for the decision.
            double returnAirFraction = CalculateReturnAirflowFraction(airSupply, airOutside, airReturn);

            // Fractions below 1 leave some return air for exhaust, so the airflows balance.
            if(returnAirFraction < 1 && returnAirFraction >= 0)
            {
                result.Status = ValidationEnum.Passed;
            }
            else
            {
                // Status is set to failed first; only the exactly-1 case can set it back to
                // passed.
                result.Status = ValidationEnum.Failed;

                // A negative fraction means outside air alone exceeds supply. For example, supply
                // 8000 and outside 9000 give (8000 − 9000) / return < 0.
                if(returnAirFraction < 0)
                {
                    double originalOutsideAirflow = isStandardAirInputs ? airOutside.StandardVolumetricFlowRate : airOutside.ActualVolumetricFlowRate;
                    double originalSupplyAirflow = isStandardAirInputs ? airSupply.StandardVolumetricFlowRate : airSupply.ActualVolumetricFlowRate;
                    string units = isStandardAirInputs ? "SCFM" : "ACFM";

                    // Flooring keeps the reported figures whole numbers; for example, 8000.7 is
                    // shown as 8000.
                    originalOutsideAirflow = Math.Floor(originalOutsideAirflow);
                    originalSupplyAirflow = Math.Floor(originalSupplyAirflow);

                    result.Message = $"The mixed air value of {originalSupplyAirflow} {units} is less than the outside air of {originalOutsideAirflow} {units}. " +
                                        $"Either raise the mixed air or lower the outside air {units}.";
                }
                else if(returnAirFraction > 1)
                {
                    // The copy keeps the caller's outside-air point unchanged while its flow is
                    // reset to supply − return, the minimum outside air that closes the balance,
                    // with actual flow derived by UpdateFlowRates.
                    AirStreamPoint outsideAirOriginal = airOutside.CopyOf();
                    outsideAirOriginal.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetricFlowRate, airSupply.StandardVolumetricFlowRate - airReturn.StandardVolumetricFlowRate);

                    AirStreamPoint returnAirOriginal = airReturn.CopyOf();
                    // Likewise the minimum return air is supply − outside. For example, supply
                    // 10000, outside 3000 and return 5000 give 1.4 and suggest outside 5000 or
                    // return 7000.
                    returnAirOriginal.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetricFlowRate, airSupply.StandardVolumetricFlowRate - airOutside.StandardVolumetricFlowRate);

                    double outsideAirIncreased = isStandardAirInputs ? outsideAirOriginal.StandardVolumetricFlowRate : outsideAirOriginal.ActualVolumetricFlowRate;
                    double returnAirIncreased = isStandardAirInputs ? returnAirOriginal.StandardVolumetricFlowRate : returnAirOriginal.ActualVolumetricFlowRate;
                    string units = isStandardAirInputs ? "SCFM" : "ACFM";

                    // Rounding up ensures that entering the suggested figure satisfies the balance
                    // rather than falling just short.
                    outsideAirIncreased = Math.Ceiling(outsideAirIncreased);
                    returnAirIncreased = Math.Ceiling(returnAirIncreased);

                    result.Message = $"The sum of the return air and outside air do not meet the supply air requirement. " +
                        $"To meet the requirement adjust the airflows in one of the following ways:" +
                        $"\n- Increase the outside airflow to a value equal to or greater than {outsideAirIncreased} {units}" +
                        $"\n- Increase the return airflow to a value equal to or greater than {returnAirIncreased} {units}.";
                }
                else if(returnAirFraction == 1)
                {
                    // At exactly 1 all return air is recirculated; energy recovery then has no
                    // exhaust stream, so this fails.
                    if(fs.UnitOptions.Has_EnergyRecovery)
                    {
                        result.Status = ValidationEnum.Failed;
                        result.Message = $"These airflows provide no exhaust air for the energy recovery. Increase the return air to add airflow for the exhaust side of the energy recovery.";
                    }

                    // An exhaust fan that is sized also fails, and its message replaces the
                    // energy-recovery one when both apply.
                    if(fs.UnitOptions.Has_EAFan && exhaustFanSizingType != ExhaustFanSizingTypeEnum.None)
                    {
                        result.Status = ValidationEnum.Failed;
                        result.Message = $"These airflows provide no exhaust air for the exhaust air fan. Increase the return air to add airflow for the exhaust fan.";
                    }
                    else if(!fs.UnitOptions.Has_EnergyRecovery)
                    {
                        // Passes only when neither energy recovery nor a sized exhaust fan is
                        // present; with energy recovery but no sized fan, the failure set above
                        // stands.
                        result.Status = ValidationEnum.Passed;
                    }
                }
            }

            results.Add(result);

            return results;
        }

        /// <summary>
        /// Uses the preloaded filter flagged as the outside-air filter, or on the legacy path the
        /// DAO filter for the location before the coils. Throws DataNullException when none is
        /// found, so an outside-air filter module is never built without a filter bank.
        /// </summary>
        internal ModuleFilter CreateOutsideAirFilterModule(UnitPerformanceMode mode, ModuleConnection upstream, ModuleID id)
        {
            FilterDefinition? oaFilter;

            // The updated path picks the first matching definition in list order.
            if(Config.UseUpdatedUnitBuilder)
            {
                oaFilter = Data.Filters.FirstOrDefault(f => f.IsOutsideAirFilter);
            }
            else
            {
                oaFilter = Dao.GetFilter(Fs1, AirFilterLocation.PriorToCoils);
            }

            if(oaFilter == null)
            {
                throw new DataNullException(Fs1, "No filter data found for outside air filter module.");
            }

            // This is the common pattern for every builder here: create the module in the mode,
            // connect it to upstream, then tag its leaving location.
            ModuleFilter module = mode.CreateModule<ModuleFilter>(id, ModuleTypeEnum.Filter, "Outside Air Filters");
            // The connection returned by ConnectTwoModules replaces the module's own entering
            // connection, so keep this assignment.
            module.Entering = ModuleUtility.ConnectTwoModules(upstream, module.Entering);
            module.Leaving.AirConnectionLocation = AirStreamLocation.OutsideAirFilter;
            // Only a pre-filter bank is set for the outside-air filter; the main bank is left as
            // created.
            module.PreFilterBank = new FilterBank(oaFilter);

            return module;
        }
        /// <summary>
        /// Selection matches CreateCoilFilterModule: the first coil pre-filter and first coil
        /// filter. Only the module label differs between the two methods.
        /// </summary>
        internal ModuleFilter CreateBlowThruFanFilterModule(UnitPerformanceMode mode, ModuleConnection upstream, ModuleID id)
        {
            List<FilterDefinition> filterDefinitions;

            if(Config.UseUpdatedUnitBuilder)
            {
                filterDefinitions = Data.Filters;
            }
            else
            {
                filterDefinitions = Dao.GetFilters(Fs1);
            }

            // Either definition may be missing; that bank is then set to null rather than causing
            // a failure.
            FilterDefinition? filterDefinition1 = filterDefinitions.FirstOrDefault(f => f.IsCoilPreFilter);
            FilterDefinition? filterDefinition2 = filterDefinitions.FirstOrDefault(f => f.IsCoilFilter);

            // Fails only when both banks would be empty.
            if(filterDefinition1 == null && filterDefinition2 == null)
            {
                throw new DataNullException(Fs1, "No filter data found for coil filter module.");
            }

            ModuleFilter module = mode.CreateModule<ModuleFilter>(id, ModuleTypeEnum.FilterSupplyBlowThruFan, "Supply Air Blow Through Fan Filters");
            module.Entering = ModuleUtility.ConnectTwoModules(upstream, module.Entering);
            module.Leaving.AirConnectionLocation = AirStreamLocation.AfterFan;
            // A null definition yields a null bank, so consumers must allow either bank to be
            // absent.
            module.PreFilterBank = filterDefinition1 != null ? new FilterBank(filterDefinition1) : null;
            module.MainFilterBank = filterDefinition2 != null ? new FilterBank(filterDefinition2) : null;

            return module;
        }
        /// <summary>
        /// Uses the same coil pre-filter and coil filter flags and the same module type as the
        /// blow-through filter, with a different label and error message.
        /// </summary>
        internal ModuleFilter CreateCoilFilterModule(UnitPerformanceMode mode, ModuleConnection upstream, ModuleID id)
        {
            List<FilterDefinition> filterDefinitions;
            
            if(Config.UseUpdatedUnitBuilder)
            {
                filterDefinitions = Data.Filters;
            }
            else
            {
                filterDefinitions = Dao.GetFilters(Fs1);
            }

            FilterDefinition? filterDefinition1 = filterDefinitions.FirstOrDefault(f => f.IsCoilPreFilter);
            FilterDefinition? filterDefinition2 = filterDefinitions.FirstOrDefault(f => f.IsCoilFilter);

            if(filterDefinition1 == null && filterDefinition2 == null)
            {
                throw new DataNullException(Fs1, "No pre or main filter data found for coil filter module.");
            }

            // The module type is FilterSupplyBlowThruFan here too, so type-based lookups do not
            // tell the two filter modules apart.
            ModuleFilter module = mode.CreateModule<ModuleFilter>(id, ModuleTypeEnum.FilterSupplyBlowThruFan, "Coil Filters");
            module.Entering = ModuleUtility.ConnectTwoModules(upstream, module.Entering);
            module.Leaving.AirConnectionLocation = AirStreamLocation.AfterFan;
            module.PreFilterBank = filterDefinition1 != null ? new FilterBank(filterDefinition1) : null;
            module.MainFilterBank = filterDefinition2 != null ? new FilterBank(filterDefinition2) : null;

            return module;
        }
        /// <summary>
        /// Final filters use the final-pre and final flags; at least one must exist, and a missing
        /// one leaves its bank null.
        /// </summary>
        internal ModuleFilter CreateFinalFilterModule(UnitPerformanceMode mode, ModuleConnection upstream, ModuleID id)
        {
            List<FilterDefinition> filterDefinitions;

            if(Config.UseUpdatedUnitBuilder)
            {
                filterDefinitions = Data.Filters;
            }
            else
            {
                filterDefinitions = Dao.GetFilters(Fs1);
            }

            // Only the first definition carrying each flag is used when several match.
            FilterDefinition? filterDefinition1 = filterDefinitions.FirstOrDefault(f => f.IsFinalPreFilter);
            FilterDefinition? filterDefinition2 = filterDefinitions.FirstOrDefault(f => f.IsFinalFilter);

            if(filterDefinition1 == null && filterDefinition2 == null)
            {
                throw new DataNullException(Fs1, "No filter data found for final filter module.");
            }

            ModuleFilter module = mode.CreateModule<ModuleFilter>(id, ModuleTypeEnum.FilterSupply, "Final Filters");
            module.Entering = ModuleUtility.ConnectTwoModules(upstream, module.Entering);
            module.Leaving.AirConnectionLocation = AirStreamLocation.Supply;
            module.PreFilterBank = filterDefinition1 != null ? new FilterBank(filterDefinition1) : null;
            module.MainFilterBank = filterDefinition2 != null ? new FilterBank(filterDefinition2) : null;

            return module;
        }

        /// <summary>
        /// Builds the air mixer bank from the preloaded or queried definition; unlike the filters,
        /// no missing-data check is made before the bank is constructed.
        /// </summary>
        internal ModuleAirMixer CreateAirMixerModule(UnitPerformanceMode mode, ModuleConnection upstream, ModuleID id)
        {
            AirMixerDefinition? airMixerDefinition;

            if(Config.UseUpdatedUnitBuilder)
            {
                airMixerDefinition = Data.AirMixer;
            }
            else
            {
                airMixerDefinition = Dao.GetAirMixer(Fs1);
            }

            ModuleAirMixer module = mode.CreateModule<ModuleAirMixer>(id, ModuleTypeEnum.AirMixer, "Air Mixer");
            module.Entering = ModuleUtility.ConnectTwoModules(upstream, module.Entering);
            module.Leaving.AirConnectionLocation = AirStreamLocation.Supply;
            module.AirMixerBank = new AirMixerBank(airMixerDefinition);

            return module;
        }
        /// <summary>
        /// The ModuleID decides the label, and only X1, X2 and X3 are accepted; any other ID throws
        /// PlatformException before any data is read.
        /// </summary>
        internal ModuleSoundAttenuator CreateSoundAttenuatorModule(UnitPerformanceMode mode, ModuleConnection upstream, ModuleID id)
        {
            string prefix = id switch
            {
                ModuleID.X1 => "Sound Attenuator 1",
                ModuleID.X2 => "Sound Attenuator 2",
                ModuleID.X3 => "Sound Attenuator After Outside Air",
                _ => throw new PlatformException(Fs1, $"Received invalid module ID ({id}) for sound attenuator module"),
            };

            List<SoundAttenuatorDefinition>? attenuatorDefinitions;

            if(Config.UseUpdatedUnitBuilder)
            {
                attenuatorDefinitions = Data.SoundAttenuators;
            }
            else
            {
                attenuatorDefinitions = Dao.GetSoundAttenuators(Fs1);
            }

            // First() throws InvalidOperationException when the definition list is empty.
            SoundAttenuatorDefinition attenuatorDefinition = attenuatorDefinitions.First();

            // With exactly two definitions, the attenuators already in the mode pick which one is
            // used. With one definition, or more than two, the first is always used and no count
            // limit applies.
            if(attenuatorDefinitions.Count == 2)
            {
                // The count is taken before this module is created, so the first attenuator gets
                // index 0 and the second index 1.
                int count = mode.Modules.Count(m => m.Type == ModuleTypeEnum.SoundAttenuator);

                if(count >= 2)
                {
                    // A third attenuator under two definitions is rejected, since index 2 would be
                    // out of range.
                    throw new DataExcessException(Fs1, $"Unit already has maximum quantity of sound attenuator modules ({count}) for given fs.");
                }

                attenuatorDefinition = attenuatorDefinitions[count];
            }

            ModuleSoundAttenuator module = mode.CreateModule<ModuleSoundAttenuator>(id, ModuleTypeEnum.SoundAttenuator, prefix);
            module.Entering = ModuleUtility.ConnectTwoModules(upstream, module.Entering);
            module.Leaving.AirConnectionLocation = AirStreamLocation.Supply;
            module.SoundAttenuatorBank = new SoundAttenuatorBank(attenuatorDefinition);

            return module;
        }

        /// <summary>
        /// Builds an outside-air electric preheater with a candidate heater per selection master;
        /// the kW limits come from the safety-disconnect constants and are passed to every
        /// candidate.
        /// </summary>
        internal ModuleHeater CreateElectricPreheatOutsideAirModule(UnitPerformanceMode mode, ModuleConnection upstream, ModuleID id)
        {
            List<HeaterSelectionMaster>? masters;

            if(Config.UseUpdatedUnitBuilder)
            {
                masters = Data.HeaterMasters_Preheat;
            }
            else
            {
                masters = Dao.GetHeaterSelectionMasters(Fs1, HeaterApplication.Preheat);
            }

            // Both constants must exist in the dictionary or the indexer throws.
            double totalHeatingKw_Min = Constants[ConstantName.SafetyDisconnect_MinHeatingKw];
            double totalHeatingKw_Max = Constants[ConstantName.SafetyDisconnect_MaxHeatingKw];
            List<Heater> availableHeaters = new(masters.Count);

            foreach(HeaterSelectionMaster master in masters)
            {
                // Heater definitions are always queried from the DAO, even on the updated path.
                HeaterDefinition heaterDefinition = Dao.GetHeater(Fs1, master.Model);

                // Preheat candidates are active in cooling, cooling economizer and winter only.
                availableHeaters.Add(new HeaterElectric(heaterDefinition, master, HeaterPosition.OutsideAir, totalHeatingKw_Min, totalHeatingKw_Max)
                {
                    ActiveModesOfOperation = UnitOperationMode.Cooling | UnitOperationMode.CoolingEconomizer | UnitOperationMode.Winter,
                });
            }

            ModuleHeater module = mode.CreateModule<ModuleHeater>(id, ModuleTypeEnum.HeaterPreheatOa, "Electric Preheat Outside Air");
            module.Entering = ModuleUtility.ConnectTwoModules(upstream, module.Entering);
            module.Leaving.AirConnectionLocation = AirStreamLocation.OutsideAirFilter;

            // HasFlag tests bits, so an operating mode that combines flags still matches if either
            // cooling bit is set.
            if(Oc.OperatingMode.HasFlag(UnitOperationMode.Cooling) ||
               Oc.OperatingMode.HasFlag(UnitOperationMode.CoolingEconomizer))
            {
                module.Flags |= ModuleFlag.ChilledWaterUnitRequirements;
            }

            module.AvailableHeaters = availableHeaters;
            // The heater output is modulated to reach the desired leaving temperature rather than
            // run at full output.
            module.ModulateHeaterToDesiredTemperature = true;

            return module;
        }
        /// <summary>
        /// The hot-water outside-air preheat coil is sized for both cooling and winter, and its
        /// cooling sensible properties are locked at the heating level.
        /// </summary>
        internal ModuleWaterCoil CreateHotWaterPreheatCoilOutsideAirModule(UnitPerformanceMode mode, ModuleConnection upstream, ModuleID id)
        {
            HeatingCoilSelectionMaster? master;

            if(Config.UseUpdatedUnitBuilder)
            {
                // The updated path reads one preheat master field for both hot-water and steam
                // coils, while the legacy query names the coil type.
                master = Data.HeatingCoilMaster_Preheat;
            }
            else
            {
                master = Dao.GetHeatingCoilSelectionMaster(Fs1, HeaterApplication.Preheat, HeatingCoilType.HotWater);
            }

            ModuleWaterCoil module = mode.CreateModule<ModuleWaterCoil>(id, ModuleTypeEnum.HeaterPreheatOa, "Hot Water Preheat Coil Outside Air");
            module.Entering = ModuleUtility.ConnectTwoModules(upstream, module.Entering);
            module.Leaving.AirConnectionLocation = AirStreamLocation.OutsideAirFilter;
            module.Flags = ModuleFlag.LockCoolingSensiblePropertiesAtHeatingLevel;
            module.QuantityCoil = master.Quantity;
            // master is dereferenced without a null check, so a missing master throws
            // NullReferenceException here.
            module.Coil = HeatExchangerService.CreateAirToWater_Heating(Fs1, master.Data, UnitOperationMode.Cooling | UnitOperationMode.Winter);

            return module;
        }
        /// <summary>
        /// The steam version mirrors the hot-water outside-air preheat coil, differing only in the
        /// heat exchanger built and the label.
        /// </summary>
        internal ModuleSteamCoil CreateSteamPreheatCoilOutsideAirModule(UnitPerformanceMode mode, ModuleConnection upstream, ModuleID id)
        {
            HeatingCoilSelectionMaster? master;

            if(Config.UseUpdatedUnitBuilder)
            {
                master = Data.HeatingCoilMaster_Preheat;
            }
            else
            {
                master = Dao.GetHeatingCoilSelectionMaster(Fs1, HeaterApplication.Preheat, HeatingCoilType.Steam);
            }

            ModuleSteamCoil module = mode.CreateModule<ModuleSteamCoil>(id, ModuleTypeEnum.HeaterPreheatOa, "Steam Preheat Coil Outside Air");
            module.Entering = ModuleUtility.ConnectTwoModules(upstream, module.Entering);
            module.Leaving.AirConnectionLocation = AirStreamLocation.OutsideAirFilter;
            module.Flags = ModuleFlag.LockCoolingSensiblePropertiesAtHeatingLevel;
            module.QuantityCoil = master.Quantity;
            module.Coil = HeatExchangerService.CreateAirToSteam_Heating(Fs1, master.Data, UnitOperationMode.Cooling | UnitOperationMode.Winter);

            return module;
        }
        /// <summary>
        /// Mixed-air preheat coils leave into the air mixer location and take their sizing mode
        /// from the operating condition.
        /// </summary>
        internal ModuleWaterCoil CreateHotWaterPreheatCoilMixedAirModule(UnitPerformanceMode mode, ModuleConnection upstream, ModuleID id)
        {
            HeatingCoilSelectionMaster? master;

            if(Config.UseUpdatedUnitBuilder)
            {
                master = Data.HeatingCoilMaster_Preheat;
            }
            else
            {
                master = Dao.GetHeatingCoilSelectionMaster(Fs1, HeaterApplication.Preheat, HeatingCoilType.HotWater);
            }

            ModuleWaterCoil module = mode.CreateModule<ModuleWaterCoil>(id, ModuleTypeEnum.HeaterMixedAirPreheat, "Hot Water Preheat Coil Mixed Air");
            module.Entering = ModuleUtility.ConnectTwoModules(upstream, module.Entering);
            module.Leaving.AirConnectionLocation = AirStreamLocation.AirMixer;
            module.Flags = ModuleFlag.LockCoolingSensiblePropertiesAtHeatingLevel;
            module.QuantityCoil = master.Quantity;
            // With UsePreheatForMainHeatSizing set, the coil is sized in cooling mode; otherwise
            // in winter dehumidification.
            module.Coil = HeatExchangerService.CreateAirToWater_Heating(Fs1, master.Data, Oc.UsePreheatForMainHeatSizing ? UnitOperationMode.Cooling : UnitOperationMode.WinterDehumidification);

            return module;
        }
        internal ModuleSteamCoil CreateSteamPreheatCoilMixedAirModule(UnitPerformanceMode mode, ModuleConnection upstream, ModuleID id)
        {
            HeatingCoilSelectionMaster? master;

            if(Config.UseUpdatedUnitBuilder)
            {
                master = Data.HeatingCoilMaster_Preheat;
            }
            else
            {
                master = Dao.GetHeatingCoilSelectionMaster(Fs1, HeaterApplication.Preheat, HeatingCoilType.Steam);
            }

            ModuleSteamCoil module = mode.CreateModule<ModuleSteamCoil>(id, ModuleTypeEnum.HeaterMixedAirPreheat, "Steam Preheat Coil Mixed Air");
            module.Entering = ModuleUtility.ConnectTwoModules(upstream, module.Entering);
            module.Leaving.AirConnectionLocation = AirStreamLocation.AirMixer;
            module.Flags = ModuleFlag.LockCoolingSensiblePropertiesAtHeatingLevel;
            module.QuantityCoil = master.Quantity;
            module.Coil = HeatExchangerService.CreateAirToSteam_Heating(Fs1, master.Data, Oc.UsePreheatForMainHeatSizing ? UnitOperationMode.Cooling : UnitOperationMode.WinterDehumidification);

            return module;
        }
        /// <summary>
        /// Builds a direct-fire preheater; the recirculating option decides both the application
        /// type passed to each heater and the module label.
        /// </summary>
        internal ModuleHeater CreateDirectFirePreheatModule(UnitPerformanceMode mode, ModuleConnection upstream, ModuleID id)
        {
            DirectFireHeaterApplication application;
            string heaterString;

            if(Fs1.UnitOptions.Has_RecirculatingDirectFirePreheat)
            {
                application = DirectFireHeaterApplication.Recirculating;
                heaterString = "Recirculating Direct Fire Preheat Mixed Air";
            }
            else
            {
                application = DirectFireHeaterApplication._100Percent_OA;
                heaterString = "100% O/A Direct Fire Preheat Mixed Air";
            }

            List<HeaterSelectionMaster>? masters;

            if(Config.UseUpdatedUnitBuilder)
            {
                masters = Data.HeaterMasters_Preheat;
            }
            else
            {
                masters = Dao.GetHeaterSelectionMasters(Fs1, HeaterApplication.Preheat);
            }

            List<Heater> availableHeaters = new(masters.Count);

            foreach(HeaterSelectionMaster master in masters)
            {
                // Direct-fire data comes from the DAO per master model on both paths; each
                // candidate is active in cooling only.
                HeaterGasDirectMaxon heater = new(
                    Dao.GetHeaterDirectFire(master.Model, Fs1),
                    master,
                    application,
                    HeaterPosition.MixedAir)
                {
                    ActiveModesOfOperation = UnitOperationMode.Cooling,
                };
                
                // Recirculating heaters also get a maximum temperature rise, computed from the
                // feature string, operating condition and DAO.
                if(Fs1.UnitOptions.Has_RecirculatingDirectFirePreheat)
                {
                    heater.SetMaxRecirculatingPreheatTempRise(Fs1, Oc, Dao);
                }

                availableHeaters.Add(heater);
            }

            ModuleHeater module = mode.CreateModule<ModuleHeater>(id, ModuleTypeEnum.HeaterMixedAirPreheat, heaterString);
            module.Entering = ModuleUtility.ConnectTwoModules(upstream, module.Entering);
            module.Leaving.AirConnectionLocation = AirStreamLocation.AfterFan;

            // Unlike the electric preheater, only the Cooling bit is tested here, not
            // CoolingEconomizer.
            if(Oc.OperatingMode.HasFlag(UnitOperationMode.Cooling))
            {
                module.Flags |= ModuleFlag.ChilledWaterUnitRequirements;
            }

            module.AvailableHeaters = availableHeaters;
            module.ModulateHeaterToDesiredTemperature = true;

            return module;
        }
        /// <summary>
        /// Builds the main electric heater. Candidate active modes and module flags depend on
        /// config, unit options and the operating condition, as traced below.
        /// </summary>
        internal ModuleHeater CreateElectricHeatModule(UnitPerformanceMode mode, ModuleConnection upstream, ModuleID id)
        {
            List<HeaterSelectionMaster>? masters;

            if(Config.UseUpdatedUnitBuilder)
            {
                masters = Data.HeaterMasters_Main;
            }
            else
            {
                masters = Dao.GetHeaterSelectionMasters(Fs1, HeaterApplication.Main);
            }

            // Base active modes are cooling and cooling economizer; winter is added unless the
            // config uses the user-selected heat methodology, and summer dehumidification when
            // main heat doubles as reheat.
            UnitOperationMode modes = UnitOperationMode.Cooling | UnitOperationMode.CoolingEconomizer;

            if(!Config.UseUserSelectedHeatMethodology)
            {
                modes |= UnitOperationMode.Winter;
            }
            if(Fs1.UnitOptions.Has_MainHeatAsReheat)
            {
                modes |= UnitOperationMode.SummerDehumidification;
            }

            List<Heater> availableHeaters = new(masters.Count);

            foreach(HeaterSelectionMaster master in masters)
            {
                string model = master.Model;
                HeaterDefinition heaterDefinition = Dao.GetHeater(Fs1, model);

                // Main electric heaters get default (zero) kW limits, unlike the preheater, which
                // takes the safety-disconnect constants.
                availableHeaters.Add(new HeaterElectric(heaterDefinition, master, HeaterPosition.Drain, default, default)
                {
                    ActiveModesOfOperation = modes,
                });
            }

            ModuleHeater module = mode.CreateModule<ModuleHeater>(id, ModuleTypeEnum.HeaterMain, "Electric Heat");
            module.Entering = ModuleUtility.ConnectTwoModules(upstream, module.Entering);
            module.Leaving.AirConnectionLocation = AirStreamLocation.Supply;
            module.Flags = ModuleFlag.LockCoolingSensiblePropertiesAtHeatingLevel;

            // Heat pump units carry the operating condition's heat sizing mode on the module.
            if(Fs1.UnitOptions.Has_HeatPump)
            {
                module.UnitHeatSizing = Oc.HeatSizing;
            }

            // This branch reads the module's own UseUserSelectedHeatMethodology, not the Config
            // flag used for the active modes above.
            if(module.UseUserSelectedHeatMethodology)
            {
                // The switch compares exact values, so a combined-flag operating mode falls to
                // default and adds no flag.
                switch(Oc.OperatingMode)
                {
                    case UnitOperationMode.Winter:
                        break;
                    case UnitOperationMode.SummerDehumidification:
                        if(Fs1.UnitOptions.Has_MainHeatAsReheat)
                        {
                            module.Flags |= ModuleFlag.SummerHeatExchanger;
                        }
                        break;
                    case UnitOperationMode.Cooling:
                    case UnitOperationMode.CoolingEconomizer:
                        module.Flags |= ModuleFlag.ChilledWaterUnitRequirements;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // The lock flag was already set when the module was built, so this OR changes
                // nothing.
                module.Flags |= ModuleFlag.LockCoolingSensiblePropertiesAtHeatingLevel;

                switch(Oc.OperatingMode)
                {
                    case UnitOperationMode.SummerDehumidification:
                        if(Fs1.UnitOptions.Has_MainHeatAsReheat)
                        {
                            module.Flags |= ModuleFlag.SummerHeatExchanger;
                        }
                        break;
                    case UnitOperationMode.CoolingEconomizer:
                        module.Flags |= ModuleFlag.ChilledWaterUnitRequirements;
                        break;
                    case UnitOperationMode.Cooling:
                    case UnitOperationMode.Winter:
                        // For example, Winter with heat-pump sizing on a heat-pump unit gets the
                        // summer heat exchanger flag; the same mode without a heat pump gets the
                        // chilled-water requirements flag.
                        if(Oc.HeatSizing == HeatSizingMode.HeatPump && Fs1.UnitOptions.Has_HeatPump)
                        {
                            module.Flags |= ModuleFlag.SummerHeatExchanger;
                        }
                        else
                        {
                            module.Flags |= ModuleFlag.ChilledWaterUnitRequirements;
                        }
                        break;
                    default:
                        break;
                }
            }

            module.AvailableHeaters = availableHeaters;

            return module;
        }
        /// <summary>
        /// Builds the main indirect gas heater. The module flag and the candidates' active modes
        /// are worked out first from config and operating condition, then applied once the heaters
        /// are built.
        /// </summary>
        internal ModuleHeater CreateIndirectGasHeatModule(UnitPerformanceMode mode, ModuleConnection upstream, ModuleID id)
        {
            ModuleFlag moduleFlag = ModuleFlag.None;
            UnitOperationMode availableMode = UnitOperationMode.Cooling | UnitOperationMode.CoolingEconomizer;

            // This method reads the Config flag, while CreateElectricHeatModule branches on the
            // module's property.
            if(Config.UseUserSelectedHeatMethodology)
            {
                switch(Oc.OperatingMode)
                {
                    case UnitOperationMode.Winter:
                        break;
                    case UnitOperationMode.Cooling:
                    case UnitOperationMode.CoolingEconomizer:
                        moduleFlag |= ModuleFlag.LockCoolingSensiblePropertiesAtHeatingLevel;
                        moduleFlag |= ModuleFlag.ChilledWaterUnitRequirements;
                        break;
                    case UnitOperationMode.SummerDehumidification:
                        if(Fs1.UnitOptions.Has_MainHeatAsReheat)
                        {
                            moduleFlag |= ModuleFlag.SummerHeatExchanger;
                            moduleFlag |= ModuleFlag.LockCoolingSensiblePropertiesAtHeatingLevel;
                        }
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // Exact-value switch: combined-flag operating modes add nothing.
                switch(Oc.OperatingMode)
                {
                    case UnitOperationMode.Cooling:
                        // On heat pump units in cooling, gas heat is removed from cooling and
                        // stays active only in cooling economizer (plus summer dehumidification
                        // when reheat is on).
                        if(Fs1.UnitOptions.Has_HeatPump)
                        {
                            availableMode &= ~UnitOperationMode.Cooling;
                        }
                        else
                        {
                            moduleFlag |= ModuleFlag.ChilledWaterUnitRequirements;
                        }
                        break;
                    case UnitOperationMode.SummerDehumidification:
                        if(Fs1.UnitOptions.Has_MainHeatAsReheat)
                        {
                            moduleFlag |= ModuleFlag.SummerHeatExchanger;
                        }
                        break;
                    case UnitOperationMode.CoolingEconomizer:
                        moduleFlag |= ModuleFlag.ChilledWaterUnitRequirements;
                        break;
                    default:
                        break;
                }
            }

            List<HeaterSelectionMaster>? masters;

            if(Config.UseUpdatedUnitBuilder)
            {
                masters = Data.HeaterMasters_Main;
            }
            else
            {
                masters = Dao.GetHeaterSelectionMasters(Fs1, HeaterApplication.Main);
            }

            List<Heater> availableHeaters = new(masters.Count);

            foreach(HeaterSelectionMaster master in masters)
            {
                HeaterDefinition heaterDefinition = Dao.GetHeater(Fs1, master.Model);

                // The reheat bit is OR-ed on every pass, so all candidates share the same active
                // modes; with no masters it is never added, but then no heaters exist either.
                if(Fs1.UnitOptions.Has_MainHeatAsReheat)
                {
                    availableMode |= UnitOperationMode.SummerDehumidification;
                }

                availableHeaters.Add(new HeaterGasIndirect(heaterDefinition, master, HeaterPosition.Drain)
                {
                    ActiveModesOfOperation = availableMode,
                });
            }

            ModuleHeater module = mode.CreateModule<ModuleHeater>(id, ModuleTypeEnum.HeaterMain, "Indirect Gas Heat");
            module.Entering = ModuleUtility.ConnectTwoModules(upstream, module.Entering);
            module.Leaving.AirConnectionLocation = AirStreamLocation.Supply;
            // Assignment replaces the flags CreateModule set, after which the lock flag is added
            // back only for reheat units.
            module.Flags = moduleFlag;

            if(Fs1.UnitOptions.Has_MainHeatAsReheat)
            {
                module.Flags |= ModuleFlag.LockCoolingSensiblePropertiesAtHeatingLevel;
            }

            module.AvailableHeaters = availableHeaters;

            return module;
        }
        /// <summary>
        /// Main hot-water and steam coils are sized in cooling mode and read the main heating
        /// master, not the preheat one.
        /// </summary>
        internal ModuleWaterCoil CreateHotWaterCoilModule(UnitPerformanceMode mode, ModuleConnection upstream, ModuleID id)
        {
            HeatingCoilSelectionMaster? master;

            if(Config.UseUpdatedUnitBuilder)
            {
                master = Data.HeatingCoilMaster_Main;
            }
            else
            {
                master = Dao.GetHeatingCoilSelectionMaster(Fs1, HeaterApplication.Main, HeatingCoilType.HotWater);
            }
            
            ModuleWaterCoil module = mode.CreateModule<ModuleWaterCoil>(id, ModuleTypeEnum.HeaterMain, "Hot Water Coil");
            module.Entering = ModuleUtility.ConnectTwoModules(upstream, module.Entering);
            module.Leaving.AirConnectionLocation = AirStreamLocation.Supply;
            module.Flags = ModuleFlag.LockCoolingSensiblePropertiesAtHeatingLevel;
            module.QuantityCoil = master.Quantity;
            // A null master throws NullReferenceException at the Quantity read above, before the
            // coil is built.
            module.Coil = HeatExchangerService.CreateAirToWater_Heating(Fs1, master.Data, UnitOperationMode.Cooling);

            return module;
        }
        /// <summary>
        /// The steam version mirrors CreateHotWaterCoilModule apart from the heat exchanger and the
        /// label.
        /// </summary>
        internal ModuleSteamCoil CreateSteamCoilModule(UnitPerformanceMode mode, ModuleConnection upstream, ModuleID id)
        {
            HeatingCoilSelectionMaster? master;

            if(Config.UseUpdatedUnitBuilder)
            {
                master = Data.HeatingCoilMaster_Main;
            }
            else
            {
                master = Dao.GetHeatingCoilSelectionMaster(Fs1, HeaterApplication.Main, HeatingCoilType.Steam);
            }

            ModuleSteamCoil module = mode.CreateModule<ModuleSteamCoil>(id, ModuleTypeEnum.HeaterMain, "Steam Coil");
            module.Entering = ModuleUtility.ConnectTwoModules(upstream, module.Entering);
            module.Leaving.AirConnectionLocation = AirStreamLocation.Supply;
            module.Flags = ModuleFlag.LockCoolingSensiblePropertiesAtHeatingLevel;
            module.QuantityCoil = master.Quantity;
            module.Coil = HeatExchangerService.CreateAirToSteam_Heating(Fs1, master.Data, UnitOperationMode.Cooling);

            return module;
        }

        /// <summary>
        /// Return, supply and exhaust fans are built the same way: active in all six operating
        /// modes, with FEI settings and config copied in. Only the module type, label and leaving
        /// location differ.
        /// </summary>
        internal ModuleFan CreateReturnAirFanModule(UnitPerformanceMode mode, ModuleConnection upstream, ModuleID id)
        {
            ModuleFan module = mode.CreateModule<ModuleFan>(id, ModuleTypeEnum.FanReturn, "Return Fan");
            module.Entering = ModuleUtility.ConnectTwoModules(upstream, module.Entering);
            module.Leaving.AirConnectionLocation = AirStreamLocation.Supply;
            module.FanAssembly.ActiveModesOfOperation = UnitOperationMode.Cooling | UnitOperationMode.SummerDehumidification | UnitOperationMode.CoolingEconomizer | UnitOperationMode.Winter | UnitOperationMode.Economizer | UnitOperationMode.WinterDehumidification;
            // Config goes to both the fan assembly and its motor; the cast throws
            // InvalidCastException if the assembly's motor is not a Motor.
            module.FanAssembly.Config = Config;
            // Fei must be non-null here; on the legacy path it comes from the DAO lookup in the
            // constructor.
            module.FanAssembly.FanEnergyIndexCalculationStandard = Fei.CalculationStandard;
            module.FanAssembly.FanEnergyIndexMotorEfficiencyCalculation = Fei.MotorEfficiency;
            ((Motor)module.FanAssembly.Motor).Config = Config;

            return module;
        }
        internal ModuleFan CreateSupplyAirFanModule(UnitPerformanceMode mode, ModuleConnection upstream, ModuleID id)
        {
            // The draw-through unit option decides which supply fan module type is used; the label
            // is the same either way.
            ModuleFan module = mode.CreateModule<ModuleFan>(id, Fs1.UnitOptions.Has_DrawThruSupplyFan ? ModuleTypeEnum.FanSupplyDrawThru : ModuleTypeEnum.FanSupplyBlowThru, "Supply Fan");
            module.Entering = ModuleUtility.ConnectTwoModules(upstream, module.Entering);
            module.Leaving.AirConnectionLocation = AirStreamLocation.Supply;
            module.FanAssembly.ActiveModesOfOperation = UnitOperationMode.Cooling | UnitOperationMode.SummerDehumidification | UnitOperationMode.CoolingEconomizer | UnitOperationMode.Winter | UnitOperationMode.Economizer | UnitOperationMode.WinterDehumidification;
            module.FanAssembly.Config = Config;
            module.FanAssembly.FanEnergyIndexCalculationStandard = Fei.CalculationStandard;
            module.FanAssembly.FanEnergyIndexMotorEfficiencyCalculation = Fei.MotorEfficiency;
            ((Motor)module.FanAssembly.Motor).Config = Config;

            return module;
        }
        internal ModuleFan CreateExhaustAirFanModule(UnitPerformanceMode mode, ModuleConnection upstream, ModuleID id)
        {
            ModuleFan module = mode.CreateModule<ModuleFan>(id, ModuleTypeEnum.FanExhaust, "Exhaust Fan");
            module.Entering = ModuleUtility.ConnectTwoModules(upstream, module.Entering);
            // The exhaust fan's Exhaust tag is the location that the return-fan walk in
            // CreateOperationManual follows when no exhaust fan exists.
            module.Leaving.AirConnectionLocation = AirStreamLocation.Exhaust;
            module.FanAssembly.ActiveModesOfOperation = UnitOperationMode.Cooling | UnitOperationMode.SummerDehumidification | UnitOperationMode.CoolingEconomizer | UnitOperationMode.Winter | UnitOperationMode.Economizer | UnitOperationMode.WinterDehumidification;
            module.FanAssembly.Config = Config;
            module.FanAssembly.FanEnergyIndexCalculationStandard = Fei.CalculationStandard;
            module.FanAssembly.FanEnergyIndexMotorEfficiencyCalculation = Fei.MotorEfficiency;
            ((Motor)module.FanAssembly.Motor).Config = Config;

            return module;
        }

        /// <summary>
        /// The chilled-water coil is sized for summer dehumidification and capped at the configured
        /// maximum chilled-water pressure.
        /// </summary>
        internal ModuleWaterCoil CreateChilledWaterCoilModule(UnitPerformanceMode mode, ModuleConnection upstream, ModuleID id)
        {
            ModelChilledWater? modelChilledWater;

            if(Config.UseUpdatedUnitBuilder)
            {
                modelChilledWater = Data.ChilledWater;
            }
            else
            {
                modelChilledWater = Dao.GetModelChilledWater(Fs1);
            }

            ModuleWaterCoil module = mode.CreateModule<ModuleWaterCoil>(id, ModuleTypeEnum.CoilChilledWater, "Chilled Water Coil");
            module.Entering = ModuleUtility.ConnectTwoModules(upstream, module.Entering);
            module.Leaving.AirConnectionLocation = AirStreamLocation.AirMixer;
            module.Flags = ModuleFlag.LockCoolingSensiblePropertiesAtHeatingLevel;
            module.QuantityCoil = modelChilledWater.Quantity;
            module.Coil = HeatExchangerService.CreateAirToWater_Cooling(Fs1, modelChilledWater.Data, UnitOperationMode.SummerDehumidification);
            // The maximum pressure is set after the coil is built, so it applies to the object
            // returned by the heat exchanger service.
            module.Coil.MaxOperatingPressure_psig = Constants[ConstantName.MaximumPressure_ChilledWater];

            return module;
        }
        /// <summary>
        /// Builds a waterside economizer coil module, returned through its ModuleWaterCoil base
        /// type, with its coil sizing mode taken from the operating condition.
        /// </summary>
        internal ModuleWaterCoil CreateWatersideEconomizerCoilModule(UnitPerformanceMode mode, ModuleConnection upstream, ModuleID id)
        {
            ModelWatersideEconomizer? modelWe;
            
            if(Config.UseUpdatedUnitBuilder)
            {
                modelWe = Data.WatersideEconomizer;
            }
            else
            {
                modelWe = Dao.GetModelWatersideEconomizer(Fs1);
            }

            ModuleWatersideEconomizerCoil module = mode.CreateModule<ModuleWatersideEconomizerCoil>(id, ModuleTypeEnum.CoilWatersideEconomizer, "Waterside Economizer Coil");
            module.Entering = ModuleUtility.ConnectTwoModules(upstream, module.Entering);
            module.Leaving.AirConnectionLocation = AirStreamLocation.AirMixer;

            UnitOperationMode weMode;

            // Summer dehumidification uses that mode only when the economizer runs before the
            // cooling coil. Economizer keeps its own mode, and every other case, including
            // dehumidification after the coil, sizes for Summer.
            if(Oc.OperatingMode == UnitOperationMode.SummerDehumidification &&
                Oc.WatersideEconomizerOperatingMode == WatersideEconomizerOperationMode.BeforeCoolingCoil)
            {
                weMode = UnitOperationMode.SummerDehumidification;
            }
            else if(Oc.OperatingMode == UnitOperationMode.Economizer)
            {
                weMode = UnitOperationMode.Economizer;
            }
            else
            {
                weMode = UnitOperationMode.Summer;
            }

            module.QuantityCoil = modelWe.Quantity;
            module.Coil = HeatExchangerService.CreateAirToWater_Cooling(Fs1, modelWe.Data, weMode);
            module.Coil.MaxOperatingPressure_psig = Constants[ConstantName.MaximumPressure_WatersideEconomizer];

            return module;
        }
        /// <summary>
        /// Builds an air-cooled refrigeration package module. The package always comes from
        /// RefrigerationHelper using the DAO and both feature strings, on either config path.
        /// </summary>
        internal ModuleDxPackageAc CreateRefrigerationPackageAirCooledModule(UnitPerformanceMode mode, ModuleConnection upstream, ModuleID moduleId, bool isMassFlowSystemBalance)
        {
            // IsSplit changes both the label and the flags below.
            string title = IsSplit ? "Air Cooled Split System" : "Air Cooled Refrigeration Package";

            // Create a new Calc Helper for each call since each return air flow could be different
            RefrigerationHelper helper = new()
            {
                IsMassFlowSystemBalance = isMassFlowSystemBalance,
            };

            ModuleDxPackageAc module = mode.CreateModule<ModuleDxPackageAc>(moduleId, ModuleTypeEnum.RefrigerationPackage, title);
            module.Entering = ModuleUtility.ConnectTwoModules(upstream, module.Entering);
            module.Leaving.AirConnectionLocation = AirStreamLocation.AirMixer;

            // Only split systems lock cooling sensible properties at the heating level.
            if(IsSplit)
            {
                module.Flags |= ModuleFlag.LockCoolingSensiblePropertiesAtHeatingLevel;
            }

            module.CabinetTemperatureLoss = GetCabinetTemperatureLoss();
            module.RefrigerationPackage = helper.CreateAirToAirPackage(Dao, Fs1, Fs2, Oc, Config);
            // Reheat heat exchangers in the package are limited to summer dehumidification,
            // replacing whatever active modes the helper set.
            module.RefrigerationPackage.ReheatHeatExchangers.ForEach(hxc =>
            {
                hxc.ActiveModesOfOperation = UnitOperationMode.SummerDehumidification;
            });

            return module;
        }
        /// <summary>
        /// Returns the cabinet temperature loss from preloaded data or the DAO. When cold-cabinet
        /// adjustment is on and none is found, fixed defaults are used; when it is off, the result
        /// can be null.
        /// </summary>
        internal CabinetTemperatureLoss? GetCabinetTemperatureLoss()
        {
            CabinetTemperatureLoss? loss;

            if(Config.UseUpdatedUnitBuilder)
            {
                loss = Data.CabinetTemperatureLoss;
            }
            else
            {
                loss = Dao.GetCabinetTemperatureLoss(Fs1, Fs2);
            }

            // Defaults are built only when both conditions hold; a loss found in data is never
            // overridden.
            if(Config.AdjustCapacityForColdCabinet && loss == null)
            {
                loss = new()
                {
                    HeatingMinimumDeltaT = 40,
                    HeatingMaximumDeltaT = 80,
                    HeatingPercentLoss = 20,
                };
            }

            return loss;
        }
        /// <summary>
        /// The condensing unit takes no upstream connection, so it is added to the mode without any
        /// air-side link.
        /// </summary>
        internal ModuleDxCondenserAc CreateCondensingUnitAirCooledModule(UnitPerformanceMode mode, ModuleID id)
        {
            DxCondenserAc? package;

            // The updated path builds through the DX service for the current operating mode; the
            // legacy path uses the static refrigeration helper with the DAO.
            if (Config.UseUpdatedUnitBuilder)
            {
                package = DxPackageBuilder.CreateCondensingUnitAirCooled(Oc.OperatingMode);
            }
            else
            {
                package = RefrigerationHelper.CreateCondensingUnitAirCooled(Dao, Fs1, Oc, Config);
            }

            ModuleDxCondenserAc module = mode.CreateModule<ModuleDxCondenserAc>(id, ModuleTypeEnum.RefrigerationCondensingUnit, "Air Cooled Condenser Package");
            module.Package = package;

            return module;
        }
        /// <summary>
        /// Water-cooled condensing units add a water piping package chosen from Fs1's piping
        /// definitions.
        /// </summary>
        internal ModuleDxCondenserWc CreateCondensingUnitWaterCooledModule(UnitPerformanceMode mode, ModuleID id)
        {
            DxCondenserWc? package;

            if(Config.UseUpdatedUnitBuilder)
            {
                package = DxPackageBuilder.CreateCondensingUnitWaterCooled(Oc.OperatingMode);
            }
            else
            {
                package = RefrigerationHelper.CreateCondensingUnitWaterCooled(Dao, Fs1, Oc, Config);
            }

            ModuleDxCondenserWc module = mode.CreateModule<ModuleDxCondenserWc>(id, ModuleTypeEnum.RefrigerationCondensingUnit, "Water Cooled Condenser Package");
            module.Package = package;

            List<PipingPackageDefinition>? pipingDefinitions;

            if(Config.UseUpdatedUnitBuilder)
            {
                pipingDefinitions = Data.PipingPackages;
            }
            else
            {
                pipingDefinitions = Dao.GetPipingPackage(Fs1);
            }

            // The piping service receives Fs1 and the water pump scope along with the definitions.
            module.PipingPackage = PipingService.GetPipingPackage(Fs1, pipingDefinitions, PumpScopeEnum.Water);

            return module;
        }
        /// <summary>
        /// The water-cooled refrigeration package is always built by RefrigerationHelper from the
        /// DAO, whichever config path is active.
        /// </summary>
        internal ModuleDxPackageWc CreateRefrigerationPackageWaterCooledModule(UnitPerformanceMode mode, ModuleConnection upstream, ModuleID id)
        {
            DxPackageWc package = RefrigerationHelper.CreateAirToWaterPackage(Dao, Fs1, Fs2, Oc, Config);

            ModuleDxPackageWc module = mode.CreateModule<ModuleDxPackageWc>(id, ModuleTypeEnum.RefrigerationPackage, "Water Cooled Refrigeration Package");
            module.Entering = ModuleUtility.ConnectTwoModules(upstream, module.Entering);
            module.Leaving.AirConnectionLocation = AirStreamLocation.AirMixer;
            module.CabinetTemperatureLoss = GetCabinetTemperatureLoss();
            module.RefrigerationPackage = package;
            module.RefrigerationPackage.ReheatHeatExchangers.ForEach(hx =>
            {
                hx.ActiveModesOfOperation = UnitOperationMode.SummerDehumidification;
            });

            List<PipingPackageDefinition>? pipingDefinitions;

            if(Config.UseUpdatedUnitBuilder)
            {
                pipingDefinitions = Data.PipingPackages;
            }
            else
            {
                // Piping is looked up for the second feature string when one is given, falling
                // back to Fs1 otherwise.
                pipingDefinitions = Dao.GetPipingPackage(Fs2 ?? Fs1);
            }

            module.PipingPackage = PipingService.GetPipingPackage(Fs2 ?? Fs1, pipingDefinitions, PumpScopeEnum.Water);

            return module;
        }

        /// <summary>
        /// Builds a DX air-handler coil, which on the updated path comes from the DX service in
        /// summer dehumidification mode and on the legacy path from a DAO bundle.
        /// </summary>
        internal ModuleDxAirHandler CreateDxAirHandlerModule(UnitPerformanceMode mode, ModuleConnection upstream, ModuleID id)
        {
            DxAirHandler package;

            if(Config.UseUpdatedUnitBuilder)
            {
                package = DxPackageBuilder.CreateAirHandler(UnitOperationMode.SummerDehumidification);
            }
            else
            {
                package = RefrigerationHelper.CreateDxAirHandlerBundle(Dao, Fs1, Config);
            }

            ModuleDxAirHandler module = mode.CreateModule<ModuleDxAirHandler>(id, ModuleTypeEnum.RefrigerationPackage, "DX Air Handler Coil");
            module.Entering = ModuleUtility.ConnectTwoModules(upstream, module.Entering);
            module.Leaving.AirConnectionLocation = AirStreamLocation.AirMixer;
            module.HeatExchangerBundle = package;

            return module;
        }

        /// <summary>
        /// Builds the outside-air opening with its opening, optional damper and cabinet, all active
        /// in every operating mode. An outside-air matrix is required, and the cabinet also needs a
        /// mixed-air or air-tunnel matrix.
        /// </summary>
        internal ModuleOpening CreateOutsideAirOpeningModule(UnitPerformanceMode mode, ModuleConnection upstream, ModuleID id)
        {
            ModuleOpening module = mode.CreateModule<ModuleOpening>(id, ModuleTypeEnum.OpeningOutsideAir, "Outside Air Opening");
            module.Entering = ModuleUtility.ConnectTwoModules(upstream, module.Entering);
            module.Leaving.AirConnectionLocation = AirStreamLocation.OutsideAirFilter;

            List<OpeningDamperMatrix> matrices;

            if(Config.UseUpdatedUnitBuilder)
            {
                matrices = Data.OpeningDamperMatrices;
            }
            else
            {
                matrices = Dao.GetOpeningDamperMatrices(Fs1);
            }

            OpeningDamperMatrix? oaOpening = null;
            OpeningDamperMatrix? economizerOpening = null;
            OpeningDamperMatrix? airTunnelOpening = null;

            // Only the first matrix of each type is kept; later duplicates are ignored.
            foreach(OpeningDamperMatrix matrix in matrices)
            {
                if(oaOpening == null && matrix.OpeningType == OpeningType.OutsideAir)
                {
                    oaOpening = matrix;
                }
                else if(economizerOpening == null && matrix.OpeningType == OpeningType.MixedAir)
                {
                    economizerOpening = matrix;
                }
                else if(airTunnelOpening == null && matrix.OpeningType == OpeningType.AirTunnel)
                {
                    airTunnelOpening = matrix;
                }
            }

            // The opening cannot be built without the outside-air matrix.
            if(oaOpening == null)
            {
                throw new DataNullException(Fs1, "Could not find outside air opening definition.");
            }

            module.Opening = new Opening(oaOpening)
            {
                ActiveModesOfOperation = UnitOperationMode.Cooling | UnitOperationMode.SummerDehumidification | UnitOperationMode.CoolingEconomizer | UnitOperationMode.Winter | UnitOperationMode.Economizer | UnitOperationMode.WinterDehumidification,
            };

            // A damper is added only when the matrix says one exists.
            if(oaOpening.HasDamper)
            {
                module.Damper = new Damper(oaOpening.Damper)
                {
                    ActiveModesOfOperation = UnitOperationMode.Cooling | UnitOperationMode.SummerDehumidification | UnitOperationMode.CoolingEconomizer | UnitOperationMode.Winter | UnitOperationMode.Economizer | UnitOperationMode.WinterDehumidification,
                };
            }
            // The mixed-air matrix pairs with the outside-air opening only on economizer units;
            // otherwise the air tunnel is used, and with neither available the method throws.
            if(economizerOpening != null && Fs1.UnitOptions.Has_Economizer)
            {
                module.Cabinet = new Cabinet(oaOpening, economizerOpening);
            }
            else if(airTunnelOpening != null)
            {
                module.Cabinet = new Cabinet(oaOpening, airTunnelOpening);
            }
            else
            {
                throw new DataNullException(Fs1, "Could not find an opening definition for the outside air stream.");
            }

            return module;
        }
        /// <summary>
        /// Builds the return-air opening. Cabinet pairing follows the same rule as the outside-air
        /// opening, with the exhaust matrix taking the place of the mixed-air one.
        /// </summary>
        internal ModuleOpening CreateReturnAirOpeningModule(UnitPerformanceMode mode, ModuleConnection upstream, ModuleID id)
        {
            ModuleOpening module = mode.CreateModule<ModuleOpening>(id, ModuleTypeEnum.OpeningReturnAir, "Return Air Opening");
            module.Entering = ModuleUtility.ConnectTwoModules(upstream, module.Entering);
            module.Leaving.AirConnectionLocation = AirStreamLocation.ReturnAir;

            List<OpeningDamperMatrix> matrices;

            if(Config.UseUpdatedUnitBuilder)
            {
                matrices = Data.OpeningDamperMatrices;
            }
            else
            {
                matrices = Dao.GetOpeningDamperMatrices(Fs1);
            }

            // Every return-air matrix is collected, but only the first one is used below.
            List<OpeningDamperMatrix> returnAirOpenings = new(1);
            OpeningDamperMatrix? exhaustAirOpening = null;
            OpeningDamperMatrix? airTunnelOpening = null;

            foreach(OpeningDamperMatrix matrix in matrices)
            {
                if(matrix.OpeningType == OpeningType.ReturnAir)
                {
                    returnAirOpenings.Add(matrix);
                }
                else if(exhaustAirOpening == null && matrix.OpeningType == OpeningType.Exhaust)
                {
                    exhaustAirOpening = matrix;
                }
                else if(airTunnelOpening == null && matrix.OpeningType == OpeningType.AirTunnel)
                {
                    airTunnelOpening = matrix;
                }
            }

            // CheckDataIsAny receives the list with a not-found message and code; it runs before
            // First(), which on its own would throw InvalidOperationException on an empty list.
            ExceptionService.CheckDataIsAny(returnAirOpenings, "Could not find a return air opening definition.", Fs1, PlatformExceptionCode.ReturnAirOpeningNotFoundException);

            OpeningDamperMatrix returnAirOpening = returnAirOpenings.First();

            module.Opening = new Opening(returnAirOpening)
            {
                ActiveModesOfOperation = UnitOperationMode.Cooling | UnitOperationMode.SummerDehumidification | UnitOperationMode.CoolingEconomizer | UnitOperationMode.Winter | UnitOperationMode.Economizer | UnitOperationMode.WinterDehumidification,
            };

            if(returnAirOpening.HasDamper)
            {
                module.Damper = new Damper(returnAirOpening.Damper)
                {
                    ActiveModesOfOperation = UnitOperationMode.Cooling | UnitOperationMode.SummerDehumidification | UnitOperationMode.CoolingEconomizer | UnitOperationMode.Winter | UnitOperationMode.Economizer | UnitOperationMode.WinterDehumidification,
                };
            }
            // On economizer units the return opening pairs with the exhaust matrix; otherwise with
            // the air tunnel, and with neither available the method throws.
            if(exhaustAirOpening != null && Fs1.UnitOptions.Has_Economizer)
            {
                module.Cabinet = new Cabinet(returnAirOpening, exhaustAirOpening);
            }
            else if(airTunnelOpening != null)
            {
                module.Cabinet = new Cabinet(returnAirOpening, airTunnelOpening);
            }
            else
            {
                throw new DataNullException(Fs1, "Could not find an opening definition for the return air stream.");
            }

            // The return-air cabinet is marked as turning the airflow.
            module.Cabinet.DoesAirflowTurn = true;

            return module;
        }
        /// <summary>
        /// Builds the supply-air opening. It requires both a supply-air and an air-tunnel matrix,
        /// and always pairs them in a cabinet with air-tunnel pressure drop and a turn.
        /// </summary>
        internal ModuleOpening CreateSupplyAirOpeningModule(UnitPerformanceMode mode, ModuleConnection upstream, ModuleID id)
        {
            ModuleOpening module = mode.CreateModule<ModuleOpening>(id, ModuleTypeEnum.OpeningSupplyAir, "Supply Air Opening");
            module.Entering = ModuleUtility.ConnectTwoModules(upstream, module.Entering);
            module.Leaving.AirConnectionLocation = AirStreamLocation.OutsideAirFilter;

            List<OpeningDamperMatrix> matrices;

            if(Config.UseUpdatedUnitBuilder)
            {
                matrices = Data.OpeningDamperMatrices;
            }
            else
            {
                matrices = Dao.GetOpeningDamperMatrices(Fs1);
            }

            List<OpeningDamperMatrix> supplyAirOpenings = new(1);
            List<OpeningDamperMatrix> airTunnelOpenings = new(1);

            foreach(OpeningDamperMatrix matrix in matrices)
            {
                if(matrix.OpeningType == OpeningType.SupplyAir)
                {
                    supplyAirOpenings.Add(matrix);
                }
                else if(matrix.OpeningType == OpeningType.AirTunnel)
                {
                    airTunnelOpenings.Add(matrix);
                }
            }

            // Both checks run before First() reads from either list.
            ExceptionService.CheckDataIsAny(supplyAirOpenings, "Could not find an opening definition for the supply air stream.", Fs1, PlatformExceptionCode.SupplyAirOpeningNotFoundException);
            ExceptionService.CheckDataIsAny(airTunnelOpenings, "Could not find an opening definition for the supply air stream.", Fs1, PlatformExceptionCode.AirTunnelOpeningNotFoundException);

            OpeningDamperMatrix supplyAirOpening = supplyAirOpenings.First();
            OpeningDamperMatrix airTunnelOpening = airTunnelOpenings.First();

            module.Opening = new Opening(supplyAirOpening)
            {
                ActiveModesOfOperation = UnitOperationMode.Cooling | UnitOperationMode.SummerDehumidification | UnitOperationMode.CoolingEconomizer | UnitOperationMode.Winter | UnitOperationMode.Economizer | UnitOperationMode.WinterDehumidification,
            };

            if(supplyAirOpening.HasDamper)
            {
                module.Damper = new Damper(supplyAirOpening.Damper)
                {
                    ActiveModesOfOperation = UnitOperationMode.Cooling | UnitOperationMode.SummerDehumidification | UnitOperationMode.CoolingEconomizer | UnitOperationMode.Winter | UnitOperationMode.Economizer | UnitOperationMode.WinterDehumidification,
                };
            }

            // The cabinet settings are set in the initializer, so they apply on every call.
            module.Cabinet = new Cabinet(supplyAirOpening, airTunnelOpening)
            {
                HasAirTunnelPressureDrop = true,
                DoesAirflowTurn = true,
            };

            return module;
        }
        /// <summary>
        /// Builds the exhaust opening. When neither a reference-exhaust nor a return-air matrix
        /// exists, the module is returned with no opening, damper or cabinet, and no exception is
        /// thrown.
        /// </summary>
        internal ModuleOpening CreateExhaustAirOpeningModule(UnitPerformanceMode mode, ModuleConnection upstream, ModuleID id)
        {
            ModuleOpening module = mode.CreateModule<ModuleOpening>(id, ModuleTypeEnum.OpeningExhaustAir, "Exhaust Air Opening");
            module.Entering = ModuleUtility.ConnectTwoModules(upstream, module.Entering);
            module.Leaving.AirConnectionLocation = AirStreamLocation.Exhaust;

            List<OpeningDamperMatrix> matrices;
            
            if(Config.UseUpdatedUnitBuilder)
            {
                matrices = Data.OpeningDamperMatrices;
            }
            else
            {
                matrices = Dao.GetOpeningDamperMatrices(Fs1);
            }

            OpeningDamperMatrix? openingExhaust = null;
            OpeningDamperMatrix? openingAirTunnel = null;
            OpeningDamperMatrix? openingWithoutAirTunnel = null;

            // Each slot keeps the first matrix of its type: reference exhaust for the opening,
            // Exhaust for the air-tunnel partner and ReturnAir as the fallback.
            foreach(OpeningDamperMatrix matrix in matrices)
            {
                if(openingExhaust == null && matrix.OpeningType == OpeningType.ReferenceExhaustAir)
                {
                    openingExhaust = matrix;
                }
                else if(openingAirTunnel == null && matrix.OpeningType == OpeningType.Exhaust)
                {
                    openingAirTunnel = matrix;
                }
                else if(openingWithoutAirTunnel == null && matrix.OpeningType == OpeningType.ReturnAir)
                {
                    openingWithoutAirTunnel = matrix;
                }
            }

            // Falls back to the return-air matrix for the opening when there is no
            // reference-exhaust matrix.
            openingExhaust ??= openingWithoutAirTunnel;

            // The whole opening, damper and cabinet setup is skipped when no matrix was found.
            if(openingExhaust != null)
            {
                module.Opening = new Opening(openingExhaust)
                {
                    ActiveModesOfOperation = UnitOperationMode.Cooling | UnitOperationMode.SummerDehumidification | UnitOperationMode.CoolingEconomizer | UnitOperationMode.Winter | UnitOperationMode.Economizer | UnitOperationMode.WinterDehumidification,
                };

                if(openingExhaust.HasDamper)
                {
                    module.Damper = new Damper(openingExhaust.Damper)
                    {
                        ActiveModesOfOperation = UnitOperationMode.Cooling | UnitOperationMode.SummerDehumidification | UnitOperationMode.CoolingEconomizer | UnitOperationMode.Winter | UnitOperationMode.Economizer | UnitOperationMode.WinterDehumidification,
                    };
                }

                // With the return-air fallback and no Exhaust matrix, the cabinet pairs the
                // return-air matrix with itself; the throw is reached only when a
                // reference-exhaust matrix exists and neither partner does.
                if(openingAirTunnel != null)
                {
                    module.Cabinet = new Cabinet(openingExhaust, openingAirTunnel);
                }
                else if(openingWithoutAirTunnel != null)
                {
                    module.Cabinet = new Cabinet(openingExhaust, openingWithoutAirTunnel);
                }
                else
                {
                    throw new DataNullException(Fs1, "Could not find an opening definition for the exhaust air stream.");
                }

                module.Cabinet.DoesAirflowTurn = true;
            }

            return module;
        }

        /// <summary>
        /// Builds the economizer mixing module with outside-air, recirculated-air and user-defined
        /// mixed-air inlets. It needs exactly one MixedAir, one Exhaust and one air-tunnel matrix,
        /// and both damper matrices must define a damper.
        /// </summary>
        internal ModuleDamperMixing CreateEconomizerModule(UnitPerformanceMode mode, ModuleConnection upstream1, ModuleConnection upstream2, ModuleConnection userDefinedMa, ModuleID id)
        {
            ModuleDamperMixing module = mode.CreateModule<ModuleDamperMixing>(id, ModuleTypeEnum.Economizer, "Economizer");
            module.EnteringOutsideAir = ModuleUtility.ConnectTwoModules(upstream1, module.EnteringOutsideAir);
            module.EnteringRecirculatedAir = ModuleUtility.ConnectTwoModules(upstream2, module.EnteringRecirculatedAir);
            module.EnteringMixedAir_UserDefined = ModuleUtility.ConnectTwoModules(userDefinedMa, module.EnteringMixedAir_UserDefined);
            module.LeavingMixedAir.AirConnectionLocation = AirStreamLocation.AfterFan;

            List<OpeningDamperMatrix> matrices;
            
            if(Config.UseUpdatedUnitBuilder)
            {
                matrices = Data.OpeningDamperMatrices;
            }
            else
            {
                matrices = Dao.GetOpeningDamperMatrices(Fs1);
            }

            List<OpeningDamperMatrix> oaOpenings = new(1);
            List<OpeningDamperMatrix> raOpenings = new(1);
            List<OpeningDamperMatrix> airTunnelOpenings = new(1);

            // MixedAir-type matrices supply the outside-air side and Exhaust-type matrices the
            // recirculated side.
            foreach(OpeningDamperMatrix matrix in matrices)
            {
                if(matrix.OpeningType == OpeningType.MixedAir)
                {
                    oaOpenings.Add(matrix);
                }
                else if(matrix.OpeningType == OpeningType.Exhaust)
                {
                    raOpenings.Add(matrix);
                }
                else if(matrix.OpeningType == OpeningType.AirTunnel)
                {
                    airTunnelOpenings.Add(matrix);
                }
            }

            // CheckDataIsSingle is given separate messages for none and for too many, and runs
            // before First() reads each list.
            ExceptionService.CheckDataIsSingle(oaOpenings, "Could not find outside air opening information for economizer.", "Found too many outside air openings for economizer.", Fs1, PlatformExceptionCode.EconomizerOutsideAirOpeningException);
            ExceptionService.CheckDataIsSingle(raOpenings, "Could not find return air opening information for economizer.", "Found too many return air openings for economizer.", Fs1, PlatformExceptionCode.EconomizerOutsideAirOpeningException);
            ExceptionService.CheckDataIsSingle(airTunnelOpenings, "Could not find air tunnel information for economizer.", "Found too much air tunnel information for economizer.", Fs1, PlatformExceptionCode.EconomizerOutsideAirOpeningException);

            OpeningDamperMatrix oaOpening = oaOpenings.First();
            OpeningDamperMatrix raOpening = raOpenings.First();
            OpeningDamperMatrix airTunnelOpening = airTunnelOpenings.First();

            // These cannot be null
            if(oaOpening == null || !oaOpening.HasDamper)
            {
                throw new DataNullException(Fs1, "Undefined O/A damper for economizer");
            }
            if(raOpening == null || !raOpening.HasDamper)
            {
                throw new DataNullException(Fs1, "Undefined R/A damper for economizer");
            }

            // Damper quantities come from each matrix's opening quantity.
            module.DamperOutsideAir = new Damper(oaOpening.Damper);
            module.QuantityDamperOutsideAir = oaOpening.OpeningQuantity;
            
            module.DamperRecirculatedAir = new Damper(raOpening.Damper);
            module.QuantityDamperRecirculatedAir = raOpening.OpeningQuantity;

            // Both cabinets share the single air-tunnel matrix as their partner.
            module.CabinetOutsideAir = new Cabinet(oaOpening, airTunnelOpening);
            module.CabinetRecirculatedAir = new Cabinet(raOpening, airTunnelOpening);

            return module;
        }
        /// <summary>
        /// Builds a mixing module with two inlets plus the user-defined mixed-air inlet; it carries
        /// no dampers, openings or cabinets.
        /// </summary>
        internal ModuleMixingAir CreateMixingAirModule(UnitPerformanceMode mode, ModuleConnection upstream1, ModuleConnection upstream2, ModuleConnection userDefinedMa, ModuleID id)
        {
            // Can never be in series with anything
            ModuleMixingAir module = mode.CreateModule<ModuleMixingAir>(id, ModuleTypeEnum.MixingAir, "Fake Economizer");
            module.Entering1 = ModuleUtility.ConnectTwoModules(upstream1, module.Entering1);
            module.Entering2 = ModuleUtility.ConnectTwoModules(upstream2, module.Entering2);
            module.EnteringMixedAir_UserDefined = ModuleUtility.ConnectTwoModules(userDefinedMa, module.EnteringMixedAir_UserDefined);
            module.Leaving.AirConnectionLocation = AirStreamLocation.AfterFan;

            return module;
        }
        /// <summary>
        /// Builds the energy recovery module. Stream 1 takes the outside air and leaves toward the
        /// outside-air filter location; stream 2 takes the exhaust air and leaves toward Exhaust.
        /// Heat-wheel filters are optional on either stream.
        /// </summary>
        internal ModuleEnergyRecovery CreateEnergyRecoveryModule(UnitPerformanceMode mode, ModuleConnection outsideAir, ModuleConnection exhaustAir, ModuleID id)
        {
            EnergyRecoveryDefinition? er;

            if(Config.UseUpdatedUnitBuilder)
            {
                er = Data.EnergyRecovery;
            }
            else
            {
                er = Dao.GetEnergyRecovery(Fs1);
            }

            ModuleEnergyRecovery module = mode.CreateModule<ModuleEnergyRecovery>(id, ModuleTypeEnum.RecoveryEnergy, "Energy Recovery");
            // The two ConnectTwoModules calls link each stream's entering side to its own upstream
            // connection.
            module.AirStream1Entering = ModuleUtility.ConnectTwoModules(outsideAir, module.AirStream1Entering);
            module.AirStream2Entering = ModuleUtility.ConnectTwoModules(exhaustAir, module.AirStream2Entering);
            module.AirStream1Leaving.AirConnectionLocation = AirStreamLocation.OutsideAirFilter;
            module.AirStream2Leaving.AirConnectionLocation = AirStreamLocation.Exhaust;

            // The ventilator is built from Fs1 and the definition, then given config and all six
            // operating modes.
            module.EnergyRecovery = EnergyRecoveryVentilator.CreateVentilator(Fs1, er);
            module.EnergyRecovery.Config = Config;
            module.EnergyRecovery.ActiveModesOfOperation = UnitOperationMode.Cooling | UnitOperationMode.SummerDehumidification | UnitOperationMode.CoolingEconomizer | UnitOperationMode.Winter | UnitOperationMode.Economizer | UnitOperationMode.WinterDehumidification;

            // Check for OA filter
            List<FilterDefinition>? filterDefinitions;

            if(Config.UseUpdatedUnitBuilder)
            {
                filterDefinitions = Data.Filters;
            }
            else
            {
                filterDefinitions = Dao.GetFilters(Fs1);
            }

            // Each filter bank is created only when a matching heat-wheel filter definition
            // exists, and is left as built otherwise.
            FilterDefinition? oaFilter = filterDefinitions.FirstOrDefault(f => f.IsOutsideAirHeatWheelFilter);
            if(oaFilter != null)
            {
                module.AirStream1FilterBank = new FilterBank(oaFilter)
                {
                    ActiveModesOfOperation = UnitOperationMode.Cooling | UnitOperationMode.SummerDehumidification | UnitOperationMode.CoolingEconomizer | UnitOperationMode.Winter | UnitOperationMode.Economizer | UnitOperationMode.WinterDehumidification,
                };
            }

            // Check for EA filter
            FilterDefinition? eaFilter = filterDefinitions.FirstOrDefault(f => f.IsExhaustAirHeatWheelFilter);
            if(eaFilter != null)
            {
                module.AirStream2FilterBank = new FilterBank(eaFilter)
                {
                    ActiveModesOfOperation = UnitOperationMode.Cooling | UnitOperationMode.SummerDehumidification | UnitOperationMode.CoolingEconomizer | UnitOperationMode.Winter | UnitOperationMode.Economizer | UnitOperationMode.WinterDehumidification,
                };
            }
            return module;
        }
        /// <summary>
        /// Builds a bypass mixing module with two inlets. Unlike the other mixing module, it clears
        /// the user-defined mixed-air inlet.
        /// </summary>
        internal ModuleMixingAir CreateBypassMixingModule(UnitPerformanceMode mode, ModuleConnection upstream1, ModuleConnection upstream2, ModuleID id)
        {
            // Can never be in series with anything
            ModuleMixingAir module = mode.CreateModule<ModuleMixingAir>(id, ModuleTypeEnum.BypassMixing, "Mixed or Return Air Bypass Mixing");
            module.Entering1 = ModuleUtility.ConnectTwoModules(upstream1, module.Entering1);
            module.Entering2 = ModuleUtility.ConnectTwoModules(upstream2, module.Entering2);
            // No user-defined mixed-air connection is used for bypass mixing.
            module.EnteringMixedAir_UserDefined = null;
            module.Leaving.AirConnectionLocation = AirStreamLocation.Supply;

            return module;
        }

        /// <summary>
        /// Splits mixed air into a primary outlet tagged AirMixer and a secondary one tagged
        /// DrainPan.
        /// </summary>
        internal ModuleDivertingAir CreateMixedAirBypassDivertingModule(UnitPerformanceMode mode, ModuleConnection mixedAir, ModuleID id)
        {
            ModuleDivertingAir module = mode.CreateModule<ModuleDivertingAir>(id, ModuleTypeEnum.BypassDivertingMa, "Mixed Air Bypass Diverting");
            module.Entering = ModuleUtility.ConnectTwoModules(mixedAir, module.Entering);
            module.LeavingPrimary.AirConnectionLocation = AirStreamLocation.AirMixer;
            module.LeavingSecondary.AirConnectionLocation = AirStreamLocation.DrainPan;

            return module;
        }
        /// <summary>
        /// Splits return air into an air-tunnel primary and an exhaust secondary; these are the
        /// location tags that the downstream walk's branch filter compares when the operation
        /// manual follows Exhaust or AirTunnel.
        /// </summary>
        internal ModuleDivertingAir CreateExhaustAirDivertingModule(UnitPerformanceMode mode, ModuleConnection returnAir, ModuleID id)
        {
            ModuleDivertingAir module = mode.CreateModule<ModuleDivertingAir>(id, ModuleTypeEnum.DivertingExhaust, "Exhaust Air Diverting");
            module.Entering = ModuleUtility.ConnectTwoModules(returnAir, module.Entering);
            module.LeavingPrimary.AirConnectionLocation = AirStreamLocation.AirTunnel;
            module.LeavingSecondary.AirConnectionLocation = AirStreamLocation.Exhaust;

            return module;
        }
        /// <summary>
        /// Splits return air into an air-tunnel primary and a final-filter secondary.
        /// </summary>
        internal ModuleDivertingAir CreateReturnAirBypassDivertingModule(UnitPerformanceMode mode, ModuleConnection returnAir, ModuleID id)
        {
            ModuleDivertingAir module = mode.CreateModule<ModuleDivertingAir>(id, ModuleTypeEnum.BypassDivertingRa, "Return Air Bypass Diverting");
            module.Entering = ModuleUtility.ConnectTwoModules(returnAir, module.Entering);
            module.LeavingPrimary.AirConnectionLocation = AirStreamLocation.AirTunnel;
            module.LeavingSecondary.AirConnectionLocation = AirStreamLocation.FinalFilter;

            return module;
        }
    }
}
