/*
 * Evaluates ten-coefficient cubic polynomials in evaporation and condensing temperature to rate a
 * compressor, then derives heat rejection, efficiency ratios and a pressure ratio from those
 * results. Each of the four polynomial methods pulls its coefficients out of a key/value list by a
 * one-letter prefix plus a digit from 0 to 9, so one list holding C, P, A and M entries can feed
 * all four. The capacity and power results are the inputs to the heat-rejection and efficiency
 * methods, so those are called after the polynomial ones. A separate check tests whether a
 * temperature pair lies inside one of three bounded operating regions. No state is kept between
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Ecat.Performance.Utilities.Compressors
{
    public static class CompressorEngine
    {
        public static double CalculateCapacity(double evaporationTemperature, double condensingTemperature, List<KeyValuePair<string, double>> coefficients)
        {
            // The prefix letter plus a digit forms each key, "C0" through "C9"; matching is exact,
            // case-sensitive string equality, so a key written "c0" is not found.
            char coefficientCode = 'C';

            // First throws InvalidOperationException when a key is absent, so all ten keys must be
            // present; with duplicate keys the earliest entry in list order wins. The whole list
            // is scanned again for each coefficient.
            double c0 = coefficients.Where(c => c.Key == coefficientCode.ToString() + "0").First().Value;
            double c1 = coefficients.Where(c => c.Key == coefficientCode.ToString() + "1").First().Value;
            double c2 = coefficients.Where(c => c.Key == coefficientCode.ToString() + "2").First().Value;
            double c3 = coefficients.Where(c => c.Key == coefficientCode.ToString() + "3").First().Value;
            double c4 = coefficients.Where(c => c.Key == coefficientCode.ToString() + "4").First().Value;
            double c5 = coefficients.Where(c => c.Key == coefficientCode.ToString() + "5").First().Value;
            double c6 = coefficients.Where(c => c.Key == coefficientCode.ToString() + "6").First().Value;
            double c7 = coefficients.Where(c => c.Key == coefficientCode.ToString() + "7").First().Value;
            double c8 = coefficients.Where(c => c.Key == coefficientCode.ToString() + "8").First().Value;
            double c9 = coefficients.Where(c => c.Key == coefficientCode.ToString() + "9").First().Value;

            // Full cubic in E (evaporation) and C (condensing): the terms 1, E, C, E², CE, C², E³,
            // CE², EC² and C³ are weighted by c0 to c9 in that order. Example: with c0=1, c1=2 and
            // the rest zero, E=40 gives 1+2·40=81.
            double capacity = c0 + c1 * evaporationTemperature + c2 * condensingTemperature + c3 * Math.Pow(evaporationTemperature, 2) + c4 * condensingTemperature * evaporationTemperature + c5 * Math.Pow(condensingTemperature, 2)
                + c6 * Math.Pow(evaporationTemperature, 3) + c7 * condensingTemperature * Math.Pow(evaporationTemperature, 2) + c8 * evaporationTemperature * Math.Pow(condensingTemperature, 2) + c9 * Math.Pow(condensingTemperature, 3);

            return capacity;
        }

        /// <summary>
        /// Same lookup rules and the same cubic as CalculateCapacity, using keys P0 to P9; a
        /// missing key throws the same way.
        /// </summary>
        public static double CalculatePower(double evaporationTemperature, double condensingTemperature, List<KeyValuePair<string, double>> coefficients)
        {
            char coefficientCode = 'P';

            double p0 = coefficients.Where(c => c.Key == coefficientCode.ToString() + "0").First().Value;
            double p1 = coefficients.Where(c => c.Key == coefficientCode.ToString() + "1").First().Value;
            double p2 = coefficients.Where(c => c.Key == coefficientCode.ToString() + "2").First().Value;
            double p3 = coefficients.Where(c => c.Key == coefficientCode.ToString() + "3").First().Value;
            double p4 = coefficients.Where(c => c.Key == coefficientCode.ToString() + "4").First().Value;
            double p5 = coefficients.Where(c => c.Key == coefficientCode.ToString() + "5").First().Value;
            double p6 = coefficients.Where(c => c.Key == coefficientCode.ToString() + "6").First().Value;
            double p7 = coefficients.Where(c => c.Key == coefficientCode.ToString() + "7").First().Value;
            double p8 = coefficients.Where(c => c.Key == coefficientCode.ToString() + "8").First().Value;
            double p9 = coefficients.Where(c => c.Key == coefficientCode.ToString() + "9").First().Value;

            double power = p0 + p1 * evaporationTemperature + p2 * condensingTemperature + p3 * Math.Pow(evaporationTemperature, 2) + p4 * condensingTemperature * evaporationTemperature + p5 * Math.Pow(condensingTemperature, 2)
                + p6 * Math.Pow(evaporationTemperature, 3) + p7 * condensingTemperature * Math.Pow(evaporationTemperature, 2) + p8 * evaporationTemperature * Math.Pow(condensingTemperature, 2) + p9 * Math.Pow(condensingTemperature, 3);

            return power;
        }

        /// <summary>
        /// Same lookup rules and cubic as CalculateCapacity, using keys A0 to A9.
        /// </summary>
        public static double CalculateCurrent(double evaporationTemperature, double condensingTemperature, List<KeyValuePair<string, double>> coefficients)
        {
            char coefficientCode = 'A';

            double a0 = coefficients.Where(c => c.Key == coefficientCode.ToString() + "0").First().Value;
            double a1 = coefficients.Where(c => c.Key == coefficientCode.ToString() + "1").First().Value;
            double a2 = coefficients.Where(c => c.Key == coefficientCode.ToString() + "2").First().Value;
            double a3 = coefficients.Where(c => c.Key == coefficientCode.ToString() + "3").First().Value;
            double a4 = coefficients.Where(c => c.Key == coefficientCode.ToString() + "4").First().Value;
            double a5 = coefficients.Where(c => c.Key == coefficientCode.ToString() + "5").First().Value;
            double a6 = coefficients.Where(c => c.Key == coefficientCode.ToString() + "6").First().Value;
            double a7 = coefficients.Where(c => c.Key == coefficientCode.ToString() + "7").First().Value;
            double a8 = coefficients.Where(c => c.Key == coefficientCode.ToString() + "8").First().Value;
            double a9 = coefficients.Where(c => c.Key == coefficientCode.ToString() + "9").First().Value;

            double current = a0 + a1 * evaporationTemperature + a2 * condensingTemperature + a3 * Math.Pow(evaporationTemperature, 2) + a4 * condensingTemperature * evaporationTemperature + a5 * Math.Pow(condensingTemperature, 2)
                + a6 * Math.Pow(evaporationTemperature, 3) + a7 * condensingTemperature * Math.Pow(evaporationTemperature, 2) + a8 * evaporationTemperature * Math.Pow(condensingTemperature, 2) + a9 * Math.Pow(condensingTemperature, 3);

            return current;
        }

        /// <summary>
        /// Same lookup rules and cubic as CalculateCapacity, using keys M0 to M9.
        /// </summary>
        public static double CalculateMassFlow(double evaporationTemperature, double condensingTemperature, List<KeyValuePair<string, double>> coefficients)
        {
            char coefficientCode = 'M';

            double m0 = coefficients.Where(c => c.Key == coefficientCode.ToString() + "0").First().Value;
            double m1 = coefficients.Where(c => c.Key == coefficientCode.ToString() + "1").First().Value;
            double m2 = coefficients.Where(c => c.Key == coefficientCode.ToString() + "2").First().Value;
            double m3 = coefficients.Where(c => c.Key == coefficientCode.ToString() + "3").First().Value;
            double m4 = coefficients.Where(c => c.Key == coefficientCode.ToString() + "4").First().Value;
            double m5 = coefficients.Where(c => c.Key == coefficientCode.ToString() + "5").First().Value;
            double m6 = coefficients.Where(c => c.Key == coefficientCode.ToString() + "6").First().Value;
            double m7 = coefficients.Where(c => c.Key == coefficientCode.ToString() + "7").First().Value;
            double m8 = coefficients.Where(c => c.Key == coefficientCode.ToString() + "8").First().Value;
            double m9 = coefficients.Where(c => c.Key == coefficientCode.ToString() + "9").First().Value;

            double massFlow = m0 + m1 * evaporationTemperature + m2 * condensingTemperature + m3 * Math.Pow(evaporationTemperature, 2) + m4 * condensingTemperature * evaporationTemperature + m5 * Math.Pow(condensingTemperature, 2)
                + m6 * Math.Pow(evaporationTemperature, 3) + m7 * condensingTemperature * Math.Pow(evaporationTemperature, 2) + m8 * evaporationTemperature * Math.Pow(condensingTemperature, 2) + m9 * Math.Pow(condensingTemperature, 3);

            return massFlow;
        }

        public static double CalculateTotalHeatOfRejection(double capacity, double power)
        {
            // Power is multiplied by a fixed factor before being added, so capacity and power must
            // be in the units that factor links. Example: capacity 10000 and power 1000 give
            // 10000+3412.14, about 13412.14.
            double totalHeatOfRejection = capacity + power * 3.412141285851795;

            return totalHeatOfRejection;
        }

        public static double CalculateEnergyEfficiencyRatio(double capacity, double power)
        {
            // Plain ratio with no guard: because these are doubles, power 0 yields infinity, or
            // NaN if capacity is also 0, rather than an exception. Example: 12000 / 1000 = 12.
            double energyEfficiencyRatio = capacity / power;
            return energyEfficiencyRatio;
        }

        public static double CalculateCoefficientOfPerformance(double capacity, double power)
        {
            // Capacity is scaled by a fixed factor before the division, so this result differs
            // from the plain ratio above by exactly that factor. Example: 12000·0.2930711/1000 is
            // about 3.517. Zero power again gives infinity or NaN.
            double coefficientOfPerformance = capacity * 0.2930711 / power;
            return coefficientOfPerformance;
        }

        /// <summary>
        /// A zero evaporation pressure yields infinity or NaN rather than an exception.
        /// </summary>
        public static double CalculateCompressionRatio(double condensingPressure, double evaporationPressure)
        {
            // should both be in absolute psi
            double compressionRatio = condensingPressure / evaporationPressure;
            return compressionRatio;
        }

        /// <summary>
        /// Accepts a pair only if it falls inside one of three regions, tried in order. The
        /// condensing bounds are always strict, while the evaporation edges are inclusive or strict
        /// as each condition is written.
        /// </summary>
        public static bool CheckCompressorEnvelope(double evaporationTemperature, double condensingTemperature)
        {
            // For evaporation from 35 to 50 inclusive, condensing must lie strictly between 75 and
            // 155.
            if (evaporationTemperature >= 35 && evaporationTemperature <= 50 && condensingTemperature > 75.0 && condensingTemperature < 155.0)
            {
                return true;
            }
            else if (evaporationTemperature > 50 && evaporationTemperature < 65 && condensingTemperature > 45.0 + 0.6 * evaporationTemperature && condensingTemperature < 155.0)
            {
                return true;
            }
            else if (evaporationTemperature >= -15 && evaporationTemperature < 35 && condensingTemperature > 75.0 && condensingTemperature < 117.9 + 1.06 * evaporationTemperature)
            {
                return true;
            }

            // Reached for evaporation below -15, at 65 or above, or with condensing outside the
            // band of the row the evaporation selects.
            return false;
        }
    }
}
