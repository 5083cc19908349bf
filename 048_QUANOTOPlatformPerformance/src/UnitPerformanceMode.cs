using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Performance.Unit;
using QUANOTO.Platform.Psychrometric;
using System.Collections.ObjectModel;

namespace QUANOTO.Platform.Performance;

/// <summary>
///     Holds the modules and air connections of a unit for a single operating mode.
/// </summary>
internal sealed class UnitPerformanceMode
{
    internal readonly PerformanceDAO Dao = new();
    internal readonly PerformanceConfiguration Configuration;
    internal readonly FeatureString? Fs1;
    internal readonly FeatureString? Fs2;
    internal readonly List<ModuleConnection> Connections;
    internal ModuleConnection OutsideAir;
    internal ModuleConnection ReturnAir;
    internal ModuleConnection ReturnAirAdjusted;
    internal ModuleConnection MixedAir;
    internal ModuleConnection SupplyAir;
    internal ModuleConnection ExhaustAir;
    internal ModuleConnection ReturnAirBypassExternal;
    internal ModuleConnection SpaceAir;
    internal ModuleFan? SupplyAirFan;
    internal ModuleFan? ReturnAirFan;
    internal ModuleFan? ExhaustAirFan;
    internal ModuleHeater? ModuleHeat;
    internal ModuleHeater? ModulePreheat;
    internal ModuleDxPackage? ModuleDxPackage;
    internal ModuleDxCondenser? ModuleDxCondenser;
    internal ModuleEnergyRecovery? ModuleErv;
    internal readonly List<Module> Modules;
    internal ReadOnlyCollection<ValidationDefinition> ValidationsPreFs1;
    internal ReadOnlyCollection<ValidationDefinition> ValidationsPostFs1;
    internal ReadOnlyCollection<ValidationDefinition> ValidationsPreFs2;
    internal ReadOnlyCollection<ValidationDefinition> ValidationsPostFs2;
    internal readonly UnitOperationMode OperatingMode;
    internal readonly bool HasAirTunnel;
    internal readonly bool IsCooling;
    internal readonly bool IsHeating;
    internal readonly bool IsEmergencyHeat;
    internal readonly bool IsHeatPumpTable;
    internal readonly bool IsSplit;
    internal readonly bool IsCondensingUnit;
    internal readonly bool IsAshp;
    internal readonly bool IsWshp;
    /// <summary>
    ///     The validation results from the most recent run of validation.
    /// </summary>
    internal List<ValidationResult> ValidationResults = [];

    /// <summary>
    ///     Creates a new instance.
    /// </summary>
    /// <param name="fs1">The feature string instance.</param>
    /// <param name="fs2">The feature string instance of the condensing unit.</param>
    /// <param name="config">The application's configuration.</param>
    /// <param name="mode">The operating mode</param>
    internal UnitPerformanceMode(FeatureString? fs1, FeatureString? fs2, PerformanceConfiguration config, UnitOperationMode mode)
    {
        Fs1 = fs1;
        Fs2 = fs2;
        Configuration = config;
        OutsideAir = new ModuleConnection(ConnectionCharacteristicEnum.Entering, AirStreamLocation.UnitOutdoor);
        ReturnAir = new ModuleConnection(ConnectionCharacteristicEnum.Entering, AirStreamLocation.UnitReturn);
        ReturnAirAdjusted = new ModuleConnection(ConnectionCharacteristicEnum.Entering, AirStreamLocation.UnitReturn);
        MixedAir = new ModuleConnection(ConnectionCharacteristicEnum.EnteringExiting, AirStreamLocation.Mixed);
        SupplyAir = new ModuleConnection(ConnectionCharacteristicEnum.Leaving, AirStreamLocation.UnitSupply);
        ExhaustAir = new ModuleConnection(ConnectionCharacteristicEnum.Leaving, AirStreamLocation.UnitExhaust);
        ReturnAirBypassExternal = new ModuleConnection(ConnectionCharacteristicEnum.EnteringExiting, AirStreamLocation.UnitReturnBypass);
        SpaceAir = new ModuleConnection(ConnectionCharacteristicEnum.EnteringExiting, AirStreamLocation.Space);
        // SpaceAir is not in Connections, so external lookups never reach it.
        Connections = [OutsideAir, ReturnAir, MixedAir, SupplyAir, ExhaustAir, ReturnAirBypassExternal, ReturnAirAdjusted];
        // Fs1 must not be null; the constructor reads its options before anything checks it.
        Modules = Fs1!.UnitOptions.Has_CondensingUnitOnly ?
            new List<Module>(1) : // One module for the condensing unit
            new List<Module>(12); // A rough estimate of how many modules there will be in the unit.
        OperatingMode = mode;
        IsCooling = OperatingMode == UnitOperationMode.Cooling;
        IsHeating = OperatingMode == UnitOperationMode.Heating;
        IsEmergencyHeat = OperatingMode == UnitOperationMode.EmergencyHeat;
        IsHeatPumpTable = OperatingMode == UnitOperationMode.HeatPumpTable;
        // The unit counts as split only when both feature strings are present, and the heat pump
        // type then comes from the condensing unit string.
        IsSplit = (Fs1 != null) && (Fs2 != null);
        IsCondensingUnit = Fs1.UnitOptions.Has_CondensingUnitOnly;
        IsAshp = IsSplit ? Fs2!.UnitOptions.Has_AirSourceHeatPump : Fs1.UnitOptions.Has_AirSourceHeatPump;
        IsWshp = Fs1.UnitOptions.Has_WaterSourceHeatPump;
        HasAirTunnel = !IsCondensingUnit;
    }

