/*
 * Holds curve-fit correlations for R454B vapor properties, mostly polynomials in one or two state
 * variables, and exposes them through GetEngine as delegates on a VaporEngine. Most property
 * methods take pressure and temperature. The saturation methods take a single variable, and the
 * inverse methods take a pair such as pressure with entropy or enthalpy. The methods share no
 * state, so they can be called in any order. CalculatePrandtlNumber combines three of the others
 * at one state, and the saturated engine reaches all of them through GetEngine to blend with the
 * liquid results.
 */
using QUANOTO.Platform.Domain.Enum;
using System;

namespace QUANOTO.Platform.Calculation.Fluid;
using Math = System.Math;

internal class EesR454BVaporEngine
{
    /// <summary>
    /// Internal, so other classes in the assembly can read it without building an engine.
    /// </summary>
    internal const double PressureCritical_psia = 763.9060161;

    /// <summary>
    /// Builds a new VaporEngine on each call, and every delegate points at a static method below,
    /// so engines from separate calls behave identically. CalculateSpecificVolume is left null, so
    /// a caller must check it before invoking it.
    /// </summary>
    public static IVaporEngine GetEngine()
    {
        return new VaporEngine
        {
            CalculateConductivity = CalculateConductivity,
            CalculateDensity = CalculateDensity,
            CalculateEnthalpy = CalculateEnthalpy,
            CalculateEntropy = CalculateEntropy,
            CalculatePrandtl = CalculatePrandtlNumber,
            CalculateCriticalPressure = CriticalPressure,
            CalculatePressure = CalculatePressure,
            CalculateSpecificHeat = CalculateSpecificHeat,
            CalculateSpecificVolume = null,
            CalculateViscosity = CalculateDynamicVisocity,
            CalculateSaturationTemperature = CalculateSaturationTemperatureFromPressure,
            CalculateTemperatureFromPressureAndEntropy = CalculateTemperatureFromPressureAndEntropy,
            CalculateTemperatureFromPressureAndEnthalpy = CalculateTemperatureFromPressureAndEnthalpy,
            CalculatePressureFromTemperatureAndEnthalpy = CalculatePressureFromTemperatureAndEnthalpy,
            CalculateSurfaceTension = CalculateSurfaceTension,
            EngineType = FluidEngineType.Ees,
            FluidType = FluidType.R454B,
            FluidState = FluidState.Vapor,
        };
    }

    /// <summary>
    /// Cross polynomial in pressure and temperature. Each variable appears alone up to the fourth
    /// power, and the cross terms go up to p³t³. With both inputs at 0 it returns the constant
    /// 0.0057168753. It also supplies the divisor in CalculatePrandtlNumber, so a zero here makes
    /// that ratio non-finite.
    /// </summary>
    internal static double CalculateConductivity(double pressure, double temperature)
    {
        return 0.0057168753 + 0.000010904122 * pressure - 0.0000000086942104 * pressure * pressure +
               0.00000000011342685 * pressure * pressure * pressure +
               0.000000000000051133445 * pressure * pressure * pressure * pressure +
               0.000025125964 * temperature + 0.000000082695422 * temperature * temperature -
               0.00000000089500914 * temperature * temperature * temperature +
               0.0000000000026159202 * temperature * temperature * temperature * temperature -
               0.00000013687682 * pressure * temperature + 0.0000000011987331 * pressure * temperature * temperature -
               0.0000000000040211637 * pressure * temperature * temperature * temperature -
               0.000000000076632578 * pressure * pressure * temperature +
               0.0000000000011190842 * pressure * pressure * temperature * temperature +
               0.0000000000000010252919 * pressure * pressure * temperature * temperature * temperature -
               0.0000000000012746708 * pressure * pressure * pressure * temperature +
               0.0000000000000025420138 * pressure * pressure * pressure * temperature * temperature -
               0.0000000000000000027775006 * pressure * pressure * pressure * temperature * temperature * temperature;
    }

