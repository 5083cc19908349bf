// Stands in for the PsychroLib library (moist-air psychrometrics, ASHRAE Handbook - Fundamentals,
// chapter 1), which no registry here serves. Written from the handbook's equations, in IP units
// (°F, psia, lb/lb, Btu/lb, ft), with only the members the suite calls.
using System;

/// <summary>
/// Moist-air properties in IP units. The suite's versions name their unit-system enum
/// differently (UnitSystem.IP, UnitSystem.USC, UnitSystem_PsychroLib.IP), so the constructor takes
/// any enum and reads the member's name: SI or Metric select SI, which this stand-in does not
/// compute; every other name is IP.
/// </summary>
public class PsychroLib
{
    private const double R_F = 459.67;                 // °F to °R
    private const double TriplePoint_F = 32.018;       // water triple point
    private const double MolarMassRatio = 0.621945;    // M water / M dry air
    private const double MinHumRatio = 1e-7;           // floor for humidity ratio, as in the handbook's use
    private const double Tolerance_F = 1e-6;

    public enum UnitSystem_PsychroLib { IP = 1, SI = 2 }

    /// <summary>The 020 engine's name for this class.</summary>
    public class PsychrometricProperties : PsychroLib
    {
        public PsychrometricProperties(UnitSystem_PsychroLib unitSystem) : base(unitSystem) { }
    }

    public PsychroLib(Enum unitSystem)
    {
        string name = unitSystem?.ToString();
        if (name == "SI" || name == "Metric")
            throw new NotSupportedException("Only IP units are supported.");
    }

    /// <summary>Saturation vapour pressure over ice (t ≤ triple point) or liquid water, psia (eqs. 5 and 6).</summary>
    private double GetSatVapPres(double tDryBulb_F)
    {
        double T = tDryBulb_F + R_F;
        double lnP = tDryBulb_F <= TriplePoint_F
            ? -1.0214165E+04 / T - 4.8932428 - 5.3765794E-03 * T + 1.9202377E-07 * T * T
              + 3.5575832E-10 * Math.Pow(T, 3) - 9.0344688E-14 * Math.Pow(T, 4) + 4.1635019 * Math.Log(T)
            : -1.0440397E+04 / T - 1.1294650E+01 - 2.7022355E-02 * T + 1.2890360E-05 * T * T
              - 2.4780681E-09 * Math.Pow(T, 3) + 6.5459673 * Math.Log(T);
        return Math.Exp(lnP);
    }

    private double HumRatioFromVapPres(double pw, double p) => Math.Max(MolarMassRatio * pw / (p - pw), MinHumRatio);

    private double VapPresFromHumRatio(double w, double p) => p * w / (MolarMassRatio + w);

    /// <summary>Temperature at which the saturation pressure equals pw, by bisection over the handbook's range.</summary>
    private double TempFromSatVapPres(double pw)
    {
        double lo = -148, hi = 392;
        if (pw <= GetSatVapPres(lo) || pw >= GetSatVapPres(hi))
            throw new ArgumentOutOfRangeException(nameof(pw), "Vapour pressure is outside the range of validity.");
        while (hi - lo > Tolerance_F)
        {
            double mid = 0.5 * (lo + hi);
            if (GetSatVapPres(mid) < pw) lo = mid; else hi = mid;
        }
        return 0.5 * (lo + hi);
    }

    private double GetSatHumRatio(double tDryBulb_F, double pressure_psia) => HumRatioFromVapPres(GetSatVapPres(tDryBulb_F), pressure_psia);

    /// <summary>Standard atmosphere pressure at an altitude in ft (eq. 3).</summary>
    public double GetStandardAtmPressure(double altitude_ft) => 14.696 * Math.Pow(1 - 6.8754e-06 * altitude_ft, 5.2559);

    public double GetHumRatioFromRelHum(double tDryBulb_F, double relHum, double pressure_psia)
    {
        if (relHum < 0 || relHum > 1)
            throw new ArgumentOutOfRangeException(nameof(relHum), "Relative humidity must be between 0 and 1.");
        return HumRatioFromVapPres(relHum * GetSatVapPres(tDryBulb_F), pressure_psia);
    }

    public double GetRelHumFromHumRatio(double tDryBulb_F, double humRatio, double pressure_psia)
    {
        CheckHumRatio(humRatio);
        return VapPresFromHumRatio(humRatio, pressure_psia) / GetSatVapPres(tDryBulb_F);
    }

    public double GetHumRatioFromTDewPoint(double tDewPoint_F, double pressure_psia) => HumRatioFromVapPres(GetSatVapPres(tDewPoint_F), pressure_psia);

