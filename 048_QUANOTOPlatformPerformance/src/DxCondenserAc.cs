using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Psychrometric;

namespace QUANOTO.Platform.Performance;

/// <summary>
/// Calculates the performance of the outdoor section of an air-cooled refrigeration package
/// </summary>
internal class DxCondenserAc : IOutdoorSectionAirCooled
{
    private UnitOperationMode activeModesOfOperation = UnitOperationMode.Cooling;

    internal BalanceEngineType BalanceEngineType = BalanceEngineType.Converge;

    #region Public Properties (Refrigeration - Input)
    /// <summary>
    /// Indoor circuits and outdoor condensers match with a 1:1 relationship
    /// </summary>
    public List<IHeatExchangerAirToRefrigerant> OutdoorHeatExchangers { get; set; }
    public List<CondenserBank> CondenserBanks { get; set; }
    public List<Compressor> Compressors { get; set; }

    /// <summary>
    /// For capacity controlled logic and evaporator anti-freeze. Must be above -40°F (haven't seen below -32)
    /// </summary>
    public double HeadPressureSetPoint { get; set; }
    /// <summary>
    /// For capacity controlled logic
    /// </summary>
    public double HeadPressureDeadBand { get; set; }

    public PsychrometricPoint OutsideAirPoint { get; set; }
    #endregion

    #region Public Properties (Refrigeration - Input/Output)
    /// <summary>
    /// For cooling: Leaving Point (cooling coil - saturated) 
    /// For heating: Entering Point (heating coil - conditioned) 
    /// </summary>
    public AirStreamPoint AirStreamLeavingIndoorHeatExchangerNoDefrost { get; set; }

    /// <summary>
    /// Negative for heat pump mode
    /// </summary>
    public double OutdoorCapacityLatent_btuHOUR { get; set; }
    public double OutdoorCapacitySensible_btuHOUR { get; set; }
    public double OutdoorCapacityTotal_btuHOUR { get; set; }

    /// <summary>
    /// For the purpose of the matching engine
    /// 
    /// Negative for heat pump mode
    /// </summary>
    public double IndoorCapacityTotalEstimated_btuHOUR { get; set; }

    /// <summary>
    /// For the evaporator anti-freeze logic
    /// 
    /// Negative for heat pump mode
    /// </summary>
    public double IndoorCapacityTotalNoDefrost { get; set; }

    public RefrigerationStagingManual StagingManual { get; set; }
    public int StageNumberOperating { get; }
    #endregion
    #region Public Properties (Refrigeration - Internal)
    public double DischargeLineLoss_dF { get; set; }
    public double SuctionLineLossInternal_dF { get; set; }

    public double SaturatedEvaporatorTemperature_F { get; set; }
    #endregion

    #region Public Properties (Diagnostic)
    public List<RefrigerationPackageAirToAirIterationOutput> RefrigerationPackageIterations { get; set; }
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
            // Pushes the active modes to every outdoor coil and compressor; both lists must be set
            // before this property is assigned or it throws.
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

    public DxCondenserAc(
        PerformanceConfiguration config,
        int systems = 2)
    {
        Config = config;
        OutdoorHeatExchangers = new List<IHeatExchangerAirToRefrigerant>(systems);
        CondenserBanks = new List<CondenserBank>(systems);
        Compressors = new List<Compressor>(systems);
    }

    public void CalculatePerformance(UnitOperationMode operatingMode)
    {
        OperatingMode = operatingMode;
        if (IsComponentActive)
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
        // Evaporative or plain air cooling is read from the first outdoor coil, so all coils are
        // taken to be of one kind.
        var isEvap = OutdoorHeatExchangers.First().IsEvaporativeCondenser;

        RefrigerationHelper.GetInitialCompressorValuesA2A(
            OperatingMode,
            new PsychrometricPoint(PsychrometricInputs.Temperature_wetbulb_dewpoint, 80, 67),
            OutsideAirPoint,
            isEvap,
            out double sst_initial_F,
            out double lat_initial_btuHOUR,
            out double? initialKs1_rpm,
            out double? initialKs2_rpm,
            out double initial_discharge_dF);

        // Condenser bank airflow must be spread over the outdoor coils and the fans set up before
        // the airflows are balanced against the fans, and all of it before the refrigeration
        // balance reads those airflows.
        RefrigerationHelper.DistributeCondenserBankAirflowToOutdoorCoils(
            OutdoorHeatExchangers,
            OutsideAirPoint,
            CondenserBanks);

        RefrigerationHelper.InitializeCondenserFanAirflow(CondenserBanks);

        RefrigerationHelper.BalanceCondenserBankAirflowsWithFans(CondenserBanks, OutdoorHeatExchangers, OutsideAirPoint);

        // Starting guess for the balance; the step multipliers and the ±500 °F entering dry-bulb
        // placeholders are the callee's defaults.
        var firstGuess = RefrigerationHelper.InitializeFirstGuess(
            SaturatedEvaporatorTemperature_F,
            sst_initial_F,
            SuctionLineLossInternal_dF,
            DischargeLineLoss_dF,
            initialKs1_rpm,
            initialKs2_rpm,
            Compressors,
            initial_discharge_dF,
            setStepMultiplier: 1,
            sctStepMultiplier: 1,
            indoorEnteringDB: 500,
            outdoorEnteringDB: -500);

        // Iterates compressors, outdoor coils and condenser banks to a balanced state and keeps
        // each pass for diagnostics.
        RefrigerationPackageIterations = RefrigerationHelper.BalanceRefrigerationCondenserOnly2A(
            operatingMode: OperatingMode,
            outdoorHeatExchangers: OutdoorHeatExchangers,
            compressors: Compressors,
            condenserBanks: CondenserBanks,
            balancePoints: firstGuess,
            outdoorHeatExhangerEnteringAir: OutsideAirPoint,
            balanceEngineType: BalanceEngineType,
            saturatedCondensingTemperatureSetpoint: HeadPressureSetPoint);

        // The indoor capacity estimate is the sum of compressor capacities from the balanced
        // state, negative in heat pump mode.
        IndoorCapacityTotalEstimated_btuHOUR = Compressors.Sum(c => c.Capacity_btuHOUR);

        // Outdoor totals are rebuilt from zero on every call so repeated runs do not accumulate.
        OutdoorCapacityLatent_btuHOUR = 0;
        OutdoorCapacitySensible_btuHOUR = 0;
        OutdoorCapacityTotal_btuHOUR = 0;
        foreach (var coil in OutdoorHeatExchangers)
        {
            OutdoorCapacityLatent_btuHOUR += coil.CapacityLatent_btuHOUR;
            OutdoorCapacitySensible_btuHOUR += coil.CapacitySensible_btuHOUR;
            OutdoorCapacityTotal_btuHOUR += coil.CapacityTotal_btuHOUR;
        }
    }

    private void CalculatePerformanceOff()
    {
        // An inactive section reports zero capacity, but its iteration list and line losses keep
        // their last values.
        IndoorCapacityTotalEstimated_btuHOUR = 0;

        OutdoorCapacityLatent_btuHOUR = 0;
        OutdoorCapacitySensible_btuHOUR = 0;
        OutdoorCapacityTotal_btuHOUR = 0;
    }

    public List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao) =>
        ValidationService.PostComponentPerformanceValidateCondensingUnitAirCooled(this, fs, dao);

    public List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao) =>
        new List<ValidationResult>();

    /// <summary>
    /// Staging is not done here; both staging calls do nothing.
    /// </summary>
    public void StageDownRefrigerationPackage()
    {
    }

    public void StageUpRefrigerationPackage()
    {
    }
}
