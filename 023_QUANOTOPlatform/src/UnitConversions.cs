/*
 * Converts a double from one unit of a physical quantity to another. ConvertUnits first turns the
 * system-wide Units.IP and Units.SI values into concrete units through UnitsOfSystem. It returns
 * the value unchanged for equal units, NaN, infinity or dimensionless input, and otherwise
 * dispatches on UnitType to one private converter per quantity. Each converter works in two steps:
 * the first switch brings the input to a single base unit for that quantity, such as inches for
 * length or BTU/h for power, and the second switch takes that base value to the requested output
 * unit. The Convert_ helpers at the end convert between fixed pairs of units, some by multiplying
 * by their own literal and some by calling ConvertUnits.
 */
using System;

namespace QUANOTO.Platform;

/// <summary>
/// Holds no mutable state: the fields are constants or a readonly format string, and each method's
/// result depends only on its arguments and the named constants.
/// </summary>
internal static class UnitConversions
{
    /// <summary>
    /// Exact ounces-to-kilograms factor; 16 times it equals 0.45359237, the pound-to-kilogram
    /// factor the mass converters below use.
    /// </summary>
    internal const double OZ_TO_KG = 0.028349523125;
    internal const double Ft2ToM2 = 0.09290304;
    /// <summary>
    /// Reciprocal of Ft2ToM2, about 10.7639 ft² per m²; both are const, so the division is done at
    /// compile time.
    /// </summary>
    internal const double mSQUARED_TO_ftSQUARED = 1 / Ft2ToM2;
    /// <summary>
    /// One inch is a twelfth of a foot, about 0.0833 ft.
    /// </summary>
    internal const double IN_TO_FT = 1 / 12.0;
    internal const double IN_TO_M = 0.0254;
    /// <summary>
    /// About 39.37 inches per metre.
    /// </summary>
    internal const double M_TO_IN = 1 / IN_TO_M;
    /// <summary>
    /// Cubing the linear factor gives cubic metres per cubic inch, about 1.6387e-5.
    /// </summary>
    internal const double CU_IN_TO_CU_M = IN_TO_M * IN_TO_M * IN_TO_M;
    /// <summary>
    /// Composite format with one placeholder; the converters fill it with the unrecognised input
    /// unit, and UnitsOfSystem fills it with the unit and quantity type together.
    /// </summary>
    private static readonly string ErrorFmt = "Encountered unknown/unhandled input units of measurement ({0}).";

    // Dimension-specific unit conversions.
    internal static double ConvertUnits(double value, Units unitsInput, Units unitsOutput, UnitType typeInput)
    {
        // Both ends are resolved before any other check. Passing Units.IP or Units.SI with a type
        // outside the eight that UnitsOfSystem maps therefore throws here, even for a NaN value or
        // a Dimensionless type that the later checks would pass through.
        unitsInput = UnitsOfSystem(unitsInput, typeInput);
        // Resolving the output as well lets mixed requests match: IP in and Temperature_F out both
        // become Temperature_F, so the equality test below returns the value without calling
        // ConvertTemperature.
        unitsOutput = UnitsOfSystem(unitsOutput, typeInput);

        //Check value for bad values and bad or identical units
        if(unitsInput == unitsOutput || double.IsNaN(value) || double.IsInfinity(value))
            return value;

        //Handle dimensionless and placeholder units
        if (unitsInput == Units.Dimensionless || typeInput == UnitType.Dimensionless)
            return value;

        //Call appropriate conversion helper based on type
        switch (typeInput)
        {
            case UnitType.Angle: return ConvertAngle(value, unitsInput, unitsOutput);
            case UnitType.Area: return ConvertArea(value, unitsInput, unitsOutput);
            case UnitType.ConductivityThermal: return ConvertConductivityThermal(value, unitsInput, unitsOutput);
            case UnitType.Density: return ConvertDensity(value, unitsInput, unitsOutput);
            case UnitType.DensityFin: return ConvertDensityFin(value, unitsInput, unitsOutput);
            case UnitType.Enthalpy: return ConvertEnthalpy(value, unitsInput, unitsOutput);
            case UnitType.Entropy: return ConvertEntropy(value, unitsInput, unitsOutput);
            case UnitType.EfficiencyEnergy: return ConvertEfficiencyEnergy(value, unitsInput, unitsOutput);
            case UnitType.EfficiencyMoistureRemoval: return ConvertEffiencyMoistureRemoval(value, unitsInput, unitsOutput);
            case UnitType.FlowRateMass: return ConvertFlowRateMass(value, unitsInput, unitsOutput);
            case UnitType.FlowRateVolumetric: return ConvertFlowRateVolumetric(value, unitsInput, unitsOutput);
            case UnitType.FoulingFactor: return ConvertFoulingFactor(value, unitsInput, unitsOutput);
            case UnitType.Force: return ConvertForce(value, unitsInput, unitsOutput);
            case UnitType.HeatFlux: return ConvertHeatFlux(value, unitsInput, unitsOutput);
            case UnitType.HeatTransferCoefficient: return ConvertHeatTransferCoefficient(value, unitsInput, unitsOutput);
            case UnitType.HumidityRatio: return ConvertHumidityRatio(value, unitsInput, unitsOutput);
            case UnitType.Length: return ConvertLength(value, unitsInput, unitsOutput);
            // Mass and Weight share one converter, which treats lbm and lbf as the same number, so
            // a Mass request may name a Weight unit and the reverse.
            case UnitType.Mass: return ConvertWeightOrMass(value, unitsInput, unitsOutput);
            case UnitType.MassFlux: return ConvertMassFlux(value, unitsInput, unitsOutput);
            case UnitType.MomentOfInertia: return ConvertMomentOfInertia(value, unitsInput, unitsOutput);
            case UnitType.Percent: return ConvertPercent(value, unitsInput, unitsOutput);
            case UnitType.Power: return ConvertPower(value, unitsInput, unitsOutput);
            case UnitType.Pressure: return ConvertPressure(value, unitsInput, unitsOutput);
            case UnitType.SpecificHeat: return ConvertSpecificHeat(value, unitsInput, unitsOutput);
            case UnitType.SurfaceTension: return ConvertSurfaceTension(value, unitsInput, unitsOutput);
            case UnitType.Temperature: return ConvertTemperature(value, unitsInput, unitsOutput);
            case UnitType.TemperatureDifferential: return ConvertTemperatureDifferential(value, unitsInput, unitsOutput);
            case UnitType.Time: return ConvertTime(value, unitsInput, unitsOutput);
            case UnitType.ResistanceThermal: return ConvertResistanceThermal(value, unitsInput, unitsOutput);
            case UnitType.ViscosityDynamic: return ConvertViscosityDynamic(value, unitsInput, unitsOutput);
            case UnitType.VelocityLinear: return ConvertVelocityLinear(value, unitsInput, unitsOutput);
            case UnitType.Volume: return ConvertVolume(value, unitsInput, unitsOutput);
            case UnitType.VolumeSpecific: return ConvertVolumeSpecific(value, unitsInput, unitsOutput);
            case UnitType.Weight: return ConvertWeightOrMass(value, unitsInput, unitsOutput);
            default:
                        // Reached for any UnitType without an arm above; the message names the
                        // resolved units, not the type.
                        throw new NotImplementedException($"Conversion calculation not found for input units ({unitsInput}) and output units ({unitsOutput})");
        }
    }