    public double GetTDewPointFromHumRatio(double tDryBulb_F, double humRatio, double pressure_psia)
    {
        CheckHumRatio(humRatio);
        return Math.Min(TempFromSatVapPres(VapPresFromHumRatio(Math.Max(humRatio, MinHumRatio), pressure_psia)), tDryBulb_F);
    }

    public double GetTDewPointFromRelHum(double tDryBulb_F, double relHum)
    {
        if (relHum <= 0 || relHum > 1)
            throw new ArgumentOutOfRangeException(nameof(relHum), "Relative humidity must be above 0 and at most 1.");
        return Math.Min(TempFromSatVapPres(relHum * GetSatVapPres(tDryBulb_F)), tDryBulb_F);
    }

    /// <summary>Humidity ratio from the psychrometric wet bulb (eqs. 35 and 37, IP form).</summary>
    public double GetHumRatioFromTWetBulb(double tDryBulb_F, double tWetBulb_F, double pressure_psia)
    {
        if (tWetBulb_F > tDryBulb_F)
            throw new ArgumentOutOfRangeException(nameof(tWetBulb_F), "Wet bulb must not exceed dry bulb.");
        double wsStar = GetSatHumRatio(tWetBulb_F, pressure_psia);
        double w = tWetBulb_F >= 32
            ? ((1093 - 0.556 * tWetBulb_F) * wsStar - 0.240 * (tDryBulb_F - tWetBulb_F)) / (1093 + 0.444 * tDryBulb_F - tWetBulb_F)
            : ((1220 - 0.04 * tWetBulb_F) * wsStar - 0.240 * (tDryBulb_F - tWetBulb_F)) / (1220 + 0.444 * tDryBulb_F - 0.48 * tWetBulb_F);
        return Math.Max(w, MinHumRatio);
    }

    /// <summary>Wet bulb that gives this humidity ratio, by bisection between dew point and dry bulb.</summary>
    public double GetTWetBulbFromHumRatio(double tDryBulb_F, double humRatio, double pressure_psia)
    {
        CheckHumRatio(humRatio);
        humRatio = Math.Max(humRatio, MinHumRatio);
        double lo = GetTDewPointFromHumRatio(tDryBulb_F, humRatio, pressure_psia), hi = tDryBulb_F;
        while (hi - lo > Tolerance_F)
        {
            double mid = 0.5 * (lo + hi);
            if (GetHumRatioFromTWetBulb(tDryBulb_F, mid, pressure_psia) > humRatio) hi = mid; else lo = mid;
        }
        return 0.5 * (lo + hi);
    }

    /// <summary>Moist-air enthalpy, Btu/lb dry air (eq. 32).</summary>
    public double GetMoistAirEnthalpy(double tDryBulb_F, double humRatio)
    {
        CheckHumRatio(humRatio);
        return 0.240 * tDryBulb_F + Math.Max(humRatio, MinHumRatio) * (1061 + 0.444 * tDryBulb_F);
    }

    public double GetTDryBulbFromEnthalpyAndHumRatio(double enthalpy_btuLBM, double humRatio)
    {
        CheckHumRatio(humRatio);
        humRatio = Math.Max(humRatio, MinHumRatio);
        return (enthalpy_btuLBM - 1061 * humRatio) / (0.240 + 0.444 * humRatio);
    }

    public double GetHumRatioFromEnthalpyAndTDryBulb(double enthalpy_btuLBM, double tDryBulb_F)
        => Math.Max((enthalpy_btuLBM - 0.240 * tDryBulb_F) / (1061 + 0.444 * tDryBulb_F), MinHumRatio);

    /// <summary>Specific volume, ft³/lb dry air (eq. 26).</summary>
    private double GetMoistAirVolume(double tDryBulb_F, double humRatio, double pressure_psia)
    {
        CheckHumRatio(humRatio);
        return 0.370486 * (tDryBulb_F + R_F) * (1 + 1.607858 * Math.Max(humRatio, MinHumRatio)) / pressure_psia;
    }

    /// <summary>Moist-air density, lb moist air per ft³ (eq. 11).</summary>
    public double GetMoistAirDensity(double tDryBulb_F, double humRatio, double pressure_psia)
        => (1 + Math.Max(humRatio, MinHumRatio)) / GetMoistAirVolume(tDryBulb_F, humRatio, pressure_psia);

    private static void CheckHumRatio(double humRatio)
    {
        if (humRatio < 0)
            throw new ArgumentOutOfRangeException(nameof(humRatio), "Humidity ratio cannot be negative.");
    }
}
