/*
 * Computes fluid properties (density, viscosity, thermal conductivity, specific heat, enthalpy,
 * pressure, freezing point) for propylene glycol solutions, R410A refrigerant and water from fixed
 * polynomial curve fits, and packs them into a new Refrigerant object. Each nested class works
 * alone: its CalcProperties entry point calls that class's own property functions and copies their
 * outputs into the result, and no state is shared between calls or classes. The glycol class holds
 * two sets of fits. One set is direct two-variable polynomials, the _EES methods, which its
 * wrappers use. The other is a 10-percent bracket table interpolated linearly in concentration,
 * the _HeatFlow methods, which return NaN if an exception is raised. The R410A class picks liquid
 * or vapor fits by a rounded quality flag, and its CalcProperties derives the missing state values
 * from whichever pair of inputs is supplied.
 */
using System;
using Microsoft.VisualBasic.CompilerServices;

namespace QUANOTO.RefrigerantProperties
{
    /// <summary>
    ///  The engine used to calculate Refrigerant properties
    /// </summary>
    public class FluidEngine
    {


        /// <summary>
        /// Propylene glycol solution properties, each a function of glycol percentage and fluid
        /// temperature, computed in double and returned as float.
        /// </summary>
        internal class PropyleneGlycol
        {
            /// <summary>
            /// This wrapper and the next four set which fit CalcProperties uses: each forwards its
            /// arguments unchanged to the matching _EES method, so the _HeatFlow variants only take
            /// effect if these bodies are changed.
            /// </summary>
            internal static float Density(float nPercentGly, float FluidTemp)
            {
                return Density_EES(nPercentGly, FluidTemp);
            }

            internal static float Viscosity(float nPercentGly, float FluidTemp)
            {
                return Viscosity_EES(nPercentGly, FluidTemp);
            }

            internal static float ThermalCond(float nPercentGly, float FluidTemp)
            {
                return ThermalCond_EES(nPercentGly, FluidTemp);
            }

            internal static float SpecificHeat(float nPercentGly, float FluidTemp)
            {
                return SpecificHeat_EES(nPercentGly, FluidTemp);
            }

            internal static float FreezingPoint(float nPercentGly)
            {
                return FreezingPoint_EES(nPercentGly);
            }

            /// <summary>
            /// Quartic in concentration alone; temperature plays no part. At 0 percent every term
            /// but the constant drops out, giving 31.905737, and every higher-order coefficient is
            /// negative, so for positive percentages the result falls steadily as glycol is added.
            /// </summary>
            internal static float FreezingPoint_EES(float nPercentGly)
            {
                float FreezingPoint = (float)(31.905737d - 0.566028191d * nPercentGly - 0.000358865926d * Math.Pow(nPercentGly, 2d) - 0.000198738191d * Math.Pow(nPercentGly, 3d) - 1.03934315E-06d * Math.Pow(nPercentGly, 4d));
                return FreezingPoint;
            }

            /// <summary>
            /// Cubic in concentration and in temperature, plus four cross terms up to the
            /// squared-by-squared product, evaluated in double and narrowed to float. Example: at 0
            /// percent and temperature 0 every term except 62.671 vanishes, so that is the result.
            /// </summary>
            internal static float Density_EES(float nPercentGly, float FluidTemp)
            {
                float Density = (float)(62.671d + 0.096329d * nPercentGly - 0.00054365d * Math.Pow(nPercentGly, 2d) + 8.5359E-07d * Math.Pow(nPercentGly, 3d) - 0.0033282d * FluidTemp - 4.5527E-05d * Math.Pow(FluidTemp, 2d) - 5.1538E-10d * Math.Pow(FluidTemp, 3d) - 0.00018758d * nPercentGly * FluidTemp - 1.9036E-07d * nPercentGly * Math.Pow(FluidTemp, 2d) + 2.1492E-07d * Math.Pow(nPercentGly, 2d) * FluidTemp + 2.3117E-09d * Math.Pow(nPercentGly, 2d) * Math.Pow(FluidTemp, 2d));
                return Density;
            }

            internal static float Viscosity_EES(float nPercentGly, float FluidTemp)
            {
                float Viscosity = default;
                // The fit works on the natural log of the percentage, so the input must be
                // positive. Math.Log gives negative infinity at 0 and NaN below 0, and the power
                // terms then produce NaN, which carries through Exp into the result.
                var lnGly = Math.Log(nPercentGly);
                // term1 holds the pure-temperature quartic and the pure log-concentration quartic,
                // and term2 holds the mixed temperature-by-log terms up to cubic in each. The
                // split has no effect on the value, because the two are summed before
                // exponentiation.
                var term1 = 17.52d - 0.17317d * FluidTemp + 0.00098414d * Math.Pow(FluidTemp, 2d) - 1.519E-06d * Math.Pow(FluidTemp, 3d) + 2.6747E-10d * Math.Pow(FluidTemp, 4d) - 18.434d * lnGly + 7.5836d * Math.Pow(lnGly, 2d) - 1.3367d * Math.Pow(lnGly, 3d) + 0.097091d * Math.Pow(lnGly, 4d);
                var term2 = 0.14758d * FluidTemp * lnGly - 0.046305d * FluidTemp * Math.Pow(lnGly, 2d) + 0.0043728d * FluidTemp * Math.Pow(lnGly, 3d) - 0.00088626d * Math.Pow(FluidTemp, 2d) * lnGly + 0.00028384d * Math.Pow(FluidTemp, 2d) * Math.Pow(lnGly, 2d) - 2.8438E-05d * Math.Pow(FluidTemp, 2d) * Math.Pow(lnGly, 3d) + 1.2635E-06d * Math.Pow(FluidTemp, 3d) * lnGly - 4.0373E-07d * Math.Pow(FluidTemp, 3d) * Math.Pow(lnGly, 2d) + 4.0707E-08d * Math.Pow(FluidTemp, 3d) * Math.Pow(lnGly, 3d);
                // The polynomial gives the log of the viscosity, so Exp of the sum yields the
                // viscosity itself, which is positive for any finite sum.
                var absvisc = Math.Exp(term1 + term2);
                // Fixed multiplier applied after Exp; callers only ever see the scaled value.
                var convFactor = 2.419038d;
                absvisc = absvisc * convFactor;
                Viscosity = (float)absvisc;
                return Viscosity;
            }

