/*
 * Computes heat-exchanger performance values as standalone static functions: ε-NTU effectiveness,
 * fin efficiency, convective coefficients from several single- and two-phase correlations, and
 * frictional pressure drops. No state is shared between methods. Each one takes flow rates,
 * geometry and a fluid or psychrometric point. Several build extra saturated FluidPoint instances
 * at the inlet pressure to read liquid and vapor properties. Most convert the SI property values
 * to imperial units with ConvertUnits before use. Private helpers compute the friction factors and
 * Nusselt-number pieces for the public methods.
 */
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Interface;
using QUANOTO.Platform.EngineeringConstants;
using System;
using static QUANOTO.Platform.EngineeringConstants.UnitConversions;

namespace QUANOTO.Platform.Performance.HeatExchanger
{
    /// <summary>
    /// Holds no fields; every member is static and depends only on its arguments and the fluid or
    /// air points it is given.
    /// </summary>
    internal class HeatExchangerPerformanceEngine
    {
        #region Heat Exchanger
        /// <summary>
        /// Returns the counterflow ε-NTU effectiveness together with Cmin and Cr, so callers can
        /// get the duty as effectiveness × Cmin × inlet temperature difference.
        /// </summary>
        internal static EffectivenessOutputs EffectivenessCounterflow(double mdot1, double mdot2, double cp1, double cp2, double Uo, double Ao)
        {
            double C1 = mdot1 * cp1;
            double C2 = mdot2 * cp2;
            double Cmin = Math.Min(C1, C2);
            double Cmax = Math.Max(C1, C2);
            // Cr lies in (0, 1] for positive capacities because Cmin is divided by Cmax.
            double Cr = Cmin / Cmax;
            double NTU = (Uo * Ao) / Cmin;
            double effectiveness;
            // With Cr exactly 1 the general formula below becomes 0/0, so the balanced-flow limit
            // NTU/(1+NTU) is used instead.
            if (Cr == 1)
            {
                effectiveness = NTU / (NTU + 1);
            }
            else
            {
                // Example: C1 = 2000, C2 = 4000 and UA = 2000 give Cr = 0.5 and NTU = 1. exp(-0.5)
                // = 0.6065, so ε = 0.3935 / (1 − 0.3033) ≈ 0.565.
                effectiveness = (1 - Math.Exp(-1 * NTU * (1 - Cr))) / (1 - Cr * Math.Exp(-1 * NTU * (1 - Cr)));
            }
            return new EffectivenessOutputs() { Cmin = Cmin, effectiveness = effectiveness, Cr = Cr };
        }

		/// <summary>
		/// Treats the second stream as having unbounded capacity, as when it changes phase. Only
		/// mdot1 × cp1 enters the result, and Cr is reported as 0.
		/// </summary>
		internal static EffectivenessOutputs EffectivenessPhaseChange(double mdot1, double cp1, double mdot2, double Uo, double Ao)
		{
			double C1 = mdot1 * cp1;
			double Cr = 0;
			// ε = 1 − exp(−NTU) with NTU = UA/C1. For example, UA equal to C1 gives ε = 1 − e⁻¹ ≈
			// 0.632.
			double effectiveness = 1 - Math.Exp(-Ao * Uo / C1);
			return new EffectivenessOutputs() { Cmin = C1, effectiveness = effectiveness, Cr = Cr };
		}

		/// <summary>
		/// Cross-flow effectiveness for the case where the Cmax stream is unmixed and the Cmin
		/// stream is mixed.
		/// </summary>
		internal static EffectivenessOutputs EffectivenessCrossFlowCMaxUnmixed(double mdot1, double cp1, double mdot2, double cp2, double Uo, double Ao)
		{
			double C1 = mdot1 * cp1;
			double C2 = mdot2 * cp2;
			double Cmin = Math.Min(C1, C2);
			double Cmax = Math.Max(C1, C2);
			double Cr = Cmin / Cmax;
			double NTU = (Uo * Ao) / Cmin;
			// Example: NTU = 1 and Cr = 0.5 give 1 − exp(−0.5) = 0.3935. Dividing by Cr gives
			// 0.787, and ε = 1 − exp(−0.787) ≈ 0.545. Cr = 0 would divide by zero here, since
			// there is no special case.
			double effectiveness = 1 - Math.Exp(-1 * (1 - Math.Exp(-NTU * Cr)) / Cr);
			return new EffectivenessOutputs() { Cmin = Cmin, effectiveness = effectiveness, Cr = Cr };
		}

        /// <summary>
        /// Calculate Fin Efficiency for Microchannel Heat Exchanger
        /// </summary>
        /// <param name="h">Convection Heat Transfer Coefficient (W/m^2*K)</param>
        /// <param name="k_fin">Fin conductivity (W/m*K)</param>
        /// <param name="delta_f">Fin thickness (m)</param>
        /// <param name="T_d">Tube Hydraulic Diameter (m)</param>
        /// <param name="F_L">Center to center spacing of tubes in airflow direction (m)</param>
        /// <param name="A_s">Heat Transfer surface area of the Cooling Coil (m^2) </param>
        /// <param name="A_p">The area of the primary surface (m^2)</param>
        /// <param name="A_o">The Heat Exchanger face heat transfer area (m^2)</param>
        internal static double FinEfficiencyMicrochannel(double h, double k_fin, double delta_f, double T_d, double F_L, double A_s, double A_p, double A_o)
        {
            // Fin parameter m = sqrt(2h(1 + δ/T_d) / (k δ)). The (1 + δ/T_d) factor adds the
            // fin-tip edge to the convecting perimeter.
            double m = Math.Sqrt((2 * h * (1 + delta_f / T_d)) / (k_fin * delta_f));
            // Effective fin length: half the tube spacing in the airflow direction, less the fin
            // thickness.
            double r = ((F_L / 2.0) - delta_f);
            // Single-fin efficiency tanh(mr)/(mr). If h or r is zero, m·r is 0 and this becomes
            // 0/0 (NaN).
            double tanhmr = Math.Tanh(m * r)/(m*r);
            // Surface efficiency: the primary area counts fully and the finned area is scaled by
            // the fin efficiency, both taken over A_o.
            double etaFin = (A_p + tanhmr * A_s) / A_o;

            return etaFin;
        }

