/*
 * Gives R454B liquid properties from piecewise polynomial fits, most evaluated in Rankine
 * temperature and some in psia pressure, with most methods calling a range check before
 * evaluating. GetEngine packs these static methods into a LiquidEngine, so callers reach them
 * through its delegates rather than through this class. Each fit picks its segment with a switch
 * whose arms are tested top-down against descending breakpoints, so a value exactly on a
 * breakpoint falls into the lower segment. The Prandtl method composes three of the other fits.
 * The two inverse methods get temperature from pressure plus entropy or enthalpy using bivariate
 * cubics.
 */
namespace QUANOTO.Platform.Calculation.Fluid;
using Math = System.Math;

/// <summary>
/// In the shown code only the static members are used; GetEngine returns a plain LiquidEngine, not
/// an instance of this subclass.
/// </summary>
internal class PiecewiseCurveFitLiquidEngine_R454B : LiquidEngine
{
    #region Property Values

    /// <summary>
    /// Temperature bounds in °F are handed to the inherited check, while the fits switch on Rankine
    /// values, so their breakpoints are on a different scale from these limits.
    /// </summary>
    internal const double MinTemperature_F = -145;

    internal const double MaxTemperature_F = 165;

    /// <summary>
    /// Pressure bounds in psia passed to the inherited check by CheckPressure, which the enthalpy,
    /// saturation-temperature and pressure-and-entropy methods call.
    /// </summary>
    internal const double MinPressure_psia = 2;

    internal const double MaxPressure_psia = 750;

    // https://refrigerants.honeywell.com/documents/Opteon%20XL40/2022123__Opteon%20XL40_Product-Properties_E3.pdf
    // Page 10
    // This is not accurate, but is the vaoue given in the Honeywell Documentation
    internal const double PressureCritical_psia = 763.9060161;

    #endregion

    #region Methods

    /// <summary>
    /// Returns NaN for every input and ignores both arguments, so the engine's freezing-temperature
    /// delegate yields no numeric value.
    /// </summary>
    internal static double CalculateFreezingTemperatureFromPressure(double x, double _)
    {
        return Double.NaN;
    }

    /// <summary>
    /// Passes the maximum before the minimum, the argument order of the inherited overload.
    /// </summary>
    internal static void CheckTemperature(double temperature_F)
    {
        CheckTemperature(temperature_F, MaxTemperature_F, MinTemperature_F);
    }

    internal static void CheckPressure(double pressure_psia)
    {
        CheckPressure(pressure_psia, MaxPressure_psia, MinPressure_psia);
    }

    /// <summary>
    /// Builds a new engine on every call and wires each delegate to a static method below. Methods
    /// that need only one of the (pressure, temperature) pair name the unused slot x or _, keeping
    /// one delegate signature for all.
    /// </summary>
    internal static LiquidEngine GetEngine()
    {
        var engine = new LiquidEngine
        {
            // pressure needs to be the first term here to match the calculated pressure value
            CalculateConductivity = CalculateThermalConductivityFromTemperature,
            CalculateDensity = CalculateDensityFromTemperature,
            CalculateEnthalpy = CalculateEnthalpyFromPressure,
            CalculateEntropy = CalculateEntropyFromTemperature,
            CalculateFreezingTemperature = CalculateFreezingTemperatureFromPressure,
            CalculatePrandtl = CalculatePrandtlNumberFromTemperature,
            CalculatePressure = CalculatePressureFromBubblePoint,
            CalculateSaturationTemperature = CalculateSaturationTemperatureFromPressure,
            CalculateSpecificHeat = CalculateSpecificHeatFromTemperature,
            CalculateSurfaceTension = CalculateSurfaceTensionFromTemperature,
            CalculateTemperatureFromPressureAndEnthalpy = CalculateTemperatureFromPressureAndEnthalpy,
            CalculateTemperatureFromPressureAndEntropy = CalculateTemperatureFromPressureAndEntropy,
            CalculateViscosity = CalculateDynamicViscosityFromTemperature,
            EngineType = FluidEngineType.PiecewiseCurveFit,
            FluidType = Domain.Enum.FluidType.R454B,
            FluidState = FluidState.Liquid
        };

        return engine;
    }