    /// <summary>
    ///     Creates a new module using it's type
    /// </summary>
    /// <param name="type">The <typeparamref name="TModule"/>'s type.</param>
    /// <param name="id">The <typeparamref name="TModule"/>'s unique <see cref="ModuleID"/></param>
    /// <param name="name">The <typeparamref name="TModule"/>'s description/name.</param>
    /// <returns>A new instance of type <typeparamref name="TModule"/></returns>
    /// <exception cref="NotImplementedException">Thrown if <typeparamref name="TModule"/> is not mapped to a valid type.</exception>
    internal TModule CreateModule<TModule>(ModuleID id, ModuleTypeEnum type, string name) where TModule : Module
    {
        var moduleType = typeof(TModule);

        Module mod;
        if (moduleType == typeof(ModuleFilter))
            mod = new ModuleFilter(this, id, type, name);
        else if (moduleType == typeof(ModuleFan))
            mod = new ModuleFan(this, id, type, name);
        else if (moduleType == typeof(ModuleOpening))
            mod = new ModuleOpening(this, id, type, name);
        else if (moduleType == typeof(ModuleAirMixer))
            mod = new ModuleAirMixer(this, id, type, name);
        else if (moduleType == typeof(ModuleSoundAttenuator))
            mod = new ModuleSoundAttenuator(this, id, type, name);
        else if (moduleType == typeof(ModuleHeater))
            mod = new ModuleHeater(this, id, type, name);
        else if (moduleType == typeof(ModuleSteamCoil))
            mod = new ModuleSteamCoil(this, id, type, name);
        else if (moduleType == typeof(ModuleWaterCoil))
            mod = new ModuleWaterCoil(this, id, type, name);
        else if (moduleType == typeof(ModuleWatersideEconomizerCoil))
            mod = new ModuleWatersideEconomizerCoil(this, id, type, name);
        else if (moduleType == typeof(ModuleDxPackageAc))
            mod = new ModuleDxPackageAc(this, id, type, name);
        else if (moduleType == typeof(ModuleDxPackageWc))
            mod = new ModuleDxPackageWc(this, id, type, name);
        else if (moduleType == typeof(ModuleDivertingAir))
            mod = new ModuleDivertingAir(this, id, type, name);
        else if (moduleType == typeof(ModuleMixingAir))
            mod = new ModuleMixingAir(this, id, type, name);
        else if (moduleType == typeof(ModuleEnergyRecovery))
            mod = new ModuleEnergyRecovery(this, id, type, name);
        else if (moduleType == typeof(ModuleDamperMixing))
            mod = new ModuleDamperMixing(this, id, type, name);
        else if (moduleType == typeof(ModuleDxCondenserAc))
            mod = new ModuleDxCondenserAc(this, id, type, name);
        else if (moduleType == typeof(ModuleDxCondenserWc))
            mod = new ModuleDxCondenserWc(this, id, type, name);
        else if (moduleType == typeof(ModuleDxAirHandler))
            mod = new ModuleDxAirHandler(this, id, type, name);
        else
            throw new NotImplementedException($"Module type '{moduleType.FullName}' not implemented");
        // The type checks above make this cast succeed, because each branch builds exactly
        // TModule.
        var moduleResult = (mod as TModule)!;
        Modules.Add(moduleResult);
        return moduleResult;
    }

