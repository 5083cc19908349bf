/*
 * Evaluates R454B vapor properties from piecewise polynomial curve fits and exposes them through a
 * VaporEngine. Each fit method first range-checks its input against the class limits. Temperature
 * fits then convert Fahrenheit to Rankine, compare the input against descending thresholds to pick
 * one polynomial segment, and evaluate it. GetEngine wires these static methods into the delegate
 * slots of a new VaporEngine, so callers reach them through that object. The Prandtl method
 * combines three of the other fits at one temperature, and the inverse fits convert their Rankine
 * result back to Fahrenheit.
 */
using System;

namespace QUANOTO.Platform.Calculation.Fluid;
using Math = System.Math;

internal class PiecewiseCurveFitVaporEngine_R454B : VaporEngine
{
    /// <summary>
    /// Limits for the two-argument CheckTemperature. In Rankine they span 314.67 to 624.67, which
    /// bounds the segments of the temperature fits that can actually be reached.
    /// </summary>
    internal const double MinSaturationTemperature_F = -145;
    internal const double MaxSaturationTemperature_F = 165;

    /// <summary>
    /// Limits for the two-argument CheckPressure, which every pressure-based method calls before
    /// evaluating.
    /// </summary>
    internal const double MinPressure_psia = 2;
    internal const double MaxPressure_psia = 750;
    /// <summary>
    /// Critical pressure. The accepted maximum of 750 psia lies about 14 psia below it, so every
    /// accepted pressure is subcritical.
    /// </summary>
    internal const double PressureCritical_psia = 763.9060161;

    /// <summary>
    /// Overload that uses this class's own limits. Both bounds are inclusive and the maximum is
    /// tested first. NaN passes because every comparison with NaN is false.
    /// </summary>
    internal static void CheckTemperature(double temperature_F)
    {
        if (temperature_F > MaxSaturationTemperature_F)
            throw new ArgumentOutOfRangeException(nameof(temperature_F), $"Temperature ({temperature_F}) is above maximum temperature ({MaxSaturationTemperature_F}).");
        else if (temperature_F < MinSaturationTemperature_F)
            throw new ArgumentOutOfRangeException(nameof(temperature_F), $"Temperature ({temperature_F}) is below minimum temperature ({MinSaturationTemperature_F})");
    }

    /// <summary>
    /// Same inclusive, NaN-permitting check as CheckTemperature, applied against 2 to 750 psia.
    /// </summary>
    internal static void CheckPressure(double pressure_psia)
    {
        if (pressure_psia > MaxPressure_psia)
            throw new ArgumentOutOfRangeException(nameof(pressure_psia), $"Pressure ({pressure_psia}) is above maximum pressure ({MaxPressure_psia}).");
        else if (pressure_psia < MinPressure_psia)
            throw new ArgumentOutOfRangeException(nameof(pressure_psia), $"Pressure ({pressure_psia}) is below minimum pressure ({MinPressure_psia})");
    }

    /// <summary>
    /// Builds a fresh VaporEngine on every call, converting each method group to the matching Func.
    /// Specific heat and conductivity range-check their first argument as a pressure. Density,
    /// viscosity and entropy ignore their first argument, and enthalpy ignores its second.
    /// </summary>
    internal static VaporEngine GetEngine()
    {
        return new VaporEngine()
        {
            CalculateConductivity = CalculateThermalConductivityFromTemperature,
            CalculateDensity = CalculateDensityFromTemperature,
            CalculateEnthalpy = CalculateEnthalpyFromPressure,
            CalculateEntropy = CalculateEntropyFromTemperature,
            CalculatePrandtl = CalculatePrandtlNumberFromTemperature,
            CalculatePressure = CalculatePressureFromTemperature,
            CalculateSpecificHeat = CalculateSpecificHeatFromTemperature,
            CalculateSpecificVolume = null,
            CalculateViscosity = CalculateDynamicViscosityFromTemperature,
            CalculateSaturationTemperature = CalculateSaturationTemperatureFromPressure,
            CalculateTemperatureFromPressureAndEntropy = CalculateTemperatureFromPressureAndEntropy,
            CalculateTemperatureFromPressureAndEnthalpy = CalculateTemperatureFromPressureAndEnthalpy,
            CalculatePressureFromTemperatureAndEnthalpy = CalculatePressureFromTemperatureAndEnthalpy,
            CalculateSurfaceTension = CalculateSurfaceTensionFromTemperature,
            EngineType = FluidEngineType.PiecewiseCurveFit,
            FluidType = Domain.Enum.FluidType.R454B,
            FluidState = FluidState.Vapor
        };
    }

