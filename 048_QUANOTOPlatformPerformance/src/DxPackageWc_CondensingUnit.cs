using System.Collections.Generic;
using System.Linq;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.DataAccess;
using Microsoft.Extensions.Logging;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Water-cooled condensing unit: the compressors are balanced against water-to-refrigerant
    /// condensers, and capacity, leaving water and pressure drop are collected into one package.
    /// </summary>
    internal class DxPackageWc_CondensingUnit : IOutdoorRefrigerationComponents
    { 
        #region Properties

        public List<IHeatExchangerWaterToRefrigerant> OutdoorHeatExchangers { get; set; }
        public List<Compressor> Compressors { get; set; }

        public double OutdoorCapacityLatent_btuHOUR { get; set; }
        public double OutdoorCapacitySensible_btuHOUR { get; set; }
        public double OutdoorCapacityTotal_btuHOUR { get; set; }
        public double IndoorCapacityTotalEstimated_btuHOUR { get; set; }
        public RefrigerationStagingManual StagingManual { get; set; }
        public int StageNumberOperating { get; }
        public double HeadPressureSetPoint { get; set; }
        public double HeadPressureDeadBand { get; set; }
        public double DischargeLineLoss_dF { get; set; }
        public double SuctionLineLossInternal_dF { get; set; }
        public double SaturatedEvaporatorTemperature_F { get; set; }

        public List<RefrigerationPackageAirToWaterIterationOutput> RefrigerationPackageIterations { get; set; }

        public FluidStreamPoint FluidStreamEnteringOutdoorHeatExchanger { get; set; }

        public FluidStreamPoint FluidStreamLeavingOutdoorHeatExhanger { get; set; }

        public double PressureDropWaterSide_psi { get; set; }
        public double PressureDropWaterSide_ft { get; set; }
        /// <summary>
        /// Sets the max operating pressure of this component's BOM/PCF item on the Outdoor unit's model record.
        /// Set the value to double.MinValue to exclude this item from writing PressureMax.
        /// </summary>
        public double MaximumOperatingPressure_psig { get; set; }
        internal PerformanceConfiguration Config { get; set; }

        /// <summary>
        /// Indicates what modes this component can operate in (cooling at all, cooling at full capacity, cooling at partial capacity, etc).
        /// This is intended to override the mode that is selected by the user in the Unit Builder
        /// </summary>
        public UnitOperationMode ActiveModesOfOperation
        {
            get
            {
                return mActiveModesOfOperation;
            }
            // The setter pushes the value to every heat exchanger and compressor. Changing the
            // backing field directly would leave those parts stale.
            set
            {
                mActiveModesOfOperation = value;
                OutdoorHeatExchangers.ForEach((h) => { h.ActiveModesOfOperation = value; });
                Compressors.ForEach((c) => { c.ActiveModesOfOperation = value; });
            }
        }
        /// <summary>
        /// Operating mode as specified by calling CalculatePerformance
        /// </summary>
        public UnitOperationMode OperatingMode { get; private set; }

        /// <summary>
        /// Indicates if this component is operational in either partial or full capacity cooling.
        /// </summary>
        /// <remarks>This is used to optimize performance by avoiding component calculations when this component is not in an operational cooling state</remarks>
        public bool IsComponentActive
        {
            get
            {
                // HasFlag is true when every bit of OperatingMode is also set in
                // ActiveModesOfOperation, so a mode made of several flags needs all of them
                // active.
                return ActiveModesOfOperation.HasFlag(OperatingMode);
            }
        }
        #endregion

        internal BalanceEngineType BalanceEngineType = BalanceEngineType.DirectSubstitution;
        private UnitOperationMode mActiveModesOfOperation = UnitOperationMode.DirectExpansionCooling; // refrigeration components should only need to specify this if they can't do anything within the selected mode or they are able to operate at modes /outside of the selected mode/

        #region Constructor

        internal DxPackageWc_CondensingUnit(PerformanceConfiguration config, int systems = 2)
        {
            Config = config;
            // The list capacities only reserve space for the expected number of systems; the lists
            // still grow past them.
            OutdoorHeatExchangers = new List<IHeatExchangerWaterToRefrigerant>(systems);
            Compressors = new List<Compressor>(systems);
        }

        #endregion

        #region Public Methods

        public void CalculatePerformance(UnitOperationMode operatingMode)
        {
            OperatingMode = operatingMode;
            // do not delete this very important next statement,
            //   it is used to avoid things being calculated when they aren't in use
            if (IsComponentActive)
            {
                CalculatePerformanceOn();
            }
            else
            {
                CalculatePerformanceOff();
            }
        }

        #endregion

        #region Private Methods

        private void CalculatePerformanceOn()
        {
            // The four U values returned here are fed into the first guess.
            // FluidStreamEnteringOutdoorHeatExchanger must be set before this call.
            RefrigerationHelper.GetInitialCompressorValuesA2W(OperatingMode,
                                               new PsychrometricPoint(PsychrometricInputOption.DryBulbTemperatureWetBulbTemperature, 80, 67, 0), // AHRI condition is 80/67 // AHRI250 says (taken from 460.6.11.3.1.b), "The outdoor air temperature  shall be maintained at 80 °F (26.7 °C) dry bulb, 67 °F (19.4 °C) wet bulb"
                                               FluidStreamEnteringOutdoorHeatExchanger,
                                               out var dTemperatureU_dF,
                                               out var dStaticPressureU_psi,
                                               out var dDischargeLineLossU_dF,
                                               out var dSuctionLineLossInternalU_dF);

            // The water flow must be split among the condensers before balancing starts, because
            // the balance reads each condenser's entering water.
            RefrigerationHelper.DistributeWaterFlow(OutdoorHeatExchangers, FluidStreamEnteringOutdoorHeatExchanger);
            // The constant arguments are fixed settings passed into the first guess; they are not
            // taken from the configuration.
            var circuitIterationInformation = RefrigerationHelper.InitializeFirstGuess(SaturatedEvaporatorTemperature_F,
                                                   dTemperatureU_dF,
                                                   SuctionLineLossInternal_dF,
                                                   DischargeLineLoss_dF,
                                                   dDischargeLineLossU_dF,
                                                   dSuctionLineLossInternalU_dF,
                                                   Compressors, //does it matter which compressor was passed in here, order and quantity?
                                                   1, 1, 1, 500, -500);

            RefrigerationPackageIterations = RefrigerationHelper.BalanceRefrigerationCondenserOnly2W(
                OperatingMode,
                OutdoorHeatExchangers,
                Compressors, //does it matter which compressor was passed in here, order and quantity?
                circuitIterationInformation,
                BalanceEngineType
            );

            // The pressure drop is read from the first condenser only, so this assumes the
            // condensers are alike. An empty list throws.
            PressureDropWaterSide_psi = OutdoorHeatExchangers[0].PressureDropWaterSide_psi;
            PressureDropWaterSide_ft = OutdoorHeatExchangers[0].PressureDropWaterSide_ft;

            IndoorCapacityTotalEstimated_btuHOUR = Compressors.Sum(c => c.Capacity_btuHOUR);

            // The mix starts from null, so the first condenser's leaving water becomes the
            // starting total.
            FluidStreamLeavingOutdoorHeatExhanger = null;
            OutdoorCapacityLatent_btuHOUR = 0;
            OutdoorCapacitySensible_btuHOUR = 0;
            OutdoorCapacityTotal_btuHOUR = 0;
            foreach (var hx in OutdoorHeatExchangers)
            {
                FluidStreamLeavingOutdoorHeatExhanger = FluidStreamPoint.MixTwoFluidStreamPoints(FluidStreamLeavingOutdoorHeatExhanger, hx.WaterLeaving);
                OutdoorCapacityLatent_btuHOUR += hx.CapacityLatent_btuHOUR;
                OutdoorCapacitySensible_btuHOUR += hx.CapacitySensible_btuHOUR;
                OutdoorCapacityTotal_btuHOUR += hx.CapacityTotal_btuHOUR;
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
            // When the unit is off, the water leaves unchanged. A copy is used so that changes to
            // the leaving stream do not reach the entering one.
            FluidStreamLeavingOutdoorHeatExhanger = FluidStreamEnteringOutdoorHeatExchanger.CopyOf();
        }

        public List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return ValidationService.PostComponentPerformanceValidateCondensingUnitWaterCooled(this, fs, dao);
        }

        public List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            // There are no checks before the run for this package.
            return new List<ValidationResult>();
        }

        #endregion

        public void StageDownRefrigerationPackage() =>
            throw new NotImplementedException("Staging of water-cooled DX condensing unit not supported");

        public void StageUpRefrigerationPackage() =>
            throw new NotImplementedException("Staging of water-cooled DX condensing unit not supported");
    }
}
