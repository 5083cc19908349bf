/*
 * Gives each engineering unit the platform converts between a numeric code. Each physical quantity
 * owns a block of fifty values that starts at a multiple of fifty, and every member after a
 * block's first counts up by one from the member before it. The names after the main blocks are
 * aliases for the codes that other parts of the program use. Any two names with the same value are
 * one constant at run time, so code cannot tell them apart. IP and SI sit above every block and
 * stand for a quantity's customary or metric unit rather than for one fixed unit.
 */
namespace QUANOTO.Platform
{
    internal enum Units
    {
        /// <summary>
        /// Amperage takes the enum's implicit start, so Amperage_A is 0 and Amperage_kA is 1; every
        /// later quantity restarts its count from an explicit value.
        /// </summary>
        Amperage_A,
        Amperage_kA,
        Angle_rad = 50,
        Angle_degree,
        Angle_arcminute,
        Angle_arcsecond,

        Area_ft2 = 100,
        Area_in2,
        Area_m2,
        Area_mm2,

        ConductivityThermal_btuHOURFTR = 150,
        ConductivityThermal_wMK,

        Density_lbmFT3 = 200,
        Density_kgM3,

        DensityFin_finIN = 250,
        /// <summary>
        /// This has the same value as DensityFin_finIN, so counting resumes from 250:
        /// DensityFin_finCM is 251 and DensityFin_finM is 252.
        /// </summary>
        DensityFin_fpi = 250,
        DensityFin_finCM,
        DensityFin_finM,

        Dimensionless = 300,

        EfficiencyEnergy_EER = 350,
        EfficiencyEnergy_COP,
        EfficiencyEnergy_kwTON,
        EfficiencyEnergy_kwKW,

        EffiencyMoistureRemoval_lbmKWHR = 400,
        EffiencyMoistureRemoval_kgKWHR,

        Enthalpy_btuLBM = 450,
        Enthalpy_jKG,

        Entropy_btuLBMR = 500,
        Entropy_jKGK,

        FlowRateMass_lbmHOUR = 550,
        FlowRateMass_lbmMIN,
        FlowRateMass_kgSEC,
        FlowRateMass_kgHOUR,

        FlowRateVolumetric_ft3MIN = 600,
        FlowRateVolumetric_cfm = 600,
        FlowRateVolumetric_ft3HOUR,
        FlowRateVolumetric_galMIN,
        /// <summary>
        /// Set to 602 so it aliases FlowRateVolumetric_galMIN, which follows ft3HOUR at 601; the
        /// members after it continue from 602, so lMIN is 603 and m3SEC ends the block at 607.
        /// </summary>
        FlowRateVolumetric_gpm = 602,
        FlowRateVolumetric_lMIN,
        FlowRateVolumetric_lSEC,
        FlowRateVolumetric_m3HOUR,
        FlowRateVolumetric_m3MIN,
        FlowRateVolumetric_m3SEC,

        Force_lbf = 650,
        Force_N,

        FoulingFactor_hourft2rBTU = 700,
        FoulingFactor_m2kW,

        Frequency_Hz = 750,

        FrequencyRotational_revMIN = 800,

        HeatFlux_wM2 = 850,
        HeatFlux_btuHOURFT2,

        HeatTransferCoefficient_btuHOURFT2R = 900,
        HeatTransferCoefficient_wM2K,

        HumidityRatio_grainLBM = 950,
        HumidityRatio_grainKG,
        HumidityRatio_lbmLBM,
        HumidityRatio_kgKG,

        Length_in = 1000,
        Length_ft,
        Length_mile,
        Length_mm,
        Length_cm,
        Length_m,
        Length_km,

        Mass_lbm = 1050,
        Mass_ozm,
        Mass_kg,

        MassFlux_lbmFT2SEC = 1100,
        MassFlux_lbmFT2HOUR,
        MassFlux_kgM2SEC,

        MomentOfInertia_lbmft2 = 1150,
        MomentOfInertia_lbmin2,
        MomentOfInertia_kgm2,

        Percent_percentage = 1200,
        Percent_fraction,

        Phase = 1250,

        Power_btuHOUR = 1300,
        Power_MBH,
        Power_tons,
        Power_ftlbfSEC,
        Power_ftlbfMIN,
        Power_hp,
        Power_W,
        Power_kW,

        Pressure_inwg = 1350,
        Pressure_psi = 1354,
        /// <summary>
        /// Pressure_psi is listed out of order at 1354, so Pressure_inHg needs its explicit 1351 to
        /// restart the count. From there mmHg is 1352 and ft is 1353, and lbfIN2 lands on 1354, the
        /// same value as Pressure_psi. Pa, kPa and MPa then take 1355 to 1357.
        /// </summary>
        Pressure_inHg = 1351,
        Pressure_mmHg,
        Pressure_ft,
        Pressure_lbfIN2,
        Pressure_m,
        Pressure_Pa,
        Pressure_kPa,
        Pressure_MPa,

        ResistanceThermal_hourft2rBTU = 1400,
        ResistanceThermal_m2kW,

        Sound_dB = 1450,