    /// <summary>
    /// Ignores x and evaluates a quartic in Rankine from one of five segments. Thresholds are
    /// strict, so exactly 615 R uses the 580–615 piece. Example: 70 F becomes 529.67 R, which is
    /// not above 530, so the 420–530 quartic applies.
    /// </summary>
    internal static double CalculateDensityFromTemperature(double x, double temperature_F)
    {
        CheckTemperature(temperature_F);

        var rankine = Convert_FtoR(temperature_F);
        // The powers are computed once and shared by whichever branch runs.
        var rankine2 = Math.Pow(rankine, 2);
        var rankine3 = Math.Pow(rankine, 3);
        var rankine4 = Math.Pow(rankine, 4);

        double output;
        if (rankine > 615)
            output = 9.302177961095E-05 * rankine4 - 0.2302951996704844 * rankine3 + 213.8134362282308 * rankine2 - 88230.64225232841 * rankine + 13653710.93197165;
        else if (rankine > 580)
            output = 7.46866038654622E-07 * rankine4 - 0.001747600530543036 * rankine3 + 1.534818912340555 * rankine2 - 599.4968095787109 * rankine + 87860.23772233346;
        else if (rankine > 530)
            output = 3.645815176472013E-08 * rankine4 - 7.667684939019139E-05 * rankine3 + 0.06084563851118357 * rankine2 - 21.54568156923142 * rankine + 2869.208216538793;
        else if (rankine > 420)
            output = 2.778825671938801E-09 * rankine4 - 4.556540954858238E-06 * rankine3 + 0.002887949376106042 * rankine2 - 0.8300922296038128 * rankine + 90.66497076546074;
        else
            output = 5.793906673436693E-10 * rankine4 - 6.420191594047897E-07 * rankine3 + 0.0002716172000448548 * rankine2 - 0.05195015220632487 * rankine + 3.78615884845513;

        return output;
    }

    /// <summary>
    /// Ignores x and uses four quartic segments in Rankine, split at 430, 590 and 610. Example: 150
    /// F is 609.67 R, just under 610, so the 590–610 segment applies.
    /// </summary>
    internal static double CalculateDynamicViscosityFromTemperature(double x, double temperature_F)
    {
        CheckTemperature(temperature_F);

        var rankine = Convert_FtoR(temperature_F);
        var rankine2 = Math.Pow(rankine, 2);
        var rankine3 = Math.Pow(rankine, 3);
        var rankine4 = Math.Pow(rankine, 4);

        double output;
        if (rankine > 610)
            output = 2.557240129184526E-11 * rankine4 - 6.299918694854185E-08 * rankine3 + 5.820349875273002E-05 * rankine2 - 0.02390000426377691 * rankine + 3.680396767924904;
        else if (rankine > 590)
            output = 4.242735001376784E-13 * rankine4 - 9.989138381067178E-10 * rankine3 + 8.825387231506585E-07 * rankine2 - 0.0003467295448481603 * rankine + 0.05111419906096176;
        else if (rankine > 430)
            output = 2.464125851271927E-15 * rankine4 - 4.325989206124399E-12 * rankine3 + 2.823170304606208E-09 * rankine2 - 7.931929839360015E-07 * rankine + 8.543217590974149E-05;
        else
            output = -2.747370221166057E-17 * rankine4 + 5.663854299811157E-14 * rankine3 - 5.04287852739335E-11 * rankine2 + 3.867560626550765E-08 * rankine - 4.203877868431006E-06;

        return output;
    }