    /// <summary>
    ///     Creates the operation manual for this mode.
    /// </summary>
    /// <returns>An <see cref="OperationManual"/>.</returns>
    internal OperationManual CreateOperationManual()
    {
        // Chapter 1
        OperationChapter chapterReturnFan_Selection = new("Return fan selection", false);
        OperationChapter chapterReturnFan_ExternalStatic = new("Post return fan selection", true);

        // Chapter 2
        OperationChapter chapterExhaustFan_Selection = new("Exhaust fan selection", false);
        OperationChapter chapterExhaustFan_ExternalStatic = new("Post exhaust fan selection", true);

        // Chapter 3
        OperationChapter chapterSupplyFan_Selection = new("Supply fan selection", false);
        // Every chapter is always created and returned, even when its fan is absent, so the manual
        // always has six chapters in this order.
        OperationChapter chapterSupplyFan_ExternalStatic = new("Post supply fan selection", true);

        // Return side calculations
        if (ReturnAirFan != null)
        {
            chapterReturnFan_Selection.HasFanToSelect = true;
            chapterReturnFan_Selection.FanModuleType = ReturnAirFan.Type;
            chapterReturnFan_Selection.FanScope = FanScopeEnum.ReturnFanOnly;

            chapterReturnFan_ExternalStatic.FanModuleType = ReturnAirFan.Type;
            chapterReturnFan_ExternalStatic.FanScope = FanScopeEnum.ReturnFanOnly;

            // Do the entering connections for return fan first.
            chapterReturnFan_Selection.Steps.AddRange(CreateStepsForEnteringConnections(ReturnAirFan.Id, null, null, true, true));

            // If there is no exhaust fan to start from, then closed connections leaving the return air fan will never be added
            // So we will start there and add them if needed
            if (ExhaustAirFan == null)
            {
                chapterReturnFan_Selection.Steps.AddRange(CreateStepsForLeavingConnections(
                    ReturnAirFan.Id, null, null, false, false, AirStreamLocation.UnitExhaust));
                chapterReturnFan_ExternalStatic.Steps.AddRange(CreateStepsForLeavingConnections(
                    ReturnAirFan.Id, null, null, true, false, AirStreamLocation.UnitExhaust));
            }
        }

        // Now do the exhaust section
        if (ExhaustAirFan != null)
        {
            chapterExhaustFan_Selection.HasFanToSelect = true;
            chapterExhaustFan_Selection.FanModuleType = ExhaustAirFan.Type;
            chapterExhaustFan_Selection.FanScope = FanScopeEnum.ExhaustFanOnly;

            chapterExhaustFan_ExternalStatic.FanModuleType = ExhaustAirFan.Type;
            chapterExhaustFan_ExternalStatic.FanScope = FanScopeEnum.ExhaustFanOnly;

            // Do the entering connections first.
            chapterExhaustFan_Selection.Steps.AddRange(CreateStepsForEnteringConnections(ExhaustAirFan.Id, chapterReturnFan_Selection, null, true, true));

            // Do the leaving connections
            chapterExhaustFan_Selection.Steps.AddRange(CreateStepsForLeavingConnections(
                ExhaustAirFan.Id, chapterReturnFan_Selection, null, false, false, AirStreamLocation.Unknown));
            chapterExhaustFan_ExternalStatic.Steps.AddRange(CreateStepsForLeavingConnections(
                ExhaustAirFan.Id, chapterReturnFan_Selection, null, true, false, AirStreamLocation.Unknown));
        }

        // Supply air fan
        if (SupplyAirFan != null)
        {
            chapterSupplyFan_Selection.HasFanToSelect = true;
            chapterSupplyFan_Selection.FanModuleType = SupplyAirFan.Type;
            chapterSupplyFan_Selection.FanScope = FanScopeEnum.SupplyFanOnly;

            // Do the starting connections first
            chapterSupplyFan_Selection.Steps.AddRange(CreateStepsForEnteringConnections(
                SupplyAirFan.Id, chapterExhaustFan_Selection, chapterReturnFan_Selection, true, true));

            // Then do the leaving connections.
            chapterSupplyFan_Selection.Steps.AddRange(CreateStepsForLeavingConnections(
                SupplyAirFan.Id, chapterExhaustFan_Selection, chapterReturnFan_Selection, false, false, AirStreamLocation.Unknown));

            // If there is a return fan, send a step to the beginning of the manual
            // for the return fan to clear the closed connection
            if (ReturnAirFan != null)
            {
                // The supply selection chapter is passed in as the exclusion list while it is
                // still being built, so modules already placed in it are not added a second time.
                var returnClearManual = CreateStepsForLeavingConnections(
                    ReturnAirFan.Id, chapterSupplyFan_Selection, null, true, false, AirStreamLocation.Return);
                // These steps go to the front of the supply chapter so that the return fan's
                // closed leaving connections, taking the Return branch, are cleared before any
                // supply-side module is calculated.
                chapterSupplyFan_Selection.Steps.InsertRange(0, returnClearManual);
            }

            // Do the after static pressure section
            chapterSupplyFan_ExternalStatic.FanModuleType = SupplyAirFan.Type;
            chapterSupplyFan_ExternalStatic.FanScope = FanScopeEnum.SupplyFanOnly;
            chapterSupplyFan_ExternalStatic.Steps.AddRange(CreateStepsForLeavingConnections(
                SupplyAirFan.Id, chapterExhaustFan_Selection, chapterReturnFan_Selection, true, false, AirStreamLocation.Unknown));
        }
        else if (!HasAirTunnel)
        {
            // Make sure all modules have entries in the manual

            Modules.ForEach(m =>
            {
                OperationStep step = new(m.Type, m.Id)
                {
                    ModuleFS = m.FeatureString,
                    IsOn = true
                };
                chapterSupplyFan_Selection.Steps.Add(step);
            });

            chapterSupplyFan_Selection.HasPumpToSelect = Fs1!.UnitOptions.Has_Pump;
        }
        else
        {
            // For a unit with an air tunnel but no supply fan, the chain starts at the module
            // whose first leaving connection feeds SupplyAir. This throws if no module feeds
            // SupplyAir or if a module has no leaving connection.
            var lastStep = Modules.FirstOrDefault(m => m.Connections.FirstOrDefault(c => c.IsLeaving)!.ConnectedTo == SupplyAir.Id)!.Id;
            chapterSupplyFan_Selection.HasFanToSelect = false;
            chapterSupplyFan_Selection.FanModuleType = ModuleTypeEnum.Unassigned;
            chapterSupplyFan_Selection.FanScope = FanScopeEnum.Unknown;
            // The start module is not skipped here, unlike the fan chapters, so the module feeding
            // supply air gets its own step.
            chapterSupplyFan_Selection.Steps.AddRange(CreateStepsForEnteringConnections(
                lastStep, chapterReturnFan_Selection, chapterExhaustFan_Selection, true, false));
        }

        return new OperationManual
        {
            Chapters = [chapterReturnFan_Selection, chapterReturnFan_ExternalStatic,
            chapterExhaustFan_Selection, chapterExhaustFan_ExternalStatic,
            chapterSupplyFan_Selection, chapterSupplyFan_ExternalStatic]
        };
    }

    /// <summary>
    ///     Updates the leaving connections for their modules.
    /// </summary>
    internal void UpdateLeavingConnections()
    {
        foreach (var module in Modules)
        {
            foreach (var leaving in module.LeavingConnections)
            {
                var found = false;
                foreach (var otherModule in Modules)
                {
                    foreach (var otherEntering in otherModule.Connections)
                    {
                        // This looks for the other module's connection that points back at this
                        // leaving connection, then makes the link run both ways. The first match
                        // wins, so there should be only one.
                        if (otherEntering.ConnectedTo == leaving.Id)
                        {
                            leaving.ConnectedTo = otherEntering.Id;
                            found = true;
                            break;
                        }
                    }
                    if (found)
                        break;
                }
                // A leaving connection with no downstream module is tied to the unit's supply or
                // exhaust boundary if one of them points at it; otherwise it stays as it was.
                if (!found)
                {
                    if (SupplyAir.ConnectedTo == leaving.Id)
                        leaving.ConnectedTo = SupplyAir.Id;
                    else if (ExhaustAir.ConnectedTo == leaving.Id)
                        leaving.ConnectedTo = ExhaustAir.Id;
                }
            }
        }
    }

