/*
 * Rates a brazed-plate economizer in which up to two refrigerant circuits take heat from a single
 * fluid stream, by marching both streams through a fixed number of counterflow segments along the
 * plate length. MainCalc turns the IP values held in Inputs into SI flows and plate geometry. It
 * then hands them to one of two segment solvers chosen by InputScheme: SolveSegmentsBrazedPlate
 * takes refrigerant mass flows as given, while SolveSegmentsBrazedPlate_FixedSuperHeat fixes the
 * outlet superheat, adjusts mass flow, and calls BrazedPlate_HX_Segment_Crossflow_RefOutlet for
 * each segment's heat. Both solvers repeat heat-transfer and pressure-drop sweeps until capacity
 * changes by less than a relative 1e-5 or an iteration cap is hit. MainCalc converts the solver's
 * SI results back to IP units, and the fixed-superheat path also writes the solved mass flows back
 * into Inputs.
 */
using System; 

using QUANOTO.Platform.Fluid;
using QUANOTO.Platform.EngineeringConstants;
using QUANOTO.Platform.Performance.HeatExchanger;

namespace QUANOTO.Platform.Performance
{
	class EconomizerBrazedPlate 
	{
		/// <summary>
		/// Inputs in IP units. MainCalc reads them and, for InputScheme 2, overwrites
		/// MassFlowRef_lbmHOUR with the solved flows, so a later call starts from those flows
		/// rather than the originals.
		/// </summary>
		internal ModelInputs Inputs = new ModelInputs();

        #region Unit Conversion
        /// <summary>
        /// Thin wrappers over UnitConversions.ConvertUnits. The fluid property objects take psia,
        /// °F and Btu/lbm, while the heat balances run in SI, so values cross between the two
        /// systems throughout the solvers.
        /// </summary>
        private static double Convert_FtoC(double temp_F)
        {
            return UnitConversions.ConvertUnits(temp_F, Units.DEGREE_FAHRENHEIT, Units.DEGREE_CELSIUS, UnitType.TEMPERATURE);
        }
        private static double Convert_CtoF(double temp_C)
        {
            return UnitConversions.ConvertUnits(temp_C, Units.DEGREE_CELSIUS, Units.DEGREE_FAHRENHEIT, UnitType.TEMPERATURE);
        }
        private static double Convert_JKGtoBTULBM(double enthalpy_jKG)
        {
            return UnitConversions.ConvertUnits(enthalpy_jKG, Units.JOULE_PER_KILOGRAM, Units.BTU_PER_LB, UnitType.ENERGY);
        }
        private static double Convert_PAtoPSI(double pressure_Pa)
        {
            return UnitConversions.ConvertUnits(pressure_Pa, Units.PASCAL, Units.PSI, UnitType.PRESSURE);
        }
        #endregion