    /// <summary>
    /// Depends on pressure only and ignores the second argument. A cubic in psia is chosen from
    /// twelve segments, and the last one covers 2 to 5 psia because CheckPressure rejects lower
    /// values. Example: 100 psia is above 80 but not above 180, so the 80–180 cubic is used.
    /// </summary>
    internal static double CalculateEnthalpyFromPressure(double pressure_psia, double x)
    {
        CheckPressure(pressure_psia);

        var psia = pressure_psia;
        var psia2 = Math.Pow(pressure_psia, 2);
        var psia3 = Math.Pow(pressure_psia, 3);

        double output;
        if (pressure_psia > 600)
            output = -2.219022339195492E-06 * psia3 + 0.004083427106577995 * psia2 - 2.562331732728611 * psia + 739.6673410590317;
        else if (pressure_psia > 420)
            output = -1.162135218839906E-07 * psia3 + 9.763206797273355E-05 * psia2 - 0.04141346064517111 * psia + 207.7412151257593;
        else if (pressure_psia > 360)
            output = -8.222026895582153E-09 * psia3 - 4.947769258822784E-05 * psia2 + 0.02551568749351158 * psia + 197.5758974968261;
        else if (pressure_psia > 280)
            output = 3.8722894223688E-08 * psia3 - 9.922225230353778E-05 * psia2 + 0.04312209142779616 * psia + 195.4943324329576;
        else if (pressure_psia > 240)
            output = 9.950117156585017E-08 * psia3 - 0.00015110063751732 * psia2 + 0.05791141488351594 * psia + 194.0863159045127;
        else if (pressure_psia > 180)
            output = 2.059570371264796E-07 * psia3 - 0.0002251581539754153 * psia2 + 0.07511908590180347 * psia + 192.7507124602593;
        else if (pressure_psia > 80)
            output = 9.306362305373447E-07 * psia3 - 0.0005693118553956769 * psia2 + 0.1299703315335521 * psia + 189.80968995198;
        else if (pressure_psia > 40)
            output = 8.158167668719418E-06 * psia3 - 0.002247112125560744 * psia2 + 0.2631368902979045 * psia + 186.1898818583643;
        else if (pressure_psia > 20)
            output = 5.8926972471665E-05 * psia3 - 0.008042027829309946 * psia2 + 0.4882217120936127 * psia + 183.2093688881826;
        else if (pressure_psia > 10)
            output = 0.0004235751789322573 * psia3 - 0.02884978812031159 * psia2 + 0.8922268278241491 * psia + 180.5354362434959;
        else if (pressure_psia > 5)
            output = 0.003058040901289823 * psia3 - 0.1040019116354391 * psia2 + 1.621718457331392 * psia + 178.1213436785608;
        else
            output = 0.1144585768990932 * psia3 - 1.248662470381405 * psia2 + 5.518296087530599 * psia + 173.588429614288;

        return output;
    }

    /// <summary>
    /// Ignores x and evaluates a cubic in Rankine, with segments split at 440, 570 and 610 R. A
    /// value exactly at a split falls to the lower segment.
    /// </summary>
    internal static double CalculateEntropyFromTemperature(double x, double temperature_F)
    {
        CheckTemperature(temperature_F);

        var rankine = Convert_FtoR(temperature_F);
        var rankine2 = Math.Pow(rankine, 2);
        var rankine3 = Math.Pow(rankine, 3);

        double output;
        if (rankine > 610)
            output = -1.791305762756017E-06 * rankine3 + 0.003295429435472706 * rankine2 - 2.021663510092249 * rankine + 414.0002109827867;
        else if (rankine > 570)
            output = -5.769845268443248E-08 * rankine3 + 9.829926430314748E-05 * rankine2 - 0.05621653356952537 * rankine + 11.23364862592308;
        else if (rankine > 440)
            output = -5.855541914006217E-09 * rankine3 + 9.035975016942442E-06 * rankine2 - 0.004961265162784712 * rankine + 1.418891050680427;
        else
            output = -1.035939909841764E-08 * rankine3 + 1.43365387886547E-05 * rankine2 - 0.007022353642483826 * rankine + 1.683080045555533;

        return output;
    }

    /// <summary>
    /// Has no range check of its own. Each callee checks the temperature, so an out-of-range value
    /// throws from the specific-heat call first. NaN is passed as the first argument, and where
    /// specific heat and conductivity run CheckPressure on it, it passes because comparisons with
    /// NaN are false.
    /// </summary>
    internal static double CalculatePrandtlNumberFromTemperature(double x, double temperature_F)
    {
        var specificHeat = CalculateSpecificHeatFromTemperature(double.NaN, temperature_F);
        var viscosity = CalculateDynamicViscosityFromTemperature(double.NaN, temperature_F);
        var conductivity = CalculateThermalConductivityFromTemperature(double.NaN, temperature_F);

        var output = FluidProperties.CalculatePrandtlNumber(specificHeat, viscosity, conductivity);

        return output;
    }

