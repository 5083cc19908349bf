/*
 * Wraps a flooded-barrel heat exchanger calculation behind the water-to-refrigerant heat exchanger
 * interface. Load copies entity geometry into BarrelGeometry and adds a single refrigeration
 * circuit. CalculatePerformance then picks condenser or evaporator behaviour from the entering
 * temperatures and either runs the barrel model or passes the streams through unchanged. When
 * active, InitializeFloodedBarrel rebuilds a CoilMain from BarrelGeometry, and BarrelPerformance
 * feeds it the entering water and refrigerant states. It then maps the returned Outputs onto
 * capacity, the leaving water and refrigerant points, and the water pressure drop. Outputs is kept
 * between calls so an inactive run can reuse the last pressure drop.
 */
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using System.Collections.Generic;

namespace QUANOTO.Platform.Performance
{
    internal class FloodedBarrelDetailedModel : IHeatExchangerWaterToRefrigerant
    {
        #region Output Fields

        /// <summary>
        /// Recreated on every active calculation, so inputs from an earlier run are not carried
        /// into the next one.
        /// </summary>
        private CoilMain FloodedBarrel;
        /// <summary>
        /// Result of the most recent active MainCalc; stays null until the component has run while
        /// active.
        /// </summary>
        private CoilOutputs Outputs;  
        #endregion

        #region Component Interface
        public string Model { get; set; }
        #endregion

        #region Heat Exchanger Interface

        public double CapacityTotal_btuHOUR { get; private set; }
        public double CapacitySensible_btuHOUR { get; private set; }
        public double CapacityLatent_btuHOUR { get; private set; }
        #endregion

        #region Fluid Interface
        public FluidStreamPoint WaterEntering { get; set; }
        public FluidStreamPoint WaterLeaving { get; private set; }
        #endregion

        #region Fluid Heat Exchanger Interface
        public double PressureDropWaterSide_psi { get; private set; }
        public double PressureDropWaterSide_ft { get; private set; }
        public double WaterFlowFaceArea_ft2 { get; private set; }
        #endregion
        #region Indoor Heat Exchanger Interface
        public List<RefrigerationCircuit> RefrigerationCircuits { get; set; }
        public bool IsCondenser { get; private set; }
        #endregion


        #region Data Fields
        public string Name { get; set; }
        /// <summary>
        /// Filled by Load and read by InitializeFloodedBarrel; properties that Load does not set
        /// keep their default of zero.
        /// </summary>
        public FloodedBarrelDetailedModelGeometry BarrelGeometry { get; set; } = new FloodedBarrelDetailedModelGeometry();
        /// <summary>
        /// Passed to the barrel model as the leaving fluid temperature target on each active run.
        /// </summary>
        public double TargetLeavingWaterTemperature { get; set; }
        #endregion



        public FloodedBarrelDetailedModel() 
        {
            RefrigerationCircuits = new List<RefrigerationCircuit>();
        }

        /// <summary>
        /// Constructor loading Entity data
        /// </summary>
        /// <param name="data"></param>
        public FloodedBarrelDetailedModel(HeatExchangerFloodedBarrel data) : this()
        {
            Load(data);
        }

        #region Calculations

        /// <summary>
        /// Component performance calc entry
        /// Calculates performance of FloodedBarrel given inputs and operating mode
        /// </summary>
        /// <param name="operatingMode"></param>
        public void CalculatePerformance(UnitOperationMode operatingMode)
        {
            // WaterEntering and at least one refrigeration circuit with an entering point must be
            // set before this call; the comparison below reads both.
            OperatingMode = operatingMode;
            // Water warmer than the entering refrigerant means the barrel takes heat from the
            // water, so it is not a condenser. For example, water at 54 and refrigerant at 40
            // gives false; equal temperatures count as a condenser.
            if (WaterEntering.Temperature > RefrigerationCircuits[0].Entering.RefrigerationStreamPoint.Temperature)
            {
                IsCondenser = false;
            } else
            {
                IsCondenser = true;
            }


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
            // Passes 0.0001 and 0.0 as R_fi_IP and R_fo_IP; the barrel is rebuilt here before
            // BarrelPerformance reads FloodedBarrel.Inputs.
            InitializeFloodedBarrel(0.0001, 0.0);
            BarrelPerformance();
        }