	    /// <summary>
	    /// Plate-side convection coefficient. No unit conversion happens here, so mdot, De, Ac, mu
	    /// and kf must arrive in one consistent unit system, and the result is in that system's
	    /// units.
	    /// </summary>
	    public static double FluidConvectionWannirachchisMethod(double mdot, double De, double Ac, double mu, double Pr, double kf, double Beta, double phi, double mult)
	    {
		    // The exponent t grows with Beta. It sets how strongly the second term scales with Re
		    // and phi.
		    double t = .646 + .0011 * Beta;
		    double Re = (mdot * De) / Ac / mu;
		    double part1 = 3.65 * Math.Pow(Beta, -.4555) * Math.Pow(phi, .661) * Math.Pow(Re, .339);
		    double part2 = 12.6 * Math.Pow(Beta, -1.142) * Math.Pow(phi, 1 - t) * Math.Pow(Re, t);
		    // The two terms are blended by the cube root of the sum of their cubes, so the larger
		    // term dominates. The result is multiplied by Pr^(1/3), by kf/De to go from Nusselt
		    // number to h, and by the caller's multiplier.
		    var h = Math.Pow(Math.Pow(part1, 3) + Math.Pow(part2, 3), 1.0 / 3.0) * Math.Pow(Pr, 1.0 / 3.0) * kf / De *
		            mult;
		    return h;
	    }

	    /// <summary>
	    /// Two-phase refrigerant coefficient for a plate exchanger. It needs the latent heat, so it
	    /// creates a saturated-vapor point at the liquid's pressure.
	    /// </summary>
	    public static double FluidConvectionAyubTwoPhaseRefrigerant(double mdot, double De, double Beta, IFluidPoint liquid, double L_p, double Ac, double mult)
	    {
		    // Viscosity, enthalpy and conductivity are converted to lbm/hr·ft, Btu/lb and
		    // Btu/hr·ft·°F because the correlation constants are imperial.
		    double liquidviscosity = ConvertUnits(liquid.Viscosity, Units.Pa_s, Units.lbm_hrft, UnitType.Viscosity);
		    double gliq = (mdot * De) / Ac / liquidviscosity;
		    double liquidenthalpy = ConvertUnits(liquid.Enthalpy, Units.J_kg, Units.btu_lb, UnitType.Energy);
		    double liquidconductivity = ConvertUnits(liquid.Conductivity, Units.W_mK, Units.btu_hrftf, UnitType.ThermalConductivity);
		    double PressureRatio = liquid.Pressure / liquid.PressureCritical;
		    var vaporfluidpoint = new FluidPoint(liquid.FluidName, Domain.FluidPointInputOption.PressureQuality, liquid.Pressure, 1.0);
		    // Latent heat = saturated-vapor enthalpy at quality 1.0 minus the enthalpy of the
		    // given liquid point, both in Btu/lb.
		    double hfg = ConvertUnits(vaporfluidpoint.Enthalpy, Units.J_kg, Units.btu_lb, UnitType.Energy) - liquidenthalpy;
		    // Metres to feet, for both the hydraulic diameter and L_p.
		    double Dh = De * 3.280839895013123;
		    double lp = L_p * 3.280839895013123;
		    double A = .0675;
		    double B = 5.6782633411; //[Btu/Hr/ft^2/R]
		    // G² × hfg / L_p is raised to 0.4124, and the reduced pressure to 0.12. The Beta term
		    // equals 1 at Beta = 65, and B is the multiplier applied to the imperial coefficient.
		    var ho = A * (liquidconductivity / Dh) * Math.Pow(Math.Pow(gliq, 2) * hfg / lp, .4124) *
		             Math.Pow(PressureRatio, .12) * Math.Pow(65 / Beta, .35) * B * mult;

		    return ho;
	    }

	    /// <summary>
	    /// The same correlation as the IFluidPoint overload, but properties are read directly from
	    /// the Fluid.FluidPoint accessors without ConvertUnits calls. Pressure is passed on in psia
	    /// to build the vapor point.
	    /// </summary>
	    public static double FluidConvectionAyubTwoPhaseRefrigerant(double mdot, double De, double Beta, QUANOTO.Platform.Fluid.FluidPoint liquid, double L_p, double Ac, double mult)
	    {
		    double gliq = (mdot * De) / Ac / liquid.ViscosityDynamic_Pas;
		    double liquidenthalpy = liquid.Enthalpy_btuLBM;
		    double liquidconductivity = liquid.ConductivityThermal_btuHOURFTR;
		    double PressureRatio = liquid.Pressure_psia / liquid.PressureCritical_psia;
		    var vaporfluidpoint = new QUANOTO.Platform.Fluid.FluidPoint(liquid.Type, QUANOTO.Platform.Fluid.FluidStateInputs.PressureQuality, liquid.Pressure_psia, 1.0);
		    double hfg = vaporfluidpoint.Enthalpy_btuLBM - liquidenthalpy;
		    double Dh = De * 3.280839895013123;
		    double lp = L_p * 3.280839895013123;
		    double A = .0675;
		    double B = 5.6782633411; //[Btu/Hr/ft^2/R]
		    var ho = A * (liquidconductivity / Dh) * Math.Pow(Math.Pow(gliq, 2) * hfg / lp, .4124) *
		             Math.Pow(PressureRatio, .12) * Math.Pow(65 / Beta, .35) * B * mult;

		    return ho;
	    }

