using System;
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Psychrometric;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// HeatExchangerPerformanceEngine provides computational logic for evaluating heat transfer performance,
    /// pressure drop, and fluid coefficients within various types of heat exchangers.
    /// </summary>
    /// <remarks>
    /// This class extends support for multiple heat exchanger configurations tailored to unique coil designs,
    /// such as flooded, direct expansion (DX), microchannel, and brazed plate coils. Methods are implemented
    /// for analyzing effectiveness, fluid convection, and pressure drop across the airside and refrigerant paths.
    /// It also offers utilities for material properties (e.g. thermal conductivity of metals).
    /// The implementation relies on correlations, numerical approximations, and thermodynamic equations.
    /// Usage of this class should align with heat exchanger optimization in HVAC systems.
    /// </remarks>
    internal class HeatExchangerPerformanceEngine
    {
        /// <summary>
        /// Calculates the sensible effectiveness for a counter-flow heat exchanger.
        /// </summary>
        /// <param name="mdot1">Mass flow rate of the hot fluid [kg/s].</param>
        /// <param name="mdot2">Mass flow rate of the cold fluid [kg/s].</param>
        /// <param name="cp1">Specific heat capacity of the hot fluid [J/kg*K].</param>
        /// <param name="cp2">Specific heat capacity of the cold fluid [J/kg*K].</param>
        /// <param name="Uo">Overall heat transfer coefficient [W/m^2*K].</param>
        /// <param name="Ao">Heat transfer area [m^2].</param>
        /// <returns>An EffectivenessOutputs object containing calculated minimum capacity rate (Cmin),
        /// effectiveness, and Cr (the ratio of Cmin to Cmax).</returns>
        internal static EffectivenessOutputs EffectivenessCounterFlow(double mdot1, double mdot2, double cp1, double cp2, double Uo, double Ao)
        {
            // calculate heat capacity rates
            double c1 = mdot1 * cp1;
            double c2 = mdot2 * cp2;

            // find the min and max heat capacity rates
            double Cmin = Math.Min(c1, c2);
            double Cmax = Math.Max(c1, c2);
            double Cr = Cmin / Cmax;

            double NTU = (Uo * Ao) / Cmin;

            double effectiveness;

            // calculate effectiveness for counter flow
            if (Cr == 1)
            {
                // When Cr = 1 the general formula below becomes 0/0, so the limiting form
                // NTU/(NTU+1) is used instead. For example, NTU = 2 gives 0.667. The test is an
                // exact floating equality, so a Cr of 0.9999999 still takes the general branch.
                effectiveness = NTU / (NTU + 1);
            }
            else
            {
                // Example: NTU = 1 and Cr = 0.5 give (1 - e^-0.5) / (1 - 0.5·e^-0.5) = 0.3935 /
                // 0.6967 ≈ 0.565.
                effectiveness = (1 - Math.Exp(-NTU * (1 - Cr))) / (1 - Cr * Math.Exp(-NTU * (1 - Cr)));
            }

            return new EffectivenessOutputs { Cmin = Cmin, effectiveness = effectiveness, Cr = Cr };
        }

        /// <summary>
        /// Computes sensible effectiveness for a phase-change (evaporator/condenser) process.
        /// </summary>
        /// <param name="mdot1">Mass flow rate [kg/s].</param>
        /// <param name="cp1">Specific heat capacity [J/kg*K].</param>
        /// <param name="mdot2">Mass flow rate of the secondary fluid [kg/s].</param>
        /// <param name="Uo">Overall heat transfer coefficient [W/m^2*K].</param>
        /// <param name="Ao">Heat transfer area [m^2].</param>
        /// <returns>An EffectivenessOutputs object with Cmin, effectiveness, and Cr values.</returns>
        internal static EffectivenessOutputs EffectivenessPhaseChange(double mdot1, double cp1, double mdot2, double Uo, double Ao)
        {
            // One stream changes phase, so its capacity rate is treated as infinite. Only c1 then
            // sets Cmin, and Cr is 0.
            double c1 = mdot1 * cp1;
            double Cmin = c1;
            double Cr = 0;

            // This is the Cr = 0 limit of every ε-NTU relation. For example, NTU = 1 gives 1 -
            // e^-1 ≈ 0.632. The result approaches 1 but never reaches it while NTU is finite.
            double effectiveness = 1 - Math.Exp(-Ao * Uo / Cmin);

            return new EffectivenessOutputs { Cmin = Cmin, effectiveness = effectiveness, Cr = Cr };
        }

        /// <summary>
        /// Calculates sensible effectiveness for a cross-flow heat exchanger with an unmixed Cmax stream.
        /// </summary>
        /// <param name="mdot1">Mass flow rate of the first fluid [kg/s].</param>
        /// <param name="cp1">Specific heat capacity of the first fluid [J/kg*K].</param>
        /// <param name="mdot2">Mass flow rate of the second fluid [kg/s].</param>
        /// <param name="cp2">Specific heat capacity of the second fluid [J/kg*K].</param>
        /// <param name="Uo">Overall heat transfer coefficient [W/m^2*K].</param>
        /// <param name="Ao">Heat transfer area [m^2].</param>
        /// <returns>EffectivenessOutputs containing Cmin, effectiveness, and Cr.</returns>
        internal static EffectivenessOutputs EffectivenessCrossFlowCMaxUnmixed(double mdot1, double cp1, double mdot2, double cp2, double Uo, double Ao)
        {
            /*
             * Until further notice, c1 is the fin side. c2 is the tube side.
             * 
             * The capacities might mismatch
             */
            double c1 = mdot1 * cp1;
            double c2 = mdot2 * cp2;

            // either order of c1 and c2 in param list is fine, min is the same
            double Cmin = Math.Min(c1, c2);
            double Cmax = Math.Max(c1, c2);
            double Cr = Cmin / Cmax;
            double NTU = (Uo * Ao) / Cmin;

            // This is the cross-flow relation with Cmax unmixed: ε = 1 - exp(-(1 - e^(-NTU·Cr)) /
            // Cr). Cr = 0 makes this a 0/0, so a phase-change side belongs in
            // EffectivenessPhaseChange instead.
            double numerator = 1 - Math.Exp(-NTU * Cr);
            double denominator = Cr;
            // Example: NTU = 1 and Cr = 0.5 give (1 - e^-0.5)/0.5 = 0.787, and then ε = 1 -
            // e^-0.787 ≈ 0.545.
            double effectiveness = 1 - Math.Exp(-1 * numerator / denominator);

            return new EffectivenessOutputs { Cmin = Cmin, effectiveness = effectiveness, Cr = Cr };
        }

        /// <summary>
        /// Estimates fin efficiency for louvered microchannel fins based on heat transfer and geometric properties.
        /// </summary>
        /// <param name="h">Heat transfer coefficient [W/m^2*K].</param>
        /// <param name="k_fin">Thermal conductivity of the fin material [W/m*K].</param>
        /// <param name="delta_f">Fin thickness [m].</param>
        /// <param name="T_d">Louver thickness [m].</param>
        /// <param name="F_L">Louver length [m].</param>
        /// <param name="A_s">Sine wave surface area [m^2].</param>
        /// <param name="A_p">Plain fin surface area [m^2].</param>
        /// <param name="A_o">Total surface area [m^2].</param>
        /// <returns>Fraction representing the fin efficiency.</returns>
        internal static double FinEfficiencyMicrochannel(double h, double k_fin, double delta_f, double T_d, double F_L, double A_s, double A_p, double A_o)
        {
            // Based on AIAA Paper 2006-4420

            double m = Math.Sqrt(2 * h * (1 + delta_f / T_d) / k_fin / delta_f);

            // The fin is treated as half the fin length, less one thickness, conducting from each
            // tube. F_L must exceed 2·delta_f; otherwise L1 ≤ 0 and the efficiency term below is
            // meaningless.
            double L1 = F_L / 2 - delta_f;

            // tanh(mL)/(mL) is the straight-fin efficiency. If mL = 0 it evaluates to 0/0 (NaN)
            // rather than 1. Example: mL = 1 gives 0.7616.
            double x1 = Math.Tanh(m * L1) / (m * L1);

            // Plain area is counted at full effectiveness and only the sine-wave area is derated,
            // so A_p + A_s is expected not to exceed A_o.
            return (A_p + x1 * A_s) / A_o;
        }

        /// <summary>
        /// Calculates the tube-side convection heat transfer coefficient for flooded coils using Wannirachchi's empirical correlation.
        /// </summary>
        /// <param name="mdot">Mass flow rate [kg/s].</param>
        /// <param name="De">Equivalent diameter [m].</param>
        /// <param name="Ac">Cross-sectional area [m^2].</param>
        /// <param name="mu">Dynamic viscosity [Pa*s].</param>
        /// <param name="Pr">Prandtl number.</param>
        /// <param name="kf">Thermal conductivity [W/m*K].</param>
        /// <param name="Beta">Bar & plate chevron angle [deg].</param>
        /// <param name="phi">Area enlargement factor.</param>
        /// <param name="mult">Multiplier applied to the final coefficient.</param>
        /// <returns>Tube-side heat transfer coefficient [W/m^2*K].</returns>
        public static double FluidConvectionWannirachchisMethod(double mdot, double De, double Ac, double mu, double Pr, double kf, double Beta, double phi, double mult)
        {
            // The Re exponent a rises with chevron angle. For example, Beta = 60 gives a = 0.712.
            double a = 0.646 + 0.0011 * Beta;
            // This is a Reynolds number built from the mass flux mdot/Ac and the equivalent
            // diameter. mu must be in Pa·s.
            double Re = (mdot * De) / Ac / mu;
            double b1 = 3.65 * Math.Pow(Beta, -0.4555) * Math.Pow(phi, 0.661) * Math.Pow(Re, 0.339);
            double b2 = 12.6 * Math.Pow(Beta, -1.142) * Math.Pow(phi, 1 - a) * Math.Pow(Re, a);
            // b1 and b2 are blended as the cube root of the sum of their cubes, so whichever term
            // is larger dominates. The result is then scaled by Pr^(1/3)·k/De to give a film
            // coefficient.
            double h_unscaled = (Math.Pow(Math.Pow(b1, 3) + Math.Pow(b2, 3), 1.0 / 3.0) * Math.Pow(Pr, 1.0 / 3.0) * kf) / De;
            double h2_init = h_unscaled * mult;

            return h2_init;
        } // end FluidConvectionWannirachchisMethod

        /// <summary>
        /// Calculates the Ayub correlation for tube-side condensation using two-phase refrigerant.
        /// </summary>
        /// <param name="mdot">Mass flow rate [kg/s].</param>
        /// <param name="De">Equivalent diameter [m].</param>
        /// <param name="Beta">Bar & plate chevron angle [deg].</param>
        /// <param name="liquid">Liquid fluid state used for correlation.</param>
        /// <param name="L_p">Single plate length [m].</param>
        /// <param name="Ac">Cross-sectional area [m^2].</param>
        /// <param name="mult">Multiplier applied to the final coefficient.</param>
        /// <returns>Tube-side heat transfer coefficient [W/m^2*K].</returns>
        public static double FluidConvectionAyubTwoPhaseRefrigerant(double mdot, double De, double Beta, FluidPoint liquid, double L_p, double Ac, double mult)
        {

            double liq_viscosity_pa_s = liquid.ViscosityDynamic_Pas;

            // A dimensionless Reynolds group: mass flux times De over liquid viscosity.
            double Re = mdot * De / Ac / liq_viscosity_pa_s;

            double liq_enthalpy_j_kg = liquid.Enthalpy;
            double liq_thermcon_w_m_k = liquid.Conductivity;
            double P2 = liquid.Pressure / liquid.PressureCritical;
            // A point at quality 1 at the same pressure, minus the liquid enthalpy, gives the
            // latent heat used in the correlation.
            double liq_hl_j_kg = new FluidPoint(liquid.FluidName, FluidPointInputOption.PT, liquid.Pressure, 1.0).Enthalpy - liq_enthalpy_j_kg;

            // The correlation is dimensional in feet, so both De and the plate length are
            // converted from metres (1 m = 3.2808 ft).
            double De_ft = De * 3.280839895013123;
            double L_ft = L_p * 3.280839895013123;

            double a = 0.0675;
            // This converts a coefficient in Btu/(h·ft²·°F) to W/(m²·K).
            double thermcon_mult = 5.6782633411;

            // The chevron term is normalised to 65°, so Beta = 65 contributes a factor of 1. Beta
            // = 0 divides by zero.
            double h_ip = a * (liq_thermcon_w_m_k / De_ft) * Math.Pow(Math.Pow(Re, 2) * liq_hl_j_kg / L_ft, 0.4124) * Math.Pow(P2, 0.12) * Math.Pow(65 / Beta, 0.35);
            double h2_init = h_ip * thermcon_mult * mult;

            return h2_init;
        } // end FluidConvectionAyubTwoPhaseRefrigerant

        /// <summary>
        /// Computes tube-side convection for flooded barrel coils using McAdams (GEWAB-5.2) correlation.
        /// </summary>
        /// <param name="mdot">Mass flow rate [kg/s].</param>
        /// <param name="di">Tube inner diameter [m].</param>
        /// <param name="Ac_Tube">Tube flow area [m^2].</param>
        /// <param name="fluidinlet">Inlet FluidPoint defining tube-side properties.</param>
        /// <returns>Convection coefficient on the tube side [W/m^2*K].</returns>
        public static double FluidConvectionFloodedBarrelTubeSideGEWAB5_2(double mdot, double di, double Ac_Tube, FluidPoint fluidinlet)
        {
            // McAdams (GEWAB-5.2) internal flow equation
            double G = mdot / Ac_Tube;
            double tubeVisc = fluidinlet.ViscosityDynamic_Pas;
            double Re_tube_inner = G * di / tubeVisc;
            // The conductivity comes in Btu/(h·ft·°F) and is converted to W/(m·K) to match di in
            // metres.
            double Kf = fluidinlet.ConductivityThermal_wMK;
            double Pr_f = fluidinlet.Prandtl;

            // This is the Petukhov smooth-tube Darcy friction factor, (0.79 ln Re - 1.64)^-2. For
            // example, Re = 10000 gives (7.276 - 1.64)^-2 ≈ 0.0315.
            double f_aloc = (0.79 * Math.Log(Re_tube_inner, Math.E) - 1.64);
            f_aloc = Math.Pow(f_aloc, -2);
            // This is the Gnielinski form. The (Re - 1000) factor makes Nu zero or negative for Re
            // ≤ 1000, and no laminar branch exists here.
            double Nu_f = ((f_aloc / 8) * (Re_tube_inner - 1000) * Pr_f) / (1 + 12.7 * Math.Sqrt(f_aloc / 8) * (Math.Pow(Pr_f, .667) - 1));

            // This fixed enhancement factor applies to every call; it is not derived from
            // geometry.
            double retubeflux_htcf_tube_inner_mult = 1.9;

            double h2_init = Nu_f * (Kf / di) * retubeflux_htcf_tube_inner_mult;

            return h2_init;
        } // end FluidConvectionFloodedBarrelTubeSideGEWAB5_2

        /// <summary>
        /// Evaluates air-side convection for microchannel minicoils using Chang & Wang's correlation.
        /// </summary>
        /// <param name="L_p">Interplate spacing [m].</param>
        /// <param name="theta">Soldering angle [deg].</param>
        /// <param name="F_p">Fin pitch [m].</param>
        /// <param name="F_L">Fin length [m].</param>
        /// <param name="T_d">Louver thickness [m].</param>
        /// <param name="L_L">Louver length [m].</param>
        /// <param name="T_p">Tube pitch [m].</param>
        /// <param name="delta_f">Fin thickness [m].</param>
        /// <param name="G_air">Air mass flux [kg/m^2*s].</param>
        /// <param name="mult">Multiplier applied to the final coefficient.</param>
        /// <param name="airinlet">Inlet psychrometric state.</param>
        /// <returns>Air-side heat transfer coefficient [W/m^2*K].</returns>
        public static double FluidConvectionChangAndWangMicrochannelAirSide(double L_p, double theta, double F_p, double F_L, double T_d, double L_L, double T_p, double delta_f, double G_air, double mult,
            PsychrometricPoint airinlet)
        {
            // Re is based on louver pitch. Every geometric ratio below is also scaled by L_p, so
            // L_p must be non-zero.
            double Re_Lp = G_air * L_p / airinlet.ViscosityDynamic_Pas;

            double[] a = { Math.Pow(Re_Lp, -0.49),
                Math.Pow(theta / 90, 0.27),
                Math.Pow(F_p / L_p, -0.14),
                Math.Pow(F_L / L_p, -0.29),
                Math.Pow(T_d / L_p, -0.23),
                Math.Pow(L_L / L_p, 0.68),
                Math.Pow(T_p / L_p, -0.28),
                Math.Pow(delta_f / L_p, -0.05) };

            double exp1 = 1;
            // The bound of 8 must match the number of factors in a. The product is the Colbourn j
            // factor.
            for (int i = 0; i < 8; i++)
                exp1 = exp1 * a[i];

            // I have no reference for this equation
            double airThermalConductivity_Btu = airinlet.ConductivityThermal_btuHOURFTR;
            double airDynamicViscosity = airinlet.ViscosityDynamic_lbmFTHOUR;
            // cp·mu/k is formed in consistent inch-pound units, so the Prandtl number is
            // dimensionless without conversion.
            double airPr = airinlet.SpecificHeat_btuLBMR * airDynamicViscosity / airThermalConductivity_Btu;

            // This is h = j·Re·Pr^(1/3)·k / L_p, which follows from j = Nu/(Re·Pr^(1/3)) with L_p
            // as the length scale.
            return exp1 * Re_Lp * Math.Pow(airPr, 1.0 / 3.0) * UnitConversions.ConvertUnits(airThermalConductivity_Btu, Units.BtuPerHourFootF, Units.WattPerMeterKelvin, UnitType.conductivity)
                        / L_p * mult;
        } // end FluidConvectionChangAndWangMicrochannelAirSide

        /// <summary>
        /// Computes single-phase convection for a refrigerant flowing inside a tube.
        /// </summary>
        /// <param name="mdot">Mass flow rate [kg/s].</param>
        /// <param name="Ac">Cross-sectional area [m^2].</param>
        /// <param name="TubeID">Tube inner diameter [m].</param>
        /// <param name="mult">Multiplier applied to the final coefficient.</param>
        /// <param name="fluid">FluidPoint containing fluid state properties.</param>
        /// <returns>Convection coefficient for the refrigerant [W/m^2*K].</returns>
        public static double FluidConvectionSinglePhaseRefrigerant(double mdot, double Ac, double TubeID, double mult, FluidPoint fluid)
        {

            double Re = mdot / Ac * TubeID / fluid.ViscosityDynamic_Pas;
            double Pr = fluid.Prandtl;
            double k = fluid.ConductivityThermal_wMK;

            double h_init;
            // Flow at exactly Re = 2300 is treated as turbulent.
            if (Re >= 2300.0)  // turbulent
            {
                h_init = FluidConvectionSinglePhaseRefGnielinski(Re, Pr, k, TubeID);
            }
            else // laminar
            {
                h_init = FluidConvectionSinglePhaseRefLaminar(k, TubeID);
            }

            // The multiplier is applied after either branch, so both regimes scale alike.
            h_init = h_init * mult;

            return h_init;
        }

        private static double FluidConvectionSinglePhaseRefGnielinski(double Re, double Pr, double k, double TubeID)
        {
            // rough and smooth limited this to very specific conditions, so I use just the smooth equations

            double f = Math.Pow(1.58 * Math.Log(Re) - 3.28, -2);
            double num = (Re - 1000) * Pr * (f / 2);
            double den = 1 + 12.7 * Math.Sqrt(f / 2) * (Math.Pow(Pr, 0.67) - 1);
            return num / den * k / TubeID;
        }

        /// <summary>
        /// Applies the laminar flow Nusselt correlation for a refrigerant inside a tube.
        /// </summary>
        /// <param name="k">Thermal conductivity [W/m*K].</param>
        /// <param name="TubeID">Tube inner diameter [m].</param>
        /// <returns>Convection coefficient for laminar refrigerant flow [W/m^2*K].</returns>
        private static double FluidConvectionSinglePhaseRefLaminar(double k, double TubeID)
        {
            // 4.36 is the fully developed laminar Nusselt number for uniform wall heat flux. It is
            // independent of Re and Pr.
            return 4.36 * k / TubeID;
        }

        /// <summary>
        /// Computes tube-side condensation using Shah's two-phase convection correlation.
        /// </summary>
        /// <param name="mdot">Mass flow rate [kg/s].</param>
        /// <param name="A_ix">Plate cross-sectional area [m^2].</param>
        /// <param name="TubeID">Tube inner diameter [m].</param>
        /// <param name="mult">Multiplier applied to the final coefficient.</param>
        /// <param name="refinlet">Refrigerant inlet FluidPoint used for property evaluation.</param>
        /// <returns>Tube-side heat transfer coefficient [W/m^2*K].</returns>
        public static double FluidConvectionTwoPhaseRefShah(double mdot, double A_ix, double TubeID, double mult, FluidPoint refinlet)
        {
            FluidType f = refinlet.FluidName;
            // Saturated liquid (quality 0) and saturated vapor (quality 1) are taken at the inlet
            // pressure, so the correlation uses saturation properties regardless of the inlet
            // quality.
            FluidPoint liquid = new FluidPoint(f, FluidPointInputOption.PT, refinlet.Pressure, 0);
            FluidPoint vapor = new FluidPoint(f, FluidPointInputOption.PT, refinlet.Pressure, 1);

            double G = mdot / A_ix;

            double Pr = liquid.Prandtl;

            double liq_viscosity_pa_s = liquid.ViscosityDynamic_Pas;

            double vap_viscosity_pa_s = vapor.ViscosityDynamic_Pas;

            double re_lo = G * TubeID / liq_viscosity_pa_s;

            // This is a liquid-only Dittus–Boelter Nusselt number. It is turned into a coefficient
            // by the ·k/D further down, not here.
            double h_lo_init = 0.023 * Math.Pow(re_lo, 0.8) * Math.Pow(Pr, 0.4);

            double P_red = refinlet.Pressure / vapor.PressureCritical;

            double x = refinlet.Quality;

            // Shah's two-phase multiplier. At x = 0 it equals 1, giving the liquid-only result. At
            // x = 1 both terms vanish, so the coefficient drops to zero.
            double twoPhaseMultiplier = Math.Pow(1 - x, 0.8) + 3.8 * Math.Pow(x, 0.76) * Math.Pow(1 - x, 0.04) / Math.Pow(P_red, 0.38);
            // The exponent grows with reduced pressure. For example, P_red = 0.2 gives n ≈ 0.117.
            double n = 0.0058 + 0.557 * P_red;

            // Heat Transfer Coefficient
            double h = h_lo_init * Math.Pow(liq_viscosity_pa_s / (14 * vap_viscosity_pa_s), n) * twoPhaseMultiplier;

            double liq_conductivity_w_m_k = liquid.ConductivityThermal_wMK;
            double v_conductivity_w_m_k = vapor.ConductivityThermal_wMK;

            // The conductivity is weighted linearly by quality between saturated liquid and vapor.
            double xavs = liq_conductivity_w_m_k * (1 - x) + v_conductivity_w_m_k * x;

            double h_init = h * xavs / TubeID;

            return h_init * mult;
        } // end FluidConvectionTwoPhaseRefShah

        /// <summary>
        /// Calculates tube-side boiling heat transfer for flooded barrel coils using GEWAB-5 correlation.
        /// </summary>
        /// <param name="flux">Heat flux [W/m^2].</param>
        /// <returns>Two-phase tube-side convection coefficient [W/m^2*K].</returns>
        public static double FluidConvectionTwoPhaseFloodedBoilingGEWAB5(double flux)
        {
            // This is an empirical polynomial in heat flux with no temperature or fluid
            // dependence. At zero flux it returns the constant 20026 before scaling.
            double h = -2e-15 * Math.Pow(flux, 4) +
               4e-10 * Math.Pow(flux, 3) -
               3e-05 * Math.Pow(flux, 2) + 0.9608 * flux + 20026;

            double FR = 0.667;

            // The fixed 0.667 factor scales the fit. For example, zero flux gives 20026 × 0.667 ≈
            // 13357.
            double h_gewab5 = h * FR;

            return h_gewab5;
        } // end FluidConvectionTwoPhaseFloodedBoilingGEWAB5

        /// <summary>
        /// Evaluates shell-side single-phase convection using a Dittus-Boelter type correlation.
        /// </summary>
        /// <param name="De">Equivalent shell-side diameter [m].</param>
        /// <param name="Ac">Shell-side cross-sectional area [m^2].</param>
        /// <param name="mdot">Mass flow rate [kg/s].</param>
        /// <param name="mu">Dynamic viscosity [Pa*s].</param>
        /// <param name="Pr">Prandtl number.</param>
        /// <param name="kf">Thermal conductivity [W/m*K].</param>
        /// <param name="mult">Multiplier applied to the final coefficient.</param>
        /// <returns>Shell-side convection coefficient [W/m^2*K].</returns>
        public static double FluidConvectionShellSideSinglePhase(double De, double Ac, double mdot, double mu, double Pr, double kf, double mult)
        {
            // A Reynolds number: mass flux times De over mu.
            double Re = mdot * De / Ac / mu;

            // I have no reference for this equation
            return 0.36 * Math.Pow(Re, 0.55) * Math.Pow(Pr, 0.33333) * 0.13 / 0.36 * kf / De * mult;
        } // end FluidConvectionShellSideSinglePhase

        /// <summary>
        /// Computes two-phase convection across microchannel tubes using Gungor & Winterton's correlation.
        /// </summary>
        /// <param name="mdot">Mass flow rate [kg/s].</param>
        /// <param name="A_ix">Plate cross-sectional area [m^2].</param>
        /// <param name="D">Hydraulic diameter [m].</param>
        /// <param name="P_in">Tube inlet pressure [Pa].</param>
        /// <param name="A_i">Tube internal surface area [m^2].</param>
        /// <param name="xm">Quality at associated state point [0..1].</param>
        /// <param name="ha">Inlet enthalpy [J/kg].</param>
        /// <param name="hb">Outlet enthalpy [J/kg].</param>
        /// <param name="fluidtype">Refrigerant FluidType used for property evaluation.</param>
        /// <returns>Two-phase convection coefficient on the tube side [W/m^2*K].</returns>
        public static double FluidConvectionGungorWinterton2phase(double mdot, double A_ix, double D, double P_in, double A_i, double xm, double ha, double hb, FluidType fluidtype)
        {

            // this isn't explained in the manual, but "G" is reported
            if (xm <= 0)
                xm = 0.01;

            double G = mdot / A_ix;

            double g = 9.81;

            FluidType f = fluidtype;

            // The pressure passes through a conversion before the saturated-liquid lookup. The
            // vapor point below uses a direct Pa-to-psi factor (1 Pa = 0.000145038 psi), so the
            // two state points are built from P_in in different ways.
            FluidPoint liquid = new FluidPoint(fluidtype, FluidPointInputOption.PT, UnitConversions.ConvertUnits(P_in, Units.Pascal, Units.SaturationPressure, UnitType.pressure), 0);
            double liq_density_kg_m3 = UnitConversions.ConvertUnits(liquid.Density, Units.PoundPerCubicFoot, Units.KilogramPerCubicMeter, UnitType.density);

            // This is the liquid Froude number G²/(rho_l²·g·D). The next line
            // turns it into the stratification factor Fr^(0.1 - 2·Fr), applied below Fr 0.05.
            double Fr = Math.Pow(G, 2) / Math.Pow(liq_density_kg_m3, 2) / D / g;

            double t = Fr < 0.05 ? Math.Pow(Fr, 0.1 - 2 * Fr) : 1.0;

            double liq_enthalpy_j_kg = UnitConversions.ConvertUnits(liquid.Enthalpy, Units.JoulePerGram, Units.JoulePerKilogram, UnitType.specificenergy);

            double liquid_viscosity_pa_s = liquid.ViscosityDynamic_Pas;

            double liq_conductivity_w_m_k = liquid.ConductivityThermal_wMK;

            double liq_Prandtl = liquid.Prandtl;

            FluidPoint vapor = new FluidPoint(f, FluidPointInputOption.PT, P_in * 0.00014503773773020924, 1);
            double v_enthalpy_j_kg = UnitConversions.ConvertUnits(vapor.Enthalpy, Units.JoulePerGram, Units.JoulePerKilogram, UnitType.specificenergy);
            double v_density_kg_m3 = UnitConversions.ConvertUnits(vapor.Density, Units.PoundPerCubicFoot, Units.KilogramPerCubicMeter, UnitType.density);

            double hl = v_enthalpy_j_kg - liq_enthalpy_j_kg;

            // Boiling number: heat flux per unit inner area divided by mass flux times latent
            // heat. A negative enthalpy change is clamped to zero, so only the liquid-convection
            // part remains.
            double Bo = mdot * (hb - ha) / A_i / (mdot / A_ix) / hl;
            if (Bo < 0)
                Bo = 0;
            // Quality at or above 1 is held at 0.98. This keeps 1 - xm positive in the
            // Martinelli-type term and in the liquid Reynolds number.
            if (xm >= 1)
                xm = 0.98;
            double consts = Math.Pow((liq_density_kg_m3 / v_density_kg_m3), 0.41) * 1.12 * Math.Pow(xm / (1 - xm), 0.75);

            double enhancementFactor = 1 + 3000 * Math.Pow(Bo, 0.86) + consts;

            // The Reynolds number counts only the liquid fraction of the flow, G·(1 - xm).
            double Re_lo = (G * D * (1 - xm) / liquid_viscosity_pa_s);

            double h_lo = 0.023 * Math.Pow(Re_lo, 0.8) * Math.Pow(liq_Prandtl, 0.4);

            double h_dry = (h_lo * liq_conductivity_w_m_k / D) * enhancementFactor * t;

            return h_dry;
        } // end FluidConvectionGungorWinterton2phase

        /// <summary>
        /// Calculates the Darcy friction factor for single-phase flow in brazed plate heat exchangers
        /// using Muley & Manglik's correlations.
        /// </summary>
        /// <param name="mdot">Mass flow rate [kg/s].</param>
        /// <param name="A_ix">Plate cross-sectional area [m^2].</param>
        /// <param name="D">Hydraulic diameter [m].</param>
        /// <param name="length">Section length [m].</param>
        /// <param name="Beta">Bar & plate chevron angle [deg].</param>
        /// <param name="phi">Area enlargement factor.</param>
        /// <param name="n_phases">Number of phases present.</param>
        /// <param name="fp">FluidPoint defining fluid state.</param>
        /// <returns>Darcy pressure drop across the heat exchanger [Pa].</returns>
        public static double PressureDropDarcyBrazedPlate(double mdot, double A_ix, double D, double length, double Beta, double phi, int n_phases, FluidPoint fp)
        {
            double f = 0.0;

            // Zero flow returns zero before any division by density or Reynolds number.
            if (mdot == 0)
                return f;

            double plate_viscosity_pa_s = fp.ViscosityDynamic_Pas;

            double plate_density_kg_per_m3 = UnitConversions.ConvertUnits(fp.Density, Units.PoundPerCubicFoot, Units.KilogramPerCubicMeter, UnitType.density);

            double v1 = mdot / plate_density_kg_per_m3 / A_ix;
            double G = mdot / A_ix;
            double frictionFactor = 0.0;

            double Re1 = G * D / plate_viscosity_pa_s;

            // Any n_phases other than 1 or 2 leaves the friction factor at 0, so the method
            // returns a zero pressure drop.
            if (n_phases == 1)
            {
                frictionFactor = FrictionFactorBrazedPlateSinglePhase(Re1, Beta, phi);
            }
            else if (n_phases == 2)
            {
                frictionFactor = FrictionFactorBrazedPlateTwoPhase(Re1, Beta);
            }

            // Darcy–Weisbach: Δp = f·(L/D)·rho·v²/2. The friction helpers already return Darcy
            // values.
            f = frictionFactor * length / D * plate_density_kg_per_m3 * Math.Pow(v1, 2) / 2;

            return f;
        } // end PressureDropDarcyBrazedPlate

        /// <summary>
        /// Pressure drop (Darcy) for BPHX using a FluidStreamPoint.
        /// </summary>
        public static double PressureDropDarcyBrazedPlate(double mdot, double A_ix, double D, double length, double Beta, double phi, int n_phases, FluidStreamPoint fp)
        {
            // This overload mirrors the FluidPoint version step for step. A change to either one
            // has to be made in both.
            double f = 0.0;
            if (mdot == 0) return f;

            double plate_viscosity_pa_s = fp.ViscosityDynamic_Pas;

            double plate_density_kg_per_m3 = UnitConversions.ConvertUnits(fp.Density, Units.PoundPerCubicFoot, Units.KilogramPerCubicMeter, UnitType.density);

            double v1 = mdot / plate_density_kg_per_m3 / A_ix;
            double G = mdot / A_ix;
            double frictionFactor = 0.0;

            double Re1 = G * D / plate_viscosity_pa_s;

            if (n_phases == 1)
            {
                frictionFactor = FrictionFactorBrazedPlateSinglePhase(Re1, Beta, phi);
            }
            else if (n_phases == 2)
            {
                frictionFactor = FrictionFactorBrazedPlateTwoPhase(Re1, Beta);
            }

            f = frictionFactor * length / D * plate_density_kg_per_m3 * Math.Pow(v1, 2) / 2;

            return f;
        }

        /// <summary>
        /// Internal helper returning the friction factor for single-phase flow in brazed plate heat exchangers.
        /// </summary>
        /// <param name="Re">Reynolds number.</param>
        /// <param name="Beta">Bar & plate chevron angle [deg].</param>
        /// <param name="phi">Area enlargement factor.</param>
        /// <returns>Friction factor for the plate channel.</returns>
        private static double FrictionFactorBrazedPlateSinglePhase(double Re, double Beta, double phi)
        {
            // Beta and phi are accepted but do not enter the single-phase factor. For example, Re
            // = 1000 gives 2.99/3.54 ≈ 0.845 (Fanning).
            double fanningFactor = 2.99 / Math.Pow(Re, .183);

            double f = fanningFactor * 4; // this multiplier is because Muley & Manglik reported friction factor in fanning [not Darcy]

            return f;
        } // end FrictionFactorBrazedPlateSinglePhase

        /// <summary>
        /// Helper returning the friction factor for two-phase flow in brazed plate heat exchangers using Muley-Manglik's piecewise approach.
        /// </summary>
        /// <param name="Re">Reynolds number.</param>
        /// <param name="Beta">Bar & plate chevron angle [deg].</param>
        /// <returns>Two-phase friction factor for the plate channel.</returns>
        private static double FrictionFactorBrazedPlateTwoPhase(double Re, double Beta)
        {
            double b;
            double c;
            // The checks run from high Re to low, and each narrower test overwrites the last. The
            // resulting bands are: below 4000, 4000–8000, 8000–16000, and 16000 and above.
            if (Re < 16000)
            {
                b = 0.161;
                c = 3.15;
            }
            else
            {
                b = 0.195;
                c = 2.99;
            }
            if (Re < 8000)
            {
                b = 0.172;
                c = 2.99;
            }
            if (Re < 4000)
            {
                b = 0.137;
                c = 2.99;
            }

            // The angle enters as 20/Beta in a quadratic. For example, Beta = 20 gives -1.89 +
            // 6.56 - 3.69 = 0.98.
            double bp = 20 / Beta;
            double constE = -1.89;
            double constF = 6.56;
            double constG = -3.69;
            double reDenom = Math.Pow(Re, b);
            double beSq = Math.Pow(bp, 2);

            double fanningFactor = c / reDenom * (constE + constF * bp + constG * beSq);

            double f = fanningFactor * 4; // this multiplier is because Muley & Manglik reported friction factor in fanning [not darcy]

            return f;
        } // end FrictionFactorBrazedPlateTwoPhase

        /// <summary>
        /// Pressure drop using Darcy with Colebrook friction factor.
        /// </summary>
        /// <param name="epsilon">Upper bound of Colebrook assuming new tube [m].</param>
        /// <param name="mdot">Flowrate [kg/s].</param>
        /// <param name="Ac">Cross sectional area [m^2].</param>
        /// <param name="fluidinlet">Fluid state point defining specified state.</param>
        /// <param name="di">Tube diameter [m].</param>
        /// <param name="Length">Tube length [m].</param>
        /// <returns>Pressure loss [Pa].</returns>
        public static double PressureDropDarcyWithColebrookFriction(double epsilon, double mdot, double Ac, FluidPoint fluidinlet, double di, double Length)
        {
            // The convergence tolerance for the Colebrook iteration.
            double tolerance = 1e-3;
            double tubevisc = fluidinlet.ViscosityDynamic_Pas;
            double tuberho = UnitConversions.ConvertUnits(fluidinlet.Density, Units.PoundPerCubicFoot, Units.KilogramPerCubicMeter, UnitType.density);

            double velocity = mdot / tuberho / Ac;
            double reDarcy = mdot / Ac * di / tubevisc;
            //iterate on Colebrook
            double factor = 1.0; //initial guess;
            int i = 1;
            double max = 100.0;
            double change;
            do
            {
                // This is Colebrook in the 1.74 - 2·log10(2ε/D + 18.7/(Re·√f)) form, solved for
                // 1/√f.
                double part1 = 1.74 - 2.0 * Math.Log10(2.0 * epsilon / di + 18.7 / reDarcy / Math.Sqrt(factor));
                double inv = Math.Pow(1.0 / part1, 2);
                change = Math.Abs(inv - factor);
                factor = inv;
                i++;
            } while (change >= tolerance || i <= max);
            //change in pressure
            return factor * (Length / di) * (tuberho * Math.Pow(velocity, 2) / 2);
        }

        /// <summary>
        /// Calculates single-phase pressure drop for refrigerant flow by selecting laminar or turbulent friction factors.
        /// </summary>
        /// <param name="ratio">Direction-specific area ratio.</param>
        /// <param name="type">Friction factor correlation selector.</param>
        /// <param name="mdot">Mass flow rate [kg/s].</param>
        /// <param name="Ac">Cross-sectional area [m^2].</param>
        /// <param name="TubeID">Tube inner diameter [m].</param>
        /// <param name="Length">Segment length [m].</param>
        /// <param name="mult">Multiplier applied to final pressure drop.</param>
        /// <param name="fluid">FluidPoint defining the tube-side state.</param>
        /// <returns>Pressure drop across the segment [Pa].</returns>
        public static double PressureDropSinglePhaseOhadi(double ratio, int type, double mdot, double Ac, double TubeID, double Length, double mult, FluidPoint fluid)
        {
            // 64/Re is the Darcy friction factor for laminar pipe flow. Type 2 replaces 64 with a
            // cubic in the area ratio.
            double C = 64; // This is for laminar condition

            // New formula
            if (type == 2)
            {
                // Example: ratio = 1 gives C = -51.483 + 136.69 - 125.2 + 96.887 ≈ 56.9.
                C = -51.483 * Math.Pow(ratio, 3) + 136.69 * Math.Pow(ratio, 2) + -125.2 * ratio + 96.887;
            }

            double G = mdot / Ac;
            double viscosity = fluid.ViscosityDynamic_Pas;

            // The Reynolds number G·D/mu.
            double Re = G * TubeID / viscosity;

            double fric;
            if (Re <= 2300) // unlikely, keep laminar, only case I can imagine is for the last boundary where evaporation and superheating are combined
            {
                fric = C / Re;
            }
            else // turbulent	// Blasuis
            {
                // The Blasius smooth-pipe Darcy factor. For example, Re = 10000 gives 0.316/10 =
                // 0.0316.
                fric = 0.316 * Math.Pow(Re, -0.25);
            }

            double watrho = UnitConversions.ConvertUnits(fluid.Density, Units.PoundPerCubicFoot, Units.KilogramPerCubicMeter, UnitType.density);

            double vformula = mdot / watrho / Ac;

            return fric * watrho * Math.Pow(vformula, 2) / 2 * Length / TubeID * mult;

        }

        /// <summary>
        /// Calculates two-phase pressure drop for microchannel refrigerant flow with property variations.
        /// </summary>
        /// <param name="mdot">Mass flow rate [kg/s].</param>
        /// <param name="A_ix">Plate cross-sectional area [m^2].</param>
        /// <param name="D">Hydraulic diameter [m].</param>
        /// <param name="Length">Segment length [m].</param>
        /// <param name="mult">Multiplier applied to the computed pressure drop.</param>
        /// <param name="inputfp">FluidPoint containing saturated refrigerant state.</param>
        /// <returns>Pressure drop for the microchannel section [Pa].</returns>
        public static double PressureDropTwoPhaseMicrochannel(double mdot, double A_ix, double D, double Length, double mult, FluidPoint inputfp)
        {
            FluidType f = inputfp.FluidName;

            FluidPoint fpl = new FluidPoint(f, FluidPointInputOption.PT,
                inputfp.Pressure, 0);

            FluidPoint fpv = new FluidPoint(f, FluidPointInputOption.PT,
                inputfp.Pressure, 1);

            double G = mdot / A_ix;

            double lwatvisc = fpl.ViscosityDynamic_Pas;

            double vwatvisc = fpv.ViscosityDynamic_Pas;

            // Both Reynolds numbers use the full mass flux, each with its own saturated-phase
            // viscosity (all-liquid and all-vapor flow).
            double re_l = G * D / lwatvisc;
            double re_v = G * D / vwatvisc;

            double fric_l = .079 / Math.Pow(re_l, .25);
            double fric_v = .079 / Math.Pow(re_v, .25);

            double lwatrho = UnitConversions.ConvertUnits(fpl.Density, Units.PoundPerCubicFoot, Units.KilogramPerCubicMeter, UnitType.density);
            double tuberho = UnitConversions.ConvertUnits(inputfp.Density, Units.PoundPerCubicFoot, Units.KilogramPerCubicMeter, UnitType.density);
            double vwatrho = UnitConversions.ConvertUnits(fpv.Density, Units.PoundPerCubicFoot, Units.KilogramPerCubicMeter, UnitType.density);

            double Length_segment = Length;

            // These are single-phase gradients for the liquid and vapor shares of the flow, using
            // the Fanning 0.079·Re^-0.25 factor times 4.
            double dppsc_glg = 4 * fric_l * Math.Pow(G * (1 - inputfp.Quality), 2) / 2 / lwatrho / D;
            double dppsc_glv = 4 * fric_v * Math.Pow(G * inputfp.Quality, 2) / 2 / vwatrho / D;

            // This is a Lockhart–Martinelli-type parameter. Quality 0 makes it infinite, and
            // quality 1 makes it zero; the branch below then divides by its square.
            double gplg = Math.Pow((1 - inputfp.Quality) / inputfp.Quality, 0.9) * Math.Sqrt(vwatrho / lwatrho) * Math.Pow(lwatvisc / vwatvisc, 0.1);

            bool vaporTurbulent = true;
            bool liquidTurbulent = true;

            if (re_v < 2300) // laminar
                vaporTurbulent = false;

            if (re_l < 2300)
                liquidTurbulent = false;

            // The index runs from 1 to 4 and picks a column of a, b, c and d. The arrays are read
            // at index - 1.
            int index = 4; // turb/turb

            if (!liquidTurbulent && !vaporTurbulent)
                index = 1; // laminar/laminar
            if (!liquidTurbulent && vaporTurbulent)
                index = 2; // turb/laminar
            if (liquidTurbulent && !vaporTurbulent)
                index = 3; // laminar/turb
            if (liquidTurbulent && vaporTurbulent)
                index = 4;// turb/turb

            double[] a = new double[4];
            double[] b = new double[4];
            double[] c = new double[4];
            double[] d = new double[4];

            // laminar/laminar
            a[0] = 6.833e-08;
            a[1] = 0.06185;
            a[2] = 3.627;
            a[3] = 0.408;

            b[0] = -1.317;
            b[1] = 0;
            b[2] = 0;
            b[3] = 0;

            c[0] = 0.719;
            c[1] = 0;
            c[2] = 0;
            c[3] = 0;

            // With b, c and d, only the first column carries the property and Reynolds exponents.
            // The other three columns reduce to a constant times a power of Re.
            d[0] = 0.577;
            d[1] = 0.726;
            d[2] = 0.174;
            d[3] = 0.451;

            double B1 = a[index - 1];
            double B2 = b[index - 1];
            double B3 = c[index - 1];
            double B4 = d[index - 1];

            double sigma_liq = UnitConversions.ConvertUnits(fpl.SurfaceTension, Units.DynePerCm, Units.NewtonPerMeter, UnitType.surfaceTension);

            // The velocity uses the inlet mixture density, not a saturated-phase density.
            double s = mdot / tuberho / A_ix;

            double liquidPropertyGroup = (Math.Pow(lwatvisc, 2) / lwatrho / D / sigma_liq);
            double chisholmC = B1 * Math.Pow(liquidPropertyGroup, B2) * Math.Pow(lwatvisc * s / sigma_liq, B3) * Math.Pow(re_l, B4);

            double final_num;
            // Above Re_l = 4000 the liquid gradient is multiplied by a factor in 1/X. Otherwise
            // the vapor gradient is multiplied by a factor in X. Both are halved.
            if (re_l > 4000)
            {
                // other ( > 4000)
                final_num = (1 + chisholmC / gplg + 1 / Math.Pow(gplg, 2)) * dppsc_glg / 2;
            }
            else
            {
                // rough (2300 < Re < 4000)
                final_num = (1 + chisholmC * gplg + Math.Pow(gplg, 2)) * dppsc_glv / 2;
            }

            double dppsc_tp_gl = final_num * Length_segment;

            return dppsc_tp_gl * mult;
        }

        /// <summary>
        /// Computes airside pressure drop across a microchannel heat exchanger using Kim & Bullard's correlation.
        /// </summary>
        /// <param name="L_p">Interplate spacing [m].</param>
        /// <param name="theta">Soldering angle [deg].</param>
        /// <param name="G">Mass flux of dry air [kg/m^2*s].</param>
        /// <param name="F_p">Fin pitch [m].</param>
        /// <param name="F_l">Fin length [m].</param>
        /// <param name="T_d">Louver thickness [m].</param>
        /// <param name="L_l">Louver length [m].</param>
        /// <param name="pconst">Airflow pressure multiplier.</param>
        /// <param name="facevelocity">Airside face velocity [m/s].</param>
        /// <param name="Ac">Cross-sectional area [m^2].</param>
        /// <param name="Ao">Total surface area [m^2].</param>
        /// <param name="facearea">Face area [m^2].</param>
        /// <param name="Kc">Core loss coefficient.</param>
        /// <param name="Ke">Expansion loss coefficient.</param>
        /// <param name="airinlet">Inlet psychrometric state.</param>
        /// <param name="airoutlet">Outlet psychrometric state.</param>
        /// <returns>Pressure drop of the air stream [Pa].</returns>
        public static double PressureDropKimAndBullardAirsideMicrochannel(double L_p, double theta, double G, double F_p, double F_l, double T_d, double L_l,
            double pconst, double facevelocity, double Ac, double Ao, double facearea, double Kc, double Ke, PsychrometricPoint airinlet, PsychrometricPoint airoutlet)
        {
            //  The core friction factor was evaluated with equation (5) by Kim and Bullard (2001).
            double viscosity_pa_s = airinlet.ViscosityDynamic_Pas;

            // This is the core friction factor. The first factor is the louver-pitch Reynolds
            // number raised to -0.798.
            double f_a__2 = Math.Pow(G * L_p / viscosity_pa_s, -0.798) *
                Math.Pow(theta / 90, 0.395) *
                Math.Pow(F_p / L_p, -2.635) *
                Math.Pow(F_l / L_p, -1.22) *
                Math.Pow(T_d / L_p, 0.818) *
                Math.Pow(L_l / L_p, 1.97);

            // sigma is the free-flow to face-area ratio. It appears in the entrance and exit loss
            // terms.
            double sigma = Ac / facearea;

            double rho_inlet_kg_m3 = UnitConversions.ConvertUnits(airinlet.Density_lbmFT3,
                Units.PoundPerCubicFoot, Units.KilogramPerCubicMeter, UnitType.density);

            double p_final = airoutlet.AtmosphericPressure_psia;
            double p_outlet = p_final;
            //this is the variable that holds ultimate pressure drop, when changes in p_final [ after psychrometric calculation ]
            //are within tolerance [ or iterations above length constraint ] this number should be set
            double fixed_pressure = p_final;
            double previous_pressure = 0;
            double diff = 0;
            int max_iterations = 20;
            int count = 1;
            double tol = 0.001;
            double p_air_a;
            // The outlet density depends on the outlet pressure, which depends on the pressure
            // drop, so the two are iterated together. There are at most 19 passes, stopping once
            // the relative change falls to 0.1%.
            do
            {
                // verify Pfinal isnt negative
                if (p_final < 0)
                {
                    throw new Exception($"Pfinal was invalid ({p_final}).");
                }

                //at the moment, this is static, REAL p_atm_1 : must be in psia, InchesMercury at 75% of elevation is 25.388, but must be in psia
                double p1_elev = (1 - Math.Pow(p_final / 14.696, 0.190262371811)) / 0.0000068753;
                int p_air_inlet_atm_altitude_int;
                try
                {
                    p_air_inlet_atm_altitude_int = Convert.ToInt32(p1_elev);
                }
                catch
                {
                    // If the elevation cannot be converted to an int (for example NaN or out of
                    // range), sea level is used.
                    p_air_inlet_atm_altitude_int = 0;
                }

                //set up the new outlet point with the outlet temp and ratio at new p_atm
                PsychrometricPoint pnt = new PsychrometricPoint(PsychrometricInputs.DBWAlt, airoutlet.DryBulb_F, airoutlet.HumidityRatio_lbmLBM, p_air_inlet_atm_altitude_int);

                //new out density
                double rho_out_kg_m3 = UnitConversions.ConvertUnits(pnt.Density_lbmFT3,
                    Units.PoundPerCubicFoot, Units.KilogramPerCubicMeter, UnitType.density);

                double v_init = facevelocity;
                double rho_media = (rho_inlet_kg_m3 + rho_out_kg_m3) / 2;
                double frictionTerm = Ao / Ac * (rho_inlet_kg_m3 / rho_media) * f_a__2;
                double entranceTerm = Kc + 1 - Math.Pow(sigma, 2);
                double accelerationTerm = 2 * (rho_inlet_kg_m3 / rho_out_kg_m3 - 1);
                double exitTerm = (1 - Math.Pow(sigma, 2) - Ke) * (rho_inlet_kg_m3 / rho_out_kg_m3);
                // This is the dynamic-pressure base. All four loss terms are multiples of it: core
                // friction, entrance, flow acceleration and exit.
                double bm = Math.Pow(rho_media * v_init, 2) / 2 / rho_inlet_kg_m3;
                p_air_a = (frictionTerm + entranceTerm + accelerationTerm + exitTerm) * bm;
                // On the first pass previous_pressure is 0, so diff is 1 whenever p_air_a is
                // non-zero and a second pass follows.
                diff = Math.Abs((p_air_a - previous_pressure) / p_air_a);
                previous_pressure = p_air_a;
                count++;
                fixed_pressure = p_air_a;
                //convert fixed pressure back to atmosphere
                p_final = p_outlet - p_air_a * 0.00014503773773020924;
            } while (count < max_iterations && diff > tol);

            return fixed_pressure;
        } // end PressureDropKimAndBullardAirsideMicrochannel

        /// <summary>
        /// Computes a portion of the Colebrook friction factor correlation (ComputeA term).
        /// </summary>
        /// <param name="epsilon">Upper bound of Colebrook assuming new tube [m].</param>
        /// <param name="D">Tube diameter [m].</param>
        /// <param name="Re">Reynolds number.</param>
        /// <returns>Intermediate term A used in the Darcy friction factor formula.</returns>
        private static double ComputeA(double epsilon, double D, double Re)
        {
            // ComputeA, ComputeB and ComputeF form Churchill's all-regime friction formula, so no
            // laminar/turbulent switch is needed.
            double part1 = 0.27 * epsilon / D;
            part1 = Math.Pow(7.0 / Re, 0.9) + part1;
            part1 = Math.Log(1.0 / part1);
            part1 = Math.Pow(2.457 * part1, 16);
            return part1;
        }

        /// <summary>
        /// Computes the ComputeB term used within the Colebrook calculations.
        /// </summary>
        /// <param name="Re">Reynolds number.</param>
        /// <returns>Value of term B in the Darcy friction factor formula.</returns>
        private static double ComputeB(double Re)
        {
            // B is 37530/Re to the 16th power. It dominates at low Re and vanishes as flow becomes
            // turbulent.
            return Math.Pow(37530.0 / Re, 16);
        }

        /// <summary>
        /// Combines ComputeA and ComputeB terms to compute the Darcy friction factor F.
        /// </summary>
        /// <param name="A">Term A from ComputeA.</param>
        /// <param name="B">Term B from ComputeB.</param>
        /// <param name="Re">Reynolds number.</param>
        /// <returns>Friction factor F.</returns>
        private static double ComputeF(double A, double B, double Re)
        {
            double part1 = Math.Pow(A + B, 1.5);

            part1 = (1.0 / part1) + Math.Pow(8.0 / Re, 12);
            // The leading 8 makes this a Darcy value. In the laminar limit it reduces to 8·(8/Re)
            // = 64/Re.
            part1 = 8.0 * Math.Pow(part1, (1.0 / 12.0));
            return part1;
        }

        /// <summary>
        /// Calculates the two-phase vapor pressure drop in a tube using the Darcy formulation with vapor-focused properties.
        /// </summary>
        /// <param name="mdot">Mass flow rate [kg/s].</param>
        /// <param name="A_ix">Plate cross-sectional area [m^2].</param>
        /// <param name="D">Tube diameter [m].</param>
        /// <param name="L_seg">Tube length [m].</param>
        /// <param name="epsilon">Upper bound of Colebrook assuming new tube [m].</param>
        /// <param name="refinlet">FluidPoint describing the two-phase refrigerant at inlet.</param>
        /// <returns>Vapor-phase pressure drop [Pa].</returns>
        public static double PressureDropDarcyVaporInTube(double mdot, double A_ix,
            double D, double L_seg, double epsilon, FluidPoint refinlet)
        {
            // Some refined is two-phase. Need to handle the vapor portion here
            FluidPoint fpref = new FluidPoint(refinlet.FluidName, FluidPointInputOption.PT, refinlet.Pressure, 1);
            double satVaporEnthalpy = fpref.Enthalpy;
            double plate_viscosity_pa_s;
            double plate_density_kg_per_m3;
            // Below saturated-vapor enthalpy, saturated-vapor properties at that pressure are
            // used. At or above it, the inlet's own superheated properties are used.
            if (refinlet.Enthalpy < satVaporEnthalpy)
            {
                // use vapor properties
                plate_viscosity_pa_s = fpref.ViscosityDynamic_Pas;

                plate_density_kg_per_m3 = UnitConversions.ConvertUnits(fpref.Density, Units.PoundPerCubicFoot, Units.KilogramPerCubicMeter, UnitType.density);
            }
            else
            {
                plate_viscosity_pa_s = refinlet.ViscosityDynamic_Pas;

                plate_density_kg_per_m3 = UnitConversions.ConvertUnits(refinlet.Density, Units.PoundPerCubicFoot, Units.KilogramPerCubicMeter, UnitType.density);
            }



            double v3 = mdot / plate_density_kg_per_m3 / A_ix;

            // rho·v·D/mu equals G·D/mu, so the Reynolds number does not depend on which density
            // was chosen.
            double Re3 = plate_density_kg_per_m3 * v3 * D / plate_viscosity_pa_s;
            //Pressure Drop
            double A = ComputeA(epsilon, D, Re3);
            double B = ComputeB(Re3);
            double F = ComputeF(A, B, Re3);

            return F * L_seg / D * plate_density_kg_per_m3 / 2 * Math.Pow(v3, 2);
        }

        /// <summary>
        /// Estimates the two-phase Darcy pressure drop across refrigerant tubes using weighted liquid and vapor contributions.
        /// </summary>
        /// <param name="mdot">Mass flow rate [kg/s].</param>
        /// <param name="A_ix">Plate cross-sectional area [m^2].</param>
        /// <param name="Pin">Tube inlet pressure [Pa].</param>
        /// <param name="D">Tube diameter [m].</param>
        /// <param name="L_seg">Tube length [m].</param>
        /// <param name="x">Vapor quality [0..1].</param>
        /// <param name="epsilon">Upper bound of Colebrook assuming new tube [m].</param>
        /// <param name="fluidtype">Refrigerant fluid type.</param>
        /// <returns>Total two-phase pressure drop computed across the tube segment [Pa].</returns>
        public static double PressureDropDarcyTwoPhaseInTube(double mdot, double A_ix, double Pin, double D, double L_seg, double x,
            double epsilon, FluidType fluidtype)
        {
            FluidType f = fluidtype;
            // Pa is converted to psi (1 Pa = 0.000145038 psi) for both saturated lookups.
            FluidPoint fp_l = new FluidPoint(fluidtype, FluidPointInputOption.PT, Pin * 0.00014503773773020924, 0);
            double liqrho = UnitConversions.ConvertUnits(fp_l.Density, Units.PoundPerCubicFoot, Units.KilogramPerCubicMeter, UnitType.density);
            double liqvisc = fp_l.ViscosityDynamic_Pas;

            FluidPoint fpv = new FluidPoint(f, FluidPointInputOption.PT, Pin * 0.00014503773773020924, 1);
            double visrho = UnitConversions.ConvertUnits(fpv.Density, Units.PoundPerCubicFoot, Units.KilogramPerCubicMeter, UnitType.density);
            double viscvisc = fpv.ViscosityDynamic_Pas;

            // Each phase is treated as if it carried the whole mass flow, with its own density.
            double v2 = mdot / visrho / A_ix;
            double v1 = mdot / liqrho / A_ix;

            double Re2 = visrho * v2 * D / viscvisc;
            double Re1 = liqrho * v1 * D / liqvisc;

            //Pressure Drop, revised for liquid and vapor specific conditions
            double A1 = ComputeA(epsilon, D, Re2);
            double A2 = ComputeA(epsilon, D, Re1);
            double B1 = ComputeB(Re2);
            double B2 = ComputeB(Re1);
            double F1 = ComputeF(A1, B1, Re2);
            double F2 = ComputeF(A2, B2, Re1);

            double dp_ext_l = F2 * L_seg / D * liqrho / 2 * Math.Pow(v1, 2);
            double dp_ext_v = F1 * L_seg / D * visrho / 2 * Math.Pow(v2, 2);

            // The two single-phase drops are blended linearly by quality. For example, x = 0.5
            // gives their mean. x outside 0..1 extrapolates.
            return x * dp_ext_v + (1 - x) * dp_ext_l;
        }

        /// <summary>
        /// Returns the thermal conductivity of a metal (copper or aluminum) for fin calculations.
        /// </summary>
        /// <param name="metal">Metal identifier ("copper" or "aluminum").</param>
        /// <returns>Thermal conductivity [W/m*K].</returns>
        public static double ConductivityOfMetal(string metal)
        {
            //  these are in W / m K, from Incropera, Table A.1, M = 6061
            double metalconstant = 16.3;
            // Matching is exact and case-sensitive. Any other string, including "Copper" or null,
            // returns 16.3.
            if (metal == "copper")
                metalconstant = 386;
            else if (metal == "aluminum")
                metalconstant = 205; //6061

            return metalconstant;
        }
    }
}
