/*
 * Computes moist-air properties in inch-pound units, with dry bulb in °F and humidity given either
 * as grains or as humidity ratio. Altitude in feet is turned into a barometric pressure in inches
 * of mercury. GetEngine binds the public calculators to a GenericPsychrometricsEngine and converts
 * grains for those calculators that take a humidity ratio. Most public methods convert altitude
 * with the private AtmosphericPressure and then call private correlations.
 * SaturatedVaporPressure_DB feeds the vapor-pressure, humidity-ratio, relative-humidity, wet-bulb
 * and dew-point formulas. Each short private overload passes FS_Ignore as the fs factor of its
 * full form.
 */
using QUANOTO.Ecat.Performance.Utilities.EngineeringConstants;
using QUANOTO.Ecat.Performance.Utilities.Interfaces;
using System;

namespace QUANOTO.Ecat.Performance.Utilities.Psychrometrics
{
    public class KnebelEngine
    {
        /// <summary>
        /// Because this value is 1, the fs factor in the full formulas leaves every result
        /// unchanged.
        /// </summary>
        private static double FS_Ignore = 1.0;

        /// <summary>
        /// Wires the static calculators into a generic engine. Many of these delegates throw
        /// NotImplementedException when called. The engine's delegates take grains; the
        /// calculators that take a humidity ratio get it converted.
        /// </summary>
        public static IPsychrometricEngine GetEngine()
        {
            var engine = new GenericPsychrometricsEngine();

            engine.CalculateAtmosphericPressure = CalculateAtmosphericPressure;
            engine.CalculateDensity = (db, g, alt) => CalculateDensity(db, CalculateHumidityRatio(g), alt);
            engine.CalculateDewPoint = (db, g, alt) => CalculateDewPoint(db, CalculateHumidityRatio(g), alt);
            engine.CalculateDryBulbFromDewPointAndEnthalpy = CalculateDryBulbFromDewPointAndEnthalpy;
            engine.CalculateDryBulbFromDewPointAndRelativeHumidity = CalculateDryBulbFromDewPointAndRelativeHumidity;
            engine.CalculateDryBulbFromDewPointAndWetBulb = CalculateDryBulbFromDewPointAndWetBulb;
            engine.CalculateDryBulbFromEnthalpyAndRelativeHumidity = CalculateDryBulbFromEnthalpyAndRelativeHumidity;
            engine.CalculateDryBulbFromEnthalpyAndWetBulb = CalculateDryBulbFromEnthalpyAndWetBulb;
            engine.CalculateDryBulbFromGrainsAndDensity = CalculateDryBulbFromGrainsAndDensity;
            engine.CalculateDryBulbFromGrainsAndEnthalpy = CalculateDryBulbFromGrainsAndEnthalpy;
            engine.CalculateDryBulbFromGrainsAndRelativeHumidity = CalculateDryBulbFromGrainsAndRelativeHumidity;
            engine.CalculateDryBulbFromGrainsAndWetBulb = CalculateDryBulbFromGrainsAndWetBulb;
            engine.CalculateDryBulbFromWetBulbAndRelativeHumidity = CalculateDryBulbFromWetBulbAndRelativeHumidity;
            engine.CalculateDynamicViscosity = CalculateDynamicViscosity;
            engine.CalculateEnthalpy = (db, g, alt) => CalculateEnthalpy(db, CalculateHumidityRatio(g), alt);
            engine.CalculateGrainsFromDewPoint = CalculateGrainsFromDewPoint;
            engine.CalculateGrainsFromDryBulbAndDensity = CalculateGrainsFromDryBulbAndDensity;
            engine.CalculateGrainsFromDryBulbAndEnthalpy = CalculateGrainsFromDryBulbAndEnthalpy;
            engine.CalculateGrainsFromDryBulbAndRelativeHumidity = CalculateGrainsFromDryBulbAndRelativeHumidity;
            engine.CalculateGrainsFromDryBulbAndWetBulb = CalculateGrainsFromDryBulbAndWetBulb;
            engine.CalculateGrainsFromHumidityRatio = CalculateGrainsFromHumidityRatio;
            engine.CalculateHumidityRatio = CalculateHumidityRatio;
            engine.CalculateKinematicViscosity = CalculateKinematicViscosity;
            engine.CalculateRelativeHumidity = (db, g, alt) => CalculateRelativeHumidity(db, CalculateHumidityRatio(g), alt);
            engine.CalculateSpecificHeatComplex = (db, g, alt) => CalculateSpecificHeat(db, CalculateHumidityRatio(g), alt);
            engine.CalculateThermalConductivity = CalculateThermalConductivity;
            engine.CalculateWetbulb = CalculateWetbulb;

            engine.EngineType = PsychrometricEngineType.HdEngine;

            return engine;
        }