	    /// <summary>
	    /// Tube-side coefficient for a flooded barrel from the Gnielinski form, scaled by a fixed
	    /// two-phase multiplier.
	    /// </summary>
	    public static double FluidConvectionFloodedBarrelTubeSideGEWAB5_2(double mdot, double di, double Ac_Tube, IFluidPoint fluidinlet)
	    {
		    //Find inlet side characteristics
		    var G = mdot / Ac_Tube;
		    double fluidviscosity = ConvertUnits(fluidinlet.Viscosity, Units.Pa_s, Units.lbm_hrft, UnitType.Viscosity);
		    var Rei = G * di / fluidviscosity;
		    double fluidk = ConvertUnits(fluidinlet.Conductivity, Units.W_mK, Units.btu_hrftf, UnitType.ThermalConductivity);
		    var Pr = fluidinlet.Prandtl;
		    // f = (0.79 ln Re − 1.64)⁻². For example, Re = 10000 gives 5.636⁻² ≈ 0.0315.
		    var f = .79 * Math.Log(Rei) - 1.64;
		    f = Math.Pow(f, -2);
		    // The numerator holds (Re − 1000), so Re at or below 1000 gives Nu ≤ 0. This method
		    // has no laminar branch.
		    var Nu = (f / 8 * (Rei - 1000) * Pr) / (1 + 12.7 * Math.Sqrt(f / 8) * (Math.Pow(Pr, .667) - 1));
		    var hi = Nu * fluidk / di;
		    //multiplier to account for better convection in 2-phase than in Gnielinski
		    var mult = 1.9;
		    return hi * mult;
	    }

        /// <summary>
        /// Louvered-fin air-side coefficient. The Colburn j factor is the product of a louver-pitch
        /// Reynolds term and seven geometry ratios, each scaled by L_p.
        /// </summary>
        public static double FluidConvectionChangAndWangMicrochannelAirSide(double L_p, double theta, double F_p, double F_L, double T_d, double L_L, double T_p, double delta_f, double G_air, double mult, PsychrometricPoint airinlet)
        {
            double fluidviscosity = airinlet.DynamicViscosity;
            double airviscosity = ConvertUnits(fluidviscosity, Units.Pa_s, Units.lbm_hrft, UnitType.Viscosity);
            // Reynolds number based on louver pitch, using viscosity converted to lbm/hr·ft so it
            // matches G_air.
            double Re_Lp = G_air * L_p / airviscosity;
            // The exponents apply element by element. Re^-0.49 times the Re in the h line means h
            // scales as Re^0.51.
            double[] cs = {Math.Pow(Re_Lp, -.49),
                            Math.Pow(theta / 90.0, .27),
                            Math.Pow(F_p / L_p, -.14),
                            Math.Pow(F_L / L_p, -.29),
                            Math.Pow(T_d / L_p, -.23),
                            Math.Pow(L_L / L_p, .68),
                            Math.Pow(T_p / L_p, -.28),
                            Math.Pow(delta_f / L_p, -.05)};

            var product = 1.0;

            // The loop runs over all eight factors. Its bound must match the array length.
            for (int i = 0; i < 8; i++)
            { product *= cs[i]; }

            var fluidk = airinlet.ThermalConductivity;
            // Prandtl number from the raw SI properties. Their units cancel, so no conversion is
            // needed.
            var Pr = airinlet.SpecificHeat * fluidviscosity / fluidk;
            // h = j · Re · Pr^(1/3) · k / L_p. Only the conductivity is converted to Btu/hr·ft·°F
            // here.
            var h = product * Re_Lp * Math.Pow(Pr, 1.0 / 3.0) * ConvertUnits(fluidk, Units.W_mK, Units.btu_hrftf, UnitType.ThermalConductivity) / L_p * mult;

            return h;
        }

        /// <summary>
        /// Picks the turbulent or laminar single-phase correlation by Reynolds number, then applies
        /// the multiplier to either branch.
        /// </summary>
        public static double FluidConvectionSinglePhaseRefrigerant(double mdot, double Ac, double TubeID, double mult, IFluidPoint fluid)
        {
            var Re = mdot / Ac * TubeID / ConvertUnits(fluid.Viscosity, Units.Pa_s, Units.lbm_hrft, UnitType.Viscosity);
            var Pr = fluid.Prandtl;
            var k = ConvertUnits(fluid.Conductivity, Units.W_mK, Units.btu_hrftf, UnitType.ThermalConductivity);
            double hi;
            // Re = 2300 and above counts as turbulent. Below that, the constant laminar Nusselt
            // number is used.
            if (Re >= 2300)
            {
                hi = FluidConvectionSinglePhaseRefGnielinski(Re, Pr, k, TubeID);
            }
            else
            {
                hi = FluidConvectionSinglePhaseRefLaminar(k, TubeID);
            }

            hi *= mult;
            return hi;
        }

        private static double FluidConvectionSinglePhaseRefGnielinski(double Re, double Pr, double k, double TubeID)
        {
            // Friction factor (1.58 ln Re − 3.28)⁻²; f/2 plays the role of f/8 in the Darcy-based
            // Gnielinski form.
            var f = Math.Pow(1.58 * Math.Log(Re) - 3.28, -2);
            var numerator = (Re - 1000) * Pr * (f / 2);
            var denominator = 1 + 12.7 * Math.Sqrt(f / 2) * (Math.Pow(Pr, .67) - 1);
            var Nu = numerator / denominator;
            var hi = Nu * k / TubeID;
            return hi;
        }

        private static double FluidConvectionSinglePhaseRefLaminar(double k, double TubeID)
        {
            // Fixed Nusselt number 4.36, so h depends only on conductivity and diameter, not on
            // flow.
            double hi = 4.36 * k / TubeID;
            return hi;
        }

