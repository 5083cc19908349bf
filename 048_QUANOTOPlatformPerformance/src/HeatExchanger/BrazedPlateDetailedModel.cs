/*
 * Models a brazed plate heat exchanger that moves heat between a water stream and one or more
 * refrigerant circuits, of which the heat-transfer paths use at most two. It reports capacity,
 * water and refrigerant outlet states and water-side pressure drop. CalculatePerformance stores
 * the operating mode and sets IsCondenser by comparing water and circuit-0 refrigerant inlet
 * temperatures. It then takes an active path (InitializeBrazedPlate builds ModelInputs from
 * HeatExchangerGeometry, CalculateBrazedPlate fills inlets and runs CoilMain.MainCalc) or an
 * inactive path (zero capacity, pressure drop only). MainCalcBPHX and its segment solvers march 20
 * counterflow segments, repeating passes until total heat settles within 1e-5 relative or a pass
 * cap is hit.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Interface;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using EngineeringConstants = QUANOTO.Platform.EngineeringConstants;
using Serilog;
using System;
using System.Collections.Generic;

namespace QUANOTO.Platform.Performance.HeatExchanger
{
    /// <summary>
    /// Holds the inputs and results of one exchanger between calls. BrazedPlate and Outputs are
    /// reused across calculations, and the public capacity, pressure-drop and leaving-water
    /// properties hold whatever the last calculation path wrote. Callers read results from these
    /// properties and from the RefrigerationCircuits they supplied, whose leaving connections and
    /// capacities are rewritten in place.
    /// </summary>
    internal class BrazedPlateDetailedModel : IHeatExchangerWaterToRefrigerant
    {
        #region Fieds and Properties

        /// <summary>
        /// Brazed Plate object from Calculation.dll
        /// </summary>
        internal CoilMain BrazedPlate;

        /// <summary>
        /// Results of the last brazed plate calculation
        /// </summary>
        internal CoilOutputs Outputs;

        /// <summary>
        /// Model Descripton
        /// </summary>
        public string Model { get; set; }
        /// <summary>
        /// Total Capacity (Btu/hr)
        /// </summary>
        public double CapacityTotal_btuHR { get; private set; }
        /// <summary>
        /// Sensible Capacity (Btu/hr)
        /// </summary>
        public double CapacitySensible_btuHR { get; private set; }
        /// <summary>
        /// Latent Capacity (Btu/hr)
        /// </summary>
        public double CapacityLatent_btuHR { get; private set; }

        /// <summary>
        /// Fluid entering the water side of the heat exchanger
        /// </summary>
        public FluidStreamPoint WaterEntering { get; set; }
        /// <summary>
        /// Fluid leaving the water side of the heat exchanger
        /// </summary>
        public FluidStreamPoint WaterLeaving { get; private set; }

        /// <summary>
        /// Refrigerant Circuits
        /// </summary>
        public List<RefrigerationCircuit> RefrigerationCircuits { get; set; }
        /// <summary>
        /// Set on every CalculatePerformance call: false when the water enters warmer than circuit
        /// 0's refrigerant (water 55 against refrigerant 40 gives false), true when it enters at
        /// the same or a lower temperature.
        /// </summary>
        public bool IsCondenser { get; private set; }
        public string Name { get; set; }
        /// <summary>
        /// Pressure loss across the water side in psi. The active path copies it from the MainCalc
        /// result and the inactive path computes it with the plate friction correlation, so it is
        /// filled whether or not the component runs.
        /// </summary>
        public double PressureDropWaterSide_psi { get; private set; }
        /// <summary>
        /// Always derived from PressureDropWaterSide_psi by the factor 2.3066588184540944 right
        /// after that value is set, e.g. 2 psi gives about 4.61 ft; the two are never set
        /// independently.
        /// </summary>
        public double PressureDropWaterSide_ft { get; private set; }
        /// <summary>
        /// Load sets this to 1 and no calculation here changes it.
        /// </summary>
        public double WaterFlowFaceArea { get; private set; }

        #region Heat Exchanger Design
        /// <summary>
        /// Plate dimensions in inches plus plate count, chevron angle, enhancement factor and
        /// circuit count. InitializeBrazedPlate and CalculateGeometry_SI both read it on every
        /// calculation, so edits take effect at the next call without any reset.
        /// </summary>
        public BrazedPlateDetailedModelGeometry HeatExchangerGeometry { get; set; }
        /// <summary>
        /// Per-circuit superheat targets. MainCalcBPHX clears the list and refills it with 10 for
        /// each circuit before use, so values placed here from outside do not reach that solver.
        /// </summary>
        public List<double> TargetSuperheat { get; set; }

        #endregion

        #region Component Mode of Operation

        /// <summary>
        /// Defines all the modes of operation the chiller is able to perform.
        /// </summary>
        /// <remarks>
        /// Set from ComponentEquipmentDAO.
        /// <para>Used by Validation to ignore or validate data. If the HWGC can operate in the Cooling mode, the cooling inputs will be validated.</para>
        /// </remarks>
        public UnitOperationMode ActiveModesOfOperation { get; set; }

        /// <summary>
        /// The mode of operation used during the calculation.
        /// </summary>
        /// <remarks>
        /// Mode of operation determines if the HWGC is running in Cooling, Heating, or All Modes and what ever isnt being used is ignored.
        /// </remarks>
        public UnitOperationMode OperatingMode { get; private set; }
        /// <summary>
        /// Checks the value of the enum elements.
        /// </summary>
        public bool IsComponentActive => ActiveModesOfOperation.HasFlag(OperatingMode);

        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public BrazedPlateDetailedModel()
        {
            // Collections and helper objects are created up front so Load can clear and fill
            // RefrigerationCircuits and write geometry fields without null checks.
            RefrigerationCircuits = new List<RefrigerationCircuit>();

            HeatExchangerGeometry = new BrazedPlateDetailedModelGeometry();
            TargetSuperheat = new List<double>();
            // The CoilMain instance lives as long as this object; only its Inputs are replaced on
            // each calculation. Outputs starts empty until CalculateBrazedPlate assigns the
            // MainCalc result.
            BrazedPlate = new CoilMain();
            Outputs = new CoilOutputs();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so HeatExchangerGeometry and
        /// RefrigerationCircuits exist before Load writes into them.
        /// </summary>
        public BrazedPlateDetailedModel(HeatExchangerBrazedPlatesDetailedModel data) : this() => Load(data);


        #endregion

        #region Methods

        /// <summary>
        /// Calculates the performance of the brazed plate heat exchanger with a detailed model
        /// </summary>
        /// <param name="operatingMode"> Operating Mode. OM = Cooling, Heating, SDHR Cooling, SDHR Heating, Preconditioning Cooling, Preconditioning Heating, Dehumidification (Subcool Reheat) Normal Cooling, Fan Mode, All mode (Cool + Heat). </param>
        public void CalculatePerformance(UnitOperationMode operatingMode)
        {
            // Stored before anything else because IsComponentActive reads OperatingMode against
            // ActiveModesOfOperation. The comparison that follows indexes
            // RefrigerationCircuits[0], so at least one circuit must be present or the list
            // indexer throws ArgumentOutOfRangeException.
            OperatingMode = operatingMode;
            //Which side is condensing?
            if (WaterEntering.Temperature > (RefrigerationCircuits[0].RefrigerantEnteringConnection.RefrigerationStreamPoint?.Temperature ?? default))
            {
                // Water warmer than the refrigerant, so heat flows into the refrigerant. If
                // circuit 0's entering stream point is null, the comparison is made against 0, and
                // any water temperature above 0 lands here.
                IsCondenser = false;
            }
            else
            {
                // Equal temperatures also count as condensing, since only a strictly warmer water
                // inlet clears the flag.
                IsCondenser = true;
            }
            
            // HasFlag is true when every bit of OperatingMode is also set in
            // ActiveModesOfOperation; an OperatingMode whose numeric value is zero therefore
            // always counts as active.
            if (IsComponentActive)
            {
                // Active path: rebuilds model inputs, runs the full plate calculation and updates
                // capacity, outlets and pressure drop.
                CalculatePerformanceComponentOn();
            }
            else
            {
                // Inactive path: no heat transfer, but the water-side pressure drop is still
                // computed and outlet states are passed through.
                CalculatePerformanceComponentOff();
            }
        }

        /// <summary>
        /// Runs calculations when calculating performance of this object.
        /// </summary>
        /// <remarks>
        /// Updates CapacityTotal_btuHR
        /// <para>Updates PressureDropWaterSide_psi</para>
        /// <para>Updates PressureDropWaterSide_ft</para>
        /// <para>Updates WaterLeaving</para>
        /// <para>Updates RefrigerationCircuits</para>
        /// </remarks>
        private void CalculatePerformanceComponentOn()
        {
            //Brazed Plate model inputs
            BrazedPlate.Inputs = InitializeBrazedPlate();
            //Main Calculation
            CalculateBrazedPlate();

            //PLTES Output Values
            PressureDropWaterSide_psi = Outputs.PressureLoss_fluid;
            // Outputs has just been replaced by CalculateBrazedPlate, so PressureLoss_fluid here
            // belongs to this run. Capacity, WaterLeaving and each circuit's leaving point were
            // already written inside that call, before these two assignments.
            PressureDropWaterSide_ft = PressureDropWaterSide_psi * 2.3066588184540944; // convert psi to ft water
        }

        /// <summary>
        /// Run calculations when this object isn't calculating performance.
        /// </summary>
        private void CalculatePerformanceComponentOff()
        {
            //Initial value Pressure Drop calculations.
            CapacityTotal_btuHR = 0;
            // Capacity is zero, yet the water still sees friction loss, so the Darcy correlation
            // runs on the current geometry and water flow. This call also replaces
            // BrazedPlate.Inputs with a fresh ModelInputs as a side effect.
            PressureDropWaterSide_psi = CalculateBPHXPressureDrop_psi();
            // Same psi-to-feet factor as the active path, e.g. 1.5 psi gives about 3.46 ft.
            PressureDropWaterSide_ft = PressureDropWaterSide_psi * 2.3066588184540944; // convert psi to ft water

            // Every supplied circuit, however many there are, leaves at its entering state with
            // all three capacities zeroed; unlike CalculateBrazedPlate, this loop is not limited
            // to two circuits.
            foreach (RefrigerationCircuit circuit in RefrigerationCircuits)
            {
                // The whole leaving connection is replaced by CopyOf of the entering connection,
                // so the refrigerant passes through at its inlet conditions.
                circuit.RefrigerantLeavingConnection = circuit.RefrigerantEnteringConnection.CopyOf();
                circuit.CapacityTotal = 0;
                circuit.CapacitySensible = 0;
                circuit.CapacityLatent = 0;
            }
            
            //Water side outlet conditions
            WaterLeaving = WaterEntering.CopyOf();
            // Water keeps its inlet temperature and loses only the computed pressure drop, e.g. 40
            // psi in with a 2.5 psi drop leaves at 37.5 psi. WaterLeaving is rebuilt from
            // WaterEntering.CopyOf before the update, so the outlet carries the inlet's fluid and
            // flow.
            WaterLeaving.UpdateConditions(FluidPointInputOption.P_T, WaterEntering.Pressure - PressureDropWaterSide_psi, WaterEntering.Temperature);
        }

        /// <summary>
        /// Calculates the BPHX pressure drop.
        /// </summary>
        /// <returns>psi</returns>
        private double CalculateBPHXPressureDrop_psi()
        {
            // The plate geometry is rebuilt from HeatExchangerGeometry through InitializeBrazedPlate,
            // then the water inlet point and the correction factor are set here.
            BrazedPlate.Inputs = InitializeBrazedPlate();
            // The local Inputs supplies both the geometry and the water state to the friction call
            // below.
            ModelInputs Inputs = BrazedPlate.Inputs;
            // A factor of 1 leaves the correlation result unscaled when it is multiplied in at the
            // end.
            Inputs.PressureCorrection1 = 1;
            
            //fluid
            Inputs.FluidInlet = new FluidPoint(WaterEntering.FluidName, WaterEntering.VolumetricConcentration, FluidPointInputOption.P_T, WaterEntering.Pressure, WaterEntering.Temperature);
            //flow
            Inputs.FluidFlowVolumetric = WaterEntering.VolumetricFlowRateGallonsPerMinute;

            // Plate dimensions are stored in inches and converted at 0.0254 m per inch, e.g. a 20
            // in plate length becomes 0.508 m.
            double plate_length_m = Inputs.plate_length_inch * 0.0254;
            double plate_width_m = Inputs.plate_width_inch * 0.0254;
            double plate_pitch_m = Inputs.plate_pitch_inch * 0.0254;
            double plate_thickness_m = Inputs.plate_thickness_inch * 0.0254;
            // geometry calcs
            double A_f_m2 = plate_pitch_m - plate_thickness_m; //fluid spacing
            // Water flows in half of the n_plates − 1 gaps, rounded up. For example, 20 plates
            // give 19 gaps and ceil(9.5) = 10 water channels, so the water cross-section is 10 ×
            // gap × width. The 2.0 divisor keeps the division in floating point so the ceiling
            // sees the half; CalculateGeometry_SI derives the same count.
            double A_c_water_m2 = System.Convert.ToInt32(Math.Ceiling((Inputs.n_plates - 1) / 2.0)) * A_f_m2 * plate_width_m;
            // Hydraulic diameter is twice the gap divided by the surface enhancement factor, e.g.
            // a 2 mm gap with Phi = 1.2 gives about 3.33 mm.
            double D_h = 2 * A_f_m2 / Inputs.Phi;
            // Selector passed to PressureDropDarcyBrazedPlate; the segment solvers pass this same
            // value 1 in their single-phase vapor branch and 2 in their two-phase branch.
            int id = 1;
            // Mass flow goes in as kg/s: the factor equals 0.45359237 / 3600, so 10000 lb/hr
            // becomes about 1.26 kg/s. The correlation's result is scaled by PressureCorrection1
            // before the final unit step.
            double pressureDrop_Pa = HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate(WaterEntering.MassFlowRatePoundsPerHour * 0.00012599788055555556, A_c_water_m2, D_h, plate_length_m, Inputs.Angle, Inputs.Phi, id, Inputs.FluidInlet) * Inputs.PressureCorrection1; //water side pressure loss [Pa]
            // E.g. 10000 Pa becomes about 1.45 psi.
            return pressureDrop_Pa * 0.00014503773773020924; // convert Pa to psi
        }

        #region Validate Results

        /// <summary>
        /// Checks inputs before any performance call; the work is delegated to ValidationService
        /// with this instance, the feature string and the data-access object.
        /// </summary>
        public List<ValidationResult> RunPrePerformanceValidation(FeatureString fs , PerformanceDAO dao)
        {
            return ValidationService.ValidateRefrigerantToWaterHeatExchangerPrePerformance(this, fs, dao);
        }

        /// <summary>
        /// Checks results after CalculatePerformance has filled the outputs, again through
        /// ValidationService.
        /// </summary>
        public List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return ValidationService.PostComponentPerformanceValidateRefrigerantToWaterHeatExchanger(this, fs);
        }

        #endregion

        #endregion

        #region Helper Methods & Subs

        #region Brazed Plate

        /// <summary>
        /// Fills the already-initialized BrazedPlate.Inputs from the first one or two circuits and
        /// the water inlet, runs CoilMain.MainCalc, then writes capacity, each circuit's leaving
        /// refrigerant and WaterLeaving from the result. It expects InitializeBrazedPlate to have
        /// run just before. RefrigerationCircuits must hold at least one circuit with a non-null
        /// entering stream point and leaving connection. NCircuits must be no greater than 2,
        /// because the guess arrays below have two slots.
        /// </summary>
        private void CalculateBrazedPlate()
        {
            //Refrigeration Circuits
            RefrigerationCircuit circuit0 = RefrigerationCircuits[0];
            // A placeholder circuit stands in when only one exists; it is read only behind
            // HasSecondCircuit, and circuits past the second are never consulted here.
            RefrigerationCircuit circuit1 = new RefrigerationCircuit();
            bool HasSecondCircuit = false;
            if (RefrigerationCircuits.Count >= 2)
            {
                circuit1 = RefrigerationCircuits[1];
                HasSecondCircuit = true;
            }

            // Two slots each, one per circuit; with a single circuit the second slot keeps its
            // default 0 for quality and saturation temperature.
            double[] QualityGuess = new double[2];
            double[] SatTempGuess = new double[2];
            double[] Sh_guess_EVAP = new double[2];

            //Brazed Plate
            BrazedPlate.Inputs.ConvectionCorrection1 = 1;
            // Correction factors of 1 leave the convection and pressure correlations unscaled on
            // both sides.
            BrazedPlate.Inputs.ConvectionCorrection2 = 1;
            BrazedPlate.Inputs.PressureCorrection1 = 1;

            // Starting guesses come from each circuit's entering quality and saturation
            // temperature, so MainCalc starts from the actual inlet state.
            QualityGuess[0] = circuit0.RefrigerantEnteringConnection.RefrigerationStreamPoint.Quality;
            if (HasSecondCircuit)
            {
                QualityGuess[1] = circuit1.RefrigerantEnteringConnection.RefrigerationStreamPoint.Quality;
            }
            SatTempGuess[0] = circuit0.RefrigerantEnteringConnection.RefrigerationStreamPoint.SaturationTemperature;
            if (HasSecondCircuit)
            {
                SatTempGuess[1] = circuit1.RefrigerantEnteringConnection.RefrigerationStreamPoint.SaturationTemperature;
            }
            // Both circuits start with a superheat guess of 10, written even when only one circuit
            // exists.
            Sh_guess_EVAP[0] = 10;
            Sh_guess_EVAP[1] = 10;

            // Design Code "UA" 1 "Superheat" 2
            BrazedPlate.Inputs.InputScheme = 1;

            for (int i = 0; i < BrazedPlate.Inputs.NCircuits; i++)
            {
                // The outlet temperature guess is saturation plus superheat, e.g. 40 + 10 = 50.
                BrazedPlate.Inputs.FinalTemp_guess[i] = SatTempGuess[i] + Sh_guess_EVAP[i];
                BrazedPlate.Inputs.Superheat_F[i] = Sh_guess_EVAP[i];
            }
            // Refrigerant mass flow per circuit in lb/hr; a zero here later routes that circuit's
            // outlet to its inlet state.
            BrazedPlate.Inputs.MassFlowRef_LBMhour[0] = circuit0.RefrigerantEnteringConnection.RefrigerationStreamPoint.MassFlowRatePoundsPerHour;
            if (HasSecondCircuit)
            {
                BrazedPlate.Inputs.MassFlowRef_LBMhour[1] = circuit1.RefrigerantEnteringConnection.RefrigerationStreamPoint.MassFlowRatePoundsPerHour;
            }

            for (int i = 0; i < BrazedPlate.Inputs.NCircuits; i++)
            {
                // Slots that are still null, as new slots from the resize in InitializeBrazedPlate
                // are, get a new point; an existing point is updated in place. Both circuits are
                // built with circuit 0's refrigerant, fixed by saturation temperature and quality.
                if (BrazedPlate.Inputs.RefrigerantInlet[i] == null)
                {
                    BrazedPlate.Inputs.RefrigerantInlet[i] = new FluidPoint(circuit0.RefrigerantEnteringConnection.RefrigerationStreamPoint.FluidName, FluidPointInputOption.T_Q, SatTempGuess[i], QualityGuess[i]);
                }
                else
                {
                    BrazedPlate.Inputs.RefrigerantInlet[i].UpdateConditions(FluidPointInputOption.T_Q, SatTempGuess[i], QualityGuess[i]);
                }
            }

            //Inlet Conditions, pass temperature from CondOut as a guess
            BrazedPlate.Inputs.FluidFlowVolumetric = WaterEntering.VolumetricFlowRateGallonsPerMinute;
            // Same create-or-update pattern for the water inlet, fixed by pressure and temperature
            // with the entering fluid and its concentration.
            if (BrazedPlate.Inputs.FluidInlet == null)
            {
                BrazedPlate.Inputs.FluidInlet = new FluidPoint(WaterEntering.FluidName, WaterEntering.VolumetricConcentration, FluidPointInputOption.P_T, WaterEntering.Pressure, WaterEntering.Temperature);
            }
            else
            {
                BrazedPlate.Inputs.FluidInlet.UpdateConditions(FluidPointInputOption.P_T, WaterEntering.Pressure, WaterEntering.Temperature);
            }
            // Set before MainCalc on every call, independent of the actual water inlet
            // temperature.
            BrazedPlate.Inputs.FluidLeaving_F = 44; // need initial guess for bisectr


            //MAIN CALCULATION
            Outputs = BrazedPlate.MainCalc();

            // MainCalc has just replaced Outputs. For each circuit with flow, the outlet is fixed
            // by pressure and enthalpy: inlet pressure minus refrigerant loss, and inlet enthalpy
            // plus capacity per unit mass. E.g. 30000 Btu/hr over 600 lb/hr adds 50 Btu/lb, so an
            // inlet at 110 Btu/lb leaves at 160.
            for (int i = 0; i < BrazedPlate.Inputs.NCircuits; i++)
            {
                if (BrazedPlate.Inputs.MassFlowRef_LBMhour[i] > 0)
                {
                    if (Outputs.RefrigerantOutlet[i] == null)
                    {
                        Outputs.RefrigerantOutlet[i] = new FluidPoint(circuit0.RefrigerantEnteringConnection.RefrigerationStreamPoint.FluidName, FluidPointInputOption.P_H, BrazedPlate.Inputs.RefrigerantInlet[i].Pressure - Outputs.PressureLoss_ref[i], Outputs.CapacityPerCircuit[i] / BrazedPlate.Inputs.MassFlowRef_LBMhour[i] + BrazedPlate.Inputs.RefrigerantInlet[i].Enthalpy);
                    }
                    else
                    {
                        Outputs.RefrigerantOutlet[i].UpdateConditions(FluidPointInputOption.P_H, BrazedPlate.Inputs.RefrigerantInlet[i].Pressure - Outputs.PressureLoss_ref[i], Outputs.CapacityPerCircuit[i] / BrazedPlate.Inputs.MassFlowRef_LBMhour[i] + BrazedPlate.Inputs.RefrigerantInlet[i].Enthalpy);
                    }
                }
                else
                {
                    // With no flow the outlet is simply given the inlet point, which also keeps
                    // the capacity / mass-flow division out of this case.
                    Outputs.RefrigerantOutlet[i] = BrazedPlate.Inputs.RefrigerantInlet[i];
                }
            }
            //Output Values
            CapacityTotal_btuHR = Outputs.Capacity;

            // Update RefrigerationCircuit Values
            circuit0.CapacityTotal = Outputs.CapacityPerCircuit[0];
            // The leaving point starts as CopyOf of the entering point so it carries the
            // refrigerant and flow, then its pressure and enthalpy come from MainCalc's outlet;
            // the leaving connection itself must already exist.
            circuit0.RefrigerantLeavingConnection.RefrigerationStreamPoint = circuit0.RefrigerantEnteringConnection.RefrigerationStreamPoint.CopyOf();
            circuit0.RefrigerantLeavingConnection.RefrigerationStreamPoint.UpdateConditions(FluidPointInputOption.P_H, Outputs.RefrigerantOutlet[0].Pressure, Outputs.RefrigerantOutlet[0].Enthalpy);

            if (HasSecondCircuit)
            {
                // The second circuit is updated the same way, only when it was present in
                // RefrigerationCircuits.
                circuit1.CapacityTotal = Outputs.CapacityPerCircuit[1];
                circuit1.RefrigerantLeavingConnection.RefrigerationStreamPoint = circuit1.RefrigerantEnteringConnection.RefrigerationStreamPoint.CopyOf();
                circuit1.RefrigerantLeavingConnection.RefrigerationStreamPoint.UpdateConditions(FluidPointInputOption.P_H, Outputs.RefrigerantOutlet[1].Pressure, Outputs.RefrigerantOutlet[1].Enthalpy);
            }
            //PLTES Water Outlet
            WaterLeaving = WaterEntering.CopyOf();
            // Water leaves at MainCalc's leaving temperature and at the inlet pressure less the
            // water-side loss.
            WaterLeaving.UpdateConditions(FluidPointInputOption.P_T, WaterEntering.Pressure - Outputs.PressureLoss_fluid, Outputs.LeavingFluidTemp);
        }

        /// <summary>
        /// Converts dataset to calculation inputs
        /// </summary>
        /// <returns></returns>
        private ModelInputs InitializeBrazedPlate()
        {
            // A new ModelInputs is built each call, so nothing from an earlier run survives except
            // what CalculateBrazedPlate or CalculateBPHXPressureDrop_psi writes afterwards. Every
            // geometry value is taken from HeatExchangerGeometry, while plate material and
            // InputScheme are fixed here.
            ModelInputs Inputs = new ModelInputs
            {
                Type = HeatExchangerType.BrazedPlate,               // [-]
                InputScheme = 1,                                    // [-]
                PlateMaterial = "stainless_steel",                  // [-]
                Angle = HeatExchangerGeometry.ChevronAngle,                    // [degree]
                plate_length_inch = HeatExchangerGeometry.PlateLength_in,          // [inch]
                plate_width_inch = HeatExchangerGeometry.PlateWidth_in,         // [inch]
                plate_thickness_inch = HeatExchangerGeometry.PlateThickness_in,      // [inch]
                plate_pitch_inch = HeatExchangerGeometry.PlatePitch_in,       // [inch]
                n_plates = HeatExchangerGeometry.NumberOfPlates,                         // [-] 
                Area_heatTransfer_in2 = HeatExchangerGeometry.HXAreaPerPlate,   // [inch]
                Phi = HeatExchangerGeometry.SurfaceEnhancementFactor,                          // [-]
                NCircuits = HeatExchangerGeometry.NumberOfCircuits
            };

            // Resize RefrigerantInlet to NCircuits
            Array.Resize(ref Inputs.RefrigerantInlet, Inputs.NCircuits);

            // After the resize RefrigerantInlet has exactly NCircuits slots; Array.Resize creates
            // the array when it was null, and any slot it adds is null, which CalculateBrazedPlate
            // checks for.
            return Inputs;
        }

        #endregion

        #region BPHX

        /// <summary>
        /// Alternative to the CoilMain path: runs MainCalcBPHX and copies its results into the
        /// capacities, each circuit's leaving state, WaterLeaving and the water pressure drop.
        /// Sensible capacity is set equal to total and latent to zero.
        /// </summary>
        private void CalculateBrazedPlate2()
        {
            //Call Main Calculation
            CoilOutputs Out = MainCalcBPHX();

            //convert output values

            CapacityTotal_btuHR = Out.Capacity;
            CapacitySensible_btuHR = Out.Capacity;
            CapacityLatent_btuHR = 0;

            // Loops over the geometry's circuit count and indexes RefrigerationCircuits by it, so
            // the list must hold at least NumberOfCircuits entries; Load keeps the two equal.
            for (int i = 0; i < HeatExchangerGeometry.NumberOfCircuits; i++)
            {
                // Leaving point: mass flow from the solver's mdot_ref, pressure equal to entering
                // pressure minus refrigerant loss, and enthalpy equal to entering enthalpy plus
                // circuit capacity over entering mass flow. For example, 12000 Btu/hr over 400
                // lb/hr adds 30 Btu/lb.
                RefrigerationCircuits[i].RefrigerantLeavingConnection.RefrigerationStreamPoint = new FluidStreamPoint(FluidStreamFlowInputOption.MassFlowRate, Out.mdot_ref[i], RefrigerationCircuits[i].RefrigerantEnteringConnection.RefrigerationStreamPoint.FluidName, FluidPointInputOption.P_H, RefrigerationCircuits[i].RefrigerantEnteringConnection.RefrigerationStreamPoint.Pressure - Out.PressureLoss_ref[i], Out.CapacityPerCircuit[i] / RefrigerationCircuits[i].RefrigerantEnteringConnection.RefrigerationStreamPoint.MassFlowRatePoundsPerHour + RefrigerationCircuits[i].RefrigerantEnteringConnection.RefrigerationStreamPoint.Enthalpy);
                RefrigerationCircuits[i].CapacityTotal = Out.CapacityPerCircuit[i];
            }
            WaterLeaving = WaterEntering.CopyOf();
            // Water leaves at the temperature MainCalcBPHX derived from its energy balance and at
            // the inlet pressure less the Darcy loss it returned.
            WaterLeaving.UpdateConditions(FluidPointInputOption.P_T, WaterEntering.Pressure - Out.PressureLoss_fluid, Out.LeavingFluidTemp);

            PressureDropWaterSide_psi = Out.PressureLoss_fluid;
            PressureDropWaterSide_ft = PressureDropWaterSide_psi * 2.3066588184540944; // convert psi to ft water
        }

        /// <summary>
        /// subroutine for the main HX calculation
        /// </summary>
        internal CoilOutputs MainCalcBPHX()
        {
            // Inputs
            CoilOutputs Outputs = new CoilOutputs();
            // Converts inputs to SI, builds per-segment geometry, runs a segment solver, adds the
            // water pressure drop and leaving temperature, and returns everything converted back
            // to Btu/hr, psi and lb/hr. The plate length is split into 20 equal segments; the same
            // count sizes the per-segment areas in CalculateGeometry_SI and the solver's node
            // arrays.
            int iN_segments = 20;
            // Material name used only to look up plate conductivity through ConductivityOfMetal.
            string PlateMaterial = "stainless_steel";

            // adjustment factors
            double aFconvfactor1 = 1;
            // Adjustment factors of 1 leave water convection, refrigerant convection and water
            // pressure drop unscaled.
            double aFconvfactor2 = 1;
            double AFPressure = 1;
            // InputMethod 1 selects SolveSegmentsBP below and 2 selects
            // SolveSegmentsBP_FixedSuperHeat; any other value leaves Outputs as the empty
            // CoilOutputs created above.
            int InputMethod = 1; // switches between design and subcool
            // The list is rebuilt on every call with one 10 per circuit, so its length matches
            // NumberOfCircuits when the solvers index it.
            TargetSuperheat.Clear();
            for (int i = 0; i < HeatExchangerGeometry.NumberOfCircuits; i++)
            {
                TargetSuperheat.Add(10);
            }

            // replace old variables with newer ones from Platform
            double Rfo_BPHX_m = EngineeringConstants.UnitConversions.ConvertUnits(HeatExchangerGeometry.R_fo_IP, EngineeringConstants.Units.Hour_Square_Foot_DegreeFahrenheit_Per_BritishThermalUnitsIT, EngineeringConstants.Units.Watt_Per_Square_Meter_Kelvin, EngineeringConstants.UnitType.ThermalConductance);
            // Both fouling values from the geometry pass through ConvertUnits before entering
            // every segment's UA sum.
            double Rfi_BPHX_m = EngineeringConstants.UnitConversions.ConvertUnits(HeatExchangerGeometry.R_fi_IP, EngineeringConstants.Units.Hour_Square_Foot_DegreeFahrenheit_Per_BritishThermalUnitsIT, EngineeringConstants.Units.Watt_Per_Square_Meter_Kelvin, EngineeringConstants.UnitType.ThermalConductance);

            double[] mdotRef_kgs = new double[HeatExchangerGeometry.NumberOfCircuits];
            for (int i = 0; i < HeatExchangerGeometry.NumberOfCircuits; i++)
            {
                // lb/hr to kg/s by dividing by 3600 and multiplying by 0.45359237, e.g. 1000 lb/hr
                // becomes about 0.126 kg/s.
                mdotRef_kgs[i] = RefrigerationCircuits[i].RefrigerantEnteringConnection.RefrigerationStreamPoint.MassFlowRatePoundsPerHour * 0.0002777777777777778 * 0.45359237; // lb/hr to kg/s
            }
            // Water inlet temperature in Celsius; the leaving temperature is later found by
            // subtracting from it.
            double TiwPi = EngineeringConstants.UnitConversions.ConvertUnits(WaterEntering.Temperature, EngineeringConstants.Units.Degree_Longitude_Each, EngineeringConstants.Units.Degree_Celsius, EngineeringConstants.UnitType.Temperature);
            double RhoWater = EngineeringConstants.UnitConversions.ConvertUnits(WaterEntering.Density, EngineeringConstants.Units.Pound_Per_Cubic_Foot, EngineeringConstants.Units.Kilogram_Per_Cubic_Meter, EngineeringConstants.UnitType.Density);
            // gpm to kg/s: divide by 60, multiply by 0.0037854117839999997 m³ per gallon and by
            // density, e.g. 10 gpm at 1000 kg/m³ gives about 0.631 kg/s.
            double waterflowrate_kgs = WaterEntering.VolumetricFlowRateGallonsPerMinute * 0.016666666666666666 * 0.0037854117839999997 * RhoWater; // gpm to m3/s, times density

            // Find outlet enthalpy based on target superheat
            double[] h2sat = new double[HeatExchangerGeometry.NumberOfCircuits];
            // One scratch point, copied from circuit 0, is reused for every circuit. Each target
            // enthalpy is the state at the circuit's entering pressure and its saturation
            // temperature plus the target superheat (40 + 10 = 50), converted to J/kg. The solver
            // spreads the rise to this value evenly over the segments as its first guess.
            FluidStreamPoint temp1 = RefrigerationCircuits[0].RefrigerantEnteringConnection.RefrigerationStreamPoint.CopyOf();
            for (int i = 0; i < HeatExchangerGeometry.NumberOfCircuits; i++)
            {
                temp1.UpdateConditions(FluidPointInputOption.P_T, RefrigerationCircuits[i].RefrigerantEnteringConnection.RefrigerationStreamPoint.Pressure, RefrigerationCircuits[i].RefrigerantEnteringConnection.RefrigerationStreamPoint.SaturationTemperature + TargetSuperheat[i]);
                h2sat[i] = EngineeringConstants.UnitConversions.ConvertUnits(temp1.Enthalpy, EngineeringConstants.Units.BTU_IT_Per_Pound, EngineeringConstants.Units.Joule_Per_Kilogram, EngineeringConstants.UnitType.SpecificHeat);
            }

            //Geometry Calculations
            //convert primary heat exchanger geometry inputs
            BrazedPlateDetailedModelGeometrySIUnits Geometry = CalculateGeometry_SI(HeatExchangerGeometry,iN_segments);

            //Calculate Solver
            double k_chev = HeatExchangerPerformanceEngine.ConductivityOfMetal(PlateMaterial);

            // The solver works in SI and returns capacity in W and refrigerant losses in Pa, with
            // zeros for water loss and leaving temperature, which are computed here instead.
            if (InputMethod == 1)
            {
                Outputs = SolveSegmentsBP(iN_segments, h2sat, RefrigerationCircuits, mdotRef_kgs, WaterEntering, waterflowrate_kgs, Geometry.A_refside_segment_m2, Geometry.A_waterside_segment_m2, Geometry.A_c_ref_m2, Geometry.L_P_m, Geometry.bp_De_m, HeatExchangerGeometry.ChevronAngle, Geometry.A_c_w_m2, HeatExchangerGeometry.SurfaceEnhancementFactor, Rfi_BPHX_m, Rfo_BPHX_m, Geometry.delta_x_m, k_chev, HeatExchangerGeometry.NumberOfCircuits, Geometry.TotalArea_persegments_m2, aFconvfactor1, aFconvfactor2);
            }
            else if (InputMethod == 2)
            {
                Outputs = SolveSegmentsBP_FixedSuperHeat(iN_segments, h2sat, RefrigerationCircuits, mdotRef_kgs, WaterEntering, waterflowrate_kgs, Geometry.A_refside_segment_m2, Geometry.A_waterside_segment_m2, Geometry.A_c_ref_m2, Geometry.L_P_m, Geometry.bp_De_m, HeatExchangerGeometry.ChevronAngle, Geometry.A_c_w_m2, HeatExchangerGeometry.SurfaceEnhancementFactor, Rfi_BPHX_m, Rfo_BPHX_m, Geometry.delta_x_m, k_chev, HeatExchangerGeometry.NumberOfCircuits, Geometry.TotalArea_persegments_m2, aFconvfactor1, aFconvfactor2, TargetSuperheat);
            }

            int CalcMethod = 1;
            // Water-side pressure drop comes from the whole-plate Darcy correlation using mass
            // flow in kg/s, water cross-section, hydraulic diameter and full plate length; the
            // segment solver holds the water pressure constant.
            double DeltaPWater_Pa = HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate(waterflowrate_kgs, Geometry.A_c_w_m2, Geometry.bp_De_m, Geometry.L_P_m, HeatExchangerGeometry.ChevronAngle, HeatExchangerGeometry.SurfaceEnhancementFactor, CalcMethod, WaterEntering);

            // Leaving temperature from the energy balance: inlet temperature minus capacity over
            // mass flow times specific heat. E.g. a capacity of 10000 with a flow-times-cp product
            // of 2640 lowers the water by about 3.8 degrees.
            double LeavingWaterTemp = TiwPi - Outputs.Capacity / (waterflowrate_kgs * EngineeringConstants.UnitConversions.ConvertUnits(WaterEntering.SpecificHeat, EngineeringConstants.Units.Joule_Per_Kilogram_Kelvin, EngineeringConstants.Units.BTU_IT_Per_Pound_Fahrenheit, EngineeringConstants.UnitType.SpecificHeatPerKilogram));

            DeltaPWater_Pa *= AFPressure;

            // convert SI to IP
            double LeavingFluidTemp = EngineeringConstants.UnitConversions.ConvertUnits(LeavingWaterTemp, EngineeringConstants.Units.Degree_Celsius, EngineeringConstants.Units.Degree_Longitude_Each, EngineeringConstants.UnitType.Temperature);

            // Capacities go from W to Btu/hr, e.g. 1000 W becomes about 3412 Btu/hr. Both circuit
            // slots are read and written even for a single circuit, where SolveSegmentsBP leaves
            // the second slot at 0.
            double Capacity_btuhr = Outputs.Capacity * 3.412141285851795; // W to Btu/hr
            double CapacityPerCircuit1 = Outputs.CapacityPerCircuit[0] * 3.412141285851795;
            double CapacityPerCircuit2 = Outputs.CapacityPerCircuit[1] * 3.412141285851795;

            // Refrigerant and water pressure losses go from Pa to psi.
            double PressureDrop_SI_ref1 = Outputs.PressureLoss_ref[0] * 0.00014503773773020924; // Pa to psi
            double PressureDrop_SI_ref2 = Outputs.PressureLoss_ref[1] * 0.00014503773773020924;
            double PressureDrop_SI_w = DeltaPWater_Pa * 0.00014503773773020924;
            // kg/s to lb/hr by multiplying by 2.2046226218487757 and dividing by 1/3600, so 0.126
            // kg/s returns to about 1000 lb/hr.
            double RefMdot_kgs1 = Outputs.mdot_ref[0] * 2.2046226218487757 / 0.0002777777777777778; // kg/s to lb/hr
            double RefMdot_kgs2 = Outputs.mdot_ref[1] * 2.2046226218487757 / 0.0002777777777777778;

            // Outputs_SI receives the converted Btu/hr, psi and lb/hr values together with the
            // leaving temperature converted back from Celsius.
            CoilOutputs Outputs_SI = new CoilOutputs();

            Outputs_SI.Capacity = Capacity_btuhr;
            Outputs_SI.LeavingFluidTemp = LeavingFluidTemp;
            Outputs_SI.PressureLoss_fluid = PressureDrop_SI_w;
            Outputs_SI.PressureLoss_ref[0] = PressureDrop_SI_ref1;
            Outputs_SI.PressureLoss_ref[1] = PressureDrop_SI_ref2;
            Outputs_SI.mdot_ref[0] = RefMdot_kgs1;
            Outputs_SI.mdot_ref[1] = RefMdot_kgs2;
            Outputs_SI.CapacityPerCircuit[0] = CapacityPerCircuit1;
            Outputs_SI.CapacityPerCircuit[1] = CapacityPerCircuit2;

            return Outputs_SI;
        }

        /// <summary>
        /// Converts IP units to SI units for all inputs
        /// </summary>
        /// <param name="HeatExchangerGeometry"></param>
        /// <param name="nSegments"></param>
        /// <returns></returns>
        private static BrazedPlateDetailedModelGeometrySIUnits CalculateGeometry_SI(BrazedPlateDetailedModelGeometry HeatExchangerGeometry, double nSegments)
        {
            //returns
            BrazedPlateDetailedModelGeometrySIUnits Geometry_SI = new BrazedPlateDetailedModelGeometrySIUnits
            {
                //Convert to SI Units
                L_P_m = HeatExchangerGeometry.PlateLength_in * 0.0254,     //Plate Length, in to m
                w_p_m = HeatExchangerGeometry.PlateWidth_in * 0.0254,     //Plate Width, in to m
                p_m = HeatExchangerGeometry.PlatePitch_in * 0.0254,     //Plate Spacing = Pitch (for brazed heat exchangers), in to m
                delta_x_m = HeatExchangerGeometry.PlateThickness_in * 0.0254,     //Plate Thickness, in to m
                ChevronAngle = HeatExchangerGeometry.ChevronAngle,
                NumberOfCircuits = HeatExchangerGeometry.NumberOfCircuits,
                NumberOfPlates = HeatExchangerGeometry.NumberOfPlates,
                SurfaceEnhancementFactor = HeatExchangerGeometry.SurfaceEnhancementFactor,
                A_shf = HeatExchangerGeometry.HXAreaPerPlate * 0.00064516   //Convert in^2 to m^2
            };
            //Calculations
            Geometry_SI.b_m = Geometry_SI.p_m - Geometry_SI.delta_x_m; // gap between each plate

            // A stack of N plates leaves N − 1 channels between them.
            Geometry_SI.n_channels = Geometry_SI.NumberOfPlates - 1;

            // Water takes half the channels rounded up and refrigerant the rest: 20 plates give 19
            // channels, 10 for water and 9 for refrigerant; an even channel count splits equally.
            double temp9 = Geometry_SI.n_channels / 2.0;
            Geometry_SI.n_waterchannels = System.Convert.ToInt32(Math.Ceiling(temp9));
            Geometry_SI.n_refchannels = Geometry_SI.n_channels - Geometry_SI.n_waterchannels;

            // Refrigerant cross-section is per circuit, e.g. 9 channels × 2 mm gap × 0.1 m width =
            // 0.0018 m², or 0.0009 m² each for two circuits; the water cross-section is not
            // divided.
            Geometry_SI.A_c_ref_m2 = Geometry_SI.n_refchannels * Geometry_SI.b_m * Geometry_SI.w_p_m / Geometry_SI.NumberOfCircuits;
            Geometry_SI.A_c_w_m2 = Geometry_SI.n_waterchannels * Geometry_SI.b_m * Geometry_SI.w_p_m;
            Geometry_SI.A_c_channel_m2 = Geometry_SI.b_m * Geometry_SI.w_p_m;
            // Hydraulic diameter 2b / phi, the same form used in CalculateBPHXPressureDrop_psi.
            Geometry_SI.bp_De_m = 2 * Geometry_SI.b_m / Geometry_SI.SurfaceEnhancementFactor;

            // Each channel counts two plate faces of A_shf, and the total is split per circuit and
            // per segment. E.g. A_shf = 0.05 m² with 9 refrigerant channels, 1 circuit and 20
            // segments gives 0.05 × 2 × 9 / 20 = 0.045 m²; the water side with 10 channels gives
            // 0.05. nSegments is a double, so nothing truncates.
            Geometry_SI.A_refside_segment_m2 = Geometry_SI.A_shf * 2 * Geometry_SI.n_refchannels / HeatExchangerGeometry.NumberOfCircuits / nSegments;
            Geometry_SI.A_waterside_segment_m2 = Geometry_SI.A_shf * 2 * Geometry_SI.n_waterchannels / HeatExchangerGeometry.NumberOfCircuits / nSegments;
            // Area per segment per circuit counting all plates but the two ends: 20 plates give
            // 0.05 × 18 / 20 = 0.045 m² for one circuit; this is the A_s the segment routines pass
            // to the effectiveness functions.
            Geometry_SI.TotalArea_persegments_m2 = Geometry_SI.A_shf * (HeatExchangerGeometry.NumberOfPlates - 2) / nSegments / HeatExchangerGeometry.NumberOfCircuits;
            
            return Geometry_SI;
        }

        /// <summary>
        /// major BPHX subroutine for main energy caculation for the plate heat exchangers with one or multiple refrigerant circuits. 
        /// this version would be used when the water outlet temperature is not fixed. the loop guesses the water outlet temperature
        /// and will iterate to converge on a capacity.
        /// </summary>
        private static CoilOutputs SolveSegmentsBP(int N_segments, double[] h2, List<RefrigerationCircuit> refinlet, double[] mdot_r, IFluidPoint fluidinlet, double mdot_w, double As_ref, double As_water, double A_c_ref, double L_p, double De, double Beta, double A_c_w, double phi, double R_fi, double R_fo, double delta_x, double k_plate, int n_circuits, double A_s, double convection_correction1, double convection_correction2)
        {
            //define the outputs class
            CoilOutputs Outputs = new CoilOutputs();

            //set up the counter flow segments
            //variable to hold segment tracking
            int[,] circmap = new int[2, (N_segments + 1)];
            //this is initializing the values in the hold variable for the water
            int[] watermap = new int[N_segments + 1];
            //all temperature and pressures are being populated
            double[,] P = new double[2, (N_segments + 1)];
            // Node arrays run 0..N along the refrigerant path, with node 0 the refrigerant inlet
            // and node N the outlet. The first dimension is fixed at 2, so at most two circuits
            // fit. Tw and Pw are indexed by visit step j, with index 0 the water inlet.
            double[,] h = new double[2, (N_segments + 1)];
            double[,] T = new double[2, (N_segments + 1)];
            double[] Tw = new double[(N_segments + 1)];
            double[] Pw = new double[(N_segments + 1)];
            // Q[c, j] holds the heat of the segment visited at step j for circuit c; Capacity sums
            // these per circuit.
            double[,] Q = new double[2, (N_segments + 1)];
            double[] Capacity = new double[2];
            double deltahdummy;
            double[,] dp = new double[2, N_segments];

            //Convergence variables
            double convergencetol = 0.00001;
            // Caps the passes. store has maxiter slots and iter starts at 1, so store[0] stays 0
            // and the loop exits at iter 39 before writing past the end.
            int maxiter = 40; //number of iterations it will go through, but normal is about 6-8....
            double[] store = new double[maxiter];
            // Each segment covers an equal share of plate length, used in the refrigerant
            // pressure-drop calls.
            double length_segment = L_p / N_segments;
            double deltaH1;
            double CpWater = 0;

            //Initialize the variables for heat exchanger
            //set up enthalpy and pressure for the refrigerant inlet
            //at this point we know inlet conditions for refrigerant side from partial array, water side from temperature and inlet pressure
            for (int c = 0; c < n_circuits; c++)
            {
                // circmap turns visit step j into segment number N − j + 1: with 20 segments, step
                // 1 is refrigerant segment 20 (its outlet end) and step 20 is segment 1. Water
                // enters at step 1, so it meets the refrigerant outlet first, giving a counterflow
                // layout. Every node's pressure starts at the inlet pressure in Pa.
                for (int j = 1; j < (N_segments + 1); j++)
                {
                    circmap[c, j] = N_segments - (j - 1);
                    watermap[j] = N_segments - (j - 1);
                    P[c, j] = refinlet[c].RefrigerantEnteringConnection.RefrigerationStreamPoint.Pressure * 6894.757293168361; // to Pa
                }
                // Node 0 fixes the refrigerant inlet, enthalpy in J/kg and pressure in Pa; these
                // never change during iteration.
                h[c, 0] = EngineeringConstants.UnitConversions.ConvertUnits(refinlet[c].RefrigerantEnteringConnection.RefrigerationStreamPoint.Enthalpy, EngineeringConstants.Units.BTU_IT_Per_Pound, EngineeringConstants.Units.Joule_Per_Kilogram, EngineeringConstants.UnitType.SpecificHeat);// to J/kg
                P[c, 0] = refinlet[c].RefrigerantEnteringConnection.RefrigerationStreamPoint.Pressure * 6894.757293168361; // to Pa
            }
            for (int c = 0; c < n_circuits; c++)
            {
                for (int j = 1; j < (N_segments + 1); j++)
                {
                    // The first guess spreads the rise from inlet enthalpy to target h2 evenly.
                    // For example, inlet 250000 and h2 410000 J/kg over 20 segments gives steps of
                    // 8000 J/kg, so node 10 starts at 330000.
                    h[c, j] = (h2[c] - EngineeringConstants.UnitConversions.ConvertUnits(refinlet[c].RefrigerantEnteringConnection.RefrigerationStreamPoint.Enthalpy, EngineeringConstants.Units.BTU_IT_Per_Pound, EngineeringConstants.Units.Joule_Per_Kilogram, EngineeringConstants.UnitType.SpecificHeat)) / N_segments + h[c, j - 1];
                }
            }

            //Set up Water Side Initial Conditions
            Tw[0] = EngineeringConstants.UnitConversions.ConvertUnits(fluidinlet.Temperature, EngineeringConstants.Units.Degree_Longitude_Each, EngineeringConstants.Units.Degree_Celsius, EngineeringConstants.UnitType.Temperature);
            // Water inlet pressure in Pa; Pw[0] and Tw[0] stay fixed while the rest of the water
            // profile is recomputed each pass.
            Pw[0] = fluidinlet.Pressure * 6894.757293168361; //to Pa
            // iter starts at 1 so the first pass has no predecessor and its convergence value is
            // forced to 1, guaranteeing at least two passes.
            int iter = 1;
            // Properties of every circuit are evaluated with circuit 0's refrigerant.
            FluidType FluidType1 = refinlet[0].RefrigerantEnteringConnection.RefrigerationStreamPoint.FluidName;
            //set up the iteration loop to calculate each segment
            do
            {
                // Per-pass totals restart at zero; deltaH1 collects the heat of all circuits and
                // is the quantity tested for convergence.
                deltaH1 = 0;
                Capacity[0] = 0;
                Capacity[1] = 0;

                //this section fills out all the segments, counting from outlet to inlet, because that's what is needed for pressures on the refrigerant side
                for (int j = 1; j < (N_segments + 1); j++)
                {
                    // For the segment visited at step j, the refrigerant state at its upstream
                    // node circmap − 1 sets the regime and properties, while the water state
                    // reached after the previous step sets the water side.
                    for (int c = 0; c < n_circuits; c++)
                    {
                        // Min Conditions
                        FluidPoint temp1 = new FluidPoint(FluidType1, FluidPointInputOption.P_H, P[c, circmap[c, j] - 1] * 0.00014503773773020924, EngineeringConstants.UnitConversions.ConvertUnits(h[c, (circmap[c, j] - 1)], EngineeringConstants.Units.Joule_Per_Kilogram, EngineeringConstants.Units.BTU_IT_Per_Pound, EngineeringConstants.UnitType.SpecificHeat));
                        // The inlet state comes from the current pressure and enthalpy at the
                        // upstream node, converted back to psi and Btu/lb for the property call.
                        double quality_in = temp1.Quality;

                        //Use the same inlet pressure for all refrigerant circuits and correct temperature later
                        IFluidPoint wateratm = fluidinlet.CopyOf();
                        // Water properties are taken at the temperature reached after the previous
                        // step, so cp and the film coefficient follow the water along the plate.
                        wateratm.UpdateConditions(FluidPointInputOption.P_T, Pw[j - 1] * 0.00014503773773020924, EngineeringConstants.UnitConversions.ConvertUnits(Tw[j - 1], EngineeringConstants.Units.Degree_Celsius, EngineeringConstants.Units.Degree_Longitude_Each, EngineeringConstants.UnitType.Temperature));
                        double DynamicViscosityWater = EngineeringConstants.UnitConversions.ConvertUnits(wateratm.Viscosity, EngineeringConstants.Units.Micropascal_Second_At_0Degree_Celsius, EngineeringConstants.Units.Pascals, EngineeringConstants.UnitType.Viscosity);
                        double ConductivityWater = EngineeringConstants.UnitConversions.ConvertUnits(wateratm.Conductivity, EngineeringConstants.Units.Watts_Per_Meter_Kelvin, EngineeringConstants.Units.BTU_IT_Per_Hour_Foot_DegreeFahrenheit, EngineeringConstants.UnitType.Conductivity);
                        CpWater = EngineeringConstants.UnitConversions.ConvertUnits(wateratm.SpecificHeat, EngineeringConstants.Units.Joule_Per_Kilogram_Kelvin,EngineeringConstants.Units.BTU_IT_Per_Pound_Fahrenheit,EngineeringConstants.UnitType.SpecificHeatPerKilogram);
                        double PrWater = wateratm.Prandtl;
                        // The water film coefficient uses the whole water cross-section and the
                        // full water mass flow.
                        double h_w_i = HeatExchangerPerformanceEngine.FluidConvectionWannirachchisMethod(mdot_w, De, A_c_w, DynamicViscosityWater, PrWater, ConductivityWater, Beta, phi, convection_correction1);
                        // Brine correction raises the coefficient by 0.5 % per unit of mass
                        // concentration, e.g. 20 gives a factor of 1.10.
                        h_w_i = h_w_i * (1 + 0.005 * wateratm.MassConcentration);

                        // Refrigerant temperature for the driving difference is the saturation
                        // temperature when two-phase and the actual temperature otherwise, stored
                        // in Celsius in T at the upstream node.
                        double real_condtemp = EngineeringConstants.UnitConversions.ConvertUnits(temp1.Temperature, EngineeringConstants.Units.Degree_Longitude_Each, EngineeringConstants.Units.Degree_Celsius, EngineeringConstants.UnitType.Temperature);
                        if (temp1.State == FluidState.TwoPhase)
                        {
                            real_condtemp = EngineeringConstants.UnitConversions.ConvertUnits(temp1.SaturationTemperature, EngineeringConstants.Units.Degree_Longitude_Each, EngineeringConstants.Units.Degree_Celsius, EngineeringConstants.UnitType.Temperature);
                        }
                        T[c, circmap[c, j] - 1] = real_condtemp;

                        // Quality above 0.999 or superheated vapor is treated as single-phase
                        // vapor with counterflow effectiveness; everything else goes to the
                        // two-phase branch.
                        if (quality_in > .999 || temp1.State == FluidState.SuperHeatedVapor)
                        {
                            if (temp1.State == FluidState.TwoPhase)
                            {
                                // A nearly dry two-phase point is replaced by saturated vapor at
                                // the same pressure so vapor properties are read.
                                temp1 = new FluidPoint(FluidType1, FluidPointInputOption.P_Q, P[c, circmap[c, j] - 1] * 0.00014503773773020924, 1);
                            }
                            double DynamicViscosityRef = EngineeringConstants.UnitConversions.ConvertUnits(temp1.Viscosity, EngineeringConstants.Units.Micropascal_Second_At_0Degree_Celsius, EngineeringConstants.Units.Pascals, EngineeringConstants.UnitType.Viscosity);
                            double PrRef = temp1.Prandtl;
                            double ConductivityRef = EngineeringConstants.UnitConversions.ConvertUnits(temp1.Conductivity, EngineeringConstants.Units.Watts_Per_Meter_Kelvin, EngineeringConstants.Units.BTU_IT_Per_Hour_Foot_DegreeFahrenheit, EngineeringConstants.UnitType.Conductivity);
                            double CpRef = EngineeringConstants.UnitConversions.ConvertUnits(temp1.SpecificHeat, EngineeringConstants.Units.Joule_Per_Kilogram_Kelvin, EngineeringConstants.Units.BTU_IT_Per_Pound_Fahrenheit, EngineeringConstants.UnitType.SpecificHeatPerKilogram);
                            // The refrigerant coefficient uses the per-circuit cross-section and
                            // this circuit's mass flow; the UA sum that follows adds both films,
                            // plate conduction and the fouling terms in series.
                            double h_r_i = HeatExchangerPerformanceEngine.FluidConvectionWannirachchisMethod(mdot_r[c], De, A_c_ref, DynamicViscosityRef, PrRef, ConductivityRef, Beta, phi, convection_correction2);

                            //UA_overall calculation
                            double UAtot = 1 / (1 / h_r_i + 1 / h_w_i + delta_x / k_plate + R_fi + R_fo / As_water);
                            //calculate the outlet of segment j
                            //has to capture the potential solvability issue
                            EffectivenessOutputs EffOut = new EffectivenessOutputs();
                            // With zero refrigerant flow the effectiveness is forced to 0 and Cmin
                            // keeps its default, so this circuit adds no heat in the segment.
                            if (mdot_r[c] > 0)
                            {
                                EffOut = HeatExchangerPerformanceEngine.EffectivenessCounterflow(mdot_w, mdot_r[c], CpWater, CpRef, UAtot, A_s);
                            }
                            else
                            {
                                EffOut.effectiveness = 0;
                            }
                            // Maximum possible heat is Cmin times the water-minus-refrigerant
                            // difference, e.g. Cmin 500 W/K with water at 12 °C and refrigerant at
                            // 5 °C gives 3500 W.
                            double Qmax = EffOut.Cmin * (Tw[j - 1] - real_condtemp);

                            // A negative difference is clamped to 0, so this branch only moves
                            // heat from water into refrigerant; refrigerant warmer than the water
                            // yields zero for the segment.
                            if (Qmax < 0)
                            {
                                Qmax = 0;
                            }
                            // Segment heat is effectiveness times that maximum, e.g. 0.6 × 3500 =
                            // 2100 W.
                            Q[c, j] = Qmax * EffOut.effectiveness;

                        }
                        else // two-phase segment
                        {
                            // The two-phase film coefficient is evaluated at saturated liquid at
                            // the node pressure.
                            temp1 = new FluidPoint(FluidType1, FluidPointInputOption.P_Q, P[c, circmap[c, j] - 1] * 0.00014503773773020924, 0);
                            double h_r_i = HeatExchangerPerformanceEngine.FluidConvectionAyubTwoPhaseRefrigerant(mdot_r[c], De, Beta, temp1, L_p, A_c_ref, convection_correction2);
                            //calc UA overall
                            double UAtot = 1 / (1 / h_r_i + 1 / h_w_i + delta_x / k_plate + R_fi + R_fo / As_water);
                            // Phase-change effectiveness; the maximum heat below uses the water
                            // capacity rate mdot_w × CpWater alone.
                            double EffOut = HeatExchangerPerformanceEngine.EffectivenessPhaseChange(mdot_w, CpWater, mdot_r[c], UAtot, A_s).effectiveness;

                            // This value already includes the effectiveness, e.g. effectiveness
                            // 0.5, water rate 2500 and a 7-degree difference give 8750.
                            double Qmax = EffOut * mdot_w * CpWater * (Tw[(j - 1)] - real_condtemp);
                            if (Qmax < 0)
                            {
                                Qmax = 0;
                            }
                            // The enthalpy the refrigerant would reach if all of that heat stayed
                            // in two-phase flow; with no heat or no flow it stays at the node
                            // value.
                            double new_h = 0;
                            if (Qmax > 0 && mdot_r[c] > 0)
                            {
                                new_h = h[c, (circmap[c, j] - 1)] + Qmax / mdot_r[c];
                            }
                            else
                            {
                                new_h = h[c, (circmap[c, j] - 1)];
                            }
                            // Saturated-vapor enthalpy at the node pressure, in J/kg, marks where
                            // the segment would dry out.
                            temp1 = new FluidPoint(FluidType1, FluidPointInputOption.P_Q, P[c, circmap[c, j] - 1] * 0.00014503773773020924, 1);
                            double h0test = EngineeringConstants.UnitConversions.ConvertUnits(temp1.Enthalpy, EngineeringConstants.Units.BTU_IT_Per_Pound, EngineeringConstants.Units.Joule_Per_Kilogram, EngineeringConstants.UnitType.SpecificHeat);
                            //Max Capacity possible
                            if (new_h > h0test)
                            {
                                // If the proposed enthalpy passes saturation, Xv is the share of
                                // the rise still in two-phase. For example, inlet 380000,
                                // saturation 400000 and proposed 420000 J/kg give Xv = 0.5, so the
                                // heat becomes half the two-phase value plus half the vapor
                                // counterflow value.
                                double Xv = (h0test - h[c, (circmap[c, j] - 1)]) / (new_h - h[c, (circmap[c, j] - 1)]);
                                // Saturated-vapor viscosity, Prandtl number and conductivity from
                                // temp1 feed the vapor film coefficient computed next.
                                DynamicViscosityWater = EngineeringConstants.UnitConversions.ConvertUnits(temp1.Viscosity, EngineeringConstants.Units.Micropascal_Second_At_0Degree_Celsius, EngineeringConstants.Units.Pascals, EngineeringConstants.UnitType.Viscosity);
                                PrWater = temp1.Prandtl;
                                ConductivityWater = EngineeringConstants.UnitConversions.ConvertUnits(temp1.Conductivity, EngineeringConstants.Units.Watts_Per_Meter_Kelvin, EngineeringConstants.Units.BTU_IT_Per_Hour_Foot_DegreeFahrenheit, EngineeringConstants.UnitType.Conductivity);
                                double CpRef = EngineeringConstants.UnitConversions.ConvertUnits(temp1.SpecificHeat, EngineeringConstants.Units.Joule_Per_Kilogram_Kelvin, EngineeringConstants.Units.BTU_IT_Per_Pound_Fahrenheit, EngineeringConstants.UnitType.SpecificHeatPerKilogram);

                                h_r_i = HeatExchangerPerformanceEngine.FluidConvectionWannirachchisMethod(mdot_r[c], De, A_c_ref, DynamicViscosityWater, PrWater, ConductivityWater, Beta, phi, convection_correction2);
                                UAtot = 1 / (1 / h_r_i + 1 / h_w_i + delta_x / k_plate + R_fi + R_fo / As_water);
                                EffectivenessOutputs EffOutSinglePhase = HeatExchangerPerformanceEngine.EffectivenessCounterflow(mdot_w, mdot_r[c], CpWater, CpRef, UAtot, A_s);
                                // The vapor part uses the same clamped Cmin ×
                                // temperature-difference form as the vapor branch.
                                double Qmax1 = EffOutSinglePhase.Cmin * (Tw[j - 1] - real_condtemp);
                                if (Qmax1 < 0)
                                {
                                    Qmax1 = 0;
                                }
                                double Qsp = EffOutSinglePhase.effectiveness * Qmax1;
                                Q[c, j] = Qmax * Xv + (1 - Xv) * Qsp;
                            }
                            else
                            {
                                // The segment stays two-phase throughout, so the phase-change heat
                                // stands as is.
                                Q[c, j] = Qmax;
                            }
                        }

                    }
                    //this is where all of the capacities are being summed
                    double maxqdum = 0;
                    // All circuits share one water stream, so their segment heats are added, and
                    // the water for the next step drops by that sum over mdot_w × CpWater. For
                    // example, 2100 over 2500 lowers it by 0.84 degrees; CpWater is the value from
                    // the last circuit's property call.
                    for (int c = 0; c < n_circuits; c++)
                    {
                        maxqdum = maxqdum + Q[c, j];  // refrigerant max
                    }
                    //Tw is changed here, right after the loop is complete
                    Tw[j] = Tw[j - 1] - maxqdum / mdot_w / CpWater; //assumes all of W is available to heat phase change

                    // Circuit 1's slot is summed even with a single circuit, where Q[1, j] stays
                    // 0.
                    Capacity[0] = Capacity[0] + Q[0, j];
                    Capacity[1] = Capacity[1] + Q[1, j];

                    // deltaH1 accumulates the heat of every circuit over every segment, the number
                    // compared between passes.
                    deltaH1 = deltaH1 + maxqdum;
                    //update the extra capacity variable and pressures
                    for (int c = 0; c < n_circuits; c++)
                    {
                        // The downstream node's enthalpy becomes upstream enthalpy plus heat over
                        // mass flow. When segment k is updated, node k − 1 has not yet been
                        // updated in this pass, so a change near the inlet reaches later nodes
                        // only in later passes. The zero-flow case adds Q directly, keeping the
                        // division out.
                        if (mdot_r[c] == 0)
                        {
                            h[c, circmap[c, j]] = h[c, circmap[c, j] - 1] + Q[c, j];
                        }
                        else
                        {
                            h[c, circmap[c, j]] = h[c, circmap[c, j] - 1] + Q[c, j] / mdot_r[c];
                        }
                    }
                    //pressure drop for water
                    double dp_w = 0;
                    // Water pressure carries through unchanged because dp_w is 0 for every
                    // segment; the water-side loss is computed once by the caller.
                    Pw[j] = Pw[j - 1] - dp_w;
                }

                //this sets up the iteration counting from inlet to outlet for the refrigerant
                for (int j = 1; j < (N_segments + 1); j++)
                {
                    // The second sweep runs in refrigerant flow order, node 0 to N, marching
                    // pressure with the enthalpies just found.
                    for (int c = 0; c < n_circuits; c++)
                    {
                        // Min Conditions
                        FluidPoint temp2 = new FluidPoint(FluidType1, FluidPointInputOption.P_Q, P[c, j - 1] * 0.00014503773773020924, 1);
                        // Saturated-vapor enthalpy at the upstream node pressure separates vapor
                        // from two-phase flow when choosing the friction regime.
                        double h_out = EngineeringConstants.UnitConversions.ConvertUnits(temp2.Enthalpy, EngineeringConstants.Units.BTU_IT_Per_Pound, EngineeringConstants.Units.Joule_Per_Kilogram, EngineeringConstants.UnitType.SpecificHeat);
                        //Pressure drop iteration
                        double Press_drop = 0;
                        temp2 = new FluidPoint(FluidType1, FluidPointInputOption.P_H, P[c, j - 1] * 0.00014503773773020924, EngineeringConstants.UnitConversions.ConvertUnits(h[c, j - 1], EngineeringConstants.Units.Joule_Per_Kilogram, EngineeringConstants.Units.BTU_IT_Per_Pound, EngineeringConstants.UnitType.SpecificHeat));
                        // Upstream already above saturated vapor: the whole segment is vapor,
                        // regime 1.
                        if (h[c, j - 1] > h_out)
                        {
                            int iFlowRegime = 1;
                            Press_drop = HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate(mdot_r[c], A_c_ref, De, length_segment, Beta, phi, iFlowRegime, temp2);
                        }
                        else if (h[c, j] > h_out)
                        {
                            // The segment crosses saturation, so the two-phase share of its length
                            // gets regime 2 friction and the rest gets vapor friction.
                            int iFlowRegime = 2;
                            double dRef_twoPhase = HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate(mdot_r[c], A_c_ref, De, length_segment, Beta, phi, iFlowRegime, temp2);
                            // h_ratio is the two-phase share by enthalpy: upstream 395000,
                            // saturation 400000 and downstream 410000 J/kg give 1/3. A third of
                            // the two-phase loss is taken, and the vapor part covers the other two
                            // thirds of the length, starting at p_ribbon.
                            double h_ratio = (h_out - h[c, j - 1]) / (h[c, j] - h[c, j - 1]);
                            double dp_2phase = h_ratio * dRef_twoPhase;
                            double p_ribbon = P[c, j - 1] - dp_2phase;
                            double length_vapor = length_segment * (1 - h_ratio);
                            iFlowRegime = 1;
                            // The vapor remainder is evaluated as saturated vapor at p_ribbon,
                            // converted from Pa to psi for the property call.
                            temp2 = new FluidPoint(FluidType1, FluidPointInputOption.P_Q, p_ribbon * 0.00014503773773020924, 1); // this unit need to be in imperial units
                            double dRef_vapor = HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate(mdot_r[c], A_c_ref, De, length_vapor, Beta, phi, iFlowRegime, temp2);
                            Press_drop = dp_2phase + dRef_vapor;
                        }
                        else
                        {
                            // Both ends below saturated vapor: the whole segment uses two-phase
                            // friction.
                            int iFlowRegime = 2;
                            Press_drop = HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate(mdot_r[c], A_c_ref, De, length_segment, Beta, phi, iFlowRegime, temp2);
                        }
                        // Downstream pressure is upstream minus the segment loss; these pressures
                        // feed the next pass's property lookups.
                        P[c, j] = P[c, j - 1] - Press_drop;
                        dp[c, j - 1] = Press_drop;
                    }
                }
                // Relative change in total heat between passes, e.g. 10000 then 10000.05 gives
                // 5e-6, under the 1e-5 tolerance, so the loop stops.
                store[iter] = deltaH1;
                if (iter > 1)
                {
                    deltahdummy = Math.Abs(store[iter] - store[iter - 1]) / (store[iter - 1]);
                }
                else { deltahdummy = 1; }
                //this is here to avoid an infinite loop, break will kick us out if we look the max iterations we wanted
                //if iter is the same as maxiter, then it will get kicked out and go to the next portion of the code that handles convergance
                if (iter >= maxiter - 1)
                {
                    // Reached at iter 39 with maxiter 40, leaving the convergence value above
                    // tolerance so the averaging below applies.
                    break;
                }
                iter = iter + 1;
            } while (deltahdummy > convergencetol);

            //final calculation of Q if it has not converged
            double final1 = 0;
            // When passes did not settle, capacity is the mean of the last five stored totals,
            // store[39] down to store[35]. num_used ends at 4, so the divisor is 5. Per-circuit
            // capacities keep the last pass's values and are not averaged.
            if (deltahdummy > convergencetol)
            {
                int num_used = 0;
                for (int j = 0; j < 5; j++)
                {
                    final1 = final1 + store[(maxiter) - 1 - j];
                    num_used = j;
                }
                deltaH1 = final1 / (num_used + 1);
            }

            // Capacity is in W; water loss and leaving temperature are returned as 0 for the
            // caller to fill. Refrigerant loss is inlet-node pressure minus outlet-node pressure
            // in Pa, read for both slots.
            Outputs.Capacity = deltaH1;
            Outputs.PressureLoss_fluid = 0;
            Outputs.PressureLoss_ref[0] = P[0, 0] - P[0, N_segments];
            Outputs.PressureLoss_ref[1] = P[1, 0] - P[1, N_segments];

            Outputs.LeavingFluidTemp = 0;
            Outputs.CapacityPerCircuit[0] = Capacity[0];
            Outputs.CapacityPerCircuit[1] = Capacity[1];
            return Outputs;
        }

        /// <summary>
        /// major BPHX subroutine for main energy caculation for the plate heat exchangers with one or multiple refrigerant circuits. 
        /// this version would be used when the water outlet temperature is not fixed. the loop guesses the water outlet temperature
        /// and will iterate to converge on a capacity. Difference between this sub and the original one is the iteration to get the inlet to each segment.
        /// </summary>
        private static CoilOutputs SolveSegmentsBP_Original(int N_segments, double[] h2, List<RefrigerationCircuit> refinlet, double[] mdot_r, IFluidPoint fluidinlet, double mdot_w, double As_ref, double As_water, double A_c_ref, double L_p, double De, double Beta, double A_c_w, double phi, double R_fi, double R_fo, double delta_x, double k_plate, int n_circuits, double A_s, double convection_correction1, double convection_correction2)
        {
            // Same counterflow scheme as SolveSegmentsBP, but held in segment objects: each
            // refrigerant and water segment owns inlet and outlet points plus SI copies of
            // pressure, enthalpy or temperature. Segment 0 of each chain is a zero-length inlet
            // whose inlet and outlet are the same state.
            CoilOutputs Outputs = new CoilOutputs();
            HeatExchangerRefrigerantCircuit Refrigerant0 = new HeatExchangerRefrigerantCircuit();
            HeatExchangerRefrigerantCircuit Refrigerant1 = new HeatExchangerRefrigerantCircuit();
            HeatExchangerWaterSegments Water = new HeatExchangerWaterSegments();
            
            Refrigerant0.CircuitID = 0;
            Refrigerant1.CircuitID = 1;

            // Step of the initial enthalpy ramp in Btu/lb: target h2 converted back from J/kg,
            // minus inlet enthalpy, over N_segments.
            double deltahdummy1 = (EngineeringConstants.UnitConversions.ConvertUnits(h2[0], EngineeringConstants.Units.Joule_Per_Kilogram, EngineeringConstants.Units.BTU_IT_Per_Pound, EngineeringConstants.UnitType.SpecificHeat) - refinlet[0].RefrigerantEnteringConnection.RefrigerationStreamPoint.Enthalpy) / N_segments;

            // Builds N + 1 segments for circuit 0: segment i ends at inlet enthalpy plus i steps,
            // all at inlet pressure, and starts from the previous segment's outlet. With 5 Btu/lb
            // steps, segment 3 runs from inlet + 10 to inlet + 15.
            for (int i = 0; i < N_segments + 1; i++)
            {
                HeatExchangerRefrigerantSegment RefrigerantSegment = new HeatExchangerRefrigerantSegment
                {
                    ID = i,
                    Outlet = new FluidPoint(refinlet[0].RefrigerantEnteringConnection.RefrigerationStreamPoint.FluidName, FluidPointInputOption.P_H, refinlet[0].RefrigerantEnteringConnection.RefrigerationStreamPoint.Pressure, refinlet[0].RefrigerantEnteringConnection.RefrigerationStreamPoint.Enthalpy + deltahdummy1 * i)
                };
                RefrigerantSegment.OutletPressure_SI = RefrigerantSegment.Outlet.Pressure * 6894.757293168361;
                RefrigerantSegment.OutletEnthalpy_SI = EngineeringConstants.UnitConversions.ConvertUnits(RefrigerantSegment.Outlet.Enthalpy, EngineeringConstants.Units.BTU_IT_Per_Pound, EngineeringConstants.Units.Joule_Per_Kilogram, EngineeringConstants.UnitType.SpecificHeat);
                RefrigerantSegment.MassFlow_SI = mdot_r[0];
                if (i == 0)
                {
                    RefrigerantSegment.Inlet = RefrigerantSegment.Outlet.CopyOf();
                }
                else
                {
                    RefrigerantSegment.Inlet = Refrigerant0[Refrigerant0.Count - 1].Outlet.CopyOf();
                }
                RefrigerantSegment.InletPressure_SI = RefrigerantSegment.Inlet.Pressure * 6894.757293168361;
                RefrigerantSegment.InletEnthalpy_SI = EngineeringConstants.UnitConversions.ConvertUnits(RefrigerantSegment.Inlet.Enthalpy, EngineeringConstants.Units.BTU_IT_Per_Pound, EngineeringConstants.Units.Joule_Per_Kilogram, EngineeringConstants.UnitType.SpecificHeat);
                Refrigerant0.Add(RefrigerantSegment);
            }

            //End Each Circuit Loop
            TestHeatExchanger HeatExchanger = new TestHeatExchanger();
            HeatExchanger.RefrigerantCircuits.Add(Refrigerant0);

            // A second chain is built only when two or more circuits are supplied, again using
            // circuit 0's refrigerant.
            if (refinlet.Count > 1)
            {
                double deltahdummy2 = (EngineeringConstants.UnitConversions.ConvertUnits(h2[1], EngineeringConstants.Units.Joule_Per_Kilogram, EngineeringConstants.Units.BTU_IT_Per_Pound, EngineeringConstants.UnitType.SpecificHeat) - refinlet[1].RefrigerantEnteringConnection.RefrigerationStreamPoint.Enthalpy) / N_segments;
                for (int i = 0; i < N_segments + 1; i++)
                {
                    HeatExchangerRefrigerantSegment RefrigerantSegment = new HeatExchangerRefrigerantSegment
                    {
                        ID = i,
                        Outlet = new FluidPoint(refinlet[0].RefrigerantEnteringConnection.RefrigerationStreamPoint.FluidName, FluidPointInputOption.P_H, refinlet[1].RefrigerantEnteringConnection.RefrigerationStreamPoint.Pressure, refinlet[1].RefrigerantEnteringConnection.RefrigerationStreamPoint.Enthalpy + deltahdummy2 * i)
                    };
                    RefrigerantSegment.OutletPressure_SI = RefrigerantSegment.Outlet.Pressure * 6894.757293168361;
                    RefrigerantSegment.OutletEnthalpy_SI = EngineeringConstants.UnitConversions.ConvertUnits(RefrigerantSegment.Outlet.Enthalpy, EngineeringConstants.Units.BTU_IT_Per_Pound, EngineeringConstants.Units.Joule_Per_Kilogram, EngineeringConstants.UnitType.SpecificHeat);
                    RefrigerantSegment.MassFlow_SI = mdot_r[1];
                    if(i == 0)
                    {
                        RefrigerantSegment.Inlet = RefrigerantSegment.Outlet.CopyOf();
                    }
                    else
                    {
                        RefrigerantSegment.Inlet = Refrigerant1[Refrigerant1.Count - 1].Outlet.CopyOf();
                    }
                    RefrigerantSegment.InletPressure_SI = RefrigerantSegment.Inlet.Pressure * 6894.757293168361;
                    RefrigerantSegment.InletEnthalpy_SI = EngineeringConstants.UnitConversions.ConvertUnits(RefrigerantSegment.Inlet.Enthalpy, EngineeringConstants.Units.BTU_IT_Per_Pound, EngineeringConstants.Units.Joule_Per_Kilogram, EngineeringConstants.UnitType.SpecificHeat);
                    Refrigerant1.Add(RefrigerantSegment);
                }
                HeatExchanger.RefrigerantCircuits.Add(Refrigerant1);
            }

            // All water segments start at the water inlet state with no temperature change, so the
            // first pass sees uniform water.
            for (int i = 0; i < N_segments + 1; i++)
            {
                HeatExchangerWaterSegment WaterSegment = new HeatExchangerWaterSegment
                {
                    ID = i,
                    MassFlow_SI = mdot_w,
                    Outlet = new FluidPoint(fluidinlet.FluidName, fluidinlet.MassConcentration, FluidPointInputOption.P_T, fluidinlet.Pressure, fluidinlet.Temperature)
                };
                WaterSegment.Inlet = WaterSegment.Outlet.CopyOf();
                WaterSegment.InletTemperature_SI = EngineeringConstants.UnitConversions.ConvertUnits(WaterSegment.Inlet.Temperature, EngineeringConstants.Units.Degree_Longitude_Each, EngineeringConstants.Units.Degree_Celsius, EngineeringConstants.UnitType.Temperature);
                WaterSegment.InletPressure_SI = EngineeringConstants.UnitConversions.ConvertUnits(WaterSegment.Inlet.Pressure, EngineeringConstants.Units.PoundsForce_Per_Square_Inch, EngineeringConstants.Units.Pascal, EngineeringConstants.UnitType.Pressure);
                WaterSegment.OutletTemperature_SI = WaterSegment.InletTemperature_SI;
                WaterSegment.OutletPressure_SI = WaterSegment.InletPressure_SI;
                Water.Add(WaterSegment);
            }

            HeatExchanger.WaterCircuits.Add(Water);

            //set up the counter flow segments
            //variable to hold segment tracking
            int[,] counter = new int[2, (N_segments + 1)];
            double Convergence = 1;
            double convergencetol = 0.00001;
            int maxiter = 40;
            double[] store = new double[maxiter + 1];
            double length_segment = L_p / N_segments;
            double TotalQ = 0;
            double final1 = 0;
            //this has populated the counter variable with the correct order for the calculations
            for (int c = 0; c < n_circuits; c++)
            {
                for (int j = 1; j < (N_segments + 1); j++)
                {
                    // Same visit order as circmap in SolveSegmentsBP: step j works on segment N −
                    // j + 1.
                    counter[c, j] = N_segments - (j - 1);
                }
            }
            //Loop to find the segments

            //loop that starts at the last segment
            //so this is a segment index that starts at the outlet of the segment and moves to the inlet
            int iter = 1;
            // Scratch point reused for saturated-vapor lookups and friction states in the pressure
            // sweep.
            FluidPoint temp = new FluidPoint(refinlet[0].RefrigerantEnteringConnection.RefrigerationStreamPoint.FluidName, FluidPointInputOption.P_H, HeatExchanger.RefrigerantCircuits.Circuit(0).Segment(0).Inlet.Pressure, HeatExchanger.RefrigerantCircuits.Circuit(0).Segment(0).Inlet.Enthalpy);
            do
            {
                // Heat totals restart on each pass, and circuit totals are zeroed too, so
                // QPerCircuit holds only the final pass.
                TotalQ = 0;

                //Initialize circuit capacities
                HeatExchanger.RefrigerantCircuits.Circuit(0).QPerCircuit = 0;
                HeatExchanger.RefrigerantCircuits.Circuit(1).QPerCircuit = 0;
                for (int j = 1; j < (N_segments + 1); j++)
                {
                    double Q_max = 0;
                    HeatExchangerWaterSegment WS = HeatExchanger.WaterCircuits.Circuit(0).Segment(j);
                    //Updates Thermal Capacitance based on Inlet Temperature
                    WS.Inlet = HeatExchanger.WaterCircuits.Circuit(0).Segment(j - 1).Outlet.CopyOf();
                    // Water segment j starts from segment j − 1's outlet, so water moves from step
                    // 1 to N while refrigerant segments are visited from outlet to inlet.
                    WS.InletPressure_SI = HeatExchanger.WaterCircuits.Circuit(0).Segment(j - 1).OutletPressure_SI;
                    WS.InletTemperature_SI = HeatExchanger.WaterCircuits.Circuit(0).Segment(j - 1).OutletTemperature_SI;

                    //The Object is working from segment N->1, which means when we are at segment N j=i, but at segment 1 j-1=0
                    for (int c = 0; c < n_circuits; c++)
                    {
                        //Use Outlet of RefSeg based off of counter map for segment counting
                        HeatExchangerRefrigerantSegment RS = HeatExchanger.RefrigerantCircuits.Circuit(c).Segment(counter[c, j]);
                        // The refrigerant segment's inlet is copied from the outlet of the segment
                        // upstream of it, which holds the state from the previous pass's pressure
                        // sweep, or the initial ramp on the first pass.
                        RS.Inlet = HeatExchanger.RefrigerantCircuits.Circuit(c).Segment(counter[c, j] - 1).Outlet.CopyOf();

                        // Computes RS.Q from the refrigerant inlet state and the water segment; RS
                        // and WS are passed by ref.
                        BrazedPlate_HX_Segment_Crossflow_RefInlet(ref RS, ref WS, De, Beta, A_c_w, phi, R_fi, R_fo,delta_x, k_plate, A_s, As_water, As_ref, A_c_ref, L_p, convection_correction1, convection_correction2);

                        HeatExchanger.RefrigerantCircuits.Circuit(c).QPerCircuit = HeatExchanger.RefrigerantCircuits.Circuit(c).QPerCircuit + RS.Q;

                        Q_max = Q_max + RS.Q;
                        // Outlet enthalpy (SI) advances by heat over mass flow, and zero flow
                        // leaves it unchanged; the outlet point itself is refreshed only in the
                        // pressure sweep below.
                        if (mdot_r[c] == 0)
                        {
                            RS.OutletEnthalpy_SI = RS.InletEnthalpy_SI;
                        }
                        else
                        {
                            RS.OutletEnthalpy_SI = RS.InletEnthalpy_SI + RS.Q / RS.MassFlow_SI;
                        }
                    }
                    //Update Water Temperature
                    double t2_h2o = EngineeringConstants.UnitConversions.ConvertUnits(HeatExchanger.WaterCircuits.Circuit(0).Segment(j).Inlet.SpecificHeat, EngineeringConstants.Units.Joule_Per_Kilogram_Kelvin, EngineeringConstants.Units.BTU_IT_Per_Pound_Fahrenheit, EngineeringConstants.UnitType.SpecificHeatPerKilogram);

                    // Water leaves the segment colder by the summed circuit heat over mass flow
                    // times the cp read at the segment's inlet.
                    WS.OutletTemperature_SI = WS.InletTemperature_SI - Q_max / WS.MassFlow_SI / t2_h2o;
                    TotalQ = TotalQ + Q_max;

                    //Pressure Drop for water side, currently zero to isolate convergance issues with deltaP
                    double pressuredrop_water = 0;

                    // Water pressure drop is 0, so the outlet point is refreshed with the new
                    // temperature at unchanged pressure, both converted back from SI.
                    HeatExchanger.WaterCircuits.Circuit(0).Segment(j).OutletPressure_SI = HeatExchanger.WaterCircuits.Circuit(0).Segment(j).InletPressure_SI - pressuredrop_water;
                    HeatExchanger.WaterCircuits.Circuit(0).Segment(j).Outlet.UpdateConditions(FluidPointInputOption.P_T, EngineeringConstants.UnitConversions.ConvertUnits(HeatExchanger.WaterCircuits.Circuit(0).Segment(j).OutletPressure_SI, EngineeringConstants.Units.Pascal, EngineeringConstants.Units.PoundsForce_Per_Square_Inch, EngineeringConstants.UnitType.Pressure), EngineeringConstants.UnitConversions.ConvertUnits(HeatExchanger.WaterCircuits.Circuit(0).Segment(j).OutletTemperature_SI, EngineeringConstants.Units.Degree_Celsius, EngineeringConstants.Units.Degree_Longitude_Each, EngineeringConstants.UnitType.Temperature));
                }

                // Refrigerant-order sweep: each segment takes its upstream neighbour's outlet as
                // inlet, then gets a pressure loss by regime and an outlet reset from pressure and
                // the SI enthalpy found above.
                for (int j = 1; j < N_segments + 1; j++)
                {
                    //Internal Update To Segments as the Loop is Complete
                    for (int c = 0; c < n_circuits; c++)
                    {
                        HeatExchanger.RefrigerantCircuits.Circuit(c).Segment(j).Inlet = HeatExchanger.RefrigerantCircuits.Circuit(c).Segment(j - 1).Outlet.CopyOf();
                        HeatExchanger.RefrigerantCircuits.Circuit(c).Segment(j).InletPressure_SI = HeatExchanger.RefrigerantCircuits.Circuit(c).Segment(j).Inlet.Pressure * 6894.757293168361;
                        HeatExchanger.RefrigerantCircuits.Circuit(c).Segment(j).InletEnthalpy_SI = EngineeringConstants.UnitConversions.ConvertUnits(HeatExchanger.RefrigerantCircuits.Circuit(c).Segment(j).Inlet.Enthalpy, EngineeringConstants.Units.BTU_IT_Per_Pound, EngineeringConstants.Units.Joule_Per_Kilogram, EngineeringConstants.UnitType.SpecificHeat);
                        temp.UpdateConditions(FluidPointInputOption.P_Q, HeatExchanger.RefrigerantCircuits.Circuit(c).Segment(j).Inlet.Pressure, 1);
                        double hE = EngineeringConstants.UnitConversions.ConvertUnits(temp.Enthalpy, EngineeringConstants.Units.BTU_IT_Per_Pound, EngineeringConstants.Units.Joule_Per_Kilogram, EngineeringConstants.UnitType.SpecificHeat);
                        int nFlowRegime = 0;
                        double Ref_Press = 0;
                        //2-Phase routine taken from ASPEN model. DarcyWeisbach from AHRI version.
                        temp.UpdateConditions(FluidPointInputOption.P_H, HeatExchanger.RefrigerantCircuits.Circuit(c).Segment(j).Inlet.Pressure, HeatExchanger.RefrigerantCircuits.Circuit(c).Segment(j).Inlet.Enthalpy);
                        // Same three regimes as SolveSegmentsBP: all vapor, crossing saturation
                        // with a length split, or all two-phase.
                        if(HeatExchanger.RefrigerantCircuits.Circuit(c).Segment(j).InletEnthalpy_SI > hE)
                        {
                            nFlowRegime = 1;
                            Ref_Press = HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate(mdot_r[c],A_c_ref, De, length_segment, Beta, phi, nFlowRegime, temp);
                        }
                        else if(HeatExchanger.RefrigerantCircuits.Circuit(c).Segment(j).OutletEnthalpy_SI>hE)
                        {
                            nFlowRegime = 2;
                            double dRef_twoPhase = HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate(mdot_r[c],A_c_ref, De, length_segment, Beta, phi, nFlowRegime, temp);
                            double h_ratio = (hE - HeatExchanger.RefrigerantCircuits.Circuit(c).Segment(j).InletEnthalpy_SI) / (HeatExchanger.RefrigerantCircuits.Circuit(c).Segment(j).OutletEnthalpy_SI - HeatExchanger.RefrigerantCircuits.Circuit(c).Segment(j).InletEnthalpy_SI);
                            double dp_2phase = h_ratio * dRef_twoPhase;
                            double p_ribbon = HeatExchanger.RefrigerantCircuits.Circuit(c).Segment(j).InletPressure_SI - dp_2phase;
                            double length_vapor = length_segment * (1 - h_ratio);
                            nFlowRegime = 1;
                            temp.UpdateConditions(FluidPointInputOption.P_Q, p_ribbon * 0.00014503773773020924, 1); // this unit need to be in imperial units
                            double dRef_vapor = HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate(mdot_r[c], A_c_ref, De, length_vapor, Beta, phi, nFlowRegime, temp);
                            Ref_Press = dp_2phase + dRef_vapor;
                        }
                        else
                        {
                            nFlowRegime = 2;
                            Ref_Press = HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate(mdot_r[c], A_c_ref, De, length_segment, Beta, phi, nFlowRegime, temp);
                        }
                        // Outlet pressure comes from the loss, then the outlet point is reset by
                        // pressure and enthalpy so its state matches before the next pass reads
                        // it.
                        HeatExchanger.RefrigerantCircuits.Circuit(c).Segment(j).OutletPressure_SI = HeatExchanger.RefrigerantCircuits.Circuit(c).Segment(j).InletPressure_SI - Ref_Press;
                        HeatExchanger.RefrigerantCircuits.Circuit(c).Segment(j).Outlet.UpdateConditions(FluidPointInputOption.P_H, EngineeringConstants.UnitConversions.ConvertUnits(HeatExchanger.RefrigerantCircuits.Circuit(c).Segment(j).OutletPressure_SI, EngineeringConstants.Units.Pascal, EngineeringConstants.Units.PoundsForce_Per_Square_Inch, EngineeringConstants.UnitType.Pressure), EngineeringConstants.UnitConversions.ConvertUnits(HeatExchanger.RefrigerantCircuits.Circuit(c).Segment(j).OutletEnthalpy_SI, EngineeringConstants.Units.Joule_Per_Kilogram, EngineeringConstants.Units.BTU_IT_Per_Pound, EngineeringConstants.UnitType.SpecificHeat));
                    }
                }

                // Same relative-change test as SolveSegmentsBP, with an explicit break on
                // convergence and a forced exit at iter 39.
                store[iter] = TotalQ;
                if (iter > 1)
                {
                    Convergence = Math.Abs(store[iter] - store[iter - 1]) / (store[iter - 1]);
                }
                else { Convergence = 1; }

                //this is here to avoid an infinite loop, break will kick us out if we look the max iterations we wanted
                //if iter is the same as maxiter, then it will get kicked out and go to the next portion of the code that handles convergance
                if (iter >= maxiter - 1) { break; }
                if (Convergence <= convergencetol)
                {
                    break;
                }
                else
                {
                    iter = iter + 1;
                }
            } while (Convergence > convergencetol);

            // store has 41 slots here, yet the average still takes store[39] down to store[35] and
            // divides by 5.
            if (Convergence > convergencetol)
            {
                int num_used = 0;
                for (int j = 0; j < 5; j++)
                {
                    final1 = final1 + store[(maxiter) - 1 - j];
                    num_used = j;
                }
                TotalQ = final1 / (num_used + 1);
            }

            //Output Values
            Outputs.Capacity = TotalQ;
            // Refrigerant losses run from each chain's first inlet to last outlet in Pa; both
            // circuit slots are read.
            Outputs.PressureLoss_fluid = 0;
            Outputs.PressureLoss_ref[0] = HeatExchanger.RefrigerantCircuits.Circuit(0).Segment(0).InletPressure_SI - HeatExchanger.RefrigerantCircuits.Circuit(0).Segment(N_segments).OutletPressure_SI;
            Outputs.PressureLoss_ref[1] = HeatExchanger.RefrigerantCircuits.Circuit(1).Segment(0).InletPressure_SI - HeatExchanger.RefrigerantCircuits.Circuit(1).Segment(N_segments).OutletPressure_SI;
            Outputs.LeavingFluidTemp = 0;
            Outputs.CapacityPerCircuit[0] = HeatExchanger.RefrigerantCircuits.Circuit(0).QPerCircuit;
            Outputs.CapacityPerCircuit[1] = HeatExchanger.RefrigerantCircuits.Circuit(1).QPerCircuit;

            return Outputs;
        }

        /// <summary>
        /// Same as SolveSegmentsBP but hardcodes the outlet superheat values instead of trying to match a target superheat.
        /// </summary>
        private static CoilOutputs SolveSegmentsBP_FixedSuperHeat(int N_segments, double[] h2, List<RefrigerationCircuit> refinlet, double[] mdot_r, IFluidPoint fluidinlet, double mdot_w, double As_ref, double As_water, double A_c_ref, double L_p, double De, double Beta, double A_c_w, double phi, double R_fi, double R_fo, double delta_x, double k_plate, int n_circuits, double A_s, double convection_correction1, double convection_correction2,List<double> superheat)
        {
            // Fixes each circuit's outlet superheat, solves every segment backward from the
            // outlet, and adjusts per-circuit mass flow in an outer loop until the backward march
            // lands on the real inlet enthalpy. Setup matches SolveSegmentsBP_Original: water
            // segments at inlet state, then N + 1 refrigerant segments per circuit on an even
            // enthalpy ramp.
            CoilOutputs Outputs = new CoilOutputs();

            TestHeatExchanger HeatExchanger = new TestHeatExchanger();
            HeatExchangerRefrigerantCircuit Refrigerant0 = new HeatExchangerRefrigerantCircuit();
            HeatExchangerRefrigerantCircuit Refrigerant1 = new HeatExchangerRefrigerantCircuit();
            HeatExchangerWaterSegments Water = new HeatExchangerWaterSegments();

            for (int i = 0; i < N_segments + 1; i++)
            {
                HeatExchangerWaterSegment WaterSegment = new HeatExchangerWaterSegment
                {
                    ID = i,
                    MassFlow_SI = mdot_w,
                    Outlet = new FluidPoint(fluidinlet.FluidName, fluidinlet.MassConcentration, FluidPointInputOption.P_T, fluidinlet.Pressure, fluidinlet.Temperature)
                };
                WaterSegment.Inlet = WaterSegment.Outlet.CopyOf();
                WaterSegment.InletTemperature_SI = EngineeringConstants.UnitConversions.ConvertUnits(WaterSegment.Inlet.Temperature, EngineeringConstants.Units.Degree_Longitude_Each, EngineeringConstants.Units.Degree_Celsius, EngineeringConstants.UnitType.Temperature);
                WaterSegment.InletPressure_SI = EngineeringConstants.UnitConversions.ConvertUnits(WaterSegment.Inlet.Pressure, EngineeringConstants.Units.PoundsForce_Per_Square_Inch, EngineeringConstants.Units.Pascal, EngineeringConstants.UnitType.Pressure);
                WaterSegment.OutletTemperature_SI = WaterSegment.InletTemperature_SI;
                WaterSegment.OutletPressure_SI = WaterSegment.InletPressure_SI;
                Water.Add(WaterSegment);
            }
            HeatExchanger.WaterCircuits.Add(Water);

            Refrigerant0.CircuitID = 0;
            Refrigerant1.CircuitID = 1;

            double deltahdummy1 = (EngineeringConstants.UnitConversions.ConvertUnits(h2[0], EngineeringConstants.Units.Joule_Per_Kilogram, EngineeringConstants.Units.BTU_IT_Per_Pound, EngineeringConstants.UnitType.SpecificHeat) - refinlet[0].RefrigerantEnteringConnection.RefrigerationStreamPoint.Enthalpy) / N_segments;

            for (int i = 0; i < N_segments + 1; i++)
            {
                HeatExchangerRefrigerantSegment RefrigerantSegment = new HeatExchangerRefrigerantSegment
                {
                    ID = i,
                    Outlet = new FluidPoint(refinlet[0].RefrigerantEnteringConnection.RefrigerationStreamPoint.FluidName, FluidPointInputOption.P_H, refinlet[0].RefrigerantEnteringConnection.RefrigerationStreamPoint.Pressure, refinlet[0].RefrigerantEnteringConnection.RefrigerationStreamPoint.Enthalpy + deltahdummy1 * i)
                };
                RefrigerantSegment.OutletPressure_SI = RefrigerantSegment.Outlet.Pressure * 6894.757293168361;
                RefrigerantSegment.OutletEnthalpy_SI = EngineeringConstants.UnitConversions.ConvertUnits(RefrigerantSegment.Outlet.Enthalpy, EngineeringConstants.Units.BTU_IT_Per_Pound, EngineeringConstants.Units.Joule_Per_Kilogram, EngineeringConstants.UnitType.SpecificHeat);
                RefrigerantSegment.MassFlow_SI = mdot_r[0];
                if(i == 0)
                {
                    RefrigerantSegment.Inlet = RefrigerantSegment.Outlet.CopyOf();
                }
                else
                {
                    RefrigerantSegment.Inlet = Refrigerant0[Refrigerant0.Count - 1].Outlet.CopyOf();
                }
                RefrigerantSegment.InletPressure_SI = RefrigerantSegment.Inlet.Pressure * 6894.757293168361;
                RefrigerantSegment.InletEnthalpy_SI = EngineeringConstants.UnitConversions.ConvertUnits(RefrigerantSegment.Inlet.Enthalpy, EngineeringConstants.Units.BTU_IT_Per_Pound, EngineeringConstants.Units.Joule_Per_Kilogram, EngineeringConstants.UnitType.SpecificHeat);
                Refrigerant0.Add(RefrigerantSegment);
            }
            
            HeatExchanger.RefrigerantCircuits.Add(Refrigerant0);

            // The second circuit, when supplied, gets its own ramp toward h2[1] but uses circuit
            // 0's refrigerant.
            if (refinlet.Count > 1)
            {
                double deltahdummy2 = (EngineeringConstants.UnitConversions.ConvertUnits(h2[1], EngineeringConstants.Units.Joule_Per_Kilogram, EngineeringConstants.Units.BTU_IT_Per_Pound, EngineeringConstants.UnitType.SpecificHeat) - refinlet[1].RefrigerantEnteringConnection.RefrigerationStreamPoint.Enthalpy) / N_segments;
                for (int i = 0; i < N_segments + 1; i++)
                {
                    HeatExchangerRefrigerantSegment RefrigerantSegment = new HeatExchangerRefrigerantSegment
                    {
                        ID = i,
                        Outlet = new FluidPoint(refinlet[0].RefrigerantEnteringConnection.RefrigerationStreamPoint.FluidName, FluidPointInputOption.P_H, refinlet[1].RefrigerantEnteringConnection.RefrigerationStreamPoint.Pressure, refinlet[1].RefrigerantEnteringConnection.RefrigerationStreamPoint.Enthalpy + deltahdummy2 * i)
                    };
                    RefrigerantSegment.OutletPressure_SI = RefrigerantSegment.Outlet.Pressure * 6894.757293168361;
                    RefrigerantSegment.OutletEnthalpy_SI = EngineeringConstants.UnitConversions.ConvertUnits(RefrigerantSegment.Outlet.Enthalpy, EngineeringConstants.Units.BTU_IT_Per_Pound, EngineeringConstants.Units.Joule_Per_Kilogram, EngineeringConstants.UnitType.SpecificHeat);
                    RefrigerantSegment.MassFlow_SI = mdot_r[1];
                    if(i == 0)
                    {
                        RefrigerantSegment.Inlet = RefrigerantSegment.Outlet.CopyOf();
                    }
                    else
                    {
                        RefrigerantSegment.Inlet = Refrigerant1[Refrigerant1.Count - 1].Outlet.CopyOf();
                    }
                    RefrigerantSegment.InletPressure_SI = RefrigerantSegment.Inlet.Pressure * 6894.757293168361;
                    RefrigerantSegment.InletEnthalpy_SI = EngineeringConstants.UnitConversions.ConvertUnits(RefrigerantSegment.Inlet.Enthalpy, EngineeringConstants.Units.BTU_IT_Per_Pound, EngineeringConstants.Units.Joule_Per_Kilogram, EngineeringConstants.UnitType.SpecificHeat);
                    Refrigerant1.Add(RefrigerantSegment);
                }
                HeatExchanger.RefrigerantCircuits.Add(Refrigerant1);
            }

            //set up the counter flow segments
            //variable to hold segment tracking
            int[,] counter = new int[2 , (N_segments + 1)];
            double Convergence = 1;
            double convergencetol = 0.00001;
            int maxiter = 40;
            double[] store = new double[maxiter + 1];
            double length_segment = L_p / N_segments;
            double TotalQ = 0;
            double finalQ = 0;
            //this has populated the counter variable with the correct order for the calculations
            for (int c = 0; c < n_circuits; c++)
            {
                for (int j = 1; j < (N_segments + 1); j++)
                {
                    // Visit order N − j + 1, as in the other solvers.
                    counter[c, j] = N_segments - (j - 1);
                }
            }
            //Loop to find the segments

            //loop that starts at the last segment
            //so this is a segment index that starts at the outlet of the segment and moves to the inlet
            int iter = 1;
            FluidPoint temp = new FluidPoint(refinlet[0].RefrigerantEnteringConnection.RefrigerationStreamPoint.FluidName, FluidPointInputOption.P_H, HeatExchanger.RefrigerantCircuits.Circuit(0).Segment(0).Inlet.Pressure, HeatExchanger.RefrigerantCircuits.Circuit(0).Segment(0).Inlet.Enthalpy);
            // Outer-loop state: mdotIterations counts mass-flow corrections, mdotChange ends the
            // loop once every circuit's error is within tolerance, and change_factor is the margin
            // kept below the water temperature when capping superheat.
            int mdotIterations = 0;
            bool mdotChange = false;
            double change_factor = 0.5;
            double testsh1;
            double testsh0;

            do
            {
                // Each outer pass restarts the inner convergence history, so store and iter
                // describe only the latest mass-flow split.
                iter = 1;
                store = new double[maxiter + 1];
                TotalQ = 0;
                do
                {
                    TotalQ = 0;
                    if (HeatExchanger.RefrigerantCircuits.Count > 0)
                    {
                        HeatExchanger.RefrigerantCircuits.Circuit(0).QPerCircuit = 0;
                        // The outlet superheat is the smaller of the target and (water inlet
                        // temperature − saturation temperature − 0.5). Water 55 and saturation 40
                        // give 14.5, so a target of 10 stands; water 48 gives 7.5, which replaces
                        // the target.
                        testsh1 = HeatExchanger.WaterCircuits.Circuit(0).Segment(1).Inlet.Temperature - HeatExchanger.RefrigerantCircuits.Circuit(0).Segment(N_segments).Outlet.SaturationTemperature - change_factor;
                        testsh0 = superheat[0];
                        // The outlet is first placed at saturation plus that superheat, then reset
                        // to saturated-vapor enthalpy plus cp times the superheat, e.g. cp 0.2 and
                        // superheat 10 add 2 to the saturated value.
                        HeatExchanger.RefrigerantCircuits.Circuit(0).Segment(N_segments).Outlet.UpdateConditions(FluidPointInputOption.P_T, HeatExchanger.RefrigerantCircuits.Circuit(0).Segment(N_segments).Outlet.Pressure, HeatExchanger.RefrigerantCircuits.Circuit(0).Segment(N_segments).Outlet.SaturationTemperature + Math.Min(testsh1, testsh0));
                        temp.UpdateConditions(FluidPointInputOption.P_Q, HeatExchanger.RefrigerantCircuits.Circuit(0).Segment(N_segments).Outlet.Pressure, 1);
                        HeatExchanger.RefrigerantCircuits.Circuit(0).Segment(N_segments).Outlet.UpdateConditions(FluidPointInputOption.P_H, HeatExchanger.RefrigerantCircuits.Circuit(0).Segment(N_segments).Outlet.Pressure, temp.Enthalpy + HeatExchanger.RefrigerantCircuits.Circuit(0).Segment(N_segments).Outlet.SpecificHeat * Math.Min(testsh1, testsh0));
                        // SI copies of the fixed outlet enthalpy and pressure are stored before
                        // UpdateOutlet; the backward march starts from OutletEnthalpy_SI.
                        HeatExchanger.RefrigerantCircuits.Circuit(0).Segment(N_segments).OutletEnthalpy_SI = EngineeringConstants.UnitConversions.ConvertUnits(HeatExchanger.RefrigerantCircuits.Circuit(0).Segment(N_segments).Outlet.Enthalpy, EngineeringConstants.Units.BTU_IT_Per_Pound, EngineeringConstants.Units.Joule_Per_Kilogram, EngineeringConstants.UnitType.SpecificHeat);
                        HeatExchanger.RefrigerantCircuits.Circuit(0).Segment(N_segments).OutletPressure_SI = EngineeringConstants.UnitConversions.ConvertUnits(HeatExchanger.RefrigerantCircuits.Circuit(0).Segment(N_segments).Outlet.Pressure, EngineeringConstants.Units.PoundsForce_Per_Square_Inch, EngineeringConstants.Units.Pascal, EngineeringConstants.UnitType.Pressure);
                        HeatExchanger.RefrigerantCircuits.Circuit(0).Segment(N_segments).UpdateOutlet();
                    }
                    if (HeatExchanger.RefrigerantCircuits.Count > 1)
                    {
                        HeatExchanger.RefrigerantCircuits.Circuit(1).QPerCircuit = 0;
                        testsh1 = HeatExchanger.WaterCircuits.Circuit(0).Segment(1).Inlet.Temperature - HeatExchanger.RefrigerantCircuits.Circuit(1).Segment(N_segments).Outlet.SaturationTemperature - change_factor;
                        testsh0 = superheat[1];
                        HeatExchanger.RefrigerantCircuits.Circuit(1).Segment(N_segments).Outlet.UpdateConditions(FluidPointInputOption.P_T, HeatExchanger.RefrigerantCircuits.Circuit(1).Segment(N_segments).Outlet.Pressure, HeatExchanger.RefrigerantCircuits.Circuit(1).Segment(N_segments).Outlet.SaturationTemperature + Math.Min(testsh1, testsh0));
                        temp.UpdateConditions(FluidPointInputOption.P_Q, HeatExchanger.RefrigerantCircuits.Circuit(1).Segment(N_segments).Outlet.Pressure, 1);
                        HeatExchanger.RefrigerantCircuits.Circuit(1).Segment(N_segments).Outlet.UpdateConditions(FluidPointInputOption.P_H, HeatExchanger.RefrigerantCircuits.Circuit(1).Segment(N_segments).Outlet.Pressure, temp.Enthalpy + HeatExchanger.RefrigerantCircuits.Circuit(1).Segment(N_segments).Outlet.SpecificHeat * Math.Min(testsh1, testsh0));
                        HeatExchanger.RefrigerantCircuits.Circuit(1).Segment(N_segments).OutletEnthalpy_SI = EngineeringConstants.UnitConversions.ConvertUnits(HeatExchanger.RefrigerantCircuits.Circuit(1).Segment(N_segments).Outlet.Enthalpy, EngineeringConstants.Units.BTU_IT_Per_Pound, EngineeringConstants.Units.Joule_Per_Kilogram, EngineeringConstants.UnitType.SpecificHeat);
                        HeatExchanger.RefrigerantCircuits.Circuit(1).Segment(N_segments).OutletPressure_SI = EngineeringConstants.UnitConversions.ConvertUnits(HeatExchanger.RefrigerantCircuits.Circuit(1).Segment(N_segments).Outlet.Pressure, EngineeringConstants.Units.PoundsForce_Per_Square_Inch, EngineeringConstants.Units.Pascal, EngineeringConstants.UnitType.Pressure);
                        HeatExchanger.RefrigerantCircuits.Circuit(1).Segment(N_segments).UpdateOutlet(); 
                    }
                    // Water sweep from step 1 to N as in the other solvers, but each refrigerant
                    // segment is solved from its outlet toward its inlet.
                    for (int j = 1; j < (N_segments + 1); j++)
                    {
                        double Q_max = 0;
                        HeatExchangerWaterSegment WS = HeatExchanger.WaterCircuits.Circuit(0).Segment(j);
                        //Updates Thermal Capacitance based off of Inlet Temperature
                        WS.Inlet = HeatExchanger.WaterCircuits.Circuit(0).Segment(j - 1).Outlet.CopyOf();
                        WS.InletPressure_SI = HeatExchanger.WaterCircuits.Circuit(0).Segment(j - 1).OutletPressure_SI;
                        WS.InletTemperature_SI = HeatExchanger.WaterCircuits.Circuit(0).Segment(j - 1).OutletTemperature_SI;

                        //The Object is working from segment N->1, which means when we are at segment N j=i, but at segment 1 j-1=0
                        for (int c = 0; c < n_circuits; c++)
                        {
                            //Use Outlet of RefSeg based off of counter map for segment counting
                            HeatExchangerRefrigerantSegment RS = HeatExchanger.RefrigerantCircuits.Circuit(c).Segment(counter[c, j]);

                            //start from the outlet condition of the segment
                            RS.InletEnthalpy_SI = RS.OutletEnthalpy_SI;
                            // The inlet is seeded with the outlet enthalpy and refreshed before
                            // the segment routine, which reads the outlet state to choose
                            // superheated, two-phase or subcooled handling.
                            RS.UpdateInlet();

                            BrazedPlate_HX_Segment_Crossflow_RefOutlet(ref RS, ref WS, De, Beta, A_c_w, phi, R_fi, R_fo, delta_x, k_plate, A_s, As_water, As_ref, A_c_ref, L_p, convection_correction1, convection_correction2);
                            // Negative segment heat is clamped to 0, so enthalpy never rises while
                            // marching back toward the inlet.
                            if (RS.Q < 0)
                            {
                                RS.Q = 0;
                            }
                            //Update Capacity
                            HeatExchanger.RefrigerantCircuits.Circuit(c).QPerCircuit = HeatExchanger.RefrigerantCircuits.Circuit(c).QPerCircuit + RS.Q;
                            Q_max = Q_max + RS.Q;
                            if (RS.MassFlow_SI == 0)
                            {
                                RS.InletEnthalpy_SI = RS.OutletEnthalpy_SI;
                            }
                            else
                            {
                                // Inlet enthalpy is outlet minus heat over this segment's mass
                                // flow, e.g. 410000 J/kg out, 800 W and 0.05 kg/s give 394000 J/kg
                                // in.
                                RS.InletEnthalpy_SI = RS.OutletEnthalpy_SI - RS.Q / RS.MassFlow_SI;
                            }
                            // That inlet becomes the upstream segment's outlet, except at the last
                            // step, whose upstream neighbour is segment 0, the fixed refrigerant
                            // inlet.
                            if (j < N_segments)
                            {
                                //Update Segment Outlet Enthalpy
                                HeatExchanger.RefrigerantCircuits.Circuit(c).Segment(counter[c, j] - 1).OutletEnthalpy_SI = RS.InletEnthalpy_SI;
                            }
                            // UpdateOutlet still runs on the upstream segment, including segment 0
                            // at the last step.
                            HeatExchanger.RefrigerantCircuits.Circuit(c).Segment(counter[c, j] - 1).UpdateOutlet();
                        }
                        //Update Water Temperature
                        
                        double t2_h2o = EngineeringConstants.UnitConversions.ConvertUnits(HeatExchanger.WaterCircuits.Circuit(0).Segment(j).Inlet.SpecificHeat, EngineeringConstants.Units.Joule_Per_Kilogram_Kelvin, EngineeringConstants.Units.BTU_IT_Per_Pound_Fahrenheit, EngineeringConstants.UnitType.SpecificHeatPerKilogram);
                        // The water temperature update matches SolveSegmentsBP_Original.
                        WS.OutletTemperature_SI = WS.InletTemperature_SI - Q_max / WS.MassFlow_SI / t2_h2o;
                        TotalQ = TotalQ + Q_max;

                        //Pressure Drop for water side, currently zero to isolate convergance issues with deltaP
                        double pressuredrop_water = 0;

                        HeatExchanger.WaterCircuits.Circuit(0).Segment(j).OutletPressure_SI = HeatExchanger.WaterCircuits.Circuit(0).Segment(j).InletPressure_SI - pressuredrop_water;
                        HeatExchanger.WaterCircuits.Circuit(0).Segment(j).Outlet.UpdateConditions(FluidPointInputOption.P_T, EngineeringConstants.UnitConversions.ConvertUnits(HeatExchanger.WaterCircuits.Circuit(0).Segment(j).OutletPressure_SI, EngineeringConstants.Units.Pascal, EngineeringConstants.Units.PoundsForce_Per_Square_Inch, EngineeringConstants.UnitType.Pressure), EngineeringConstants.UnitConversions.ConvertUnits(HeatExchanger.WaterCircuits.Circuit(0).Segment(j).OutletTemperature_SI, EngineeringConstants.Units.Degree_Celsius, EngineeringConstants.Units.Degree_Longitude_Each, EngineeringConstants.UnitType.Temperature));
                    }
                    //Update Pressures and Enthalpys
                    for (int j = 1; j < (N_segments + 1); j++)
                    {
                        //Internal Update To Segments as the Loop is Complete
                        for (int c = 0; c < n_circuits; c++)
                        {
                            // Pressure sweep in flow order, segment 1 to N, like
                            // SolveSegmentsBP_Original but using each segment's own corrected mass
                            // flow.
                            HeatExchangerRefrigerantSegment RS = HeatExchanger.RefrigerantCircuits.Circuit(c).Segment(j);
                            temp.UpdateConditions(FluidPointInputOption.P_Q, RS.Inlet.Pressure, 1);
                            double hE = EngineeringConstants.UnitConversions.ConvertUnits(temp.Enthalpy, EngineeringConstants.Units.BTU_IT_Per_Pound, EngineeringConstants.Units.Joule_Per_Kilogram, EngineeringConstants.UnitType.SpecificHeat);
                            int FlowRegime = 0;
                            double Ref_Press = 0;
                            //2-Phase routine taken from ASPEN model. DarcyWeisbach from AHRI version.
                            temp.UpdateConditions(FluidPointInputOption.P_H, RS.Inlet.Pressure, RS.Inlet.Enthalpy);
                            if (RS.InletEnthalpy_SI > hE)
                            {
                                FlowRegime = 1;
                                Ref_Press = HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate(RS.MassFlow_SI, A_c_ref, De, length_segment, Beta, phi, FlowRegime, temp);
                            }
                            else if (RS.OutletEnthalpy_SI > hE)
                            {
                                FlowRegime = 2;
                                double dRef_twoPhase = HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate(RS.MassFlow_SI, A_c_ref, De, length_segment, Beta, phi, FlowRegime, temp);
                                double h_ratio = (hE - RS.InletEnthalpy_SI) / (RS.OutletEnthalpy_SI - RS.InletEnthalpy_SI);
                                double dp_2phase = h_ratio * dRef_twoPhase;
                                double p_ribbon = RS.InletPressure_SI - dp_2phase;
                                double length_vapor = length_segment * (1 - h_ratio);
                                FlowRegime = 1;
                                temp.UpdateConditions(FluidPointInputOption.P_Q, p_ribbon * 0.00014503773773020924, 1); // this unit need to be in imperial units
                                double dRef_vapor = HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate(RS.MassFlow_SI, A_c_ref, De, length_vapor, Beta, phi, FlowRegime, temp);
                                Ref_Press = dp_2phase + dRef_vapor;
                            }
                            else
                            {
                                FlowRegime = 2;
                                Ref_Press = HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate(RS.MassFlow_SI, A_c_ref, De, length_segment, Beta, phi, FlowRegime, temp);
                            }
                            
                            RS.OutletPressure_SI = RS.InletPressure_SI - Ref_Press;
                            //Update Outlet Conditions With P_H to correctly determine State
                            if (j < N_segments)
                            {
                                // The outlet pressure is handed to the next segment's SI inlet
                                // pressure, so pressure marches from inlet to outlet within one
                                // sweep.
                                HeatExchanger.RefrigerantCircuits.Circuit(c).Segment(j + 1).InletPressure_SI = RS.OutletPressure_SI;
                            }
                            RS.UpdateOutlet();
                            //Update Inlet Conditions at State Hx since we are solving in the reverse direction and won't come to it in the sequential Refrigerant flow
                            RS.UpdateInlet();
                        } 
                    }
                    // Inner convergence test identical to SolveSegmentsBP_Original.
                    store[iter] = TotalQ;
                    if (iter > 1)
                    {
                        Convergence = Math.Abs(store[iter] - store[iter - 1]) / (store[iter - 1]);
                    }
                    else { Convergence = 1; }

                    //this is here to avoid an infinite loop, break will kick us out if we look the max iterations we wanted
                    //if iter is the same as maxiter, then it will get kicked out and go to the next portion of the code that handles convergance
                    if (iter >= maxiter - 1) { break; }
                    if (Convergence <= convergencetol)
                    {
                        break;
                    }
                    else
                    {
                        iter = iter + 1;
                    }
                } while (Convergence > convergencetol);

                // Check mdot split
                mdotChange = true;
                // Mass-flow check per circuit: the backward march should end at the true inlet
                // enthalpy.
                for (int c = 0; c < n_circuits; c++)
                {
                    HeatExchangerRefrigerantSegment firstseg = HeatExchanger.RefrigerantCircuits.Circuit(c).Segment(1);
                    HeatExchangerRefrigerantSegment lastseg = HeatExchanger.RefrigerantCircuits.Circuit(c).Segment(N_segments);
                    HeatExchangerRefrigerantSegment dum = HeatExchanger.RefrigerantCircuits.Circuit(c).Segment(0);

                    if (firstseg.MassFlow_SI > 0)
                    {
                        // Qact is the enthalpy rise the march produced, from segment 1's inlet to
                        // the outlet; Qtot is the rise required, from segment 0's fixed inlet to
                        // the outlet.
                        double Qact = lastseg.Outlet.Enthalpy - firstseg.Inlet.Enthalpy;
                        double Qtot = lastseg.Outlet.Enthalpy - dum.Inlet.Enthalpy;
                        double errorTol = 0.001;
                        // Relative error 1 − Qact/Qtot; above 0.1 %, every segment's flow is
                        // scaled by 1 − error. For example, Qtot 150 and Qact 165 give −0.1, so
                        // flow rises by 10 %, while Qact 135 gives 0.1, so flow falls by 10 %.
                        double errorFactor = 1 - Qact / Qtot;

                        if (Math.Abs(errorFactor) > errorTol)
                        {
                            // Any corrected circuit forces another outer pass.
                            mdotChange = false;
                            for (int j = 1; j < N_segments + 1; j++)
                            {
                                HeatExchanger.RefrigerantCircuits.Circuit(c).Segment(j).MassFlow_SI = HeatExchanger.RefrigerantCircuits.Circuit(c).Segment(j).MassFlow_SI * (1 - errorFactor);
                            }
                        }
                    }
                }
                // The count is checked after each outer pass; once it exceeds 50 an
                // ArgumentOutOfRangeException is thrown.
                mdotIterations = mdotIterations + 1;
                if (mdotIterations > 50)
                {
                    throw new System.ArgumentOutOfRangeException();
                }

            } while (!mdotChange);

            // Non-converged inner passes are averaged the same way as in the other solvers.
            if (Convergence > convergencetol)
            {
                int num_used = 0;
                for (int j = 0; j < 5; j++)
                {
                    finalQ = finalQ + store[(maxiter) - 1 - j];
                    num_used = j;
                }
                TotalQ = finalQ / (num_used + 1);
            }

            //Output Values
            Outputs.Capacity = TotalQ;
            Outputs.PressureLoss_fluid = 0; //Not Iterating on Water Side
            // Outputs loop over the circuits actually built, and mdot_ref reports segment 1's
            // corrected mass flow in kg/s.
            for (int i = 0; i < HeatExchanger.RefrigerantCircuits.Count; i++)
            {
                Outputs.PressureLoss_ref[i] = HeatExchanger.RefrigerantCircuits.Circuit(i).Segment(0).InletPressure_SI - HeatExchanger.RefrigerantCircuits.Circuit(i).Segment(N_segments).OutletPressure_SI;
                Outputs.CapacityPerCircuit[i] = HeatExchanger.RefrigerantCircuits.Circuit(i).QPerCircuit; // first circuit is the colder one (e.g., economizer)
                Outputs.mdot_ref[i] = HeatExchanger.RefrigerantCircuits.Circuit(i).Segment(1).MassFlow_SI;
            }
            Outputs.LeavingFluidTemp = 0;
            return Outputs;
        }

        /// <summary>
        /// Routine to calculate individual segments for the one or two circuit brazed plate HX with refrigerant on the inlet. 
        /// </summary>
        private static void BrazedPlate_HX_Segment_Crossflow_RefInlet(ref HeatExchangerRefrigerantSegment refSeg, ref HeatExchangerWaterSegment waterSeg, double De, double Beta, double A_c_w, double phi, double R_fi, double R_fo, double delta_x, double k_plate, double A_s, double As_water, double As_ref, double A_c_ref, double L_p, double convection_correction1, double convection_correction2)
        {
            // Computes one segment's heat refSeg.Q from the refrigerant inlet state and the water
            // segment's inlet, with the same vapor, two-phase and partial dry-out logic as the
            // inline code in SolveSegmentsBP. temp1 is a scratch copy for saturated-state lookups,
            // so the segment's inlet is left as it was.
            IFluidPoint temp1 = refSeg.Inlet.CopyOf();
            EffectivenessOutputs EffOut = new EffectivenessOutputs();
            // Water cp comes from the water segment's inlet; the water film coefficient that
            // follows uses the segment object and the whole water cross-section.
            double CpWater = EngineeringConstants.UnitConversions.ConvertUnits(waterSeg.Inlet.SpecificHeat, EngineeringConstants.Units.Joule_Per_Kilogram_Kelvin, EngineeringConstants.Units.BTU_IT_Per_Pound_Fahrenheit, EngineeringConstants.UnitType.SpecificHeatPerKilogram);
            //Factoring out water side correlation calcs
            double h_w_ave = FluidConvectionCorrelations.WannirachchisMethod(waterSeg, De, A_c_w, Beta, phi, convection_correction1);

            //for brine solutions one additional adjustment to water heat transfer
            h_w_ave = h_w_ave * (1 + 0.005 * waterSeg.Inlet.MassConcentration);

            // Refrigerant driving temperature in Celsius: saturation when two-phase, actual
            // otherwise.
            double real_condtemp;
            if (refSeg.Inlet.State == FluidState.TwoPhase)
            {
                real_condtemp = EngineeringConstants.UnitConversions.ConvertUnits(refSeg.Inlet.SaturationTemperature, EngineeringConstants.Units.Degree_Longitude_Each, EngineeringConstants.Units.Degree_Celsius, EngineeringConstants.UnitType.Temperature);
            }
            else
            {
                real_condtemp = EngineeringConstants.UnitConversions.ConvertUnits(refSeg.Inlet.Temperature, EngineeringConstants.Units.Degree_Longitude_Each, EngineeringConstants.Units.Degree_Celsius, EngineeringConstants.UnitType.Temperature);
            }

            double CpRef, h_ref_ave;
            // A near-dry (quality above 0.999) or superheated inlet takes the vapor counterflow
            // path.
            if (refSeg.Inlet.Quality > .999 || refSeg.Inlet.State == FluidState.SuperHeatedVapor)
            {
                if (refSeg.Inlet.State == FluidState.TwoPhase)
                {
                    // A nearly dry two-phase inlet is replaced by saturated vapor so cp reflects
                    // vapor.
                    temp1.UpdateConditions(FluidPointInputOption.P_Q, refSeg.Inlet.Pressure, 1);
                }
                CpRef = EngineeringConstants.UnitConversions.ConvertUnits(temp1.SpecificHeat, EngineeringConstants.Units.Joule_Per_Kilogram_Kelvin, EngineeringConstants.Units.BTU_IT_Per_Pound_Fahrenheit, EngineeringConstants.UnitType.SpecificHeatPerKilogram);
                h_ref_ave = FluidConvectionCorrelations.WannirachchisMethod(refSeg, De, A_c_ref, Beta, phi, convection_correction2);

                //UA_overall calculation
                double UAtot = 1 / (1 / h_ref_ave + 1 / h_w_ave + delta_x / k_plate + R_fi + R_fo / As_water);

                //calculate the outlet of segment j
                //has to capture the potential solvability issue
                if (refSeg.MassFlow_SI > 0)
                {
                    // Zero refrigerant flow forces effectiveness 0 and thus zero heat.
                    EffOut = HeatExchangerPerformanceEngine.EffectivenessCounterflow(waterSeg.MassFlow_SI, refSeg.MassFlow_SI, CpWater, CpRef, UAtot, A_s);
                }
                else
                {
                    EffOut.effectiveness = 0;
                }
                // The clamped maximum Cmin × (water − refrigerant), times effectiveness, gives the
                // segment heat.
                double Qmax = EffOut.Cmin * (EngineeringConstants.UnitConversions.ConvertUnits(waterSeg.Inlet.Temperature, EngineeringConstants.Units.Degree_Longitude_Each, EngineeringConstants.Units.Degree_Celsius, EngineeringConstants.UnitType.Temperature) - real_condtemp);
                if (Qmax < 0)
                {
                    Qmax = 0;
                }
                refSeg.Q = Qmax * EffOut.effectiveness;
            }
            else // two-phase segment
            {
                // The two-phase film coefficient comes from saturated liquid at the inlet
                // pressure.
                temp1.UpdateConditions(FluidPointInputOption.P_Q, refSeg.Inlet.Pressure, 0);
                h_ref_ave = HeatExchangerPerformanceEngine.FluidConvectionAyubTwoPhaseRefrigerant(refSeg.MassFlow_SI, De, Beta, temp1, L_p, A_c_ref, convection_correction2);

                //calc UA overall
                double UAtot = 1 / (1 / h_ref_ave + 1 / h_w_ave + delta_x / k_plate + R_fi + R_fo / As_water);
                double EffOutLowerBound = HeatExchangerPerformanceEngine.EffectivenessPhaseChange(waterSeg.MassFlow_SI, CpWater, refSeg.MassFlow_SI, UAtot, A_s).effectiveness;

                double CminPhaseChange;
                // A subcooled inlet limits the capacity rate to the smaller of the water and
                // refrigerant rates, e.g. 2500 against 800 gives 800; otherwise the water rate
                // alone is used.
                if (refSeg.Inlet.State == FluidState.SubCooledLiquid)
                {
                    CpRef = EngineeringConstants.UnitConversions.ConvertUnits(refSeg.Inlet.SpecificHeat, EngineeringConstants.Units.Joule_Per_Kilogram_Kelvin, EngineeringConstants.Units.BTU_IT_Per_Pound_Fahrenheit, EngineeringConstants.UnitType.SpecificHeatPerKilogram);
                    CminPhaseChange = Math.Min(waterSeg.MassFlow_SI * CpWater, refSeg.MassFlow_SI * CpRef);
                }
                else
                {
                    CminPhaseChange = waterSeg.MassFlow_SI * CpWater;
                }

                // Maximum two-phase heat already includes the phase-change effectiveness and is
                // clamped at 0 below.
                double Qmax = EffOutLowerBound * CminPhaseChange * (EngineeringConstants.UnitConversions.ConvertUnits(waterSeg.Inlet.Temperature, EngineeringConstants.Units.Degree_Longitude_Each, EngineeringConstants.Units.Degree_Celsius, EngineeringConstants.UnitType.Temperature) - real_condtemp);
                double Qsp;
                if (Qmax < 0)
                {
                    Qmax = 0;
                }
                double new_h;
                // Proposed outlet enthalpy in J/kg if all that heat were absorbed; no heat or no
                // flow leaves it at the inlet value.
                if (Qmax > 0 && refSeg.MassFlow_SI > 0)
                {
                    new_h = EngineeringConstants.UnitConversions.ConvertUnits(refSeg.Inlet.Enthalpy, EngineeringConstants.Units.BTU_IT_Per_Pound, EngineeringConstants.Units.Joule_Per_Kilogram, EngineeringConstants.UnitType.SpecificHeat) + Qmax / refSeg.MassFlow_SI;
                }
                else
                {
                    new_h = EngineeringConstants.UnitConversions.ConvertUnits(refSeg.Inlet.Enthalpy, EngineeringConstants.Units.BTU_IT_Per_Pound, EngineeringConstants.Units.Joule_Per_Kilogram,EngineeringConstants.UnitType.SpecificHeat);
                }
                // Saturated-vapor enthalpy at the inlet pressure marks dry-out.
                temp1.UpdateConditions(FluidPointInputOption.P_Q, refSeg.Inlet.Pressure, 1);
                double h0test = EngineeringConstants.UnitConversions.ConvertUnits(temp1.Enthalpy, EngineeringConstants.Units.BTU_IT_Per_Pound, EngineeringConstants.Units.Joule_Per_Kilogram, EngineeringConstants.UnitType.SpecificHeat);

                //Max Capacity possible
                if (new_h > h0test)
                {
                    // If the segment would pass dry-out, Xv is the two-phase share of the rise.
                    // Inlet 380000, saturation 400000 and proposed 420000 J/kg give 0.5, so the
                    // result blends half two-phase heat with half vapor counterflow heat.
                    double h_in = EngineeringConstants.UnitConversions.ConvertUnits(refSeg.Inlet.Enthalpy, EngineeringConstants.Units.BTU_IT_Per_Pound, EngineeringConstants.Units.Joule_Per_Kilogram, EngineeringConstants.UnitType.SpecificHeat);
                    //Calculate Quality of Refrigerant
                    double Xv = (h0test - h_in) / (new_h - h_in);

                    // Saturated-vapor viscosity, Prandtl number and conductivity from temp1 feed
                    // the vapor film coefficient below.
                    double DynamicViscosityWater = EngineeringConstants.UnitConversions.ConvertUnits(temp1.Viscosity, EngineeringConstants.Units.Micropascal_Second_At_0Degree_Celsius, EngineeringConstants.Units.Pascals, EngineeringConstants.UnitType.Viscosity);
                    double PrWater = temp1.Prandtl;
                    double ConductivityWater = EngineeringConstants.UnitConversions.ConvertUnits(temp1.Conductivity, EngineeringConstants.Units.Watts_Per_Meter_Kelvin, EngineeringConstants.Units.BTU_IT_Per_Hour_Foot_DegreeFahrenheit, EngineeringConstants.UnitType.Conductivity);
                    CpRef = EngineeringConstants.UnitConversions.ConvertUnits(temp1.SpecificHeat, EngineeringConstants.Units.Joule_Per_Kilogram_Kelvin, EngineeringConstants.Units.BTU_IT_Per_Pound_Fahrenheit, EngineeringConstants.UnitType.SpecificHeatPerKilogram);
                    
                    h_ref_ave = HeatExchangerPerformanceEngine.FluidConvectionWannirachchisMethod(refSeg.MassFlow_SI, De, A_c_ref, DynamicViscosityWater, PrWater, ConductivityWater, Beta, phi, convection_correction2);
                    //Update values for Heat Transfer
                    UAtot = 1 / (1 / h_ref_ave + 1 / h_w_ave + delta_x / k_plate + R_fi + R_fo / As_water);
                    EffOut = HeatExchangerPerformanceEngine.EffectivenessCounterflow(waterSeg.MassFlow_SI, refSeg.MassFlow_SI, CpWater, CpRef, UAtot, A_s);
                    double Qmax1 = EffOut.Cmin * (EngineeringConstants.UnitConversions.ConvertUnits(waterSeg.Inlet.Temperature, EngineeringConstants.Units.Degree_Longitude_Each, EngineeringConstants.Units.Degree_Celsius, EngineeringConstants.UnitType.Temperature) - real_condtemp);
                    if (Qmax1 < 0)
                    {
                        Qmax1 = 0;
                    }
                    Qsp = EffOut.effectiveness * Qmax1;
                    refSeg.Q = Qmax * Xv + (1 - Xv) * Qsp;
                }
                else
                {
                    // No dry-out, so the clamped two-phase heat stands.
                    refSeg.Q = Qmax;
                }
            }
        }

        /// <summary>
        /// Routine to calculate individial segments for the one or two circuit brazed plate HX with refrigerant on the outlet.
        /// </summary>
        private static void BrazedPlate_HX_Segment_Crossflow_RefOutlet(ref HeatExchangerRefrigerantSegment refSeg,ref HeatExchangerWaterSegment waterSeg, double De, double Beta, double A_c_w, double phi, double R_fi, double R_fo, double delta_x, double k_plate, double A_s, double As_water, double As_ref, double A_c_ref, double L_p, double convection_correction1, double convection_correction2)
        {
            // Counterpart of the inlet routine for the backward march: the outlet state picks the
            // regime, while the driving refrigerant temperature and cp are still read from the
            // inlet. temp1 starts as a copy of the outlet for saturated lookups.
            IFluidPoint temp1 = refSeg.Outlet.CopyOf();
            EffectivenessOutputs EffOut = new EffectivenessOutputs();
            double CpWater = EngineeringConstants.UnitConversions.ConvertUnits(waterSeg.Inlet.SpecificHeat, EngineeringConstants.Units.Joule_Per_Kilogram_Kelvin, EngineeringConstants.Units.BTU_IT_Per_Pound_Fahrenheit, EngineeringConstants.UnitType.SpecificHeatPerKilogram);
            double h_w_ave = FluidConvectionCorrelations.WannirachchisMethod(waterSeg, De, A_c_w, Beta, phi, convection_correction1);

            //for brine solutions one additional adjustment to water heat transfer
            h_w_ave = h_w_ave * (1 + 0.005 * waterSeg.Inlet.MassConcentration);

            double real_condtemp;
            if (refSeg.Inlet.State == FluidState.TwoPhase)
            {
                real_condtemp = EngineeringConstants.UnitConversions.ConvertUnits(refSeg.Inlet.SaturationTemperature, EngineeringConstants.Units.Degree_Longitude_Each, EngineeringConstants.Units.Degree_Celsius, EngineeringConstants.UnitType.Temperature);
            }
            else
            {
                real_condtemp = EngineeringConstants.UnitConversions.ConvertUnits(refSeg.Inlet.Temperature, EngineeringConstants.Units.Degree_Longitude_Each, EngineeringConstants.Units.Degree_Celsius, EngineeringConstants.UnitType.Temperature);
            }

            // Refrigerant cp is read once from the inlet state and used by the counterflow
            // effectiveness and the subcooled capacity rates.
            double CpRef = EngineeringConstants.UnitConversions.ConvertUnits(refSeg.Inlet.SpecificHeat, EngineeringConstants.Units.Joule_Per_Kilogram_Kelvin, EngineeringConstants.Units.BTU_IT_Per_Pound_Fahrenheit, EngineeringConstants.UnitType.SpecificHeatPerKilogram);
            double CmaxRef;

            // Superheated outlet: first check whether the superheated part alone can absorb the
            // heat the effectiveness allows.
            if (refSeg.Outlet.State == FluidState.SuperHeatedVapor)
            {
                //saturated vapor at the outlet pressure
                temp1.UpdateConditions(FluidPointInputOption.P_Q, refSeg.Outlet.Pressure, 1);

                // The vapor film coefficient is computed from the segment object itself.
                double h_r_ave = FluidConvectionCorrelations.WannirachchisMethod(refSeg, De, A_c_ref, Beta, phi, convection_correction2);

                //calculating the UA of the segment
                double UAtot = 1 / (1 / h_r_ave + 1 / h_w_ave + delta_x / k_plate + R_fi + R_fo / As_water);

                //calculate the outlet of segment j
                //has to capture the solvability issue
                if (refSeg.MassFlow_SI > 0)
                {
                    // Zero refrigerant flow forces effectiveness 0.
                    EffOut = HeatExchangerPerformanceEngine.EffectivenessCounterflow(waterSeg.MassFlow_SI, refSeg.MassFlow_SI, CpWater, CpRef, UAtot, A_s);
                }
                else
                {
                    EffOut.effectiveness = 0;
                }

                //max energy that could be transferred down to the saturation temperature
                double Qmax = EffOut.Cmin * ((waterSeg.Inlet.Temperature - temp1.SaturationTemperature) / 1.8);
                // SuperHeatStd is the heat needed to bring the outlet back down to saturated
                // vapor: mass flow times outlet-minus-saturated-vapor enthalpy in J/kg, e.g. 0.05
                // kg/s × 20000 J/kg = 1000 W. The maximum above divides its temperature difference
                // by 1.8, the number of Fahrenheit degrees in one kelvin.
                double SuperHeatStd = refSeg.MassFlow_SI * (refSeg.OutletEnthalpy_SI - EngineeringConstants.UnitConversions.ConvertUnits(temp1.Enthalpy, EngineeringConstants.Units.BTU_IT_Per_Pound, EngineeringConstants.Units.Joule_Per_Kilogram, EngineeringConstants.UnitType.SpecificHeat));

                // Qcalc is the effectiveness-limited heat; when it fits within SuperHeatStd the
                // segment is treated as superheated throughout.
                double Qcalc = EffOut.effectiveness * Qmax;

                //added this section to take into account that it is possible that the outlet of the tube has a superheat that is less than the amount required to satisfy the effectiveness
                if (Qcalc <= SuperHeatStd)
                {
                    double Tfinal;
                    if (refSeg.MassFlow_SI > 0 && waterSeg.MassFlow_SI > 0)
                    {
                        //solve the energy balance for the final temperature directly instead of iterating
                        double cbc1 = (EffOut.effectiveness * EffOut.Cmin) * waterSeg.InletTemperature_SI;
                        // Tfinal solves effectiveness × Cmin × (water − T) = m × cp × (outlet − T)
                        // for T. For example, effectiveness × Cmin 100, water 12, m × cp 300 and
                        // outlet 10 give T = 9, where both sides equal 300.
                        double cbc2 = refSeg.MassFlow_SI * CpRef * EngineeringConstants.UnitConversions.ConvertUnits(refSeg.Outlet.Temperature, EngineeringConstants.Units.Degree_Longitude_Each, EngineeringConstants.Units.Degree_Celsius, EngineeringConstants.UnitType.Temperature);
                        double cbc3 = EffOut.effectiveness * EffOut.Cmin;
                        double cbc4 = refSeg.MassFlow_SI * CpRef;

                        Tfinal = (cbc1 - cbc2) / (cbc3 - cbc4);
                    }
                    else
                    {
                        // When either flow is zero, the outlet temperature is used as Tfinal.
                        Tfinal = EngineeringConstants.UnitConversions.ConvertUnits(refSeg.Outlet.Temperature, EngineeringConstants.Units.Degree_Longitude_Each, EngineeringConstants.Units.Degree_Celsius, EngineeringConstants.UnitType.Temperature);
                    }
                    // Segment heat is the effectiveness times Cmin times the difference between
                    // the water inlet temperature and Tfinal.
                    double Q = EffOut.Cmin * (waterSeg.InletTemperature_SI - Tfinal);
                    refSeg.Q = EffOut.effectiveness * Q;
                }
                else //the superheated part can't take all of the energy, so the rest is transferred in the two-phase section
                {
                    //here we need to approximate the in-tube HTC
                    temp1.UpdateConditions(FluidPointInputOption.P_Q, refSeg.Inlet.Pressure, 0);
                    // Otherwise the two-phase film coefficient is evaluated at saturated liquid at
                    // the inlet pressure.
                    double h_r_i = HeatExchangerPerformanceEngine.FluidConvectionAyubTwoPhaseRefrigerant(refSeg.MassFlow_SI, De, Beta, temp1, L_p, A_c_ref, convection_correction2);
                    double UAtwoPhase = 1 / (1 / h_r_i + 1 / h_w_ave + delta_x / k_plate + R_fi + R_fo / As_water);
                    double EffOutLowerBound = HeatExchangerPerformanceEngine.EffectivenessPhaseChange(waterSeg.MassFlow_SI, CpWater, refSeg.MassFlow_SI, UAtwoPhase, A_s).effectiveness;
                    // Capacity rate for the two-phase part, chosen as in the inlet routine but
                    // from the outlet state.
                    if (refSeg.Outlet.State == FluidState.SubCooledLiquid)
                    {
                        CmaxRef = Math.Min(waterSeg.MassFlow_SI * CpWater, refSeg.MassFlow_SI * CpRef);
                    }
                    else
                    {
                        CmaxRef = waterSeg.MassFlow_SI * CpWater;
                    }
                    double QtwoPhase = EffOutLowerBound * CmaxRef * (EngineeringConstants.UnitConversions.ConvertUnits(waterSeg.Inlet.Temperature, EngineeringConstants.Units.Degree_Longitude_Each, EngineeringConstants.Units.Degree_Celsius, EngineeringConstants.UnitType.Temperature) - real_condtemp);

                    // SuperHeatFraction is the share of Qcalc the superheat can absorb, e.g. 300
                    // of 500 gives 0.6, so the heat is 300 plus 0.4 times the two-phase heat.
                    double SuperHeatFraction = SuperHeatStd / Qcalc;
                    refSeg.Q = SuperHeatFraction * Qcalc + (1 - SuperHeatFraction) * QtwoPhase;
                }
            }
            //Outlet Is Subcooled or All Phase Change
            else if (refSeg.Outlet.State == FluidState.TwoPhase || refSeg.Outlet.State == FluidState.SubCooledLiquid)
            {
                //here we need to approximate the in-tube HTC
                temp1.UpdateConditions(FluidPointInputOption.P_Q, refSeg.Inlet.Pressure, 0);
                // Two-phase or subcooled outlet: the phase-change effectiveness applies to the
                // whole segment.
                double h_r_i = HeatExchangerPerformanceEngine.FluidConvectionAyubTwoPhaseRefrigerant(refSeg.MassFlow_SI, De, Beta, temp1, L_p, A_c_ref, convection_correction2);
                //calc UA overall
                double UAtot = 1 / (1 / h_r_i + 1 / h_w_ave + delta_x / k_plate + R_fi + R_fo / As_water);
                double EffOut1 = HeatExchangerPerformanceEngine.EffectivenessPhaseChange(waterSeg.MassFlow_SI, CpWater, refSeg.MassFlow_SI, UAtot, A_s).effectiveness;

                // A subcooled outlet limits the capacity rate to the smaller of water and
                // refrigerant, e.g. 2500 against 800 gives 800; a two-phase outlet uses the water
                // rate.
                if (refSeg.Outlet.State == FluidState.SubCooledLiquid)
                {
                    CmaxRef = Math.Min(waterSeg.MassFlow_SI * CpWater, refSeg.MassFlow_SI * CpRef);
                }
                else
                {
                    CmaxRef = waterSeg.MassFlow_SI * CpWater;
                }
                // Heat is clamped at 0, so refrigerant warmer than the water contributes nothing.
                // Outlet states outside the two branches above leave refSeg.Q as it was.
                double Qmax = EffOut1 * CmaxRef * (EngineeringConstants.UnitConversions.ConvertUnits(waterSeg.Inlet.Temperature, EngineeringConstants.Units.Degree_Longitude_Each, EngineeringConstants.Units.Degree_Celsius, EngineeringConstants.UnitType.Temperature) - real_condtemp);
                if (Qmax < 0)
                {
                    Qmax = 0;
                }
                refSeg.Q = Qmax;
            }

        }

        #endregion

        #region Internal

        /// <summary>
        /// Copies plate geometry and circuit count from the stored data and rebuilds
        /// RefrigerationCircuits with one new circuit per data circuit. It runs from the data
        /// constructor after the default constructor has created the objects it fills.
        /// </summary>
        private void Load(HeatExchangerBrazedPlatesDetailedModel data)
        {
            Model = data.Model;

            //INPUT non-specific values
            HeatExchangerGeometry.PlateLength_in = data.PlateLength;
            HeatExchangerGeometry.PlateWidth_in = data.PlateWidth;
            HeatExchangerGeometry.PlatePitch_in = data.PlatePitch;
            HeatExchangerGeometry.PlateThickness_in = data.PlateThickness;
            HeatExchangerGeometry.NumberOfPlates = data.NumberOfPlates;
            HeatExchangerGeometry.HXAreaPerPlate = data.HeatExchangerAreaPerPlate;
            HeatExchangerGeometry.SurfaceEnhancementFactor = data.SurfaceEnhancementFactor;
            HeatExchangerGeometry.ChevronAngle = data.ChevronAngle;
            HeatExchangerGeometry.NumberOfCircuits = data.NumberOfCircuits;
            HeatExchangerGeometry.R_fo_IP = data.PlateLength;
            HeatExchangerGeometry.R_fi_IP = data.PlateLength;
            WaterFlowFaceArea = 1;

            // Existing circuits are discarded, so after Load the list length equals
            // data.NumberOfCircuits; a count of 0 leaves it empty.
            RefrigerationCircuits.Clear();
            for (int i = 0; i < data.NumberOfCircuits; i++)
            {
                // Circuit ids are letters counting up from character code 65, 'A': circuit 0 is
                // "A" and circuit 1 is "B".
                string id = ((Char)(65 + i)).ToString();
                RefrigerationCircuits.Add(new RefrigerationCircuit(id));
            }
        }

        #endregion

        #endregion
    }
}