    /// <summary>
    ///     Creates the operation steps for the modules upstream of the specified module.
    /// </summary>
    /// <param name="moduleId">The starting module's connections</param>
    private List<OperationStep> CreateStepsForEnteringConnections(ModuleID moduleId, OperationChapter? previousChapter1,
        OperationChapter? previousChapter2, bool areModulesOn, bool skipStartingModule)
    {
        // This walks the modules upstream through their entering connections. This allows for the general flow of air at unit
        // to be followed and the unit's operation manual steps to be defined.
        // It is actually not calculating any performance. Please reference the other calculate performance function(s).

        // 1. Find the module 1.
        // 2. If the module is closed, congrats we are done.
        // 3. If the module is open, add it to the steps, and queue the modules connected to its entering connections.
        // 4. Repeat until no more modules.
        // 5. Repeat for each entering connection, this is achieved through the previousChapters we are checking for module existence.
        // The point of the previousChapters is to not have module X defined twice in the same operation manual.

        List<OperationStep> steps = [];

        List<ModuleID> moduleIds = [moduleId];

        // This is a breadth-first walk with moduleIds as a FIFO queue. Nothing records which
        // modules have been visited, so a module reached by two paths is processed twice, and an
        // air loop that does not pass through a module in a previous chapter never ends.
        do
        {
            var currentModuleID = moduleIds[0];
            moduleIds.RemoveAt(0);

            // The ID is expected to belong to a module in Modules; a missing ID leaves module null
            // and the next line throws.
            var module = Modules.FirstOrDefault(m => m.Id == currentModuleID)!;

            // A module that is already in either earlier chapter is skipped, and its upstream
            // neighbours are not queued either. This keeps a module from appearing twice in one
            // manual and stops the walk at the boundary of a chapter built earlier.
            bool previousChap1Contains = (previousChapter1 != null) && (previousChapter1.Steps.Exists(s => s.ModuleId == module.Id));
            bool previousChap2Contains = (previousChapter2 != null) && (previousChapter2.Steps.Exists(s => s.ModuleId == module.Id));
            if (!previousChap1Contains && !previousChap2Contains)
            {
                if (!skipStartingModule)
                {
                    var step = new OperationStep(module.Type, module.Id)
                    {
                        ModuleFS = module.FeatureString,
                        IsOn = areModulesOn
                    };
                    // Removing and then reinserting at index 0 keeps the list ordered from
                    // upstream to downstream, because each module reached later in this walk sits
                    // further upstream. The Remove call only drops an existing entry if
                    // OperationStep equality matches it.
                    steps.Remove(step);
                    // Because of the insert at the front, the module farthest upstream ends up
                    // first in the returned list.
                    steps.Insert(0, step);
                }

                // Only the first module popped can be skipped, so every upstream module that
                // follows is always added.
                skipStartingModule = false;

                foreach (var enteringConnection in module.EnteringConnections)
                {
                    // Upstream modules are found as those owning any connection whose ConnectedTo
                    // matches this entering connection, so the links must already be set by
                    // UpdateLeavingConnections or by the module setup.
                    moduleIds.AddRange(
                        Modules.Where(m => m.Connections.Any(c => c.ConnectedTo == enteringConnection.Id)).Select(m => m.Id)
                        );
                }
            }
        }
        while (moduleIds.Count > 0);
        return steps;
    }

    /// <summary>
    ///     Creates the operation steps for the modules downstream of the specified module.
    /// </summary>
    /// <param name="moduleId">The starting module's connections</param>
    private List<OperationStep> CreateStepsForLeavingConnections(ModuleID moduleId, OperationChapter? previousChapter1, OperationChapter? previousChapter2, bool areModulesOn,
        bool skipStartingModule, AirStreamLocation divertingAirSteamChoice)
    {
        List<OperationStep> steps = [];

        List<ModuleID> moduleIds = [moduleId];
        
        do
        {
            var currentModuleID = moduleIds[0];
            moduleIds.RemoveAt(0);

            var module = Modules.FirstOrDefault(m => m.Id == currentModuleID)!;

            // These are the same exclusion rules as in the upstream walk. Steps here are appended,
            // so the list runs from upstream to downstream in the order the modules are reached.
            bool previousChap1Contains = (previousChapter1 != null) && (previousChapter1.Steps.Exists(s => s.ModuleId == module.Id));
            bool previousChap2Contains = (previousChapter2 != null) && (previousChapter2.Steps.Exists(s => s.ModuleId == module.Id));
            if (!previousChap1Contains && !previousChap2Contains)
            {
                if (!skipStartingModule)
                {
                    steps.Add(new OperationStep(module.Type, module.Id)
                    {
                        ModuleFS = module.FeatureString,
                        IsOn = areModulesOn
                    });
                }
                
                skipStartingModule = false;

                var leavingConnections = module.LeavingConnections;
                // At a module that splits the air, only the branch matching the chosen air stream
                // location is followed, for example UnitExhaust for the return fan's path. If no
                // branch matches, all branches are followed.
                if ((divertingAirSteamChoice != AirStreamLocation.Unknown) && (leavingConnections.Count > 1))
                {
                    if (leavingConnections.Any(c => c.AirConnectionLocation == divertingAirSteamChoice))
                    {
                        // RemoveAll changes the list that LeavingConnections returned. If that
                        // property hands back the module's own list rather than a new one, the
                        // unchosen branches are dropped from the module itself.
                        leavingConnections.RemoveAll(c => c.AirConnectionLocation != divertingAirSteamChoice);
                    }
                }
                foreach (var leavingConnection in leavingConnections)
                {
                    moduleIds.AddRange(
                        Modules.Where(m => m.Connections.Any(c => c.ConnectedTo == leavingConnection.Id)).Select(m => m.Id)
                        );
                }
            }
            // This repeats the reset above so that a start module found in a previous chapter is
            // not skipped again later; the walk still stops there, since its neighbours were not
            // queued.
            skipStartingModule = false;
        }
        while (moduleIds.Count > 0);
        return steps;
    }

    /// <summary>
    ///     Calculates the performance for the modules based off their leaving connection information only
    /// </summary>
    internal void CalculateChapterPerformance(OperationChapter chapter)
    {
        // The results are reset for each chapter, so they hold only the current chapter's
        // findings.
        ValidationResults = new List<ValidationResult>();
        foreach (var step in chapter.Steps)
        {
            var modules = Modules.Where(m => (m.Type == step.ModuleType) && (m.Id == step.ModuleId)).ToList();
            if (modules.Count > 0)
            {
                step.FoundModule = true;
                Module module = modules.First();

                if (HasAirTunnel)
                {
                    // Before the calculation, each entering connection takes its conditions from
                    // the upstream leaving connection, which is why steps must be ordered from
                    // upstream to downstream.
                    module = UpdateModuleEnteringConnections(module);
                }
                // The module is given the unit's mode even when it will be calculated as off; only
                // the local copy of the mode becomes Off.
                var operatingMode = module.OperatingMode = OperatingMode;

                // If its supposed to be off
                if (!step.IsOn && !module.Flags.HasFlag(ModuleFlag.AlwaysRuns) && !module.Flags.HasFlag(ModuleFlag.OperatesWhenOff))
                    operatingMode = UnitOperationMode.Off;

                // If there exists severe validation errors, too cool, to hot, etc.
                ValidationResults.AddRange(module.RunPrePerformanceValidation(Fs1!, Dao));
                // The first severe result stops the whole chapter, so later steps keep their
                // earlier results and are not calculated.
                if (ValidationResults.Any(r => r.Status == ValidationEnum.Severe))
                {
                    return;
                }

                module.CalculatePerformance(operatingMode, Fs1!, Dao);

                // If there exists severe validation errors, too cool, to hot, etc.
                ValidationResults.AddRange(module.RunPostPerformanceValidation(Fs1!, Dao));
                if (ValidationResults.Any(r => r.Status == ValidationEnum.Severe))
                {
                    return;
                }
            }
            else
            {
                // A step whose module type and ID do not match any module is marked and skipped,
                // without raising an error.
                step.FoundModule = false;
                continue;
            }
        }
    }