        /// <summary>
        /// Shah-form two-phase coefficient. It builds saturated liquid (quality 0) and vapor
        /// (quality 1) points at the inlet pressure and uses the inlet point's quality.
        /// </summary>
        public static double FluidConvectionTwoPhaseRefShah(double mdot, double A_ix, double TubeID, double mult, IFluidPoint refinlet)
        {
            FluidType ReforOil = refinlet.FluidName;
            var fluidliquid = new FluidPoint(ReforOil, FluidPointInputOption.PressureQuality, refinlet.Pressure, 0.0);
            var fluidvapor = new FluidPoint(ReforOil, FluidPointInputOption.PressureQuality, refinlet.Pressure, 1.0);
            double G = mdot / A_ix;

            var PrL = fluidliquid.Prandtl;
            var muL = ConvertUnits(fluidliquid.Viscosity, Units.Pa_s, Units.lbm_hrft, UnitType.Viscosity);
            var muV = ConvertUnits(fluidvapor.Viscosity, Units.Pa_s, Units.lbm_hrft, UnitType.Viscosity);

            var ReL = G * TubeID / muL;
            // Liquid-only Nusselt number from 0.023 Re^0.8 Pr^0.4, using the total mass flux with
            // liquid viscosity.
            var NuL = .023 * Math.Pow(ReL, .8) * Math.Pow(PrL, .4);

            // Here Pr is the reduced pressure (inlet pressure over critical pressure), not a
            // Prandtl number.
            var Pr = refinlet.Pressure / fluidvapor.PressureCritical;
            var x = refinlet.Quality;
            // Two-phase multiplier: at x = 0 it is 1. At x = 1 both (1 − x) factors are 0, so the
            // multiplier and the returned coefficient are 0.
            var Phi2L = Math.Pow(1 - x, .8) + 3.8 * Math.Pow(x, .76) * Math.Pow(1 - x, .04) / Math.Pow(Pr, .38);
            var n = .0058 + .557 * Pr;

            var figure = NuL * Math.Pow(muL / (14 * muV), n) * Phi2L;

            double kL = ConvertUnits(fluidliquid.Conductivity, Units.W_mK, Units.btu_hrftf, UnitType.ThermalConductivity);
            double kV = ConvertUnits(fluidvapor.Conductivity, Units.W_mK, Units.btu_hrftf, UnitType.ThermalConductivity);

            // Conductivity is blended linearly by quality between the vapor and liquid values.
            double kVapor = kV * x + kL * (1 - x);
            var ho = figure * (kVapor / TubeID);
            ho *= mult;
            return ho;
        }

	    public static double FluidConvectionTwoPhaseFloodedBoilingGEWAB5(double flux)
	    {
		    // Polynomial fit in heat flux, then scaled by 0.667. No unit conversion is applied to
		    // flux.
		    double a = -2e-15 * Math.Pow(flux, 4) + 4e-10 * Math.Pow(flux, 3)
		                                          - 3e-05 * Math.Pow(flux, 2) + .9608 * flux + 20026;
		    double b = .667;
		    return a * b;
	    }

	    public static double FluidConvectionShellSideSinglePhase(double De, double Ac, double mdot, double mu, double Pr, double kf, double mult)
	    {
		    var Re = mdot * De / Ac / mu;
		    // The 0.36 factors cancel, leaving 0.13 Re^0.55 Pr^(1/3) kf/De × mult.
		    return .36 * Math.Pow(Re, .55) * Math.Pow(Pr, .33333) * .13 / .36 * kf / De * mult;
	    }


	    /// <summary>
	    /// Gungor–Winterton flow-boiling coefficient. P_in is in Pa and is converted to psia for
	    /// the saturated liquid and vapor points.
	    /// </summary>
	    public static double FluidConvectionGungorWinterton2phase(double mdot, double A_ix, double D, double P_in, double A_i, double xm, double ha,
		    double hb, FluidType fluidtype)
	    {
		    // Quality at or below 0 is raised to 0.01. This keeps the xm/(1 − xm) term and the
		    // liquid Reynolds number defined.
		    if (xm <= 0)
			    xm = .01;
		    double G = mdot / A_ix;
		    // Gravity in ft/hr²: 9.81 m/s² × ft per m × 3600².
		    double g = 9.81 * 3.280839895013123 * 3600 * 3600;

		    FluidType fluidtype_copy = fluidtype;
		    var fpinletliq = new FluidPoint(fluidtype, FluidPointInputOption.PressureQuality,
			    UnitConversions.ConvertUnits(P_in, Units.Pa_abs, Units.lb_in2_abs, UnitType.Pressure), 0.0);
		    double rhol = UnitConversions.ConvertUnits(fpinletliq.Density, Units.kg_m3, Units.lbm_ft3, UnitType.Density);
		    // Beta here is a Froude-like group G²/(rho² D g), not a chevron angle; g is in ft/hr²
		    // to match the other imperial terms.
		    double Beta = Math.Pow(G, 2.0) / Math.Pow(rhol, 2.0) / D / g;
		    // The stratification correction applies only below 0.05. For example, Beta = 0.01
		    // gives 0.01^0.08 ≈ 0.69; otherwise the factor is 1.
		    double fpow = Beta < .05 ? Math.Pow(Beta, .1 - 2 * Beta) : 1.0;
		    double Hf = UnitConversions.ConvertUnits(fpinletliq.Enthalpy, Units.J_kg, Units.btu_lb, UnitType.Energy);
		    double mufinletliq = UnitConversions.ConvertUnits(fpinletliq.Viscosity, Units.Pa_s, Units.lbm_hrft, UnitType.Viscosity);
		    double kl = UnitConversions.ConvertUnits(fpinletliq.Conductivity, Units.W_mK, Units.btu_hrftf, UnitType.ThermalConductivity);
		    double Pr_l = fpinletliq.Prandtl;
		    // Multiplying by 0.000145 is the Pa-to-psia step, matching the ConvertUnits call used
		    // for the liquid point.
		    var fpout = new FluidPoint(fluidtype_copy, FluidPointInputOption.PressureQuality, P_in * 0.00014503773773020924, 1);
		    double Hg = UnitConversions.ConvertUnits(fpout.Enthalpy, Units.J_kg, Units.btu_lb, UnitType.Energy);
		    double rhog = UnitConversions.ConvertUnits(fpout.Density, Units.kg_m3, Units.lbm_ft3, UnitType.Density);

		    double lv = Hg - Hf;
		    // Boiling number: heat flux over mass flux times latent heat; negative flux
		    // (condensing) is floored at 0, so only the convective term adds to E.
		    var G_g = mdot * (hb - ha) / A_i / (mdot / A_ix) / lv;

		    if (G_g < 0)
			    G_g = 0;
		    // Quality at or above 1 is capped at 0.98, so 1 − xm stays positive.
		    if (xm >= 1)
			    xm = 0.98;

		    // Enhancement factor E: one boiling term and one convective term with the density
		    // ratio. For example, xm = 0.5 makes (xm/(1 − xm))^0.75 = 1.
		    double E = 1 + 3000 * Math.Pow(G_g, .86) + 1.12 * Math.Pow(xm / (1 - xm), .75) * Math.Pow(rhol / rhog, .41);
		    double m_gungorwintonRe = (G) * (1 - xm) * D / mufinletliq;
		    // Liquid-fraction Dittus–Boelter coefficient scaled by E and the stratification
		    // factor.
		    var ght = .023 * Math.Pow(m_gungorwintonRe, .8) * Math.Pow(Pr_l, .4) * kl / D * E * fpow;
		    return ght;
	    }