        /// <summary>
        /// Converts inputs to SI, derives channel areas and hydraulic diameter from the plate
        /// dimensions, runs the chosen segment solver, and converts capacity, leaving fluid
        /// temperature, pressure losses and mass flows back to IP. Inputs.RefrigerantInlet[0] and
        /// FinalTemp_guess[0] are dereferenced without a null check, so circuit 0 must always be
        /// supplied.
        /// </summary>
        internal EconomizerBrazedPlateOutput MainCalc()
        {
            EconomizerBrazedPlateOutput ouput = new EconomizerBrazedPlateOutput();

            int N_segments = Inputs.NSegments;

            // Fouling resistances arrive in h·ft²·°F/Btu and become m²·K/W, matching the SI film
            // coefficients they are summed with in each overall coefficient U.
            double R_fo = UnitConversions.ConvertUnits(Inputs.R_fo_IP, Units.HOUR_SQ_FOOT_DEG_F_PER_BTU, Units.SECOND_SQ_METER_DEG_K_PER_WATT, UnitType.THERMALRESISTANCE);
            double R_fi = UnitConversions.ConvertUnits(Inputs.R_fi_IP, Units.HOUR_SQ_FOOT_DEG_F_PER_BTU, Units.SECOND_SQ_METER_DEG_K_PER_WATT, UnitType.THERMALRESISTANCE);

            double[] e1 = new double[Inputs.NCircuits_int()];

            for (int i5 = 0; i5 < Inputs.NCircuits_int(); i5++)
            {
                if (Inputs.RefrigerantInlet[i5] != null)
                {
                    e1[i5] = Convert_FtoC(Inputs.RefrigerantInlet[i5].Temperature_F);
                }
            }

            double e2 = 0;

            // The fluid inlet temperature is read only for these three exchanger types; for any
            // other type e2 stays 0 and the leaving-fluid temperature below is computed from 0 °C.
            if (Inputs.Type == HeatExchangerType.FloodedBarrel || Inputs.Type == HeatExchangerType.BrazedPlate || Inputs.Type == HeatExchangerType.ShellAndTube)
            {
                e2 = Inputs.FluidInlet.Temperature_C;
                Convert_FtoC(Inputs.FluidLeaving_F);
            }

            double[] e3 = new double[Inputs.NCircuits_int()];

            for (int i24 = 0; i24 < Inputs.NCircuits_int(); i24++)
            {
                // lbm/h to kg/s: divide by 3600, then multiply by kg per lbm. For example 3600
                // lbm/h gives 1 lbm/s, which is 0.4536 kg/s.
                e3[i24] = Inputs.MassFlowRef_lbmHOUR[i24] * (1 / 3600.0) * 0.45359237;
            }

            double e4 = Inputs.FluidInlet.Density_kgM3;

            // Volumetric gpm becomes a mass flow in kg/s: gallons per second times m³ per gallon
            // times density. For example 60 gpm at 1000 kg/m³ gives 1 gal/s, 0.003785 m³/s, 3.785
            // kg/s.
            double e5 = Inputs.FluidFlowVolumetric_gpm * (1 / 60.0) * 0.003785411784 * e4;

            double[] e6 = new double[Inputs.NCircuits_int()];
            double[] e7 = new double[Inputs.NCircuits_int()];

            for (int i48 = 0; i48 < Inputs.NCircuits_int(); i48++)
            {
                if (Inputs.RefrigerantInlet[i48] != null)
                {
                    if (Inputs.RefrigerantInlet[i48].Enthalpy_btuLBM >= 0)
                    {
                        e6[i48] = Inputs.RefrigerantInlet[i48].Enthalpy_jKG;
                    }
                    e7[i48] = Inputs.RefrigerantInlet[i48].Pressure_Pa;
                }
            }

            double[] e9 = new double[Inputs.NCircuits_int()];

            // e9 holds each circuit's enthalpy at its inlet pressure and guessed final
            // temperature. Both solvers use it as the refrigerant-outlet end of their starting
            // enthalpy profile.
            QUANOTO.Platform.Fluid.FluidPoint fluid_1 = new QUANOTO.Platform.Fluid.FluidPoint(Inputs.RefrigerantInlet[0].Type, FluidStateInputs.PRESSURE_TEMP,
                                                                                          Inputs.RefrigerantInlet[0].Pressure_psia, Inputs.FinalTemp_guess[0]);

            for (int i60 = 0; i60 < Inputs.NCircuits_int(); i60++)
            {
                if (Inputs.RefrigerantInlet[i60] != null)
                {
                    // Every circuit is evaluated with circuit 0's refrigerant type. A null circuit
                    // keeps an enthalpy of 0 in e9.
                    fluid_1 = new QUANOTO.Platform.Fluid.FluidPoint(Inputs.RefrigerantInlet[0].Type, FluidStateInputs.PRESSURE_TEMP,
                                                                   Inputs.RefrigerantInlet[i60].Pressure_psia, Inputs.FinalTemp_guess[i60]);
                    e9[i60] = fluid_1.Enthalpy_jKG;
                }
            }

            EconomizerBrazedPlateOutput plate_output = new EconomizerBrazedPlateOutput();

            // Plate dimensions are entered in inches and converted to metres at 0.0254 m per inch.
            double plate_length = Inputs.PlateLength_in * 0.0254;
            double plate_width = Inputs.PlateWidth_in * 0.0254;
            double plate_pitch = Inputs.PlatePitch_in * 0.0254;
            double plate_thickness = Inputs.PlateThickness_in * 0.0254;
            // Free gap of one channel: the plate pitch minus the metal thickness.
            double a_c_fluid = plate_pitch - plate_thickness;
            // N plates form N−1 channels. The larger half, rounded up, is mid_index and carries
            // the fluid; the rest carry refrigerant. For example 21 plates give 20 channels split
            // 10/10, and 20 plates give 19 channels split 10 fluid and 9 refrigerant.
            int shell_plates = Inputs.PlateQuantity - 1;
            double ref_dp = Math.Ceiling((double)shell_plates / 2.0);
            int mid_index = (int)ref_dp;
            int num_tube_plates = shell_plates - mid_index;

            // Refrigerant flow cross-section per circuit: refrigerant channels × gap × width,
            // shared evenly by the circuits.
            double A_c_ref_temp = (double)num_tube_plates * a_c_fluid * plate_width / (double)Inputs.NCircuits;
            // Fluid flow cross-section summed over all fluid channels; it is not divided by
            // circuits because one fluid stream serves both.
            double A_c_ref_2 = (double)mid_index * a_c_fluid * plate_width;
            // Hydraulic diameter of a corrugated channel, 2·gap/Phi. For example a 2 mm gap with
            // Phi 1.2 gives about 3.33 mm.
            double De_2 = 2.0 * a_c_fluid / Inputs.Phi;

            // Heat-transfer area converted from in² to m² (0.00064516 m² per in²).
            double A_s_ref_total = Inputs.Area_heatTransfer_in2 * 0.00064516;

            // Areas are split per circuit and per segment. For example 1 m² total, 9 refrigerant
            // channels, 2 circuits and 10 segments give 1×2×9/2/10 = 0.9 m² for As_ref_temp.
            double As_ref_temp = A_s_ref_total * 2.0 * (double)num_tube_plates / (double)Inputs.NCircuits / N_segments;
            double As_ref2 = A_s_ref_total * 2.0 * (double)mid_index / (double)Inputs.NCircuits / N_segments;
            // As_fluid_temp scales the area by the inner plate count (PlateQuantity − 2) per
            // segment per circuit; the solvers use it as A_s in every effectiveness call.
            double As_fluid_temp = A_s_ref_total * ((double)Inputs.PlateQuantity - 2.0) / N_segments / Inputs.NCircuits;

            double k_plate = HeatExchangerPerformanceEngine.ConductivityOfMetal(Inputs.PlateMaterial);

            // Any InputScheme other than 1 or 2 leaves plate_output as a freshly constructed
            // output and skips both solvers.
            if (Inputs.InputScheme == 1)
            {
                // Positional mapping matters here: As_ref2 lands in the solver's As_water, which
                // divides R_fo; A_c_ref_2 lands in A_c_w, the fluid flow area; and As_fluid_temp
                // lands in A_s.
                plate_output = SolveSegmentsBrazedPlate(N_segments, e9, Inputs.RefrigerantInlet, e3, Inputs.FluidInlet, e5, As_ref_temp, As_ref2,
                                                      A_c_ref_temp, plate_length, De_2, Inputs.Angle, A_c_ref_2, Inputs.Phi, R_fi, R_fo, plate_thickness, k_plate,
                                                      Inputs.NCircuits, As_fluid_temp, Inputs.ConvectionCorrection1, Inputs.ConvectionCorrection2);
            }
            else if (Inputs.InputScheme == 2)
            {
                // Scheme 2 passes Inputs.Superheat_F, the target outlet superheat per circuit in
                // °F, and treats e3 only as the starting mass flow.
                plate_output = SolveSegmentsBrazedPlate_FixedSuperHeat(N_segments, e9, Inputs.RefrigerantInlet, e3, Inputs.FluidInlet, e5, As_ref_temp, As_ref2,
                                                        A_c_ref_temp, plate_length, De_2, Inputs.Angle, A_c_ref_2, Inputs.Phi, R_fi, R_fo, plate_thickness, k_plate,
                                                        Inputs.NCircuits, As_fluid_temp, Inputs.ConvectionCorrection1, Inputs.ConvectionCorrection2, Inputs.Superheat_F);

                // The solved flows in kg/s go back to lbm/h (× 2.2046 × 3600). For example 0.1
                // kg/s gives about 793.7 lbm/h. Both circuit slots are written.
                Inputs.MassFlowRef_lbmHOUR[0] = 2.2046226218487757 * plate_output.mdot_ref[0] / (1.0 / 3600.0);
                Inputs.MassFlowRef_lbmHOUR[1] = 2.2046226218487757 * plate_output.mdot_ref[1] / (1.0 / 3600.0);
            }

            double x1 = Inputs.FluidInlet.Enthalpy_jKG;
            double x2 = plate_output.Capacity / e5;
            int fluid_density = 1;

            // The fluid-side pressure drop is evaluated once over the full plate length through
            // the fluid flow area, at the inlet fluid state. The integer 1 passed here is the same
            // flag value the solvers use for all-vapor refrigerant segments.
            double total_dp = HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate_Pa(e5, A_c_ref_2, De_2, plate_length, Inputs.Angle, Inputs.Phi, fluid_density, Inputs.FluidInlet);

            // Leaving fluid temperature from an energy balance on the whole stream: T_in −
            // Q/(ṁ·cp). For example 100 kW, 5 kg/s and cp 4180 J/kg·K give a drop of about 4.78 K.
            double FluidOut1_C = e2 - (plate_output.Capacity / e5) / Inputs.FluidInlet.SpecificHeat_jKGK;

            // The calculated fluid pressure drop is scaled by the user correction factor before
            // conversion to psi.
            total_dp *= Inputs.PressureCorrection1;
            double FluidOut1_F = Convert_CtoF(FluidOut1_C);
            // Watts to Btu/h at 3.412 Btu/h per W. For example 10 kW becomes about 34,121 Btu/h.
            double Capacity_IP = plate_output.Capacity * 3.412141285851795;
            double Capacity1 = plate_output.CapacityPerCircuit[0] * 3.412141285851795;
            double Capacity2 = plate_output.CapacityPerCircuit[1] * 3.412141285851795;

            ouput.Capacity = Capacity_IP;
            ouput.LeavingFluidTemp_F = FluidOut1_F;
            ouput.PressureLoss_fluid = Convert_PAtoPSI(total_dp);
            // Refrigerant pressure losses and per-circuit values are read and written for slots 0
            // and 1 unconditionally, whatever NCircuits is.
            ouput.PressureLoss_ref[0] = Convert_PAtoPSI(plate_output.PressureLoss_ref[0]);
            ouput.PressureLoss_ref[1] = Convert_PAtoPSI(plate_output.PressureLoss_ref[1]);
            ouput.mdot_ref[0] = 2.2046226218487757 * plate_output.mdot_ref[0] / (1.0 / 3600.0);
            ouput.mdot_ref[1] = 2.2046226218487757 * plate_output.mdot_ref[1] / (1.0 / 3600.0);
            ouput.CapacityPerCircuit[0] = Capacity1;
            ouput.CapacityPerCircuit[1] = Capacity2;

            return ouput;
        }

