/*
 * Computes capacity, leaving temperatures, refrigerant flow and pressure losses of a heat
 * exchanger from IP-unit inputs, for microchannel coils, flooded barrels, shell-and-tube barrels
 * and brazed plates. MainCalc converts Inputs to SI, derives the geometry of the chosen type and
 * hands it to a solver: segment marches with counterflow index maps for microchannel,
 * shell-and-tube and brazed plate, and single-node iterations or bisections for flooded barrels.
 * Each solver returns an SI CoilOutputs that MainCalc scales by circuit count and converts back to
 * IP. Inputs must be filled before MainCalc runs, because the microchannel pass solver also reads
 * Inputs.Angle directly, and MainCalc writes some values back into Inputs.
 */
using System;
using System.Linq;
// Inputs are passed in
// Outputs are the model class + other things
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Calculation.Fluid;
using FluidState = QUANOTO.Platform.Calculation.Fluid.FluidState;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Psychrometric;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Seperate calculation class
    /// </summary>
    internal class CoilMain
    {
        /// <summary>
        /// Model inputs in IP units. MainCalc reads them and also writes to them: barrel types set
        /// NCircuits to 1 when it is zero, and the brazed plate fixed-superheat scheme overwrites
        /// the first two refrigerant mass flows with solved values, so reusing one instance carries
        /// those changes into the next call.
        /// </summary>
        internal ModelInputs Inputs = new ModelInputs();
        
        #region Main Call
        /// <summary>
        /// Only the branch matching Inputs.Type runs; a type that matches none returns a fresh
        /// CoilOutputs. Per-circuit arrays in Inputs must hold at least NCircuits_int() entries and
        /// RefrigerantInlet[0] must be set, since its fluid name and pressure are read whatever the
        /// type. Results go out in IP: watts times 3.412141285851795 give Btu/h, pascals times
        /// 0.00014503773773020924 give psi, and kg/s become lbm/h.
        /// </summary>
        internal CoilOutputs MainCalc()
        {
            // Outputs holds the IP values returned to the caller, while results, declared further
            // down, holds the SI values a solver returns; the two are separate objects.
            CoilOutputs Outputs = new CoilOutputs();

            int NSegments = Inputs.NSegments;

            if (Inputs.Type == HeatExchangerType.ShellAndTube)
            {
                // For shell-and-tube the segment count is derived instead of taken from Inputs:
                // one segment per baffle space per pass, e.g. 4 baffles and 2 passes give (4 + 1)
                // * 2 = 10. Every later use of NSegments in this call sees this local value.
                NSegments = (Inputs.NBaffles + 1) * Inputs.NPasses;
            }

            // Fouling resistances are converted once here and passed unchanged into every solver;
            // in the barrel solvers R_fi is divided by the inner area and R_fo by the outer area.
            double R_fo_si = UnitConversions.ConvertUnits(Inputs.R_fo_IP, Units.IP, Units.SI, UnitType.HeatTransferCoefficientResistance);
            double R_fi_si = UnitConversions.ConvertUnits(Inputs.R_fi_IP, Units.IP, Units.SI, UnitType.HeatTransferCoefficientResistance);

            double[] ref_tg = new double[Inputs.NCircuits_int()];

            for (int i = 0; i < Inputs.NCircuits_int(); i++)
            {
                if (Inputs.RefrigerantInlet[i] != null)
                {
                    ref_tg[i] = UnitConversions.ConvertUnits(Inputs.RefrigerantInlet[i].Temperature, Units.IP, Units.SI, UnitType.Temperature);
                }
            }

            // Water temperatures if needed
            double fluid_tg = 0;
            double fluid_tg2 = 0;
            if (Inputs.Type == HeatExchangerType.FloodedBarrel || Inputs.Type == HeatExchangerType.BrazedPlate || Inputs.Type == HeatExchangerType.ShellAndTube)
            {
                // fluid_tg is the secondary fluid inlet temperature and fluid_tg2 the requested
                // leaving temperature, both in SI. They stay zero for microchannel coils, whose
                // other stream is air; the flooded load and the barrel and plate leaving
                // temperatures below are computed from them.
                fluid_tg = UnitConversions.ConvertUnits(Inputs.FluidInlet.Temperature, Units.IP, Units.SI, UnitType.Temperature);
                fluid_tg2 = UnitConversions.ConvertUnits(Inputs.FluidLeaving_F, Units.IP, Units.SI, UnitType.Temperature);
            }
            
            //Mass flows
            double[] m_earef = new double[Inputs.NCircuits_int()];
            for (int i = 0; i < Inputs.NCircuits_int(); i++)
            {
                // Converts lbm/h to kg/s by dividing by 3600 s/h and multiplying by kg per lbm,
                // e.g. 720 lbm/h becomes 720 / 3600 * 0.45359237 ≈ 0.0907 kg/s. Unlike the
                // temperature loop above this runs for every circuit, so MassFlowRef_LBMhour needs
                // NCircuits_int() entries even where an inlet is null.
                m_earef[i] = Inputs.MassFlowRef_LBMhour[i] * (1 / 3600.0) * 0.45359237;
            }

            double density1;
            double m_fluid;
            // The volumetric flow means a different stream per type: for microchannel it is air in
            // cubic feet per minute, otherwise the liquid in gallons per minute. Both become kg/s
            // as flow / 60 times cubic metres per unit times inlet density, e.g. 10 GPM at 1000
            // kg/m³ gives 10 / 60 * 0.003785411784 * 1000 ≈ 0.631 kg/s. density1 is kept for the
            // air velocity computed later.
            if (Inputs.Type == HeatExchangerType.MicroChannel)
            {
                density1 = UnitConversions.ConvertUnits(Inputs.AirInlet.Density_lbmFT3, Units.IP, Units.METRIC, UnitType.Density);
                m_fluid = Inputs.FluidFlowVolumetric * (1 / 60.0) * 0.028316846592 * density1; //cubic ft/min to m^3/s
            }
            else
            {
                density1 = UnitConversions.ConvertUnits(Inputs.FluidInlet.Density, Units.IP, Units.METRIC, UnitType.Density);
                m_fluid = Inputs.FluidFlowVolumetric * (1 / 60.0) * 0.003785411784 * density1; //from GPM to metric units
            }

            //Inlets
            double[] h_eain = new double[Inputs.NCircuits_int()];
            double[] P_eain = new double[Inputs.NCircuits_int()];

            for (int i = 0; i < Inputs.NCircuits_int(); i++)
            {
                if (Inputs.RefrigerantInlet[i] != null)
                {
                    // A negative inlet enthalpy leaves h_eain at zero for that circuit; flooded
                    // barrels overwrite h_eain below anyway. Pressure is converted from psi to Pa
                    // for every non-null circuit.
                    if (Inputs.RefrigerantInlet[i].Enthalpy >= 0)
                    {
                        h_eain[i] = UnitConversions.ConvertUnits(Inputs.RefrigerantInlet[i].Enthalpy, Units.IP, Units.SI, UnitType.SpecificEnthalpy);
                    }
                    P_eain[i] = Inputs.RefrigerantInlet[i].Pressure * 6894.757293168360883633401242005305184705;
                }
            }
            // Refrigerant outlet enthalpy per circuit in SI. The segment solvers use it to lay out
            // their first linear enthalpy profile from inlet to outlet, and flooded schemes 2 to 4
            // use it to form the latent heat.
            double[] h_eout = new double[Inputs.NCircuits_int()];

            FluidType ref_type = Inputs.RefrigerantInlet[0].FluidName;

            if (Inputs.Type == HeatExchangerType.FloodedBarrel)
            {
                // Flooded barrels treat the refrigerant as entering as saturated liquid and
                // leaving as saturated vapor at each circuit's inlet pressure, so h_eout[i] -
                // h_eain[i] is the latent heat that schemes 2, 3 and 4 divide the load by. Every
                // circuit entry must be non-null here, unlike in the other loops.
                FluidPoint refOut = new FluidPoint(ref_type, FluidPointInputOption.Pressure_Quality, Inputs.RefrigerantInlet[0].Pressure, 1.0);

                for (int i = 0; i < Inputs.NCircuits_int(); i++)
                {
                    // The single FluidPoint is reused; each enthalpy must be read straight after
                    // its UpdateConditions call because the next update replaces the state.
                    refOut.UpdateConditions(FluidPointInputOption.Pressure_Quality, Inputs.RefrigerantInlet[i].Pressure, 1.0);
                    h_eout[i] = UnitConversions.ConvertUnits(refOut.Enthalpy, Units.IP, Units.SI, UnitType.SpecificEnthalpy);
                    refOut.UpdateConditions(FluidPointInputOption.Pressure_Quality, Inputs.RefrigerantInlet[i].Pressure, 0.0);
                    h_eain[i] = UnitConversions.ConvertUnits(refOut.Enthalpy, Units.IP, Units.SI, UnitType.SpecificEnthalpy);
                }
            }
            else
            {
                // Other types estimate the outlet from pressure and FinalTemp_guess, per circuit
                // in IP; null circuits keep zero. The estimate only seeds the starting enthalpy
                // profiles, which the solvers then recompute.
                FluidPoint refOut = new FluidPoint(ref_type, FluidPointInputOption.Pressure_Temperature, Inputs.RefrigerantInlet[0].Pressure, Inputs.FinalTemp_guess[0]);

                for (int i = 0; i < Inputs.NCircuits_int(); i++)
                {
                    if (Inputs.RefrigerantInlet[i] != null)
                    {
                        refOut.UpdateConditions(FluidPointInputOption.Pressure_Temperature, Inputs.RefrigerantInlet[i].Pressure, Inputs.FinalTemp_guess[i]);
                        h_eout[i] = UnitConversions.ConvertUnits(refOut.Enthalpy, Units.IP, Units.SI, UnitType.SpecificEnthalpy);
                    }
                }
            }

            CoilOutputs results = new CoilOutputs();
            // Microchannel branch: builds per-pass surface and flow areas from tube, channel and
            // fin geometry, computes fin efficiency once, and solves one refrigerant circuit pass
            // by pass against the air stream.
            if (Inputs.Type == HeatExchangerType.MicroChannel)
            {

                double D_c = 0;
                double De = 1;

                double A_fr = 0;
                double P_c_si = 0;

                // TubeType 1 means round channels of diameter Channel_dim1 inches: area πD²/4 and
                // perimeter πD, written here as π*2*D/2. A TubeType other than 1 or 2 leaves D_c,
                // A_fr and P_c_si at zero, so channel areas and hydraulic diameter are zero
                // downstream.
                if (Inputs.TubeType == 1)
                {
                    D_c = Inputs.Channel_dim1 * 0.0254;
                    A_fr = Math.PI * Math.Pow(D_c, 2) / 4;
                    P_c_si = Math.PI * 2 * D_c / 2;
                }
                else if (Inputs.TubeType == 2)
                {
                    // With Channel_dim2 zero the channel is taken as square with side
                    // Channel_dim1; otherwise it is a rectangle and De becomes the short-to-long
                    // side ratio, which stays 1 for round and square channels. Square inches
                    // become m² with 0.00064516.
                    if (Inputs.Channel_dim2 == 0)
                    {
                        A_fr = Inputs.Channel_dim1 * Inputs.Channel_dim1 * 0.00064516;
                        P_c_si = 4 * Inputs.Channel_dim1 * 0.0254;
                    }
                    else
                    {
                        A_fr = Inputs.Channel_dim1 * Inputs.Channel_dim2 * 0.00064516;
                        De = Math.Min(Inputs.Channel_dim1, Inputs.Channel_dim2) / Math.Max(Inputs.Channel_dim1, Inputs.Channel_dim2); //unitless
                        P_c_si = 2 * Inputs.Channel_dim1 * 0.0254 + 2 * Inputs.Channel_dim2 * 0.0254;
                    }
                    // Hydraulic diameter 4A/P. For a 0.04 by 0.02 inch channel: A = 0.0008 in², P
                    // = 0.12 in, so D_c = 4 * 0.0008 / 0.12 ≈ 0.0267 in, about 0.000677 m, and De
                    // = 0.5.
                    D_c = 4 * A_fr / P_c_si;
                }

                // Tube Dimensions
                double W_p = Inputs.TubeWidth_in * 0.0254;        // Overall Tube Width in meters
                double b_p = Inputs.TubeLength_inch * 0.0254;     // Tube length
                double H_t = Inputs.TubeHeight_in * 0.0254;       // Tube height

                //Variable Initialization
                double[] A_i_pass = new double[Inputs.NPasses];
                double[] A_o_pass = new double[Inputs.NPasses];
                double[] A_fin_pass = new double[Inputs.NPasses];
                double[] A_s_pass = new double[Inputs.NPasses];
                double[] A_c_pass = new double[Inputs.NPasses];
                double A_fin = 0;            // Total fin surface area
                double A_prim = 0;           // Total primary (tube) surface area
                int totaltubes = 0;
                // Fin height doubles as the gap between neighbouring tubes; it is used as the fin
                // length in the area sums and as the spacing in coil height and tube pitch.
                double hydraulic_diam = Inputs.FinHeight_in * 0.0254;  // same as fin height

                // Fins per inch divided by metres per inch gives fins per metre, e.g. 20 FPI
                // becomes about 787 fins/m; its inverse is the fin pitch s_f.
                double F_s = Inputs.FinsPerInch / 0.0254;   // converted to meters
                
                //Calculate the fin areas from Kim & Bullard 
                for (int i = 0; i < Inputs.NPasses; i++)
                {
                    // Per-pass areas: the inner area counts every channel perimeter along the tube
                    // length, the outer area is the tube's rectangular perimeter times its length,
                    // and the fin area of one tube is fins per metre times length times fin height
                    // times both faces across the tube width. Fins are counted for Tubesperpass -
                    // 0.5 tube spaces, e.g. 10 tubes give 9.5 fin rows. A_c_pass is the
                    // refrigerant flow area of the pass, in Tubesperpass order.
                    totaltubes += Inputs.Tubesperpass[i];
                    A_i_pass[i] = Inputs.Tubesperpass[i] * P_c_si * Inputs.NChannelsPerTube * b_p;
                    A_o_pass[i] = Inputs.Tubesperpass[i] * (2 * (W_p * b_p) + 2 * (H_t * b_p));
                    double A_fin_tube = F_s * b_p * hydraulic_diam * 2 * W_p;
                    A_fin_pass[i] = (Inputs.Tubesperpass[i] - 0.5) * A_fin_tube;
                    A_s_pass[i] = A_fin_pass[i] + A_o_pass[i];
                    A_c_pass[i] = A_fr * Inputs.NChannelsPerTube * Inputs.Tubesperpass[i];
                    A_fin += A_fin_pass[i];
                    A_prim += A_o_pass[i];
                }

                double A_s_total = A_fin + A_prim;
                // Coil height stacks all tubes with one fin gap between each pair, e.g. 20 tubes
                // of 2 mm with 8 mm fins give 20 * 0.002 + 19 * 0.008 = 0.192 m; times tube length
                // it gives the face area A_sf.
                double coilHeight = totaltubes * H_t + (totaltubes - 1) * hydraulic_diam;

                double t_lp; //Louver pitch
                double s_f;  //fin pitch
                double lp;   //fin height
                double dP;   //fin depth
                double s_p;  //Louver height
                double t_p;  //tube pitch
                double t_f;  //fin thickness
                double A_sf; //Frontal area
                double k_fin; //fin material conductivity
                double A_fs; //Minimum free flow area
                double G_air; //air mass flux through the free flow area
                double eta_x; //fin efficiency

                // Air-side geometry handed to the air correlations: louver pitch and height, fin
                // pitch, fin height, fin depth (the tube width), tube pitch (fin height plus tube
                // height) and fin thickness, all in metres.
                t_lp = Inputs.LouverPitch_in * 0.0254;
                s_f = 1 / F_s;
                lp = hydraulic_diam;
                dP = W_p;
                s_p = Inputs.LouverHeight_in * 0.0254;
                t_p = hydraulic_diam + H_t;
                t_f = Inputs.FinThickness_in * 0.0254;
                A_sf = coilHeight * b_p;
                k_fin = HeatExchangerPerformanceEngine.ConductivityOfMetal(Inputs.TubeMaterial);
                // G_air is the air mass flux through the free-flow area; it is computed once for
                // the whole coil and passed unchanged to every pass and segment.
                A_fs = ComputeFreeFlowArea(A_sf, totaltubes, H_t, b_p, s_f, lp, t_f);
                G_air = m_fluid / A_fs;

                // Fin efficiency is evaluated once, from the air-side coefficient at the inlet air
                // state with the air constant 1, and then used for every pass and segment; air
                // heating along the coil does not change it.
                eta_x = HeatExchangerPerformanceEngine.FinEfficiencyMicrochannel(HeatExchangerPerformanceEngine.FluidConvectionChangAndWangMicrochannelAirSide(t_lp, Inputs.Angle, s_f, lp, dP, s_p, t_p, t_f, G_air, 1, Inputs.AirInlet), k_fin, t_f, dP, lp, A_fin, A_prim, A_fin + A_prim);

                // These multipliers are fixed at 1 and only passed through to the refrigerant,
                // pressure drop and per-segment air correlations.
                double hconst = 1;
                double airconst = 1;
                double pconst = 1;

                // Tube wall thickness
                double tubethickness = H_t;
                // Wall thickness is half of what remains when the channel height is taken from the
                // tube height, e.g. a 0.08 inch tube with 0.04 inch channels gives (0.08 - 0.04) /
                // 2 = 0.02 inch ≈ 0.000508 m. Round channels use their diameter, rectangular ones
                // Channel_dim2; other tube types keep the full tube height.
                if (Inputs.TubeType == 1)
                {
                    tubethickness = (tubethickness - Inputs.Channel_dim1 * 0.0254) / 2;
                }
                else if (Inputs.TubeType == 2)
                {
                    tubethickness = (tubethickness - Inputs.Channel_dim2 * 0.0254) / 2;
                }

                //Decision to evaluate
                if (m_earef[0] > 0)
                {
                    // Only circuit 0 is solved: its flow, outlet estimate and inlet state stand
                    // for every circuit, and the capacity is multiplied by the circuit count
                    // below. With zero or negative flow in circuit 0 no solver runs.
                    results = SolveAllMicrochannelPasses(h_eout[0], Inputs.NPasses, Inputs.Tubesperpass, totaltubes, m_earef[0], A_c_pass, t_lp, Inputs.Angle, s_f, lp, dP, s_p, t_p, t_f, G_air, A_s_pass, A_o_pass, A_fin_pass, A_i_pass, eta_x, k_fin, H_t, R_fi_si, R_fo_si, m_fluid, D_c, hconst, b_p, De, Inputs.TubeType, pconst, airconst, NSegments, tubethickness, Inputs.RefrigerantInlet[0], Inputs.AirInlet, Inputs.ConvectionCorrection1, Inputs.ConvectionCorrection2);
                }
                else
                {
                    // Without refrigerant flow nothing is transferred, so the leaving air is the
                    // inlet dry bulb in SI, the same unit a solver would return before the IP
                    // conversion below.
                    results.Capacity = 0;
                    results.LeavingFluidTemp = UnitConversions.ConvertUnits(Inputs.AirInlet.DryBulb_F, Units.IP, Units.SI, UnitType.Temperature);
                }

                // Air velocity through the free-flow area: mass flow over density gives volume
                // flow, and over area gives m/s.
                double v_dot_air_si = m_fluid / density1 / A_fs;

                // Fixed unit factors passed into the air-side pressure drop correlation.
                double C_r_lamin = 1;
                double C_x_lamin = 1;
                double C_l_lamin = 1;
                double c_diff_press;

                Outputs.LeavingFluidTemp = UnitConversions.ConvertUnits(results.LeavingFluidTemp, Units.SI, Units.IP, UnitType.Temperature); //converted to IP

                // Outlet air state for the pressure drop: leaving dry bulb in IP with the inlet
                // humidity ratio, so the air only changes temperature, at altitude 0.
                PsychrometricPoint pin = new PsychrometricPoint(PsychrometricInputs.DBT_and_HumRat, Outputs.LeavingFluidTemp, Inputs.AirInlet.HumidityRatio_lbmLBM, 0);

                c_diff_press = HeatExchangerPerformanceEngine.PressureDropKimAndBullardAirsideMicrochannel(t_lp, Inputs.Angle, G_air, s_f, lp, dP, s_p, C_l_lamin, v_dot_air_si, A_fs, A_s_total, A_sf, C_r_lamin, C_x_lamin, Inputs.AirInlet, pin);

                // Capacity in W becomes Btu/h and is scaled by the circuit count because only
                // circuit 0 was solved; the whole value is reported as circuit 0's share and the
                // other two slots are zeroed.
                Outputs.Capacity = results.Capacity * 3.412141285851795 * Inputs.NCircuits_double();    //converted to IP, * by number of circuits
                Outputs.PressureLoss_fluid = c_diff_press * 0.00014503773773020924;                  //converted to IP
                Outputs.PressureLoss_ref[0] = results.PressureLoss_ref[0] * 0.00014503773773020924;    //converted to IP
                Outputs.CapacityPerCircuit[0] = Outputs.Capacity;
                Outputs.CapacityPerCircuit[1] = 0;
                Outputs.CapacityPerCircuit[2] = 0;

            }//Microchannel
            else if (Inputs.Type == HeatExchangerType.FloodedBarrel || Inputs.Type == HeatExchangerType.ShellAndTube)
            {
                // Flooded and shell-and-tube barrels. A zero circuit count is replaced by 1 in
                // Inputs itself, which keeps the per-circuit flow division and the per-circuit
                // array sizes below from being zero.
                if (Inputs.NCircuits == 0) { Inputs.NCircuits = 1; }
                // Liquid-side mass flow per refrigerant circuit. The flooded solvers use this as
                // the tube-side fluid flow.
                double mdot_fluid_circuit = m_fluid / Inputs.NCircuits_double();
                // Shell inside diameter and tube length converted from inches to metres.
                double Di_shell = Inputs.InsideShellDiameter_inch * 0.0254;
                double Lt = Inputs.TubeLength_inch * 0.0254;

                double do_m = Inputs.DiameterOutsideTube_inch * 0.0254;
                double c_tp = CalcCTP(Inputs.NPasses);
                double c_l = CalcCL(Inputs.PitchType);
                // Pt is the tube pitch from the pitch ratio and Lsh the clear gap between
                // neighbouring tubes, e.g. ratio 1.25 on a 19 mm tube gives Pt = 23.75 mm and Lsh
                // = 4.75 mm.
                double Pt = Inputs.PitchRatio * do_m;
                double Lsh = Pt - do_m;
                // With a non-zero TubeDiameterRatio the second diameter is do_m / ratio, e.g.
                // 19.05 mm with ratio 1.2 gives 15.875 mm; the calls below pass this value where
                // the solvers take the inside diameter di. A ratio of zero keeps both diameters
                // equal.
                double do_m_extended = do_m;
                if (Inputs.TubeDiameterRatio != 0)
                {
                    do_m_extended = do_m / Inputs.TubeDiameterRatio;
                }

                double Lt_seg;
                // Lt_seg is the baffle spacing. The shell cross-flow area is shell diameter times
                // gap times spacing over pitch, e.g. a 0.5 m shell, 4.75 mm gap, 0.6 m spacing and
                // 23.75 mm pitch give 0.5 * 0.00475 * 0.6 / 0.02375 = 0.06 m².
                Lt_seg = (Lt / (Inputs.NBaffles + 1)); //meters
                double As_shell = Di_shell * Lsh * Lt_seg / Pt;

                if (Inputs.Type == HeatExchangerType.ShellAndTube)
                {
                    BaffleArea(Inputs.BaffleCut, Inputs.BaffleDiameter);
                }

                // By the order they are passed on, Ao_tubes reaches the solvers as the inner heat
                // transfer surface (π times di times tubes times length), A_c_tube as the outer
                // surface (π times do_m times tubes times length) and A_i_tubes as the tube-side
                // flow area of one pass. The flooded solvers use only index 0.
                double[] A_c_tube = new double[Inputs.NCircuits];
                double[] Ao_tubes = new double[Inputs.NCircuits];
                double[] A_i_tubes = new double[Inputs.NCircuits];

                for (int i = 0; i < Inputs.NCircuits; i++)
                {
                    Ao_tubes[i] = Math.PI * do_m_extended * Inputs.NTubes[i] * Lt;
                    A_c_tube[i] = Math.PI * do_m * Inputs.NTubes[i] * Lt;
                    // Flow area per pass is bore area times tubes in the pass, e.g. 100 tubes in 2
                    // passes leave 50 tubes of flow area in each pass.
                    A_i_tubes[i] = Math.PI * Math.Pow(do_m_extended, 2) / 4 * Inputs.NTubes[i] / Inputs.NPasses;
                }

                //Coefficients
                double De_shell = EquivalentDiameter(Pt, do_m, Inputs.PitchType);
                double k_tube = HeatExchangerPerformanceEngine.ConductivityOfMetal(Inputs.TubeMaterial);

                if (Inputs.Type == HeatExchangerType.FloodedBarrel)
                {
                    // InputScheme selects what is known and what is solved: 1 solves capacity and
                    // leaving fluid from the refrigerant flow, 3 solves refrigerant flow and
                    // capacity from the latent heat, 4 solves saturation temperature and
                    // refrigerant flow for a required leaving fluid temperature, and 2 solves the
                    // tube count for the required load. The four values are distinct, so at most
                    // one block runs.
                    if (Inputs.InputScheme == 1)
                    {
                        results = SolveFlooded(mdot_fluid_circuit, Inputs.FluidInlet, A_i_tubes[0], A_c_tube[0], Ao_tubes[0], do_m, do_m_extended, k_tube, R_fi_si, R_fo_si, m_earef, Inputs.RefrigerantInlet, Inputs.NCircuits, Inputs.ConvectionCorrection1, Inputs.ConvectionCorrection2);
                        Outputs.Capacity = results.Capacity * 3.412141285851795 * Inputs.NCircuits_double();
                        Outputs.LeavingFluidTemp = UnitConversions.ConvertUnits(results.LeavingFluidTemp, Units.SI, Units.IP, UnitType.Temperature);
                    }
                    if (Inputs.InputScheme == 3)
                    {
                        double h_r_out = h_eout[0] - h_eain[0];
                        results = SolveFlooded(mdot_fluid_circuit, Inputs.FluidInlet, A_i_tubes[0], A_c_tube[0], Ao_tubes[0], do_m, do_m_extended, k_tube, R_fi_si, R_fo_si, Inputs.RefrigerantInlet, Inputs.NCircuits, h_r_out, Inputs.ConvectionCorrection1, Inputs.ConvectionCorrection2);

                        Outputs.mdot_ref[0] = results.mdot_ref[0] * 2.2046226218487757 * 3600;  //converted unit to IP
                        Outputs.Capacity = results.Capacity * 3.412141285851795 * Inputs.NCircuits_double();    //converted unit to IP
                        Outputs.LeavingFluidTemp = UnitConversions.ConvertUnits(results.LeavingFluidTemp, Units.SI, Units.IP, UnitType.Temperature);
                    }
                    if (Inputs.InputScheme == 4)
                    {
                        // Required load from the fluid side, m cp (Tin - Tout), e.g. 0.5 kg/s at
                        // 4186 J/kg·K cooled by 5 K gives 0.5 * 4186 * 5 = 10465 W per circuit.
                        double Q = mdot_fluid_circuit * (fluid_tg - fluid_tg2) * UnitConversions.ConvertUnits(Inputs.FluidInlet.SpecificHeat, Units.IP, Units.SI, UnitType.SpecificHeat);
                        double h_r_out = h_eout[0] - h_eain[0];
                        results = SolveFlooded(mdot_fluid_circuit, Inputs.FluidInlet, A_i_tubes[0], A_c_tube[0], Ao_tubes[0], do_m, do_m_extended, k_tube, R_fi_si, R_fo_si, Inputs.RefrigerantInlet, Inputs.NCircuits, h_r_out, fluid_tg2, Q, Inputs.ConvectionCorrection1, Inputs.ConvectionCorrection2);

                        Outputs.mdot_ref[0] = results.mdot_ref[0] * 2.2046226218487757 * 3600;  //converted unit
                        Outputs.Capacity = results.Capacity * 3.412141285851795 * Inputs.NCircuits_double();   //converted unit
                        Outputs.SaturationTemp_F = UnitConversions.ConvertUnits(results.SaturationTemp_F, Units.SI, Units.IP, UnitType.Temperature);  //converted unit
                        // Scheme 4 fixes the leaving fluid temperature, so the input value is
                        // returned unchanged.
                        Outputs.LeavingFluidTemp = Inputs.FluidLeaving_F;
                    }
                    if (Inputs.InputScheme == 2)
                    {
                        double Q = mdot_fluid_circuit * (fluid_tg - fluid_tg2) * UnitConversions.ConvertUnits(Inputs.FluidInlet.SpecificHeat, Units.IP, Units.SI, UnitType.SpecificHeat);
                        double h_r_out = h_eout[0] - h_eain[0];   //both from SI
                        // Scheme 2 passes do_m_extended as the bore, the full tube length, the
                        // pass count and the required load; the tube count comes back rounded and
                        // the capacity reported is the load itself.
                        results = SolveFlooded(mdot_fluid_circuit, Inputs.FluidInlet, do_m, do_m_extended, k_tube, R_fi_si, R_fo_si, Inputs.RefrigerantInlet, Inputs.NCircuits, Lt, Inputs.NPasses, Q, h_r_out, Inputs.ConvectionCorrection1, Inputs.ConvectionCorrection2);
                        Outputs.Capacity = Q * 3.412141285851795 * Inputs.NCircuits_double();
                        Outputs.mdot_ref[0] = results.mdot_ref[0] * 2.2046226218487757 * 3600;
                        Outputs.N_tubes = results.N_tubes;
                    }

                    // Flooded barrels report the whole capacity as circuit 0's share, even when
                    // NCircuits is above 1.
                    Outputs.CapacityPerCircuit[0] = Outputs.Capacity;
                    Outputs.CapacityPerCircuit[1] = 0;
                    Outputs.CapacityPerCircuit[2] = 0;

                    double k_strip = 0.00094;
                    double L_u_ret = 0;

                    if (Inputs.NPasses >= 2)
                    {
                        L_u_ret = 0.97536; // m;
                    }

                    // Tube-side path length for the fluid pressure drop: every pass adds one tube
                    // length and every pass after the first adds a fixed length, e.g. 2 passes of
                    // 3 m give 2 * 3 + 0.97536 = 6.975 m. The flow area is that of one pass.
                    double L_strip = Inputs.NPasses * Lt + L_u_ret * (Inputs.NPasses - 1);
                    double c_diff_press = HeatExchangerPerformanceEngine.PressureDropDarcyWithColebrookFriction(k_strip, mdot_fluid_circuit, A_i_tubes[0], Inputs.FluidInlet, do_m_extended, L_strip);
                    Outputs.PressureLoss_fluid = c_diff_press * 0.00014503773773020924;

                }//Flooded Barrel
                else if (Inputs.Type == HeatExchangerType.ShellAndTube)
                {
                    // Shell-and-tube: the baffle spacing is the segment length, the circuit type
                    // comes from circuits, passes and orientation, and m_fluid is passed whole as
                    // the shell-side flow rather than per circuit. zeta is first passed to the
                    // solver as its tube roughness argument.
                    double b_spacing = Lt / (Inputs.NBaffles + 1);
                    int circuitType = SelectCircuitType(Inputs.NCircuits, Inputs.NPasses, Inputs.TubeOrientation);
                    double zeta = 0.0014;
                    results = SolveSegmentedStandardBarrel(NSegments, Inputs.RefrigerantInlet, h_eout, m_fluid, m_earef, Inputs.FluidInlet, R_fo_si, R_fi_si, Ao_tubes, A_c_tube, A_i_tubes, do_m_extended, De_shell, As_shell, do_m, k_tube, Lt, b_spacing, circuitType, zeta, Inputs.ConvectionCorrection1, Inputs.ConvectionCorrection2);

                    // The solver total is converted to Btu/h and, for circuit types below 5,
                    // scaled by the circuit count; types 5 to 7 keep the solver total as is.
                    // Per-circuit values are copied unscaled for every circuit in NCircuits.
                    Outputs.Capacity = results.Capacity * 3.412141285851795;

                    for (int i = 0; i < Inputs.NCircuits; i++)
                    {
                        Outputs.CapacityPerCircuit[i] = results.CapacityPerCircuit[i] * 3.412141285851795;
                        Outputs.PressureLoss_ref[i] = results.PressureLoss_ref[i] * 0.00014503773773020924;   //converted to IP
                    }

                    if (circuitType < 5)  //serial flow for circuit types smaller than 5
                    {
                        Outputs.Capacity = Outputs.Capacity * Inputs.NCircuits_double();
                    }
                    // Leaving fluid temperature from the unscaled solver capacity, Tin - Q / (cp
                    // m), e.g. 20 kW on 1 kg/s at 4186 J/kg·K lowers the inlet by about 4.8 K.
                    Outputs.LeavingFluidTemp = UnitConversions.ConvertUnits(fluid_tg - results.Capacity / UnitConversions.ConvertUnits(Inputs.FluidInlet.SpecificHeat, Units.IP, Units.SI, UnitType.SpecificHeat) / m_fluid, Units.SI, Units.IP, UnitType.Temperature);
                    // zeta is reassigned before the shell-side pressure drop, so the solver and
                    // this call receive different values.
                    zeta = 0.0035;

                    // Shell-side path length: each baffle space crosses the shell diameter less
                    // both cut bands, e.g. a 25 % cut, 4 baffles and a 0.5 m shell give 5 * 0.5 *
                    // (1 - 0.5) = 1.25 m.
                    double z_baffle = (Inputs.NBaffles + 1) * Di_shell * (1 - 2 * Inputs.BaffleCut / 100);
                    double c_diff_press = HeatExchangerPerformanceEngine.PressureDropDarcyWithColebrookFriction(zeta, m_fluid, As_shell, Inputs.FluidInlet, De_shell, z_baffle);

                    Outputs.PressureLoss_fluid = c_diff_press * 0.00014503773773020924;   //converted unit to IP

                } //Shell and Tube
            }//Direct Expansion Barrel Heat Exchangers
            else if (Inputs.Type == HeatExchangerType.BrazedPlate)
            {

                // Brazed plate: plate length, width, pitch and thickness in metres; the free gap
                // between plates is pitch minus thickness.
                double L = Inputs.plate_length_inch * 0.0254;
                double W = Inputs.plate_width_inch * 0.0254;
                double b = Inputs.plate_pitch_inch * 0.0254;
                double c = Inputs.plate_thickness_inch * 0.0254;
                double b_p = b - c;     //Plate spacing
                int n_ch = Inputs.n_plates - 1;
                // Channels are one fewer than plates and the fluid takes the larger half: 21
                // plates give 20 channels, 10 fluid and 10 refrigerant; 20 plates give 19, 10
                // fluid and 9 refrigerant. The refrigerant flow area is then split over the
                // circuits.
                int n_chw = Convert.ToInt32(System.Math.Ceiling(n_ch / 2.0));
                int n_chr = n_ch - n_chw;

                double Ac_ref = n_chr * b_p * W / Inputs.NCircuits;
                double Ac_water = n_chw * b_p * W;
                // Hydraulic diameter of a plate channel is twice the gap over Phi, e.g. a 2 mm gap
                // with Phi 1.17 gives about 3.42 mm.
                double De = 2 * b_p / Inputs.Phi;
                double A_heatTransfer_in2 = Inputs.Area_heatTransfer_in2 * 0.00064516; //plate with holes, do not count in the area

                // Areas per circuit per segment: refrigerant and fluid wetted areas count both
                // faces of their channels, and the conduction area A_s counts the plates between
                // the two end plates, e.g. 20 plates, 1 circuit and 10 segments give A_s = area *
                // 18 / 10.
                double As_ref = A_heatTransfer_in2 * 2 * n_chr / Inputs.NCircuits / NSegments;
                double As_water = A_heatTransfer_in2 * 2 * n_chw / Inputs.NCircuits / NSegments;
                double A_s = A_heatTransfer_in2 * (Inputs.n_plates - 2) / NSegments / Inputs.NCircuits;
                double k_plate = HeatExchangerPerformanceEngine.ConductivityOfMetal(Inputs.PlateMaterial);

                // Scheme 1 solves capacity for given refrigerant flows; scheme 2 fixes the outlet
                // superheat and solves the flows. Any other scheme leaves results at its defaults,
                // so only the fluid pressure drop below depends on the geometry.
                if (Inputs.InputScheme == 1)
                {
                    results = SolveSegmentsBrazedPlate(NSegments, h_eout, Inputs.RefrigerantInlet, m_earef, Inputs.FluidInlet, m_fluid, As_ref, As_water, Ac_ref, L, De, Inputs.Angle, Ac_water, Inputs.Phi, R_fi_si, R_fo_si, c, k_plate, Inputs.NCircuits, A_s, Inputs.ConvectionCorrection1, Inputs.ConvectionCorrection2);
                }
                else if (Inputs.InputScheme == 2)
                {     //solve parameters all from SI
                    results = SolveSegmentsBrazedPlate_FixedSuperHeat(NSegments, h_eout, Inputs.RefrigerantInlet, m_earef, Inputs.FluidInlet, m_fluid, As_ref, As_water, Ac_ref, L, De, Inputs.Angle, Ac_water, Inputs.Phi, R_fi_si, R_fo_si, c, k_plate, Inputs.NCircuits, A_s, Inputs.ConvectionCorrection1, Inputs.ConvectionCorrection2, Inputs.Superheat_F);
                    // Solved flows are written back into Inputs as lbm/h as well as into the
                    // outputs; both writes need at least two entries.
                    Inputs.MassFlowRef_LBMhour[0] = results.mdot_ref[0] * 2.2046226218487757 / (1.0 / 3600.0);
                    Inputs.MassFlowRef_LBMhour[1] = results.mdot_ref[1] * 2.2046226218487757 / (1.0 / 3600.0);
                }

                // Pattern 1 is the same selector value the refrigerant solvers pass for segments
                // above saturated vapor enthalpy; they pass 2 for two-phase segments.
                int pattern = 1;

                double c_diff_press = HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate(m_fluid, Ac_water, De, L, Inputs.Angle, Inputs.Phi, pattern, Inputs.FluidInlet);
                // The plate solvers return a zero leaving temperature, so it is derived here from
                // total capacity as Tin - Q / m / cp in SI.
                double T_water_out = (fluid_tg - results.Capacity / m_fluid / UnitConversions.ConvertUnits(Inputs.FluidInlet.SpecificHeat, Units.IP, Units.SI, UnitType.SpecificHeat));
                // The fluid pressure drop is scaled by PressureCorrection1; refrigerant pressure
                // losses are not.
                c_diff_press = c_diff_press * Inputs.PressureCorrection1;

                double LeavingFluidTemp = UnitConversions.ConvertUnits(T_water_out, Units.SI, Units.IP, UnitType.Temperature); //converted unit for "out.LeavingFluidTemp"
                double Capacity = results.Capacity * 3.412141285851795;   //converted unit for "out.Capacity"
                double Capacity1 = results.CapacityPerCircuit[0] * 3.412141285851795;  //converted all these "result" to IP
                double Capacity2 = results.CapacityPerCircuit[1] * 3.412141285851795;

                // Some output converted to IP from SI
                Outputs.Capacity = Capacity;
                Outputs.LeavingFluidTemp = LeavingFluidTemp;
                Outputs.PressureLoss_fluid = c_diff_press * 0.00014503773773020924;
                Outputs.PressureLoss_ref[0] = results.PressureLoss_ref[0] * 0.00014503773773020924;
                Outputs.PressureLoss_ref[1] = results.PressureLoss_ref[1] * 0.00014503773773020924;
                // Dividing by 1/3600 multiplies by 3600 s/h, so kg/s times 2.2046 lbm/kg times
                // 3600 gives lbm/h.
                Outputs.mdot_ref[0] = results.mdot_ref[0] * 2.2046226218487757 / (1.0 / 3600.0);    //converted from SI to IP
                Outputs.mdot_ref[1] = results.mdot_ref[1] * 2.2046226218487757 / (1.0 / 3600.0);    //converted from SI to IP
                Outputs.CapacityPerCircuit[0] = Capacity1;
                Outputs.CapacityPerCircuit[1] = Capacity2;
            }
            return Outputs;
        }//"Calling Routine/Calling Module"
        #endregion

        //Code only used in Brazed Plate category
        // explicit temperature only condensing
        #region Misc Calculations
        internal static CoilOutputs SolveSegmentsBrazedPlate(int N_segments, double[] h2, QUANOTO.Platform.Calculation.Fluid.FluidPoint[] refInlet, double[] mdot_r, QUANOTO.Platform.Calculation.Fluid.FluidPoint fluidInlet,
            double mdot_w, double As_ref, double As_water, double A_c_ref,
            double L_p, double De, double Beta, double A_c_w, double phi,
            double R_fi, double R_fo, double delta_x, double k_plate,
            int n_circuits, double A_s, double convection_correction1, double convection_correction2)
        {

            // Counterflow segment march for a brazed plate with one or two refrigerant circuits,
            // all in SI. Fluid segment i meets refrigerant segment matrix[j, i] = N - i + 1, so
            // the fluid inlet faces the refrigerant outlet. Each outer pass first computes every
            // segment heat from the current refrigerant enthalpy and pressure profile while
            // carrying the fluid temperature forward, then rebuilds refrigerant pressures in flow
            // order; passes repeat until total capacity changes by less than tol relative, or
            // ctr_max is reached. Arrays hold two circuit rows, so n_circuits must be 1 or 2.
            CoilOutputs output = new CoilOutputs();
            int[,] matrix = new int[2, N_segments + 1];   //n_circuits is at most 2 in brazedplate category
            int[] pVec = new int[N_segments + 1];
            double[,] p = new double[2, N_segments + 1];   //refrigerant pressure
            double[,] h = new double[2, N_segments + 1];
            double[,] T = new double[2, N_segments + 1];
            double[] T_w = new double[N_segments + 1];
            double[] P_w = new double[N_segments + 1];
            double[,] Q = new double[2, N_segments + 1];
            double[] Q_circuit = new double[2];
            double err;
            double[,] DP = new double[2, N_segments];
            double tol = 1e-005;
            int ctr_max = 40;     //cut the iteration into 40 times
            double[] errors = new double[ctr_max];
            // Segment length used for each refrigerant pressure drop.
            double L_seg = L_p / N_segments;
            double Q_total = 0;
            double Cp_f = 0;

            // Every refrigerant node starts at its circuit's inlet pressure; node 0 also holds the
            // inlet enthalpy.
            for (int i = 0; i < n_circuits; i++)
            {
                for (int j = 1; j < N_segments + 1; j++)
                {
                    matrix[i, j] = N_segments - (j - 1);
                    pVec[j] = N_segments - (j - 1);
                    p[i, j] = refInlet[i].Pressure * 6894.757293168360883633401242005305184705;
                }
                h[i, 0] = UnitConversions.ConvertUnits(refInlet[i].Enthalpy, Units.IP, Units.SI, UnitType.SpecificEnthalpy);
                p[i, 0] = refInlet[i].Pressure * 6894.757293168360883633401242005305184705;
            }
            // Starting enthalpy profile rises linearly from inlet to h2, e.g. 250 to 430 kJ/kg
            // over 10 segments adds 18 kJ/kg per node. Outer passes replace these values node by
            // node.
            for (int j = 0; j < n_circuits; j++)
            {
                for (int i = 1; i < N_segments + 1; i++)
                {
                    h[j, i] = (h2[j] - UnitConversions.ConvertUnits(refInlet[j].Enthalpy, Units.IP, Units.SI, UnitType.SpecificEnthalpy)) / N_segments + h[j, i - 1];

                }
            }

            // Node 0 of the fluid arrays is the fluid inlet; node i is the outlet of fluid segment
            // i.
            T_w[0] = UnitConversions.ConvertUnits(fluidInlet.Temperature, Units.IP, Units.SI, UnitType.Temperature);
            P_w[0] = fluidInlet.Pressure * 6894.757293168360883633401242005305184705;

            // ctr starts at 1 so errors[1] holds the first pass total and errors[ctr - 1] exists
            // from the second pass on; with ctr_max 40 at most 39 passes run.
            int ctr = 1;
            FluidType fluid = refInlet[0].FluidName;
            FluidPoint refSeg = new FluidPoint(fluid, FluidPointInputOption.Pressure_Enthalpy, p[0, 0] * 0.00014503773773020924, UnitConversions.ConvertUnits(h[0, 0], Units.SI, Units.IP, UnitType.SpecificEnthalpy));

            do
            {
                Q_total = 0;
                Q_circuit[0] = 0;
                Q_circuit[1] = 0;
                // Fluid segments go in flow order with circuits inside, because the fluid
                // temperature leaving segment i needs the heat from every circuit facing it.
                for (int i = 1; i < N_segments + 1; i++)
                {
                    for (int j = 0; j < n_circuits; j++)
                    {
                        // Refrigerant state at the inlet node of the segment facing fluid segment
                        // i; index matrix - 1 is that segment's upstream node.
                        refSeg = new FluidPoint(fluid, FluidPointInputOption.Pressure_Enthalpy, p[j, matrix[j, i] - 1] * 0.00014503773773020924, UnitConversions.ConvertUnits(h[j, matrix[j, i] - 1], Units.SI, Units.IP, UnitType.SpecificEnthalpy));
                        double ref_quality = refSeg.Quality;

                        // Fluid properties at this segment's inlet temperature and pressure, taken
                        // on a copy so fluidInlet keeps the inlet state.
                        FluidPoint fluidSeg = fluidInlet.CopyOf();
                        fluidSeg.UpdateConditions(FluidPointInputOption.Pressure_Temperature, P_w[i - 1] * 0.00014503773773020924, UnitConversions.ConvertUnits(T_w[i - 1], Units.SI, Units.IP, UnitType.Temperature));
                        double viscosity = UnitConversions.ConvertUnits(fluidSeg.Viscosity, Units.IP, Units.METRIC, UnitType.DynamicViscosity);
                        double k_f = UnitConversions.ConvertUnits(fluidSeg.Conductivity, Units.IP, Units.SI, UnitType.ThermalConductivity);
                        Cp_f = UnitConversions.ConvertUnits(fluidSeg.SpecificHeat, Units.IP, Units.SI, UnitType.SpecificHeat);
                        double Pr_f = fluidSeg.Prandtl;

                        // Fluid-side coefficient for this segment; the next line raises it by 0.5
                        // % per unit of MassConcentration, e.g. 30 gives a factor of 1.15.
                        double h_w = HeatExchangerPerformanceEngine.FluidConvectionWannirachchisMethod(mdot_w, De, A_c_w, viscosity, Pr_f, k_f, Beta, phi, convection_correction1);

                        // correction for the fluid concentration
                        h_w = h_w * (1 + 0.005 * fluidSeg.MassConcentration);

                        double T_ref_in = UnitConversions.ConvertUnits(refSeg.Temperature, Units.IP, Units.SI, UnitType.Temperature);
                        // In the Vapor state the driving refrigerant temperature is the saturation
                        // temperature rather than the reported temperature.
                        if (refSeg.State == FluidState.Vapor)
                        {
                            T_ref_in = UnitConversions.ConvertUnits(refSeg.SaturationTemperature, Units.IP, Units.SI, UnitType.Temperature);
                        }

                        T[j, matrix[j, i] - 1] = T_ref_in;

                        // Single-phase path for quality above 0.999 or the Liquid state;
                        // Vapor-state points in this path take saturated vapor properties.
                        if (ref_quality > 0.999 || refSeg.State == FluidState.Liquid)//condition for single-phased
                        {
                            if (refSeg.State == FluidState.Vapor)
                            {
                                refSeg = new FluidPoint(fluid, FluidPointInputOption.Pressure_Quality, p[j, matrix[j, i] - 1] * 0.00014503773773020924, 1);
                            }
                            double ref_viscosity = UnitConversions.ConvertUnits(refSeg.Viscosity, Units.IP, Units.METRIC, UnitType.DynamicViscosity);
                            double ref_pr = refSeg.Prandtl;
                            double ref_k = UnitConversions.ConvertUnits(refSeg.Conductivity, Units.IP, Units.SI, UnitType.ThermalConductivity);
                            double ref_Cp = UnitConversions.ConvertUnits(refSeg.SpecificHeat, Units.IP, Units.SI, UnitType.SpecificHeat);
                            double h_r = HeatExchangerPerformanceEngine.FluidConvectionWannirachchisMethod(mdot_r[j], De, A_c_ref, ref_viscosity, ref_pr, ref_k, Beta, phi, convection_correction2);
                            // Overall coefficient as the inverse of summed resistances: both
                            // films, plate conduction delta_x / k_plate, and the two fouling
                            // terms.
                            double U = 1 / (1 / h_r + 1 / h_w + delta_x / k_plate + R_fi + R_fo / As_water);
                            EffectivenessOutputs results = new EffectivenessOutputs();
                            // With no refrigerant flow the effectiveness is zero and Cmin keeps
                            // its default, so the segment transfers nothing.
                            if (mdot_r[j] > 0)
                            {
                                results = HeatExchangerPerformanceEngine.EffectivenessCounterFlow(mdot_w, mdot_r[j], Cp_f, ref_Cp, U, A_s);
                            }
                            else
                            {
                                results.effectiveness = 0;
                            }
                            // Maximum heat is Cmin times the fluid-to-refrigerant difference,
                            // clamped at zero, so heat here only moves from the fluid into the
                            // refrigerant; effectiveness then scales it.
                            double Q_seg = results.Cmin * (T_w[i - 1] - T_ref_in);   //SI for all
                            if (Q_seg < 0)
                            {
                                Q_seg = 0;
                            }
                            Q[j, i] = Q_seg * results.effectiveness;
                        }
                        else
                        {
                            // Two-phase path: properties at saturated liquid, and the phase-change
                            // effectiveness with the fluid capacity rate mdot_w * Cp_f as the
                            // limit.
                            refSeg = new FluidPoint(fluid, FluidPointInputOption.Pressure_Quality, p[j, matrix[j, i] - 1] * 0.00014503773773020924, 0);  //think of it as saturated
                            double h_r = HeatExchangerPerformanceEngine.FluidConvectionAyubTwoPhaseRefrigerant(mdot_r[j], De, Beta, refSeg, L_p, A_c_ref, convection_correction2);
                            double U = 1 / (1 / h_r + 1 / h_w + delta_x / k_plate + R_fi + R_fo / As_water);
                            double Q_trial = HeatExchangerPerformanceEngine.EffectivenessPhaseChange(mdot_w, Cp_f, mdot_r[j], U, A_s).effectiveness * mdot_w * Cp_f * (T_w[i - 1] - T_ref_in);
                            if (Q_trial < 0)
                            {
                                Q_trial = 0;
                            }

                            //partial point
                            double h_ref_new = 0;
                            // Predicted refrigerant outlet enthalpy after this heat; with no heat
                            // or no flow it stays at the inlet.
                            if (Q_trial > 0 && mdot_r[j] > 0)
                            {
                                h_ref_new = h[j, matrix[j, i] - 1] + Q_trial / mdot_r[j];
                            }
                            else
                            {
                                h_ref_new = h[j, matrix[j, i] - 1];
                            }
                            refSeg = new FluidPoint(fluid, FluidPointInputOption.Pressure_Quality, p[j, matrix[j, i] - 1] * 0.00014503773773020924, 1);
                            double h_ref_sat = UnitConversions.ConvertUnits(refSeg.Enthalpy, Units.IP, Units.SI, UnitType.SpecificEnthalpy);
                            if (h_ref_new > h_ref_sat)
                            {
                                // When the prediction passes saturated vapor, del_h is the share
                                // of the enthalpy rise spent before reaching it and the heat
                                // blends with a single-phase estimate, e.g. inlet 400, saturation
                                // 410 and prediction 420 kJ/kg give del_h = 0.5, so Q = 0.5
                                // Q_trial + 0.5 Q_singlephase.
                                double del_h = (h_ref_sat - h[j, matrix[j, i] - 1]) / (h_ref_new - h[j, matrix[j, i] - 1]);
                                double ref_viscosity = UnitConversions.ConvertUnits(refSeg.Viscosity, Units.IP, Units.METRIC, UnitType.DynamicViscosity);
                                double ref_pr = refSeg.Prandtl;
                                double ref_k = UnitConversions.ConvertUnits(refSeg.Conductivity, Units.IP, Units.SI, UnitType.ThermalConductivity);
                                double ref_Cp = UnitConversions.ConvertUnits(refSeg.SpecificHeat, Units.IP, Units.SI, UnitType.SpecificHeat);
                                h_r = HeatExchangerPerformanceEngine.FluidConvectionWannirachchisMethod(mdot_r[j], De, A_c_ref, ref_viscosity, ref_pr, ref_k, Beta, phi, convection_correction2);
                                U = 1 / (1 / h_r + 1 / h_w + delta_x / k_plate + R_fi + R_fo / As_water);
                                EffectivenessOutputs singlePhaseResults = new EffectivenessOutputs();
                                singlePhaseResults = HeatExchangerPerformanceEngine.EffectivenessCounterFlow(mdot_w, mdot_r[j], Cp_f, ref_Cp, U, A_s);
                                double Q_ref_singlephase = singlePhaseResults.Cmin * (T_w[i - 1] - T_ref_in);
                                if (Q_ref_singlephase < 0)
                                {
                                    Q_ref_singlephase = 0;
                                }
                                double Q_singlephase = singlePhaseResults.effectiveness * Q_ref_singlephase;
                                Q[j, i] = Q_trial * del_h + (1 - del_h) * Q_singlephase;
                            }
                            else
                            {
                                Q[j, i] = Q_trial;
                            }
                        }
                    }
                    double sum_trialQ = 0;
                    for (int j = 0; j < n_circuits; j++)
                    {
                        sum_trialQ += Q[j, i];
                    }
                    // Fluid temperature after segment i drops by the summed circuit heat over m
                    // cp, e.g. 2000 W on 0.5 kg/s at 4000 J/kg·K lowers it by 1 K.
                    T_w[i] = T_w[i - 1] - sum_trialQ / mdot_w / Cp_f;
                    // With one circuit, row 1 of Q is never written and stays zero, so
                    // Q_circuit[1] ends at zero.
                    Q_circuit[0] = Q_circuit[0] + Q[0, i];
                    Q_circuit[1] = Q_circuit[1] + Q[1, i];
                    Q_total += sum_trialQ;
                    // The downstream node of each refrigerant segment gets inlet enthalpy plus
                    // heat over flow; with zero flow the heat is added as is, which avoids a
                    // division by zero.
                    for (int j = 0; j < n_circuits; j++)
                    {
                        if (mdot_r[j] == 0)    //converted to SI
                        {
                            h[j, matrix[j, i]] = h[j, matrix[j, i] - 1] + Q[j, i];
                        }
                        else
                        {
                            h[j, matrix[j, i]] = h[j, matrix[j, i] - 1] + Q[j, i] / mdot_r[j];
                        }
                    }
                    // Fluid pressure is held constant across segments.
                    double DP_fluid = 0;
                    P_w[i] = P_w[i - 1] - DP_fluid;
                }

                // Pressure pass in refrigerant flow order using the enthalpies just computed. Each
                // segment's drop is chosen by comparing its inlet and outlet enthalpy with
                // saturated vapor enthalpy at the inlet pressure: inlet already above uses
                // selector 1 over the whole length, inlet below but outlet above splits the
                // segment, and both below use selector 2.
                for (int i = 1; i < N_segments + 1; i++)
                {
                    for (int j = 0; j < n_circuits; j++)
                    {
                        refSeg = new FluidPoint(fluid, FluidPointInputOption.Pressure_Quality, p[j, i - 1] * 0.00014503773773020924, 1);
                        double h_ref_sat_new = UnitConversions.ConvertUnits(refSeg.Enthalpy, Units.IP, Units.SI, UnitType.SpecificEnthalpy);

                        refSeg = new FluidPoint(fluid, FluidPointInputOption.Pressure_Enthalpy, p[j, i - 1] * 0.00014503773773020924, UnitConversions.ConvertUnits(h[j, i - 1], Units.SI, Units.IP, UnitType.SpecificEnthalpy));

                        double dPdl;

                        if (h[j, i - 1] > h_ref_sat_new)
                        {
                            int refSegType = 1;
                            dPdl = HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate(mdot_r[j], A_c_ref, De, L_seg, Beta, phi, refSegType, refSeg);
                        }
                        else if (h[j, i] > h_ref_sat_new)
                        {
                            int refSegType = 2;
                            double dPdl_1phase = HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate(mdot_r[j], A_c_ref, De, L_seg, Beta, phi, refSegType, refSeg);
                            // del_x is the share of the segment before saturated vapor. The
                            // two-phase drop is weighted by it, then the remaining length (1 -
                            // del_x) * L_seg is evaluated as saturated vapor at the reduced
                            // pressure, e.g. del_x 0.25 leaves 75 % of L_seg for that second call.
                            double del_x = (h_ref_sat_new - h[j, i - 1]) / (h[j, i] - h[j, i - 1]);
                            double h_pressuredrop = del_x * dPdl_1phase; // quality weighted pressure drop;
                            double p_sat = p[j, i - 1] - h_pressuredrop;
                            double dPdl_L2 = L_seg * (1 - del_x);
                            refSegType = 1;
                            refSeg = new FluidPoint(fluid, FluidPointInputOption.Pressure_Quality, p_sat * 0.00014503773773020924, 1);
                            double dPdl_sub = HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate(mdot_r[j], A_c_ref, De, dPdl_L2, Beta, phi, refSegType, refSeg);
                            dPdl = h_pressuredrop + dPdl_sub;
                        }
                        else   //for fully 2-phased
                        {
                            int refSegType = 2;
                            dPdl = HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate(mdot_r[j], A_c_ref, De, L_seg, Beta, phi, refSegType, refSeg);
                        }

                        // Node i pressure follows from node i - 1, so this pass must run in
                        // increasing i.
                        p[j, i] = p[j, i - 1] - dPdl;
                        DP[j, i - 1] = dPdl;
                    }
                }

                // Convergence is the relative change of total capacity between passes; the first
                // pass forces err = 1 so at least two passes run. If two successive totals are
                // both zero the ratio is NaN, the comparison fails and the loop ends.
                errors[ctr] = Q_total;
                if (ctr > 1)
                {
                    err = Math.Abs(errors[ctr] - errors[ctr - 1]) / errors[ctr - 1];
                }
                else
                {
                    err = 1;
                }
                ctr += 1;
            } while (err > tol && ctr < ctr_max);

            double avg_Q = 0;
            // If the loop ended on the pass limit, capacity is the mean of the last five totals,
            // slots ctr_max - 5 to ctr_max - 1, i.e. 35 to 39 for a limit of 40.
            if (err > tol)
            {
                int k = 0;
                for (int i = 0; i < 5; i++)
                {
                    avg_Q = avg_Q + errors[ctr_max - 1 - i];
                    k = i;
                }
                Q_total = avg_Q / (k + 1);
            }
            // Per-circuit capacities come from the last pass, even when Capacity was replaced by
            // the average.
            output.Capacity = Q_total;
            output.PressureLoss_fluid = 0;
            // Refrigerant pressure loss per circuit is first node minus last node; a missing
            // second circuit reports zero because its row was never filled.
            output.PressureLoss_ref[0] = p[0, 0] - p[0, N_segments];
            output.PressureLoss_ref[1] = p[1, 0] - p[1, N_segments];
            // Leaving fluid temperature stays zero here; MainCalc derives it from capacity.
            output.LeavingFluidTemp = 0;
            output.CapacityPerCircuit[0] = Q_circuit[0];
            output.CapacityPerCircuit[1] = Q_circuit[1];

            return output;
        }//Explicit temperature only condensing

        // Explict superheat 
        internal static CoilOutputs SolveSegmentsBrazedPlate_original(int N_segments, double[] h2, QUANOTO.Platform.Calculation.Fluid.FluidPoint[] refinlet, double[] mdot_r, QUANOTO.Platform.Calculation.Fluid.FluidPoint fluidinlet,
            double mdot_w, double As_ref, double As_water, double A_c_ref,
            double L_p, double De, double Beta, double A_c_w, double phi,
            double R_fi, double R_fo, double delta_x, double k_plate,
            int n_circuits, double A_s, double convection_correction1, double convection_correction2)
        { // Not converted into SI

            // Same counterflow segment march as SolveSegmentsBrazedPlate, but state lives in
            // segment objects of a TestHeatExchanger and each segment's heat comes from
            // BrazedPlate_HX_Segment_Crossflow_RefInlet. Fluid points are kept in IP while the
            // *_SI fields carry SI copies, so every change must update both. Segment 0 of each
            // circuit is a zero-length node holding the inlet; segments 1 to N are the real
            // segments.
            CoilOutputs output = new CoilOutputs();
            TestHeatExchanger HX = new TestHeatExchanger();

            // Circuits and segments
            HeatExchangerRefrigerantCircuit Circuit0 = new HeatExchangerRefrigerantCircuit();
            HeatExchangerRefrigerantCircuit Circuit1 = new HeatExchangerRefrigerantCircuit();
            HeatExchangerWaterSegments Segments0 = new HeatExchangerWaterSegments();
            Circuit0.CircuitID = 0;
            Circuit1.CircuitID = 1;

            // ********* By Segment Loop - Refrigerant Side ********* 
            double delH = (UnitConversions.ConvertUnits(h2[0], Units.SI, Units.IP, UnitType.SpecificEnthalpy) - refinlet[0].Enthalpy) / N_segments;
            for (int i = 0; i < N_segments + 1; i++)
            {
                HeatExchangerRefrigerantSegment Segment = new HeatExchangerRefrigerantSegment();
                Segment.ID = i;
                // Each segment's outlet starts on the linear enthalpy profile at the inlet
                // pressure, and its inlet is a copy of the previous segment's outlet, so
                // neighbouring segments never share one FluidPoint.
                Segment.Outlet = new FluidPoint(refinlet[0].FluidName, FluidPointInputOption.Pressure_Enthalpy, refinlet[0].Pressure, refinlet[0].Enthalpy + delH * i);

                Segment.OutletPressure_SI = Segment.Outlet.Pressure * 6894.757293168360883633401242005305184705;
                Segment.OutletEnthalpy_SI = UnitConversions.ConvertUnits(Segment.Outlet.Enthalpy, Units.IP, Units.SI, UnitType.SpecificEnthalpy);
                Segment.MassFlow_SI = mdot_r[0];
                if (i == 0)
                {
                    Segment.Inlet = Segment.Outlet.CopyOf();
                }
                else
                {
                    Segment.Inlet = Circuit0[Circuit0.Count - 1].Outlet.CopyOf();

                }
                Segment.InletPressure_SI = Segment.Inlet.Pressure * 6894.757293168360883633401242005305184705;
                Segment.InletEnthalpy_SI = UnitConversions.ConvertUnits(Segment.Inlet.Enthalpy, Units.IP, Units.SI, UnitType.SpecificEnthalpy);
                Circuit0.Add(Segment);
            }

            HX.RefrigerantCircuits.Add(Circuit0);

            // Circuit 1 if available, same calculation for h_e,out
            if (refinlet.Length > 1)
            {
                // The second circuit uses the first circuit's refrigerant type with its own
                // pressure, enthalpies and flow.
                double delH1 = (UnitConversions.ConvertUnits(h2[1], Units.SI, Units.IP, UnitType.SpecificEnthalpy) - refinlet[1].Enthalpy) / N_segments;
                for (int i = 0; i < N_segments + 1; i++)
                {
                    HeatExchangerRefrigerantSegment Segment = new HeatExchangerRefrigerantSegment();
                    Segment.ID = i;
                    Segment.Outlet = new FluidPoint(refinlet[0].FluidName, FluidPointInputOption.Pressure_Enthalpy, refinlet[1].Pressure, refinlet[1].Enthalpy + delH1 * i);

                    Segment.OutletPressure_SI = Segment.Outlet.Pressure * 6894.757293168360883633401242005305184705;
                    Segment.OutletEnthalpy_SI = UnitConversions.ConvertUnits(Segment.Outlet.Enthalpy, Units.IP, Units.SI, UnitType.SpecificEnthalpy);
                    Segment.MassFlow_SI = mdot_r[1];
                    if (i == 0)
                    {
                        Segment.Inlet = Segment.Outlet.CopyOf();
                    }
                    else
                    {
                        Segment.Inlet = Circuit1[Circuit1.Count - 1].Outlet.CopyOf();
                    }
                    Segment.InletPressure_SI = Segment.Inlet.Pressure * 6894.757293168360883633401242005305184705;
                    Segment.InletEnthalpy_SI = UnitConversions.ConvertUnits(Segment.Inlet.Enthalpy, Units.IP, Units.SI, UnitType.SpecificEnthalpy);

                    Circuit1.Add(Segment);
                }

                HX.RefrigerantCircuits.Add(Circuit1);
            }

            // Could make an array if there could be more than one
            for (int i = 0; i < N_segments + 1; i++)
            {
                // Every fluid segment starts at the inlet state with inlet equal to outlet;
                // segment 0 stays at the inlet and anchors the forward march.
                HeatExchangerWaterSegment Segment = new HeatExchangerWaterSegment();
                Segment.ID = i;
                Segment.MassFlow_SI = mdot_w;
                Segment.Outlet = new FluidPoint(fluidinlet.FluidName, fluidinlet.MassConcentration, FluidPointInputOption.Pressure_Temperature, fluidinlet.Pressure, fluidinlet.Temperature);

                Segment.Inlet = Segment.Outlet.CopyOf();
                Segment.InletTemperature_SI = UnitConversions.ConvertUnits(Segment.Inlet.Temperature, Units.IP, Units.SI, UnitType.Temperature);
                Segment.InletPressure_SI = UnitConversions.ConvertUnits(Segment.Inlet.Pressure, Units.IP, Units.METRIC, UnitType.Pressure);
                Segment.OutletTemperature_SI = Segment.InletTemperature_SI;
                Segment.OutletPressure_SI = Segment.InletPressure_SI;

                Segments0.Add(Segment);
            }
            HX.WaterCircuits.Add(Segments0);

            // Same reverse map as the array solver: fluid segment i faces refrigerant segment N -
            // i + 1.
            int[,] matrix = new int[2, N_segments + 1];

            double err = 1;
            int count = 1;
            // lst caps the passes through the break below; errors is sized lst + 1 so every index
            // the loop and the averaging touch exists.
            int lst = 40;
            double[] errors = new double[lst+1];
            double L_seg = L_p / N_segments;
            double g_Q = 0;
            for (int i = 0; i < n_circuits; i++)
            {
                for (int j = 1; j < N_segments + 1; j++)
                {
                    matrix[i, j] = N_segments - (j - 1);
                }
            }
            double tol = 1e-005;
            count = 1;
            // Scratch FluidPoint reused for saturation lookups and pressure drop states in the
            // pressure pass.
            FluidPoint refSeg = new FluidPoint(refinlet[0].FluidName, FluidPointInputOption.Pressure_Enthalpy, HX.RefrigerantCircuits.Circuit(0).Segment(0).Inlet.Pressure, HX.RefrigerantCircuits.Circuit(0).Segment(0).Inlet.Enthalpy);

            do
            {
                g_Q = 0;
                // Per-circuit capacity is reset each pass and accumulated segment by segment.
                HX.RefrigerantCircuits.Circuit(0).QPerCircuit = 0;
                HX.RefrigerantCircuits.Circuit(1).QPerCircuit = 0;

                for (int i = 1; i < N_segments + 1; i++)
                {
                    double Q_total_seg = 0;

                    // The fluid segment inlet is refreshed from the upstream outlet, both as a
                    // FluidPoint copy and as SI values.
                    HeatExchangerWaterSegment WaterSeg = HX.WaterCircuits.Circuit(0).Segment(i);
                    WaterSeg.Inlet = HX.WaterCircuits.Circuit(0).Segment(i - 1).Outlet.CopyOf();

                    WaterSeg.InletPressure_SI = HX.WaterCircuits.Circuit(0).Segment(i - 1).OutletPressure_SI;
                    WaterSeg.InletTemperature_SI = HX.WaterCircuits.Circuit(0).Segment(i - 1).OutletTemperature_SI;

                    for (int j = 0; j < n_circuits; j++)
                    {
                        // The refrigerant segment facing this fluid segment takes the current
                        // upstream outlet as its inlet before its heat is computed.
                        HeatExchangerRefrigerantSegment RefSeg = HX.RefrigerantCircuits.Circuit(j).Segment(matrix[j, i]);
                        RefSeg.Inlet = HX.RefrigerantCircuits.Circuit(j).Segment(matrix[j, i] - 1).Outlet.CopyOf();

                        // Sets RefSeg.Q from the refrigerant inlet state and the fluid segment
                        // inlet.
                        BrazedPlate_HX_Segment_Crossflow_RefInlet(ref RefSeg, ref WaterSeg, De, Beta, A_c_w, phi, R_fi, R_fo,
                        delta_x, k_plate, A_s, As_water, As_ref, A_c_ref, L_p, convection_correction1, convection_correction2);
                        HX.RefrigerantCircuits.Circuit(j).QPerCircuit += RefSeg.Q;

                        Q_total_seg += RefSeg.Q;

                        // And we should be using outlet enthalpy instead to avoid order issues in the loops
                        if (mdot_r[j] == 0)    //converted to SI
                        {
                            RefSeg.OutletEnthalpy_SI = RefSeg.InletEnthalpy_SI;
                        }
                        else
                        {
                            RefSeg.OutletEnthalpy_SI = RefSeg.InletEnthalpy_SI + RefSeg.Q / RefSeg.MassFlow_SI;
                        }
                    }

                    // This could probably be done in the water circuit class
                    double C_air = UnitConversions.ConvertUnits(HX.WaterCircuits.Circuit(0).Segment(i).Inlet.SpecificHeat, Units.IP, Units.SI, UnitType.SpecificHeat);
                    WaterSeg.OutletTemperature_SI = WaterSeg.InletTemperature_SI - Q_total_seg / WaterSeg.MassFlow_SI / C_air;
                    g_Q += Q_total_seg;

                    double d_diff_press = 0; //assume there is no frictional loss on the fluid, dummy

                    HX.WaterCircuits.Circuit(0).Segment(i).OutletPressure_SI = HX.WaterCircuits.Circuit(0).Segment(i).InletPressure_SI - d_diff_press;

                    // The outlet FluidPoint is rebuilt in IP so the next segment's copied inlet
                    // carries the new temperature.
                    HX.WaterCircuits.Circuit(0).Segment(i).Outlet.UpdateConditions(FluidPointInputOption.Pressure_Temperature,
                    UnitConversions.ConvertUnits(HX.WaterCircuits.Circuit(0).Segment(i).OutletPressure_SI, Units.METRIC, Units.IP, UnitType.Pressure),
                    UnitConversions.ConvertUnits(HX.WaterCircuits.Circuit(0).Segment(i).OutletTemperature_SI, Units.SI, Units.IP, UnitType.Temperature));
                }

                for (int i = 1; i < N_segments + 1; i++)
                {
                    // Before each drop the segment inlet is refreshed from the upstream outlet, so
                    // pressure falls cumulatively in refrigerant order; the three-way split at
                    // saturated vapor enthalpy matches the array solver.
                    for (int j = 0; j < n_circuits; j++)
                    {
                        // The inlet pressure is not known until the outlet pressure is solved for
                        // in the heat transfer loop, so dp/dl is solved in a separate pass.
                        HX.RefrigerantCircuits.Circuit(j).Segment(i).Inlet = HX.RefrigerantCircuits.Circuit(j).Segment(i - 1).Outlet.CopyOf();
                        HX.RefrigerantCircuits.Circuit(j).Segment(i).InletPressure_SI = HX.RefrigerantCircuits.Circuit(j).Segment(i).Inlet.Pressure * 6894.757293168360883633401242005305184705;
                        HX.RefrigerantCircuits.Circuit(j).Segment(i).InletEnthalpy_SI = UnitConversions.ConvertUnits(HX.RefrigerantCircuits.Circuit(j).Segment(i).Inlet.Enthalpy, Units.IP, Units.SI, UnitType.SpecificEnthalpy);

                        refSeg.UpdateConditions(FluidPointInputOption.Pressure_Quality, HX.RefrigerantCircuits.Circuit(j).Segment(i).Inlet.Pressure, 1);
                        double h_ref_sat_new = UnitConversions.ConvertUnits(refSeg.Enthalpy, Units.IP, Units.SI, UnitType.SpecificEnthalpy);
                        int refSegType = 0;
                        double dPdl = 0;

                        refSeg.UpdateConditions(FluidPointInputOption.Pressure_Enthalpy, HX.RefrigerantCircuits.Circuit(j).Segment(i).Inlet.Pressure, HX.RefrigerantCircuits.Circuit(j).Segment(i).Inlet.Enthalpy);

                        if (HX.RefrigerantCircuits.Circuit(j).Segment(i).InletEnthalpy_SI > h_ref_sat_new)
                        {
                            refSegType = 1;
                            dPdl = HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate(mdot_r[j], A_c_ref, De, L_seg, Beta, phi, refSegType, refSeg);
                        }
                        else if (HX.RefrigerantCircuits.Circuit(j).Segment(i).OutletEnthalpy_SI > h_ref_sat_new)
                        {
                            refSegType = 2;
                            double dPdl_1phase = HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate(mdot_r[j], A_c_ref, De, L_seg, Beta, phi, refSegType, refSeg);
                            double del_x = (h_ref_sat_new - HX.RefrigerantCircuits.Circuit(j).Segment(i).InletEnthalpy_SI) / (HX.RefrigerantCircuits.Circuit(j).Segment(i).OutletEnthalpy_SI - HX.RefrigerantCircuits.Circuit(j).Segment(i).InletEnthalpy_SI);
                            double h_pressuredrop = del_x * dPdl_1phase; // quality weighted pressure drop
                            double p_sat = HX.RefrigerantCircuits.Circuit(j).Segment(i).InletPressure_SI - h_pressuredrop;
                            double dPdl_L2 = L_seg * (1 - del_x);
                            refSegType = 1;
                            refSeg.UpdateConditions(FluidPointInputOption.Pressure_Quality, p_sat * 0.00014503773773020924, 1);
                            double dPdl_sub = HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate(mdot_r[j], A_c_ref, De, dPdl_L2, Beta, phi, refSegType, refSeg);
                            dPdl = h_pressuredrop + dPdl_sub;
                        }
                        else   //for fully 2-phased
                        {
                            refSegType = 2;
                            dPdl = HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate(mdot_r[j], A_c_ref, De, L_seg, Beta, phi, refSegType, refSeg);
                        }

                        // Outlet pressure is set in SI and the outlet FluidPoint rebuilt from SI
                        // pressure and enthalpy, so downstream segments can read either form.
                        HX.RefrigerantCircuits.Circuit(j).Segment(i).OutletPressure_SI = HX.RefrigerantCircuits.Circuit(j).Segment(i).InletPressure_SI - dPdl;
                        HX.RefrigerantCircuits.Circuit(j).Segment(i).Outlet.UpdateConditions(FluidPointInputOption.Pressure_Enthalpy,
                            UnitConversions.ConvertUnits(HX.RefrigerantCircuits.Circuit(j).Segment(i).OutletPressure_SI, Units.METRIC, Units.IP, UnitType.Pressure),
                            UnitConversions.ConvertUnits(HX.RefrigerantCircuits.Circuit(j).Segment(i).OutletEnthalpy_SI, Units.SI, Units.IP, UnitType.SpecificEnthalpy));
                    }

                }

                // Relative change of total capacity; after the pass at count lst - 1 the loop
                // breaks, so at most 39 passes run when lst is 40.
                errors[count] = g_Q;
                if (count > 1)
                {
                    err = Math.Abs(errors[count] - errors[count - 1]) / errors[count - 1];
                }
                else
                {
                    err = 1;
                }
                if (count >= lst - 1)
                {
                    break;
                }
                count += 1;
            } while (err > tol);

            double avg_Q = 0;

            // Without convergence, capacity is the mean of errors slots lst - 5 to lst - 1.
            if (err > tol)
            {
                int k = 0;
                for (int i = 0; i < 5; i++)
                {
                    avg_Q = avg_Q + errors[lst - 1 - i];
                    k = i;
                }
                g_Q = avg_Q / (k + 1);
            }
            output.Capacity = g_Q;
            output.PressureLoss_fluid = 0;
            // Pressure loss runs from segment 0's inlet to segment N's outlet of each circuit.
            output.PressureLoss_ref[0] = HX.RefrigerantCircuits.Circuit(0).Segment(0).InletPressure_SI - HX.RefrigerantCircuits.Circuit(0).Segment(N_segments).OutletPressure_SI;
            output.PressureLoss_ref[1] = HX.RefrigerantCircuits.Circuit(1).Segment(0).InletPressure_SI - HX.RefrigerantCircuits.Circuit(1).Segment(N_segments).OutletPressure_SI;
            output.LeavingFluidTemp = 0;
            output.CapacityPerCircuit[0] = HX.RefrigerantCircuits.Circuit(0).QPerCircuit;
            output.CapacityPerCircuit[1] = HX.RefrigerantCircuits.Circuit(1).QPerCircuit;

            return output;
        }

        /// <summary>
        /// Brazed plate with refrigerant outlet superheat fixed instead of flow: each inner pass
        /// pins the last refrigerant segment's outlet, marches the fluid forward while working each
        /// refrigerant segment back from its outlet to its inlet, then recomputes pressures. After
        /// the heat passes settle, each circuit's flow is rescaled until the marched enthalpy rise
        /// matches the rise from the given inlet within 0.1 %; the final flows are returned in
        /// mdot_ref. More than 50 rescale rounds throw ExceedsIterationLimitsException.
        /// </summary>
        internal static CoilOutputs SolveSegmentsBrazedPlate_FixedSuperHeat(int N_segments, double[] h2, QUANOTO.Platform.Calculation.Fluid.FluidPoint[] refinlet, double[] mdot_r, QUANOTO.Platform.Calculation.Fluid.FluidPoint fluidinlet,
            double mdot_w, double As_ref, double As_water, double A_c_ref,
            double L_p, double De, double Beta, double A_c_w, double phi,
            double R_fi, double R_fo, double delta_x, double k_plate,
            int n_circuits, double A_s, double convection_correction1, double convection_correction2, double[] superheat)
        { // Not converted into SI
            CoilOutputs output = new CoilOutputs();
            TestHeatExchanger HX = new TestHeatExchanger();

            // Fluid segments are built first here, the same way as in the other object-based
            // solver: all start at the inlet, with segment 0 fixed as the inlet node.
            HeatExchangerWaterSegments Segments0 = new HeatExchangerWaterSegments();
            for (int i = 0; i < N_segments + 1; i++)
            {
                HeatExchangerWaterSegment Segment = new HeatExchangerWaterSegment();
                Segment.ID = i;
                Segment.MassFlow_SI = mdot_w;
                Segment.Outlet = new FluidPoint(fluidinlet.FluidName, fluidinlet.MassConcentration, FluidPointInputOption.Pressure_Temperature, fluidinlet.Pressure, fluidinlet.Temperature);

                Segment.Inlet = Segment.Outlet.CopyOf();
                Segment.InletTemperature_SI = UnitConversions.ConvertUnits(Segment.Inlet.Temperature, Units.IP, Units.SI, UnitType.Temperature);
                Segment.InletPressure_SI = UnitConversions.ConvertUnits(Segment.Inlet.Pressure, Units.IP, Units.METRIC, UnitType.Pressure);
                Segment.OutletTemperature_SI = Segment.InletTemperature_SI;
                Segment.OutletPressure_SI = Segment.InletPressure_SI;

                Segments0.Add(Segment);
            }

            HX.WaterCircuits.Add(Segments0);


            // Circuits and segments
            HeatExchangerRefrigerantCircuit Circuit0 = new HeatExchangerRefrigerantCircuit();
            HeatExchangerRefrigerantCircuit Circuit1 = new HeatExchangerRefrigerantCircuit();
            Circuit0.CircuitID = 0;
            Circuit1.CircuitID = 1;
            // Refrigerant segments start on a linear IP enthalpy profile from each inlet to h2 at
            // the inlet pressure; the loop later overwrites the last outlet and works backward
            // from it.
            double delH = (UnitConversions.ConvertUnits(h2[0], Units.SI, Units.IP, UnitType.SpecificEnthalpy) - refinlet[0].Enthalpy) / N_segments;
            for (int i = 0; i < N_segments + 1; i++)
            {
                HeatExchangerRefrigerantSegment Segment = new HeatExchangerRefrigerantSegment();
                Segment.ID = i;
                Segment.Outlet = new FluidPoint(refinlet[0].FluidName, FluidPointInputOption.Pressure_Enthalpy, refinlet[0].Pressure, refinlet[0].Enthalpy + delH * i);

                Segment.OutletPressure_SI = Segment.Outlet.Pressure * 6894.757293168360883633401242005305184705;
                Segment.OutletEnthalpy_SI = UnitConversions.ConvertUnits(Segment.Outlet.Enthalpy, Units.IP, Units.SI, UnitType.SpecificEnthalpy);
                Segment.MassFlow_SI = mdot_r[0];
                if (i == 0)
                {
                    Segment.Inlet = Segment.Outlet.CopyOf();
                }
                else
                {
                    Segment.Inlet = Circuit0[Circuit0.Count - 1].Outlet.CopyOf();

                }
                Segment.InletPressure_SI = Segment.Inlet.Pressure * 6894.757293168360883633401242005305184705;
                Segment.InletEnthalpy_SI = UnitConversions.ConvertUnits(Segment.Inlet.Enthalpy, Units.IP, Units.SI, UnitType.SpecificEnthalpy);
                Circuit0.Add(Segment);
            }

            HX.RefrigerantCircuits.Add(Circuit0);

            // Circuit 1 if available, same calculation for h_e,out
            if (refinlet.Length > 1)
            {

                double delH1 = (UnitConversions.ConvertUnits(h2[1], Units.SI, Units.IP, UnitType.SpecificEnthalpy) - refinlet[1].Enthalpy) / N_segments;


                for (int i = 0; i < N_segments + 1; i++)
                {
                    HeatExchangerRefrigerantSegment Segment = new HeatExchangerRefrigerantSegment();
                    Segment.ID = i;
                    Segment.Outlet = new FluidPoint(refinlet[0].FluidName, FluidPointInputOption.Pressure_Enthalpy, refinlet[1].Pressure, refinlet[1].Enthalpy + delH1 * i);

                    Segment.OutletPressure_SI = Segment.Outlet.Pressure * 6894.757293168360883633401242005305184705;
                    Segment.OutletEnthalpy_SI = UnitConversions.ConvertUnits(Segment.Outlet.Enthalpy, Units.IP, Units.SI, UnitType.SpecificEnthalpy);
                    Segment.MassFlow_SI = mdot_r[1];
                    if (i == 0)
                    {
                        Segment.Inlet = Segment.Outlet.CopyOf();
                    }
                    else
                    {
                        Segment.Inlet = Circuit1[Circuit1.Count - 1].Outlet.CopyOf();
                    }
                    Segment.InletPressure_SI = Segment.Inlet.Pressure * 6894.757293168360883633401242005305184705;
                    Segment.InletEnthalpy_SI = UnitConversions.ConvertUnits(Segment.Inlet.Enthalpy, Units.IP, Units.SI, UnitType.SpecificEnthalpy);

                    Circuit1.Add(Segment);
                }
                HX.RefrigerantCircuits.Add(Circuit1);

            }


            // matrix uses the same reverse map, fluid segment i facing refrigerant segment N - i +
            // 1.
            int[,] matrix = new int[2, N_segments + 1];

            double err = 1;
            int count = 1;
            int lst = 40;
            double[] errors = new double[lst+1];
            double L_seg = L_p / N_segments;
            double g_Q = 0;
            for (int i = 0; i < n_circuits; i++)
            {
                for (int j = 1; j < N_segments + 1; j++)
                {
                    matrix[i, j] = N_segments - (j - 1);
                }
            }
            double tol = 1e-005;
            count = 1;

            FluidPoint refSeg = new FluidPoint(refinlet[0].FluidName, FluidPointInputOption.Pressure_Enthalpy, HX.RefrigerantCircuits.Circuit(0).Segment(0).Inlet.Pressure, HX.RefrigerantCircuits.Circuit(0).Segment(0).Inlet.Enthalpy);

            // T_iterate is the largest superheat the fluid inlet allows; superheat_tol keeps the
            // outlet 0.5 degrees below the fluid inlet.
            double T_iterate = 0;
            int superheatIterations = 0;
            bool superHeat_flag = false;
            double superheat_tol = 0.5;
            do
            {
                // Each flow correction restarts the heat passes with a fresh counter and error
                // history, so the final averaging sees only the last set.
                count = 1;
                errors = new double[lst+1];
                g_Q = 0;
                do
                {
                    g_Q = 0;

                    // Calculate subsection point and set outlet conditions
                    int segmentGoal = N_segments;
                    // Pins circuit 0's last segment outlet; temperatures here are IP FluidPoint
                    // values. Superheat is the smaller of the request and the approach, e.g. fluid
                    // at 54 °F and saturation at 40 °F allow 13.5 °F, so a 10 °F request stays 10
                    // and a 15 °F request becomes 13.5.
                    if (HX.RefrigerantCircuits.Count > 0)
                    {
                        HX.RefrigerantCircuits.Circuit(0).QPerCircuit = 0;
                        HeatExchangerRefrigerantSegment RefSeg = HX.RefrigerantCircuits.Circuit(0).Segment(segmentGoal);
                        T_iterate = HX.WaterCircuits.Circuit(0).Segment(1).Inlet.Temperature - RefSeg.Outlet.SaturationTemperature - superheat_tol;

                        // The state is first set by temperature only to read the superheated
                        // specific heat; the outlet enthalpy is then saturated vapor enthalpy plus
                        // that specific heat times the superheat, and the point is rebuilt from
                        // pressure and that enthalpy.
                        RefSeg.Outlet.UpdateConditions(FluidPointInputOption.Pressure_Temperature, RefSeg.Outlet.Pressure, RefSeg.Outlet.SaturationTemperature + Math.Min(T_iterate, superheat[0]));

                        refSeg.UpdateConditions(FluidPointInputOption.Pressure_Quality, RefSeg.Outlet.Pressure, 1);
                        RefSeg.Outlet.UpdateConditions(FluidPointInputOption.Pressure_Enthalpy, RefSeg.Outlet.Pressure, refSeg.Enthalpy + RefSeg.Outlet.SpecificHeat * Math.Min(T_iterate, superheat[0]));
                        RefSeg.OutletEnthalpy_SI = UnitConversions.ConvertUnits(RefSeg.Outlet.Enthalpy, Units.IP, Units.SI, UnitType.SpecificEnthalpy);
                        RefSeg.OutletPressure_SI = UnitConversions.ConvertUnits(RefSeg.Outlet.Pressure, Units.IP, Units.METRIC, UnitType.Pressure);
                        RefSeg.UpdateOutlet();
                    }
                    // Circuit 1 is pinned the same way with superheat[1], so superheat needs two
                    // entries when two circuits are built.
                    if (HX.RefrigerantCircuits.Count > 1)
                    {
                        HX.RefrigerantCircuits.Circuit(1).QPerCircuit = 0;
                        HeatExchangerRefrigerantSegment RefSeg = HX.RefrigerantCircuits.Circuit(1).Segment(segmentGoal);
                        T_iterate = HX.WaterCircuits.Circuit(0).Segment(1).Inlet.Temperature - RefSeg.Outlet.SaturationTemperature - superheat_tol;

                        RefSeg.Outlet.UpdateConditions(FluidPointInputOption.Pressure_Temperature, RefSeg.Outlet.Pressure, RefSeg.Outlet.SaturationTemperature + Math.Min(T_iterate, superheat[1]));

                        refSeg.UpdateConditions(FluidPointInputOption.Pressure_Quality, RefSeg.Outlet.Pressure, 1);
                        RefSeg.Outlet.UpdateConditions(FluidPointInputOption.Pressure_Enthalpy, RefSeg.Outlet.Pressure, refSeg.Enthalpy + RefSeg.Outlet.SpecificHeat * Math.Min(T_iterate, superheat[1]));
                        RefSeg.OutletEnthalpy_SI = UnitConversions.ConvertUnits(RefSeg.Outlet.Enthalpy, Units.IP, Units.SI, UnitType.SpecificEnthalpy);
                        RefSeg.OutletPressure_SI = UnitConversions.ConvertUnits(RefSeg.Outlet.Pressure, Units.IP, Units.METRIC, UnitType.Pressure);
                        RefSeg.UpdateOutlet();
                    }

                    // Fluid goes forward through segments 1 to N while refrigerant segments are
                    // visited from N down to 1, each using the outlet its downstream neighbour has
                    // just set.
                    for (int i = 1; i < N_segments + 1; i++)
                    {
                        double Q_total_seg = 0;

                        HeatExchangerWaterSegment WaterSeg = HX.WaterCircuits.Circuit(0).Segment(i);
                        WaterSeg.Inlet = HX.WaterCircuits.Circuit(0).Segment(i - 1).Outlet.CopyOf();

                        WaterSeg.InletPressure_SI = HX.WaterCircuits.Circuit(0).Segment(i - 1).OutletPressure_SI;
                        WaterSeg.InletTemperature_SI = HX.WaterCircuits.Circuit(0).Segment(i - 1).OutletTemperature_SI;

                        for (int j = 0; j < n_circuits; j++)
                        {
                            HeatExchangerRefrigerantSegment RefSeg = HX.RefrigerantCircuits.Circuit(j).Segment(matrix[j, i]);
                            // InletEnthalpy_SI is first set to the outlet value before UpdateInlet
                            // and the heat call; afterwards it becomes outlet minus Q over flow.
                            RefSeg.InletEnthalpy_SI = RefSeg.OutletEnthalpy_SI;
                            RefSeg.UpdateInlet();

                            BrazedPlate_HX_Segment_Crossflow_RefOutlet(ref RefSeg, ref WaterSeg, De, Beta, A_c_w, phi, R_fi, R_fo, delta_x, k_plate,
                            A_s, As_water, As_ref, A_c_ref, L_p, convection_correction1, convection_correction2);

                            // Negative segment heat is clamped to zero before it reaches the
                            // totals or the enthalpy.
                            if (RefSeg.Q < 0)
                            {
                                RefSeg.Q = 0;
                            }

                            HX.RefrigerantCircuits.Circuit(j).QPerCircuit += RefSeg.Q;

                            Q_total_seg += RefSeg.Q;

                            if (RefSeg.MassFlow_SI == 0)
                            {
                                RefSeg.InletEnthalpy_SI = RefSeg.OutletEnthalpy_SI;
                            }
                            else
                            {
                                RefSeg.InletEnthalpy_SI = RefSeg.OutletEnthalpy_SI - RefSeg.Q / RefSeg.MassFlow_SI;
                            }
                            // The computed inlet becomes the upstream segment's outlet, except at
                            // i = N where the upstream is segment 0, which keeps the given inlet
                            // state for the flow correction.
                            if (i < N_segments) HX.RefrigerantCircuits.Circuit(j).Segment(matrix[j, i] - 1).OutletEnthalpy_SI = RefSeg.InletEnthalpy_SI;
                            HX.RefrigerantCircuits.Circuit(j).Segment(matrix[j, i] - 1).UpdateOutlet();
                        }

                        // This could probably be done in the water circuit class
                        double C_air = UnitConversions.ConvertUnits(HX.WaterCircuits.Circuit(0).Segment(i).Inlet.SpecificHeat, Units.IP, Units.SI, UnitType.SpecificHeat);
                        WaterSeg.OutletTemperature_SI = WaterSeg.InletTemperature_SI - Q_total_seg / WaterSeg.MassFlow_SI / C_air;
                        g_Q += Q_total_seg;

                        double d_diff_press = 0; //assume there is no frictional loss on the fluid, dummy

                        HX.WaterCircuits.Circuit(0).Segment(i).OutletPressure_SI = HX.WaterCircuits.Circuit(0).Segment(i).InletPressure_SI - d_diff_press;

                        HX.WaterCircuits.Circuit(0).Segment(i).Outlet.UpdateConditions(FluidPointInputOption.Pressure_Temperature,
                            UnitConversions.ConvertUnits(HX.WaterCircuits.Circuit(0).Segment(i).OutletPressure_SI, Units.METRIC, Units.IP, UnitType.Pressure),
                            UnitConversions.ConvertUnits(HX.WaterCircuits.Circuit(0).Segment(i).OutletTemperature_SI, Units.SI, Units.IP, UnitType.Temperature));
                    }

                    // Pressure pass in refrigerant order; each segment's outlet pressure is handed
                    // to the next segment's inlet, with the same three-way split at saturated
                    // vapor enthalpy as the other solvers.
                    for (int i = 1; i < N_segments + 1; i++)
                    {
                        for (int j = 0; j < n_circuits; j++)
                        {
                            HeatExchangerRefrigerantSegment RefSeg = HX.RefrigerantCircuits.Circuit(j).Segment(i);

                            refSeg.UpdateConditions(FluidPointInputOption.Pressure_Quality, RefSeg.Inlet.Pressure, 1);
                            double h_ref_sat_new = UnitConversions.ConvertUnits(refSeg.Enthalpy, Units.IP, Units.SI, UnitType.SpecificEnthalpy);
                            int refSegType = 0;
                            double dPdl = 0;

                            refSeg.UpdateConditions(FluidPointInputOption.Pressure_Enthalpy, RefSeg.Inlet.Pressure, RefSeg.Inlet.Enthalpy);

                            if (RefSeg.InletEnthalpy_SI > h_ref_sat_new)
                            {
                                refSegType = 1;
                                dPdl = HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate(RefSeg.MassFlow_SI, A_c_ref, De, L_seg, Beta, phi, refSegType, refSeg);
                            }
                            else if (RefSeg.OutletEnthalpy_SI > h_ref_sat_new)
                            {
                                refSegType = 2;
                                double dPdl_1phase = HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate(RefSeg.MassFlow_SI, A_c_ref, De, L_seg, Beta, phi, refSegType, refSeg);
                                double del_x = (h_ref_sat_new - RefSeg.InletEnthalpy_SI) / (RefSeg.OutletEnthalpy_SI - RefSeg.InletEnthalpy_SI);
                                double h_pressuredrop = del_x * dPdl_1phase; // quality weighted pressure drop
                                double p_sat = RefSeg.InletPressure_SI - h_pressuredrop;
                                double dPdl_L2 = L_seg * (1 - del_x);
                                refSegType = 1;
                                refSeg.UpdateConditions(FluidPointInputOption.Pressure_Quality, p_sat * 0.00014503773773020924, 1);
                                double dPdl_sub = HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate(RefSeg.MassFlow_SI, A_c_ref, De, dPdl_L2, Beta, phi, refSegType, refSeg);
                                dPdl = h_pressuredrop + dPdl_sub;
                            }
                            else   //for fully 2-phased
                            {
                                refSegType = 2;
                                dPdl = HeatExchangerPerformanceEngine.PressureDropDarcyBrazedPlate(RefSeg.MassFlow_SI, A_c_ref, De, L_seg, Beta, phi, refSegType, refSeg);
                            }

                            RefSeg.OutletPressure_SI = RefSeg.InletPressure_SI - dPdl;
                            if (i < N_segments)
                            {
                                HX.RefrigerantCircuits.Circuit(j).Segment(i + 1).InletPressure_SI = RefSeg.OutletPressure_SI;
                            }
                            RefSeg.UpdateOutlet();
                            RefSeg.UpdateInlet();
                        }

                    }

                    // Inner convergence on relative change of total heat, capped at lst - 1 passes
                    // by the break.
                    errors[count] = g_Q;
                    if (count > 1)
                    {
                        err = Math.Abs(errors[count] - errors[count - 1]) / errors[count - 1];
                    }
                    else
                    {
                        err = 1;
                    }
                    if (count >= lst - 1)
                    {
                        break;
                        //maximum iteration steps of 40
                    }
                    count += 1;
                } while (err > tol);

                // Flow correction per circuit: del_h is the rise from segment 1's inlet to segment
                // N's outlet as marched, del_h_ar the rise from the given inlet held in segment 0.
                // When check = 1 - del_h / del_h_ar exceeds 0.001 in size, flows in segments 1 to
                // N are scaled by 1 - check, e.g. 171 marched against 180 required gives check
                // 0.05 and flow times 0.95, so the next round spreads the heat over less flow.
                superHeat_flag = true;
                for (int j = 0; j < n_circuits; j++)
                {

                    HeatExchangerRefrigerantSegment RefSeg1 = HX.RefrigerantCircuits.Circuit(j).Segment(1);
                    HeatExchangerRefrigerantSegment RefSeg2 = HX.RefrigerantCircuits.Circuit(j).Segment(N_segments);
                    HeatExchangerRefrigerantSegment RefSeg3 = HX.RefrigerantCircuits.Circuit(j).Segment(0);

                    // Circuits with zero flow in segment 1 skip the check and never force another
                    // round.
                    if (RefSeg1.MassFlow_SI > 0)
                    {
                        double del_h = RefSeg2.Outlet.Enthalpy - RefSeg1.Inlet.Enthalpy;
                        double del_h_ar = RefSeg2.Outlet.Enthalpy - RefSeg3.Inlet.Enthalpy;
                        double check = 0.001;
                        double del_h_check = 1 - del_h / del_h_ar;
                        double R = Math.Pow((del_h / del_h_ar), 2);
                        R = Math.Min(2, R);
                        R = Math.Max(0.5, R);
                        if (Math.Abs(del_h_check) > check)
                        {
                            superHeat_flag = false;
                            for (int i = 1; i < N_segments + 1; i++)
                            {
                                HX.RefrigerantCircuits.Circuit(j).Segment(i).MassFlow_SI *= 1-del_h_check;
                            }
                        }
                    }
                }

                superheatIterations++;

                // The outer loop throws once more than 50 rounds have run rather than returning an
                // unconverged flow.
                if (superheatIterations > 50)
                {
                    throw new ExceedsIterationLimitsException("Unable to solve brazed plate");
                }
            } while (!superHeat_flag);

            double avg_Q = 0;

            // Averaging uses the error history of the last round only.
            if (err > tol)
            {
                int k = 0;
                for (int i = 0; i < 5; i++)
                {
                    avg_Q = avg_Q + errors[lst - 1 - i];
                    k = i;
                }
                g_Q = avg_Q / (k + 1);
            }
            output.Capacity = g_Q;
            output.PressureLoss_fluid = 0;
            // Outputs are filled for each built circuit; the flow reported is segment 1's, since
            // segment 0's flow is never rescaled.
            for (int i = 0; i < HX.RefrigerantCircuits.Count; i++)
            {
                output.PressureLoss_ref[i] = HX.RefrigerantCircuits.Circuit(i).Segment(0).InletPressure_SI - HX.RefrigerantCircuits.Circuit(i).Segment(N_segments).OutletPressure_SI;
                output.CapacityPerCircuit[i] = HX.RefrigerantCircuits.Circuit(i).QPerCircuit;
                output.mdot_ref[i] = HX.RefrigerantCircuits.Circuit(i).Segment(1).MassFlow_SI;
            }
            output.LeavingFluidTemp = 0;

            return output;
        }//Explicit superheat

        /// <summary>
        /// Sets refSeg.Q for one plate segment from the refrigerant inlet state and the fluid
        /// segment inlet; other segment fields are left for the caller. Single-phase inlets use
        /// counterflow effectiveness with the refrigerant specific heat. Two-phase inlets use
        /// phase-change effectiveness, and when the predicted outlet passes saturated vapor the
        /// heat blends two-phase and single-phase estimates by the share of the rise spent before
        /// saturation. Negative driving differences are clamped to zero.
        /// </summary>
        internal static void BrazedPlate_HX_Segment_Crossflow_RefInlet(ref HeatExchangerRefrigerantSegment refSeg, ref HeatExchangerWaterSegment waterSeg, double De, double Beta, double A_c_w, double phi,
        double R_fi, double R_fo, double delta_x, double k_plate, double A_s, double As_water, double As_ref, double A_c_ref, double L_p, double convection_correction1, double convection_correction2)
        {
            // Working copy for property lookups, so refSeg.Inlet is not changed here.
            FluidPoint ref_in = refSeg.Inlet.CopyOf();

            EffectivenessOutputs results = new EffectivenessOutputs();

            double C_air = UnitConversions.ConvertUnits(waterSeg.Inlet.SpecificHeat, Units.IP, Units.SI, UnitType.SpecificHeat);

            // C_air above is the fluid specific heat. The fluid coefficient is then raised by 0.5
            // % per unit of MassConcentration.
            double h_w = FluidConvectionCorrelations.WannirachchisMethod(waterSeg, De, A_c_w, Beta, phi, convection_correction1);

            // correction for the fluid concentration
            h_w = h_w * (1 + .005 * waterSeg.Inlet.MassConcentration);

            // Vapor-state inlets use the saturation temperature as the driving refrigerant
            // temperature.
            double T_ref_in;
            if (refSeg.Inlet.State == FluidState.Vapor)
            {
                T_ref_in = UnitConversions.ConvertUnits(refSeg.Inlet.SaturationTemperature, Units.IP, Units.SI, UnitType.Temperature);
            }
            else
            {
                T_ref_in = UnitConversions.ConvertUnits(refSeg.Inlet.Temperature, Units.IP, Units.SI, UnitType.Temperature);
            }

            // Single-phase when quality exceeds 0.999 or the state is Liquid; Vapor-state inlets
            // take saturated vapor specific heat.
            if (refSeg.Inlet.Quality > 0.999 || refSeg.Inlet.State == FluidState.Liquid)//condition for single-phased
            {

                if (refSeg.Inlet.State == FluidState.Vapor)
                {
                    ref_in.UpdateConditions(FluidPointInputOption.Pressure_Quality, refSeg.Inlet.Pressure, 1);
                }

                double ref_Cp = UnitConversions.ConvertUnits(ref_in.SpecificHeat, Units.IP, Units.SI, UnitType.SpecificHeat);
                double h_r = FluidConvectionCorrelations.WannirachchisMethod(refSeg, De, A_c_ref, Beta, phi, convection_correction2);

                double U = 1 / (1 / h_r + 1 / h_w + delta_x / k_plate + R_fi + R_fo / As_water);
                if (refSeg.MassFlow_SI > 0)
                {
                    results = HeatExchangerPerformanceEngine.EffectivenessCounterFlow(waterSeg.MassFlow_SI, refSeg.MassFlow_SI, C_air, ref_Cp, U, A_s);
                }
                else
                {
                    results.effectiveness = 0;
                }

                // Maximum heat is Cmin times the fluid-to-refrigerant difference, clamped at zero,
                // then scaled by effectiveness.
                double Q = results.Cmin * (UnitConversions.ConvertUnits(waterSeg.Inlet.Temperature, Units.IP, Units.SI, UnitType.Temperature) - T_ref_in);
                if (Q < 0) Q = 0;
                refSeg.Q = Q * results.effectiveness;
            }
            else
            {
                // Two-phase branch: the coefficient is evaluated at saturated liquid at the inlet
                // pressure.
                ref_in.UpdateConditions(FluidPointInputOption.Pressure_Quality, refSeg.Inlet.Pressure, 0);  //think of it as saturated
                double h_ref_sat = UnitConversions.ConvertUnits(ref_in.Enthalpy, Units.IP, Units.SI, UnitType.SpecificEnthalpy);
                double h_r = HeatExchangerPerformanceEngine.FluidConvectionAyubTwoPhaseRefrigerant(refSeg.MassFlow_SI, De, Beta, ref_in, L_p, A_c_ref, convection_correction2);

                double U = 1 / (1 / h_r + 1 / h_w + delta_x / k_plate + R_fi + R_fo / As_water);
                // Q_trial holds only the phase-change effectiveness; it becomes heat once
                // multiplied by C_min and the temperature difference.
                double Q_trial = HeatExchangerPerformanceEngine.EffectivenessPhaseChange(waterSeg.MassFlow_SI, C_air, refSeg.MassFlow_SI, U, A_s).effectiveness;

                // Still have to determine max capacity
                double C_min;
                // A Subcooled inlet is limited by the smaller capacity rate of fluid or
                // refrigerant; otherwise the fluid rate alone limits.
                if (refSeg.Inlet.State == FluidState.Subcooled)
                {
                    double C_r = UnitConversions.ConvertUnits(refSeg.Inlet.SpecificHeat, Units.IP, Units.SI, UnitType.SpecificHeat);
                    C_min = Math.Min(waterSeg.MassFlow_SI * C_air, refSeg.MassFlow_SI * C_r);
                }
                else
                {
                    C_min = waterSeg.MassFlow_SI * C_air;
                }

                double Q_max = Q_trial * C_min * (UnitConversions.ConvertUnits(waterSeg.Inlet.Temperature, Units.IP, Units.SI, UnitType.Temperature) - T_ref_in);

                if (Q_max < 0) Q_max = 0;

                double h_ref_new;
                // Predicted outlet enthalpy; with no heat or no flow the outlet equals the inlet.
                if (Q_max > 0 && refSeg.MassFlow_SI > 0)
                {
                    h_ref_new = UnitConversions.ConvertUnits(refSeg.Inlet.Enthalpy, Units.IP, Units.SI, UnitType.SpecificEnthalpy) + Q_max / refSeg.MassFlow_SI;
                }
                else
                {
                    h_ref_new = UnitConversions.ConvertUnits(refSeg.Inlet.Enthalpy, Units.IP, Units.SI, UnitType.SpecificEnthalpy);
                }

                ref_in.UpdateConditions(FluidPointInputOption.Pressure_Quality, refSeg.Inlet.Pressure, 1);

                double h_ref_sat_new = UnitConversions.ConvertUnits(ref_in.Enthalpy, Units.IP, Units.SI, UnitType.SpecificEnthalpy);

                if (h_ref_new > h_ref_sat_new)
                {
                    //partial point
                    //if refrigerant cross the saturated line, get the partial point data
                    double h_ref_out_iter = UnitConversions.ConvertUnits(refSeg.Inlet.Enthalpy, Units.IP, Units.SI, UnitType.SpecificEnthalpy);
                    // Share of the predicted rise reached before saturated vapor, e.g. inlet 400,
                    // saturated 410 and predicted 430 kJ/kg give 1/3; that share keeps the
                    // two-phase heat and the rest uses the single-phase estimate.
                    double del_h = (h_ref_sat_new - h_ref_out_iter) / (h_ref_new - h_ref_out_iter);
                    double ref_viscosity = UnitConversions.ConvertUnits(ref_in.Viscosity, Units.IP, Units.METRIC, UnitType.DynamicViscosity);
                    double ref_pr = ref_in.Prandtl;
                    double ref_k = UnitConversions.ConvertUnits(ref_in.Conductivity, Units.IP, Units.SI, UnitType.ThermalConductivity);
                    double ref_Cp = UnitConversions.ConvertUnits(ref_in.SpecificHeat, Units.IP, Units.SI, UnitType.SpecificHeat);

                    h_r = HeatExchangerPerformanceEngine.FluidConvectionWannirachchisMethod(refSeg.MassFlow_SI, De, A_c_ref, ref_viscosity, ref_pr, ref_k, Beta, phi, convection_correction2);
                    U = 1 / (1 / h_r + 1 / h_w + delta_x / k_plate + R_fi + R_fo / As_water);

                    results = HeatExchangerPerformanceEngine.EffectivenessCounterFlow(waterSeg.MassFlow_SI, refSeg.MassFlow_SI, C_air, ref_Cp, U, A_s);

                    double Q_single_ref = results.Cmin * (UnitConversions.ConvertUnits(waterSeg.Inlet.Temperature, Units.IP, Units.SI, UnitType.Temperature) - T_ref_in);
                    if (Q_single_ref < 0) Q_single_ref = 0;
                    double Q_singlephase = results.effectiveness * Q_single_ref;
                    refSeg.Q = Q_max * del_h + (1 - del_h) * Q_singlephase;
                }
                else
                {
                    refSeg.Q = Q_max;
                }
            }
        }

        /// <summary>
        /// Sets refSeg.Q for one plate segment from its outlet state, for the backward march that
        /// starts at a fixed outlet. A Liquid outlet uses counterflow effectiveness and, when that
        /// heat exceeds Q_avail, blends in the phase-change result; Vapor and Subcooled outlets use
        /// phase-change effectiveness only, clamped at zero. For any other outlet state refSeg.Q
        /// keeps its previous value.
        /// </summary>
        internal static void BrazedPlate_HX_Segment_Crossflow_RefOutlet(ref HeatExchangerRefrigerantSegment refSeg, ref HeatExchangerWaterSegment waterSeg, double De, double Beta, double A_c_w, double phi,
        double R_fi, double R_fo, double delta_x, double k_plate, double A_s, double As_water, double As_ref, double A_c_ref, double L_p, double convection_correction1, double convection_correction2)
        {
            FluidPoint ref_out = refSeg.Outlet.CopyOf();

            EffectivenessOutputs results = new EffectivenessOutputs();

            double h_w = FluidConvectionCorrelations.WannirachchisMethod(waterSeg, De, A_c_w, Beta, phi, convection_correction1);

            // correction for the fluid concentration
            h_w = h_w * (1 + .005 * waterSeg.Inlet.MassConcentration);

            // Driving refrigerant temperature comes from the inlet state, the saturation
            // temperature when in the Vapor state.
            double T_ref_new;
            if (refSeg.Inlet.State == FluidState.Vapor)
            {
                T_ref_new = UnitConversions.ConvertUnits(refSeg.Inlet.SaturationTemperature, Units.IP, Units.SI, UnitType.Temperature);
            }
            else
            {
                T_ref_new = UnitConversions.ConvertUnits(refSeg.Inlet.Temperature, Units.IP, Units.SI, UnitType.Temperature);
            }
            double C_air = UnitConversions.ConvertUnits(waterSeg.Inlet.SpecificHeat, Units.IP, Units.SI, UnitType.SpecificHeat);
            double C_r = UnitConversions.ConvertUnits(refSeg.Inlet.SpecificHeat, Units.IP, Units.SI, UnitType.SpecificHeat);

            // Liquid outlet: the saturated vapor point at the outlet pressure gives both the
            // temperature for the maximum heat and the enthalpy for Q_avail.
            if (refSeg.Outlet.State == FluidState.Liquid)//condition for single-phased
            {
                ref_out.UpdateConditions(FluidPointInputOption.Pressure_Quality, refSeg.Outlet.Pressure, 1);  //saturated
                double h_r = FluidConvectionCorrelations.WannirachchisMethod(refSeg, De, A_c_ref, Beta, phi, convection_correction2);
                double U = 1 / (1 / h_r + 1 / h_w + delta_x / k_plate + R_fi + R_fo / As_water);
                if (refSeg.MassFlow_SI > 0)
                {
                    results = HeatExchangerPerformanceEngine.EffectivenessCounterFlow(waterSeg.MassFlow_SI, refSeg.MassFlow_SI, C_air, C_r, U, A_s);
                }
                else
                {
                    results.effectiveness = 0;
                }

                double Q_max = results.Cmin * ((waterSeg.Inlet.Temperature - ref_out.SaturationTemperature) / 1.8);  //temperature difference in IP converted to SI

                // Q_avail is flow times the outlet enthalpy above saturated vapor enthalpy.
                double Q_avail = refSeg.MassFlow_SI * (refSeg.OutletEnthalpy_SI - UnitConversions.ConvertUnits(ref_out.Enthalpy, Units.IP, Units.SI, UnitType.SpecificEnthalpy));

                double Q_single_ref = Q_max * results.effectiveness;

                // If the single-phase heat fits within Q_avail, the segment is solved as
                // single-phase and the method returns.
                if (Q_single_ref <= Q_avail)     //the segment stays single-phased
                {
                    double T_ref_in_iter;

                    if (refSeg.MassFlow_SI > 0 && waterSeg.MassFlow_SI > 0)
                    {
                        double T_w_in_iter = results.effectiveness * results.Cmin * waterSeg.InletTemperature_SI;
                        double T_ref_out_iter = refSeg.MassFlow_SI * C_r * UnitConversions.ConvertUnits(refSeg.Outlet.Temperature, Units.IP, Units.SI, UnitType.Temperature);
                        double C_ref_out_iter = results.effectiveness * results.Cmin;
                        double C_w_out_iter = refSeg.MassFlow_SI * C_r;
                        // Inlet temperature from two balances, Q = eff Cmin (Tw - Tin) and Q = m
                        // cp (Tout - Tin), giving Tin = (eff Cmin Tw - m cp Tout) / (eff Cmin - m
                        // cp). Zero flow on either side uses the outlet temperature instead.
                        T_ref_in_iter = (T_w_in_iter - T_ref_out_iter) / (C_ref_out_iter - C_w_out_iter);
                    }
                    else
                    {
                        T_ref_in_iter = UnitConversions.ConvertUnits(refSeg.Outlet.Temperature, Units.IP, Units.SI, UnitType.Temperature);
                    }
                    // h_w_out_iter is Cmin times the fluid-to-inlet difference, a heat rate that
                    // effectiveness then scales.
                    double h_w_out_iter = results.Cmin * (waterSeg.InletTemperature_SI - T_ref_in_iter);
                    refSeg.Q = results.effectiveness * h_w_out_iter;
                    return;
                }

                //case when cross the saturated line, power is limited by the Q_avail
                ref_out.UpdateConditions(FluidPointInputOption.Pressure_Quality, refSeg.Inlet.Pressure, 0);
                // Crossing case: two-phase coefficient at saturated liquid, then the phase-change
                // effectiveness held in Q_trial times the limiting capacity rate and temperature
                // difference gives Q_total.
                double h_ref_sat = UnitConversions.ConvertUnits(ref_out.Enthalpy, Units.IP, Units.SI, UnitType.SpecificEnthalpy);

                h_r = HeatExchangerPerformanceEngine.FluidConvectionAyubTwoPhaseRefrigerant(refSeg.MassFlow_SI, De, Beta, ref_out, L_p, A_c_ref, convection_correction2);
                U = 1 / (1 / h_r + 1 / h_w + delta_x / k_plate + R_fi + R_fo / As_water);
                double Q_trial = HeatExchangerPerformanceEngine.EffectivenessPhaseChange(waterSeg.MassFlow_SI, C_air, refSeg.MassFlow_SI, U, A_s).effectiveness;

                // Max pow
                double Q_max2;
                if (refSeg.Outlet.State == FluidState.Subcooled)
                {
                    Q_max2 = Math.Min(waterSeg.MassFlow_SI * C_air, refSeg.MassFlow_SI * C_r);
                }
                else
                {
                    Q_max2 = waterSeg.MassFlow_SI * C_air;
                }

                double Q_total = Q_trial * Q_max2 * (UnitConversions.ConvertUnits(waterSeg.Inlet.Temperature, Units.IP, Units.SI, UnitType.Temperature) - T_ref_new);

                // Q_sub is the share of the single-phase heat that Q_avail covers; the remainder
                // uses Q_total, so refSeg.Q = Q_sub * Q_single_ref + (1 - Q_sub) * Q_total.
                double Q_sub = Q_avail / Q_single_ref;

                double Q_liq = 1 - Q_sub;
                refSeg.Q = Q_sub * Q_single_ref + Q_liq * Q_total;
            }
            else if (refSeg.Outlet.State == FluidState.Vapor || refSeg.Outlet.State == FluidState.Subcooled)
            {

                // Vapor or Subcooled outlet: phase-change effectiveness with the fluid rate, or
                // the smaller rate when Subcooled, times the fluid-to-refrigerant difference.
                ref_out.UpdateConditions(FluidPointInputOption.Pressure_Quality, refSeg.Inlet.Pressure, 0);
                double h_ref_sat = UnitConversions.ConvertUnits(ref_out.Enthalpy, Units.IP, Units.SI, UnitType.SpecificEnthalpy);
                double h_r = HeatExchangerPerformanceEngine.FluidConvectionAyubTwoPhaseRefrigerant(refSeg.MassFlow_SI, De, Beta, ref_out, L_p, A_c_ref, convection_correction2);
                double U = 1 / (1 / h_r + 1 / h_w + delta_x / k_plate + R_fi + R_fo / As_water);
                results = HeatExchangerPerformanceEngine.EffectivenessPhaseChange(waterSeg.MassFlow_SI, C_air, refSeg.MassFlow_SI, U, A_s);


                // Max pow
                double Q_max;
                if (refSeg.Outlet.State == FluidState.Subcooled)
                {
                    Q_max = Math.Min(waterSeg.MassFlow_SI * C_air, refSeg.MassFlow_SI * C_r);
                }
                else
                {
                    Q_max = waterSeg.MassFlow_SI * C_air;
                }

                double Q_total = results.effectiveness * Q_max * (UnitConversions.ConvertUnits(waterSeg.Inlet.Temperature, Units.IP, Units.SI, UnitType.Temperature) - T_ref_new);
                double Q_reg = Q_total;
                if (Q_reg < 0) Q_reg = 0;

                refSeg.Q = Q_reg;
            }

        }
        #endregion

        //code only for flooded barrel
        #region Flooded Barrel

        private static CoilOutputs SolveFlooded(double mdot_fluid, FluidPoint fluidinlet, double do_m, double di, double kt, double R_fi, double R_fo, FluidPoint[] refinlet, int n_ref_circuits, double Lt, int n_passes, double qfinal, double h_fg, double convection_correction1, double convection_correction2)
        {
            // Sizes a flooded barrel: bisects the tube count between 10 and 1000, with tol1 and
            // tol2 as the bounds, until effectiveness times maximum heat meets the load qfinal
            // within 0.0001 W or 99 tries pass. More heat than needed moves the upper bound down,
            // less moves the lower bound up. Refrigerant flow is qfinal / h_fg / (1 - quality)
            // with circuit 0's inlet quality, e.g. 10 kW, 200 kJ/kg and quality 0.2 give 0.0625
            // kg/s. The rounded count and that flow are returned.
            CoilOutputs output = new CoilOutputs();

            double tol = 0.0001;
            double tol1 = 10;
            double tol2 = 1000;

            int ctr_max = 100;

            int ctr = 1;

            double Tfluid_diff, N_tubes_calc, mdot_ref;
            double quality = refinlet[0].Quality;
            int x = 0;
            double T_ref_in;
            T_ref_in = UnitConversions.ConvertUnits(refinlet[x].Temperature, Units.IP, Units.SI, UnitType.Temperature);

            double cp_f;
            double fluid_tg;
            cp_f = UnitConversions.ConvertUnits(fluidinlet.SpecificHeat, Units.IP, Units.SI, UnitType.SpecificHeat);
            fluid_tg = UnitConversions.ConvertUnits(fluidinlet.Temperature, Units.IP, Units.SI, UnitType.Temperature);

            do
            {

                // Midpoint of the current bracket; the first try is 505 tubes.
                N_tubes_calc = (tol1 + tol2) / 2;

                // Areas scale with the trial tube count; the flow area spreads the tubes over the
                // passes.
                double A_i = Math.PI * di * N_tubes_calc * Lt;   //"A_i"
                double A_o = Math.PI * do_m * N_tubes_calc * Lt;    //"A_out"
                double A_c = Math.PI * Math.Pow(di, 2) / 4 * N_tubes_calc / n_passes; //"A_c"

                double h_i = HeatExchangerPerformanceEngine.FluidConvectionFloodedBarrelTubeSideGEWAB5_2(mdot_fluid, di, A_c, fluidinlet);
                h_i *= convection_correction1;
                mdot_ref = qfinal / h_fg / (1 - quality);

                // Boiling coefficient from the heat flux qfinal / A_o, so more tubes lower the
                // flux.
                double h_o = HeatExchangerPerformanceEngine.FluidConvectionTwoPhaseFloodedBoilingGEWAB5(qfinal / A_o);
                h_o *= convection_correction2;
                double A_s = (A_o + A_i) / 2;   //"A_s", surface area of the tube, average of inner and outer
                double z = (do_m - di) / 2;    //"z", wall thickness
                // U is referred to the outer area: the bracket sums inner film, wall, outer film
                // and fouling resistances.
                double U = 1 / A_o / (1 / (h_i * A_i) + z / kt / A_s / A_o + 1 / h_o / A_o + R_fi / A_i + R_fo / A_o);
                double effectiveness = HeatExchangerPerformanceEngine.EffectivenessPhaseChange(mdot_fluid, cp_f, mdot_ref, U, A_o).effectiveness;
                double Q_throughair = mdot_fluid * cp_f * (fluid_tg - T_ref_in);
                // A positive mismatch means the trial bundle delivers more than the load.
                Tfluid_diff = effectiveness * Q_throughair - qfinal;
                if (Tfluid_diff > tol)
                {
                    tol2 = N_tubes_calc;
                }
                if (Tfluid_diff < -tol)
                {
                    tol1 = N_tubes_calc;
                }
                ctr = ctr + 1;

            } while (Math.Abs(Tfluid_diff) > tol && ctr < ctr_max);

            output.N_tubes = Convert.ToInt32(Math.Round(N_tubes_calc, 0));
            output.mdot_ref[0] = mdot_ref;

            return output;
        }

        /// <summary>
        /// Flooded barrel with known refrigerant flow: fixed-point iteration on the leaving fluid
        /// temperature. Each pass takes the heat implied by the current guess to set the boiling
        /// coefficient, recomputes U and the phase-change heat, and takes the resulting leaving
        /// temperature as the next guess, until successive guesses differ by less than 0.001 or 99
        /// passes. Only circuit 0's inlet temperature and flow are used. Ac_Tube is the flow area,
        /// AoTube the outer and AiTube the inner surface.
        /// </summary>
        private static CoilOutputs SolveFlooded(double mdot_fluid, FluidPoint fluidinlet, double Ac_Tube, double AoTube, double AiTube, double do_m, double di, double kt, double R_fi, double R_fo, double[] mdot_ref, FluidPoint[] refinlet, int n_ref_circuits, double convection_correction1, double convection_correction2)
        {
            CoilOutputs output = new CoilOutputs();

            int ref_index = 0;
            double leavingFluid_guess = 0.7;

            double T_ref_in = UnitConversions.ConvertUnits(refinlet[ref_index].Temperature, Units.IP, Units.SI, UnitType.Temperature);
            double T_flu_in = UnitConversions.ConvertUnits(fluidinlet.Temperature, Units.IP, Units.SI, UnitType.Temperature);
            double cp_f = UnitConversions.ConvertUnits(fluidinlet.SpecificHeat, Units.IP, Units.SI, UnitType.SpecificHeat);
            // Starting guess lies 70 % of the way from the fluid inlet to the refrigerant
            // temperature, e.g. fluid at 12 and refrigerant at 2 give (12 - 2) * 0.3 + 2 = 5.
            double T_f_eta = (T_flu_in - T_ref_in) * (1 - leavingFluid_guess) + T_ref_in;

            double diff = 0;
            double ERR = 0.001;

            int count = 1;
            double Q = 0;
            // The tube-side coefficient does not depend on the guess, so it is computed once.
            double k_i = HeatExchangerPerformanceEngine.FluidConvectionFloodedBarrelTubeSideGEWAB5_2(mdot_fluid, di, Ac_Tube, fluidinlet);
            k_i *= convection_correction1;

            int ctr_max = 100;

            do
            {
                double Q_total = (T_flu_in - T_f_eta) * mdot_fluid * cp_f;

                double h_o_fog = HeatExchangerPerformanceEngine.FluidConvectionTwoPhaseFloodedBoilingGEWAB5(Q_total / AoTube);
                h_o_fog *= convection_correction2;
                double A_s = (AoTube + AiTube) / 2;
                double z = (do_m - di) / 2;

                double U = 1 / AoTube / (1 / (k_i * AiTube) + z / kt / A_s / AoTube + 1 / h_o_fog / AoTube + R_fi / AiTube + R_fo / AoTube);

                // Heat is effectiveness times the full inlet difference, not the guessed
                // difference.
                Q = HeatExchangerPerformanceEngine.EffectivenessPhaseChange(mdot_fluid, cp_f, mdot_ref[ref_index], U, AoTube).effectiveness * mdot_fluid * cp_f * (T_flu_in - T_ref_in);

                double T_f_res = T_flu_in - Q / mdot_fluid / cp_f;

                diff = Math.Abs(T_f_eta - T_f_res);

                T_f_eta = T_f_res;

                count += 1;

            } while (count < ctr_max && Math.Abs(diff) >= ERR);

            // Capacity and leaving temperature are those of the last pass.
            output.Capacity = Q;

            output.LeavingFluidTemp = T_f_eta;

            return output;

        }
        /// <summary>
        /// Same fixed-point iteration as the known-flow overload, but refrigerant flow follows from
        /// the guessed heat each pass as Q / h_fg, since quality is fixed at zero; flow, leaving
        /// temperature and capacity are returned.
        /// </summary>
        private static CoilOutputs SolveFlooded(double mdot_fluid, FluidPoint fluidinlet, double AcTube, double AoTube, double AiTube, double do_m, double di, double kt, double R_fi, double R_fo, FluidPoint[] refinlet, int ncircuits, double h_fg, double convection_correction1, double convection_correction2)
        {
            CoilOutputs output = new CoilOutputs();

            int refInd = 0;
            double leavingfluidtemperaturetarget = 0.7;

            double T_ref_in = UnitConversions.ConvertUnits(refinlet[refInd].Temperature, Units.IP, Units.SI, UnitType.Temperature);
            double T_in = UnitConversions.ConvertUnits(fluidinlet.Temperature, Units.IP, Units.SI, UnitType.Temperature);
            double cp_f = UnitConversions.ConvertUnits(fluidinlet.SpecificHeat, Units.IP, Units.SI, UnitType.SpecificHeat);
            // Starts 70 % of the way from fluid inlet to refrigerant temperature, as in the
            // known-flow overload.
            double T_out = (T_in - T_ref_in) * (1 - leavingfluidtemperaturetarget) + T_ref_in;
            double quality = 0;
            double mdot_ref;
            double diff = 0;

            double h_i = HeatExchangerPerformanceEngine.FluidConvectionFloodedBarrelTubeSideGEWAB5_2(mdot_fluid, di, AcTube, fluidinlet);
            h_i *= convection_correction1;

            int count_max = 100;
            int count = 1;
            double Q;
            double tol = 0.001;
            do
            {
                double Q_tot = (T_in - T_out) * mdot_fluid * cp_f;
                double h_o = HeatExchangerPerformanceEngine.FluidConvectionTwoPhaseFloodedBoilingGEWAB5(Q_tot / AoTube);
                h_o *= convection_correction2;
                double A_s = (AoTube + AiTube) / 2;
                double z = (do_m - di) / 2;
                double U = 1 / AoTube / (1 / (h_i * AiTube) + z / kt / A_s / AoTube + 1 / h_o / AoTube + R_fi / AiTube + R_fo / AoTube);
                // With quality 0 this is Q_tot / h_fg, e.g. 10 kW over 200 kJ/kg gives 0.05 kg/s.
                mdot_ref = Q_tot / h_fg / (1 - quality);
                Q = HeatExchangerPerformanceEngine.EffectivenessPhaseChange(mdot_fluid, cp_f, mdot_ref, U, AoTube).effectiveness * mdot_fluid * cp_f * (T_in - T_ref_in);
                double T_f_new = T_in - Q / mdot_fluid / cp_f;
                diff = Math.Abs(T_out - T_f_new);
                T_out = T_f_new;
                count = count + 1;

            } while (count < count_max && Math.Abs(diff) >= tol);
            output.mdot_ref[0] = mdot_ref;
            output.LeavingFluidTemp = T_out;
            output.Capacity = Q;

            return output;
        }


        /// <summary>
        /// Finds the refrigerant saturation temperature that delivers the load qfinal at the
        /// requested leaving fluid temperature. It bisects t_out_try between the lower bound
        /// t_out_expected and the leaving fluid temperature, comparing the heat-transfer
        /// effectiveness with the effectiveness the load needs at that candidate, qfinal / (m cp
        /// (Tin - t)). The result is stored in SaturationTemp_F in SI and converted by the caller.
        /// </summary>
        private static CoilOutputs SolveFlooded(double mdot_fluid, FluidPoint fluidinlet, double AcTube, double AoTube, double AiTube, double do_m, double di, double kt, double R_fi, double R_fo, FluidPoint[] refinlet, int ncircuits, double h_fg, double leavingfluidtemperature, double qfinal, double convection_correction1, double convection_correction2)
        {
            CoilOutputs output = new CoilOutputs();
            // Lower end of the bracket: 0.5 in SI temperature units, or 0.5 above the fluid's
            // freezing point for the glycol mixtures.
            double t_out_expected = 0.5;

            if (fluidinlet.FluidName == FluidType.PropyleneGlycol_Water || fluidinlet.FluidName == FluidType.EthyleneGlycol_Water)
            {
                // The fluid solver does not run if the fluid temperature approaches freezing
                t_out_expected = UnitConversions.ConvertUnits(fluidinlet.FreezingTemperature, Units.IP, Units.SI, UnitType.Temperature) + 0.5;
            }

            double cp_f = UnitConversions.ConvertUnits(fluidinlet.SpecificHeat, Units.IP, Units.SI, UnitType.SpecificHeat);
            double T_in = UnitConversions.ConvertUnits(fluidinlet.Temperature, Units.IP, Units.SI, UnitType.Temperature);

            double t_f_out_est = leavingfluidtemperature;
            double quality = refinlet[0].Quality;
            double tol = 0.0001;
            double t_out_try;

            int count_max = 100;
            int count = 1;

            double h_i = HeatExchangerPerformanceEngine.FluidConvectionFloodedBarrelTubeSideGEWAB5_2(mdot_fluid, di, AcTube, fluidinlet);
            h_i *= convection_correction1;

            double mdot_ref = 0;
            double diff = 0;

            do
            {
                // Midpoint of the bracket, e.g. bounds 0.5 and 7 start at 3.75.
                t_out_try = (t_out_expected + t_f_out_est) / 2;

                double h_o = HeatExchangerPerformanceEngine.FluidConvectionTwoPhaseFloodedBoilingGEWAB5(qfinal / AoTube);
                h_o *= convection_correction2;

                double A_s = (AoTube + AiTube) / 2;
                double z = (do_m - di) / 2;

                double U = 1 / AoTube / (1 / (h_i * AiTube) + z / kt / A_s / AoTube + 1 / h_o / AoTube + R_fi / AiTube + R_fo / AoTube);
                mdot_ref = qfinal / h_fg / (1 - quality);

                // Heat flux, refrigerant flow and U do not change between passes, so this
                // effectiveness is the same every pass; only the required effectiveness moves with
                // the candidate.
                double effectiveness = HeatExchangerPerformanceEngine.EffectivenessPhaseChange(mdot_fluid, cp_f, mdot_ref, U, AoTube).effectiveness;

                double Q = mdot_fluid * cp_f * (T_in - t_out_try);

                // Required effectiveness at this candidate; a lower candidate raises the maximum
                // heat and lowers what is required.
                double effectiveness_expected = qfinal / Q;
                diff = effectiveness - effectiveness_expected;

                // Available effectiveness above the required one means the candidate can go
                // higher, so the lower bound rises; below it the upper bound falls.
                if (diff > tol)
                {
                    t_out_expected = t_out_try;
                }
                if (diff < -tol)
                {
                    t_f_out_est = t_out_try;
                }
                count = count + 1;
            } while (count < count_max && Math.Abs(diff) >= tol);

            output.SaturationTemp_F = t_out_try;
            output.mdot_ref[0] = mdot_ref;
            output.Capacity = qfinal;

            return output;
        }

        #endregion



        #region Microchannel

        /// <summary>
        /// Solves the refrigerant circuit pass by pass in series while each pass receives fresh
        /// inlet air. Air is shared by tube count, e.g. passes of 30 and 20 tubes out of 50 get 60
        /// % and 40 %. After each pass the refrigerant loses that pass's pressure drop and capacity
        /// over flow of enthalpy, and the next pass starts from that state. Capacity and pressure
        /// drop add up; the leaving air temperature is the air-flow-weighted mean of the pass
        /// outlets, in SI.
        /// </summary>
        private CoilOutputs SolveAllMicrochannelPasses(double h2, int N_passes, int[] Tubesperpass, int totaltubes, double mdot_ref, double[] A_ix, double L_p, double theta, double F_p, double F_l, double T_d, double L_L, double T_p, double delta_f, double G_air, double[] Ao, double[] Ap, double[] As, double[] Ai, double eta, double k_fin, double tube_height, double Rfi, double Rfo, double mdot_air, double TubeID, double hconst, double tube_length, double ratio, int tubetype, double pconst, double airconst, int n_segments, double tubethickness, FluidPoint refinlet, PsychrometricPoint airinlet, double convection_correction1, double convection_correction2)
        {
            double[] h_out_pass = new double[N_passes];
            double capacity = 0;
            double p_drop = 0;
            double h_out = 0;
            double Tout = 0;

            double p_ref = refinlet.Pressure * 6894.757293168360883633401242005305184705;
            double h_ref = UnitConversions.ConvertUnits(refinlet.Enthalpy, Units.IP, Units.SI, UnitType.SpecificEnthalpy);
            FluidType Refrigrant_type = refinlet.FluidName;

            for (int i = 0; i < N_passes; i++)
            {
                // m_air is this pass's air; G_air stays the whole-coil mass flux.
                double m_air = mdot_air * Tubesperpass[i] / totaltubes;
                int passNum = i + 1;

                CoilOutputs result = Solve1MicrochannelPass(N_passes, Tubesperpass[i], totaltubes, mdot_ref, A_ix[i], L_p, theta, F_p, F_l, T_d, L_L, T_p, delta_f, G_air, Ao[i], Ap[i], As[i], Ai[i], eta, k_fin, tube_height, Rfi, Rfo, m_air, TubeID, passNum, hconst, tube_length, ratio, tubetype, pconst, airconst, n_segments, tubethickness, airinlet, refinlet, h2, convection_correction1, convection_correction2);
                // Enthalpy falls by capacity over flow, so a positive capacity means heat leaving
                // the refrigerant.
                p_ref -= result.PressureLoss_ref[0];
                h_ref -= result.Capacity / mdot_ref;

                refinlet = new FluidPoint(Refrigrant_type, FluidPointInputOption.Pressure_Enthalpy, p_ref * 0.00014503773773020924, UnitConversions.ConvertUnits(h_ref, Units.SI, Units.IP, UnitType.SpecificEnthalpy));
                PsychrometricPoint tempin = new PsychrometricPoint(PsychrometricInputs.DBT_and_HumRat, UnitConversions.ConvertUnits(result.LeavingFluidTemp, Units.SI, Units.IP, UnitType.Temperature), airinlet.HumidityRatio_lbmLBM, airinlet.Altitude_ft);
                h_out_pass[i] = UnitConversions.ConvertUnits(tempin.Enthalpy_btuLBM, Units.IP, Units.SI, UnitType.SpecificEnthalpy);
                capacity += result.Capacity;
                p_drop += result.PressureLoss_ref[0];
                h_out += m_air * h_out_pass[i];
                // Weighting by air flow and dividing by the total below gives the mixed leaving
                // temperature, e.g. 40 on 60 % and 35 on 40 % mix to 38.
                Tout += m_air * result.LeavingFluidTemp;

            }
            h_out /= mdot_air;
            Tout /= mdot_air;
            PsychrometricPoint Out_State = new PsychrometricPoint(PsychrometricInputs.DBT_and_HumRat, UnitConversions.ConvertUnits(Tout, Units.SI, Units.IP, UnitType.Temperature), airinlet.HumidityRatio_lbmLBM, airinlet.Altitude_ft);
            double airTemp = Tout;

            CoilOutputs output = new CoilOutputs { Capacity = capacity, LeavingFluidTemp = airTemp };
            output.PressureLoss_ref[0] = p_drop;

            return output;
        }

        /// <summary>
        /// One microchannel pass split into n_segments along the tube. Refrigerant nodes are
        /// visited from the last segment backward while air temperature is carried forward segment
        /// by segment, with each segment's heat chosen by refrigerant phase and blended where the
        /// segment crosses a saturation boundary. The whole march repeats, with refrigerant
        /// pressures rebuilt from the latest drops, until summed heat changes by less than 1e-4
        /// relative or 20 marches run. Reads Inputs.Angle for the air coefficient.
        /// </summary>
        private CoilOutputs Solve1MicrochannelPass(int N_passes, int Tubesperpass, int n_tubes, double mdot_ref, double A_ix, double L_p, double theta, double F_p, double F_l, double T_d, double L_L, double T_p, double delta_f, double G_air, double Ao_pass, double Ap_pass, double As_pass, double Ai_pass, double eta, double k_fin, double tube_height, double Rfi, double Rfo, double mdot_air, double TubeID, int pass, double hconst, double tube_length, double ratio, int tubetype, double pconst, double airconst, int n_segments, double tubethickness, PsychrometricPoint airinlet, FluidPoint refinlet, double h2, double convection_correction1, double convection_correction2)
        {
            double L = tube_length / n_segments;

            double P_ref = refinlet.Pressure * 6894.757293168360883633401242005305184705;
            // Enthalpy drop this pass takes in the starting profile: the tube share of (inlet -
            // h2), e.g. 430 to 250 kJ/kg with 30 of 50 tubes gives 108 kJ/kg, spread evenly over
            // the segments.
            double h_ref = (UnitConversions.ConvertUnits(refinlet.Enthalpy, Units.IP, Units.SI, UnitType.SpecificEnthalpy) - h2) * Tubesperpass / n_tubes;

            double[] h_ref_sys = new double[n_segments + 1];
            double[] P_ref_sys = new double[n_segments + 1];
            double[] T_air_sys = new double[n_segments + 1];
            double[] P_air_sys = new double[n_segments + 1];

            T_air_sys[0] = UnitConversions.ConvertUnits(airinlet.DryBulb_F, Units.IP, Units.SI, UnitType.Temperature);
            P_air_sys[0] = airinlet.AtmosphericPressure_psia * 6894.757293168360883633401242005305184705;

            h_ref_sys[0] = UnitConversions.ConvertUnits(refinlet.Enthalpy, Units.IP, Units.SI, UnitType.SpecificEnthalpy);
            P_ref_sys[0] = refinlet.Pressure * 6894.757293168360883633401242005305184705;
            double deltah = h_ref / n_segments;

            // Starting profile: enthalpy falls linearly from the inlet and pressure is flat.
            for (int j = 1; j < n_segments + 1; j++)
            {
                h_ref_sys[j] = h_ref_sys[j - 1] - deltah;
                P_ref_sys[j] = P_ref_sys[0];
            }

            // n_count maps march step count to refrigerant segment N - count + 1; that segment's
            // upstream node is n_count - 1.
            int[] n_count = new int[n_segments + 1];
            int[] tac_count = new int[n_segments + 1];
            for (int j = 1; j < n_segments + 1; j++)
            {
                n_count[j] = n_segments - (j - 1);
                tac_count[j] = n_segments - (j - 1);
            }
            // Pass areas split evenly over segments; A_s averages the inner and primary outer
            // areas for the wall term.
            double A_o_unit = Ao_pass / n_segments;
            double A_i_unit = Ai_pass / n_segments;
            double A_p_unit = Ap_pass / n_segments;

            double z = tubethickness;
            double A_s = (A_i_unit + A_p_unit) / 2;

            double[] Q_seg = new double[n_segments + 1];
            double[] DPvec = new double[n_segments + 1];
            double[] quals = new double[n_segments + 1];

            // Air-side coefficient is computed once per pass from the inlet air and scaled by
            // convection_correction1.
            double h_o = HeatExchangerPerformanceEngine.FluidConvectionChangAndWangMicrochannelAirSide(L_p, Inputs.Angle, F_p, F_l, T_d, L_L, T_p, delta_f, G_air, airconst, airinlet);

            h_o *= convection_correction1;

            int n_seg = 1;
            int count_max = 20;
            double[] errors = new double[count_max + 1];
            double tol = 0.0001;
            double err;
            int count;
            // Outer loop: n_seg counts whole marches and also indexes errors, which keeps each
            // march's total heat.
            do
            {
                errors[n_seg] = 0;
                count = 1;

                do
                {
                    int parent = n_count[count] - 1;
                    FluidType Refrigrant_type = refinlet.FluidName;
                    // refinlet is replaced by the state at the upstream node of the current
                    // segment.
                    refinlet = new FluidPoint(Refrigrant_type, FluidPointInputOption.Pressure_Enthalpy, P_ref_sys[parent] * 0.00014503773773020924, UnitConversions.ConvertUnits(h_ref_sys[parent], Units.SI, Units.IP, UnitType.SpecificEnthalpy));
                    double quality = refinlet.Quality;
                    quals[count] = quality;

                    // Single-phase unless in the Vapor state: quality above 0.9999 or below
                    // 0.0001, or the Subcooled or Liquid states.
                    bool singlePhase = refinlet.State != FluidState.Vapor &&
                        (quality > 0.9999 || quality < 0.0001 || refinlet.State == FluidState.Subcooled || refinlet.State == FluidState.Liquid);

                    if (singlePhase)
                    {
                        double h_o_single = HeatExchangerPerformanceEngine.FluidConvectionSinglePhaseRefrigerant(mdot_ref, A_ix, TubeID, hconst, refinlet);
                        h_o_single *= convection_correction2;
                        double U_single = 1 / A_o_unit / (1 / (h_o_single * A_i_unit) + z / k_fin / A_s + 1 / (h_o * eta * A_o_unit) + Rfi / A_i_unit + Rfo / A_o_unit);

                        // Specific heat within 1e-4 of a saturation boundary is taken from that
                        // saturated state; otherwise the local value is used.
                        double cp_ref = -1;
                        if (quality < 1 && quality >= 0.9999)
                        {
                            cp_ref = UnitConversions.ConvertUnits(new FluidPoint(Refrigrant_type, FluidPointInputOption.Pressure_Quality, P_ref_sys[parent] * 0.00014503773773020924, 1).SpecificHeat, Units.IP, Units.SI, UnitType.SpecificHeat);
                        }
                        if (quality > 0 && quality < 0.0001)
                        {
                            cp_ref = UnitConversions.ConvertUnits(new FluidPoint(Refrigrant_type, FluidPointInputOption.Pressure_Quality, P_ref_sys[parent] * 0.00014503773773020924, 0).SpecificHeat, Units.IP, Units.SI, UnitType.SpecificHeat);
                        }
                        if (cp_ref < 0)
                        {
                            cp_ref = UnitConversions.ConvertUnits(refinlet.SpecificHeat, Units.IP, Units.SI, UnitType.SpecificHeat);
                        }

                        EffectivenessOutputs results = HeatExchangerPerformanceEngine.EffectivenessCrossFlowCMaxUnmixed(mdot_air, UnitConversions.ConvertUnits(airinlet.SpecificHeat_btuLBMR, Units.IP, Units.SI, UnitType.SpecificHeat), mdot_ref, cp_ref, U_single, A_o_unit);
                        double T_ref = UnitConversions.ConvertUnits(refinlet.Temperature, Units.IP, Units.SI, UnitType.Temperature);
                        // Positive when the refrigerant is warmer than this segment's incoming
                        // air, so the refrigerant gives heat to the air.
                        double Q_pred = results.effectiveness * results.Cmin * (T_ref - T_air_sys[count - 1]);
                        double c_diff_press = HeatExchangerPerformanceEngine.PressureDropSinglePhaseOhadi(ratio, tubetype, mdot_ref, A_ix, TubeID, L, pconst, refinlet);
                        // Predicted outlet enthalpy, used to check whether the segment reaches the
                        // Vapor state.
                        double h_Q = h_ref_sys[parent] - Q_pred / mdot_ref;
                        FluidPoint satVapor = new FluidPoint(Refrigrant_type, FluidPointInputOption.Pressure_Quality, P_ref_sys[parent] * 0.00014503773773020924, 1);
                        FluidPoint satLiquid = new FluidPoint(Refrigrant_type, FluidPointInputOption.Pressure_Quality, P_ref_sys[parent] * 0.00014503773773020924, 0);
                        double h_sat_vapor = UnitConversions.ConvertUnits(satVapor.Enthalpy, Units.IP, Units.SI, UnitType.SpecificEnthalpy);

                        FluidPoint z2 = new FluidPoint(Refrigrant_type, FluidPointInputOption.Pressure_Enthalpy, P_ref_sys[parent] * 0.00014503773773020924, UnitConversions.ConvertUnits(h_Q, Units.SI, Units.IP, UnitType.SpecificEnthalpy));
                        if (z2.State == FluidState.Vapor)
                        {
                            // qualityKeeped is the share of the segment's drop taken before
                            // reaching saturated vapor enthalpy, e.g. 440 down to 400 with
                            // saturation at 420 gives 0.5; heat and pressure drop blend the
                            // single-phase and two-phase results by it, with two-phase evaluated
                            // at quality 0.9999.
                            double qualityKeeped = (h_ref_sys[parent] - h_sat_vapor) / (h_ref_sys[parent] - h_Q);
                            if (qualityKeeped < 0)
                            {
                                qualityKeeped = 0;
                            }
                            double twoPhaseQuality = 0.9999;
                            FluidPoint twoPhasePoint = new FluidPoint(Refrigrant_type, FluidPointInputOption.Pressure_Quality, P_ref_sys[parent] * 0.00014503773773020924, twoPhaseQuality);
                            double h_o_two = HeatExchangerPerformanceEngine.FluidConvectionTwoPhaseRefShah(mdot_ref, A_ix, TubeID, hconst, twoPhasePoint);
                            h_o_two *= convection_correction2;
                            U_single = 1 / A_o_unit / (1 / (h_o_two * A_i_unit) + z / k_fin / A_s + 1 / (h_o * eta * A_o_unit) + Rfi / A_i_unit + Rfo / A_o_unit);
                            double effectiveness_two = HeatExchangerPerformanceEngine.EffectivenessPhaseChange(mdot_air, UnitConversions.ConvertUnits(airinlet.SpecificHeat_btuLBMR, Units.IP, Units.SI, UnitType.SpecificHeat), mdot_ref, U_single, A_o_unit).effectiveness;
                            T_ref = UnitConversions.ConvertUnits(satVapor.Temperature, Units.IP, Units.SI, UnitType.Temperature);
                            double Q_predtwoph = effectiveness_two * mdot_air * UnitConversions.ConvertUnits(airinlet.SpecificHeat_btuLBMR, Units.IP, Units.SI, UnitType.SpecificHeat) * (T_ref - T_air_sys[count - 1]);
                            double c_diff_press12 = HeatExchangerPerformanceEngine.PressureDropTwoPhaseMicrochannel(mdot_ref, A_ix, TubeID, L, pconst, twoPhasePoint);
                            Q_seg[count] = Q_pred * qualityKeeped + Q_predtwoph * (1 - qualityKeeped);
                            DPvec[n_count[count]] = c_diff_press * qualityKeeped + c_diff_press12 * (1 - qualityKeeped);
                        }
                        else
                        {
                            Q_seg[count] = Q_pred;
                            DPvec[n_count[count]] = c_diff_press;
                        }
                    }
                    else
                    {
                        // Two-phase branch: phase-change effectiveness with the segment air as the
                        // limiting rate, driven by the saturation temperature.
                        double h_o_twoph = HeatExchangerPerformanceEngine.FluidConvectionTwoPhaseRefShah(mdot_ref, A_ix, TubeID, hconst, refinlet);
                        h_o_twoph *= convection_correction2;
                        double U_twoph = 1 / A_o_unit / (1 / (h_o_twoph * A_i_unit) + z / k_fin / A_s + 1 / (h_o * eta * A_o_unit) + Rfi / A_i_unit + Rfo / A_o_unit);
                        double effectiveness1 = HeatExchangerPerformanceEngine.EffectivenessPhaseChange(mdot_air, UnitConversions.ConvertUnits(airinlet.SpecificHeat_btuLBMR, Units.IP, Units.SI, UnitType.SpecificHeat), mdot_ref, U_twoph, A_o_unit).effectiveness;
                        double T_sat = UnitConversions.ConvertUnits(refinlet.SaturationTemperature, Units.IP, Units.SI, UnitType.Temperature);
                        double Q_TwoPh = effectiveness1 * mdot_air * UnitConversions.ConvertUnits(airinlet.SpecificHeat_btuLBMR, Units.IP, Units.SI, UnitType.SpecificHeat) * (T_sat - T_air_sys[count - 1]);
                        double c_diff_press_two = HeatExchangerPerformanceEngine.PressureDropTwoPhaseMicrochannel(mdot_ref, A_ix, TubeID, L, pconst, refinlet);
                        double h_Q = h_ref_sys[parent] - Q_TwoPh / mdot_ref;
                        FluidPoint outPoint = new FluidPoint(Refrigrant_type, FluidPointInputOption.Pressure_Enthalpy, P_ref_sys[parent] * 0.00014503773773020924, UnitConversions.ConvertUnits(h_Q, Units.SI, Units.IP, UnitType.SpecificEnthalpy));
                        // If the segment would leave Subcooled, qualityKeeped is the share before
                        // saturated liquid and the rest uses saturated liquid properties, blended
                        // the same way.
                        if (outPoint.State == FluidState.Subcooled)
                        {
                            outPoint = new FluidPoint(Refrigrant_type, FluidPointInputOption.Pressure_Quality, P_ref_sys[parent] * 0.00014503773773020924, 0);
                            double qualityKeeped = (h_ref_sys[parent] - UnitConversions.ConvertUnits(outPoint.Enthalpy, Units.IP, Units.SI, UnitType.SpecificEnthalpy)) / (h_ref_sys[parent] - h_Q);
                            if (qualityKeeped < 0)
                            {
                                qualityKeeped = 0;
                            }
                            double h_o_single1 = HeatExchangerPerformanceEngine.FluidConvectionSinglePhaseRefrigerant(mdot_ref, A_ix, TubeID, hconst, refinlet);
                            h_o_single1 *= convection_correction2;
                            U_twoph = 1 / A_o_unit / (1 / (h_o_single1 * A_i_unit) + z / k_fin / A_s + 1 / (h_o * eta * A_o_unit) + Rfi / A_i_unit + Rfo / A_o_unit);
                            double cp_f_L = UnitConversions.ConvertUnits(outPoint.SpecificHeat, Units.IP, Units.SI, UnitType.SpecificHeat);
                            EffectivenessOutputs result = new EffectivenessOutputs();
                            result = HeatExchangerPerformanceEngine.EffectivenessCrossFlowCMaxUnmixed(mdot_air, UnitConversions.ConvertUnits(airinlet.SpecificHeat_btuLBMR, Units.IP, Units.SI, UnitType.SpecificHeat), mdot_ref, cp_f_L, U_twoph, A_o_unit);
                            T_sat = UnitConversions.ConvertUnits(refinlet.Temperature, Units.IP, Units.SI, UnitType.Temperature);
                            double Q_predt = result.effectiveness * result.Cmin * (T_sat - T_air_sys[count - 1]);
                            Q_seg[count] = Q_TwoPh * qualityKeeped + Q_predt * (1 - qualityKeeped);
                            double c_diff_press1 = HeatExchangerPerformanceEngine.PressureDropSinglePhaseOhadi(ratio, tubetype, mdot_ref, A_ix, TubeID, L, pconst, outPoint);
                            DPvec[n_count[count]] = c_diff_press_two * qualityKeeped + c_diff_press1 * (1 - qualityKeeped);
                        }
                        else
                        {
                            Q_seg[count] = Q_TwoPh;
                            DPvec[n_count[count]] = c_diff_press_two;
                        }
                    }
                    // Air warms by segment heat over m cp; air pressure is held constant.
                    T_air_sys[count] = T_air_sys[count - 1] + Q_seg[count] / mdot_air / UnitConversions.ConvertUnits(airinlet.SpecificHeat_btuLBMR, Units.IP, Units.SI, UnitType.SpecificHeat);
                    double h_c_m = 0;
                    P_air_sys[count] = P_air_sys[count - 1] - h_c_m;
                    // The downstream refrigerant node loses the segment heat over flow; the next
                    // march reads these values.
                    h_ref_sys[n_count[count]] = h_ref_sys[n_count[count] - 1] - Q_seg[count] / mdot_ref;
                    count += 1;

                } while (count < n_segments + 1);
                count = 1;

                do
                {
                    // Pressures are rebuilt in node order from the drops stored per refrigerant
                    // segment, and the march's heat is summed.
                    P_ref_sys[count] = P_ref_sys[count - 1] - DPvec[count];
                    errors[n_seg] += Q_seg[count];
                    count += 1;
                } while (count < n_segments + 1);

                // Relative change against the previous march; the first march forces err = 1.
                if (n_seg > 1)
                {
                    err = Math.Abs(errors[n_seg] - errors[n_seg - 1]) / errors[n_seg];
                }
                else
                {
                    err = 1;
                }
                n_seg += 1;
            } while (n_seg < count_max + 1 && Math.Abs(err) > tol);


            // Capacity is the last march's total, pressure loss is inlet minus last node, and
            // leaving air is the final air node.
            CoilOutputs output = new CoilOutputs { Capacity = errors[n_seg - 1] };
            output.PressureLoss_ref[0] = P_ref - P_ref_sys[n_segments];
            output.LeavingFluidTemp = T_air_sys[n_segments];
            return output;

        }

        /// <summary>
        /// Segmented shell-and-tube model: shell fluid crosses tube-side refrigerant circuits.
        /// matrix lists, in shell-fluid order, which refrigerant segment each shell segment meets,
        /// and inverse is its reverse map. Types 3 and 4 solve each circuit in turn in the outer
        /// loop, the others in one sweep. Each sweep fixes heat per segment from the current
        /// refrigerant profile and updates it, and iteration stops after at least 8 sweeps once
        /// total heat changes by less than 1e-5 relative, or after 20.
        /// </summary>
        private static CoilOutputs SolveSegmentedStandardBarrel(int N_segments, FluidPoint[] refinlet, double[] h2in, double mdot_shell, double[] mdot_tube, FluidPoint fluidinlet, double R_fo, double R_fi, double[] AiTube, double[] AoTube, double[] AcTube_input, double di, double De, double AcShell, double do_m, double kt, double Lt, double L_seg, int circuitType, double epsilon_tube, double water_correction, double refrigerant_correction)
        {
            // Circuit count from the type: 1 for types 1 and 2, 2 for 3 to 5, 3 for 6 and 7.
            int n_circuits = GetNCircuits(circuitType);

            double A_c = 0;  // Tube side flow area, set per circuit for circuit types 5 to 7

            //Refrigerant Pressure
            double[] p_ref_in = new double[n_circuits];
            double[] h_e_in = new double[n_circuits];

            // Null inlets give zero pressure and enthalpy for that circuit.
            for (int i = 0; i < n_circuits; i++)
            {
                if (refinlet[i] != null)
                {
                    p_ref_in[i] = refinlet[i].Pressure * 6894.757293168360883633401242005305184705;
                    h_e_in[i] = UnitConversions.ConvertUnits(refinlet[i].Enthalpy, Units.IP, Units.SI, UnitType.SpecificEnthalpy);
                }
                else
                {
                    p_ref_in[i] = 0;
                    h_e_in[i] = 0;
                }
            }

            // matrix[s] names the refrigerant segment met by shell segment s; inverse goes the
            // other way. Types 5 to 7 hold two or three circuits' segments end to end, so the maps
            // grow to 2N or 3N.
            int[] matrix = new int[N_segments + 1];
            int[] inverse = new int[N_segments + 1];

            if (circuitType == 5)
            {
                Array.Resize(ref matrix, 2 * N_segments + 1);
                Array.Resize(ref inverse, 2 * N_segments + 1);
            }

            if (circuitType == 6 || circuitType == 7)
            {
                Array.Resize(ref matrix, 3 * N_segments + 1);
                Array.Resize(ref inverse, 3 * N_segments + 1);
            }

            // For types above 1 each segment sees half the shell flow as its capacity rate.
            double Q_ctp;
            if (circuitType > 1) { Q_ctp = mdot_shell / 2; }
            else { Q_ctp = mdot_shell; }

            // Types 1 to 3 build the map in groups of three. For N = 6 the loop gives 6, 1, 2, 5,
            // 4, 3: shell segment 1 meets refrigerant segment 6, shell segment 2 meets 1, and so
            // on.
            if (circuitType < 4)
            {
                int count1 = 1;
                int countctr = -1;
                int divideby3 = 0;
                int doit = 0;
                int thr = 0;
                int in1 = 0;
                do
                {
                    countctr = countctr + 1;
                    if (countctr > 2) { countctr = -1; }
                    if (countctr > 0) { doit = 1; thr = 0; divideby3 = divideby3 + 1; }
                    else { thr = 1; doit = 0; }
                    if (count1 > 2)
                    {
                        in1 = matrix[count1 - 2];
                    }
                    else
                    {
                        in1 = 0;
                    }
                    matrix[count1] = N_segments - N_segments * doit + divideby3 * doit - in1 * thr;
                    count1 = count1 + 1;
                } while (count1 <= N_segments);
                // Type 2 then replaces the second half with the first half's values read backward,
                // so N = 6 becomes 6, 1, 2, 3, 4, 5.
                if (circuitType == 2)
                {
                    int[] count2 = new int[N_segments + 1];
                    for (count1 = 1; count1 < N_segments + 1; count1++)
                    {
                        count2[count1] = matrix[count1];
                    }
                    for (count1 = 1; count1 < N_segments / 2 + 1; count1++)
                    {
                        matrix[N_segments / 2 + count1] = count2[N_segments - count1 + 1];
                    }
                }
            } // circuitType < 4

            // Type 4 builds inverse by stepping from 4 with alternating increments in each quarter
            // of the segments, then fills matrix by searching inverse for each segment number.
            if (circuitType == 4)
            {
                int count1;
                inverse[1] = 4;
                count1 = 2;
                int d = 1;
                do
                {
                    inverse[count1] = inverse[count1 - 1] + d;
                    if (d == 1) { d = 7; }
                    else { d = 1; }
                    count1 = count1 + 1;
                } while (count1 <= N_segments / 4);

                count1 = N_segments / 4 + 1;
                inverse[count1] = inverse[count1 - 1] + 1;
                count1 = count1 + 1;
                d = -3;

                do
                {
                    inverse[count1] = inverse[count1 - 1] + d;
                    if (d == -3) { d = -5; }
                    else { d = -3; }
                    count1 = count1 + 1;
                } while (count1 <= N_segments / 2);

                count1 = N_segments / 2 + 1;
                inverse[count1] = inverse[count1 - 1] - 1;
                count1 = count1 + 1;
                
                d = 5;
                do
                {
                    inverse[count1] = inverse[count1 - 1] + d;
                    if (d == 5) { d = 3; }
                    else { d = 5; }
                    count1 = count1 + 1;
                } while (count1 <= N_segments * 3 / 4);

                count1 = N_segments * 3 / 4 + 1;
                inverse[count1] = inverse[count1 - 1] + 1;

                for (count1 = 1; count1 <= N_segments; count1++)
                {
                    for (int count2 = 1; count2 <= N_segments; count2++)
                    {
                        if (inverse[count2] == count1)
                        {
                            matrix[count1] = count2;
                        }
                    }
                }
            }//"circuit 4"

            // Type 5 maps 2N shell segments onto both circuits. The first half mixes segments of
            // the two circuits, e.g. N = 6 gives 6, 7, 8, 5, 4, 9; the second half follows its own
            // stepping, and inverse is filled by reverse search.
            if (circuitType == 5)
            {
                int count1 = 1;
                int countctr = -1;
                int divideby3 = 0;
                int doit = 0;
                int thr = 0;
                int in1 = 0;
                do
                {
                    countctr = countctr + 1;
                    if (countctr > 2) { countctr = -1; }
                    if (countctr > 0) { doit = 1; thr = 0; divideby3 = divideby3 + 1; }
                    else { thr = 1; doit = 0; }

                    if (count1 > 2)
                    {
                        in1 = matrix[count1 - 2];
                    }
                    else
                    {
                        in1 = 0;
                    }
                    if (count1 == 1)
                    {
                        thr = 0;
                    }
                    matrix[count1] = N_segments + N_segments * thr + divideby3 * doit - in1 * thr;

                    count1 = count1 + 1;
                } while (count1 <= N_segments);

                divideby3 = 0;
                int zeros = 0;
                countctr = -1;
                count1 = N_segments + 1;
                do
                {
                    countctr = countctr + 1;
                    if (countctr > 2) { countctr = -1; }

                    if (countctr > 0) { doit = 1; thr = 0; divideby3 = divideby3 + 1; }
                    else { thr = 1; doit = 0; zeros++; }
                    if (count1 == 1)
                    {
                        thr = 0;
                    }

                    matrix[count1] = 2 * N_segments - N_segments * 2 * thr - divideby3 * doit + zeros * thr + doit;
                    count1 = count1 + 1;
                } while (count1 <= 2 * N_segments);

                //inverse
                for (count1 = 1; count1 <= 2 * N_segments; count1++)
                {
                    for (int count2 = 1; count2 <= 2 * N_segments; count2++)
                    {
                        if (matrix[count2] == count1)
                        {
                            inverse[count1] = count2;
                        }
                    }
                }
            }

            if (circuitType == 6 || circuitType == 7)
            {
                int configuration = 2;
                // Types 6 and 7 take the three-circuit table and invert it into matrix.
                inverse = ThreeCircuitMatrix(N_segments, configuration);

                for (int count1 = 1; count1 <= 3 * N_segments; count1++)
                {
                    for (int count2 = 1; count2 <= 3 * N_segments; count2++)
                    {
                        if (inverse[count2] == count1)
                        {
                            matrix[count1] = count2;
                        }
                    }
                }
            }//circuit 6 or 7

            // Node arrays: N + 1 for one circuit, or two or three blocks of N plus one inlet slot
            // per extra circuit, e.g. type 5 with N = 6 needs 14 entries, the second circuit's
            // inlet at index 13.
            int flume = N_segments + 1;
            if (circuitType == 5)
            {
                flume = N_segments * 2 + 2;
            }
            if (circuitType == 6 || circuitType == 7)
            {
                flume = N_segments * 3 + 3;
            }

            double[] h_e_sys = new double[flume];
            double[] p_ref_sys = new double[flume];
            double[] T_ref_sys = new double[flume];
            double[] T_w_sys = new double[flume];
            double[] P_w_sys = new double[flume];

            double Q_pass = 0;
            double m_dot_tube_1 = 0;
            double P_inlet = 0;
            double h_inlet = 0;
            double h_outlet = 0;
            int end_index = 1;

            // Types 1 and 2 take circuit 0 once; types 3 and 4 take each circuit from the outer
            // loop; types 5 to 7 read all inlets inside the loop.
            if (circuitType == 1 || circuitType == 2)
            {
                m_dot_tube_1 = mdot_tube[0];
                P_inlet = p_ref_in[0];
                h_inlet = h_e_in[0];
                h_outlet = h2in[0];
                end_index = 1;
            }
            if (circuitType == 3 || circuitType == 4)
            {
                end_index = 2;
            }
            if (circuitType == 5 || circuitType == 6 || circuitType == 7)
            {
                end_index = 1;
            }

            // One slot per outer pass, 1-based.
            double[] Q_per_pass = new double[end_index + 1];
            double[] dp_per_pass = new double[end_index + 1];
            double[] Q_seg_sys = new double[flume];
            int count = 1;
            // The outer loop runs once, or once per circuit for types 3 and 4, reusing the same
            // node arrays.
            do
            {
                if (end_index > 1)
                {
                    m_dot_tube_1 = mdot_tube[count - 1];
                    P_inlet = p_ref_in[count - 1];
                    h_inlet = h_e_in[count - 1];
                    h_outlet = h2in[count - 1];
                }

                double h_inlet2 = 0;
                double h_inlet3 = 0;
                double h_outlet2 = 0;
                double h_outlet3 = 0;
                double P_inlet2 = 0;
                double P_inlet3 = 0;

                if (circuitType < 5)
                {
                    h_e_sys[0] = h_inlet;
                    p_ref_sys[0] = P_inlet;
                }
                if (circuitType == 5)
                {
                    h_inlet = h_e_in[0];
                    h_inlet2 = h_e_in[1];
                    h_outlet = h2in[0];
                    h_outlet2 = h2in[1];
                    P_inlet = p_ref_in[0];
                    P_inlet2 = p_ref_in[1];

                    h_e_sys[0] = h_inlet;
                    p_ref_sys[0] = P_inlet;

                    // The second circuit's inlet lives in the extra slot after the blocks; for
                    // types 6 and 7 the third circuit's is in the next slot.
                    h_e_sys[N_segments * 2 + 1] = h_inlet2;
                    p_ref_sys[N_segments * 2 + 1] = P_inlet2;
                }
                if (circuitType == 6 || circuitType == 7)
                {
                    h_inlet = h_e_in[0];
                    h_inlet2 = h_e_in[1];
                    h_inlet3 = h_e_in[2];
                    h_outlet = h2in[0];
                    h_outlet2 = h2in[1];
                    h_outlet3 = h2in[2];
                    P_inlet = p_ref_in[0];
                    P_inlet2 = p_ref_in[1];
                    P_inlet3 = p_ref_in[2];

                    h_e_sys[0] = h_inlet;
                    p_ref_sys[0] = P_inlet;

                    h_e_sys[N_segments * 3 + 1] = h_inlet2;
                    h_e_sys[N_segments * 3 + 2] = h_inlet3;

                    p_ref_sys[N_segments * 3 + 1] = P_inlet2;
                    p_ref_sys[N_segments * 3 + 2] = P_inlet3;
                }

                // First block: linear enthalpy profile from inlet toward outlet at flat inlet
                // pressure; the second and third blocks do the same for the other circuits.
                int count1 = 1;
                double h_ref_sat = 0;

                // 1st Loop
                do
                {
                    if (count1 > 1)
                    {
                        h_e_sys[count1] = (h_outlet - h_inlet) / N_segments + h_e_sys[count1 - 1];
                    }
                    else
                    {
                        h_e_sys[count1] = (h_outlet - h_inlet) / N_segments + h_inlet;
                    }

                    p_ref_sys[count1] = P_inlet;
                    count1 = count1 + 1;
                } while (count1 < N_segments + 1);

                //Second Loop
                if (circuitType >= 5)
                {
                    do
                    {
                        if (count1 > N_segments + 1)
                        {
                            h_e_sys[count1] = (h_outlet2 - h_inlet2) / N_segments + h_e_sys[count1 - 1];
                        }
                        else
                        {
                            h_e_sys[count1] = (h_outlet2 - h_inlet2) / N_segments + h_inlet2;
                        }
                        p_ref_sys[count1] = P_inlet2;
                        count1 = count1 + 1;
                    } while (count1 < N_segments * 2 + 1);
                }

                //Third Loop
                if (circuitType == 6 || circuitType == 7)
                {
                    do
                    {
                        if (count1 > N_segments * 2 + 1)
                        {
                            h_e_sys[count1] = (h_outlet3 - h_inlet3) / N_segments + h_e_sys[count1 - 1];
                        }
                        else
                        {
                            h_e_sys[count1] = (h_outlet3 - h_inlet3) / N_segments + h_inlet3;
                        }
                        p_ref_sys[count1] = P_inlet3;
                        count1 = count1 + 1;
                    } while (count1 < N_segments * 3 + 1);
                }


                // n_sub sub-steps per segment, here 1, so each sub-step spans the whole segment
                // length and area.
                int n_sub = 1;
                double deltaL = L_seg / n_sub;
                double wall = (do_m - di) / 2;
                double A_i_seg = 0;
                double A_o_seg = 0;
                double A_i_sub = 0;
                double A_o_sub = 0;
                double A_wall = 0;
                double R_wall = 0;

                // Shell node 0 is the fluid inlet.
                T_w_sys[0] = UnitConversions.ConvertUnits(fluidinlet.Temperature, Units.IP, Units.SI, UnitType.Temperature);
                P_w_sys[0] = fluidinlet.Pressure * 6894.757293168360883633401242005305184705;

                double[] errors = new double[100];
                double err = 1;
                int iter = 1;
                int hh;
                // Between 8 and 20 sweeps; a converged sweep stops the loop only after the 8th.
                int min_iter = 8;
                int max_iter = 20;

                // Iteration loop
                do
                {
                    // Type 2 alternates lowIndex and highIndex, visiting shell segments 1, N/2 +
                    // 1, 2, N/2 + 2 and so on, e.g. 1, 4, 2, 5, 3, 6 for N = 6; answ stops it when
                    // either half runs out. N_segments must be even.
                    int toggle = 0;
                    int answ = 0;
                    int lowIndex = 1;
                    int highIndex = N_segments / 2;
                    int pass_ctr = 1;
                    count1 = 1;
                    double Q_sum = 0;
                    double[] q_seg = new double[flume];
                    double[] DP_tubeside = new double[flume];
                    int lastSegment = N_segments;
                    if (circuitType == 5)
                    {
                        lastSegment = N_segments * 2;
                    }
                    if (circuitType == 6 || circuitType == 7)
                    {
                        lastSegment = N_segments * 3;
                    }

                    do
                    {
                        double T_w_in = 0;
                        double P_w_in = 0;
                        // Surface per segment and wall resistance; for types 5 to 7 areas and flow
                        // area come from the circuit that owns the mapped refrigerant segment.
                        if (circuitType <= 4)
                        {
                            A_i_seg = AiTube[0] / N_segments;
                            A_o_seg = AoTube[0] / N_segments;
                            A_i_sub = A_i_seg / n_sub;
                            A_o_sub = A_o_seg / n_sub;
                            A_wall = (A_o_seg + A_i_seg) / 2;
                            R_wall = wall / kt / A_wall / A_o_sub;
                        }
                        else if (circuitType == 5 || circuitType == 6 || circuitType == 7)
                        {
                            if (matrix[count1] <= N_segments)
                            {
                                A_i_seg = AiTube[0] / N_segments;
                                A_o_seg = AoTube[0] / N_segments;
                                A_c = AcTube_input[0];
                            }
                            else if (matrix[count1] > N_segments && matrix[count1] < N_segments * 2 + 1)
                            {
                                A_i_seg = AiTube[1] / N_segments;
                                A_o_seg = AoTube[1] / N_segments;
                                A_c = AcTube_input[1];
                            }
                            else if (matrix[count1] > N_segments * 2 && matrix[count1] < N_segments * 3 + 1)
                            {
                                A_i_seg = AiTube[2] / N_segments;
                                A_o_seg = AoTube[2] / N_segments;
                                A_c = AcTube_input[2];
                            }
                            A_i_sub = A_i_seg / n_sub;
                            A_o_sub = A_o_seg / n_sub;
                            A_wall = (A_o_seg + A_i_seg) / 2;
                            R_wall = wall / kt / A_wall / A_o_sub;
                        }

                        // Shell inlet temperature of a segment is the previous shell node, except
                        // where a second fluid stream restarts from the inlet: at N/2 + 1 for type
                        // 2, N + 1 for type 5 and 3N/2 + 1 for types 6 and 7.
                        if (circuitType == 2)
                        {
                            if (count1 == N_segments / 2 + 1)
                            {
                                T_w_in = T_w_sys[0];
                                P_w_in = P_w_sys[0];
                            }
                            else
                            {
                                T_w_in = T_w_sys[count1 - 1];
                                P_w_in = P_w_sys[count1 - 1];
                            }
                        }
                        else
                        {
                            T_w_in = T_w_sys[count1 - 1];
                            P_w_in = P_w_sys[count1 - 1];
                        }
                        if (circuitType == 5)
                        {
                            if (count1 == N_segments + 1)
                            {
                                T_w_in = T_w_sys[0];
                                P_w_in = P_w_sys[0];
                            }
                            else
                            {
                                T_w_in = T_w_sys[count1 - 1];
                                P_w_in = P_w_sys[count1 - 1];
                            }
                        }
                        if (circuitType == 6 || circuitType == 7)
                        {
                            if (count1 == N_segments * 3 / 2 + 1)
                            {
                                T_w_in = T_w_sys[0];
                                P_w_in = P_w_sys[0];
                            }
                            else
                            {
                                T_w_in = T_w_sys[count1 - 1];
                                P_w_in = P_w_sys[count1 - 1];
                            }
                        }

                        // hh is the refrigerant node upstream of the mapped segment; the first
                        // segment of the second or third circuit reads its inlet from the extra
                        // slots instead of the previous circuit's last node.
                        if (circuitType == 5)
                        {
                            if (matrix[count1] == N_segments + 1)
                            {
                                hh = N_segments * 2 + 1;
                            }
                            else
                            {
                                hh = matrix[count1] - 1;
                            }
                        }
                        else
                        {
                            hh = matrix[count1] - 1;
                        }

                        if (circuitType == 6 || circuitType == 7)
                        {
                            if (matrix[count1] == N_segments + 1)
                            {
                                hh = N_segments * 3 + 1;
                            }
                            if (matrix[count1] == N_segments * 2 + 1)
                            {
                                hh = N_segments * 3 + 2;
                            }
                        }

                        // For multi-circuit types the tube-side flow follows the circuit owning
                        // the mapped segment.
                        if (circuitType == 5)
                        {
                            if (matrix[count1] > N_segments)
                            {
                                m_dot_tube_1 = mdot_tube[1];
                            }
                            else
                            {
                                m_dot_tube_1 = mdot_tube[0];
                            }
                        }
                        if (circuitType == 6 || circuitType == 7)
                        {
                            if (matrix[count1] > N_segments * 2)
                            {
                                m_dot_tube_1 = mdot_tube[2];
                            }
                            else if (matrix[count1] > N_segments)
                            {
                                m_dot_tube_1 = mdot_tube[1];
                            }
                            else
                            {
                                m_dot_tube_1 = mdot_tube[0];
                            }
                        }

                        FluidType ref_type = refinlet[0].FluidName;
                        // Refrigerant state at the upstream node selects the single- or two-phase
                        // path.
                        FluidPoint refP = new FluidPoint(ref_type, FluidPointInputOption.Pressure_Enthalpy, p_ref_sys[hh] * 0.00014503773773020924, UnitConversions.ConvertUnits(h_e_sys[hh], Units.SI, Units.IP, UnitType.SpecificEnthalpy));
                        double ref_quality = refP.Quality;

                        FluidPoint fluidSeg = fluidinlet.CopyOf();
                        fluidSeg.UpdateConditions(FluidPointInputOption.Pressure_Temperature, P_w_in * 0.00014503773773020924, UnitConversions.ConvertUnits(T_w_in, Units.SI, Units.IP, UnitType.Temperature));
                        double cp_w = UnitConversions.ConvertUnits(fluidSeg.SpecificHeat, Units.IP, Units.SI, UnitType.SpecificHeat);
                        double mu_w = UnitConversions.ConvertUnits(fluidSeg.Viscosity, Units.IP, Units.METRIC, UnitType.DynamicViscosity);
                        double Pr_w = fluidSeg.Prandtl;
                        double k_w = UnitConversions.ConvertUnits(fluidSeg.Conductivity, Units.IP, Units.SI, UnitType.ThermalConductivity);
                        // Segments without tube-side flow transfer nothing.
                        if (m_dot_tube_1 > 0)
                        {
                            //! calculate area of tube bundle (pi / 4)
                            double A_t = AcShell * 0.7853981633974483;
                            // The sub-step march starts from the upstream node's pressure and
                            // enthalpy and the shell segment's inlet temperature.
                            double P_ref = p_ref_sys[hh];
                            double h_ref = h_e_sys[hh];
                            double T_w = T_w_in;
                            q_seg[count1] = 0;

                            int seg = matrix[count1];
                            DP_tubeside[seg] = 0;
                            // Shell-side coefficient for the segment from the fluid properties at
                            // its inlet.
                            double h_inwall = HeatExchangerPerformanceEngine.FluidConvectionShellSideSinglePhase(De, A_t, mdot_shell, mu_w, Pr_w, k_w, water_correction);

                            // Single-phase when quality exceeds 0.99999 or the state is Liquid.
                            if (ref_quality > 0.99999 || refP.State == FluidState.Liquid)
                            {
                                //Single Phase
                                int count2 = 1;
                                double[] q_loop = new double[n_sub + 1];
                                do
                                {
                                    FluidPoint refSub = new FluidPoint(ref_type, FluidPointInputOption.Pressure_Enthalpy, P_ref * 0.00014503773773020924, UnitConversions.ConvertUnits(h_ref, Units.SI, Units.IP, UnitType.SpecificEnthalpy));

                                    double h_i = HeatExchangerPerformanceEngine.FluidConvectionSinglePhaseRefrigerant(m_dot_tube_1, A_c, di, 1, refSub);
                                    h_i *= refrigerant_correction;
                                    double U = 1 / A_o_sub / (1 / (h_i * A_i_sub) + R_wall + 1 / (h_inwall * A_o_sub) + R_fi / A_i_sub + R_fo / A_o_sub);
                                    double cp_ref = 0;
                                    // For quality strictly between 0 and 1, saturated vapor
                                    // specific heat is used; otherwise the local value.
                                    if (ref_quality < 1 && ref_quality > 0)
                                    {
                                        cp_ref = UnitConversions.ConvertUnits(new FluidPoint(ref_type, FluidPointInputOption.Pressure_Quality, P_ref * 0.00014503773773020924, 1).SpecificHeat, Units.IP, Units.SI, UnitType.SpecificHeat);
                                    }
                                    else
                                    {
                                        cp_ref = UnitConversions.ConvertUnits(refSub.SpecificHeat, Units.IP, Units.SI, UnitType.SpecificHeat);
                                    }

                                    // Cross-flow effectiveness with the half shell flow on one
                                    // side and the tube flow on the other.
                                    EffectivenessOutputs results = HeatExchangerPerformanceEngine.EffectivenessCrossFlowCMaxUnmixed(Q_ctp, cp_w, m_dot_tube_1, cp_ref, U, A_o_sub);

                                    double T_ref = UnitConversions.ConvertUnits(refSub.Temperature, Units.IP, Units.SI, UnitType.Temperature);

                                    // Heat follows the sign of fluid minus refrigerant
                                    // temperature: a colder refrigerant takes at least 0.01 W, a
                                    // warmer one gives at most zero, equal temperatures give zero.
                                    if (T_ref < T_w)
                                    {
                                        q_loop[count2] = results.effectiveness * results.Cmin * (T_w - T_ref);
                                        if (q_loop[count2] < 0)
                                        {
                                            q_loop[count2] = 0.01;
                                        }

                                    }
                                    else if (T_ref == T_w)
                                    {
                                        q_loop[count2] = 0;
                                    }
                                    else
                                    {
                                        q_loop[count2] = results.effectiveness * results.Cmin * (T_w - T_ref);
                                        if (q_loop[count2] > 0)
                                        {
                                            q_loop[count2] = 0;
                                        }
                                    }

                                    double tube_side_pdrop = 0;
                                    double h_ref_prev = h_ref;
                                    h_ref += q_loop[count2] / m_dot_tube_1;
                                    FluidPoint refPrev = new FluidPoint(ref_type, FluidPointInputOption.Pressure_Enthalpy, P_ref * 0.00014503773773020924, UnitConversions.ConvertUnits(h_ref_prev, Units.SI, Units.IP, UnitType.SpecificEnthalpy));
                                    // Vapor-in-tube drop is evaluated at the state before this
                                    // sub-step's heat, over the sub-step length deltaL.
                                    tube_side_pdrop = HeatExchangerPerformanceEngine.PressureDropDarcyVaporInTube(m_dot_tube_1, A_c, di, deltaL, epsilon_tube, refPrev);
                                    P_ref -= tube_side_pdrop;
                                    // Enthalpy, pressure and shell temperature advance together,
                                    // and heat and drop accumulate into the segment totals.
                                    T_w -= q_loop[count2] / Q_ctp / cp_w;
                                    q_seg[count1] = q_seg[count1] + q_loop[count2];
                                    DP_tubeside[seg] = DP_tubeside[seg] + tube_side_pdrop;
                                    count2 = count2 + 1;

                                } while (count2 < n_sub + 1);
                            }
                            else
                            {
                                int count2 = 1;
                                double[] q_loop = new double[n_sub + 1];
                                do
                                {
                                    // Two-phase film coefficient from flow, pressure, quality and
                                    // enthalpies, scaled by refrigerant_correction.
                                    double flow_array = HeatExchangerPerformanceEngine.FluidConvectionGungorWinterton2phase(m_dot_tube_1, A_c, di, P_ref, A_i_sub, ref_quality, h_e_sys[matrix[count1]], h_ref, refinlet[0].FluidName);
                                    flow_array = flow_array * refrigerant_correction;
                                    double U = 1 / A_o_sub / (1 / (flow_array * A_i_sub) + R_wall + 1 / (h_inwall * A_o_sub) + R_fi / A_i_sub + R_fo / A_o_sub);
                                    double effectiveness = HeatExchangerPerformanceEngine.EffectivenessPhaseChange(Q_ctp, cp_w, m_dot_tube_1, U, A_o_sub).effectiveness;

                                    FluidPoint refSub = new FluidPoint(ref_type, FluidPointInputOption.Pressure_Enthalpy, P_ref * 0.00014503773773020924, UnitConversions.ConvertUnits(h_ref, Units.SI, Units.IP, UnitType.SpecificEnthalpy));
                                    double T_ref = UnitConversions.ConvertUnits(refSub.Temperature, Units.IP, Units.SI, UnitType.Temperature);
                                    // Vapor-state points use the saturation temperature.
                                    if (refSub.State == FluidState.Vapor)
                                    {
                                        T_ref = UnitConversions.ConvertUnits(refSub.SaturationTemperature, Units.IP, Units.SI, UnitType.Temperature);
                                    }

                                    double q_two;
                                    if (T_ref < T_w)
                                    {
                                        q_two = effectiveness * Q_ctp * cp_w * (T_w - T_ref);
                                        if (q_two < 0)
                                        {
                                            q_two = 0.01;
                                        }
                                    }
                                    else if (T_ref == T_w)
                                    {
                                        q_two = 0;
                                    }
                                    else
                                    {
                                        q_two = effectiveness * Q_ctp * cp_w * (T_w - T_ref);
                                        if (q_two > 0)
                                        {
                                            q_two = 0;
                                        }
                                    }

                                    // Two-phase friction is added only when quality is strictly
                                    // between 0 and 1.
                                    double dp_two;
                                    double sub_quality = refSub.Quality;
                                    if (sub_quality < 1 && sub_quality > 0)
                                    {
                                        dp_two = HeatExchangerPerformanceEngine.PressureDropDarcyTwoPhaseInTube(m_dot_tube_1, A_c, P_ref, di, deltaL, sub_quality, epsilon_tube, refinlet[0].FluidName);
                                    }
                                    else
                                    {
                                        dp_two = 0;
                                    }

                                    double h_second = h_ref + q_two / m_dot_tube_1;
                                    h_ref_sat = UnitConversions.ConvertUnits(new FluidPoint(ref_type, FluidPointInputOption.Pressure_Quality, P_ref * 0.00014503773773020924, 1).Enthalpy, Units.IP, Units.SI, UnitType.SpecificEnthalpy);
                                    double tube_side_pdrop;
                                    // If the new enthalpy passes saturated vapor, pinch is the
                                    // share before it, e.g. 400 to 420 with saturation at 410
                                    // gives 0.5; single-phase values at 1 J/kg above saturated
                                    // vapor blend with the two-phase ones for heat and pressure
                                    // drop.
                                    if (h_second > h_ref_sat)
                                    {
                                        double pinch = (h_ref_sat - h_ref) / (h_second - h_ref);
                                        double h_sc_1 = h_ref_sat + 1;
                                        FluidPoint ref_p1 = new FluidPoint(ref_type, FluidPointInputOption.Pressure_Enthalpy, P_ref * 0.00014503773773020924, UnitConversions.ConvertUnits(h_sc_1, Units.SI, Units.IP, UnitType.SpecificEnthalpy));

                                        flow_array = HeatExchangerPerformanceEngine.FluidConvectionSinglePhaseRefrigerant(m_dot_tube_1, A_c, di, 1, ref_p1);
                                        flow_array *= refrigerant_correction;
                                        double U_single = 1 / A_o_sub / (1 / (flow_array * A_i_sub) + R_wall + 1 / (h_inwall * A_o_sub) + R_fi / A_i_sub + R_fo / A_o_sub);
                                        ref_p1 = new FluidPoint(ref_type, FluidPointInputOption.Pressure_Quality, P_ref * 0.00014503773773020924, 1);
                                        double cp_vap = UnitConversions.ConvertUnits(ref_p1.SpecificHeat, Units.IP, Units.SI, UnitType.SpecificHeat);

                                        EffectivenessOutputs results = HeatExchangerPerformanceEngine.EffectivenessCrossFlowCMaxUnmixed(Q_ctp, cp_w, m_dot_tube_1, cp_vap, U_single, A_o_sub);
                                        T_ref = UnitConversions.ConvertUnits(refSub.Temperature, Units.IP, Units.SI, UnitType.Temperature);
                                        if (refSub.State == FluidState.Vapor)
                                        {
                                            T_ref = UnitConversions.ConvertUnits(refSub.SaturationTemperature, Units.IP, Units.SI, UnitType.Temperature);
                                        }

                                        double h_sc1;
                                        if (T_ref < T_w)
                                        {
                                            h_sc1 = results.effectiveness * results.Cmin * (T_w - T_ref);
                                            if (h_sc1 < 0)
                                            {
                                                h_sc1 = 0.01;
                                            }
                                        }
                                        else if (T_ref == T_w)
                                        {
                                            h_sc1 = 0;
                                        }
                                        else
                                        {
                                            h_sc1 = results.effectiveness * results.Cmin * (T_w - T_ref);
                                            if (h_sc1 > 0)
                                            {
                                                h_sc1 = 0;
                                            }
                                        }

                                        if (pinch > 0)
                                        {
                                            q_loop[count2] = q_two * pinch + (1 - pinch) * h_sc1;
                                        }
                                        else
                                        {
                                            q_loop[count2] = h_sc1;
                                        }
                                        double y1y = HeatExchangerPerformanceEngine.PressureDropDarcyVaporInTube(m_dot_tube_1, A_c, di, deltaL, epsilon_tube, refSub);
                                        if (pinch > 0)
                                        {
                                            tube_side_pdrop = dp_two * pinch + (1 - pinch) * y1y;
                                        }
                                        else
                                        {
                                            tube_side_pdrop = y1y;
                                        }
                                    }
                                    else
                                    {
                                        q_loop[count2] = q_two;
                                        tube_side_pdrop = dp_two;
                                    }
                                    P_ref -= tube_side_pdrop;
                                    h_ref += q_loop[count2] / m_dot_tube_1;
                                    T_w -= q_loop[count2] / Q_ctp / cp_w;
                                    q_seg[count1] = q_seg[count1] + q_loop[count2];
                                    DP_tubeside[seg] = DP_tubeside[seg] + tube_side_pdrop;
                                    count2 = count2 + 1;

                                } while (count2 < n_sub + 1);
                            }
                        }
                        else
                        {
                            q_seg[count1] = 0;
                            DP_tubeside[matrix[count1]] = 0;
                        }

                        // Negative segment heat becomes 0.01 W; zero stays zero.
                        if (q_seg[count1] < 0)
                        {
                            q_seg[count1] = 0.01;
                        }

                        // Shell node temperature after the segment falls by segment heat over the
                        // half-flow capacity rate.
                        if (circuitType == 2)
                        {
                            if (pass_ctr == 4)
                            {
                                T_w_sys[count1] = T_w_in - q_seg[count1] / Q_ctp / cp_w;
                                pass_ctr = 1;
                            }
                            else
                            {
                                T_w_sys[count1] = T_w_in - q_seg[count1] / Q_ctp / cp_w;
                                pass_ctr = pass_ctr + 1;
                            }
                        }
                        else
                        {
                            T_w_sys[count1] = T_w_in - q_seg[count1] / Q_ctp / cp_w;
                        }

                        double DP_fluid = 0;
                        P_w_sys[count1] = P_w_in - DP_fluid;
                        Q_sum = Q_sum + q_seg[count1];

                        // Types 5 to 7 update the refrigerant node of the mapped segment at once,
                        // reading the inlet of circuits two and three from the extra slots, so
                        // later segments in the same sweep see it.
                        if (circuitType >= 5)
                        {
                            if (m_dot_tube_1 > 0)
                            {
                                if (matrix[count1] == N_segments + 1)
                                {
                                    h_e_sys[matrix[count1]] = h_e_sys[N_segments * n_circuits + 1] + q_seg[count1] / m_dot_tube_1;
                                    p_ref_sys[matrix[count1]] = p_ref_sys[N_segments * n_circuits + 1] - DP_tubeside[matrix[count1]];
                                }
                                else if (matrix[count1] == N_segments * 2 + 1)
                                {
                                    h_e_sys[matrix[count1]] = h_e_sys[N_segments * n_circuits + 2] + q_seg[count1] / m_dot_tube_1;
                                    p_ref_sys[matrix[count1]] = p_ref_sys[N_segments * n_circuits + 2] - DP_tubeside[matrix[count1]];
                                }
                                else
                                {
                                    h_e_sys[matrix[count1]] = h_e_sys[matrix[count1] - 1] + q_seg[count1] / m_dot_tube_1;
                                    p_ref_sys[matrix[count1]] = p_ref_sys[matrix[count1] - 1] - DP_tubeside[matrix[count1]];
                                }
                            }
                            else
                            {
                                h_e_sys[matrix[count1]] = h_e_sys[matrix[count1] - 1];
                                p_ref_sys[matrix[count1]] = p_ref_sys[matrix[count1] - 1];
                            }

                            T_ref_sys[count1] = 0;
                            if (T_ref_sys[count1] > T_w_sys[0])
                            {
                                T_ref_sys[count1] = 0.01;
                            }
                        }
                        // Kept per shell segment for the per-circuit sums after the loop.
                        Q_seg_sys[count1] = q_seg[count1];

                        if (circuitType == 2)
                        {
                            if (toggle == 0) { toggle = 1; }
                            else { toggle = 0; }
                            if (toggle == 0)
                            {
                                count1 = lowIndex + 1;
                                lowIndex = count1;
                            }
                            if (toggle == 1)
                            {
                                count1 = highIndex + 1;
                                highIndex = count1;
                            }
                            if (highIndex > N_segments)
                            {
                                answ = 1;
                            }
                            if (lowIndex > N_segments / 2)
                            {
                                answ = 1;
                            }
                        }
                        else { count1++; }

                    } while (count1 < lastSegment + 1 && answ != 1);
                    
                    // The sweep total drives convergence.
                    errors[iter] = Q_sum;

                    // Types 1 to 3 rebuild inverse from matrix, then march enthalpy and pressure
                    // in refrigerant order using the heat of the shell segment that meets each
                    // refrigerant segment.
                    if (circuitType < 4)
                    {
                        count1 = 1;
                        do
                        {
                            int i = 1;
                            do
                            {
                                if (matrix[i] == count1)
                                {
                                    inverse[count1] = i;
                                }
                                i = i + 1;
                            } while (i < N_segments + 1);
                            count1 = count1 + 1;
                        } while (count1 < N_segments + 1);
                        count1 = 1;
                        do
                        {
                            if (m_dot_tube_1 > 0)
                            {
                                h_e_sys[count1] = h_e_sys[count1 - 1] + q_seg[inverse[count1]] / m_dot_tube_1;
                            }
                            else
                            {
                                h_e_sys[count1] = h_e_sys[count1 - 1];
                            }
                            p_ref_sys[count1] = p_ref_sys[count1 - 1] - DP_tubeside[count1];
                            T_ref_sys[count1] = 0;
                            if (T_ref_sys[count1] > T_w_sys[0]) { T_ref_sys[count1] = T_w_sys[0] - 0.01; }
                            count1 = count1 + 1;
                        } while (count1 < N_segments + 1);
                    }

                    // Relative change of total heat between sweeps.
                    if (iter > 1)
                    {
                        err = Math.Abs(errors[iter] - errors[iter - 1]) / errors[iter];
                    }
                    else
                    {
                        err = 1;
                    }
                    Q_pass = errors[iter];
                    iter = iter + 1;
                    if (iter > min_iter && err < 1e-05)
                    {
                        break;
                    }

                } while (iter <= max_iter);

                // Per-circuit result for this outer pass: pressure drop from inlet to node N.
                Q_per_pass[count] = Q_pass;
                dp_per_pass[count] = P_inlet - p_ref_sys[N_segments];
                count = count + 1;
            } while (count < end_index + 1);
            count = 1;

            // Fill out return information
            Q_pass = 0;
            do
            {
                Q_pass = Q_pass + Q_per_pass[count];
                count = count + 1;
            } while (count < end_index + 1);
            CoilOutputs output = new CoilOutputs { Capacity = Q_pass };
            // pnt is the number of circuits reported: 1 for types 1 and 2, 2 for 3 to 5, 3 for 6
            // and 7.
            int pnt = 1;
            if (circuitType > 2)
            {
                pnt = 2;
            }
            if (circuitType == 6 || circuitType == 7)
            {
                pnt = 3;
            }
            // Capacity is rebuilt from the per-circuit values below.
            output.Capacity = 0;
            double[] mod_four = new double[3];
            double[] errorOutput = new double[3];
            for (int i = 0; i < pnt; i++)
            {
                if (end_index > 1)
                {
                    // Types 3 and 4 solve each circuit in turn on shared nodes, so their results
                    // were kept per circuit as each one finished.
                    output.PressureLoss_ref[i] = dp_per_pass[i + 1];
                    output.CapacityPerCircuit[i] = Q_per_pass[i + 1];
                    output.Capacity = output.CapacityPerCircuit[i] + output.Capacity;
                    continue;
                }
                // Pressure loss from circuit i's inlet to the last node of its block, and capacity
                // as the sum of the shell segment heats met by its N refrigerant segments.
                output.PressureLoss_ref[i] = p_ref_in[i] - p_ref_sys[N_segments * (i + 1)];
                output.CapacityPerCircuit[i] = 0;
                mod_four[i] = (h_e_sys[N_segments * (i + 1)] - h_e_in[i]) * mdot_tube[i];
                for (int j = 0; j < N_segments; j++)
                {
                    output.CapacityPerCircuit[i] = Q_seg_sys[inverse[j + 1 + N_segments * i]] + output.CapacityPerCircuit[i];
                }
                output.Capacity = output.CapacityPerCircuit[i] + output.Capacity;
                errorOutput[i] = Math.Abs(output.CapacityPerCircuit[i] - mod_four[i]);
            }
            return output;
        }

        #endregion


        /// <summary>
        /// Free-flow area is the face area less the frontal area of all tubes, e.g. 0.5 m² less 50
        /// tubes of 0.002 by 0.6 m gives 0.44 m².
        /// </summary>
        private static double ComputeFreeFlowArea(double faceArea, int nTubes, double tubeHeight, double tubeLength,
            double finPitch, double finHeight, double finThickness)
        {
            double totalTubeArea = nTubes * (tubeHeight * tubeLength);
            double internal_tube_frontal_area = faceArea - totalTubeArea;

            return internal_tube_frontal_area;
        }

        /// <summary>
        /// Factor by pass count: 0.93 for one pass or fewer, 0.90 for two, 0.85 for three or more.
        /// </summary>
        private static double CalcCTP(int nPasses)
        {
            double result = 0.93; // Default (1 Pass)
            if (nPasses == 1) { result = 0.93; }
            else if (nPasses == 2) { result = 0.90; }
            else if (nPasses >= 3) { result = 0.85; }
            return result;
        }

        /// <summary>
        /// 1.0 for type 1 and for any unknown type, 0.866 for type 2.
        /// </summary>
        private static double CalcCL(int type)
        {
            double result = 1.0; // Default (Triangular)
            if (type == 1) { result = 1.0; } // Triangular
            else if (type == 2) { result = 0.866; } // Square
            return result;
        }

        /// <summary>
        /// Type 1 uses 4 (Pt² - πd²/4) / (πd), e.g. Pt 25 mm and d 19 mm give about 22.9 mm. Type 2
        /// uses the half-cell form 4 (√3 Pt²/4 - πd²/8) / (πd/2). Any other type returns the tube
        /// diameter.
        /// </summary>
        private static double EquivalentDiameter(double Pt, double do_m, int type)
        {
            // Define the shell-side equivalent diameter, taken from Kakac. The equation for
            // calculation varies depending on the tube pattern.
            double De = do_m; // Default
            if (type == 1)
            { // Triangular
                De = 4 * (Math.Pow(Pt, 2) - Math.PI * Math.Pow(do_m, 2) / 4) / (Math.PI * do_m); // Triangular Pitch
            }
            else if (type == 2)
            { // Square
                De = 4 * ((Math.Sqrt(3) * Math.Pow(Pt, 2) / 4) - Math.PI * Math.Pow(do_m, 2) / 8) / (Math.PI * do_m / 2); // Square Pitch
            }
            return De;
        }

        /// <summary>
        /// Returns the triangle between the baffle cut edge and the shell centre as a share of the
        /// full circle, with θ = 2 acos(1 - 2 Bc/100); e.g. a 25 % cut gives θ ≈ 2.094 rad, a
        /// triangle of D/2 * sin(θ/2) * 0.25 D ≈ 0.108 D², and a ratio of about 0.138.
        /// </summary>
        private static double BaffleArea(double Bc, double D_b)
        {
            // Define the angle that bounds the central baffle region
            double theta_ctl = 2 * Math.Acos(1 - 2 * Bc / 100);

            // Subtract the area of the area of the bundle from the total area
            double A_bundle = Math.PI * Math.Pow(D_b / 2, 2) * (360 - theta_ctl) / 360;

            // Define the area of the triangle between the cut edge of the baffle and the center

            double A_tri = D_b / 2 * Math.Sin(theta_ctl / 2) * (D_b / 2 - Bc / 100 * D_b);

            // Define the area of the entire shell (m^2)
            double A_shell = Math.PI * Math.Pow(D_b / 2, 2);

            // Define the central baffleing area
            return A_tri / A_shell;
        }

        /// <summary>
        /// Maps circuit type to circuit count; unknown types count as one.
        /// </summary>
        private static int GetNCircuits(int circuitType)
        {
            int result = 1; // Default based on 1 pass and 1 ckt
            if (circuitType == 1 || circuitType == 2)
            {
                result = 1; // 1 PASS 1 CKT, 2 PASS 1 CKT
            }
            else if (circuitType == 3 || circuitType == 4 || circuitType == 5)
            {
                result = 2; // 1 PASS 2 CKT, 2 PASS 2 CKT, 2P 2C HIGHLOW
            }
            else if (circuitType == 6 || circuitType == 7)
            {
                result = 3; // 2 PASS 3 HIGHLOW, HIGH, LOW
            }
            return result;
        }

        /// <summary>
        /// Later checks override earlier ones, so 2 circuits and 2 passes give 3, or 5 when
        /// orientation is 2; 3 circuits and 2 passes with orientation 2 give 6. Any other
        /// combination, e.g. 1 circuit and 1 pass, falls back to 1.
        /// </summary>
        private static int SelectCircuitType(int n_circuits, int n_passes, int orientation)
        {
            int circuitType = 1; // Default based on 1 pass and 1 ckt
            if (n_circuits == 1 && n_passes == 2)
            {
                circuitType = 1;
            }
            if (n_circuits == 1 && n_passes == 4)
            {
                circuitType = 2;
            }
            if (n_circuits == 2 && n_passes == 2)
            {
                circuitType = 3;
            }
            if (n_circuits == 2 && n_passes == 4)
            {
                circuitType = 4;
            }
            // Only available for 2 / 2 / Counter flow.
            if (n_circuits == 2 && n_passes == 2 && orientation == 2)
            {
                circuitType = 5;
            }
            if (n_circuits == 3 && n_passes == 2 && orientation == 2)
            {
                circuitType = 6;
            }
            return circuitType;
        }

        /// <summary>
        /// Builds the three-circuit path as six runs of N/2 entries. Each run starts at the Flo2
        /// value for its entry under the chosen configuration, then steps by the entry's second and
        /// first mathing increments in turn, e.g. entry 1 under configuration 2 gives 1, 6, 7, 12.
        /// N must be even for the runs to fill all 3N slots; index 0 is not used.
        /// </summary>
        private static int[] ThreeCircuitMatrix(int n_segments_in, int configuration)
        {
            int[,] mathing = new int[7, 3];
            int[,] Flo2 = new int[3, 7];
            int[] Flopath2 = new int[n_segments_in * 3 + 1];

            mathing[1, 1] = 1;
            mathing[1, 2] = 5;

            mathing[2, 1] = -1;
            mathing[2, 2] = -5;

            mathing[3, 1] = 3;
            mathing[3, 2] = 3;

            mathing[4, 1] = -3;
            mathing[4, 2] = -3;

            mathing[5, 1] = 5;
            mathing[5, 2] = 1;

            mathing[6, 1] = -5;
            mathing[6, 2] = -1;


            // Start value of each run: configuration 1 starts runs alternately at the low and high
            // ends, configuration 2 starts runs 3 and 4 near the middle, at 3N/2 + 2 and 3N/2 - 1.
            Flo2[1, 1] = 1;
            Flo2[1, 2] = n_segments_in * 3;
            Flo2[1, 3] = 2;
            Flo2[1, 4] = n_segments_in * 3 - 1;
            Flo2[1, 5] = 3;
            Flo2[1, 6] = n_segments_in * 3 - 2;

            Flo2[2, 1] = 1;
            Flo2[2, 2] = Flo2[1, 2];
            Flo2[2, 3] = n_segments_in * 3 / 2 + 2;
            Flo2[2, 4] = n_segments_in * 3 / 2 - 1;
            Flo2[2, 5] = Flo2[1, 5];
            Flo2[2, 6] = Flo2[1, 6];

            int entry = 1;
            do
            {
                int iter = 1;
                int p = 1;
                do
                {
                    // Run e occupies slots (e - 1) N/2 + 1 to e N/2; the first slot takes the
                    // start value and each later one adds an increment to its predecessor.
                    int flopath_2 = n_segments_in / 2 * (entry - 1) + iter;
                    if (iter == 1)
                    {
                        Flopath2[flopath_2] = Flo2[configuration, entry];
                    }
                    else
                    {
                        Flopath2[flopath_2] = Flopath2[flopath_2 - 1] + mathing[entry, p];
                    }
                    if (p == 1)
                    {
                        p = 2;
                    }
                    else
                    {
                        p = 1;
                    }
                    iter++;
                } while (iter < n_segments_in / 2 + 1);
                entry++;
            } while (entry < 7);
            return Flopath2;
        }
    }
}