	    /// <summary>
	    /// Darcy pressure drop for one brazed-plate channel. n_phases selects the friction
	    /// correlation.
	    /// </summary>
	    public static double PressureDropDarcyBrazedPlate(double mdot, double A_ix, double D, double length, double Beta, double phi, int n_phases, IFluidPoint fp)
	    {
		    double darcypressuredropofbrazedplatesec = 0;
		    // Zero flow returns 0 at once; otherwise Re would be 0 and the friction correlations
		    // would divide by zero.
		    if (mdot == 0)
		    {
			    return (darcypressuredropofbrazedplatesec);
		    }

		    double fluidviscosity = ConvertUnits(fp.Viscosity, Units.Pa_s, Units.lbm_hrft, UnitType.Viscosity);
		    double rho = ConvertUnits(fp.Density, Units.kg_m3, Units.lbm_ft3, UnitType.Density);
		    var v1 = mdot / rho / A_ix;
		    var G = mdot / A_ix;
		    double friction = 0;
		    double Re = G * D / fluidviscosity;
		    // Values of n_phases other than 1 or 2 leave friction at 0, so the method returns 0.
		    if (n_phases == 1)
		    {
			    friction = FrictionFactorBrazedPlateSinglePhase(Re, Beta, phi);
		    }
		    else if (n_phases == 2)
		    {
			    friction = FrictionFactorBrazedPlateTwoPhase(Re, Beta);
		    }

		    // ΔP = f (L/D) ρ v² / 2, with v from the mass flow, density and flow area.
		    darcypressuredropofbrazedplatesec = friction * (length / D) * (rho * Math.Pow(v1, 2) / 2);
		    return (darcypressuredropofbrazedplatesec);
	    }

	    /// <summary>
	    /// SI counterpart: properties are read in SI, and the friction branch is chosen from the
	    /// fluid point's phase rather than from a count.
	    /// </summary>
	    public static double PressureDropDarcyBrazedPlate_Pa(double mdot_kgSEC, double A_ix_m2, double D_m, double length_m, double beta, double phi, int n_phases, QUANOTO.Platform.Fluid.FluidPoint fp)
	    {
		    double darcypressuredropofbrazedPlatesec_Pa = 0;
		    if (mdot_kgSEC == 0)
			    return darcypressuredropofbrazedPlatesec_Pa;

		    double fluidviscosity_PaSec = fp.ViscosityDynamic_Pas;
		    double rho_kgM3 = fp.Density_kgM3;
		    var velocity_mSec = mdot_kgSEC / rho_kgM3 / A_ix_m2;
		    var G_kgM2 = mdot_kgSEC / A_ix_m2;
		    double friction = 0;
		    double Re = G_kgM2 * D_m / fluidviscosity_PaSec;
		    // Single-phase friction is used for pure vapor or liquid. Any other state, such as
		    // two-phase, uses the two-phase friction.
		    if (fp.IsVapor || fp.IsLiquid)
		    {
			    friction = FrictionFactorBrazedPlateSinglePhase(Re, beta, phi);
		    }
		    else
		    {
			    friction = FrictionFactorBrazedPlateTwoPhase(Re, beta);
		    }

		    darcypressuredropofbrazedPlatesec_Pa = friction * (length_m / D_m) * (rho_kgM3 * Math.Pow(velocity_mSec, 2) / 2);
		    // A NaN result is replaced by the fixed value 0.05.
		    if (!Double.IsNaN(darcypressuredropofbrazedPlatesec_Pa))
			    return darcypressuredropofbrazedPlatesec_Pa;

		    return 0.05;
	    }

	    private static double FrictionFactorBrazedPlateSinglePhase(double Re, double Beta, double phi)
	    {
		    // Fanning factor 2.99 Re^-0.183, multiplied by 4 to give a Darcy factor. The result
		    // depends only on Re. For example, Re = 1000 gives 0.845 × 4 ≈ 3.38.
		    var f_Fanning = 2.99 / Math.Pow(Re, .183);
		    return f_Fanning * 4;
	    }

	    private static double FrictionFactorBrazedPlateTwoPhase(double Re, double Beta)
	    {
		    double a;
		    double b;
		    // The three ifs overwrite each other, so their order matters. Re < 4000 gives (0.137,
		    // 2.99), 4000–8000 gives (0.172, 2.99), 8000–16000 gives (0.161, 3.15), and 16000 and
		    // above gives (0.195, 2.99).
		    if (Re < 16000)
		    {
			    a = 0.161;
			    b = 3.15;
		    }
		    else
		    {
			    a = 0.195;
			    b = 2.99;
		    }

		    if (Re < 8000)
		    {
			    a = 0.172;
			    b = 2.99;
		    }

		    if (Re < 4000)
		    {
			    a = 0.137;
			    b = 2.99;
		    }

		    // A quadratic in 20/Beta scales the Re power law, and the ×4 turns the Fanning value
		    // into Darcy. For example, Beta = 30 gives Bp ≈ 0.667 and a quadratic value of ≈ 0.84.
		    var Bp = 20 / Beta;
		    var g0 = -1.89;
		    var g1 = 6.56;
		    var g2 = -3.69;
		    var REpow = Math.Pow(Re, a);
		    var Bpow = Math.Pow(Bp, 2);
		    return b / REpow * (g0 + g1 * Bp + g2 * Bpow) * 4;
	    }

	    private static double FrictionFactorBrazedPlateTwoPhase_b(double Re, double Beta)
	    {
		    var a = 20 / Beta;
		    var b = -1.89;
		    var c = 6.56;
		    var d = -3.69;
		    var f = 3;
		    var e1 = Math.Pow(Re, 0.161);
		    var e = Math.Pow(a, 2);
		    var fanningfrictionfactor = 1.6 * f * e1 * (b + c * a + d * e);
		    return fanningfrictionfactor;
	    }

