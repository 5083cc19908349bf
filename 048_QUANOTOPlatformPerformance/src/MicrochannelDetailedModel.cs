/*
 * Models a single-circuit microchannel coil as an air-to-refrigerant heat exchanger. It passes
 * geometry, entering air and entering refrigerant to a CoilMain solver and maps the solver outputs
 * back to capacities, leaving air and leaving refrigerant. The constructor copies the definition's
 * geometry, registers one primary circuit on sys1 with the coil's internal volume, and builds the
 * solver. CalculatePerformance records the mode and picks condenser or evaporator by comparing
 * entering air with refrigerant temperature. When the coil is active it rebuilds the solver and
 * solves with the circuit's refrigerant; otherwise it solves with zero refrigerant flow and zeroes
 * capacities. The solver object and its last Outputs are state shared by all these methods.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Psychrometric;

namespace QUANOTO.Platform.Performance
{
    internal class MicrochannelDetailedModel : IHeatExchangerAirToRefrigerant
    {
        public string Model { get; set; }
        public double CapacityTotal_btuHOUR { get; private set; }
        public double CapacitySensible_btuHOUR { get; private set; }
        public double CapacityLatent_btuHOUR { get; private set; }

        public AirStreamPoint AirStreamEntering { get; set; }
        public AirStreamPoint AirStreamLeaving { get; set; }
        public double PressureDropAirSide_inwg { get; set; }
        public double FaceAreaCoil_ft2 { get; private set; }

        public double VelocityAirSide_ftMIN { get; private set; }
        public double FinsPerInchCoil { get; }
        public double RowsCoil { get; }
        public double Effectiveness { get; }

        public double VolumeCoil_in3 { get; private set; }
        /// <summary>
        /// Keyed by refrigeration system; the constructor stores the whole internal volume under
        /// sys1.
        /// </summary>
        public Dictionary<RefrigerationSystemId, RefrigerationCircuitVolume> VolumesPerCircuit_in3 { get; private set; } = new Dictionary<RefrigerationSystemId, RefrigerationCircuitVolume>();
        /// <summary>
        /// Exactly one circuit is expected: CalculatePerformance and the off path call Single(),
        /// which throws unless the list holds one element.
        /// </summary>
        public List<RefrigerationCircuit> RefrigerationCircuits { get; set; } = new List<RefrigerationCircuit>(1);
        public bool IsEvaporativeCondenser { get { return false; } }
        /// <summary>
        /// Reset on every CalculatePerformance call; post-component validation reads it to choose
        /// Condenser or Evaporator.
        /// </summary>
        public bool IsCondenser { get; private set; }

        public string? Name { get; set; }
        public MicrochannelDetailedModelGeometry HeatExchangerGeometry { get; set; }
        public UnitOperationMode ActiveModesOfOperation { get; set; }
        public UnitOperationMode OperatingMode { get; private set; }
        /// <summary>
        /// HasFlag is true when all bits of OperatingMode are set in ActiveModesOfOperation, and
        /// always true when OperatingMode is zero.
        /// </summary>
        public bool IsComponentActive { get { return ActiveModesOfOperation.HasFlag(OperatingMode); } }

        /// <summary>
        /// Replaced by InitializeMicrochannelGeometry on each active calculation. Outputs keeps the
        /// result of the most recent MainCalc.
        /// </summary>
        CoilMain MicroChannelCoil;
        CoilOutputs Outputs;

        public MicrochannelDetailedModel(HeatExchangerMicrochannelDefinition input, string? name = null)
        {
            Name = name;
            HeatExchangerGeometry = new MicrochannelDetailedModelGeometry()
            {
                ChannelHeight = input.ChannelHeight,
                ChannelsPerTube = input.ChannelsPerTube,
                ChannelWidth = input.ChannelWidth,
                FinHeight = input.FinHeight,
                FinsPerInch = input.FinsPerInch,
                FinThickness = input.FinThickness,
                LouverAngle = input.LouverAngle,
                LouverHeight = input.LouverHeight,
                LouverPitch = input.LouverPitch,
                TubeHeight = input.TubeHeight,
                TubeLength = input.TubeLength,
                TubesPass1 = input.TubesPass1,
                TubesPass2 = input.TubesPass2,
                TubesPass3 = input.TubesPass3,
                TubesPass4 = input.TubesPass4,
                TubeWidth = input.TubeWidth,
            };
            Model = input.Model;
            // The one circuit is the primary circuit on sys1, matching the volume entry added on
            // the next line.
            RefrigerationCircuits.Add(new RefrigerationCircuit(HeatExchangerCircuitId.primary, RefrigerationSystemId.sys1, null));
            VolumesPerCircuit_in3[RefrigerationSystemId.sys1] = new RefrigerationCircuitVolume(RefrigerationSystemId.sys1, input.VolumeInternal_in3);
            // Building the solver here sets FaceAreaCoil_ft2 before any performance call.
            InitializeMicrochannelGeometry();
        }


        public void CalculatePerformance(UnitOperationMode operatingMode)
        {

            // Stored first because IsComponentActive reads OperatingMode.
            OperatingMode = operatingMode;
            // Defaults to condenser on each call. Only the active path can switch it to
            // evaporator, so an inactive coil reports condenser.
            IsCondenser = true;
            if (IsComponentActive && RefrigerationCircuits.Single().IsSystemOn)
            {
                // Air warmer than entering refrigerant means the coil absorbs heat. Example: 80°F
                // air and 45°F refrigerant sets evaporator; 95°F air and 120°F refrigerant stays
                // condenser.
                if (AirStreamEntering.DryBulb_F > RefrigerationCircuits[0].Entering.RefrigerationStreamPoint.Temperature)
                {
                    IsCondenser = false;
                }
                CalculatePerformanceComponentOn();
            }
            else
            {
                CalculatePerformanceComponentOff();
            }
        }

        private void CalculatePerformanceComponentOn()
        {
            // Geometry and the solver object are rebuilt before the solve, and velocity is
            // computed from the fresh face area.
            InitializeMicrochannel();
            CalculateMicrochannel();
        }

        private void CalculatePerformanceComponentOff()
        {
            // The solver still runs with zero refrigerant flow so the air-side pressure drop is
            // kept for an inactive coil.
            CalculateMicrochannelOff();
            RefrigerationCircuit circuit = RefrigerationCircuits.Single();
            CapacityTotal_btuHOUR = 0;
            CapacitySensible_btuHOUR = 0;
            CapacityLatent_btuHOUR = 0;
            circuit.CapacityTotal_btuHOUR = 0;
            circuit.CapacitySensible_btuHOUR = 0;
            circuit.CapacityLatent_btuHOUR = 0;
            circuit.Airflow_acfm = AirStreamEntering.Airflow_ACFM;
            // The leaving refrigerant point mirrors the entering one; a null entering point leaves
            // it null.
            circuit.Leaving.RefrigerationStreamPoint = circuit.Entering.RefrigerationStreamPoint?.CopyOf();
            AirStreamLeaving = new AirStreamPoint(AirStreamEntering);
        }

        /// <summary>
        /// No pre-performance checks apply; an empty list is returned.
        /// </summary>
        public List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dAO)
        {
            return new List<ValidationResult>();
        }

        public List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            // The coil type follows IsCondenser as set by the most recent CalculatePerformance
            // call.
            return ValidationService.PostComponentPerformanceValidateRefrigerantToAirHeatExchanger(this, fs, dao, IsCondenser ? CoilType.Condenser : CoilType.Evaporator);
        }

        public void CalculateMicrochannel()
        {
            // The solver's final-temperature guess starts 25°F below entering saturation; a 110°F
            // saturation gives an 85°F guess.
            double superheatInterceptToleranceStart_F = 25;
            RefrigerationCircuit circuit = RefrigerationCircuits[0];
            // update both the permanent values and the guesses every cycle
            MicroChannelCoil.Inputs.FluidFlowVolumetric = AirStreamEntering.Airflow_ACFM;
            MicroChannelCoil.Inputs.TubeMaterial = "aluminum";
            MicroChannelCoil.Inputs.FinalTemp_guess[0] = circuit.Entering.RefrigerationStreamPoint.SaturationTemperature - superheatInterceptToleranceStart_F;
            // The coil inlet takes the entering refrigerant's own state, from its pressure and enthalpy.
            if (MicroChannelCoil.Inputs.RefrigerantInlet[0] == null)
            {
                MicroChannelCoil.Inputs.RefrigerantInlet[0] = new Calculation.Fluid.FluidPoint(circuit.Entering.RefrigerationStreamPoint.FluidName, FluidPointInputOption.PressureAndEnthalpy, circuit.Entering.RefrigerationStreamPoint.Pressure, circuit.Entering.RefrigerationStreamPoint.Enthalpy);
            }
            else
            {
                MicroChannelCoil.Inputs.RefrigerantInlet[0].UpdateConditions(FluidPointInputOption.PressureAndEnthalpy, circuit.Entering.RefrigerationStreamPoint.Pressure, circuit.Entering.RefrigerationStreamPoint.Enthalpy);
            }
            // Mass flow is in lbm/h, which matches dividing Btu/h capacity by it below.
            MicroChannelCoil.Inputs.MassFlowRef_LBMhour[0] = circuit.Entering.RefrigerationStreamPoint.MassFlowRatePoundsPerHour;
            // Created on first use and updated in place afterwards, in the same way as the
            // refrigerant inlet.
            if (MicroChannelCoil.Inputs.AirInlet == null)
            {
                MicroChannelCoil.Inputs.AirInlet = new PsychrometricPoint(PsychrometricInputs.DryBulbAndWetBulb, AirStreamEntering.DryBulb_F, AirStreamEntering.WetBulb_F, AirStreamEntering.Altitude_ft);
            }
            else
            {
                MicroChannelCoil.Inputs.AirInlet.UpdateConditions(PsychrometricInputs.DryBulbAndWetBulb, AirStreamEntering.DryBulb_F, AirStreamEntering.WetBulb_F, AirStreamEntering.Altitude_ft);
            }
            // Try to solve the system using the given inputs
            Outputs = MicroChannelCoil.MainCalc();
            // Read from the solver and used later as the leaving air dry bulb.
            double Tfluid_out = Outputs.LeavingFluidTemp;
            // Runs only for k = 0, matching the single circuit.
            for (int k = 0; k < 1; k++)
            {
                // The positive-flow check keeps the capacity/flow division defined. Example: 30000
                // Btu/h over 600 lbm/h moves enthalpy by 50 Btu/lbm, and pressure drops by the
                // refrigerant loss.
                if (MicroChannelCoil.Inputs.MassFlowRef_LBMhour[k] > 0)
                {
                    if (Outputs.RefrigerantOutlet[k] == null)
                    {
                        // Update the outlet condition of the refrigerant.
                        Outputs.RefrigerantOutlet[k] = new Calculation.Fluid.FluidPoint(circuit.Entering.RefrigerationStreamPoint.FluidName, FluidPointInputOption.PressureAndEnthalpy, MicroChannelCoil.Inputs.RefrigerantInlet[k].Pressure - Outputs.PressureLoss_ref[k], MicroChannelCoil.Inputs.RefrigerantInlet[k].Enthalpy - Outputs.CapacityPerCircuit[k] / MicroChannelCoil.Inputs.MassFlowRef_LBMhour[k]);
                    }
                    else
                    {
                        // Update the outlet condition of the refrigerant.
                        Outputs.RefrigerantOutlet[k].UpdateConditions(FluidPointInputOption.PressureAndEnthalpy, MicroChannelCoil.Inputs.RefrigerantInlet[k].Pressure - Outputs.PressureLoss_ref[k], MicroChannelCoil.Inputs.RefrigerantInlet[k].Enthalpy - Outputs.CapacityPerCircuit[k] / MicroChannelCoil.Inputs.MassFlowRef_LBMhour[k]);
                    }
                }
                else
                {
                    // With zero or negative flow, the outlet is set to the inlet point.
                    Outputs.RefrigerantOutlet[k] = MicroChannelCoil.Inputs.RefrigerantInlet[k];
                }
            }
           
            // All capacity is reported as sensible; the circuit's latent capacity is forced to 0
            // below.
            CapacityTotal_btuHOUR = Outputs.Capacity;
            CapacitySensible_btuHOUR = Outputs.Capacity;
            circuit.CapacityTotal_btuHOUR = Outputs.CapacityPerCircuit[0];
            circuit.CapacitySensible_btuHOUR = Outputs.CapacityPerCircuit[0];
            circuit.CapacityLatent_btuHOUR = 0;
            circuit.Airflow_acfm = AirStreamEntering.Airflow_ACFM;
            // The copy starts the leaving point from the entering state, so with zero flow it
            // keeps the entering values.
            circuit.Leaving.RefrigerationStreamPoint = circuit.Entering.RefrigerationStreamPoint.CopyOf();
            // Leaving state is entering pressure minus refrigerant loss, and entering enthalpy
            // minus capacity per lbm. With zero mass flow it stays equal to entering.
            if (MicroChannelCoil.Inputs.MassFlowRef_LBMhour[0] > 0)
                circuit.Leaving.RefrigerationStreamPoint.UpdateConditions(FluidPointInputOption.PressureAndEnthalpy, MicroChannelCoil.Inputs.RefrigerantInlet[0].Pressure - Outputs.PressureLoss_ref[0], MicroChannelCoil.Inputs.RefrigerantInlet[0].Enthalpy - Outputs.CapacityPerCircuit[0] / MicroChannelCoil.Inputs.MassFlowRef_LBMhour[0]);
            AirStreamLeaving = new AirStreamPoint(AirStreamEntering);
            // Only dry bulb changes to the solver's leaving temperature; the inlet humidity ratio
            // and altitude carry over, so air moisture is unchanged.
            AirStreamLeaving.UpdateConditions(PsychrometricInputs.DryBulbAndHumidityRatio, Tfluid_out, MicroChannelCoil.Inputs.AirInlet.HumidityRatio_lbmLBM, AirStreamEntering.Altitude_ft);
            // Taken from the solver's fluid-side pressure loss and overwritten on each call.
            PressureDropAirSide_inwg = Outputs.PressureLoss_fluid; //  inwc
        }

        /// <summary>
        /// Unlike CalculateMicrochannel, this always replaces the refrigerant and air inlet points.
        /// It sets mass flow to 0 and keeps only the air-side pressure loss from the solver result.
        /// </summary>
        public void CalculateMicrochannelOff()
        {
            // update both the permanent values and the guesses every cycle
            MicroChannelCoil.Inputs.FluidFlowVolumetric = AirStreamEntering.Airflow_ACFM;
            MicroChannelCoil.Inputs.TubeMaterial = "aluminum";
            MicroChannelCoil.Inputs.RefrigerantInlet[0] = new Calculation.Fluid.FluidPoint(FluidType.R410A, FluidPointInputOption.TemperatureAndQuality, 160, 120);
            MicroChannelCoil.Inputs.MassFlowRef_LBMhour[0] = 0;
            MicroChannelCoil.Inputs.AirInlet = new PsychrometricPoint(PsychrometricInputs.DryBulbAndWetBulb, AirStreamEntering.DryBulb_F, AirStreamEntering.WetBulb_F, AirStreamEntering.Altitude_ft);
            Outputs = MicroChannelCoil.MainCalc();
            CapacityTotal_btuHOUR = 0;   // Btu/hr;
            CapacitySensible_btuHOUR = 0;   // Btu/hr;
            AirStreamLeaving = new AirStreamPoint(AirStreamEntering);
            PressureDropAirSide_inwg = Outputs.PressureLoss_fluid; //  inwc
        }

        public void InitializeMicrochannel()
        {
            InitializeMicrochannelGeometry();
            // Face velocity in ft/min is ACFM over face area; 2000 ACFM over 5 ft² gives 400
            // ft/min.
            VelocityAirSide_ftMIN = AirStreamEntering.Airflow_ACFM / FaceAreaCoil_ft2;
        }

        public void InitializeMicrochannelGeometry()
        {
            // A new solver discards all prior solver inputs and outputs, so every active
            // calculation starts from this geometry.
            MicroChannelCoil = new CoilMain();
            MicroChannelCoil.Inputs.Type = HeatExchangerType.MicroChannel;
            // Four segments and one circuit are fixed here; the inlet and mass-flow arrays are
            // sized from the circuit count below.
            MicroChannelCoil.Inputs.NSegments = 4;
            MicroChannelCoil.Inputs.NCircuits = 1;
            MicroChannelCoil.Inputs.TubeLength_inch = HeatExchangerGeometry.TubeLength;    //inches
            MicroChannelCoil.Inputs.Angle = HeatExchangerGeometry.LouverAngle;  // degree

            MicroChannelCoil.Inputs.TubeType = 2; // microchannel
            MicroChannelCoil.Inputs.Channel_dim1 = HeatExchangerGeometry.ChannelWidth;   // inches
            MicroChannelCoil.Inputs.Channel_dim2 = HeatExchangerGeometry.ChannelHeight;    // inches
            MicroChannelCoil.Inputs.NChannelsPerTube = HeatExchangerGeometry.ChannelsPerTube;
            MicroChannelCoil.Inputs.Tubesperpass[0] = HeatExchangerGeometry.TubesPass1;    // first pass
            MicroChannelCoil.Inputs.Tubesperpass[1] = HeatExchangerGeometry.TubesPass2;    // second pass
            MicroChannelCoil.Inputs.Tubesperpass[2] = HeatExchangerGeometry.TubesPass3;    // third pass
            MicroChannelCoil.Inputs.Tubesperpass[3] = HeatExchangerGeometry.TubesPass4;    // fourth pass

            // Computed values
            MicroChannelCoil.Inputs.NPasses = 0;
            int TotalTubes = 0;

            if (HeatExchangerGeometry.TubesPass1 > 0)
            {
                MicroChannelCoil.Inputs.NPasses++;
                TotalTubes += HeatExchangerGeometry.TubesPass1;
            }
            if (HeatExchangerGeometry.TubesPass2 > 0)
            {
                MicroChannelCoil.Inputs.NPasses++;
                TotalTubes += HeatExchangerGeometry.TubesPass2;
            }
            if (HeatExchangerGeometry.TubesPass3 > 0)
            {
                MicroChannelCoil.Inputs.NPasses++;
                TotalTubes += HeatExchangerGeometry.TubesPass3;
            }
            if (HeatExchangerGeometry.TubesPass4 > 0)
            {
                MicroChannelCoil.Inputs.NPasses++;
                TotalTubes += HeatExchangerGeometry.TubesPass4;
            }

            MicroChannelCoil.Inputs.TubeWidth_in = HeatExchangerGeometry.TubeWidth;
            MicroChannelCoil.Inputs.TubeHeight_in = HeatExchangerGeometry.TubeHeight;
            MicroChannelCoil.Inputs.FinsPerInch = HeatExchangerGeometry.FinsPerInch;
            MicroChannelCoil.Inputs.FinHeight_in = HeatExchangerGeometry.FinHeight;
            MicroChannelCoil.Inputs.FinThickness_in = HeatExchangerGeometry.FinThickness;
            MicroChannelCoil.Inputs.LouverPitch_in = HeatExchangerGeometry.LouverPitch;
            MicroChannelCoil.Inputs.LouverHeight_in = HeatExchangerGeometry.LouverHeight;

            // Array.Resize creates the array if it is null and keeps existing elements up to the
            // new length.
            Array.Resize(ref MicroChannelCoil.Inputs.RefrigerantInlet, MicroChannelCoil.Inputs.NCircuits_int());
            Array.Resize(ref MicroChannelCoil.Inputs.MassFlowRef_LBMhour, MicroChannelCoil.Inputs.NCircuits_int());
            // Coil height is (tubes + 1) fin heights plus tube heights, divided by 12 into feet.
            // Example: 35 tubes, 0.3 in fins, 0.07 in tubes gives 13.25/12 ≈ 1.104 ft; with 24 in
            // tubes (2 ft), face area ≈ 2.21 ft².
            double height_inch = ((TotalTubes + 1) * HeatExchangerGeometry.FinHeight + (TotalTubes) * HeatExchangerGeometry.TubeHeight) * (1 / 12.0);    // blueprint dims
            double length_inch = HeatExchangerGeometry.TubeLength * (1 / 12.0);    // inch to feet
            FaceAreaCoil_ft2 = height_inch * length_inch;   //FT2
        }
    }

    /// <summary>
    /// Holds coil dimensions copied from the microchannel definition. A TubesPass value of zero
    /// removes that pass from the pass and tube counts.
    /// </summary>
    internal class MicrochannelDetailedModelGeometry
    {
        public double ChannelWidth { get; set; }
        public double ChannelHeight { get; set; }
        public int ChannelsPerTube { get; set; }

        public int TubesPass1 { get; set; }
        public int TubesPass2 { get; set; }
        public int TubesPass3 { get; set; }
        public int TubesPass4 { get; set; }

        public double TubeWidth { get; set; }
        public double TubeLength { get; set; }
        public double TubeHeight { get; set; }

        public double FinsPerInch { get; set; }
        public double FinHeight { get; set; }
        public double FinThickness { get; set; }

        public double LouverAngle { get; set; }
        public double LouverPitch { get; set; }
        public double LouverHeight { get; set; }
    }
}