    /// <summary>
    /// The first argument, the pressure slot, is ignored, and x is reused to hold the result. The
    /// temperature is converted to Rankine and one quartic is chosen: above 570 °R, above 440 °R,
    /// or the low segment. For example, 500 °R takes the middle polynomial, and exactly 570 °R does
    /// too.
    /// </summary>
    internal static double CalculateDensityFromTemperature(double x, double temperature_F)
    {
        CheckTemperature(temperature_F);

        // Powers are computed once before the switch so every arm shares them.
        var temperature_R = Convert_FtoR(temperature_F);
        var temperature_1 = temperature_R;
        var temperature_2 = Math.Pow(temperature_R, 2.0);
        var temperature_3 = Math.Pow(temperature_R, 3.0);
        var temperature_4 = Math.Pow(temperature_R, 4.0);

        x = temperature_R switch
        {
            > 570 => (-1.993394962427e-06 * temperature_4) + (4.707169481147e-03 * temperature_3) -
                (4.169205347886279E+00 * temperature_2) + (1.641330735012766E+03 * temperature_1) -
                2.4223993596579257E+05,
            > 440 => (-7.217926266908e-09 * temperature_4) + (1.328237518965e-05 * temperature_3) -
                (9.329906889838e-03 * temperature_2) + (2.850997314890398E+00 * temperature_1) -
                2.3572159368813323E+02,
            _ => (-9.863137000361e-10 * temperature_4) + (1.359973523339e-06 * temperature_3) -
                (7.766873620176e-04 * temperature_2) + (1.241792870046178E-01 * temperature_1) + 9.021131230486193E+01
        };

        return x;
    }

    /// <summary>
    /// Same pattern as density, with five quartic segments split at 590, 430, 390 and 340 °R; a
    /// Rankine value of 400 fails the first two tests and lands in the &gt;390 arm. The result
    /// feeds the Prandtl calculation as the viscosity input.
    /// </summary>
    internal static double CalculateDynamicViscosityFromTemperature(double x, double temperature_F)
    {
        CheckTemperature(temperature_F);

        var temperature_R = Convert_FtoR(temperature_F);
        var temperature_1 = temperature_R;
        var temperature_2 = Math.Pow(temperature_R, 2.0);
        var temperature_3 = Math.Pow(temperature_R, 3.0);
        var temperature_4 = Math.Pow(temperature_R, 4.0);

        x = temperature_R switch
        {
            > 590 => (-5.667298905163e-12 * temperature_4) + (1.367086326361e-08 * temperature_3) -
                (1.236726530809e-05 * temperature_2) + (4.972248596838e-03 * temperature_1) -
                7.495110092292104E-01,
            > 430 => (9.730891057068e-15 * temperature_4) + (-2.757927977722e-11 * temperature_3) +
                (2.864540450196e-08 * temperature_2) + (-1.344345761774e-05 * temperature_1) +
                2.497138217106000E-03,
            > 390 => (8.402245641753e-14 * temperature_4) + (-1.597227084845e-10 * temperature_3) +
                (1.170314743336e-07 * temperature_2) + (-3.978957400339e-05 * temperature_1) +
                5.449871004456000E-03,
            > 340 => (-6.397623604650e-12 * temperature_4) + (9.457109725838e-09 * temperature_3) +
                (-5.232531969590e-06 * temperature_2) + (1.282545987172000E-03 * temperature_1) -
                1.171043930827980E-01,
            _ => (3.474834614603e-13 * temperature_4) + (-5.073706322356e-10 * temperature_3) +
                (2.855607123436e-07 * temperature_2) + (-7.478363539937e-05 * temperature_1) +
                8.003207381642000E-03
        };

        return x;
    }