            /// <summary>
            /// Same term layout as Density_EES: cubic in each variable with four cross terms. At 0
            /// percent and temperature 0 it returns 0.29945.
            /// </summary>
            internal static float ThermalCond_EES(float nPercentGly, float FluidTemp)
            {
                float ThermalCond = (float)(0.29945d - 0.0026865d * nPercentGly + 1.4416E-05d * Math.Pow(nPercentGly, 2d) - 5.8351E-08d * Math.Pow(nPercentGly, 3d) + 0.00080842d * FluidTemp - 1.7722E-06d * Math.Pow(FluidTemp, 2d) + 8.2783E-11d * Math.Pow(FluidTemp, 3d) - 1.2477E-05d * nPercentGly * FluidTemp + 2.409E-08d * nPercentGly * Math.Pow(FluidTemp, 2d) + 3.6125E-08d * Math.Pow(nPercentGly, 2d) * FluidTemp - 6.0331E-11d * Math.Pow(nPercentGly, 2d) * Math.Pow(FluidTemp, 2d));
                return ThermalCond;
            }

            /// <summary>
            /// Same layout again. At 0 percent and temperature 0 the result is 0.98398, and at that
            /// temperature all concentration coefficients are negative, so adding glycol lowers the
            /// value.
            /// </summary>
            internal static float SpecificHeat_EES(float nPercentGly, float FluidTemp)
            {
                float SpecificHeat = (float)(0.98398d - 0.002219d * nPercentGly - 2.4539E-05d * Math.Pow(nPercentGly, 2d) - 2.0002E-08d * Math.Pow(nPercentGly, 3d) + 0.00013385d * FluidTemp + 8.907E-09d * Math.Pow(FluidTemp, 2d) + 2.3107E-11d * Math.Pow(FluidTemp, 3d) + 8.1042E-06d * nPercentGly * FluidTemp - 1.687E-09d * nPercentGly * Math.Pow(FluidTemp, 2d) - 9.5997E-09d * Math.Pow(nPercentGly, 2d) * FluidTemp + 2.4528E-11d * Math.Pow(nPercentGly, 2d) * Math.Pow(FluidTemp, 2d));
                return SpecificHeat;
            }

            /// <summary>
            /// Table method: finds the 10-percent bracket holding the concentration, evaluates a
            /// per-bracket curve in temperature at both bracket ends, and interpolates linearly
            /// between them. Example: 25 percent uses the 20 and 30 curves, giving f20 + (f30 -
            /// f20) / 10 * 5, the midpoint. A bracket end of 0 percent uses a separate reciprocal
            /// fit in place of the quadratic.
            /// </summary>
            internal static float Density_HeatFlow(float nPercentGly, float FluidTemp)
            {
                float Density_HeatFlow = default;
                try
                {
                    short i;
                    float c0 = default, c1 = default, c2 = default;
                    float upperLimit = default, lowerLimit = default, LowLowLimit = default, HighLowLimit = default;
                    // Scans brackets 0-10 through 60-70 with both ends inclusive. A later match
                    // overwrites an earlier one, so a boundary value such as 20 lands in the
                    // higher bracket (20-30), while 70 falls in 60-70. Below 0, above 70 or NaN,
                    // nothing matches and both limits stay 0.
                    for (i = 0; i <= 6; i++)
                    {
                        if (nPercentGly >= i * 10 & nPercentGly <= (i + 1) * 10)
                        {
                            LowLowLimit = i * 10;
                            HighLowLimit = (i + 1) * 10;
                        }
                    }

                    // Two passes: pass 0 evaluates the curve at the lower bracket end and keeps it
                    // in upperLimit, and pass 1 evaluates the upper end into the result variable,
                    // which then serves as scratch until the interpolation below.
                    for (i = 0; i <= 1; i++)
                    {
                        float density;
                        if (i == 0)
                            lowerLimit = LowLowLimit;
                        if (i == 1)
                            lowerLimit = HighLowLimit;
                        // Picks coefficients by exact float equality, which holds because the
                        // limits are only ever assigned whole multiples of 10. For an end of 0 no
                        // branch matches and c0 to c2 keep earlier values, but the 0 case below
                        // does not read them.
                        if (lowerLimit == 70.0f)
                        {
                            c0 = 67.048935f;
                            c1 = -0.015414849f;
                            c2 = -4.805163E-05f;
                        }
                        else if (lowerLimit == 60.0f)
                        {
                            c0 = 66.67848f;
                            c1 = -0.013796403f;
                            c2 = -4.884528E-05f;
                        }
                        else if (lowerLimit == 50.0f)
                        {
                            c0 = 66.233444f;
                            c1 = -0.012130016f;
                            c2 = -4.94716E-05f;
                        }
                        else if (lowerLimit == 40.0f)
                        {
                            c0 = 65.709656f;
                            c1 = -0.010527711f;
                            c2 = -4.9368133E-05f;
                        }
                        else if (lowerLimit == 30.0f)
                        {
                            c0 = 65.09475f;
                            c1 = -0.008743713f;
                            c2 = -4.9414717E-05f;
                        }
                        else if (lowerLimit == 20.0f)
                        {
                            c0 = 64.38688f;
                            c1 = -0.0069362908f;
                            c2 = -4.8789905E-05f;
                        }
                        else if (lowerLimit == 10.0f)
                        {
                            c0 = 63.57812f;
                            c1 = -0.0051555336f;
                            c2 = -4.7365895E-05f;
                        }

                        // Each bracket end above 0 uses the quadratic c0 + c1*T + c2*T^2 with the
                        // coefficients chosen above.
                        if (lowerLimit > 0.0f)
                            density = (float)(c0 + c1 * FluidTemp + c2 * Math.Pow(FluidTemp, 2));
                        else
                        {
                            // Zero-percent curve: the reciprocal of a constant plus a T squared
                            // times ln T term. At T = 0 the product 0 times negative infinity is
                            // NaN, and Math.Log of a negative T is NaN, so non-positive
                            // temperatures give NaN here rather than an exception.
                            density = (float)(1.0d / (0.015995382d + 6.5E-09d * Math.Pow(FluidTemp, 2) * (double)Math.Log(FluidTemp)));
                        }

                        if (i == 0)
                            upperLimit = density;
                        if (i == 1)
                            Density_HeatFlow = density;
                        // HighLowLimit is 0 only when no bracket matched; one pass at the 0
                        // percent curve is then enough, so the loop stops early.
                        if (HighLowLimit == 0.0f)
                        {
                            break;
                        }
                    }

                    // Out-of-range or NaN concentrations therefore return the 0 percent value with
                    // no interpolation.
                    if (HighLowLimit == 0.0f)
                        Density_HeatFlow = upperLimit;
                    else
                    {
                        // Linear in concentration over a fixed 10-point span: the weight (pct -
                        // LowLowLimit) / 10 runs from 0 at the lower end to 1 at the upper end.
                        // Example: 33 percent in bracket 30-40 gives f30 + (f40 - f30) * 0.3.
                        Density_HeatFlow = upperLimit + (Density_HeatFlow - upperLimit) / 10.0f * (nPercentGly - LowLowLimit);
                    }
                }
                catch (Exception ex)
                {
                    // Any exception is recorded in the Visual Basic runtime's Err state and then
                    // cleared, and the method returns NaN instead of throwing.
                    ProjectData.SetProjectError(ex);
                    Exception exception = ex;
                    Density_HeatFlow = float.NaN;
                    {
                        ProjectData.ClearProjectError();
                        return Density_HeatFlow;
                    }
                }

                return Density_HeatFlow;
            }

