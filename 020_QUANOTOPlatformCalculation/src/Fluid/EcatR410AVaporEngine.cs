/*
 * Fitted polynomial correlations give a refrigerant's properties as functions of saturation
 * temperature TSAT, with an actual temperature Tactual as the second input where one is used; a
 * few fits take pressure, superheat, entropy or enthalpy instead. GetEngine wires a subset of
 * these methods into a VaporEngine as delegates and tags it Ecat, R410A and Vapor. Some properties
 * are built from others: CpV and CpL differentiate the enthalpy fits numerically, and the Prandtl
 * methods combine specific heat, viscosity and conductivity. Every method is static and keeps no
 * state, so calls can be made in any order. Many methods clamp TSAT at 155.0 before evaluating,
 * and none clamps it from below.
 */
using System;
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Calculation.Fluid
{
    using Math = System.Math;
  /// <summary>
  /// All members are static, so the class is used through the delegates GetEngine returns or
  /// through direct static calls; it is internal to its assembly.
  /// </summary>
  internal class EcatR410AVaporEngine
  {
    /// <summary>
    /// Each call builds a new VaporEngine, and each method group becomes a delegate, so every
    /// signature must match its IVaporEngine property. Pressure comes from SAT_Pressure, not
    /// PSAT_Vapor. Viscosity comes from the two-input MuVapor, while PrandtlVapor uses MuVaporSat.
    /// </summary>
    public static IVaporEngine GetEngine() => new VaporEngine
    {
      CalculateConductivity = kVapor,
      CalculateDensity = Vapor_Density,
      CalculateEnthalpy = VAPOR_Enthalpy,
      CalculateEntropy = VAPOR_Entropy,
      CalculatePrandtl = PrandtlVapor,
      CalculateCriticalPressure = CriticalPressure,
      CalculatePressure = SAT_Pressure,
      CalculateSpecificHeat = CpV,
      CalculateSpecificVolume = null,
      CalculateViscosity = MuVapor,
      CalculateSurfaceTension = CalculateSurfaceTension,
      EngineType = FluidEngineType.Ecat,
      FluidType = FluidType.R410A,
      FluidState = FluidState.Vapor
    };

    /// <summary>
    /// Evaluates a two-variable polynomial: TSAT and Tactual each up to the sixth power, plus cross
    /// terms up to TSAT^5·Tactual^5. Unlike most fits here, TSAT is not clamped at 155.0, so every
    /// input is used exactly as given. The engine exposes this as conductivity, and PrandtlVapor
    /// also uses it.
    /// </summary>
    public static double kVapor(double TSAT, double Tactual) => -3.99193681e-2 + 4.38161457e-3 * TSAT + -1.50326820e-4 * TSAT * TSAT + 1.72923799e-6 * TSAT * TSAT * TSAT + 6.85752764e-9 * Math.Pow(TSAT, 4) + -7.77511798e-12 * Math.Pow(TSAT, 5) + 2.32925315e-12 * Math.Pow(TSAT, 6) + 1.11066880e-3 * Tactual + 5.46522760e-6 * Math.Pow(Tactual, 2) + -5.43590731e-8 * Math.Pow(Tactual, 3) + 3.91183717e-10 * Math.Pow(Tactual, 4) + -4.18263905e-11 * Math.Pow(Tactual, 5) + 4.90215237e-13 * Math.Pow(Tactual, 6) + -1.32334860e-4 * TSAT * Tactual + -3.43493279e-7 * TSAT * Math.Pow(Tactual, 2) + 8.93980836e-9 * TSAT * Math.Pow(Tactual, 3) + 2.42433558e-10 * TSAT * Math.Pow(Tactual, 4) + -3.81789437e-12 * TSAT * Math.Pow(Tactual, 5) + 6.55458280e-6 * Math.Pow(TSAT, 2) * Tactual + -1.93665125e-8 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 2) + -1.01132967e-9 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 3) + 1.41389563e-11 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 4) + -2.17781421e-15 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 5) + -1.35675546e-7 * Math.Pow(TSAT, 3) * Tactual + 2.10497414e-9 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 2) + -2.22900319e-11 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 3) + -1.63161761e-14 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 4) + 3.49145335e-17 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 5) + 2.88293798e-10 * Math.Pow(TSAT, 4) * Tactual + 7.94159145e-12 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 2) + 5.34342212e-14 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 3) + -4.55600899e-17 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 4) + -7.84752202e-20 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 5) + -1.03497269e-11 * Math.Pow(TSAT, 5) * Tactual + 1.85381078e-14 * Math.Pow(TSAT, 5) * Math.Pow(Tactual, 2) + -1.34911986e-16 * Math.Pow(TSAT, 5) * Math.Pow(Tactual, 3) + 2.77580922e-19 * Math.Pow(TSAT, 5) * Math.Pow(Tactual, 4) + -8.68435882e-23 * Math.Pow(TSAT, 5) * Math.Pow(Tactual, 5);

    /// <summary>
    /// Quartic in TSAT with no clamp, so at TSAT = 0 the result is the constant term 63.0069275.
    /// Its coefficients differ from PSAT_Vapor and PSAT_Liquid, so the three pressures disagree
    /// slightly at the same TSAT.
    /// </summary>
    public static double SAT_Pressure(double TSAT) => 6.30069275e1 + 1.27643891 * TSAT + 1.03824114e-2 * Math.Pow(TSAT, 2) + 2.84465444e-5 * Math.Pow(TSAT, 3) + 8.16380727e-8 * Math.Pow(TSAT, 4);

    /// <summary>
    /// Gives a value by linear interpolation between seven pressure polynomials, each tied to one
    /// superheat column in TC. The nearest columns at or below and at or above SuperHeat set the
    /// weights. GetEngine does not wire this method.
    /// </summary>
    public static double KVapor_(double pressure, double SuperHeat)
    {
      // The arrays are used from index 1, so element 0 is never filled or read.
      var KVAPOR = new double[8];
      // After setup, TC holds the columns 0, 1, 10, 20, 30, 40 and 50 at indices 1 to 7, rising
      // with the index, which the bracket search below relies on.
      var TC = new int[8];
      var P = pressure;
      TC[1] = 0;
      TC[2] = 1;
      // TC[3] through TC[7] are multiples of TC[2]. Changing TC[2] therefore rescales every upper
      // column, and with it the interpolation spacing.
      TC[3] = TC[2] * 10;
      TC[4] = TC[2] * 20;
      TC[5] = TC[2] * 30;
      TC[6] = TC[2] * 40;
      TC[7] = TC[2] * 50;

      // TCHigh starts at 7 so that superheat above 50 still finds an upper column, and both bounds
      // then end at 7. TCLow starts at 1 so that superheat below 0 takes column 1 (0) alone.
      int TCLow = 1;
      int TCHigh = 7;
      double RCP;
      // Scanning upward keeps the last index whose column does not exceed SuperHeat; because TC
      // rises, that is the largest such column. For SuperHeat = 15 this ends at index 3 (column
      // 10).
      for (int i = 1; i <= 7; i++)
      {
        if (SuperHeat >= TC[i])
          TCLow = i;
      }

      // Scanning downward keeps the last index whose column is at least SuperHeat, which is the
      // smallest such column. For SuperHeat = 15 this ends at index 4 (column 20). Above 50 no
      // column qualifies, so TCHigh keeps its start value 7.
      for (int i = 7; i >= 1; i--)
      {
        if (SuperHeat <= TC[i])
          TCHigh = i;
      }

      // Every call evaluates all seven sixth-degree polynomials in P, even though only the one or
      // two at TCLow and TCHigh reach the result.
      KVAPOR[1] = 2.836208430e-2 + -4.977964090e-4 * P + 4.41348721e-6 * Math.Pow(P, 2) + -1.89544989e-8 * Math.Pow(P, 3) + 4.31465143e-11 * Math.Pow(P, 4) + -4.95894555e-14 * Math.Pow(P, 5) + 2.27482011e-17 * Math.Pow(P, 6);
      KVAPOR[2] = 7.18005193e-3 + -2.74340436e-5 * P + 3.76291527e-7 * Math.Pow(P, 2) + -1.70551379e-9 * Math.Pow(P, 3) + 4.16621320e-12 * Math.Pow(P, 4) + -5.08215012e-15 * Math.Pow(P, 5) + 2.53171802e-18 * Math.Pow(P, 6);
      KVAPOR[3] = 5.19611589e-3 + 2.12485842e-5 * P + -5.44494796e-8 * Math.Pow(P, 2) + 1.92858899e-10 * Math.Pow(P, 3) + -3.38309483e-13 * Math.Pow(P, 4) + 3.59586763e-16 * Math.Pow(P, 5) + -1.58005356e-19 * Math.Pow(P, 6);
      KVAPOR[4] = 5.427878980e-3 + 2.012801430e-5 * P + -4.37524419e-8 * Math.Pow(P, 2) + 1.31894934e-10 * Math.Pow(P, 3) + -1.93463653e-13 * Math.Pow(P, 4) + 1.68326518e-16 * Math.Pow(P, 5) + -6.48439214e-20 * Math.Pow(P, 6);
      KVAPOR[5] = 5.59913341e-3 + 2.057297710e-5 * P + -4.68387489e-8 * Math.Pow(P, 2) + 1.35244674e-10 * Math.Pow(P, 3) + -2.00362762e-13 * Math.Pow(P, 4) + 1.66470898e-16 * Math.Pow(P, 5) + -5.96092053e-20 * Math.Pow(P, 6);
      KVAPOR[6] = 5.77167845e-3 + 2.11088500e-5 * P + -5.02875222e-8 * Math.Pow(P, 2) + 1.41314054e-10 * Math.Pow(P, 3) + -2.12878845e-13 * Math.Pow(P, 4) + 1.76166852e-16 * Math.Pow(P, 5) + -6.17933457e-20 * Math.Pow(P, 6);
      KVAPOR[7] = 5.95945210e-3 + 2.14591225e-5 * P + -5.20633803e-8 * Math.Pow(P, 2) + 1.41768193e-10 * Math.Pow(P, 3) + -2.13122685e-13 * Math.Pow(P, 4) + 1.74783934e-16 * Math.Pow(P, 5) + -6.04128833e-20 * Math.Pow(P, 6);

      // The bounds differ only when SuperHeat lies strictly between two columns. An exact column
      // hit, or a value below 0 or above 50, leaves both bounds equal. The else branch then avoids
      // a zero denominator in x.
      if (TCLow < TCHigh)
      {
        // x is the fraction of the way from the lower column to the upper one. For SuperHeat = 15:
        // x = (15 − 10) / (20 − 10) = 0.5, so RCP is the midpoint of KVAPOR[3] and KVAPOR[4].
        double x = (SuperHeat - TC[TCLow]) / (TC[TCHigh] - TC[TCLow]);
        RCP = KVAPOR[TCLow] + x * (KVAPOR[TCHigh] - KVAPOR[TCLow]);
      }
      else
      {
        // With equal bounds the value of one column is used unchanged. For SuperHeat = 20 that is
        // KVAPOR[4], and for 60 it is KVAPOR[7].
        RCP = KVAPOR[TCLow];
      }

      return RCP;
    }

    /// <summary>
    /// Quartic in TSAT after clamping: any TSAT above 155.0 returns the value at 155.0, so the
    /// result stops rising there.
    /// </summary>
    public static double PSAT_Vapor(double TSAT)
    {
      if (TSAT > 155.0)
        TSAT = 155.0;

      return 6.31899348e1 + 1.26478595 * TSAT + 1.06204228e-2 * Math.Pow(TSAT, 2) + 2.65149938e-5 * Math.Pow(TSAT, 3) + 8.70452333e-8 * Math.Pow(TSAT, 4);
    }

    /// <summary>
    /// Quartic in pressure with no clamp on PSat. It is a separate fit, and a quartic cannot be the
    /// exact inverse of another quartic, so passing a PSAT_Vapor result through it returns the
    /// starting TSAT only approximately.
    /// </summary>
    public static double Tsat_Vapor(double PSat) => -3.90988648e1 + 7.83914047e-1 * PSat + -1.70666862e-3 * Math.Pow(PSat, 2) + 2.21918079e-6 * Math.Pow(PSat, 3) + -1.15291843e-9 * Math.Pow(PSat, 4);

    /// <summary>
    /// Quintic in TSAT, clamped at 155.0. Its coefficients differ from PSAT_Vapor, so at TSAT = 0
    /// this gives 63.3201576 against 63.1899348.
    /// </summary>
    public static double PSAT_Liquid(double TSAT)
    {
      if (TSAT > 155.0)
        TSAT = 155.0;

      return 6.33201576e1 + 1.27209704 * TSAT + 1.0589017e-2 * Math.Pow(TSAT, 2) + 2.70322377e-5 * Math.Pow(TSAT, 3) + 8.88785567e-8 * Math.Pow(TSAT, 4) + -3.00589888E-11 * Math.Pow(TSAT, 5);
    }

    /// <summary>
    /// Sixth-degree polynomial in PSat with no clamp; it is a separate fit from PSAT_Liquid.
    /// </summary>
    public static double Tsat_Liquid(double PSat) => -5.34822342E1 + 1.09117728 * PSat + -4.16659725E-3 * Math.Pow(PSat, 2) + 1.16734332E-5 * Math.Pow(PSat, 3) + -1.98420674E-8 * Math.Pow(PSat, 4) + 1.82579022E-11 * Math.Pow(PSat, 5) + -6.95539645E-15 * Math.Pow(PSat, 6);

    /// <summary>
    /// Sixth-degree polynomial in TSAT alone, clamped at 155.0. PrandtlVapor uses it, so the vapor
    /// Prandtl number takes its viscosity at saturation whatever Tactual is.
    /// </summary>
    public static double MuVaporSat(double TSAT)
    {
      if (TSAT > 155.0)
        TSAT = 155.0;

      return 3.23292279e-2 + -5.88799961e-4 * TSAT + 2.88081476e-5 * Math.Pow(TSAT, 2) + -6.0220705e-7 * Math.Pow(TSAT, 3) + 6.55386142e-9 * Math.Pow(TSAT, 4) + -3.54688533e-11 * Math.Pow(TSAT, 5) + 7.61766922e-14 * Math.Pow(TSAT, 6);
    }

    /// <summary>
    /// Only TSAT is clamped here; Tactual enters unchanged up to its fourth power. Cross terms run
    /// up to TSAT^3·Tactual^3.
    /// </summary>
    public static double MuVapor(double TSAT, double Tactual)
    {
      if (TSAT > 155.0)
        TSAT = 155.0;
      return 2.78453048e-2 + -1.48133414e-4 * TSAT + 5.74903647e-6 * Math.Pow(TSAT, 2) + -2.27402982e-8 * Math.Pow(TSAT, 3) + 8.78410981e-10 * Math.Pow(TSAT, 4) + 9.75758542e-5 * Tactual + -3.08166385e-7 * Math.Pow(Tactual, 2) + -1.32661735e-8 * Math.Pow(Tactual, 3) + 1.75063131e-10 * Math.Pow(Tactual, 4) + -1.12800203e-6 * TSAT * Tactual + 7.9096546e-8 * TSAT * Math.Pow(Tactual, 2) + -1.07585905e-9 * TSAT * Math.Pow(Tactual, 3) + -1.03182944e-7 * Math.Pow(TSAT, 2) * Tactual + 2.06931416e-9 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 2) + 7.70159886e-13 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 3) + -1.67511458e-9 * Math.Pow(TSAT, 3) * Tactual + -1.460089e-12 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 2) + 1.04501031e-16 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 3);
    }

    /// <summary>
    /// Quartic in TSAT, clamped at 155.0. PrandtlLiquid uses it as the liquid viscosity.
    /// </summary>
    public static double MuLiquidSat(double TSAT)
    {
      if (TSAT > 155.0)
        TSAT = 155.0;

      return 5.07183917e-1 + -3.20015759e-3 * TSAT + -4.22943227e-7 * Math.Pow(TSAT, 2) + 1.02942289e-7 * Math.Pow(TSAT, 3) + -4.22899925e-10 * Math.Pow(TSAT, 4);
    }

    /// <summary>
    /// Cubic in t, divided by 1.730735. The value depends on TSAT only, so PrandtlLiquid's
    /// conductivity ignores Tactual.
    /// </summary>
    public static double kL(double TSAT)
    {
      double A1 = 0.8148462;
      double A2 = -0.00597897;
      double A3 = 1.7297e-5;
      double A4 = -1.82606e-8;
      // (TSAT − 32) / 1.8 is the Fahrenheit-to-Celsius step, and adding 273 shifts it to an
      // absolute scale; for TSAT = 32, t = 273.
      var t = 273 + (TSAT - 32) / 1.8;
      return (A1 + A2 * t + A3 * Math.Pow(t, 2) + A4 * Math.Pow(t, 3)) / 1.730735;
    }

    /// <summary>
    /// Takes the slope of Liquid_Enthalpy with respect to Tactual by a backward difference:
    /// (H(Tactual − 0.01) − H(Tactual)) / (−0.01). Both enthalpy calls clamp TSAT themselves, so
    /// TSAT above 155.0 acts as 155.0.
    /// </summary>
    public static double CpL(double TSAT, double Tactual)
    {
      double DT = -0.01;
      double H1 = Liquid_Enthalpy(TSAT, Tactual);
      double H2 = Liquid_Enthalpy(TSAT, Tactual + DT);
      return (H2 - H1) / DT;
    }

    /// <summary>
    /// Cubic in the Celsius value tdh, divided by 4.184, with no dependence on Tactual.
    /// PrandtlLiquid uses CpL rather than this method.
    /// </summary>
    public static double CpLiquid(double TSAT)
    {
      double A1 = 1.603;
      double A2 = 5.727e-3;
      double A3 = 9.903e-5;
      double A4 = 1.855e-6;
      var tdh = (TSAT - 32) / 1.8;
      return (A1 + A2 * tdh + A3 * Math.Pow(tdh, 2) + A4 * Math.Pow(tdh, 3)) / 4.184;
    }

    /// <summary>
    /// Forward difference of VAPOR_Enthalpy over Tactual: for Tactual = 50 it evaluates 50 and
    /// 50.01 and divides the change by 0.01. A smaller DT would magnify round-off in h2 − h1.
    /// </summary>
    public static double CpV(double TSAT, double Tactual)
    {
      double DT = 0.01;
      var h1 = VAPOR_Enthalpy(TSAT, Tactual);
      var h2 = VAPOR_Enthalpy(TSAT, Tactual + DT);
      return (h2 - h1) / DT;
    }

    /// <summary>
    /// Prandtl number as cp·mu/k. Only CpL depends on Tactual; the conductivity and viscosity are
    /// taken at TSAT. Tactual is not clamped here.
    /// </summary>
    public static double PrandtlLiquid(double TSAT, double Tactual)
    {
      var CPL = CpL(TSAT, Tactual);
      var kL1 = kL(TSAT);
      var MuL = MuLiquidSat(TSAT);
      return (CPL * MuL / kL1);
    }

    /// <summary>
    /// Prandtl number as cp·mu/k for the vapor. The engine exposes this as CalculatePrandtl.
    /// </summary>
    public static double PrandtlVapor(double TSAT, double Tactual)
    {
      // A Tactual below TSAT is raised to TSAT, so any input below saturation gives the saturated
      // result. CpV and kVapor are therefore never evaluated below TSAT from here.
      if (Tactual < TSAT)
        Tactual = TSAT;
      var CPV1 = CpV(TSAT, Tactual);
      var KV1 = kVapor(TSAT, Tactual);
      // Viscosity comes from the saturated fit, so only specific heat and conductivity respond to
      // Tactual.
      var MuV = MuVaporSat(TSAT);
      return (CPV1 * MuV / KV1);
    }

    /// <summary>
    /// Clamps TSAT at 155.0 and leaves Tactual unclamped, with terms up to the third power in each
    /// and cross terms up to TSAT^2·Tactual^2.
    /// </summary>
    public static double MuLiquid(double TSAT, double Tactual)
    {
      if (TSAT > 155.0)
        TSAT = 155.0;

      return 5.10440233e-1 + 1.03891765e-4 * TSAT + -1.6953243E-06 * Math.Pow(TSAT, 2) + 1.83608868E-08 * Math.Pow(TSAT, 3) + -3.55646463E-03 * Tactual + 9.70549817E-06 * Math.Pow(Tactual, 2) + -6.30937458E-08 * Math.Pow(Tactual, 3) + -1.99117413E-06 * TSAT * Tactual + 1.26422012E-07 * TSAT * Math.Pow(Tactual, 2) + -4.35059854E-08 * Math.Pow(TSAT, 2) * Tactual + -2.06416329e-10 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 2);
    }

    /// <summary>
    /// Quintic in TSAT alone, clamped at 155.0.
    /// </summary>
    public static double SATVapor_Density(double TSAT)
    {
      if (TSAT > 155.0)
        TSAT = 155.0;

      return -6.91814215e-1 + 1.95436676E-01 * TSAT + -5.95756539E-03 * Math.Pow(TSAT, 2) + 9.67539308E-05 * Math.Pow(TSAT, 3) + -6.85486676E-07 * Math.Pow(TSAT, 4) + 1.85888616E-09 * Math.Pow(TSAT, 5);
    }

    /// <summary>
    /// Two-variable polynomial with TSAT clamped at 155.0 and Tactual used as given. The engine
    /// exposes it as density.
    /// </summary>
    public static double Vapor_Density(double TSAT, double Tactual)
    {
      if (TSAT > 155.0)
        TSAT = 155.0;

      return -3.0263265585E+00 + 5.71265749e-1 * TSAT + -2.68508984e-2 * Math.Pow(TSAT, 2) + 5.32086591E-04 * Math.Pow(TSAT, 3) + -2.74002784E-06 * Math.Pow(TSAT, 4) + 5.64488444E-09 * Math.Pow(TSAT, 5) + 1.79822141E-10 * Math.Pow(TSAT, 6) + 8.74877493E-02 * Tactual + 1.55647427E-05 * Math.Pow(Tactual, 2) + 3.13017016E-06 * Math.Pow(Tactual, 3) + -4.43202138E-08 * Math.Pow(Tactual, 4) + -1.79274452E-09 * Math.Pow(Tactual, 5) + 1.80593886E-11 * Math.Pow(Tactual, 6) + -1.37592985E-02 * TSAT * Tactual + -3.06190232E-05 * TSAT * Math.Pow(Tactual, 2) + 9.72377380E-07 * TSAT * Math.Pow(Tactual, 3) + 1.29533889E-08 * TSAT * Math.Pow(Tactual, 4) + -1.67515645E-10 * TSAT * Math.Pow(Tactual, 5) + 8.99587238E-04 * Math.Pow(TSAT, 2) * Tactual + -3.20985550E-06 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 2) + -8.42462477E-08 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 3) + 8.41187204E-10 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 4) + -2.89842020E-13 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 5) + -2.39014378E-05 * Math.Pow(TSAT, 3) * Tactual + 2.79940968e-07 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 2) + -1.50546089E-09 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 3) + -1.95311189E-12 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 4) + 4.72924683e-15 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 5) + 1.61201198E-07 * Math.Pow(TSAT, 4) * Tactual + -1.35290492E-09 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 2) + 1.11911250e-11 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 3) + -1.34323397e-14 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 4) + -6.55207774e-18 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 5) + -1.07780045E-09 * Math.Pow(TSAT, 5) * Tactual + 6.75971736E-12 * Math.Pow(TSAT, 5) * Math.Pow(Tactual, 2) + -3.91046122E-14 * Math.Pow(TSAT, 5) * Math.Pow(Tactual, 3) + 8.34944018E-17 * Math.Pow(TSAT, 5) * Math.Pow(Tactual, 4) + -4.81532687E-20 * Math.Pow(TSAT, 5) * Math.Pow(Tactual, 5);
    }

    /// <summary>
    /// Same structure as Vapor_Density, but with fourth-power cross terms at most. It clamps TSAT
    /// and leaves Tactual unclamped.
    /// </summary>
    public static double Liquid_Density(double TSAT, double Tactual)
    {
      if (TSAT > 155.0)
        TSAT = 155.0;

      return 7.650895934E+01 + 1.66979561E-01 * TSAT + -7.56952732E-03 * Math.Pow(TSAT, 2) + 1.47098095E-04 * Math.Pow(TSAT, 3) + -1.47291783E-06 * Math.Pow(TSAT, 4) + 1.50797587E-08 * Math.Pow(TSAT, 5) + -1.16087933E-01 * Tactual + -4.67315851E-04 * Math.Pow(Tactual, 2) + 9.16843585E-06 * Math.Pow(Tactual, 3) + -1.12454920E-06 * Math.Pow(Tactual, 4) + -3.29797378E-08 * Math.Pow(Tactual, 5) + -2.42285027E-03 * TSAT * Tactual + 2.16805049E-05 * TSAT * Math.Pow(Tactual, 2) + 2.97629172E-06 * TSAT * Math.Pow(Tactual, 3) + 1.47478712E-07 * TSAT * Math.Pow(Tactual, 4) + 1.38483784E-04 * Math.Pow(TSAT, 2) * Tactual + -5.07093146e-06 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 2) + -2.42028270E-07 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 3) + -5.00611525E-11 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 4) + -1.17030153E-06 * Math.Pow(TSAT, 3) * Tactual + 2.40060824E-07 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 2) + -1.03098046E-10 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 3) + 3.15337625E-13 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 4) + -6.08730024E-08 * Math.Pow(TSAT, 4) * Tactual + -3.05825671e-10 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 2) + 1.43147483E-12 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 3) + -2.83323348E-15 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 4);
    }

    /// <summary>
    /// The engine exposes this as enthalpy, and CpV differentiates it. Above TSAT = 155.0 the TSAT
    /// terms are frozen at their 155.0 values, so only Tactual changes the result.
    /// </summary>
    public static double VAPOR_Enthalpy(double TSAT, double Tactual)
    {
      if (TSAT > 155.0)
        TSAT = 155.0;
      return 1.17495309E+02 + -5.10369579E-02 * TSAT + -3.00513351E-03 * Math.Pow(TSAT, 2) + -2.95196048E-05 * Math.Pow(TSAT, 3) + -2.16959721E-07 * Math.Pow(TSAT, 4) + -7.86266918E-09 * Math.Pow(TSAT, 5) + 2.63243654E-01 * Tactual + -1.14895297E-04 * Math.Pow(Tactual, 2) + -1.63539482E-06 * Math.Pow(Tactual, 3) + -7.88373321E-08 * Math.Pow(Tactual, 4) + 9.43698201E-10 * Math.Pow(Tactual, 5) + -3.40001845E-03 * TSAT * Tactual + 2.30278215E-05 * TSAT * Math.Pow(Tactual, 2) + 6.12655355E-07 * TSAT * Math.Pow(Tactual, 3) + -7.80721499E-09 * TSAT * Math.Pow(Tactual, 4) + 1.72007639E-04 * Math.Pow(TSAT, 2) * Tactual + -3.08287707e-06 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 2) + 2.79197132E-08 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 3) + -2.19354661E-12 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 4) + 2.72413082E-07 * Math.Pow(TSAT, 3) * Tactual + -1.64639133e-08 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 2) + -7.61706144E-11 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 3) + 8.91485800E-14 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 4) + 2.53547313E-08 * Math.Pow(TSAT, 4) * Tactual + -3.42773149e-11 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 2) + 2.10443714e-13 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 3) + -3.19795030E-16 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 4);

    }

    /// <summary>
    /// CpL differentiates this fit. Clamping TSAT here also bounds CpL, since CpL calls only this
    /// method.
    /// </summary>
    public static double Liquid_Enthalpy(double TSAT, double Tactual)
    {
      if (TSAT > 155.0)
        TSAT = 155.0;

      return 1.469904775e+1 + -9.91655535e-2 * TSAT + 2.96788534E-03 * Math.Pow(TSAT, 2) + -3.60899675e-5 * Math.Pow(TSAT, 3) + 4.74301407e-7 * Math.Pow(TSAT, 4) + 3.35036007e-01 * Tactual + -7.94343594E-06 * Math.Pow(Tactual, 2) + 1.99087857E-05 * Math.Pow(Tactual, 3) + 1.02083375E-06 * Math.Pow(Tactual, 4) + 1.91089796e-03 * TSAT * Tactual + -4.65056594E-05 * TSAT * Math.Pow(Tactual, 2) + -3.44951537E-06 * TSAT * Math.Pow(Tactual, 3) + -3.01863003e-05 * Math.Pow(TSAT, 2) * Tactual + 4.62629373E-06 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 2) + -3.17846350E-10 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 3) + -1.64465586E-06 * Math.Pow(TSAT, 3) * Tactual + -5.47985791E-09 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 2) + 1.35036853E-11 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 3);

    }

    /// <summary>
    /// The engine exposes this as entropy. It clamps TSAT at 155.0 and evaluates terms up to
    /// TSAT^5, Tactual^5 and mixed TSAT^4·Tactual^4.
    /// </summary>
    public static double VAPOR_Entropy(double TSAT, double Tactual)
    {
      if (TSAT > 155.0)
        TSAT = 155.0;
      return 2.578768060E-01 + -6.60696807e-4 * TSAT + -3.83107759E-06 * Math.Pow(TSAT, 2) + -5.26236709e-8 * Math.Pow(TSAT, 3) + -4.93701616E-10 * Math.Pow(TSAT, 4) + -1.26335282E-11 * Math.Pow(TSAT, 5) + 5.49490941E-04 * Tactual + -8.76766078E-07 * Math.Pow(Tactual, 2) + 2.07920535E-09 * Math.Pow(Tactual, 3) + -1.70765996E-10 * Math.Pow(Tactual, 4) + 1.69039960E-12 * Math.Pow(Tactual, 5) + -4.00632233E-06 * TSAT * Tactual + 1.48043430E-08 * TSAT * Math.Pow(Tactual, 2) + 1.20813206E-09 * TSAT * Math.Pow(Tactual, 3) + -1.35086868E-11 * TSAT * Math.Pow(Tactual, 4) + 2.81411087E-07 * Math.Pow(TSAT, 2) * Tactual + -5.14542427e-09 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 2) + 4.62386559E-11 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 3) + -2.92423337E-15 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 4) + 8.35610462e-10 * Math.Pow(TSAT, 3) * Tactual + -3.04265664E-11 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 2) + -1.13061600E-13 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 3) + 1.30797376E-16 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 4) + 4.19451193E-11 * Math.Pow(TSAT, 4) * Tactual + -5.33170429e-14 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 2) + 3.17953673E-16 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 3) + -4.77314709e-19 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 4);
    }

    /// <summary>
    /// Cubic in Entropy_Vapor combined with terms in TSAT up to the third power; only TSAT is
    /// clamped.
    /// </summary>
    public static double VaporEnthalpyFromEntropy(double TSAT, double Entropy_Vapor)
    {
      if (TSAT > 155.0)
        TSAT = 155.0;
      return -1.012688370E+01 + 2.10218779E-02 * TSAT + -1.16112900E-03 * Math.Pow(TSAT, 2) + 2.66335100E-07 * Math.Pow(TSAT, 3) + 7.92011406E+02 * Entropy_Vapor + -2.15823478E+03 * Math.Pow(Entropy_Vapor, 2) + 3.91579536E+03 * Math.Pow(Entropy_Vapor, 3) + 1.33276221E-01 * TSAT * Entropy_Vapor + 2.57601681E+00 * TSAT * Math.Pow(Entropy_Vapor, 2) + 7.15188390E-03 * Math.Pow(TSAT, 2) * Entropy_Vapor + -1.47729672E-02 * Math.Pow(TSAT, 2) * Math.Pow(Entropy_Vapor, 2);
    }

    /// <summary>
    /// Polynomial in TSAT and Enthalpy_Vapor with cross terms up to TSAT^3·Enthalpy_Vapor^3; the
    /// enthalpy input is not bounded.
    /// </summary>
    public static double Vapor_TempFromTSATandH(double TSAT, double Enthalpy_Vapor)
    {
      if (TSAT > 155.0)
        TSAT = 155.0;
      return -8.923045720E+02 + 8.79197623E+00 * TSAT + -2.52094948E-02 * Math.Pow(TSAT, 2) + -1.07016761E-04 * Math.Pow(TSAT, 3) + 2.38338010E-10 * Math.Pow(TSAT, 4) + 2.15382837E+01 * Enthalpy_Vapor + -2.61842728e-01 * Math.Pow(Enthalpy_Vapor, 2) + 1.65290249E-03 * Math.Pow(Enthalpy_Vapor, 3) + -3.71744375E-06 * Math.Pow(Enthalpy_Vapor, 4) + -1.28769545E-01 * TSAT * Enthalpy_Vapor + 5.97740048E-04 * TSAT * Math.Pow(Enthalpy_Vapor, 2) + -8.04551682E-07 * TSAT * Math.Pow(Enthalpy_Vapor, 3) + 7.26537181E-04 * Math.Pow(TSAT, 2) * Enthalpy_Vapor + -5.77512553E-06 * Math.Pow(TSAT, 2) * Math.Pow(Enthalpy_Vapor, 2) + 1.42356110E-08 * Math.Pow(TSAT, 2) * Math.Pow(Enthalpy_Vapor, 3) + 1.47160387E-06 * Math.Pow(TSAT, 3) * Enthalpy_Vapor + -5.56564270E-09 * Math.Pow(TSAT, 3) * Math.Pow(Enthalpy_Vapor, 2) + 3.74045389E-12 * Math.Pow(TSAT, 3) * Math.Pow(Enthalpy_Vapor, 3);
    }

    /// <summary>
    /// Quartic in TSAT, fitted separately rather than derived. At TSAT = 0 it gives 1.27228354,
    /// while the slopes of SAT_Pressure and PSAT_Vapor there are 1.27643891 and 1.26478595.
    /// </summary>
    public static double Vapor_dpdt(double TSAT)
    {
      if (TSAT > 155.0)
        TSAT = 155.0;
      return 1.272283540 + 2.09016221E-02 * TSAT + 8.43808475e-05 * Math.Pow(TSAT, 2) + 3.22888864E-07 * Math.Pow(TSAT, 3) + 3.67747113E-11 * Math.Pow(TSAT, 4);
    }

    /// <summary>
    /// Separate quartic with its own coefficients, so at TSAT = 0 it gives 1.27107886 against
    /// Vapor_dpdt's 1.27228354.
    /// </summary>
    public static double Liquid_dpdt(double TSAT)
    {
      if (TSAT > 155.0)
        TSAT = 155.0;
      return 1.271078860 + 2.13805821E-02 * TSAT + 7.44161724e-5 * Math.Pow(TSAT, 2) + 4.29127929E-07 * Math.Pow(TSAT, 3) + -4.08237667E-10 * Math.Pow(TSAT, 4);
    }

    private static double CalculateSurfaceTension() => 0;

    /// <summary>
    /// Returns the same constant 710.9 on every call, with no input. The engine exposes it through
    /// CalculateCriticalPressure.
    /// </summary>
    public static double CriticalPressure() => 7.109000E+02;
  }
}
