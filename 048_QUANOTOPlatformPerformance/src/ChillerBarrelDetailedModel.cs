/*
 * Models a shell-and-tube chiller barrel that exchanges heat between a water stream and one or
 * more refrigerant circuits. Load copies nullable catalog data into BarrelGeometry and creates one
 * circuit for each listed circuit. The caller then sets WaterEntering and each circuit's entering
 * state before calling CalculatePerformance. That call first decides whether the barrel acts as a
 * condenser or an evaporator. In an active mode it rebuilds a CoilMain solver from the geometry
 * and maps the solver's outputs back onto the circuits and the leaving water. In an inactive mode
 * it computes only the water pressure drop and passes every stream through with zero capacity.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using System;
using System.Collections.Generic;

namespace QUANOTO.Platform.Performance
{
    internal class ChillerBarrelDetailedModel : IHeatExchangerWaterToRefrigerant
    {
        public string Model { get; set; }

        #region Calculated loads
        public double CapacityTotal_btuHOUR { get; private set; }

        public double CapacitySensible_btuHOUR { get; private set; }

        public double CapacityLatent_btuHOUR { get; private set; }
        #endregion Calculated loads

        #region Fluid
        // Fluid properties at the component entering and leaving
        public FluidStreamPoint WaterEntering { get; set; }

        public FluidStreamPoint WaterLeaving { get; private set; }

        // Refrigerant contained within the component
        public List<RefrigerationCircuit> RefrigerationCircuits { get; set; }
        #endregion Fluid

        #region Exchanger characteristics
        // Distinguishes use of the component as either (1) a condenser with no heating recovery component
        // serving as a subcooler downstream, or (2) an evaporator.
        public bool IsCondenser { get; private set; }
        #endregion Exchanger characteristics

        #region Reported heat exchanger properties
        public string Name { get; set; }

        public double PressureDropWaterSide_psi { get; private set; }

        public double PressureDropWaterSide_ft { get; private set; }

        public double WaterFlowFaceArea_ft2 { get; private set; }
        #endregion Reported heat exchanger properties

        #region Internal model objects
        public ChillerBarrelDetailedModelGeometry BarrelGeometry { get; set; }
        #endregion Internal model objects

        #region Operating mode
        public UnitOperationMode ActiveModesOfOperation { get; set; }

        public UnitOperationMode OperatingMode { get; private set; }

        /// <summary>
        /// Enum.HasFlag returns true when OperatingMode is the zero value, so a zero mode always
        /// counts as active. For any other mode, every bit of OperatingMode must also be set in
        /// ActiveModesOfOperation.
        /// </summary>
        public bool IsComponentActive => ActiveModesOfOperation.HasFlag(OperatingMode);
        #endregion Operating model

        /// <summary>
        /// Creates the empty circuit list and the geometry object that Load writes into. Used
        /// alone, this constructor leaves the geometry at zero and the circuit list empty, so a
        /// caller must fill both before CalculatePerformance.
        /// </summary>
        public ChillerBarrelDetailedModel()
        {
            RefrigerationCircuits = new List<RefrigerationCircuit>();
            BarrelGeometry = new ChillerBarrelDetailedModelGeometry();
        }

        public ChillerBarrelDetailedModel(HeatExchangerChillerBarrel data) : this()
        {
            Load(data);
        }

        /// <summary>
        /// Requires WaterEntering and at least one circuit with an entering refrigerant point,
        /// because circuit 0's temperature is read before anything else.
        /// </summary>
        public void CalculatePerformance(UnitOperationMode operatingMode)
        {
            OperatingMode = operatingMode;

            // If the water is warmer than the refrigerant, the water gives up heat and the barrel
            // is treated as an evaporator; equal or colder water makes it a condenser. For
            // example, 54 F water over 40 F refrigerant sets IsCondenser to false.
            if (WaterEntering.Temperature > RefrigerationCircuits[0].Entering.RefrigerationStreamPoint.Temperature)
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

        /// <summary>
        /// Initialization must come first, because it replaces ChillerBarrel with a fresh CoilMain
        /// that CalculateChillerBarrel then fills and solves.
        /// </summary>
        private void CalculatePerformanceComponentOn()
        {
            InitializeChillerBarrel();
            CalculateChillerBarrel();
			PressureDropWaterSide_psi = Outputs.PressureLoss_fluid;
			// 2.3066588184540944 converts psi to feet of water, so 1 psi becomes about 2.31 ft.
			PressureDropWaterSide_ft = PressureDropWaterSide_psi * 2.3066588184540944;
		}

        /// <summary>
        /// Inactive mode still computes the water-side pressure drop from geometry. Each circuit's
        /// leaving point becomes a copy of its entering point with all capacities zeroed. Leaving
        /// water keeps the entering temperature at the reduced pressure.
        /// </summary>
        private void CalculatePerformanceComponentOff()
        {
            PressureDropWaterSide_psi = CalculateChillerBarrelHXPressureDrop_psi();
            PressureDropWaterSide_ft = PressureDropWaterSide_psi * 2.3066588184540944;

            foreach (RefrigerationCircuit circuit in RefrigerationCircuits)
            {
                circuit.Leaving = circuit.Entering.CopyOf();
                circuit.CapacityTotal_btuHOUR = 0;
                circuit.CapacitySensible_btuHOUR = 0;
                circuit.CapacityLatent_btuHOUR = 0;
            }
            CapacityTotal_btuHOUR = 0;
            WaterLeaving = WaterEntering.CopyOf();
            WaterLeaving.UpdateConditions(FluidPointInputOption.TemperatureAndPressure, WaterEntering.Pressure - PressureDropWaterSide_psi, WaterEntering.Temperature);
        }

        /// <summary>
        /// Estimates the shell-side water pressure drop from barrel geometry alone, without calling
        /// MainCalc. Lengths are converted from inches to metres. The crossflow area is shell
        /// diameter times tube gap times baffle spacing, divided by pitch. The hydraulic diameter
        /// depends on the pitch type.
        /// </summary>
        private double CalculateChillerBarrelHXPressureDrop_psi()
        {
            InitializeChillerBarrel();

            if (ChillerBarrel.Inputs.FluidInlet == null)
            {
                ChillerBarrel.Inputs.FluidInlet = new FluidPoint(WaterEntering.FluidName, WaterEntering.VolumetricConcentration, FluidPointInputOption.TemperatureAndPressure, WaterEntering.Pressure, WaterEntering.Temperature);
                ChillerBarrel.Inputs.FluidFlowVolumetric = WaterEntering.VolumetricFlowRateGallonsPerMinute;
            }
            else
            {
                ChillerBarrel.Inputs.FluidInlet.UpdateConditions(FluidPointInputOption.TemperatureAndPressure, WaterEntering.Pressure, WaterEntering.Temperature);
            }

            double tube_length_m;
            double Ds_m;
            double OD_m;
            double Pr;
            double pt_m;
            double Sa_m2;
            double s_m;
            double Dh_m;
            double Ai_m2;

            tube_length_m = ChillerBarrel.Inputs.TubeLength_inch * 0.0254;
            Ds_m = ChillerBarrel.Inputs.InsideShellDiameter_inch * 0.0254;
            OD_m = ChillerBarrel.Inputs.DiameterOutsideTube_inch * 0.0254;
            Pr = ChillerBarrel.Inputs.PitchRatio;
            pt_m = Pr * OD_m;
            s_m = pt_m - OD_m;
            // Baffles divide the tube length into NBaffles + 1 spaces. For example, a 120 in
            // (3.048 m) tube with 5 baffles gives 0.508 m per space.
            double lenbaff_m = tube_length_m / (ChillerBarrel.Inputs.NBaffles + 1);
            Sa_m2 = Ds_m * s_m * lenbaff_m / pt_m;
            Dh_m = OD_m;
            // InitializeChillerBarrel always sets PitchType to 2, so the triangular-pitch branch
            // is the one taken here. Type 1 would use the square-pitch free area per tube, and any
            // other value leaves Dh_m equal to the tube outside diameter.
            if (ChillerBarrel.Inputs.PitchType == 1)
            {
                Dh_m = 4 * ((Math.Pow(pt_m, 2)) - (Math.PI * (Math.Pow(OD_m, 2)) / 4)) / (Math.PI * OD_m);
            }
            else if (ChillerBarrel.Inputs.PitchType == 2)
            {
                Dh_m = 4 * ((Math.Sqrt(3) * Math.Pow(pt_m, 2) / 4) - (Math.PI * Math.Pow(OD_m, 2) / 8)) / (Math.PI * OD_m / 2);
            }
            // Multiplies shell diameter by the uncut fraction of a baffle, once for each baffle
            // space. For example, a 25 percent cut leaves 1 - 2 * 25 / 100 = 0.5.
            Ai_m2 = (ChillerBarrel.Inputs.NBaffles + 1) * Ds_m * (1 - (2 * ChillerBarrel.Inputs.BaffleCut / 100));
            // Mass flow is converted from lb/h to kg/s for the call, and the result is scaled from
            // pascals to psi.
            return HeatExchangerPerformanceEngine.PressureDropDarcyWithColebrookFriction(0.0035, WaterEntering.MassFlowRatePoundsPerHour * 0.00012599788055555556, Sa_m2, ChillerBarrel.Inputs.FluidInlet, Dh_m, Ai_m2) * 0.00014503773773020924;
        }

        /// <summary>
        /// No checks run before performance; the empty list means there are no findings.
        /// </summary>
        public List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return new List<ValidationResult>();
        }

        public List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return ValidationService.PostComponentPerformanceValidateChillerBarrel();
        }

        /// <summary>
        /// ChillerBarrel is rebuilt by InitializeChillerBarrel on every calculation. Outputs holds
        /// the latest MainCalc result and is read again after CalculateChillerBarrel returns.
        /// </summary>
        internal CoilMain ChillerBarrel;
        internal CoilOutputs Outputs;

        /// <summary>
        /// Feeds each circuit's refrigerant state and the water inlet into CoilMain, runs MainCalc,
        /// then derives each circuit's outlet state and the leaving water. It needs
        /// InitializeChillerBarrel to have run first, and RefrigerationCircuits must hold at least
        /// NCircuits entries.
        /// </summary>
        private void CalculateChillerBarrel()
        {
            int i;
            double initialTempDif;

            // The same 10 F offset seeds both the refrigerant final-temperature guess and the
            // leaving-water guess.
            initialTempDif = 10; //Assume an evaporating/condensing temperature difference of 10F;

            for (i = 0; i < ChillerBarrel.Inputs.NCircuits; i++)
            {
                FluidStreamPoint refrigerationStreamPoint = RefrigerationCircuits[i].Entering.RefrigerationStreamPoint;
                ChillerBarrel.Inputs.MassFlowRef_LBMhour[i] = refrigerationStreamPoint.MassFlowRatePoundsPerHour;
                ChillerBarrel.Inputs.FinalTemp_guess[i] = refrigerationStreamPoint.SaturationTemperature + initialTempDif;
                if (ChillerBarrel.Inputs.RefrigerantInlet[i] == null)
                {
                    // Every circuit uses circuit 0's refrigerant name. The inlet point is fixed by
                    // saturation temperature and quality, not by pressure.
                    ChillerBarrel.Inputs.RefrigerantInlet[i] = new FluidPoint(RefrigerationCircuits[0].Entering.RefrigerationStreamPoint.FluidName, FluidPointInputOption.TemperatureAndQuality, refrigerationStreamPoint.SaturationTemperature, refrigerationStreamPoint.Quality);
                }
                else
                {
                    ChillerBarrel.Inputs.RefrigerantInlet[i].UpdateConditions(FluidPointInputOption.TemperatureAndQuality, refrigerationStreamPoint.SaturationTemperature, refrigerationStreamPoint.Quality);
                }
            }

            ChillerBarrel.Inputs.FluidFlowVolumetric = WaterEntering.VolumetricFlowRateGallonsPerMinute;
            // This is only a starting guess; the solved leaving temperature comes back in
            // Outputs.LeavingFluidTemp.
            ChillerBarrel.Inputs.FluidLeaving_F = WaterEntering.Temperature - initialTempDif; // Guess 10F temperature range
            if (ChillerBarrel.Inputs.FluidInlet == null)
            {
                ChillerBarrel.Inputs.FluidInlet = new FluidPoint(WaterEntering.FluidName, WaterEntering.VolumetricConcentration, FluidPointInputOption.TemperatureAndPressure, WaterEntering.Pressure, WaterEntering.Temperature);
            }
            else
            {
                ChillerBarrel.Inputs.FluidInlet.UpdateConditions(FluidPointInputOption.TemperatureAndPressure, WaterEntering.Pressure, WaterEntering.Temperature);
            }

            Outputs = ChillerBarrel.MainCalc();

            for (i = 0; i < ChillerBarrel.Inputs.NCircuits; i++)
            {
                // Outlet enthalpy is inlet enthalpy plus capacity per pound, and outlet pressure
                // is inlet pressure less that circuit's pressure loss. For example, 120000 Btu/h
                // over 2400 lb/h adds 50 Btu/lb. Circuits with zero or negative flow skip this
                // division and reuse the inlet point object as their outlet.
                if (ChillerBarrel.Inputs.MassFlowRef_LBMhour[i] > 0)
                {
                    if (Outputs.RefrigerantOutlet[i] == null)
                    {
                        Outputs.RefrigerantOutlet[i] = new FluidPoint(RefrigerationCircuits[0].Entering.RefrigerationStreamPoint.FluidName, FluidPointInputOption.PressureAndEnthalpy, ChillerBarrel.Inputs.RefrigerantInlet[i].Pressure - Outputs.PressureLoss_ref[i],
                            Outputs.CapacityPerCircuit[i] / ChillerBarrel.Inputs.MassFlowRef_LBMhour[i] + ChillerBarrel.Inputs.RefrigerantInlet[i].Enthalpy);
                    }
                    else
                    {
                        Outputs.RefrigerantOutlet[i].UpdateConditions(FluidPointInputOption.PressureAndEnthalpy, ChillerBarrel.Inputs.RefrigerantInlet[i].Pressure - Outputs.PressureLoss_ref[i],
                            Outputs.CapacityPerCircuit[i] / ChillerBarrel.Inputs.MassFlowRef_LBMhour[i] + ChillerBarrel.Inputs.RefrigerantInlet[i].Enthalpy);
                    }
                }
                else
                {
                    Outputs.RefrigerantOutlet[i] = ChillerBarrel.Inputs.RefrigerantInlet[i];
                }
            }

            CapacityTotal_btuHOUR = Outputs.Capacity;

            for (i = 0; i < ChillerBarrel.Inputs.NCircuits; i++)
            {
                RefrigerationCircuit circuit = RefrigerationCircuits[i];
                // The leaving point starts as a copy of the entering point and is then set to the
                // solver's outlet pressure and enthalpy.
                circuit.Leaving.RefrigerationStreamPoint = circuit.Entering.RefrigerationStreamPoint.CopyOf();
                circuit.Leaving.RefrigerationStreamPoint.UpdateConditions(
                    FluidPointInputOption.PressureAndEnthalpy,
                    Outputs.RefrigerantOutlet[i].Pressure,
                    Outputs.RefrigerantOutlet[i].Enthalpy);
                circuit.CapacityTotal_btuHOUR = Outputs.CapacityPerCircuit[i];
            }

            WaterLeaving = WaterEntering.CopyOf();
            // Leaving-water pressure is the entering pressure minus the solved fluid-side loss, at
            // the solved leaving temperature.
            WaterLeaving.UpdateConditions(FluidPointInputOption.TemperatureAndPressure, WaterEntering.Pressure - Outputs.PressureLoss_fluid, Outputs.LeavingFluidTemp);
            PressureDropWaterSide_psi = Outputs.PressureLoss_fluid;
            PressureDropWaterSide_ft = PressureDropWaterSide_psi * 2.3066588184540944;
        }

        /// <summary>
        /// Builds a new CoilMain from BarrelGeometry, discarding any earlier solver state. Tube
        /// material, orientation and pitch type are fixed here, and tube counts fill exactly three
        /// slots. The refrigerant inlet array is resized to the circuit count so the per-circuit
        /// loops can index it.
        /// </summary>
        private void InitializeChillerBarrel()
        {
            ChillerBarrel = new CoilMain();

            //Inputs:
            ChillerBarrel.Inputs.Type = HeatExchangerType.ShellAndTube;
            ChillerBarrel.Inputs.TubeLength_inch = BarrelGeometry.TubeLength;
            ChillerBarrel.Inputs.InsideShellDiameter_inch = BarrelGeometry.BarrelID;
            ChillerBarrel.Inputs.PitchRatio = BarrelGeometry.PitchRatio;
            ChillerBarrel.Inputs.DiameterOutsideTube_inch = BarrelGeometry.TubeOD;
            ChillerBarrel.Inputs.TubeDiameterRatio = BarrelGeometry.TubeDiameterRatio;
            ChillerBarrel.Inputs.NTubes[0] = BarrelGeometry.NumberOfTubes_Cir1;
            ChillerBarrel.Inputs.NTubes[1] = BarrelGeometry.NumberOfTubes_Cir2;
            ChillerBarrel.Inputs.NTubes[2] = BarrelGeometry.NumberOfTubes_Cir3;
            ChillerBarrel.Inputs.PitchType = 2;
            ChillerBarrel.Inputs.BaffleCut = BarrelGeometry.BaffleCutPercent;
            ChillerBarrel.Inputs.NBaffles = BarrelGeometry.NumberOfBaffles;
            ChillerBarrel.Inputs.BaffleDiameter = BarrelGeometry.BarrelID;
            ChillerBarrel.Inputs.TubeOrientation = 2;
            ChillerBarrel.Inputs.TubeMaterial = "copper";
            ChillerBarrel.Inputs.NPasses = BarrelGeometry.NumberOfPasses;
            ChillerBarrel.Inputs.NCircuits = BarrelGeometry.NumberOfCircuits;
            Array.Resize(ref ChillerBarrel.Inputs.RefrigerantInlet, ChillerBarrel.Inputs.NCircuits);
        }

        /// <summary>
        /// Missing catalog values default to 0. A null circuit count makes the loop comparison
        /// false, so no circuits are created, and CalculatePerformance then throws when it indexes
        /// circuit 0. Circuit ids run consecutively from One.
        /// </summary>
        private void Load(HeatExchangerChillerBarrel data)
        {
            Model = data.Model;
            BarrelGeometry.BarrelID = data.BarrelInsideDiameter ?? 0;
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
            WaterFlowFaceArea_ft2 = 1;
            RefrigerationCircuits.Clear();
            for (var i = 0; i < data.NumberOfCircuits; i++)
            {
                RefrigerationCircuits.Add(new RefrigerationCircuit(HeatExchangerCircuitId.One + i, RefrigerationSystemId.None));
            }
        }
    }
}
