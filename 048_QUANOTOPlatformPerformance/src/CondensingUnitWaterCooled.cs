/*
 * Models a water-cooled condensing unit whose outdoor heat exchangers reject heat into a water
 * stream. CalculatePerformance stores the requested mode and takes the active path only when that
 * mode is among ActiveModesOfOperation. The active path estimates compressor starting values from
 * a fixed air point and the entering water. It then splits the entering water over the heat
 * exchangers, builds a first circuit guess, runs the condenser-only refrigerant balance, mixes the
 * leaving water and sums the capacities. The inactive path zeroes the results and passes the
 * entering water through as the leaving water.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Objects;
using System;
using System.Collections.Generic;
using System.Linq;
using QUANOTO.Platform.Domain.Enum;
using UnitOperationMode = QUANOTO.Platform.Domain.Enum.UnitOperationMode;

namespace QUANOTO.Platform.Performance
{
    internal class CondensingUnitWaterCooled : ICondensingUnitWaterCooled
    {
        /// <summary>
        /// Created at declaration, so the mode setter and the sums work on a unit with no
        /// components.
        /// </summary>
        public List<IHeatExchangerWaterToRefrigerant> OutdoorHeatExchangers { get; set; } = new List<IHeatExchangerWaterToRefrigerant>();
        public double OutdoorCapacityLatent_btuHOUR { get; set; }
        public double OutdoorCapacitySensible_btuHOUR { get; set; }
        public double OutdoorCapacityTotal_btuHOUR { get; set; }
        public RefrigerationStagingManual StagingManual { get; set; }

        public int StageNumberOperating { get; }

        public double HeadPressureSetPoint { get; set; }
        public double HeadPressureDeadBand { get; set; }

        public List<Compressor> Compressors { get; set; } = new List<Compressor>();

        /// <summary>
        /// Setting the mode pushes the value to every heat exchanger and compressor, so their
        /// active checks match the unit's. Components added later keep their own mode until this is
        /// set again.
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
        /// The initializer bypasses the setter, so the default Normal is not pushed to components.
        /// </summary>
        private UnitOperationMode activeModesOfOperation = UnitOperationMode.Normal;
        public UnitOperationMode OperatingMode { get; private set; }
        /// <summary>
        /// True when all flag bits of OperatingMode are set in ActiveModesOfOperation; a
        /// zero-valued mode always passes HasFlag.
        /// </summary>
        public bool IsComponentActive => ActiveModesOfOperation.HasFlag(OperatingMode);

        public double DischargeLineLoss_dF { get; set; }
        public double SuctionLineLossInternal_dF { get; set; }

        public List<RefrigerationPackageAirToWaterIterationOutput> RefrigerationPackageIterations { get; set; }
        public double SaturatedEvaporatorTemperature_F { get; set; }
        public BalanceEngineType BalanceEngineType { get; set; } = BalanceEngineType.ConjugateGradientExperimental;
        public double IndoorCapacityTotalEstimated_btuHOUR { get; set; }
        public FluidStreamPoint FluidStreamEnteringOutdoorHeatExchanger { get; set; }
        /// <summary>
        /// Set on both paths: when active it is the mixture of every heat exchanger's leaving
        /// water, and when inactive it comes from the entering water.
        /// </summary>
        public FluidStreamPoint FluidStreamLeavingOutdoorHeatExhanger { get; set; }
        public double PressureDropWaterSide_psi { get; set; }
        public double PressureDropWaterSide_ft { get; set; }
        public double MaximumOperatingPressure_psig { get; set; }

        internal PerformanceConfiguration Config { get; set; }

        /// <summary>
        /// The lists already exist from their initializers, so only the configuration is stored
        /// here.
        /// </summary>
        internal CondensingUnitWaterCooled(PerformanceConfiguration config)
        {
            Config = config;
        }

        public void CalculatePerformance(UnitOperationMode operatingMode)
        {
            // Stored first because IsComponentActive reads OperatingMode.
            OperatingMode = operatingMode;
            if (IsComponentActive)
                CalculatePerformanceOn(operatingMode);
            else
                CalculatePerformanceOff(operatingMode);
        }

        private void CalculatePerformanceOn(UnitOperationMode operatingMode)
        {
            double capacityCompressorTotalEstimated_btuHOUR;
            double? saturatedSuctionTemperature_F;
            double? saturtedDischargeTemperature_F;
            List<RefrigerationCircuitIterationInformation> circuitIterationInformationList;
            double superHeating_F;

            // Unlike the air-cooled path, this call takes the entering water stream and returns no
            // evaporator temperature. It fills capacity, superheat and the saturated suction and
            // discharge temperatures.
            RefrigerationHelper.GetInitialCompressorValuesA2W(operatingMode,
                                                              new PsychrometricPoint(PsychrometricInputOption.TemperatureDryBulbF__TemperatureWetBulbF, 80, 67, 0), // Arbitrary entering source air point
                                                              FluidStreamEnteringOutdoorHeatExchanger,
                                                              out capacityCompressorTotalEstimated_btuHOUR,
                                                              out superHeating_F,
                                                              out saturatedSuctionTemperature_F,
                                                              out saturtedDischargeTemperature_F);

            // Splits FluidStreamEnteringOutdoorHeatExchanger over the heat exchangers before the
            // balance works on them, so the entering stream has to be set beforehand.
            RefrigerationHelper.DistributeWaterFlow(OutdoorHeatExchangers,
                                                    FluidStreamEnteringOutdoorHeatExchanger);

            // The SaturatedEvaporatorTemperature_F property goes first, followed by the fixed
            // numeric arguments.
            circuitIterationInformationList = RefrigerationHelper.InitializeFirstGuess(SaturatedEvaporatorTemperature_F,
                                                                                       capacityCompressorTotalEstimated_btuHOUR,
                                                                                       SuctionLineLossInternal_dF,
                                                                                       DischargeLineLoss_dF,
                                                                                       saturatedSuctionTemperature_F,
                                                                                       saturtedDischargeTemperature_F,
                                                                                       Compressors,
                                                                                       1,
                                                                                       1,
                                                                                       1,
                                                                                       500,
                                                                                       -500);

            // This balance takes no condenser banks and no head pressure set point, only the heat
            // exchangers, compressors, first guess and engine.
            this.RefrigerationPackageIterations = RefrigerationHelper.BalanceRefrigerationCondenserOnly2W(operatingMode, OutdoorHeatExchangers, Compressors, circuitIterationInformationList, BalanceEngineType);

            // Reset to null so that a previous run's mix is not carried over. Each heat
            // exchanger's leaving water is then folded into the running mix.
            FluidStreamLeavingOutdoorHeatExhanger = null;
            foreach (IHeatExchangerWaterToRefrigerant h in OutdoorHeatExchangers)
                FluidStreamLeavingOutdoorHeatExhanger = FluidStreamPoint.MixTwoFluidStreamPoints(FluidStreamLeavingOutdoorHeatExhanger, h.WaterLeaving);

            // The pressure drops come from the first heat exchanger alone and are not summed;
            // index 0 throws if the list is empty.
            PressureDropWaterSide_psi = OutdoorHeatExchangers[0].PressureDropWaterSide_psi;
            PressureDropWaterSide_ft = OutdoorHeatExchangers[0].PressureDropWaterSide_ft;

            // Compressor capacities summed after the balance give the indoor estimate; the outdoor
            // totals are summed over every heat exchanger.
            IndoorCapacityTotalEstimated_btuHOUR = Compressors.Sum(x => x.Capacity);
            OutdoorCapacityLatent_btuHOUR = OutdoorHeatExchangers.Sum(x => x.CapacityLatent_btuHOUR);
            OutdoorCapacitySensible_btuHOUR = OutdoorHeatExchangers.Sum(x => x.CapacitySensible_btuHOUR);
            OutdoorCapacityTotal_btuHOUR = OutdoorHeatExchangers.Sum(x => x.CapacityTotal_btuHOUR);
        }
        private void CalculatePerformanceOff(UnitOperationMode operatingMode)
        {
            // The inactive path clears capacities and pressure drops but leaves
            // RefrigerationPackageIterations as the last active run set it.
            IndoorCapacityTotalEstimated_btuHOUR = 0;
            OutdoorCapacityLatent_btuHOUR = 0;
            OutdoorCapacitySensible_btuHOUR = 0;
            OutdoorCapacityTotal_btuHOUR = 0;
            PressureDropWaterSide_psi = 0;
            PressureDropWaterSide_ft = 0;
            // The leaving water is taken from the entering stream through CopyOf, so water leaves
            // as it entered while the unit is off. The entering stream must be set for this path
            // too.
            FluidStreamLeavingOutdoorHeatExhanger = FluidStreamEnteringOutdoorHeatExchanger.CopyOf();
        }

        public List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return ValidationService.PostComponentPerformanceValidateCondensingUnitWaterCooled(this, fs, dao);
        }

        public List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            // Returns a fresh empty list on each call.
            return new List<ValidationResult>();
        }
    }
}
