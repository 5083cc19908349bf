/*
 * Maps each member of the Units enum to a unit system and to a display string, and derives its
 * unit type. Each mapping method is a single switch with one case per enum member that returns at
 * once, so adding a Units member means adding a case to both switches; any member left out falls
 * to a default that throws NotImplementedException rather than returning a fallback. GetUnitType
 * needs no table: it divides the enum's integer value by 50 and casts the quotient to UnitType, so
 * each quantity's units must keep numeric values inside their own block of 50. For example, a unit
 * valued 153 gives type 3.
 */
using System;

namespace QUANOTO.Platform
{
    /// <summary>
    /// A types static class for working with units of measurement.
    /// </summary>
    internal static class UnitOfMeasurement
    {
        #region Methods

        /// <summary>
        /// Gets the unit system associated with a specific unit.
        /// </summary>
        /// <param name="units">The units to convert to string representation.</param>
        /// <returns>The unit system.</returns>
        internal static UnitSystem GetUnitSystem(Units units)
        {
            // Every Units member handled here returns a system; any member with no case reaches
            // the default and throws instead of returning a value.
            switch (units)
            {
                // The USC and SI cases are grouped by quantity, and each case returns on its own,
                // so their order does not change any result; this table alone decides a unit's
                // system.
                case Units.Area_ft2: return UnitSystem.USC;
                case Units.Area_in2: return UnitSystem.USC;
                case Units.Area_m2: return UnitSystem.SI;
                case Units.Area_mm2: return UnitSystem.SI;
                // Units built on Rankine degrees are classed as USC and those built on Kelvin as
                // SI, here and for entropy, specific heat, fouling factor and thermal resistance
                // below.
                case Units.ConductivityThermal_btuHOURFTR: return UnitSystem.USC;
                case Units.ConductivityThermal_wMK: return UnitSystem.SI;
                case Units.Density_lbmFT3: return UnitSystem.USC;
                case Units.Density_kgM3: return UnitSystem.SI;
                case Units.DensityFin_finIN: return UnitSystem.USC;
                case Units.DensityFin_finCM: return UnitSystem.SI;
                case Units.DensityFin_finM: return UnitSystem.SI;
                // This moisture removal unit is classed as USC although its name also holds kW.
                // The class follows the mass unit written in the name, lbm here and kg in the next
                // case, not the power part.
                case Units.EffiencyMoistureRemoval_lbmKWHR: return UnitSystem.USC;
                case Units.EffiencyMoistureRemoval_kgKWHR: return UnitSystem.SI;
                case Units.Enthalpy_btuLBM: return UnitSystem.USC;
                case Units.Enthalpy_jKG: return UnitSystem.SI;
                case Units.Entropy_btuLBMR: return UnitSystem.USC;
                case Units.Entropy_jKGK: return UnitSystem.SI;
                case Units.FlowRateMass_lbmHOUR: return UnitSystem.USC;
                case Units.FlowRateMass_lbmMIN: return UnitSystem.USC;
                case Units.FlowRateMass_kgSEC: return UnitSystem.SI;
                case Units.FlowRateMass_kgHOUR: return UnitSystem.SI;
                case Units.FlowRateVolumetric_ft3MIN: return UnitSystem.USC;
                case Units.FlowRateVolumetric_ft3HOUR: return UnitSystem.USC;
                // Gallons per minute counts as USC, while litre-based and cubic-metre flows count
                // as SI.
                case Units.FlowRateVolumetric_galMIN: return UnitSystem.USC;
                case Units.FlowRateVolumetric_lMIN: return UnitSystem.SI;
                case Units.FlowRateVolumetric_lSEC: return UnitSystem.SI;
                case Units.FlowRateVolumetric_m3HOUR: return UnitSystem.SI;
                case Units.FlowRateVolumetric_m3SEC: return UnitSystem.SI;
                case Units.Force_lbf: return UnitSystem.USC;
                case Units.Force_N: return UnitSystem.SI;
                case Units.FoulingFactor_hourft2rBTU: return UnitSystem.USC;
                case Units.FoulingFactor_m2kW: return UnitSystem.SI;
                case Units.HeatTransferCoefficient_btuHOURFT2R: return UnitSystem.USC;
                case Units.HeatTransferCoefficient_wM2K: return UnitSystem.SI;
                // Grain-based humidity ratios are split by their mass base: grains per lbm is USC,
                // but grains per kg in the third case below is SI.
                case Units.HumidityRatio_grainLBM: return UnitSystem.USC;
                case Units.HumidityRatio_lbmLBM: return UnitSystem.USC;
                case Units.HumidityRatio_grainKG: return UnitSystem.SI;
                case Units.HumidityRatio_kgKG: return UnitSystem.SI;
                case Units.Length_in: return UnitSystem.USC;
                case Units.Length_ft: return UnitSystem.USC;
                case Units.Length_mile: return UnitSystem.USC;
                case Units.Length_mm: return UnitSystem.SI;
                case Units.Length_cm: return UnitSystem.SI;
                case Units.Length_m: return UnitSystem.SI;
                case Units.Length_km: return UnitSystem.SI;
                case Units.Mass_lbm: return UnitSystem.USC;
                case Units.Mass_ozm: return UnitSystem.USC;
                case Units.Mass_kg: return UnitSystem.SI;
                case Units.MomentOfInertia_lbmft2: return UnitSystem.USC;
                case Units.MomentOfInertia_lbmin2: return UnitSystem.USC;
                case Units.MomentOfInertia_kgm2: return UnitSystem.SI;
                case Units.Power_btuHOUR: return UnitSystem.USC;
                // MBH and tons are power units in the USC group, as are the foot-pound-force and
                // horsepower entries that follow.
                case Units.Power_MBH: return UnitSystem.USC;
                case Units.Power_tons: return UnitSystem.USC;
                case Units.Power_ftlbfSEC: return UnitSystem.USC;
                case Units.Power_ftlbfMIN: return UnitSystem.USC;
                case Units.Power_hp: return UnitSystem.USC;
                case Units.Power_W: return UnitSystem.SI;
                case Units.Power_kW: return UnitSystem.SI;
                // Head pressures follow their length unit: Pressure_ft is USC and Pressure_m is
                // SI, as with inches of water or mercury against pascals.
                case Units.Pressure_inwg: return UnitSystem.USC;
                case Units.Pressure_inHg: return UnitSystem.USC;
                case Units.Pressure_ft: return UnitSystem.USC;
                case Units.Pressure_m: return UnitSystem.SI;
                case Units.Pressure_lbfIN2: return UnitSystem.USC;
                case Units.Pressure_Pa: return UnitSystem.SI;
                case Units.Pressure_kPa: return UnitSystem.SI;
                case Units.Pressure_MPa: return UnitSystem.SI;
                case Units.ResistanceThermal_hourft2rBTU: return UnitSystem.USC;
                case Units.ResistanceThermal_m2kW: return UnitSystem.SI;
                case Units.SpecificHeat_btuLBMR: return UnitSystem.USC;
                case Units.SpecificHeat_jKGK: return UnitSystem.SI;
                case Units.SurfaceTension_lbfFT: return UnitSystem.USC;
                case Units.SurfaceTension_nM: return UnitSystem.SI;
                case Units.Temperature_F: return UnitSystem.USC;
                case Units.Temperature_R: return UnitSystem.USC;
                case Units.Temperature_C: return UnitSystem.SI;
                case Units.Temperature_K: return UnitSystem.SI;
                case Units.TemperatureDifferential_F: return UnitSystem.USC;
                case Units.TemperatureDifferential_R: return UnitSystem.USC;
                case Units.TemperatureDifferential_C: return UnitSystem.SI;
                case Units.TemperatureDifferential_K: return UnitSystem.SI;
                // The SI velocity is listed ahead of the USC velocities; as elsewhere the order
                // has no effect.
                case Units.VelocityLinear_mSEC: return UnitSystem.SI;
                case Units.VelocityLinear_ftSEC: return UnitSystem.USC;
                case Units.VelocityLinear_ftMIN: return UnitSystem.USC;
                case Units.VelocityLinear_ftHOUR: return UnitSystem.USC;
                case Units.VelocityLinear_mileHOUR: return UnitSystem.USC;
                case Units.ViscosityDynamic_lbmFTHOUR: return UnitSystem.USC;
                case Units.ViscosityDynamic_Pas: return UnitSystem.SI;
                case Units.Volume_in3: return UnitSystem.USC;
                case Units.Volume_ft3: return UnitSystem.USC;
                case Units.Volume_gal: return UnitSystem.USC;
                case Units.Volume_mm3: return UnitSystem.SI;
                case Units.Volume_liter: return UnitSystem.SI;
                case Units.Volume_m3: return UnitSystem.SI;
                case Units.Weight_oz: return UnitSystem.USC;
                case Units.Weight_lbf: return UnitSystem.USC;
                case Units.Weight_N: return UnitSystem.SI;

                // Units with no USC or SI form get NotApplicable: electric current and voltage,
                // angles, time, frequency, sound level, phase, percentages, dimensionless values
                // and energy efficiency ratios. Callers must handle this third value as well as
                // USC and SI.
                case Units.Amperage_A: return UnitSystem.NotApplicable;
                case Units.Amperage_kA: return UnitSystem.NotApplicable;
                case Units.Angle_rad: return UnitSystem.NotApplicable;
                case Units.Angle_degree: return UnitSystem.NotApplicable;
                case Units.Angle_arcminute: return UnitSystem.NotApplicable;
                case Units.Angle_arcsecond: return UnitSystem.NotApplicable;
                case Units.EfficiencyEnergy_COP: return UnitSystem.NotApplicable;
                // EER is NotApplicable here even though its display string below mixes BTU/h with
                // watts.
                case Units.EfficiencyEnergy_EER: return UnitSystem.NotApplicable;
                case Units.EfficiencyEnergy_kwKW: return UnitSystem.NotApplicable;
                case Units.EfficiencyEnergy_kwTON: return UnitSystem.NotApplicable;
                case Units.Dimensionless: return UnitSystem.NotApplicable;
                case Units.Frequency_Hz: return UnitSystem.NotApplicable;
                case Units.FrequencyRotational_revMIN: return UnitSystem.NotApplicable;
                case Units.Percent_fraction: return UnitSystem.NotApplicable;
                case Units.Percent_percentage: return UnitSystem.NotApplicable;
                case Units.Phase: return UnitSystem.NotApplicable;
                case Units.Sound_dB: return UnitSystem.NotApplicable;
                case Units.Time_day: return UnitSystem.NotApplicable;
                case Units.Time_hour: return UnitSystem.NotApplicable;
                case Units.Time_min: return UnitSystem.NotApplicable;
                case Units.Time_sec: return UnitSystem.NotApplicable;
                case Units.Voltage_V: return UnitSystem.NotApplicable;
                // The message holds the enum's ToString, which gives the member name or, for a
                // value with no named member, its number.
                default: throw new NotImplementedException($"Did not find unit system for '{units}'.");
            }
        }

