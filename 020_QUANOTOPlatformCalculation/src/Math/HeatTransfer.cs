/*
 * Stateless heat-exchanger formulas for dimensionless numbers, pipe friction and exchanger duty.
 * Two duty routes are built on shared helpers: HeatTransfer_LMTD scales UA by the log-mean
 * temperature difference, and HeatTransfer_Eff scales the largest possible duty by the
 * effectiveness from Eff_NTU.
 */
using System;
using System.Reflection;

namespace QUANOTO.Platform.Calculation.Math
{
    public class HeatTransfer
    {
        public static double FlowConstant(double density, double Cp)
        {
            // 8.021 = (1/60 hr/min) * (7.4805 gal/ft3) * (1/Density *3600sec/hr) *(12in/ft)^3
            return 8.0208333333333342 * density * Cp;
        }

        public static double ReynoldsNumber(double fluidMassFlow, double hydraulicDiameter, double areaCrossSection, double dynamicViscosity)
        {
            // Where: Nd is lb/hr
            // A is ft^2
            // DH is in
            // uuu is g/cm/sec

            return fluidMassFlow * hydraulicDiameter / (areaCrossSection * dynamicViscosity);
        }

        public static double FrictionFactor(double reynoldsNumber, double hydraulicDiameter)
        {
            double k = 0.000005;	// lifetime resistance
            double f = 0.015;		// initial guess at friction factor
            double fSquareRoot;			// temporary variable to hold our solution
            int Iterations = 0;			// temporary variable that keeps track of the iterations

            // Fixed-point loop: the bracketed term times √f equals 1 once f satisfies the friction
            // relation, so f is scaled by (2 − x)² to push x toward 1; it stops after 30 passes or
            // when x is within 1e-7 of 1, returning the last f either way.
            do
            {
                Iterations = Iterations + 1;
                fSquareRoot = (1.74 - 2 * System.Math.Log10(2 * k / hydraulicDiameter + 18.7 / (reynoldsNumber * System.Math.Sqrt(f)))) * System.Math.Sqrt(f);

                double correction = System.Math.Pow(2 - fSquareRoot, 2);
                f = f * correction;

            } while (Iterations < 30 && System.Math.Abs(1 - fSquareRoot) > 0.0000001);

            return f;
        }

        public static float PrandtlNumber(float specificHeat, float dynamicViscosity, float thermalConductivity)
        {
            return specificHeat * dynamicViscosity / thermalConductivity;
        }

        public static float NusseltNumber(float convection, float characteristicLength, float thermalConductivity)
        {
            return convection * characteristicLength / thermalConductivity;
        }

        public static double Eff_NTU(double ua, double cMin, double cMax, bool isParallelFlow)
        {
            double epsilon;
            // r is Cmin/Cmax and NTU is UA/Cmin; swapped arguments give r > 1 and throw.
            // Counterflow example: UA 2, Cmin 1, Cmax 2 give r 0.5, NTU 2 and ε ≈ 0.6321/0.8161 ≈
            // 0.775.
            double r = cMin / cMax;
            double NTU = ua / cMin;
            if (r > 1)
                throw new ArgumentException("Error in " + MethodBase.GetCurrentMethod().Name + ": Cmax > Cmin");

            if (isParallelFlow == true)
                epsilon = (1 - System.Math.Exp(-NTU * (1 + r))) / (1 + r);
            else if (r == 1)
                epsilon = NTU / (NTU + 1);
            else
                epsilon = (1 - System.Math.Exp(-NTU * (1 - r))) / (1 - r * System.Math.Exp(-NTU * (1 - r)));

            return epsilon;
        }

        protected static double LMD(double delta1, double delta2)
        {
            // Equal differences would make the log-mean 0/0, so the shared value is returned; 20
            // and 10 give 10/ln 2 ≈ 14.43.
            return delta1 != delta2 ? (delta1 - delta2) / System.Math.Log(delta1 / delta2) : delta1;
        }

        protected static double LMD(double ColdFluidInlet, double ColdFluidOutlet, double HotFluidInlet, double HotFluidOutlet, bool IsParallelFlow)
        {
            double delta1, delta2;
            // Parallel flow pairs the two inlets and the two outlets; counterflow pairs each inlet
            // with the other stream's outlet.
            if (IsParallelFlow)
            {
                delta1 = HotFluidInlet - ColdFluidInlet;
                delta2 = HotFluidOutlet - ColdFluidOutlet;
            }
            else
            {
                delta1 = HotFluidInlet - ColdFluidOutlet;
                delta2 = HotFluidOutlet - ColdFluidInlet;
            }
            return LMD(delta1, delta2);
        }

        protected static double HeatTransfer_LMTD(double UA, double T_hot_in, double T_hot_out,  double T_cold_in, double T_cold_out, bool IsParallelFlow)
        {
            // Arguments are reordered here to match the cold-first parameter order of LMD.
            return UA * LMD(T_cold_in, T_cold_out, T_hot_in, T_hot_out, IsParallelFlow);
        }

        protected static double HeatTransfer_Eff(double UA, double C_hot, double C_cold, double T_hot_in, double T_cold_in, bool IsParallelFlow)
        {
            //Calculate effectiveness
            double cMin;
            double cMax;   
            // Equal capacities take the else branch, making C_hot the minimum; the result is the
            // same either way.
            if (C_hot > C_cold)
            {
                cMax = C_hot;
                cMin = C_cold;
            }
            else
            {
                cMax = C_cold;
                cMin = C_hot;
            }

            // Total capacity in W/K
            double Cf = cMin * (T_hot_in - T_cold_in);  //C_hot * dT_hot_in = dT_cold_in * C_cold
            // Largest transferable duty is the smaller capacity over the full inlet-to-inlet span,
            // scaled by the effectiveness.
            return Eff_NTU(UA, cMin, cMax, IsParallelFlow) * Cf;
        }
    }
}
