/*
 * Models a water-to-refrigerant shell-and-tube barrel in detail. Load copies nullable geometry
 * data into BarrelGeometry and creates one named refrigeration circuit per circuit count.
 * CalculatePerformance then decides condenser versus evaporator and runs either the active path or
 * the off path. Both paths first rebuild the shared CoilMain from BarrelGeometry through
 * InitializeChillerBarrel. The active path fills per-circuit refrigerant and water inputs, runs
 * MainCalc and maps its outputs onto the circuits, WaterLeaving and the pressure drops, while the
 * off path computes only a water-side pressure drop and passes refrigerant and water through with
 * zero capacity.
 */
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.FeatureStrings;
using System;
using System.Collections.Generic;

namespace QUANOTO.Platform.Performance.HeatExchanger
{
    /// <summary>
    /// Implements IHeatExchangerWaterToRefrigerant; WaterEntering and each circuit's entering
    /// connection must be set before CalculatePerformance is called.
    /// </summary>
    internal class ChillerBarrelDetailedModel : IHeatExchangerWaterToRefrigerant
    {
        #region Fields

        /// <summary>
        /// Rebuilt from BarrelGeometry by InitializeChillerBarrel at the start of every on or off
        /// calculation, so inputs from an earlier run do not carry over.
        /// </summary>
        internal CoilMain ChillerBarrel;
        /// <summary>
        /// Holds the result of the latest MainCalc; it is assigned only on the active path, so an
        /// off calculation leaves the previous active result in place.
        /// </summary>
        internal CoilOutputs Outputs;

        #endregion

        #region Properties

        public String Model { get; set; }
        public double CapacityTotal_btuHR { get; private set; }
        public double CapacitySensible_btuHR { get; private set; }
        public double CapacityLatent_btuHR { get; private set; }
        public FluidStreamPoint WaterEntering { get; set; }
        public FluidStreamPoint WaterLeaving { get; private set; }
        public List<RefrigerationCircuit> RefrigerationCircuits { get; set; }
        public bool IsCondenser { get; private set; }
        public String Name { get; set; }
        public double PressureDropWaterSide_psi { get; private set; }
        public double PressureDropWaterSide_ft { get; private set; }
        public double WaterFlowFaceArea { get; private set; }
        /// <summary>
        /// Geometry in inches and counts, copied from the loaded data; it is read on each
        /// calculation, so changes take effect on the next CalculatePerformance.
        /// </summary>
        public ChillerBarrelDetailedModelGeometry BarrelGeometry { get; set; }

