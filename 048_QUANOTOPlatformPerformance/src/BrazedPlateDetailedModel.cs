using System;
using System.Collections.Generic;
using System.Linq;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Calculation.Fluid;
using FluidState = QUANOTO.Platform.Calculation.Fluid.FluidState;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Water-to-refrigerant exchanger component. Its public properties carry entering conditions in
    /// and carry results out in I-P units: Btu/h, psi, feet of water and °F.
    /// </summary>
    internal class BrazedPlateDetailedModel : IHeatExchangerWaterToRefrigerant
    {
        /// <summary>
        /// Solver whose Inputs are rebuilt by InitializeBrazedPlate on every active or off
        /// calculation. CalculateBrazedPlate then adds refrigerant and water data to those inputs
        /// before calling MainCalc.
        /// </summary>
        internal CoilMain BrazedPlate;
        /// <summary>
        /// Holds the most recent result of BrazedPlate.MainCalc. CalculatePerformanceComponentOn
        /// reads its water pressure loss after CalculateBrazedPlate returns, so the two calls must
        /// stay in that order.
        /// </summary>
        internal CoilOutputs Outputs;

        #region IComponent
        public string Model { get; set; }
        public double CapacityTotal_btuHOUR { get; private set; }
        public double CapacitySensible_btuHOUR { get; private set; }
        public double CapacityLatent_btuHOUR { get; private set; }
        public FluidStreamPoint WaterEntering { get; set; }
        public FluidStreamPoint WaterLeaving { get; private set; }
        public List<RefrigerationCircuit> RefrigerationCircuits { get; set; }
        public bool IsCondenser { get; private set; }
        #endregion

        #region IComponentByName
        public string Name { get; set; }
        #endregion

        #region IHeatExchanger
        public double PressureDropWaterSide_psi { get; private set; }
        public double PressureDropWaterSide_ft { get; private set; }
        public double WaterFlowFaceArea_ft2 { get; private set; }
        public BrazedPlateDetailedModelGeometry HeatExchangerGeometry { get; set; }
        /// <summary>
        /// Target outlet superheat in °F, one entry per circuit. MainCalcBPHX clears this list and
        /// refills it with 10 for each circuit before computing the target leaving enthalpies.
        /// </summary>
        public List<double> TargetSuperheat { get; set; }
        #endregion

        #region IComponentWithModesOfOperation
        public UnitOperationMode ActiveModesOfOperation { get; set; }
        public UnitOperationMode OperatingMode { get; private set; }
        /// <summary>
        /// True when the current OperatingMode's bits are all set in ActiveModesOfOperation.
        /// Enum.HasFlag also returns true when OperatingMode has no bits set at all.
        /// </summary>
        public bool IsComponentActive { get { return ActiveModesOfOperation.HasFlag(OperatingMode); } }
        #endregion

        /// <summary>
        /// Builds the component from a stored definition. Geometry stays in inches and the plate
        /// and circuit counts are copied as given; the unit conversions happen later in the
        /// calculation methods.
        /// </summary>
        public BrazedPlateDetailedModel(HeatExchangerBrazedPlateDefinition data)
        {
            RefrigerationCircuits = new List<RefrigerationCircuit>();
            TargetSuperheat = new List<double>();
            BrazedPlate = new CoilMain();
            Outputs = new CoilOutputs();

            #region Model
            Model = data.Model;
            #endregion

            #region Geometry
            // Plate dimensions are kept in inches here. InitializeBrazedPlate and
            // CalculateGeometry_SI both read them, and CalculateGeometry_SI converts them to
            // metres using 0.0254 m per inch.
            HeatExchangerGeometry = new BrazedPlateDetailedModelGeometry()
            {
                PlateLength_in = data.PlateLength,
                PlateWidth_in = data.PlateWidth,
                PlatePitch_in = data.PlatePitch,
                PlateThickness_in = data.PlateThickness,
                NumberOfPlates = data.NumberOfPlates,
                HXAreaPerPlate = data.HeatExchangerAreaPerPlate,
                SurfaceEnhancementFactor = data.SurfaceEnhancementFactor,
                ChevronAngle = data.ChevronAngle,
                NumberOfCircuits = data.NumberOfCircuits,
                R_fo_IP = data.PlateLength,
                R_fi_IP = data.PlateLength
            };
            // A fixed face area of 1 ft² is reported; it is not derived from the plate geometry.
            WaterFlowFaceArea_ft2 = 1;
            #endregion

            #region RefrigerantCircuits
            RefrigerationCircuits.Clear();
            // Creates one circuit per defined circuit, with 1-based circuit ids and system id 0.
            // For example, NumberOfCircuits = 2 gives circuits 1 and 2; zero or a negative count
            // leaves the list empty, and later indexing of RefrigerationCircuits[0] would then
            // throw.
            for (int i = 0; i < data.NumberOfCircuits; i++)
            {
                RefrigerationCircuits.Add(new RefrigerationCircuit((HeatExchangerCircuitId)(i + 1), (RefrigerationSystemId)0, null));
            }
            #endregion
        }

        /// <summary>
        /// Entry point for a single operating point. It stores the mode, classifies the unit as
        /// condenser or evaporator, and then sends control to either the on path or the off path.
        /// </summary>
        public void CalculatePerformance(UnitOperationMode operatingMode)
        {
            OperatingMode = operatingMode;
            // Water warmer than the first circuit's entering refrigerant means the water gives up
            // heat, so the unit is an evaporator. For example, 54 °F water against 40 °F
            // refrigerant gives IsCondenser = false, and 85 °F water against 110 °F refrigerant
            // gives true. A missing refrigerant point is compared as 0 °F.
            if (WaterEntering.Temperature > (RefrigerationCircuits[0].Entering.RefrigerationStreamPoint?.Temperature ?? 0))
            {
                IsCondenser = false;
            }
            else
            {
                IsCondenser = true;
            }
            #region Component is On
            // The active/off decision depends on whether the current mode is among the configured
            // active modes, not on whether any flow is present.
            if (IsComponentActive)
            {
                CalculatePerformanceComponentOn();
            }
            #endregion
            #region Component is Off
            else
            {
                CalculatePerformanceComponentOff();
            }
            #endregion
        }
        /// <summary>
        /// Active path. It rebuilds the solver inputs, runs the full exchanger calculation, and
        /// then takes the water pressure drop from the solver result.
        /// </summary>
        void CalculatePerformanceComponentOn()
        {
            
            // Assigns fresh inputs before CalculateBrazedPlate runs, because that method writes
            // refrigerant and water data into BrazedPlate.Inputs and expects the geometry fields
            // and sized arrays to be there already.
            BrazedPlate.Inputs = InitializeBrazedPlate();
            CalculateBrazedPlate();
        
            PressureDropWaterSide_psi = Outputs.PressureLoss_fluid;
            // Converts psi to feet of water head using about 2.3067 ft per psi; for example, 5 psi
            // becomes about 11.53 ft.
            PressureDropWaterSide_ft = PressureDropWaterSide_psi * 2.3066588184540944;
        }
        /// <summary>
        /// Off path. No heat moves, but water still flows through the plates, so the water pressure
        /// drop is still computed and the leaving water loses that pressure.
        /// </summary>
        void CalculatePerformanceComponentOff()
        {
            #region Water Side Pressure Drop
            // The water pressure drop is computed first, because the leaving water pressure set
            // further down subtracts it from the entering pressure.
            PressureDropWaterSide_psi = CalculateBPHXPressureDrop_psi();
            PressureDropWaterSide_ft = PressureDropWaterSide_psi * 2.3066588184540944;
            #endregion

            #region Leaving Refrigerant Conditions

            #region Brazed plate
            // Component capacities are zeroed before the circuits are visited, so that an off
            // exchanger reports no duty at all.
            CapacityTotal_btuHOUR = 0;
            CapacitySensible_btuHOUR = 0;
            CapacityLatent_btuHOUR = 0;
            foreach (var circ in RefrigerationCircuits)
            {
                // Each leaving refrigerant state is a copy of its entering state, so the
                // refrigerant leaves unchanged; each circuit's capacities are also cleared.
                circ.Leaving = circ.Entering.CopyOf();
                circ.CapacityTotal_btuHOUR = 0;
                circ.CapacitySensible_btuHOUR = 0;
                circ.CapacityLatent_btuHOUR = 0;
            }
            #endregion
            #endregion

            #region Leaving Water Conditions

            // Leaving water keeps the entering temperature; only the pressure drops, by the
            // off-state loss. For example, 40 psi entering with a 3 psi drop leaves at 37 psi.
            WaterLeaving = WaterEntering.CopyOf();
            WaterLeaving.UpdateConditions(FluidPointInputOption.PressureTemperature, WaterEntering.Pressure - PressureDropWaterSide_psi, WaterEntering.Temperature);
            #endregion
        }
        /// <summary>
        /// Off-state water pressure drop from the Darcy brazed-plate correlation, returned in psi.
        /// The inputs are rebuilt from the geometry on every call, as on the active path.
        /// </summary>
        double CalculateBPHXPressureDrop_psi()
        {
            // Geometry-based inputs are rebuilt here, so this method does not depend on an earlier
            // active run having filled BrazedPlate.Inputs.
            BrazedPlate.Inputs = InitializeBrazedPlate();
            // A correction of 1 leaves the correlation result unscaled; it multiplies the final
            // pressure drop below.
            BrazedPlate.Inputs.PressureCorrection1 = 1;
            // Water properties come from the entering pressure, temperature and volumetric
            // concentration. They are built as a new point on each call.
            BrazedPlate.Inputs.FluidInlet = new FluidPoint(WaterEntering.FluidName, WaterEntering.VolumetricConcentration, FluidPointInputOption.PressureTemperature, WaterEntering.Pressure, WaterEntering.Temperature);
            BrazedPlate.Inputs.FluidFlowVolumetric = WaterEntering.VolumetricFlowRateGallonsPerMinute;
            // Plate dimensions are converted from inches to metres at 0.0254 m per inch.
            double plateLength_meter = BrazedPlate.Inputs.plate_length_inch * 0.0254;
            double plateWdith_meter = BrazedPlate.Inputs.plate_width_inch * 0.0254;
            double platePitch_meter = BrazedPlate.Inputs.plate_pitch_inch * 0.0254;
            double plateThickness_meter = BrazedPlate.Inputs.plate_thickness_inch * 0.0254;
            // The channel gap is the plate pitch minus the plate thickness. For example, a 0.10 in
            // pitch and a 0.02 in plate give a 0.08 in gap, which is 0.002032 m.
            double channelThickness_meter = platePitch_meter - plateThickness_meter;

            // Water takes the larger half of the plate channels. For example, 30 plates give 29
            // channels, ceil(14.5) = 15 of them carry water, and the flow area is 15 × gap ×
            // width.
            double fluidAreaAffected_meter = Convert.ToInt32(Math.Ceiling((BrazedPlate.Inputs.n_plates - 1) / 2.0)) *
                (channelThickness_meter) *
                plateWdith_meter;

            // Equivalent diameter is twice the gap divided by the surface enhancement factor. For
            // example, a 0.002 m gap with Phi 1.2 gives 0.00333 m.
            double De_brazedPlate_meter = (2 * channelThickness_meter) / BrazedPlate.Inputs.Phi;
            // Flow type 1 is the code used elsewhere in this class for single-phase or vapor flow;
            // the segment solvers pass 2 for two-phase flow.
            int flowType = 1;
            // Mass flow is converted from lb/h to kg/s using 0.45359237/3600. The correlation's
            // result in Pa is then scaled by the pressure correction and converted to psi.
            return HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate(WaterEntering.MassFlowRatePoundsPerHour * 0.00012599788055555556, fluidAreaAffected_meter, De_brazedPlate_meter, plateLength_meter, BrazedPlate.Inputs.Angle, BrazedPlate.Inputs.Phi, flowType, BrazedPlate.Inputs.FluidInlet) * 
                BrazedPlate.Inputs.PressureCorrection1 *
                0.00014503773773020924; // Pa to psi
        }

        #region TierII
        /// <summary>
        /// Runs validation before any performance is calculated, passing this component, the
        /// feature string and the data access object to the shared validation service.
        /// </summary>
        public List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return ValidationService.ValidateRefrigerantToWaterHeatExchangerPrePerformance(this, fs, dao);
        }
        /// <summary>
        /// Runs validation after the performance is calculated. Only the component and the feature
        /// string are forwarded; the data access object is accepted but not passed on.
        /// </summary>
        public List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return ValidationService.PostComponentPerformanceValidateRefrigerantToWaterHeatExchanger(this, fs);
        }
        #endregion
        /// <summary>
        /// Fills the refrigerant and water parts of BrazedPlate.Inputs from the circuits and the
        /// entering water, runs MainCalc, and then writes leaving states and capacities back to the
        /// circuits and to the water. It expects InitializeBrazedPlate to have already set
        /// NCircuits and sized RefrigerantInlet.
        /// </summary>
        void CalculateBrazedPlate()
        {

            bool dualCircuit =false ;
            var circuit1 = RefrigerationCircuits[0];
            RefrigerationCircuit circuit2 = null;
            // A second circuit is used only when one exists; any circuits beyond the second are
            // not read here.
            if (RefrigerationCircuits.Count >=2)
            {
                circuit2 = RefrigerationCircuits[1];
                dualCircuit = true;
            }

            #region Initialize Refrigerant Stream Inputs
            // These local arrays hold two entries, so the loops below that run to
            // BrazedPlate.Inputs.NCircuits rely on a circuit count of at most two.
            double[] quality_in = new double[2];
            double[] Tsat_F = new double[2];
            double[] Superheat_F = new double[2];
            // Correction factors of 1 leave the convection and pressure correlations inside
            // MainCalc unscaled.
            BrazedPlate.Inputs.ConvectionCorrection1 = 1;
            BrazedPlate.Inputs.ConvectionCorrection2 = 1;
            BrazedPlate.Inputs.PressureCorrection1 = 1;
            quality_in[0] = circuit1.Entering.RefrigerationStreamPoint.Quality;
            if (dualCircuit)
            {
                quality_in[1] = circuit2.Entering.RefrigerationStreamPoint.Quality;
            }
            Tsat_F[0] = circuit1.Entering.RefrigerationStreamPoint.SaturationTemperature;
            if (dualCircuit)
            {
                Tsat_F[1] = circuit2.Entering.RefrigerationStreamPoint.SaturationTemperature;
            }
            // Each circuit is given an outlet superheat guess of 10 °F, so the final temperature
            // guess becomes saturation plus 10. For example, a saturation temperature of 40 °F
            // gives a guess of 50 °F.
            Superheat_F[0] = 10;
            Superheat_F[1] = 10;
            BrazedPlate.Inputs.InputScheme = 1;
            for (int circ = 0; circ < BrazedPlate.Inputs.NCircuits; circ++)
            {
                BrazedPlate.Inputs.FinalTemp_guess[circ] = (Tsat_F[circ] + Superheat_F[circ]);
                BrazedPlate.Inputs.Superheat_F[circ] = Superheat_F[circ];
            }
            // Refrigerant mass flow is passed in lb/h. A zero here makes the completion loop below
            // copy the inlet point to the outlet instead of dividing by the flow.
            BrazedPlate.Inputs.MassFlowRef_LBMhour[0] = circuit1.Entering.RefrigerationStreamPoint.MassFlowRatePoundsPerHour;
            if (dualCircuit)
            {
                BrazedPlate.Inputs.MassFlowRef_LBMhour[1] = circuit2.Entering.RefrigerationStreamPoint.MassFlowRatePoundsPerHour;
            }
            
            for (int circ = 0; circ < BrazedPlate.Inputs.NCircuits; circ++)
            {
                // Creates the inlet point when its slot is empty and updates it in place
                // otherwise. Every circuit takes circuit 1's refrigerant, so both circuits are
                // treated as the same fluid.
                if (BrazedPlate.Inputs.RefrigerantInlet[circ] == null)
                {
                    // The refrigerant inlet state is fixed by the saturation temperature and the
                    // entering quality, not by pressure and enthalpy.
                    BrazedPlate.Inputs.RefrigerantInlet[circ] = new FluidPoint(circuit1.Entering.RefrigerationStreamPoint.FluidName, FluidPointInputOption.TemperatureQuality, Tsat_F[circ], quality_in[circ]);
                }
                else
                {
                    BrazedPlate.Inputs.RefrigerantInlet[circ].UpdateConditions(FluidPointInputOption.TemperatureQuality, Tsat_F[circ], quality_in[circ]);
                }
            }
            #endregion

            #region Initialize Water Point
            // Water volumetric flow and the inlet point are supplied to the solver; the inlet
            // point is reused and updated when it already exists.
            BrazedPlate.Inputs.FluidFlowVolumetric = WaterEntering.VolumetricFlowRateGallonsPerMinute;
            if (BrazedPlate.Inputs.FluidInlet == null)
            {
                BrazedPlate.Inputs.FluidInlet = new FluidPoint(WaterEntering.FluidName, WaterEntering.VolumetricConcentration, FluidPointInputOption.PressureTemperature, WaterEntering.Pressure, WaterEntering.Temperature);
            }
            else
            {
                BrazedPlate.Inputs.FluidInlet.UpdateConditions(FluidPointInputOption.PressureTemperature, WaterEntering.Pressure, WaterEntering.Temperature);
            }
            BrazedPlate.Inputs.FluidLeaving_F = 44;
            #endregion

            #region Run The Brazed Plate
            // MainCalc replaces the Outputs field. The leaving water temperature is read at once
            // for the water update at the end of the method.
            Outputs = BrazedPlate.MainCalc();
            double LeavingTemp = Outputs.LeavingFluidTemp;
            #endregion

            #region Complete Performance Calcs
            // Builds each circuit's outlet state from the inlet pressure minus the circuit's
            // pressure loss, and from the inlet enthalpy plus capacity per unit mass flow. For
            // example, 60,000 Btu/h over 1,000 lb/h added to 50 Btu/lb gives 110 Btu/lb.
            for (int circ = 0; circ < BrazedPlate.Inputs.NCircuits; circ++)
            {
                // Circuits with no mass flow skip the enthalpy division, which would otherwise
                // divide by zero.
                if (BrazedPlate.Inputs.MassFlowRef_LBMhour[circ] > 0)
                {
                    if (Outputs.RefrigerantOutlet[circ] == null)
                    {
                        Outputs.RefrigerantOutlet[circ] = new FluidPoint(circuit1.Entering.RefrigerationStreamPoint.FluidName, FluidPointInputOption.PressureEnthalpy, BrazedPlate.Inputs.RefrigerantInlet[circ].Pressure - Outputs.PressureLoss_ref[circ]
                                , Outputs.CapacityPerCircuit[circ] / BrazedPlate.Inputs.MassFlowRef_LBMhour[circ] + BrazedPlate.Inputs.RefrigerantInlet[circ].Enthalpy);
                    }
                    else
                    {
                        Outputs.RefrigerantOutlet[circ].UpdateConditions(FluidPointInputOption.PressureEnthalpy, BrazedPlate.Inputs.RefrigerantInlet[circ].Pressure - Outputs.PressureLoss_ref[circ]
                                , Outputs.CapacityPerCircuit[circ] / BrazedPlate.Inputs.MassFlowRef_LBMhour[circ] + BrazedPlate.Inputs.RefrigerantInlet[circ].Enthalpy);
                    }
                }
                else
                {
                    // With zero flow, the outlet slot points at the same FluidPoint object as the
                    // inlet rather than at a copy.
                    Outputs.RefrigerantOutlet[circ] = BrazedPlate.Inputs.RefrigerantInlet[circ];
                }
            }
            // Only the total capacity is set on this path; sensible and latent capacities are not
            // assigned here.
            CapacityTotal_btuHOUR = Outputs.Capacity;
            circuit1.CapacityTotal_btuHOUR = Outputs.CapacityPerCircuit[0];
            // The leaving point starts as a copy of the entering stream point so that it keeps
            // fluid and flow data. Its pressure and enthalpy are then replaced with the solver's
            // outlet values.
            circuit1.Leaving.RefrigerationStreamPoint = circuit1.Entering.RefrigerationStreamPoint.CopyOf();
            circuit1.Leaving.RefrigerationStreamPoint.UpdateConditions(FluidPointInputOption.PressureEnthalpy, Outputs.RefrigerantOutlet[0].Pressure, Outputs.RefrigerantOutlet[0].Enthalpy);
            if (dualCircuit)
            {
                circuit2.CapacityTotal_btuHOUR = Outputs.CapacityPerCircuit[1];
                circuit2.Leaving.RefrigerationStreamPoint = circuit2.Entering.RefrigerationStreamPoint.CopyOf();
                circuit2.Leaving.RefrigerationStreamPoint.UpdateConditions(FluidPointInputOption.PressureEnthalpy, Outputs.RefrigerantOutlet[1].Pressure, Outputs.RefrigerantOutlet[1].Enthalpy);
            }
            #endregion

            #region Leaving Water Conditions
            // Leaving water copies the entering stream, then takes the solver's leaving
            // temperature and the entering pressure minus the water pressure loss.
            WaterLeaving = WaterEntering.CopyOf();
            WaterLeaving.UpdateConditions(FluidPointInputOption.PressureTemperature, WaterEntering.Pressure - Outputs.PressureLoss_fluid, LeavingTemp);
            #endregion
        }
        /// <summary>
        /// Builds a new ModelInputs from the stored geometry, with fixed choices for exchanger
        /// type, input scheme and plate material. Callers then fill in the flow and state data.
        /// </summary>
        ModelInputs InitializeBrazedPlate()
        {
            ModelInputs inputs = new ModelInputs();
            inputs.Type = HeatExchangerType.BrazedPlate;
            inputs.InputScheme = 1;
            inputs.PlateMaterial = "stainless_steel";
            inputs.Angle = HeatExchangerGeometry.ChevronAngle;
            inputs.plate_length_inch = HeatExchangerGeometry.PlateLength_in;
            inputs.plate_width_inch = HeatExchangerGeometry.PlateWidth_in;
            inputs.plate_thickness_inch = HeatExchangerGeometry.PlateThickness_in;
            inputs.plate_pitch_inch = HeatExchangerGeometry.PlatePitch_in;
            inputs.n_plates = HeatExchangerGeometry.NumberOfPlates;
            inputs.Area_heatTransfer_in2 = HeatExchangerGeometry.HXAreaPerPlate;
            inputs.Phi = HeatExchangerGeometry.SurfaceEnhancementFactor;
            inputs.NCircuits = HeatExchangerGeometry.NumberOfCircuits;
            // Array.Resize creates a new array when the reference is null. After this call
            // RefrigerantInlet has exactly NCircuits slots, and any newly added slots are null
            // until CalculateBrazedPlate fills them.
            Array.Resize(ref inputs.RefrigerantInlet, inputs.NCircuits);
            return inputs;
        }

        #region BPHX New Model

        /// <summary>
        /// Runs the segment model and maps its I-P outputs onto the component. The whole capacity
        /// is reported as sensible and none as latent.
        /// </summary>
        void CalculateBrazedPlate2()
        {

            CoilOutputs BPHX_Outputs = MainCalcBPHX();

            CapacityTotal_btuHOUR = BPHX_Outputs.Capacity;
            CapacitySensible_btuHOUR = BPHX_Outputs.Capacity;
            CapacityLatent_btuHOUR = 0;

            for (int circ = 0; circ < HeatExchangerGeometry.NumberOfCircuits; circ++)
            {
                // Each leaving refrigerant point gets the solver's per-circuit mass flow, the
                // entering pressure minus the circuit loss, and the entering enthalpy plus
                // capacity divided by the entering mass flow in lb/h.
                RefrigerationCircuits[circ].Leaving.RefrigerationStreamPoint = new FluidStreamPoint(FluidStreamFlowInputOption.StreamFlow, BPHX_Outputs.mdot_ref[circ]
                    , RefrigerationCircuits[circ].Entering.RefrigerationStreamPoint.FluidName, FluidPointInputOption.PressureEnthalpy, RefrigerationCircuits[circ].Entering.RefrigerationStreamPoint.Pressure - BPHX_Outputs.PressureLoss_ref[circ]
                    , BPHX_Outputs.CapacityPerCircuit[circ] / RefrigerationCircuits[circ].Entering.RefrigerationStreamPoint.MassFlowRatePoundsPerHour + RefrigerationCircuits[circ].Entering.RefrigerationStreamPoint.Enthalpy);
                RefrigerationCircuits[circ].CapacityTotal_btuHOUR = BPHX_Outputs.CapacityPerCircuit[circ];
            }
            // Leaving water copies the entering stream and takes MainCalcBPHX's leaving
            // temperature and its water pressure drop.
            WaterLeaving = WaterEntering.CopyOf();
            WaterLeaving.UpdateConditions(FluidPointInputOption.PressureTemperature, WaterEntering.Pressure - BPHX_Outputs.PressureLoss_fluid, BPHX_Outputs.LeavingFluidTemp);

            // The water pressure drop from MainCalcBPHX is already in psi; it is also converted to
            // feet of water.
            PressureDropWaterSide_psi = BPHX_Outputs.PressureLoss_fluid;
            PressureDropWaterSide_ft = PressureDropWaterSide_psi * 2.3066588184540944;

        }

        /// <summary>
        /// Segment model driver. It converts the inputs to SI, computes the target leaving enthalpy
        /// for each circuit, builds the SI geometry, runs a segment solver, and then converts the
        /// capacity, the leaving water temperature and the pressure losses back to I-P.
        /// </summary>
        internal CoilOutputs MainCalcBPHX()
        {
            // This local Outputs is separate from the Outputs field of the same name; the field is
            // not touched here.
            CoilOutputs Outputs = new CoilOutputs();
            #region Calc Setup


            // The plate length is split into 20 segments. Segment areas and segment length are
            // divided by this count.
            int nSegments = 20;

            // Plate Material and Conductivity
            string PlateMaterial = "stainless_steel";

            double ConvectionCorrection1 = 1; //For tuning the convection in HXHX structure
            double ConvectionCorrection2 = 1; //For tuning the convection in HXHX structure
            double PressureCorrection1 = 1; //For tuning the pressure drop in the HXHX structure

            // Selects the segment solver below: 1 runs SolveSegmentsBP and 2 runs the
            // fixed-superheat solver.
            int InputScheme = 1;

            TargetSuperheat.Clear();
            for (int i = 0; i < (HeatExchangerGeometry.NumberOfCircuits); i++)
            {
                TargetSuperheat.Add(10);
            }


            // Fouling resistances are converted from I-P to SI through the shared unit conversion,
            // using the fouling-resistance unit type.
            double R_fo = UnitConversions.ConvertUnits(HeatExchangerGeometry.R_fo_IP,Units.IP_HRCF,Units.SI_HRCF, UnitType.FoulingResistance_ASH2017);
            double R_fi = UnitConversions.ConvertUnits(HeatExchangerGeometry.R_fi_IP,Units.IP_HRCF,Units.SI_HRCF, UnitType.FoulingResistance_ASH2017);

            //Refrigerant Segment Inputs
            double[] mdot_ref = new double[HeatExchangerGeometry.NumberOfCircuits];
            for (int i = 0; i < HeatExchangerGeometry.NumberOfCircuits; i++)
            {
                // Converts lb/h to kg/s. For example, 3,600 lb/h becomes 1 lb/s, which is 0.4536
                // kg/s.
                mdot_ref[i] = RefrigerationCircuits[i].Entering.RefrigerationStreamPoint.MassFlowRatePoundsPerHour * (1.0 / 3600.0) * 0.45359237;
            }

            //Water Inputs
            double Ti_w_SI = UnitConversions.ConvertUnits(WaterEntering.Temperature,Units.IP_T,Units.SI_T, UnitType.Temperature);
            // Water density is converted to SI so that volumetric flow can be turned into mass
            // flow below.
            double po_w = UnitConversions.ConvertUnits(WaterEntering.Density,Units.IP_DENSITY,Units.SI_DENSITY, UnitType.Density);
            // Turns gpm into kg/s: divide by 60, multiply by 3.785411784/1000 m³ per gallon, then
            // multiply by density. For example, 60 gpm at 1000 kg/m³ gives 3.785 kg/s.
            double mdot_w = WaterEntering.VolumetricFlowRateGallonsPerMinute * (1.0 / 60.0) * (3.785411784 / 1000.0) * po_w;

            //Refrigerant inlet enthalpy check
            for (int i = 0; i < HeatExchangerGeometry.NumberOfCircuits; i++)
            {
                // The negated comparison throws on negative enthalpy and also on NaN, because NaN
                // fails every comparison.
                if (!(RefrigerationCircuits[i].Entering.RefrigerationStreamPoint.Enthalpy >= 0))
                {
                    throw new QUANOTO.Platform.Domain.Exceptions.UnexpectedSituation("Found invalid enthalpy (" + ExceptionHelper.FormatValue(RefrigerationCircuits[i].Entering.RefrigerationStreamPoint.Enthalpy, 1, "BTU/lbm") + ").");
                }
            }

            //Target leaving refrigerant enthalpy at the target superheat
            double[] h_target_SI = new double[HeatExchangerGeometry.NumberOfCircuits];
            // One working point, copied from circuit 0, is updated for every circuit. Each
            // circuit's target is therefore evaluated with circuit 0's fluid at that circuit's own
            // pressure.
            FluidStreamPoint targetPoint = RefrigerationCircuits[0].Entering.RefrigerationStreamPoint.CopyOf();
            for (int i = 0; i < HeatExchangerGeometry.NumberOfCircuits; i++)
            {
                // The target state is the circuit's entering pressure at saturation temperature
                // plus target superheat. For example, 40 °F saturation plus 10 °F gives a vapor
                // point at 50 °F.
                targetPoint.UpdateConditions(FluidPointInputOption.PressureTemperature, RefrigerationCircuits[i].Entering.RefrigerationStreamPoint.Pressure, RefrigerationCircuits[i].Entering.RefrigerationStreamPoint.SaturationTemperature + TargetSuperheat[i]);
                h_target_SI[i] = UnitConversions.ConvertUnits(targetPoint.Enthalpy, Units.IP_H, Units.SI_H, UnitType.Enthalpy);
            }
            #endregion

            #region Geometry Calculation

            // SI geometry is derived with the same segment count that the solver uses, so that
            // per-segment areas match the segments being iterated.
            BrazedPlateDetailedModelGeometrySIUnits BrazedPlateSIUnits = CalculateGeometry_SI(HeatExchangerGeometry,nSegments);

            #endregion

            #region Iteration Setup

            // Plate conductivity comes from the material name set above and enters every
            // overall-coefficient calculation as delta_x / k_plate.
            double k_plate = HeatExchangerPerformanceEngine.ConductivityOfMetal(PlateMaterial);

            #endregion

            // The solver returns capacity in W and pressure losses in Pa. Its water-side fields
            // are returned as 0, so this method computes the water outlet and the water pressure
            // drop itself.
            CoilOutputs SolverOutputs = new CoilOutputs();
            if(InputScheme == 1)
            {
                SolverOutputs = SolveSegmentsBP(nSegments, h_target_SI, RefrigerationCircuits, mdot_ref, WaterEntering, mdot_w, BrazedPlateSIUnits.A_refside_segment_m2, BrazedPlateSIUnits.A_waterside_segment_m2,
                   BrazedPlateSIUnits.A_c_ref_m2, BrazedPlateSIUnits.L_P_m, BrazedPlateSIUnits.bp_De_m,
                    HeatExchangerGeometry.ChevronAngle, BrazedPlateSIUnits.A_c_w_m2, HeatExchangerGeometry.SurfaceEnhancementFactor, R_fi, R_fo,
                    BrazedPlateSIUnits.delta_x_m, k_plate, HeatExchangerGeometry.NumberOfCircuits, BrazedPlateSIUnits.TotalArea_persegments_m2, ConvectionCorrection1, ConvectionCorrection2);
            }
            else if (InputScheme == 2)
            {
                SolverOutputs = SolveSegmentsBP_FixedSuperHeat(nSegments, h_target_SI, RefrigerationCircuits, mdot_ref, WaterEntering, mdot_w, BrazedPlateSIUnits.A_refside_segment_m2, BrazedPlateSIUnits.A_waterside_segment_m2,
                   BrazedPlateSIUnits.A_c_ref_m2, BrazedPlateSIUnits.L_P_m, BrazedPlateSIUnits.bp_De_m,
                    HeatExchangerGeometry.ChevronAngle, BrazedPlateSIUnits.A_c_w_m2, HeatExchangerGeometry.SurfaceEnhancementFactor, R_fi, R_fo,
                    BrazedPlateSIUnits.delta_x_m, k_plate, HeatExchangerGeometry.NumberOfCircuits, BrazedPlateSIUnits.TotalArea_persegments_m2, ConvectionCorrection1, ConvectionCorrection2, TargetSuperheat);

            }

            #region Calculate Water Side Pressure Drops

            // Find the pressure drop for the brazed plate
            int flowtype = 1;
            // The water pressure drop uses the total water flow area A_c_w and the full plate
            // length, treated as single-phase flow.
            double WaterPressureDrop = HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate(mdot_w, BrazedPlateSIUnits.A_c_w_m2, 
                BrazedPlateSIUnits.bp_De_m, BrazedPlateSIUnits.L_P_m, HeatExchangerGeometry.ChevronAngle, HeatExchangerGeometry.SurfaceEnhancementFactor, flowtype, WaterEntering);

            // Leaving water temperature is the inlet temperature minus Q/(m·cp). For example, 10
            // kW into 1 kg/s at 4186 J/kg·K lowers the water by about 2.39 K.
            double Tout_w_SI = Ti_w_SI - SolverOutputs.Capacity / mdot_w / UnitConversions.ConvertUnits(WaterEntering.SpecificHeat,Units.IP_C,Units.SI_C, UnitType.SpecificHeat);
            WaterPressureDrop = WaterPressureDrop * PressureCorrection1; // adjust pressure drops for tuning the brazed plate
            // The SI temperature is converted back to °F for the I-P outputs.
            double Tout_w = UnitConversions.ConvertUnits(Tout_w_SI,Units.SI_T,Units.IP_T, UnitType.Temperature);
            // Capacity based on inlet and outlet enthalpy of the refrigerant
            double Capacity = SolverOutputs.Capacity * 3.412141285851795;
            //Convert the units back  SI-> IP
            double CapacityC1 = SolverOutputs.CapacityPerCircuit[0] * 3.412141285851795;
            // The second circuit's values are read at index 1 even for a single circuit, so
            // CoilOutputs arrays need at least two entries.
            double CapacityC2 = SolverOutputs.CapacityPerCircuit[1] * 3.412141285851795;

            Outputs.Capacity = Capacity;
            Outputs.LeavingFluidTemp = Tout_w;
            // Pa are converted to psi at 0.000145 psi per Pa.
            Outputs.PressureLoss_fluid = WaterPressureDrop * 0.00014503773773020924;
            //Pressure Drops in PSI
            Outputs.PressureLoss_ref[0] = SolverOutputs.PressureLoss_ref[0] * 0.00014503773773020924;
            // The per-circuit refrigerant pressure losses from the solver are also in Pa and are
            // converted to psi.
            Outputs.PressureLoss_ref[1] = SolverOutputs.PressureLoss_ref[1] * 0.00014503773773020924;
            // kg/s are converted back to lb/h by multiplying by 2.2046 and dividing by 1/3600,
            // which is a factor of about 7,937.
            Outputs.mdot_ref[0] = SolverOutputs.mdot_ref[0] * 2.2046226218487757 / (1.0 / 3600.0);
            Outputs.mdot_ref[1] = SolverOutputs.mdot_ref[1] * 2.2046226218487757 / (1.0 / 3600.0);

            // Per-circuit capacities were converted from W to Btu/h above using 3.412 Btu/h per W.
            Outputs.CapacityPerCircuit[0] = CapacityC1;
            Outputs.CapacityPerCircuit[1] = CapacityC2;

#endregion
            return Outputs;
        }

        /// <summary>
        /// Converts inch geometry to SI and derives channel counts, flow areas, hydraulic diameter
        /// and per-segment heat-transfer areas. Areas on the refrigerant side are split evenly
        /// between circuits and between segments.
        /// </summary>
        static BrazedPlateDetailedModelGeometrySIUnits CalculateGeometry_SI(BrazedPlateDetailedModelGeometry HeatExchangerGeometry,double nSegments)
        {
            // Brazed plate geometry conversions  I-P ->  SI
            BrazedPlateDetailedModelGeometrySIUnits BrazedPlateSIUnits = new BrazedPlateDetailedModelGeometrySIUnits()
            {
                L_P_m = HeatExchangerGeometry.PlateLength_in * 0.0254,
                w_p_m = HeatExchangerGeometry.PlateWidth_in * 0.0254,
                p_m = HeatExchangerGeometry.PlatePitch_in * 0.0254,
                delta_x_m = HeatExchangerGeometry.PlateThickness_in * 0.0254,
                ChevronAngle = HeatExchangerGeometry.ChevronAngle,
                NumberOfCircuits = HeatExchangerGeometry.NumberOfCircuits,
                NumberOfPlates = HeatExchangerGeometry.NumberOfPlates,
                SurfaceEnhancementFactor = HeatExchangerGeometry.SurfaceEnhancementFactor,
                A_shf = (HeatExchangerGeometry.HXAreaPerPlate * 0.00064516)// Total plate surface area area on one side of the plate in m^2
            };

            // With 30 plates there are 29 channels: ceil(29/2) = 15 carry water and 14 carry
            // refrigerant, so water gets the odd channel.
            BrazedPlateSIUnits.b_m = BrazedPlateSIUnits.p_m - BrazedPlateSIUnits.delta_x_m;              // Thickness of the flow channel in m
            BrazedPlateSIUnits.n_channels = (BrazedPlateSIUnits.NumberOfPlates - 1);                          // Number of flow Channels
            double number_waterchannels = BrazedPlateSIUnits.n_channels / 2.0;
            BrazedPlateSIUnits.n_waterchannels = Convert.ToInt32(Math.Ceiling(number_waterchannels));
            BrazedPlateSIUnits.n_refchannels = BrazedPlateSIUnits.n_channels - BrazedPlateSIUnits.n_waterchannels;
            // Refrigerant flow area is shared by circuits. For example, 14 channels with a 2 mm
            // gap on a 0.1 m plate with 2 circuits gives 0.0014 m² per circuit.
            BrazedPlateSIUnits.A_c_ref_m2 = (BrazedPlateSIUnits.n_refchannels * BrazedPlateSIUnits.b_m * BrazedPlateSIUnits.w_p_m) / (BrazedPlateSIUnits.NumberOfCircuits);         // Area of refrigerant channel in m^2
            BrazedPlateSIUnits.A_c_w_m2 = (BrazedPlateSIUnits.n_waterchannels * BrazedPlateSIUnits.b_m * BrazedPlateSIUnits.w_p_m);                                     // Area of water channel in m^2
            BrazedPlateSIUnits.A_c_channel_m2 = (BrazedPlateSIUnits.b_m * BrazedPlateSIUnits.w_p_m);                                                 // Area of single channel in m^2

            // Equivalent diameter is 2·gap/Phi, the same form used in the off-state pressure drop.
            BrazedPlateSIUnits.bp_De_m = (2 * BrazedPlateSIUnits.b_m) / BrazedPlateSIUnits.SurfaceEnhancementFactor;                                 // Hydraulic diameter in m
            // Each refrigerant channel has two plate walls. Side area per segment is A_shf × 2 ×
            // channels ÷ circuits ÷ segments.
            BrazedPlateSIUnits.A_refside_segment_m2 = BrazedPlateSIUnits.A_shf * (2.0 * BrazedPlateSIUnits.n_refchannels) / (HeatExchangerGeometry.NumberOfCircuits) / (nSegments);  // Total Plate area acting as refrigerant heat exchan-
            BrazedPlateSIUnits.A_waterside_segment_m2 = BrazedPlateSIUnits.A_shf * (2.0 * BrazedPlateSIUnits.n_waterchannels) / (HeatExchangerGeometry.NumberOfCircuits) / (nSegments); // ging surface in m^2
            // Area used in the effectiveness calculation counts the plates less two. For example,
            // 0.1 m² per plate, 30 plates, 20 segments and 2 circuits give 0.07 m².
            BrazedPlateSIUnits.TotalArea_persegments_m2 = (BrazedPlateSIUnits.A_shf * (HeatExchangerGeometry.NumberOfPlates - 2) / nSegments) / HeatExchangerGeometry.NumberOfCircuits; // TotalArea of refrigerant and water side

            return BrazedPlateSIUnits;


        }
        /// <summary>
        /// Array-based segment solver. Water marches through segments 1..N while the refrigerant
        /// runs the opposite way. Each pass computes segment duties, advances water temperature and
        /// refrigerant enthalpy, and then recomputes refrigerant pressures, stopping when the
        /// relative change in total duty drops to 1e-5 or below, or once the iteration limit is
        /// reached.
        /// </summary>
        private static CoilOutputs SolveSegmentsBP(int N_segments, double[] h2, List<RefrigerationCircuit> refinlet, double[] mdot_r,FluidStreamPoint fluidinlet,
            double mdot_w, double As_ref, double As_water, double A_c_ref, double L_p, double De,
            double Beta, double A_c_w, double phi, double R_fi, double R_fo, double delta_x, double k_plate, int n_circuits, double A_s, double convection_correction1, double convection_correction2)
        {

            CoilOutputs HX_outputs = new CoilOutputs();

            // Every array is sized for two circuits, so n_circuits must not exceed two.
            int[,] int_circuits = new int[2, N_segments + 1];
            double[,] P_ref = new double[2, N_segments + 1]; // refrigerant pressure in Pa
            double[,] h_ref1 = new double[2, N_segments + 1]; // refrigerant enthalpy in SI
            double[] h_w1 = new double[N_segments + 1]; // brine temperature in SI
            double[] Pw = new double[N_segments + 1]; // brine pressure in Pa
            double[,] Q_seg = new double[2, N_segments + 1];
            double[] Qcircuit = new double[2];
            double error;
            // Convergence test: relative change in total duty between passes, with at most 40
            // passes.
            double q_tolerance = 0.00001;
            int nIterMax = 40;
            double[] q_All = new double[nIterMax];
            // Segment length for the refrigerant pressure drop is plate length divided by segment
            // count.
            double L_segement = L_p / N_segments;
            double q_total;
            double Cp_w = 0;

            #region Populate Refrigerant Pressure and Enthalpy
            for (int circ = 0; circ < n_circuits; circ++)
            {
                for (int i = 1; i < (N_segments + 1); i++)
                {
                    // Water segment i meets refrigerant node N-(i-1). With N = 20, water segment 1
                    // reads refrigerant node 19 and writes node 20, and water segment 20 reads
                    // node 0 and writes node 1, which gives counterflow.
                    int_circuits[circ, i] = N_segments - (i - 1);
                    // Every refrigerant node starts at the entering pressure (psi × 6894.76 gives
                    // Pa); the pressure pass later replaces these values.
                    P_ref[circ, i] = refinlet[circ].Entering.RefrigerationStreamPoint.Pressure * 6894.757293168361;
                }
                h_ref1[circ, 0] = UnitConversions.ConvertUnits(refinlet[circ].Entering.RefrigerationStreamPoint.Enthalpy,Units.IP_H,Units.SI_H, UnitType.Enthalpy);
                P_ref[circ, 0] = refinlet[circ].Entering.RefrigerationStreamPoint.Pressure * 6894.757293168361;
            }

            // Initialize h_ref values
            for (int circ = 0; circ < n_circuits; circ++)
            {
                for (int i = 1; i < (N_segments + 1); i++)
                {
                    // Starting enthalpies step linearly from inlet to target. For example, an
                    // inlet of 250,000 and a target of 410,000 J/kg over 20 segments gives steps
                    // of 8,000.
                    h_ref1[circ, i] = ((h2[circ] - UnitConversions.ConvertUnits(refinlet[circ].Entering.RefrigerationStreamPoint.Enthalpy, Units.IP_H, Units.SI_H, UnitType.Enthalpy)) / N_segments) + h_ref1[circ, i - 1];
                }
            }
            #endregion


            #region Populate Brine Water Temp
            // h_w1 holds water temperatures in SI, despite its name, and Pw holds water pressures;
            // index 0 is the water inlet.
            h_w1[0] = UnitConversions.ConvertUnits(fluidinlet.Temperature,Units.IP_T,Units.SI_T, UnitType.Temperature); // brine side inlet
            Pw[0] = fluidinlet.Pressure * 6894.757293168361; // Brine pressure starts at a constant inlet pressure
            #endregion

            int n = 1;
            // Circuit 0's refrigerant is used for every circuit's property calls.
            FluidType refrigerant = refinlet[0].Entering.RefrigerationStreamPoint.FluidName;
            FluidPoint refpoint;
            do
            {
                q_total = 0;
                Qcircuit[0] = 0;
                Qcircuit[1] = 0;
                for (int i = 1; i < (N_segments + 1); i++) // Loop through all the segments
                {
                    for (int circ = 0; circ < n_circuits; circ++)
                    {
                        // The refrigerant state entering this segment is evaluated from the node
                        // pressure and enthalpy of the previous pass.
                        int refIndex = int_circuits[circ, i] - 1;
                        refpoint = new FluidPoint(refrigerant, FluidPointInputOption.PressureEnthalpy, P_ref[circ, refIndex] * 0.00014503773773020924, UnitConversions.ConvertUnits(h_ref1[circ, refIndex], Units.SI_H, Units.IP_H, UnitType.Enthalpy));
                        double quality = refpoint.Quality;

                        // Water properties are taken at the water temperature and pressure
                        // entering this segment, which the previous segment in this same pass
                        // computed.
                        FluidPoint waterpoint = fluidinlet.CopyOfFluidPoint();
                        waterpoint.UpdateConditions(FluidPointInputOption.PressureTemperature, Pw[i - 1] * 0.00014503773773020924, UnitConversions.ConvertUnits(h_w1[i - 1], Units.SI_T, Units.IP_T, UnitType.Temperature));
                        double Viscosity_w = UnitConversions.ConvertUnits(waterpoint.Viscosity, Units.IP_VISC_DYNAMIC, Units.SI_VISC_DYNAMIC, UnitType.ViscosityDynamic);
                        double Conductivity_w = UnitConversions.ConvertUnits(waterpoint.Conductivity, Units.IP_K, Units.SI_K, UnitType.ThermalConductivity);
                        Cp_w = UnitConversions.ConvertUnits(waterpoint.SpecificHeat, Units.IP_C, Units.SI_C, UnitType.SpecificHeat);
                        double Prandtl_w = waterpoint.Prandtl;
                        double hi_w = HeatExchangerPerformanceEngine.FluidConvectionWannirachchisMethod(mdot_w, De, A_c_w, Viscosity_w, Prandtl_w, Conductivity_w, Beta, phi, convection_correction1);
                        // Water-side convection is raised by 0.5% per unit of mass concentration;
                        // for example, 30 gives a factor of 1.15.
                        hi_w = hi_w * (1 + (0.005 * waterpoint.MassConcentration)); // vary convection coefficient with glycol concentration

                        // For saturated refrigerant the saturation temperature is used as the
                        // driving temperature; otherwise the actual temperature is used.
                        double T_sat = UnitConversions.ConvertUnits(refpoint.Temperature, Units.IP_T, Units.SI_T, UnitType.Temperature);
                        if (refpoint.State == FluidState.Saturated)
                        {
                            T_sat = UnitConversions.ConvertUnits(refpoint.SaturationTemperature, Units.IP_T, Units.SI_T, UnitType.Temperature);
                        }

                        // Vapor branch: quality above 0.999 or superheated. Saturated points are
                        // moved to quality 1 so that vapor properties feed the single-phase
                        // correlation.
                        if (quality > 0.999 || refpoint.State == FluidState.SuperHeat)
                        {
                            if (refpoint.State == FluidState.Saturated)
                            {
                                refpoint = new FluidPoint(refrigerant, FluidPointInputOption.PressureQuality, P_ref[circ, refIndex] * 0.00014503773773020924, 1);
                            }
                            double Viscosity_ref = UnitConversions.ConvertUnits(refpoint.Viscosity, Units.IP_VISC_DYNAMIC, Units.SI_VISC_DYNAMIC, UnitType.ViscosityDynamic);
                            double Prandtl_ref = refpoint.Prandtl;
                            double Conductivity_ref = UnitConversions.ConvertUnits(refpoint.Conductivity, Units.IP_K, Units.SI_K, UnitType.ThermalConductivity);
                            double Cp_r = UnitConversions.ConvertUnits(refpoint.SpecificHeat, Units.IP_C, Units.SI_C, UnitType.SpecificHeat);
                            double hi_r = HeatExchangerPerformanceEngine.FluidConvectionWannirachchisMethod(mdot_r[circ], De, A_c_ref, Viscosity_ref, Prandtl_ref, Conductivity_ref, Beta, phi, convection_correction2);
                            // Overall coefficient from series resistances: refrigerant film, water
                            // film, plate wall and both fouling terms, with R_fo divided by
                            // As_water.
                            double Uo = 1 / (1 / hi_r + 1 / hi_w + delta_x / k_plate + R_fi + R_fo / As_water);
                            EffectivenessOutputs EffectivenessOutputs = new EffectivenessOutputs();
                            // With no refrigerant flow, effectiveness is set to 0, so the segment
                            // duty comes out as zero whatever Cmin holds.
                            if (mdot_r[circ] > 0)
                            {
                                EffectivenessOutputs = HeatExchangerPerformanceEngine.EffectivenessCounterFlow(mdot_w, mdot_r[circ], Cp_w, Cp_r, Uo, A_s);
                            }
                            else
                            {
                                EffectivenessOutputs.effectiveness = 0;
                            }
                            // Maximum duty is Cmin times the water-to-refrigerant temperature
                            // difference. Negative values, where the water is colder, are clipped
                            // to 0 so that heat does not flow backwards.
                            double Q = EffectivenessOutputs.Cmin * (h_w1[i - 1] - T_sat);
                            if (Q < 0)
                            {
                                Q = 0;
                            }
                            Q_seg[circ, i] = Q * EffectivenessOutputs.effectiveness;
                        }
                        else
                        {
                            // Two-phase branch: saturated-liquid properties at the node pressure
                            // feed the two-phase refrigerant correlation.
                            refpoint = new FluidPoint(refrigerant, FluidPointInputOption.PressureQuality, P_ref[circ, refIndex] * 0.00014503773773020924, 0);
                            double hi_r = HeatExchangerPerformanceEngine.FluidConvectionAyubTwoPhaseRefrigerant(mdot_r[circ], De, Beta, refpoint, L_p, A_c_ref, convection_correction2);
                            double Uo = 1 / (1 / hi_r + 1 / hi_w + delta_x / k_plate + R_fi + R_fo / As_water);
                            // Phase-change effectiveness is applied to the water capacity rate and
                            // the inlet temperature difference, then clipped at zero below.
                            double q_lfr = HeatExchangerPerformanceEngine.EffectivenessPhaseChange(mdot_w, Cp_w, mdot_r[circ], Uo, A_s).effectiveness * mdot_w * Cp_w * (h_w1[i - 1] - T_sat);
                            if (q_lfr < 0)
                            {
                                q_lfr = 0;
                            }
                            double h_ref_op;
                            // Projects the refrigerant enthalpy after absorbing q_lfr, to test
                            // whether the segment reaches the quality-1 enthalpy.
                            if (q_lfr > 0 && mdot_r[circ] > 0)
                            {
                                h_ref_op = h_ref1[circ, refIndex] + q_lfr / mdot_r[circ];
                            }
                            else
                            {
                                h_ref_op = h_ref1[circ, refIndex];
                            }
                            refpoint = new FluidPoint(refrigerant, FluidPointInputOption.PressureQuality, P_ref[circ, refIndex] * 0.00014503773773020924, 1);
                            double h_l_xf = UnitConversions.ConvertUnits(refpoint.Enthalpy, Units.IP_H, Units.SI_H, UnitType.Enthalpy);
                            // When the projection passes quality 1, the duty is blended. For
                            // example, inlet 380, projected 420 and quality-1 400 kJ/kg give perc
                            // = 0.5, so half the two-phase duty and half the vapor duty are used.
                            if (h_ref_op > h_l_xf)
                            {
                                double perc = (h_l_xf - h_ref1[circ, refIndex]) / (h_ref_op - h_ref1[circ, refIndex]);
                                double Viscosity_ref = UnitConversions.ConvertUnits(refpoint.Viscosity, Units.IP_VISC_DYNAMIC, Units.SI_VISC_DYNAMIC, UnitType.ViscosityDynamic);
                                double Prandtl_ref = refpoint.Prandtl;
                                double Conductivity_ref = UnitConversions.ConvertUnits(refpoint.Conductivity, Units.IP_K, Units.SI_K, UnitType.ThermalConductivity);
                                double Cp_r = UnitConversions.ConvertUnits(refpoint.SpecificHeat, Units.IP_C, Units.SI_C, UnitType.SpecificHeat);
                                hi_r = HeatExchangerPerformanceEngine.FluidConvectionWannirachchisMethod(mdot_r[circ], De, A_c_ref, Viscosity_ref, Prandtl_ref, Conductivity_ref, Beta, phi, convection_correction2);
                                double Uo_vapor = 1 / (1 / hi_r + 1 / hi_w + delta_x / k_plate + R_fi + R_fo / As_water);
                                EffectivenessOutputs EffectivenessOutputs = HeatExchangerPerformanceEngine.EffectivenessCounterFlow(mdot_w, mdot_r[circ], Cp_w, Cp_r, Uo_vapor, A_s);
                                double q_lfx1 = EffectivenessOutputs.Cmin * (h_w1[i - 1] - T_sat);
                                if (q_lfx1 < 0)
                                {
                                    q_lfx1 = 0;
                                }
                                double q_lfx = EffectivenessOutputs.effectiveness * q_lfx1;
                                Q_seg[circ, i] = q_lfr * perc + (1 - perc) * q_lfx;
                            }
                            else
                            {
                                Q_seg[circ, i] = q_lfr;
                            }
                        }
                    }

                    // The duties of all circuits in this segment cool the water together. The
                    // water temperature drops by their sum divided by m·cp before the next segment
                    // is evaluated.
                    double q_segment = 0;
                    for (int circ = 0; circ < n_circuits; circ++)
                    {
                        q_segment += Q_seg[circ, i];
                    }
                    h_w1[i] = h_w1[i - 1] - q_segment / mdot_w / Cp_w;
                    // Both per-circuit totals are accumulated; with one circuit, index 1 stays
                    // zero because Q_seg's second row is never written.
                    Qcircuit[0] = Qcircuit[0] + Q_seg[0, i];
                    Qcircuit[1] = Qcircuit[1] + Q_seg[1, i];
                    q_total = q_total + q_segment;
                    // Each circuit's next node enthalpy is its previous node plus duty per unit
                    // mass flow. The zero-flow branch avoids dividing by zero.
                    for (int circ = 0; circ < n_circuits; circ++)
                    {
                        if (mdot_r[circ] == 0)
                        {
                            h_ref1[circ, int_circuits[circ, i]] = h_ref1[circ, int_circuits[circ, i] - 1] + Q_seg[circ, i];
                        }
                        else
                        {
                            h_ref1[circ, int_circuits[circ, i]] = h_ref1[circ, int_circuits[circ, i] - 1] + Q_seg[circ, i] / mdot_r[circ];
                        }
                    }
                    // Water pressure is carried through each segment unchanged; no segment drop is
                    // applied inside this loop.
                    double waterPressureDrop = 0;
                    Pw[i] = Pw[i - 1] - waterPressureDrop;
                }

                #region Refrigerant Pressure Drops
                // Pressure pass runs after all segment duties of this pass are known, walking each
                // circuit from node 0 to node N.
                for (int i = 1; i < (N_segments + 1); i++)
                {
                    for (int circ = 0; circ < n_circuits; circ++)
                    {
                        // h_bubble is the enthalpy at quality 1 and node pressure. It separates
                        // the vapor case, the mixed case and the two-phase case below.
                        refpoint = new FluidPoint(refrigerant, FluidPointInputOption.PressureQuality, P_ref[circ, i - 1] * 0.00014503773773020924, 1);
                        double h_bubble = UnitConversions.ConvertUnits(refpoint.Enthalpy, Units.IP_H, Units.SI_H, UnitType.Enthalpy);
                        refpoint = new FluidPoint(refrigerant, FluidPointInputOption.PressureEnthalpy, P_ref[circ, i - 1] * 0.00014503773773020924, UnitConversions.ConvertUnits(h_ref1[circ, i - 1], Units.SI_H, Units.IP_H, UnitType.Enthalpy));
                        int flowtype;
                        double refPressdrop;
                        if (h_ref1[circ, i - 1] > h_bubble)
                        {
                            flowtype = 1;
                            refPressdrop = HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate(mdot_r[circ], A_c_ref, De, L_segement, Beta, phi, flowtype, refpoint);
                        }
                        else if (h_ref1[circ, i] > h_bubble)
                        {
                            flowtype = 2;
                            double dp_2ph = HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate(mdot_r[circ], A_c_ref, De, L_segement, Beta, phi, flowtype, refpoint);
                            // For example, inlet 390, outlet 410 and quality-1 400 give frac_x =
                            // 0.5, so half the two-phase drop is used, followed by vapor flow over
                            // half the segment.
                            double frac_x = (h_bubble - h_ref1[circ, i - 1]) / (h_ref1[circ, i] - h_ref1[circ, i - 1]);
                            double dp_x = frac_x * dp_2ph;
                            double p2x = P_ref[circ, i - 1] - dp_x;
                            double l_sc = L_segement * (1 - frac_x);
                            flowtype = 1;
                            refpoint = new FluidPoint(refrigerant, FluidPointInputOption.PressureQuality, p2x * 0.00014503773773020924, 1);
                            double dp_sc = HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate(mdot_r[circ], A_c_ref, De, l_sc, Beta, phi, flowtype, refpoint);
                            refPressdrop = dp_x + dp_sc;
                        }
                        else
                        {
                            flowtype = 2;
                            refPressdrop = HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate(mdot_r[circ], A_c_ref, De, L_segement, Beta, phi, flowtype, refpoint);
                        }
                        // Node pressures fall cumulatively along the circuit, so node N holds the
                        // outlet pressure used for the reported loss.
                        P_ref[circ, i] = P_ref[circ, i - 1] - refPressdrop;
                    }
                }
                #endregion

                // Relative change against the previous pass; the first pass forces another. A zero
                // previous total gives infinity or NaN, and NaN fails the comparison below, which
                // ends the loop.
                q_All[n] = q_total;
                if (n > 1)
                {
                    error = Math.Abs(q_All[n] - q_All[n - 1]) / q_All[n - 1];
                }
                else
                {
                    error = 1;
                }
                n = n + 1;
            }
            while (error > q_tolerance && n < nIterMax);

            // If not converged, the last five stored totals (indices 35–39) are averaged to damp
            // oscillation.
            if (error > q_tolerance)
            {
                int qcount = 0;
                double temp_sum = 0;
                for (int i = 0; i < 5; i++)
                {
                    temp_sum = q_All[nIterMax - 1 - i] + temp_sum;
                    qcount = i;
                }
                q_total = temp_sum / (qcount + 1);
            }

            #region Values Returned by the function
            // Results are in SI: capacity in W and refrigerant losses in Pa from node 0 to node N.
            // The water fields are left at 0 for the caller to compute.
            HX_outputs.Capacity = q_total;
            HX_outputs.PressureLoss_fluid = 0;
            HX_outputs.PressureLoss_ref[0] = P_ref[0, 0] - P_ref[0, N_segments];
            HX_outputs.PressureLoss_ref[1] = P_ref[1, 0] - P_ref[1, N_segments];
            HX_outputs.LeavingFluidTemp = 0;
            HX_outputs.CapacityPerCircuit[0] = Qcircuit[0];
            HX_outputs.CapacityPerCircuit[1] = Qcircuit[1];
            #endregion
            return HX_outputs;
        }
        /// <summary>
        /// Object-based version of SolveSegmentsBP built on TestHeatExchanger segment lists. Each
        /// refrigerant segment holds FluidPoint inlet and outlet states, and per-segment heat comes
        /// from BrazedPlate_HX_Segment_Crossflow_RefInlet.
        /// </summary>
        private static CoilOutputs SolveSegmentsBP_Original(int N_segments, double[] h2, List<RefrigerationCircuit> refinlet, double[] mdot_r, FluidPoint fluidinlet,
           double mdot_w, double As_ref, double As_water, double A_c_ref, double L_p, double De,
           double Beta, double A_c_w, double phi, double R_fi, double R_fo, double delta_x, double k_plate, int n_circuits, double A_s, double convection_correction1, double convection_correction2)
        {
            CoilOutputs HX_outputs = new CoilOutputs();
            TestHeatExchanger HeatExchanger = new TestHeatExchanger();
           
            HeatExchangerRefrigerantCircuit RC1 = new HeatExchangerRefrigerantCircuit();
            HeatExchangerRefrigerantCircuit RC2 = new HeatExchangerRefrigerantCircuit();
            HeatExchangerWaterSegments WaterCircuit = new HeatExchangerWaterSegments();
            
            RC1.CircuitID = 0;
            RC2.CircuitID = 1;

            // Enthalpy step in I-P units: the target is converted back from SI before the inlet is
            // subtracted and the difference is divided by the segment count.
            double hstep1 = ((UnitConversions.ConvertUnits(h2[0],Units.SI_H,Units.IP_H, UnitType.Enthalpy)) - refinlet[0].Entering.RefrigerationStreamPoint.Enthalpy) / N_segments;
            for (int i=0; i < (N_segments+1); i++)
            {
                HeatExchangerRefrigerantSegment seg = new HeatExchangerRefrigerantSegment();
                seg.ID = i;
                seg.Outlet = new FluidPoint(refinlet[0].Entering.RefrigerationStreamPoint.FluidName, FluidPointInputOption.PressureEnthalpy, refinlet[0].Entering.RefrigerationStreamPoint.Pressure, refinlet[0].Entering.RefrigerationStreamPoint.Enthalpy + hstep1 * i);
                seg.OutletPressure_SI = seg.Outlet.Pressure * 6894.757293168361;
                seg.OutletEnthalpy_SI = UnitConversions.ConvertUnits(seg.Outlet.Enthalpy,Units.IP_H,Units.SI_H, UnitType.Enthalpy);
                seg.MassFlow_SI = mdot_r[0];
                // Segment 0 has identical inlet and outlet and stands for the entering state; each
                // later segment's inlet copies the previous segment's outlet.
                if (i == 0)
                {
                    seg.Inlet = seg.Outlet.CopyOf();
                }
                else
                {
                    seg.Inlet = RC1[RC1.Count()-1].Outlet.CopyOf();
                }
                seg.InletPressure_SI = seg.Inlet.Pressure * 6894.757293168361;
                seg.InletEnthalpy_SI = UnitConversions.ConvertUnits(seg.Inlet.Enthalpy,Units.IP_H,Units.SI_H, UnitType.Enthalpy);
                RC1.Add(seg);
            }
            HeatExchanger.RefrigerantCircuits.Add(RC1);

            // The second circuit is built only when a second entering circuit exists, using
            // circuit 0's fluid name.
            if (refinlet.Count > 1)
            {
                double hstep2 = ((UnitConversions.ConvertUnits(h2[1],Units.SI_H,Units.IP_H, UnitType.Enthalpy)) - refinlet[1].Entering.RefrigerationStreamPoint.Enthalpy) / N_segments;
                for (int i = 0; i < (N_segments + 1); i++)
                {
                    HeatExchangerRefrigerantSegment seg = new HeatExchangerRefrigerantSegment();
                    seg.ID = i;
                    seg.Outlet = new FluidPoint(refinlet[0].Entering.RefrigerationStreamPoint.FluidName, FluidPointInputOption.PressureEnthalpy, refinlet[1].Entering.RefrigerationStreamPoint.Pressure, refinlet[1].Entering.RefrigerationStreamPoint.Enthalpy + hstep2 * i);
                    seg.OutletPressure_SI = seg.Outlet.Pressure * 6894.757293168361;
                    seg.OutletEnthalpy_SI = UnitConversions.ConvertUnits(seg.Outlet.Enthalpy,Units.IP_H,Units.SI_H, UnitType.Enthalpy);
                    seg.MassFlow_SI = mdot_r[1];
                    if (i == 0)
                    {
                        seg.Inlet = seg.Outlet.CopyOf();
                    }
                    else
                    {
                        seg.Inlet = RC2[RC2.Count() - 1].Outlet.CopyOf();
                    }
                    seg.InletPressure_SI = seg.Inlet.Pressure * 6894.757293168361;
                    seg.InletEnthalpy_SI = UnitConversions.ConvertUnits(seg.Inlet.Enthalpy,Units.IP_H,Units.SI_H, UnitType.Enthalpy);
                    RC2.Add(seg);
                }
                HeatExchanger.RefrigerantCircuits.Add(RC2);
            }


            // All water segments start at the inlet state. The first pass then overwrites segments
            // 1..N in order.
            for (int i = 0; i < (N_segments + 1); i++)
            {
                HeatExchangerWaterSegment seg = new HeatExchangerWaterSegment();
                seg.ID = i; 
                seg.MassFlow_SI = mdot_w; 
                seg.Outlet=new FluidPoint(fluidinlet.FluidName,fluidinlet.MassConcentration,FluidPointInputOption.PressureTemperature,fluidinlet.Pressure,fluidinlet.Temperature);
                seg.Inlet = seg.Outlet.CopyOf();
                seg.InletTemperature_SI = UnitConversions.ConvertUnits(seg.Inlet.Temperature, Units.IP_T, Units.SI_T, UnitType.Temperature);
                seg.InletPressure_SI = UnitConversions.ConvertUnits(seg.Inlet.Pressure, Units.IP_P, Units.SI_P, UnitType.Pressure);
                seg.OutletTemperature_SI = seg.InletTemperature_SI;
                seg.OutletPressure_SI = seg.InletPressure_SI;
                WaterCircuit.Add(seg);
            }
            HeatExchanger.WaterCircuits.Add(WaterCircuit);

            int[,] int_circuits = new int[2, N_segments + 1];
            double error = 1;
            double q_tolerance = 0.00001;
            int nIterMax = 40;
            double[] q_All = new double[nIterMax+1];

            double L_segement = L_p / N_segments;
            double q_total = 0;

            #region Populate Segment Order
            for (int circ = 0; circ < n_circuits; circ++)
            {
                for (int i = 1; i < (N_segments + 1); i++)
                {
                    int_circuits[circ, i] = N_segments - (i - 1);
                }
            }
            #endregion

            int n = 1;
            // One scratch point is reused for the quality-1 and pressure–enthalpy property lookups
            // in the pressure pass.
            FluidPoint temppoint = new FluidPoint(refinlet[0].Entering.RefrigerationStreamPoint.FluidName, FluidPointInputOption.PressureEnthalpy, HeatExchanger.RefrigerantCircuits.Circuit(0).Segment(0).Inlet.Pressure, HeatExchanger.RefrigerantCircuits.Circuit(0).Segment(0).Inlet.Enthalpy);
            do
            {
                q_total = 0;
                HeatExchanger.RefrigerantCircuits.Circuit(0).QPerCircuit = 0;
                HeatExchanger.RefrigerantCircuits.Circuit(1).QPerCircuit = 0;
                for (int i = 1; i < (N_segments + 1); i++) // Loop through all the segments
                {
                    double q_segmentwater = 0;
                    // Water segment i inherits the outlet of segment i-1 before any refrigerant
                    // circuit exchanges heat with it.
                    HeatExchangerWaterSegment thiswaterSeg = HeatExchanger.WaterCircuits.Circuit(0).Segment(i);
                    thiswaterSeg.Inlet = HeatExchanger.WaterCircuits.Circuit(0).Segment(i-1).Outlet.CopyOf();
                    thiswaterSeg.InletPressure_SI = HeatExchanger.WaterCircuits.Circuit(0).Segment(i - 1).OutletPressure_SI;
                    thiswaterSeg.InletTemperature_SI = HeatExchanger.WaterCircuits.Circuit(0).Segment(i - 1).OutletTemperature_SI;

                    for (int circ = 0; circ < n_circuits; circ++)
                    {
                        // Counterflow mapping as in SolveSegmentsBP: water segment i meets
                        // refrigerant segment N-(i-1), whose inlet is the outlet of the
                        // refrigerant segment before it.
                        HeatExchangerRefrigerantSegment refSeg = HeatExchanger.RefrigerantCircuits.Circuit(circ).Segment(int_circuits[circ,i]);
                        refSeg.Inlet = HeatExchanger.RefrigerantCircuits.Circuit(circ).Segment(int_circuits[circ, i] - 1).Outlet.CopyOf();
                        
                        BrazedPlate_HX_Segment_Crossflow_RefInlet(ref refSeg, ref thiswaterSeg, De, Beta, A_c_w, phi,
                            R_fi, R_fo, delta_x, k_plate, A_s, As_water, As_ref, A_c_ref, L_p, convection_correction1, convection_correction2);

                        HeatExchanger.RefrigerantCircuits.Circuit(circ).QPerCircuit = HeatExchanger.RefrigerantCircuits.Circuit(circ).QPerCircuit + refSeg.Q;
                        q_segmentwater = q_segmentwater + refSeg.Q;

                        if(mdot_r[circ] == 0)
                        {
                            refSeg.OutletEnthalpy_SI = refSeg.InletEnthalpy_SI;
                        }
                        else
                        {
                            // Outlet enthalpy rises by Q/m. Zero refrigerant flow leaves the
                            // enthalpy unchanged instead of dividing by zero.
                            refSeg.OutletEnthalpy_SI = refSeg.InletEnthalpy_SI + refSeg.Q / refSeg.MassFlow_SI;
                        }
                    }
                    double Cp_w = UnitConversions.ConvertUnits(HeatExchanger.WaterCircuits.Circuit(0).Segment(i).Inlet.SpecificHeat, Units.IP_C, Units.SI_C, UnitType.SpecificHeat);
                    // Water outlet temperature falls by the summed circuit duty over the water
                    // capacity rate, with cp taken at this segment's inlet.
                    thiswaterSeg.OutletTemperature_SI = thiswaterSeg.InletTemperature_SI - q_segmentwater / thiswaterSeg.MassFlow_SI / Cp_w;
                    q_total = q_total + q_segmentwater;
                    double drop2 = 0;
                    HeatExchanger.WaterCircuits.Circuit(0).Segment(i).OutletPressure_SI = HeatExchanger.WaterCircuits.Circuit(0).Segment(i).InletPressure_SI - drop2;
                    HeatExchanger.WaterCircuits.Circuit(0).Segment(i).Outlet.UpdateConditions(FluidPointInputOption.PressureTemperature, UnitConversions.ConvertUnits(HeatExchanger.WaterCircuits.Circuit(0).Segment(i).OutletPressure_SI, Units.SI_P, Units.IP_P, UnitType.Pressure), UnitConversions.ConvertUnits(HeatExchanger.WaterCircuits.Circuit(0).Segment(i).OutletTemperature_SI, Units.SI_T, Units.IP_T, UnitType.Temperature));
                }

                #region Iterating through Refrigeration Pressure
                for (int i = 1; i < (N_segments + 1); i++)
                {
                    for (int circ = 0; circ < n_circuits; circ++)
                    {
                        HeatExchangerRefrigerantSegment refSeg = HeatExchanger.RefrigerantCircuits.Circuit(circ).Segment(i);
                        refSeg.Inlet = HeatExchanger.RefrigerantCircuits.Circuit(circ).Segment(i - 1).Outlet.CopyOf();
                        refSeg.InletPressure_SI = refSeg.Inlet.Pressure * 6894.757293168361;
                        refSeg.InletEnthalpy_SI = UnitConversions.ConvertUnits(refSeg.Inlet.Enthalpy, Units.IP_H, Units.SI_H, UnitType.Enthalpy);

                        // The quality-1 enthalpy at the segment inlet pressure decides between
                        // vapor, mixed and two-phase pressure drop, as in SolveSegmentsBP.
                        temppoint.UpdateConditions(FluidPointInputOption.PressureQuality, refSeg.Inlet.Pressure, 1);
                        double h_bubble = UnitConversions.ConvertUnits(temppoint.Enthalpy, Units.IP_H, Units.SI_H, UnitType.Enthalpy);
                        int flowtype = 0;
                        double refPressdrop = 0;
                        temppoint.UpdateConditions(FluidPointInputOption.PressureEnthalpy, refSeg.Inlet.Pressure, refSeg.Inlet.Enthalpy);
                        if (refSeg.InletEnthalpy_SI > h_bubble)
                        {
                            flowtype = 1;
                            refPressdrop = HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate(mdot_r[circ], A_c_ref, De, L_segement, Beta, phi, flowtype, temppoint);
                        }
                        else if (refSeg.OutletEnthalpy_SI > h_bubble)
                        {
                            flowtype = 2;
                            double dp_2ph = HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate(mdot_r[circ], A_c_ref, De, L_segement, Beta, phi, flowtype, temppoint);
                            double frac_x = (h_bubble - refSeg.InletEnthalpy_SI) / (refSeg.OutletEnthalpy_SI - refSeg.InletEnthalpy_SI);
                            double dp_x = frac_x * dp_2ph;
                            double p2x = refSeg.InletPressure_SI - dp_x;
                            double l_sc = L_segement * (1 - frac_x);
                            flowtype = 1;
                            temppoint.UpdateConditions(FluidPointInputOption.PressureQuality, p2x * 0.00014503773773020924, 1);
                            double dp_sc = HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate(mdot_r[circ], A_c_ref, De, l_sc, Beta, phi, flowtype, temppoint);
                            refPressdrop = dp_x + dp_sc;
                        }
                        else
                        {
                            flowtype = 2;
                            refPressdrop = HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate(mdot_r[circ], A_c_ref, De, L_segement, Beta, phi, flowtype, temppoint);
                        }
                        refSeg.OutletPressure_SI = refSeg.InletPressure_SI - refPressdrop;
                        // The outlet FluidPoint is refreshed from the new SI pressure and enthalpy
                        // so that the next segment's copied inlet sees it.
                        refSeg.Outlet.UpdateConditions(FluidPointInputOption.PressureEnthalpy, UnitConversions.ConvertUnits(refSeg.OutletPressure_SI, Units.SI_P, Units.IP_P, UnitType.Pressure), UnitConversions.ConvertUnits(refSeg.OutletEnthalpy_SI, Units.SI_H, Units.IP_H, UnitType.Enthalpy));
                    }
                }
                #endregion

                q_All[n] = q_total;
                if (n > 1)
                {
                    error = Math.Abs(q_All[n] - ( q_All[n - 1]) ) / q_All[n - 1];
                }
                else
                {
                    error = 1;
                }
                // The break stops after storing q_All[39]; q_All has 41 slots, so no index
                // overruns.
                if (n >= nIterMax - 1)
                {
                    break;
                }
                n = n + 1;
            }
            while (error > q_tolerance);

            // Non-converged runs average q_All[35..39], the last five stored totals.
            if (error > q_tolerance)
            {
                int qcount = 0;
                double temp_sum = 0;
                for (int i = 0; i < 5; i++)
                {
                    temp_sum = q_All[nIterMax - 1 - i] + temp_sum;
                    qcount = i;
                }
                q_total = temp_sum / (qcount + 1);
            }

            HX_outputs.Capacity = q_total;
            HX_outputs.PressureLoss_fluid = 0;
            // Loss runs from segment 0's inlet to segment N's outlet, in Pa.
            HX_outputs.PressureLoss_ref[0] = HeatExchanger.RefrigerantCircuits.Circuit(0).Segment(0).InletPressure_SI - HeatExchanger.RefrigerantCircuits.Circuit(0).Segment(N_segments).OutletPressure_SI;
            HX_outputs.PressureLoss_ref[1] = HeatExchanger.RefrigerantCircuits.Circuit(1).Segment(0).InletPressure_SI - HeatExchanger.RefrigerantCircuits.Circuit(1).Segment(N_segments).OutletPressure_SI;
            HX_outputs.LeavingFluidTemp = 0;
            HX_outputs.CapacityPerCircuit[0] = HeatExchanger.RefrigerantCircuits.Circuit(0).QPerCircuit; 
            HX_outputs.CapacityPerCircuit[1] = HeatExchanger.RefrigerantCircuits.Circuit(1).QPerCircuit; 
           
            return HX_outputs;
        }
        /// <summary>
        /// Fixed-superheat solver. Each circuit's outlet is fixed near a target superheat, and the
        /// solver marches backward toward the inlet. An outer loop scales each circuit's mass flow
        /// until the computed enthalpy rise matches the rise from the true entering state, throwing
        /// after 51 outer passes without agreement.
        /// </summary>
        private static CoilOutputs SolveSegmentsBP_FixedSuperHeat(int N_segments, double[] h2, List<RefrigerationCircuit> refinlet, double[] mdot_r, FluidStreamPoint fluidinlet,
            double mdot_w, double As_ref, double As_water, double A_c_ref, double L_p, double De,
            double Beta, double A_c_w, double phi, double R_fi, double R_fo, double delta_x, double k_plate, int n_circuits, double A_s, double convection_correction1, double convection_correction2, List<double> superheat)
        {
            CoilOutputs HX_outputs = new CoilOutputs();
            TestHeatExchanger HeatExchanger = new TestHeatExchanger();

            HeatExchangerRefrigerantCircuit RC1 = new HeatExchangerRefrigerantCircuit();
            HeatExchangerRefrigerantCircuit RC2 = new HeatExchangerRefrigerantCircuit();
            HeatExchangerWaterSegments WaterCircuit = new HeatExchangerWaterSegments();
            for (int i = 0; i < (N_segments + 1); i++)
            {
                HeatExchangerWaterSegment seg = new HeatExchangerWaterSegment();
                seg.ID = i; 
                seg.MassFlow_SI = mdot_w;
                seg.Outlet = new FluidPoint(fluidinlet.FluidName, fluidinlet.MassConcentration, FluidPointInputOption.PressureTemperature, fluidinlet.Pressure, fluidinlet.Temperature);
                seg.Inlet = seg.Outlet.CopyOf();
                seg.InletTemperature_SI = UnitConversions.ConvertUnits(seg.Inlet.Temperature, Units.IP_T, Units.SI_T, UnitType.Temperature);
                seg.InletPressure_SI = UnitConversions.ConvertUnits(seg.Inlet.Pressure, Units.IP_P, Units.SI_P, UnitType.Pressure);
                seg.OutletTemperature_SI = seg.InletTemperature_SI;
                seg.OutletPressure_SI = seg.InletPressure_SI;
                WaterCircuit.Add(seg);
            }
            HeatExchanger.WaterCircuits.Add(WaterCircuit);

            RC1.CircuitID = 0;
            RC2.CircuitID = 1;

            
            // Initial segment enthalpies step linearly in I-P from entering enthalpy to target,
            // with every segment at entering pressure.
            double hstep1 = ((UnitConversions.ConvertUnits(h2[0],Units.SI_H,Units.IP_H, UnitType.Enthalpy)) - refinlet[0].Entering.RefrigerationStreamPoint.Enthalpy) / N_segments;
            for (int i = 0; i < (N_segments + 1); i++)
            {
                HeatExchangerRefrigerantSegment seg = new HeatExchangerRefrigerantSegment();
                seg.ID = i;
                seg.Outlet = new FluidPoint(refinlet[0].Entering.RefrigerationStreamPoint.FluidName, FluidPointInputOption.PressureEnthalpy, refinlet[0].Entering.RefrigerationStreamPoint.Pressure, refinlet[0].Entering.RefrigerationStreamPoint.Enthalpy + hstep1 * i);
                seg.OutletPressure_SI = seg.Outlet.Pressure * 6894.757293168361;
                seg.OutletEnthalpy_SI = UnitConversions.ConvertUnits(seg.Outlet.Enthalpy,Units.IP_H,Units.SI_H, UnitType.Enthalpy);
                seg.MassFlow_SI = mdot_r[0];
                if (i == 0)
                {
                    seg.Inlet = seg.Outlet.CopyOf();
                }
                else
                {
                    seg.Inlet = RC1[RC1.Count() - 1].Outlet.CopyOf();
                }
                seg.InletPressure_SI = seg.Inlet.Pressure * 6894.757293168361;
                seg.InletEnthalpy_SI = UnitConversions.ConvertUnits(seg.Inlet.Enthalpy,Units.IP_H,Units.SI_H, UnitType.Enthalpy);
                RC1.Add(seg);
            }
            HeatExchanger.RefrigerantCircuits.Add(RC1);

            if (refinlet.Count > 1)
            {
                double hstep2 = ((UnitConversions.ConvertUnits(h2[1],Units.SI_H,Units.IP_H, UnitType.Enthalpy)) - refinlet[1].Entering.RefrigerationStreamPoint.Enthalpy) / N_segments;
                for (int i = 0; i < (N_segments + 1); i++)
                {
                    HeatExchangerRefrigerantSegment seg = new HeatExchangerRefrigerantSegment();
                    seg.ID = i;
                    seg.Outlet = new FluidPoint(refinlet[0].Entering.RefrigerationStreamPoint.FluidName, FluidPointInputOption.PressureEnthalpy, refinlet[1].Entering.RefrigerationStreamPoint.Pressure, refinlet[1].Entering.RefrigerationStreamPoint.Enthalpy + hstep2 * i);
                    seg.OutletPressure_SI = seg.Outlet.Pressure * 6894.757293168361;
                    seg.OutletEnthalpy_SI = UnitConversions.ConvertUnits(seg.Outlet.Enthalpy,Units.IP_H,Units.SI_H, UnitType.Enthalpy);
                    seg.MassFlow_SI = mdot_r[1];
                    if (i == 0)
                    {
                        seg.Inlet = seg.Outlet.CopyOf();
                    }
                    else
                    {
                        seg.Inlet = RC2[RC2.Count() - 1].Outlet.CopyOf();
                    }
                    seg.InletPressure_SI = seg.Inlet.Pressure * 6894.757293168361;
                    seg.InletEnthalpy_SI = UnitConversions.ConvertUnits(seg.Inlet.Enthalpy,Units.IP_H,Units.SI_H, UnitType.Enthalpy);
                    RC2.Add(seg);
                }
                HeatExchanger.RefrigerantCircuits.Add(RC2);
            }


            int[,] int_circuits = new int[2, N_segments + 1];
            double error = 1;
            double q_tolerance = 0.00001;
            int nIterMax = 40;
            double[] q_All = new double[nIterMax+1];

            double L_segement = L_p / N_segments;
            double q_total = 0;

            #region Populate Segment Order
            for (int circ = 0; circ < n_circuits; circ++)
            {
                for (int i = 1; i < (N_segments + 1); i++)
                {
                    int_circuits[circ, i] = N_segments - (i - 1);
                }
            }
            #endregion

            int n = 1;
            FluidPoint temppoint = new FluidPoint(refinlet[0].Entering.RefrigerationStreamPoint.FluidName, FluidPointInputOption.PressureEnthalpy, HeatExchanger.RefrigerantCircuits.Circuit(0).Segment(0).Inlet.Pressure, HeatExchanger.RefrigerantCircuits.Circuit(0).Segment(0).Inlet.Enthalpy);
            double outerIterations = 0;
            bool okay = false;
            // The outlet superheat is limited so that the refrigerant stays 0.5 °F below the water
            // temperature entering segment 1.
            double waterApproach_F = 0.5;
            do
            {
                // Each outer pass restarts the inner iteration count and history, so convergence
                // is judged only on the current mass flows.
                n = 1;
                q_All = new double[nIterMax + 1];
                q_total = 0;
                do
                {
                    q_total = 0;
                    #region Circuit 2
                    if (HeatExchanger.RefrigerantCircuits.Count > 0)
                    {
                        HeatExchanger.RefrigerantCircuits.Circuit(0).QPerCircuit = 0;
                        HeatExchangerRefrigerantSegment refSeg = HeatExchanger.RefrigerantCircuits.Circuit(0).Segment(N_segments);
                        // The available superheat is the water temperature minus saturation minus
                        // the approach. For example, 54 °F water and 40 °F saturation give 13.5,
                        // and Math.Min with a target of 10 gives 10; 48 °F water would give 7.5.
                        double sh = HeatExchanger.WaterCircuits.Circuit(0).Segment(1).Inlet.Temperature - refSeg.Outlet.SaturationTemperature - waterApproach_F;
                        refSeg.Outlet.UpdateConditions(FluidPointInputOption.PressureTemperature, refSeg.Outlet.Pressure, refSeg.Outlet.SaturationTemperature + Math.Min(sh, superheat[0]) );
                        temppoint.UpdateConditions(FluidPointInputOption.PressureQuality, refSeg.Outlet.Pressure, 1);
                        // Outlet enthalpy is the quality-1 enthalpy plus cp times the chosen
                        // superheat. For example, 170 Btu/lb plus 0.2 × 10 gives 172 Btu/lb.
                        double enth = temppoint.Enthalpy + refSeg.Outlet.SpecificHeat * Math.Min(sh, superheat[0]);
                        refSeg.Outlet.UpdateConditions(FluidPointInputOption.PressureEnthalpy, refSeg.Outlet.Pressure, enth);
                        refSeg.OutletEnthalpy_SI = UnitConversions.ConvertUnits(refSeg.Outlet.Enthalpy, Units.IP_H, Units.SI_H, UnitType.Enthalpy);
                        refSeg.OutletPressure_SI = UnitConversions.ConvertUnits(refSeg.Outlet.Pressure, Units.IP_P, Units.SI_P, UnitType.Pressure);
                        refSeg.UpdateOutlet();
                    }
                    if (HeatExchanger.RefrigerantCircuits.Count > 1)
                    {
                        HeatExchanger.RefrigerantCircuits.Circuit(1).QPerCircuit = 0;
                        HeatExchangerRefrigerantSegment refSeg = HeatExchanger.RefrigerantCircuits.Circuit(1).Segment(N_segments);
                        double sh = HeatExchanger.WaterCircuits.Circuit(0).Segment(1).Inlet.Temperature - refSeg.Outlet.SaturationTemperature - waterApproach_F;
                        refSeg.Outlet.UpdateConditions(FluidPointInputOption.PressureTemperature, refSeg.Outlet.Pressure, refSeg.Outlet.SaturationTemperature + Math.Min(sh, superheat[1]));
                        temppoint.UpdateConditions(FluidPointInputOption.PressureQuality, refSeg.Outlet.Pressure, 1);
                        double enth = temppoint.Enthalpy + refSeg.Outlet.SpecificHeat * Math.Min(sh, superheat[1]);
                        refSeg.Outlet.UpdateConditions(FluidPointInputOption.PressureEnthalpy, refSeg.Outlet.Pressure, enth);
                        refSeg.OutletEnthalpy_SI = UnitConversions.ConvertUnits(refSeg.Outlet.Enthalpy, Units.IP_H, Units.SI_H, UnitType.Enthalpy);
                        refSeg.OutletPressure_SI = UnitConversions.ConvertUnits(refSeg.Outlet.Pressure, Units.IP_P, Units.SI_P, UnitType.Pressure);
                        refSeg.UpdateOutlet();
                    }
                    for (int i = 1; i < (N_segments + 1); i++) // Loop through all the segments
                    {
                        double q_segmentwater = 0;

                        HeatExchangerWaterSegment thiswaterSeg = HeatExchanger.WaterCircuits.Circuit(0).Segment(i);
                        thiswaterSeg.Inlet = HeatExchanger.WaterCircuits.Circuit(0).Segment(i - 1).Outlet.CopyOf();
                        thiswaterSeg.InletPressure_SI = HeatExchanger.WaterCircuits.Circuit(0).Segment(i - 1).OutletPressure_SI;
                        thiswaterSeg.InletTemperature_SI = HeatExchanger.WaterCircuits.Circuit(0).Segment(i - 1).OutletTemperature_SI;

                        for (int circ = 0; circ < n_circuits; circ++) //Loop through all the circuits
                        {
                            // Water segment i again meets refrigerant segment N-(i-1). The
                            // refrigerant inlet is first set equal to its outlet, and the
                            // RefOutlet method then computes the heat from the outlet side.
                            HeatExchangerRefrigerantSegment refSeg = HeatExchanger.RefrigerantCircuits.Circuit(circ).Segment(int_circuits[circ, i]);
                            refSeg.InletEnthalpy_SI = refSeg.OutletEnthalpy_SI; //Since it is reverse connections outlet becomes new inlet
                            refSeg.UpdateInlet();
                            BrazedPlate_HX_Segment_Crossflow_RefOutlet(ref refSeg, ref thiswaterSeg, De, Beta, A_c_w, phi,
                                R_fi, R_fo, delta_x, k_plate, A_s, As_water, As_ref, A_c_ref, L_p, convection_correction1, convection_correction2);

                            if (refSeg.Q < 0) { refSeg.Q = 0; }// If the water stream reaches a temperature cross over, the segment heat is set to 0 to avoid simulation divergence

                            HeatExchanger.RefrigerantCircuits.Circuit(circ).QPerCircuit = HeatExchanger.RefrigerantCircuits.Circuit(circ).QPerCircuit + refSeg.Q;
                            q_segmentwater = q_segmentwater + refSeg.Q;

                            //Enthalpy update through Q-mlr
                            if (refSeg.MassFlow_SI == 0)
                            {
                                refSeg.InletEnthalpy_SI = refSeg.OutletEnthalpy_SI;
                            }
                            else
                            {
                                // Marching backward: inlet enthalpy is outlet minus Q/m. For
                                // example, 5,000 W at 0.05 kg/s lowers the enthalpy by 100,000
                                // J/kg.
                                refSeg.InletEnthalpy_SI = refSeg.OutletEnthalpy_SI - refSeg.Q / refSeg.MassFlow_SI;
                            }
                            // The new inlet becomes the upstream segment's outlet. At i = N the
                            // upstream segment is segment 0, which is not overwritten, so the true
                            // entering state is kept.
                            if (i < N_segments)
                            {
                                HeatExchanger.RefrigerantCircuits.Circuit(circ).Segment(int_circuits[circ, i]-1).OutletEnthalpy_SI = refSeg.InletEnthalpy_SI;
                            }
                            HeatExchanger.RefrigerantCircuits.Circuit(circ).Segment(int_circuits[circ, i]-1).UpdateOutlet();
                        }

                        double specificHeat_SI = UnitConversions.ConvertUnits(HeatExchanger.WaterCircuits.Circuit(0).Segment(i).Inlet.SpecificHeat, Units.IP_C, Units.SI_C, UnitType.SpecificHeat);
                        // Water temperature update is the same as in the other solvers: subtract
                        // the summed duty over mass flow times inlet cp.
                        thiswaterSeg.OutletTemperature_SI = thiswaterSeg.InletTemperature_SI - q_segmentwater / thiswaterSeg.MassFlow_SI / specificHeat_SI;
                        q_total = q_total + q_segmentwater;
                        double drop2 = 0;
                        HeatExchanger.WaterCircuits.Circuit(0).Segment(i).OutletPressure_SI = HeatExchanger.WaterCircuits.Circuit(0).Segment(i).InletPressure_SI - drop2;
                        HeatExchanger.WaterCircuits.Circuit(0).Segment(i).Outlet.UpdateConditions(FluidPointInputOption.PressureTemperature, UnitConversions.ConvertUnits(HeatExchanger.WaterCircuits.Circuit(0).Segment(i).OutletPressure_SI, Units.SI_P, Units.IP_P, UnitType.Pressure), UnitConversions.ConvertUnits(HeatExchanger.WaterCircuits.Circuit(0).Segment(i).OutletTemperature_SI, Units.SI_T, Units.IP_T, UnitType.Temperature));

                    }
                    #endregion

                    #region Iterating through Refrigeration Pressure
                    // Forward pressure pass: each segment's outlet pressure becomes the next
                    // segment's inlet pressure, running from segment 1 to N.
                    for (int i = 1; i < (N_segments + 1); i++) // Loop through all the segments
                    {
                        for (int circ = 0; circ < n_circuits; circ++)
                        {
                            //Refrigerant pressure Drop
                            HeatExchangerRefrigerantSegment refSeg = HeatExchanger.RefrigerantCircuits.Circuit(circ).Segment(i);
                            temppoint.UpdateConditions(FluidPointInputOption.PressureQuality, refSeg.Inlet.Pressure, 1);
                            double h_bubble = UnitConversions.ConvertUnits(temppoint.Enthalpy, Units.IP_H, Units.SI_H, UnitType.Enthalpy);
                            double refPressdrop = 0;


                            temppoint.UpdateConditions(FluidPointInputOption.PressureEnthalpy, refSeg.Inlet.Pressure, refSeg.Inlet.Enthalpy);
                            if (refSeg.InletEnthalpy_SI > h_bubble)
                            {
                                int flowtype = 1;
                                refPressdrop = HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate(refSeg.MassFlow_SI, A_c_ref, De, L_segement, Beta, phi, flowtype, temppoint);
                            }
                            else if (refSeg.OutletEnthalpy_SI > h_bubble)
                            {
                                int flowtype = 2;
                                double dp_2ph = HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate(refSeg.MassFlow_SI, A_c_ref, De, L_segement, Beta, phi, flowtype, temppoint);
                                double frac_x = (h_bubble - refSeg.InletEnthalpy_SI) / (refSeg.OutletEnthalpy_SI - refSeg.InletEnthalpy_SI);
                                double dp_x = frac_x * dp_2ph;
                                double p2x = refSeg.InletPressure_SI - dp_x;
                                double l_sc = L_segement * (1 - frac_x);
                                flowtype = 1;
                                temppoint.UpdateConditions(FluidPointInputOption.PressureQuality, p2x * 0.00014503773773020924, 1);
                                double dp_sc = HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate(refSeg.MassFlow_SI, A_c_ref, De, l_sc, Beta, phi, flowtype, temppoint);
                                refPressdrop = dp_x + dp_sc;
                            }
                            else
                            {
                                int flowtype = 2;
                                refPressdrop = HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate(refSeg.MassFlow_SI, A_c_ref, De, L_segement, Beta, phi, flowtype, temppoint);
                            }

                            // Update the outlet conditions for the refrigeration
                            refSeg.OutletPressure_SI = refSeg.InletPressure_SI - refPressdrop;
                            if (i < N_segments)
                            {
                                HeatExchanger.RefrigerantCircuits.Circuit(circ).Segment(i + 1).InletPressure_SI = refSeg.OutletPressure_SI;
                            }
                            refSeg.UpdateOutlet();
                            refSeg.UpdateInlet();
                        }
                    }

                    q_All[n] = q_total;
                    if (n > 1)
                    {
                        error = Math.Abs(q_All[n] - q_All[n - 1]) / q_All[n - 1];
                    }
                    else
                    {
                        error = 1;
                    }
                    // Inner iterations stop after storing q_All[39] whether or not the tolerance
                    // is met.
                    if (n >= nIterMax - 1)
                    {
                        break;
                    }
                    n = n + 1;
                }
                while (error > q_tolerance);

                #endregion
                okay = true;

                for (int circ = 0; circ < n_circuits; circ++)
                {
                    HeatExchangerRefrigerantSegment seg2 = HeatExchanger.RefrigerantCircuits.Circuit(circ).Segment(1);
                    HeatExchangerRefrigerantSegment seg1 = HeatExchanger.RefrigerantCircuits.Circuit(circ).Segment(N_segments);
                    HeatExchangerRefrigerantSegment seg0 = HeatExchanger.RefrigerantCircuits.Circuit(circ).Segment(0);
                    
                    //adjust the refrigerant heat exchanged
                    if (seg2.MassFlow_SI > 0)
                    {
                        // Q is the enthalpy rise computed across segments 1..N; Qxtalcal is the
                        // rise from the true entering state in segment 0 to the fixed outlet, both
                        // in Btu/lb.
                        double Q = seg1.Outlet.Enthalpy - seg2.Inlet.Enthalpy;
                        double Qxtalcal = seg1.Outlet.Enthalpy - seg0.Inlet.Enthalpy;

                        double error3 = 0.001;
                        // Mismatch above 0.1% scales the circuit's mass flow by Q/Qxtalcal. For
                        // example, 150 against 160 gives constant 0.0625, and the flow is
                        // multiplied by 0.9375.
                        double constant = 1 - ((Q / Qxtalcal));
                        if (Math.Abs(constant) > error3)
                        {
                            okay = false;
                            for (int i = 1; i < (N_segments + 1); i++) // Loop through all the segments
                            {
                                HeatExchanger.RefrigerantCircuits.Circuit(circ).Segment(i).MassFlow_SI = HeatExchanger.RefrigerantCircuits.Circuit(circ).Segment(i).MassFlow_SI * (1 - constant);
                            }
                        }
                    }
                }
                outerIterations = outerIterations + 1;
                // After the 51st outer pass without agreement the method throws instead of
                // returning unconverged results.
                if (outerIterations > 50)
                {
                    throw new QUANOTO.Platform.Domain.Exceptions.ExceedsIterationLimitsException("Unable to converge brazed plate heat exchanger");
                }
            } while (!okay);

            // If the inner loop of the final outer pass did not converge, the last five stored
            // totals are averaged.
            if (error > q_tolerance)
            {

                int qcount = 0;
                double temp_sum = 0;
                for (int i = 0; i < 5; i++)
                {
                    temp_sum = q_All[nIterMax - 1 - i] + temp_sum;
                    qcount = i;
                }
                q_total = temp_sum / (qcount + 1);
            }

            HX_outputs.Capacity = q_total;
            HX_outputs.PressureLoss_fluid = 0;
            // Reports per circuit for each circuit actually built. mdot_ref is the adjusted flow
            // taken from segment 1.
            for (int circ = 0; circ < HeatExchanger.RefrigerantCircuits.Count; circ++)
            {
                HX_outputs.PressureLoss_ref[circ] = HeatExchanger.RefrigerantCircuits.Circuit(circ).Segment(0).InletPressure_SI - HeatExchanger.RefrigerantCircuits.Circuit(circ).Segment(N_segments).OutletPressure_SI;
                HX_outputs.CapacityPerCircuit[circ] = HeatExchanger.RefrigerantCircuits.Circuit(circ).QPerCircuit;
                HX_outputs.mdot_ref[circ] = HeatExchanger.RefrigerantCircuits.Circuit(circ).Segment(1).MassFlow_SI;
            }
            HX_outputs.LeavingFluidTemp = 0;

            return HX_outputs;
        }

        /// <summary>
        /// Calculates the heat transferred in one brazed plate segment, starting from the refrigerant inlet state
        /// </summary>
        private static void BrazedPlate_HX_Segment_Crossflow_RefInlet(ref HeatExchangerRefrigerantSegment refSeg,ref HeatExchangerWaterSegment waterSeg,
            double De,double Beta, double A_c_w, double phi,
                double R_fi, double R_fo, double delta_x, double k_plate, double A_s , double As_water,
            double As_ref , double A_c_ref, double L_p,double convection_correction1, double convection_correction2)
        {
            // Working copy of the inlet state. It is moved to quality 1 or 0 for property lookups
            // while the segment's own points stay unchanged.
            FluidPoint temppoint = refSeg.Inlet.CopyOf();   
            EffectivenessOutputs EffectivenessOutputs= new EffectivenessOutputs();
            double Cp_w = UnitConversions.ConvertUnits(waterSeg.Inlet.SpecificHeat,Units.IP_C,Units.SI_C, UnitType.SpecificHeat);
            // Water film coefficient comes from the segment-based correlation, then rises by 0.5%
            // per unit of mass concentration.
            double hi_w = FluidConvectionCorrelations.WannirachchisMethod(waterSeg, De, A_c_w, Beta, phi,convection_correction1);

            hi_w = hi_w * (1 + (0.005 * waterSeg.Inlet.MassConcentration));// vary convection coefficient with glycol concentration
            double T_sat;
            // Driving refrigerant temperature is the saturation temperature for two-phase inlets
            // and the actual temperature otherwise, converted to SI.
            if(refSeg.Inlet.State == FluidState.Saturated)
            {
                T_sat = UnitConversions.ConvertUnits(refSeg.Inlet.SaturationTemperature,Units.IP_T,Units.SI_T, UnitType.Temperature);
            }
            else
            {
                T_sat = UnitConversions.ConvertUnits(refSeg.Inlet.Temperature,Units.IP_T,Units.SI_T, UnitType.Temperature);
            }
           
            // Vapor inlet uses the single-phase counterflow effectiveness; duty is Cmin × ΔT ×
            // effectiveness, clipped at zero.
            if(refSeg.Inlet.Quality > 0.999 || refSeg.Inlet.State == FluidState.SuperHeat)
            {
                if (refSeg.Inlet.State == FluidState.Saturated)
                {
                    temppoint.UpdateConditions(FluidPointInputOption.PressureQuality, refSeg.Inlet.Pressure, 1);
                }
                double Cp_r = UnitConversions.ConvertUnits(temppoint.SpecificHeat,Units.IP_C,Units.SI_C, UnitType.SpecificHeat);
                // Refrigerant film coefficient is evaluated from the segment itself, not from the
                // working point set just above.
                double hi_r = FluidConvectionCorrelations.WannirachchisMethod(refSeg, De, A_c_ref, Beta, phi , convection_correction2);
                double Uo = 1 / (1 / hi_r + 1 / hi_w + delta_x / k_plate + R_fi + R_fo / As_water);
                
                if(refSeg.MassFlow_SI>0)
                {
                    EffectivenessOutputs = HeatExchangerPerformanceEngine.EffectivenessCounterFlow(waterSeg.MassFlow_SI, refSeg.MassFlow_SI, Cp_w, Cp_r, Uo, A_s);
                }
                else
                {
                    EffectivenessOutputs.effectiveness = 0;
                }

                double Cmin = EffectivenessOutputs.Cmin;
                double Q = Cmin * (UnitConversions.ConvertUnits(waterSeg.Inlet.Temperature,Units.IP_T,Units.SI_T, UnitType.Temperature) - T_sat);
                if (Q<0)
                {
                    Q= 0;
                }
                refSeg.Q = Q * EffectivenessOutputs.effectiveness;         // q in water transfer plane
            }
            else
            {
                // Two-phase or liquid inlet: saturated-liquid properties feed the two-phase
                // correlation, and the phase-change effectiveness is applied.
                temppoint.UpdateConditions(FluidPointInputOption.PressureQuality, refSeg.Inlet.Pressure, 0);
                double hi_r = HeatExchangerPerformanceEngine.FluidConvectionAyubTwoPhaseRefrigerant(refSeg.MassFlow_SI, De, Beta, temppoint, L_p, A_c_ref, convection_correction2);
                double Uo = 1 / (1 / hi_r + 1 / hi_w + delta_x / k_plate + R_fi + R_fo / As_water);
                double Epsilon = HeatExchangerPerformanceEngine.EffectivenessPhaseChange(waterSeg.MassFlow_SI, Cp_w, refSeg.MassFlow_SI, Uo, A_s).effectiveness;

                // Estimation for the Water Side Capcity
                double Cmax;
                // For a subcooled inlet the capacity rate is the smaller of the water and
                // refrigerant m·cp; otherwise the water m·cp is used.
                if (refSeg.Inlet.State == FluidState.SubCooled)
                {
                    double Cp_in = UnitConversions.ConvertUnits(refSeg.Inlet.SpecificHeat, Units.IP_C, Units.SI_C, UnitType.SpecificHeat);
                    double m1 = waterSeg.MassFlow_SI * Cp_w;
                    double m2 = refSeg.MassFlow_SI * Cp_in;

                    Cmax = Math.Min(m1, m2);
                }
                else
                {
                    Cmax = waterSeg.MassFlow_SI * Cp_w;
                }
                // Duty is effectiveness × capacity rate × (water inlet temperature − refrigerant
                // temperature), clipped at zero below.
                double q_lfr = Epsilon * Cmax * (UnitConversions.ConvertUnits(waterSeg.Inlet.Temperature,Units.IP_T,Units.SI_T, UnitType.Temperature) - T_sat);
                if (q_lfr < 0)
                {
                    q_lfr = 0;
                }
                double h_ref_op;
                if (q_lfr > 0 && refSeg.MassFlow_SI> 0 )
                {
                    h_ref_op = UnitConversions.ConvertUnits(refSeg.Inlet.Enthalpy,Units.IP_H,Units.SI_H, UnitType.Enthalpy) + q_lfr / refSeg.MassFlow_SI;
                }
                else
                {
                    h_ref_op = UnitConversions.ConvertUnits(refSeg.Inlet.Enthalpy,Units.IP_H,Units.SI_H, UnitType.Enthalpy);
                }
                temppoint.UpdateConditions(FluidPointInputOption.PressureQuality, refSeg.Inlet.Pressure, 1);
                double h_l_xf = UnitConversions.ConvertUnits(temppoint.Enthalpy, Units.IP_H, Units.SI_H, UnitType.Enthalpy);
                // If absorbing q_lfr would carry the refrigerant past quality 1, the duty is
                // blended between the two-phase result and a vapor counterflow result, weighted by
                // the fraction of the rise still in two-phase.
                if (h_ref_op > h_l_xf)
                {
                    double perc = (h_l_xf - UnitConversions.ConvertUnits(refSeg.Inlet.Enthalpy,Units.IP_H,Units.SI_H, UnitType.Enthalpy)) / (h_ref_op - UnitConversions.ConvertUnits(refSeg.Inlet.Enthalpy,Units.IP_H,Units.SI_H, UnitType.Enthalpy));
                    double Viscosity_ref = UnitConversions.ConvertUnits(temppoint.Viscosity,Units.IP_VISC_DYNAMIC,Units.SI_VISC_DYNAMIC, UnitType.ViscosityDynamic);
                    double Prandtl_ref = temppoint.Prandtl;
                    double Conductivity_ref = UnitConversions.ConvertUnits(temppoint.Conductivity,Units.IP_K,Units.SI_K, UnitType.ThermalConductivity);
                    double Cp_r = UnitConversions.ConvertUnits(temppoint.SpecificHeat,Units.IP_C,Units.SI_C, UnitType.SpecificHeat);
                    hi_r= HeatExchangerPerformanceEngine.FluidConvectionWannirachchisMethod(refSeg.MassFlow_SI, De, A_c_ref, Viscosity_ref, Prandtl_ref, Conductivity_ref, Beta, phi, convection_correction2);
                    double Uo_vapor = 1 / (1 / hi_r + 1 / hi_w + delta_x / k_plate + R_fi + R_fo / As_water);
                    //inputs in SI
                    EffectivenessOutputs = HeatExchangerPerformanceEngine.EffectivenessCounterFlow(waterSeg.MassFlow_SI, refSeg.MassFlow_SI, Cp_w, Cp_r, Uo_vapor, A_s);


                    double q_lfx1 = EffectivenessOutputs.Cmin* (UnitConversions.ConvertUnits(waterSeg.Inlet.Temperature,Units.IP_T,Units.SI_T, UnitType.Temperature) - T_sat);
                    if (q_lfx1 < 0)
                    {
                        q_lfx1 = 0;
                    }

                    double q_lfx = EffectivenessOutputs.effectiveness * q_lfx1;
                    // Qseg gets the refrigeration side temperature change and distributes the heat balanced with water side
                    refSeg.Q = (q_lfr * perc) + (1 - perc) * q_lfx;
                }
                else
                {
                    refSeg.Q = q_lfr;
                }
            }
        }
        /// <summary>
        /// Computes segment heat from the refrigerant outlet state, for the fixed-superheat
        /// solver's backward march. Superheated outlets may be split into a desuperheating part and
        /// a condensing part; saturated or subcooled outlets use the phase-change effectiveness
        /// only.
        /// </summary>
        private static void BrazedPlate_HX_Segment_Crossflow_RefOutlet(ref HeatExchangerRefrigerantSegment refSeg, ref HeatExchangerWaterSegment waterSeg,
            double De, double Beta, double A_c_w, double phi,
                double R_fi, double R_fo, double delta_x, double k_plate, double A_s, double As_water,
            double As_ref, double A_c_ref, double L_p, double convection_correction1, double convection_correction2)
        {
            FluidPoint temppoint = refSeg.Outlet.CopyOf();
            EffectivenessOutputs EffectivenessOutputs = new EffectivenessOutputs();
            double hi_w = FluidConvectionCorrelations.WannirachchisMethod(waterSeg, De, A_c_w, Beta, phi, convection_correction1);

            hi_w = hi_w * (1 + (0.005 * waterSeg.Inlet.MassConcentration));// vary convection coefficient with glycol concentration
            double T_sat;
            if (refSeg.Inlet.State == FluidState.Saturated)
            {
                T_sat = UnitConversions.ConvertUnits(refSeg.Inlet.SaturationTemperature,Units.IP_T,Units.SI_T, UnitType.Temperature);
            }
            else
            {
                T_sat = UnitConversions.ConvertUnits(refSeg.Inlet.Temperature,Units.IP_T,Units.SI_T, UnitType.Temperature);
            }

            double Cp_w = UnitConversions.ConvertUnits(waterSeg.Inlet.SpecificHeat,Units.IP_C,Units.SI_C, UnitType.SpecificHeat);
            // Refrigerant cp is taken at the segment inlet, which the caller has set equal to the
            // outlet before this call.
            double Cp_r = UnitConversions.ConvertUnits(refSeg.Inlet.SpecificHeat,Units.IP_C,Units.SI_C, UnitType.SpecificHeat);

            if (refSeg.Outlet.State == FluidState.SuperHeat) // Water is colder than superheated vapor
            {
                temppoint.UpdateConditions(FluidPointInputOption.PressureQuality, refSeg.Outlet.Pressure, 1);
                double hi_r = FluidConvectionCorrelations.WannirachchisMethod(refSeg, De, A_c_ref, Beta, phi, convection_correction2);
                double Uo = 1 / (1 / hi_r + 1 / hi_w + delta_x / k_plate + R_fi + R_fo / As_water);

                if (refSeg.MassFlow_SI > 0)
                { 
                    EffectivenessOutputs = HeatExchangerPerformanceEngine.EffectivenessCounterFlow(waterSeg.MassFlow_SI, refSeg.MassFlow_SI, Cp_w, Cp_r, Uo, A_s);
                }
                else
                {
                    EffectivenessOutputs.effectiveness = 0;
                }

                double Cmin = EffectivenessOutputs.Cmin;
                // Temperatures here are in °F, so dividing the difference by 1.8 gives kelvin. For
                // example, 54 °F water and 40 °F saturation give 7.78 K.
                double q_pinch = Cmin * ((waterSeg.Inlet.Temperature - temppoint.SaturationTemperature) / 1.8); // temperature difference available for heat exchange
                // q_sensible is the heat needed to bring the outlet vapor down to quality 1: mass
                // flow × (outlet enthalpy − quality-1 enthalpy).
                double q_sensible = refSeg.MassFlow_SI * (refSeg.OutletEnthalpy_SI - UnitConversions.ConvertUnits(temppoint.Enthalpy,Units.IP_H,Units.SI_H, UnitType.Enthalpy));
                double q_lfr = q_pinch * EffectivenessOutputs.effectiveness;
                // If the effectiveness-limited duty fits within the desuperheating heat, the
                // segment stays vapor and a single-phase balance is solved.
                if (q_lfr <= q_sensible)
                {
                    double q_lat;
                    if (refSeg.MassFlow_SI > 0 && waterSeg.MassFlow_SI>0)
                    {
                        // q_lat is a temperature. It is the refrigerant inlet temperature T that
                        // satisfies both εCmin(Tw−T) and m·cp(Tout−T), solved as (εCmin·Tw −
                        // m·cp·Tout)/(εCmin − m·cp).
                        double calc = EffectivenessOutputs.effectiveness * EffectivenessOutputs.Cmin * waterSeg.InletTemperature_SI;
                        double calc2 = refSeg.MassFlow_SI * Cp_r * (UnitConversions.ConvertUnits(refSeg.Outlet.Temperature,Units.IP_T,Units.SI_T, UnitType.Temperature));
                        double calc3 = EffectivenessOutputs.effectiveness * EffectivenessOutputs.Cmin;
                        double calc4 = refSeg.MassFlow_SI * Cp_r;
                        q_lat = (calc - calc2) / (calc3 - calc4);
                    }
                    else
                    {
                        // With either flow at zero, the refrigerant temperature is taken as the
                        // outlet temperature.
                        q_lat = UnitConversions.ConvertUnits(refSeg.Outlet.Temperature,Units.IP_T,Units.SI_T, UnitType.Temperature);
                    }
                    double q_lfx1 = EffectivenessOutputs.Cmin * (waterSeg.InletTemperature_SI - q_lat);
                    refSeg.Q =EffectivenessOutputs.effectiveness * q_lfx1;
                }
                else
                {
                    //Reset the superheat to saturation
                    temppoint.UpdateConditions(FluidPointInputOption.PressureQuality, refSeg.Inlet.Pressure, 0);
                    double hi_2phase = HeatExchangerPerformanceEngine.FluidConvectionAyubTwoPhaseRefrigerant(refSeg.MassFlow_SI, De, Beta, temppoint, L_p, A_c_ref, convection_correction2);
                    double Uo2 = 1 / (1 / hi_2phase + 1 / hi_w + delta_x / k_plate + R_fi + R_fo / As_water);
                        
                    double Epsilon = HeatExchangerPerformanceEngine.EffectivenessPhaseChange(waterSeg.MassFlow_SI, Cp_w, refSeg.MassFlow_SI, Uo2, A_s).effectiveness; 

                    double Cmax;
                    if (refSeg.Outlet.State == FluidState.SubCooled)
                    {
                        double m1 = waterSeg.MassFlow_SI * Cp_w;
                        double m2 = refSeg.MassFlow_SI * Cp_r;

                        Cmax = Math.Min(m1, m2);
                    }
                    else
                    {
                        Cmax = waterSeg.MassFlow_SI * Cp_w;
                    }
                    double Q_tran = Epsilon * Cmax * (UnitConversions.ConvertUnits(waterSeg.Inlet.Temperature,Units.IP_T,Units.SI_T, UnitType.Temperature) - T_sat);

                    // frac_x is the share of the duty spent desuperheating; the rest uses the
                    // two-phase transfer. For example, 300 W sensible out of 1,000 W gives 0.3 and
                    // 0.7.
                    double frac_x = q_sensible / q_lfr;
                    double frac_d = 1 - frac_x;
                    refSeg.Q= frac_x * q_lfr + frac_d * Q_tran;
                }
            }
            else if (refSeg.Outlet.State == FluidState.Saturated || refSeg.Outlet.State == FluidState.SubCooled)    // Water is colder than 2phase or SubCooled refrigerant
            {
                // Saturated-liquid properties at the inlet pressure feed the two-phase correlation
                // for outlets that are two-phase or subcooled.
                temppoint.UpdateConditions(FluidPointInputOption.PressureQuality, refSeg.Inlet.Pressure, 0);

                double hi_2phase = HeatExchangerPerformanceEngine.FluidConvectionAyubTwoPhaseRefrigerant(refSeg.MassFlow_SI, De, Beta, temppoint, L_p, A_c_ref, convection_correction2);
                double Uo2 = 1 / (1 / hi_2phase + 1 / hi_w + delta_x / k_plate + R_fi + R_fo / As_water);
                double Epsilon = HeatExchangerPerformanceEngine.EffectivenessPhaseChange(waterSeg.MassFlow_SI, Cp_w, refSeg.MassFlow_SI, Uo2, A_s).effectiveness;

                double Cmax;

                if (refSeg.Outlet.State == FluidState.SubCooled)
                {
                    double m1 = waterSeg.MassFlow_SI * Cp_w;
                    double m2 = refSeg.MassFlow_SI * Cp_r;
                    Cmax = Math.Min(m1, m2);
                }
                else
                {
                    Cmax = waterSeg.MassFlow_SI * Cp_w;
                }
                double Q_tran = Epsilon * Cmax * (UnitConversions.ConvertUnits(waterSeg.Inlet.Temperature,Units.IP_T,Units.SI_T, UnitType.Temperature) - T_sat);

                // Negative duty, where the water is colder than the refrigerant, is clipped to
                // zero before it is stored on the segment.
                if (Q_tran < 0)
                {
                    Q_tran = 0;
                }
                refSeg.Q = Q_tran;
            }
        }
        #endregion
    }

}