        private static double CalculateDryBulbFromDewPointAndEnthalpy(double dewPoint, double enthalpy, int altitude)
        {
            throw new NotImplementedException("Dry bulb is a required input for this engine, it cannot be calculated yet.");
        }

        private static double CalculateDryBulbFromDewPointAndWetBulb(double dewPoint, double wetBulb, int altitude)
        {
            throw new NotImplementedException("Dry bulb is a required input for this engine, it cannot be calculated yet.");
        }

        private static double CalculateDryBulbFromGrainsAndWetBulb(double grains, double wetBulb, int altitude)
        {
            throw new NotImplementedException("Dry bulb is a required input for this engine, it cannot be calculated yet.");
        }

        public static double CalculateDryBulbFromGrainsAndDensity(double grains, double density, int altitude)
        {
            throw new NotImplementedException("Dry bulb is a required input for this engine, it cannot be calculated yet.");
        }

        public static double CalculateDryBulbFromGrainsAndRelativeHumidity(double grains, double relativeHumidity, int altitude)
        {
            throw new NotImplementedException("Dry bulb is a required input for this engine, it cannot be calculated yet.");
        }

        public static double CalculateDryBulbFromGrainsAndWetbulb(double grains, double wetBulb, int altitude)
        {
            throw new NotImplementedException("Dry bulb is a required input for this engine, it cannot be calculated yet.");
        }

        public static double CalculateDryBulbFromGrainsAndEnthalpy(double grains, double enthalpy, int altitude)
        {
            throw new NotImplementedException("Dry bulb is a required input for this engine, it cannot be calculated yet.");
        }

        public static double CalculateDryBulbFromWetBulbAndRelativeHumidity(double wetBulb, double relativeHumidity, int altitude)
        {
            throw new NotImplementedException("Dry bulb is a required input for this engine, it cannot be calculated yet.");
        }

