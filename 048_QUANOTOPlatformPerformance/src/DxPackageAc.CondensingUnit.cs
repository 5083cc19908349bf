/*
 * Runs the outdoor, condenser-only side of an air-cooled packaged refrigeration system and reports
 * its compressor and outdoor-coil capacities. CalculatePerformance records the requested mode and
 * checks it against the active-mode flags. If the mode is active, it seeds compressor values from
 * the outside air, spreads and balances condenser-bank airflow over the outdoor coils, and builds
 * first guesses for each circuit. It then runs the refrigeration balance and sums the results. If
 * the mode is inactive, it zeroes the capacity outputs. The outdoor coils, compressors and
 * condenser banks are held in caller-filled lists that the helper routines read and update in
 * place.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using System.Collections.Generic;
using System.Linq;
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Performance
{
    class DxPackageAc_CondensingUnit : IOutdoorSectionAirCooled
    {
        // Inputs
        public List<IHeatExchangerAirToRefrigerant> OutdoorHeatExchangers { get; set; }
        public List<CondenserBank> CondenserBanks { get; set; }
        public List<Compressor> Compressors { get; set; }

        /// <summary>
        /// Passed to the refrigeration balance call as its head pressure target, so it must be set
        /// before CalculatePerformance.
        /// </summary>
        public double HeadPressureSetPoint { get; set; }
        public double HeadPressureDeadBand { get; set; }
        public QUANOTO.Platform.Psychrometric.PsychrometricPoint OutsideAirPoint { get; set; }

        // Outputs
        public AirStreamPoint AirStreamLeavingIndoorHeatExchangerNoDefrost { get; set; } 
        public double OutdoorCapacityLatent_btuHOUR { get; set; }
        public double OutdoorCapacitySensible_btuHOUR { get; set; }
        public double OutdoorCapacityTotal_btuHOUR { get; set; }
        public double IndoorCapacityTotalEstimated_btuHOUR { get; set; }
        public double IndoorCapacityTotalNoDefrost { get; set; }
        public RefrigerationStagingManual StagingManual { get; set; }
        public int StageNumberOperating { get; }
        public double DischargeLineLoss_dF { get; set; }
        public double SuctionLineLossInternal_dF { get; set; }
        public double SaturatedEvaporatorTemperature_F { get; set; }
        public List<RefrigerationPackageAirToAirIterationOutput> RefrigerationPackageIterations { get; set; }

        // Private balance engine setting for this subunit
        internal BalanceEngineType BalanceEngineType = BalanceEngineType.SECH;
        internal PerformanceConfiguration Config { get; set; }

        private UnitOperationMode mActiveModesOfOperation = UnitOperationMode.None;
        /// <summary>
        /// Setting this copies the same flags onto every outdoor coil and compressor already in the
        /// lists. Components added afterwards keep their own value until this is set again, and
        /// condenser banks are not touched.
        /// </summary>
        public UnitOperationMode ActiveModesOfOperation
        {
            get { return mActiveModesOfOperation; }
            set
            {
                mActiveModesOfOperation = value;
                OutdoorHeatExchangers.ForEach(h => h.ActiveModesOfOperation = value);
                Compressors          .ForEach(c => c.ActiveModesOfOperation = value);
            }
        }
        public UnitOperationMode OperatingMode { get; private set; }
        /// <summary>
        /// True when the active-mode flags include the current operating mode. For example, active
        /// flags Heating with OperatingMode Heating gives true, while OperatingMode
        /// Dehumidification gives false unless that flag is also set. Enum.HasFlag with a zero
        /// value returns true, so OperatingMode None counts as active.
        /// </summary>
        public bool IsComponentActive
        {
            get
            {
                return ActiveModesOfOperation.HasFlag(OperatingMode);
            }
        }

        /// <summary>
        /// The systems argument only sets the initial capacity of the three lists, so they start
        /// empty and must be filled before any calculation.
        /// </summary>
        public DxPackageAc_CondensingUnit(PerformanceConfiguration config, int systems = 2)
        : base()
        {
            Config                  = config;
            OutdoorHeatExchangers   = new List<IHeatExchangerAirToRefrigerant>(systems);
            CondenserBanks         = new List<CondenserBank>(systems);
            Compressors             = new List<Compressor>(systems);
        }

        /// <summary>
        /// OperatingMode is stored first because IsComponentActive, and every helper call in the On
        /// path, read it.
        /// </summary>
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
            // First throws InvalidOperationException when no outdoor coil has been added. Only the
            // first coil decides whether the evaporative-condenser path is used for the whole
            // unit.
            bool isEvap = OutdoorHeatExchangers.First().IsEvaporativeCondenser;

            double setPoint;
            double satCondensingTemp_F;
            double? floatingSatCondensingGuessTemp;
            double? floatingSatCondensingRange;
            double ambientTemp_F;
            // The second argument is a fixed point built from dry bulb 80.0 and relative humidity
            // 67.0, as its input option states. The five out values seed the first-guess step
            // below.
            RefrigerationHelper.GetInitialCompressorValuesA2A(
                            OperatingMode,
                            new PsychrometricPoint(PsychrometricInputOption.DryBulbTemperature_and_RelativeHumidity, 80.0, 67.0),
                            OutsideAirPoint,
                            isEvap,
                            out satCondensingTemp_F,
                            out setPoint,
                            out floatingSatCondensingGuessTemp,
                            out floatingSatCondensingRange,
                            out ambientTemp_F);

            // Order matters: bank airflow is first spread over the outdoor coils, then the bank
            // fans get starting airflows, and only then are bank airflows balanced against the
            // fans.
            RefrigerationHelper.DistributeCondenserBankAirflowToOutdoorCoils(OutdoorHeatExchangers, OutsideAirPoint, CondenserBanks);
            RefrigerationHelper.InitializeCondenserFanAirflow(CondenserBanks);
            RefrigerationHelper.BalanceCondenserBankAirflowsWithFans(CondenserBanks, OutdoorHeatExchangers, OutsideAirPoint);

            // Reads SaturatedEvaporatorTemperature_F, SuctionLineLossInternal_dF and
            // DischargeLineLoss_dF as they stand now, so callers must set them before this run.
            // Their values are combined with the condensing values produced above.
            List<RefrigerationCircuitIterationInformation> initialGuesses = RefrigerationHelper.InitializeFirstGuess(SaturatedEvaporatorTemperature_F,
                                                                                                                      satCondensingTemp_F,
                                                                                                                      SuctionLineLossInternal_dF,
                                                                                                                      DischargeLineLoss_dF,
                                                                                                                      floatingSatCondensingGuessTemp,
                                                                                                                      floatingSatCondensingRange,
                                                                                                                      Compressors,
                                                                                                                      ambientTemp_F,
                                                                                                                      1,
                                                                                                                      1,
                                                                                                                      500,
                                                                                                                      -500);

            // Circuit Balance
            RefrigerationPackageIterations = RefrigerationHelper.BalanceRefrigerationCondenserOnly2A(OperatingMode,
                                                                                                     OutdoorHeatExchangers,
                                                                                                     Compressors,
                                                                                                     CondenserBanks,
                                                                                                     initialGuesses,
                                                                                                     OutsideAirPoint,
                                                                                                     BalanceEngineType,
                                                                                                     HeadPressureSetPoint);

            // Read after the balance call, so it sums whatever capacity the balance left on each
            // compressor.
            IndoorCapacityTotalEstimated_btuHOUR = Compressors.Sum(c => c.Capacity_btuHOUR);

            // Zeroed before the loop so repeated runs do not accumulate. For example, two coils
            // with totals of 30000 and 28000 give OutdoorCapacityTotal_btuHOUR = 58000.
            OutdoorCapacityLatent_btuHOUR  = 0.0;
            OutdoorCapacitySensible_btuHOUR = 0.0;
            OutdoorCapacityTotal_btuHOUR = 0.0;
            foreach (IHeatExchangerAirToRefrigerant outdoorCoil in OutdoorHeatExchangers)
            {
                OutdoorCapacityLatent_btuHOUR +=  outdoorCoil.CapacityLatent_btuHOUR;
                OutdoorCapacitySensible_btuHOUR += outdoorCoil.CapacitySensible_btuHOUR;
                OutdoorCapacityTotal_btuHOUR +=    outdoorCoil.CapacityTotal_btuHOUR;
            }
        }

        /// <summary>
        /// Only the four capacity totals are cleared; RefrigerationPackageIterations and the
        /// component lists keep their results from the last active run.
        /// </summary>
        private void CalculatePerformanceOff()
        {
            IndoorCapacityTotalEstimated_btuHOUR = 0.0;
            OutdoorCapacityLatent_btuHOUR        = 0.0;
            OutdoorCapacitySensible_btuHOUR      = 0.0;
            OutdoorCapacityTotal_btuHOUR         = 0.0; 
        }

        public List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return ValidationService.PostComponentPerformanceValidateCondensingUnitAirCooled(this, fs, dao);
        }

        /// <summary>
        /// There are no pre-run checks for this unit, so an empty list is always returned.
        /// </summary>
        public List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return new List<ValidationResult>();
        }

        /// <summary>
        /// Both staging calls do nothing for this unit.
        /// </summary>
        public void StageDownRefrigerationPackage()
        { }

        public void StageUpRefrigerationPackage()
        { }
    }
}
