/*
 * Models an air-cooled condensing unit, where outdoor refrigerant coils, condenser banks and
 * compressors are held in lists and solved together when CalculatePerformance is called. Setting
 * ActiveModesOfOperation pushes the same mode to each coil and compressor. Each performance call
 * records the operating mode, then either runs the balance or zeroes the reported capacities. The
 * balance first spreads condenser bank airflow over the coils and matches it to the fans. It then
 * iterates compressor and coil conditions from an initial guess and sums their capacities into the
 * unit totals. Post-performance validation is delegated to ValidationService, and no checks run
 * beforehand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Interface;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.FeatureStrings;
using static QUANOTO.Platform.Performance.GeneralEngineeringPerformanceFunctions;
using static QUANOTO.Platform.Performance.GeneralEngineeringPerformanceAssumptions;
using static QUANOTO.Platform.Performance.GeneralEngineeringPerformanceValidate;
using static QUANOTO.Platform.Performance.Refrigeration.RefrigerationPerformanceAssumptions;
using static QUANOTO.Platform.Performance.Refrigeration.RefrigerationPerformanceValidate;
using QUANOTO.Platform.Performance.Refrigeration;

namespace QUANOTO.Platform.Performance.Refrigeration
{
    /// <summary>
    /// Air Cooled refrigeration circuit creation
    /// </summary>
    internal class CondensingUnitAirCooled : ICondensingUnitAirCooled
    {
        public List<IHeatExchangerAirToRefrigerant> OutdoorHeatExchangers { get; set; }
        public List<CondenserBank> CondenserBanks { get; set; } // for condenser banks with no fans but have airflow.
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
        /// Until ActiveModesOfOperation is set, IsComponentActive tests the operating mode against
        /// Cooling alone.
        /// </summary>
        private UnitOperationMode activeModesOfOperation = UnitOperationMode.Cooling;

        // interface properties
        public UnitOperationMode ActiveModesOfOperation 
        { 
            get { return activeModesOfOperation; }
            set 
            {
                activeModesOfOperation = value;
                // The mode reaches only the coils and compressors in the lists at this moment.
                // Items added later keep their own mode until this property is set again.
                // Replacing either list with null makes the setter throw.
                OutdoorHeatExchangers.ForEach(h => { h.ActiveModesOfOperation = value; });
                Compressors.ForEach(c => { c.ActiveModesOfOperation = value; });
            }
        }
        public UnitOperationMode OperatingMode { get; private set; }
        public bool IsComponentActive
        {
            // HasFlag is true when every bit of OperatingMode is also set in
            // ActiveModesOfOperation. An active value made of several flags therefore covers each
            // mode it contains.
            get { return ActiveModesOfOperation.HasFlag(OperatingMode); }
        }

        #region Assumptions
        public double DischargeLineLoss_dF { get; set; }
        public double SuctionLineLossInternal_dF { get; set; }

        #endregion

        #region Interface Values

        public List<RefrigerationPackageAirToAirIterationOutput> RefrigerationPackageIterations { get; set; }
        public double SaturatedEvaporatorTemperature_F { get; set; }
        public BalanceEngineType BalanceEngineType { get; set; }
        public double IndoorCapacityTotalEstimated_btuHR { get; set; }
        public double IndoorCapacityTotalNoDefrost { get; set; }
        public AirStreamPoint AirStreamLeavingIndoorHeatExchangerNoDefrost { get; set; }
        #endregion
        internal PerformanceConfiguration Config { get; set; }

        /// <summary>
        /// The lists start empty rather than null, so the mode setter and the capacity sums can run
        /// before any items are added. The balance engine defaults to Solver.
        /// </summary>
        public CondensingUnitAirCooled(PerformanceConfiguration config)
        {
            Config = config;
            OutdoorHeatExchangers = new List<IHeatExchangerAirToRefrigerant>();
            CondenserBanks = new List<CondenserBank>();
            Compressors = new List<Compressor>();
            BalanceEngineType = BalanceEngineType.Solver;
        }

        /// <summary>
        /// CalculatePerformance is all inclusive
        /// It does the computations if active mode is in the operating mode and returns zero values if it is off.
        /// There is no need to test if the component is active before calling this function;
        /// </summary>
        /// <returns></returns>
        public void CalculatePerformance(UnitOperationMode operatingMode)
        {
            // Stored before the check because IsComponentActive reads OperatingMode.
            OperatingMode = operatingMode;
            if (IsComponentActive)
                CalculatePerformanceOn(operatingMode);
            else
                CalculatePerformanceOff(operatingMode);
        }


        private void CalculatePerformanceOn(UnitOperationMode operatingMode)
        {
            // First throws when the list has no coil. The first coil's evaporative flag stands for
            // the whole unit when choosing initial compressor values.
            bool isEvaporativeCondenser = OutdoorHeatExchangers.First().IsEvaporativeCondenser;
            // Initial ratings use a fixed indoor point of dry bulb 80 and wet bulb 67 together
            // with the actual outside air. The values are used only to build the first guess
            // below.
            RefrigerationHelper.GetInitialCompressorValuesA2A(operatingMode, new PsychrometricPoint(PsychrometricInputOption.DbWb, 80, 67), OutsideAirPoint, isEvaporativeCondenser, out double initialCapacity_btuHR, out double initialPower_watts, out double? initialLowSideTemperature_dF, out double? initialHighSideTemperature_dF, out double initialAirFlow_scfm);

            // Distribute Air Flow zero least squares
            RefrigerationHelper.DistributeCondenserBankAirFlowToOutdoorCoils(OutdoorHeatExchangers, OutsideAirPoint, CondenserBanks);

            // Set Fan Efficiency
            RefrigerationHelper.InitializeCondenserFanAirFlow(CondenserBanks);

            // Balance Air Zero Least Squares
            RefrigerationHelper.BalanceCondenserBankAirFlowsWithFans(CondenserBanks, OutdoorHeatExchangers, OutsideAirPoint);

            // These four values are passed to InitializeFirstGuess after the airflow. The
            // water-cooled unit passes the same 1, 1, 500, -500 in those positions.
            double deltaT = 1.0;
            double deltaT1 = 1.0;
            double deltaT2 = 500.0;
            double deltaT3 = -500.0;

            List<Refrigeration.RefrigerationCircuitIterationInformation> iterationInfo = RefrigerationHelper.InitializeFirstGuess(SaturatedEvaporatorTemperature_F, initialCapacity_btuHR, SuctionLineLossInternal_dF, DischargeLineLoss_dF, initialLowSideTemperature_dF, initialHighSideTemperature_dF, Compressors, initialAirFlow_scfm, deltaT, deltaT1, deltaT2, deltaT3);
            // Receives the same coil, compressor and bank lists the air-side helpers above just
            // worked on, plus the head pressure set point. It returns the iteration history kept
            // in RefrigerationPackageIterations.
            RefrigerationPackageIterations = RefrigerationHelper.BalanceRefrigerationCondenserOnly2A(operatingMode, OutdoorHeatExchangers, Compressors, CondenserBanks, iterationInfo, OutsideAirPoint, BalanceEngineType,HeadPressureSetPoint);

            // These totals are read after the balance, so they reflect the state it left on
            // compressors and coils. Indoor capacity is estimated as the sum of compressor
            // capacities.
            IndoorCapacityTotalEstimated_btuHR = Compressors.Sum(c => c.Capacity);
            OutdoorCapacityLatent_btuHOUR = OutdoorHeatExchangers.Sum(h => h.CapacityLatent_btuHR);
            OutdoorCapacitySensible_btuHOUR = OutdoorHeatExchangers.Sum(h => h.CapacitySensible_btuHR);
            OutdoorCapacityTotal_btuHOUR = OutdoorHeatExchangers.Sum(h => h.CapacityTotal_btuHR);
        }

        private void CalculatePerformanceOff(UnitOperationMode operatingMode)
        {
            // Off mode zeroes the four totals only. RefrigerationPackageIterations and the coil
            // and compressor objects keep whatever the last on calculation left.
            IndoorCapacityTotalEstimated_btuHR = 0;
            OutdoorCapacityLatent_btuHOUR = 0;
            OutdoorCapacitySensible_btuHOUR = 0;
            OutdoorCapacityTotal_btuHOUR = 0;
        }
        public List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            // All post-performance checks for this unit live in ValidationService, which receives
            // this instance.
            return ValidationService.PostComponentPerformanceValidateCondensingUnitAirCooled(this, fs, dao);
        }
        public List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            // No checks run before performance, so the caller always gets an empty list.
            return new List<ValidationResult>();
        }

        //Not Implemented
        public void StageDownRefrigerationPackage()
        {
            new NotImplementedException();
        }
        //Not Implemented
        public void StageUpRefrigerationPackage()
        {
            new NotImplementedException();
        }
    }
}