        public static double CalculateDryBulbFromEnthalpyAndRelativeHumidity(double enthalpy, double relativeHumidity, int altitude)
        {
            // Converts altitude to barometric pressure in inHg, which the humidity-ratio
            // correlation needs at every guess.
            double pb = AtmosphericPressure(altitude);

            // The first phase brackets the answer. Starting at 50°F, it steps by 10°F until one
            // guess gives enthalpy above the target (high) and another gives enthalpy at or below
            // it (low). Example: if 50 gives too much enthalpy and 40 too little, the bracket is
            // [40, 50].
            var dbGuess = 50.0;

            int count = 0;
            double high = double.NaN;
            double low = double.NaN;
            do
            {
                count++;

                var w = HumidityRatio_DB_RH(dbGuess, relativeHumidity, pb);
                var h = Enthalpy_DB_w(dbGuess, w);
                if (h > enthalpy)
                    high = dbGuess;
                else
                    low = dbGuess;

                // With both ends set, guesses on either side of the target enthalpy have been
                // found and stepping stops.
                if (!double.IsNaN(high) && !double.IsNaN(low))
                    break;

                if (double.IsNaN(high))
                    dbGuess += 10.0;
                else if (double.IsNaN(low))
                    dbGuess -= 10.0;

            } while (count < 40);

            // Forty steps of 10°F span 400°F; if no bracket is found in that span, the method
            // throws.
            if (count >= 40)
                throw new ArithmeticException("Cannot solve for RH and h");

            count = 0;
            // The second phase bisects the bracket, moving whichever end lies on the same side of
            // the target as the midpoint.
            double guess = (high + low) / 2.0;
            do
            {
                count++;

                var w = HumidityRatio_DB_RH(guess, relativeHumidity, pb);
                var h = Enthalpy_DB_w(guess, w);

                // Stops once the bracket is narrower than 0.001°F. From a 10°F start this takes
                // about 15 passes, within the 40 allowed, and the returned guess is the midpoint
                // of the final bracket.
                if (Math.Abs(high - low) < 0.001)
                    break;

                if (h > enthalpy)
                    high = guess;
                else
                    low = guess;

                guess = (high + low) / 2.0;
            } while (count < 40);

            if (count >= 40)
                throw new ArithmeticException("Cannot solve for RH and h");

            return guess;
              
        }

        public static double CalculateDryBulbFromDewPointAndRelativeHumidity(double dewPoint, double relativeHumidity, int altitude)
        {
            throw new NotImplementedException("Dry bulb is a required input for this engine, it cannot be calculated yet.");
        }
        public static double CalculateDryBulbFromEnthalpyAndWetBulb(double enthalpy, double wetBulb, int altitude)
        {
            throw new NotImplementedException("Dry bulb is a required input for this engine, it cannot be calculated yet.");
        }

        public static double CalculateDryBulbDewPointAndWetBulb(double dewPoint, double wetBulb, int altitude)
        {
            throw new NotImplementedException("Dry bulb is a required input for this engine, it cannot be calculated yet.");
        }

        public static double CalculateDryBulbDewPointAndEnthalpy(double dewPoint, double enthalpy, int altitude)
        {
            throw new NotImplementedException("Dry bulb is a required input for this engine, it cannot be calculated yet.");
        }

        public static double CalculateGrainsFromDryBulbAndWetBulb(double dryBulb, double wetBulb, int altitude)
        {
            // Solves the wet-bulb relation at the altitude's pressure for a humidity ratio, then
            // expresses that ratio as grains.
            var humidityRatio = CalculateHumidityRatioFromDryBulbAndWetBulb(dryBulb, wetBulb, altitude);
            var grains = CalculateGrainsFromHumidityRatio(humidityRatio);

            return grains;
        }

        public static double CalculateGrainsFromDryBulbAndRelativeHumidity(double dryBulb, double relativeHumidity, int altitude)
        {
            var humidityRatio = CalculateHumidityRatioFromDryBulbAndRelativeHumidity(dryBulb, relativeHumidity, altitude);
            var grains = CalculateGrainsFromHumidityRatio(humidityRatio);

            return grains;
        }

        public static double CalculateGrainsFromDryBulbAndEnthalpy(double dryBulb, double enthalpy, int altitude)
        {
            throw new NotImplementedException("Cannot determine grains from drybulb and enthalpy");
        }

        public static double CalculateGrainsFromDryBulbAndDensity(double dryBulb, double density, int altitude)
        {
            throw new NotImplementedException("Cannot determine grains from drybulb and density");
        }

        public static double CalculateHumidityRatioFromDryBulbAndWetBulb(double dryBulb, double wetBulb, int altitude)
        {
            var pb = AtmosphericPressure(altitude);

            var humidityRatio = HumidityRatio_DB_WB(dryBulb, wetBulb, pb);

            return humidityRatio;
        }

        public static double CalculateHumidityRatioFromDryBulbAndRelativeHumidity(double dryBulb, double relativeHumidity, int altitude)
        {
            var pb = AtmosphericPressure(altitude);

            var humidityRatio = HumidityRatio_DB_RH(dryBulb, relativeHumidity, pb);

            return humidityRatio;
        }

