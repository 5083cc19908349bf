/*
 * Models an air-cooled condensing unit whose outdoor coils reject heat to outside air while a set
 * of compressors drives the refrigerant circuit. CalculatePerformance records the requested mode
 * and takes an active or an inactive path depending on whether that mode is among
 * ActiveModesOfOperation. The active path first estimates compressor starting values. It then
 * spreads condenser bank airflow over the outdoor coils, balances that airflow against the fans,
 * builds a first circuit guess and runs the condenser-only refrigerant balance. Finally it sums
 * the capacities left on the compressor and coil objects. Validation before performance yields
 * nothing, and validation after it is handed to the validation service.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using System;
using System.Collections.Generic;
using System.Linq;
using UnitOperationMode = QUANOTO.Platform.Domain.Enum.UnitOperationMode;

namespace QUANOTO.Platform.Performance
{
    internal class CondensingUnitAirCooled : ICondensingUnitAirCooled
    {
        public List<IHeatExchangerAirToRefrigerant> OutdoorHeatExchangers { get; set; }
        public List<CondenserBank> CondenserBanks { get; set; }
        public PsychrometricPoint OutsideAirPoint { get; set; }
        public double OutdoorCapacityLatent_btuHOUR { get; set; }
        public double OutdoorCapacitySensible_btuHOUR { get; set; }
        public double OutdoorCapacityTotal_btuHOUR { get; set; }
        public RefrigerationStagingManual StagingManual { get; set; }

        public int StageNumberOperating { get; }

        public double HeadPressureSetPoint { get; set; }
        public double HeadPressureDeadBand { get; set; }

        public List<Compressor> Compressors { get; set; }

        /// <summary>
        /// Setting the mode pushes the same value to every outdoor heat exchanger and compressor,
        /// so their own active checks agree with the unit's. Both lists must be non-null when this
        /// runs, and items added to either list afterwards keep their own mode until this is set
        /// again.
        /// </summary>
        public UnitOperationMode ActiveModesOfOperation
        {
            get => activeModesOfOperation;
            set
            {
                activeModesOfOperation = value;
                OutdoorHeatExchangers.ForEach(h => h.ActiveModesOfOperation = value);
                Compressors.ForEach(c => c.ActiveModesOfOperation = value);
            }
        }

        /// <summary>
        /// The initializer writes the field directly, so the default Normal is not pushed to any
        /// component.
        /// </summary>
        private UnitOperationMode activeModesOfOperation = UnitOperationMode.Normal;
        public UnitOperationMode OperatingMode { get; private set; }
        /// <summary>
        /// True when every flag bit of OperatingMode is present in ActiveModesOfOperation; under
        /// HasFlag's rules a mode whose value is zero always counts as active.
        /// </summary>
        public bool IsComponentActive => ActiveModesOfOperation.HasFlag(OperatingMode);

        public double DischargeLineLoss_dF { get; set; }
        public double SuctionLineLossInternal_dF { get; set; }

        public List<RefrigerationPackageAirToAirIterationOutput> RefrigerationPackageIterations { get; set; }
        public double SaturatedEvaporatorTemperature_F { get; set; }
        public BalanceEngineType BalanceEngineType { get; set; }

        public double IndoorCapacityTotalEstimated_btuHOUR { get; set; }
        public double IndoorCapacityTotalNoDefrost { get; set; }
        public AirStreamPoint AirStreamLeavingIndoorHeatExchangerNoDefrost { get; set; }

        internal PerformanceConfiguration Config { get; set; }

        /// <summary>
        /// Creates empty heat exchanger, condenser bank and compressor lists, so the mode setter
        /// and the capacity sums work before any component is added. It also starts with the
        /// conjugate-gradient balance engine.
        /// </summary>
        public CondensingUnitAirCooled(PerformanceConfiguration config)
        {
            Config = config;
            OutdoorHeatExchangers = new List<IHeatExchangerAirToRefrigerant>();
            CondenserBanks = new List<CondenserBank>();
            Compressors = new List<Compressor>();
            BalanceEngineType = BalanceEngineType.ConjugateGradientExperimental;
        }

        public void CalculatePerformance(UnitOperationMode operatingMode)
        {
            // OperatingMode is stored before the check because IsComponentActive reads it.
            OperatingMode = operatingMode;
            if (IsComponentActive)
                CalculatePerformanceOn(operatingMode);
            else
                CalculatePerformanceOff(operatingMode);
        }

        private void CalculatePerformanceOn(UnitOperationMode operatingMode)
        {
            // First() throws on an empty list, so at least one outdoor heat exchanger is needed
            // before an active run. Only the first coil decides whether the unit is treated as
            // evaporative.
            bool isEvapCond = OutdoorHeatExchangers.First().IsEvaporativeCondenser;
            double capacityCompressorTotalEstimated_btuHOUR;
            double? saturatedSuctionTemperature_F;
            double? saturtedDischargeTemperature_F;
            double saturatedEvaporatorTemperature_F;
            List<RefrigerationCircuitIterationInformation> circuitIterationInformationList;
            double superHeating_F;

            // Fills the out parameters with the starting compressor capacity, superheat and
            // saturated suction, discharge and evaporator temperatures. These are based on the
            // mode, a fixed 80 °F dry-bulb / 67 °F wet-bulb entering point, the outside air and
            // the evaporative flag.
            RefrigerationHelper.GetInitialCompressorValuesA2A(operatingMode,
                                                              new PsychrometricPoint(PsychrometricInputOption.TemperatureDryBulbF__TemperatureWetBulbF, 80, 67, 0), // Arbitrary entering source air point
                                                              OutsideAirPoint,
                                                              isEvapCond,
                                                              out capacityCompressorTotalEstimated_btuHOUR,
                                                              out superHeating_F,
                                                              out saturatedSuctionTemperature_F,
                                                              out saturtedDischargeTemperature_F,
                                                              out saturatedEvaporatorTemperature_F);

            // The airflow set-up runs in three steps: bank airflow is shared out to the coils, fan
            // airflow is initialized, then bank airflows are balanced with the fans. All three
            // finish before the refrigerant balance works on the same coil and bank objects.
            RefrigerationHelper.DistributeCondenserBankAirflowToOutdoorCoils(OutdoorHeatExchangers,
                                                                             OutsideAirPoint,
                                                                             CondenserBanks);
            RefrigerationHelper.InitializeCondenserFanAirflow(CondenserBanks);
            RefrigerationHelper.BalanceCondenserBankAirflowsWithFans(CondenserBanks, OutdoorHeatExchangers, OutsideAirPoint);

            // Both the SaturatedEvaporatorTemperature_F property and the locally estimated
            // evaporator temperature are passed. The four trailing numbers are fixed arguments.
            circuitIterationInformationList = RefrigerationHelper.InitializeFirstGuess(SaturatedEvaporatorTemperature_F,
                                                                                       capacityCompressorTotalEstimated_btuHOUR,
                                                                                       SuctionLineLossInternal_dF,
                                                                                       DischargeLineLoss_dF,
                                                                                       saturatedSuctionTemperature_F,
                                                                                       saturtedDischargeTemperature_F,
                                                                                       Compressors,
                                                                                       saturatedEvaporatorTemperature_F,
                                                                                       1,
                                                                                       1,
                                                                                       500,
                                                                                       -500);

            // The balance receives the same component lists that were prepared above, plus the
            // chosen engine and HeadPressureSetPoint. Its iteration history is kept in
            // RefrigerationPackageIterations.
            RefrigerationPackageIterations = RefrigerationHelper.BalanceRefrigerationCondenserOnly2A(operatingMode, OutdoorHeatExchangers, Compressors, CondenserBanks,
                                                                                                     circuitIterationInformationList,
                                                                                                     OutsideAirPoint,
                                                                                                     BalanceEngineType,
                                                                                                     HeadPressureSetPoint);

            // The indoor estimate is the sum of compressor capacities after the balance; for
            // example, compressors at 30000 and 25000 give 55000 Btu/h.
            IndoorCapacityTotalEstimated_btuHOUR = Compressors.Sum(c => c.Capacity);

            // Outdoor capacities are totals over all coils, read after the balance has run.
            OutdoorCapacityLatent_btuHOUR = OutdoorHeatExchangers.Sum(h => h.CapacityLatent_btuHOUR);
            OutdoorCapacitySensible_btuHOUR = OutdoorHeatExchangers.Sum(h => h.CapacitySensible_btuHOUR);
            OutdoorCapacityTotal_btuHOUR = OutdoorHeatExchangers.Sum(h => h.CapacityTotal_btuHOUR);
        }

        /// <summary>
        /// Only the four capacity totals are zeroed. RefrigerationPackageIterations and the
        /// component objects keep whatever the last active run left on them.
        /// </summary>
        private void CalculatePerformanceOff(UnitOperationMode operatingMode)
        {
            IndoorCapacityTotalEstimated_btuHOUR = 0;
            OutdoorCapacityLatent_btuHOUR = 0;
            OutdoorCapacitySensible_btuHOUR = 0;
            OutdoorCapacityTotal_btuHOUR = 0;
        }

        public List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            // Passes this whole unit to the validation service, so the checks see the results of
            // the latest CalculatePerformance.
            return ValidationService.PostComponentPerformanceValidateCondensingUnitAirCooled(this, fs, dao);
        }

        public List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            // A new empty list is returned on each call.
            return new List<ValidationResult>();
        }

        public void StageDownRefrigerationPackage()
        {
        }

        public void StageUpRefrigerationPackage()
        {
        }
    }
}