    /// <summary>
    /// Enthalpy depends only on pressure: the second slot, where the engine passes temperature, is
    /// ignored and x is overwritten. There are eleven cubic segments in psia; for example, 100 psia
    /// fails &gt;420, &gt;360, &gt;280 and &gt;180 and lands in &gt;80. Exactly 2 psia, the lower
    /// bound, falls through to the last arm.
    /// </summary>
    internal static double CalculateEnthalpyFromPressure(double pressure_psia, double x)
    {
        CheckPressure(pressure_psia);

        var pressure_1 = pressure_psia;
        var pressure_2 = Math.Pow(pressure_psia, 2.0);
        var pressure_3 = Math.Pow(pressure_psia, 3.0);

        x = pressure_psia
        switch
        {
            > 420 => (3.694140225918e-07 * pressure_3) + (-5.856028158393e-04 * pressure_2) +
                (3.991202827834896E-01 * pressure_1) + 3.303148983490515E+01,
            > 360 => (1.310108280464e-07 * pressure_3) + (-1.991408902649e-04 * pressure_2) +
                (1.929470327080636E-01 * pressure_1) + 6.925604244898042E+01,
            > 280 => (1.933711331587e-07 * pressure_3) + (-2.645310859304e-04 * pressure_2) +
                (2.158411030362608E-01 * pressure_1) + 6.657948521877870E+01,
            > 180 => (4.516887891283e-07 * pressure_3) + (-4.701424208779e-04 * pressure_2) +
                (2.706422433100550E-01 * pressure_1) + 6.168642568439542E+01,
            > 80 => (2.316668566619e-06 * pressure_3) + (-1.373251572662e-03 * pressure_2) +
                (4.181904652926954E-01 * pressure_1) + 5.353047800571153E+01,
            > 40 => (1.937088332654e-05 * pressure_3) + (-5.338149289708e-03 * pressure_2) +
                (7.333785122056576E-01 * pressure_1) + 4.494958703668197E+01,
            > 18 => (1.538600922139e-04 * pressure_3) + (-2.032255107910E-02 * pressure_2) +
                (1.302154010578420E+00 * pressure_1) + 3.7572048963323425E+01,
            > 12 => (9.193563010909e-04 * pressure_3) + (-6.34515545811951E-02 * pressure_2) +
                (2.127671433799387E+00 * pressure_1) + 3.2209680672608535E+01,
            > 6 => (4.205809941698e-03 * pressure_3) + (-1.713319257562494E-01 * pressure_2) +
                (3.3206265095288763E+00 * pressure_1) + 2.7757570997719228E+01,
            > 2 => (0.04831125909828730 * pressure_3) + (-8.539944149144968E-01 * pressure_2) +
                (6.922556811463897E+00 * pressure_1) + 21.2293194777987,
            _ => (1.6591275557610063 * pressure_3) + (-8.811126760141330E+00 * pressure_2) +
                (2.0552267252221398E+01 * pressure_1) + 1.2967630952516178E+01
        };

        return x;
    }

    /// <summary>
    /// Three cubic segments split at 570 and 440 °R, the same breakpoints as density; the pressure
    /// slot is ignored.
    /// </summary>
    internal static double CalculateEntropyFromTemperature(double x, double temperature_F)
    {
        CheckTemperature(temperature_F);

        var temperature_R = Convert_FtoR(temperature_F);
        var temperature_1 = temperature_R;
        var temperature_2 = Math.Pow(temperature_R, 2.0);
        var temperature_3 = Math.Pow(temperature_R, 3.0);

        x = temperature_R switch
        {
            > 570 => (1.311978681735e-07 * temperature_3) + (-2.305333521851e-04 * temperature_2) +
                (1.358593872519519E-01 * temperature_1) - 2.6536844472117583E+01,
            > 440 => (2.949551410808e-09 * temperature_3) + (-4.568906065637e-06 * temperature_2) +
                (3.131676013392E-03 * temperature_1) - 5.468381428088612E-01,
            _ => (4.676574595690000E-09 * temperature_3) + (-6.463421032361e-06 * temperature_2) +
                (3.800768164711E-03 * temperature_1) - 6.214789692011723E-01
        };

        return x;
    }

    /// <summary>
    /// The same temperature goes through CheckTemperature once inside each of the three fits.
    /// Pressure is passed along but none of those fits use it. The three results are combined by
    /// FluidProperties.CalculatePrandtlNumber in specific heat, viscosity, conductivity order.
    /// </summary>
    internal static double CalculatePrandtlNumberFromTemperature(double pressure_psia, double temperature_F)
    {
        var specificHeat_BtuLbmRank = CalculateSpecificHeatFromTemperature(pressure_psia, temperature_F);
        var viscosity_LbmFts = CalculateDynamicViscosityFromTemperature(pressure_psia, temperature_F);
        var conductivity_BtuHftRank = CalculateThermalConductivityFromTemperature(pressure_psia, temperature_F);
        var prandtlNumber =
            FluidProperties.CalculatePrandtlNumber(specificHeat_BtuLbmRank, viscosity_LbmFts, conductivity_BtuHftRank);

        return prandtlNumber;
    }

