/*
 * Models a water-cooled condensing unit, where water-to-refrigerant outdoor coils and compressors
 * are held in lists and solved together when CalculatePerformance is called. Setting
 * ActiveModesOfOperation pushes the same mode to each coil and compressor. Each performance call
 * records the operating mode and runs either the on or the off path. The on path spreads the
 * entering water over the coils, seeds and runs the refrigerant balance, then mixes the coils'
 * leaving water and sums capacities. The off path zeroes totals and passes the entering water
 * through unchanged. Staging calls throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.Entity;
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
using static QUANOTO.Platform.Domain.Enum.Constants;

namespace QUANOTO.Platform.Performance.Refrigeration
{
    /// <summary>
    /// Water Cooled refrigeration circuit creation
    /// </summary>
    internal class CondensingUnitWaterCooled : ICondensingUnitWaterCooled
    {
        #region Assumptions
        /// <summary>
        /// Initialized empty so the mode setter and the capacity sums work before any coil is
        /// added.
        /// </summary>
        public List<IHeatExchangerWaterToRefrigerant> OutdoorHeatExchangerList { get; set; } = new List<IHeatExchangerWaterToRefrigerant>();

        public List<Compressor> Compressors { get; set; } = new List<Compressor>();

        public double OutdoorCapacityLatent_btuHOUR { get; set; }
        public double OutdoorCapacitySensible_btuHOUR { get; set; }
        public double OutdoorCapacityTotal_btuHOUR { get; set; }
        #endregion
        public RefrigerationStagingManual StagingManual { get; set; }
        public int StageNumberOperating { get; }
        public double HeadPressureSetPoint { get; set; }
        public double HeadPressureDeadBand { get; set; }
        #region Assumptions
        public double DischargeLineLoss_dF { get; set; }
        public double SuctionLineLoss_Internal { get; set; }
        #endregion

        #region Interface Values

        public List<RefrigerationPackageAirToWaterIterationOutput> RefrigerationPackageIterations { get; set; }
        public double SaturatedEvaporatorTemperature { get; set; }

        public double IndoorCapacityTotalEstimated_btuHR { get; set; }
        /// <summary>
        /// Must be set before CalculatePerformance in either mode, because both paths read it.
        /// </summary>
        public FluidStreamPoint FluidStreamEnteringOutdoorHeatExchanger { get; set; }
        public FluidStreamPoint FluidStreamLeavingOutdoorHeatExhanger { get; set; }
        public double PressureDropWaterSide_psi { get; set; }
        public double PressureDropWaterSide_ft { get; set; }
        public double MaximumOperatingPressure_psig { get; set; }
        #endregion

        internal PerformanceConfiguration Config { get; set; }
        public UnitOperationMode ActiveModesOfOperation 
        { 
            get { return activeModesOfOperation; }
            // Reaches only the coils and compressors in the lists at this moment. Items added
            // later keep their own mode until this property is set again.
            set 
            { 
                activeModesOfOperation = value;
                OutdoorHeatExchangerList.ForEach(h => { h.ActiveModesOfOperation = value; });
                Compressors.ForEach(c => { c.ActiveModesOfOperation = value; });
            }
        }
        public UnitOperationMode OperatingMode { get; private set; }
        public bool IsComponentActive
        {
            // HasFlag is true when every bit of OperatingMode is also set in
            // ActiveModesOfOperation, whose backing field defaults to Cooling.
            get { return ActiveModesOfOperation.HasFlag(OperatingMode); }
        }

        // fields
        private UnitOperationMode activeModesOfOperation = UnitOperationMode.Cooling;
        /// <summary>
        /// Selects the balance engine handed to the refrigerant balance, defaulting to Solver.
        /// </summary>
        public BalanceEngineType BalanceEngineType { get; set; } = BalanceEngineType.Solver;

        /// <summary>
        /// Only stores the configuration, because the lists are already created by their
        /// initializers.
        /// </summary>
        internal CondensingUnitWaterCooled(PerformanceConfiguration config)
        {
            Config = config;
        }

        public void CalculatePerformance(UnitOperationMode operatingMode)
        {
            // Stored before the check because IsComponentActive reads OperatingMode.
            OperatingMode = operatingMode;
            if (IsComponentActive)
            {
                CalculatePerformanceOn(operatingMode);
            }
            else
            {
                CalculatePerformanceOff(operatingMode);
            }
        }
        private void CalculatePerformanceOn(UnitOperationMode operatingMode)
        {
            // get initial ratings for the first iteration
            RefrigerationHelper.GetInitialCompressorValuesA2W(operatingMode, new PsychrometricPoint(PsychrometricInputOption.DbWb, 80, 67), FluidStreamEnteringOutdoorHeatExchanger, out double initialCapacity_btuHR, out double initialFlowRate_Watts, out double? initialLowSideTemperature_dF, out double? initialHighSideTemperature_dF);

            // Spreads the entering water stream across the coil list before the refrigerant side
            // is solved.
            RefrigerationHelper.DistributeWaterFlow(OutdoorHeatExchangerList, FluidStreamEnteringOutdoorHeatExchanger);
            // The literal arguments fill the airflow slot with 1, followed by the step values 1,
            // 1, 500 and -500, the same as the air-cooled unit.
            List<Refrigeration.RefrigerationCircuitIterationInformation> refrigerationConditionsIteration1 = RefrigerationHelper.InitializeFirstGuess(SaturatedEvaporatorTemperature, initialCapacity_btuHR, SuctionLineLoss_Internal, DischargeLineLoss_dF, initialLowSideTemperature_dF, initialHighSideTemperature_dF, Compressors, 1, 1, 1, 500, -500);

            // iteration 1 balanced data
            RefrigerationPackageIterations = RefrigerationHelper.BalanceRefrigerationCondenserOnly2W(operatingMode, OutdoorHeatExchangerList, Compressors, refrigerationConditionsIteration1, BalanceEngineType);

            // Starts from no stream and mixes in each coil's leaving water in list order, so the
            // result combines all coils.
            FluidStreamLeavingOutdoorHeatExhanger = null;
            foreach (IHeatExchangerWaterToRefrigerant h in OutdoorHeatExchangerList)
            {
                FluidStreamLeavingOutdoorHeatExhanger = Calculation.Fluid.FluidStreamPoint.MixTwoFluidStreamPoints(FluidStreamLeavingOutdoorHeatExhanger, h.WaterLeaving);
            }
            
            // The water-side pressure drop is taken from the first coil alone rather than from all
            // coils. An empty list throws here.
            PressureDropWaterSide_psi = OutdoorHeatExchangerList[0].PressureDropWaterSide_psi;
            PressureDropWaterSide_ft = OutdoorHeatExchangerList[0].PressureDropWaterSide_ft;


            // Read after the balance, so these totals reflect the compressor and coil state it
            // left.
            IndoorCapacityTotalEstimated_btuHR = Compressors.Sum(x => x.Capacity);
            OutdoorCapacityLatent_btuHOUR = OutdoorHeatExchangerList.Sum(x=>x.CapacityLatent_btuHR);
            OutdoorCapacitySensible_btuHOUR = OutdoorHeatExchangerList.Sum(x => x.CapacitySensible_btuHR);
            OutdoorCapacityTotal_btuHOUR = OutdoorHeatExchangerList.Sum(x=>x.CapacityTotal_btuHR);
        }

        private void CalculatePerformanceOff(UnitOperationMode operatingMode)
        {
            // Off mode reports zero capacity and zero water-side pressure drop.
            IndoorCapacityTotalEstimated_btuHR = 0;
            OutdoorCapacityLatent_btuHOUR = 0;
            OutdoorCapacitySensible_btuHOUR = 0;
            OutdoorCapacityTotal_btuHOUR = 0;
            PressureDropWaterSide_psi = 0;
            PressureDropWaterSide_ft = 0;
            // Leaving water is a copy of the entering stream, so downstream code sees the water
            // unchanged when the unit is off. A null entering stream throws here.
            FluidStreamLeavingOutdoorHeatExhanger = FluidStreamEnteringOutdoorHeatExchanger.CopyOf();
        }
        public List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            // All post-performance checks for this unit live in ValidationService, which receives
            // this instance.
            return ValidationService.PostComponentPerformanceValidateCondensingUnitWaterCooled(this, fs, dao);
        }
        public List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            // No checks run before performance, so the caller always gets an empty list.
            return new List<ValidationResult>();
        }

        //Not Implemented
        public void StageDownRefrigerationPackage()
        {
            // Both staging methods throw NotImplementedException, so callers must not stage this
            // unit.
            throw new NotImplementedException();
        }
        //Not Implemented
        public void StageUpRefrigerationPackage()
        {
            throw new NotImplementedException();
        }

    }
}