    /// <summary>
    /// Computes saturation pressure as a quartic in Rankine over three segments split at 420 and
    /// 540 R. Example: 100 F is 559.67 R, which is above 540, so the top quartic is used.
    /// </summary>
    internal static double CalculatePressureFromTemperature(double temperature_F)
    {
        CheckTemperature(temperature_F);

        var x = Convert_FtoR(temperature_F);
        var x2 = Math.Pow(x, 2);
        var x3 = Math.Pow(x, 3);
        var x4 = Math.Pow(x, 4);

        double output;
        if (x > 540)
            output = 7.804945E-07 * x4 - 0.001723223 * x3 + 1.4487938071 * x2 - 545.4790340403 * x + 77301.3264938358;
        else if (x > 420)
            output = 4.249575E-08 * x4 - 4.543806E-05 * x3 + 0.0180947653 * x2 - 3.1623713094 * x + 203.6391004592;
        else
            output = 4.944672E-08 * x4 - 5.620073E-05 * x3 + 0.0242759246 * x2 - 4.7179888958 * x + 347.7304591163;

        return output;
    }

    internal static double CalculatePressureFromTemperatureAndEnthalpy(double temperature_F, double enthalpy_btuLBM)
    {
        // Uses the inherited three-argument check, which limits input to 0 through 200 F instead
        // of the class's -145 to 165 range. Enthalpy is not range-checked.
        CheckTemperature(temperature_F, 200, 0);

        var temperature_R = Convert_FtoR(temperature_F);

        // A single cubic surface in Rankine temperature and enthalpy, including cross terms. It
        // has no segments, and the result is returned as computed, with no conversion or bounds.
        var output = -6223.0347953470255 - 4.213337895775524 * temperature_R +
                      79.99890356326533 * enthalpy_btuLBM - 0.015132420290215321 * Math.Pow(temperature_R, 2) -
                      0.3142887830859338 * Math.Pow(enthalpy_btuLBM, 2) + 6.230646585514421E-05 * Math.Pow(temperature_R, 3) -
                      0.0008529825060330509 * Math.Pow(enthalpy_btuLBM, 3) +
                      0.08315474184282301 * temperature_R * enthalpy_btuLBM -
                      0.00039768369343895493 * Math.Pow(temperature_R, 2) * enthalpy_btuLBM +
                      0.0009697777687487918 * temperature_R * Math.Pow(enthalpy_btuLBM, 2);

        return output;
    }

    /// <summary>
    /// Inverts the saturation curve: a polynomial in psia gives Rankine. Segments are cubic above
    /// 120 psia and quartic below. Because CheckPressure rejects values under 2, the final else
    /// branch is reached only at exactly 2 psia or with NaN.
    /// </summary>
    internal static double CalculateSaturationTemperatureFromPressure(double pressure_psia)
    {
        CheckPressure(pressure_psia);

        var x = pressure_psia;
        var x2 = Math.Pow(pressure_psia, 2);
        var x3 = Math.Pow(pressure_psia, 3);
        var x4 = Math.Pow(pressure_psia, 4);

        double output;
        if (pressure_psia > 290)
            output = 1.416445E-07 * x3 - 0.0003545189 * x2 + 0.4099421449 * x + 463.5105526075;
        else if (pressure_psia > 120)
            output = 1.945434E-06 * x3 - 0.00182914 * x2 + 0.8261577887 * x + 422.7830095433;
        else if (pressure_psia > 35)
            output = -3.24162E-07 * x4 + 0.0001314078 * x3 - 0.0221063536 * x2 + 2.3332973248 * x + 377.2758004788;
        else if (pressure_psia > 20)
            output = -1.298207E-05 * x4 + 0.001915546 * x3 - 0.1203877419 * x2 + 4.8532236668 * x + 351.9070566646;
        else if (pressure_psia > 4)
            output = -0.0005021259 * x4 + 0.0307484693 * x3 - 0.7621913508 * x2 + 11.3361728726 * x + 326.3959331217;
        else if (pressure_psia > 2)
            output = -0.0668946222 * x4 + 1.0685008715 * x3 - 7.2145202536 * x2 + 30.5214954494 * x + 303.308191882;
        else
            output = -3.2370749307 * x4 + 20.123364863 * x3 - 50.7278579034 * x2 + 75.9537605067 * x + 284.678779754;

        // The polynomials yield Rankine, and subtracting 459.67 returns Fahrenheit. Example: 300
        // psia takes the cubic above 290.
        return Convert_RtoF(output);
    }

