/*
 * Declares the density kinds and the unit categories and units that engineering values can be
 * tagged with. Each category in UnitTypes owns a block of 50 numbers in Units, and that block
 * starts at the category's own value times 50.
 */
namespace QUANOTO.Ecat.Performance.Utilities.EngineeringConstants;

public enum AirDensityType
{
    StandardDensity = 0,
    StandardAltitudeDensity = 1,
    ActualDensity = 2
}

/// <summary>
/// Values run from 0 to 16 with no gaps, in the same order as the unit blocks in Units.
/// </summary>
public enum UnitTypes
{
    Temperature = 0,
    Power,
    Length,
    FlowRate,
    Pressure,
    Area,
    Velocity,
    Weight,
    Volume,
    Density,
    Percent,
    Viscosity,
    Conductivity,
    Enthalpy,
    SurfaceTension,
    SpecificHeat,
    ThermalResistance
}

/// <summary>
/// Explicit numbers keep each unit's value fixed, and dividing a value by 50 gives its UnitTypes
/// value, so pres_kPa, 203, falls in block 4, Pressure.
/// </summary>
public enum Units
{
    // temp
    temp_F = 0,
    temp_C = 1,
    temp_K = 2,
    temp_R = 3,

    // power
    power_BtuHR = 50,
    power_Watt = 51,
    power_HP = 52,
    power_MBH = 53,
    power_kW = 54,
    power_ftlbMIN = 55,
    power_ftlbSEC = 56,
    power_tons = 57,

    // length
    length_ft = 100,
    length_in = 101,
    length_meter = 102,
    length_mm = 103,

    // flow rate
    flow_ft3MIN = 150,
    flow_galMIN = 151,
    flow_m3HOUR = 152,
    flow_literSEC = 153,
    flow_CFM = 154,

    // pressure
    pres_inwg = 200,
    pres_psi = 201,
    pres_ft = 202,
    pres_kPa = 203,
    pres_MPa = 204,
    pres_Pa = 205,
    pres_inHg = 206,

    // area
    area_ft2 = 250,
    area_in2 = 251,
    area_m2 = 252,

    // velocity
    vel_ftSEC = 300,
    vel_ftMIN = 301,
    vel_mSEC = 302,

    // weight
    weight_lb = 350,
    weight_kg = 351,

    // volume
    volume_ft3 = 400,
    volume_in3 = 401,
    volume_meter3 = 402,
    volume_mm3 = 403,

    // density
    density_lbmFT3 = 450,
    density_kgM3 = 451,

    // percent
    percent_percentage = 500,
    percent_fraction = 501,

    // Dynamic Viscosity
    viscosity_lbmFTHR = 550,
    viscosity_paS = 551,

    // Conductivity
    conductivity_btuHRFTR = 600,
    conductivity_wMK = 601,

    // Enthalpy
    enthalpy_btuLB = 650,
    enthalpy_jKG = 651,

    // Surface Tension
    surfaceTension_lbfFT = 700,
    surfaceTension_nM = 701,

    // Specific Heat
    specificHeat_btuLBMR = 750,
    specificHeat_jKGK = 751,

    // Thermal resistance
    thermalResistance_hrft2rBTU = 800,
    thermalResistance_m2kW = 801
}
