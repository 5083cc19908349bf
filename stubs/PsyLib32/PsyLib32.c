/*
 * Stand-in for PsyLib32.DLL, the native moist-air library behind 024's EcatEngine (the
 * default psychrometric engine of QUANOTO.Domain.Objects.PsychrometricPoint).
 * Plain stand-in: the nine functions the engine binds, computed from the ASHRAE Handbook
 * moist-air relations in inch-pound units: temperatures in F, moisture in grains per pound
 * of dry air, altitude in feet, enthalpy in Btu/lb dry air, density in lb of moist air per
 * cubic foot. LCRHTOGR takes relative humidity as a fraction (the engine divides by 100);
 * LCRH returns it in percent, as the points take it. LCSatVP returns psia.
 */
#include <math.h>

#define EXPORT __attribute__((visibility("default")))
#define MW_RATIO 0.621945

/* Standard-atmosphere pressure, psia, at an altitude in feet. */
static double pressure(int feet)
{
    return 14.696 * pow(1.0 - 6.8754e-6 * feet, 5.2559);
}

/* Saturation pressure of water vapour, psia: over ice below 32 F, over liquid water above. */
static double pws(double t)
{
    double T = t + 459.67;
    if (t < 32.0)
        return exp(-1.0214165e4 / T - 4.8932428 - 5.3765794e-3 * T + 1.9202377e-7 * T * T
                   + 3.5575832e-10 * T * T * T - 9.0344688e-14 * T * T * T * T + 4.1635019 * log(T));
    return exp(-1.0440397e4 / T - 1.1294650e1 - 2.7022355e-2 * T + 1.2890360e-5 * T * T
               - 2.4780681e-9 * T * T * T + 6.5459673 * log(T));
}

static double ratio_from_pw(double pw, double p) { return MW_RATIO * pw / (p - pw); }
static double pw_from_ratio(double w, double p) { return p * w / (MW_RATIO + w); }

/* Humidity ratio from dry bulb and thermodynamic wet bulb (the psychrometer equation). */
static double ratio_from_wetbulb(double t, double twb, double p)
{
    double wsat = ratio_from_pw(pws(twb), p);
    if (twb >= 32.0)
        return ((1093.0 - 0.556 * twb) * wsat - 0.240 * (t - twb)) / (1093.0 + 0.444 * t - twb);
    return ((1220.0 - 0.04 * twb) * wsat - 0.240 * (t - twb)) / (1220.0 + 0.444 * t - 0.48 * twb);
}

/* Temperature at which the saturation pressure equals pw (bisection; pws rises with t). */
static double saturation_temperature(double pw)
{
    double lo = -148.0, hi = 392.0;
    for (int i = 0; i < 80; i++)
    {
        double mid = 0.5 * (lo + hi);
        if (pws(mid) < pw) lo = mid; else hi = mid;
    }
    return 0.5 * (lo + hi);
}

EXPORT float LCSatVP(float temp) { return (float)pws(temp); }

EXPORT float LCSATGRAINS(float temp, int feet)
{
    return (float)(7000.0 * ratio_from_pw(pws(temp), pressure(feet)));
}

EXPORT float LCRHTOGR(float temp, float rh, int feet)
{
    return (float)(7000.0 * ratio_from_pw(rh * pws(temp), pressure(feet)));
}

EXPORT float LCRH(float temp, float grains, int feet)
{
    return (float)(100.0 * pw_from_ratio(grains / 7000.0, pressure(feet)) / pws(temp));
}

EXPORT float LCDEWPOINT(float grains, int feet)
{
    return (float)saturation_temperature(pw_from_ratio(grains / 7000.0, pressure(feet)));
}

EXPORT float LCWBTOGR(float temp, float temp_wet, int feet)
{
    return (float)(7000.0 * ratio_from_wetbulb(temp, temp_wet, pressure(feet)));
}

/* Wet bulb: the temperature between dew point and dry bulb whose psychrometer ratio matches. */
EXPORT float LCWETBULB(float temp, float grains, int feet)
{
    double p = pressure(feet), w = grains / 7000.0;
    double lo = saturation_temperature(pw_from_ratio(w, p)), hi = temp;
    for (int i = 0; i < 80; i++)
    {
        double mid = 0.5 * (lo + hi);
        if (ratio_from_wetbulb(temp, mid, p) < w) lo = mid; else hi = mid;
    }
    return (float)(0.5 * (lo + hi));
}

EXPORT float LCENTHALPY(float temp, float grains)
{
    double w = grains / 7000.0;
    return (float)(0.240 * temp + w * (1061.0 + 0.444 * temp));
}

EXPORT float LCDENSITY(float temp, float grains, int feet)
{
    double w = grains / 7000.0;
    double v = 0.370486 * (temp + 459.67) * (1.0 + 1.607858 * w) / pressure(feet);
    return (float)((1.0 + w) / v);
}