        public static double CalculateHumidityRatioFromDryBulbAndEnthalpy(double dryBulb, double enthalpy, int altitude)
        {
            throw new NotImplementedException("Cannot determine humidity ratio from drybulb and enthalpy");
        }

        public static double CalculateHumidityRatioFromDryBulbAndDensity(double dryBulb, double density, int altitude)
        {
            throw new NotImplementedException("Cannot determine humidity ratio from drybulb and density");
        }

        public static double CalculateGrainsFromDewPoint(double dewPoint, int altitude)
        {
            var pb = AtmosphericPressure(altitude);

            // With wet bulb equal to dry bulb this gives the saturation humidity ratio at the dew
            // point.
            var humidityRatio = HumidityRatio_DB_WB(dewPoint, dewPoint, pb);

            return CalculateGrainsFromHumidityRatio(humidityRatio);
        }

        public static double CalculateHumidityRatio(double grains)        
        {
            // There are 7000 grains to the pound, so 70 grains give a humidity ratio of 0.01.
            double humidityRatio = grains * (1.0 / 7000.0);

            return humidityRatio;
        }

        public static double CalculateWetbulb(double dryBulb, double grains, int altitude)
        {
           // Grains become a humidity ratio and altitude becomes a pressure before the wet-bulb
           // search runs.
           var wetbulb = Wetbulb_DB_w(dryBulb, CalculateHumidityRatio(grains), AtmosphericPressure(altitude));

            return wetbulb;
        }

        public static double CalculateGrainsFromHumidityRatio(double humidityRatio)
        {
            // Inverse of CalculateHumidityRatio: a ratio of 0.01 becomes 70 grains.
            double grains = humidityRatio / (1.0 / 7000.0);

            return grains;
        }

        public static double CalculateRelativeHumidity(double dryBulb, double humidityRatio, int altitude)
        {
            var pb = AtmosphericPressure(altitude);

            // RelativeHumidity_DB_w returns a fraction, and scaling by 100 gives the percent form
            // that HumidityRatio_DB_RH expects as input.
            var relativeHumidity = (RelativeHumidity_DB_w(dryBulb, humidityRatio, pb) * 100.0);

            return relativeHumidity;
        }

        public static double CalculateEnthalpy(double dryBulb, double humidityRatio, int altitude)
        {
            var enthalpy = Enthalpy_DB_w(dryBulb, humidityRatio);

            return enthalpy;
        }

        public static double CalculateDensity(double dryBulb, double humidityRatio, int altitude)
        {
            var pb = AtmosphericPressure(altitude);

            var density = Density_DB_w(dryBulb, humidityRatio, pb);

            return density;
        }

        public static double CalculateDewPoint(double dryBulb, double humidityRatio, int altitude)
        {
            var pb = AtmosphericPressure(altitude);

            var dewPoint = Dewpoint_DB_w(dryBulb, humidityRatio, pb);

            return dewPoint;
        }

        public static double CalculateSpecificHeat(double dryBulb, double relativeHumidity, int altitude)
        {
            // GetEngine hands a humidity ratio in the relativeHumidity slot; altitude goes in the
            // pressure slot, which the formula does not use.
            var specificHeat = SpecificHeat_DB_w(dryBulb, relativeHumidity, altitude);

            return specificHeat;
        }

        public static double CalculateAtmosphericPressure(int altitude)
        {
            throw new NotImplementedException("Requires a reference to engineering constants / conversion constants");
        }

        public static double CalculateDynamicViscosity(double dryBulb, double relativeHumidity, int altitude)
        {
            throw new NotImplementedException("");
        }

        public static double CalculateThermalConductivity(double dryBulb, double relativeHumidity, int altitude)
        {
            throw new NotImplementedException("");
        }