	    /// <summary>
	    /// Darcy pressure drop with a friction factor solved iteratively from a Colebrook-type
	    /// implicit equation, starting at f = 1.
	    /// </summary>
	    public static double PressureDropDarcyWithColebrookFriction(double epsilon, double mdot, double Ac, IFluidPoint fluidinlet, double di, double Length)
	    {
		    double ferror = .001;
		    double maxcount = 100;
		    int count = 1;
		    double error;

		    double muinlet = ConvertUnits(fluidinlet.Viscosity, Units.Pa_s, Units.lbm_hrft, UnitType.Viscosity);
					    double rhoinlet = ConvertUnits(fluidinlet.Density,Units.kg_m3,Units.lbm_ft3,UnitType.Density);
		    var velocity = mdot / rhoinlet / Ac;
		    var Re = mdot / Ac * di / muinlet;
		    double f = 1;
		    do
		    {
			    // D3 is 1/√f from the implicit equation, evaluated with the previous f. Squaring
			    // its reciprocal gives the next f.
			    double D3 = 1.74 - 2 * Math.Log10(2 * epsilon / di + 18.7 / Re / Math.Sqrt(f));
			    var x = Math.Pow(1 / D3, 2);
			    error = Math.Abs(x - f);
			    f = x;
			    count++;
		    }
		    while (error >= ferror || count <= maxcount);
		    // Darcy–Weisbach with the final f, inlet density and mean velocity.
		    return f * (Length / di) * (rhoinlet * Math.Pow(velocity, 2) / 2);
	    }

	    public static double PressureDropSinglePhaseOhadi(double ratio, int type, double mdot, double Ac, double TubeID, double Length, double mult, IFluidPoint fluid)
	    {
		    // 64 is the laminar fRe constant for a circular tube.
		    double m = 64;
		    if (type == 2) //rectangular
		    {
			    // For rectangular channels, the cubic in aspect ratio replaces 64. For example,
			    // ratio = 1 gives ≈ 56.9.
			    m = -51.483 * Math.Pow(ratio, 3) + 136.69 * Math.Pow(ratio, 2)
				    - 125.2 * ratio + 96.887;
		    }

			var G = mdot / Ac;
		    double fluidviscosity = ConvertUnits(fluid.Viscosity, Units.Pa_s, Units.lbm_hrft, UnitType.Viscosity);
		    var Re = G * TubeID / fluidviscosity;
		    double f;
		    // Laminar up to Re = 2300 (f = m/Re). Above it, the Blasius form 0.316 Re^-0.25 is
		    // used.
		    if (Re <= 2300)
		    {
			    f = m / Re;
		    }
		    else
		    {
			    f = .316 * Math.Pow(Re, -.25);
		    }

		    var rho = ConvertUnits(fluid.Density, Units.kg_m3, Units.lbm_ft3, UnitType.Density);
		    var v = mdot / rho / Ac;
		    // Darcy–Weisbach drop scaled by the caller's multiplier.
		    double q = f * rho * Math.Pow(v, 2) / 2 * Length / TubeID * mult;
		    return q;
	    }

	    /// <summary>
	    /// Two-Phase Microchannel pressure drop taken from Journal of Mechanical Science and Technology, 25 (10) (2011) 2393-2405
	    /// Title:Two-phase flow modeling using interfacial area transport equation in mini/micro-channels
	    /// </summary>
	    public static double PressureDropTwoPhaseMicrochannel(double mdot, double A_ix, double D, double Length, double mult,
		    IFluidPoint inputfp)
	    {
		    FluidType type = inputfp.FluidName;
		    // Saturated liquid and vapor at the inlet pressure. Their densities and viscosities
		    // feed the single-phase gradients.
		    var fp = new FluidPoint(type, FluidPointInputOption.PressureQuality, inputfp.Pressure, 0);
		    var fpvapor = new FluidPoint(type, FluidPointInputOption.PressureQuality, inputfp.Pressure, 1);
		    double G = mdot / A_ix;
		    double fluidviscosity = ConvertUnits(fp.Viscosity, Units.Pa_s, Units.lbm_hrft, UnitType.Viscosity);
		    double viscv = ConvertUnits(fpvapor.Viscosity, Units.Pa_s, Units.lbm_hrft, UnitType.Viscosity);
		    // Both Reynolds numbers use the total mass flux G, once with liquid viscosity and once
		    // with vapor viscosity.
		    var ReL = G * D / fluidviscosity;
		    var ReV = G * D / viscv;
		    var lambdaWallL = .079 / Math.Pow(ReL, .25);
		    var lambdaWallV = .079 / Math.Pow(ReV, .25);
		    double rho = ConvertUnits(fp.Density, Units.kg_m3, Units.lbm_ft3, UnitType.Density);
		    double rhov = ConvertUnits(fpvapor.Density, Units.kg_m3, Units.lbm_ft3, UnitType.Density);
		    double rhol = ConvertUnits(inputfp.Density, Units.kg_m3, Units.lbm_ft3, UnitType.Density);
		    var L = Length;
		    // Pressure gradients per unit length if only the liquid (G(1 − x)) or only the vapor
		    // (Gx) flowed alone.
		    var delp_ZL = 4 * lambdaWallL * Math.Pow(G * (1 - inputfp.Quality), 2) / 2 / rho / D;
		    var delp_ZV = 4 * lambdaWallV * Math.Pow(G * inputfp.Quality, 2) / 2 / rhov / D;
		    // Martinelli parameter from quality, the density ratio and the viscosity ratio.
		    // Quality must be strictly between 0 and 1, or the quotient becomes infinite or zero.
		    var x = Math.Pow((1.0 - inputfp.Quality) / inputfp.Quality, .9) * Math.Sqrt(rhov / rho) * Math.Pow(viscv / fluidviscosity, .1);
		    var flagAnLiqnoVap = true;
		    var flagAn1LiqVapLam = true;
		    if (ReV < 2300)
			    flagAnLiqnoVap = false;
		    if (ReL < 2300)
			    flagAn1LiqVapLam = false;

		    int analysis;
		    analysis = 4;
		    // Cases 1–4 mean: both laminar; liquid laminar and vapor turbulent; liquid turbulent
		    // and vapor laminar; both turbulent. Case 4 also covers the default.
		    if (!flagAn1LiqVapLam && !flagAnLiqnoVap)
			    analysis = 1;
		    if (!flagAn1LiqVapLam & flagAnLiqnoVap)
			    analysis = 2;
		    if (flagAn1LiqVapLam && !flagAnLiqnoVap)
			    analysis = 3;
		    if (flagAn1LiqVapLam & flagAnLiqnoVap)
			    analysis = 4;

		    // Coefficient table indexed by analysis − 1. Only case 1 has non-zero n and m
		    // exponents, so the other cases reduce to Ct · ReL^k.
		    double[] Ct = new double[4];
		    double[] n = new double[4];
		    double[] m = new double[4];
		    double[] k = new double[4];
		    Ct[0] = 6.833E-08;
		    Ct[1] = 0.06185;
		    Ct[2] = 3.627;
		    Ct[3] = 0.408;
		    n[0] = -1.317;
		    n[1] = 0;
		    n[2] = 0;
		    n[3] = 0;
		    m[0] = .719;
		    m[1] = 0;
		    m[2] = 0;
		    m[3] = 0;
		    k[0] = 0.577;
		    k[1] = 0.726;
		    k[2] = 0.174;
		    k[3] = 0.451;
		    var Ctanl = Ct[analysis - 1];
		    var nanl = n[analysis - 1];
		    var manl = m[analysis - 1];
		    var kanl = k[analysis - 1];
		    double sigma = ConvertUnits(fp.SurfaceTension, Units.N_m, Units.lbf_ft, UnitType.SurfaceTension);
		    //note that castro is talking about the mean density for slip ratio calculations
		    var Um = mdot / rhol / A_ix;
		    var castro = Ctanl * Math.Pow(Math.Pow(fluidviscosity, 2) / rho / D / sigma, nanl) * Math.Pow(fluidviscosity * Um / sigma, manl) * Math.Pow(ReL, kanl);
		    double delpZ;
		    // Above ReL = 4000 the liquid-based multiplier form is applied to the liquid gradient;
		    // otherwise the vapor-based form is applied to the vapor gradient.
		    if (ReL > 4000)
		    {
			    delpZ = (1 + castro / x + 1 / Math.Pow(x, 2)) * delp_ZL / 2;
		    }
		    else
		    {
			    delpZ = (1 + castro * x + Math.Pow(x, 2)) * delp_ZV / 2;
		    }

		    // Gradient × length × multiplier gives the total drop.
		    var final = delpZ * L * mult;
		    return final;
	    }