    /// <summary>
    ///     Updates the external leaving air connection information for the modules other than the preconditioning
    ///     tunnel or mixing module.
    /// </summary>
    internal void UpdateExternalConnection(ModuleConnection connection)
    {
        GetPreviousLeavingModuleConnection(connection);
    }

    private ModuleConnection GetPreviousLeavingModuleConnection(ModuleConnection entering)
    {
        foreach (var module in Modules)
        {
            // Runs through the connections of that module
            foreach (var leaving in module.LeavingConnections)
            {
                // If the modules ConnectedTo equals the connection, you have found the leaving connection that ended up connecting with the module we are iterating.
                if (leaving.Id == entering.ConnectedTo)
                {
                    // Flow is copied as mass flow, not volume, so it carries across a change in
                    // density. An override keeps the value the user set.
                    if (!entering.IsAirflowOverride)
                    {
                        entering.AirStreamPoint.UpdateFlowRates(
                        AirStreamPointFlowInput.MassFlowRate,
                        leaving.AirStreamPoint.MassFlow_lbmHOUR);
                    }

                    // Dry and wet bulb are copied together with the altitude of the upstream
                    // point, and state is rebuilt from them.
                    if (!entering.IsTemperatureOverride)
                    {
                        (entering.AirStreamPoint as PsychrometricPoint)!.UpdateConditions(
                            PsychrometricInputs.WetBulb,
                            (leaving.AirStreamPoint as PsychrometricPoint)!.DryBulb_F,
                            (leaving.AirStreamPoint as PsychrometricPoint)!.WetBulb_F,
                            (leaving.AirStreamPoint as PsychrometricPoint)!.Altitude_ft);
                    }

                    // Pressure and location are always copied, even when flow or temperature is
                    // overridden.
                    entering.AirStreamPoint.RelativePressure_inwg = leaving.AirStreamPoint.RelativePressure_inwg;
                    entering.AirConnectionLocation = leaving.AirConnectionLocation;

                    leaving.ConnectedTo = entering.Id;

                    return entering;
                }
            }
        }

        // Find external
        var connectedLeaving = Connections.Where(c => c.Id == entering.ConnectedTo).ToList();
        if (connectedLeaving.Count > 0)
        {
            
            var otherLeaving = connectedLeaving.First();
            entering.AirStreamPoint = otherLeaving.AirStreamPoint;
            entering.AirConnectionLocation = otherLeaving.AirConnectionLocation;

            otherLeaving.ConnectedTo = entering.Id;

            return entering;
        }

        // This returns null when nothing matches. UpdateModuleEnteringConnections stores that
        // result back into the list, so the entering connection becomes null.
        return null!;
    }

    /// <summary>
    ///     Updates this module's entering connections based off their
    ///     corresponding leaving connections.
    /// </summary>
    /// <param name="module">The module to update.</param>
    /// <returns>The updated module.</returns>
    /// <exception cref="UnexpectedSituation">
    ///     Thrown if <paramref name="module"/>'s has no entering connections.
    /// </exception>
    private Module UpdateModuleEnteringConnections(Module module)
    {
        var cons = module.EnteringConnections;
        if (cons.Count == 0)
        {
            throw new UnexpectedSituation(Fs1!, Fs2,
                "Could not find any entering connections for module.");
        }

        for (int i = 0; i < cons.Count; i++)
        {
            // Each entry is replaced with the result of the lookup, which can be null when no
            // source is found.
            cons[i] = GetPreviousLeavingModuleConnection(cons[i]);
        }
        return module;
    }

    /// <summary>
    ///     Updates the modules with the most recent sequence of operation/performance values.
    /// </summary>
    /// <param name="oc">The unit sequence of operation</param>
    internal void UpdateModuleOperatingConditions(OperatingCondition oc)
    {
        // The condition must be for this same mode, or the design conditions would be applied to
        // the wrong mode.
        if (oc.OperatingMode != OperatingMode)
        {
            throw new UnexpectedSituation(Fs1!, Fs2,
                $"{nameof(UnitPerformanceMode)}.{nameof(OperatingMode)} ({OperatingMode}) is not equal to {nameof(OperatingCondition)}.{nameof(OperatingMode)} ({oc.OperatingMode})");
        }

        if (Fs1!.UnitOptions.Has_CondensingUnitOnly)
        {
            UpdateAirflows_CondensingUnit(oc);
            UpdateModules_CondensingUnit(oc);
        } 
        else
        {
            if (Configuration.UseE4AirFlowMethodology)
            {
                UpdateAirflows_Legacy(oc);
            }
            else
            {
                UpdateAirflows_AcfmScfm(oc);
            }

            UpdateModules(oc);
        }
    }

    /// <summary>
    ///     Updates the <see cref="UnitPerformanceMode"/> about the air conditions for the a condensing unit.
    /// </summary>
    /// <param name="oc">The unit's operating condition.</param>
    private void UpdateAirflows_CondensingUnit(OperatingCondition oc)
    {
        (OutsideAir.AirStreamPoint as PsychrometricPoint)!.UpdateConditions(
                PsychrometricInputs.WetBulb,
                oc.OutsideAirStreamPoint.DryBulb,
                oc.OutsideAirStreamPoint.WetBulb,
                oc.Altitude);
    }

    /// <summary>
    ///     Updates the modules to calculate the condensing unit performance.
    /// </summary>
    /// <param name="oc">The unit's operating condition.</param>
    private void UpdateModules_CondensingUnit(OperatingCondition oc)
    {
        foreach (var module in Modules)
        {
            module.UpdateOperatingConditions(oc);
        }
    }

