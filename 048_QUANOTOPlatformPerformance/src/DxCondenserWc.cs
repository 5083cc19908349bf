/*
 * Computes the water-cooled condensing side of a refrigeration package for one operating mode.
 * When the mode is active, it seeds compressor and condensing guesses and splits the entering
 * water among the heat exchangers. It then runs a condenser-only balance that leaves its results
 * on the exchangers and compressors, and reads pressure drop, capacities and the mixed leaving
 * water back from them. When the mode is inactive, it zeroes the results and passes the entering
 * water through. FluidStreamEnteringOutdoorHeatExchanger must be set before either path runs.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Psychrometric;

namespace QUANOTO.Platform.Performance;

/// <summary>
/// Calculates the performance of the outdoor section of a water-cooled refrigeration package
/// </summary>
internal class DxCondenserWc : IOutdoorRefrigerationComponents
{
    /// <summary>
    /// Defaults to Cooling; change it through ActiveModesOfOperation so exchangers and compressors
    /// stay in step.
    /// </summary>
    private UnitOperationMode activeModesOfOperation = UnitOperationMode.Cooling;

    /// <summary>
    /// Handed to the balance routine to choose how it solves.
    /// </summary>
    internal BalanceEngineType BalanceEngineType = BalanceEngineType.Converge;

    #region Public Properties (Refrigeration - Input)
    /// <summary>
    /// Filled by the caller after construction; the On path reads the first entry, so at least one
    /// exchanger is required.
    /// </summary>
    public List<IHeatExchangerWaterToRefrigerant> OutdoorHeatExchangers { get; set; }
    public List<Compressor> Compressors { get; set; }
    #endregion

    #region Public Properties (Refrigeration - Input/Output)
    public double OutdoorCapacityLatent_btuHOUR { get; set; }
    public double OutdoorCapacitySensible_btuHOUR { get; set; }
    public double OutdoorCapacityTotal_btuHOUR { get; set; }
    /// <summary>
    /// Holds the sum of compressor capacities after the balance, or zero when the unit is off.
    /// </summary>
    public double IndoorCapacityTotalEstimated_btuHOUR { get; set; }

    public RefrigerationStagingManual StagingManual { get; set; }
    public int StageNumberOperating { get; }
    /// <summary>
    /// For capacity controlled logic. If above DX max operating pressure throw predesign validation error.
    /// </summary>
    public double HeadPressureSetPoint { get; set; }
    /// <summary>
    /// For capacity controlled logic
    /// </summary>
    public double HeadPressureDeadBand { get; set; }
    #endregion
    #region Public Properties (Refrigeration - Internal)
    public double DischargeLineLoss_dF { get; set; }
    public double SuctionLineLossInternal_dF { get; set; }
    public double SaturatedEvaporatorTemperature_F { get; set; }
    #endregion

    #region Public Properties (Diagnostic)
    /// <summary>
    /// Replaced with the balance routine's iteration record on every active calculation and left
    /// untouched when the unit is off.
    /// </summary>
    public List<RefrigerationPackageAirToWaterIterationOutput> RefrigerationPackageIterations { get; set; }

    /// <summary>
    /// Required by both paths: the On path seeds guesses and splits flow from it, and the Off path
    /// copies it as the leaving stream.
    /// </summary>
    public FluidStreamPoint FluidStreamEnteringOutdoorHeatExchanger { get; set; }
    public FluidStreamPoint FluidStreamLeavingOutdoorHeatExhanger { get; set; }
    public double PressureDropWaterSide_psi { get; set; }
    public double PressureDropWaterSide_ft { get; set; }
    public double MaximumOperatingPressure_psig { get; set; }
    #endregion

    #region Public Properties (General)
    internal PerformanceConfiguration Config { get; set; }
    /// <summary>
    /// Used to determine if the component should still consume power based on its mode of operation
    /// </summary>
    public UnitOperationMode ActiveModesOfOperation
    {
        get => activeModesOfOperation;
        set
        {
            activeModesOfOperation = value;
            // Applies only to the items in the lists at set time; if either list is replaced
            // through its setter afterwards, the new items are not updated.
            OutdoorHeatExchangers.ForEach(h => h.ActiveModesOfOperation = value);
            Compressors.ForEach(c => c.ActiveModesOfOperation = value);
        }
    }
    /// <summary>
    /// Used to determine if the component is part of the current operating mode
    /// </summary>
    public UnitOperationMode OperatingMode { get; private set; }
    /// <summary>
    /// This can be extended for variable frequency (speed) compressors
    /// </summary>
    public bool IsComponentActive =>
        ActiveModesOfOperation.HasFlag(OperatingMode);
    #endregion

    internal DxCondenserWc(
        PerformanceConfiguration config,
        int systems = 2)
    {
        Config = config;
        OutdoorHeatExchangers = new List<IHeatExchangerWaterToRefrigerant>(systems);
        Compressors = new List<Compressor>(systems);
    }

    public void CalculatePerformance(UnitOperationMode operatingMode)
    {
        OperatingMode = operatingMode;

        // HasFlag checks that every bit of the current mode is in the active set. Active Cooling
        // with operating mode Cooling runs On; a mode with any bit outside the active set runs
        // Off.
        if (IsComponentActive == true)
        {
            CalculatePerformanceOn();
        }
        else
        {
            CalculatePerformanceOff();
        }
    }

    private void CalculatePerformanceOn()
    {
        // The indoor point is the fixed pair 80 and 67 rather than the actual entering air, so the
        // starting guesses depend only on the mode and the entering water.
        RefrigerationHelper.GetInitialCompressorValuesA2W(
            OperatingMode,
            new PsychrometricPoint(PsychrometricInputs.Temperature_wetbulb_dewpoint, 80, 67),
            FluidStreamEnteringOutdoorHeatExchanger,
            out double sst_initial_F,
            out double initial_discharge_dF,
            out double? initialKs1_rpm,
            out double? initialKs2_rpm);

        // Splits the entering water among the exchangers before the balance, which receives the
        // exchangers but not the entering stream itself.
        RefrigerationHelper.DistributeWaterFlow(OutdoorHeatExchangers, FluidStreamEnteringOutdoorHeatExchanger);

        // Built from the cached evaporator temperature, the line losses and the seeds above; the
        // balance iterates from this point.
        var firstGuess = RefrigerationHelper.InitializeFirstGuess(
            SaturatedEvaporatorTemperature_F,
            sst_initial_F,
            SuctionLineLossInternal_dF,
            DischargeLineLoss_dF,
            initialKs1_rpm,
            initialKs2_rpm,
            Compressors,
            setStepMultiplier: 1,
            sctStepMultiplier: 1,
            indoorEnteringDB: 500,
            outdoorEnteringDB: -500);

        // The balance leaves its results on the exchangers and compressors, and everything below
        // reads them back, so this call must come first.
        RefrigerationPackageIterations = RefrigerationHelper.BalanceRefrigerationCondenserOnly2W(
            OperatingMode,
            OutdoorHeatExchangers,
            Compressors,
            firstGuess,
            BalanceEngineType);

        // Only the first exchanger's water pressure drop is reported; the indexer throws on an
        // empty list.
        PressureDropWaterSide_psi = OutdoorHeatExchangers[0].PressureDropWaterSide_psi;
        PressureDropWaterSide_ft = OutdoorHeatExchangers[0].PressureDropWaterSide_ft;

        IndoorCapacityTotalEstimated_btuHOUR = Compressors.Sum(c => c.Capacity_btuHOUR);

        // Cleared so the mixing starts fresh rather than from the previous call's leaving water.
        FluidStreamLeavingOutdoorHeatExhanger = null;

        OutdoorCapacityLatent_btuHOUR = 0;
        OutdoorCapacitySensible_btuHOUR = 0;
        OutdoorCapacityTotal_btuHOUR = 0;
        foreach (var coil in OutdoorHeatExchangers)
        {
            // Folds each exchanger's leaving water into the running mix; on the first pass it
            // mixes with the null set above.
            FluidStreamLeavingOutdoorHeatExhanger = FluidStreamPoint.MixTwoFluidStreamPoints(FluidStreamLeavingOutdoorHeatExhanger, coil.WaterLeaving);
            OutdoorCapacityLatent_btuHOUR += coil.CapacityLatent_btuHOUR;
            OutdoorCapacitySensible_btuHOUR += coil.CapacitySensible_btuHOUR;
            OutdoorCapacityTotal_btuHOUR += coil.CapacityTotal_btuHOUR;
        }
    }

    private void CalculatePerformanceOff()
    {
        IndoorCapacityTotalEstimated_btuHOUR = 0;

        OutdoorCapacityLatent_btuHOUR = 0;
        OutdoorCapacitySensible_btuHOUR = 0;
        OutdoorCapacityTotal_btuHOUR = 0;

        PressureDropWaterSide_psi = 0;
        PressureDropWaterSide_ft = 0;

        // With the unit off, the capacities are zero, so the leaving water is taken from the
        // entering stream via CopyOf.
        FluidStreamLeavingOutdoorHeatExhanger = FluidStreamEnteringOutdoorHeatExchanger.CopyOf();
    }

    public List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao) =>
        ValidationService.PostComponentPerformanceValidateCondensingUnitWaterCooled(this, fs, dao);

    public List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao) =>
        new List<ValidationResult>();
        
    /// <summary>
    /// Staging is not supported here; every call throws NotImplementedException, so callers must
    /// not stage this unit.
    /// </summary>
    public void StageDownRefrigerationPackage() => 
        throw new NotImplementedException("Staging of water-cooled DX condensing unit not supported");

    public void StageUpRefrigerationPackage() => 
        throw new NotImplementedException("Staging of water-cooled DX condensing unit not supported");
}