		/// <summary>
		/// Segment solver for fixed refrigerant mass flows. It starts from a linear enthalpy
		/// profile and uniform inlet pressure, then alternates a heat-transfer sweep along the
		/// fluid path with a pressure-drop sweep along the refrigerant path. Each sweep reuses the
		/// refrigerant states of the previous one, so capacity is repeated until it settles. It
		/// returns capacity in W, per-circuit capacity, and refrigerant pressure losses in Pa.
		/// </summary>
		private static EconomizerBrazedPlateOutput SolveSegmentsBrazedPlate(int N_segments, double[] h2, QUANOTO.Platform.Fluid.FluidPoint[] refInlet, double[] mdot_r, QUANOTO.Platform.Fluid.FluidPoint fluidInlet, 
																			double mdot_w, double As_ref, double As_water, double A_c_ref, double L_p, double De, double Beta, double A_c_w, double phi, double R_fi, double R_fo, double delta_x, double k_plate,
                                                                            int n_circuits, double A_s, double convection_correction1, double convection_correction2)
		{
            EconomizerBrazedPlateOutput output = new EconomizerBrazedPlateOutput();
            // jk reverses segment numbering so the streams meet in counterflow: fluid segment j
            // meets refrigerant node N−(j−1). For example with N = 4, j = 1..4 maps to 4, 3, 2, 1,
            // so the first fluid segment sees the refrigerant's last segment.
            int[,] jk = new int[2, N_segments + 1];
            int[] jk2 = new int[N_segments + 1];
            // Node arrays run 0..N along the refrigerant path with node 0 at the inlet. The first
            // dimension of 2 is the largest number of circuits these arrays can hold.
            double[,] p = new double[2, N_segments + 1];
            double[,] h_r = new double[2, N_segments + 1];
            double[,] T_r = new double[2, N_segments + 1];
            double[] T_w = new double[N_segments + 1];
            double[] p_w = new double[N_segments + 1];
            double[,] segment_Q = new double[2, N_segments + 1];
            double[] Q_circuit = new double[2];
            double[,] dp_r = new double[2, N_segments];
            // Relative capacity tolerance and the size of the capacity history. Because z2 starts
            // at 1 and stops before 40, at most 39 sweeps run.
            double e1 = 1E-5;
            int i1 = 40;
            double[] SS = new double[i1];
            // Length of one segment, used for each segment's pressure-drop call.
            double L1 = L_p / N_segments;
            double Capacity = 0;
            double segment_Q_total;
            double dp_water;
            double phi2, mu, pr, m, pr2, phi1, s2;
            double s = 0;

            for (int i3 = 0; i3 < n_circuits; i3++)
            {
                for (int j = 1; j < N_segments + 1; j++)
                {
                    jk[i3, j] = N_segments - (j - 1);
                    jk2[j] = N_segments - (j - 1);
                    // Every node starts at the inlet pressure; the pressure sweep replaces these
                    // values after the first heat sweep.
                    p[i3, j] = refInlet[i3].Pressure_Pa;
                }
                h_r[i3, 0] = refInlet[i3].Enthalpy_jKG;
                p[i3, 0] = refInlet[i3].Pressure_Pa;
            }

            for (int i5 = 0; i5 < n_circuits; i5++)
            {
                for (int i6 = 1; i6 < N_segments + 1; i6++)
                {
                    // Starting enthalpy rises in equal steps from the inlet value to e9. For
                    // example inlet 250 kJ/kg, e9 410 kJ/kg and N = 4 give 250, 290, 330, 370 and
                    // 410 kJ/kg.
                    h_r[i5, i6] = ((h2[i5] - refInlet[i5].Enthalpy_jKG) / N_segments) + h_r[i5, i6 - 1];
                }
            }

            // T_w[0] is the fluid inlet; T_w[i9] is the fluid temperature after fluid segment i9.
            T_w[0] = fluidInlet.Temperature_C;
            p_w[0] = fluidInlet.Pressure_Pa;
            int z2 = 1;
            FluidType rav = refInlet[0].Type;
            double temp;
            QUANOTO.Platform.Fluid.FluidPoint refPoint;
            // Each pass reads refrigerant states left by the previous pass, because the
            // counterflow order means a segment's refrigerant inlet is not known when the fluid
            // reaches it.
            do
            {
                Capacity = 0;
                Q_circuit[0] = 0;
                Q_circuit[1] = 0;
                for (int i9 = 1; i9 < N_segments + 1; i9++)
                {
                    for (int j2 = 0; j2 < n_circuits; j2++)
                    {
                        // The refrigerant state at the node entering this segment (index jk−1 = N
                        // − i9), looked up by pressure in psia and enthalpy in Btu/lbm.
                        refPoint = new QUANOTO.Platform.Fluid.FluidPoint(rav, FluidStateInputs.PRESSURE_ENTHALPY, Convert_PAtoPSI(p[j2, jk[j2, i9] - 1]),
                                                                         Convert_JKGtoBTULBM(h_r[j2, jk[j2, i9] - 1]));
                        double quality = refPoint.Quality_fraction;
                        QUANOTO.Platform.Fluid.FluidPoint waterPoint = fluidInlet.CopyOf();
                        // The fluid state is refreshed from the previous segment's outlet
                        // temperature and pressure, so its properties follow the fluid as it
                        // cools.
                        waterPoint.UpdateConditions(FluidStateInputs.PRESSURE_TEMP, Convert_PAtoPSI(p_w[i9 - 1]), Convert_CtoF(T_w[i9 - 1]));

                        mu = waterPoint.ViscosityDynamic_Pas;
                        phi2 = waterPoint.ConductivityThermal_wMK;
                        s = waterPoint.SpecificHeat_jKGK;

                        pr = waterPoint.Prandtl;
                        // The fluid-side film coefficient comes from the fluid flow area and
                        // hydraulic diameter, with the first convection correction.
                        double hwFluid = HeatExchangerPerformanceEngine.FluidConvectionWannirachchisMethod(mdot_w, De, A_c_w, mu, pr, phi2, Beta, phi, convection_correction1);

                        // apply a 0.5% factor to the fluid-side coefficient
                        hwFluid = hwFluid * 1.005;

                        temp = refPoint.Temperature_C;
                        // Inside the dome the state's temperature is replaced by the saturation
                        // temperature, so the driving difference uses the boiling temperature.
                        if (!refPoint.IsVapor && !refPoint.IsLiquid)
                        {
                            temp = refPoint.TemperatureSaturation_C;
                        }
                        // T_r keeps the refrigerant temperature at each node; it is written here
                        // but not read later in this method.
                        T_r[j2, jk[j2, i9] - 1] = temp;
                        // Single-phase vapor path: quality above 0.999 or a vapor state is treated
                        // as all vapor.
                        if (quality > 0.999 || refPoint.IsVapor)
                        {
                            if ((!refPoint.IsVapor) && (!refPoint.IsLiquid))
                            {
                                // A state still flagged two-phase at quality above 0.999 is reset
                                // to saturated vapor so that vapor transport properties feed the
                                // correlation.
                                refPoint = new QUANOTO.Platform.Fluid.FluidPoint(rav, FluidStateInputs.PRESSURE_QUALITY, Convert_PAtoPSI(p[j2, jk[j2, i9] - 1]), 1.0);                                
                            }
                            m = refPoint.ViscosityDynamic_Pas;
                            pr2 = refPoint.Prandtl;
                            phi1 = refPoint.ConductivityThermal_wMK;
                            s2 = refPoint.SpecificHeat_jKGK;


                            double hRef = HeatExchangerPerformanceEngine.FluidConvectionWannirachchisMethod(mdot_r[j2], De, A_c_ref, m, pr2, phi1, Beta, phi, convection_correction2);

                            double U;
                            // Overall coefficient from series resistances: both films, plate
                            // conduction (thickness/k), inner fouling, and outer fouling divided
                            // by As_water.
                            U = 1 / ((1 / hRef) + (1 / hwFluid) + (delta_x / k_plate) + R_fi + (R_fo / As_water));
                            EffectivenessOutputs E1 = new EffectivenessOutputs();
                            // With no refrigerant flow the effectiveness is forced to 0, so the
                            // segment carries no heat and the counterflow routine is never given a
                            // zero flow.
                            if (mdot_r[j2] > 0)
                            {
                                E1 = HeatExchangerPerformanceEngine.EffectivenessCounterflow(mdot_w, mdot_r[j2], s, s2, U, A_s);
                            }
                            else
                            {
                                E1.effectiveness = 0;
                            }
                            // Maximum heat is Cmin times the fluid-to-refrigerant temperature
                            // difference. It is clamped at 0 so a refrigerant warmer than the
                            // fluid never returns heat.
                            double Q_max = E1.Cmin * ((T_w[i9 - 1] - temp));
                            if (Q_max < 0)
                            {
                                Q_max = 0;
                            }

                            segment_Q[j2, i9] = Q_max * E1.effectiveness;
                        }
                        else
                        {
                            // Two-phase path: the boiling coefficient uses saturated-liquid
                            // properties at the node pressure.
                            refPoint = new QUANOTO.Platform.Fluid.FluidPoint(rav, FluidStateInputs.PRESSURE_QUALITY, Convert_PAtoPSI(p[j2, jk[j2, i9] - 1]), 0.0);
                            double hRef = HeatExchangerPerformanceEngine.FluidConvectionAyubTwoPhaseRefrigerant(mdot_r[j2], De, Beta, refPoint, L_p, A_c_ref, convection_correction2);
                            double U = 1 / ((1 / hRef) + (1 / hwFluid) + (delta_x / k_plate) + R_fi + (R_fo / As_water));

                            double effectivenes = HeatExchangerPerformanceEngine.EffectivenessPhaseChange(mdot_w, s, mdot_r[j2], U, A_s).effectiveness;
                            // Here the capacity rate is the fluid's ṁ·cp alone, since a boiling
                            // stream has an effectively unlimited capacity rate.
                            double Q_max = effectivenes * mdot_w * s * (T_w[i9 - 1] - temp);
                            if (Q_max < 0)
                            {
                                Q_max = 0;
                            }

                            double q_throughput;
                            if (Q_max > 0 && mdot_r[j2] > 0)
                            {
                                // q_throughput is the refrigerant enthalpy after absorbing the
                                // two-phase heat. With zero flow or zero heat it stays at the node
                                // enthalpy, which avoids dividing by a zero flow.
                                q_throughput = h_r[j2, jk[j2, i9] - 1] + Q_max / mdot_r[j2];
                            }
                            else
                            {
                                q_throughput = h_r[j2, jk[j2, i9] - 1];
                            }

                            refPoint = new QUANOTO.Platform.Fluid.FluidPoint(rav, FluidStateInputs.PRESSURE_QUALITY, Convert_PAtoPSI(p[j2, jk[j2, i9] - 1]), 1.0);
                            double h_super = refPoint.Enthalpy_jKG;

                            // If the absorbed heat would carry the refrigerant past saturated
                            // vapor, the segment is split. For example node 380, q_throughput 440
                            // and saturated vapor 410 kJ/kg give percentage = 30/60 = 0.5.
                            if (q_throughput > h_super)
                            {
                                double percentage = (h_super - h_r[j2, jk[j2, i9] - 1]) / (q_throughput - h_r[j2, jk[j2, i9] - 1]);

                                m = refPoint.ViscosityDynamic_Pas;
                                pr2 = refPoint.Prandtl;
                                phi1 = refPoint.ConductivityThermal_wMK;
                                s2 = refPoint.SpecificHeat_jKGK;

                                hRef = HeatExchangerPerformanceEngine.FluidConvectionWannirachchisMethod(mdot_r[j2], De, A_c_ref, m, pr2, phi1, Beta, phi, convection_correction2);
                                U = 1 / ((1 / hRef) + (1 / hwFluid) + (delta_x / k_plate) + R_fi + (R_fo / As_water));
                                EffectivenessOutputs E2 = HeatExchangerPerformanceEngine.EffectivenessCounterflow(mdot_w, mdot_r[j2], s, s2, U, A_s);

                                double Q_max2 = E2.Cmin * ((T_w[i9 - 1] - temp));
                                if (Q_max2 < 0)
                                {
                                    Q_max2 = 0;
                                }

                                double superheat_q = E2.effectiveness * Q_max2;
                                // The segment heat blends the boiling result for the fraction up
                                // to saturation with the counterflow vapor result for the
                                // remainder.
                                segment_Q[j2, i9] = (Q_max * percentage) + ((1 - percentage) * superheat_q);
                            }
                            else
                            {
                                segment_Q[j2, i9] = Q_max;
                            }
                        }
                    }

                    segment_Q_total = 0;

                    for (int i61 = 0; i61 < n_circuits; i61++)
                    {
                        segment_Q_total += segment_Q[i61, i9];
                    }

                    // The fluid cools by the heat of all circuits in this segment: T − Q/(ṁ·cp),
                    // using the cp of the fluid state at the segment inlet.
                    T_w[i9] = T_w[i9 - 1] - ((segment_Q_total / mdot_w) / s);
                    Q_circuit[0] = Q_circuit[0] + segment_Q[0, i9];
                    Q_circuit[1] = Q_circuit[1] + segment_Q[1, i9];
                    Capacity += segment_Q_total;

                    // The enthalpy at the refrigerant node after this segment (index jk, one step
                    // downstream of jk−1) is raised by Q/ṁ. With no flow the heat is added
                    // directly, which avoids dividing by zero.
                    for (int i71 = 0; i71 < n_circuits; i71++)
                    {
                        if (mdot_r[i71] == 0)
                        {
                            h_r[i71, jk[i71, i9]] = h_r[i71, jk[i71, i9] - 1] + segment_Q[i71, i9];
                        }
                        else
                        {
                            h_r[i71, jk[i71, i9]] = h_r[i71, jk[i71, i9] - 1] + ((segment_Q[i71, i9] / mdot_r[i71]));
                        }
                    }

                    // fluid-side pressure drop is not calculated per segment
                    dp_water = 0;
                    // The fluid pressure is carried unchanged between segments.
                    p_w[i9] = p_w[i9 - 1] - dp_water;
                }

                // The pressure sweep walks the refrigerant path in flow order from node 0, so each
                // segment starts at the pressure left by the one before.
                for (int i10 = 1; i10 < N_segments + 1; i10++)
                {
                    for (int i91 = 0; i91 < n_circuits; i91++)
                    {
                        int saf;
                        refPoint = new QUANOTO.Platform.Fluid.FluidPoint(rav, FluidStateInputs.PRESSURE_QUALITY, Convert_PAtoPSI(p[i91, i10 - 1]), 1.0);
                        // Saturated-vapor enthalpy at the segment's inlet pressure decides whether
                        // the segment is vapor, two-phase, or crosses into vapor.
                        double h6_new = refPoint.Enthalpy_jKG;
                        refPoint = new QUANOTO.Platform.Fluid.FluidPoint(rav, FluidStateInputs.PRESSURE_ENTHALPY, Convert_PAtoPSI(p[i91, i10 - 1]), Convert_JKGtoBTULBM(h_r[i91, i10 - 1]));
                        double volFlow;

                        // A segment that enters above saturated vapor is treated as vapor over its
                        // full length (flag 1).
                        if (h_r[i91, i10 - 1] > h6_new)
                        {
                            saf = 1;
                            volFlow = HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate_Pa(mdot_r[i91], A_c_ref, De, L1, Beta, phi, saf, refPoint);
                        }
                        else
                        {
                            if (h_r[i91, i10] > h6_new)
                            {
                                saf = 2;
                                double dp_new = HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate_Pa(mdot_r[i91], A_c_ref, De, L1, Beta, phi, saf, refPoint);
                                // A segment that crosses saturation is split by enthalpy fraction.
                                // For example an inlet of 380, an outlet of 440 and saturation at
                                // 410 give 0.5. The two-phase drop (flag 2) is scaled by that
                                // fraction, and a vapor drop is computed over the remaining length
                                // from the midpoint pressure.
                                double percentage = (h6_new - h_r[i91, i10 - 1]) / (h_r[i91, i10] - h_r[i91, i10 - 1]);
                                double dp_superheat = percentage * dp_new;
                                double p_mid = p[i91, i10 - 1] - dp_superheat;
                                double l_super = L1 * (1 - percentage);
                                saf = 1;
                                refPoint = new QUANOTO.Platform.Fluid.FluidPoint(rav, FluidStateInputs.PRESSURE_QUALITY, Convert_PAtoPSI(p_mid), 1.0);
                                double dp2 = HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate_Pa(mdot_r[i91], A_c_ref, De, l_super, Beta, phi, saf, refPoint);
                                volFlow = dp_superheat + dp2;
                            }
                            else
                            {
                                // A segment that stays below saturated vapor uses the two-phase
                                // drop (flag 2) over its full length.
                                saf = 2;
                                volFlow = HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate_Pa(mdot_r[i91], A_c_ref, De, L1, Beta, phi, saf, refPoint);
                            }
                        }

                        // The pressure drop just computed is subtracted to give the next node's
                        // pressure, and is also kept per segment in dp_r.
                        p[i91, i10] = p[i91, i10 - 1] - volFlow;
                        dp_r[i91, i10 - 1] = volFlow;
                    }
                }
                                
                // SS[z2] stores this pass's capacity. The first pass sets the error to 1 so at
                // least two passes always run. The variable temp is reused here as the relative
                // change.
                SS[z2] = Capacity;
                if (z2 > 1)
                {
                    temp = Math.Abs(SS[z2] - SS[z2 - 1]) / SS[z2 - 1];
                }
                else
                {
                    temp = 1;
                }
                z2++;
            }
            while (temp > e1 && z2 < i1);

            double lastCapacity;
            // If the cap was reached without convergence, capacity becomes the mean of the last
            // five stored passes, SS[35] through SS[39].
            if (temp > e1)
            {
                lastCapacity = 0;
                int avg = 0;
                for (int i1000 = 0; i1000 < 5; i1000++)
                {
                    lastCapacity = lastCapacity + SS[i1 - 1 - i1000];
                    avg = i1000;
                }
                Capacity = lastCapacity / (double)(avg + 1);
            }

            output.Capacity = Capacity;
            output.PressureLoss_fluid = 0;
            // Refrigerant pressure loss is inlet-node minus outlet-node pressure, in Pa, for both
            // circuit slots.
            output.PressureLoss_ref[0] = p[0, 0] - p[0, N_segments];
            output.PressureLoss_ref[1] = p[1, 0] - p[1, N_segments];
            output.LeavingFluidTemp_F = 0;
            output.CapacityPerCircuit[0] = Q_circuit[0];
            output.CapacityPerCircuit[1] = Q_circuit[1];

			return output;
		}