    /// <summary>
    ///     Updates the <see cref="UnitPerformanceMode"/> about the air conditions (and module values)
    ///     based on legacy rules from e4.
    /// </summary>
    /// <remarks>
    ///     This is the pre-resort
    ///     method for determining other air stream conditions.
    /// </remarks>
    /// <param name="oc">The unit's operating condition.</param>
    private void UpdateAirflows_Legacy(OperatingCondition oc)
    {
        (OutsideAir.AirStreamPoint as PsychrometricPoint)!.UpdateConditions(
                PsychrometricInputs.WetBulb,
                oc.OutsideAirStreamPoint.DryBulb,
                oc.OutsideAirStreamPoint.WetBulb,
                oc.Altitude);

        (ReturnAir.AirStreamPoint as PsychrometricPoint)!.UpdateConditions(
                PsychrometricInputs.WetBulb,
                oc.ReturnAirStreamPoint.DryBulb,
                oc.ReturnAirStreamPoint.WetBulb,
                oc.Altitude);
        // Return air pressure is set to the negative of the return external static pressure, as a
        // value relative to ambient.
        ReturnAir.AirStreamPoint.RelativePressure_inwg = -oc.ESPReturn;

        double mixedAirDryBulb;
        double mixedAirWetBulb;

        // NaN conditions leave the mixed air to be worked out by the calculation instead of taken
        // from the input.
        if (UnitManager.MustCalculateMixedAir(Fs1!))
        {
            mixedAirDryBulb = double.NaN;
            mixedAirWetBulb = double.NaN;
        }
        else
        {
            mixedAirDryBulb = oc.MixedAirStreamPoint.DryBulb;
            mixedAirWetBulb = oc.MixedAirStreamPoint.WetBulb;
        }

        (MixedAir.AirStreamPoint as PsychrometricPoint)!.UpdateConditions(
            PsychrometricInputs.WetBulb,
            mixedAirDryBulb, mixedAirWetBulb, oc.Altitude);
        MixedAir.AirStreamPoint.UpdateFlowRates(AirStreamPointFlowInput.StandardVolumentricFlowRate,
            oc.MixedAirStreamPoint.StandardVolumetricFlowRate);

        // If the mixed air is solved before we solve the outside/return air flows for this mode will rarely ever be 0 anymore
        OutsideAir.AirStreamPoint.UpdateFlowRates(AirStreamPointFlowInput.StandardVolumentricFlowRate,
            oc.OutsideAirStreamPoint.StandardVolumetricFlowRate);
        ReturnAir.AirStreamPoint.UpdateFlowRates(AirStreamPointFlowInput.StandardVolumentricFlowRate,
            oc.ReturnAirStreamPoint.StandardVolumetricFlowRate);
    }

    /// <summary>
    ///     Updates the <see cref="UnitPerformanceMode"/> about the air conditions (and module values)
    ///     based on new rules.
    /// </summary>
    /// <remarks>
    ///     This is the post-resort
    ///     method for determining other air stream conditions, so this method
    ///     has to be a bit backwards, as we have to update the mixed air last.
    /// </remarks>
    /// <param name="oc">The unit's operating condition.</param>
    private void UpdateAirflows_AcfmScfm(OperatingCondition oc)
    {
        // The default is actual cfm. Standard inputs use scfm, or specific volume flow at altitude
        // if the configuration asks for it.
        AirStreamPointFlowInput flowType = AirStreamPointFlowInput.ActualVolumentricFlowRate;

        double GetAirflow(AirStreamPointInput air)
        {
            // Any flow type other than actual reads the scfm input, including the specific-volume
            // option.
            if (flowType != AirStreamPointFlowInput.ActualVolumentricFlowRate)
            {
                return air.Airflow_scfm;
            }
            return air.Airflow_acfm;
        }

        if (oc.IsStandardAirInputs)
        {
            flowType = Configuration.UseScfmInputAtAltitude ?
                AirStreamPointFlowInput.SpecificVolumetricFlowRate :
                AirStreamPointFlowInput.StandardVolumentricFlowRate;
        }

        (OutsideAir.AirStreamPoint as PsychrometricPoint)!.UpdateConditions(
                PsychrometricInputs.WetBulb,
                oc.OutsideAirStreamPoint.DryBulb,
                oc.OutsideAirStreamPoint.WetBulb,
                oc.Altitude);

        OutsideAir.AirStreamPoint.UpdateFlowRates(flowType,
            GetAirflow(oc.OutsideAirStreamPoint));

        (ReturnAir.AirStreamPoint as PsychrometricPoint)!.UpdateConditions(
            PsychrometricInputs.WetBulb,
            oc.ReturnAirStreamPoint.DryBulb,
            oc.ReturnAirStreamPoint.WetBulb,
            oc.Altitude);

        ReturnAir.AirStreamPoint.UpdateFlowRates(flowType,
            GetAirflow(oc.ReturnAirStreamPoint));
        ReturnAir.AirStreamPoint.RelativePressure_inwg = -oc.ESPReturn;

        // Update space wet bulb and flow rate
        (SpaceAir.AirStreamPoint as PsychrometricPoint)!.UpdateConditions(
            PsychrometricInputs.WetBulb,
            oc.DesignAirStreamPoint.DryBulb,
            oc.DesignAirStreamPoint.WetBulb,
            oc.Altitude);

        SpaceAir.AirStreamPoint.UpdateFlowRates(flowType,
            GetAirflow(oc.DesignAirStreamPoint));

        // Mixed air flow is taken as the space design flow, turned into standard cfm once altitude
        // and conditions have set the space point.
        var mixScfm = SpaceAir.AirStreamPoint.Airflow_SCFM;
        MixedAir.AirStreamPoint.UpdateFlowRates(AirStreamPointFlowInput.StandardVolumentricFlowRate,
            mixScfm);

        double mixedAirDryBulb;
        double mixedAirWetBulb;

        // This uses the non-short-circuit &, so both sides are always evaluated.
        if (oc.IsUserSuppliedMixedAirTemperatures & !UnitManager.MustCalculateMixedAir(Fs1!))
        {
            mixedAirDryBulb = oc.MixedAirStreamPoint.DryBulb;
            mixedAirWetBulb = oc.MixedAirStreamPoint.WetBulb;
        }
        else
        {
            mixedAirDryBulb = double.NaN;
            mixedAirWetBulb = double.NaN;
        }

        (MixedAir.AirStreamPoint as PsychrometricPoint)!.UpdateConditions(
            PsychrometricInputs.WetBulb,
            mixedAirDryBulb, mixedAirWetBulb, oc.Altitude);
    }

