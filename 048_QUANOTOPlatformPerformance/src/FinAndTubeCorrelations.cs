/*
 * Evaluates fin-and-tube coil correlations in English units: air-side heat transfer coefficients
 * for wavy fins, tube-side single-phase and two-phase heat transfer coefficients, air-side and
 * tube-side pressure drops, and fin efficiencies. Instance methods read coil geometry from the
 * Properties object supplied at construction, while the static helpers take every quantity as an
 * argument. The two-phase methods build a saturated-liquid state (quality 0) and a saturated-vapor
 * state (quality 1) as FluidPoint objects at the input pressure or saturation temperature, then
 * weight or combine them with the input quality. Correlation results are packed into output
 * records, with NaN in the slots a correlation does not produce. Shared helpers supply Prandtl,
 * Martinelli, Froude, Bond, hydraulic-diameter and mean-velocity values, so several correlations
 * depend on the same geometry formulas.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Fluid;
using QUANOTO.Platform.Psychrometric;
using System;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Each instance is bound to one coil geometry. No method shown assigns to Properties or its
    /// members, so the same instance can be called repeatedly with different air or fluid inputs.
    /// </summary>
    internal class FinAndTubeCorrelations
    {
        /// <summary>
        /// Coil geometry, in both inch and foot forms, plus fin treatment and microfin data. Every
        /// instance method reads it. Being readonly, the field cannot be reassigned after
        /// construction.
        /// </summary>
        internal readonly FinAndTubeCoilProperties Properties;

        /// <summary>
        /// Stores the geometry as given, with no validation. Zero or inconsistent dimensions only
        /// show up later, as NaN, infinity or exceptions inside the correlations.
        /// </summary>
        public FinAndTubeCorrelations(FinAndTubeCoilProperties properties)
        {
            this.Properties = properties;
        }

        /// <summary>
        /// Computes Reynolds number from the wavy-fin hydraulic diameter and the mean in-channel
        /// velocity, forms a Graetz number over the fin pack depth, and gets a Nusselt number from
        /// CalculateNusseltWavyFin_Webb. It then converts that Nusselt number to a log-mean form
        /// before scaling by k/Dh. The output carries Re, the converted Nusselt number, Gz and Dh,
        /// with NaN for the j factor.
        /// </summary>
        internal HeatTransferCoefficientAirSideOutput CalculateHeatTransferCoefficientWavyFin_Webb(HeatTransferCoefficientAirSideInput input)
        {
            //Reference: EES code
            //Reference: Wavy Fin Correlation development webpage

            /////////////////////////////////////////////////////////////////////////////////////////////////
            //Flow properties
            /////////////////////////////////////////////////////////////////////////////////////////////////

            double cp_btuLBMR = input.Air.SpecificHeat_btuLBMR;
            double k_btuHOURFTR = input.Air.ConductivityThermal_btuHOURFTR;
            // Dh depends on the beta tube-blockage ratio and on the wave geometry, so any change
            // to those helpers changes Re, Gz and the final coefficient together.
            double Dh_ft = CalculateHydraulicDiameterWavyFin_BeecherFagan_ft();
            // Frontal velocity is turned into channel velocity before Reynolds is formed, so Re
            // here is larger than a face-velocity Reynolds number.
            double vm_ftSEC = CalculateMeanVelocityWavyFin_Webb_ftSEC(input.Velocity_ftSEC);
            double mu_lbmFTHOUR = input.Air.ViscosityDynamic_lbmFTHOUR;
            // Reynolds needs viscosity per second because velocity is in ft/s. The per-hour
            // viscosity is still used for Prandtl, where it cancels against the per-hour
            // conductivity.
            double mu_lbmFTSEC = mu_lbmFTHOUR / 3600;

            double Re = FluidDynamics.CalculateReynoldsNumberSinglePhase(input.Air.Density_lbmFT3, vm_ftSEC, Dh_ft, mu_lbmFTSEC);
            double Pr = CalculatePrandtlNumber(cp_btuLBMR, mu_lbmFTHOUR, k_btuHOURFTR);

            /////////////////////////////////////////////////////////////////////////////////////////////////
            //Heat transfer geometry
            /////////////////////////////////////////////////////////////////////////////////////////////////

            double Lcoil_ft = Properties.FinPackDepth_ft;
            // Graetz number Re·Pr·Dh/L. For example, Re = 500, Pr = 0.71, Dh = 0.01 ft and L =
            // 0.25 ft give 355 × 0.01 / 0.25 = 14.2.
            double Gz = Re * Pr * Dh_ft / Lcoil_ft;

            /////////////////////////////////////////////////////////////////////////////////////////////////
            //Heat transfer coefficient
            /////////////////////////////////////////////////////////////////////////////////////////////////

            double Nu = CalculateNusseltWavyFin_Webb(Gz);

            // The log form below needs 1 − 2Nu/Gz to stay positive. A ratio above 1 would make b
            // negative and Math.Log would return NaN, so such inputs throw instead.
            double NuaGz2 = 2.0 * (Nu / Gz);
            if (NuaGz2 > 1.0)
            { throw new Exception($"Calculated invalid {nameof(NuaGz2)} value ({NuaGz2})."); }
            double a = 1 + NuaGz2;
            double b = 1 - NuaGz2;

            // Nua = (Gz/4)·ln((1 + 2Nu/Gz)/(1 − 2Nu/Gz)). With Gz = 14.2 and Nu = 3, the ratio is
            // 0.4225, a/b = 1.4225/0.5775 = 2.463, ln = 0.9015, and Nua = 3.55 × 0.9015 ≈ 3.20.
            double Nua = (Gz / 4) * Math.Log(a / b);
            // The coefficient comes out in Btu/h·ft²·R because k is per hour and Dh is in feet.
            double htc_btuHOURFT2R = Nua * k_btuHOURFTR / Dh_ft;

            /////////////////////////////////////////////////////////////////////////////////////////////////
            //Return
            /////////////////////////////////////////////////////////////////////////////////////////////////

            return new(HeatTransferCoefficientCorrelationFin.WebbWavyFin
                       , htc_btuHOURFT2R
                       , Re
                       , Nua
                       , Gz
                       , double.NaN
                       , Dh_ft
                       );
        }

        /// <summary>
        /// Uses the face velocity with a parallel-plate hydraulic diameter of twice the fin
        /// spacing. It multiplies a Re^0.94 power law by a face-pitch clearance term, an
        /// entry-length term and Pr^(1/3). Both the Nusselt number and the derived Colburn j factor
        /// are returned, with NaN for Gz.
        /// </summary>
        internal HeatTransferCoefficientAirSideOutput CalculateHeatTransferCoefficientWavyFin_MirthRamadhyani(HeatTransferCoefficientAirSideInput input, bool isWet = false)
        {
            //Reference: "Air-Cooler Fin Heat Transfer Performance with Waffled Surface, by K.C. Mirth and S.M. Ramadhyani, Heat Transfer Engineering, vol. 13, no. 2, 1992" (PDF within the Dropbox Heat Transfer folder)

            //This correlation is for a waffled-plate fin, but worked for the waffled-plate-type normal wavy fins at about +/- 15% accuracy.

            /////////////////////////////////////////////////////////////////////////////////////////////////
            //Flow properties
            /////////////////////////////////////////////////////////////////////////////////////////////////

            double cp_btuLBMR = input.Air.SpecificHeat_btuLBMR;
            double k_btuHOURFTR = input.Air.ConductivityThermal_btuHOURFTR;
            double velocity_ftSEC = input.Velocity_ftSEC;
            double rho_lbmFT3 = input.Air.Density_lbmFT3;
            double mu_lbmFTHOUR = input.Air.ViscosityDynamic_lbmFTHOUR;
            double mu_lbmFTSEC = mu_lbmFTHOUR / 3600;

            // Dh depends only on fin spacing here, so tube size enters solely through the
            // clearance term t1.
            double Dh_ft = 2.0 * Properties.FinSpacing_ft; //This is the textbook F-F Fig. 15.4(a) depiction of hydraulic diameter
            double Re = FluidDynamics.CalculateReynoldsNumberSinglePhase(rho_lbmFT3, velocity_ftSEC, Dh_ft, mu_lbmFTSEC);
            // The wet transform 4.6·Re^0.75 equals Re at Re = 4.6^4 ≈ 448. Below that, the wet
            // Reynolds number is larger than the dry one, and above it smaller. For example, Re =
            // 400 becomes 4.6 × 89.4 ≈ 411.
            if (isWet)
            { Re = 4.6 * Math.Pow(Re, 0.75); } //Reference: 19 June 2018 meeting notes

            /////////////////////////////////////////////////////////////////////////////////////////////////
            //Heat transfer geometry
            /////////////////////////////////////////////////////////////////////////////////////////////////

            double Lcoil_ft = Properties.FinPackDepth_ft;
            // Clearance between tubes across the face, (face pitch − collar OD), in units of Dh,
            // raised to −0.3. A face pitch equal to the collar OD gives a zero base and an
            // infinite factor.
            double t1 = Math.Pow((Properties.FinPackFacePitch_ft - Properties.TubeCollarOD_ft)
                                  / Dh_ft
                                  , -0.3
                                  );
            // Reynolds number scaled by depth over Dh, raised to 1.2. This feeds the
            // developing-flow correction t3.
            double t2 = Math.Pow(Re * Lcoil_ft / Dh_ft, 1.2);
            // t3 rises well above 1 for shallow or low-Re coils and tends to 1 as Re·L/Dh grows.
            // For example, t2 = 111900 gives t3 = 2.
            double t3 = 1.00 + (111900 / t2);
            double Pr = CalculatePrandtlNumber(cp_btuLBMR, mu_lbmFTHOUR, k_btuHOURFTR);
            double t4 = Math.Pow(Pr, 1.0 / 3);

            /////////////////////////////////////////////////////////////////////////////////////////////////
            //Heat transfer coefficient
            /////////////////////////////////////////////////////////////////////////////////////////////////

            double Nu = 0.0197 * Math.Pow(Re, 0.94) * t1 * t3 * t4;
            // Colburn factor j = Nu/(Re·Pr^(1/3)). t4 already holds Pr^(1/3), so j is consistent
            // with the Nu just computed.
            double j = Nu / (Re * t4);
            // Converts Nu to a coefficient with the same Dh used in Re, so Dh must stay the plate
            // form on both lines.
            double htc_btuHOURFT2R = Nu * k_btuHOURFTR / Dh_ft;

            /////////////////////////////////////////////////////////////////////////////////////////////////
            //Return
            /////////////////////////////////////////////////////////////////////////////////////////////////

            return new(HeatTransferCoefficientCorrelationFin.MirthRamadhyaniWavyFin
                       , htc_btuHOURFT2R
                       , Re
                       , Nu
                       , double.NaN
                       , j
                       , Dh_ft
                       );
        }

        /// <summary>
        /// A fitted j-factor correlation. Reynolds is based on face velocity and collar OD, and the
        /// fit exponents depend on wave ratio, fin spacing, row pitch, face pitch, hydraulic
        /// diameter and rows deep. The coefficient follows from the Colburn analogy h =
        /// j·G·cp/Pr^(2/3), with G per hour. Nusselt and Gz slots are NaN, and the collar OD is
        /// reported as the characteristic length.
        /// </summary>
        internal HeatTransferCoefficientAirSideOutput CalculateHeatTransferCoefficientWavyFin_WangHwangLin(HeatTransferCoefficientAirSideInput input, bool isWet = false)
        {
            double vFace_ftSEC = input.Velocity_ftSEC;
            double rhoAir_lbmFT3 = input.Air.Density_lbmFT3;
            double muAir_lbmFTHOUR = input.Air.ViscosityDynamic_lbmFTHOUR;
            double muAir_lbmFTSEC = muAir_lbmFTHOUR / 3600;
            // Face velocity and collar OD set Re here, not the mean channel velocity, so this Re
            // is not comparable with the Webb method's Re.
            double Re = FluidDynamics.CalculateReynoldsNumberSinglePhase(rhoAir_lbmFT3, vFace_ftSEC, Properties.TubeCollarOD_ft, muAir_lbmFTSEC);
            if (isWet)
            { Re = 4.6 * Math.Pow(Re, 0.75); } //Reference: 19 June 2018 meeting notes

            double Dc_in = Properties.TubeCollarOD_in;
            double Afree_in2 = Properties.MinimumFreeFlowArea_in2;
            double Aw_in2 = Properties.SurfaceAreaFinsTubes_in2;
            // Hydraulic diameter 4·Afree·L/Aw, from minimum free-flow area, fin pack depth and
            // total fin-plus-tube area. All values are in inches, so the ratios below are
            // dimensionless.
            double Dh_in = 4.0 * Afree_in2 * Properties.FinPackDepth_in / Aw_in2;
            double e = Properties.FinWaveHeight_in;
            double p = Properties.FinWaveLength_in / 2;
            // Wave height over half the wavelength. A flat fin (height 0) gives 0, which makes
            // waveRatio^−0.256 and waveRatio^−0.692 infinite.
            double waveRatio = e / p;

            double S_in = Properties.FinSpacing_in;
            double d = Properties.FinPackRowPitch_in;
            double P_in = Properties.FinPackFacePitch_in;
            // The fitted row-count exponents here use FinPackRowsDeep, as does the pressure-drop
            // method for the same correlation.
            double Nr = Properties.FinPackRowsDeep;
            // The Re exponent r depends on wave ratio, rows deep and four geometry ratios. It is
            // negative for positive geometry, so j falls as Re rises.
            double r = -0.0545 - (0.0538 * waveRatio) - (0.302 * Math.Pow(Nr, -0.24) * Math.Pow((S_in / d), -1.30) * Math.Pow((d / P_in), 0.379) * Math.Pow((d / Dh_in), -1.35) * Math.Pow(waveRatio, -0.256));
            // In the last factor the exponent contains ln(0.5·Nr). At Nr = 2 this is ln 1 = 0, so
            // the (S/P) term drops out. At Nr = 1 the exponent changes sign.
            double s = -1.29 * Math.Pow((d / P_in), (1.77 - (9.43 * waveRatio))) * Math.Pow((Dc_in / Dh_in), (0.229 - (1.43 * waveRatio))) * Math.Pow(Nr, (-0.166 - (1.08 * waveRatio))) * Math.Pow((S_in / P_in), (-0.174 * Math.Log(0.50 * Nr)));
            // Combines the Re^r term with geometry powers. Nr^−0.737 lowers j as rows are added:
            // four rows give about 0.36 times the one-row value for the same other terms.
            double j = 0.0646 * Math.Pow(Re, r) * Math.Pow((Dc_in / Dh_in), s) * Math.Pow((S_in / P_in), -1.03) * Math.Pow((d / Dc_in), 0.432) * Math.Pow(waveRatio, -0.692) * Math.Pow(Nr, -0.737);

            //Calculate the heat transfer coefficient
            double cp_btuLBMR = input.Air.SpecificHeat_btuLBMR;
            double k_btuHOURFTR = input.Air.ConductivityThermal_btuHOURFTR;
            // Dividing by 1/3600 multiplies by 3600, turning lbm/ft²·s into lbm/ft²·h. This
            // matches the per-hour cp and yields a per-hour coefficient. For example, 10 ft/s ×
            // 0.075 lbm/ft³ gives 2700 lbm/ft²·h.
            double massFlux_lbmFT2HOUR = vFace_ftSEC * rhoAir_lbmFT3 / 0.0002777777777777778;
            double pr = CalculatePrandtlNumber(cp_btuLBMR, muAir_lbmFTHOUR, k_btuHOURFTR);
            // Colburn analogy. With j = 0.01, G = 2700, cp = 0.24 and Pr = 0.71 (Pr^(2/3) ≈
            // 0.796), h ≈ 6.48 / 0.796 ≈ 8.1 Btu/h·ft²·R.
            double h_btuHOURFT2R = (j * massFlux_lbmFT2HOUR * cp_btuLBMR) / Math.Pow(pr, 2.0 / 3);

            //Return
            return new(HeatTransferCoefficientCorrelationFin.WangHwangLinWavyFinCoolingCoil
                       , h_btuHOURFT2R
                       , Re
                       , double.NaN
                       , double.NaN
                       , j
                       , Properties.TubeCollarOD_ft
                       );
        }

        internal HeatTransferCoefficientAirSideOutput CalculateHeatTransferCoefficientWavyFin_LinHwangWang(HeatTransferCoefficientAirSideInput input)
        {
            double k_btuHOURFTR = input.Air.ConductivityThermal_btuHOURFTR;
            double vFace_ftSEC = (input.Air.Airflow_ACFM / Properties.MinimumFreeFlowArea_ft2) / 60;    
            double rhoAir_lbmFT3 = input.Air.Density_lbmFT3;
            double muAir_lbmFTSEC = input.Air.ViscosityDynamic_lbmFTHOUR / 3600;

            double Afree_in2 = Properties.MinimumFreeFlowArea_in2;
            double Aw_in2 = Properties.SurfaceAreaFinsTubes_in2;
            double Dh_in = 4.0 * Afree_in2 * Properties.FinPackDepth_in / Aw_in2;
            double Dh_ft = Dh_in * (1.0 / 12.0);
            double Re = FluidDynamics.CalculateReynoldsNumberSinglePhase(rhoAir_lbmFT3, vFace_ftSEC, Dh_ft, muAir_lbmFTSEC);

            double S_in = Properties.FinSpacing_in;
            double e = Properties.FinWaveHeight_in;
            double p = Properties.FinWaveLength_in / 2;
            double b = Math.Atan(e / p) * 180 / Math.PI;
            double rh = input.Air.RelativeHumidity_percent / 100;

            double c1 = 0.92333;
            double c2 = 2.5906;
            double c3 = 0.47028;
            double c4 = 0.07773;

            double HTC_Vul = 0.02656 * Math.Pow(Re, c1) * Math.Pow(S_in / Dh_in, c2) * Math.Pow(b, c3) * Math.Pow(rh, c4);
            double h_btuHOURFT2R = (HTC_Vul * k_btuHOURFTR) / Dh_ft;

            _ = new HeatTransferCoefficientAirSideOutput(HeatTransferCoefficientCorrelationFin.LinHwangWangWavyFinCoolingCoil
                                                         , h_btuHOURFT2R
                                                         , Re
                                                         , HTC_Vul
                                                         , double.NaN
                                                         , double.NaN
                                                         , Dh_ft
                                                         );
            throw new Exception("This method should not be used");
        }

        /// <summary>
        /// Tube-side single-phase coefficient on the tube inner diameter. Re selects a laminar
        /// developing-flow expression, a turbulent expression, or a blend of the two in between.
        /// The chosen Nusselt number is scaled by k/ID, and Re, Pr and Nu are all returned.
        /// </summary>
        internal HeatTransferCoefficientFluidOutput CalculateHeatTransferCoefficientSinglePhase_Gnielinski(HeatTransferCoefficientFluidInput input)
        {
            double Dh_ft = Properties.TubeID_ft;
            double Pr = input.Fluid.Prandtl;
            double Re = FluidDynamics.CalculateReynoldsNumberSinglePhase(input.Fluid.Density_lbmFT3, input.Velocity_ftSEC, Dh_ft, input.Fluid.ViscosityDynamic_lbmFTSEC);

            // Laminar Nusselt as the cube root of a sum of cubes: a fully developed constant, 0.6,
            // a Graetz-type term and a Pr^(1/3)·√(Re·D/L) term. Because x = D/L, input.Length_ft
            // must be positive, and shorter tubes raise Nu.
            double CalculateNusseltLaminar_Gnielinski()
            //Gnielinski, 1976 - Eq. 15
            //Reference: EES
            {
                double x = Dh_ft / input.Length_ft;

                // Re·Pr·D/L, the Graetz-type group whose cube root drives entry-length
                // enhancement.
                double t1 = Re * Pr * x;
                double t2 = Re * x;

                double c1 = 4.354;
                double c2 = 1.953;
                double c3 = 0.924;

                // For large t1, n1a dominates, and n3 then grows roughly like t1, so Nu grows like
                // t1^(1/3).
                double n1a = c2 * Mathematics.CubeRoot(t1);
                double n4a = c3 * Mathematics.CubeRoot(Pr) * Math.Sqrt(t2);
                double n1 = Math.Pow(c1, 3);
                double n2 = Math.Pow(0.6, 3);
                double n3 = Math.Pow(n1a - 0.6, 3);
                double n4 = Math.Pow(n4a, 3);
                
                // Adding cubes lets the largest term dominate while still merging smoothly where
                // terms are similar. At very long tubes Nu approaches cbrt(4.354³ + 0.6³ + 0.6³) ≈
                // 4.36.
                return Mathematics.CubeRoot(n1 + n2 + n3 + n4);
            }

            // Turbulent Nusselt from a smooth-tube friction factor f = (1.8·log10(Re) − 1.5)^−2.
            // t1 holds f/8. For Re = 10000 and Pr = 4, f/8 ≈ 0.00385, n1 ≈ 138.5, the denominator
            // ≈ 2.20, and Nu ≈ 63.
            double CalculateNusseltTurbulent_Gnielinski()
            {
                //Gnielinski, 1976 - Eq. 19 is for Nusselt number of turbulent flow for smooth tubes

                double t1 = Math.Pow(1.8 * Math.Log10(Re) - 1.5, -2) / 8;

                // The (Re − 1000) factor makes the numerator negative below Re = 1000. The
                // dispatcher below only calls this function for Re above 2300.
                double n1 = t1 * (Re - 1000) * Pr;
                double t2 = 1 + 12.7 * Math.Sqrt(t1) * (Math.Pow(Pr, 2.0 / 3) - 1);

                return n1 / t2;
            }

            double CalculateNusseltTransition_Gnielinski()
            //Gnielinski, 1976 - linear interpolation between laminar and turbulent
            {
                // Both local functions read the same captured Re, Pr and length, so they see the
                // current flow rather than any stored state.
                double Nu2300 = CalculateNusseltLaminar_Gnielinski();
                double Nu4000 = CalculateNusseltTurbulent_Gnielinski();

                //Interpolate between a Re of 2300 [-] and Re of 4000 [-]
                return Solvers.LinearInterpolation(2300, Nu2300, 4000, Nu4000, Re);
            }

            double Nu;
            // Boundaries are inclusive: Re exactly 2300 uses the laminar form, and Re exactly 4000
            // uses the turbulent form.
            if (Re <= 2300)
            {
                Nu = CalculateNusseltLaminar_Gnielinski();
            }
            else if (Re >= 4000)
            {
                Nu = CalculateNusseltTurbulent_Gnielinski();
            }
            else //2300 < Re < 4000
            {
                Nu = CalculateNusseltTransition_Gnielinski();
            }

            // Nu is converted to a coefficient with the fluid conductivity and the same inner
            // diameter used in Re.
            double htc_btuHOURFT2R = (Nu * input.Fluid.ConductivityThermal_btuHOURFTR) / Dh_ft;

            return new(HeatTransferCoefficientCorrelationFluid.Gnielinksi_SinglePhase
                       , htc_btuHOURFT2R
                       , Re
                       , Pr
                       , Nu
                       , Properties.TubeID_ft
                       );
        }

        /// <summary>
        /// Evaluates 0.023·Re^0.8·Pr^0.3 and multiplies it by k/ID inside the same expression. The
        /// value placed in the coefficient slot is therefore already in Btu/h·ft²·R, and the
        /// Nusselt slot is NaN.
        /// </summary>
        internal HeatTransferCoefficientFluidOutput CalculateHeatTransferCoefficientSinglePhase_DittusBoelter(HeatTransferCoefficientFluidInput input)
        {
            double k_btuHOURFTR = input.Fluid.ConductivityThermal_btuHOURFTR;
            double Pr = input.Fluid.Prandtl;
            double Re = FluidDynamics.CalculateReynoldsNumberSinglePhase(input.Fluid.Density_lbmFT3, input.Velocity_ftSEC, Properties.TubeID_ft, input.Fluid.ViscosityDynamic_lbmFTSEC);

            double Nu = 0.023 * (k_btuHOURFTR / Properties.TubeID_ft) * Math.Pow(Re, 0.8) * Math.Pow(Pr, 0.3);

            return new(HeatTransferCoefficientCorrelationFluid.DittusBoelter_SinglePhase
                       , Nu
                       , Re
                       , Pr
                       , double.NaN
                       , Properties.TubeID_ft
                       );
        }

        /// <summary>
        /// Microfin-tube condensation. An equivalent Reynolds number is built from total mass flow
        /// with vapor converted through √(ρl/ρv), and raised to 0.825. It is multiplied by liquid
        /// Pr^(1/3), a quality term, the squared microfin area ratio from CalculateRxParameter, and
        /// a Bond-Froude factor. The result is scaled by k_l/ID.
        /// </summary>
        internal HeatTransferCoefficientFluidOutput CalculateHeatTransferCoefficientTwoPhaseCondensation_LambrechtsLiebenbergBerglesMeyer(HeatTransferCoefficientFluidInput input)
        {
            double c = 0.825; //constant

            /////////////////////////////////////////////////////////////////////////////////////////////////
            //Calculated properties
            /////////////////////////////////////////////////////////////////////////////////////////////////

            double x = input.Fluid.Quality_fraction;
            double xb = 1 - x;
            // Dew and bubble states are taken at the input pressure. All liquid properties below
            // come from the bubble point and all vapor properties from the dew point, not from the
            // input state.
            var dew = new FluidPoint(input.Fluid.Type, FluidStateInputs.PressureQuality, input.Fluid.Pressure_psia, 1);
            var bubble = new FluidPoint(input.Fluid.Type, FluidStateInputs.PressureQuality, input.Fluid.Pressure_psia, 0);

            // Surface tension is weighted between liquid and vapor by quality through the shared
            // property engine. The Bond number therefore depends on x.
            double sf = PropertyEngineTwoPhase.CalculateSaturatedValue(bubble.SurfaceTension_lbfFT, dew.SurfaceTension_lbfFT, x);

            //Convert the massFlow to lbm/sec
            double massFlow_lbmSEC = input.Fluid.FlowRateMass_lbmHOUR / 3600;

            // Froude number from total mass flow treated as all vapor at dew density. Low flows
            // give Fr below 1, so ln(Fr) turns negative.
            double r = CalculateFroudeNumber(dew.Density_lbmFT3, input.Fluid.FlowRateMass_lbmHOUR);
            double BO = CalculateBondNumber(bubble.Density_lbmFT3, sf);
            double reg = CalculateRxParameter();

            // (1 − x) + x^1.3 equals 1 at both x = 0 and x = 1 and dips below 1 in between. For
            // example, x = 0.5 gives 0.5 + 0.406 = 0.906.
            double t1 = xb + Math.Pow(x, 1.3);
            // Converts the vapor share to an equivalent liquid flow. With ρl/ρv = 25 and x = 0.5,
            // t2 = 0.5 + 0.5 × 5 = 3.
            double t2 = xb + x * Math.Sqrt(bubble.Density_lbmFT3 / dew.Density_lbmFT3);

            double gt = Math.PI * Properties.TubeID_ft * bubble.ViscosityDynamic_lbmFTSEC;
            // 4·ṁ·t2/(π·D·μl) is the round-tube Reynolds number of that equivalent liquid flow.
            // For example, ṁ = 0.05 lbm/s, t2 = 3, D = 0.03 ft and μl = 1.2e-4 give about 53,000.
            double Gz = 4 * massFlow_lbmSEC * t2 / gt;
            // Liquid conductivity over inner diameter; this turns the dimensionless product into a
            // coefficient.
            double kov = bubble.ConductivityThermal_btuHOURFTR / Properties.TubeID_ft;

            double t6 = Math.Pow(Gz, c);

            double t7 = Math.Pow(bubble.Prandtl, (1.0 / 3));
            double n1 = Math.Pow(reg, 2);
            // When Bo·ln(Fr) is negative, for example whenever Fr < 1, Math.Pow of a negative base
            // with exponent −0.26 returns NaN, so d1 is then set to 1 and the factor drops out.
            double d1 = Math.Pow(BO * Math.Log(r), -0.26);
            if (double.IsNaN(d1))
            { d1 = 1; }

            // The equivalent Reynolds value is reported in the Reynolds slot of the output, with
            // the bubble-point Prandtl number and NaN for Nusselt.
            double HTC = kov * 0.050 * t6 * t7 * t1 * n1 * d1;

            /////////////////////////////////////////////////////////////////////////////////////////////////
            //Return
            /////////////////////////////////////////////////////////////////////////////////////////////////

            return new HeatTransferCoefficientFluidOutput(HeatTransferCoefficientCorrelationFluid.LambrechtsLiebenbergBerglesMeyer_TwoPhaseCondensation
                                                          , HTC
                                                          , Gz
                                                          , bubble.Prandtl
                                                          , double.NaN
                                                          , Properties.TubeID_ft
                                                          );
        }

        /// <summary>
        /// Condensation inside a tube. A dimensionless vapor velocity jg is compared with two
        /// thresholds that depend on Z, which combines quality and reduced pressure. Below the
        /// lower threshold the film-type coefficient hNu is used; above the upper one the
        /// convective coefficient hI is used; between them the two are added. The liquid-only
        /// Reynolds number and liquid Pr are returned.
        /// </summary>
        internal HeatTransferCoefficientFluidOutput CalculateHeatTransferCoefficientTwoPhaseCondensation_Shah(HeatTransferCoefficientFluidInput input)
        {
            //Reference: EES - 1409_Refprop - TERM - HTD-Evaluation
            //Shah: a General Correlation for Heat Transfer During Film Condensation Inside Pipes (Shah, 1979)

            var vapor = new FluidPoint(input.Fluid.Type, FluidStateInputs.PressureQuality, input.Fluid.Pressure_psia, 1);
            var liquid = new FluidPoint(input.Fluid.Type, FluidStateInputs.PressureQuality, input.Fluid.Pressure_psia, 0);
            double x = input.Fluid.Quality_fraction;
            double xb = 1 - x;
            // Mass flux in lbm/ft²·s over the plain tube cross-section, matching the per-second
            // viscosities used below.
            double massFlux_lbmFT2SEC = input.Fluid.CalculateMassFlux_lbmFT2SEC(Properties.TubeInnerCrossSectionArea_ft2);
            double D_ft = Properties.TubeID_ft;
            // Reduced pressure p/pcrit. It enters Z and the viscosity-ratio exponent in hI.
            double Pred = input.Fluid.Pressure_psia / input.Fluid.PressureCritical_psia;

            double rhog_lbmFT3 = vapor.Density_lbmFT3;
            double rhol_lbmFT3 = liquid.Density_lbmFT3;
            double muf_lbmFTSEC = liquid.ViscosityDynamic_lbmFTSEC;
            double mug_lbmFTSEC = vapor.ViscosityDynamic_lbmFTSEC;
            double kf_btuHOURFTR = liquid.ConductivityThermal_btuHOURFTR;

            // Reynolds number of the liquid fraction alone, G·D·(1 − x)/μl.
            double ReLS = massFlux_lbmFT2SEC * Properties.TubeID_ft * xb / liquid.ViscosityDynamic_lbmFTSEC;
            double Prf = liquid.Prandtl;

            // Denominator of jg, √(g·D·ρv·(ρl − ρv)). It becomes zero if the two densities are
            // equal.
            double Fr = Math.Sqrt(32.174 * D_ft * rhog_lbmFT3 * (rhol_lbmFT3 - rhog_lbmFT3));
            double jg = x * massFlux_lbmFT2SEC / Fr;
            // Z = (1/x − 1)^0.8·Pred^0.4. For x = 0.5 and Pred = 0.2, Z = 1 × 0.525 ≈ 0.525. At x
            // = 1, Z is 0 and hI becomes infinite; at x = 0, Z is infinite.
            double Z = Math.Pow((1.0 / x) - 1, 0.8) * Math.Pow(Pred, 0.4);

            double CalculateHLS_btuHOURFT2R()
            //Dittus-Boelter correlation for hLS
            {
                // Single-phase liquid coefficient on the liquid-fraction Reynolds number, with
                // Pr^0.4, in per-hour units from kf.
                return 0.023 * Math.Pow(ReLS, 0.8) * Math.Pow(Prf, 0.4) * kf_btuHOURFTR / D_ft;
            }

            double CalculateHI_btuHOURFT2R()
            //Determine HTC based upon forced convection - Eqs 3f
            {
                double hls = CalculateHLS_btuHOURFT2R();

                // Enhancement over single-phase liquid that grows as Z falls, that is, at higher
                // quality or lower reduced pressure. Z = 0.525 gives 1 + 3.8/0.542 ≈ 8.0.
                double p1 = 1 + (3.8 / Math.Pow(Z, 0.95));
                // Liquid-to-vapor viscosity ratio with a reduced-pressure-dependent exponent. The
                // 14 divides the vapor viscosity before the ratio is taken.
                double p2 = Math.Pow(muf_lbmFTSEC / (14 * mug_lbmFTSEC), 0.0058 + (0.557 * Pred));

                return hls * p1 * p2;
            }

            double CalculateHNu_btuHOURFT2R()
            //Determine HTC based upon Nusselt number - Ref: EES - 1409_Refrop
            {
                // Combines ρl·(ρl − ρv)·g·kf³ with μl² below, so (k/n)^(1/3) gives the film
                // group's scale; the ReLS^(−1/3) factor then lowers hNu as liquid flow grows.
                double k = rhol_lbmFT3 * (rhol_lbmFT3 - rhog_lbmFT3) * 32.174 * Math.Pow(kf_btuHOURFTR, 3);
                double n = Math.Pow(muf_lbmFTSEC, 2);
                return 1.32 * Math.Pow(ReLS, -1.0/3) * Math.Pow(k / n, 1.0/3);
            }

            // With Z = 0.525 this threshold is 0.98 × 0.788^−0.62 ≈ 1.14.
            bool stratifiedCondition = jg >= (0.98 * Math.Pow(Z + 0.263, -0.62)); //See Eqs 1b, and 2
            double htc_btuHOURFT2R;
            // With Z = 0.525 this threshold is 0.95/(1.254 + 2.27 × 0.447) ≈ 0.42. Here jg ≤ 0.42
            // uses hNu, jg ≥ 1.14 uses hI, and values between add both. The first test wins when
            // both hold.
            if (jg <= 0.95 * Math.Pow(1.254 + 2.27 * Math.Pow(Z, 1.249), -1))
            {
                //nucleate flow regime 
                htc_btuHOURFT2R = CalculateHNu_btuHOURFT2R();
            }
            else if (stratifiedCondition)
            {
                //forced convection regime - the condensate flow entirely covers the perimeter of the tube.
                htc_btuHOURFT2R = CalculateHI_btuHOURFT2R();
            }
            else
            {
                //The first -and largest- term of equation 4f
                double hi = CalculateHI_btuHOURFT2R();
                // In the middle band both coefficients are computed and summed, so the result
                // there exceeds either one alone.
                double hnu = CalculateHNu_btuHOURFT2R();

                htc_btuHOURFT2R = hi + hnu;
            }

            //Return
            return new HeatTransferCoefficientFluidOutput(HeatTransferCoefficientCorrelationFluid.Shah_TwoPhaseCondensation
                                                          , htc_btuHOURFT2R
                                                          , ReLS
                                                          , Prf
                                                          , double.NaN
                                                          , Properties.TubeID_ft
                                                          );
        }

        /// <summary>
        /// Evaporation coefficient from the liquid-fraction Reynolds number, a high-quality factor,
        /// a (1.55 − x) term and (Pr/Xtt)^1.09. The dimensionless a1 is scaled by k_l/ID and
        /// returned in the Nusselt slot.
        /// </summary>
        internal HeatTransferCoefficientFluidOutput CalculateHeatTransferCoefficientTwoPhaseEvaporation_AkhavanBehabadi(HeatTransferCoefficientFluidInput input)
        {
            var dew = new FluidPoint(input.Fluid.Type, FluidStateInputs.PressureQuality, input.Fluid.Pressure_psia, 1);
            var bubble = new FluidPoint(input.Fluid.Type, FluidStateInputs.PressureQuality, input.Fluid.Pressure_psia, 0);
            double x = input.Fluid.Quality_fraction;

            double iD = Properties.TubeID_ft;
            // Liquid-fraction Reynolds number G·D·(1 − x)/μl, reported in the Reynolds slot.
            double Gz = input.Fluid.CalculateMassFlux_lbmFT2SEC(Properties.TubeInnerCrossSectionArea_ft2) * iD * (1 - x) / bubble.ViscosityDynamic_lbmFTSEC;
            double Prf = bubble.Prandtl;

            //Calculate the Martinelli parameter based on the quality input.Fluid.Quality_fraction[-]
            double Xtt = CalculateMartinelliParameter(x, dew.Density_lbmFT3, bubble.Density_lbmFT3, dew.ViscosityDynamic_lbmFTSEC, bubble.ViscosityDynamic_lbmFTSEC);

            //Reference: EES
            double ff;
            // The factor is 1 up to x = 0.7. Above that it rises smoothly; for example, x = 0.9
            // gives 1 + 0.2 × 0.881 × cos 15° ≈ 1.170.
            if (x <= 0.7)
            {
                ff = 1;
            }
            else
            {
                double d = Domain.Mathematics.ConvertDegreesToRadians(15);
                ff = 1.0 + 0.2 * Math.Pow(x, 1.2) * Math.Cos(d);
            }

            double n1 = Math.Pow(Gz, 0.98);
            double n2 = Math.Pow(ff, 0.38);
            // 1.55 − x stays positive for qualities in 0 to 1, and falls from 1.55 at x = 0 to
            // 0.55 at x = 1.
            double n3 = Math.Pow(1.55 - x, 0.96);

            double n6 = Math.Pow(Prf / Xtt, 1.09);

            // For a given Xtt, this product grows almost linearly with Re (exponent 0.98).
            double a1 = 0.019 * n1 * n2 * n3 * n6;
            double htc_btuHOURFT2R = a1 * bubble.ConductivityThermal_btuHOURFTR / Properties.TubeID_ft;

            return new(HeatTransferCoefficientCorrelationFluid.AkhavanBehabadi_TwoPhaseEvaporation
                       , htc_btuHOURFT2R
                       , Gz
                       , Prf
                       , a1
                       , Properties.TubeID_ft
                       );
        }

        /// <summary>
        /// Evaporation coefficient driven by the heat flux. It forms a boiling-number-like ratio
        /// q/(G·Δh), a Prandtl-dependent exponent Ei, Re^(2/3) and a log term, multiplies them with
        /// x^Ei, and takes the absolute value. The dimensionless a1 is scaled by k_l/ID and
        /// returned alongside Re and Pr.
        /// </summary>
        internal HeatTransferCoefficientFluidOutput CalculateHeatTransferCoefficientTwoPhaseEvaporation_RollmannSpindler(HeatTransferCoefficientFluidInput input, double heatFlux_btuFT2HOUR)
        {
            //Reference: Evaporation heat flow analyzer equations.pdf (in Heat Transfer folder in Dropbox)

            var dew = new FluidPoint(input.Fluid.Type, FluidStateInputs.PressureQuality, input.Fluid.Pressure_psia, 1);
            var bubble = new FluidPoint(input.Fluid.Type, FluidStateInputs.PressureQuality, input.Fluid.Pressure_psia, 0);

            //Reference: Table 3 (from Evaporation heat flow analyzer equations.pdf)
            double A = -3.7;
            // These three and A are fitted constants shared by Eqs 6 to 8 below; D scales the
            // final product.
            double B = 0.71;
            double C = 12.17;
            double D = 1.2; //d as given by Roll.-.2

            // Enthalpy still needed to reach the dew point from the current state. It is zero at x
            // = 1, which makes heatFluxRatio infinite.
            double deltaH = dew.Enthalpy_btuLBM - input.Fluid.Enthalpy_btuLBM;
            double massFlux_lbmFT2HOUR = input.Fluid.CalculateMassFlux_lbmFT2HOUR(Properties.TubeInnerCrossSectionArea_ft2);
            double massFlux_lbmFT2SEC = massFlux_lbmFT2HOUR / 3600;
            // This value is q/(G*deltaH).
            double heatFluxRatio = heatFlux_btuFT2HOUR / (massFlux_lbmFT2HOUR * deltaH);
            double Prf = bubble.Prandtl;

            //Calculate Reynold's number based on the liquid phase
            double Gz = massFlux_lbmFT2SEC * Properties.TubeID_ft / bubble.ViscosityDynamic_lbmFTSEC;

            //Reference: Equation 6
            double Ei = (A / Math.Pow(Prf, 2)) + B;

            //Reference: Equation 7
            double approx1 = Math.Pow(Gz, 2.0 / 3);

            //Reference: Equation 8
            double approx2 = Math.Log(heatFluxRatio) + C;

            //Reference: Equation 10
            double xToThePowerOfE = Math.Pow(input.Fluid.Quality_fraction, Ei);

            //Reference: Equation 4
            double aLongNumerator = Math.Abs(D * Ei * approx1 * approx2 * xToThePowerOfE);

            //Convert to English units (ft-h-F)
            double a1 = aLongNumerator;
            // Scales a1 by liquid conductivity over inner diameter, giving Btu/h·ft²·R.
            double htc_btuHOURFT2R = a1 * bubble.ConductivityThermal_btuHOURFTR / Properties.TubeID_ft;

            return new(HeatTransferCoefficientCorrelationFluid.RollmannSpindler_TwoPhaseEvaporation
                       , htc_btuHOURFT2R
                       , Gz
                       , Prf
                       , a1
                       , Properties.TubeID_ft
                       );
        }

        /// <summary>
        /// Evaporation coefficient taken as the largest of three candidates: suppressed liquid
        /// convection, a liquid-vapor series form (hh1), and a series form using a boiling factor
        /// exp(C·XH^n) (hh3). The three mix Xtt, a liquid Froude correction, a pool-boiling term
        /// built from reduced pressure, molar mass and heat flux, and the dew-to-bubble temperature
        /// spread. Liquid Re and Pr are returned.
        /// </summary>
        internal HeatTransferCoefficientFluidOutput CalculateHeatTransferCoefficientTwoPhaseEvaporation_Shah(HeatTransferCoefficientFluidInput input, double heatFlux_btuFT2HOUR)
        {
            //Reference: EES - htc_2b.EES

            //Define pointers by substance phase and state
            var bubble = new FluidPoint(input.Fluid.Type, FluidStateInputs.PressureQuality, input.Fluid.Pressure_psia, 0);
            var dew = new FluidPoint(input.Fluid.Type, FluidStateInputs.PressureQuality, input.Fluid.Pressure_psia, 1);

            //Calculate thermal conductivity
            double kl = bubble.ConductivityThermal_btuHOURFTR; //[Btu/h.ft.R]
            double kv = dew.ConductivityThermal_btuHOURFTR; //[Btu/h.ft.R]


            //Calculate the Prandtl number for liquid and vapor state of the fluid
            double Prl = bubble.Prandtl; //[-]
            double Prv = dew.Prandtl; //[-]

            //Calculate dynamic viscosity
            double mul = bubble.ViscosityDynamic_lbmFTSEC;
            double muv = dew.ViscosityDynamic_lbmFTSEC;

            //Density
            double rhov = dew.Density_lbmFT3; //[lbm/ft3]
            double rhol = bubble.Density_lbmFT3; //[lbm/ft3]

            double D = Properties.TubeID_ft; //[ft] Hydraulic diameter = tube inner diameter

            //Mass flux
            double gt = input.Fluid.CalculateMassFlux_lbmFT2HOUR(Properties.TubeInnerCrossSectionArea_ft2); //[lbm/(ft2.h)]
            // Divides the per-hour mass flux by 3600, giving lbm/ft²·s for the Reynolds numbers
            // and the Froude group.
            double massFlux_lbmSEC = gt / 3600; //[lbm/(ft2.sec)]

            double M = input.Fluid.Properties.MolarMass_gMOL; //[g/mol]
            double x = input.Fluid.Quality_fraction; //[-]

            double deltaH = dew.Enthalpy_btuLBM - input.Fluid.Enthalpy_btuLBM; //[Btu/lbm]
            // Specific heat is taken from the dew-point (saturated vapor) state.
            double cpl = dew.SpecificHeat_btuLBMR; //[Btu/lbm.R]
            // Temperature spread between dew and bubble points at the input pressure. It is zero
            // for a single-component fluid, which removes n8 and makes fff exactly 1.
            double deltaT = dew.Temperature_F - bubble.Temperature_F; //[F]

            //Calculate the Reynolds only with the liquid and vapor portion in each quality x
            double Rel = (massFlux_lbmSEC * (1 - x) * D) / mul; //[-] Liquid Reynolds
            double Rev = (massFlux_lbmSEC * x * D) / muv; //[-] Vapor Reynolds

            // This is the boiling number q/(G*deltaH). Here G and q are both per hour.
            double W = heatFlux_btuFT2HOUR / (gt * deltaH);

            // This form uses (1 − x)/x to the 0.8 power and the density ratio only, with no
            // viscosity term, unlike CalculateMartinelliParameter.
            double Xtt = Math.Pow((1 - x) / x, 0.8) * Math.Pow(rhov / rhol, 0.5);

            //Eqs correspond to Eqs from Shah, 1982
            double F = Math.Pow(massFlux_lbmSEC, 2) / (Math.Pow(rhol, 2) * 32.174 * D);
            // At low Froude numbers Xtt is scaled up. F = 0.01 gives 0.38 × 10^0.6 ≈ 1.51, so XH ≈
            // 1.51·Xtt. Above 0.04, XH equals Xtt.
            double XH = F <= 0.04 ? 0.38 * Math.Pow(F, -0.3) * Xtt : Xtt;

            double C, n;
            // The constants switch at XH = 0.1: 2.74 and −0.1 above it, 2.47 and −0.15 at or below
            // it.
            if (XH > 0.1)
            {
                C = 2.74;
                n = -0.1;
            }
            else
            {
                C = 2.47;
                n = -0.15;
            }

            //ff4 is a multiplication factor
            double ff4 = (W < 0.0011) ? 0.064 : 0.064;

            // Reduced pressure. It must lie strictly between 0 and 1 for the −log10 term below to
            // be finite and real.
            double Fp = input.Fluid.Pressure_psia / input.Fluid.PressureCritical_psia;

            double Fp_12 = Math.Pow(Fp, 0.12);
            // (−log10 Fp)^−0.55. Fp = 0.1 gives 1, while Fp at or above 1 gives an infinite or NaN
            // result.
            double Fp5 = Math.Pow(-Math.Log10(Fp), -0.55);
            double M_5 = Math.Pow(M, -0.5);
            double q_2_3 = Math.Pow(heatFlux_btuFT2HOUR, 2.0 / 3.0);
            // Pool-boiling coefficient 55·Fp^0.12·(−log10 Fp)^−0.55·M^−0.5·q^(2/3), with molar
            // mass in g/mol and heat flux per hour.
            double hNB_btuHF2R = 55 * Fp_12 * Fp5 * M_5 * q_2_3;

            //Heat transfer coefficient in convection
            double hConv_l = 0.023 * kl / D * Math.Pow(Rel, 0.8) * Math.Pow(Prl, 0.4);
            double hConv_v = 0.023 * kv / D * Math.Pow(Rev, 0.8) * Math.Pow(Prv, 0.4);

            //Ebulition suppresion factor
            double ff3 = 1;
            double t3 = 0.0003;

            double t5 = hNB_btuHF2R / heatFlux_btuFT2HOUR;
            // l1 runs from 0 at zero heat flux toward 1 at high flux. The constant 0.0003 sets how
            // fast it saturates.
            double l1 = 1 - Math.Exp(-ff3 * heatFlux_btuFT2HOUR / (mul * deltaH * t3));
            double fff1 = 1 + t5 * deltaT * l1;

            // fff = 1/(1 + (hNB/q)·ΔT·l1). It equals 1 when ΔT = 0 and falls as the temperature
            // spread or the pool-boiling coefficient grows.
            double fff = 1.0 / fff1;

            //Heat transfer coefficient after suppresion factor
            double W_05 = Math.Pow(W, 0.5);
            // Convection enhanced by 230·√W. W = 1e-4 gives a factor of 2.3 before suppression.
            double hConv_l_s = hConv_l * fff * (230 * W_05);

            double n7 = (Math.Pow(XH, 0.8)) / (1.8 * hConv_l);
            double n8 = (x * cpl * deltaT) / deltaH;
            // hh1 combines a liquid resistance XH^0.8/(1.8·h_l) in series with n8/h_v. With ΔT =
            // 0, n8 is 0 and hh1 reduces to 1.8·h_l/XH^0.8.
            double hh1 = 1.0 / (n7 + n8 / hConv_v);

            // Boiling enhancement exp(C·XH^n). A smaller XH gives a larger factor because n is
            // negative.
            double hh2 = Math.Exp(C * Math.Pow(XH, n));
            // The inner term (ff4·hConv_l_s·hh2 − hConv_l_s) can be negative when ff4·hh2 < 1. hh3
            // is then negative and the Math.Max below passes over it.
            double hh3 = 1.0 / (1.0 / (ff4 * hConv_l_s * hh2 - hConv_l_s) + n8 / hConv_v);

            // The largest of the three candidates is returned, so whichever mechanism predicts the
            // highest coefficient wins.
            double htc = Math.Max(hConv_l_s, (Math.Max(hh1, hh3)));

            //Return
            return new HeatTransferCoefficientFluidOutput(HeatTransferCoefficientCorrelationFluid.Shah_TwoPhaseEvaporation
                                                          , htc
                                                          , Rel
                                                          , Prl
                                                          , double.NaN
                                                          , Properties.TubeID_ft
                                                          );
        }

        internal HeatTransferCoefficientFluidOutput CalculateHeatTransferCoefficientTwoPhaseEvaporation_GungorWinterton(HeatTransferCoefficientFluidInput input, double heatFlux_btuFT2HOUR)
        {
            //This correlation assumes an input heatFlux_btuFT2HOUR and does not solve for heatFlux_btuFT2HOUR.

            //Reference: "A General Two-Phase Pressure Drop Correlation for Tubes" by K. E. Gungor and R. H. S. Winterton
            //HVAC-Heat-Transfer-Evaporators-RefridgeratingFluids.pdf, starting at page 417

            //Define pointers by substance phase and state
            var dew = new FluidPoint(input.Fluid.Type, FluidStateInputs.PressureQuality, input.Fluid.Pressure_psia, 1);
            var bubble = new FluidPoint(input.Fluid.Type, FluidStateInputs.PressureQuality, input.Fluid.Pressure_psia, 0);

            //Gather vapor property information
            double x = input.Fluid.Quality_fraction;
            double deltaH = dew.Enthalpy_btuLBM - input.Fluid.Enthalpy_btuLBM; //[Btu/lbm]
            double k = bubble.ConductivityThermal_btuHOURFTR; //[Btu/h.ft.R]
            double D = Properties.TubeID_ft;

            //Calculate mass flux
            double M = input.Fluid.Properties.MolarMass_gMOL; //[g/mol]
            double gt = input.Fluid.CalculateMassFlux_lbmFT2HOUR(Properties.TubeInnerCrossSectionArea_ft2);
            double massFlux_lbmSEC = gt / 3600; //[lbm/(ft2.sec)]

            //Define additional terms needed
            double W = (heatFlux_btuFT2HOUR / gt) * deltaH;
            double Pr = bubble.Prandtl;

            double LO = (massFlux_lbmSEC * (1 - x) * D) / bubble.ViscosityDynamic_lbmFTSEC; //[-] all liquid Reynolds number

            //Calculate Maritnelli parameter
            double Xtt = CalculateMartinelliParameter(input.Fluid.Quality_fraction, dew.Density_lbmFT3, bubble.Density_lbmFT3, dew.ViscosityDynamic_lbmFTSEC, bubble.ViscosityDynamic_lbmFTSEC);

            double Fp = input.Fluid.Pressure_psia / input.Fluid.PressureCritical_psia; // reduced pressure for pressures above atm.
            double Fr = CalculateFroudeNumber(dew.Density_lbmFT3, input.Fluid.FlowRateMass_lbmHOUR);

            double BO = 24000 * Math.Pow(W, 1.16);
            double Co = 1.37 * Math.Pow(1 / Xtt, 0.86);
            double E = 1 + BO + Co;

            double n3 = 1.15E-06 * Math.Pow(E, 2) * Math.Pow(LO, 1.17);
            double epsilon = Math.Pow(1 + n3, -1);

            //Yamanouchi Eq. for Fr < 0.05
            if (Fr < 0.05)
            {
                double ff5 = Math.Pow(Fr, 0.1 - 2 * Fr);
                double ff6 = Math.Sqrt(Fr);
                E *= ff5;
                epsilon *= ff6;
            }

            //Reference: pdf page 443
            double hConv = 0.023 * Math.Pow(LO, 0.8) * Math.Pow(Pr, 0.4) * (k / D); //Liquid-only flowing in the tube

            double s = Math.Pow(-Math.Log10(Fp), -0.55);
            var f = Math.Pow(M, -0.5);

            var q = Math.Pow(heatFlux_btuFT2HOUR, (2.0 / 3.0));
            var hNb = 55 * Math.Pow(Fp, 0.12) * s * f * q;

            var htc = (E * hConv) + (epsilon * hNb);

            _ = new HeatTransferCoefficientFluidOutput(HeatTransferCoefficientCorrelationFluid.Shah_TwoPhaseEvaporation
                                                       , htc
                                                       , LO
                                                       , Pr
                                                       , double.NaN
                                                       , Properties.TubeID_ft
                                                       );
            throw new Exception("This method should not be used.");
        }

        /// <summary>
        /// Evaporation coefficient as a boiling part h2·hNbz plus a convective part f2·h1. h2
        /// depends on Xtt and W; hNbz comes from a bubble-size length scale built from surface
        /// tension; h1 is a liquid-only convection coefficient; f2 is an Xtt enhancement. Liquid Re
        /// and Pr are returned.
        /// </summary>
        internal HeatTransferCoefficientFluidOutput CalculateHeatTransferCoefficientTwoPhaseEvaporation_JungMcLindenRadermacherDidion(HeatTransferCoefficientFluidInput input, double heatFlux_btuFT2HOUR)
        {
            //Jung, Dong-Soo; McLinden, Mark; Radermacher, Reinhard; and Didion, David, "A Study of Flow Boiling Heat Transfer with Refrigerant Mixtures" (1989). 
            //International Refrigeration and Air Conditioning Conference. Paper 58.

            var dew = new FluidPoint(input.Fluid.Type, FluidStateInputs.PressureQuality, input.Fluid.Pressure_psia, 1);
            var bubble = new FluidPoint(input.Fluid.Type, FluidStateInputs.PressureQuality, input.Fluid.Pressure_psia, 0);
            
            //Gather liquid vapor property information
            double x = input.Fluid.Quality_fraction;
            double xb = 1 - x;
            double tSaturation_R = input.Fluid.TemperatureSaturation_R;
            // Liquid-phase mass flow (1 − x)·ṁ in lbm/h. Math.Abs keeps it non-negative if the
            // flow sign is negative.
            double mv = Math.Abs(input.Fluid.FlowRateMass_lbmHOUR * xb); //mass flow rate liquid phase [lbm/h]
            // Liquid-phase mass flow over the tube cross-section, divided by 3600 to get
            // lbm/ft²·s.
            double gt = mv / Properties.TubeInnerCrossSectionArea_ft2 / 3600; //mass flux [lbm/(ft2.s)]

            double deltaH = dew.Enthalpy_btuLBM - input.Fluid.Enthalpy_btuLBM; //[Btu/lbm]

            double kl = bubble.ConductivityThermal_btuHOURFTR; //[Btu/h.ft.R]
            double D = Properties.TubeID_ft;

            //Define the liquid and vapor properties
            double rhol = bubble.Density_lbmFT3;
            double rhov = dew.Density_lbmFT3;
            double mul = bubble.ViscosityDynamic_lbmFTSEC;
            double Prl = bubble.Prandtl;

            double W = heatFlux_btuFT2HOUR / (gt * deltaH);
            double Xtt = CalculateMartinelliParameter(input.Fluid.Quality_fraction, dew.Density_lbmFT3, bubble.Density_lbmFT3, dew.ViscosityDynamic_lbmFTSEC, bubble.ViscosityDynamic_lbmFTSEC);

            double Rel = (gt * xb * D) / mul; //Define the liquid flow Reynolds number
            // Reynolds number from gt, which already holds only the liquid share of the flow.
            double ReLO = (gt * D) / mul; //Define the liquid-only Reynolds number

            //Compute the bulk htc in liquid - defined like ANSYS
            double h1 = 0.023 * (kl / D) * Math.Pow(ReLO, 0.8) * Math.Pow(Prl, 0.4);
            // Boiling weight 4048·Xtt^1.22·W^1.13. It grows with Xtt, so it is larger at low
            // quality.
            double h2 = 4048 * Math.Pow(Xtt, 1.22) * Math.Pow(W, 1.13);

            // Convective enhancement 2.37·(0.29 + 1/Xtt)^0.85. It rises toward high quality as Xtt
            // falls.
            double f2 = 2.37 * Math.Pow(0.29 + (1.0 / Xtt), 0.85); //Eq 39

            double g = 32.174; //gravity
            double f1 = g * (rhol - rhov);

            // Length scale √(2σ/(g·(ρl − ρv))) in feet, from liquid surface tension and the
            // density difference.
            double df = Math.Pow(2 * bubble.SurfaceTension_lbfFT / f1, 0.5);

            double B1 = 0.0146 * 35 * df;

            // Dimensionless heat flux q·B1/(k_l·Tsat), with saturation temperature on the Rankine
            // scale.
            double q = heatFlux_btuFT2HOUR * B1 / (kl * tSaturation_R);

            double n = rhov / rhol;
            // Boiling coefficient 207·(k_l/B1)·q^0.745·(ρv/ρl)^0.581·Pr_l^0.533.
            double hNbz = 207 * kl / B1 * Math.Pow(q, 0.745) * Math.Pow(n, 0.581) * Math.Pow(Prl, 0.533);

            // Sum of weighted boiling and enhanced convection, in Btu/h·ft²·R through k_l and the
            // per-foot lengths.
            double htc = h2 * hNbz + f2 * h1;

            return new(HeatTransferCoefficientCorrelationFluid.JungMcLindenRadermacherDidion_TwoPhaseEvaporation
                       , htc
                       , Rel
                       , Prl
                       , double.NaN
                       , Properties.TubeID_ft
                       );
        }

        internal HeatTransferCoefficientFluidOutput CalculateHeatTransferCoefficientTwoPhaseEvaporation_YuKoyamaMomoki(HeatTransferCoefficientFluidInput input, double heatFlux_btuFT2HOUR)
        {
            //Yu, X., Koyoma, S., and Momoki, S., Evaporation Heat Transfer of CO2 Flowing In A Horizontal Microfin Tube, 2013, Int. J Refrig., Vol. 36, pp. 609-623

            //Define pointers by substance phase and state
            var dew = new FluidPoint(input.Fluid.Type, FluidStateInputs.PressureQuality, input.Fluid.Pressure_psia, 1);
            var bubble = new FluidPoint(input.Fluid.Type, FluidStateInputs.PressureQuality, input.Fluid.Pressure_psia, 0);

            //Gather liquid vapor property information
            double x = input.Fluid.Quality_fraction;
            double deltaH = dew.Enthalpy_btuLBM - bubble.Enthalpy_btuLBM; //[Btu/lbm]
            double kl = bubble.ConductivityThermal_btuHOURFTR; //[Btu/h.ft.R]
            double D = Properties.TubeID_ft;

            double sf = PropertyEngineTwoPhase.CalculateSaturatedValue(bubble.SurfaceTension_lbfFT, dew.SurfaceTension_lbfFT, x);

            //Define the liquid and vapor densities
            double rhov = dew.Density_lbmFT3;
            double rhol = bubble.Density_lbmFT3;

            //Calculate mass flux
            double gt = input.Fluid.CalculateMassFlux_lbmFT2HOUR(Properties.TubeInnerCrossSectionArea_ft2); //[lbm/(ft2.h)]
            double massFlux_lbmSEC = gt / 3600;

            double prv = bubble.Prandtl;

            double Cv = bubble.SpecificHeat_btuLBMR;
            double ts = input.Fluid.TemperatureSaturation_R;

            // Martinelli parameter shown in Table 1
            double Xtt = CalculateMartinelliParameter(x, rhov, rhol, dew.ViscosityDynamic_lbmFTSEC, bubble.ViscosityDynamic_lbmFTSEC);
            double RHflow = 1 / Xtt;

            double Rev = massFlux_lbmSEC * (1 - x) * D / bubble.ViscosityDynamic_lbmFTSEC;

            double n1 = 2 * Math.Pow(RHflow, -0.88);
            double n2 = (0.8 * Math.Pow(RHflow, 1.03));

            double ff = Math.Pow(1 + n1 + n2, 1.25) * Rev; //Eq 1

            //Calculate the bulk HTC in liquid - defined like ANSYS
            double h1 = 0.028 * Math.Pow(ff, 0.8) * Math.Pow(prv, 0.4) * (kl / D);

            //Bubble size [ft]
            double g = 32.174; //gravity
            double f1 = g * (rhol - rhov); //Eq 3

            double bd = Math.Sqrt(2 * sf / f1);

            double ax = 0.51 * bd;

            //Eq 4
            double un1 = kl / ax;

            //Eq 5
            double un2 = (heatFlux_btuFT2HOUR * ax) / kl * input.Fluid.TemperatureSaturation_R;
            double un3 = (rhov / rhol);

            double hnbz = 579.5999999999999 * un1 * Math.Pow(un2, 0.745) * Math.Pow(un3, 0.581) * Math.Pow(prv, 0.533);

            //Equation 5 shows the approximation for the hNbz (bubble htc)
            double rs = (rhol / rhov) * (Cv / deltaH) * ts;

            double term1 = 1e-05 * Math.Pow(rs, 1.25) * bd * h1 / kl;
            double e = 1 / term1 * (1 - Math.Exp(-term1));

            double hfluid = (h1 / e) * hnbz;

            //Value 0.875 is used and allow to change the shape (0.618, 0.875)
            double C2 = 0.875 * hfluid;
            double C3 = 0.518 * Math.Pow(hfluid, 2);
            double C4 = 0.159 * Math.Pow(hfluid, 3);
            double C5 = 0.7907 * Math.Pow(hfluid, 4);

            double bb = 1 + C2 + C3 - C4 + C5; //Eq 7

            double htcfinal1 = 1 / bb * e * h1; //Eq 13
            double htcfinal = h1 + htcfinal1;

            _ = new HeatTransferCoefficientFluidOutput(HeatTransferCoefficientCorrelationFluid.RollmannSpindler_TwoPhaseEvaporation
                                                       , htcfinal
                                                       , ff
                                                       , prv
                                                       , double.NaN
                                                       , D
                                                       );
            throw new Exception("This method should not be used");
        }

        /// <summary>
        /// Flat-fin hydraulic diameter as four times the cell volume (face pitch × row pitch × fin
        /// spacing) over the fin surface area. Values are in inches, so the result is in inches.
        /// </summary>
        internal double CalculateHydraulicDiameterFlatFinGeneric_in()
        {
            double a = Properties.FinPackFacePitch_in * Properties.FinPackRowPitch_in * Properties.FinSpacing_in;
            double a_w = Properties.FinTubeInterface.SurfaceAreaFin_in2;
            return 4.0 * a / a_w;
        }

        /// <summary>
        /// Inch result divided by 12.
        /// </summary>
        internal double CalculateHydralicDiameterFlatFinGeneric_ft()
        { return this.CalculateHydraulicDiameterFlatFinGeneric_in() * (1.0 / 12.0); }

        /// <summary>
        /// Inch result times 0.0254 m/in.
        /// </summary>
        internal double CalculateHydralicDiameterFlatFinGeneric_m()
        { return this.CalculateHydraulicDiameterFlatFinGeneric_in() * 0.0254; }

        /// <summary>
        /// Hydraulic diameter for waffled wavy fins: 2·S·(1 − β)/((1 − β)·a + 2·S·β/D). Here β is
        /// the tube-blockage ratio and a = √(e² + p²)/p is the slope length per unit projected
        /// length. For e = 0.05 in and p = 0.15 in, a ≈ 1.054. Flatter fins lower a and raise Dh.
        /// </summary>
        internal double CalculateHydraulicDiameterWavyFin_BeecherFagan_in()
        //Reference: Hydraulic diameter through waffled plate wavy fins (in)
        {
            double S = Properties.FinSpacing_in;
            double D = Properties.TubeCollarOD_in;
            double beta = this.CalculateBetaWavyFin_Webb();
            double specArea = 1 - beta;
            double e = Properties.FinWaveHeight_in;
            double p = Properties.FinWaveLength_in / 2;

            double a = Math.Sqrt(Math.Pow(e, 2) + Math.Pow(p, 2)) / p;

            // With no tubes (β = 0) this reduces to 2S/a, the plate-gap value stretched by the
            // wave.
            double Dh = 2.0 * S * specArea / (specArea * a + 2.0 * S * beta / D);
            return Dh;
        }

        /// <summary>
        /// Inch result divided by 12, for the Webb heat transfer method.
        /// </summary>
        internal double CalculateHydraulicDiameterWavyFin_BeecherFagan_ft()
        { return this.CalculateHydraulicDiameterWavyFin_BeecherFagan_in() * (1.0 / 12.0); }

        /// <summary>
        /// Inch result times 0.0254 m/in.
        /// </summary>
        internal double CalculateHydraulicDiameterWavyFin_BeecherFagan_m()
        { return this.CalculateHydraulicDiameterWavyFin_BeecherFagan_in() * 0.025400000; }

        internal double CalculateMeanVelocityWavyFin_Webb_ftSEC(double velocityFrontal_ftSEC)
        {
            //Reference: Wavy fin correlation development webpage, Mean velocity

            //Note: velocityFrontal_ftSEC is the input velocity, so the output,
            //V_mean, is the mean velocity through the wavy fin. 

            double sigma = this.CalculateSigmaWavyFin_Webb();
            double beta = this.CalculateBetaWavyFin_Webb();
            // Open fraction of the face after tube blockage.
            double rho = 1 - beta;

            // Frontal velocity is divided by the open fractions, 1 - sigma and 1 - beta. For
            // example, sigma = 0.1 and beta = 0.2 give a mean velocity of about 1.39 times the
            // frontal velocity.
            return velocityFrontal_ftSEC / ((1 - sigma) * rho);
        }

        /// <summary>
        /// Ratio of one tube's collar circle to its face-by-row pitch cell. A 0.4 in collar in a 1
        /// × 0.866 in cell gives π·0.16/4/0.866 ≈ 0.145.
        /// </summary>
        private double CalculateBetaWavyFin_Webb()
        {
            double D = Properties.TubeCollarOD_in;
            double xa = Properties.FinPackFacePitch_in;
            double xd = Properties.FinPackRowPitch_in;

            return Math.PI * Math.Pow(D, 2) / (4 * xa * xd);
        }

        /// <summary>
        /// Fin blockage fraction t/(S + t). For example, t = 0.006 in and S = 0.07 in give 0.079.
        /// </summary>
        private double CalculateSigmaWavyFin_Webb()
        {
            double S = Properties.FinSpacing_in;
            double t = Properties.FinThickness_in;

            return t / (S + t);
        }

        /// <summary>
        /// Fin-and-tube air-side pressure drop. Re is formed on collar OD from face velocity, and a
        /// fitted friction factor is chosen by Re below or above 1000. A wet-surface increment is
        /// added when requested. The factor is then applied to (A_total/A_min)·G²/(2ρ·gc). Both psi
        /// and inH₂O are returned, along with Re and the collar OD in feet.
        /// </summary>
        internal PressureDropAirSideOutput CalculatePressureDropWavyFin_WangHwangLin(PressureDropAirSideInput input, bool isWet)
        {
            /////////////////////////////////////////////////////////////////////////////////////////////////
            //Flow properties
            /////////////////////////////////////////////////////////////////////////////////////////////////

            double vFace_ftSEC = input.Velocity_ftSEC;
            double rhoAir_lbmFT3 = input.Air.Density_lbmFT3;
            double muAir_lbmFTSEC = input.Air.ViscosityDynamic_lbmFTHOUR / 3600;
            double Dc_ft = Properties.TubeCollarOD_ft;
            // Face velocity and collar OD, so this Re matches the one in the Wang heat transfer
            // method for the same input.
            double Re = FluidDynamics.CalculateReynoldsNumberSinglePhase(rhoAir_lbmFT3, vFace_ftSEC, Dc_ft, muAir_lbmFTSEC);

            /////////////////////////////////////////////////////////////////////////////////////////////////
            //Heat transfer geometry
            /////////////////////////////////////////////////////////////////////////////////////////////////

            double Dc_in = Properties.TubeCollarOD_in;
            double Afree_in2 = Properties.MinimumFreeFlowArea_in2;
            double Aw_in2 = Properties.SurfaceAreaFinsTubes_in2;
            // Same 4·Afree·L/Aw hydraulic diameter, in inches, as in the heat transfer method, so
            // the ratios with S, Dc and P are dimensionless.
            double Dh_in = 4.0 * Afree_in2 * Properties.FinPackDepth_in / Aw_in2;
            double e = Properties.FinWaveHeight_in;
            double p = Properties.FinWaveLength_in / 2;
            double waveRatio = e / p;

            double S_in = Properties.FinSpacing_in;
            double d = Properties.FinPackRowPitch_in;
            double P_in = Properties.FinPackFacePitch_in;
            // Rows deep enters both branches through several fitted exponents.
            double Nr = Properties.FinPackRowsDeep;
            
            /////////////////////////////////////////////////////////////////////////////////////////////////
            //Get Colburn F-Facke J-Factor
            /////////////////////////////////////////////////////////////////////////////////////////////////

            double f;
            // Low-Re branch below 1000; Re of exactly 1000 goes to the high-Re branch.
            if (Re < 1000)
            {
                // Math.Log(Re) − 5.26 raised to 0.245 needs ln Re ≥ 5.26, that is Re ≥ about
                // 192.5. Below that the base is negative and Math.Pow returns NaN.
                double a = -0.574 - (0.137 * Math.Pow(Math.Log(Re) - 5.26, 0.245) * Math.Pow(P_in / Dc_in, -0.765) * Math.Pow(Dc_in / Dh_in, -0.243) * Math.Pow(S_in / Dh_in, -0.474) * Math.Pow(waveRatio, -0.217) * Math.Pow(Nr, 0.035));
                double b = -3.05 * waveRatio;
                double c = -0.192 * Nr;
                double d2 = -0.646 * waveRatio;
                
                f = 4.37 * Math.Pow(Re, a) * Math.Pow(S_in / Dh_in, b) * Math.Pow(d / P_in, c) * Math.Pow(Dc_in / Dh_in, 0.2054) * Math.Pow(Nr, d2);
            }
            else
            {
                double a = -0.141 * Math.Pow(S_in / d, 0.0512) * Math.Pow(waveRatio, -0.472) * Math.Pow(d / P_in, 0.35) * Math.Pow(P_in / Dh_in, 0.449 * waveRatio) * Math.Pow(Nr, -0.049 + 0.237 * waveRatio);
                double b = -0.562 * Math.Pow(Math.Log(Re), -0.0923) * Math.Pow(Nr, 0.013);
                double c = 0.302 * Math.Pow(Re, 0.03) * Math.Pow(P_in / Dc_in, 0.026);
                double d2 = -0.306 + 3.63 * waveRatio;
                
                // High-Re fit. Exponents a to d2 depend on Re and geometry, so f is not a simple
                // power of Re.
                f = 0.228 * Math.Pow(Re, a) * Math.Pow(waveRatio, b) * Math.Pow(S_in / d, c) * Math.Pow(d / Dc_in, d2) * Math.Pow(Dc_in / Dh_in, 0.383) * Math.Pow(d / P_in, -0.247);
            }
            
            if (isWet)
            {
                // Wet increment 2.71/Re^0.737, added after the dry fit. Re = 800 adds about
                // 2.71/137.9 ≈ 0.0197.
                f += 2.71 / Math.Pow(Re, 0.737);
            }

            /////////////////////////////////////////////////////////////////////////////////////////////////
            //Calculate pressure drop
            /////////////////////////////////////////////////////////////////////////////////////////////////

            double massFlux_lbmFT2SEC = vFace_ftSEC * rhoAir_lbmFT3;
            // Ratio of total air-side area to minimum free-flow area; it plays the role of 4L/Dh.
            double t1 = Properties.SurfaceAreaFinsTubes_ft2 / Properties.MinimumFreeFlowArea_ft2;
            // G²/(2ρ), with G from face velocity. Dividing by 32.174 converts lbm/ft·s² to
            // lbf/ft².
            double G2_2rho = Math.Pow(massFlux_lbmFT2SEC, 2) / (2 * rhoAir_lbmFT3);
            double t2 = G2_2rho / 32.174;

            // lbf/ft² to psi via 144 in²/ft².
            double dp_psi = f * t1 * t2 / 144.0; //[psi]
            // psi to inH₂O; 1 psi ≈ 27.68 inH₂O.
            double dp_inH2O = dp_psi * 27.679905821449132; //[inH2O]

            return new PressureDropAirSideFinAndTubeOutput(PressureDropCorrelationAirSideFinAndTube.WangHwangLinWavyFin
                                                           , dp_psi
                                                           , dp_inH2O
                                                           , Re
                                                           , Dc_ft
                                                           );
        }

        /// <summary>
        /// Empirical air-side pressure drop chosen by tube OD and fin treatment. It uses face
        /// velocity in hundreds of ft/min raised to a fitted power, a rows-deep term and a
        /// fin-density factor. A wet-coil multiplier based on entering air and refrigerant
        /// saturation temperature is optional. The result is converted to psi, and NaN is returned
        /// for Re and length.
        /// </summary>
        internal PressureDropAirSideOutput CalculatePressureDropAir_ECat(PressureDropAirSideInput input, bool isWet)
        {
            //Correlation developed by QUANOTO's E-Cat tool

            /////////////////////////////////////////////////////////////////////////////////////////////////
            //Flow properties
            /////////////////////////////////////////////////////////////////////////////////////////////////

            double a = (Properties.FinDensity_fpi - 12) * 0.0625 + 1;
            // Dividing by 1/60 converts ft/s to ft/min. 500 ft/min becomes 5 after the /100 below.
            double b = input.Velocity_ftSEC / 0.016666666666666666;
            // Rows deep. The Bare branches use (c − 2)·0.385 + 1, so 2 rows give 1 and 4 rows give
            // 1.77.
            double c = Properties.FinPackRowsDeep;

            double dp_inH2O;
            
            //Note: d changed from "Nr" to "c" 7/13/18, due to, "2"s coming out of nowhere in the equation.
            if (Mathematics.IsClose((0.331 * 1.0), Properties.TubeOD_in, 1e-09, 0.001))
            {
                // Any treatment other than Bare falls to the second formula at this tube size;
                // there is no throwing default here.
                if (Properties.FinTreatment == FinAndTubeCoilFinTreatment.Bare)
                { dp_inH2O = 0.0067 * Math.Pow(b / 100, 1.772) * ((c - 2) * 0.385 + 1) * a; }
                else
                { dp_inH2O = 0.0057 * Math.Pow(b / 100, 1.588) * c * a; }
            }
            else if (Mathematics.IsClose((0.375 * 1.0), Properties.TubeOD_in, 1e-09, 0.001))
            {
                //Note: This correlation showed best agreement with catalog rating data when Leakloss-X was applied.

                switch (Properties.FinTreatment)
                {
                    // At 0.375 in each of the four listed treatments has its own coefficient and
                    // exponent, and any other treatment throws NotImplementedException.
                    case FinAndTubeCoilFinTreatment.BareANACoated:
                        dp_inH2O = 0.006 * Math.Pow(b / 100, 1.658) * c * a;
                        break;
                    case FinAndTubeCoilFinTreatment.Bare:
                        // Example: 500 ft/min, 4 rows, 14 fpi gives 0.0078 × 5^1.772 (≈ 17.3) ×
                        // 1.77 × 1.125 ≈ 0.27 inH₂O.
                        dp_inH2O = 0.0078 * Math.Pow(b / 100, 1.772) * ((c - 2) * 0.385 + 1) * a;
                        break;
                    case FinAndTubeCoilFinTreatment.BareElectroFin:
                        dp_inH2O = 0.0066 * Math.Pow(b / 100, 1.588) * c * a;
                        break;
                    case FinAndTubeCoilFinTreatment.BareAlphaCoated:
                        dp_inH2O = 0.0092 * Math.Pow(b / 100, 1.575) * c * a;
                        break;
                    default:
                        throw new NotImplementedException($"Received unknown/invalid {nameof(FinAndTubeCoilFinTreatment)} ({Properties.FinTreatment}).");
                }
            }
            
            //Note: Based off 4106-KGS-8A, found in 101802 Rating Job, we use this correlation for 0.52 and above.
            else if (Mathematics.IsClose((0.52 * 1.0), Properties.TubeOD_in, 1e-09, 0.001))
            {
                // Rows enter with slope 0.475 here rather than 0.385, so depth adds more per row.
                dp_inH2O = 0.0094 * Math.Pow(b / 100, 1.772) * ((c - 2) * 0.475 + 1) * a;
            }
            else if (Mathematics.IsClose((0.645 * 1.0), Properties.TubeOD_in, 1e-09, 0.001))
            {
                // Same row form as the 0.52 in case, with a larger leading coefficient.
                dp_inH2O = 0.0105 * Math.Pow(b / 100, 1.772) * ((c - 2) * 0.475 + 1) * a;
            }
            else if (Mathematics.IsClose((1.00 * 1.0), Properties.TubeOD_in, 1e-09, 0.001))
            {
                // This tube size has no rows-deep term, so the drop does not change with rows.
                dp_inH2O = 0.0118 * Math.Pow(b / 100, 1.6732) * a;
            }
            else if (Mathematics.IsClose((7.0 / 25.4) * 1.0, Properties.TubeOD_in, 1e-09, 0.001)) //7 mm
            {
                //switch copied from 3/8"

                switch (Properties.FinTreatment)
                {
                    // Same treatment set as the 0.375 in case, with lower coefficients for the
                    // coated treatments.
                    case FinAndTubeCoilFinTreatment.BareANACoated:
                        dp_inH2O = 0.0052 * Math.Pow(b / 100, 1.658) * c * a;
                        break;
                    case FinAndTubeCoilFinTreatment.Bare:
                        dp_inH2O = 0.0067 * Math.Pow(b / 100, 1.772) * ((c - 2) * 0.385 + 1) * a;
                        break;
                    case FinAndTubeCoilFinTreatment.BareElectroFin:
                        dp_inH2O = 0.0057 * Math.Pow(b / 100, 1.588) * c * a;
                        break;
                    case FinAndTubeCoilFinTreatment.BareAlphaCoated:
                        dp_inH2O = 0.0082 * Math.Pow(b / 100, 1.575) * c * a;
                        break;
                    default:
                        throw new NotImplementedException($"Received unknown/invalid {nameof(FinAndTubeCoilFinTreatment)} ({Properties.FinTreatment}).");
                }
            }
            else
            {
                // Tube ODs that match none of the listed sizes stop the calculation instead of
                // extrapolating.
                throw new UnexpectedSituation($"Encountered unknown/invalid {nameof(Properties.TubeOD_in)} ({Properties.TubeOD_in:0.###} in).");
            }

            //Esentially a multiplier for CD coils
            if (isWet)
            {
                // Entering dry-bulb and wet-bulb temperatures in °F, used to build the approach
                // below.
                double entering_db_F = input.Air.DryBulb_F;
                double entering_wb_F = input.Air.WetBulb_F;

                // Approach = wb − (db − wb)/2 − Tsat. For example, 80/67 °F air and 45 °F
                // saturation give 67 − 6.5 − 45 = 15.5 °F.
                double t_sat_F = entering_wb_F - (entering_db_F - entering_wb_F) / 2.0 - input.FluidEntering.TemperatureSaturation_F;

                // The multiplier applies only at an approach of 3 °F or more; smaller or negative
                // approaches leave the dry value.
                if (t_sat_F >= 3)
                {
                    double f9 = 1.206838 * Math.Pow(Properties.FinDensity_fpi, -0.2479246);
                    double g9 = 0.03835885 * Math.Pow(Properties.FinDensity_fpi, 0.8502904);
                    // For 14 fpi, f9 ≈ 0.627 and g9 ≈ 0.362, so a 15.5 °F approach scales the drop
                    // by 0.627 × 15.5^0.362 ≈ 1.69.
                    double dpApprBra2 = f9 * Math.Pow(t_sat_F, g9);
                    dp_inH2O *= dpApprBra2;
                }
            }
            
             //Convert to psi
            double dp_psi = dp_inH2O * 0.036127290549706315;

            // The dry or wet inH₂O value is converted to psi on the preceding line, so both units
            // describe the same drop.
            return new PressureDropAirSideFinAndTubeOutput(PressureDropCorrelationAirSideFinAndTube.ECatAirSide
                                                           , dp_psi
                                                           , dp_inH2O
                                                           , double.NaN
                                                           , double.NaN
                                                           );
        }

        //Fluid Side
     
        internal PressureDropFluidOutput CalculatePressureDropTwoPhaseCondensation_OlivierLiebenbergThomeMeyer(PressureDropFluidInput input)
        {
            // Saturated vapor and liquid at the input pressure supply density and viscosity for
            // Reynolds and Martinelli.
            var dew = new FluidPoint(input.Fluid.Type, FluidStateInputs.PressureQuality, input.Fluid.Pressure_psia, 1);
            var bubble = new FluidPoint(input.Fluid.Type, FluidStateInputs.PressureQuality, input.Fluid.Pressure_psia, 0);

            //Define Tube parameters 
            double beta = Properties.MicrofinHelixAngle_radian; //Tube helix angle - function of Tube properties
            double n = Properties.MicrofinFinQuantity;
            double e = Properties.MicrofinFinHeight_ft;

            double x = input.Fluid.Quality_fraction;
            double D = Properties.TubeID_ft;

            // Diameter reduced by twice the microfin height; its circle area Sc is used as the
            // flow area below.
            double MicroD = Properties.TubeID_ft - e * 2; //Inner tube diameter based on microfins
            double Sc = Math.PI * Math.Pow(MicroD / 2, 2); //Cross Sectional area

            // Volumetric flow in ft³/min over Sc, divided by 60, gives a velocity in ft/s that is
            // passed to Reynolds as the velocity argument.
            double G = input.Fluid.FlowRateVolumetric_ft3MIN / Sc / 60;

            double L = Properties.TubeID_ft;
            // Reynolds number with liquid density and viscosity over the reduced diameter.
            double Rel = FluidDynamics.CalculateReynoldsNumberSinglePhase(bubble.Density_lbmFT3, G, MicroD, bubble.ViscosityDynamic_lbmFTSEC);

            //Alpha - Friction enlargement factor
            double ff = 2 * e * n * Properties.TubeWallThickness_ft;
            double Stube = Math.PI * Math.Pow(D, 2) * Math.Cos(beta);
            // One minus the ratio of a fin-dimension product 2·e·n·t_wall to π·D²·cos β.
            double ff1 = 1 - ff / Stube;

            double ff2 = MicroD / D;
            var ff3 = Math.Pow(ff1, -0.5);
            var ff4_1 = 1 / Math.Cos(beta);
            // (2/cos β)^1.1. A zero helix angle gives 2^1.1 ≈ 2.14.
            var ff4 = Math.Pow(2 * ff4_1, 1.1);

            //Friction Factor
            //f_tp = ff1 * (Rel) ^ n1 * (D_i / D) * alpha * (2 / cos(beta)) ^ n2 
            //n1 = -0.2 
            //n2 = 1.1
            double fTwoPhase = 0.046 * Math.Pow(Rel, -0.2) * ff2 * ff3 * ff4;

            // Mass flux over the reduced-diameter area Sc, not the plain tube area.
            double ml = input.Fluid.CalculateMassFlux_lbmFT2SEC(Sc); //[lb/ft2-s]
            // 2·f·G²·(1 − x)²·L. Only the liquid fraction of the mass flux contributes before the
            // two-phase multiplier is applied.
            double dp = 2 * fTwoPhase * Math.Pow(ml, 2) * Math.Pow(1 - x, 2) * input.Length_ft;

            double dp2 = bubble.Density_lbmFT3 * D;

            // Dividing by ρl·D and 32.174 turns the product into lbf/ft².
            double fFinal = dp / dp2 / 32.174;
            double X = CalculateMartinelliParameter(x, dew.Density_lbmFT3, bubble.Density_lbmFT3, dew.ViscosityDynamic_lbmFTSEC, bubble.ViscosityDynamic_lbmFTSEC);

            //Two-phase flow multiplier
            double ph = 1.376 + 7.242 / Math.Pow(X, 1.655);

            // lbf/ft² to psi.
            double dpFinal = fFinal * ph / 144;

            return new PressureDropFluidOutput(PressureDropCorrelationFluid.OlivierLiebenbergThomeMeyer_TwoPhaseCondensation
                                               , dpFinal
                                               , Rel
                                               , L
                                               );
        }

        /// <summary>
        /// Microfin condensation pressure drop. A liquid-only friction factor depends on the liquid
        /// Reynolds number and on axial fin pitch over fin height. It is applied to the
        /// liquid-fraction mass flux over the tube length and multiplied by 2.684·X^−1.946. The
        /// result is in psi.
        /// </summary>
        internal PressureDropFluidOutput CalculatePressureDropTwoPhaseCondensation_HanLee(PressureDropFluidInput input)
        {
            var dew = new FluidPoint(input.Fluid.Type, FluidStateInputs.PressureQuality, input.Fluid.Pressure_psia, 1);
            var bubble = new FluidPoint(input.Fluid.Type, FluidStateInputs.PressureQuality, input.Fluid.Pressure_psia, 0);
            
            double massFlow_lbmFT2SEC = input.Fluid.CalculateMassFlux_lbmFT2SEC(Properties.TubeInnerCrossSectionArea_ft2);

            double beta = Properties.MicrofinHelixAngle_radian; //Tube helix angle - function of Tube properties
            double x = input.Fluid.Quality_fraction;
            
            double D = Properties.TubeID_ft;

            double n = Properties.MicrofinFinQuantity;
            double e = Properties.MicrofinFinHeight_ft;
            
            // Axial spacing between fins along a helix, π·D/(n·tan β). A zero helix angle makes
            // tan β zero and the spacing infinite.
            double ff = Math.PI * D / (n * Math.Tan(beta));

            double X = CalculateMartinelliParameter(x, dew.Density_lbmFT3, bubble.Density_lbmFT3, dew.ViscosityDynamic_lbmFTSEC, bubble.ViscosityDynamic_lbmFTSEC);
            double ReL = massFlow_lbmFT2SEC * (1 - x) * D / bubble.ViscosityDynamic_lbmFTSEC;

            // Liquid friction factor. The −0.024 exponent makes it nearly independent of Re, so
            // fin geometry dominates.
            double dp1 = 0.193 * Math.Pow(ReL, -0.024) * Math.Pow(ff / e, -0.539);
            // Two-phase multiplier. X = 1 gives 2.684, and X = 0.5 gives about 10.3.
            double ph = 2.684 * Math.Pow(X, -1.946);

            // Friction times (G·(1 − x))² times length; the next line supplies the 2·D·ρl
            // denominator.
            double dp = dp1 * Math.Pow(massFlow_lbmFT2SEC * (1 - x), 2) * input.Length_ft;
            double dp2 = 2 * D * bubble.Density_lbmFT3;

            // Multiplier times the liquid-only drop, divided by 32.174 to get lbf/ft² and by 144
            // to get psi.
            double dpFinal = ph * (dp / dp2) / 32.174 / 144;

            return new PressureDropFluidOutput(PressureDropCorrelationFluid.HanLee_TwoPhaseCondensation
                                               , dpFinal
                                               , ReL
                                               , D
                                               );
        }
    
        internal PressureDropFluidOutput CalculatePressureDropTwoPhaseEvaporation_WuWuSundenLi(PressureDropFluidInput input)
        {
            // Saturation states here are fixed by the saturation temperature rather than the
            // pressure.
            var dew = new FluidPoint(input.Fluid.Type, FluidStateInputs.TemperatureQuality, input.Fluid.TemperatureSaturation_F, 1);
            var bubble = new FluidPoint(input.Fluid.Type, FluidStateInputs.TemperatureQuality, input.Fluid.TemperatureSaturation_F, 0);
            double x = input.Fluid.Quality_fraction;
            double d = Properties.TubeID_ft;
            double h1 = Properties.MicrofinFinHeight_ft;

            double beta = Properties.MicrofinHelixAngle_radian; //Tube helix angle
            double xb = 1 - x;

            double mf = bubble.ViscosityDynamic_lbmFTSEC;
            double mg = dew.ViscosityDynamic_lbmFTSEC;
            double rhof = bubble.Density_lbmFT3;
            double rhog = dew.Density_lbmFT3;

            double approx1_f = x / rhog;
            double approx1_l = xb / rhof;
            // Homogeneous density 1/(x/ρg + (1 − x)/ρf). With x = 0.5, ρg = 2 and ρf = 70 it is
            // about 3.89 lbm/ft³, far closer to the vapor value.
            double approx1a = 1 / (approx1_f + approx1_l);
            double approx2 = 2.5 * mf;
            double approx3a = x * rhof;
            double approx3 = approx3a;
            double approx4 = approx3a + xb * dew.Density_lbmFT3;
            double approx5 = Math.Pow(approx3 / approx4, 2);
            double approx6 = approx3a * (1.5 * mf + mg);
            double approx7 = approx3a + xb * mg;
            double approx8 = approx6 / approx7;
            // Two-phase viscosity built from liquid and vapor viscosities and densities. It is
            // used as the viscosity in the Reynolds number below, so it must stay positive for Re
            // to be meaningful.
            double Prx = mf - approx2 * approx5 + approx8;

            double massFlow = input.Fluid.CalculateMassFlux_lbmFT2SEC(Properties.TubeInnerCrossSectionArea_ft2);
            // Total mass flux over the plain tube area, times diameter, over the mixed viscosity.
            double Re = massFlow * d / Prx;

            double approx9 = 0.18 * (h1 / d);
            double approx10 = 0.1 + Math.Cos(beta);
            // Relative roughness 0.18·(h/d)/(0.1 + cos β). It grows as the helix angle increases
            // and cos β falls.
            double approx11 = approx9 / approx10;

            double approx12 = Math.Pow(7 / Re, 0.9);
            double approx13 = 0.27 * approx11;
            // Rough turbulent part: (2.457·ln(1/((7/Re)^0.9 + 0.27·roughness)))^16. The 16th power
            // makes it dominate the sum at high Re.
            var approx14 = Math.Pow(2.457 * Math.Log(1 / (approx12 + approx13)), 16);
            // Smooth-transition part, (37530/Re)^16.
            double approx15 = Math.Pow(37530 / Re, 16);
            double approx16 = Math.Pow(8 / Re, 12);
            double approx17 = 1 / Math.Pow(approx14 + approx15, 1.5);
            // Combines the laminar 8/Re term with the turbulent parts into one friction factor for
            // all regimes: 2·((8/Re)^12 + (A + B)^−1.5)^(1/12).
            double approx18 = 2 * Math.Pow(approx16 + approx17, 1.0 / 12);
            // 2·f·G²·L. With the next division by d·ρh, this is a Fanning-form drop on the
            // homogeneous density.
            var dp1 = 2 * approx18 * Math.Pow(massFlow, 2) * input.Length_ft;
            double approx19 = d * approx1a;

            double dp2 = dp1 / approx19;

            // Divides by 32.174 for lbf/ft², then by 144 for psi.
            var dpFinal = dp2 / 32.174 / 144;

            return new(PressureDropCorrelationFluid.WuWuSundenLi_TwoPhaseEvaporation
                       , dpFinal
                       , Re
                       , d
                       );
        }
   
        /// <summary>
        /// Returns 0.20 velocity heads, v²/(2g) with 64.348 = 2 × 32.174, in feet of fluid. For
        /// example, 5 ft/s gives 0.2 × 25/64.348 ≈ 0.078 ft.
        /// </summary>
        internal static double CalculatePressureDropHairPinFluid_ft(double velocity_ftSEC)
        {
            //The quick and dirty pressure drop correlation
            return 0.20 * (Math.Pow(velocity_ftSEC, 2) / 64.348);
        }
    
        /// <summary>
        /// Passes the tube inner diameter and inner surface roughness from Properties, and the
        /// input's length and velocity, to the static overload.
        /// </summary>
        internal PressureDropFluidOutput CalculatePressureDropSinglePhase_DarcyWeisbach(PressureDropFluidInput input)
        {
            return CalculatePressureDropSinglePhase_DarcyWeisbach(input.Fluid
                                                                  , Properties.TubeID_ft
                                                                  , input.Length_ft
                                                                  , input.Velocity_ftSEC
                                                                  , Properties.TubeInnerSurfaceEquivalentRoughness_ft
                                                                  );
        }

        /// <summary>
        /// Darcy-Weisbach drop with a Haaland friction factor on the given diameter and roughness.
        /// The psi result is converted to inches of water at 39 °F, and that inH₂O value goes into
        /// the output's drop slot along with Re and the diameter.
        /// </summary>
        internal static PressureDropFluidOutput CalculatePressureDropSinglePhase_DarcyWeisbach(FluidPoint fluid, double id_ft, double length_ft, double velocity_ftSEC, double epsilon_ft)
        //Reference: EES - See comments in "Subprogram - SinglePhase - Pressure_Drop (input.Fluid.Fluid$, D, L, velocity_ftSEC, epsilon_ft : dP_Method$, dP_psi"
        {
            double a = id_ft;
            double Re = FluidDynamics.CalculateReynoldsNumberSinglePhase(fluid.Density_lbmFT3, velocity_ftSEC, a, fluid.ViscosityDynamic_lbmFTSEC);

            //Calculate friction factors
            double f_F = FluidDynamics.CalculateDarcyFrictionFactor_Haaland(epsilon_ft, a, Re);
            //Calculate pressure drop
            double b = length_ft / a;
            // This value is the velocity head turned into psi through the fluid density and 144.
            // Its product with f*L/D is in psi.
            double c = fluid.Density_lbmFT3 * Math.Pow(velocity_ftSEC, 2) / 64.348 / 144; //Equivalent to material in Kandlikar 2017.  Hydro (p. 112) Eq. 
            // For example, f = 0.03, L/D = 100, water at 62.4 lbm/ft³ and 5 ft/s give c ≈ 0.168
            // psi and a drop of about 0.51 psi.
            double approx1_psi = f_F * b * c;
            double approx1_inH2O = UnitConversions.ConvertUnits(approx1_psi, Units.psi, Units.inH2O_39F, UnitType.Pressure);

            return new(PressureDropCorrelationFluid.Haaland_DarcyWeisbach
                       , approx1_inH2O
                       , Re
                       , a
                       );
        }

        /// <summary>
        /// Same Darcy-Weisbach drop as the other overload. Dividing by 2 and by 32.174 gives the
        /// same number as dividing by 64.348, so the two return identical values for identical
        /// inputs.
        /// </summary>
        internal static PressureDropFluidOutput CalculatePressureDropSinglePhaseHorizontal_DarcyWeisbach(FluidPoint fluid, double id_ft, double length_ft, double velocity_ftSEC, double epsilon_ft)
        //Reference: EES - See comments in "Subprogram - SinglePhase - Pressure_Drop (input.Fluid.Fluid$, D, L, velocity_ftSEC, epsilon_ft : dP_Method$, dP_psi"
        {
            double a = id_ft;
            double Re = FluidDynamics.CalculateReynoldsNumberSinglePhase(fluid.Density_lbmFT3, velocity_ftSEC, a, fluid.ViscosityDynamic_lbmFTSEC);

            //Calculate friction factors
            double f_F = FluidDynamics.CalculateDarcyFrictionFactor_Haaland(epsilon_ft, a, Re);

            //Calculate pressure drop
            double b = length_ft / a;
            // This uses rho*v^2/2 divided by gc and 144, giving psi. It is then passed
            // into a psi-to-inH2O conversion.
            double c = fluid.Density_lbmFT3 * Math.Pow(velocity_ftSEC, 2) / 2 / 32.174 / 144;
            double approx1_psi = f_F * b * c;
            double approx1_inH2O = UnitConversions.ConvertUnits(approx1_psi, Units.psi, Units.inH2O_39F, UnitType.Pressure);

            return new(PressureDropCorrelationFluid.Haaland_DarcyWeisbach
                       , approx1_inH2O
                       , Re
                       , a
                       );
        }
    
        /// <summary>
        /// Darcy-Weisbach drop using the Blasius smooth-tube friction factor on the tube inner
        /// diameter, so tube roughness has no effect. The result is converted to inH₂O at 39 °F
        /// like the other single-phase drops.
        /// </summary>
        internal PressureDropFluidOutput CalculatePressureDropSinglePhase_Blasius(PressureDropFluidInput input)
        {
            double a = Properties.TubeID_ft;
            double Re = FluidDynamics.CalculateReynoldsNumberSinglePhase(input.Fluid.Density_lbmFT3, input.Velocity_ftSEC, a, input.Fluid.ViscosityDynamic_lbmFTSEC);

            //Calculate friction factors
            double f_F = FluidDynamics.CalculateDarcyFrictionFactor_Blasius(Re);
            //Calculate pressure drop
            double b = input.Length_ft / a;
            double c = input.Fluid.Density_lbmFT3 * Math.Pow(input.Velocity_ftSEC, 2) / 64.348 / 144; //Equivalent to material in Kandlikar 2017.  Hydro (p. 112) Eq. 
            double approx1_psi = f_F * b * c;
            double approx1_inH2O = UnitConversions.ConvertUnits(approx1_psi, Units.psi, Units.inH2O_39F, UnitType.Pressure);

            return new(PressureDropCorrelationFluid.Haaland_DarcyWeisbach
                       , approx1_inH2O
                       , Re
                       , a
                       );
        }
        
        /// <summary>
        /// Fin efficiency in SI units: m = √(2h/(k·t)), with a length of half the face pitch scaled
        /// by rows^0.26 and the straight-fin form tanh(c)/c. Results of 0.75 or less get an added
        /// correction. An h of zero makes c zero and the result NaN.
        /// </summary>
        internal double CalculateFinEfficiency_ChengJunMingHeRan(double heatTransferCoefficient_wM2K)
        {
            double k = Properties.FinThermalConductivity_wMK;
            double t = Properties.FinThickness_m;
            double m = Math.Sqrt((2 * heatTransferCoefficient_wM2K) / (k * t));
            double x1 = Properties.FinPackFacePitch_m / 2;
            double e = Properties.FinPackRowsDeep;
            // More rows raise c through Nr^0.26, which lowers efficiency. Four rows multiply c by
            // about 1.43.
            double c = m * x1 * Math.Pow(e, 0.26);
            double n = Math.Tanh(c) / c;

            // The correction 0.07077 − 0.10044·n is positive for n below about 0.705 and negative
            // above it. For example, n = 0.6 becomes 0.6105.
            if (n <= 0.75)
            {
                double a1 = 0.07077 - 0.10044 * n;
                n += a1;
            }

            return n;
        }

        /// <summary>
        /// Fin parameter m = √(2·h·Cwet/(k·t)) in 1/m. A Cwet above 1 raises m for wet surfaces,
        /// and the default of 1 gives the dry value.
        /// </summary>
        internal double CalculateFinEfficiencyMParameter_EdtWang(double heatTransferCoefficient_wM2K, double Cwet = 1)
        {
            double k = Properties.FinThermalConductivity_wMK;
            double t = Properties.FinThickness_m;
            double m = Math.Sqrt(2 * heatTransferCoefficient_wM2K * Cwet / (k * t));

            return m;
        }

        /// <summary>
        /// Shape factor (R/r − 1)·(1 + 0.35·ln(R/r)), with R half the face pitch and r the tube
        /// radius. A 0.0254 m face pitch with a 0.00953 m tube gives R/r ≈ 2.67 and φ ≈ 2.24.
        /// </summary>
        internal double CalculateFinEfficiencyPhiDry_HongWebb()
        {
            double a = Properties.FinPackFacePitch_m / 2;
            double r = Properties.TubeOD_m / 2;
            double l = a / r;
            double x = l - 1;
            double s = 1 + 0.35 * (Math.Log(l));

            return x * s;
        }

        internal double CalculateFinEfficiencyDry_HongWebb(double m)
        {
            double r = Properties.TubeOD_m / 2;
            double p = CalculateFinEfficiencyPhiDry_HongWebb();
            // Equivalent fin length m·r·φ. It needs the m from
            // CalculateFinEfficiencyMParameter_EdtWang in 1/m, to match the metre radius.
            double x = m * r * p;
            // tanh(x)·cos(0.1x)/x. For example, x = 1 gives 0.762 × 0.995 ≈ 0.758; x = 0 gives
            // NaN.
            double n_f = Math.Tanh(x) * Math.Cos(0.1 * x) / x;

            return n_f;
        }

        /// <summary>
        /// Wavy-fin Nusselt number as a power law in Graetz number and four geometry ratios, with
        /// separate fitted exponents for Gz up to 25 and above 25. All lengths are in feet so the
        /// ratios are dimensionless.
        /// </summary>
        internal double CalculateNusseltWavyFin_Webb(double Gz)
        {
            //Reference: Wavy fin correlation development webpage

            //Solve for Nusselt Number - Eq. 16
            double xa = Properties.FinPackFacePitch_ft;
            double xd = Properties.FinPackRowPitch_ft;
            double Dc = Properties.TubeCollarOD_ft;
            double S = Properties.FinSpacing_ft;
            // Wave height and length are converted from inches to feet to match the row pitch.
            double e = Properties.FinWaveHeight_in / 12.0;
            double p = Properties.FinWaveLength_in / 2 / 12.0;

            // Face pitch over collar OD; the next three lines give fin spacing over collar OD,
            // wave height over row pitch, and full wavelength over row pitch.
            double xat = xa / Dc;
            double S_Dc = S / Dc;
            double e_xd = e / xd;
            double p_xd = 2 * p / xd;

            double Nu;

            // Gz of exactly 25 takes the lower branch. The two branches are not matched at 25, so
            // Nu can jump there.
            if (Gz <= 25)
            {
                Nu = 0.5 * Math.Pow(Gz, 0.86) * Math.Pow(xat, 0.11) * Math.Pow(S_Dc, -0.09) * Math.Pow(e_xd, 0.12) * Math.Pow(p_xd, -0.34);
            }
            else //Gz > 25
            {
                Nu = 0.5 * Math.Pow(Gz, 0.76) * Math.Pow(xat, 0.13) * Math.Pow(S_Dc, -0.16) * Math.Pow(e_xd, 0.25) * Math.Pow(p_xd, -0.43);
            }

            return Nu;
        }

        /// <summary>
        /// Plain-fin Colburn factor from Re, face-to-row pitch ratio, fin spacing over collar OD
        /// and face pitch over collar OD. Three or more rows use one power law; fewer rows raise a
        /// second group to the power 3 − Nr and scale it by 1.043.
        /// </summary>
        internal double CalculateColburnFactorPlainFin_EdtWang(double Re)
        {
            //Reference: Dropbox/QUANOTO/R&D/Marketing/FIN/Currently Being Edited/Literature Review/What-Fins-1920-2015.pdf -> Table 10 PLAIN FINS
            //Identifier = E_Pi 

            //Reference: ISBN 9781466562707_KakacLiuPramuanjaroenkij - Heat Exchangers Selection, Rating, and Thermal Design Third Edition.pdf -> Table 6.3

            double xa = Properties.FinPackFacePitch_ft;
            double xd = Properties.FinPackRowPitch_ft;
            double Dc = Properties.TubeCollarOD_ft;
            double S = Properties.FinSpacing_ft;
            double Nr = Properties.FinPackRowsDeep;

            double a_d = xa / xd;
            double S_Dc = S / Dc;
            double a_Dc = xa / Dc;

            double j;
            // Rows deep of three or more use the multi-row fit; anything below three, including
            // fractional values, goes to the other branch.
            if (Nr >= 3)
            {
                j = 0.163 * Math.Pow(Re, -0.369) * Math.Pow(a_d, 0.106) * Math.Pow(S_Dc, 0.0138) * Math.Pow(a_Dc, 0.130);
            }
            else
            {
                double c = System.Math.Pow(Re, -0.140) * System.Math.Pow(a_d, -0.564) * System.Math.Pow(S_Dc, -0.123) * System.Math.Pow(a_Dc, 1.17);
                double n = 3 - Nr;
                // For two rows the group is used to the first power, and for one row it is
                // squared.
                double a = System.Math.Pow(c, n);
                j = 1.043 * a;
            }

            return j;
        }

        /// <summary>
        /// Turbulent Nusselt number from a skin-friction coefficient. c1 = Cf/2 plays the role of
        /// the f/8 term in the tube method above, so a Darcy factor must first be divided by 4 to
        /// get Cf.
        /// </summary>
        internal static double CalculateNusseltNumber_Gnielinski(double Re, double Cf, double Pr)
        {
            //Gnielinski, 1976 - Eq. 19 is for Nusselt number of turbulent flow for smooth tubes

            //Reference: ESDU Fluid Forced Flow Heat Transfer.PDF - Dropbox\QUANOTO\Design Guide\Heat_Transfer

            double c1 = Cf / 2;

            double n1 = c1 * (Re - 1000) * Pr;
            double t1 = 1 + 12.7 * Math.Pow(c1, 0.5) * (Math.Pow(Pr, 2.0 / 3) - 1);

            return n1 / t1;
        }

        internal static double CalculateFrictionCoefficient_Wang(double Re)
        {
            //Implicit friction coefficient determined by Equation 25c:

            double min = 0.001;
            // Upper search bound (0.79·ln Re − 1.64)^−2. At Re = 10000 it is about 0.0315.
            double max = Math.Pow(0.79 * Math.Log(Re) - 1.64, -2);
            return Solvers.FindConvergingValue((f) =>
            {
                double sqrtf = Math.Sqrt(f);
                // Residual √f·4·log10(Re·√f) − 0.4·√f, which Solvers.FindConvergingValue searches
                // within the bracket.
                return sqrtf * 4 * Math.Log10(Re * sqrtf) - 0.4 * sqrtf;
            }
                                               , min
                                               , max
                                               , 1
                                               , 0.0001
                                               , 12
                                               , 50
                                               );
        }

        /// <summary>
        /// Air-side drop as separate fin and tube terms, each a friction factor times surface area
        /// over its own cross-sectional area times G²/(2ρ·gc). The two are summed in lbf/ft² and
        /// converted to psi.
        /// </summary>
        internal static double CalculatePressureDropAir_GrayWebb_psi(double frictionFactorTube, double frictionFactorFin, double areaFinsSurface_ft2, double areaTubesSurface_ft2, double areaCoilCrossSectionTotal_ft2, double areaCoilCrossSectionTube_ft2, double velocityMassAir_lbmM2SEC, double densityAir_lbmFT3)
        {
            //Reference: EES
            //Reference: Wavy Fin Correlation Development webpage - Tube Bank Pressure Drop Calculation Gray and Webb

            //Only run for dry coils.

            double t2 = areaFinsSurface_ft2 / areaCoilCrossSectionTotal_ft2;
            // Velocity head G²/(2ρ) divided by 32.174; the same value feeds both the fin and tube
            // terms.
            double t3 = Math.Pow(velocityMassAir_lbmM2SEC, 2) / (2 * densityAir_lbmFT3) / 32.174;

            double t4 = frictionFactorFin * t2 * t3; //eq. 102
            double t5 = areaTubesSurface_ft2 / areaCoilCrossSectionTube_ft2;
            double t6 = frictionFactorTube * t5 * t3;

            double dp = t4 + t6;
            double dp_psi = dp / 144;
            return dp_psi;
        }

        /// <summary>
        /// Single-friction-factor form of the same drop, with combined fin-and-tube area over the
        /// total cross-section.
        /// </summary>
        internal static double CalculatePressureDropAir_GrayWebb_psi(double frictionFactor, double areaFinsTubesSurface_ft2, double areaCoilCrossSectionTotal_ft2, double velocityMassAir_lbmM2SEC, double densityAir_lbmFT3)
        {
            //Reference: EES
            //Reference: Wavy Fin Correlation Development webpage - Tube Bank Pressure Drop Calculation Gray and Webb

            //Only run for dry coils.
            double t1 = areaFinsTubesSurface_ft2 / areaCoilCrossSectionTotal_ft2;
            double t2 = Math.Pow(velocityMassAir_lbmM2SEC, 2) / (2 * densityAir_lbmFT3) / 32.174; //Constants due to unit conversions

            double dp = frictionFactor * t1 * t2; //[lbf/ft2]
            double dp_psi = dp / 144; 
            return dp_psi;
        }

        /// <summary>
        /// cp·μ/k with viscosity and conductivity both per hour, so the hours cancel. Air with cp =
        /// 0.24, μ = 0.0443 lbm/ft·h and k = 0.0148 gives about 0.72.
        /// </summary>
        internal static double CalculatePrandtlNumber(double specificHeat_btuLBMR, double viscosityDynamic_lbmFTHOUR, double conductivityThermal_btuHOURFTR)
        //Returns Pr[-]
        {
            //Reference: Chapter 4 - Refresher on Engineering Fluids Mechanics and Heat Transfer.pdf pg. 117 Eq. 4.46
            //Prant = m * cp/k
            return specificHeat_btuLBMR * viscosityDynamic_lbmFTHOUR / conductivityThermal_btuHOURFTR;
        }

        /// <summary>
        /// Xtt = ((1 − x)/x)^0.9·√(ρv/ρl)·(μl/μv)^0.1. For example, x = 0.5, ρv/ρl = 0.03 and μl/μv
        /// = 15 give 0.173 × 1.31 ≈ 0.227. x = 0 gives infinity and x = 1 gives 0.
        /// </summary>
        internal static double CalculateMartinelliParameter(double quality_fraction, double densityDew_lbmFT3, double densityBubble_lbmFT3, double viscosityDynamicDew_lbmFTSEC, double viscosityDynamicBubble_lbmFTSEC)
        {
            var approx1 = (1.0 - quality_fraction) / quality_fraction;
            double approx2 = densityDew_lbmFT3 / densityBubble_lbmFT3;
            double approx3 = viscosityDynamicBubble_lbmFTSEC / viscosityDynamicDew_lbmFTSEC;

            return Math.Pow(approx1, 0.9) * Math.Sqrt(approx2) * Math.Pow(approx3, 0.1);
        }

        /// <summary>
        /// Microfin area ratio ((2·e·n·(1 − sin α))/(π·D·cos α) + 1)/cos β, with α half the apex
        /// angle. With no fins and zero helix angle it equals 1;
        /// CalculateHeatTransferCoefficientTwoPhaseCondensation_LambrechtsLiebenbergBerglesMeyer
        /// squares it.
        /// </summary>
        internal double CalculateRxParameter()
        {
            double beta = Properties.MicrofinHelixAngle_radian; //Tube helix angle - function of Tube properties
            double alpha = Properties.MicrofinApexAngle_radian / 2;

            double n = Properties.MicrofinFinQuantity;
            double e = Properties.MicrofinFinHeight_ft;
            double D = Properties.TubeID_ft;

            double t1 = 2 * e * n * (1 - Math.Sin(alpha));
            double t2 = Math.PI * D * Math.Cos(alpha);

            double ReG = (t1 / t2 + 1) / Math.Cos(beta);

            return ReG;
        }

        /// <summary>
        /// Bond number g·ρl·e·π·D/(8·σ·n), using fin height, tube inner diameter and fin count.
        /// Zero surface tension or zero fins make it infinite.
        /// </summary>
        internal double CalculateBondNumber(double densityBubble_lbmFT3, double surfaceTension_lbfFT)
        {
            double e = Properties.MicrofinFinHeight_ft;
            double t1 = 32.174 * densityBubble_lbmFT3 * e * Math.PI * Properties.TubeID_ft;
            double t2 = 8 * surfaceTension_lbfFT * Properties.MicrofinFinQuantity;

            return t1 / t2;
        }

        /// <summary>
        /// (ṁ/3600/A/ρv)²/(g·D): all flow taken as vapor velocity, squared, over g·D. For example,
        /// 180 lbm/h, A = 0.0007 ft², ρv = 2 and D = 0.03 ft give 35.7²/0.965 ≈ 1320.
        /// </summary>
        internal double CalculateFroudeNumber(double densityDew_lbmFT3, double massFlow_lbmHOUR)
        {
            return Math.Pow((massFlow_lbmHOUR / 3600) / Properties.TubeInnerCrossSectionArea_ft2 / densityDew_lbmFT3, 2) / (32.174 * Properties.TubeID_ft);
        }
    }
}