    /// <summary>
    /// Units.IP and Units.SI (METRIC) name the customary and the metric unit of a quantity that the
    /// fluid and coil code works in: °F and K, psia and Pa, BTU/lbm and J/kg, BTU/lbm·°R and J/kg·K,
    /// BTU/h·ft·°R and W/m·K, lbm/ft³ and kg/m³, lbm/ft·h and Pa·s, h·ft²·°R/BTU and m²·K/W. Other
    /// units pass through.
    /// </summary>
    private static Units UnitsOfSystem(Units units, UnitType type)
    {
        // Every concrete unit passes through unchanged whatever the type, so a mismatched pair
        // such as Units.Length_m with UnitType.Pressure is left for the converter's input switch
        // to reject.
        if (units != Units.IP && units != Units.SI)
            return units;
        bool ip = units == Units.IP;
        // For a type outside the eight arms, the discard arm throws with both unit and type in the
        // message; Units.SI with UnitType.Length, for example, is not turned into metres.
        return type switch
        {
            UnitType.Temperature => ip ? Units.Temperature_F : Units.Temperature_K,
            UnitType.Pressure => ip ? Units.Pressure_lbfIN2 : Units.Pressure_Pa,
            UnitType.Enthalpy => ip ? Units.Enthalpy_btuLBM : Units.Enthalpy_jKG,
            UnitType.SpecificHeat => ip ? Units.SpecificHeat_btuLBMR : Units.SpecificHeat_jKGK,
            UnitType.ConductivityThermal => ip ? Units.ConductivityThermal_btuHOURFTR : Units.ConductivityThermal_wMK,
            UnitType.Density => ip ? Units.Density_lbmFT3 : Units.Density_kgM3,
            UnitType.ViscosityDynamic => ip ? Units.ViscosityDynamic_lbmFTHOUR : Units.ViscosityDynamic_Pas,
            UnitType.FoulingFactor => ip ? Units.FoulingFactor_hourft2rBTU : Units.FoulingFactor_m2kW,
            _ => throw new NotImplementedException(string.Format(ErrorFmt, $"{units} for {type}")),
        };
    }

    /// <summary>
    /// Radians are the base unit. For example, 90 degrees becomes 90·π/180 ≈ 1.5708 rad, and asking
    /// for arcminutes then multiplies by 60·180/π to give 5400.
    /// </summary>
    private static double ConvertAngle(double value, Units unitsInput, Units unitsOutput)
    {
        double rad = unitsInput switch
        {
            Units.Angle_rad => value,
            Units.Angle_degree => value * Math.PI / 180.0,
            Units.Angle_arcminute => value * Math.PI / (60.0 * 180.0),
            Units.Angle_arcsecond => value * Math.PI / (3600.0 * 180.0),
            _ => throw new NotImplementedException(string.Format(ErrorFmt, $"{unitsInput}")),
        };
        // An output unit that is not listed gives NaN rather than an exception, unlike the input
        // side; every converter below behaves the same way.
        return unitsOutput switch
        {
            Units.Angle_rad => rad,
            Units.Angle_degree => rad * (180.0 / Math.PI),
            Units.Angle_arcminute => rad * (60.0 * 180.0 / Math.PI),
            Units.Angle_arcsecond => rad * (3600.0 * 180.0 / Math.PI),
            _ => double.NaN,
        };
    }

    /// <summary>
    /// Square feet are the base unit. The metric arms build the square from Convert_FTtoM(1) =
    /// 0.3048, so 1 m² becomes 1/0.3048² ≈ 10.764 ft²; mm² uses 304.8² because a foot is 304.8 mm.
    /// </summary>
    private static double ConvertArea(double value, Units unitsInput, Units unitsOutput)
    {
        double ft2 = unitsInput switch
        {
            Units.Area_ft2 => value,
            Units.Area_in2 => value / 144.0,
            Units.Area_m2 => value / Convert_FTtoM(1) / Convert_FTtoM(1),
            Units.Area_mm2 => value / (304.8 * 304.8),
            _ => throw new NotImplementedException(string.Format(ErrorFmt, $"{unitsInput}")),
        };
        return unitsOutput switch
        {
            Units.Area_ft2 => ft2,
            Units.Area_in2 => ft2 * 144.0,
            Units.Area_m2 => ft2 * Convert_FTtoM(1) * Convert_FTtoM(1),
            Units.Area_mm2 => ft2 * (304.8 * 304.8),
            _ => double.NaN,
        };
    }

    /// <summary>
    /// BTU/h·ft·°R is the base unit. W/m·K comes in through the W-to-BTU/h, m-to-ft and K-to-°R
    /// factors, so 1 W/m·K ≈ 3.4121/(3.2808·1.8) ≈ 0.5778. The per-kelvin BTU unit needs only the
    /// 1.8 °R per K step, dividing on input and multiplying on output.
    /// </summary>
    private static double ConvertConductivityThermal(double value, Units unitsInput, Units unitsOutput)
    {
        double btuHOURFTR = unitsInput switch
        {
            Units.ConductivityThermal_btuHOURFTR => value,
            Units.ConductivityThermal_wMK => value * (3.412141285851795 / (3.280839895013123 * 1.8)),
            Units.BTUperFootTimesHourTimesKelvin => value / 1.8,
            _ => throw new NotImplementedException(string.Format(ErrorFmt, $"{unitsInput}")),
        };
        // The W/m·K arm reverses the input path with its own literals: 0.2930711 W per BTU/h,
        // 0.3048 m per ft and 5/9 K per °R. So 1 BTU/h·ft·°R ≈ 1.7307 W/m·K.
        return unitsOutput switch
        {
            Units.ConductivityThermal_btuHOURFTR => btuHOURFTR,
            Units.ConductivityThermal_wMK => btuHOURFTR * (0.2930711 / (0.3048 * (5.0 / 9.0))),
            Units.BTUperFootTimesHourTimesKelvin => btuHOURFTR * 1.8,
            _ => double.NaN,
        };
    }

    /// <summary>
    /// lbm/ft³ is the base unit, and both directions use Convert_LBMFT3toKGM3(1) ≈ 16.0185. Input
    /// divides by it. Output divides by its reciprocal, which is the same as multiplying, so 1
    /// lbm/ft³ comes out as about 16.0185 kg/m³.
    /// </summary>
    private static double ConvertDensity(double value, Units unitsInput, Units unitsOutput)
    {
        double lbmFT3 = unitsInput switch
        {
            Units.Density_lbmFT3 => value,
            Units.Density_kgM3 => value / Convert_LBMFT3toKGM3(1),
            _ => throw new NotImplementedException(string.Format(ErrorFmt, $"{unitsInput}")),
        };
        return unitsOutput switch
        {
            Units.Density_lbmFT3 => lbmFT3,
            Units.Density_kgM3 => lbmFT3 / (1 / Convert_LBMFT3toKGM3(1)),
            _ => double.NaN,
        };
    }

    /// <summary>
    /// Fins per inch is the base unit. A count per length scales opposite to the length: 10 fins
    /// per cm times 2.54 gives 25.4 fins per inch, and 500 fins per metre times 0.0254 gives 12.7.
    /// </summary>
    private static double ConvertDensityFin(double value, Units unitsInput, Units unitsOutput)
    {
        double finIN = unitsInput switch
        {
            Units.DensityFin_finIN => value,
            Units.DensityFin_finCM => value * 2.54,
            Units.DensityFin_finM => value * 0.0254,
            _ => throw new NotImplementedException(string.Format(ErrorFmt, $"{unitsInput}")),
        };
        return unitsOutput switch
        {
            Units.DensityFin_finIN => finIN,
            Units.DensityFin_finCM => finIN / 2.54,
            Units.DensityFin_finM => finIN / 0.0254,
            _ => double.NaN,
        };
    }