        // Inputs
        public UnitOperationMode ActiveModesOfOperation { get; set; }
        public UnitOperationMode OperatingMode { get; private set; }
        public bool IsComponentActive
        {
            get
            {
                // Enum.HasFlag returns true when OperatingMode has no bits set, so a zero-valued
                // mode counts as active.
                return ActiveModesOfOperation.HasFlag(OperatingMode);
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Creates the circuit list and geometry so Load and the calculations never meet null
        /// collections; circuits themselves are added only by Load.
        /// </summary>
        public ChillerBarrelDetailedModel()
        {
            RefrigerationCircuits = new List<RefrigerationCircuit>();
            BarrelGeometry = new ChillerBarrelDetailedModelGeometry();
        }

        public ChillerBarrelDetailedModel(HeatExchangerChillerBarrelDetailedModel data) : this()
        {
            Load(data);
        }

        #endregion

        #region Performance

        public void CalculatePerformance(UnitOperationMode operatingMode)
        {
            OperatingMode = operatingMode;

            // Compares entering water with circuit A's entering refrigerant temperature: water at
            // 50 F against refrigerant at 40 F gives evaporator mode, and equal temperatures count
            // as condenser. An empty circuit list throws here.
            if (WaterEntering.Temperature > RefrigerationCircuits[0].RefrigerantEnteringConnection.RefrigerationStreamPoint.Temperature)
            {
                IsCondenser = false;
            }
            else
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
            InitializeChillerBarrel();
            CalculateChillerBarrel();
            // Calculate the water side dP
            PressureDropWaterSide_psi = Outputs.PressureLoss_fluid;
            // 2.3066588184540944 is feet of water per psi, so 4 psi becomes about 9.23 ft.
            PressureDropWaterSide_ft = PressureDropWaterSide_psi * 2.3066588184540944;
        }

        private void CalculatePerformanceComponentOff()
        {
            // Make sure the component off water side pressure drop is before the result. 
            PressureDropWaterSide_psi = CalculateChillerBarrelHXPressureDrop_psi();
            PressureDropWaterSide_ft = PressureDropWaterSide_psi * 2.3066588184540944;

            // Off circuits pass refrigerant through: each leaving connection becomes a copy of the
            // entering one and its capacities are zeroed.
            foreach (var circuit in RefrigerationCircuits)
            {
                circuit.RefrigerantLeavingConnection = circuit.RefrigerantEnteringConnection.CopyOf();
                circuit.CapacityTotal = 0;
                circuit.CapacitySensible = 0;
                circuit.CapacityLatent = 0;
            }
            CapacityTotal_btuHR = 0;

            // Water leaves at its entering temperature, with only the pressure reduced by the
            // correlation drop.
            WaterLeaving = WaterEntering.CopyOf();
            WaterLeaving.UpdateConditions(FluidPointInputOption.TemperatureAndPressure, WaterEntering.Pressure - PressureDropWaterSide_psi, WaterEntering.Temperature);
        }

        private double CalculateChillerBarrelHXPressureDrop_psi()
        {
            // The geometry fields read below come from this fresh CoilMain, so the drop reflects
            // the current BarrelGeometry.
            InitializeChillerBarrel();

            //Initialize Inputs
            //  Fluid
            if (ChillerBarrel.Inputs.FluidInlet == null)
            {
                // The fluid point is created only when the new CoilMain has none; otherwise the
                // existing point is moved to the current entering temperature and pressure.
                ChillerBarrel.Inputs.FluidInlet = new FluidPoint(WaterEntering.FluidName, WaterEntering.VolumetricConcentration, FluidPointInputOption.TemperatureAndPressure, WaterEntering.Pressure, WaterEntering.Temperature);
                ChillerBarrel.Inputs.FluidFlowVolumetric = WaterEntering.VolumetricFlowRateGallonsPerMinute;
            }
            else
            {
                ChillerBarrel.Inputs.FluidInlet.UpdateConditions(FluidPointInputOption.TemperatureAndPressure, WaterEntering.Pressure, WaterEntering.Temperature);
            }

            // Inch inputs are converted to meters at 0.0254 m per inch for the SI correlation.
            double tubeLength_m = ChillerBarrel.Inputs.TubeLength_inch * 0.0254;
            double shellDiameter_m = ChillerBarrel.Inputs.InsideShellDiameter_inch * 0.0254;
            double tubeDiamater_outside_m = ChillerBarrel.Inputs.DiameterOutsideTube_inch * 0.0254;
            // Pitch is the ratio times the tube OD; for example, OD 0.01905 m and ratio 1.25 give
            // 0.0238125 m, leaving a 0.0047625 m clearance.
            double pitch_m = ChillerBarrel.Inputs.PitchRatio * tubeDiamater_outside_m;
            double pitchClearance_m = pitch_m - tubeDiamater_outside_m;
            // Baffles split the tube length into NBaffles + 1 equal spaces; 4 baffles on a 1.524 m
            // tube give 0.3048 m each.
            double baffleSpacing_m = tubeLength_m / (ChillerBarrel.Inputs.NBaffles + 1);
            // Shell cross-flow area is the shell diameter times the clearance share of the pitch
            // times the baffle spacing.
            double shellCrossFlowArea_m2 = shellDiameter_m * pitchClearance_m * baffleSpacing_m / pitch_m;
            // Falls back to the bare tube OD when PitchType is neither 1 nor 2.
            double tubeEquivalentDiameter_m = tubeDiamater_outside_m;
            // InitializeChillerBarrel sets PitchType to 2, so this path takes the triangular
            // branch; OD 0.01905 m with pitch 0.0238125 m gives an equivalent diameter of about
            // 0.0138 m.
            if (ChillerBarrel.Inputs.PitchType == 1)
            {
                // Square pitch for square pitch arrangement
                tubeEquivalentDiameter_m = 4 * (Math.Pow(pitch_m, 2) - Math.PI * Math.Pow(tubeDiamater_outside_m, 2) / 4) / (Math.PI * tubeDiamater_outside_m);
            }
            else if (ChillerBarrel.Inputs.PitchType == 2)
            {
                // Triangle pitch for triangle pitch arrangment or rotated square pitch arrangment
                tubeEquivalentDiameter_m = 4 * (Math.Sqrt(3) * Math.Pow(pitch_m, 2) / 4 - Math.PI * Math.Pow(tubeDiamater_outside_m, 2) / 8) / (Math.PI * tubeDiamater_outside_m / 2);
            }

            // Flow length is one shell diameter per baffle space, scaled by the uncut fraction; 4
            // baffles with a 25 % cut give 5 × Ds × 0.5 = 2.5 Ds.
            double baffleReColculationDiameter_m = (ChillerBarrel.Inputs.NBaffles + 1) * shellDiameter_m * (1 - 2 * ChillerBarrel.Inputs.BaffleCut / 100);
            // Fixed absolute roughness passed to the Colebrook friction calculation.
            double tubeAbsoluteRoughness_m = 0.0035;
            // Converts lb/h to kg/s, using 0.45359237 kg per lb over 3600 s.
            double watermassflow_kgs = WaterEntering.MassFlowRatePoundsPerHour * 0.00012599788055555556;

            // The trailing factor is the pascal-to-psi ratio applied to the engine's result.
            double pressureDrop_psi = HeatExchangerPerformanceEngine.PressureDropDarcyWithColebrookFriction(tubeAbsoluteRoughness_m, watermassflow_kgs, shellCrossFlowArea_m2, ChillerBarrel.Inputs.FluidInlet, tubeEquivalentDiameter_m, baffleReColculationDiameter_m) * 0.00014503773773020924;
            return pressureDrop_psi;
        }
        #endregion

        #region Validation

        public List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            // No checks run before performance, so an empty list reports nothing.
            return new List<ValidationResult>();
        }

        public List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            // The call passes no arguments, so it does not receive this instance's results.
            return ValidationService.PostComponentPerformanceValidateChillerBarrel();
        }