            /// <summary>
            /// Same bracket-and-interpolate scheme as Density_HeatFlow, with two coefficients per
            /// bracket end and three curve shapes chosen by that end. The interpolated value is
            /// scaled by a fixed factor before it is returned.
            /// </summary>
            internal static float Viscosity_HeatFlow(float nPercentGly, float FluidTemp)
            {
                float Viscosity_HeatFlow = default;
                try
                {
                    short i;
                    float c0 = default, c1 = default;
                    float upperLimit = default, lowerLimit = default, LowLowLimit = default, HighLowLimit = default;
                    // Bracket search is the same as in Density_HeatFlow: boundary values go to the
                    // higher bracket, and out-of-range or NaN concentrations fall back to the 0
                    // percent curve alone.
                    for (i = 0; i <= 6; i++)
                    {
                        if (nPercentGly >= i * 10 & nPercentGly <= (i + 1) * 10)
                        {
                            LowLowLimit = i * 10;
                            HighLowLimit = (i + 1) * 10;
                        }
                    }

                    for (i = 0; i <= 1; i++)
                    {
                        float viscosity;
                        if (i == 0)
                            lowerLimit = LowLowLimit;
                        if (i == 1)
                            lowerLimit = HighLowLimit;
                        if (lowerLimit == 70.0f)
                        {
                            c0 = 5.2234564f;
                            c1 = -0.0507536f;
                        }
                        else if (lowerLimit == 60.0f)
                        {
                            c0 = 4.810391f;
                            c1 = -0.04614103f;
                        }
                        else if (lowerLimit == 50.0f)
                        {
                            c0 = 4.2132983f;
                            c1 = -0.03998026f;
                        }
                        else if (lowerLimit == 40.0f)
                        {
                            c0 = 0.02461145f;
                            c1 = 0.00033474236f;
                        }
                        else if (lowerLimit == 30.0f)
                        {
                            c0 = 0.05881232f;
                            c1 = 0.0004750838f;
                        }
                        else if (lowerLimit == 20.0f)
                        {
                            c0 = 0.12593392f;
                            c1 = 0.0006724881f;
                        }
                        else if (lowerLimit == 10.0f)
                        {
                            c0 = 0.21958522f;
                            c1 = 0.0008562132f;
                        }

                        // Curve shape depends on the bracket end: 0 uses 1/(a + b*T*ln T), 10
                        // through 40 use 1/(c0 + c1*T^1.5), and 50 through 70 use Exp(c0 + c1*T).
                        // Bracket 40-50 therefore blends a reciprocal fit with an exponential one.
                        // Example: at exactly 40 percent the bracket is 40-50 with weight 0, so
                        // the result is the reciprocal 40 curve alone. Math.Pow of a negative T to
                        // 1.5 is NaN.
                        if (lowerLimit == 0.0f)
                            viscosity = (float)(1.0d / (0.21155599d + 0.0027100823d * FluidTemp * (double)Math.Log(FluidTemp)));
                        else if (lowerLimit > 0.0f & lowerLimit <= 40.0f)
                            viscosity = (float)(1.0d / (c0 + c1 * Math.Pow(FluidTemp, 1.5d)));
                        else
                        {
                            viscosity = (float)(Math.Exp(c0 + c1 * FluidTemp));
                        }

                        if (i == 0)
                            upperLimit = viscosity;
                        if (i == 1)
                            Viscosity_HeatFlow = viscosity;
                        if (HighLowLimit == 0.0f)
                        {
                            break;
                        }
                    }

                    if (HighLowLimit == 0.0f)
                        Viscosity_HeatFlow = upperLimit;
                    else
                    {
                        Viscosity_HeatFlow = upperLimit + (Viscosity_HeatFlow - upperLimit) / 10.0f * (nPercentGly - LowLowLimit);
                    }

                    // The fixed factor multiplies the interpolated value. Because the factor is
                    // constant, this gives the same number as scaling each bracket end first and
                    // then interpolating.
                    Viscosity_HeatFlow = (float)(2.4161073825503356d * Viscosity_HeatFlow);
                }
                catch (Exception ex)
                {
                    // As in Density_HeatFlow, an exception becomes a NaN return. Non-finite
                    // arithmetic, such as the log of a non-positive temperature, yields NaN
                    // without raising and so never reaches this handler.
                    ProjectData.SetProjectError(ex);
                    Exception exception = ex;
                    Viscosity_HeatFlow = float.NaN;
                    {
                        ProjectData.ClearProjectError();
                        return Viscosity_HeatFlow;
                    }
                }

                return Viscosity_HeatFlow;
            }

