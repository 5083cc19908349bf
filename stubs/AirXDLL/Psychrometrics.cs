// Replacement for TelbeNex.CommonCode's psychrometrics helper (outside code that can't be had):
// moist-air properties in IP units (°F, lb/lb, psia, Btu/lb, ft of elevation) from the ASHRAE
// Handbook Fundamentals relations (standard atmosphere, Hyland-Wexler saturation pressure,
// wet-bulb humidity ratio, ideal-gas density).
using System;

namespace TelbeNex.CommonCode
{
    public class Psychrometrics
    {
        public int AirFlowUnits { get; set; }
        public int HumRatioUnits { get; set; }
        /// <summary>Barometric pressure (psia) at the elevation last set.</summary>
        public double AirPressure { get; private set; } = 14.696;
        /// <summary>Dry air density (lb/ft³) at 70 °F and the elevation last set.</summary>
        public double AirDensity { get; private set; } = 0.075;

        public void SetAirProperties(double elevation)
        {
            AirPressure = Pressure(elevation);
            AirDensity = 0.075 * AirPressure / 14.696;
        }

        public static double Pressure(double elevation) => 14.696 * Math.Pow(1 - 6.8754e-6 * elevation, 5.2559);

        /// <summary>Saturation vapour pressure (psia) over water, or over ice below 32 °F.</summary>
        public static double SaturationPressure(double db)
        {
            double t = db + 459.67;
            if (db < 32.0)
                return Math.Exp(-1.0214165e4 / t - 4.8932428 - 5.3765794e-3 * t + 1.9202377e-7 * t * t
                    + 3.5575832e-10 * t * t * t - 9.0344688e-14 * t * t * t * t + 4.1635019 * Math.Log(t));
            return Math.Exp(-1.0440397e4 / t - 1.1294650e1 - 2.7022355e-2 * t + 1.2890360e-5 * t * t
                - 2.4780681e-9 * t * t * t + 6.5459673 * Math.Log(t));
        }

        static double RatioFromVapour(double pw, double p) => 0.621945 * pw / (p - pw);

        /// <summary>Humidity ratio (lb/lb) from dry bulb and wet bulb (°F).</summary>
        public double WetBulbHR(double db, double wb, double elevation)
        {
            double p = Pressure(elevation);
            double wsStar = RatioFromVapour(SaturationPressure(wb), p);
            double w = wb >= 32.0
                ? ((1093 - 0.556 * wb) * wsStar - 0.240 * (db - wb)) / (1093 + 0.444 * db - wb)
                : ((1220 - 0.04 * wb) * wsStar - 0.240 * (db - wb)) / (1220 + 0.444 * db - 0.48 * wb);
            return Math.Max(w, 0.0);
        }

        /// <summary>Humidity ratio (lb/lb) at relative humidity rh (%) and dry bulb (°F).</summary>
        public double HumidityRatio(double rh, double db, double elevation)
            => RatioFromVapour(rh / 100.0 * SaturationPressure(db), Pressure(elevation));

        /// <summary>Relative humidity (%) from dry bulb and wet bulb.</summary>
        public double RelHum(double db, double wb, double elevation) => RelHumHR(db, WetBulbHR(db, wb, elevation), elevation);

        /// <summary>Relative humidity (%) from dry bulb and humidity ratio, at most 100.</summary>
        public double RelHumHR(double db, double w, double elevation)
        {
            double pw = w * Pressure(elevation) / (0.621945 + w);
            return Math.Min(100.0, 100.0 * pw / SaturationPressure(db));
        }

        /// <summary>Moist-air enthalpy (Btu/lb dry air).</summary>
        public double Enthalpy(double db, double w) => 0.240 * db + w * (1061 + 0.444 * db);

        /// <summary>Wet bulb (°F) from dry bulb and humidity ratio, by bisection on WetBulbHR.</summary>
        public double WetBulb(double db, double w, double elevation)
        {
            double lo = -60.0, hi = db;
            for (int i = 0; i < 60; i++)
            {
                double mid = 0.5 * (lo + hi);
                if (WetBulbHR(db, mid, elevation) > w) hi = mid; else lo = mid;
            }
            return 0.5 * (lo + hi);
        }

        /// <summary>Moist-air density (lb/ft³).</summary>
        public double Density(double db, double w, double elevation)
            => 144.0 * Pressure(elevation) * (1 + w) / (53.35 * (db + 459.67) * (1 + 1.6078 * w));

        public double AcfmToScfm(double acfm, double db, double w, double elevation) => acfm * Density(db, w, elevation) / 0.075;

        public double ScfmToAcfm(double scfm, double db, double w, double elevation) => scfm * 0.075 / Density(db, w, elevation);
    }
}
