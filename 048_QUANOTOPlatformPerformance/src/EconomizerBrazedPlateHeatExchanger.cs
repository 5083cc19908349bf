/*
 * Models a brazed-plate economizer heat exchanger with a fluid side and a single refrigeration
 * circuit. The constructor copies plate geometry from a detailed-model record and creates circuit
 * "A". Before CalculatePerformance runs, the caller must set FluidEntering and the circuit's
 * entering refrigerant. CalculatePerformance records the mode; when that mode lies within
 * ActiveModesOfOperation it runs the full plate model for capacity, leaving states and pressure
 * drops. Otherwise it computes only the geometry-based water pressure drop and passes refrigerant
 * through with zero capacity. Each run rebuilds BrazedPlate.Inputs from HeatExchangerGeometry.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Interface;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Fluid;
using QUANOTO.Platform.Performance.HeatExchanger;
using System;
using System.Collections.Generic;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Calculates the Heat Exchanger specific outputs.
    /// </summary>
    internal class EconomizerBrazedPlateHeatExchanger
    {
        // DATA MEMBERS

        internal string Model;
        /// <summary>
        /// Set from Output.Capacity only on the active path; the off path leaves it unchanged.
        /// </summary>
        internal double Capacity_btuHOUR;
        /// <summary>
        /// Read by both calculation paths and never assigned in this class, so it must be set
        /// before CalculatePerformance.
        /// </summary>
        internal FluidStreamPoint FluidEntering;
        /// <summary>
        /// Rebuilt on every run with the entering mass flow and type. Its pressure is entering
        /// pressure minus the water-side loss.
        /// </summary>
        internal FluidStreamPoint FluidLeaving;
        internal List<QUANOTO.Platform.Performance.HeatExchanger.RefrigerationCircuit> RefrigerationCircuits;
        internal double PressureDropWaterSide_psi;
        /// <summary>
        /// Derived from the psi value by the same factor on both paths.
        /// </summary>
        internal double PressureDropWaterSide_ft;
        internal double FlowFaceArea;
        internal List<double> TargetSuperheat;
        internal UnitOperationMode ActiveModesOfOperation; // which modes this component is active in.
        /// <summary>
        /// Set by CalculatePerformance before IsComponentActive is read.
        /// </summary>
        internal UnitOperationMode OperatingMode;

        // CLASS OBJECT MEMBERS

        internal HeatExchanger.BrazedPlateDetailedModelGeometry HeatExchangerGeometry;
        internal EconomizerBrazedPlate BrazedPlate;
        internal EconomizerBrazedPlateOutput Output;

        /// <summary>
        /// HasFlag is true only when every bit of OperatingMode is also set in
        /// ActiveModesOfOperation. A zero OperatingMode therefore always counts as active.
        /// </summary>
        internal bool IsComponentActive { get { return ActiveModesOfOperation.HasFlag(OperatingMode); } }


        #region Constructors

        /// <summary>
        /// Collections and geometry are created before Load, because Load writes into
        /// HeatExchangerGeometry and adds to RefrigerationCircuits.
        /// </summary>
        internal EconomizerBrazedPlateHeatExchanger(HeatExchangerBrazedPlatesDetailedModel data)
        {
            RefrigerationCircuits = new List<QUANOTO.Platform.Performance.HeatExchanger.RefrigerationCircuit>();
            TargetSuperheat = new List<double>();
            HeatExchangerGeometry = new QUANOTO.Platform.Performance.HeatExchanger.BrazedPlateDetailedModelGeometry();

            BrazedPlate = new EconomizerBrazedPlate();
            Output = new EconomizerBrazedPlateOutput();

            Load(data);
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// called to select the mode of operation
        /// </summary>
        internal void CalculatePerformance(UnitOperationMode operatingMode)
        {
            // Stored first because IsComponentActive compares against it on the next line.
            OperatingMode = operatingMode;

            if (IsComponentActive) CalculatePerformanceComponentOn();
            else CalculatePerformanceComponentOff();
        }

        /// <summary>
        /// Calculates the rating conditions performance the brazed plate economizer HX.
        /// </summary>
        private void CalculatePerformanceComponentOn()
        {
            // Fresh inputs carry the current geometry. CalculateBrazedPlate then adds the
            // refrigerant and fluid states.
            BrazedPlate.Inputs = InitializeBrazedPlate();
            CalculateBrazedPlate();
            PressureDropWaterSide_psi = Output.PressureLoss_fluid;
            // Scales the psi drop into the _ft field.
            PressureDropWaterSide_ft = PressureDropWaterSide_psi * 2.3066588184540944;
        }

        /// <summary>
        /// Calculates the component 'out of service' heat exchanger operational parameters.
        /// </summary>
        private void CalculatePerformanceComponentOff()
        {
            // CalculateBPHXPressureDrop_psi reads plate dimensions from these inputs, so they must
            // be built first.
            BrazedPlate.Inputs = InitializeBrazedPlate();
            PressureDropWaterSide_psi = CalculateBPHXPressureDrop_psi();
            PressureDropWaterSide_ft = PressureDropWaterSide_psi * 2.3066588184540944;
            // With the component off, each circuit leaves exactly as it entered: the leaving
            // connection is a copy of the entering one and all capacities are zero.
            foreach (QUANOTO.Platform.Performance.HeatExchanger.RefrigerationCircuit circuit in RefrigerationCircuits)
            {
                circuit.RefrigerantLeavingConnection = circuit.RefrigerantEnteringConnection.CopyOf();
                circuit.CapacityTotal = 0;
                circuit.CapacitySensible = 0;
                circuit.CapacityLatent = 0;
            }

            // Populate the internal variables for pressure drop.
            FluidLeaving = new QUANOTO.Platform.Fluid.FluidStreamPoint(FluidStreamFlowInput.Default, FluidEntering.FlowRateMass_lbmHOUR, FluidEntering.Type, FluidStateInputs.PressureTemp_psiaF, FluidEntering.Pressure_psia - this.PressureDropWaterSide_psi, FluidEntering.Temperature_F);
        }

        /// <summary>
        /// Water-side pressure drop from plate geometry alone. It reads the plate geometry from
        /// BrazedPlate.Inputs, which the caller sets up, and fills FluidInlet and the flow rate.
        /// </summary>
        private double CalculateBPHXPressureDrop_psi()
        {
            // Fixed at 1.0 here, so the final multiplication leaves the converted pressure loss
            // unscaled.
            BrazedPlate.Inputs.PressureCorrection1 = 1.0;
            BrazedPlate.Inputs.FluidInlet = new FluidPoint(FluidEntering.Type, FluidStateInputs.PressureTemp_psiaF, FluidEntering.Pressure_psia, FluidEntering.Temperature_F);
            BrazedPlate.Inputs.FluidFlowVolumetric_gpm = FluidEntering.FlowRateVolumetric_gpm;

            double Length = BrazedPlate.Inputs.PlateLength_in * 0.0254; // m. Convert in to m
            double Width = BrazedPlate.Inputs.PlateWidth_in * 0.0254; // m. Convert in to m
            double PlatePitch = BrazedPlate.Inputs.PlatePitch_in * 0.0254; // m. Convert in to m
            double PlateThickness = BrazedPlate.Inputs.PlateThickness_in * 0.0254; // m. Convert in to m
            // Example: 0.1 in pitch and 0.02 in thickness give a 0.08 in gap, which is 0.002032 m.
            double PlateGap = PlatePitch - PlateThickness; // m

            int TotalPlates = BrazedPlate.Inputs.PlateQuantity;
            // Example: 20 plates give ceil(19 / 2) = 10 fluid channels. One plate gives 0 channels
            // and so a zero flow area.
            int FluidPlates = (int)(Math.Ceiling((double)(TotalPlates - 1) / 2)); // Round up to the nearest integer. 

            // Total fluid-side cross-section: channel count × gap × plate width.
            double area_flow = FluidPlates * PlateGap * Width; // m^2
            // Hydraulic diameter is twice the gap divided by the surface enhancement factor.
            double dh = (2 * PlateGap) / BrazedPlate.Inputs.Phi; // m Hydraulic diameter 
            int ChannelEffect = 1; 

            // The engine is given SI inputs (kg/s and metres) and returns pascals.
            double pressureLoss = HeatExchanger.HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate_Pa(FluidEntering.FlowRateMass_kgSEC, area_flow, dh, Length, BrazedPlate.Inputs.Angle, BrazedPlate.Inputs.Phi, ChannelEffect, BrazedPlate.Inputs.FluidInlet);

            // Converts pascals to psi.
            return pressureLoss * BrazedPlate.Inputs.PressureCorrection1 * 0.00014503773773020924; // psi
        }

        /// <summary>
        /// Builds and returns an empty list; no checks are made.
        /// </summary>
        public List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, QUANOTO.Platform.DataAccess.PerformanceDAO dao)
        {
            List<ValidationResult> results = new List<ValidationResult>();

            return results;
        }

        /// <summary>
        /// Builds and returns an empty list; no checks are made.
        /// </summary>
        public List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, QUANOTO.Platform.DataAccess.PerformanceDAO dao)
        {
            List<ValidationResult> results = new List<ValidationResult>();

            return results;
        }

        #endregion Methods

        /// <summary>
        /// Only circuit 0 is read. Load rejects more than one circuit, so NCircuits is at most one
        /// and only slot 0 of these two-element arrays takes circuit values.
        /// </summary>
        private void CalculateBrazedPlate()
        {
            QUANOTO.Platform.Performance.HeatExchanger.RefrigerationCircuit circuit = RefrigerationCircuits[0];
            double[] sat_temp_F = { 0.0, 0.0 };
            double[] psat_quality = { 0.0, 0.0 };
            double[] target_superheat = { 10.0, 10.0 };

            // All correction factors are reset to 1.0 before the model runs.
            BrazedPlate.Inputs.ConvectionCorrection1 = 1.0;
            BrazedPlate.Inputs.ConvectionCorrection2 = 1.0;
            BrazedPlate.Inputs.PressureCorrection1 = 1.0;

            //circuit targets
            psat_quality[0] = circuit.RefrigerantEnteringConnection.RefrigerationStreamPointNew.Quality_fraction;
            // The inlet refrigerant state is taken as its saturation temperature and quality.
            sat_temp_F[0] = circuit.RefrigerantEnteringConnection.RefrigerationStreamPointNew.TemperatureSaturation_F;
            target_superheat[0] = 10.0;
            target_superheat[1] = 10.0;

            BrazedPlate.Inputs.InputScheme = 1;
            for (int i = 0; i < BrazedPlate.Inputs.NCircuits; i++)
            {
                // Example: 40 °F saturation plus 10 °F superheat gives a 50 °F first guess for the
                // final temperature.
                BrazedPlate.Inputs.FinalTemp_guess[i] = sat_temp_F[i] + target_superheat[i];
                BrazedPlate.Inputs.Superheat_F[i] = target_superheat[i];
            }

            // Refrigerant mass flow is filled only for circuit 0.
            BrazedPlate.Inputs.MassFlowRef_lbmHOUR[0] = circuit.RefrigerantEnteringConnection.RefrigerationStreamPointNew.FlowRateMass_lbmHOUR;

            for (int i = 0; i < BrazedPlate.Inputs.NCircuits; i++)
            {
                // RefrigerantInlet was resized to NCircuits in InitializeBrazedPlate, so every
                // index in this loop exists.
                BrazedPlate.Inputs.RefrigerantInlet[i] = new QUANOTO.Platform.Fluid.FluidPoint(circuit.RefrigerantEnteringConnection.RefrigerationStreamPointNew.Type, FluidStateInputs.TemperatureQuality_FFraction, sat_temp_F[i], psat_quality[i]);
            }

            BrazedPlate.Inputs.FluidFlowVolumetric_gpm = FluidEntering.FlowRateVolumetric_gpm;
            BrazedPlate.Inputs.FluidInlet = new FluidPoint(FluidEntering.Type, FluidStateInputs.PressureTemp_psiaF, FluidEntering.Pressure_psia, FluidEntering.Temperature_F);
            // A fixed 44 °F leaving-fluid value is passed to the model on every run.
            BrazedPlate.Inputs.FluidLeaving_F = 44;

            // Output is replaced by the model result, so the values read below come from this run.
            Output = BrazedPlate.MainCalc();

            for (int i = 0; i < BrazedPlate.Inputs.NCircuits; i++)
            {
                // Outlet enthalpy is inlet enthalpy plus capacity divided by mass flow. Example:
                // 12000 Btu/h over 600 lbm/h adds 20 Btu/lbm. Outlet pressure is inlet pressure
                // minus the refrigerant-side loss. An existing outlet point is updated in place;
                // otherwise a new one is created.
                if (BrazedPlate.Inputs.MassFlowRef_lbmHOUR[i] > 0.0)
                {
                    double refrigerant_h_btulbm;

                    if (Output.RefrigerantOutlet[i] == null)
                    {
                        refrigerant_h_btulbm = (Output.CapacityPerCircuit[i] / BrazedPlate.Inputs.MassFlowRef_lbmHOUR[i]) + BrazedPlate.Inputs.RefrigerantInlet[i].Enthalpy_btuLBM;
                        Output.RefrigerantOutlet[i] = new FluidPoint(circuit.RefrigerantEnteringConnection.RefrigerationStreamPointNew.Type,
                            FluidStateInputs.PressureEnthalpy_psiaBTUlbm,
                            BrazedPlate.Inputs.RefrigerantInlet[i].Pressure_psia - Output.PressureLoss_ref[i],
                            refrigerant_h_btulbm); // PsiA
                    }
                    else
                    {
                        refrigerant_h_btulbm = (Output.CapacityPerCircuit[i] / BrazedPlate.Inputs.MassFlowRef_lbmHOUR[i]) + BrazedPlate.Inputs.RefrigerantInlet[i].Enthalpy_btuLBM;
                        Output.RefrigerantOutlet[i].UpdateConditions(FluidStateInputs.PressureEnthalpy_psiaBTUlbm,
                            BrazedPlate.Inputs.RefrigerantInlet[i].Pressure_psia - Output.PressureLoss_ref[i],
                            refrigerant_h_btulbm);
                    }
                }
                else
                {
                    // With no refrigerant flow, the outlet is the same object as the inlet, not a
                    // copy.
                    Output.RefrigerantOutlet[i] = BrazedPlate.Inputs.RefrigerantInlet[i];
                }
            }

            Capacity_btuHOUR = Output.Capacity;
            this.RefrigerationCircuits[0].CapacityTotal = Output.CapacityPerCircuit[0];

            // The leaving stream keeps the entering mass flow and refrigerant type and takes its
            // pressure and enthalpy from outlet slot 0.
            circuit.RefrigerantLeavingConnection.RefrigerationStreamPointNew = new FluidStreamPoint(FluidStreamFlowInput.Default,
                circuit.RefrigerantEnteringConnection.RefrigerationStreamPointNew.FlowRateMass_lbmHOUR,
                circuit.RefrigerantEnteringConnection.RefrigerationStreamPointNew.Type,
                FluidStateInputs.PressureEnthalpy_psiaBTUlbm,
                Output.RefrigerantOutlet[0].Pressure_psia,
                Output.RefrigerantOutlet[0].Enthalpy_btuLBM);

            // Leaving fluid temperature comes from the model. Leaving pressure is entering
            // pressure minus the model's fluid-side loss.
            FluidLeaving = new FluidStreamPoint(FluidStreamFlowInput.Default, FluidEntering.FlowRateMass_lbmHOUR, FluidEntering.Type, FluidStateInputs.PressureTemp_psiaF, FluidEntering.Pressure_psia - Output.PressureLoss_fluid, Output.LeavingFluidTemp_F);
        }

        /// <summary>
        /// Copies geometry into a new inputs object with a fixed plate material. Array.Resize gives
        /// RefrigerantInlet a length of NCircuits.
        /// </summary>
        private ModelInputs InitializeBrazedPlate()
        {
            ModelInputs inputs = new ModelInputs();
            inputs.Type = HeatExchangerType.BrazedPlate;
            inputs.InputScheme = 1;
            inputs.PlateMaterial = "stainless_steel";
            inputs.Angle = HeatExchangerGeometry.ChevronAngle;
            inputs.PlateLength_in = HeatExchangerGeometry.PlateLength_in;
            inputs.PlateWidth_in = HeatExchangerGeometry.PlateWidth_in;
            inputs.PlateThickness_in = HeatExchangerGeometry.PlateThickness_in;
            inputs.PlatePitch_in = HeatExchangerGeometry.PlatePitch_in;
            inputs.PlateQuantity = HeatExchangerGeometry.NumberOfPlates;
            inputs.Area_heatTransfer_in2 = HeatExchangerGeometry.HXAreaPerPlate;
            inputs.Phi = HeatExchangerGeometry.SurfaceEnhancementFactor;
            inputs.NCircuits = HeatExchangerGeometry.NumberOfCircuits;
            Array.Resize(ref inputs.RefrigerantInlet, inputs.NCircuits);

            return inputs;
        }

        /// <summary>
        /// Circuit "A" is added before the circuit-count check. A record with more than one circuit
        /// therefore makes the constructor throw.
        /// </summary>
        private void Load(HeatExchangerBrazedPlatesDetailedModel data)
        {
            Model = data.Model;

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

            FlowFaceArea = 1;
            RefrigerationCircuits.Add(new QUANOTO.Platform.Performance.HeatExchanger.RefrigerationCircuit("A"));

            // only a single refrigeration circuit is supported
            if (data.NumberOfCircuits > 1)
            {
                throw new NotImplementedException();
            }
        }
    }
}
