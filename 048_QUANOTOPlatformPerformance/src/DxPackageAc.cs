/*
 * Models a direct-expansion air-to-air refrigeration package. It holds indoor and outdoor coils,
 * compressors and condenser fan banks, balances them for a requested operating mode, and sums the
 * coils' results into package capacities and a leaving air point. CalculatePerformance takes one
 * of two paths. The on path prepares airflows, then balances either per system with mass-flow
 * balancers (in parallel when there are several systems) or through one package-level balance; it
 * then totals capacities, applies reheat and heating defrost, and validates. The off path passes
 * entering air through. Property setters push resistances, corrections and active modes down to
 * the coils and compressors already held. RunPrePerformanceValidation sets
 * IsWithinOperatingLimits, which gates the on path; because the flag defaults to true, the on path
 * runs whenever the mode is active if that call is skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using Enum = QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Extension;
using QUANOTO.Platform.Fluid;
using QUANOTO.Platform.Psychrometric;
using Serilog;

namespace QUANOTO.Platform.Performance;

internal sealed class DxPackageAc : IComponentOneAirStream, IComponent, IRefrigerationPackageAirToAir, IRefrigerationPackageAirToSomething, IRefrigerationPackage, IOutdoorRefrigerationComponents, IIndoorRefrigerationComponents, IIndoorSectionAirCooled, IOutdoorSectionAirCooled
{
    /// <summary>
    /// NaN until the first run; both paths overwrite it. The on path copies the summed indoor coil
    /// total into it before any heating defrost adjustment changes that total.
    /// </summary>
    public double IndoorRefrigerantCapacity_btuHOUR { get; private set; } = double.NaN;

    /// <summary>
    /// Per-system indoor capacities with one entry per distinct RefrigerationSystemId across all
    /// indoor coil circuits, ordered by that id; rebuilt on each run with the unit on.
    /// </summary>
    public List<double> IndoorCircuitCapacitiesLatent_btuHOUR { get; private set; } = new List<double>();

    public List<double> IndoorCircuitCapacitiesSensible_btuHOUR { get; private set; } = new List<double>();

    public List<double> IndoorCircuitCapacitiesTotal_btuHOUR { get; private set; } = new List<double>();

    internal PerformanceConfiguration Config;

    internal PerformanceDAO Dao;

    /// <summary>
    /// RunPrePerformanceValidation replaces it. Its injection option decides mass-flow balancing
    /// and injection compressor setup, and its full string heads every log message.
    /// </summary>
    internal FeatureString Fs1;

    internal FeatureString Fs2;

    internal double FaceAreaIndoorCoil_ft2;

    /// <summary>
    /// Written only by the OperatingMode setter. It selects the heating branches for the initial
    /// guess, defrost integration, injection compressor setup and envelope re-balancing.
    /// </summary>
    bool IsHeating;

    bool IsHeatPumpTable;

    private HeatExchangerResistance? _heatExchangerResistance;

    private HeatExchangerResistanceCorrection? _heatExchangerResistanceCorrection;

    /// <summary>
    /// Guards RefrigerationPackageIterations while per-system balances write to it from parallel
    /// tasks.
    /// </summary>
    private readonly Lock RefrigerationPackageIterationsLock = new Lock();

    /// <summary>
    /// Read after reheat estimation for its air-side pressure drop; while it is null that drop
    /// counts as zero.
    /// </summary>
    internal DxReheat Reheat;

    /// <summary>
    /// RunPrePerformanceValidation sets this false when any result is Error or Danger, which sends
    /// CalculatePerformance down the off path.
    /// </summary>
    public bool IsWithinOperatingLimits { get; set; } = true;

    public AirStreamPoint? AirStreamEnteringIndoorHeatExchanger { get; set; }

    public AirStreamPoint? AirStreamLeavingIndoorHeatExchanger { get; set; }

    public AirStreamPoint? AirStreamLeavingIndoorHeatExchangerNoDefrost { get; set; }

    /// <summary>
    /// Alias of AirStreamEnteringIndoorHeatExchanger, so setting either one sets both.
    /// </summary>
    public AirStreamPoint? AirStreamEntering
    {
        get
        {
            return AirStreamEnteringIndoorHeatExchanger;
        }
        set
        {
            AirStreamEnteringIndoorHeatExchanger = value;
        }
    }

    public AirStreamPoint? AirStreamLeaving => AirStreamLeavingIndoorHeatExchanger;

    public PsychrometricPoint OutsideAirPoint { get; set; }

    public double PressureDropAirSide_inwg { get; set; }

    public double IndoorCapacityLatent_btuHOUR { get; set; }

    public double IndoorCapacitySensible_btuHOUR { get; set; }

    public double IndoorCapacityTotal_btuHOUR { get; set; }

    public double IndoorCapacityTotalNoDefrost_btuHOUR { get; set; }

    public double OutdoorCapacityLatent_btuHOUR { get; set; }

    public double OutdoorCapacitySensible_btuHOUR { get; set; }

    public double OutdoorCapacityTotal_btuHOUR { get; set; }

    public bool HasModulatingHotGasReheat { get; set; }

    public bool HasHotGasReheat { get; set; }

    private Enum.UnitOperationMode _operatingMode = Enum.UnitOperationMode.Cooling;


    public double? TargetIndoorCoilLeavingDryBulb_F { get; set; }

    internal double VolumePerReheatCoil_in3 { get; set; } = double.NaN;


    internal double VolumePerIndoorCoil_in3 { get; set; } = double.NaN;

    internal Dictionary<RefrigerationSystemId, RefrigerationCircuitVolume> VolumesPerCircuit_in3 { get; private set; } = new Dictionary<RefrigerationSystemId, RefrigerationCircuitVolume>();

    public List<RefrigerationPackageAirToAirIterationOutput> RefrigerationPackageIterations { get; set; }

    public bool BypassSelectErrors { get; set; }

    public bool SkipReheatValidation { get; set; }

    public bool IsComponentActive => ActiveModesOfOperation.HasFlag(OperatingMode);

    public bool SizeAuxHeatUsingReheat { get; set; }

    private Enum.UnitOperationMode _activeModesOfOperation = Enum.UnitOperationMode.Cooling;

    public double HeadPressureSetPoint { get; set; }

    public double HeadPressureDeadBand { get; set; }

    public double SuctionLineLoss_dF { get; set; }

    public double DischargeLineLoss_dF { get; set; }

    public int StageNumberOperating { get; internal set; }

    public RefrigerationStagingManual? StagingManual { get; set; }

    public Enum.UnitOperationMode OperatingMode
    {
        get
        {
            return _operatingMode;
        }
        private set
        {

            _operatingMode = value;
            // Both heating modes count as heating, and so does the heat-pump table (heating at
            // each table point); only plain Heating is treated as the heat-pump table mode.
            IsHeating = value == Enum.UnitOperationMode.Heating2Stage8020 || value == Enum.UnitOperationMode.Heating || value == Enum.UnitOperationMode.HeatPumpTable;
            IsHeatPumpTable = value == Enum.UnitOperationMode.Heating;
        }
    }

    /// <summary>
    /// The getter returns null until the first set. The setter stores a new default instance in
    /// place of null, then copies its four resistances and the derate flag onto each ECat coil in
    /// both lists; other coil types are left alone. For cooling, the condenser value comes from the
    /// outdoor resistance and the evaporator value from the indoor one; for heating the indoor coil
    /// is the condenser and the outdoor coil the evaporator. Only coils already in the lists are
    /// updated, so set this after the lists are filled.
    /// </summary>
    internal HeatExchangerResistance HeatExchangerResistance
    {
        get
        {
            return _heatExchangerResistance;
        }
        set
        {
            _heatExchangerResistance = value ?? new HeatExchangerResistance();
            foreach (IHeatExchangerAirToRefrigerant indoorHeatExchanger in IndoorHeatExchangers)
            {
                FinAndTubeRefrigerantHeatExchanger_ECatCoil finAndTubeRefrigerantHeatExchanger_ECatCoil = indoorHeatExchanger as FinAndTubeRefrigerantHeatExchanger_ECatCoil;
                if (finAndTubeRefrigerantHeatExchanger_ECatCoil != null)
                {
                    finAndTubeRefrigerantHeatExchanger_ECatCoil.CoolingCondenserCoilResistance = _heatExchangerResistance.CoolingOutdoorHxcResistance;
                    finAndTubeRefrigerantHeatExchanger_ECatCoil.CoolingEvaporatorCoilResistance = _heatExchangerResistance.CoolingIndoorHxcResistance;
                    finAndTubeRefrigerantHeatExchanger_ECatCoil.HeatingCondenserCoilResistance = _heatExchangerResistance.HeatingIndoorHxcResistance;
                    finAndTubeRefrigerantHeatExchanger_ECatCoil.HeatingEvaporatorCoilResistance = _heatExchangerResistance.HeatingOutdoorHxcResistance;
                    finAndTubeRefrigerantHeatExchanger_ECatCoil.UseHeatPumpDerate = _heatExchangerResistance.UseHeatPumpDerate;
                }
            }
            foreach (IHeatExchangerAirToRefrigerant outdoorHeatExchanger in OutdoorHeatExchangers)
            {
                FinAndTubeRefrigerantHeatExchanger_ECatCoil finAndTubeRefrigerantHeatExchanger_ECatCoil2 = outdoorHeatExchanger as FinAndTubeRefrigerantHeatExchanger_ECatCoil;
                if (finAndTubeRefrigerantHeatExchanger_ECatCoil2 != null)
                {
                    finAndTubeRefrigerantHeatExchanger_ECatCoil2.CoolingCondenserCoilResistance = _heatExchangerResistance.CoolingOutdoorHxcResistance;
                    finAndTubeRefrigerantHeatExchanger_ECatCoil2.CoolingEvaporatorCoilResistance = _heatExchangerResistance.CoolingIndoorHxcResistance;
                    finAndTubeRefrigerantHeatExchanger_ECatCoil2.HeatingCondenserCoilResistance = _heatExchangerResistance.HeatingIndoorHxcResistance;
                    finAndTubeRefrigerantHeatExchanger_ECatCoil2.HeatingEvaporatorCoilResistance = _heatExchangerResistance.HeatingOutdoorHxcResistance;
                    finAndTubeRefrigerantHeatExchanger_ECatCoil2.UseHeatPumpDerate = _heatExchangerResistance.UseHeatPumpDerate;
                }
            }
        }
    }

    /// <summary>
    /// A null value is stored but not pushed down, so coils keep any correction set earlier. A
    /// non-null value goes to each Edt coil in both lists.
    /// </summary>
    internal HeatExchangerResistanceCorrection HeatExchangerResistanceCorrection
    {
        get
        {
            return _heatExchangerResistanceCorrection;
        }
        set
        {
            _heatExchangerResistanceCorrection = value;
            if (value is not null)
            {
                foreach (IHeatExchangerAirToRefrigerant indoorHeatExchanger in IndoorHeatExchangers)
                {
                    if (indoorHeatExchanger is FinAndTubeRefrigerantHeatExchanger_Edt finAndTubeRefrigerantHeatExchanger_Edt)
                    {
                        finAndTubeRefrigerantHeatExchanger_Edt.HeatExchangerResistanceCorrection = _heatExchangerResistanceCorrection;
                    }
                }
                foreach (IHeatExchangerAirToRefrigerant outdoorHeatExchanger in OutdoorHeatExchangers)
                {
                    if (outdoorHeatExchanger is FinAndTubeRefrigerantHeatExchanger_Edt finAndTubeRefrigerantHeatExchanger_Edt2)
                    {
                        finAndTubeRefrigerantHeatExchanger_Edt2.HeatExchangerResistanceCorrection = _heatExchangerResistanceCorrection;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Stored here and copied to every indoor coil, outdoor coil and compressor present at the
    /// time, so set it after those lists are filled.
    /// </summary>
    public Enum.UnitOperationMode ActiveModesOfOperation
    {
        get
        {
            return _activeModesOfOperation;
        }
        set
        {
            _activeModesOfOperation = value;
            IndoorHeatExchangers.ForEach(delegate (IHeatExchangerAirToRefrigerant hx)
            {
                hx.ActiveModesOfOperation = value;
            });
            OutdoorHeatExchangers.ForEach(delegate (IHeatExchangerAirToRefrigerant hx)
            {
                hx.ActiveModesOfOperation = value;
            });
            Compressors.ForEach(delegate (Compressor c)
            {
                c.ActiveModesOfOperation = value;
            });
        }
    }

    /// <summary>
    /// The first outdoor coil decides for the whole package; with no outdoor coils the result is
    /// false.
    /// </summary>
    private bool IsEvaporativeCondenser => OutdoorHeatExchangers.FirstOrDefault()?.IsEvaporativeCondenser ?? false;

    internal List<SystemBalance> SystemBalancePoints = new List<SystemBalance>();

    public List<IHeatExchangerAirToRefrigerant> IndoorHeatExchangers { get; set; }

    public List<IHeatExchangerAirToRefrigerant> OutdoorHeatExchangers { get; set; }

    public List<IHeatExchangerWaterToRefrigerant> RefrigerantEconomizers { get; set; }

    public List<CondenserBank> CondenserBanks { get; set; }

    public List<Compressor> Compressors { get; set; }

    /// <summary>
    /// When set, the on path also balances this second package as reheat and validates it.
    /// </summary>
    public DxPackageAc? ReheatPackage_SplitSystem { get; internal set; }

    public bool IsMassFlowSystemBalance
    {
        get
        {
            return _isMassFlowSystemBalance;
        }
        // Logger is static, so this setter switches logging for every instance. It holds the
        // helper's logger while mass-flow balancing is on and null otherwise, which silences every
        // Logger?. call.
        internal set
        {
            _isMassFlowSystemBalance = value;
            Logger = (value ? RefrigerationHelper.Logger : null);
        }
    }

    /// <summary>
    /// Fixed by the constructor and passed to the package-level balance and the split reheat
    /// balance.
    /// </summary>
    internal readonly BalanceEngineType BalanceEngineType;
    /// <summary>
    /// True when a second feature string was given.
    /// </summary>
    internal readonly bool IsSplit;
    private bool _isMassFlowSystemBalance;
    internal static ILogger Logger;
    /// <summary>
    /// Rebuilt by each mass-flow run with one balancer per compressor, keyed by system id; a later
    /// compressor with the same id replaces the earlier balancer.
    /// </summary>
    private Dictionary<RefrigerationSystemId, DxSystemAcBalancer_MassFlow> Balancers;
    /// <summary>
    /// The constructor overwrites this with the system count; more than one system makes the
    /// mass-flow run parallel.
    /// </summary>
    internal readonly int SystemQuantity = -1;
    /// <summary>
    /// Results gathered during the on path; both post-performance validation methods append them to
    /// their own results. It is reset before post-component validation and by the off path.
    /// </summary>
    private ValidationGroup MidPerformanceValidation = new ValidationGroup();

    /// <summary>
    /// The systems argument only sizes the lists' initial capacity and sets SystemQuantity; the
    /// lists start empty and must be filled before a run. Mass-flow balancing follows the first
    /// feature string's injection option, and the package counts as split when a second feature
    /// string is present.
    /// </summary>
    public DxPackageAc(PerformanceConfiguration config, FeatureString fs1, FeatureString fs2, PerformanceDAO dao, int systems)
    {
        Config = config;
        Fs1 = fs1;
        Fs2 = fs2;
        Dao = dao;
        IndoorHeatExchangers = new List<IHeatExchangerAirToRefrigerant>(systems);
        OutdoorHeatExchangers = new List<IHeatExchangerAirToRefrigerant>(systems);
        RefrigerantEconomizers = new List<IHeatExchangerWaterToRefrigerant>(systems);
        CondenserBanks = new List<CondenserBank>(systems);
        Compressors = new List<Compressor>(systems);
        SystemQuantity = systems;
        IsMassFlowSystemBalance = Fs1.UnitOptions.Has_CompressorInjection;
        IsSplit = Fs2 is not null;
        BalanceEngineType = BalanceEngineType.WeightedCircuitEvaporatingCondensing;
    }

    /// <summary>
    /// The mode is set first, so IsHeating and IsHeatPumpTable already match it when either path
    /// runs; the off path receives the requested mode unchanged.
    /// </summary>
    public void CalculatePerformance(Enum.UnitOperationMode operatingMode)
    {
        this.OperatingMode = operatingMode;
        if (IsComponentActive && IsWithinOperatingLimits)
        {
            CalculatePerformanceOn();
        }
        else
        {
            CalculatePerformanceOff(operatingMode);
        }
    }

    private void CalculatePerformanceOn()
    {
        if (!IsComponentActive)
        {
            return;
        }
        // An evaporative condenser turns mass-flow balancing off. Because this writes the
        // property, it stays off for later runs of this instance and also clears the static
        // logger.
        IsMassFlowSystemBalance = !IsEvaporativeCondenser && IsMassFlowSystemBalance;
        // Condenser and indoor airflows are prepared before balancing. The package-level path then
        // reads the first indoor and outdoor coils' entering dry bulbs, so both lists need at
        // least one coil.
        CalculatePrePerformanceOn();
        if (IsMassFlowSystemBalance)
        {
            // Fills RefrigerationPackageIterations with one output per balanced system.
            RunMassFlowBalance();
        }
        else
        {
            RefrigerationHelper.GetInitialCompressorValuesA2A(OperatingMode, AirStreamEnteringIndoorHeatExchanger, OutsideAirPoint, IsEvaporativeCondenser, out var totalOperatingUnits, out var totalOperatingCompressors, out var totalTandemRequestedSpeed, out var singleRequestedSpeed, out var isVariableSpeedCompressorOperating);
            List<RefrigerationCircuitIterationInformation> initialGuess = RefrigerationHelper.InitializeFirstGuess(totalOperatingCompressors, totalOperatingUnits, SuctionLineLoss_dF, DischargeLineLoss_dF, totalTandemRequestedSpeed, singleRequestedSpeed, Compressors, isVariableSpeedCompressorOperating, IsHeating ? 0.3 : 10.0, 1.0, IndoorHeatExchangers.First().AirStreamEntering.DryBulb_F, OutdoorHeatExchangers.First().AirStreamEntering.DryBulb_F);
            RefrigerationPackageIterations = RefrigerationHelper.BalanceRefrigerationPackageSetLeavingAirTempA2A(OperatingMode, IndoorHeatExchangers, OutdoorHeatExchangers, Compressors, CondenserBanks, initialGuess, OutsideAirPoint, BalanceEngineType, TargetIndoorCoilLeavingDryBulb_F, HeadPressureSetPoint);
        }
        IndoorCapacityTotalNoDefrost_btuHOUR = 0.0;
        IndoorRefrigerantCapacity_btuHOUR = 0.0;
        IndoorCapacityLatent_btuHOUR = 0.0;
        IndoorCapacitySensible_btuHOUR = 0.0;
        IndoorCapacityTotal_btuHOUR = 0.0;
        // Per-system sums keyed by system id, for latent, sensible and total. A system's first
        // circuit seeds its entry and later circuits with the same id add to it; presence in the
        // total dictionary stands for all three. Example: a coil 1 circuit on system 1 at 10000
        // Btu/h total and a coil 2 circuit on system 1 at 12000 give system 1 a total of 22000.
        Dictionary<RefrigerationSystemId, double> dictionary = new Dictionary<RefrigerationSystemId, double>();
        Dictionary<RefrigerationSystemId, double> dictionary2 = new Dictionary<RefrigerationSystemId, double>();
        Dictionary<RefrigerationSystemId, double> dictionary3 = new Dictionary<RefrigerationSystemId, double>();
        foreach (IHeatExchangerAirToRefrigerant indoorHeatExchanger in IndoorHeatExchangers)
        {
            foreach (RefrigerationCircuit refrigerationCircuit in indoorHeatExchanger.RefrigerationCircuits)
            {
                if (dictionary3.ContainsKey(refrigerationCircuit.SystemId))
                {
                    dictionary[refrigerationCircuit.SystemId] += refrigerationCircuit.CapacityLatent_btuHOUR;
                    dictionary2[refrigerationCircuit.SystemId] += refrigerationCircuit.CapacitySensible_btuHOUR;
                    dictionary3[refrigerationCircuit.SystemId] += refrigerationCircuit.CapacityTotal_btuHOUR;
                    continue;
                }
                dictionary[refrigerationCircuit.SystemId] = refrigerationCircuit.CapacityLatent_btuHOUR;
                dictionary2[refrigerationCircuit.SystemId] = refrigerationCircuit.CapacitySensible_btuHOUR;
                dictionary3[refrigerationCircuit.SystemId] = refrigerationCircuit.CapacityTotal_btuHOUR;
            }
            // Package totals come from each coil's own capacities, not from the per-circuit sums
            // above.
            IndoorCapacityLatent_btuHOUR += indoorHeatExchanger.CapacityLatent_btuHOUR;
            IndoorCapacitySensible_btuHOUR += indoorHeatExchanger.CapacitySensible_btuHOUR;
            IndoorCapacityTotal_btuHOUR += indoorHeatExchanger.CapacityTotal_btuHOUR;
        }
        // Sorting by key makes each list index follow system id order, whatever the coil order.
        IndoorCircuitCapacitiesLatent_btuHOUR = (from i in dictionary
                                                   orderby i.Key
                                                   select i.Value).ToList();
        IndoorCircuitCapacitiesSensible_btuHOUR = (from i in dictionary2
                                                     orderby i.Key
                                                     select i.Value).ToList();
        IndoorCircuitCapacitiesTotal_btuHOUR = (from i in dictionary3
                                                  orderby i.Key
                                                  select i.Value).ToList();
        // Captured before the heating block below replaces the total with the defrost-integrated
        // value.
        IndoorRefrigerantCapacity_btuHOUR = IndoorCapacityTotal_btuHOUR;
        // The leaving point is rebuilt from null by adding each indoor coil's leaving stream with
        // AirStreamPoint's addition operator. The pressure lines that follow dereference it, so it
        // must end non-null.
        AirStreamLeavingIndoorHeatExchanger = null;
        foreach (IHeatExchangerAirToRefrigerant indoorHeatExchanger2 in IndoorHeatExchangers)
        {
            AirStreamLeavingIndoorHeatExchanger += indoorHeatExchanger2.AirStreamLeaving;
        }
        // The air-side drop is taken from the first indoor coil alone. Leaving relative pressure
        // is entering minus that drop, and the reheat drop is subtracted after reheat estimation.
        // Example: entering −0.50 in wg, a coil drop of 0.40 and a reheat drop of 0.10 give −1.00.
        PressureDropAirSide_inwg = IndoorHeatExchangers[0].PressureDropAirSide_inwg;
        AirStreamLeavingIndoorHeatExchanger.RelativePressure_inwg = AirStreamEnteringIndoorHeatExchanger.RelativePressure_inwg - PressureDropAirSide_inwg;
        // This runs after the coil leaving point and its pressure are set, because the estimate
        // works from this package's state. The reheat drop is subtracted only afterward.
        DxReheat.EstimateReheatPerformance(this, OperatingMode);
        AirStreamLeavingIndoorHeatExchanger.RelativePressure_inwg = AirStreamLeavingIndoorHeatExchanger.RelativePressure_inwg - (Reheat?.PressureDropAirSide_inwg).GetValueOrDefault();
        // In heating, the steady-state total and a copy of the leaving point go into the NoDefrost
        // fields first. The integrated-capacity helper then supplies the defrost-integrated value,
        // which replaces both total and sensible capacity; latent is zeroed, and the leaving air
        // moves to the helper's defrost dry and wet bulbs.
        if (IsHeating)
        {
            IndoorCapacityTotalNoDefrost_btuHOUR = IndoorCapacityTotal_btuHOUR;
            AirStreamLeavingIndoorHeatExchangerNoDefrost = new AirStreamPoint(AirStreamLeavingIndoorHeatExchanger);
            double integratedCapacity_btuHOUR = RefrigerationHelper.Sysbal_CalculateIntegratedHeatCapacity(IndoorCapacityTotal_btuHOUR, OutsideAirPoint.DryBulb_F, AirStreamEnteringIndoorHeatExchanger.DryBulb_F, AirStreamEnteringIndoorHeatExchanger.WetBulb_F, AirStreamLeavingIndoorHeatExchanger.DryBulb_F, AirStreamLeavingIndoorHeatExchanger.WetBulb_F, AirStreamLeavingIndoorHeatExchanger.Altitude_ft, out var airLeavingDryBulbDefrost_F, out var airLeavingWetBulbDefrost_F);
            AirStreamLeavingIndoorHeatExchanger.UpdateConditions(PsychrometricInputs.DryBulbWetBulb, airLeavingDryBulbDefrost_F, airLeavingWetBulbDefrost_F, AirStreamLeavingIndoorHeatExchanger.Altitude_ft);
            IndoorCapacityTotal_btuHOUR = integratedCapacity_btuHOUR;
            IndoorCapacitySensible_btuHOUR = integratedCapacity_btuHOUR;
            IndoorCapacityLatent_btuHOUR = 0.0;
        }
        // Outdoor totals are plain sums over the outdoor coils, with no defrost adjustment.
        OutdoorCapacityLatent_btuHOUR = 0.0;
        OutdoorCapacitySensible_btuHOUR = 0.0;
        OutdoorCapacityTotal_btuHOUR = 0.0;
        foreach (IHeatExchangerAirToRefrigerant outdoorHeatExchanger in OutdoorHeatExchangers)
        {
            OutdoorCapacityLatent_btuHOUR += outdoorHeatExchanger.CapacityLatent_btuHOUR;
            OutdoorCapacitySensible_btuHOUR += outdoorHeatExchanger.CapacitySensible_btuHOUR;
            OutdoorCapacityTotal_btuHOUR += outdoorHeatExchanger.CapacityTotal_btuHOUR;
        }
        ValidationGroup validationGroup = new ValidationGroup();
        // Cleared before post-component validation, which appends these mid-run results, so
        // results from an earlier run do not carry into this one.
        MidPerformanceValidation = new ValidationGroup();
        validationGroup.AddValidationResults(RunPostComponentPerformanceValidation(Fs1, Dao));
        // A Danger result in any mode other than plain Heating reruns the off path in Cooling,
        // which zeroes every capacity and passes entering air through. The off path resets
        // MidPerformanceValidation, so the Danger results are added only after it returns.
        if (validationGroup.HighestValidationResult == Enum.ValidationEnum.Danger && this.OperatingMode != Enum.UnitOperationMode.Heating)
        {
            CalculatePerformanceOff(Enum.UnitOperationMode.Cooling);
            MidPerformanceValidation.AddValidationResults(validationGroup.ValidationResults);
        }
        // With a split reheat package, its balance is attempted and any exception is reduced to a
        // flag; the reheat package's validation runs either way.
        if (ReheatPackage_SplitSystem != null)
        {
            bool reheatBalanceFailed = false;
            try
            {
                RefrigerationHelper.CalculateReheatWithSystemBalance(OperatingMode, ReheatPackage_SplitSystem, BalanceEngineType, AirStreamEnteringIndoorHeatExchanger, AirStreamLeavingIndoorHeatExchanger, SuctionLineLoss_dF, DischargeLineLoss_dF);
            }
            catch
            {
                reheatBalanceFailed = true;
            }
            List<ValidationResult> reheatResults = RunReheatPerformanceValidation(Fs1, Dao);
            reheatResults.ForEach(delegate (ValidationResult v)
            {
                // Relabels lowercase "condenser" in each message, since the reheat package goes
                // through the same validation call as a condensing package.
                v.Message = v.Message.Replace("condenser", "reheat");
            });
            // An Error result or a failed balance is reported in one of three ways.
            // SkipReheatValidation yields only a startup warning, and BypassSelectErrors yields
            // only a bypass warning; otherwise an Error is added together with the reheat results.
            // Without a failure, the reheat results are added as they are.
            if (reheatResults.Any((ValidationResult v) => v.Status == Enum.ValidationEnum.Error) || reheatBalanceFailed)
            {
                if (SkipReheatValidation)
                {
                    ValidationResult item = new ValidationResult
                    {
                        Message = "The reheat valve max percent will need to be reduced to 70% at startup to prevent nuisance high head pressure trips.",
                        OperatingMode = OperatingMode,
                        Status = Enum.ValidationEnum.Warning,
                        Title = "Reheat Validation",
                        ValidationType = QUANOTO.Platform.Domain.ValidationType.Internal
                    };
                    MidPerformanceValidation.AddValidationResults(item);
                }
                else if (BypassSelectErrors)
                {
                    ValidationResult item = new ValidationResult
                    {
                        Message = "Reheat validation failed, split is not on allowed list of unit pairings; Internal user bypass enabled.",
                        OperatingMode = OperatingMode,
                        Status = Enum.ValidationEnum.Warning,
                        Title = "Reheat Validation",
                        ValidationType = QUANOTO.Platform.Domain.ValidationType.Internal
                    };
                    MidPerformanceValidation.AddValidationResults(item);
                }
                else
                {
                    ValidationResult item = new ValidationResult
                    {
                        Message = "Reheat failed validation check. Please contact applications for support.",
                        OperatingMode = OperatingMode,
                        Status = Enum.ValidationEnum.Error,
                        Title = "Reheat Validation",
                        ValidationType = QUANOTO.Platform.Domain.ValidationType.Internal
                    };
                    MidPerformanceValidation.AddValidationResults(item);
                    MidPerformanceValidation.AddValidationResults(reheatResults);
                }
            }
            else
            {
                MidPerformanceValidation.AddValidationResults(reheatResults);
            }
        }
    }

    private void CalculatePerformanceOff(Enum.UnitOperationMode operatingMode)
    {
        // When the unit is off, leaving air copies entering air, and the coils are still run in
        // the mode so their air-side values, such as pressure drop, are current.
        AirStreamLeavingIndoorHeatExchanger = new AirStreamPoint(AirStreamEnteringIndoorHeatExchanger);
        // Entering air is split over the indoor coils by the same rule the on path uses, so each
        // coil runs with its own share.
        if (IsMassFlowSystemBalance)
        {
            RefrigerationHelper.DistributeEnteringAirflow_MassFlow(IndoorHeatExchangers, AirStreamEnteringIndoorHeatExchanger);
        }
        else
        {
            RefrigerationHelper.DistributeEnteringAirflow(IndoorHeatExchangers, AirStreamEnteringIndoorHeatExchanger);
        }
        foreach (IHeatExchangerAirToRefrigerant indoorHeatExchanger in IndoorHeatExchangers)
        {
            indoorHeatExchanger.CalculatePerformance(operatingMode);
        }
        // Every capacity is zeroed, including the refrigerant capacity that starts as NaN.
        IndoorCapacityLatent_btuHOUR = 0.0;
        IndoorCapacitySensible_btuHOUR = 0.0;
        IndoorCapacityTotal_btuHOUR = 0.0;
        IndoorCapacityTotalNoDefrost_btuHOUR = 0.0;
        IndoorRefrigerantCapacity_btuHOUR = 0.0;
        OutdoorCapacityLatent_btuHOUR = 0.0;
        OutdoorCapacitySensible_btuHOUR = 0.0;
        OutdoorCapacityTotal_btuHOUR = 0.0;
        PressureDropAirSide_inwg = IndoorHeatExchangers[0].PressureDropAirSide_inwg;
        AirStreamLeavingIndoorHeatExchanger.RelativePressure_inwg = AirStreamEnteringIndoorHeatExchanger.RelativePressure_inwg - PressureDropAirSide_inwg;
        DxReheat.EstimateReheatPerformance(this, operatingMode);
        AirStreamLeavingIndoorHeatExchanger.RelativePressure_inwg = AirStreamLeavingIndoorHeatExchanger.RelativePressure_inwg - (Reheat?.PressureDropAirSide_inwg).GetValueOrDefault();
        // Clears mid-run results so that a later validation call does not report results from an
        // earlier on run.
        MidPerformanceValidation = new ValidationGroup();
    }

    private void CalculatePrePerformanceOn()
    {
        foreach (CondenserBank condenserBank in CondenserBanks)
        {
            // Banks left at zero airflow start at half their initial value; for example, an
            // initial 8000 acfm gives 4000. A bank with any nonzero airflow, such as one left from
            // an earlier run, keeps it.
            if (condenserBank.Airflow_acfm == 0.0)
            {
                condenserBank.Airflow_acfm = condenserBank.AirflowInitialValue_acfm / 2.0;
            }
        }
        // Bank airflow is split to the outdoor coils before the fan airflows are initialized and
        // balanced against those coils.
        RefrigerationHelper.DistributeCondenserBankAirflowToOutdoorCoils(OutdoorHeatExchangers, OutsideAirPoint, CondenserBanks);
        if (IsMassFlowSystemBalance)
        {
            RefrigerationHelper.DistributeEnteringAirflow_MassFlow(IndoorHeatExchangers, AirStreamEnteringIndoorHeatExchanger);
        }
        else
        {
            RefrigerationHelper.DistributeEnteringAirflow(IndoorHeatExchangers, AirStreamEnteringIndoorHeatExchanger);
        }
        RefrigerationHelper.InitializeCondenserFanAirflow(CondenserBanks);
        RefrigerationHelper.BalanceCondenserBankAirflowsWithFans(CondenserBanks, OutdoorHeatExchangers, OutsideAirPoint);
        // This checks the feature option directly rather than IsMassFlowSystemBalance, so
        // injection compressors are set up even when an evaporative condenser has turned mass-flow
        // balancing off.
        if (Fs1.UnitOptions.Has_CompressorInjection)
        {
            InitializeInjectionCompressors();
        }
    }

    /// <summary>
    /// Builds the shared header for log messages: feature string, mode, outside air and mixed air.
    /// When a balancer is given it adds that balancer's system id, SCT and SET to two decimals,
    /// plus the injection state for a vapor-injection compressor. A PlatformException appends its
    /// own logger text.
    /// </summary>
    private StringBuilder CreatePackageExceptionInfo(Exception exception = null, DxSystemAcBalancer_MassFlow balancer = null)
    {
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.AppendLine();
        stringBuilder.AppendLine("Attempted Iteration");
        stringBuilder.AppendLine("-------------------");
        stringBuilder.AppendLine($"FS: {Fs1.FullFeatureString}");
        stringBuilder.AppendLine($"Mode: {OperatingMode}");
        stringBuilder.AppendLine($"O/A: {OutsideAirPoint}");
        stringBuilder.AppendLine($"M/A: {AirStreamEnteringIndoorHeatExchanger}");
        if (balancer != null)
        {
            stringBuilder.AppendLine($"System: {balancer.SystemId}");
            stringBuilder.AppendLine($"SCT: {balancer.SCT_F:f2} °F");
            stringBuilder.AppendLine($"SET: {balancer.SET_F:f2} °F");
            if (balancer.System.Compressor is CompressorVaporInjection { InjectionState: var injectionState })
            {
                stringBuilder.AppendLine($"Injection State: {injectionState}");
            }
        }
        if (exception is PlatformException { } platformException)
        {
            stringBuilder.AppendLine();
            stringBuilder.Append(platformException.LoggerMessage());
        }
        return stringBuilder;
    }

    /// <summary>
    /// The first iteration list is preferred and written as one table. The second list is used only
    /// when the first is null, with one block per package iteration.
    /// </summary>
    private string GetInvalidInputsMessage(InvalidInputsCalculationException ex, DxSystemAcBalancer_MassFlow balancer = null)
    {
        StringBuilder stringBuilder = CreatePackageExceptionInfo(ex, balancer);
        if (ex.BalanceIterations != null || ex.BalanceIterations2 != null)
        {
            if (ex.BalanceIterations != null)
            {
                stringBuilder.Append(DebugReportHelper.GetTextRefrigerationMassFlowBalanceTable(ex.BalanceIterations));
            }
            else
            {
                foreach (RefrigerationPackageAirToAirIterationOutput balanceIteration in ex.BalanceIterations2)
                {
                    stringBuilder.Append(DebugReportHelper.GetTextRefrigerationMassFlowBalancePackage(balanceIteration));
                }
            }
        }
        return stringBuilder.ToString();
    }

    /// <summary>
    /// Same layout as the invalid-inputs message, used for iteration-limit failures.
    /// </summary>
    private string GetExceedsIterationLimitsMessage(ExceedsIterationLimitsException ex, DxSystemAcBalancer_MassFlow balancer = null)
    {
        StringBuilder stringBuilder = CreatePackageExceptionInfo(ex, balancer);
        if (ex.BalanceIterations != null || ex.BalanceIterations2 != null)
        {
            if (ex.BalanceIterations != null)
            {
                stringBuilder.Append(DebugReportHelper.GetTextRefrigerationMassFlowBalanceTable(ex.BalanceIterations));
            }
            else
            {
                foreach (RefrigerationPackageAirToAirIterationOutput balanceIteration in ex.BalanceIterations2)
                {
                    stringBuilder.Append(DebugReportHelper.GetTextRefrigerationMassFlowBalancePackage(balanceIteration));
                }
            }
        }
        return stringBuilder.ToString();
    }

    /// <summary>
    /// Balancer iterations are appended only when the balancer holds at least one.
    /// </summary>
    private string GetPlatformMessage(PlatformException ex, DxSystemAcBalancer_MassFlow balancer = null)
    {
        StringBuilder stringBuilder = CreatePackageExceptionInfo(ex, balancer);
        if (balancer != null && balancer.Iterations.Count > 0)
        {
            stringBuilder.Append(DebugReportHelper.GetTextRefrigerationMassFlowBalanceTable(balancer.Iterations));
        }
        return stringBuilder.ToString();
    }

    private string GetExceptionMessage(Exception ex, DxSystemAcBalancer_MassFlow balancer = null)
    {
        StringBuilder stringBuilder = CreatePackageExceptionInfo(ex, balancer);
        if (balancer != null && balancer.Iterations.Count > 0)
        {
            stringBuilder.Append(DebugReportHelper.GetTextRefrigerationMassFlowBalanceTable(balancer.Iterations));
        }
        return stringBuilder.ToString();
    }

    /// <summary>
    /// Arms are tested in order, so the first matching exception type wins, and the last arm takes
    /// any other exception. Nothing is logged while Logger is null, that is, while mass-flow
    /// balancing is off.
    /// </summary>
    private void LogException(Exception ex, DxSystemAcBalancer_MassFlow balancer = null)
    {
        string message = ex switch
        {
            InvalidInputsCalculationException invalidInputsException => GetInvalidInputsMessage(invalidInputsException, balancer),
            ExceedsIterationLimitsException iterationLimitsException => GetExceedsIterationLimitsMessage(iterationLimitsException, balancer),
            PlatformException platformException => GetPlatformMessage(platformException, balancer),
            Exception => GetExceptionMessage(ex),
        };
        Logger?.Error(ex, message);
    }

    /// <summary>
    /// Logs a validation message as an error by wrapping it in a ValidationException that is
    /// created only for the log entry and never thrown.
    /// </summary>
    private void LogFailedRun(ValidationResult validation, DxSystemAcBalancer_MassFlow balancer = null)
    {
        StringBuilder stringBuilder = CreatePackageExceptionInfo();
        if (balancer != null && balancer.Iterations.Count > 0)
        {
            stringBuilder.Append(DebugReportHelper.GetTextRefrigerationMassFlowBalanceTable(balancer.Iterations));
        }
        Logger?.Error(new ValidationException(Fs1, validation.Message), stringBuilder.ToString());
    }

    /// <summary>
    /// Only vapor-injection compressors are touched. In heating, each gets a single
    /// Heating2Stage8020 operating condition with outdoor air at zero airflow, the entering indoor
    /// air and its airflow, and the summed condenser bank airflow; variable-speed units then get a
    /// modulation value from outdoor dry bulb. In cooling, only variable-speed units are set, in
    /// CoolingCirci4080 mode.
    /// </summary>
    private void InitializeInjectionCompressors()
    {
        foreach (Compressor compressor in Compressors)
        {
            if (!(compressor is CompressorVaporInjection { } compressorVaporInjection))
            {
                continue;
            }
            if (IsHeating)
            {
                OperatingCondition operatingCondition = new OperatingCondition
                {
                    OperatingMode = Enum.UnitOperationMode.Heating2Stage8020,
                    OutsideAirStreamPoint = new AirStreamPointInput(OutsideAirPoint.DryBulb_F, OutsideAirPoint.WetBulb_F, 0.0),
                    MixedAirStreamPoint = new AirStreamPointInput(AirStreamEnteringIndoorHeatExchanger.DryBulb_F, AirStreamEnteringIndoorHeatExchanger.WetBulb_F, AirStreamEnteringIndoorHeatExchanger.Airflow_SCFM)
                };
                compressorVaporInjection.UpdateOperatingConditions(new List<OperatingCondition> { operatingCondition }, CondenserBanks.Sum((CondenserBank b) => b.Airflow_acfm));
                if (compressorVaporInjection.IsVariableSpeed)
                {
                    compressorVaporInjection.SetModulationValue(Enum.UnitOperationMode.Heating2Stage8020, OutsideAirPoint.DryBulb_F);
                }
            }
            else if (compressorVaporInjection.IsVariableSpeed)
            {
                compressorVaporInjection.SetModulationValue(Enum.UnitOperationMode.CoolingCirci4080, OutsideAirPoint.DryBulb_F);
            }
        }
    }

    /// <summary>
    /// Runs one system's balance and records its output under the lock. An earlier output with the
    /// same system id, found by searching from the end, is replaced; otherwise the output is
    /// appended. This keeps one entry per system when a system is balanced again. Exceptions,
    /// including each inner exception of an AggregateException, are logged with the balancer's
    /// details and rethrown unchanged.
    /// </summary>
    private void RunMassFlowSystemBalance(DxSystemAcBalancer_MassFlow balancer)
    {
        try
        {
            RefrigerationPackageAirToAirIterationOutput item = balancer.Balance();
            lock (RefrigerationPackageIterationsLock)
            {
                if (RefrigerationPackageIterations.Count == 0)
                {
                    RefrigerationPackageIterations.Add(item);
                    return;
                }
                bool replaced = false;
                for (int i = RefrigerationPackageIterations.Count - 1; i > -1; i--)
                {
                    if (RefrigerationPackageIterations[i].SystemId == balancer.SystemId)
                    {
                        RefrigerationPackageIterations[i] = item;
                        replaced = true;
                        break;
                    }
                }
                if (!replaced)
                {
                    RefrigerationPackageIterations.Add(item);
                }
            }
        }
        catch (AggregateException ex)
        {
            ex.InnerExceptions.ForEach(delegate (Exception e)
            {
                LogException(e, balancer);
            });
            throw;
        }
        catch (Exception ex)
        {
            LogException(ex, balancer);
            throw;
        }
    }

    /// <summary>
    /// Logs failures in the same way as the balance run, including each inner exception of an
    /// AggregateException, then rethrows them unchanged.
    /// </summary>
    private void ForceReBalanceWithinEnvelope(DxSystemAcBalancer_MassFlow balancer)
    {
        try
        {
            balancer.ForceReBalanceWithinEnvelope();
        }
        catch (AggregateException ae)
        {
            ae.InnerExceptions.ForEach(delegate (Exception e)
            {
                LogException(e, balancer);
            });
            throw;
        }
        catch (Exception e2)
        {
            LogException(e2, balancer);
            throw;
        }
    }

    /// <summary>
    /// Needs a balancer for the compressor's system id, which RunMassFlowBalance builds first. In
    /// heating, a vapor-injection compressor may switch injection state after the first balance.
    /// When it does, the new state is applied, the validation behind the switch is logged, and the
    /// system is balanced again, replacing its first output. Then, still in heating, a compressor
    /// outside its envelope forces a re-balance within it.
    /// </summary>
    private void RunMassFlowSystemBalance(Compressor compressor)
    {
        DxSystemAcBalancer_MassFlow balancer = Balancers[compressor.SystemId];
        RunMassFlowSystemBalance(balancer);
        if (IsHeating)
        {
            if (compressor is CompressorVaporInjection compressorVaporInjection && compressorVaporInjection.SwitchInjectionState(out var newInjectionState, out var validation))
            {
                compressorVaporInjection.InjectionState = newInjectionState;
                LogFailedRun(validation);
                RunMassFlowSystemBalance(balancer);
            }
        }
        if (IsHeating && !compressor.IsWithinEnvelope(OperatingMode))
        {
            ForceReBalanceWithinEnvelope(balancer);
        }
    }

    /// <summary>
    /// All balancers are created before any run, because each run looks its balancer up by system
    /// id. With more than one system, compressors run in parallel and outputs arrive in completion
    /// order, so they are sorted by system id afterward; with one system they run in list order.
    /// </summary>
    private void RunMassFlowBalance()
    {
        RefrigerationPackageIterations = new List<RefrigerationPackageAirToAirIterationOutput>();
        Balancers = new Dictionary<RefrigerationSystemId, DxSystemAcBalancer_MassFlow>(Compressors.Count);
        foreach (Compressor compressor in Compressors)
        {
            Balancers[compressor.SystemId] = new DxSystemAcBalancer_MassFlow(OperatingMode, compressor.SystemId, this);
        }
        if (SystemQuantity > 1)
        {
            Compressors.ForEachParallel(RunMassFlowSystemBalance);
            RefrigerationPackageIterations = (from i in RefrigerationPackageIterations
                                                orderby i.SystemId
                                                select i).ToList();
        }
        else
        {
            Compressors.ForEach(RunMassFlowSystemBalance);
        }
    }

    /// <summary>
    /// Each staging step's increments describe leaving that stage downward, so stage down applies
    /// the current stage's increments as written and then lowers the stage number. StagingManual
    /// must be set, and exactly one step must match. A Table target stages the system's compressor;
    /// a Compressor1 or Compressor2 target stages the system's compressor and then that tandem
    /// member, which needs a CompressorTandem. Example: at stage 3, a StageDown Table entry for
    /// system 2 calls StageDownCompressor on that compressor and leaves stage 2.
    /// </summary>
    public void StageDownRefrigerationPackage()
    {
        RefrigerationStagingStep refrigerationStagingStep = StagingManual.Single((RefrigerationStagingStep s) => s.StageNumberOperating == StageNumberOperating);
        // The step lookup runs before this check, so at the minimum stage a missing or duplicate
        // step throws from Single first.
        if (StageNumberOperating == StagingManual.StageNumberMinimum)
        {
            throw new NotImplementedException("Cannot stage down DX package (package is already at minimum stage).");
        }
        if (refrigerationStagingStep.RefrigerationSystemsToStage.Count > 0)
        {
            foreach (RefrigerationSystemStagingIncrement item in refrigerationStagingStep.RefrigerationSystemsToStage)
            {
                if (item.StagingDirection == CompressorStagingDirection.StageDown)
                {
                    if (item.TargetCompressor == TargetCompressor.Table)
                    {
                        Compressors.Single((Compressor c) => c.Entering.SystemId == item.SystemId).StageDownCompressor();
                        continue;
                    }
                    if (item.TargetCompressor == TargetCompressor.Compressor1)
                    {
                        Compressor compressor = Compressors.Single((Compressor c) => c.Entering.SystemId == item.SystemId);
                        compressor.StageDownCompressor();
                        ((CompressorTandem)compressor).Compressor1.StageDownCompressor();
                        continue;
                    }
                    if (item.TargetCompressor == TargetCompressor.Compressor2)
                    {
                        Compressor compressor = Compressors.Single((Compressor c) => c.Entering.SystemId == item.SystemId);
                        compressor.StageDownCompressor();
                        ((CompressorTandem)compressor).Compressor2.StageDownCompressor();
                        continue;
                    }
                }
                else if (item.StagingDirection == CompressorStagingDirection.StageUp)
                {
                    if (item.TargetCompressor == TargetCompressor.Table)
                    {
                        Compressors.Single((Compressor c) => c.Entering.SystemId == item.SystemId).StageUpCompressor();
                        continue;
                    }
                    if (item.TargetCompressor == TargetCompressor.Compressor1)
                    {
                        Compressor compressor = Compressors.Single((Compressor c) => c.Entering.SystemId == item.SystemId);
                        compressor.StageUpCompressor();
                        ((CompressorTandem)compressor).Compressor1.StageUpCompressor();
                        continue;
                    }
                    if (item.TargetCompressor == TargetCompressor.Compressor2)
                    {
                        Compressor compressor = Compressors.Single((Compressor c) => c.Entering.SystemId == item.SystemId);
                        compressor.StageUpCompressor();
                        ((CompressorTandem)compressor).Compressor2.StageUpCompressor();
                        continue;
                    }
                }
            }
        }
        // Lowered only after every increment has been applied.
        StageNumberOperating--;
    }

    public void StageUpRefrigerationPackage()
    {
        // A package already at the maximum stage throws before anything changes. The stage number
        // is raised before the staging step is looked up, so the step applied is the one for the
        // new stage.
        if (StageNumberOperating == StagingManual.StageNumberMaximum)
        {
            throw new NotImplementedException("Cannot stage up DX package (package is already at maximum stage).");
        }
        StageNumberOperating++;
        RefrigerationStagingStep refrigerationStagingStep = StagingManual.Single((RefrigerationStagingStep s) => s.StageNumberOperating == StageNumberOperating);
        // Increments are applied in reverse, with StageDown entries staging up and StageUp entries
        // staging down, which undoes what stage down does from the same step. Example: going from
        // stage 2 to 3, where step 3 lists StageDown Table for system 2, calls StageUpCompressor
        // on system 2's compressor.
        if (refrigerationStagingStep.RefrigerationSystemsToStage.Count > 0)
        {
            foreach (RefrigerationSystemStagingIncrement item in refrigerationStagingStep.RefrigerationSystemsToStage)
            {
                if (item.StagingDirection == CompressorStagingDirection.StageDown)
                {
                    if (item.TargetCompressor == TargetCompressor.Table)
                    {
                        Compressors.Single((Compressor c) => c.Entering.SystemId == item.SystemId).StageUpCompressor();
                        continue;
                    }
                    if (item.TargetCompressor == TargetCompressor.Compressor1)
                    {
                        Compressor compressor = Compressors.Single((Compressor c) => c.Entering.SystemId == item.SystemId);
                        compressor.StageUpCompressor();
                        ((CompressorTandem)compressor).Compressor1.StageUpCompressor();
                        continue;
                    }
                    if (item.TargetCompressor == TargetCompressor.Compressor2)
                    {
                        Compressor compressor = Compressors.Single((Compressor c) => c.Entering.SystemId == item.SystemId);
                        compressor.StageUpCompressor();
                        ((CompressorTandem)compressor).Compressor2.StageUpCompressor();
                        continue;
                    }
                }
                else if (item.StagingDirection == CompressorStagingDirection.StageUp)
                {
                    if (item.TargetCompressor == TargetCompressor.Table)
                    {
                        Compressors.Single((Compressor c) => c.Entering.SystemId == item.SystemId).StageDownCompressor();
                        continue;
                    }
                    if (item.TargetCompressor == TargetCompressor.Compressor1)
                    {
                        Compressor compressor = Compressors.Single((Compressor c) => c.Entering.SystemId == item.SystemId);
                        compressor.StageDownCompressor();
                        ((CompressorTandem)compressor).Compressor1.StageDownCompressor();
                        continue;
                    }
                    if (item.TargetCompressor == TargetCompressor.Compressor2)
                    {
                        Compressor compressor = Compressors.Single((Compressor c) => c.Entering.SystemId == item.SystemId);
                        compressor.StageDownCompressor();
                        ((CompressorTandem)compressor).Compressor2.StageDownCompressor();
                        continue;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Stores the feature string and DAO on the package, and the on path later uses both for
    /// post-component validation. Any Error or Danger result marks the package outside its
    /// operating limits.
    /// </summary>
    public List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
    {
        Dao = dao;
        Fs1 = fs;
        List<ValidationResult> results = ValidationService.ValidateRefrigerantPackageAirToAirPrePerformance(this, fs, dao);
        IsWithinOperatingLimits = !results.Any((ValidationResult v) => v.Status == Enum.ValidationEnum.Error || v.Status == Enum.ValidationEnum.Danger);
        return results;
    }

    /// <summary>
    /// Returns an empty list when the component is inactive or outside its limits; otherwise it
    /// returns the service results followed by the current mid-run results.
    /// </summary>
    public List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
    {
        List<ValidationResult> results = new List<ValidationResult>();
        if (IsComponentActive && IsWithinOperatingLimits)
        {
            results.AddRange(ValidationService.PostComponentPerformanceValidateRefrigerationPackageAirToAir(this, fs, dao));
            results.AddRange(MidPerformanceValidation.ValidationResults);
        }
        return results;
    }

    /// <summary>
    /// Validates the split reheat package through the same service call, so
    /// ReheatPackage_SplitSystem must be set; the mid-run results gathered so far are appended as
    /// well.
    /// </summary>
    public List<ValidationResult> RunReheatPerformanceValidation(FeatureString fs, PerformanceDAO dao)
    {
        List<ValidationResult> results = new List<ValidationResult>();
        if (IsComponentActive && IsWithinOperatingLimits)
        {
            results.AddRange(ValidationService.PostComponentPerformanceValidateRefrigerationPackageAirToAir(ReheatPackage_SplitSystem, fs, dao));
            results.AddRange(MidPerformanceValidation.ValidationResults);
        }
        return results;
    }
}