        private void CalculatePerformanceComponentOff()
        {
            // Outputs holds the result of the last active run. If the component has never run
            // while active, Outputs is null and the pressure drop is taken as zero.
            PressureDropWaterSide_psi = Outputs?.PressureLoss_fluid ?? 0.0;
            // Converts psi to feet of water head, so 10 psi gives about 23.07 ft.
            PressureDropWaterSide_ft = PressureDropWaterSide_psi * 2.3066588184540944;

            //Reset Refigeration circuits
            foreach (RefrigerationCircuit circuit in RefrigerationCircuits)
            {
                // With the component off, the refrigerant leaves in the same state as it entered
                // and no capacity is reported.
                circuit.Leaving = circuit.Entering.CopyOf();
                circuit.CapacityTotal_btuHOUR = 0.0;
                circuit.CapacitySensible_btuHOUR = 0.0;
                circuit.CapacityLatent_btuHOUR = 0.0;
            }
            CapacityTotal_btuHOUR = 0.0;

            //Update Water outlet point
            WaterLeaving = WaterEntering.CopyOf();
            // Only the pressure changes; keeping the entering enthalpy means no heat is exchanged.
            WaterLeaving.UpdateConditions(FluidPointInputOption.PressureEnthalpy, WaterEntering.Pressure - PressureDropWaterSide_psi, WaterEntering.Enthalpy);
        }
        /// <summary>
        /// Pre-performance validation
        /// </summary>
        /// <param name="fs"></param>
        /// <param name="dao"></param>
        public List<ValidationResult> RunPrePerformanceValidation(FeatureStrings.FeatureString fs, PerformanceDAO dao)
        {
            // No pre-performance checks are made, so callers always get an empty list.
            List<ValidationResult> ValidationResults = new List<ValidationResult>();

            return ValidationResults;
        }
        /// <summary>
        /// Perform component validation after detailed performance
        /// This function is called if the system has converged or after some number of iterations
        /// </summary>
        /// <remarks>
        /// Test certain perameters against known defined ranges and throw warnings
        /// </remarks>
        public List<ValidationResult> RunPostComponentPerformanceValidation(FeatureStrings.FeatureString fs, PerformanceDAO dao)
        {
            return ValidationService.PostComponentPerformanceValidateFloodedBarrelDetailedModel();
        }
        private void BarrelPerformance()
        {
            RefrigerationCircuit circuit = RefrigerationCircuits[0];
            // The refrigerant inlet is fixed by saturation temperature and quality rather than by
            // pressure and enthalpy.
            double refQuality = circuit.Entering.RefrigerationStreamPoint.Quality;
            

            // Creates the inlet point when the slot is empty, otherwise updates the existing point
            // in place.
            if (FloodedBarrel.Inputs.RefrigerantInlet[0] == null)
            {
                FloodedBarrel.Inputs.RefrigerantInlet[0] = new FluidPoint(circuit.Entering.RefrigerationStreamPoint.FluidName, FluidPointInputOption.TempQuality, circuit.Entering.RefrigerationStreamPoint.SaturationTemperature, refQuality);
            } else
            {
                FloodedBarrel.Inputs.RefrigerantInlet[0].UpdateConditions(FluidPointInputOption.TempQuality, circuit.Entering.RefrigerationStreamPoint.SaturationTemperature, refQuality);
            }

            if (FloodedBarrel.Inputs.FluidInlet == null)
            {
                FloodedBarrel.Inputs.FluidInlet = new FluidPoint(WaterEntering.FluidName, WaterEntering.VolumetricConcentration, FluidPointInputOption.TempPressure, WaterEntering.Pressure, WaterEntering.Temperature);
            }
            else
            {
                FloodedBarrel.Inputs.FluidInlet.UpdateConditions(FluidPointInputOption.TempPressure, WaterEntering.Pressure, WaterEntering.Temperature);
            }


            // Besides the inlet states, the model needs the target leaving temperature and the
            // volumetric flow in gallons per minute.
            FloodedBarrel.Inputs.FluidLeaving_F = TargetLeavingWaterTemperature;
            FloodedBarrel.Inputs.FluidFlowVolumetric = WaterEntering.VolumetricFlowRateGallonsPerMinute;


            // Stored in the Outputs field so CalculatePerformanceComponentOff can reuse the
            // pressure loss later.
            Outputs = FloodedBarrel.MainCalc();
            CapacityTotal_btuHOUR = Outputs.Capacity;

            double pressureDrop = Outputs.PressureLoss_fluid;

            // Circuit 0's mass flow is used for every circuit in the loop; with NCircuits set to
            // 1, the loop runs once.
            double massFlow = Outputs.mdot_ref[0];
            for (int i = 0; i < FloodedBarrel.Inputs.NCircuits; i++)
            {
                if (Outputs.RefrigerantOutlet[i] == null)
                {
                    // Outlet enthalpy is the inlet enthalpy plus capacity divided by mass flow,
                    // and outlet pressure is inlet pressure less refrigerant loss. For example,
                    // 120000 capacity over 2000 mass flow adds 60 to the inlet enthalpy.
                    Outputs.RefrigerantOutlet[i] = new FluidPoint(circuit.Entering.RefrigerationStreamPoint.FluidName, FluidPointInputOption.PressureEnthalpy, FloodedBarrel.Inputs.RefrigerantInlet[i].Pressure - Outputs.PressureLoss_ref[i], (Outputs.CapacityPerCircuit[i] / massFlow) + FloodedBarrel.Inputs.RefrigerantInlet[i].Enthalpy);
                }
                else
                {
                    Outputs.RefrigerantOutlet[i].UpdateConditions(FluidPointInputOption.PressureEnthalpy, FloodedBarrel.Inputs.RefrigerantInlet[i].Pressure - Outputs.PressureLoss_ref[i], (Outputs.CapacityPerCircuit[i] / massFlow) + FloodedBarrel.Inputs.RefrigerantInlet[i].Enthalpy);
                }
            }
            circuit.CapacityTotal_btuHOUR = Outputs.CapacityPerCircuit[0];

            //Update Flow Rates
            circuit.Entering.RefrigerationStreamPoint.UpdateFlowRates(FluidStreamFlowInputOption.Mass, massFlow);

            //Update Leaving
            circuit.Leaving.RefrigerationStreamPoint = new FluidStreamPoint(FluidStreamFlowInputOption.Mass, massFlow, circuit.Entering.RefrigerationStreamPoint.FluidName, FluidPointInputOption.PressureEnthalpy, FloodedBarrel.Inputs.RefrigerantInlet[0].Pressure - Outputs.PressureLoss_ref[0], (Outputs.CapacityPerCircuit[0] / massFlow) + FloodedBarrel.Inputs.RefrigerantInlet[0].Enthalpy);

            // Copying first keeps the entering fluid and flow data, and then only the pressure and
            // temperature are replaced.
            WaterLeaving = WaterEntering.CopyOf();
            WaterLeaving.UpdateConditions(FluidPointInputOption.TempPressure, WaterEntering.Pressure - pressureDrop, Outputs.LeavingFluidTemp);

            PressureDropWaterSide_psi = pressureDrop;
            PressureDropWaterSide_ft = PressureDropWaterSide_psi * 2.3066588184540944;
        }
        #endregion
        #region Component Interface
        #region IComponent