            /// <summary>
            /// Same scheme with quadratic-in-temperature curves for ends 10 through 70 and, at the
            /// 0 end, the reciprocal of a quintic in temperature.
            /// </summary>
            internal static float ThermalCond_HeatFlow(float nPercentGly, float FluidTemp)
            {
                float ThermalCond_HeatFlow = default;
                try
                {
                    short i;
                    float c0 = default, c1 = default, c2 = default;
                    float upperLimit = default, lowerLimit = default, LowLowLimit = default, HighLowLimit = default;
                    for (i = 0; i <= 6; i++)
                    {
                        if (nPercentGly >= i * 10 & nPercentGly <= (i + 1) * 10)
                        {
                            LowLowLimit = i * 10;
                            HighLowLimit = (i + 1) * 10;
                        }
                    }

                    for (i = 0; i <= 1; i++)
                    {
                        float thermalCond;
                        if (i == 0)
                            lowerLimit = LowLowLimit;
                        if (i == 1)
                            lowerLimit = HighLowLimit;
                        if (lowerLimit == 70.0f)
                        {
                            c0 = 0.16221572f;
                            c1 = 0.00011170472f;
                            c2 = -3.6936984E-07f;
                        }
                        else if (lowerLimit == 60.0f)
                        {
                            c0 = 0.17759147f;
                            c1 = 0.00018769232f;
                            c2 = -5.179476E-07f;
                        }
                        else if (lowerLimit == 50.0f)
                        {
                            c0 = 0.19379775f;
                            c1 = 0.00027343165f;
                            c2 = -6.9039197E-07f;
                        }
                        else if (lowerLimit == 40.0f)
                        {
                            c0 = 0.21139927f;
                            c1 = 0.00036367643f;
                            c2 = -8.711844E-07f;
                        }
                        else if (lowerLimit == 30.0f)
                        {
                            c0 = 0.23033477f;
                            c1 = 0.0004623467f;
                            c2 = -1.0696767E-06f;
                        }
                        else if (lowerLimit == 20.0f)
                        {
                            c0 = 0.25141478f;
                            c1 = 0.00056693313f;
                            c2 = -1.2759197E-06f;
                        }
                        else if (lowerLimit == 10.0f)
                        {
                            c0 = 0.27383965f;
                            c1 = 0.000686166f;
                            c2 = -1.510446E-06f;
                        }

                        // Quadratic in temperature for ends 10 through 70, the same form as in
                        // Density_HeatFlow.
                        if (lowerLimit > 0.0f)
                            thermalCond = (float)(c0 + c1 * FluidTemp + c2 * Math.Pow(FluidTemp, 2));
                        else
                        {
                            // Coefficients of the quintic denominator for the 0 percent curve.
                            // Unlike the other 0 percent curves it has no log term, so it is
                            // defined for any temperature where the denominator is nonzero.
                            float c00 = 3.4588132f;
                            float c10 = -0.014334911f;
                            float c20 = 0.00013048245f;
                            float c30 = -7.901067E-07f;
                            float c40 = 2.5444626E-09f;
                            float c50 = -3.1338872E-12f;
                            thermalCond = (float)(1.0d / (c00 + c10 * FluidTemp + c20 * Math.Pow(FluidTemp, 2) + c30 * Math.Pow(FluidTemp, 3) + c40 * Math.Pow(FluidTemp, 4) + c50 * Math.Pow(FluidTemp, 5)));
                        }

                        if (i == 0)
                            upperLimit = thermalCond;
                        if (i == 1)
                            ThermalCond_HeatFlow = thermalCond;
                        if (HighLowLimit == 0.0f)
                        {
                            break;
                        }
                    }

                    if (HighLowLimit == 0.0f)
                        ThermalCond_HeatFlow = upperLimit;
                    else
                    {
                        // Same 10-point linear interpolation as in Density_HeatFlow, with weight 0
                        // at the lower bracket end.
                        ThermalCond_HeatFlow = upperLimit + (ThermalCond_HeatFlow - upperLimit) / 10.0f * (nPercentGly - LowLowLimit);
                    }
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    Exception exception = ex;
                    ThermalCond_HeatFlow = float.NaN;
                    {
                        ProjectData.ClearProjectError();
                        return ThermalCond_HeatFlow;
                    }
                }

                return ThermalCond_HeatFlow;
            }

            /// <summary>
            /// Same scheme with straight lines in temperature for ends 10 through 70 and a constant
            /// 1 at the 0 end. Example: 5 percent gives 1 + (f10 - 1) / 10 * 5, halfway between 1
            /// and the 10 percent line at that temperature.
            /// </summary>
            internal static float SpecificHeat_HeatFlow(float nPercentGly, float FluidTemp)
            {
                float SpecificHeat_HeatFlow = default;
                try
                {
                    short i;
                    float c0 = default, c1 = default;
                    float upperLimit = default, lowerLimit = default, LowLowLimit = default, HighLowLimit = default;
                    for (i = 0; i <= 6; i++)
                    {
                        if (nPercentGly >= i * 10 & nPercentGly <= (i + 1) * 10)
                        {
                            LowLowLimit = i * 10;
                            HighLowLimit = (i + 1) * 10;
                        }
                    }

                    for (i = 0; i <= 1; i++)
                    {
                        float specificHeat;
                        if (i == 0)
                            lowerLimit = LowLowLimit;
                        if (i == 1)
                            lowerLimit = HighLowLimit;
                        if (lowerLimit == 70.0f)
                        {
                            c0 = 0.70000494f;
                            c1 = 0.00066108373f;
                        }
                        else if (lowerLimit == 60.0f)
                        {
                            c0 = 0.75810343f;
                            c1 = 0.0005862069f;
                        }
                        else if (lowerLimit == 50.0f)
                        {
                            c0 = 0.8093043f;
                            c1 = 0.00051226054f;
                        }
                        else if (lowerLimit == 40.0f)
                        {
                            c0 = 0.8548718f;
                            c1 = 0.0004388718f;
                        }
                        else if (lowerLimit == 30.0f)
                        {
                            c0 = 0.89475f;
                            c1 = 0.0003653077f;
                        }
                        else if (lowerLimit == 20.0f)
                        {
                            c0 = 0.92971915f;
                            c1 = 0.00029004348f;
                        }
                        else if (lowerLimit == 10.0f)
                        {
                            c0 = 0.9593498f;
                            c1 = 0.00021333992f;
                        }

                        // Straight line c0 + c1*T for ends 10 through 70; the 0 end below does not
                        // depend on temperature.
                        if (lowerLimit > 0.0f)
                            specificHeat = c0 + c1 * FluidTemp;
                        else
                        {
                            specificHeat = 1f;
                        }

                        if (i == 0)
                            upperLimit = specificHeat;
                        if (i == 1)
                            SpecificHeat_HeatFlow = specificHeat;
                        if (HighLowLimit == 0.0f)
                        {
                            break;
                        }
                    }

                    if (HighLowLimit == 0.0f)
                        SpecificHeat_HeatFlow = upperLimit;
                    else
                    {
                        // Interpolation as in the other _HeatFlow methods. Out-of-range
                        // concentrations skipped this branch and got exactly 1.
                        SpecificHeat_HeatFlow = upperLimit + (SpecificHeat_HeatFlow - upperLimit) / 10.0f * (nPercentGly - LowLowLimit);
                    }
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    Exception exception = ex;
                    SpecificHeat_HeatFlow = float.NaN;
                    {
                        ProjectData.ClearProjectError();
                        return SpecificHeat_HeatFlow;
                    }
                }

                return SpecificHeat_HeatFlow;
            }

            /// <summary>
            /// Fills a Refrigerant from the _EES fits through the wrappers above, narrowing the
            /// temperature to float for each call. Only concentration, temperature and pressure
            /// feed the result. Quality is fixed at 0, Pressure_a stores the pressure as given, and
            /// Pressure_g stores it minus 14.7.
            /// </summary>
            public static Refrigerant CalcProperties(Fluids Fluid, double FluidTemperature, float FluidConcPercent, double Pressure, bool bSIUnits)
            {
                Refrigerant _R = new Refrigerant();
                bool SIUnits = false;
                _R.Cp = SpecificHeat(FluidConcPercent, (float)FluidTemperature);
                _R.Density = Density(FluidConcPercent, (float)FluidTemperature);
                _R.Pressure_a = Pressure;
                _R.Pressure_g = Pressure - 14.7d;
                _R.Quality = 0d;
                _R.Temperature = FluidTemperature;
                _R.ThermalConductivity = ThermalCond(FluidConcPercent, (float)FluidTemperature);
                _R.Viscosity = Viscosity(FluidConcPercent, (float)FluidTemperature);
                _R.FreezingPoint = FreezingPoint(FluidConcPercent);
                return _R;
            }
        }