    /// <summary>
    /// COP is the base unit. EER scales by 0.2930711, while kW per ton is inverse, 3.5168532 /
    /// value. So 0.7 kW/ton gives COP ≈ 5.024, which as EER output is 5.024 × 3.4121 ≈ 17.14. In
    /// double arithmetic a zero kW/ton input, or a zero COP asked for as kW/ton, yields infinity
    /// rather than an error.
    /// </summary>
    private static double ConvertEfficiencyEnergy(double value, Units unitsInput, Units unitsOutput)
    {
        double COP = unitsInput switch
        {
            Units.EfficiencyEnergy_EER => value * 0.2930711,
            Units.EfficiencyEnergy_kwTON => 3.5168532 / value,
            Units.EfficiencyEnergy_COP or
            Units.EfficiencyEnergy_kwKW => value,
            _ => throw new NotImplementedException(string.Format(ErrorFmt, $"{unitsInput}")),
        };
        return unitsOutput switch
        {
            Units.EfficiencyEnergy_EER => COP * 3.412141285851795,
            Units.EfficiencyEnergy_kwTON => 3.5168532 / COP,
            Units.EfficiencyEnergy_COP or
            Units.EfficiencyEnergy_kwKW => COP,
            _ => double.NaN,
        };
    }

    /// <summary>
    /// lbm per kWh is the base unit; kilograms become pounds through 2.2046226218487757, so 1
    /// kg/kWh reads as about 2.2046 lbm/kWh.
    /// </summary>
    private static double ConvertEffiencyMoistureRemoval(double value, Units unitsInput, Units unitsOutput)
    {
        double lbmKWHR = unitsInput switch
        {
            Units.EffiencyMoistureRemoval_lbmKWHR => value,
            Units.EffiencyMoistureRemoval_kgKWHR => value * 2.2046226218487757,
            _ => throw new NotImplementedException(string.Format(ErrorFmt, $"{unitsInput}")),
        };
        return unitsOutput switch
        {
            Units.EffiencyMoistureRemoval_lbmKWHR => lbmKWHR,
            Units.EffiencyMoistureRemoval_kgKWHR => lbmKWHR / 2.2046226218487757,
            _ => double.NaN,
        };
    }

    /// <summary>
    /// BTU/lbm is the base unit. J/kg is divided by the joules-per-BTU factor 1054.350264488889 and
    /// multiplied by 0.45359237 kg per lbm; the nested reciprocals amount to plain division and
    /// multiplication. kJ/kg is first scaled by 1000, so 2324.4 J/kg gives about 1.0 BTU/lbm.
    /// </summary>
    private static double ConvertEnthalpy(double value, Units unitsInput, Units unitsOutput)
    {
        double btuLBM = unitsInput switch
        {
            Units.Enthalpy_btuLBM => value,
            Units.Enthalpy_jKG => value * (1 / 1054.350264488889) / (1 / 0.45359237),
            Units.Enthalpy_kJKG => value * 1000.0 * (1 / 1054.350264488889) / (1 / 0.45359237),
            _ => throw new NotImplementedException(string.Format(ErrorFmt, $"{unitsInput}")),
        };
        // Output reverses the same two factors; the kJ/kg arm divides the J/kg result by 1000
        // afterwards.
        return unitsOutput switch
        {
            Units.Enthalpy_btuLBM => btuLBM,
            Units.Enthalpy_jKG => btuLBM * (1.0 / 0.45359237) * (1.0 / (1 / 1054.350264488889)),
            Units.Enthalpy_kJKG => btuLBM * (1.0 / 0.45359237) * (1.0 / (1 / 1054.350264488889)) / 1000.0,
            _ => double.NaN,
        };
    }

    /// <summary>
    /// Follows the enthalpy path with an extra 1.8 for the per-degree part, because one kelvin
    /// spans 1.8 °R. So 4184 J/kg·K gives about 1.0 BTU/lbm·°R.
    /// </summary>
    private static double ConvertEntropy(double value, Units unitsInput, Units unitsOutput)
    {
        double btuLBMR = unitsInput switch
        {
            Units.Entropy_btuLBMR => value,
            Units.Entropy_jKGK => value * (1 / 1054.350264488889) / (1 / 0.45359237) / 1.8,
            _ => throw new NotImplementedException(string.Format(ErrorFmt, $"{unitsInput}")),
        };
        return unitsOutput switch
        {
            Units.Entropy_btuLBMR => btuLBMR,
            Units.Entropy_jKGK => btuLBMR * (1.0 / 0.45359237) * (1.0 / (1 / 1054.350264488889)) * 1.8,
            _ => double.NaN,
        };
    }

    /// <summary>
    /// lbm per hour is the base unit. Per-minute input multiplies by 60 and per-second input by
    /// 3600, while kilograms divide by 0.45359237. On output, 3600 lbm/h becomes 3600 × 0.45359237
    /// / 3600 ≈ 0.4536 kg/s.
    /// </summary>
    private static double ConvertFlowRateMass(double value, Units unitsInput, Units unitsOutput)
    {
        double lbmHOUR = unitsInput switch
        {
            Units.FlowRateMass_lbmHOUR => value,
            Units.FlowRateMass_lbmMIN => value * 60.0,
            Units.FlowRateMass_kgSEC => value * (1.0 / 0.45359237) * (1.0 / (1.0 / 3600.0)),
            Units.FlowRateMass_kgHOUR => value * (1.0 / 0.45359237),
            _ => throw new NotImplementedException(string.Format(ErrorFmt, $"{unitsInput}")),
        };
        return unitsOutput switch
        {
            Units.FlowRateMass_lbmHOUR => lbmHOUR,
            Units.FlowRateMass_lbmMIN => lbmHOUR / 60.0,
            Units.FlowRateMass_kgSEC => lbmHOUR * 0.45359237 / 3600.0,
            Units.FlowRateMass_kgHOUR => lbmHOUR * 0.45359237,
            _ => double.NaN,
        };
    }

    /// <summary>
    /// Cubic feet per minute is the base unit, using 28.316846592 litres, 0.028316846592 m³ and
    /// 7.48051948051948 gal per ft³. Example: 10 gal/min → 10/7.4805 ≈ 1.3368 ft³/min → 1.3368 ×
    /// 0.028317 / 60 ≈ 6.31e-4 m³/s. The litres-per-minute input goes through cubic inches instead,
    /// 61.0237 in³ per litre over 1728 in³ per ft³, which agrees with the litre factor to rounding.
    /// </summary>
    private static double ConvertFlowRateVolumetric(double value, Units unitsInput, Units unitsOutput)
    {
        double ft3MIN = unitsInput switch
        {
            Units.FlowRateVolumetric_ft3MIN => value,
            Units.FlowRateVolumetric_ft3HOUR => value * (1.0 / 60.0),
            Units.FlowRateVolumetric_galMIN => value * (1 / 7.48051948051948),
            Units.FlowRateVolumetric_lMIN => value * ((1.0 / 1728.0) * 61.02374409473229),
            Units.FlowRateVolumetric_lSEC => value * (1.0 / 28.316846592) * 60.0,
            Units.FlowRateVolumetric_m3HOUR => value * (1.0 / 0.028316846592) / 60.0,
            Units.FlowRateVolumetric_m3MIN => value * (1.0 / 0.028316846592),
            Units.FlowRateVolumetric_m3SEC => value * (1.0 / 0.028316846592) * 60.0,
            _ => throw new NotImplementedException(string.Format(ErrorFmt, $"{unitsInput}")),
        };
        // Per-hour outputs multiply the per-minute base value by 60 and per-second outputs divide
        // by 60, mirroring the input side.
        return unitsOutput switch
        {
            Units.FlowRateVolumetric_ft3MIN => ft3MIN,
            Units.FlowRateVolumetric_ft3HOUR => ft3MIN * 60.0,
            Units.FlowRateVolumetric_galMIN => ft3MIN * 7.48051948051948,
            Units.FlowRateVolumetric_lMIN => ft3MIN * (1.0 / (1.0 / 28.316846592)),
            Units.FlowRateVolumetric_lSEC => ft3MIN * (1.0 / (1.0 / 28.316846592)) / 60.0,
            Units.FlowRateVolumetric_m3HOUR => ft3MIN * 0.028316846592 * 60.0,
            Units.FlowRateVolumetric_m3MIN => ft3MIN * 0.028316846592,
            Units.FlowRateVolumetric_m3SEC => ft3MIN * 0.028316846592 / 60.0,
            _ => double.NaN,
        };
    }