	    /// <summary>
	    /// Air-side pressure drop for a louvered microchannel coil. The outlet density depends on
	    /// the drop itself, so the drop is iterated.
	    /// </summary>
	    public static double PressureDropKimAndBullardAirsideMicrochannel(double L_p, double theta, double G, double F_p, double F_l, double T_d, double L_l, double pconst, double facevelocity, double Ac, double Ao, double facearea, double Kc, double Ke, PsychrometricPoint airinlet, PsychrometricPoint airoutlet)
        {
            double airviscosity = ConvertUnits(airinlet.DynamicViscosity, Units.Pa_s, Units.lbm_hrft, UnitType.Viscosity);
            double Re = G * L_p / airviscosity;
            int n = 20;
            double compfactor = 1.0;
            double[] bs = new double[6];
            double delta = 1e-3;
            double error;
            // The six geometry and Reynolds factors multiply into the core friction factor used in
            // part1.
            bs[0] = Math.Pow(Re, -.798);
            bs[1] = Math.Pow(theta / 90, .395);
            bs[2] = Math.Pow(F_p / L_p, -2.635);
            bs[3] = Math.Pow(F_l / L_p, -1.22);
            bs[4] = Math.Pow(T_d / L_p, .818);
            bs[5] = Math.Pow(L_l / L_p, 1.97);

            for (int i = 0; i < 6; i++)
            {
                compfactor = compfactor * bs[i];
            }

            // Ratio of free-flow area to face area. It enters the entrance and exit loss terms.
            double sigma = Ac / facearea;

            double deltaprev = 0;
            double rhoin = ConvertUnits(airinlet.Density, Units.kg_m3, Units.lbm_ft3, UnitType.Density);
            var i1 = 1;
            // Outlet pressure guess starts at the outlet point's atmospheric pressure, which the
            // 14.696 reference treats as psia.
            double delta_p_trun = airoutlet.AtmosphericPressure - 0;
            var delta_p = delta_p_trun;
            do
            {
                // A drop larger than the starting pressure would make the outlet pressure
                // negative; that throws.
                if (delta_p_trun < 0)
                {
                    throw new ArgumentOutOfRangeException();
                }

                // Converts the outlet pressure to an altitude with the standard-atmosphere
                // relation, rounded to an int, so the outlet air point is rebuilt at that
                // pressure.
                var delta_h = Convert.ToInt32((1 - Math.Pow(delta_p_trun / 14.696, .190262371811)) / .0000068753);
                var airoutlet_d = new PsychrometricPoint(PsychrometricInputOption.DryBulbHumidityRatio, airoutlet.DryBulb, airoutlet.HumidityRatio, delta_h);
                double rhoout = ConvertUnits(airoutlet_d.Density, Units.kg_m3, Units.lbm_ft3, UnitType.Density);
                double u_f = facevelocity;
                double rho_bar = (rhoin + rhoout) / 2;
                double part1 = Ao / Ac * (rhoin / rho_bar) * compfactor;
                double part2 = Kc + 1 - Math.Pow(sigma, 2);
                double part3 = 2 * (rhoin / rhoout - 1);
                double part4 = (1 - Math.Pow(sigma, 2) - Ke) * (rhoin / rhoout);
                double part5 = Math.Pow(rho_bar * u_f, 2) / 2 / rhoin;
                // Core friction, entrance, flow acceleration and exit terms, multiplied by the
                // dynamic pressure from the face velocity and mean density.
                var deltap_new = (part1 + part2 + part3 + part4) * part5;
                // On the first pass deltaprev is 0, so the relative error is 1. This forces at
                // least a second pass.
                error = Math.Abs((deltap_new - deltaprev) / deltap_new);
                deltaprev = deltap_new;
                // The new drop, treated as Pa, is converted to psi and subtracted to give the next
                // outlet pressure.
                delta_p_trun = delta_p - deltap_new * 0.00014503773773020924;
                i1++;
            }
            while (i1 < n && error > delta);

            return deltaprev;
        }
        #endregion