        #endregion

        #region Helper Method

        /// <summary>
        /// Requires InitializeChillerBarrel to have run first, and needs RefrigerationCircuits to
        /// hold at least NCircuits entries, because circuit i feeds barrel slot i.
        /// </summary>
        private void CalculateChillerBarrel()
        {
            // mass flow
            double deltaTemperature = 10;
            for (int i = 0; i < ChillerBarrel.Inputs.NCircuits; i++)
            {
                // inputs per circuit
                FluidStreamPoint refrigerant = RefrigerationCircuits[i].RefrigerantEnteringConnection.RefrigerationStreamPoint;
                ChillerBarrel.Inputs.MassFlowRef_LBMhour[i] = refrigerant.MassFlowRatePoundsPerHour;
                // The deltaTemperature of 10 only seeds MainCalc; a 40 F saturation temperature
                // gives a 50 F final-temperature guess.
                ChillerBarrel.Inputs.FinalTemp_guess[i] = refrigerant.SaturationTemperature + deltaTemperature;
                // initialize the refrigerant inlet based on refrigerant entering parameters
                if (ChillerBarrel.Inputs.RefrigerantInlet[i] == null)
                {
                    // The inlet is fixed by saturation temperature and quality, and every circuit
                    // takes its fluid name from circuit A.
                    ChillerBarrel.Inputs.RefrigerantInlet[i] = new FluidPoint(RefrigerationCircuits[0].RefrigerantEnteringConnection.RefrigerationStreamPoint.FluidName, FluidPointInputOption.TemperatureAndQuality, refrigerant.SaturationTemperature, refrigerant.Quality);
                }
                else
                {
                    ChillerBarrel.Inputs.RefrigerantInlet[i].UpdateConditions(FluidPointInputOption.TemperatureAndQuality, refrigerant.SaturationTemperature, refrigerant.Quality);
                }
            }

            // initialize the fluid inlet based on the selected item
            ChillerBarrel.Inputs.FluidFlowVolumetric = WaterEntering.VolumetricFlowRateGallonsPerMinute;
            // The water leaving temperature is seeded 10 degrees below entering, for example 54 F
            // for 64 F water.
            ChillerBarrel.Inputs.FluidLeaving_F = WaterEntering.Temperature - deltaTemperature;
            if (ChillerBarrel.Inputs.FluidInlet == null)
            {
                ChillerBarrel.Inputs.FluidInlet = new FluidPoint(WaterEntering.FluidName, WaterEntering.VolumetricConcentration, FluidPointInputOption.TemperatureAndPressure, WaterEntering.Pressure, WaterEntering.Temperature);
            }
            else
            {
                ChillerBarrel.Inputs.FluidInlet.UpdateConditions(FluidPointInputOption.TemperatureAndPressure, WaterEntering.Pressure, WaterEntering.Temperature);
            }

            // calculate
            Outputs = ChillerBarrel.MainCalc();

            // refrigerant outlet
            for (int i = 0; i < ChillerBarrel.Inputs.NCircuits; i++)
            {
                // Circuits with zero or negative flow skip the energy balance, which avoids
                // dividing by zero, and use the inlet point object itself as their outlet.
                if (ChillerBarrel.Inputs.MassFlowRef_LBMhour[i] > 0)
                {
                    if (Outputs.RefrigerantOutlet[i] == null)
                    {
                        // Outlet enthalpy is inlet enthalpy plus circuit capacity over refrigerant
                        // flow, at inlet pressure minus the circuit's refrigerant loss; a capacity
                        // of 60000 over 1200 lb/h adds 50.
                        Outputs.RefrigerantOutlet[i] = new FluidPoint(RefrigerationCircuits[0].RefrigerantEnteringConnection.RefrigerationStreamPoint.FluidName, FluidPointInputOption.PressureAndEnthalpy, ChillerBarrel.Inputs.RefrigerantInlet[i].Pressure - Outputs.PressureLoss_ref[i], (Outputs.CapacityPerCircuit[i] / ChillerBarrel.Inputs.MassFlowRef_LBMhour[i]) + ChillerBarrel.Inputs.RefrigerantInlet[i].Enthalpy);
                    }
                    else
                    {
                        Outputs.RefrigerantOutlet[i].UpdateConditions(FluidPointInputOption.PressureAndEnthalpy, ChillerBarrel.Inputs.RefrigerantInlet[i].Pressure - Outputs.PressureLoss_ref[i], (Outputs.CapacityPerCircuit[i] / ChillerBarrel.Inputs.MassFlowRef_LBMhour[i]) + ChillerBarrel.Inputs.RefrigerantInlet[i].Enthalpy);
                    }
                }
                else
                {
                    Outputs.RefrigerantOutlet[i] = ChillerBarrel.Inputs.RefrigerantInlet[i];
                }
            }

            // capacity
            CapacityTotal_btuHR = Outputs.Capacity;
            for (int i = 0; i < ChillerBarrel.Inputs.NCircuits; i++)
            {
                // initialize refrigerant leaving stream point and capacity
                var circuit = RefrigerationCircuits[i];
                // Copying the entering point first keeps its fluid and flow data; only pressure
                // and enthalpy are then replaced from the barrel outlet.
                circuit.RefrigerantLeavingConnection.RefrigerationStreamPoint = circuit.RefrigerantEnteringConnection.RefrigerationStreamPoint.CopyOf();
                circuit.RefrigerantLeavingConnection.RefrigerationStreamPoint.UpdateConditions(FluidPointInputOption.PressureAndEnthalpy, Outputs.RefrigerantOutlet[i].Pressure, Outputs.RefrigerantOutlet[i].Enthalpy);
                // Only total capacity is set per circuit; the sensible and latent values are not
                // touched here.
                circuit.CapacityTotal = Outputs.CapacityPerCircuit[i];
            }
            

            // initialize water outlet stream point
            WaterLeaving = WaterEntering.CopyOf();
            // Leaving water takes MainCalc's leaving temperature and the entering pressure less
            // the fluid-side loss.
            WaterLeaving.UpdateConditions(FluidPointInputOption.TemperatureAndPressure, WaterEntering.Pressure - Outputs.PressureLoss_fluid, Outputs.LeavingFluidTemp);

            // Save the water side dP
            PressureDropWaterSide_psi = Outputs.PressureLoss_fluid;
            PressureDropWaterSide_ft = PressureDropWaterSide_psi * 2.3066588184540944;
        }