        /// <summary>
        /// Segment solver that holds each circuit's outlet superheat fixed and solves the mass flow
        /// needed to deliver it. The exchanger is built as segment objects whose outlet and inlet
        /// states are linked. An inner loop marches the refrigerant backward from its fixed outlet
        /// and sweeps pressure drop until capacity settles. An outer loop rescales each circuit's
        /// flow until the computed inlet enthalpy matches the actual inlet, and throws
        /// ArgumentOutOfRangeException if that takes more than 50 rounds.
        /// </summary>
        internal static EconomizerBrazedPlateOutput SolveSegmentsBrazedPlate_FixedSuperHeat(int N_segments, double[] h2, QUANOTO.Platform.Fluid.FluidPoint[] refinlet, double[] mdot_r, QUANOTO.Platform.Fluid.FluidPoint fluidinlet,
                                                                        double mdot_w, double As_ref, double As_water, double A_c_ref, double L_p, double De, double Beta, double A_c_w, double phi, double R_fi, double R_fo, double delta_x, double k_plate,
                                                                        int n_circuits, double A_s, double convection_correction1, double convection_correction2, double[] superheat)
        {
            EconomizerBrazedPlateOutput result = new EconomizerBrazedPlateOutput();

            // hx holds one fluid circuit and one or two refrigerant circuits. Each circuit is a
            // list of N+1 segments; segment 0 only records the inlet state.
            TestHeatExchanger hx = new TestHeatExchanger();
            HeatExchangerRefrigerantCircuit circuit1 = new HeatExchangerRefrigerantCircuit();
            HeatExchangerRefrigerantCircuit circuit2 = new HeatExchangerRefrigerantCircuit();
            HeatExchangerWaterSegments waterCircuit = new HeatExchangerWaterSegments();
            HeatExchangerWaterSegment waterSegment;
            HeatExchangerRefrigerantSegment refPoint;

            double dp_water;

            // generate water circuit
            for (int i = 0; i < (N_segments + 1); i++)
            {
                waterSegment = new HeatExchangerWaterSegment();
                waterSegment.ID = i;
                waterSegment.MassFlow_kgSEC = mdot_w;
                waterSegment.Outlet = new QUANOTO.Platform.Fluid.FluidPoint(fluidinlet.Type, FluidStateInputs.PRESSURE_TEMP, fluidinlet.Pressure_psia, fluidinlet.Temperature_F);
                waterSegment.Inlet = waterSegment.Outlet.CopyOf();
                waterSegment.InletTemperature_C = waterSegment.Inlet.Temperature_C;
                waterSegment.InletPressure_Pa = waterSegment.Inlet.Pressure_Pa;
                waterSegment.OutletTemperature_C = waterSegment.InletTemperature_C;
                waterSegment.OutletPressure_Pa = waterSegment.InletPressure_Pa;
                waterCircuit.Add(waterSegment);
            }
            hx.WaterCircuits.Add(waterCircuit);

            // Generate refrigerant circuit 1
            circuit1.CircuitID = 0;
            circuit2.CircuitID = 1;
            double h1_bt = Convert_JKGtoBTULBM(h2[0]);
            double h6_bt = refinlet[0].Enthalpy_btuLBM;
            double h1_h6_step = (h1_bt - h6_bt) / (double)N_segments;
            // Every segment of circuit 1 starts at the inlet pressure and enthalpy, with each
            // segment's inlet copied from the previous segment's outlet.
            for (int i = 0; i < (N_segments + 1); i++)
            {
                refPoint = new HeatExchangerRefrigerantSegment();
                refPoint.ID = i;
                refPoint.Outlet = new QUANOTO.Platform.Fluid.FluidPoint(refinlet[0].Type, FluidStateInputs.PRESSURE_ENTHALPY,
                                                                         refinlet[0].Pressure_psia, refinlet[0].Enthalpy_btuLBM);

                refPoint.OutletPressure_Pa = refPoint.Outlet.Pressure_Pa;
                refPoint.OutletEnthalpy_jKG = refPoint.Outlet.Enthalpy_jKG;
                refPoint.MassFlow_kgSEC = mdot_r[0];
                if (i == 0)
                {
                    refPoint.Inlet = refPoint.Outlet.CopyOf();
                }
                else
                {
                    refPoint.Inlet = circuit1[circuit1.Count - 1].Outlet.CopyOf();
                }
                refPoint.InletPressure_Pa = refPoint.Inlet.Pressure_Pa;
                refPoint.InletEnthalpy_jKG = refPoint.Inlet.Enthalpy_jKG;
                circuit1.Add(refPoint);
            }

            hx.RefrigerantCircuits.Add(circuit1);

            // Generate refrigerant circuit 2 if it exists
            if (refinlet.Length > 1)
            {
                double h1_bt2 = Convert_JKGtoBTULBM(h2[1]);
                double h6_bt2 = refinlet[1].Enthalpy_btuLBM;
                double h1_h6_step2 = (h1_bt2 - h6_bt2) / (double)N_segments;
                for (int i = 0; i < (N_segments + 1); i++)
                {
                    refPoint = new HeatExchangerRefrigerantSegment();
                    refPoint.ID = i;
                    refPoint.Outlet = new QUANOTO.Platform.Fluid.FluidPoint(refinlet[0].Type, FluidStateInputs.PRESSURE_ENTHALPY,
                                                                             refinlet[1].Pressure_psia, refinlet[1].Enthalpy_btuLBM + (h1_h6_step2 * i));

                    refPoint.OutletPressure_Pa = refPoint.Outlet.Pressure_Pa;
                    refPoint.OutletEnthalpy_jKG = refPoint.Outlet.Enthalpy_jKG;
                    refPoint.MassFlow_kgSEC = mdot_r[1];
                    if (i == 0)
                    {
                        refPoint.Inlet = refPoint.Outlet.CopyOf();
                    }
                    else
                    {
                        refPoint.Inlet = circuit2[circuit2.Count - 1].Outlet.CopyOf();
                    }
                    refPoint.InletPressure_Pa = refPoint.Inlet.Pressure_Pa;
                    refPoint.InletEnthalpy_jKG = refPoint.Inlet.Enthalpy_jKG;
                    circuit2.Add(refPoint);
                }
                hx.RefrigerantCircuits.Add(circuit2);
            }

            // Same reversed counterflow mapping as in SolveSegmentsBrazedPlate: fluid segment j
            // meets refrigerant segment N−(j−1).
            int[,] jk = new int[2, N_segments + 1];
            double lastError = 1;
            double superheat_tolerance = 0.00001;
            int maxIterations = 40;
            double[] Capacity_results = new double[maxIterations + 1];
            double L1 = L_p / N_segments;
            double result_Capacity = 0;
            for (int i3 = 0; i3 < n_circuits; i3++)
            {
                for (int j = 1; j < N_segments + 1; j++)
                {
                    jk[i3, j] = N_segments - (j - 1);
                }
            }
            int iteration = 1;
            // refPoint2 is a scratch state reused for saturation lookups throughout the loops.
            QUANOTO.Platform.Fluid.FluidPoint refPoint2 = new QUANOTO.Platform.Fluid.FluidPoint(refinlet[0].Type, FluidStateInputs.PRESSURE_ENTHALPY,
                                                                     hx.RefrigerantCircuits.Circuit(0).Segment(0).Inlet.Pressure_psia, hx.RefrigerantCircuits.Circuit(0).Segment(0).Inlet.Enthalpy_btuLBM);
            double bp_evap2 = 0;
            bool flag = false;
            double down_limit = 0.5; // this limit is used to limit the amount of superheat when load becomes low
            // so we don't see temperature crossovers
            do
            {
                // Each outer round restarts the capacity history, so the inner convergence test
                // only compares passes made at the current flows.
                iteration = 1;
                Capacity_results = new double[maxIterations + 1];
                result_Capacity = 0;
                do
                {
                    result_Capacity = 0;
                    if (hx.RefrigerantCircuits.Count > 0)
                    {
                        hx.RefrigerantCircuits.Circuit(0).QPerCircuit = 0;
                        var outletSegment = hx.RefrigerantCircuits.Circuit(0).Segment(N_segments);
                        // The applied superheat is capped at the fluid temperature entering
                        // segment 1 minus the saturation temperature minus 0.5 °F. For example
                        // fluid at 50 °F and saturation at 45 °F cap it at 4.5 °F, even if 10 °F
                        // is requested.
                        double limit = hx.WaterCircuits.Circuit(0).Segment(1).Inlet.Temperature_F - outletSegment.Outlet.TemperatureSaturation_F - down_limit;

                        outletSegment.Outlet.UpdateConditions(FluidStateInputs.PRESSURE_TEMP,
                                                               outletSegment.Outlet.Pressure_psia,
                                                               outletSegment.Outlet.TemperatureSaturation_F + Math.Min(limit, superheat[0]));

                        refPoint2.UpdateConditions(FluidStateInputs.PRESSURE_QUALITY,
                                                    outletSegment.Outlet.Pressure_psia, 1);

                        // The outlet enthalpy is set as saturated-vapor enthalpy plus cp ×
                        // superheat. For example 110 Btu/lbm, cp 0.25 Btu/lbm·R and 10 °F give
                        // 112.5 Btu/lbm.
                        outletSegment.Outlet.UpdateConditions(FluidStateInputs.PRESSURE_ENTHALPY,
                                                                outletSegment.Outlet.Pressure_psia,
                                                                refPoint2.Enthalpy_btuLBM + 
                                                                outletSegment.Outlet.SpecificHeat_btuLBMR * Math.Min(limit, superheat[0]));
                        outletSegment.OutletEnthalpy_jKG = outletSegment.Outlet.Enthalpy_jKG;
                        outletSegment.OutletPressure_Pa = outletSegment.Outlet.Pressure_Pa;
                        // UpdateOutlet is called after the SI outlet fields are set so the
                        // segment's outlet state matches them.
                        outletSegment.UpdateOutlet();
                    }
                    if (hx.RefrigerantCircuits.Count > 1)
                    {
                        hx.RefrigerantCircuits.Circuit(1).QPerCircuit = 0;
                        var outletSegment = hx.RefrigerantCircuits.Circuit(1).Segment(N_segments);
                        double limit = hx.WaterCircuits.Circuit(0).Segment(1).Inlet.Temperature_F - outletSegment.Outlet.TemperatureSaturation_F - down_limit;
                        outletSegment.Outlet.UpdateConditions(FluidStateInputs.PRESSURE_TEMP,
                                                               outletSegment.Outlet.Pressure_psia,
                                                               outletSegment.Outlet.TemperatureSaturation_F + Math.Min(limit, superheat[1]));

                        refPoint2.UpdateConditions(FluidStateInputs.PRESSURE_QUALITY,
                                                    outletSegment.Outlet.Pressure_psia, 1);

                        outletSegment.Outlet.UpdateConditions(FluidStateInputs.PRESSURE_ENTHALPY,
                                                                outletSegment.Outlet.Pressure_psia,
                                                                refPoint2.Enthalpy_btuLBM +
                                                                outletSegment.Outlet.SpecificHeat_btuLBMR * Math.Min(limit, superheat[1]));
                        outletSegment.OutletEnthalpy_jKG = outletSegment.Outlet.Enthalpy_jKG;
                        outletSegment.OutletPressure_Pa = outletSegment.Outlet.Pressure_Pa;
                        outletSegment.UpdateOutlet();
                    }
                    
                    // The fluid marches forward; each step meets the refrigerant segment given by
                    // jk, from the refrigerant outlet end back toward its inlet.
                    for (int segment = 1; segment < N_segments + 1; segment++)
                    {
                        double totalSegment_Q = 0;

                        // update water conditions
                        waterSegment = hx.WaterCircuits.Circuit(0).Segment(segment);
                        // The fluid inlet of this segment is taken from the outlet of the one
                        // before, so temperatures carry forward within the same pass.
                        waterSegment.Inlet = hx.WaterCircuits.Circuit(0).Segment(segment - 1).Outlet.CopyOf();
                        waterSegment.InletPressure_Pa = hx.WaterCircuits.Circuit(0).Segment(segment - 1).OutletPressure_Pa;
                        waterSegment.InletTemperature_C = hx.WaterCircuits.Circuit(0).Segment(segment - 1).OutletTemperature_C;

                        for (int i61 = 0; i61 < n_circuits; i61++)
                        {
                            // The inlet enthalpy is first set equal to the known outlet so the
                            // inlet state is valid before the heat calculation reads it.
                            refPoint = hx.RefrigerantCircuits.Circuit(i61).Segment(jk[i61, segment]);
                            refPoint.InletEnthalpy_jKG = refPoint.OutletEnthalpy_jKG;
                            refPoint.UpdateInlet();

                            // solve heat transfer
                            BrazedPlate_HX_Segment_Crossflow_RefOutlet(ref refPoint, ref waterSegment, De, Beta, A_c_w, phi, R_fi, R_fo, delta_x, k_plate, 
                                                                        A_s, As_water, As_ref, A_c_ref, L_p, convection_correction1, convection_correction2);
                            // Negative heat is clamped to 0, so the refrigerant never gives heat
                            // back to the fluid.
                            if (refPoint.Q < 0)
                            {
                                refPoint.Q = 0;
                            }
                            hx.RefrigerantCircuits.Circuit(i61).QPerCircuit += refPoint.Q;
                            totalSegment_Q += refPoint.Q;
                            if (refPoint.MassFlow_kgSEC == 0)
                            {
                                refPoint.InletEnthalpy_jKG = refPoint.OutletEnthalpy_jKG;
                            }
                            else
                            {
                                // Marching backward: the inlet enthalpy is the outlet minus Q/ṁ.
                                // With zero flow the inlet is left equal to the outlet, which
                                // avoids dividing by zero.
                                refPoint.InletEnthalpy_jKG = refPoint.OutletEnthalpy_jKG - (refPoint.Q / refPoint.MassFlow_kgSEC);
                            }
                            // update inlet conditions of next segment
                            
                            if(segment < N_segments)
                            {
                                // The upstream segment's outlet takes this inlet value, chaining
                                // the profile toward the refrigerant inlet. Segment 0 is never
                                // overwritten, so it keeps the true inlet enthalpy for the flow
                                // check below.
                                hx.RefrigerantCircuits.Circuit(i61)[jk[i61, segment]-1].OutletEnthalpy_jKG = refPoint.InletEnthalpy_jKG;
                            }
                            hx.RefrigerantCircuits.Circuit(i61)[jk[i61, segment]-1].UpdateOutlet();
                        }

                        // update water circuit
                        double waterCp = hx.WaterCircuits.Circuit(0).Segment(segment).Inlet.SpecificHeat_jKGK;
                        // The fluid cools by the heat of all circuits: T − Q/(ṁ·cp), using cp at
                        // the segment's fluid inlet.
                        waterSegment.OutletTemperature_C = waterSegment.InletTemperature_C - (totalSegment_Q / waterSegment.MassFlow_kgSEC / waterCp);
                        result_Capacity += totalSegment_Q;

                        // solve pressure drop for water - not currently needed
                        dp_water = 0.0;
                        hx.WaterCircuits.Circuit(0).Segment(segment).OutletPressure_Pa = hx.WaterCircuits.Circuit(0).Segment(segment).InletPressure_Pa - dp_water;
                        hx.WaterCircuits.Circuit(0).Segment(segment).Outlet.UpdateConditions(FluidStateInputs.PRESSURE_TEMP, 
                                                                                               Convert_PAtoPSI(hx.WaterCircuits.Circuit(0).Segment(segment).OutletPressure_Pa),
                                                                                               Convert_CtoF(hx.WaterCircuits.Circuit(0).Segment(segment).OutletTemperature_C));
                    }

                    // solve pressure pressure drop in each circuit
                    for (int segment = 1; segment < N_segments + 1; segment++)
                    {
                        // Pressure drop uses the same vapor, crossing and two-phase split as
                        // SolveSegmentsBrazedPlate, but walks the segment objects in flow order
                        // from segment 1.
                        for (int i61 = 0; i61 < n_circuits; i61++)
                        {
                            refPoint = hx.RefrigerantCircuits.Circuit(i61).Segment(segment);
                            refPoint2.UpdateConditions(FluidStateInputs.PRESSURE_QUALITY, refPoint.Inlet.Pressure_psia, 1);
                            double h6_new = refPoint2.Enthalpy_jKG;
                            int fluidPhaseFlag = 0;;
                            double volFlow = 0;

                            refPoint2.UpdateConditions(FluidStateInputs.PRESSURE_ENTHALPY, refPoint.Inlet.Pressure_psia, 
                                                         refPoint.Inlet.Enthalpy_btuLBM);
                            if (refPoint.InletEnthalpy_jKG > h6_new)
                            {
                                fluidPhaseFlag = 1;
                                volFlow = HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate_Pa(refPoint.MassFlow_kgSEC, A_c_ref, De, L1, Beta, phi, 
                                                                                                            fluidPhaseFlag, refPoint2);
                            }
                            else
                            {
                                if (refPoint.OutletEnthalpy_jKG > h6_new)
                                {
                                    fluidPhaseFlag = 2;
                                    double dp_new = HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate_Pa(refPoint.MassFlow_kgSEC, A_c_ref, De, L1, Beta,
                                                                                                                    phi, fluidPhaseFlag, refPoint2);
                                    // Fraction of this segment below saturated vapor by enthalpy.
                                    // For example an inlet of 380 kJ/kg, an outlet of 440 and
                                    // saturation at 410 give 0.5 of the length as two-phase.
                                    double percentage = (h6_new - refPoint.InletEnthalpy_jKG) / (refPoint.OutletEnthalpy_jKG - refPoint.InletEnthalpy_jKG);
                                    double dp_superheat = percentage * dp_new;
                                    double p_mid = refPoint.InletPressure_Pa - dp_superheat;
                                    double l_super = L1 * (1 - percentage);
                                    fluidPhaseFlag = 1;
                                    refPoint2.UpdateConditions(FluidStateInputs.PRESSURE_QUALITY, Convert_PAtoPSI(p_mid), 1);
                                    double dp2 = HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate_Pa(refPoint.MassFlow_kgSEC, A_c_ref, De, l_super, Beta, phi,
                                                                                                                  fluidPhaseFlag, refPoint2);
                                    volFlow = dp_superheat + dp2;
                                }
                                else
                                {
                                    fluidPhaseFlag = 2;
                                    volFlow = HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate_Pa(refPoint.MassFlow_kgSEC, A_c_ref, De, L1, Beta, phi, 
                                                                                                                fluidPhaseFlag, refPoint2);
                                }
                            }
                            //change inlet and outlet pressure drop
                            refPoint.OutletPressure_Pa = refPoint.InletPressure_Pa - volFlow;
                            // The next segment's inlet pressure is set from this outlet before
                            // that segment is processed, so pressures chain down the circuit
                            // within one sweep.
                            if (segment < N_segments)
                            {
                                hx.RefrigerantCircuits.Circuit(i61)[segment + 1].InletPressure_Pa = refPoint.OutletPressure_Pa;
                            }
                            refPoint.UpdateOutlet();
                            refPoint.UpdateInlet();
                        }
                    }

                    // Capacity is stored per pass. The first pass has error 1, so at least two
                    // passes run.
                    Capacity_results[iteration] = result_Capacity;
                    if (iteration > 1)
                    {
                        lastError = Math.Abs(Capacity_results[iteration] - Capacity_results[iteration - 1]) / Capacity_results[iteration - 1];
                    }
                    else
                    {
                        lastError = 1;
                    }
                    // The inner loop stops after the pass numbered maxIterations − 1, so at most
                    // 39 passes fill the history.
                    if (iteration >= maxIterations - 1)
                    {
                        break;
                    }
                    iteration++;
                }
                while (lastError > superheat_tolerance);

                // The outer check compares two enthalpy rises: the rise the heat sweep produced
                // from segment 1's computed inlet to the fixed outlet, and the rise needed from
                // the actual inlet held in segment 0.
                flag = true;
                for (int i = 0; i < n_circuits; i++)
                {
                    var refOut = hx.RefrigerantCircuits.Circuit(i).Segment(1);
                    var refOutLast = hx.RefrigerantCircuits.Circuit(i).Segment(N_segments);
                    var refIn = hx.RefrigerantCircuits.Circuit(i).Segment(0);

                    if (refOut.MassFlow_kgSEC > 0)
                    {
                        // flowRatio is the computed rise over the required rise, and the flow is
                        // scaled by that ratio. For example a computed rise of 40 against a
                        // required rise of 50 gives 0.8, so the flow is cut by 20 %.
                        double flowRatio = (refOutLast.Outlet.Enthalpy_btuLBM - refOut.Inlet.Enthalpy_btuLBM) /
                                           (refOutLast.Outlet.Enthalpy_btuLBM - refIn.Inlet.Enthalpy_btuLBM);
                        double tolerance = 0.001;
                        double errorItr = 1.0 - flowRatio;
                        double dampFact = Math.Min(2.0, Math.Pow(flowRatio, 2));
                        dampFact = Math.Max(0.5, dampFact);
                        if (Math.Abs(errorItr) > tolerance)
                        {
                            flag = false;
                            for (int index = 1; index < N_segments + 1; index++)
                            {
                                // Only segments 1..N are rescaled; segment 0 keeps the starting
                                // flow, and the result below reads the flow from segment 1.
                                hx.RefrigerantCircuits.Circuit(i).Segment(index).MassFlow_kgSEC *= (1 - errorItr);
                            }
                        }
                    }
                }
                bp_evap2 += 1;
                // More than 50 outer rounds without every circuit within 0.1 % raises
                // ArgumentOutOfRangeException, which MainCalc does not catch.
                if (bp_evap2 > 50)
                {
                    throw new ArgumentOutOfRangeException();
                }
            } while (!flag);

            double lastCapacity;
            // If the last inner loop hit its cap, capacity becomes the mean of the five passes
            // stored at indices 35 through 39.
            if (lastError > superheat_tolerance)
            {
                lastCapacity = 0;
                int avg = 0;
                for (int i1000 = 0; i1000 < 5; i1000++)
                {
                    lastCapacity = lastCapacity + Capacity_results[maxIterations - 1 - i1000];
                    avg = i1000;
                }
                result_Capacity = lastCapacity / (double)(avg + 1);
            }

            result.Capacity = result_Capacity;
            result.PressureLoss_fluid = 0;
            // Results are taken per built circuit: pressure loss from the segment 0 inlet to the
            // last outlet, heat summed during the last pass, and mass flow from segment 1.
            for (int i = 0; i < hx.RefrigerantCircuits.Count; i++)
            {
                result.PressureLoss_ref[i] = hx.RefrigerantCircuits.Circuit(i).Segment(0).InletPressure_Pa - hx.RefrigerantCircuits.Circuit(i).Segment(N_segments).OutletPressure_Pa;
                result.CapacityPerCircuit[i] = hx.RefrigerantCircuits.Circuit(i).QPerCircuit;
                result.mdot_ref[i] = hx.RefrigerantCircuits.Circuit(i).Segment(1).MassFlow_kgSEC;
            }
            result.LeavingFluidTemp_F = 0;

            return result;
        }

