/*
 * Models a fin-and-tube coil that exchanges heat between an air stream and up to four refrigerant
 * circuits, reporting total, sensible and latent capacity, leaving air, face velocity and air-side
 * pressure drop. Create picks whether the coil acts as condenser, evaporator, water heater or
 * reheat from the coil's application code and the unit mode, then the constructor builds the coil
 * properties, correlations and circuit solver and one circuit entry per circuit that has tubes.
 * Before CalculatePerformance, callers must set AirStreamEntering and, for each circuit that is
 * on, its entering refrigerant stream. CalculatePerformance then runs either the solver path or
 * the off path; both end in the shared pressure-drop step, which also fills in AirStreamLeaving.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Fluid;
using QUANOTO.Platform.Psychrometric;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Capacities, leaving air and solver results are overwritten on each CalculatePerformance
    /// call, so they describe only the most recent mode that was run.
    /// </summary>
    internal class FinAndTubeRefrigerantHeatExchanger_Edt : IHeatExchangerAirToRefrigerant
    {
        //Required properties for the interface
        public bool IsCondenser
        {
            get
            {
                // CoilType is fixed at construction by Create, so this answer does not change when
                // OperatingMode changes.
                return CoilType == CoilType.Condenser;
            }
        }
        public string Name
        {
            get;
            set;
        }

        public string Model
        {
            get
            {
                return Properties.Model;
            }
        }

        public double CapacityTotal_btuHOUR { get; private set; }
        public double CapacitySensible_btuHOUR { get; private set; }
        public double CapacityLatent_btuHOUR { get; private set; }
        public double FaceAreaCoil_ft2 { get { return Properties.FaceArea_ft2; } }
        public double VelocityAirSide_ftMIN { get; private set; }
        public double FinsPerInchCoil { get { return Properties.FinDensity_fpi; } }
        public double RowsCoil { get { return Properties.FinPackRowsDeep; } }

        public double Effectiveness { get; private set; }
        public double VolumeCoil_in3 { get; internal set; }
        public bool IsEvaporativeCondenser { get { return false; } }

        public AirStreamPoint AirStreamEntering { get; set; }
        public AirStreamPoint AirStreamLeaving { get; set; }
        public double PressureDropAirSide_inwg { get; private set; }

        public UnitOperationMode ActiveModesOfOperation { get; set; }
        public UnitOperationMode OperatingMode { get; private set; }

        public bool IsComponentActive
        {
            get
            {
                // HasFlag is true when OperatingMode is zero, so a mode value of zero counts as
                // active whatever ActiveModesOfOperation holds.
                return ActiveModesOfOperation.HasFlag(OperatingMode);
            }
        }

        //Additional FTRHX properties for internal use
        internal HeatExchangerResistanceCorrection HeatExchangerResistanceCorrection;


        /// <summary>
        /// The constructor replaces this empty dictionary with the coil entity's own dictionary, so
        /// both objects share one instance.
        /// </summary>
        public Dictionary<RefrigerationSystemId, RefrigerationCircuitVolume> VolumesPerCircuit_in3 { get; internal set; } = new Dictionary<RefrigerationSystemId, RefrigerationCircuitVolume>();



        internal readonly CoilType CoilType;
        internal readonly FinAndTubeCoilProperties Properties;
        internal readonly FinAndTubeCorrelations Correlations;
        internal readonly FinAndTubeCoilCircuitSolver Solver;

        public List<RefrigerationCircuit> RefrigerationCircuits { get; set; } = new List<RefrigerationCircuit>(4);
        internal List<FinAndTubeCoilCircuitSolverResult> SolverResults;

        internal CoilApplication Application
        {
            get { return Properties.Application; }
        }

        /// <summary>
        /// CoilType comes from the caller, while Application comes from the coil properties; the
        /// two are checked separately.
        /// </summary>
        internal FinAndTubeRefrigerantHeatExchanger_Edt(Entity.HeatExchangerFinTubeCoil coil, CoilType type, string name = null)
        {
            CoilType = type;
            Properties = new FinAndTubeCoilProperties(coil);
            // Only five applications are accepted, and any other one throws before the
            // correlations and solver exist.
            if (Application != CoilApplication.Evaporator && Application != CoilApplication.AirCooled && Application != CoilApplication.WaterHeater && Application != CoilApplication.OutdoorHXCAutomatic && Application != CoilApplication.IndoorHXCAutomatic)
            {
                throw new Exception($"Received invalid coil application type ({Application}).");
            }
            else
            {
                Correlations = new FinAndTubeCorrelations(Properties);
                Solver = new FinAndTubeCoilCircuitSolver(Correlations, CoilType);
            }
            Name = string.IsNullOrWhiteSpace(name) ? Properties.Model : name;


            // Circuits are added in order 1 to 4 and only when their tube count is above zero, so
            // a coil with tubes only in circuits 1 and 3 gets two entries. Each one starts with no
            // refrigeration system assigned.
            if (Properties.TubesCircuit1 > 0)
            {
                RefrigerationCircuits.Add(new RefrigerationCircuit(HeatExchangerCircuitId.Circuit1, RefrigerationSystemId.None, null));
            }
            if (Properties.TubesCircuit2 > 0)
            {
                RefrigerationCircuits.Add(new RefrigerationCircuit(HeatExchangerCircuitId.Circuit2, RefrigerationSystemId.None, null));
            }
            if (Properties.TubesCircuit3 > 0)
            {
                RefrigerationCircuits.Add(new RefrigerationCircuit(HeatExchangerCircuitId.Circuit3, RefrigerationSystemId.None, null));
            }
            if (Properties.TubesCircuit4 > 0)
            {
                RefrigerationCircuits.Add(new RefrigerationCircuit(HeatExchangerCircuitId.Circuit4, RefrigerationSystemId.None, null));
            }

            VolumeCoil_in3 = coil.VolumeInternal_in3;
            VolumesPerCircuit_in3 = coil.VolumesPerCircuit_in3;
        }

        /// <summary>
        /// Maps the application code and mode to a coil role. For indoor ("ID") coils, heating or
        /// heat reclaim gives a condenser and any other mode an evaporator; outdoor ("OD") coils
        /// take the reverse. The "E", "C", "W" and "R" codes ignore the mode, and any other code
        /// throws.
        /// </summary>
        internal static FinAndTubeRefrigerantHeatExchanger_Edt Create(Entity.HeatExchangerFinTubeCoil coil, UnitOperationMode mode, string name = null)
        {
            CoilType coilType;
            if (coil.HeatExchangerApplicationType == "ID")
            {
                if (mode == UnitOperationMode.StandardHeating || mode == UnitOperationMode.StandardHeatReclaim)
                {
                    coilType = CoilType.Condenser;
                }
                else
                {
                    coilType = CoilType.Evaporator;
                }
            }
            else if (coil.HeatExchangerApplicationType == "OD")
            {
                if (mode == UnitOperationMode.StandardHeating || mode == UnitOperationMode.StandardHeatReclaim)
                {
                    coilType = CoilType.Evaporator;
                }
                else
                {
                    coilType = CoilType.Condenser;
                }
            }
            else if (coil.HeatExchangerApplicationType == "E")
            {
                coilType = CoilType.Evaporator;
            }
            else if (coil.HeatExchangerApplicationType == "C")
            {
                coilType = CoilType.Condenser;
            }
            else if (coil.HeatExchangerApplicationType == "W")
            {
                coilType = CoilType.WaterHeater;
            }
            else if (coil.HeatExchangerApplicationType == "R")
            {
                coilType = CoilType.Reheat;
            }
            else
            {
                throw new System.NotImplementedException($"Invalid operating mode ({mode}) and coil application ({coil.HeatExchangerApplicationType})");
            }

            return new FinAndTubeRefrigerantHeatExchanger_Edt(coil, coilType, name);
        }


        public void CalculatePerformance(UnitOperationMode operatingMode)
        {
            // Both checks run before OperatingMode is stored, so a failed call leaves the previous
            // mode and results in place.
            if (AirStreamEntering == null || RefrigerationCircuits.Count == 0)
                throw new Exception("AirStreamEntering was null or no RefrigerationCircuits were found.");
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
            CapacityTotal_btuHOUR = 0;
            CapacitySensible_btuHOUR = 0;
            CapacityLatent_btuHOUR = 0;
            SolverResults = new List<FinAndTubeCoilCircuitSolverResult>(RefrigerationCircuits.Count);

            // The correction is reset to 1 on every run so that a factor set for another mode is
            // not carried over. Only the indoor and outdoor HXC automatic applications get a
            // factor, and for them standard cooling picks the cooling factor while every other
            // mode picks the heating one.
            Solver.ThermalResistanceCorrection = 1;
            if (HeatExchangerResistanceCorrection != null)
            {
                if (Application == CoilApplication.IndoorHXCAutomatic && OperatingMode == UnitOperationMode.StandardCooling)
                {
                    Solver.ThermalResistanceCorrection = HeatExchangerResistanceCorrection.CoolingIndoorHxcResistanceCorrection;
                }
                else if (Application == CoilApplication.IndoorHXCAutomatic)
                {
                    Solver.ThermalResistanceCorrection = HeatExchangerResistanceCorrection.HeatingIndoorHxcResistanceCorrection;
                }
                else if (Application == CoilApplication.OutdoorHXCAutomatic && OperatingMode == UnitOperationMode.StandardCooling)
                {
                    Solver.ThermalResistanceCorrection = HeatExchangerResistanceCorrection.CoolingOutdoorHxcResistanceCorrection;
                }
                else if (Application == CoilApplication.OutdoorHXCAutomatic)
                {
                    Solver.ThermalResistanceCorrection = HeatExchangerResistanceCorrection.HeatingOutdoorHxcResistanceCorrection;
                }
            }

            // The casts keep integer division from truncating. Drop tubes are shared evenly among
            // all circuits, so 2 drop tubes over 4 circuits add 0.5 tube to each circuit. A zero
            // CircuitsTotal gives Infinity or NaN here instead of an exception.
            double dropFactor = (double)Properties.DropTubes / (double)Properties.CircuitsTotal;

            // Cleared so that leaving air is built only from the circuits mixed in during this
            // run.
            AirStreamLeaving = null;
            foreach (RefrigerationCircuit circuit in RefrigerationCircuits)
            {
                if (circuit.IsSystemOn)
                {
                    // Each circuit gets a share of the entering airflow in proportion to its tube
                    // count over the coil height. With 10 tubes plus 0.5, a coil 42 tubes high and
                    // 2000 acfm entering, the circuit gets 10.5 / 42 = 0.25 of the airflow, which
                    // is 500 acfm.
                    double numberTubes = Properties.TubesPerCircuit[circuit.CircuitId] + dropFactor;
                    double flowFactor = numberTubes / Properties.TubesHigh;
                    double circuitAirflow_acfm = AirStreamEntering.Airflow_ACFM * flowFactor;
                    circuit.Airflow_acfm = circuitAirflow_acfm;
                    // The circuit's air keeps the entering dry bulb, wet bulb and altitude, and
                    // only the flow is scaled down.
                    AirStreamPoint envInCircuit = new AirStreamPoint(AirStreamPointFlowInput.Actual, circuit.Airflow_acfm, PsychrometricInputs.DB_WB, AirStreamEntering.DryBulb_F, AirStreamEntering.WetBulb_F, AirStreamEntering.Altitude_ft);

                    FluidStreamPoint refInCircuit = circuit.Entering.RefrigerationStreamPointNew;

                    circuit.SolverResult = Solver.Solve(envInCircuit, refInCircuit, circuit.CircuitId, circuit.SystemId, OperatingMode);
                    // The leaving refrigerant keeps the entering mass flow and fluid type and
                    // takes its pressure and enthalpy from the solver, so the circuit conserves
                    // mass.
                    circuit.Leaving.RefrigerationStreamPointNew = new FluidStreamPoint(FluidStreamFlowInput.MassFlow, refInCircuit.FlowRateMass_lbmHOUR, refInCircuit.Type, FluidStateInputs.P_H, circuit.SolverResult.FluidLeaving.Pressure_psia, circuit.SolverResult.FluidLeaving.Enthalpy_btuLBM);


                    SolverResults.Add(circuit.SolverResult);

                    //There is a minimum sensible heat ratio of 0.772. This if statement applies it.
                    double minimumSensibleHeatRatio = .772;
                    // For example, a total of 1000 btu/h at a solved ratio of 0.70 is split into
                    // 772 sensible and 228 latent; the total is left unchanged.
                    if (circuit.SolverResult.SensibleHeatRatio < minimumSensibleHeatRatio)
                    {
                        double capacityTotal = circuit.SolverResult.CapacityTotal_btuHOUR;
                        circuit.SolverResult.CapacitySensible_btuHOUR = capacityTotal * minimumSensibleHeatRatio;
                        circuit.SolverResult.CapacityLatent_btuHOUR = capacityTotal * (1 - minimumSensibleHeatRatio);
                    }



                    // The solver figures are treated as per-tube values and scaled by the
                    // circuit's fractional tube count. For example, 300 btu/h per tube times 10.5
                    // tubes gives 3150 btu/h for the circuit, which is then added to the coil
                    // totals.
                    circuit.CapacityTotalSingleTube_btuHOUR = circuit.SolverResult.CapacityTotal_btuHOUR;
                    circuit.CapacitySensibleSingleTube_btuHOUR = circuit.SolverResult.CapacitySensible_btuHOUR;
                    circuit.CapacityLatentSingleTube_btuHOUR = circuit.SolverResult.CapacityLatent_btuHOUR;

                    circuit.CapacityTotal_btuHOUR = circuit.CapacityTotalSingleTube_btuHOUR * numberTubes;
                    circuit.CapacitySensible_btuHOUR = circuit.CapacitySensibleSingleTube_btuHOUR * numberTubes;
                    circuit.CapacityLatent_btuHOUR = circuit.CapacityLatentSingleTube_btuHOUR * numberTubes;

                    CapacityTotal_btuHOUR += circuit.CapacityTotal_btuHOUR;
                    CapacitySensible_btuHOUR += circuit.CapacitySensible_btuHOUR;
                    CapacityLatent_btuHOUR += circuit.CapacityLatent_btuHOUR;

                    // The leaving air is copied and given the circuit's share of the airflow, so
                    // the mix below is weighted by each circuit's flow.
                    AirStreamPoint circuitLeavingAir = new AirStreamPoint(circuit.SolverResult.AirLeaving);
                    circuitLeavingAir.UpdateFlowRates(AirStreamPointFlowInput.Actual, circuitAirflow_acfm);
                    // AirStreamLeaving was set to null before the loop, so the += operator has to
                    // accept a null left side and mix the circuit streams. If no circuit is on, it
                    // stays null until the pressure-drop step below gives it the entering air.
                    AirStreamLeaving += circuitLeavingAir;
                }
                else
                {
                    // Circuits whose system is off add no capacity, airflow or leaving air, but
                    // their values are zeroed so no result from an earlier run remains.
                    circuit.CapacityTotalSingleTube_btuHOUR = 0;
                    circuit.CapacitySensibleSingleTube_btuHOUR = 0;
                    circuit.CapacityLatentSingleTube_btuHOUR = 0;

                    circuit.CapacityTotal_btuHOUR = 0;
                    circuit.CapacitySensible_btuHOUR = 0;
                    circuit.CapacityLatent_btuHOUR = 0;
                }
            }

            CalculateAirSidePressureDropAndVelocity();
        }
        /// <summary>
        /// On this path no solver runs: circuits whose system is on pass the entering air through
        /// unchanged at their airflow share, every circuit's capacities are zeroed, and
        /// SolverResults is left empty.
        /// </summary>
        private void CalculatePerformanceComponentOff()
        {
            double dropFactor = (double)Properties.DropTubes / (double)Properties.CircuitsTotal;
            AirStreamLeaving = null;
            foreach (RefrigerationCircuit circuit in RefrigerationCircuits)
            {
                if (circuit.IsSystemOn)
                {
                    double numberTubes = Properties.TubesPerCircuit[circuit.CircuitId] + dropFactor;
                    double flowFactor = numberTubes / Properties.TubesHigh;
                    double circuitAirflow_acfm = AirStreamEntering.Airflow_ACFM * flowFactor;
                    circuit.Airflow_acfm = circuitAirflow_acfm;

                    AirStreamPoint circuitLeavingAir = new AirStreamPoint(AirStreamEntering);
                    circuitLeavingAir.UpdateFlowRates(AirStreamPointFlowInput.Actual, circuitAirflow_acfm);
                    AirStreamLeaving += circuitLeavingAir;
                }

                circuit.CapacityTotalSingleTube_btuHOUR = 0;
                circuit.CapacitySensibleSingleTube_btuHOUR = 0;
                circuit.CapacityLatentSingleTube_btuHOUR = 0;

                circuit.CapacityTotal_btuHOUR = 0;
                circuit.CapacitySensible_btuHOUR = 0;
                circuit.CapacityLatent_btuHOUR = 0;
            }

            CapacityTotal_btuHOUR = 0;
            CapacitySensible_btuHOUR = 0;
            CapacityLatent_btuHOUR = 0;
            SolverResults = new List<FinAndTubeCoilCircuitSolverResult>();

            CalculateAirSidePressureDropAndVelocity();
        }

        /// <summary>
        /// Runs at the end of both performance paths and is the step that sets the air-side
        /// velocity, the pressure drop and the leaving relative pressure.
        /// </summary>
        internal void CalculateAirSidePressureDropAndVelocity()
        {
            // The reported face velocity uses the full face area, while the correlation uses the
            // velocity computed by the properties, divided by 60 to turn ft/min into ft/s.
            VelocityAirSide_ftMIN = AirStreamEntering.Airflow_ACFM / Properties.FaceArea_ft2;
            double velocity_ftSEC = Properties.CalculateAirSideVelocity_ftMIN(AirStreamEntering) / 60.0;

            PressureDropAirSideInput inputs = new PressureDropAirSideInput(AirStreamEntering, null, velocity_ftSEC);
            // Whether this is true depends on the latent total from the current run, so it has to
            // be computed after the circuit loop has filled in the capacities.
            bool isDry = IsComponentActive && CapacityLatent_btuHOUR > 0;
            PressureDropAirSideOutput output = Correlations.CalculatePressureDropWavyFin_WangHwangLin(inputs, isDry);

            double pretestingWetCompensation_inwg = 1.28;
            PressureDropAirSide_inwg = output.PressureDrop_inwg;
            // The 1.28 multiplier is applied on every call, on both the on and off paths.
            PressureDropAirSide_inwg *= pretestingWetCompensation_inwg;
            // The leaving relative pressure comes from the entering value less the pressure drop,
            // so AirStreamLeaving takes the entering air when no circuit produced one.
            if (AirStreamLeaving == null)
            {
                AirStreamLeaving = new AirStreamPoint(AirStreamEntering);
            }
            // For example, an entering relative pressure of 0.50 inwg and a drop of 0.20 inwg
            // leave 0.30 inwg.
            AirStreamLeaving.RelativePressure_inwg = AirStreamEntering.RelativePressure_inwg - PressureDropAirSide_inwg;
        }

        /// <summary>
        /// Counts only circuits that have a refrigeration system assigned. Because the constructor
        /// leaves every circuit unassigned, the result is 0 until system ids are set. Each counted
        /// circuit adds the same tube share of the face area that it takes of the airflow.
        /// </summary>
        internal double CalculateFaceArea_ft2()
        {
            double faceArea_ft2 = 0;
            double dropFactor = (double)Properties.DropTubes / (double)Properties.CircuitsTotal;
            foreach (RefrigerationCircuit circuit in RefrigerationCircuits.Where(c => c.SystemId != RefrigerationSystemId.None))
            {
                double numberTubes = Properties.TubesPerCircuit[circuit.CircuitId] + dropFactor;
                double flowFactor = numberTubes / Properties.TubesHigh;
                faceArea_ft2 += (flowFactor) * Properties.FaceArea_ft2;
            }
            return faceArea_ft2;
        }

        public List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            // Returns a new empty list, so there are no checks before performance is run.
            return new List<ValidationResult>();
        }

        public List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            List<ValidationResult> result = new List<ValidationResult>();
            // An inactive coil returns an empty list, so the service is called only for a coil
            // that ran in the active mode; CoilType is passed along with the coil itself.
            if (IsComponentActive)
            {
                result = ValidationService.PostComponentPerformanceValidateRefrigerantToAirHeatExchanger(this, fs, dao, this.CoilType);
            }
            return result;
        }

        public override string ToString()
        {
            // Delegates to the coil properties, so two instances built from the same coil data
            // print the same text even if their names differ.
            return Properties.ToString();
        }
    }
}