    /// <summary>
    /// Pounds-force are the base unit, with 0.2248089430997105 lbf per newton in both directions,
    /// so 100 N ≈ 22.48 lbf.
    /// </summary>
    private static double ConvertForce(double value, Units unitsInput, Units unitsOutput)
    {
        double lbf = unitsInput switch
        {
            Units.Force_lbf => value,
            Units.Force_N => value * 0.2248089430997105,
            _ => throw new NotImplementedException(string.Format(ErrorFmt, $"{unitsInput}")),
        };
        return unitsOutput switch
        {
            Units.Force_lbf => lbf,
            Units.Force_N => lbf / 0.2248089430997105,
            _ => double.NaN,
        };
    }

    /// <summary>
    /// BTU/h·ft² is the base unit. W/m² takes the W-to-BTU/h factor and divides by 10.7639 ft² per
    /// m², so 1 W/m² ≈ 0.3170 BTU/h·ft². Output uses 0.2930711 over 0.09290304, so 1 BTU/h·ft² ≈
    /// 3.1546 W/m².
    /// </summary>
    private static double ConvertHeatFlux(double value, Units unitsInput, Units unitsOutput)
    {
        double btuHOURFT2 = unitsInput switch
        {
            Units.HeatFlux_wM2 => value * (3.412141285851795 / 10.76391041670972),
            Units.HeatFlux_btuHOURFT2 => value,
            _ => throw new NotImplementedException(string.Format(ErrorFmt, $"{unitsInput}")),
        };
        return unitsOutput switch
        {
            Units.HeatFlux_wM2 => btuHOURFT2 * (0.2930711 / 0.09290304),
            Units.HeatFlux_btuHOURFT2 => btuHOURFT2,
            _ => double.NaN,
        };
    }

    /// <summary>
    /// Same as heat flux plus one per-degree step, dividing by 1.8 on input and by 5/9 on output.
    /// So 1 W/m²·K ≈ 0.1761 BTU/h·ft²·°R, and 1 BTU/h·ft²·°R ≈ 5.678 W/m²·K.
    /// </summary>
    private static double ConvertHeatTransferCoefficient(double value, Units unitsInput, Units unitsOutput)
    {
        double btuHOURFT2R = unitsInput switch
        {
            Units.HeatTransferCoefficient_btuHOURFT2R => value,
            Units.HeatTransferCoefficient_wM2K => value * (3.412141285851795 / 10.76391041670972 / 1.8),
            _ => throw new NotImplementedException(string.Format(ErrorFmt, $"{unitsInput}")),
        };
        return unitsOutput switch
        {
            Units.HeatTransferCoefficient_btuHOURFT2R => btuHOURFT2R,
            Units.HeatTransferCoefficient_wM2K => btuHOURFT2R * (0.2930711 / 0.09290304 / (5.0 / 9.0)),
            _ => double.NaN,
        };
    }

    /// <summary>
    /// The base unit is h·ft²·°R/BTU, a resistance per area and the reciprocal of a heat transfer
    /// coefficient. Its factor is therefore the inverse of that converter's: 0.1 h·ft²·°R/BTU
    /// becomes 0.1 × 0.17611 ≈ 0.01761 m²·K/W.
    /// </summary>
    private static double ConvertFoulingFactor(double value, Units unitsInput, Units unitsOutput)
    {
        double btuHOURFT2R = unitsInput switch
        {
            Units.FoulingFactor_hourft2rBTU => value,
            Units.FoulingFactor_m2kW => value * (1 / 0.17611016575841157),
            _ => throw new NotImplementedException(string.Format(ErrorFmt, $"{unitsInput}")),
        };
        return unitsOutput switch
        {
            Units.FoulingFactor_hourft2rBTU => btuHOURFT2R,
            Units.FoulingFactor_m2kW => btuHOURFT2R * 0.17611016575841157,
            _ => double.NaN,
        };
    }

    /// <summary>
    /// Grains per pound of mass is the base unit. lbm/lbm goes through
    /// UnitConversionConstants.LBMtoGRAINS. kg/kg is divided by 6.479891e-5 kg per grain, then by
    /// 2.2046 lbm per kg, so 0.01 kg/kg ≈ 154.32 grains/kg ≈ 70.0 grains/lbm.
    /// </summary>
    private static double ConvertHumidityRatio(double value, Units unitsInput, Units unitsOutput)
    {
        double grainLBM = unitsInput switch
        {
            Units.HumidityRatio_grainLBM => value,
            Units.HumidityRatio_grainKG => value / 2.2046226218487757,
            Units.HumidityRatio_lbmLBM => value * UnitConversionConstants.LBMtoGRAINS,
            Units.HumidityRatio_kgKG => value / 6.479891e-5 / 2.2046226218487757,
            _ => throw new NotImplementedException(string.Format(ErrorFmt, $"{unitsInput}")),
        };
        return unitsOutput switch
        {
            Units.HumidityRatio_grainLBM => grainLBM,
            Units.HumidityRatio_grainKG => grainLBM * 2.2046226218487757,
            Units.HumidityRatio_lbmLBM => grainLBM / UnitConversionConstants.LBMtoGRAINS,
            Units.HumidityRatio_kgKG => grainLBM * 6.479891e-5 * 2.2046226218487757,
            _ => double.NaN,
        };
    }

    /// <summary>
    /// Inches are the base unit. Metric input goes to feet through Convert_MtoFT and then to inches
    /// by 12, and output reverses this with Convert_FTtoM. For example, 1 ft is 12 in, which as
    /// metres is 12 × 0.3048 / 12 = 0.3048 and as millimetres 304.8.
    /// </summary>
    private static double ConvertLength(double value, Units unitsInput, Units unitsOutput)
    {
        double inLength = unitsInput switch
        {
            Units.Length_in => value,
            Units.Length_ft => value * 12.0,
            Units.Length_km => value * Convert_MtoFT(1) * 12.0 * 1000.0,
            Units.Length_m => value * Convert_MtoFT(1) * 12.0,
            Units.Length_cm => value * Convert_MtoFT(0.01) * 12.0,
            Units.Length_mm => value * Convert_MtoFT(0.001) * 12.0,
            _ => throw new NotImplementedException(string.Format(ErrorFmt, $"{unitsInput}")),
        };
        return unitsOutput switch
        {
            Units.Length_in => inLength,
            Units.Length_ft => inLength / 12.0,
            Units.Length_km => inLength * Convert_FTtoM(1) / 12.0 / 1000.0,
            Units.Length_m => inLength * Convert_FTtoM(1) / 12.0,
            Units.Length_cm => inLength * Convert_FTtoM(1) / 12.0 / 0.01,
            Units.Length_mm => inLength * Convert_FTtoM(1) / 12.0 / 0.001,
            _ => double.NaN,
        };
    }