    /// <summary>
    /// Sixth-degree polynomial in saturation temperature. At 0 it gives 57.3. At 10 the terms add
    /// to about 57.3 + 11.8 + 0.927 + 0.033 ≈ 70.06, and the higher powers contribute under 0.001.
    /// </summary>
    internal static double CalculatePressure(double saturationTemperature)
    {
        return 57.3 +
               1.18 * saturationTemperature +
               0.00927 * saturationTemperature * saturationTemperature +
               0.0000329 * saturationTemperature * saturationTemperature * saturationTemperature +
               0.0000000851 * saturationTemperature * saturationTemperature * saturationTemperature * saturationTemperature -
               0.000000000746 * saturationTemperature * saturationTemperature * saturationTemperature * saturationTemperature * saturationTemperature +
               0.00000000000349 * saturationTemperature * saturationTemperature * saturationTemperature * saturationTemperature * saturationTemperature * saturationTemperature;
    }

    /// <summary>
    /// Sums a sixth-degree polynomial in pressure and a sixth-degree polynomial in its reciprocal,
    /// so the reciprocal terms dominate at low pressures. A pressure of 0 makes the reciprocal
    /// infinite, and the infinite terms of opposite sign leave a result that is not a finite
    /// number. Negative pressures flip the sign of the odd reciprocal terms.
    /// </summary>
    internal static double CalculateSaturationTemperatureFromPressure(double pressure)
    {
        // For pressure 100 the reciprocal is 0.01, so the 4557.9568 term contributes -45.58.
        var reciprocalPressure = 1 / pressure;

        return 23.763406 +
               0.44160069 * pressure -
               0.00075523415 * pressure * pressure +
               0.0000012364830 * pressure * pressure * pressure -
               0.0000000014596584 * pressure * pressure * pressure * pressure +
               0.0000000000010372063 * pressure * pressure * pressure * pressure * pressure -
               3.3192932E-16 * pressure * pressure * pressure * pressure * pressure * pressure -
               4557.9568 * reciprocalPressure +
               172661 * reciprocalPressure * reciprocalPressure -
               5272315.7 * reciprocalPressure * reciprocalPressure * reciprocalPressure +
               108836550 * reciprocalPressure * reciprocalPressure * reciprocalPressure * reciprocalPressure -
               1314937400 * reciprocalPressure * reciprocalPressure * reciprocalPressure * reciprocalPressure * reciprocalPressure +
               6947107000 * reciprocalPressure * reciprocalPressure * reciprocalPressure * reciprocalPressure * reciprocalPressure * reciprocalPressure;
    }

    /// <summary>
    /// Pressure and temperature each go up to the third power alone, with cross terms up to p²t².
    /// At 0,0 it returns 0.022519561.
    /// </summary>
    internal static double CalculateDynamicVisocity(double pressure, double temperature)
    {
        return 0.022519561 + 0.00000031830406 * pressure +
               0.0000000014464463 * pressure * pressure +
               0.0000000000010146292 * pressure * pressure * pressure +
               0.000053205977 * temperature -
               0.0000000017851356 * (temperature * temperature) -
               0.000000000017174106 * (temperature * temperature * temperature) -
               0.0000000038460923 * pressure * temperature +
               0.000000000020621486 * pressure * temperature * temperature -
               0.000000000011484186 * pressure * pressure * temperature +
               0.0000000000000048953584 * pressure * pressure * temperature * temperature;
    }

