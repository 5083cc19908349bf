/*
 * Builds refrigeration performance packages from the system records in UnitBuilderData: an air
 * handler, air- and water-cooled condensing units, air- and water-cooled packaged units, a reheat
 * set, and an extra package that serves as the reheat source for split units. Each builder loops
 * over its system records and adds a compressor where the package has them. Per heat exchanger
 * code, it either builds new exchangers or, when the package already holds exchangers with that
 * code, tags the matching circuit of the existing one with the system id. The package builders
 * also add condenser banks, staging, reheat, per-circuit volumes and active modes. All settings
 * come from readonly fields fixed in the constructor. IsMassFlowSystemBalance turns off exchanger
 * reuse, so every system then builds its own exchangers.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using static QUANOTO.Platform.Domain.Resources;
using QUANOTO.Platform.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using Constant = QUANOTO.Platform.Domain.ConstantName;
using Mode = QUANOTO.Platform.Domain.Enum.UnitOperationMode;

namespace QUANOTO.Platform.Performance;

internal sealed class DxService
{
    /// <summary>
    /// Fs1 supplies the unit options read throughout and is passed to every thrown exception. When
    /// Fs2 is also given, the unit counts as split, and some options are read from Fs2 instead.
    /// </summary>
    private readonly FeatureString Fs1, Fs2;
    private readonly UnitBuilderData Data;
    private readonly PerformanceConfiguration Config;
    
    /// <summary>
    /// Built from Config in the constructor and shared by both CreateCompressor overloads.
    /// </summary>
    private readonly CompressorService CompressorService;

    /// <summary>
    /// When true, HasExistingPackageHxs reports no existing exchangers. The flag is also passed to
    /// exchanger factories and compressors.
    /// </summary>
    private readonly bool IsMassFlowSystemBalance;
    /// <summary>
    /// Condensing-unit-only units never count as having reheat (see HasReheat).
    /// </summary>
    private readonly bool IsCondensingUnit;
    /// <summary>
    /// True only when both FeatureString arguments are non-null.
    /// </summary>
    private readonly bool IsSplit;
    /// <summary>
    /// Hot gas reheat or modulating hot gas reheat, suppressed for condensing-unit-only units. It
    /// gates the split reheat package in CreatePackageAirCooled.
    /// </summary>
    private readonly bool HasReheat;

    /// <summary>
    /// Fs1 must be non-null, because its UnitOptions are read here before any null check runs.
    /// </summary>
    internal DxService(FeatureString fs1, FeatureString fs2, UnitBuilderData data, PerformanceConfiguration config, bool isMassFlowSystemBalance)
    {
        Fs1 = fs1;
        Fs2 = fs2;
        Data = data;
        Config = config;
        CompressorService = new(config);
        IsMassFlowSystemBalance = isMassFlowSystemBalance;
        IsCondensingUnit = Fs1.UnitOptions.Has_CondensingUnitOnly;
        IsSplit = Fs1 is not null && Fs2 is not null;
        HasReheat = !IsCondensingUnit && (Fs1.UnitOptions.Has_HGReheat || Fs1.UnitOptions.Has_ModulatingHotGasReheat);
    }

    #region Helpers

    /// <summary>
    /// Builds the compressor for one packaged-unit system. It copies the mass-flow flag and system
    /// id onto the compressor and applies the system's modulation for the given mode before
    /// returning it.
    /// </summary>
    private Compressor CreateCompressor(ModelDx system, Mode mode)
    {
        var preset = CompressorService.CreateCompressor(system.CompressorData);
        preset.UseNewFluidEngine = IsMassFlowSystemBalance;
        preset.SystemId = system.SystemId;
        preset.UpdateSystemModulation(system, mode);

        // For packaged units, any vapor-injection compressor receives the record's speeds whenever
        // the record has them, whether or not it is variable speed.
        if (system.CompressorSpeed is not null && preset is CompressorVaporInjection vi)
        {
            vi.LoadCompressorSpeeds(system.CompressorSpeed);
        }

        return preset;
    }
    /// <summary>
    /// Same as the ModelDx overload, except that compressor speeds are loaded under a narrower
    /// condition (see below).
    /// </summary>
    private Compressor CreateCompressor(ModelDxCondensingUnit system, Mode mode)
    {
        var preset = CompressorService.CreateCompressor(system.CompressorData);
        preset.UseNewFluidEngine = IsMassFlowSystemBalance;
        preset.SystemId = system.SystemId;
        preset.UpdateSystemModulation(system, mode);

        // Unlike the ModelDx overload, speeds are loaded only when the vapor-injection compressor
        // reports IsVariableSpeed.
        if (system.CompressorSpeed is not null && preset is CompressorVaporInjection { IsVariableSpeed: true } vi)
        {
            vi.LoadCompressorSpeeds(system.CompressorSpeed);
        }

        return preset;
    }

    /// <summary>
    /// Finds the package's exchangers whose Name equals code, so a code shared by several system
    /// records reuses one set of exchangers. Example: systems 1 and 2 both name indoor coil "A";
    /// system 1 builds it, and system 2 finds it here and only tags its circuit. Under mass-flow
    /// balance, this returns false with a null list, so callers always build new exchangers.
    /// </summary>
    private bool HasExistingPackageHxs<T>(List<T> hxs, string code, out List<T> existing) where T : IHeatExchangerRefrigerant
    {
        // Must return before the Where call, because callers rely on a false result to choose
        // building over tagging.
        if (IsMassFlowSystemBalance)
        {
            existing = null;
            return false;
        }

        existing = hxs.Where(hx => hx.Name == code).ToList();
        return existing.Count > 0;
    }

    /// <summary>
    /// Assigns systemId to one circuit of an exchanger that an earlier system record already
    /// created. Only the first exchanger named name is examined, even when several share the name
    /// (outdoor quantity above one). First throws if no exchanger in the list has that name.
    /// </summary>
    private void TagExistingHxs<T>(List<T> existing, string name, HeatExchangerCircuitId circuitId, RefrigerationSystemId systemId, int modelRecordId) where T : IHeatExchangerRefrigerant
    {
        var hx = existing.First(hx => hx.Name == name);
        // A missing circuit is reported as PlatformException, not the DataNullException used when
        // new exchangers are built.
        var targetCircuit = hx.RefrigerationCircuits.FirstOrDefault(c => c.CircuitId == circuitId);

        if (targetCircuit is null)
        {
            throw new PlatformException(
                Fs1,
                $"The refrigeration circuit '{circuitId}' on heat exchanger '{ExceptionHelper.EscapeEngineeringTerm(name)}' does not exist. (record ID#: {modelRecordId})"
            );
        }

        // The circuit is rejected when its entering stream already names a system other than None.
        // The message carries the record id so the conflicting data row can be found.
        if (targetCircuit.Entering.SystemId != RefrigerationSystemId.None)
        {
            throw new PlatformException(
                Fs1,
                $"The refrigeration circuit on heat exchanger '{ExceptionHelper.EscapeEngineeringTerm(name)}' has already been assigned to a system. (record ID#: {modelRecordId})"
            );
        }

        // Only this one circuit is tagged; other circuits on the same exchanger stay open for
        // later system records.
        targetCircuit.SystemId = systemId;
    }

    /// <summary>
    /// These wrappers differ only in which code and circuit-id fields of the system record they
    /// forward. The Hx1 versions use the first indoor coil fields, the Hx2 versions the second, and
    /// all pass the record's SystemId and Id.
    /// </summary>
    private void TagExistingIndoorHx1(List<IHeatExchangerAirToRefrigerant> existing, ModelDxAirHandler system)
    {
        TagExistingHxs(
            existing,
            system.IndoorHeatExchanger1Code,
            system.IndoorHeatExchanger1CircuitId,
            system.SystemId,
            system.Id
        );
    }
    private void TagExistingIndoorHx2(List<IHeatExchangerAirToRefrigerant> existing, ModelDxAirHandler system)
    {
        TagExistingHxs(
            existing,
            system.IndoorHeatExchanger2Code,
            system.IndoorHeatExchanger2CircuitId,
            system.SystemId,
            system.Id
        );
    }
    private void TagExistingIndoorHx1(List<IHeatExchangerAirToRefrigerant> existing, ModelDx system)
    {
        TagExistingHxs(
            existing,
            system.IndoorHeatExchanger1Code,
            system.IndoorHeatExchanger1CircuitId,
            system.SystemId,
            system.Id
        );
    }
    private void TagExistingIndoorHx2(List<IHeatExchangerAirToRefrigerant> existing, ModelDx system)
    {
        TagExistingHxs(
            existing,
            system.IndoorHeatExchanger2Code,
            system.IndoorHeatExchanger2CircuitId,
            system.SystemId,
            system.Id
        );
    }
    /// <summary>
    /// The outdoor overloads exist for both air-to-refrigerant and water-to-refrigerant lists and
    /// for both record types. Each forwards OutdoorHeatExchangerCode and
    /// OutdoorHeatExchangerCircuitId.
    /// </summary>
    private void TagExistingOutdoorHxs(List<IHeatExchangerAirToRefrigerant> existing, ModelDxCondensingUnit system)
    {
        TagExistingHxs(
            existing,
            system.OutdoorHeatExchangerCode,
            system.OutdoorHeatExchangerCircuitId,
            system.SystemId,
            system.Id
        );
    }
    private void TagExistingOutdoorHxs(List<IHeatExchangerWaterToRefrigerant> existing, ModelDxCondensingUnit system)
    {
        TagExistingHxs(
            existing,
            system.OutdoorHeatExchangerCode,
            system.OutdoorHeatExchangerCircuitId,
            system.SystemId,
            system.Id
        );
    }
    private void TagExistingOutdoorHxs(List<IHeatExchangerAirToRefrigerant> existing, ModelDx system)
    {
        TagExistingHxs(
            existing,
            system.OutdoorHeatExchangerCode,
            system.OutdoorHeatExchangerCircuitId,
            system.SystemId,
            system.Id
        );
    }
    private void TagExistingOutdoorHxs(List<IHeatExchangerWaterToRefrigerant> existing, ModelDx system)
    {
        TagExistingHxs(
            existing,
            system.OutdoorHeatExchangerCode,
            system.OutdoorHeatExchangerCircuitId,
            system.SystemId,
            system.Id
        );
    }

    #endregion
    #region Packages

    /// <summary>
    /// Builds an indoor-only package from Data.SystemsAh: indoor coils, optional reheat and
    /// per-circuit refrigerant volumes. It adds no compressors or outdoor exchangers, and the only
    /// active mode is cooling.
    /// </summary>
    internal DxAirHandler CreateAirHandler(OperatingCondition oc)
    {
        var package = new DxAirHandler(Fs1, Data.SystemsAh.Count);
        var mode = oc.OperatingMode;

        foreach (var system in Data.SystemsAh)
        {
            // When the code already exists, only the circuit is tagged; no second coil is built.
            if (HasExistingPackageHxs(package.IndoorCoils, system.IndoorHeatExchanger1Code, out var hx1))
            {
                TagExistingIndoorHx1(hx1, system);
            }
            else
            {
                AddIndoorHx1(package, system, mode);
            }

            // The second indoor coil is optional; a null, empty or whitespace code skips it.
            if (string.IsNullOrWhiteSpace(system.IndoorHeatExchanger2Code) is false)
            {
                if (HasExistingPackageHxs(package.IndoorCoils, system.IndoorHeatExchanger2Code, out var hx2))
                {
                    TagExistingIndoorHx2(hx2, system);
                }
                else
                {
                    AddIndoorHx2(package, system, mode);
                }
            }
        }

        // Reheat is attached only for R454B units that have reheat data. CreateDxReheat can still
        // return null when Quantity is not above zero.
        if (Fs1.UnitOptions.Has_R454B && Data.Reheat is not null)
        {
            package.Reheat = CreateDxReheat(oc);
        }

        // Seeds a zero entry for every system id, so the += below never meets a missing key.
        foreach (var circuit in Resources.RefrigerationSystemIds)
        {
            package.VolumesPerCircuit_in3.Add(circuit, new(circuit, 0));
        }
        foreach (var ihx in package.IndoorCoils)
        {
            foreach (var volume in ihx.VolumesPerCircuit_in3.Values)
            {
                // A coil's volume counts toward a system only if one of the coil's circuits is
                // tagged with that system. Example: a coil holding volumes for two systems, with
                // only the first system's circuit tagged, adds only the first volume.
                if (ihx.RefrigerationCircuits.Any(c => c.SystemId == volume.SystemId))
                {
                    package.VolumesPerCircuit_in3[volume.SystemId].Volume_in3 += volume.Volume_in3;
                }
            }
        }
        // Reheat volumes are added without the circuit-tag check used for indoor coils.
        if (package.Reheat is not null)
        {
            foreach (var volume in package.Reheat.VolumesPerCircuit_in3.Values)
            {
                package.VolumesPerCircuit_in3[volume.SystemId].Volume_in3 += volume.Volume_in3;
            }
        }

        // Drops systems whose total stayed at zero, so only systems with refrigerant volume
        // remain. The loop walks RefrigerationSystemIds rather than the dictionary itself, so
        // removing entries inside it is allowed.
        foreach (var circuit in Resources.RefrigerationSystemIds)
        {
            if (package.VolumesPerCircuit_in3[circuit].Volume_in3 == 0)
            {
                package.VolumesPerCircuit_in3.Remove(circuit);
            }
        }

        package.ActiveModesOfOperation = Mode.Cooling;
        return package;
    }

    /// <summary>
    /// Always builds a new coil, with false in the last factory argument even under mass-flow
    /// balance. It then tags only the circuit named by IndoorHeatExchanger1CircuitId and adds the
    /// coil to the package.
    /// </summary>
    private void AddIndoorHx1(DxAirHandler package, ModelDxAirHandler system, Mode mode)
    {
        var hx = HeatExchangerService.CreateRefrigerantToAir_Indoor(
            system.IndoorHeatExchangerData,
            system.IndoorHeatExchanger1Code,
            mode,
            1,
            false
        );
        // The coil's circuits come from the factory; the configured circuit id must be one of
        // them.
        var circuit = hx.RefrigerationCircuits.Find(c => c.CircuitId == system.IndoorHeatExchanger1CircuitId);

        // The error names the model from IndoorHeatExchangerData, because the coil itself is not
        // kept when this throws.
        if (circuit is null)
        {
            throw new DataNullException(
                Fs1,
                $"Could not find circuit {system.IndoorHeatExchanger1CircuitId} for heat exchanger '{ExceptionHelper.EscapeEngineeringTerm(system.IndoorHeatExchangerData.Model)}'."
            );
        }

        circuit.SystemId = system.SystemId;
        package.IndoorCoils.Add(hx);
    }
    /// <summary>
    /// Mirrors AddIndoorHx1 using the second coil's code and circuit id; both coils come from the
    /// same IndoorHeatExchangerData.
    /// </summary>
    private void AddIndoorHx2(DxAirHandler package, ModelDxAirHandler system, Mode mode)
    {
        var hx = HeatExchangerService.CreateRefrigerantToAir_Indoor(
            system.IndoorHeatExchangerData,
            system.IndoorHeatExchanger2Code,
            mode,
            1,
            false
        );
        var circuit = hx.RefrigerationCircuits.Find(c => c.CircuitId == system.IndoorHeatExchanger2CircuitId);

        if (circuit is null)
        {
            throw new DataNullException(
                Fs1,
                $"Could not find circuit {system.IndoorHeatExchanger2CircuitId} for heat exchanger '{ExceptionHelper.EscapeEngineeringTerm(system.IndoorHeatExchangerData.Model)}'."
            );
        }

        circuit.SystemId = system.SystemId;
        package.IndoorCoils.Add(hx);
    }

    /// <summary>
    /// Builds an air-cooled condensing unit from Data.SystemsCu. Each record adds one compressor,
    /// its outdoor exchangers (built or tagged) and a place in a condenser bank. Staging is set
    /// once, and the only active mode is cooling.
    /// </summary>
    internal DxCondenserAc CreateCondensingUnitAirCooled(Mode mode)
    {
        var package = new DxCondenserAc(Config, Data.SystemsCu.Count);

        foreach (var system in Data.SystemsCu)
        {
            package.Compressors.Add(CreateCompressor(system, mode));

            // Reuse is keyed only on OutdoorHeatExchangerCode. When the code matches, this
            // record's OutdoorHeatExchangerQuantity is not used.
            if (HasExistingPackageHxs(package.OutdoorHeatExchangers, system.OutdoorHeatExchangerCode, out var hxs))
            {
                TagExistingOutdoorHxs(hxs, system);
            }
            else
            {
                AddOutdoorHxs(package, system, mode);
            }

            // Banks are grouped by OutdoorFanBankCode, and each exchanger code is listed once per
            // bank. Example: records with bank "B1" and codes "C1", "C1", "C2" give one bank
            // listing C1 and C2. SingleOrDefault would throw on duplicate names, but this loop
            // adds at most one bank per code.
            var condenserBank = package.CondenserBanks.SingleOrDefault(s => s.Name == system.OutdoorFanBankCode);

            if (condenserBank is not null)
            {
                if (condenserBank.HeatExchangerNames.Contains(system.OutdoorHeatExchangerCode) is false)
                {
                    condenserBank.HeatExchangerNames.Add(system.OutdoorHeatExchangerCode);
                }
            }
            else
            {
                // A new bank takes its fan data from the first record that uses this bank code;
                // later records with the same code do not change it.
                condenserBank = new(system.OutdoorFanBankCode, system.OutdoorFanBank, mode);
                condenserBank.HeatExchangerNames.Add(system.OutdoorHeatExchangerCode);
                // Config is set only when the bank has a fan assembly.
                condenserBank.FanAssembly?.Config = Config;

                package.CondenserBanks.Add(condenserBank);
            }

            // Filled on the first pass, when the list holds just the first record's compressor,
            // using that record's CompressorStaging. Later records' staging values are not read.
            if (package.StagingManual is null)
            {
                package.StagingManual = RefrigerationHelper.StagingInstructionsGet(package.Compressors, system.CompressorStaging);
            }
        }

        package.ActiveModesOfOperation = Mode.Cooling;
        return package;
    }
    /// <summary>
    /// Water-cooled counterpart of CreateCondensingUnitAirCooled. It has no condenser banks, builds
    /// water-to-refrigerant outdoor exchangers, and sets a maximum operating pressure from the
    /// AahxPressDropMax constant.
    /// </summary>
    internal DxCondenserWc CreateCondensingUnitWaterCooled(Mode mode)
    {
        var package = new DxCondenserWc(Config, Data.SystemsCu.Count);

        foreach (var system in Data.SystemsCu)
        {
            package.Compressors.Add(CreateCompressor(system, mode));

            if (HasExistingPackageHxs(package.OutdoorHeatExchangers, system.OutdoorHeatExchangerCode, out var hxs))
            {
                TagExistingOutdoorHxs(hxs, system);
            }
            else
            {
                AddOutdoorHxs(package, system);
            }

            if (package.StagingManual is null)
            {
                package.StagingManual = RefrigerationHelper.StagingInstructionsGet(package.Compressors, system.CompressorStaging);
            }
        }

        package.MaximumOperatingPressure_psig = Data.Constants[Constant.AahxPressDropMax];
        package.ActiveModesOfOperation = Mode.Cooling;

        return package;
    }

    /// <summary>
    /// Adds OutdoorHeatExchangerQuantity new exchangers, all named with the same code, and tags the
    /// configured circuit on each. A quantity of zero or less adds none.
    /// </summary>
    private void AddOutdoorHxs(DxCondenserAc package, ModelDxCondensingUnit system, Mode mode)
    {
        for (var i = 0; i < system.OutdoorHeatExchangerQuantity; i++)
        {
            // Passes the desuperheater data and the mass-flow flag through to the factory.
            var hx = HeatExchangerManager.CreateRefrigerantToAirHeatExchanger(
                system.OutdoorHeatExchangerCode,
                mode,
                system.OutdoorHeatExchangerData,
                system.OutdoorDesuperheaterData,
                IsMassFlowSystemBalance
            );
            var circuit = hx.RefrigerationCircuits.Find(c => c.CircuitId == system.OutdoorHeatExchangerCircuitId);

            if (circuit is null)
            {
                throw new DataNullException(
                    Fs1,
                    $"Could not find circuit {system.OutdoorHeatExchangerCircuitId} for heat exchanger '{ExceptionHelper.EscapeEngineeringTerm(system.OutdoorHeatExchangerData.Model)}'."
                );
            }

            circuit.SystemId = system.SystemId;
            package.OutdoorHeatExchangers.Add(hx);
        }
    }
    /// <summary>
    /// Water-cooled version; the factory takes only the code and exchanger data, with no mode,
    /// desuperheater or flag.
    /// </summary>
    private void AddOutdoorHxs(DxCondenserWc package, ModelDxCondensingUnit system)
    {
        for (var i = 0; i < system.OutdoorHeatExchangerQuantity; i++)
        {
            var hx = HeatExchangerManager.CreateRefrigerantToWaterHeatExchanger(system.OutdoorHeatExchangerCode, system.OutdoorHeatExchangerData);
            var circuit = hx.RefrigerationCircuits.Find(c => c.CircuitId == system.OutdoorHeatExchangerCircuitId);

            if (circuit is null)
            {
                throw new DataNullException(
                    Fs1,
                    $"Could not find circuit {system.OutdoorHeatExchangerCircuitId} for heat exchanger '{ExceptionHelper.EscapeEngineeringTerm(system.OutdoorHeatExchangerData.Model)}'."
                );
            }

            circuit.SystemId = system.SystemId;
            package.OutdoorHeatExchangers.Add(hx);
        }
    }

    /// <summary>
    /// Builds the air-cooled packaged unit, which covers every step the other builders do
    /// separately. Per system: balance point, compressor, indoor coils, outdoor exchangers,
    /// condenser bank and one-time staging. After the loop it adjusts the evaporator guess, adds
    /// split reheat and reheat, and sets resistance, indoor face area and split volumes. It ends
    /// with the modes.
    /// </summary>
    internal DxPackageAc CreatePackageAirCooled(OperatingCondition oc)
    {
        var mode = oc.OperatingMode;
        var package = new DxPackageAc(Config, Fs1, Fs2, new PerformanceDAO(), Data.Systems.Count)
        {
            HasHotGasReheat = Fs1.UnitOptions.Has_HGReheat,
            HasModulatingHotGasReheat = Fs1.UnitOptions.Has_ModulatingHotGasReheat,
            SizeAuxHeatUsingReheat = oc.SizeAuxiliaryHeatUsingReheat,
            IsMassFlowSystemBalance = IsMassFlowSystemBalance,
        };

        foreach (var system in Data.Systems)
        {
            // Only records that carry a SystemBalance contribute a balance point, so the list can
            // be shorter than Data.Systems.
            if (system.SystemBalance is not null)
            {
                package.SystemBalancePoints.Add(system.SystemBalance);
            }

            package.Compressors.Add(CreateCompressor(system, mode));

            if (HasExistingPackageHxs(package.IndoorHeatExchangers, system.IndoorHeatExchanger1Code, out var hx1))
            {
                TagExistingIndoorHx1(hx1, system);
            }
            else
            {
                AddIndoorHx1(package, system, mode);
            }

            if (string.IsNullOrWhiteSpace(system.IndoorHeatExchanger2Code) is false)
            {
                if (HasExistingPackageHxs(package.IndoorHeatExchangers, system.IndoorHeatExchanger2Code, out var hx2))
                {
                    TagExistingIndoorHx2(hx2, system);
                }
                else
                {
                    AddIndoorHx2(package, system, mode);
                }
            }

            // Tags existing outdoor exchangers or builds OutdoorHeatExchangerQuantity new ones.
            if (HasExistingPackageHxs(package.OutdoorHeatExchangers, system.OutdoorHeatExchangerCode, out var ohxs))
            {
                TagExistingOutdoorHxs(ohxs, system);
            }
            else
            {
                AddOutdoorHxs(package, system, mode);
            }

            // Banks are grouped by fan bank code as in CreateCondensingUnitAirCooled (see that
            // method's example).
            var condenserBank = package.CondenserBanks.SingleOrDefault(s => s.Name == system.OutdoorFanBankCode);

            if (condenserBank is not null)
            {
                if (condenserBank.HeatExchangerNames.Contains(system.OutdoorHeatExchangerCode) is false)
                {
                    condenserBank.HeatExchangerNames.Add(system.OutdoorHeatExchangerCode);
                }
            }
            else
            {
                condenserBank = new(system.OutdoorFanBankCode, system.OutdoorFanBank, mode);
                condenserBank.HeatExchangerNames.Add(system.OutdoorHeatExchangerCode);
                if (condenserBank.FanAssembly is not null)
                {
                    // For split units, the condenser fan VFD and EC motor options come from Fs2;
                    // otherwise they come from Fs1.
                    var fs = IsSplit ? Fs2 : Fs1;
                    condenserBank.FanAssembly.Config = Config;
                    condenserBank.FanAssembly.HasMotorVfd = fs.UnitOptions.Has_CondenserFanVFD;
                    condenserBank.FanAssembly.HasEcMotor = fs.UnitOptions.Has_CondenserECM;
                }

                package.CondenserBanks.Add(condenserBank);
            }

            // Built only on the first pass, from the first record's CompressorStaging. The
            // operating stage starts at the highest stage the instructions allow.
            if (package.StagingManual is null)
            {
                package.StagingManual = RefrigerationHelper.StagingInstructionsGet(package.Compressors, system.CompressorStaging);
                package.StageNumberOperating = package.StagingManual.StageNumberMaximum;
            }
        }

        // Runs after the loop, so the package passed in already holds every compressor and
        // exchanger. The second FeatureString is preferred when present.
        RefrigerationHelper.AdjustBlowThroughEvaporatorTemperatureGuess(Fs2 ?? Fs1, package);

        package.SkipReheatValidation = Data.SkipReheatValidation;
        package.BypassSelectErrors = Config.BypassSelectErrors;

        // The split reheat package is built only for cooling mode, and only when the constructor
        // found reheat options.
        if (IsSplit && mode == Mode.Cooling && HasReheat)
        {
            //  if this is a split system, then need to create package for reheat
            package.ReheatPackage_SplitSystem = CreateSplitSystemReheatPackage();
        }

        package.Reheat = CreateDxReheat(oc);

        package.HeatExchangerResistanceCorrection = Data.HeatExchangerResistanceCorrection;
        // Resistance from the data wins. When the data has none and Config.AdjustHxcResistance is
        // set, the defaults are 0.2 for indoor cooling and 0.2 for outdoor heating, 0 for the
        // other two, and heat-pump derate on.
        var hxr = Data.HeatExchangerResistance;
        if (hxr is null && Config.AdjustHxcResistance)
        {
            hxr = new()
            {
                CoolingIndoorHxcResistance = .2,
                CoolingOutdoorHxcResistance = 0,
                HeatingIndoorHxcResistance = 0,
                HeatingOutdoorHxcResistance = .2,
                UseHeatPumpDerate = true
            };
        }
        package.HeatExchangerResistance = hxr;

        // Under mass-flow balance, every indoor exchanger must be a
        // FinAndTubeRefrigerantHeatExchanger_Edt, or Cast throws InvalidCastException. The face
        // area is then recomputed instead of read from FaceAreaCoil_ft2.
        if (IsMassFlowSystemBalance)
        {
            var ihxs = package.IndoorHeatExchangers.Cast<FinAndTubeRefrigerantHeatExchanger_Edt>().ToList();
            package.FaceAreaIndoorCoil_ft2 = ihxs.Sum(hx => hx.CalculateFaceArea_ft2());
        }
        else
        {
            package.FaceAreaIndoorCoil_ft2 = package.IndoorHeatExchangers.Sum(hx => hx.FaceAreaCoil_ft2);
        }

        // Runs after Reheat is assigned, so reheat coil volumes are included. AddVolumeInformation
        // also checks the R454B option itself.
        if (IsSplit)
        {
            AddVolumeInformation(package);
        }

        var activeModesOfOperation = Mode.Cooling;
        // Air-cooled heat pumps also run reverse-cycle cooling and heating, and heating at each
        // heat-pump table point. The water-cooled package below adds only reverse-cycle cooling.
        if (Fs1.UnitOptions.Has_HeatPump)
        {
            activeModesOfOperation |= Mode.ReverseCycleCooling | Mode.ReverseCycleHeating | Mode.HeatPumpTable;
        }
        package.ActiveModesOfOperation = activeModesOfOperation;

        return package;
    }
    /// <summary>
    /// Water-cooled packaged unit. It follows the same per-system steps, but has no balance points,
    /// condenser banks, split reheat package, resistance settings or volume totals. Indoor coils
    /// are always built with false as the last factory argument.
    /// </summary>
    internal DxPackageWc CreatePackageWaterCooled(OperatingCondition oc)
    {
        var mode = oc.OperatingMode;
        var package = new DxPackageWc(Config, Fs1, Fs2, new PerformanceDAO(), Data.Systems.Count)
        {
            HasHotGasReheat = Fs1.UnitOptions.Has_HGReheat,
            HasModulatingHotGasReheat = Fs1.UnitOptions.Has_ModulatingHotGasReheat,
            SizeAuxHeatUsingReheat = oc.SizeAuxiliaryHeatUsingReheat,
        };

        foreach (var system in Data.Systems)
        {
            package.Compressors.Add(CreateCompressor(system, mode));

            if (HasExistingPackageHxs(package.IndoorHeatExchangers, system.IndoorHeatExchanger1Code, out var hx1))
            {
                TagExistingIndoorHx1(hx1, system);
            }
            else
            {
                AddIndoorHx1(package, system, mode);
            }

            if (string.IsNullOrWhiteSpace(system.IndoorHeatExchanger2Code) is false)
            {
                if (HasExistingPackageHxs(package.IndoorHeatExchangers, system.IndoorHeatExchanger2Code, out var hx2))
                {
                    TagExistingIndoorHx2(hx2, system);
                }
                else
                {
                    AddIndoorHx2(package, system, mode);
                }
            }

            if (HasExistingPackageHxs(package.OutdoorHeatExchangers, system.OutdoorHeatExchangerCode, out var ohxs))
            {
                TagExistingOutdoorHxs(ohxs, system);
            }
            else
            {
                AddOutdoorHxs(package, system);
            }

            if (package.StagingManual is null)
            {
                // The chained assignment stores the instructions on the package and keeps a local
                // copy for reading StageNumberMaximum.
                var staging = package.StagingManual = RefrigerationHelper.StagingInstructionsGet(package.Compressors, system.CompressorStaging);
                package.StageNumberOperating = staging.StageNumberMaximum;
            }
        }

        package.MaximumOperatingPressure_psig = Data.Constants[Constant.AahxPressDropMax];

        // Adjusts the evaporator guess after all exchangers have been added, preferring Fs2 when
        // present.
        RefrigerationHelper.AdjustBlowThroughEvaporatorTemperatureGuess(Fs2 ?? Fs1, package);

        package.Reheat = CreateDxReheat(oc);

        var activeModesOfOperation = Mode.Cooling;
        if (Fs1.UnitOptions.Has_HeatPump)
        {
            activeModesOfOperation |= Mode.ReverseCycleCooling;
        }
        package.ActiveModesOfOperation = activeModesOfOperation;

        return package;
    }

    /// <summary>
    /// Packaged air-cooled version of the first indoor coil. It forwards IsMassFlowSystemBalance to
    /// the factory, where the air handler and water-cooled versions pass false.
    /// </summary>
    private void AddIndoorHx1(DxPackageAc package, ModelDx system, Mode mode)
    {
        var hx = HeatExchangerService.CreateRefrigerantToAir_Indoor(system.IndoorHeatExchangerData, system.IndoorHeatExchanger1Code, mode, 1, IsMassFlowSystemBalance);
        var circuit = hx.RefrigerationCircuits.Find(c => c.CircuitId == system.IndoorHeatExchanger1CircuitId);

        if (circuit is null)
        {
            throw new DataNullException(
                Fs1,
                $"Could not find circuit {system.IndoorHeatExchanger1CircuitId} for heat exchanger '{ExceptionHelper.EscapeEngineeringTerm(system.IndoorHeatExchangerData.Model)}'."
            );
        }

        circuit.SystemId = system.SystemId;
        package.IndoorHeatExchangers.Add(hx);
    }
    /// <summary>
    /// Water-cooled version; always passes false as the last factory argument.
    /// </summary>
    private void AddIndoorHx1(DxPackageWc package, ModelDx system, Mode mode)
    {
        var hx = HeatExchangerService.CreateRefrigerantToAir_Indoor(system.IndoorHeatExchangerData, system.IndoorHeatExchanger1Code, mode, 1, false);
        var circuit = hx.RefrigerationCircuits.Find(c => c.CircuitId == system.IndoorHeatExchanger1CircuitId);

        if (circuit is null)
        {
            throw new DataNullException(
                Fs1,
                $"Could not find circuit {system.IndoorHeatExchanger1CircuitId} for heat exchanger '{ExceptionHelper.EscapeEngineeringTerm(system.IndoorHeatExchangerData.Model)}'."
            );
        }

        circuit.SystemId = system.SystemId;
        package.IndoorHeatExchangers.Add(hx);
    }
    /// <summary>
    /// Second indoor coil for air-cooled packages, forwarding the mass-flow flag.
    /// </summary>
    private void AddIndoorHx2(DxPackageAc package, ModelDx system, Mode mode)
    {
        var hx = HeatExchangerService.CreateRefrigerantToAir_Indoor(system.IndoorHeatExchangerData, system.IndoorHeatExchanger2Code, mode, 1, IsMassFlowSystemBalance);
        var circuit = hx.RefrigerationCircuits.Find(c => c.CircuitId == system.IndoorHeatExchanger2CircuitId);

        if (circuit is null)
        {
            throw new DataNullException(
                Fs1,
                $"Could not find circuit {system.IndoorHeatExchanger2CircuitId} for heat exchanger '{ExceptionHelper.EscapeEngineeringTerm(system.IndoorHeatExchangerData.Model)}'."
            );
        }

        circuit.SystemId = system.SystemId;
        package.IndoorHeatExchangers.Add(hx);
    }
    /// <summary>
    /// Second indoor coil for water-cooled packages, with false as the flag.
    /// </summary>
    private void AddIndoorHx2(DxPackageWc package, ModelDx system, Mode mode)
    {
        var hx = HeatExchangerService.CreateRefrigerantToAir_Indoor(system.IndoorHeatExchangerData, system.IndoorHeatExchanger2Code, mode, 1, false);
        var circuit = hx.RefrigerationCircuits.Find(c => c.CircuitId == system.IndoorHeatExchanger2CircuitId);

        if (circuit is null)
        {
            throw new DataNullException(
                Fs1,
                $"Could not find circuit {system.IndoorHeatExchanger2CircuitId} for heat exchanger '{ExceptionHelper.EscapeEngineeringTerm(system.IndoorHeatExchangerData.Model)}'."
            );
        }

        circuit.SystemId = system.SystemId;
        package.IndoorHeatExchangers.Add(hx);
    }
    /// <summary>
    /// Builds OutdoorHeatExchangerQuantity air-cooled outdoor exchangers through
    /// HeatExchangerService and tags the configured circuit on each.
    /// </summary>
    private void AddOutdoorHxs(DxPackageAc package, ModelDx system, Mode mode)
    {
        for (var i = 0; i < system.OutdoorHeatExchangerQuantity; i++)
        {
            var hx = HeatExchangerService.CreateRefrigerantToAir_Outdoor(
                system.OutdoorHeatExchangerData,
                system.OutdoorDesuperheaterData,
                system.OutdoorHeatExchangerCode,
                mode,
                1,
                IsMassFlowSystemBalance
            );
            var circuit = hx.RefrigerationCircuits.Find(c => c.CircuitId == system.OutdoorHeatExchangerCircuitId);

            if (circuit is null)
            {
                throw new DataNullException(
                    Fs1,
                    $"Could not find circuit {system.OutdoorHeatExchangerCircuitId} for heat exchanger '{ExceptionHelper.EscapeEngineeringTerm(system.OutdoorHeatExchangerData.Model)}'."
                );
            }

            circuit.SystemId = system.SystemId;
            package.OutdoorHeatExchangers.Add(hx);
        }
    }
    /// <summary>
    /// Overload used by CreateSplitSystemReheatPackage. It builds quantity exchangers from the
    /// reheat data under the given code, without desuperheater data, in cooling mode and with the
    /// flag false, and tags the given circuit id with the record's system.
    /// </summary>
    private void AddOutdoorHxs(DxPackageAc package, ModelDx system, ModelReheat reheat, string code, int quantity, HeatExchangerCircuitId circuitId)
    {
        for (var i = 0; i < quantity; i++)
        {
            var hx = HeatExchangerService.CreateRefrigerantToAir_Outdoor(reheat.HeatExchangerData, null, code, Mode.Cooling, 1, false);
            var circuit = hx.RefrigerationCircuits.Find(c => c.CircuitId == circuitId);

            if (circuit is null)
            {
                throw new DataNullException(
                    Fs1,
                    $"Could not find circuit {system.OutdoorHeatExchangerCircuitId} for heat exchanger '{ExceptionHelper.EscapeEngineeringTerm(system.OutdoorHeatExchangerData.Model)}'."
                );
            }

            circuit.SystemId = system.SystemId;
            package.OutdoorHeatExchangers.Add(hx);
        }
    }
    /// <summary>
    /// Water-cooled outdoor exchangers for packaged units, built through HeatExchangerManager from
    /// the code and exchanger data only.
    /// </summary>
    private void AddOutdoorHxs(DxPackageWc package, ModelDx system)
    {
        for (var i = 0; i < system.OutdoorHeatExchangerQuantity; i++)
        {
            var hx = HeatExchangerManager.CreateRefrigerantToWaterHeatExchanger(system.OutdoorHeatExchangerCode, system.OutdoorHeatExchangerData);
            var circuit = hx.RefrigerationCircuits.Find(c => c.CircuitId == system.OutdoorHeatExchangerCircuitId);

            if (circuit is null)
            {
                throw new DataNullException(
                    Fs1,
                    $"Could not find circuit {system.OutdoorHeatExchangerCircuitId} for heat exchanger '{ExceptionHelper.EscapeEngineeringTerm(system.OutdoorHeatExchangerData.Model)}'."
                );
            }

            circuit.SystemId = system.SystemId;
            package.OutdoorHeatExchangers.Add(hx);
        }
    }

    /// <summary>
    /// Totals refrigerant volume per system for split R454B units. It sums indoor coils, reheat
    /// coils and the entries from RefrigerationCircuitVolumes.Create(), then removes systems whose
    /// total stays zero. It also records the volume of one indoor coil and one reheat coil.
    /// </summary>
    private void AddVolumeInformation(DxPackageAc package)
    {
        if (!Fs1.UnitOptions.Has_R454B || !IsSplit)
        {
            return;
        }

        // Indexer assignment resets each entry to zero even if the dictionary already held one.
        foreach (var circuit in Resources.RefrigerationSystemIds)
        {
            package.VolumesPerCircuit_in3[circuit] = new(circuit, 0);
        }

        foreach (var ihx in package.IndoorHeatExchangers)
        {
            // Unlike CreateAirHandler, every volume entry of the coil is added, whether or not a
            // circuit is tagged with that system. An entry whose system id is not in the
            // dictionary throws KeyNotFoundException.
            foreach (var volume in ihx.VolumesPerCircuit_in3.Values)
            {
                package.VolumesPerCircuit_in3[volume.SystemId].Volume_in3 += volume.Volume_in3;
            }

            // Only the first ECatCoil found while the value is still NaN sets the per-coil volume;
            // later coils leave it unchanged.
            if (double.IsNaN(package.VolumePerIndoorCoil_in3) && ihx is FinAndTubeRefrigerantHeatExchanger_ECatCoil ecat)
            {
                package.VolumePerIndoorCoil_in3 = ecat.VolumeCoil_in3;
            }
        }

        if (package.Reheat is not null)
        {
            foreach (var ihx in package.Reheat.Coils)
            {
                foreach (var volume in ihx.VolumesPerCircuit_in3.Values)
                {
                    package.VolumesPerCircuit_in3[volume.SystemId].Volume_in3 += volume.Volume_in3;
                }

                // The same first-found rule applies to reheat coils, but only microchannel and Edt
                // coil types supply a value.
                if (double.IsNaN(package.VolumePerReheatCoil_in3))
                {
                    if (ihx is MicrochannelDetailedModel microchannelModel)
                    {
                        package.VolumePerReheatCoil_in3 = microchannelModel.VolumeCoil_in3;
                    }
                    else if (ihx is FinAndTubeRefrigerantHeatExchanger_Edt fluidToRefrigerant)
                    {
                        package.VolumePerReheatCoil_in3 = fluidToRefrigerant.VolumeCoil_in3;
                    }
                }
            }
        }

        // These entries are added on top of the coil totals for each system they name.
        foreach (var volume in RefrigerationCircuitVolumes.Create().Values)
        {
            package.VolumesPerCircuit_in3[volume.SystemId].Volume_in3 += volume.Volume_in3;
        }

        foreach (var circuit in Resources.RefrigerationSystemIds)
        {
            if (package.VolumesPerCircuit_in3[circuit].Volume_in3 == 0)
            {
                package.VolumesPerCircuit_in3.Remove(circuit);
            }
        }
    }

    /// <summary>
    /// Builds the reheat coil set, or returns null when Data.Reheat is null or its Quantity is not
    /// above zero. Coils are split evenly across Data.Reheat.SystemIds by integer division, and
    /// each coil's circuits are tagged with its system. Example: Quantity 5 over 2 systems gives 2
    /// coils each, 4 in total.
    /// </summary>
    internal DxReheat CreateDxReheat(OperatingCondition oc)
    {
        //skips if reheat is null
        if (Data.Reheat is not { Quantity: > 0 })
        {
            return null;
        }

        var dxreheat = new DxReheat(Config, Data.Reheat)
        {
            IsModulating = Fs1.UnitOptions.Has_ModulatingHotGasReheat,
            TargetLeavingAirDryBulb_F = oc.ReheatDesiredTemperature
        };
        // With Quantity above zero and an empty SystemIds list, this integer division throws
        // DivideByZeroException.
        var reheatsPerSystem = Data.Reheat.Quantity / Data.Reheat.SystemIds.Count;

        // This assumes the systems are populated in ascending order
        for (var i = 0; i < Data.Reheat.SystemIds.Count; i++)
        {
            var systemId = Data.Reheat.SystemIds[i];

            for (var j = 0; j < reheatsPerSystem; j++)
            {
                // Example with one coil per system: i = 0, 1, 2 gives ReheatCoil#1, #2, #3.
                var name = $"ReheatCoil#{((i + 1) * (j + 1))}";
                // The coil is created and registered by DxReheat.Add; it is returned here so its
                // circuits can be set up.
                var reheatcoil = dxreheat.Add(Data.Reheat.HeatExchangerData, name, systemId);
                foreach (var circuit in reheatcoil.RefrigerationCircuits)
                {
                    circuit.SystemId = systemId;
                    // Every circuit gets separate entering and leaving FluidStreamPoint objects,
                    // both built with the same arguments.
                    circuit.Entering.RefrigerationStreamPoint = new FluidStreamPoint(Domain.FluidStreamFlowInputOption.MassFlow, 0, Domain.Enum.FluidType.R410A, Domain.FluidPointInputOption.Pressure, 50, 0);
                    circuit.Leaving.RefrigerationStreamPoint = new FluidStreamPoint(Domain.FluidStreamFlowInputOption.MassFlow, 0, Domain.Enum.FluidType.R410A, Domain.FluidPointInputOption.Pressure, 50, 0);
                }
            }
        }

        return dxreheat;
    }

    /// <summary>
    /// Builds an air-cooled package in cooling mode, only for systems listed in
    /// Data.Reheat.SystemIds. Each system's reheat coils take the place of its outdoor exchangers.
    /// Data.Reheat must be non-null with a non-empty SystemIds list, since its Quantity is divided
    /// by that count.
    /// </summary>
    internal DxPackageAc CreateSplitSystemReheatPackage()
    {
        //  this method will be used to generate an extra refrigeration package
        //  for use as a reheat source for split cooled dehumidification
        var package = new DxPackageAc(Config, Fs1, Fs2, new PerformanceDAO(), Data.Systems.Count)
        {
            HasHotGasReheat = Fs1.UnitOptions.Has_HGReheat,
            HasModulatingHotGasReheat = Fs1.UnitOptions.Has_ModulatingHotGasReheat,
        };

        // Same integer split as CreateDxReheat; for example, Quantity 4 over 2 systems gives 2
        // reheat coils per system.
        var reheatsPerSystem = Data.Reheat.Quantity / Data.Reheat.SystemIds.Count;

        // This assumes the systems are populated in ascending order
        foreach (var system in Data.Systems.Where(s => Data.Reheat.SystemIds.Contains(s.SystemId)))
        {
            package.Compressors.Add(CreateCompressor(system, Mode.Cooling));

            if (HasExistingPackageHxs(package.IndoorHeatExchangers, system.IndoorHeatExchanger1Code, out var hx1))
            {
                TagExistingIndoorHx1(hx1, system);
            }
            else
            {
                AddIndoorHx1(package, system, Mode.Cooling);
            }

            if (string.IsNullOrWhiteSpace(system.IndoorHeatExchanger2Code) is false)
            {
                if (HasExistingPackageHxs(package.IndoorHeatExchangers, system.IndoorHeatExchanger2Code, out var hx2))
                {
                    TagExistingIndoorHx2(hx2, system);
                }
                else
                {
                    AddIndoorHx2(package, system, Mode.Cooling);
                }
            }

            // One reheat name per system, built from SystemNumber, so coils of different systems
            // never share a code here.
            var name = $"ReheatCoil#{system.SystemNumber}";
            // Under mass-flow balance this always builds new coils; otherwise a name already
            // present leads to tagging instead.
            if (HasExistingPackageHxs(package.OutdoorHeatExchangers, name, out var reheatSplits))
            {
                TagExistingOutdoorHxs(reheatSplits, system);
            }
            else
            {
                // Every reheat coil is tagged on Circuit1, whatever circuit id the system record
                // names.
                AddOutdoorHxs(package, system, Data.Reheat, name, reheatsPerSystem, HeatExchangerCircuitId.Circuit1);
            }

            // One shared bank named ReheatHeatBank, with empty fan data, is created on the first
            // system. Every later system appends its reheat coil name to that bank without a
            // duplicate check.
            if (package.CondenserBanks.Count == 0)
            {
                package.CondenserBanks.Add(new("ReheatHeatBank", new(), new(), Mode.Cooling));
            }
            package.CondenserBanks.Last().HeatExchangerNames.Add(name);
        }

        package.ActiveModesOfOperation = Mode.Cooling;
        return package;
    }

    #endregion
}