    /// <summary>
    /// lbm/ft²·s is the base unit. kg/m²·s multiplies by 1/0.45359237 lbm per kg and by 0.09290304
    /// m² per ft², the nested reciprocal, so 1 kg/m²·s ≈ 0.2048 lbm/ft²·s. The per-hour arm divides
    /// by 3600 going in and multiplies coming out.
    /// </summary>
    private static double ConvertMassFlux(double value, Units unitsInput, Units unitsOutput)
    {
        double lbmFT2SEC = unitsInput switch
        {
            Units.MassFlux_lbmFT2SEC => value,
            Units.MassFlux_lbmFT2HOUR => value / 3600.0,
            Units.MassFlux_kgM2SEC => value * (1.0 / 0.45359237) * (1.0 / (1.0 / 0.09290304)),
            _ => throw new NotImplementedException(string.Format(ErrorFmt, $"{unitsInput}")),
        };
        return unitsOutput switch
        {
            Units.MassFlux_lbmFT2SEC => lbmFT2SEC,
            Units.MassFlux_lbmFT2HOUR => lbmFT2SEC / (1.0 / 3600.0),
            Units.MassFlux_kgM2SEC => lbmFT2SEC * 0.45359237 / 0.09290304,
            _ => double.NaN,
        };
    }

    /// <summary>
    /// lbm·ft² is the base unit, with 144 in² per ft². 1 kg·m² is 1/0.45359237/0.09290304 ≈ 23.73
    /// lbm·ft², and output multiplies by the same two factors.
    /// </summary>
    private static double ConvertMomentOfInertia(double value, Units unitsInput, Units unitsOutput)
    {
        double lbmft2 = unitsInput switch
        {
            Units.MomentOfInertia_lbmft2 => value,
            Units.MomentOfInertia_lbmin2 => value / 144.0,
            Units.MomentOfInertia_kgm2 => value * (1 / 0.45359237) * (1 / 0.09290304),
            _ => throw new NotImplementedException(string.Format(ErrorFmt, $"{unitsInput}")),
        };
        return unitsOutput switch
        {
            Units.MomentOfInertia_lbmft2 => lbmft2,
            Units.MomentOfInertia_lbmin2 => lbmft2 * 144.0,
            Units.MomentOfInertia_kgm2 => lbmft2 * 0.45359237 * (1.0 / (1 / 0.09290304)),
            _ => double.NaN,
        };
    }

    /// <summary>
    /// The fraction is the base unit, so 45 percent becomes 0.45 and back to 45; values outside
    /// 0–100 are scaled the same way, with no clamping.
    /// </summary>
    private static double ConvertPercent(double value, Units unitsInput, Units unitsOutput)
    {
        double fraction = unitsInput switch
        {
            Units.Percent_percentage => value * 0.01,
            Units.Percent_fraction => value,
            _ => throw new NotImplementedException(string.Format(ErrorFmt, $"{unitsInput}")),
        };
        return unitsOutput switch
        {
            Units.Percent_percentage => fraction * 100.0,
            Units.Percent_fraction => fraction,
            _ => double.NaN,
        };
    }

    /// <summary>
    /// BTU/h is the base unit. For example, 1 ton is 12000 BTU/h, which as kW is 12000 ×
    /// 0.0002930711 ≈ 3.517; MBH counts thousands of BTU/h. The foot-pound arms use
    /// 778.1715542939303 ft·lbf per BTU, scaled by 60 or 3600 to reach an hourly rate.
    /// </summary>
    private static double ConvertPower(double value, Units unitsInput, Units unitsOutput)
    {
        double btuHOUR = unitsInput switch
        {
            Units.Power_btuHOUR => value,
            Units.Power_W => value * 3.412141285851795,
            Units.Power_hp => value * 2544.433318680246,
            Units.Power_MBH => value * 1000,
            Units.Power_kW => value * 3412.141285851795,
            Units.Power_ftlbfMIN => value * (1 / 778.1715542939303) * 60.0,
            Units.Power_ftlbfSEC => value * (1 / 778.1715542939303) * 3600.0,
            Units.Power_tons => value * 12000,
            _ => throw new NotImplementedException(string.Format(ErrorFmt, $"{unitsInput}")),
        };
        return unitsOutput switch
        {
            Units.Power_btuHOUR => btuHOUR,
            Units.Power_W => btuHOUR * 0.2930711,
            Units.Power_hp => btuHOUR * (1.0 / 2544.433318680246),
            Units.Power_MBH => btuHOUR * 0.001,
            Units.Power_kW => btuHOUR * 0.0002930711,
            Units.Power_ftlbfMIN => btuHOUR * (1 / (1 / 778.1715542939303)) / 60.0,
            Units.Power_ftlbfSEC => btuHOUR * (1 / (1 / 778.1715542939303)) / 3600.0,
            Units.Power_tons => btuHOUR * (1.0 / 12000.0),
            _ => double.NaN,
        };
    }

    /// <summary>
    /// Inches of water are the base unit, and the ft and m arms scale their values through inches
    /// as heads of water. Example: 1 Pressure_lbfIN2, which is also what Units.IP resolves to, is
    /// 27.6799 inwg, and as Pa that is 27.6799 × 249.0889 ≈ 6894.8. The kPa and MPa arms are the Pa
    /// factor times 1000 and 1e6.
    /// </summary>
    private static double ConvertPressure(double value, Units unitsInput, Units unitsOutput)
    {
        double inwg = unitsInput switch
        {
            Units.Pressure_inwg => value,
            Units.Pressure_lbfIN2 => value * 27.679905821449132,
            Units.Pressure_ft => value * 12.0,
            Units.Pressure_m => value * 3.280839895013123 * 12.0,
            Units.Pressure_inHg => value * 13.59510198969123,
            Units.Pressure_mmHg => value * 0.5352402358146154,
            Units.Pressure_Pa => value * 0.004014630920928231,
            Units.Pressure_kPa => value * 4.014630920928231,
            Units.Pressure_MPa => value * 4014.630920928231,
            _ => throw new NotImplementedException(string.Format(ErrorFmt, $"{unitsInput}")),
        };
        // The metre arm divides by 12 inches and multiplies by 0.3048 m per ft, the inverse of the
        // input path's 3.2808 × 12.
        return unitsOutput switch
        {
            Units.Pressure_inwg => inwg,
            Units.Pressure_lbfIN2 => inwg * (1.0 / 27.679905821449132),
            Units.Pressure_ft => inwg / 12.0,
            Units.Pressure_m => inwg / 12.0 * 0.3048,
            Units.Pressure_inHg => inwg * 0.07355590276250012,
            Units.Pressure_mmHg => inwg * 1.868319930167503,
            Units.Pressure_Pa => inwg * 249.0889,
            Units.Pressure_kPa => inwg * 0.2490889,
            Units.Pressure_MPa => inwg * 0.0002490889,
            _ => double.NaN,
        };
    }

    /// <summary>
    /// Uses the same base unit and 0.17611016575841157 factor as ConvertFoulingFactor, through its
    /// own pair of enum members.
    /// </summary>
    private static double ConvertResistanceThermal(double value, Units unitsInput, Units unitsOutput)
    {
        double btuHOURFT2R = unitsInput switch
        {
            Units.ResistanceThermal_hourft2rBTU => value,
            Units.ResistanceThermal_m2kW => value * (1 / 0.17611016575841157),
            _ => throw new NotImplementedException(string.Format(ErrorFmt, $"{unitsInput}")),
        };
        return unitsOutput switch
        {
            Units.ResistanceThermal_hourft2rBTU => btuHOURFT2R,
            Units.ResistanceThermal_m2kW => btuHOURFT2R * 0.17611016575841157,
            _ => double.NaN,
        };
    }