    /// <summary>
    /// Evaluates a polynomial in pressure and temperature and returns its exponential, so the
    /// result is positive whenever the exponent is finite. At 0,0 it is exp(-1.7162656) ≈ 0.180. A
    /// very large exponent overflows to positive infinity rather than throwing.
    /// </summary>
    internal static double CalculateSpecificHeat(double pressure, double temperature)
    {
        return Math.Exp(-1.7162656 + 0.0022623966 * pressure +
            0.00000024732233 * pressure * pressure +
            0.000000039105046 * pressure * pressure * pressure -
            0.00000000028704214 * pressure * pressure * pressure * pressure +
            6.039021E-13 * pressure * pressure * pressure * pressure * pressure +
            1.8909229E-17 * pressure * pressure * pressure * pressure * pressure * pressure +
            0.0017037365 * temperature - 0.0000041067497 * temperature * temperature -
            0.000000022775377 * temperature * temperature * temperature +
            0.00000000073147632 * temperature * temperature * temperature * temperature -
            4.5825256E-12 * temperature * temperature * temperature * temperature * temperature +
            9.1165716E-15 * temperature * temperature * temperature * temperature * temperature * temperature -
            0.000020204553 * pressure * temperature + 0.00000024142298 * pressure * temperature * temperature -
            0.0000000025906915 * pressure * temperature * temperature * temperature +
            1.3052358E-11 * pressure * temperature * temperature * temperature * temperature -
            2.4682122E-14 * pressure * temperature * temperature * temperature * temperature * temperature -
            0.00000012185219 * pressure * pressure * temperature +
            0.0000000012055284 * pressure * pressure * temperature * temperature -
            1.8093908E-12 * pressure * pressure * temperature * temperature * temperature -
            1.3187784E-14 * pressure * pressure * temperature * temperature * temperature * temperature +
            4.657387E-17 * pressure * pressure * temperature * temperature * temperature * temperature * temperature +
            4.2228735E-10 * pressure * pressure * pressure * temperature -
            9.0633798E-12 * pressure * pressure * pressure * temperature * temperature +
            4.0472216E-14 * pressure * pressure * pressure * temperature * temperature * temperature -
            6.0096011E-17 * pressure * pressure * pressure * temperature * temperature * temperature * temperature -
            1.0855862E-20 * pressure * pressure * pressure * temperature * temperature * temperature * temperature * temperature +
            2.2428733E-12 * pressure * pressure * pressure * pressure * temperature +
            4.1154348E-15 * pressure * pressure * pressure * pressure * temperature * temperature -
            6.643639E-17 * pressure * pressure * pressure * pressure * temperature * temperature * temperature +
            1.7441079E-19 * pressure * pressure * pressure * pressure * temperature * temperature * temperature * temperature -
            1.1606606E-22 * pressure * pressure * pressure * pressure * temperature * temperature * temperature * temperature * temperature -
            8.7745302E-15 * pressure * pressure * pressure * pressure * pressure * temperature +
            4.4855044E-17 * pressure * pressure * pressure * pressure * pressure * temperature * temperature -
            1.0573612E-19 * pressure * pressure * pressure * pressure * pressure * temperature * temperature * temperature +
            1.090171E-22 * pressure * pressure * pressure * pressure * pressure * temperature * temperature * temperature * temperature -
            4.1909815E-26 * pressure * pressure * pressure * pressure * pressure * temperature * temperature * temperature * temperature * temperature);
    }

    /// <summary>
    /// Recomputes specific heat, conductivity and viscosity at the same state and returns Cp·Mu/k.
    /// At 0,0 that is 0.180 × 0.0225 / 0.00572 ≈ 0.71. A conductivity of zero gives an infinite or
    /// NaN result instead of an exception.
    /// </summary>
    internal static double CalculatePrandtlNumber(double Pressure, double Temperature)
    {
        var Cp = CalculateSpecificHeat(Pressure, Temperature);
        var k = CalculateConductivity(Pressure, Temperature);
        var Mu = CalculateDynamicVisocity(Pressure, Temperature);
        return Cp * Mu / k;
    }