        /// <summary>
        /// R410A properties from polynomial fits in saturation temperature and actual temperature,
        /// or in pressure, with separate liquid and vapor fits. Every fit that takes a saturation
        /// temperature clamps it to at most 155 before evaluating, while the other argument is used
        /// as given.
        /// </summary>
        public class R410A
        {
            /// <summary>
            /// Quality greater than 0 selects the vapor fit; 0 or any negative value selects the
            /// liquid fit. Density, Tsat and Psat dispatch the same way.
            /// </summary>
            public static double Enthalpy(double Tsat, double Tactual, short Quality)
            {
                if (!(Quality > 0))
                {
                    return Enthalpy_Liquid(Tsat, Tactual);
                }
                else
                {
                    return Enthalpy_Vapor(Tsat, Tactual);
                }
            }

            /// <summary>
            /// Polynomial with terms up to the fifth power in each temperature and cross terms up
            /// to fourth by fourth. The clamp caps only the saturation argument, so any Tsat above
            /// 155 evaluates exactly as 155, while Tactual still varies freely.
            /// </summary>
            public static double Enthalpy_Vapor(double Tsat, double Tactual)
            {
                double value = double.NaN;
                if (Tsat > 155.0d)
                    Tsat = 155.0d;
                value = 117.495309d + -0.0510369579d * Tsat + -0.00300513351d * Math.Pow(Tsat, 2d) + -2.95196048E-05d * Math.Pow(Tsat, 3d) + -2.16959721E-07d * Math.Pow(Tsat, 4d) + -7.86266918E-09d * Math.Pow(Tsat, 5d) + 0.263243654d * Tactual + -0.000114895297d * Math.Pow(Tactual, 2d) + -1.63539482E-06d * Math.Pow(Tactual, 3d) + -7.88373321E-08d * Math.Pow(Tactual, 4d) + 9.43698201E-10d * Math.Pow(Tactual, 5d) + -0.00340001845d * Tsat * Tactual + 2.30278215E-05d * Tsat * Math.Pow(Tactual, 2d) + 6.12655355E-07d * Tsat * Math.Pow(Tactual, 3d) + -7.80721499E-09d * Tsat * Math.Pow(Tactual, 4d) + 0.000172007639d * Math.Pow(Tsat, 2d) * Tactual + -3.08287707E-06d * Math.Pow(Tsat, 2d) * Math.Pow(Tactual, 2d) + 2.79197132E-08d * Math.Pow(Tsat, 2d) * Math.Pow(Tactual, 3d) + -2.19354661E-12d * Math.Pow(Tsat, 2d) * Math.Pow(Tactual, 4d) + 2.72413082E-07d * Math.Pow(Tsat, 3d) * Tactual + -1.64639133E-08d * Math.Pow(Tsat, 3d) * Math.Pow(Tactual, 2d) + -7.61706144E-11d * Math.Pow(Tsat, 3d) * Math.Pow(Tactual, 3d) + 8.914858E-14d * Math.Pow(Tsat, 3d) * Math.Pow(Tactual, 4d) + 2.53547313E-08d * Math.Pow(Tsat, 4d) * Tactual + -3.42773149E-11d * Math.Pow(Tsat, 4d) * Math.Pow(Tactual, 2d) + 2.10443714E-13d * Math.Pow(Tsat, 4d) * Math.Pow(Tactual, 3d) + -3.1979503E-16d * Math.Pow(Tsat, 4d) * Math.Pow(Tactual, 4d);
                return value;
            }

            /// <summary>
            /// Liquid counterpart: up to fourth power in Tsat and in Tactual, with cross terms up
            /// to cubic by cubic, and the same clamp on Tsat.
            /// </summary>
            public static double Enthalpy_Liquid(double Tsat, double Tactual)
            {
                double value = double.NaN;
                if (Tsat > 155.0d)
                    Tsat = 155.0d;
                value = 14.6990478d + -0.0991655535d * Tsat + 0.00296788534d * Math.Pow(Tsat, 2d) + -3.60899675E-05d * Math.Pow(Tsat, 3d) + 4.74301407E-07d * Math.Pow(Tsat, 4d) + 0.335036007d * Tactual + -7.94343594E-06d * Math.Pow(Tactual, 2d) + 1.99087857E-05d * Math.Pow(Tactual, 3d) + 1.02083375E-06d * Math.Pow(Tactual, 4d) + 0.00191089796d * Tsat * Tactual + -4.65056594E-05d * Tsat * Math.Pow(Tactual, 2d) + -3.44951537E-06d * Tsat * Math.Pow(Tactual, 3d) + -3.01863003E-05d * Math.Pow(Tsat, 2d) * Tactual + 4.62629373E-06d * Math.Pow(Tsat, 2d) * Math.Pow(Tactual, 2d) + -3.1784635E-10d * Math.Pow(Tsat, 2d) * Math.Pow(Tactual, 3d) + -1.64465586E-06d * Math.Pow(Tsat, 3d) * Tactual + -5.47985791E-09d * Math.Pow(Tsat, 3d) * Math.Pow(Tactual, 2d) + 1.35036853E-11d * Math.Pow(Tsat, 3d) * Math.Pow(Tactual, 3d);
                return value;
            }

            /// <summary>
            /// Passes both temperatures to the liquid or vapor density fit chosen by the quality
            /// flag.
            /// </summary>
            public static double Density(double Tsat, double Tactual, short Quality)
            {
                if (!(Quality > 0))
                {
                    return Density_Liquid(Tsat, Tactual);
                }
                else
                {
                    return Density_Vapor(Tsat, Tactual);
                }
            }