        public static double CalculateKinematicViscosity(double dryBulb, double relativeHumidity, int altitude)
        {
            throw new NotImplementedException("");
        }


        private static double Enthalpy_DB_w(double db, double w)
        {
            // Dry-air term 0.240·db plus the vapor term w·(1061 + 0.444·db). Example: db = 70 and
            // w = 0.01 give 16.8 + 10.92 ≈ 27.72.
            return 0.240 * db + w * (1061 + 0.444 * db);
        }

        private static double Dewpoint_DB_w(double db, double w, double pb, double fs)
        {
            double pw;
            double ln_pw;
            double dp;

            // Vapor partial pressure from the humidity ratio, inverting w = 0.62198·pw/(pb − pw),
            // then divided by fs.
            pw = pb * w / (0.62198 + w) / fs;
            if (pw <= 0) 
            {
                // Floors the pressure so that the logarithm below stays defined when w is zero or
                // negative.
                pw = 0.000001;
            }

            ln_pw = Math.Log(pw);
            // The curve fit is chosen by the dry bulb, not by the resulting dew point: below 32°F
            // the first quadratic in ln pw applies. Example: pw = 1 with db ≥ 32 gives ln pw = 0
            // and a dew point of 79.047.
            if (db < 32.0)
            {
                dp = 71.98 + (24.873 + 0.8927 * ln_pw) * ln_pw;
            }
            else 
            {
                dp = 79.047 + (30.579 + 1.8893 * ln_pw) * ln_pw;
            }

            // Caps the dew point at the dry bulb.
            if (dp > db)
                dp = db;

            return dp;
        }

        private static double Dewpoint_DB_w(double db, double w, double pb)
        {
            return Dewpoint_DB_w(db, w, pb, FS_Ignore);
        }

        private static double HumidityRatio_DB_WB(double db, double wb, double pb, double fs)
        {
            // Vapor pressure at the given wet bulb, converted to a humidity ratio with w =
            // 0.62198·pw/(pb − pw).
            var pw = VaporPressure_DB_WB(db, wb, pb, fs) * fs;
            var w = 0.62198 * pw / (pb - pw);
            //Humidity ratio
            if (w < 0)
            {
                //Drybulb temporarily too low
                w = db - 0.1;
                //Recalculate
                pw = VaporPressure_DB_WB(db, w, pb, fs) * fs;
                w = 0.62198 * pw / (pb - pw);
                // A second negative result is replaced by 0.00001, so the method never returns a
                // negative ratio.
                if (w < 0)
                    w = 0.00001;
            }

            return w;
        }

        private static double HumidityRatio_DB_WB(double db, double wb, double pb)
        {
            return HumidityRatio_DB_WB(db, wb, pb, FS_Ignore);
        }

        private static double VaporPressure_DB_WB(double db, double wb, double pb, double fs)
        {
            // Starts from the saturation pressure at the wet bulb. When db ≤ wb that pressure is
            // returned unchanged, which is how callers get saturation pressure by passing the same
            // temperature twice.
            double da = SaturatedVaporPressure_DB(wb);
            double pw = da;
            if (db > wb)
            {
                //DBtemperature > WBtemperature
                double w1 = 0.62198 * da * fs / (pb - (da * fs));
                // Wet-bulb energy balance: the saturated ratio w1 at the wet bulb, weighted by
                // (1093 − 0.556·wb), minus the sensible term 0.24·(db − wb), divided by 1093 +
                // 0.444·db − wb, gives the actual ratio. The next line turns that ratio back into
                // a pressure.
                double num = (1093 - 0.556 * wb) * w1 - 0.24 * (db - wb);
                double den = 1093 + 0.444 * db - wb;
                double w = num / den;
                pw = pb * w / (0.62198 + w) / fs;
            }
            return pw;
        }

        private static double VaporPressure_DB_WB(double db, double wb, double pb)
        {
            return VaporPressure_DB_WB(db, wb, pb, FS_Ignore);
        }