    /// <summary>
    /// Checks both pressure and temperature, though only temperature enters the quartic. It uses
    /// five Rankine segments, and the top one covers 620 to 624.67 R, the highest value
    /// CheckTemperature allows.
    /// </summary>
    internal static double CalculateSpecificHeatFromTemperature(double pressure_psia, double temperature_F)
    {
        CheckPressure(pressure_psia);
        CheckTemperature(temperature_F);

        var rankine = Convert_FtoR(temperature_F);
        var rankine2 = Math.Pow(rankine, 2);
        var rankine3 = Math.Pow(rankine, 3);
        var rankine4 = Math.Pow(rankine, 4);

        double output;
        if (rankine > 620)
            output = 0.0007538248423301633 * rankine4 - 1.877983796250813 * rankine3 + 1754.476189541562 * rankine2 - 728489.7936802868 * rankine + 113431456.9592504;
        else if (rankine > 600)
            output = 3.369348962644695E-06 * rankine4 - 0.008146706196813143 * rankine3 + 7.387404017230663 * rankine2 - 2977.546188279154 * rankine + 450083.874887936;
        else if (rankine > 520)
            output = 1.262992030035939E-08 * rankine4 - 2.743705188343948E-05 * rankine3 + 0.02237015313289722 * rankine2 - 8.110528912814805 * rankine + 1103.317454181661;
        else if (rankine > 450)
            output = 2.896643449993498E-10 * rankine4 - 5.231146679908449E-07 * rankine3 + 0.0003571673072151665 * rankine2 - 0.1084362462840783 * rankine + 12.49601939639331;
        else
            output = -5.798743216120868E-13 * rankine4 + 8.032435901166361E-10 * rankine3 + 1.474080595992956E-06 * rankine2 - 0.0008074108257299398 * rankine + 0.2506570052296784;

        return output;
    }

    /// <summary>
    /// Takes no arguments so it fits the parameterless Func&lt;double&gt; slot, and returns 0.0 on
    /// every call.
    /// </summary>
    internal static double CalculateSurfaceTensionFromTemperature()
    {
        return 0.0;
    }

    /// <summary>
    /// Only pressure is range-checked. Entropy selects between two bivariate cubic surfaces at
    /// 0.525, and a value equal to 0.525 takes the second. Either surface yields Rankine, which is
    /// converted to Fahrenheit on return.
    /// </summary>
    internal static double CalculateTemperatureFromPressureAndEntropy(double pressure_psia, double entropy_btuLBMR)
    {
        CheckPressure(pressure_psia);

        double output;
        if (entropy_btuLBMR < 0.525)
            output = 19547.038446625917 - 8.005438931094954 * pressure_psia - 111489.53453703196 * entropy_btuLBMR +
                      0.0008407389893761352 * Math.Pow(pressure_psia, 2) + 212876.46700924344 * Math.Pow(entropy_btuLBMR, 2) +
                      9.93478371266664E-07 * Math.Pow(pressure_psia, 3) - 132414.59856682073 * Math.Pow(entropy_btuLBMR, 3) +
                      33.20088059737812 * pressure_psia * entropy_btuLBMR -
                      0.004680461072174794 * Math.Pow(pressure_psia, 2) * entropy_btuLBMR -
                      30.353007689146892 * pressure_psia * Math.Pow(entropy_btuLBMR, 2);
        else
            output = 1385.4556162671763 + 1.853241079615241 * pressure_psia - 8159.194430086517 * entropy_btuLBMR
                      - 0.005754077309238775 * Math.Pow(pressure_psia, 2) + 16131.666889047983 * Math.Pow(entropy_btuLBMR, 2) +
                      6.402133813780211E-06 * Math.Pow(pressure_psia, 3) - 7537.057585473689 * Math.Pow(entropy_btuLBMR, 3) +
                      0.3083180709445641 * pressure_psia * entropy_btuLBMR + 1.2813067835590658E-05 * Math.Pow(pressure_psia, 2) * entropy_btuLBMR +
                      0.08709217362740718 * pressure_psia * Math.Pow(entropy_btuLBMR, 2);

        return Convert_RtoF(output);
    }