            /// <summary>
            /// Terms up to the sixth power in each temperature and cross terms up to fifth by
            /// fifth. At Tsat and Tactual of 0 only the constant -3.02632656 remains.
            /// </summary>
            public static double Density_Vapor(double Tsat, double Tactual)
            {
                double value = double.NaN;
                if (Tsat > 155.0d)
                    Tsat = 155.0d;
                value = -3.02632656d + 0.571265749d * Tsat + -0.0268508984d * Math.Pow(Tsat, 2d) + 0.000532086591d * Math.Pow(Tsat, 3d) + -2.74002784E-06d * Math.Pow(Tsat, 4d) + 5.64488444E-09d * Math.Pow(Tsat, 5d) + 1.79822141E-10d * Math.Pow(Tsat, 6d) + 0.0874877493d * Tactual + 1.55647427E-05d * Math.Pow(Tactual, 2d) + 3.13017016E-06d * Math.Pow(Tactual, 3d) + -4.43202138E-08d * Math.Pow(Tactual, 4d) + -1.79274452E-09d * Math.Pow(Tactual, 5d) + 1.80593886E-11d * Math.Pow(Tactual, 6d) + -0.0137592985d * Tsat * Tactual + -3.06190232E-05d * Tsat * Math.Pow(Tactual, 2d) + 9.7237738E-07d * Tsat * Math.Pow(Tactual, 3d) + 1.29533889E-08d * Tsat * Math.Pow(Tactual, 4d) + -1.67515645E-10d * Tsat * Math.Pow(Tactual, 5d) + 0.000899587238d * Math.Pow(Tsat, 2d) * Tactual + -3.2098555E-06d * Math.Pow(Tsat, 2d) * Math.Pow(Tactual, 2d) + -8.42462477E-08d * Math.Pow(Tsat, 2d) * Math.Pow(Tactual, 3d) + 8.41187204E-10d * Math.Pow(Tsat, 2d) * Math.Pow(Tactual, 4d) + -2.8984202E-13d * Math.Pow(Tsat, 2d) * Math.Pow(Tactual, 5d) + -2.39014378E-05d * Math.Pow(Tsat, 3d) * Tactual + 2.79940968E-07d * Math.Pow(Tsat, 3d) * Math.Pow(Tactual, 2d) + -1.50546089E-09d * Math.Pow(Tsat, 3d) * Math.Pow(Tactual, 3d) + -1.95311189E-12d * Math.Pow(Tsat, 3d) * Math.Pow(Tactual, 4d) + 4.72924683E-15d * Math.Pow(Tsat, 3d) * Math.Pow(Tactual, 5d) + 1.61201198E-07d * Math.Pow(Tsat, 4d) * Tactual + -1.35290492E-09d * Math.Pow(Tsat, 4d) * Math.Pow(Tactual, 2d) + 1.1191125E-11d * Math.Pow(Tsat, 4d) * Math.Pow(Tactual, 3d) + -1.34323397E-14d * Math.Pow(Tsat, 4d) * Math.Pow(Tactual, 4d) + -6.55207774E-18d * Math.Pow(Tsat, 4d) * Math.Pow(Tactual, 5d) + -1.07780045E-09d * Math.Pow(Tsat, 5d) * Tactual + 6.75971736E-12d * Math.Pow(Tsat, 5d) * Math.Pow(Tactual, 2d) + -3.91046122E-14d * Math.Pow(Tsat, 5d) * Math.Pow(Tactual, 3d) + 8.34944018E-17d * Math.Pow(Tsat, 5d) * Math.Pow(Tactual, 4d) + -4.81532687E-20d * Math.Pow(Tsat, 5d) * Math.Pow(Tactual, 5d);
                return value;
            }

            /// <summary>
            /// Liquid density: up to fifth power in each temperature and cross terms up to fourth
            /// by fourth. At both temperatures 0 it returns 76.5089593.
            /// </summary>
            public static double Density_Liquid(double Tsat, double Tactual)
            {
                double value = double.NaN;
                if (Tsat > 155.0d)
                    Tsat = 155.0d;
                value = 76.5089593d + 0.166979561d * Tsat + -0.00756952732d * Math.Pow(Tsat, 2d) + 0.000147098095d * Math.Pow(Tsat, 3d) + -1.47291783E-06d * Math.Pow(Tsat, 4d) + 1.50797587E-08d * Math.Pow(Tsat, 5d) + -0.116087933d * Tactual + -0.000467315851d * Math.Pow(Tactual, 2d) + 9.16843585E-06d * Math.Pow(Tactual, 3d) + -1.1245492E-06d * Math.Pow(Tactual, 4d) + -3.29797378E-08d * Math.Pow(Tactual, 5d) + -0.00242285027d * Tsat * Tactual + 2.16805049E-05d * Tsat * Math.Pow(Tactual, 2d) + 2.97629172E-06d * Tsat * Math.Pow(Tactual, 3d) + 1.47478712E-07d * Tsat * Math.Pow(Tactual, 4d) + 0.000138483784d * Math.Pow(Tsat, 2d) * Tactual + -5.07093146E-06d * Math.Pow(Tsat, 2d) * Math.Pow(Tactual, 2d) + -2.4202827E-07d * Math.Pow(Tsat, 2d) * Math.Pow(Tactual, 3d) + -5.00611525E-11d * Math.Pow(Tsat, 2d) * Math.Pow(Tactual, 4d) + -1.17030153E-06d * Math.Pow(Tsat, 3d) * Tactual + 2.40060824E-07d * Math.Pow(Tsat, 3d) * Math.Pow(Tactual, 2d) + -1.03098046E-10d * Math.Pow(Tsat, 3d) * Math.Pow(Tactual, 3d) + 3.15337625E-13d * Math.Pow(Tsat, 3d) * Math.Pow(Tactual, 4d) + -6.08730024E-08d * Math.Pow(Tsat, 4d) * Tactual + -3.05825671E-10d * Math.Pow(Tsat, 4d) * Math.Pow(Tactual, 2d) + 1.43147483E-12d * Math.Pow(Tsat, 4d) * Math.Pow(Tactual, 3d) + -2.83323348E-15d * Math.Pow(Tsat, 4d) * Math.Pow(Tactual, 4d);
                return value;
            }

            /// <summary>
            /// Maps a saturation pressure to a temperature with the liquid or vapor curve. Pressure
            /// is not clamped, unlike the temperature inputs of the other fits.
            /// </summary>
            public static double Tsat(double Psat, short Quality)
            {
                if (!(Quality > 0))
                {
                    return Tsat_Liquid(Psat);
                }
                else
                {
                    return Tsat_Vapor(Psat);
                }
            }

            /// <summary>
            /// Sixth-degree polynomial in pressure; at 0 it returns -53.4822342.
            /// </summary>
            public static double Tsat_Liquid(double Psat)
            {
                double value = double.NaN;
                value = -53.4822342d + 1.09117728d * Psat + -0.00416659725d * Math.Pow(Psat, 2d) + 1.16734332E-05d * Math.Pow(Psat, 3d) + -1.98420674E-08d * Math.Pow(Psat, 4d) + 1.82579022E-11d * Math.Pow(Psat, 5d) + -6.95539645E-15d * Math.Pow(Psat, 6d);
                return value;
            }

            /// <summary>
            /// Quartic in pressure, separate from the liquid curve, so the two can give different
            /// temperatures for the same pressure. CalcProperties uses both in its
            /// temperature-and-pressure case.
            /// </summary>
            public static double Tsat_Vapor(double Psat)
            {
                double value = double.NaN;
                value = -39.0988648d + 0.783914047d * Psat + -0.00170666862d * Math.Pow(Psat, 2d) + 2.21918079E-06d * Math.Pow(Psat, 3d) + -1.15291843E-09d * Math.Pow(Psat, 4d);
                return value;
            }

            /// <summary>
            /// Picks the liquid or vapor saturation-pressure curve by the quality flag; both clamp
            /// the temperature first.
            /// </summary>
            public static double Psat(double Tsat, short Quality)
            {
                if (!(Quality > 0))
                {
                    return Psat_Liquid(Tsat);
                }
                else
                {
                    return Psat_Vapor(Tsat);
                }
            }