    /// <summary>
    /// Same formulas as ConvertEntropy, plus two units: BTU per lbm·K needs only the 1.8 °R-per-K
    /// step, and kJ/kg·K scales J/kg·K by 1000. So 4.184 kJ/kg·K ≈ 1.0 BTU/lbm·°R.
    /// </summary>
    private static double ConvertSpecificHeat(double value, Units unitsInput, Units unitsOutput)
    {
        double btuLBMR = unitsInput switch
        {
            Units.SpecificHeat_btuLBMR => value,
            Units.SpecificHeat_jKGK => value * (1 / 1054.350264488889) / (1 / 0.45359237) / 1.8,
            Units.BTUperPoundMassTimesKelvin => value / 1.8,
            Units.SpecificHeat_kJKGK => value * 1000.0 * (1 / 1054.350264488889) / (1 / 0.45359237) / 1.8,
            _ => throw new NotImplementedException(string.Format(ErrorFmt, $"{unitsInput}")),
        };
        return unitsOutput switch
        {
            Units.SpecificHeat_btuLBMR => btuLBMR,
            Units.SpecificHeat_jKGK => btuLBMR * (1.0 / 0.45359237) * (1.0 / (1 / 1054.350264488889)) * 1.8,
            Units.BTUperPoundMassTimesKelvin => btuLBMR * 1.8,
            Units.SpecificHeat_kJKGK => btuLBMR * (1.0 / 0.45359237) * (1.0 / (1 / 1054.350264488889)) * 1.8 / 1000.0,
            _ => double.NaN,
        };
    }

    /// <summary>
    /// lbf/ft is the base unit. N/m takes lbf per N and divides by 3.2808 ft per m, and dyn/cm
    /// equals mN/m, so it is scaled by 0.001 first. Example: 0.072 N/m ≈ 0.072 × 0.22481 / 3.2808 ≈
    /// 0.00493 lbf/ft.
    /// </summary>
    private static double ConvertSurfaceTension(double value, Units unitsInput, Units unitsOutput)
    {
        double lbfFT = unitsInput switch
        {
            Units.SurfaceTension_lbfFT => value,
            Units.SurfaceTension_nM => value * 0.2248089430997105 / 3.280839895013123,
            Units.SurfaceTension_dynCM => value * 0.001 * 0.2248089430997105 / 3.280839895013123,
            _ => throw new NotImplementedException(string.Format(ErrorFmt, $"{unitsInput}")),
        };
        return unitsOutput switch
        {
            Units.SurfaceTension_lbfFT => lbfFT,
            Units.SurfaceTension_nM => lbfFT * (1 / 0.2248089430997105) * (1 / 0.3048),
            Units.SurfaceTension_dynCM => lbfFT * (1 / 0.2248089430997105) * (1 / 0.3048) * 1000.0,
            _ => double.NaN,
        };
    }

    /// <summary>
    /// Fahrenheit is the base unit; Rankine and Kelvin use the offsets UnitConversionConstants.FtoR
    /// and CtoK. Example: 100 °C → 100 × 1.8 + 32 = 212 °F → (212 − 32) × 5/9 = 100 °C. These are
    /// absolute scales, so offsets are applied; differences between temperatures go through
    /// ConvertTemperatureDifferential.
    /// </summary>
    private static double ConvertTemperature(double value, Units unitsInput, Units unitsOutput)
    {
        double F = unitsInput switch
        {
            Units.Temperature_F => value,
            Units.Temperature_R => value - UnitConversionConstants.FtoR,
            Units.Temperature_C => value * (9.0 / 5.0) + 32.0,
            Units.Temperature_K => (value - UnitConversionConstants.CtoK) * (9.0 / 5.0) + 32.0,
            _ => throw new NotImplementedException(string.Format(ErrorFmt, $"{unitsInput}")),
        };
        return unitsOutput switch
        {
            Units.Temperature_F => F,
            Units.Temperature_R => F + UnitConversionConstants.FtoR,
            Units.Temperature_C => (F - 32.0) * (5.0 / 9.0),
            Units.Temperature_K => (F - 32.0) * (5.0 / 9.0) + UnitConversionConstants.CtoK,
            _ => double.NaN,
        };
    }

    /// <summary>
    /// Differences carry no offset. F and R steps are equal, C and K steps are equal, and 1.8
    /// relates the two pairs, so a 10 K rise is an 18 °F rise.
    /// </summary>
    private static double ConvertTemperatureDifferential(double value, Units unitsInput, Units unitsOutput)
    {
        double F = unitsInput switch
        {
            Units.TemperatureDifferential_F or
            Units.TemperatureDifferential_R => value,
            Units.TemperatureDifferential_C or
            Units.TemperatureDifferential_K => value * (9.0 / 5.0),
            _ => throw new NotImplementedException(string.Format(ErrorFmt, $"{unitsInput}")),
        };
        return unitsOutput switch
        {
            Units.TemperatureDifferential_F or
            Units.TemperatureDifferential_R => F,
            Units.TemperatureDifferential_C or
            Units.TemperatureDifferential_K => F * (5.0 / 9.0),
            _ => double.NaN,
        };
    }

    /// <summary>
    /// Seconds are the base unit; 2 hours is 7200 s, or 120 min, or 7200/3600/24 ≈ 0.0833 days.
    /// </summary>
    private static double ConvertTime(double value, Units unitsInput, Units unitsOutput)
    {
        double sec = unitsInput switch
        {
            Units.Time_sec => value,
            Units.Time_min => value * 60.0,
            Units.Time_hour => value * 3600.0,
            Units.Time_day => value * 24.0 * 3600.0,
            _ => throw new NotImplementedException(string.Format(ErrorFmt, $"{unitsInput}")),
        };
        return unitsOutput switch
        {
            Units.Time_sec => sec,
            Units.Time_min => sec / 60.0,
            Units.Time_hour => sec / 3600.0,
            Units.Time_day => sec / 3600 / 24.0,
            _ => double.NaN,
        };
    }

    /// <summary>
    /// Feet per minute are the base unit; 1 m/s is (1/0.3048) × 60 ≈ 196.85 ft/min, and 1 mph is
    /// 5280/60 = 88 ft/min.
    /// </summary>
    private static double ConvertVelocityLinear(double value, Units unitsInput, Units unitsOutput)
    {
        double ftMIN = unitsInput switch
        {
            Units.VelocityLinear_ftMIN => value,
            Units.VelocityLinear_ftSEC => value * 60.0,
            Units.VelocityLinear_ftHOUR => value / 60.0,
            Units.VelocityLinear_mSEC => value * ((1.0 / 0.3048) * (1.0 / 60.0) * 3600.0),
            Units.VelocityLinear_mileHOUR => value * 5280.0 / 60.0,
            _ => throw new NotImplementedException(string.Format(ErrorFmt, $"{unitsInput}")),
        };
        return unitsOutput switch
        {
            Units.VelocityLinear_ftMIN => ftMIN,
            Units.VelocityLinear_ftSEC => ftMIN / 60.0,
            Units.VelocityLinear_ftHOUR => ftMIN * (1.0 / (1.0 / 60.0)),
            Units.VelocityLinear_mSEC => ftMIN * 0.3048 / 60.0,
            Units.VelocityLinear_mileHOUR => ftMIN * (1.0 / 5280.0) * 60.0,
            _ => double.NaN,
        };
    }