        #region PressureDrops

        /// <summary>
        /// Turbulent term of an explicit all-regime Darcy friction factor: (2.457 ln(1/((7/Re)^0.9
        /// + 0.27 ε/D)))^16.
        /// </summary>
        private static double ComputeA(double epsilon, double D, double Re)
        {
            var A = .27 * epsilon / D;
            A = Math.Pow(7.0 / Re, .9) + A;
            A = Math.Log(1 / A);
            A = Math.Pow(2.457 * A, 16);
            return A;
        }

        private static double ComputeB(double Re)
        {
            // Second turbulent term, (37530/Re)^16.
            return Math.Pow(37530 / Re, 16);
        }

        private static double ComputeF(double A, double B, double Re)
        {
            var F = Math.Pow(A + B, 1.5);
            F = 1.0 / F + Math.Pow(8.0 / Re, 12.0);
            // f = 8 ((8/Re)^12 + (A + B)^-1.5)^(1/12). At low Re the first term dominates and f
            // tends to 64/Re, so one formula covers laminar and turbulent flow.
            F = 8 * Math.Pow(F, 1.0 / 12.0);
            return F;
        }

        public static double PressureDropDarcyVaporInTube(double mdot, double A_ix, double D, double L_seg, double epsilon, IFluidPoint refinlet)
        {
            FluidPoint fpvapor = new FluidPoint(refinlet.FluidName, FluidPointInputOption.PressureQuality, refinlet.Pressure, 1.0);
            double HVapor = fpvapor.Enthalpy;
            double fluidviscosity;
            double rho;
            // Below saturated-vapor enthalpy, saturated-vapor properties are used. At or above it,
            // the inlet point's own superheated properties are used.
            if (refinlet.Enthalpy < HVapor)
            {
                fluidviscosity = ConvertUnits(fpvapor.Viscosity, Units.Pa_s, Units.lbm_hrft, UnitType.Viscosity);
                rho = ConvertUnits(fpvapor.Density, Units.kg_m3, Units.lbm_ft3, UnitType.Density);
            }
            else
            {
                fluidviscosity = ConvertUnits(refinlet.Viscosity, Units.Pa_s, Units.lbm_hrft, UnitType.Viscosity);
                rho = UnitConversions.ConvertUnits(refinlet.Density, Units.kg_m3, Units.lbm_ft3, UnitType.Density);
            }

            var v1 = mdot / rho / A_ix;
            // ρ v D / μ equals mdot D / (A μ), using the chosen viscosity.
            var Re = rho * v1 * D / fluidviscosity;
            var A = ComputeA(epsilon, D, Re);
            var B = ComputeB(Re);
            var f = ComputeF(A, B, Re);

            // Darcy–Weisbach with the explicit friction factor over segment length L_seg.
            return f * L_seg / D * rho / 2.0 * Math.Pow(v1, 2.0);
        }

        public static double PressureDropDarcyTwoPhaseInTube(double mdot, double A_ix, double Pin, double D, double L_seg, double x, double epsilon, FluidType fluidtype)
        {
            FluidType fluidtype_copy = fluidtype;
            // Pin in Pa is converted to psia for both saturated points.
            var fpvapor = new FluidPoint(fluidtype, FluidPointInputOption.PressureQuality, 
                Pin * 0.00014503773773020924, 0);
            double rhovapor = ConvertUnits(fpvapor.Density, Units.kg_m3, Units.lbm_ft3, UnitType.Density);
            double fluidviscositypvapor = ConvertUnits(fpvapor.Viscosity, Units.Pa_s, Units.lbm_hrft, UnitType.Viscosity);

            var fpliq = new FluidPoint(fluidtype_copy, FluidPointInputOption.PressureQuality,
                                        Pin * 0.00014503773773020924, 1);
            double rholiq = ConvertUnits(fpliq.Density, Units.kg_m3, Units.lbm_ft3, UnitType.Density);
                var fluidviscositypliq = ConvertUnits(fpliq.Viscosity, Units.Pa_s, Units.lbm_hrft,
                    UnitType.Viscosity);

                var v1 = mdot / rholiq / A_ix;
            var v2 = mdot / rhovapor / A_ix;
            var Re = rholiq * v1 * D / fluidviscositypliq;
            var Re2 = rhovapor * v2 * D / fluidviscositypvapor;
            var A = ComputeA(epsilon, D, Re);
            var A2 = ComputeA(epsilon, D, Re2);

            var b = ComputeB(Re);
            var b2 = ComputeB(Re2);

            var f = ComputeF(A, b, Re);
            var f2 = ComputeF(A2, b2, Re2);

            var PressureDrop2phase = f * L_seg / D * rholiq / 2.0 * Math.Pow(v1, 2.0);
            var PressureDrop2phasevapor = f2 * L_seg / D * rhovapor / 2 * Math.Pow(v2, 2);
            // Weights the drop computed from the quality-1 point by x and the one from the
            // quality-0 point by 1 − x.
            return (x * PressureDrop2phase + (1 - x) * PressureDrop2phasevapor);
        }

        #endregion

        public static double ConductivityOfMetal(string metal)
	    {
		    // Any name other than the three exact, case-sensitive strings falls back to the
		    // stainless-steel value 16.3.
		    double k = 16.3;
		    if (metal == "stainless_steel")
			    k = 16.3;
		    else if (metal == "copper")
			    k = 386;
		    else if (metal == "aluminum")
			    k = 205;
		    return k;
	    }
    }
}
