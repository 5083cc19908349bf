/*
 * Gives Darcy friction factors and a Reynolds number for pipe flow. The laminar formula 64/Re sits
 * beside several explicit turbulent correlations. Colebrook-White chains them together: below Re
 * 2100 it returns the laminar value, and otherwise it starts from Haaland and refines iteratively.
 */
using System;
using System.Text.Json.Serialization;

namespace QUANOTO.Platform;

internal static class FluidDynamics
{
    /// <summary>
    /// The same roughness in three units: 0.000005 ft equals 0.00006 in and 1.524e-6 m.
    /// </summary>
    internal const double SurfaceRoughnessDrawnTubing_ft = 0.000005;  // ft, for new drawn tubing
    internal const double SurfaceRoughnessDrawnTubing_in = 6.000000000000001e-05;  // in, for new drawn tubing
    internal const double SurfaceRoughnessDrawnTubing_m = 1.5240000000000001e-06;  // m, for new drawn tubing

    internal const double ReynoldsLaminarFlowMax = 2100.0;  // Re

    internal const double ReynoldsFullyDevelopedTurbulentFlowMin = 4000.0;  // Re

    #region Laminar Flow
    /// <summary>
    /// Example: Re = 1000 gives 64 / 1000 = 0.064.
    /// </summary>
    internal static double CalculateDarcyFrictionFactorLaminar_Poiseuille(double Re)
    {
        // The Darcy friction factor for laminar flow
        double frictionFactor = 64.0 / Re;
        return frictionFactor;
    }
    #endregion Laminar Flow

    #region Turbulent Flow
    internal static double CalculateDarcyFrictionFactor_Haaland(double epsilon, double Dh, double Re)
    {
        // The Haaland equation

        double term1 = Math.Pow(epsilon / Dh / 3.7, 1.11);
        double term2 = 6.9 / Re;
        // term3 is Haaland's estimate of 1/√f, so the factor is its inverse squared.
        double term3 = -1.8 * Math.Log10(term1 + term2);

        double frictionFactor = Math.Pow(1.0 / term3, 2.0);
        return frictionFactor;
    }
    internal static double CalculateDarcyFrictionFactor_Swamee(double epsilon, double Dh, double Re)
    {
        // The Swamee equation

        double term1 = epsilon / (3.7 * Dh);
        double term2 = 5.74 / Math.Pow(Re, 0.9);
        // The natural log plus the (64/Re)^8 term blend laminar and turbulent behavior into a
        // single expression valid across Re.
        double term3 = Math.Log(term1 + term2) - Math.Pow(2500.0 / Re, 6.0);

        double frictionFactor = Math.Pow(Math.Pow(64.0 / Re, 8.0) + 9.5 * Math.Pow(term3, -16.0), 0.125);
        return frictionFactor;
    }
    internal static double CalculateDarcyFrictionFactor_SwameeJain(double epsilon, double Dh, double Re)
    {
        // The Swamee-Jain variation of the Swamee equation
        double term1 = epsilon / Dh / 3.7;
        double term2 = 5.74 / Math.Pow(Re, 0.9);
        double frictionFactor = 0.25 / Math.Pow(Math.Log10(term1 + term2), 2.0);
        return frictionFactor;
    }

    internal static double CalculateDarcyFrictionFactor_ColebrookWhite(double epsilon, double Dh, double Re)
    {
        // Re below 2100 bypasses the iteration entirely.
        if (Re < ReynoldsLaminarFlowMax)
            return CalculateDarcyFrictionFactorLaminar_Poiseuille(Re);

        double calculatedLambda = CalculateDarcyFrictionFactor_Haaland(epsilon, Dh, Re);

        // Refine the initial value using these Colebrook-White iterations
        int i = 0;
        double k, k2, k3, k4;
        // Each pass evaluates the Colebrook right-hand side times √λ as k2, which equals 1 when λ
        // satisfies the equation; λ is scaled by (2 − k2)² toward that point. The loop stops after
        // 30 passes or when |1 − k2| ≤ 1e-7.
        do
        {
            k = Math.Sqrt(calculatedLambda);
            k4 = epsilon / (3.7 * Dh);
            k3 = 2.51 / (Re * k);
            k2 = -2.0 * Math.Log10(k4 + k3) * k;
            k3 = Math.Pow(2.0 - k2, 2.0);
            calculatedLambda *= k3;
        } while (++i < 30 && Math.Abs(1.0 - k2) > 1e-7);

        return calculatedLambda;
    }
    internal static double CalculateDarcyFrictionFactor_Blasius(double Re)
    {
        // Blasius is reasonably accurate for hydraulically smooth conduits with Re ≤ 100,000 (Re ≤ 10^5)
        double frictionFactor = 0.3164 * Math.Pow(Re, -0.25);
        return frictionFactor;
    }
    #endregion Turbulent Flow

    /// <summary>
    /// With lbm/ft³, ft/s, ft and lbm/(ft·s) the units cancel, so the result is dimensionless.
    /// </summary>
    internal static double CalculateReynoldsNumberSinglePhase(double density_lbmFT3, double velocity_ftSEC, double lengthCharacteristic_ft, double viscosityDynamic_lbmFTSEC)
        => (density_lbmFT3 * velocity_ftSEC * lengthCharacteristic_ft) / viscosityDynamic_lbmFTSEC;
}