    /// <summary>
    /// x first holds the Rankine temperature and then the result. The powers are taken before
    /// reassignment, and the switch reads the Rankine value before the new value is stored, so
    /// neither is disturbed. Quartic segments split at 540 and 420 °R.
    /// </summary>
    internal static double CalculatePressureFromBubblePoint(double temperature_F)
    {
        CheckTemperature(temperature_F);

        var x = Convert_FtoR(temperature_F);
        var temperature_1 = x;
        var temperature_2 = Math.Pow(x, 2.0);
        var temperature_3 = Math.Pow(x, 3.0);
        var temperature_4 = Math.Pow(x, 4.0);

        x = x switch
        {
            > 540 => (temperature_4 * 2.226847e-7) - (temperature_3 * 4.529570e-04) +
                (temperature_2 * 3.638344320E-01) - (temperature_1 * 1.334780225107E+02) +
                1.861268868885600E+04,
            > 420 => (temperature_4 * 3.436460e-08) - (temperature_3 * 3.008839e-05) +
                (temperature_2 * 7.542456E-03) + (temperature_1 * 1.528574050E-02) - 1.526153414194E+02,
            _ => (temperature_4 * 5.082730e-08) - (temperature_3 * 5.758083e-05) + (temperature_2 * 2.478790470E-02) -
                (temperature_1 * 4.800497156E+00) + 3.525072895823E+02
        };

        return x;
    }

    /// <summary>
    /// Inverse of the pressure fit: a polynomial in psia yields Rankine, which is converted to °F
    /// before returning. Segments above 120 psia are cubic and lower ones quartic; for example, 30
    /// psia fails &gt;35 and lands in the &gt;20 arm.
    /// </summary>
    internal static double CalculateSaturationTemperatureFromPressure(double pressure_psia)
    {
        CheckPressure(pressure_psia);

        var pressure_1 = pressure_psia;
        var pressure_2 = Math.Pow(pressure_psia, 2.0);
        var pressure_3 = Math.Pow(pressure_psia, 3.0);
        var pressure_4 = Math.Pow(pressure_psia, 4.0);

        var temperature_R = pressure_psia
        switch
        {
            > 290 => (pressure_3 * 1.491345e-07) - (pressure_2 * 3.595506E-04) + (pressure_1 * 4.123184405E-01) +
                4.606989168471E+02,
            > 120 => (pressure_3 * 1.921493e-06) - (pressure_2 * 1.806962E-03) + (pressure_1 * 8.200834033E-01) +
                4.209014363843E+02,
            > 35 => (pressure_4 * (-3.209508E-07)) + (pressure_3 * 1.302342e-04) - (pressure_2 * 2.19238208E-02) +
                (pressure_1 * 2.3167465302E+00) + 3.756646554338E+02,
            > 20 => (pressure_4 * (-1.285304E-05)) + (pressure_3 * 1.898764e-03) - (pressure_2 * 1.194623054E-01) +
                (pressure_1 * 4.8205196785E+00) + 3.504314063344E+02,
            > 4 => (pressure_4 * (-5.006064E-04)) + (pressure_3 * 3.068547070E-02) - (pressure_2 * 7.608077028E-01) +
                (pressure_1 * 1.13026261427E+01) + 3.249124403074E+02,
            > 2 => (pressure_4 * (-6.778488670E-2)) + (pressure_3 * 1.0789966804E+00) - (pressure_2 * 7.259579752E+00) +
                (pressure_1 * 3.057420299260E+01) + 3.017800446570E+02,
            _ => (pressure_4 * (-2.9446228497E+00)) + (pressure_3 * 1.86593072325E+01) - (pressure_2 * 4.813311959320E+01) +
                (pressure_1 * 7.403193877630E+01) + 2.836661373457E+02
        };

        return Convert_RtoF(temperature_R);
    }