        /// <summary>
        /// Gets the standard string representation of a unit.
        /// </summary>
        /// <param name="units">The units to convert to string representation.</param>
        /// <returns>The string representation of the units.</returns>
        internal static string GetUnitsString(Units units)
        {
            // Each case returns a fixed literal. Some units map to an empty string (radians,
            // dimensionless, fractional percent), so an empty result is a valid answer and not a
            // failure; only the default throws. Strings are not unique across units, so a string
            // cannot be mapped back to one Units value.
            switch (units)
            {
                case Units.Amperage_A: return "A";
                case Units.Amperage_kA: return "kA";
                // Radians show no symbol, so an angle in radians prints as a bare number.
                case Units.Angle_rad: return string.Empty;
                case Units.Angle_degree: return "°";
                case Units.Angle_arcminute: return "'";
                // The arcsecond symbol is a double-quote character, escaped inside the C# literal.
                case Units.Angle_arcsecond: return "\"";
                case Units.Area_ft2: return "ft²";
                case Units.Area_in2: return "in²";
                case Units.Area_m2: return "m²";
                case Units.Area_mm2: return "mm²";
                case Units.ConductivityThermal_btuHOURFTR: return "BTU/h·ft·°R";
                case Units.ConductivityThermal_wMK: return "w/m·K";
                case Units.Density_lbmFT3: return "lbm/ft³";
                case Units.Density_kgM3: return "kg/m³";
                case Units.DensityFin_finIN: return "FPI";
                case Units.DensityFin_finCM: return "fins/cm";
                case Units.DensityFin_finM: return "fins/m";
                case Units.Dimensionless: return string.Empty;
                // COP and kW/kW are both ratios of like units but keep different strings; EER
                // keeps its mixed BTU/h and W form.
                case Units.EfficiencyEnergy_EER: return "BTU/h·W";
                case Units.EfficiencyEnergy_COP: return "W/W";
                case Units.EfficiencyEnergy_kwTON: return "kW/Tons";
                case Units.EfficiencyEnergy_kwKW: return "kW/kW";
                case Units.EffiencyMoistureRemoval_lbmKWHR: return "lbm/kW·h";
                case Units.EffiencyMoistureRemoval_kgKWHR: return "kg/kW·h";
                case Units.Enthalpy_btuLBM: return "BTU/lbm";
                case Units.Enthalpy_jKG: return "J/kg";
                case Units.Entropy_btuLBMR: return "BTU/lbm·°R";
                case Units.Entropy_jKGK: return "J/kg·K";
                case Units.FlowRateMass_lbmHOUR: return "lbm/h";
                case Units.FlowRateMass_lbmMIN: return "lbm/min";
                case Units.FlowRateMass_kgSEC: return "kg/s";
                case Units.FlowRateMass_kgHOUR: return "kg/h";
                // Volumetric flow in ft³/min shows as plain CFM; the ACFM, SCFM and SCFMa flows
                // used by psychrometric code are not separate members in this switch.
                case Units.FlowRateVolumetric_ft3MIN: return "CFM";
                case Units.FlowRateVolumetric_ft3HOUR: return "CFH";
                case Units.FlowRateVolumetric_galMIN: return "GPM";
                case Units.FlowRateVolumetric_lMIN: return "L/min";
                case Units.FlowRateVolumetric_lSEC: return "L/s";
                case Units.FlowRateVolumetric_m3HOUR: return "m³/h";
                case Units.FlowRateVolumetric_m3SEC: return "m³/s";
                case Units.Force_lbf: return "lbf";
                case Units.Force_N: return "N";
                // Fouling factor and thermal resistance return the same strings in both systems,
                // here and at the thermal resistance cases further down.
                case Units.FoulingFactor_hourft2rBTU: return "h·ft²·°R/BTU";
                case Units.FoulingFactor_m2kW: return "m²·K/W";
                case Units.Frequency_Hz: return "Hz";
                case Units.FrequencyRotational_revMIN: return "RPM";
                case Units.HeatTransferCoefficient_btuHOURFT2R: return "BTU/h·ft²·°R";
                case Units.HeatTransferCoefficient_wM2K: return "W/m²·K";
                case Units.HumidityRatio_grainLBM: return "gr/lbm";
                case Units.HumidityRatio_grainKG: return "gr/kg";
                case Units.HumidityRatio_lbmLBM: return "lbm/lbm";
                case Units.HumidityRatio_kgKG: return "kg/kg";
                case Units.Length_in: return "in";
                // "ft" is also returned for Pressure_ft and "m" for Pressure_m, so a label alone
                // cannot tell length from head pressure.
                case Units.Length_ft: return "ft";
                case Units.Length_mile: return "mile";
                case Units.Length_mm: return "mm";
                case Units.Length_cm: return "cm";
                case Units.Length_m: return "m";
                case Units.Length_km: return "km";
                case Units.Mass_lbm: return "lbm";
                case Units.Mass_ozm: return "ozm";
                case Units.Mass_kg: return "kg";
                case Units.MomentOfInertia_lbmft2: return "lbm·ft²";
                case Units.MomentOfInertia_lbmin2: return "lbm·in²";
                case Units.MomentOfInertia_kgm2: return "kg·m²";
                // The percentage form gets "%", while the fraction form just below gets an empty
                // string, since a fraction such as 0.5 is shown with no symbol.
                case Units.Percent_percentage: return "%";
                case Units.Percent_fraction: return string.Empty;
                // Phase returns the Greek letter phi; like the other non-ASCII strings here, its
                // output relies on a text encoding that supports Unicode.
                case Units.Phase: return "φ";
                case Units.Power_btuHOUR: return "BTU/h";
                case Units.Power_ftlbfMIN: return "ft·lbf/min";
                case Units.Power_ftlbfSEC: return "ft·lbf/sec";
                case Units.Power_hp: return "hp";
                case Units.Power_MBH: return "MBH";
                case Units.Power_tons: return "Tons";
                case Units.Power_W: return "W";
                case Units.Power_kW: return "kW";
                // The inches of water string holds periods and spaces, so code that splits or
                // parses unit strings must not treat a space as the end of the unit.
                case Units.Pressure_inwg: return "in. w.g.";
                case Units.Pressure_ft: return "ft";
                case Units.Pressure_m: return "m";
                case Units.Pressure_inHg: return "in. Hg";
                case Units.Pressure_lbfIN2: return "psi";
                case Units.Pressure_Pa: return "Pa";
                case Units.Pressure_kPa: return "kPa";
                case Units.Pressure_MPa: return "MPa";
                case Units.ResistanceThermal_hourft2rBTU: return "h·ft²·°R/BTU";
                case Units.ResistanceThermal_m2kW: return "m²·K/W";
                case Units.Sound_dB: return "dB";
                // Specific heat and entropy share the same strings in both systems, BTU/lbm·°R and
                // J/kg·K.
                case Units.SpecificHeat_btuLBMR: return "BTU/lbm·°R";
                case Units.SpecificHeat_jKGK: return "J/kg·K";
                case Units.SurfaceTension_lbfFT: return "lbf/ft";
                case Units.SurfaceTension_nM: return "N/m";
                case Units.Temperature_F: return "°F";
                case Units.Temperature_R: return "°R";
                case Units.Temperature_C: return "°C";
                case Units.Temperature_K: return "K";
                // Temperature differences take a Δ prefix on the matching temperature symbol, so
                // 10 Δ°F and 10 °F render differently.
                case Units.TemperatureDifferential_F: return "Δ°F";
                case Units.TemperatureDifferential_R: return "Δ°R";
                case Units.TemperatureDifferential_C: return "Δ°C";
                case Units.TemperatureDifferential_K: return "ΔK";
                case Units.Time_sec: return "s";
                case Units.Time_min: return "min";
                case Units.Time_hour: return "h";
                case Units.Time_day: return "d";
                case Units.VelocityLinear_ftSEC: return "fps";
                case Units.VelocityLinear_ftMIN: return "fpm";
                case Units.VelocityLinear_ftHOUR: return "ft/h";
                case Units.VelocityLinear_mSEC: return "m/s";
                case Units.VelocityLinear_mileHOUR: return "mph";
                case Units.ViscosityDynamic_lbmFTHOUR: return "lbm/ft·h";
                case Units.ViscosityDynamic_Pas: return "Pa·s";
                case Units.Volume_ft3: return "ft³";
                case Units.Volume_gal: return "gal";
                case Units.Volume_in3: return "in³";
                case Units.Volume_m3: return "m³";
                case Units.Volume_mm3: return "mm³";
                case Units.Volume_liter: return "L";
                case Units.Voltage_V: return "V";
                // Weight in pound-force shows as "lbs", while Force_lbf shows as "lbf"; Weight_N
                // and Force_N both show "N".
                case Units.Weight_lbf: return "lbs";
                case Units.Weight_oz: return "oz";
                case Units.Weight_N: return "N";
                // Reached by any Units value with no case above, including a value with no named
                // member; no default string is returned.
                default: throw new NotImplementedException($"Did not find string representation for '{units}'.");
            }
        }

        /// <summary>
        /// Gets the unit type from the unit. This is derived by the value of the
        /// unit, no map is required to translate the unit to its type.
        /// </summary>
        /// <param name="units">The unit to get the type for.</param>
        /// <returns>The unit type.</returns>
        internal static UnitType GetUnitType(Units units)
        {
            // Note: THIS MUST ALWAYS GIVE CORRECT RESULTS!!
            return (UnitType)((int)units / 50);
        }
        #endregion
    }
}