    /// <summary>
    /// Cross polynomial with each variable alone up to the sixth power and combined terms up to
    /// p⁵t⁵. With both inputs at 0 it returns 0.081071557. The saturated engine inverts this value
    /// to blend by specific volume, so a zero result there becomes an infinite volume.
    /// </summary>
    internal static double CalculateDensity(double pressure, double temperature)
    {
        return 0.081071557 + 0.0060149071 * pressure +
               0.00010448895 * pressure * pressure +
               0.00000028827097 * pressure * pressure * pressure -
               1.2523538E-09 * pressure * pressure * pressure * pressure +
               4.076896E-12 * pressure * pressure * pressure * pressure * pressure +
               4.2219438E-16 * pressure * pressure * pressure * pressure * pressure * pressure +
               0.0025308493 * temperature -
               0.000096829011 * temperature * temperature -
               0.00000058281616 * temperature * temperature * temperature +
               0.000000022455112 * temperature * temperature * temperature * temperature -
               1.431703E-10 * temperature * temperature * temperature * temperature * temperature +
               2.8067326E-13 * temperature * temperature * temperature * temperature * temperature * temperature +
               0.00011769192 * pressure * temperature + 0.0000034645502 * pressure * temperature * temperature -
               0.000000071750294 * pressure * temperature * temperature * temperature +
               4.1807903E-10 * pressure * temperature * temperature * temperature * temperature -
               8.0875871E-13 * pressure * temperature * temperature * temperature * temperature * temperature -
               0.0000057228090 * pressure * pressure * temperature +
               0.000000068246045 * pressure * pressure * temperature * temperature -
               2.8530378E-10 * pressure * pressure * temperature * temperature * temperature +
               2.4147819E-13 * pressure * pressure * temperature * temperature * temperature * temperature +
               8.2381128E-16 * pressure * pressure * temperature * temperature * temperature * temperature * temperature +
               9.57735E-09 * pressure * pressure * pressure * temperature -
               1.6840099E-10 * pressure * pressure * pressure * temperature * temperature +
               8.4239293E-13 * pressure * pressure * pressure * temperature * temperature * temperature -
               1.5471486E-15 * pressure * pressure * pressure * temperature * temperature * temperature * temperature -
               2.7819242E-20 * pressure * pressure * pressure * temperature * temperature * temperature * temperature * temperature -
               1.299796E-11 * pressure * pressure * pressure * pressure * temperature +
               3.5288659E-13 * pressure * pressure * pressure * pressure * temperature * temperature -
               1.9419284E-15 * pressure * pressure * pressure * pressure * temperature * temperature * temperature +
               4.2702778E-18 * pressure * pressure * pressure * pressure * temperature * temperature * temperature * temperature -
               2.6273664E-21 * pressure * pressure * pressure * pressure * temperature * temperature * temperature * temperature * temperature -
               4.8586224E-14 * pressure * pressure * pressure * pressure * pressure * temperature +
               1.0998709E-16 * pressure * pressure * pressure * pressure * pressure * temperature * temperature +
               2.901039E-19 * pressure * pressure * pressure * pressure * pressure * temperature * temperature * temperature -
               1.5027982E-21 * pressure * pressure * pressure * pressure * pressure * temperature * temperature * temperature * temperature +
               1.3827059E-24 * pressure * pressure * pressure * pressure * pressure * temperature * temperature * temperature * temperature * temperature;
    }

    /// <summary>
    /// Each variable appears alone up to the fifth power, with cross terms up to p⁴t⁴. At 0,0 it
    /// returns 201.75677. The saturated engine blends this linearly with the liquid enthalpy by
    /// quality.
    /// </summary>
    internal static double CalculateEnthalpy(double pressure, double temperature)
    {
        return 201.75677 - 0.076317371 * pressure -
               0.000094893661 * pressure * pressure -
               0.00000056347593 * pressure * pressure * pressure -
               0.00000000061661004 * pressure * pressure * pressure * pressure -
               0.00000000000010311297 * pressure * pressure * pressure * pressure * pressure +
               0.16620078 * temperature + 0.00010654819 * temperature * temperature +
               0.0000036646475 * temperature * temperature * temperature -
               0.000000028770237 * temperature * temperature * temperature * temperature +
               0.000000000063633712 * temperature * temperature * temperature * temperature * temperature +
               0.00082283726 * pressure * temperature - 0.000010256447 * pressure * temperature * temperature +
               0.000000065056487 * pressure * temperature * temperature * temperature -
               0.00000000014184973 * pressure * temperature * temperature * temperature * temperature +
               0.0000022485915 * pressure * pressure * temperature - 0.000000017293018 * pressure * pressure * temperature * temperature +
               0.000000000021389508 * pressure * pressure * temperature * temperature * temperature +
               0.000000000000099721814 * pressure * pressure * temperature * temperature * temperature * temperature +
               0.0000000093844285 * pressure * pressure * pressure * temperature -
               0.000000000049652683 * pressure * pressure * pressure * temperature * temperature +
               0.00000000000011267120 * pressure * pressure * pressure * temperature * temperature * temperature -
               0.00000000000000018108794 * pressure * pressure * pressure * temperature * temperature * temperature * temperature +
               0.0000000000049232568 * pressure * pressure * pressure * pressure * temperature -
               0.0000000000000052833761 * pressure * pressure * pressure * pressure * temperature * temperature -
               0.000000000000000016132474 * pressure * pressure * pressure * pressure * temperature * temperature * temperature +
               0.000000000000000000061109984 * pressure * pressure * pressure * pressure * temperature * temperature * temperature * temperature;
    }