        /// <summary>
        /// Computes the heat a refrigerant segment picks up when its outlet state is known, and
        /// stores it in refSegment.Q. The vapor outlet case compares the effectiveness heat with
        /// the sensible heat available above saturation and switches to a blended boiling result
        /// when the segment also holds liquid. A two-phase or liquid outlet uses the boiling
        /// effectiveness alone. An outlet in any other state leaves Q unchanged.
        /// </summary>
        internal static void BrazedPlate_HX_Segment_Crossflow_RefOutlet(ref HeatExchangerRefrigerantSegment refSegment, ref HeatExchangerWaterSegment fluidSegment, 
                                                                          double De, double Beta, double A_c_w, double phi, double R_fi, double R_fo, double delta_x, 
                                                                          double k_plate, double A_s, double As_water, double As_ref, double A_c_ref, double L_p,
                                                                          double convection_correction1, double convection_correction2)
        {
            // A working copy of the outlet state, so saturation lookups do not alter the segment's
            // own outlet.
            QUANOTO.Platform.Fluid.FluidPoint fluid = refSegment.Outlet.CopyOf(); 
            EffectivenessOutputs E1 = new EffectivenessOutputs();

            double h_w_fluid = FluidConvectionCorrelations.WannirachchisMethod(fluidSegment, De, A_c_w, Beta, phi, convection_correction1);
            // apply a 0.5% factor to the fluid-side coefficient
            h_w_fluid = h_w_fluid * 1.005;

            double temp1;
            // Driving refrigerant temperature is saturation when the inlet is two-phase, otherwise
            // the actual inlet temperature.
            if (refSegment.Inlet.IsTwoPhase)
            {
                temp1 = refSegment.Inlet.TemperatureSaturation_C;
            }
            else
            {
                temp1 = refSegment.Inlet.Temperature_C;
            }
            // s1 is the fluid cp and s2 the refrigerant cp, both taken at the segment inlets.
            double s1 = fluidSegment.Inlet.SpecificHeat_jKGK;
            double s2 = refSegment.Inlet.SpecificHeat_jKGK;
            if (refSegment.Outlet.IsVapor)
            {
                fluid.UpdateConditions(FluidStateInputs.PRESSURE_QUALITY, refSegment.Outlet.Pressure_psia, 1);

                double h_ref = FluidConvectionCorrelations.WannirachchisMethod(refSegment, De, A_c_ref, Beta, phi, convection_correction2);
                double U = 1 / ((1 / h_ref) + (1 / h_w_fluid) + (delta_x / k_plate) + R_fi + (R_fo / As_water));

                if (refSegment.MassFlow_kgSEC > 0)
                {
                    E1 = HeatExchangerPerformanceEngine.EffectivenessCounterflow(fluidSegment.MassFlow_kgSEC, refSegment.MassFlow_kgSEC, s1, s2, U, A_s);
                }
                else
                {
                    E1.effectiveness = 0;
                }

                // The temperature difference is formed in °F and divided by 1.8 to give kelvin
                // before multiplying by Cmin in W/K.
                double Q_max = E1.Cmin * ((fluidSegment.Inlet.Temperature_F - fluid.TemperatureSaturation_F) / 1.8);
                // Sensible heat the refrigerant can release between its outlet and saturated
                // vapor. It tells whether the whole segment can stay superheated.
                double Q_refrigerant = refSegment.MassFlow_kgSEC * (refSegment.OutletEnthalpy_jKG - fluid.Enthalpy_jKG);
                double Q_total = Q_max * E1.effectiveness;
                // If the effectiveness heat fits within that sensible heat, the segment is treated
                // as all vapor.
                if (Q_total <= Q_refrigerant)
                {
                    double air_out;
                    if(refSegment.MassFlow_kgSEC > 0 && fluidSegment.MassFlow_kgSEC > 0)
                    {
                        // Solves εCmin·(T_fluid,in − T) = ṁ_r·cp,r·(T_ref,out − T) for T. The heat
                        // returned is ε·Cmin·(T_fluid,in − T). Without flow on either side, T
                        // falls back to the refrigerant outlet temperature.
                        double top = E1.effectiveness * E1.Cmin * fluidSegment.InletTemperature_C - ((refSegment.MassFlow_kgSEC * s2) * (refSegment.Outlet.Temperature_C));
                        double bottom = (E1.effectiveness * E1.Cmin) - (refSegment.MassFlow_kgSEC * s2);
                        air_out = top / bottom;
                    }
                    else
                    {
                        air_out = refSegment.Outlet.Temperature_C;
                    }
                    double Cmin = E1.Cmin * (fluidSegment.InletTemperature_C - air_out);
                    refSegment.Q = E1.effectiveness * Cmin;
                }
                else
                {
                    // Otherwise part of the segment boils. The boiling coefficient uses saturated
                    // liquid at the inlet pressure.
                    fluid.UpdateConditions(FluidStateInputs.PRESSURE_QUALITY, refSegment.Inlet.Pressure_psia, 0);
                    Double temp = fluid.Enthalpy_jKG;

                    double h_ref_ref = HeatExchangerPerformanceEngine.FluidConvectionAyubTwoPhaseRefrigerant(refSegment.MassFlow_kgSEC, De, Beta, fluid, L_p, A_c_ref, convection_correction2);
                    double U_ref = 1 / ((1 / h_ref_ref) + (1 / h_w_fluid) + (delta_x / k_plate) + R_fi + (R_fo / As_water));

                    double effectiveness = HeatExchangerPerformanceEngine.EffectivenessPhaseChange(fluidSegment.MassFlow_kgSEC, s1, refSegment.MassFlow_kgSEC, U_ref, A_s).effectiveness;
                    double Cmin;
                    if (refSegment.Outlet.IsLiquid)
                    {
                        Cmin = Math.Min(fluidSegment.MassFlow_kgSEC * s1, refSegment.MassFlow_kgSEC * s2);
                    }
                    else
                    {
                        Cmin = fluidSegment.MassFlow_kgSEC * s1;
                    }

                    double Q_max_latent = effectiveness * Cmin * (fluidSegment.Inlet.Temperature_C - temp1);
                    // The sensible share is Q_refrigerant/Q_total, and the rest of the segment
                    // takes the boiling heat. For example Q_total 1000 W and Q_refrigerant 400 W
                    // give 400 W plus 0.6 × Q_max_latent.
                    double percenatge = Q_refrigerant / Q_total;
                    double remainder = 1 - percenatge;
                    refSegment.Q = (percenatge * Q_total) + (remainder * Q_max_latent);
                }
            }
            else
            {
                // A two-phase or liquid outlet uses the boiling coefficient and phase-change
                // effectiveness. For a liquid outlet, Cmin is the smaller of the two capacity
                // rates; otherwise it is the fluid's alone.
                if (refSegment.Outlet.IsTwoPhase || refSegment.Outlet.IsLiquid)
                {
                    fluid.UpdateConditions(FluidStateInputs.PRESSURE_QUALITY, refSegment.Inlet.Pressure_psia, 0);
                    double temp = fluid.Enthalpy_jKG;

                    double h_ref_ref = HeatExchangerPerformanceEngine.FluidConvectionAyubTwoPhaseRefrigerant(refSegment.MassFlow_kgSEC, De, Beta, fluid, L_p, A_c_ref, convection_correction2);
                    double U_ref = 1 / ((1 / h_ref_ref) + (1 / h_w_fluid) + (delta_x / k_plate) + R_fi + (R_fo / As_water));

                    double effectiveness = HeatExchangerPerformanceEngine.EffectivenessPhaseChange(fluidSegment.MassFlow_kgSEC, s1, refSegment.MassFlow_kgSEC, U_ref, A_s).effectiveness;
                    double Cmin;
                    if (refSegment.Outlet.IsLiquid)
                    {
                        Cmin = Math.Min(fluidSegment.MassFlow_kgSEC * s1, refSegment.MassFlow_kgSEC * s2);
                    }
                    else
                    {
                        Cmin = fluidSegment.MassFlow_kgSEC * s1;
                    }

                    double Q_max = effectiveness * Cmin * (fluidSegment.Inlet.Temperature_C - temp1);
                    // Negative heat is clamped to 0 so the refrigerant never gives heat back to
                    // the fluid.
                    if (Q_max < 0)
                    {
                        Q_max = 0;
                    }
                    refSegment.Q = Q_max;
                }
            }
        }
    }
}