            /// <summary>
            /// Quintic in saturation temperature; at 0 it gives 63.3201576.
            /// </summary>
            public static double Psat_Liquid(double Tsat)
            {
                double value = double.NaN;
                if (Tsat > 155.0d)
                    Tsat = 155.0d;
                value = 63.3201576d + 1.27209704d * Tsat + 0.010589017d * Math.Pow(Tsat, 2d) + 2.70322377E-05d * Math.Pow(Tsat, 3d) + 8.88785567E-08d * Math.Pow(Tsat, 4d) + -3.00589888E-11d * Math.Pow(Tsat, 5d);
                return value;
            }

            /// <summary>
            /// Quartic in saturation temperature; at 0 it gives 63.1899348, close to but not equal
            /// to the liquid curve.
            /// </summary>
            public static double Psat_Vapor(double Tsat)
            {
                double value = double.NaN;
                if (Tsat > 155.0d)
                    Tsat = 155.0d;
                value = 63.1899348d + 1.26478595d * Tsat + 0.0106204228d * Math.Pow(Tsat, 2d) + 2.65149938E-05d * Math.Pow(Tsat, 3d) + 8.70452333E-08d * Math.Pow(Tsat, 4d);
                return value;
            }

            /// <summary>
            /// Terms up to fourth power in each temperature with cross terms up to cubic by cubic.
            /// There is no dispatcher by quality for viscosity, and CalcProperties does not call
            /// it.
            /// </summary>
            public static double Viscosity_Vapor(double Tsat, double Tactual)
            {
                double value = double.NaN;
                if (Tsat > 155.0d)
                    Tsat = 155.0d;
                value = 0.0278453048d + -0.000148133414d * Tsat + 5.74903647E-06d * Math.Pow(Tsat, 2d) + -2.27402982E-08d * Math.Pow(Tsat, 3d) + 8.78410981E-10d * Math.Pow(Tsat, 4d) + 9.75758542E-05d * Tactual + -3.08166385E-07d * Math.Pow(Tactual, 2d) + -1.32661735E-08d * Math.Pow(Tactual, 3d) + 1.75063131E-10d * Math.Pow(Tactual, 4d) + -1.12800203E-06d * Tsat * Tactual + 7.9096546E-08d * Tsat * Math.Pow(Tactual, 2d) + -1.07585905E-09d * Tsat * Math.Pow(Tactual, 3d) + -1.03182944E-07d * Math.Pow(Tsat, 2d) * Tactual + 2.06931416E-09d * Math.Pow(Tsat, 2d) * Math.Pow(Tactual, 2d) + 7.70159886E-13d * Math.Pow(Tsat, 2d) * Math.Pow(Tactual, 3d) + -1.67511458E-09d * Math.Pow(Tsat, 3d) * Tactual + -1.460089E-12d * Math.Pow(Tsat, 3d) * Math.Pow(Tactual, 2d) + 1.04501031E-16d * Math.Pow(Tsat, 3d) * Math.Pow(Tactual, 3d);
                return value;
            }

            /// <summary>
            /// Liquid viscosity: cubic in Tsat and in Tactual, with cross terms up to squared by
            /// squared.
            /// </summary>
            public static double Viscosity_Liquid(double Tsat, double Tactual)
            {
                double value = double.NaN;
                if (Tsat > 155.0d)
                    Tsat = 155.0d;
                value = 0.510440233d + 0.000103891765d * Tsat + -1.6953243E-06d * Math.Pow(Tsat, 2d) + 1.83608868E-08d * Math.Pow(Tsat, 3d) + -0.00355646463d * Tactual + 9.70549817E-06d * Math.Pow(Tactual, 2d) + -6.30937458E-08d * Math.Pow(Tactual, 3d) + -1.99117413E-06d * Tsat * Tactual + 1.26422012E-07d * Tsat * Math.Pow(Tactual, 2d) + -4.35059854E-08d * Math.Pow(Tsat, 2d) * Tactual + -2.06416329E-10d * Math.Pow(Tsat, 2d) * Math.Pow(Tactual, 2d);
                return value;
            }

            /// <summary>
            /// Returns a temperature from saturation temperature and vapor enthalpy using its own
            /// polynomial, up to quartic in each input. It is not derived by solving
            /// Enthalpy_Vapor, so feeding one method's output into the other need not give back the
            /// starting value exactly.
            /// </summary>
            public static double Temp_Vapor(double Tsat, double Enthalpy_Vapor)
            {
                double value = double.NaN;
                if (Tsat > 155.0d)
                    Tsat = 155.0d;
                value = -892.304572d + 8.79197623d * Tsat + -0.0252094948d * Math.Pow(Tsat, 2d) + -0.000107016761d * Math.Pow(Tsat, 3d) + 2.3833801E-10d * Math.Pow(Tsat, 4d) + 21.5382837d * Enthalpy_Vapor + -0.261842728d * Math.Pow(Enthalpy_Vapor, 2d) + 0.00165290249d * Math.Pow(Enthalpy_Vapor, 3d) + -3.71744375E-06d * Math.Pow(Enthalpy_Vapor, 4d) + -0.128769545d * Tsat * Enthalpy_Vapor + 0.000597740048d * Tsat * Math.Pow(Enthalpy_Vapor, 2d) + -8.04551682E-07d * Tsat * Math.Pow(Enthalpy_Vapor, 3d) + 0.000726537181d * Math.Pow(Tsat, 2d) * Enthalpy_Vapor + -5.77512553E-06d * Math.Pow(Tsat, 2d) * Math.Pow(Enthalpy_Vapor, 2d) + 1.4235611E-08d * Math.Pow(Tsat, 2d) * Math.Pow(Enthalpy_Vapor, 3d) + 1.47160387E-06d * Math.Pow(Tsat, 3d) * Enthalpy_Vapor + -5.5656427E-09d * Math.Pow(Tsat, 3d) * Math.Pow(Enthalpy_Vapor, 2d) + 3.74045389E-12d * Math.Pow(Tsat, 3d) * Math.Pow(Enthalpy_Vapor, 3d);
                return value;
            }