    /// <summary>
    /// Same term layout as CalculateEnthalpy: fifth powers alone and cross terms up to p⁴t⁴. At 0,0
    /// it returns 0.54306392.
    /// </summary>
    internal static double CalculateEntropy(double pressure, double temperature)
    {
        return 0.54306392 - 0.0014685806 * pressure +
               0.0000081902121 * pressure * pressure -
               0.000000025986770 * pressure * pressure * pressure +
               2.4029572E-11 * pressure * pressure * pressure * pressure -
               4.3123839E-15 * pressure * pressure * pressure * pressure * pressure +
               0.00019827717 * temperature + 0.00000071472322 * (temperature * temperature) +
               0.0000000083339779 * temperature * temperature * temperature -
               1.0349161E-10 * temperature * temperature * temperature * temperature +
               2.6844322E-13 * temperature * temperature * temperature * temperature * temperature +
               0.0000081622184 * pressure * temperature - 0.000000064418518 * pressure * temperature * temperature +
               3.5166892E-10 * pressure * temperature * temperature * temperature -
               7.5744372E-13 * pressure * temperature * temperature * temperature * temperature -
               5.7634373E-08 * pressure * pressure * temperature +
               2.5635616E-10 * pressure * pressure * temperature * temperature -
               7.5812692E-13 * pressure * pressure * temperature * temperature * temperature +
               1.4646027E-15 * pressure * pressure * temperature * temperature * temperature * temperature +
               2.600227E-10 * pressure * pressure * pressure * temperature -
               1.35235E-12 * pressure * pressure * pressure * temperature * temperature +
               3.2868038E-15 * pressure * pressure * pressure * temperature * temperature * temperature -
               3.6754211E-18 * pressure * pressure * pressure * temperature * temperature * temperature * temperature -
               2.3128244E-13 * pressure * pressure * pressure * pressure * temperature +
               1.3049137E-15 * pressure * pressure * pressure * pressure * temperature * temperature -
               3.2570669E-18 * pressure * pressure * pressure * pressure * temperature * temperature * temperature +
               3.2873941E-21 * pressure * pressure * pressure * pressure * temperature * temperature * temperature * temperature;
    }