    /// <summary>
    ///     Updates the unit's modules given the new psychrometric conditions.
    /// </summary>
    private void UpdateModules(OperatingCondition oc)
    {
        foreach (var module in Modules)
        {
            switch (module.Type)
            {
                case ModuleTypeEnum.Damper:
                case ModuleTypeEnum.Filters:
                case ModuleTypeEnum.SteamCoil:
                case ModuleTypeEnum.WaterCoil:
                case ModuleTypeEnum.WatersideEconomizerCoil:
                case ModuleTypeEnum.DxWc:
                case ModuleTypeEnum.ReturnFan:
                case ModuleTypeEnum.SupplyFan:
                case ModuleTypeEnum.PackagedSupplyFan:
                case ModuleTypeEnum.MixingCham:
                case ModuleTypeEnum.DxAc:
                case ModuleTypeEnum.ValveMixer:
                case ModuleTypeEnum.Attenuator:
                case ModuleTypeEnum.Airhandler:
                case ModuleTypeEnum.DxCondenser:
                case ModuleTypeEnum.ERV:
                case ModuleTypeEnum.Heater:
                case ModuleTypeEnum.Preheat:
                // The types ModuleService creates the openings, filters, supply fans, mixing
                // sections, DX package, outside air preheat and cooling coil under.
                case ModuleTypeEnum.Opening:
                case ModuleTypeEnum.Return_Air_Opening:
                case ModuleTypeEnum.Supply_Air_Opening:
                case ModuleTypeEnum.Exhaust_Air_Opening:
                case ModuleTypeEnum.Filter_Section:
                case ModuleTypeEnum.Filter_Coil_Section:
                case ModuleTypeEnum.Final_Filter_Section:
                case ModuleTypeEnum.Blow_Thru_Supply_Fan:
                case ModuleTypeEnum.Draw_Thru_Supply_Fan:
                case ModuleTypeEnum.Economizer:
                case ModuleTypeEnum.FakeEconomizer:
                case ModuleTypeEnum.ReturnOrMixedAirBypass:
                case ModuleTypeEnum.SupplyAirHeating_OA:
                case ModuleTypeEnum.Cooling:
                    module.UpdateOperatingConditions(oc);
                    break;
                case ModuleTypeEnum.ExhaustFan:
                    var ef = (module as ModuleFan)!;
                    switch (oc.ExhaustFanSizingOption)
                    {
                        case ExhaustFanSizingTypeEnum.UserSupplied:
                            // A user-supplied size uses the return air scfm; null lets the fan
                            // size its own airflow.
                            ef.AirflowForFanSizing_scfm = ReturnAir.AirStreamPoint.Airflow_SCFM;
                            break;
                        case ExhaustFanSizingTypeEnum.AutoSize:
                            ef.AirflowForFanSizing_scfm = null;
                            break;
                        default:
                            throw new NotImplementedException($"Received unknown/invalid ExhaustFanSizingType ({oc.ExhaustFanSizingOption}).");
                    }
                    break;
                case ModuleTypeEnum.DivertingAir:
                case ModuleTypeEnum.ExhaustAirDiverting:
                case ModuleTypeEnum.ReturnAirBypassDiverting:
                case ModuleTypeEnum.MixedAirBypassDiverting:
                    if (module is ModuleDivertingAir md)
                    {
                        // This back calculates what the diverting damper percentages would be based off the Mix Air and OA AirSteam flow rates.
                        double returnAirMassFraction = 0;

                        // With zero or negative return airflow the fraction stays 0, which avoids
                        // a divide by zero and sends the whole stream to the secondary leg.
                        if (ReturnAir.AirStreamPoint.Airflow_SCFM > 0)
                        {
                            // Fraction of return air that goes on to the mixer: (mixed − outside)
                            // / return, all in scfm. Example: mixed 10000, outside 2000, return
                            // 9000 gives 8000 / 9000 ≈ 0.889 to the primary leg and ≈ 0.111 to the
                            // secondary leg. Nothing here clamps the value, so it can fall outside
                            // 0..1 when the inputs do not balance.
                            returnAirMassFraction = (MixedAir.AirStreamPoint.Airflow_SCFM - OutsideAir.AirStreamPoint.Airflow_SCFM) / ReturnAir.AirStreamPoint.Airflow_SCFM;
                        }

                        md.DesiredLeavingPrimaryMassFlow_fraction = returnAirMassFraction;
                        md.DesiredLeavingSecondaryMassFlow_fraction = 1 - returnAirMassFraction;
                    }
                    break;
                default:
                    // Any module type not listed throws, so adding a new type needs a case here.
                    throw new NotImplementedException($"Received unknown/invalid ModuleType ({module.Type}).");
            }
        }
    }