        SpecificHeat_btuLBMR = 1500,
        SpecificHeat_jKGK,

        SurfaceTension_lbfFT = 1550,
        SurfaceTension_nM,

        Temperature_F = 1600,
        Temperature_R,
        Temperature_C,
        Temperature_K,

        TemperatureDifferential_F = 1650,
        TemperatureDifferential_R,
        TemperatureDifferential_C,
        TemperatureDifferential_K,

        Time_sec = 1700,
        Time_min,
        Time_hour,
        Time_day,

        VelocityLinear_ftSEC = 1750,
        VelocityLinear_ftMIN,
        VelocityLinear_ftHOUR,
        VelocityLinear_mileHOUR,
        VelocityLinear_mSEC,

        ViscosityDynamic_lbmFTHOUR = 1800,
        ViscosityDynamic_lbmFTSEC,
        ViscosityDynamic_Pas,

        Volume_in3 = 1850,
        Volume_ft3,
        Volume_gal,
        Volume_mm3,
        Volume_liter,
        Volume_m3,

        VolumeSpecific_ft3LBM = 1900,
        VolumeSpecific_m3KG,

        Voltage_V = 1950,

        Weight_oz = 2000,
        Weight_lbf,
        Weight_N,

        GasConstant_JoulePerKilogramKelvin = 2050,
        /// <summary>
        /// The gas constant units at 2050 and 2051 form the last quantity block, so IP at 2100
        /// stays clear of every quantity's range.
        /// </summary>
        GasConstant_KiloJoulePerKilogramKelvin,

        // Short names that the fluid library uses for the same units.
        lbm_hour = FlowRateMass_lbmHOUR,
        lbm_minute = FlowRateMass_lbmMIN,
        kg_sec = FlowRateMass_kgSEC,
        kg_hour = FlowRateMass_kgHOUR,
        ft3_minute = FlowRateVolumetric_ft3MIN,
        ft3_hour = FlowRateVolumetric_ft3HOUR,
        gpm = FlowRateVolumetric_galMIN,
        m3_sec = FlowRateVolumetric_m3SEC,

        // Names that the calculation library uses, and the per-kelvin units it converts to.
        BTUperPoundMassTimesDegFahrenheit = SpecificHeat_btuLBMR,
        /// <summary>
        /// This and BTUperFootTimesHourTimesKelvin take the first free value after their block's SI
        /// member, 1502 and 152, so they add new codes without moving any existing member.
        /// </summary>
        BTUperPoundMassTimesKelvin = SpecificHeat_jKGK + 1,
        PoundMassPerFootTimesSecond = ViscosityDynamic_lbmFTSEC,
        PoundMassPerFootTimesHour = ViscosityDynamic_lbmFTHOUR,
        BTUperFootTimesHourTimesDegRankine = ConductivityThermal_btuHOURFTR,
        BTUperFootTimesHourTimesKelvin = ConductivityThermal_wMK + 1,
        /// <summary>
        /// Each U-prefixed name carries its own value in the name, so a stored 1354 maps back to
        /// the same member as Pressure_psi and Pressure_lbfIN2, and 605 to
        /// FlowRateVolumetric_m3HOUR.
        /// </summary>
        U0001_ = 1,
        U0100_sqft = 100,
        U0102_sqm = 102,
        U0600_cfm = 600,
        U0605_m3hr = 605,
        U1000_in = 1000,
        U1001_ft = 1001,
        U1004_cm = 1004,
        U1005_m = 1005,
        U1051_oz = 1051,
        U1052_kg = 1052,
        U1301_kbtuhr = 1301,
        U1306_w = 1306,
        U1307_kw = 1307,
        U1350_inwg = 1350,
        U1352_mmhg = 1352,
        U1354_psi = 1354,
        U1357_kpa = 1357,
        U1600_F = 1600,
        U1602_C = 1602,
        U1650_deltaF = 1650,
        U1652_deltaC = 1652,
        U1950_V = 1950,
        HORSEPOWER = Power_hp,
        KILOWATT = Power_kW,
        /// <summary>
        /// CUBIC_FEET_PER_MINUTE joins ft3_minute, U0600_cfm and FlowRateVolumetric_cfm at 600; the
        /// fan chart's CFM_US and CU_CubicFoot below share that value too.
        /// </summary>
        CUBIC_FEET_PER_MINUTE = FlowRateVolumetric_ft3MIN,
        METERS_CUBED_PER_MINUTE = FlowRateVolumetric_m3MIN,

        // Names that the fan chart uses.
        CFM_Imperial = FlowRateVolumetric_lSEC,
        CFM_US = FlowRateVolumetric_ft3MIN,
        INWG_Pa_Converted = Pressure_Pa,
        INWG_US = Pressure_inwg,
        POWER_kW = Power_kW,
        FeetToMulti_Sealevel = Length_ft,
        FeetToMeters = Length_m,
        CU_CubicMeter_per_Hour = FlowRateVolumetric_m3HOUR,
        CU_CubicFoot = FlowRateVolumetric_ft3MIN,