        private void InitializeChillerBarrel()
        {
            // A new CoilMain is built on each call, and every input below comes from
            // BarrelGeometry or a fixed value.
            ChillerBarrel = new CoilMain();
            ChillerBarrel.Inputs.Type = HeatExchangerType.ShellAndTube;
            ChillerBarrel.Inputs.TubeLength_inch = BarrelGeometry.TubeLength;
            ChillerBarrel.Inputs.InsideShellDiameter_inch = BarrelGeometry.BarrelID;
            ChillerBarrel.Inputs.PitchRatio = BarrelGeometry.PitchRatio;
            ChillerBarrel.Inputs.DiameterOutsideTube_inch = BarrelGeometry.TubeOD;
            ChillerBarrel.Inputs.TubeDiameterRatio = BarrelGeometry.TubeDiameterRatio;
            // All three tube-count slots are written whatever NumberOfCircuits is; Load stores 0
            // for any count that was null.
            ChillerBarrel.Inputs.NTubes[0] = BarrelGeometry.NumberOfTubes_Cir1;
            ChillerBarrel.Inputs.NTubes[1] = BarrelGeometry.NumberOfTubes_Cir2;
            ChillerBarrel.Inputs.NTubes[2] = BarrelGeometry.NumberOfTubes_Cir3;
            ChillerBarrel.Inputs.PitchType = 2;
            ChillerBarrel.Inputs.BaffleCut = BarrelGeometry.BaffleCutPercent;
            ChillerBarrel.Inputs.NBaffles = BarrelGeometry.NumberOfBaffles;
            // The baffle diameter is set equal to the barrel inside diameter.
            ChillerBarrel.Inputs.BaffleDiameter = BarrelGeometry.BarrelID;
            ChillerBarrel.Inputs.TubeOrientation = 2; // Vertical positon for the tubes
            ChillerBarrel.Inputs.TubeMaterial = "copper";
            ChillerBarrel.Inputs.NPasses = BarrelGeometry.NumberOfPasses;
            // RefrigerantInlet is resized to NCircuits right after this; Array.Resize keeps
            // existing elements up to the new length and leaves new slots null, and
            // CalculateChillerBarrel fills those slots.
            ChillerBarrel.Inputs.NCircuits = BarrelGeometry.NumberOfCircuits;
            // Initialize the refrigerant array:
            Array.Resize(ref ChillerBarrel.Inputs.RefrigerantInlet, ChillerBarrel.Inputs.NCircuits);
        }