    /// <summary>
    /// lbm/ft·h is the base unit. Pa·s (kg/m·s) becomes pounds by /0.45359237, per foot by ×0.3048
    /// and per hour by ×3600, so 1 Pa·s ≈ 2419.1 lbm/ft·h; a centipoise is 0.001 Pa·s. The
    /// lbf·s/ft² arm first turns lbf into N and per ft² into per m², giving Pa·s, then follows the
    /// same path.
    /// </summary>
    private static double ConvertViscosityDynamic(double value, Units unitsInput, Units unitsOutput)
    {
        double lbmFTHOUR = unitsInput switch
        {
            Units.ViscosityDynamic_lbmFTHOUR => value,
            Units.ViscosityDynamic_lbmFTSEC => value * 3600.0,
            Units.ViscosityDynamic_Pas => value * (1 / 0.45359237) * (1 / (1 / 0.3048)) * 3600.0,
            Units.ViscosityDynamic_cP => value * 0.001 * (1 / 0.45359237) * 0.3048 * 3600.0,
            Units.ViscosityDynamic_lbfSECFT2 => value / 0.2248089430997105 / 0.09290304 * (1 / 0.45359237) * 0.3048 * 3600.0,
            _ => throw new NotImplementedException(string.Format(ErrorFmt, $"{unitsInput}")),
        };
        return unitsOutput switch
        {
            Units.ViscosityDynamic_lbmFTHOUR => lbmFTHOUR,
            Units.ViscosityDynamic_lbmFTSEC => lbmFTHOUR / 3600.0,
            Units.ViscosityDynamic_Pas => lbmFTHOUR * 0.45359237 / 0.3048 / 3600.0,
            Units.ViscosityDynamic_cP => lbmFTHOUR * 0.45359237 / 0.3048 / 3600.0 * 1000.0,
            Units.ViscosityDynamic_lbfSECFT2 => lbmFTHOUR * 0.45359237 / 0.3048 / 3600.0 * 0.2248089430997105 * 0.09290304,
            _ => double.NaN,
        };
    }

    /// <summary>
    /// Cubic inches are the base unit, with 1728 in³ per ft³, 61.0237 in³ per litre and 61023.7 in³
    /// per m³; a gallon is 1728/7.4805 = 231 in³.
    /// </summary>
    private static double ConvertVolume(double value, Units unitsInput, Units unitsOutput)
    {
        double in3 = unitsInput switch
        {
            Units.Volume_in3 => value,
            Units.Volume_gal => value * (1728.0 / 7.48051948051948),
            Units.Volume_ft3 => value * 1728.0,
            Units.Volume_mm3 => value * 6.1023744094732284E-5,
            Units.Volume_liter => value * 61.02374409473229,
            Units.Volume_m3 => value * 61023.74409473229,
            _ => throw new NotImplementedException(string.Format(ErrorFmt, $"{unitsInput}")),
        };
        return unitsOutput switch
        {
            Units.Volume_in3 => in3,
            Units.Volume_gal => in3 / (1728.0 / 7.48051948051948),
            Units.Volume_ft3 => in3 / 1728.0,
            Units.Volume_mm3 => in3 / 6.1023744094732284E-5,
            Units.Volume_liter => in3 / 61.02374409473229,
            Units.Volume_m3 => in3 / 61023.74409473229,
            _ => double.NaN,
        };
    }

    /// <summary>
    /// Specific volume is reciprocal density, so the density factor Convert_KGM3toLBMFT3(1) ≈
    /// 0.062428 applies inversely. 1 m³/kg divided by it is about 16.018 ft³/lbm, and output
    /// multiplies back.
    /// </summary>
    private static double ConvertVolumeSpecific(double value, Units unitsInput, Units unitsOutput)
    {
        double ft3LBM = unitsInput switch
        {
            Units.VolumeSpecific_ft3LBM => value,
            Units.VolumeSpecific_m3KG => value / Convert_KGM3toLBMFT3(1),
            _ => throw new NotImplementedException(string.Format(ErrorFmt, $"{unitsInput}")),
        };
        return unitsOutput switch
        {
            Units.VolumeSpecific_ft3LBM => ft3LBM,
            Units.VolumeSpecific_m3KG => ft3LBM * Convert_KGM3toLBMFT3(1),
            _ => double.NaN,
        };
    }

    /// <summary>
    /// Pounds are the base unit; lbm and lbf are taken as the same number, and ounces of either
    /// kind are 1/16 pound. Newtons enter as lbf through 0.2248089430997105, so 9.80665 N gives
    /// 2.2046, which as kg output is about 1.0.
    /// </summary>
    private static double ConvertWeightOrMass(double value, Units unitsInput, Units unitsOutput)
    {
        double lbm = unitsInput switch
        {
            Units.Mass_lbm or
            Units.Weight_lbf => value,
            Units.Mass_ozm or
            Units.Weight_oz => value / 16.0,
            Units.Weight_N => value * 0.2248089430997105,
            Units.Mass_kg => value * 2.2046226218487757,
            _ => throw new NotImplementedException(string.Format(ErrorFmt, $"{unitsInput}")),
        };
        return unitsOutput switch
        {
            Units.Mass_lbm or
            Units.Weight_lbf => lbm,
            Units.Mass_ozm or
            Units.Weight_oz => lbm * 16.0,
            Units.Weight_N => lbm / 0.2248089430997105,
            Units.Mass_kg => lbm * 0.45359237,
            _ => double.NaN,
        };
    }



//////////////////////////////////
/// old calculations below
//////////////////////////////////

    #region Length

    internal static double Convert_FTtoM(double length_ft)
    {
        // Exact foot-to-metre factor; ConvertArea and ConvertLength call this with 1 to get the
        // factor itself.
        return length_ft * .3048;
    }

    internal static double Convert_MtoFT(double length_m)
    {
        // About 1/0.3048, written as its own literal rather than computed from Convert_FTtoM.
        return length_m * 3.280839895013123;
    }

    #endregion Length

    #region Temperature

    internal static double Convert_FtoC(double temperature_F)
    {
        // Same arithmetic as ConvertTemperature's Celsius output arm: 212 °F gives 100 °C.
        return (temperature_F - 32.0) * (5.0 / 9.0);
    }

    internal static double Convert_FtoK(double temperature_F)
    {
        // Goes through Rankine: adds FtoR, then scales by 5/9, since a Kelvin value is the Rankine
        // value times 5/9.
        return (temperature_F + UnitConversionConstants.FtoR) * (5.0 / 9.0);
    }

    internal static double Convert_KtoF(double temperature_K)
    {
        // Reverses Convert_FtoK: dividing by 5/9 gives Rankine, then FtoR is subtracted.
        return temperature_K / (5.0 / 9.0) - UnitConversionConstants.FtoR;
    }

    internal static double Convert_FtoR(double temperature_F)
    {
        return temperature_F + UnitConversionConstants.FtoR;
    }

    internal static double Convert_RtoF(double temperature_R)
    {
        return temperature_R - UnitConversionConstants.FtoR;
    }

    #endregion Temperature

    #region Pressure

    internal static double Convert_INWGtoPA(double pressure_inwg)
    {
        // Same 249.0889 Pa per inwg as ConvertPressure's Pa output arm.
        return pressure_inwg * 249.0889;
    }

    internal static double Convert_PSItoPA(double pressure_psi)
    {
        // Pa per psi; the kPa and MPa helpers below shift the same digits by 1000 and 1e6.
        return pressure_psi * 6894.757293168361;
    }

    internal static double Convert_PSItoKPA(double pressure_psi)
    {
        return pressure_psi * 6.894757293168361;
    }

    internal static double Convert_PSItoMPA(double pressure_psi)
    {
        return pressure_psi * 0.006894757293168361;
    }

    internal static double Convert_MPAtoPSI(double pressure_MPa)
    {
        // Reciprocal of Convert_PSItoMPA's factor, so 1 MPa ≈ 145.04 psi.
        return pressure_MPa * 145.03773773020922;
    }

    #endregion Pressure

    #region Density

    internal static double Convert_LBMFT3toKGM3(double density_lbmFT3)
    {
        // kg/m³ per lbm/ft³; ConvertDensity calls this with 1 to get its factor.
        return density_lbmFT3 * 16.018463373960138;
    }

    internal static double Convert_KGM3toLBMFT3(double density_kgM3)
    {
        // Reciprocal of the factor above; ConvertVolumeSpecific calls it with 1.
        return density_kgM3 * 0.062427960576144616;
    }

    #endregion Density

    #region Power