    /// <summary>
    /// The pressure slot is ignored. Five quartic segments are split at 620, 600, 520 and 450 °R;
    /// for example, 610 °R fails &gt;620 and takes the &gt;600 polynomial. The result feeds the
    /// Prandtl calculation as the specific-heat input.
    /// </summary>
    internal static double CalculateSpecificHeatFromTemperature(double x, double temperature_F)
    {
        CheckTemperature(temperature_F);

        var temperature_R = Convert_FtoR(temperature_F);
        var temperature_1 = temperature_R;
        var temperature_2 = Math.Pow(temperature_R, 2.0);
        var temperature_3 = Math.Pow(temperature_R, 3.0);
        var temperature_4 = Math.Pow(temperature_R, 4.0);

        x = temperature_R switch
        {
            > 620 => (temperature_4 * 8.547271740903e-04) - (temperature_3 * 2.129900611253637) +
                (temperature_2 * 1990.3261832871901) - (temperature_1 * 826624.7574109045) +
                1.287435597350948E+08,
            > 600 => (temperature_4 * 2.644345472025e-06) - (temperature_3 * 6.395967401888E-03) +
                (temperature_2 * 5.801813968948114E+00) - (temperature_1 * 2339.2375611229113) +
                3.5371195808144956E+05,
            > 520 => (temperature_4 * 8.770514136419e-09) - (temperature_3 * 1.905530225468E-05) +
                (temperature_2 * 1.553768299419040E-02) - (temperature_1 * 5.633786995535843) +
                7.666535505178947E+02,
            > 450 => (temperature_4 * 1.700678767939e-10) - (temperature_3 * 3.071909554026E-07) +
                (temperature_2 * 2.106974829375E-04) - (temperature_1 * 6.45954815415372E-02) +
                7.7867258080139665E+00,
            _ => (temperature_4 * 1.006027285763e-10) - (temperature_3 * 1.637873859556E-07) +
                (temperature_2 * 1.019643347625E-04) - (temperature_1 * 2.8514102310439E-02) +
                3.3495032963362834E+00
        };

        return x;
    }

    /// <summary>
    /// Takes temperature only and reuses x as in the pressure fit. Four breakpoints, 620, 605, 590
    /// and 430 °R, give five cubic segments.
    /// </summary>
    internal static double CalculateSurfaceTensionFromTemperature(double temperature_F)
    {
        CheckTemperature(temperature_F);

        var x = Convert_FtoR(temperature_F);
        var temperature_1 = x;
        var temperature_2 = Math.Pow(x, 2.0);
        var temperature_3 = Math.Pow(x, 3.0);

        x = x switch
        {
            > 620 => (temperature_3 * 1.993605274433e-09) - (temperature_2 * 3.667824043733E-06) +
                (temperature_1 * 2.24621769387E-03) - 0.4578508370180558,
            > 605 => (temperature_3 * 4.921228669738e-10) - (temperature_2 * 8.70282395182E-07) +
                (temperature_1 * 5.087449925227E-04) - 9.81474710184777E-02,
            > 590 => ((-temperature_3 * 1.006551066191e-10) + (temperature_2 * 2.038442981088e-07)) -
                (temperature_1 * 1.400492758198E-04) + 3.248363512330360E-02,
            > 430 => ((temperature_3 * 1.518775559013e-11) - (temperature_2 * 1.597085757636e-08)) -
                (temperature_1 * 1.701073775555E-06) + 3.583839550426000E-03,
            _ => ((temperature_3 * 1.536297732690e-11) - (temperature_2 * 1.474460700812e-08)) -
                (temperature_1 * 2.85748441811E-06) + 3.840791666493000E-03
        };

        return x;
    }

    /// <summary>
    /// Two bivariate cubics in pressure and entropy, each with pressure-entropy cross terms, split
    /// at 90 psia, so exactly 90 takes the second polynomial. Only pressure is range-checked;
    /// entropy goes in unchecked. The polynomial value is passed through Convert_RtoF before
    /// returning.
    /// </summary>
    internal static double CalculateTemperatureFromPressureAndEntropy(double pressure_psia,
        double entropy_btuLBMR)
    {
        CheckPressure(pressure_psia);

        var temperature_F = pressure_psia > 90
            ? 274.3506565543687 + (0.020047535270070152 * pressure_psia) + (147.90034203883982 * entropy_btuLBMR)
                + (2.3915267041662706e-05 * Math.Pow(pressure_psia, 2.0)) + (5417.850371021161 * Math.Pow(entropy_btuLBMR, 2.0))
                + (1.907371074394452e-07 * Math.Pow(pressure_psia, 3.0)) - (12201.63521864203 * Math.Pow(entropy_btuLBMR, 3.0))
                - (0.41203283003078006 * pressure_psia * entropy_btuLBMR)
                - (0.0016777479286737141 * Math.Pow(pressure_psia, 2.0) * entropy_btuLBMR)
                + (5.379538372344445 * pressure_psia * Math.Pow(entropy_btuLBMR, 2.0))
            // This is <= 90
            : 271.489296849551 - (0.27734656626963866 * pressure_psia) + (294.2435066393829 * entropy_btuLBMR)
                - (0.009306867406151444 * Math.Pow(pressure_psia, 2.0)) + (4040.9465908001703 * Math.Pow(entropy_btuLBMR, 2.0))
                + (7.198511483168975e-05 * Math.Pow(pressure_psia, 3.0)) - (13330.67609793958 * Math.Pow(entropy_btuLBMR, 3.0))
                + (8.464482904512657 * pressure_psia * entropy_btuLBMR)
                - (0.04017421936972741 * Math.Pow(pressure_psia, 2.0) * entropy_btuLBMR)
                + (4.268890541134377 * pressure_psia * Math.Pow(entropy_btuLBMR, 2.0));

        return Convert_RtoF(temperature_F);
    }