        private static double SaturatedVaporPressure_DB(double db)
        {
            var a = new double[] { -5674.5359,
            6.3925247,
            -0.009677843,
            6.2215701E-07,
            2.0747825E-09,
            -9.484024E-13,
            4.1635019,
            -5800.2206,
            1.3914993,
            -0.048640239,
            0.000041764768,
            -1.4452093E-08,
            6.5459673 };

            // Converts °F to kelvin with 273.16 at 32°F, so 32°F gives 273.16 and 212°F gives
            // 373.16.
            double T1 = 273.16 + (db - 32.0) / 1.8;
            // Clamps T1 so that the logarithm and the 1/T1 term stay finite for very low inputs.
            if (T1 < 1.0)
                T1 = 1.0;

            double LogT1 = Math.Log(T1);

            double logSaturatedVaporPressure;
            double exponent;
            // Below 32°F the ice coefficients a[0]..a[6] apply, otherwise the liquid coefficients
            // a[7]..a[12]. These are the same values as HwWaterEngine's m and g arrays, with the
            // power series evaluated in nested form.
            if (db < 32.0)
            {
                logSaturatedVaporPressure = a[0] / T1 + a[1] + a[6] * LogT1;
                exponent = T1 * (a[2] + (T1 * (a[3] + (T1 * (a[4] + (T1 * a[5]))))));
            }
            else
            {
                logSaturatedVaporPressure = a[7] / T1 + a[8] + a[12] * LogT1;
                exponent = T1 * (a[9] + T1 * (a[10] + T1 * a[11]));
            }

            // Exponentiating gives pascals, and dividing by 3386.38 converts them to inches of
            // mercury to match pb.
            return Math.Exp(logSaturatedVaporPressure + exponent) / 3386.38;
        }

        private static double Wetbulb_DB_w(double db, double w, double pb, double fs)
        {
            double wb;
            double pws;
            int maxIterations = 200;
            double wbStep = 0.5;
            // The search starts at the dry bulb and only moves downward.
            wb = db;
            // Target vapor pressure implied by the humidity ratio; the loop looks for the wet bulb
            // whose vapor pressure crosses it.
            pws = pb * w / ((0.62198 + w) * fs);

            for (int wbStepIndex = 0; wbStepIndex < maxIterations; wbStepIndex++)
            {
                double pw = VaporPressure_DB_WB(db, wb, pb, fs);
                if (pw > pws)
                {
                    //Wetbulb temporarily too high
                    wb = wb - wbStep;     //Lower wetbulb, increment loop counter
                    pw = VaporPressure_DB_WB(db, wb, pb, fs);
                    // The extra increment means each lowering step uses two of the 200 counts, so
                    // the search covers at most about 100 steps of 0.5°F below the dry bulb. If pw
                    // never falls below the target, the last wb is returned without interpolation.
                    wbStepIndex++;
                }

                if (pw < pws)
                {
                    //Interpolate between the last two wetbulb steps
                    double wbUpper = wb + wbStep;
                    double pwUpper = VaporPressure_DB_WB(db, wbUpper, pb, fs);
                    // Linear interpolation between wb and wb + 0.5. Example: pw = 0.50 at wb = 60,
                    // pwUpper = 0.52 and a target of 0.51 give a fraction of 0.5 and wb = 60.25.
                    double fraction = (pws - pw) / (pwUpper - pw);
                    wb = wbUpper * fraction + wb * (1.0 - fraction);
                    break;
                }
            }

            return wb;
        }

        private static double Wetbulb_DB_w(double db, double w, double pb)
        {
            return Wetbulb_DB_w(db, w, pb, FS_Ignore);
        }