    internal static double Convert_HPtoKW(double power_hp)
    {
        // kW per horsepower, so 10 hp ≈ 7.457 kW.
        return power_hp * 0.7456998715822701;
    }

    internal static double Convert_KWtoHP(double power_kW)
    {
        // Reciprocal of the hp-to-kW factor, so 1 kW ≈ 1.341 hp.
        return power_kW * 1.341022089595028;
    }

    #endregion Power

    #region Thermal Conductivity

    internal static double Convert_BTUHOURFTRtoWMK(double thermalConductivity_btuHOURFTR)
    {
        // Routes through ConvertUnits with concrete units, so it takes the NaN, infinity and
        // equality checks and the full conversion path; 1 BTU/h·ft·°R ≈ 1.7307 W/m·K.
        return ConvertUnits(thermalConductivity_btuHOURFTR, Units.ConductivityThermal_btuHOURFTR, Units.ConductivityThermal_wMK, UnitType.ConductivityThermal);
    }

    #endregion Thermal Conductivity

    #region Specific Heat

    internal static double Convert_BTULBMRtoJKGK(double specificHeat_btuLBMR)
    {
        // Through ConvertSpecificHeat, 1 BTU/lbm·°R ≈ 4184 J/kg·K.
        return ConvertUnits(specificHeat_btuLBMR, Units.SpecificHeat_btuLBMR, Units.SpecificHeat_jKGK, UnitType.SpecificHeat);
    }

    #endregion Specific Heat

    #region Enthalpy

    internal static double Convert_BTULBMtoJKG(double enthalpy_btuLBM)
    {
        // Through the enthalpy path, 1 BTU/lbm ≈ 2324.4 J/kg.
        return ConvertUnits(enthalpy_btuLBM, Units.Enthalpy_btuLBM, Units.Enthalpy_jKG, UnitType.Enthalpy);
    }

    internal static double Convert_JKGtoBTULBM(double specificHeat_jKG)
    {
        // Inverse of Convert_BTULBMtoJKG through the same enthalpy factors, so 2324.4 J/kg ≈ 1
        // BTU/lbm.
        return ConvertUnits(specificHeat_jKG, Units.Enthalpy_jKG, Units.Enthalpy_btuLBM, UnitType.Enthalpy);
    }

    #endregion Enthalpy

    #region Dynamic Viscocity

    internal static double Convert_LBMFTSECtoPAS(double viscosityDynamic_lbmFTSEC)
    {
        // ConvertViscosityDynamic first scales lbm/ft·s to lbm/ft·h by 3600 and then converts to
        // Pa·s, so 1 lbm/ft·s ≈ 1.488 Pa·s.
        return ConvertUnits(viscosityDynamic_lbmFTSEC, Units.ViscosityDynamic_lbmFTSEC, Units.ViscosityDynamic_Pas, UnitType.ViscosityDynamic);
    }

    internal static double Convert_LBMFTHOURtoPAS(double viscosityDynamic_lbmFTHOUR)
    {
        // 1 lbm/ft·h ≈ 4.134e-4 Pa·s.
        return ConvertUnits(viscosityDynamic_lbmFTHOUR, Units.ViscosityDynamic_lbmFTHOUR, Units.ViscosityDynamic_Pas, UnitType.ViscosityDynamic);
    }

    #endregion Dynamic Viscocity

    #region Surface Tension

    internal static double Convert_LBFFTtoNM(double surfaceTension_lbfFT)
    {
        // 1 lbf/ft ≈ 14.594 N/m.
        return ConvertUnits(surfaceTension_lbfFT, Units.SurfaceTension_lbfFT, Units.SurfaceTension_nM, UnitType.SurfaceTension);
    }

    #endregion Surface Tension

    #region Specific Volume

    internal static double Convert_FT3LBMtoM3KG(double specificVolume_ft3LBM)
    {
        // 1 ft³/lbm ≈ 0.06243 m³/kg.
        return ConvertUnits(specificVolume_ft3LBM, Units.VolumeSpecific_ft3LBM, Units.VolumeSpecific_m3KG, UnitType.VolumeSpecific);
    }

    #endregion Specific Volume

    #region Mass Flow Rate

    internal static double Convert_LBMHOURtoKGSEC(double massFlow_lbmHR)
    {
        // Goes through the ConvertMassFlowRate wrapper; 3600 lbm/h ≈ 0.4536 kg/s.
        return ConvertMassFlowRate(massFlow_lbmHR, Units.FlowRateMass_lbmHOUR, Units.FlowRateMass_kgSEC);
    }

    internal static double Convert_LBMHOURtoKGHOUR(double massFlow_lbmHR)
    {
        // 1 lbm/h ≈ 0.4536 kg/h.
        return ConvertMassFlowRate(massFlow_lbmHR, Units.FlowRateMass_lbmHOUR, Units.FlowRateMass_kgHOUR);
    }

    #endregion Mass Flow Rate

    #region Volumetric Flow Rate

    internal static double Convert_CFMtoM3HOUR(double airflow_cfm)
    {
        // 1 ft³/min ≈ 0.028316846592 × 60 ≈ 1.699 m³/h.
        return ConvertVolumetricFlowRate(airflow_cfm, Units.FlowRateVolumetric_ft3MIN, Units.FlowRateVolumetric_m3HOUR);
    }

    internal static double Convert_M3HOURtoCFM(double airflow_m3HOUR)
    {
        return ConvertVolumetricFlowRate(airflow_m3HOUR, Units.FlowRateVolumetric_m3HOUR, Units.FlowRateVolumetric_ft3MIN);
    }

    internal static double Convert_CFMtoLSEC(double airflow_cfm)
    {
        // 1 ft³/min ≈ 28.3168 / 60 ≈ 0.4719 L/s.
        return ConvertVolumetricFlowRate(airflow_cfm, Units.FlowRateVolumetric_ft3MIN, Units.FlowRateVolumetric_lSEC);
    }

    internal static double Convert_LSECtoCFM(double airflow_lSEC)
    {
        return ConvertVolumetricFlowRate(airflow_lSEC, Units.FlowRateVolumetric_lSEC, Units.FlowRateVolumetric_ft3MIN);
    }

    internal static double Convert_GPMtoFT3MIN(double flowRate_GPM)
    {
        // 1 gal/min ≈ 0.13368 ft³/min.
        return ConvertVolumetricFlowRate(flowRate_GPM, Units.FlowRateVolumetric_galMIN, Units.FlowRateVolumetric_ft3MIN);
    }

    internal static double Convert_GPMtoM3SEC(double flowRate_GPM)
    {
        // 1 gal/min ≈ 6.309e-5 m³/s.
        return ConvertVolumetricFlowRate(flowRate_GPM, Units.FlowRateVolumetric_galMIN, Units.FlowRateVolumetric_m3SEC);
    }

    internal static double Convert_GPMtoLSEC(double flowRate_GPM)
    {
        // 1 gal/min ≈ 0.06309 L/s.
        return ConvertVolumetricFlowRate(flowRate_GPM, Units.FlowRateVolumetric_galMIN, Units.FlowRateVolumetric_lSEC);
    }

    #endregion Volumetric Flow Rate

    #region Helpers

    internal static double ConvertMassFlowRate(double value, Units input, Units output)
    {
        // Fixes the quantity type so callers pass only the two units; Units.IP or Units.SI make
        // ConvertUnits throw, because mass flow rate is not among the types UnitsOfSystem maps.
        return ConvertUnits(value, input, output, UnitType.FlowRateMass);
    }

    internal static double ConvertVolumetricFlowRate(double value, Units input, Units output)
    {
        // Same as ConvertMassFlowRate for volumetric flow, and likewise Units.IP or Units.SI throw
        // here.
        return ConvertUnits(value, input, output, UnitType.FlowRateVolumetric);
    }

    #endregion Helpers
}