        /// <summary>
        /// Sets active/inactive based on operating mode (a bitwise enum)
        /// </summary>
        public UnitOperationMode OperatingMode { get; private set; }
        /// <summary>
        /// Defines modes where Component is enabled
        /// </summary>
        public UnitOperationMode ActiveModesOfOperation { get; set; }
        /// <summary>
        /// Determines if Component is enabled and operating
        /// </summary>
        public bool IsComponentActive => ActiveModesOfOperation.HasFlag(OperatingMode);
        #endregion
        #endregion
        /// <summary>
        /// Initialize sample
        /// </summary>
        private void InitializeFloodedBarrel(double R_fi_IP, double R_fo_IP)
        {
            // A fresh CoilMain per call; the fixed values below are passed as they stand, and the
            // geometry comes from BarrelGeometry.
            FloodedBarrel = new CoilMain();
            FloodedBarrel.Inputs.Type = HeatExchangerType.FloodedBarrel;
            FloodedBarrel.Inputs.InputScheme = 4; //4
            FloodedBarrel.Inputs.PitchType = 2; //2
            FloodedBarrel.Inputs.TubeMaterial = "copper";
            FloodedBarrel.Inputs.NPasses = BarrelGeometry.NumberOfPasses;
            FloodedBarrel.Inputs.TubeLength_inch = BarrelGeometry.TubeLength;
            FloodedBarrel.Inputs.PitchRatio = BarrelGeometry.PitchRatio;
            FloodedBarrel.Inputs.InsideShellDiameter_inch = BarrelGeometry.BarrelID;
            FloodedBarrel.Inputs.TubeDiameterRatio = BarrelGeometry.TubeDiameterRatio;
            FloodedBarrel.Inputs.DiameterOutsideTube_inch = BarrelGeometry.TubeOD;
            FloodedBarrel.Inputs.NTubes[0] = BarrelGeometry.NumberOfTubes;
            FloodedBarrel.Inputs.R_fi_IP = R_fi_IP;
            FloodedBarrel.Inputs.R_fo_IP = R_fo_IP;
            FloodedBarrel.Inputs.NCircuits = 1;
            // Sizes the per-circuit arrays to NCircuits so the index range matches the loop in
            // BarrelPerformance.
            System.Array.Resize(ref FloodedBarrel.Inputs.RefrigerantInlet, FloodedBarrel.Inputs.NCircuits);
            System.Array.Resize(ref FloodedBarrel.Inputs.MassFlowRef_LBMhour, FloodedBarrel.Inputs.NCircuits);
        }


        #region Loading Methods

        /// <summary>
        /// Loads coil data
        /// </summary>
        /// <param name="data"></param>
        private void Load(HeatExchangerFloodedBarrel data)
        {
            Model = data.Model;
            // Missing entity values become zero rather than throwing an exception.
            BarrelGeometry.NumberOfPasses = data.NumberOfPasses ?? 0;
            BarrelGeometry.NumberOfTubes = data.NumberOfTubes ?? 0;
            BarrelGeometry.TubeLength = data.TubeLength ?? 0.0;
            BarrelGeometry.TubeOD = data.TubeOD ?? 0.0;
            BarrelGeometry.TubeDiameterRatio = data.TubeDiameterRatio ?? 0.0;
            BarrelGeometry.PitchRatio = data.PitchRatio ?? 0.0;

            WaterFlowFaceArea_ft2 = 1;

            // Exactly one circuit is added here, and it becomes the RefrigerationCircuits[0] that
            // CalculatePerformance and BarrelPerformance depend on.
            RefrigerationCircuits.Add(new RefrigerationCircuit(Domain.HeatExchangerCircuitId.Left, Domain.RefrigerationSystemId.T1A, null));
        }
        #endregion
    }
}