            /// <summary>
            /// Takes any subset of inputs, with NaN meaning "not given", and tests input pairs in a
            /// fixed order. The first pair present decides how saturation temperature, pressure and
            /// quality are derived, so any inputs beyond that pair are ignored or overwritten.
            /// Pairs that are tested but not implemented throw NotSupportedException.
            /// </summary>
            public static Refrigerant CalcProperties(double RefTemp = double.NaN, double Pressure = double.NaN, double RefSatTemp = double.NaN, double RefQuality = double.NaN, double RefEnthalpy = double.NaN, bool bSIUnits = false)
            {
                Refrigerant _R = new Refrigerant();
                bool SIUnits = false;
                // Temperature plus saturation temperature: quality is 0 (liquid) when the fluid is
                // colder than saturation and 1 otherwise, including at equality. The pressure then
                // comes from the Psat curve for that phase.
                if (!double.IsNaN(RefTemp) & !double.IsNaN(RefSatTemp))
                {
                    if (RefTemp < RefSatTemp)
                        RefQuality = 0.0d;
                    else
                    {
                        RefQuality = 1.0d;
                    }

                    // Math.Round followed by a checked cast turns the 0.0 or 1.0 quality into the
                    // short flag the dispatchers expect.
                    Pressure = Psat(RefSatTemp, checked((short)Math.Round(RefQuality)));
                }
                else if (!double.IsNaN(RefTemp) & !double.IsNaN(Pressure))
                {
                    // Temperature plus pressure: the liquid curve decides the phase. Only when
                    // RefTemp is at or above that temperature is the saturation temperature
                    // recomputed from the vapor curve, so the phase test always compares against
                    // the liquid value.
                    RefSatTemp = Tsat_Liquid(Pressure);
                    if (RefTemp < RefSatTemp)
                        RefQuality = 0.0d;
                    else
                    {
                        RefQuality = 1.0d;
                        RefSatTemp = Tsat_Vapor(Pressure);
                    }
                }
                else if (!double.IsNaN(RefTemp) & !double.IsNaN(RefQuality))
                {
                    // Temperature plus quality: the state is treated as saturated at RefTemp.
                    // Quality is rounded to choose the curve: 0.7 rounds to 1 (vapor), and 0.5
                    // rounds to 0 because Math.Round rounds half to even by default.
                    RefSatTemp = RefTemp;
                    Pressure = Psat(RefSatTemp, checked((short)Math.Round(RefQuality)));
                }
                else if (!double.IsNaN(RefTemp) & !double.IsNaN(RefEnthalpy))
                {
                    throw new NotSupportedException();
                }
                else if (!double.IsNaN(RefSatTemp) & !double.IsNaN(Pressure))
                {
                    throw new NotSupportedException();
                }
                else if (!double.IsNaN(RefSatTemp) & !double.IsNaN(RefQuality))
                {
                    throw new NotSupportedException();
                }
                else if (!double.IsNaN(RefSatTemp) & !double.IsNaN(RefEnthalpy))
                {
                    throw new NotSupportedException();
                }
                else if (!double.IsNaN(Pressure) & !double.IsNaN(RefQuality))
                {
                    // Pressure plus quality: the state is saturated, so the actual temperature is
                    // set equal to the saturation temperature from the chosen curve.
                    RefSatTemp = Tsat(Pressure, checked((short)Math.Round(RefQuality)));
                    RefTemp = RefSatTemp;
                }
                else if (!double.IsNaN(Pressure) & !double.IsNaN(RefEnthalpy))
                {
                    throw new NotSupportedException();
                }
                else if (!double.IsNaN(RefQuality))
                {
                    // Quality without a usable partner is rejected with a general Exception. If no
                    // branch matched at all, for example when only RefTemp or only Pressure is
                    // given, RefQuality is still NaN and the checked casts below throw
                    // OverflowException.
                    throw new Exception(" Not enough Information");
                }

                // Density and enthalpy use the liquid or vapor fit chosen by the rounded quality.
                // This method does not assign viscosity, Cp, thermal conductivity or freezing
                // point.
                _R.Density = Density(RefSatTemp, RefTemp, checked((short)Math.Round(RefQuality)));
                _R.Enthalpy = Enthalpy(RefSatTemp, RefTemp, checked((short)Math.Round(RefQuality)));
                _R.Pressure_a = Pressure;
                _R.Pressure_g = Pressure - 14.7d;
                // CalcFluidProp reads the temperature of a pressure-and-quality result as the
                // saturation temperature.
                _R.Temperature = RefTemp;
                // Stores the quality as supplied or derived, not rounded, even though the fits
                // above used its rounded form.
                _R.Quality = RefQuality;
                return _R;
            }
        }

        /// <summary>
        /// Pure-water properties as polynomials in temperature alone. The fits are private, so
        /// within this class they are reached only through CalcProperties.
        /// </summary>
        internal class Water
        {
            /// <summary>
            /// Cubic in temperature; at 0 it gives 63.03.
            /// </summary>
            static double Density(double Temperature)
            {
                double Density = 63.03d + -0.0077507d * Temperature + -1.5867E-05d * Math.Pow(Temperature, 2d) + -9.1558E-08d * Math.Pow(Temperature, 3d);
                return Density;
            }

            /// <summary>
            /// Quartic in temperature; at 0 it gives 0.31482.
            /// </summary>
            static double Conductivity(double Temperature)
            {
                double Conductivity = 0.31482d + 0.00027844d * Temperature + 4.8782E-06d * Math.Pow(Temperature, 2d) + -3.5923E-08d * Math.Pow(Temperature, 3d) + 7.1037E-11d * Math.Pow(Temperature, 4d);
                return Conductivity;
            }

            /// <summary>
            /// Quartic in temperature; at 0 it gives 1.0238.
            /// </summary>
            static double Cp(double Temperature)
            {
                double Cp = 1.0238d + -0.00075917d * Temperature + 7.5762E-06d * Math.Pow(Temperature, 2d) + -3.2186E-08d * Math.Pow(Temperature, 3d) + 5.478E-11d * Math.Pow(Temperature, 4d);
                return Cp;
            }

            /// <summary>
            /// Quartic in temperature; at 0 it gives 7.4706.
            /// </summary>
            static double Viscosity(double Temperature)
            {
                double Viscosity = 7.4706d + -0.1343d * Temperature + 0.0012066d * Math.Pow(Temperature, 2d) + -5.4168E-06d * Math.Pow(Temperature, 3d) + 9.5705E-09d * Math.Pow(Temperature, 4d);
                return Viscosity;
            }

            /// <summary>
            /// Same output shape as the glycol CalcProperties, but Fluid, FluidConcPercent and
            /// bSIUnits do not affect any value. Temperature stays double throughout, and
            /// Pressure_g is again the given pressure minus 14.7.
            /// </summary>
            public static Refrigerant CalcProperties(Fluids Fluid, double FluidTemperature, float FluidConcPercent, double Pressure, bool bSIUnits)
            {
                Refrigerant _R = new Refrigerant();
                bool SIUnits = false;
                _R.Cp = Cp(FluidTemperature);
                _R.Density = Density(FluidTemperature);
                _R.Pressure_a = Pressure;
                _R.Pressure_g = Pressure - 14.7d;
                _R.Quality = 0d;
                _R.Temperature = FluidTemperature;
                _R.ThermalConductivity = Conductivity(FluidTemperature);
                _R.Viscosity = Viscosity(FluidTemperature);
                // Freezing point is the constant 32 rather than a fit, whatever the temperature or
                // pressure.
                _R.FreezingPoint = 32d;
                return _R;
            }
        }
    }
}
