/*
 * Rates a chilled-water fin-and-tube coil for one air stream and one water stream. The constructor
 * builds the coil properties, the correlations on top of them and the circuit solver on top of
 * those. Callers set AirStreamEntering and FluidStreamEntering, then call CalculatePerformance.
 * That call records the mode and picks the active or the inactive path. The active path solves a
 * single tube, scales the capacities by the tubes high and derives the water-side points and
 * drops. Both paths end with the air-side velocity and pressure drop, and post-performance
 * validation can run on the results afterward.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Interface;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Fluid;
using QUANOTO.Platform.Psychrometric;
using QUANOTO.Platform.Services;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;

namespace QUANOTO.Platform.Performance
{
    internal class FinAndTubeWaterHeatExchanger_Edt : IHeatExchangerAirToWater
    {
        internal readonly CoilType CoilType;
        internal readonly FinAndTubeCoilProperties Properties;
        internal readonly FinAndTubeCorrelations Correlations;
        internal readonly FinAndTubeCoilCircuitSolver Solver;
        public string Model { get; set; }
        public double CapacityTotal_btuHOUR { get; private set; }
        public double CapacitySensible_btuHOUR { get; private set; }
        public double CapacityLatent_btuHOUR { get; private set; }
        public double CapacityTotalSingleTube_btuHOUR { get; private set; }
        public double CapacitySensibleSingleTube_btuHOUR { get; private set; }
        public double CapacityLatentSingleTube_btuHOUR { get; private set; }
        public Psychrometric.AirStreamPoint AirStreamEntering { get; set; }
        public Psychrometric.AirStreamPoint AirStreamLeaving { get; set; }
        /// <summary>
        /// Built from the solver-side Fluid streams after each active run, using the
        /// Calculation.Fluid point type rather than the Fluid type of FluidStreamEntering and
        /// FluidStreamLeaving.
        /// </summary>
        public Calculation.Fluid.FluidStreamPoint WaterEntering { get; set; }
        public Calculation.Fluid.FluidStreamPoint WaterLeaving { get; set; }
        public Fluid.FluidStreamPoint FluidStreamEntering { get; set; }
        public Fluid.FluidStreamPoint FluidStreamLeaving { get; set; }
        public double PressureDropAirSide_inwg { get; set; }
        public double PressureDropWaterSide_psi { get; set; }
        public double PressureDropWaterSide_ft { get; set; }
        public double MaxOperatingPressure_psig { get; set; }
        public double VelocityWaterSide_ftSEC { get; set; }
        public double FaceAreaCoil_ft2 { get; set; }
        public double VelocityAirSide_ftMIN { get; set; }
        public double FinsPerInchCoil { get; set; }
        public double RowsCoil { get; set; }
        public double Effectiveness { get; }
        public double VolumeCoil_in3 { get; private set; }
        public Dictionary<RefrigerationSystemId, RefrigerationCircuitVolume> VolumesPerCircuit_in3 { get; private set; }
        public UnitOperationMode ActiveModesOfOperation { get; set; }
        public UnitOperationMode OperatingMode { get; private set; }
        /// <summary>
        /// True only when every flag bit of OperatingMode is also set in ActiveModesOfOperation, so
        /// it depends on CalculatePerformance having stored the mode first.
        /// </summary>
        public bool IsComponentActive
        {
            get
            {
                return ActiveModesOfOperation.HasFlag(OperatingMode);
            }
        }

        /// <summary>
        /// Only CoilType.HeatExchangerWaterChilled passes, and CoilType is readonly, so each
        /// instance stays a chilled-water coil for its lifetime.
        /// </summary>
        internal FinAndTubeWaterHeatExchanger_Edt(HeatExchangerFinTubeCoil coil, CoilType type)
        {
            // Very unlikely... but...
            CoilType = type;
            if (CoilType != CoilType.HeatExchangerWaterChilled)
            {
                throw new NotImplementedException($"Received unknown/invalid {nameof(CoilType)} ({CoilType}).");
            }

            // The order matters: the correlations read the properties, and the solver reads the
            // correlations.
            Properties = new FinAndTubeCoilProperties(coil);
            Correlations = new FinAndTubeCorrelations(Properties);
            Solver = new FinAndTubeCoilCircuitSolver(Correlations, CoilType);

            FaceAreaCoil_ft2 = Properties.FaceArea_ft2;
            Model = Properties.Model;
            FinsPerInchCoil = Properties.FinDensity_fpi;
            RowsCoil = Properties.FinPackRowsDeep;
        }

        public void CalculatePerformance(UnitOperationMode operatingMode)
        {
            // Both entering streams are preconditions for either path, because the inactive path
            // still reads them for the air-side drop.
            if (AirStreamEntering == null || FluidStreamEntering == null)
            {
                throw new Exception($"{nameof(AirStreamEntering)} was null or {nameof(FluidStreamEntering)} was null.");
            }

            // Must be stored before IsComponentActive is read on the next line and again inside
            // the air-side calculation.
            OperatingMode = operatingMode;

            if (IsComponentActive)
            {
                CalculatePerformanceComponentOn();
            }
            else
            {
                CalculatePerformanceComponentOff();
            }
        }

        private void CalculatePerformanceComponentOn()
        {
            // Only water at zero volumetric concentration gets past this check; any other fluid
            // type, or any nonzero concentration, throws before the solver runs.
            if (FluidStreamEntering.Type != Fluid.FluidType.Water
                || FluidStreamEntering.ConcentrationVolumetric_percent != 0)
            {
                throw new NotImplementedException("QUANOTO.Platform.Fluid does not yet handle fluid mixtures");
            }

            // Solves one circuit with fixed circuit and system ids; the result describes a single
            // tube, not the whole coil.
            FinAndTubeCoilCircuitSolverResult output = Solver.Solve(
                AirStreamEntering, 
                FluidStreamEntering, 
                HeatExchangerCircuitId.CircuitId1, 
                RefrigerationSystemId.Universal, 
                OperatingMode);

            CapacityTotalSingleTube_btuHOUR = output.CapacityTotal_btuHOUR;
            CapacitySensibleSingleTube_btuHOUR = output.CapacitySensible_btuHOUR;
            CapacityLatentSingleTube_btuHOUR = output.CapacityLatent_btuHOUR;

            // Whole-coil capacity is the single-tube result times the tubes high, e.g. 1,000 Btu/h
            // per tube with 24 tubes high gives 24,000 Btu/h.
            CapacityTotal_btuHOUR = output.CapacityTotal_btuHOUR * Properties.TubesHigh;
            CapacitySensible_btuHOUR = output.CapacitySensible_btuHOUR * Properties.TubesHigh;
            CapacityLatent_btuHOUR = output.CapacityLatent_btuHOUR * Properties.TubesHigh;

            AirStreamLeaving = output.AirLeaving;
            FluidStreamLeaving = output.FluidLeaving;
            
            WaterEntering = new Calculation.Fluid.FluidStreamPoint(
                FluidStreamFlowInputOption.MassFlow, FluidStreamEntering.FlowRateMass_lbmHOUR, Domain.Enum.FluidType.Water, FluidPointInputOption.PressureAndTemperature,
                FluidStreamEntering.Pressure_psia, FluidStreamEntering.Temperature_F);

            // Reuses the entering mass flow because the same water mass passes through the coil;
            // only pressure and temperature change.
            WaterLeaving = new Calculation.Fluid.FluidStreamPoint(
                FluidStreamFlowInputOption.MassFlow, FluidStreamEntering.FlowRateMass_lbmHOUR, Domain.Enum.FluidType.Water, FluidPointInputOption.PressureAndTemperature,
                FluidStreamLeaving.Pressure_psia, FluidStreamLeaving.Temperature_F);
            
            // For example, 60 psia entering and 55 psia leaving gives a 5 psi drop, which is then
            // converted to feet of head.
            PressureDropWaterSide_psi = FluidStreamEntering.Pressure_psia - FluidStreamLeaving.Pressure_psia;
            PressureDropWaterSide_ft = UnitConversions.ConvertUnits(PressureDropWaterSide_psi, Units.Fluid_PSIA, Units.Fluid_Feet, UnitType.Pressure);

            CalculateAirSidePressureDropAndVelocity();
        }

        /// <summary>
        /// Zeros only the whole-coil capacities; the single-tube values and the water-side results
        /// keep whatever an earlier active run set.
        /// </summary>
        private void CalculatePerformanceComponentOff()
        {
            CapacityTotal_btuHOUR = 0;
            CapacitySensible_btuHOUR = 0;
            CapacityLatent_btuHOUR = 0;

            CalculateAirSidePressureDropAndVelocity();
        }

        private void CalculateAirSidePressureDropAndVelocity()
        {
            // Face velocity is actual airflow over face area, e.g. 2,000 ACFM over 5 ft² gives 400
            // ft/min.
            VelocityAirSide_ftMIN = AirStreamEntering.Airflow_ACFM / Properties.FaceArea_ft2;
            // Computed separately through the coil properties and divided by 60 to get per-second
            // units for the correlation, e.g. 400 ft/min becomes about 6.67 ft/s.
            double airSideVelocity_ftSEC = Properties.CalculateAirSideVelocity_ftMIN(AirStreamEntering) / 60;

            PressureDropAirSideInput input = new PressureDropAirSideInput(AirStreamEntering, FluidStreamEntering, airSideVelocity_ftSEC);
            bool isComponentActive = IsComponentActive;
            // Receives the active flag, so the same inputs can yield a different drop depending on
            // whether the coil is running.
            PressureDropAirSideOutput output = Correlations.CalculatePressureDropWavyFin_WangHwangLin(input, isComponentActive);
            PressureDropAirSide_inwg = output.PressureDrop_inwg;

            // The correlation result is scaled by 1.28, e.g. 0.50 inwg becomes 0.64 inwg.
            PressureDropAirSide_inwg = PressureDropAirSide_inwg * 1.28;
            // Applies the scaled drop to the leaving air's relative pressure. When the coil is
            // off and no run has set AirStreamLeaving, it takes the entering air.
            if (AirStreamLeaving == null)
            {
                AirStreamLeaving = new Psychrometric.AirStreamPoint(AirStreamEntering);
            }
            AirStreamLeaving.RelativePressure_inwg = AirStreamLeaving.RelativePressure_inwg - PressureDropAirSide_inwg;
        }

        /// <summary>
        /// Always returns an empty list, so no pre-performance check can fail for this coil.
        /// </summary>
        public List<Domain.Objects.ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            List<Domain.Objects.ValidationResult> validation = new List<Domain.Objects.ValidationResult>();
            return validation;
        }

        public List<Domain.Objects.ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            List<Domain.Objects.ValidationResult> validation;
            // Only the chilled-water case can be reached, since the constructor rejects every
            // other type; the default branch covers any value outside that check.
            switch (CoilType)
            {
                case CoilType.HeatExchangerWaterChilled:
                    {
                        validation = ValidationService.ValidateAirToChilledWaterHeatExchangerPostPerformance(this, fs, dao, CoilType);
                        break;
                    }

                default:
                    {
                        throw new PlatformException(fs, "Unexpected coil type found in RunPostComponentPerformanceValidation");
                    }
            }

            return validation;
        }
    }
}