    /// <summary>
    /// A single bivariate cubic in pressure and enthalpy with cross terms covers the whole range,
    /// with no segment split and no CheckPressure call. Its value is passed through Convert_RtoF.
    /// </summary>
    internal static double CalculateTemperatureFromPressureAndEnthalpy(double pressure_psia, double enthalpy_btuLBM)
    {
        return Convert_RtoF(
            245.57303213114687 + (0.03774082322141331 * pressure_psia) + (2.886224252672379 * enthalpy_btuLBM)
            - (0.00036564380569968185 * Math.Pow(pressure_psia, 2.0)) + (0.001885633530223186 * Math.Pow(enthalpy_btuLBM, 2.0))
            + (9.613926615178643e-07 * Math.Pow(pressure_psia, 3.0)) - (0.0001181221319993535 * Math.Pow(enthalpy_btuLBM, 3.0))
            + (0.0011916325869490403 * pressure_psia * enthalpy_btuLBM)
            - (9.946997531453133e-06 * Math.Pow(pressure_psia, 2.0) * enthalpy_btuLBM)
            + (4.675672026341257e-05 * pressure_psia * Math.Pow(enthalpy_btuLBM, 2.0)));
    }

    /// <summary>
    /// The pressure slot is ignored. Five quartic segments are split at 620, 605, 580 and 410 °R,
    /// and the result feeds the Prandtl calculation as the conductivity input. The integer
    /// exponents passed to Math.Pow convert to double, giving the same powers as 2.0, 3.0 and 4.0
    /// elsewhere.
    /// </summary>
    internal static double CalculateThermalConductivityFromTemperature(double x, double temperature_F)
    {
        CheckTemperature(temperature_F);

        var temperature_R = Convert_FtoR(temperature_F);
        var temperature_1 = temperature_R;
        var temperature_2 = Math.Pow(temperature_R, 2);
        var temperature_3 = Math.Pow(temperature_R, 3);
        var temperature_4 = Math.Pow(temperature_R, 4);

        x = temperature_R switch
        {
            > 620 => (temperature_4 * 8.123666841137e-07) - (temperature_3 * 2.023371185567E-03) +
                (temperature_2 * 1.8898838895694743) - (temperature_1 * 784.5434161659958) +
                1.2213357321393306E+05,
            > 605 => (temperature_4 * 1.034847757120E-08) - (temperature_3 * 2.514833594087E-05) +
                (temperature_2 * 2.29190951334102E-02) - (temperature_1 * 9.284017246986679) +
                1.4104625119897746E+03,
            > 580 => (temperature_4 * 2.740512921011E-10) - (temperature_3 * 6.431216613049E-07) +
                (temperature_2 * 5.659568760405E-04) - (temperature_1 * 0.2215511055224802) +
                32.631901003242604,
            > 410 => ((temperature_4 * (-3.06511031972000E-12)) + (temperature_3 * 6.125559269261E-09)) -
                (temperature_2 * 4.466264687802E-06) + (temperature_1 * 1.195196648395E-03) +
                1.3336095287097500E-02,
            _ => ((temperature_4 * (-6.073773206339E-12)) + (temperature_3 * 1.053360012719E-08)) -
                (temperature_2 * 6.859631792987E-06) + (temperature_1 * 1.763617940525E-03) -
                3.617955895373310E-02
        };

        return x;
    }

    #endregion
}