    /// <summary>
    /// Pressure selects the surface: above 90 psia the first bivariate cubic is used, otherwise the
    /// second, so 90 psia itself uses the low-pressure fit. Enthalpy is not checked, and the
    /// Rankine result is returned in Fahrenheit.
    /// </summary>
    internal static double CalculateTemperatureFromPressureAndEnthalpy(double pressure_psia, double enthalpy_btuLBM)
    {
        CheckPressure(pressure_psia);

        double output;
        if (pressure_psia > 90)
            output = 294.4735228908461 - 0.037296532643251945 * pressure_psia + 0.8022180905064096 * enthalpy_btuLBM
                      - 0.00015637001447691627 * Math.Pow(pressure_psia, 2) - 0.009152824648159419 * Math.Pow(enthalpy_btuLBM, 2) +
                      9.945620497884979E-08 * Math.Pow(pressure_psia, 3) + 4.897670418543793E-05 * Math.Pow(enthalpy_btuLBM, 3) +
                      0.004923703176916672 * pressure_psia * enthalpy_btuLBM -
                      1.5928885134554085E-07 * Math.Pow(pressure_psia, 2) * enthalpy_btuLBM -
                      1.5978795455476528E-05 * pressure_psia * Math.Pow(enthalpy_btuLBM, 2);
        else
            output = 512.0201027160474 - 0.15527778413097754 * pressure_psia - 9.233493994767596 * enthalpy_btuLBM
                      - 0.0022931695735039495 * Math.Pow(pressure_psia, 2) + 0.0641559295579754 * Math.Pow(enthalpy_btuLBM, 2) +
                      1.178215840980153E-05 * Math.Pow(pressure_psia, 3) - 9.716657504601853E-05 * Math.Pow(enthalpy_btuLBM, 3) +
                      0.012139200432376228 * pressure_psia * enthalpy_btuLBM +
                      1.1817549576518258E-06 * Math.Pow(pressure_psia, 2) * enthalpy_btuLBM -
                      4.4174826459501964E-05 * pressure_psia * Math.Pow(enthalpy_btuLBM, 2);

        return Convert_RtoF(output);
    }

    /// <summary>
    /// Pressure is range-checked but does not enter the fit. A quartic in Rankine is evaluated over
    /// five segments split at 500, 530, 605 and 615 R. Example: 0 F is 459.67 R, which is below
    /// 500, so the lowest segment applies.
    /// </summary>
    internal static double CalculateThermalConductivityFromTemperature(double pressure_psia, double temperature_F)
    {
        CheckPressure(pressure_psia);
        CheckTemperature(temperature_F);

        var rankine = Convert_FtoR(temperature_F);
        var rankine2 = Math.Pow(rankine, 2);
        var rankine3 = Math.Pow(rankine, 3);
        var rankine4 = Math.Pow(rankine, 4);

        double output;
        if (rankine > 615)
            output = 4.55793764670252E-07 * rankine4 - 0.0011291030700731 * rankine3 + 1.048915797390887 * rankine2 - 433.0867713177056 * rankine + 67057.84968333237;
        else if (rankine > 605)
            output = 1.080285489265046E-08 * rankine4 - 2.603111259060571E-05 * rankine3 + 0.02352939109347236 * rankine2 - 9.455075060845504 * rankine + 1425.151024458033;
        else if (rankine > 530)
            output = 2.263626989132356E-10 * rankine4 - 4.957531616101846E-07 * rankine3 + 0.0004077944542009837 * rankine2 - 0.1492507235125613 * rankine + 20.50695224571896;
        else if (rankine > 500)
            output = 1.499503353800404E-11 * rankine4 - 2.872588305179961E-08 * rankine3 + 2.078158297725441E-05 * rankine2 - 0.006701348534196371 * rankine + 0.8159811631493461;
        else
            output = 9.611131419084734E-13 * rankine4 - 1.398286272947039E-09 * rankine3 + 7.946713224542106E-07 * rankine2 - 0.0001942634507597094 * rankine + 0.02033062192584517;

        return output;
    }
}