    /// <summary>
    /// Inverse fit in pressure and entropy, with entropy up to the sixth power and coefficients
    /// near 10⁹ of alternating sign, so the result comes from heavy cancellation between terms. At
    /// 0,0 it is the bare constant 3439192.5. Small changes to any coefficient or to the entropy
    /// input move the result sharply, so the literals must be kept digit for digit.
    /// </summary>
    internal static double CalculateTemperatureFromPressureAndEntropy(double pressure, double entropy)
    {
        return 3439192.5 - 1029.6115 * pressure +
               2.5375677 * pressure * pressure +
               0.065781662 * pressure * pressure * pressure -
               0.00020979565 * pressure * pressure * pressure * pressure +
               0.00000015788242 * pressure * pressure * pressure * pressure * pressure -
               0.000000000000042246441 * pressure * pressure * pressure * pressure * pressure * pressure -
               43426973 * entropy + 225703210 * entropy * entropy -
               619216800 * entropy * entropy * entropy +
               947082700 * entropy * entropy * entropy * entropy -
               766448610 * entropy * entropy * entropy * entropy * entropy +
               256598900 * entropy * entropy * entropy * entropy * entropy * entropy +
               21975.463 * pressure * entropy - 132145.62 * pressure * entropy * entropy +
               348103.52 * pressure * entropy * entropy * entropy -
               427318.2 * pressure * entropy * entropy * entropy * entropy +
               200820.69 * pressure * entropy * entropy * entropy * entropy * entropy -
               74.768608 * pressure * pressure * entropy +
               487.01268 * pressure * pressure * entropy * entropy -
               1332.6869 * pressure * pressure * entropy * entropy * entropy +
               1675.0857 * pressure * pressure * entropy * entropy * entropy * entropy -
               800.94236 * pressure * pressure * entropy * entropy * entropy * entropy * entropy -
               0.57021427 * pressure * pressure * pressure * entropy +
               1.9426686 * pressure * pressure * pressure * entropy * entropy -
               3.2251027 * pressure * pressure * pressure * entropy * entropy * entropy +
               2.5767952 * pressure * pressure * pressure * entropy * entropy * entropy * entropy -
               0.77435117 * pressure * pressure * pressure * entropy * entropy * entropy * entropy * entropy +
               0.0020357186 * pressure * pressure * pressure * pressure * entropy -
               0.0078927027 * pressure * pressure * pressure * pressure * entropy * entropy +
               0.015266993 * pressure * pressure * pressure * pressure * entropy * entropy * entropy -
               0.014723170 * pressure * pressure * pressure * pressure * entropy * entropy * entropy * entropy +
               0.0056585595 * pressure * pressure * pressure * pressure * entropy * entropy * entropy * entropy * entropy -
               0.0000015650062 * pressure * pressure * pressure * pressure * pressure * entropy +
               0.0000061981232 * pressure * pressure * pressure * pressure * pressure * entropy * entropy -
               0.000012246389 * pressure * pressure * pressure * pressure * pressure * entropy * entropy * entropy +
               0.000012066127 * pressure * pressure * pressure * pressure * pressure * entropy * entropy * entropy * entropy -
               0.0000047404417 * pressure * pressure * pressure * pressure * pressure * entropy * entropy * entropy * entropy * entropy;
    }

    /// <summary>
    /// Compact inverse fit, cubic in pressure and in enthalpy, with cross terms up to p²h². At 0,0
    /// it returns -127.04027.
    /// </summary>
    internal static double CalculateTemperatureFromPressureAndEnthalpy(double pressure, double enthalpy)
    {
        return -127.04027 + 5.3528352 * pressure -
               0.0035601732 * pressure * pressure +
               0.000000014404962 * pressure * pressure * pressure -
               9.3273643 * enthalpy + 0.076469325 * enthalpy * enthalpy -
               0.00013396933 * enthalpy * enthalpy * enthalpy -
               0.041241925 * pressure * enthalpy + 0.000081289341 * pressure * enthalpy * enthalpy +
               0.000029025217 * pressure * pressure * enthalpy -
               0.000000059707814 * pressure * pressure * enthalpy * enthalpy;
    }

    /// <summary>
    /// Same term layout as CalculateTemperatureFromPressureAndEnthalpy with temperature in place of
    /// pressure: cubic in each variable and cross terms up to t²h². At 0,0 it returns 4551.9415.
    /// </summary>
    internal static double CalculatePressureFromTemperatureAndEnthalpy(double temperature, double enthalpy)
    {
        return 4551.9415 + 25.389671 * temperature +
               0.046869390 * temperature * temperature +
               0.000025916076 * temperature * temperature * temperature -
               108.32758 * enthalpy + 0.82016102 * enthalpy * enthalpy -
               0.0019596152 * enthalpy * enthalpy * enthalpy -
               0.29770692 * temperature * enthalpy + 0.00092710231 * temperature * enthalpy * enthalpy -
               0.00027056545 * temperature * temperature * enthalpy +
               0.00000019174749 * temperature * temperature * enthalpy * enthalpy;
    }

    internal static double CalculateSurfaceTension()
    {
        return 0;
    }

    /// <summary>
    /// Returns its own literal rather than reading PressureCritical_psia, so changing that constant
    /// does not change what CalculateCriticalPressure reports.
    /// </summary>
    internal static double CriticalPressure()
    {
        return 763.9;
    }
}