        #endregion

        #region Load 

        /// <summary>
        /// Called only from the data constructor, after the default constructor has created the
        /// list and the geometry.
        /// </summary>
        private void Load(HeatExchangerChillerBarrelDetailedModel data)
        {
            // save base model name
            Model = data.Model;

            // local variables
            BarrelGeometry.BarrelID = data.BarrelInsideDiameter ?? 0;
            // Every null field in the data falls back to 0.
            BarrelGeometry.NumberOfBaffles = data.NumberOfBaffles ?? 0;
            BarrelGeometry.BaffleCutPercent = data.BaffleCutPercent ?? 0;
            BarrelGeometry.NumberOfCircuits = data.NumberOfCircuits ?? 0;
            BarrelGeometry.NumberOfPasses = data.NumberOfPasses ?? 0;

            BarrelGeometry.NumberOfTubes_Cir1 = data.NumberOfTubesCircuit1 ?? 0;
            BarrelGeometry.NumberOfTubes_Cir2 = data.NumberOfTubesCircuit2 ?? 0;
            BarrelGeometry.NumberOfTubes_Cir3 = data.NumberOfTubesCircuit3 ?? 0;

            BarrelGeometry.TubeLength = data.TubeLength ?? 0;
            BarrelGeometry.TubeOD = data.TubeOD ?? 0;
            BarrelGeometry.TubeDiameterRatio = data.TubeDiameterRatio ?? 0;
            BarrelGeometry.PitchRatio = data.PitchRatio ?? 0;

            // Initalize the component:
            WaterFlowFaceArea = 1;

            // initialize refrigeration circuits
            RefrigerationCircuits.Clear();
            // Circuits are named from character code 65 upward, so three circuits are A, B and C;
            // a null count yields no circuits, and CalculatePerformance then fails on circuit A.
            for (int i = 0; i < (data.NumberOfCircuits ?? 0); i++)
            {
                string name = Convert.ToChar(65 + i).ToString();
                RefrigerationCircuits.Add(new RefrigerationCircuit(name));
            }
        }

        #endregion
    }

    /// <summary>
    /// Holds geometry only; lengths and diameters are in inches, because InitializeChillerBarrel
    /// copies them into the _inch inputs.
    /// </summary>
    internal class ChillerBarrelDetailedModelGeometry
    {
        public String ModelName { get; set; }
        public double BarrelID { get; set; }
        public int NumberOfBaffles { get; set; }
        /// <summary>
        /// A percentage of the shell diameter, such as 25 for a quarter cut; the pressure-drop path
        /// divides it by 100.
        /// </summary>
        public double BaffleCutPercent { get; set; }
        public int NumberOfCircuits { get; set; }
        public int NumberOfPasses { get; set; }
        public int NumberOfTubes_Cir1 { get; set; }
        public int NumberOfTubes_Cir2 { get; set; }
        public int NumberOfTubes_Cir3 { get; set; }
        public double TubeLength { get; set; }
        public double TubeOD { get; set; }
        public double TubeDiameterRatio { get; set; }
        public double PitchRatio { get; set; }
    }
}