        // Units the performance engine uses that no name above holds.
        Enthalpy_kJKG = Enthalpy_jKG + 1,
        /// <summary>
        /// This is offset by two because 1502 already belongs to BTUperPoundMassTimesKelvin; with
        /// one it would alias that unit, so SpecificHeat_kJKGK is 1503.
        /// </summary>
        SpecificHeat_kJKGK = SpecificHeat_jKGK + 2,
        SurfaceTension_dynCM = SurfaceTension_nM + 1,
        ViscosityDynamic_cP = ViscosityDynamic_Pas + 1,
        /// <summary>
        /// This is implicit, one past ViscosityDynamic_cP, so it is 1804.
        /// </summary>
        ViscosityDynamic_lbfSECFT2,

        /// <summary>
        /// The customary (IP) and metric (SI) unit of the UnitType passed with them: ConvertUnits
        /// takes the unit the fluid and coil code works in for that quantity (°F and K, psia and
        /// Pa, BTU/lbm and J/kg ...).
        /// </summary>
        IP = 2100,
        /// <summary>
        /// SI is 2101, and METRIC aliases it.
        /// </summary>
        SI,
        METRIC = SI,

        // Names that the performance engine uses.
        IP_T = Temperature_F,
        SI_T = Temperature_K,
        IP_P = Pressure_lbfIN2,
        SI_P = Pressure_Pa,
        IP_H = Enthalpy_btuLBM,
        SI_H = Enthalpy_jKG,
        IP_C = SpecificHeat_btuLBMR,
        SI_C = SpecificHeat_jKGK,
        IP_K = ConductivityThermal_btuHOURFTR,
        SI_K = ConductivityThermal_wMK,
        IP_DENSITY = Density_lbmFT3,
        SI_DENSITY = Density_kgM3,
        IP_VISC_DYNAMIC = ViscosityDynamic_lbmFTHOUR,
        SI_VISC_DYNAMIC = ViscosityDynamic_Pas,
        IP_HRCF = FoulingFactor_hourft2rBTU,
        SI_HRCF = FoulingFactor_m2kW,
        DegF = Temperature_F,
        Deg_F = Temperature_F,
        DEGREE_FAHRENHEIT = Temperature_F,
        DEGREE_CELSIUS = Temperature_C,
        K = Temperature_K,
        Kelvin = Temperature_K,
        /// <summary>
        /// psi, PSI, Fluid_PSIA, PoundFoceSquareInchAbsolute and SaturationPressure all resolve to
        /// 1354, the value Pressure_psi and Pressure_lbfIN2 already share.
        /// </summary>
        psi = Pressure_lbfIN2,
        PSI = Pressure_lbfIN2,
        Fluid_PSIA = Pressure_lbfIN2,
        PoundFoceSquareInchAbsolute = Pressure_lbfIN2,
        SaturationPressure = Pressure_lbfIN2,
        Fluid_Feet = Pressure_ft,
        inH2O_39F = Pressure_inwg,
        Pascal = Pressure_Pa,
        PASCAL = Pressure_Pa,
        PascalAbsolute = Pressure_Pa,
        BtuPerPoundMass = Enthalpy_btuLBM,
        BTU_PER_LB = Enthalpy_btuLBM,
        JoulePerKilogram = Enthalpy_jKG,
        JOULE_PER_KILOGRAM = Enthalpy_jKG,
        JoulePerGram = Enthalpy_kJKG,
        BtuPerLbDegF = SpecificHeat_btuLBMR,
        KiloJoulePerKgK = SpecificHeat_kJKGK,
        BtuPerHourFootF = ConductivityThermal_btuHOURFTR,
        BtuH_Per_FtDegF = ConductivityThermal_btuHOURFTR,
        BTU_HOUR_FT_R = ConductivityThermal_btuHOURFTR,
        WattPerMeterKelvin = ConductivityThermal_wMK,
        W_M_K = ConductivityThermal_wMK,
        PoundPerCubicFoot = Density_lbmFT3,
        KilogramPerCubicMeter = Density_kgM3,
        PascalSecond = ViscosityDynamic_Pas,
        CentiPoise = ViscosityDynamic_cP,
        PoundForceSecondPerSquareFoot = ViscosityDynamic_lbfSECFT2,
        NewtonPerMeter = SurfaceTension_nM,
        DynePerCm = SurfaceTension_dynCM,
        HOUR_SQ_FOOT_DEG_F_PER_BTU = ResistanceThermal_hourft2rBTU,
        SECOND_SQ_METER_DEG_K_PER_WATT = ResistanceThermal_m2kW,
        /// <summary>
        /// This is 250, the value DensityFin_finIN and DensityFin_fpi already share, as FINSPERINCH
        /// below does.
        /// </summary>
        fpi = DensityFin_finIN,
        FINSPERINCH = DensityFin_finIN,
        finM = DensityFin_finM,
        FINSPERMETER = DensityFin_finM,
        SQ_IN = Area_in2,
        SQ_FT = Area_ft2,
        BTUHOUR = Power_btuHOUR,
        None_BtuPerLbm = Power_btuHOUR,
        MBH = Power_MBH,
        HeatRate_mbh = Power_MBH,
        ElectricInputPowerKilowatt = Power_kW,
    }
}