    /// <summary>
    ///     Gets a packaged object containing the performance for individual <see cref="Module"/>s.
    /// </summary>
    internal UnitPerformanceModeOutput GetOutput()
    {
        var output = new UnitPerformanceModeOutput
        {
            OperatingMode = OperatingMode,
            FeatureString = FeatureString.CreateInstance(Fs1!.FullFeatureString),
            FeatureStringCondensingUnit = (Fs2 == null) ? null : FeatureString.CreateInstance(Fs2.FullFeatureString),
            // A mixed air left to be calculated (NaN) is reported as the mixing section worked it out.
            MixedAir = (double.IsNaN(MixedAir.AirStreamPoint.DryBulb_F)
                ? Modules.LastOrDefault(m => m.Type is ModuleTypeEnum.Economizer or ModuleTypeEnum.EconomizerFake)?.LeavingConnections.FirstOrDefault() ?? MixedAir
                : MixedAir).ConvertToOutput(),
            SupplyAir = SupplyAir?.ConvertToOutput(),
            ExhaustAir = ExhaustAir?.ConvertToOutput(),
            OutsideAir = OutsideAir?.ConvertToOutput(),
            ReturnAir = ReturnAir?.ConvertToOutput(),
            ModuleOutputList = Modules
                .Select(m => m.GetOutput())
                .ToList(),
        };

        foreach (var module in output.Modules)
        {
            switch (module.Type)
            {
                case ModuleTypeEnum.SupplyFan:
                case ModuleTypeEnum.PackagedSupplyFan:
                case ModuleTypeEnum.Blow_Thru_Supply_Fan:
                case ModuleTypeEnum.Draw_Thru_Supply_Fan:
                    output.SupplyAirFan = module as ModuleFanOutput;
                    break;
                case ModuleTypeEnum.ReturnFan:
                    output.ReturnAirFan = module as ModuleFanOutput;
                    break;
                case ModuleTypeEnum.ExhaustFan:
                    output.ExhaustAirFan = module as ModuleFanOutput;
                    break;
                case ModuleTypeEnum.ERV:
                    output.ModuleErv = module as ModuleEnergyRecoveryOutput;
                    break;
                case ModuleTypeEnum.Heater:
                    output.ModuleHeat = module as ModuleHeaterOutput;
                    break;
                // Filters have no output slot of their own. For preheat, the cast gives null unless
                // the output is a ModuleHeaterOutput. When more than one module matches, the last one
                // wins.
                case ModuleTypeEnum.Filters:
                    break;
                case ModuleTypeEnum.Preheat:
                    output.ModulePreheat = module as ModuleHeaterOutput;
                    break;
                default:
                    continue;
            }
        }
        // Site altitude is read from outside air for a condensing unit, which has no supply air
        // tunnel, and from supply air for all other units.
        if (Fs1.UnitOptions.Has_CondensingUnitOnly)
        {
            output.SiteAltitude = (OutsideAir.AirStreamPoint as PsychrometricPoint)!.Altitude_ft;
        }
        else
        {
            output.SiteAltitude = (SupplyAir.AirStreamPoint as PsychrometricPoint)!.Altitude_ft;
        }
        return output;
    }

    /// <summary>
    ///     Copies the selected heater models from <paramref name="other"/> to this instance.
    /// </summary>
    /// <param name="other">The instance to copy from</param>
    internal void CopySelectedHeaters(UnitPerformanceMode other)
    {
        if (other.ModuleHeat?.Heater != null)
        {
            // This assumes this mode has a heater wherever the other mode does; otherwise it
            // throws.
            ModuleHeat!.SetSelectedHeater(Fs1!, other.ModuleHeat.Heater.Model);
        }
        if (other.ModulePreheat?.Heater != null)
        {
            ModulePreheat!.SetSelectedHeater(Fs1!, other.ModulePreheat.Heater.Model);
        }
    }

    /// <summary>
    ///     Copies the selected <see cref="FanAssembly"/>s from <paramref name="other"/> to this instance.
    /// </summary>
    /// <param name="other">The instance to copy from.</param>
    internal void CopySelectedFanAssemblies(UnitPerformanceMode other)
    {
        // There must be a supply fan in both modes. The return and exhaust fan assemblies are
        // copied only when this mode has those fans, and set to null if the other mode lacks them.
        SupplyAirFan!.FanAssembly = other.SupplyAirFan!.FanAssembly;
        ReturnAirFan?.FanAssembly = other.ReturnAirFan?.FanAssembly;
        ExhaustAirFan?.FanAssembly = other.ExhaustAirFan?.FanAssembly;
    }

    /// <summary>
    ///     Searches for the cooling and heating modes of operation.
    /// </summary>
    /// <param name="modes"></param>
    /// <param name="cooling"></param>
    /// <param name="heating"></param>
    internal static void GetModes(List<UnitPerformanceMode> modes, out UnitPerformanceMode? cooling, out UnitPerformanceMode? heating)
    {
        GetModes(modes, out cooling, out heating, out var _);
    }

    /// <summary>
    ///     Searches for the cooling and heating modes of operation.
    /// </summary>
    /// <param name="modes"></param>
    /// <param name="cooling"></param>
    /// <param name="heating"></param>
    internal static void GetModes(List<UnitPerformanceMode> modes, out UnitPerformanceMode? cooling,
                                  out UnitPerformanceMode? heating, out UnitPerformanceMode? emergencyHeat)
    {
        GetModes(modes, out cooling, out heating, out emergencyHeat, out var _);
    }

    /// <summary>
    ///     Searches for the cooling and heating modes of operation.
    /// </summary>
    /// <param name="modes"></param>
    /// <param name="cooling"></param>
    /// <param name="heating"></param>
    internal static void GetModes(List<UnitPerformanceMode> modes, out UnitPerformanceMode? cooling,
                                  out UnitPerformanceMode? heating, out UnitPerformanceMode? emergencyHeat,
                                  out UnitPerformanceMode? hpTable)
    {
        // Modes that match none of the four flags are ignored. A missing mode stays null, and a
        // second mode of the same kind throws.
        UnitPerformanceMode? heatPump = null;
        hpTable = null;
        cooling = heating = emergencyHeat = heatPump;
        foreach (var mode in modes)
        {
            if (mode.IsCooling)
            {
                if (cooling != null)
                {
                    throw new InvalidOperationException("Found too many cooling modes");
                }
                cooling = mode;
            }
            else if (mode.IsHeating)
            {
                if (heating != null)
                {
                    throw new InvalidOperationException("Found too many heating modes");
                }
                heating = mode;
            }
            else if (mode.IsEmergencyHeat)
            {
                if (emergencyHeat != null)
                {
                    throw new InvalidOperationException("Found too many emergency heat modes");
                }
                emergencyHeat = mode;
            }
            else if (mode.IsHeatPumpTable)
            {
                if (hpTable != null)
                {
                    throw new InvalidOperationException("Found too many heat pump table modes");
                }
                hpTable = mode;
            }
        }
    }

    /// <summary>
    ///     String representation of the object.
    /// </summary>
    public override string ToString() => $"{OperatingMode}, Modules: {Modules.Count}";
}