        private static double HumidityRatio_DB_RH(double db, double r, double pb, double fs)
        {
            var pv = SaturatedVaporPressure_DB(db) * fs;
            // r is a percentage. w2 converts it to the ratio of w to the saturated humidity ratio,
            // and the return line multiplies by that saturated ratio. Example: r = 100 makes w2 =
            // 1 and returns saturation, while r = 0 returns 0.
            var w1 = (r / 100.0);
            var w2 = w1 * (pb - pv) / (pb - w1 * pv);
            return w2 * 0.62198 * pv / (pb - pv);
        }

        private static double HumidityRatio_DB_RH(double db, double r, double pb)
        {
            return HumidityRatio_DB_RH(db, r, pb, FS_Ignore);
        }

        private static double AtmosphericPressure(double Altitude)
        {

            // calculates atmoshperic pressure
            // where: Altitude = altitude, in ft
            //        AtmPress = atmosphericpressure, in psi

            var AtmPress_psi = (14.696 * Math.Pow(1.0 - 0.0000068754 * Altitude, 5.2559));

            // Converts psi to inches of mercury. Example: altitude 0 gives 14.696 psi, about 29.92
            // inHg.
            return AtmPress_psi * 2.036013847498335;
        }

        private static double SpecificVolume_DB_w(double Drybulb, double HumidityRatio, double AtmPress_inHg)
        {
            // specific volume of moist air
            var SpecVol = 0.7543 * (Drybulb + 459.67) * (1 + 1.607858 * HumidityRatio) / AtmPress_inHg;
            // The first factor uses Rankine temperature (°F + 459.67), and 1.607858, roughly
            // 1/0.62198, weights the vapor; the result is then divided by 1 + w. Example: 70°F, w
            // = 0 and 29.92 inHg give about 13.35.
            return SpecVol / (1.0 + HumidityRatio);
        }

        private static double Density_DB_w(double Drybulb, double HumidityRatio, double AtmPress_inHg)
        {
            var density = 1.0 / SpecificVolume_DB_w(Drybulb, HumidityRatio, AtmPress_inHg);

            return (density * (1 - HumidityRatio));
        }

        private static double WaterVaporPartialPressure(double Drybulb, double HumidityRatio, double AtmPress_inHg)
        {
            return (AtmPress_inHg * HumidityRatio / (0.621945 + HumidityRatio));
        }

        private static double RelativeHumidity_DB_w(double Drybulb, double HumidityRatio, double AtmPress_inHg)
        {
            //'' HumidityRatio at saturation
            var WatSat = HumidityRatio_DB_WB(Drybulb, Drybulb, AtmPress_inHg);
            //'' Saturation ratio
            var SatRat = HumidityRatio / WatSat;
            //'' Partial pressure of water vapor
            var VapPre = WaterVaporPartialPressure(Drybulb, HumidityRatio, AtmPress_inHg);
            //'' Saturation pressure at dry bulb temperature
            var pwss = VaporPressure_DB_WB(Drybulb, Drybulb, AtmPress_inHg);

            // SatRat is w over the saturated ratio, and pwss is the saturation pressure at the dry
            // bulb. This line inverts the conversion in HumidityRatio_DB_RH, so a saturated input
            // gives 1; the result is a fraction, not a percent.
            var relativeHumidity = SatRat / (1.0 - (1.0 - SatRat) * (pwss / AtmPress_inHg));

            return relativeHumidity;
        }

        private static double SpecificHeat_DB_w(double Drybulb, double HumidityRatio, double AtmPress_inHg)
        {
            double Country = QUANOTO.Calculations.Domain.Objects.UnitConversions.ConvertUnits(Drybulb, Units.temp_F, Units.temp_R);

            var f = (1.1024 - (33.1372 / Math.Sqrt(Country)) + (416.2966 / Country));
            // Returns 0.24 plus 0.444 per unit of humidity ratio, the derivative of Enthalpy_DB_w
            // with respect to dry bulb. Example: w = 0.01 gives 0.24444.
            return (0.24 + HumidityRatio * 0.444);
        }
    }
}
