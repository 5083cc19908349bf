/*
 * Builds one unit report as a fixed array of 250 strings, read from a PerformanceValues lookup,
 * with each report field stored at a set index. The method parses the unit's feature string once.
 * Its option flags (fans, coils, heat and preheat types, heat pump, WW unit type) then decide
 * which lookup keys fill a slot and how the values are formatted. The only shared state is the
 * local array, and the order of steps matters because later blocks overwrite slots written
 * earlier, such as 36/37, 55–105, 59–109, 149 and 159. Slots that no branch writes stay null, and
 * callers have to allow for that.
 */
using System;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Domain.Method
{
    public partial class PerformanceValuesManager
    {
        /// <summary>
        /// Split PerformanceValues to get unit report data
        /// </summary>
        internal static string[] GetRlOutputSplitUnit(PerformanceValues input)
        {
            // Fixed-size slot array: every report field has a set index, so unused slots stay null
            // and callers read by position. Index 219 is the highest slot written.
            string[] rlStrings = new string[250];

            // Parsed once so the option flags (fans, coils, heat types) can pick which source keys
            // fill each slot.
            FeatureString fs = FeatureString.CreateInstance(input.GetValue(ReportDictionaryGeneralInformation.FeatureString));

            // Slot 0 holds the same raw feature string that fs was parsed from, so the report
            // carries the exact text the option flags were read from.
            rlStrings[0] = input.GetValue(ReportDictionaryGeneralInformation.FeatureString);
            rlStrings[1] = input.GetValue(ReportDictionaryGeneralInformation.UnitTag);
            // The filter lines put velocity and quantity together in one slot. Only the velocity
            // gets a unit, so 450 and 4 give "450 fpm / 4".
            rlStrings[2] = input.GetValue("{0} fpm / {1}", ReportDictionaryUnitInformation.PrefilterVelocity, ReportDictionaryUnitInformation.PrefilterQuantity);
            rlStrings[3] = input.GetValue("{0} fpm / {1}", ReportDictionaryUnitInformation.UnitFilterVelocity, ReportDictionaryUnitInformation.UnitFilterQuantity);
            // The format overload inserts each key's value into the pattern, so an altitude of
            // 1000 becomes "1000 ft".
            rlStrings[4] = input.GetValue("{0} ft", ReportDictionaryJobInformation.Altitude);
            // Pressure drops usually carry the "in wg" suffix. Slots 17 and 20 use "in. wg."
            // instead, and readers see that text exactly as written.
            rlStrings[5] = input.GetValue("{0} in wg", ReportDictionaryStaticPressure.EnergyRecoveryPressureDrop);
            // Slots 6 to 10 are raw values with no unit added, so any units must come from the
            // stored text or from whoever reads the slot.
            rlStrings[6] = input.GetValue(ReportDictionaryUnitInformation.ReturnAirDryBulb);
            rlStrings[7] = input.GetValue(ReportDictionaryUnitInformation.ReturnAirWetBulb);
            rlStrings[8] = input.GetValue(ReportDictionaryUnitInformation.WeightOperating);
            rlStrings[9] = input.GetValue(ReportDictionaryUnitInformation.SupplyFanAirFlow);
            rlStrings[10] = input.GetValue(ReportDictionaryUnitInformation.SupplyFanExternalStaticPressure);
            // Slots 11 and 12 describe the second fan. The return fan is checked first, and the
            // exhaust keys are used whenever there is no return fan, even if the exhaust flag is
            // also clear.
            if (fs.UnitOptions.Has_RAFan)
            {
                rlStrings[11] = input.GetValue(ReportDictionaryUnitInformation.ReturnFanAirFlow);
                // External and total static pressure share one slot, so values of 0.75 and 1.50
                // give "0.75 / 1.50".
                rlStrings[12] = input.GetValue("{0} / {1}", ReportDictionaryUnitInformation.ReturnFanExternalStaticPressure, ReportDictionaryUnitInformation.ReturnFanTotalStaticPressure);
            }
            else
            {
                // This branch does not test Has_EAFan. On a unit with neither fan, slots 11 and 12
                // show whatever the exhaust keys hold.
                rlStrings[11] = input.GetValue(ReportDictionaryUnitInformation.ExhaustFanAirFlow);
                rlStrings[12] = input.GetValue("{0} / {1}", ReportDictionaryUnitInformation.ExhaustFanExternalStaticPressure, ReportDictionaryUnitInformation.ExhaustFanTotalStaticPressure);
            }
            // Outside-air dry and wet bulb go in slots 13 and 14, right after the second fan,
            // following the same dry-bulb-then-wet-bulb order as slots 6/7.
            rlStrings[13] = input.GetValue(ReportDictionaryUnitInformation.OutsideAirDryBulb);
            rlStrings[14] = input.GetValue(ReportDictionaryUnitInformation.OutsideAirWetBulb);
            // When no cooling coil pressure drop is present, "0.00" is shown so the slot always
            // reads as a number with units.
            string coolingCoilDrop = input.GetValue(ReportDictionaryStaticPressure.CoolingCoilPressureDrop);
            // IsNullOrEmpty handles a lookup that gives either null or an empty string. A real
            // value such as "0.35" is kept and becomes "0.35 in wg".
            if (string.IsNullOrEmpty(coolingCoilDrop))
                coolingCoilDrop = "0.00";
            // The unit is added by concatenation and not by the format overload, because the value
            // may have been replaced with the "0.00" default just above.
            rlStrings[15] = coolingCoilDrop + " in wg";
            // The unit filter drop uses the format overload, so unlike slots 15, 18 and 19 it gets
            // no "0.00" default.
            rlStrings[16] = input.GetValue("{0} in wg", ReportDictionaryStaticPressure.UnitFilterPressureDrop);
            rlStrings[17] = input.GetValue("{0} in. wg.", ReportDictionaryStaticPressure.PressureDropDirtAllowance);
            // Same default as the cooling coil: a missing economizer drop is shown as 0.00 in wg.
            string economizerDrop = input.GetValue(ReportDictionaryStaticPressure.EconomizerPressureDrop);
            // This is the same null-or-empty test as the cooling coil, so an empty economizer drop
            // is shown as "0.00 in wg" and not as a bare unit.
            if (string.IsNullOrEmpty(economizerDrop))
                economizerDrop = "0.00";
            rlStrings[18] = economizerDrop + " in wg";
            // Same default for the heater drop.
            string heaterDrop = input.GetValue(ReportDictionaryStaticPressure.HeaterPressureDrop);
            // The heater drop gets the same default, so slots 15, 18 and 19 always hold text.
            if (string.IsNullOrEmpty(heaterDrop))
                heaterDrop = "0.00";
            rlStrings[19] = heaterDrop + " in wg";
            // The cabinet drop uses the "in. wg." spelling, the same as slot 17.
            rlStrings[20] = input.GetValue("{0} in. wg.", ReportDictionaryStaticPressure.CabinetPressureDrop);
            // Slot 21 holds the supply fan total static pressure, which is formatted the same way
            // as the other drops.
            rlStrings[21] = input.GetValue("{0} in wg", ReportDictionaryStaticPressure.SupplyFanTotalStaticPressure);
            // Capacities are read as doubles, multiplied by 1000 and shown with no decimals. For
            // example, 12.345 gives "12345".
            double coolingSectionGrossTotalCapacityTon = ToDouble(input.GetValue(ReportDictionaryCoolingSectionAirHandler.UnitCapacityTotalGross));
            double coolingSectionNetTotalCapacityTon = ToDouble(input.GetValue(ReportDictionaryCoolingSectionAirHandler.UnitCapacityTotalNet));
            double coolingSectionGrossSensibleCapacityTon = ToDouble(input.GetValue(ReportDictionaryCoolingSectionAirHandler.UnitCapacitySensibleGross));
            double coolingSectionNetSensibleCapacityTon = ToDouble(input.GetValue(ReportDictionaryCoolingSectionAirHandler.UnitCapacitySensibleNet));
            // The f0 format rounds to a whole number, so 12.3456 × 1000 = 12345.6 is shown as
            // "12346". The four capacity slots 22 to 25 follow the order gross total, net total,
            // gross sensible, net sensible.
            rlStrings[22] = string.Format("{0:f0}", coolingSectionGrossTotalCapacityTon * 1000);
            rlStrings[23] = string.Format("{0:f0}", coolingSectionNetTotalCapacityTon * 1000);
            rlStrings[24] = string.Format("{0:f0}", coolingSectionGrossSensibleCapacityTon * 1000);
            rlStrings[25] = string.Format("{0:f0}", coolingSectionNetSensibleCapacityTon * 1000);

            // Slots 26 to 33 are raw temperature pairs in air-path order: mixed air, cooling coil
            // entering, cooling coil leaving, then unit leaving. Dry bulb is in the even slot and
            // wet bulb in the odd slot.
            rlStrings[26] = input.GetValue(ReportDictionaryCoolingSectionAirHandler.MixedAirDryBulb);
            rlStrings[27] = input.GetValue(ReportDictionaryCoolingSectionAirHandler.MixedAirWetBulb);
            rlStrings[28] = input.GetValue(ReportDictionaryCoolingSectionAirHandler.CoolingCoilEnteringDryBulb);
            rlStrings[29] = input.GetValue(ReportDictionaryCoolingSectionAirHandler.CoolingCoilEnteringWetBulb);
            rlStrings[30] = input.GetValue(ReportDictionaryCoolingSectionAirHandler.CoolingCoilLeavingDryBulb);
            rlStrings[31] = input.GetValue(ReportDictionaryCoolingSectionAirHandler.CoolingCoilLeavingWetBulb);
            rlStrings[32] = input.GetValue(ReportDictionaryCoolingSectionAirHandler.UnitLeavingAirDryBulb);
            rlStrings[33] = input.GetValue(ReportDictionaryCoolingSectionAirHandler.UnitLeavingAirWetBulb);
            // Starting at an empty string gives the later += a base to add to, so slot 34 always
            // holds text when neither fan arrangement flag is set.
            rlStrings[34] = "";
            // Draw-through is checked first, so it wins if both fan arrangements are flagged. With
            // neither flagged, no prefix is added.
            if (fs.UnitOptions.Has_DrawThruSupplyFan) rlStrings[34] = "DT - ";
            else if (fs.UnitOptions.Has_BlowThruSupplyFan) rlStrings[34] = "BT - ";
            // With a draw-through fan, quantity 2 and 3.5 BHP, the slot reads "DT - 2 x <fan name>
            // @ 3.5 BHP", and " Ea." may follow.
            rlStrings[34] += input.GetValue("{0} x {1} @ {2} BHP",
                ReportDictionaryCoolingSectionAirHandler.SupplyFanQuantity,
                ReportDictionaryCoolingSectionAirHandler.SupplyFanName,
                ReportDictionaryCoolingSectionAirHandler.SupplyFanOperatingBHPSingleFan);
            // " Ea." is added only when a supply fan quantity key is present, so the BHP reads as
            // per-fan.
            if (input.ContainsKey(ReportDictionaryCoolingSectionAirHandler.SupplyFanQuantity)) rlStrings[34] += " Ea.";
            // Slot 35 pairs the supply fan operating RPM with the wheel width in inches, for
            // example "1750 / 18\"".
            rlStrings[35] = input.GetValue("{0} / {1}\"", ReportDictionaryCoolingSectionAirHandler.SupplyFanOperatingRPM, ReportDictionaryCoolingSectionAirHandler.SupplyFanWheelWidth);
            // The exhaust fan block writes two slots. The first is quantity, name and BHP; the
            // second is RPM with a blade pitch, with a wheel width, or alone, depending on the fan
            // name.
            if (fs.UnitOptions.Has_EAFan)
            {
                // Exhaust fan text normally goes to slots 36/37. WW units move it to 200/201,
                // because slots 36/37 are also used for the return fan.
                int bladePitchIndex = 36;
                // The target index is chosen before any write, so on WW units slots 36/37 are left
                // untouched by this block.
                if (fs.FsType == FeatureStringType.WW_Unit)
                    bladePitchIndex = 200;
                // This uses the same "quantity x name @ BHP" pattern as the supply fan in slot 34,
                // but without the DT/BT prefix.
                rlStrings[bladePitchIndex] = input.GetValue("{0} x {1} @ {2} BHP",
                    ReportDictionaryCoolingSectionAirHandler.ExhaustFanQuantity,
                    ReportDictionaryCoolingSectionAirHandler.ExhaustFanName,
                    ReportDictionaryCoolingSectionAirHandler.ExhaustFanOperatingBHPSingleFan);
                // As with the supply fan, " Ea." depends only on whether the quantity key is
                // present, not on its value.
                if (input.ContainsKey(ReportDictionaryCoolingSectionAirHandler.ExhaustFanQuantity)) rlStrings[bladePitchIndex] += " Ea.";
                // Fan names starting with "MW" are shown as RPM plus a degree value. Other names
                // get RPM plus a wheel width in inches.
                if (input.GetValue(ReportDictionaryCoolingSectionAirHandler.ExhaustFanName).StartsWith("MW"))
                    rlStrings[bladePitchIndex + 1] = input.GetValue("{0} / {1}°", ReportDictionaryCoolingSectionAirHandler.ExhaustFanOperatingRPM, ReportDictionaryCoolingSectionAirHandler.ExhaustFanBladePitch);
                else if ("RM12X9;FC1010".Contains(input.GetValue(ReportDictionaryCoolingSectionAirHandler.ExhaustFanName)))
                    rlStrings[bladePitchIndex + 1] = input.GetValue("{0}", ReportDictionaryCoolingSectionAirHandler.ExhaustFanOperatingRPM);
                else
                    rlStrings[bladePitchIndex + 1] = input.GetValue("{0} / {1}\"", ReportDictionaryCoolingSectionAirHandler.ExhaustFanOperatingRPM, ReportDictionaryCoolingSectionAirHandler.ExhaustFanWheelWidth);
            }
            // Runs after the exhaust block, so on non-WW units with both fans the return fan text
            // replaces the exhaust text in 36/37.
            if (fs.UnitOptions.Has_RAFan)
            {
                // The return fan always writes 36/37 and has no WW relocation, because only the
                // exhaust fan moves to 200/201.
                rlStrings[36] = input.GetValue("{0} x {1} @ {2} BHP",
                    ReportDictionaryCoolingSectionAirHandler.ReturnFanQuantity,
                    ReportDictionaryCoolingSectionAirHandler.ReturnFanName,
                    ReportDictionaryCoolingSectionAirHandler.ReturnFanOperatingBHPSingleFan);
                if (input.ContainsKey(ReportDictionaryCoolingSectionAirHandler.ReturnFanQuantity)) rlStrings[36] += " Ea.";
                // The name tests run in order. A name starting with "MW" gets RPM and blade pitch.
                // A name found inside the literal text "RM12X9;FC1010" gets RPM only. Any other
                // name gets RPM and wheel width.
                if (input.GetValue(ReportDictionaryCoolingSectionAirHandler.ReturnFanName).StartsWith("MW"))
                    rlStrings[37] = input.GetValue("{0} / {1}°", ReportDictionaryCoolingSectionAirHandler.ReturnFanOperatingRPM, ReportDictionaryCoolingSectionAirHandler.ReturnFanBladePitch);
                else if ("RM12X9;FC1010".Contains(input.GetValue(ReportDictionaryCoolingSectionAirHandler.ReturnFanName)))
                    rlStrings[37] = input.GetValue("{0}", ReportDictionaryCoolingSectionAirHandler.ReturnFanOperatingRPM);
                else
                    rlStrings[37] = input.GetValue("{0} / {1}\"", ReportDictionaryCoolingSectionAirHandler.ReturnFanOperatingRPM, ReportDictionaryCoolingSectionAirHandler.ReturnFanWheelWidth);
            }
            else if (!fs.UnitOptions.Has_EAFan || fs.FsType == FeatureStringType.WW_Unit)
            {
                // With no return fan, slots 36/37 are set to "N/A", unless an exhaust fan was
                // written there just above on a non-WW unit.
                rlStrings[36] = "N/A";
                // A WW unit with only an exhaust fan puts its text in 200/201 and still gets "N/A"
                // here. A non-WW unit with only an exhaust fan skips this branch and keeps the
                // exhaust text in 36/37.
                rlStrings[37] = "N/A";
            }
            // Coil geometry, velocity and energy recovery slots (38–40) are filled only for DX or
            // chilled water coils. Otherwise they stay null.
            if (fs.UnitOptions.Has_CoolingCoil || fs.UnitOptions.Has_ChilledWaterCoil)
            {
                // Face area, rows and fins per inch share one slot, for example "24.5 ft² / 4 Rows
                // / 12 FPI".
                rlStrings[38] = input.GetValue("{0} ft² / {1} Rows / {2} FPI",
                        ReportDictionaryCoolingSectionAirHandler.CoolingCoilFaceArea,
                        ReportDictionaryCoolingSectionAirHandler.CoolingCoilRows,
                        ReportDictionaryCoolingSectionAirHandler.CoolingCoilFinsPerInch);
                // With a mixed-air or return-air bypass, only part of the airflow crosses the
                // coil, so the coil CFM is shown next to the velocity.
                if (fs.UnitOptions.Has_MABypass || fs.UnitOptions.Has_RABypass)
                {
                    // With a bypass, the slot reads like "480 fpm @ 9000 CFM", where the CFM is
                    // the coil's own airflow rate.
                    rlStrings[39] = input.GetValue("{0} fpm @ {1} CFM",
                        ReportDictionaryCoolingSectionAirHandler.CoolingCoilVelocityAirSide,
                        ReportDictionaryCoolingSectionAirHandler.CoolingCoilAirFlowRate);
                }
                else
                {
                    // Without a bypass, only the face velocity is shown, for example "500 fpm".
                    rlStrings[39] = input.GetValue("{0} fpm",
                        ReportDictionaryCoolingSectionAirHandler.CoolingCoilVelocityAirSide);
                }
                // This test sits inside the coil block, so a heat wheel unit with neither coil
                // flag leaves slot 40 null. Slot 208 is tested on its own further down.
                if (fs.UnitOptions.Has_HeatWheel)
                {
                    rlStrings[40] = input.GetValue("{0} x {1}",
                        ReportDictionaryCoolingSectionAirHandler.EnergyRecoveryQuantity,
                        ReportDictionaryCoolingSectionAirHandler.EnergyRecoveryModel);
                }
            }
            // Slots 41 and 42 hold operating EER for the whole unit and for the condensing unit,
            // as raw values.
            rlStrings[41] = input.GetValue(ReportDictionaryEnergyEfficiency.EER_UnitCoolingModeOperating);
            rlStrings[42] = input.GetValue(ReportDictionaryEnergyEfficiency.EER_CondensingUnitCoolingModeOperating);
            // The nameplate power line puts three values into one compact string, for example
            // "460V/3Ø/60Hz".
            rlStrings[43] = input.GetValue("{0}V/{1}Ø/{2}Hz",
                ReportDictionaryNameplate.UnitVoltage,
                ReportDictionaryNameplate.UnitPhase,
                ReportDictionaryNameplate.UnitFrequency);
            // Slots 44 to 46 hold full-load amperage, minimum circuit ampacity and maximum
            // overcurrent protection, in that order, as raw values.
            rlStrings[44] = input.GetValue(ReportDictionaryNameplate.FullLoadAmperage);
            rlStrings[45] = input.GetValue(ReportDictionaryNameplate.MinimumCircuitAmpacity);
            rlStrings[46] = input.GetValue(ReportDictionaryNameplate.MaximumOvercurrentProtection);
            // Slots 47/48 are filled only for a water-cooled condenser or a chilled water coil.
            // Otherwise they stay null.
            if (fs.UnitOptions.Has_WaterCooledCond || fs.UnitOptions.Has_ChilledWaterCoil)
            {
                // Water-cooled condenser data takes priority over chilled water when both options
                // are set.
                if (fs.UnitOptions.Has_WaterCooledCond)
                {
                    // The three cooling-mode values are parsed into doubles so they can be
                    // formatted and subtracted. Flow is shown with two decimals and the drops with
                    // one, so a flow of 36.4 becomes "36.40 gpm".
                    double flow = ToDouble(input.GetValue(ReportDictionaryWaterCooledCondenser.HeatExchangerFlowRateCoolingMode));
                    double WPD_MaData = ToDouble(input.GetValue(ReportDictionaryWaterCooledCondenser.HeatExchangerPressureDropCoolingMode));
                    double WPD_LympData = ToDouble(input.GetValue(ReportDictionaryWaterCooledCondenser.WaterSideTotalPressureDropCoolingMode));
                    // The last value is the total water-side drop minus the heat exchanger drop.
                    // For example, 12.0 total and 8.5 exchanger gives "3.5 ft".
                    rlStrings[47] = $"{flow:F2} gpm / {WPD_MaData:F1} ft / {WPD_LympData - WPD_MaData:F1} ft";
                    // The entering and leaving water temperatures share one "°F" suffix, for
                    // example "85 / 95 °F".
                    rlStrings[48] = input.GetValue("{0} / {1} °F", ReportDictionaryWaterCooledCondenser.HeatExchangerEnteringTemperatureCoolingMode, ReportDictionaryWaterCooledCondenser.HeatExchangerLeavingTemperatureCoolingMode);
                }
                else
                {
                    // The chilled water line has no "gpm" unit on the flow and shows only the
                    // total coil drop, for example "40 / 12.3 ft". The water-cooled branch splits
                    // its drop into two parts.
                    rlStrings[47] = input.GetValue("{0} / {1} ft", ReportDictionaryChilledWaterCoil.ChilledWaterCoilFlowRate, ReportDictionaryChilledWaterCoil.ChilledWaterCoilPressureDropTotal);
                    // Slot 48 gets the chilled water entering and leaving temperatures in the same
                    // "{0} / {1} °F" form the condenser branch uses.
                    rlStrings[48] = input.GetValue("{0} / {1} °F", ReportDictionaryChilledWaterCoil.ChilledWaterCoilEnteringTemperature, ReportDictionaryChilledWaterCoil.ChilledWaterCoilLeavingTemperature);
                }
            }
            // Labels the second fan column: return wins over exhaust, and it is empty when neither
            // fan exists.
            if (fs.UnitOptions.Has_RAFan)
            {
                // This label belongs to the fan data chosen for slots 11/12 and 36/37, where the
                // return fan also wins over the exhaust fan.
                rlStrings[49] = "Return";
            }
            else if (fs.UnitOptions.Has_EAFan)
            {
                rlStrings[49] = "Exhaust";
            }
            else
            {
                // The empty string, not null, keeps the label slot filled when the unit has
                // neither a return nor an exhaust fan.
                rlStrings[49] = "";
            }
            // Slots 50 to 109 form a nameplate grid of six rows (quantity 50s, horsepower 60s,
            // voltage 70s, phase 80s, RPM 90s, amperage 100s) with ten columns. The columns are
            // compressor 1, compressor 2, condenser fan, condenser pump, supply fan, return fan,
            // combustion motor, energy recovery, compressor 3 and sump heater. The index is 50 +
            // 10 × row + column, so the supply fan voltage is 50 + 20 + 4 = 74.
            rlStrings[50] = input.GetValue(ReportDictionaryNameplate.Compressor1Quantity);
            rlStrings[51] = input.GetValue(ReportDictionaryNameplate.Compressor2Quantity);
            rlStrings[52] = input.GetValue(ReportDictionaryNameplate.CondenserFanMotorQuantity);
            rlStrings[53] = input.GetValue(ReportDictionaryNameplate.CondenserPumpQuantity);
            rlStrings[54] = input.GetValue(ReportDictionaryNameplate.SupplyFanQuantity);
            rlStrings[55] = input.GetValue(ReportDictionaryNameplate.ReturnFanQuantity);
            rlStrings[56] = input.GetValue(ReportDictionaryNameplate.CombustionMotorQuantity);
            rlStrings[57] = input.GetValue(ReportDictionaryNameplate.EnergyRecoveryQuantity);
            rlStrings[58] = input.GetValue(ReportDictionaryNameplate.Compressor3Quantity);
            rlStrings[59] = input.GetValue(ReportDictionaryNameplate.SumpHeaterQuantity);
            // This is the horsepower row, in the same column order as the quantities above.
            rlStrings[60] = input.GetValue(ReportDictionaryNameplate.Compressor1Horsepower);
            rlStrings[61] = input.GetValue(ReportDictionaryNameplate.Compressor2Horsepower);
            rlStrings[62] = input.GetValue(ReportDictionaryNameplate.CondenserFanMotorHorsepower);
            rlStrings[63] = input.GetValue(ReportDictionaryNameplate.CondenserPumpHorsepower);
            rlStrings[64] = input.GetValue(ReportDictionaryNameplate.SupplyFanHorsepower);
            rlStrings[65] = input.GetValue(ReportDictionaryNameplate.ReturnFanHorsepower);
            rlStrings[66] = input.GetValue(ReportDictionaryNameplate.CombustionMotorHorsepower);
            rlStrings[67] = input.GetValue(ReportDictionaryNameplate.EnergyRecoveryHorsepower);
            rlStrings[68] = input.GetValue(ReportDictionaryNameplate.Compressor3Horsepower);
            rlStrings[69] = input.GetValue(ReportDictionaryNameplate.SumpHeaterHorsepower);
            // This is the voltage row, in the same column order.
            rlStrings[70] = input.GetValue(ReportDictionaryNameplate.Compressor1Voltage);
            rlStrings[71] = input.GetValue(ReportDictionaryNameplate.Compressor2Voltage);
            rlStrings[72] = input.GetValue(ReportDictionaryNameplate.CondenserFanMotorVoltage);
            rlStrings[73] = input.GetValue(ReportDictionaryNameplate.CondenserPumpVoltage);
            rlStrings[74] = input.GetValue(ReportDictionaryNameplate.SupplyFanVoltage);
            rlStrings[75] = input.GetValue(ReportDictionaryNameplate.ReturnFanVoltage);
            rlStrings[76] = input.GetValue(ReportDictionaryNameplate.CombustionMotorVoltage);
            rlStrings[77] = input.GetValue(ReportDictionaryNameplate.EnergyRecoveryVoltage);
            rlStrings[78] = input.GetValue(ReportDictionaryNameplate.Compressor3Voltage);
            rlStrings[79] = input.GetValue(ReportDictionaryNameplate.SumpHeaterVoltage);
            // This is the phase row, in the same column order.
            rlStrings[80] = input.GetValue(ReportDictionaryNameplate.Compressor1Phase);
            rlStrings[81] = input.GetValue(ReportDictionaryNameplate.Compressor2Phase);
            rlStrings[82] = input.GetValue(ReportDictionaryNameplate.CondenserFanMotorPhase);
            rlStrings[83] = input.GetValue(ReportDictionaryNameplate.CondenserPumpPhase);
            rlStrings[84] = input.GetValue(ReportDictionaryNameplate.SupplyFanPhase);
            rlStrings[85] = input.GetValue(ReportDictionaryNameplate.ReturnFanPhase);
            rlStrings[86] = input.GetValue(ReportDictionaryNameplate.CombustionMotorPhase);
            rlStrings[87] = input.GetValue(ReportDictionaryNameplate.EnergyRecoveryPhase);
            rlStrings[88] = input.GetValue(ReportDictionaryNameplate.Compressor3Phase);
            rlStrings[89] = input.GetValue(ReportDictionaryNameplate.SumpHeaterPhase);
            // Slot 90 breaks the grid pattern by holding the reheat pressure drop. Slots 91 and
            // 98, the compressor 1 and compressor 3 positions in the RPM row, are not written in
            // this block.
            rlStrings[90] = input.GetValue("{0} in wg", ReportDictionaryStaticPressure.ReheatPressureDrop);
            // The RPM row starts at the condenser fan column (92) and ends at the sump heater
            // (99).
            rlStrings[92] = input.GetValue(ReportDictionaryNameplate.CondenserFanMotorRPM);
            rlStrings[93] = input.GetValue(ReportDictionaryNameplate.CondenserPumpRPM);
            rlStrings[94] = input.GetValue(ReportDictionaryNameplate.SupplyFanRPM);
            rlStrings[95] = input.GetValue(ReportDictionaryNameplate.ReturnFanRPM);
            rlStrings[96] = input.GetValue(ReportDictionaryNameplate.CombustionMotorRPM);
            rlStrings[97] = input.GetValue(ReportDictionaryNameplate.EnergyRecoveryRPM);
            rlStrings[99] = input.GetValue(ReportDictionaryNameplate.SumpHeaterRPM);
            // The amperage row uses run-load amperage for the compressor columns (100, 101, 108)
            // and full-load amperage for the other equipment.
            rlStrings[100] = input.GetValue(ReportDictionaryNameplate.Compressor1RunLoadAmperage);
            rlStrings[101] = input.GetValue(ReportDictionaryNameplate.Compressor2RunLoadAmperage);
            rlStrings[102] = input.GetValue(ReportDictionaryNameplate.CondenserFanMotorFullLoadAmperage);
            rlStrings[103] = input.GetValue(ReportDictionaryNameplate.CondenserPumpFullLoadAmperage);
            rlStrings[104] = input.GetValue(ReportDictionaryNameplate.SupplyFanFullLoadAmperage);
            rlStrings[105] = input.GetValue(ReportDictionaryNameplate.ReturnFanFullLoadAmperage);
            rlStrings[106] = input.GetValue(ReportDictionaryNameplate.CombustionMotorFullLoadAmperage);
            rlStrings[107] = input.GetValue(ReportDictionaryNameplate.EnergyRecoveryFullLoadAmperage);
            rlStrings[108] = input.GetValue(ReportDictionaryNameplate.Compressor3RunLoadAmperage);
            rlStrings[109] = input.GetValue(ReportDictionaryNameplate.SumpHeaterFullLoadAmperage);
            // When a fourth compressor exists, it takes over the sump heater column
            // (59/69/79/89/109). The RPM slot 99 is blanked because this branch supplies no
            // compressor RPM.
            if (!string.IsNullOrEmpty(input.GetValue(ReportDictionaryNameplate.Compressor4Quantity)))
            {
                // Only a non-empty compressor 4 quantity triggers this swap. An empty quantity
                // leaves the sump heater values already in column 9.
                rlStrings[59] = input.GetValue(ReportDictionaryNameplate.Compressor4Quantity);
                rlStrings[69] = input.GetValue(ReportDictionaryNameplate.Compressor4Horsepower);
                rlStrings[79] = input.GetValue(ReportDictionaryNameplate.Compressor4Voltage);
                rlStrings[89] = input.GetValue(ReportDictionaryNameplate.Compressor4Phase);
                // Setting the slot to an empty string, not leaving it as is, clears the sump
                // heater RPM written to slot 99 above.
                rlStrings[99] = "";
                rlStrings[109] = input.GetValue(ReportDictionaryNameplate.Compressor4RunLoadAmperage);
            }

            // On non-WW units with an exhaust fan but no return fan, the exhaust fan data goes
            // into the return fan nameplate column (55–105). WW units report the exhaust fan
            // separately in slots 202–207.
            if (fs.FsType != FeatureStringType.WW_Unit && !fs.UnitOptions.Has_RAFan && fs.UnitOptions.Has_EAFan)
            {
                // These are the return fan column positions (column 5) in each grid row: 55, 65,
                // 75, 85, 95 and 105. Because this runs after the grid is filled, it overwrites
                // the return fan values read there.
                rlStrings[55] = input.GetValue(ReportDictionaryNameplate.ExhaustFanQuantity);
                rlStrings[65] = input.GetValue(ReportDictionaryNameplate.ExhaustFanHorsepower);
                rlStrings[75] = input.GetValue(ReportDictionaryNameplate.ExhaustFanVoltage);
                rlStrings[85] = input.GetValue(ReportDictionaryNameplate.ExhaustFanPhase);
                rlStrings[95] = input.GetValue(ReportDictionaryNameplate.ExhaustFanRPM);
                rlStrings[105] = input.GetValue(ReportDictionaryNameplate.ExhaustFanFullLoadAmperage);
            }
            // The capacity is added only when the key exists, so a missing value leaves the slot
            // null instead of showing " MBH".
            if (input.ContainsKey(ReportDictionaryReheatCoil.ReheatCapacity))
                rlStrings[110] = input.GetValue("{0} MBH", ReportDictionaryReheatCoil.ReheatCapacity);
            // Reheat leaving conditions are written every time, with °F on both the dry-bulb and
            // wet-bulb values.
            rlStrings[111] = input.GetValue("{0} °F / {1} °F", ReportDictionaryReheatCoil.ReheatLeavingAirDryBulb, ReportDictionaryReheatCoil.ReheatLeavingAirWetBulb);
            // Slot 112 holds heating coil face area, rows, fins per inch and face velocity. Hot
            // water is checked before steam, and general heating keys are used when neither is
            // flagged.
            if (fs.UnitOptions.Has_HotWaterHeat)
            {
                rlStrings[112] = input.GetValue("{0} / {1} / {2} / {3}",
                    ReportDictionaryHeatingSectionHotWaterHeat.HeatingCoilFaceArea,
                    ReportDictionaryHeatingSectionHotWaterHeat.HeatingCoilRows,
                    ReportDictionaryHeatingSectionHotWaterHeat.HeatingCoilFinsPerInch,
                    ReportDictionaryHeatingSectionHotWaterHeat.HeatingCoilFaceVelocity);
            }
            else if (fs.UnitOptions.Has_SteamHeat)
            {
                // Only the steam variant adds a unit, ft², to the face area. The other two
                // branches insert all four values without units.
                rlStrings[112] = input.GetValue("{0} ft² / {1} / {2} / {3}",
                    ReportDictionaryHeatingSectionSteamHeat.HeatingCoilFaceArea,
                    ReportDictionaryHeatingSectionSteamHeat.HeatingCoilRows,
                    ReportDictionaryHeatingSectionSteamHeat.HeatingCoilFinsPerInch,
                    ReportDictionaryHeatingSectionSteamHeat.HeatingCoilFaceVelocity);
            }
            else
            {
                // This fallback runs for any heat type other than hot water or steam, including
                // units with no heating coil at all.
                rlStrings[112] = input.GetValue("{0} / {1} / {2} / {3}",
                    ReportDictionaryHeatingGeneral.HeatingCoilFaceArea,
                    ReportDictionaryHeatingGeneral.HeatingCoilRows,
                    ReportDictionaryHeatingGeneral.HeatingCoilFinsPerInch,
                    ReportDictionaryHeatingGeneral.HeatingCoilFV);
            }
            // Slot 113 is the preheat coil equivalent of slot 112. It is left null when neither
            // hot water nor steam preheat is flagged.
            if (fs.UnitOptions.Has_HotWaterPreheat)
            {
                rlStrings[113] = input.GetValue("{0} / {1} / {2} / {3}",
                    ReportDictionaryPreHeatSectionHotWater.CoilFaceArea_FT2,
                    ReportDictionaryPreHeatSectionHotWater.CoilRows,
                    ReportDictionaryPreHeatSectionHotWater.CoilFinsPerInch,
                    ReportDictionaryPreHeatSectionHotWater.CoilFaceVelocity_ftMIN);
            }
            else if (fs.UnitOptions.Has_SteamPreheat)
            {
                rlStrings[113] = input.GetValue("{0} ft² / {1} / {2} / {3}",
                    ReportDictionaryPreHeatSectionSteam.CoilFaceArea_FT2,
                    ReportDictionaryPreHeatSectionSteam.CoilRows,
                    ReportDictionaryPreHeatSectionSteam.CoilFinsPerInch,
                    ReportDictionaryPreHeatSectionSteam.CoilFaceVelocity_ftMIN);
            }
            // The fluid velocity line is written only when the velocity key exists. The
            // concentration is added in front when that key exists too.
            if (input.ContainsKey(ReportDictionaryChilledWaterCoil.ChilledWaterCoilFluidVelocity))
            {
                // With both keys present, a concentration of 30 and a velocity of 4.2 give "30 /
                // 4.2 fps".
                if (input.ContainsKey(ReportDictionaryChilledWaterCoil.ChilledWaterCoilFluidConcentration))
                {
                    rlStrings[114] = input.GetValue("{0} / {1} fps", ReportDictionaryChilledWaterCoil.ChilledWaterCoilFluidConcentration, ReportDictionaryChilledWaterCoil.ChilledWaterCoilFluidVelocity);
                }
                else
                {
                    rlStrings[114] = input.GetValue("{0} fps", ReportDictionaryChilledWaterCoil.ChilledWaterCoilFluidVelocity);
                }
            }
            // The supply fan band size is shown with an inch mark, for example "10\"".
            rlStrings[115] = input.GetValue("{0}\"", ReportDictionaryCoolingSectionAirHandler.SupplyFanBandSize);
            // Slot 116 holds the compressor's AHRI cooling EER as a raw value, separate from the
            // operating EERs in slots 41/42.
            rlStrings[116] = input.GetValue(ReportDictionaryEnergyEfficiency.EER_CompressorCoolingModeAHRI);

            // The heating feature code is written every time, whatever heat type is present.
            rlStrings[117] = input.GetValue(ReportDictionaryHeatingGeneral.HeatingFeatureCode);
            // The heating return-air conditions come from the first section that applies, in this
            // order: heat pump, hot water preheat, steam preheat, then general heating.
            if (fs.UnitOptions.Has_HeatPump)
            {
                // The heat pump's own return-air keys take priority, because the heat pump runs
                // the heating section when it is present.
                rlStrings[118] = input.GetValue("{0} °F DB / {1} °F WB",
                    ReportDictionaryHeatPump.ReturnAirDryBulb,
                    ReportDictionaryHeatPump.ReturnAirWetBulb);
            }
            else if (fs.UnitOptions.Has_HotWaterPreheat)
            {
                rlStrings[118] = input.GetValue("{0} °F DB / {1} °F WB",
                    ReportDictionaryPreHeatSectionHotWater.ReturnAirDryBulb_F,
                    ReportDictionaryPreHeatSectionHotWater.ReturnAirWetBulb_F);
            }
            else if (fs.UnitOptions.Has_SteamPreheat)
            {
                rlStrings[118] = input.GetValue("{0} °F DB / {1} °F WB",
                    ReportDictionaryPreHeatSectionSteam.ReturnAirDryBulb_F,
                    ReportDictionaryPreHeatSectionSteam.ReturnAirWetBulb_F);
            }
            else
            {
                // This is the general heating fallback, used when the unit has no heat pump and no
                // hot water or steam preheat.
                rlStrings[118] = input.GetValue("{0} °F DB / {1} °F WB",
                    ReportDictionaryHeatingGeneral.ReturnAirDryBulb,
                    ReportDictionaryHeatingGeneral.ReturnAirWetBulb);
            }
            // Defaults to 0 when there is no rated AHRI capacity, so the record then starts with
            // "0".
            double Capacity_UnitCoolingModeRatedAHRI = 0;
            if (input.ContainsKey(ReportDictionaryEnergyEfficiency.Capacity_UnitCoolingModeRatedAHRI))
            {
                Capacity_UnitCoolingModeRatedAHRI = ToDouble(input.GetValue(ReportDictionaryEnergyEfficiency.Capacity_UnitCoolingModeRatedAHRI));
            }
            double TotalCapacity = Capacity_UnitCoolingModeRatedAHRI * 1000;
            // Builds a pipe-delimited AHRI record. Capacity is scaled by 1000 and rounded, the
            // unused fields are literal 0, and the doubled braces stay as {0}/{1}/{2} placeholders
            // for GetValue. For example, rated 12.5 gives "12500|0|{0}|{1}|0|0|0|0|0|{2}".
            string ratingFormat = $"{TotalCapacity:f0}|0|{{0}}|{{1}}|0|0|0|0|0|{{2}}";
            // The slot starts as null, and += on a null string concatenates as empty, so the
            // result is just the formatted record.
            rlStrings[119] += input.GetValue(ratingFormat,
                ReportDictionaryEnergyEfficiency.EER_UnitCoolingModeRatedAHRI,
                ReportDictionaryEnergyEfficiency.IEER_UnitCoolingModeRatedAHRI,
                ReportDictionaryEnergyEfficiency.Text_AHRI);

            // Slots 120 to 128 hold the nine discharge sound values in key order 1 to 9, one per
            // slot, with no units added.
            rlStrings[120] = input.GetValue(ReportDictionarySoundInformation.LWDischarge1);
            rlStrings[121] = input.GetValue(ReportDictionarySoundInformation.LWDischarge2);
            rlStrings[122] = input.GetValue(ReportDictionarySoundInformation.LWDischarge3);
            rlStrings[123] = input.GetValue(ReportDictionarySoundInformation.LWDischarge4);
            rlStrings[124] = input.GetValue(ReportDictionarySoundInformation.LWDischarge5);
            rlStrings[125] = input.GetValue(ReportDictionarySoundInformation.LWDischarge6);
            rlStrings[126] = input.GetValue(ReportDictionarySoundInformation.LWDischarge7);
            rlStrings[127] = input.GetValue(ReportDictionarySoundInformation.LWDischarge8);
            rlStrings[128] = input.GetValue(ReportDictionarySoundInformation.LWDischarge9);

            // The gas heat turndown ratio is written whether or not gas heat is flagged, so its
            // content depends on what the lookup holds.
            rlStrings[129] = input.GetValue(ReportDictionaryHeatingSectionGasHeat.TurndownRatio);
            // Return sound levels are written only for units with return air. Slot 139 is not
            // used.
            if (fs.UnitOptions.Has_ReturnAir)
            {
                // The nine return sound values in 130 to 138 follow the same key order as the
                // discharge values in 120 to 128.
                rlStrings[130] = input.GetValue(ReportDictionarySoundInformation.LWReturn1);
                rlStrings[131] = input.GetValue(ReportDictionarySoundInformation.LWReturn2);
                rlStrings[132] = input.GetValue(ReportDictionarySoundInformation.LWReturn3);
                rlStrings[133] = input.GetValue(ReportDictionarySoundInformation.LWReturn4);
                rlStrings[134] = input.GetValue(ReportDictionarySoundInformation.LWReturn5);
                rlStrings[135] = input.GetValue(ReportDictionarySoundInformation.LWReturn6);
                rlStrings[136] = input.GetValue(ReportDictionarySoundInformation.LWReturn7);
                rlStrings[137] = input.GetValue(ReportDictionarySoundInformation.LWReturn8);
                rlStrings[138] = input.GetValue(ReportDictionarySoundInformation.LWReturn9);
            }
            // The heat description in slot 140 is written for every unit, before the heat-type
            // branches below.
            rlStrings[140] = input.GetValue(ReportDictionaryHeatingGeneral.HeatDescription);
            // Heat types are checked in the order electric, gas, hot water, steam, so only the
            // first one that is present fills slots 141–148.
            if (fs.UnitOptions.Has_ElectricHeat)
            {
                // Electric heat fills slots 141 to 145, 147 and 148, leaving 146 null. The
                // capacity in slot 141 is in MBH, and slot 144 repeats it in kW.
                rlStrings[141] = input.GetValue("{0} MBH", ReportDictionaryHeatingSectionElectricHeat.CapacityOutput_MBH);
                rlStrings[142] = input.GetValue("{0} °F DB / {1} °F WB",
                    ReportDictionaryHeatingSectionElectricHeat.HeaterEnteringAirDryBulb,
                    ReportDictionaryHeatingSectionElectricHeat.HeaterEnteringAirWetBulb);
                rlStrings[143] = input.GetValue("{0} °F DB / {1} °F WB",
                    ReportDictionaryHeatingSectionElectricHeat.HeaterLeavingAirDryBulb,
                    ReportDictionaryHeatingSectionElectricHeat.HeaterLeavingAirWetBulb);
                // Heat pump units show the supplemental-mode kW next to the normal output.
                if (fs.UnitOptions.Has_HeatPump)
                {
                    // On a heat pump unit the slot reads, for example, "20 kW / 15 kW", which is
                    // normal output then supplemental-mode output.
                    rlStrings[144] = input.GetValue("{0} kW / {1} kW",
                        ReportDictionaryHeatingSectionElectricHeat.CapacityOutput_kW,
                        ReportDictionaryHeatingSectionElectricHeat.CapacityOutputSupplementalMode_kW);
                }
                else
                {
                    rlStrings[144] = input.GetValue("{0} kW",
                        ReportDictionaryHeatingSectionElectricHeat.CapacityOutput_kW);
                }

                // The bypass airflow gets a "CFM" unit only when its key is present.
                if (input.ContainsKey(ReportDictionaryHeatingSectionElectricHeat.BypassCFM))
                {
                    rlStrings[145] = input.GetValue("{0} CFM", ReportDictionaryHeatingSectionElectricHeat.BypassCFM);
                }
                else
                {
                    rlStrings[145] = input.GetValue(ReportDictionaryHeatingSectionElectricHeat.BypassCFM);
                }

                // Heat pump units show both the high and low heater quantities.
                if (fs.UnitOptions.Has_HeatPump)
                {
                    // With both quantities present, high 2 and low 1 give "2 / 1".
                    rlStrings[147] = input.GetValue("{0} / {1}",
                        ReportDictionaryHeatingSectionElectricHeat.HeaterQuantityHigh,
                        ReportDictionaryHeatingSectionElectricHeat.HeaterQuantityLow);
                }
                else
                {
                    rlStrings[147] = input.GetValue("{0}",
                        ReportDictionaryHeatingSectionElectricHeat.HeaterQuantityHigh);
                }
                // Slot 148 holds the electric heater's full-load amperage, using the "{0}"
                // pattern.
                rlStrings[148] = input.GetValue("{0}", ReportDictionaryHeatingSectionElectricHeat.FullLoadAmperage);
            }
            else if (fs.UnitOptions.Has_GasHeat)
            {
                // Gas heat fills slots 141 to 147 and leaves 148 null. The gas heat output
                // capacity goes in 141, and input capacity is in 144.
                rlStrings[141] = input.GetValue("{0} MBH", ReportDictionaryHeatingSectionGasHeat.CapacityOutputMBH);
                rlStrings[142] = input.GetValue("{0} °F DB / {1} °F WB",
                    ReportDictionaryHeatingSectionGasHeat.HeaterEnteringAirDryBulb,
                    ReportDictionaryHeatingSectionGasHeat.HeaterEnteringAirWetBulb);
                rlStrings[143] = input.GetValue("{0} °F DB / {1} °F WB",
                    ReportDictionaryHeatingSectionGasHeat.HeaterLeavingAirDryBulb,
                    ReportDictionaryHeatingSectionGasHeat.HeaterLeavingAirWetBulb);
                rlStrings[144] = input.GetValue("{0} MBH", ReportDictionaryHeatingSectionGasHeat.CapacityInputMBH);
                // The consumption value is labelled "MBH", the same unit as the input and output
                // capacities above.
                rlStrings[145] = input.GetValue("{0} MBH", ReportDictionaryHeatingSectionGasHeat.Consumption);
                // Slot 146 holds the gas heat operation value exactly as stored.
                rlStrings[146] = input.GetValue("{0}", ReportDictionaryHeatingSectionGasHeat.Operation);
                rlStrings[147] = input.GetValue("{0}", ReportDictionaryHeatingSectionGasHeat.HeaterQuantityHigh);
            }
            else if (fs.UnitOptions.Has_HotWaterHeat)
            {
                // Hot water heat fills slots 141 to 148. The fluid temperatures, flow with drop,
                // and velocity take the slots that other heat types use for kW and airflow.
                rlStrings[141] = input.GetValue("{0} MBH", ReportDictionaryHeatingSectionHotWaterHeat.CapacityTotal);
                rlStrings[142] = input.GetValue("{0} °F DB / {1} °F WB",
                    ReportDictionaryHeatingSectionHotWaterHeat.CoilEnteringAirDryBulb,
                    ReportDictionaryHeatingSectionHotWaterHeat.CoilEnteringAirWetBulb);
                rlStrings[143] = input.GetValue("{0} °F DB / {1} °F WB",
                    ReportDictionaryHeatingSectionHotWaterHeat.CoilLeavingAirDryBulb,
                    ReportDictionaryHeatingSectionHotWaterHeat.CoilLeavingAirWetBulb);
                rlStrings[144] = input.GetValue("{0} °F",
                    ReportDictionaryHeatingSectionHotWaterHeat.CoilEnteringFluidTemp);
                rlStrings[145] = input.GetValue("{0} °F",
                    ReportDictionaryHeatingSectionHotWaterHeat.CoilLeavingFluidTemp);
                // Flow and pressure drop share slot 146, with a unit only on the drop, for example
                // "12 / 3.4 ft".
                rlStrings[146] = input.GetValue("{0} / {1} ft",
                    ReportDictionaryHeatingSectionHotWaterHeat.FluidFlowRate,
                    ReportDictionaryHeatingSectionHotWaterHeat.FluidPressureDrop_ft);
                // The glycol percent is put in front of the tube velocity only when its key
                // exists, the same pattern as slot 114.
                if (input.ContainsKey(ReportDictionaryHeatingSectionHotWaterHeat.FluidGlycolPercent))
                {
                    rlStrings[147] = input.GetValue("{0} / {1} fps",
                        ReportDictionaryHeatingSectionHotWaterHeat.FluidGlycolPercent,
                        ReportDictionaryHeatingSectionHotWaterHeat.FluidTubeVelocity);
                }
                else
                {
                    rlStrings[147] = input.GetValue("{0} fps",
                        ReportDictionaryHeatingSectionHotWaterHeat.FluidTubeVelocity);
                }

                // string.Contains is case-sensitive, so a type such as "Propylene Glycol" becomes
                // "Glycol", while a lowercase "glycol" is kept unchanged.
                rlStrings[148] = input.GetValue("{0}", ReportDictionaryHeatingSectionHotWaterHeat.FluidType);
                // Any fluid type containing "Glycol" is shortened to just "Glycol".
                if (rlStrings[148].Contains("Glycol"))
                    rlStrings[148] = "Glycol";
            }
            else if (fs.UnitOptions.Has_SteamHeat)
            {
                // Steam heat fills slots 141 to 145 and leaves 146 to 148 null.
                rlStrings[141] = input.GetValue("{0} MBH", ReportDictionaryHeatingSectionSteamHeat.CapacityOutput_MBH);
                rlStrings[142] = input.GetValue("{0} °F DB / {1} °F WB",
                    ReportDictionaryHeatingSectionSteamHeat.HeaterEnteringAirDryBulb,
                    ReportDictionaryHeatingSectionSteamHeat.HeaterEnteringAirWetBulb);
                rlStrings[143] = input.GetValue("{0} °F DB / {1} °F WB",
                    ReportDictionaryHeatingSectionSteamHeat.HeaterLeavingAirDryBulb,
                    ReportDictionaryHeatingSectionSteamHeat.HeaterLeavingAirWetBulb);
                // The steam pressure and condensate values go in as stored, with no units added.
                rlStrings[144] = input.GetValue("{0}", ReportDictionaryHeatingSectionSteamHeat.Pressure);
                rlStrings[145] = input.GetValue("{0}", ReportDictionaryHeatingSectionSteamHeat.Condensate);
            }
            // Heating outside-air conditions are the default. The heat pump branch replaces them
            // with heat pump outside-air values.
            rlStrings[149] = input.GetValue("{0} °F DB / {1} °F WB",
                    ReportDictionaryHeatingGeneral.OutsideAirDryBulb,
                    ReportDictionaryHeatingGeneral.OutsideAirWetBulb);
            // Slot 159 holds the F17A feature value by default. It is replaced only in the
            // direct-fire preheat branch below.
            rlStrings[159] = fs.FeatureByName("F17A", false);
            // Slots 150 to 158 are shared. The heat pump, each preheat type and the no-preheat
            // case write different fields into them, so the meaning of a slot depends on the
            // branch taken.
            if (fs.UnitOptions.Has_HeatPump)
            {
                rlStrings[149] = input.GetValue("{0} °F DB / {1} °F WB",
                    ReportDictionaryHeatPump.OutsideAirDryBulb,
                    ReportDictionaryHeatPump.OutsideAirWetBulb);

                // The heat pump branch writes slots 150, 151, 153, 154 and 157. Slot 152 gets a
                // value only when the integrated capacity is non-empty.
                rlStrings[150] = input.GetValue(ReportDictionaryHeatPump.Description);
                rlStrings[151] = input.GetValue("{0} MBH", ReportDictionaryHeatPump.TotalCapacity);
                // Integrated capacity is written only when it is not empty, to avoid an empty "
                // MBH" entry.
                if (input.GetValue(ReportDictionaryHeatPump.CapacityTotalIntegrated).Length > 0)
                {
                    rlStrings[152] = input.GetValue("{0} MBH", ReportDictionaryHeatPump.CapacityTotalIntegrated);
                }

                // The entering and leaving air conditions go in 153 and 154 in the same "°F DB /
                // °F WB" form as the other air-condition slots.
                rlStrings[153] = input.GetValue("{0} °F DB / {1} °F WB",
                    ReportDictionaryHeatPump.EnteringAirDryBulb,
                    ReportDictionaryHeatPump.EnteringAirWetBulb);
                rlStrings[154] = input.GetValue("{0} °F DB / {1} °F WB",
                    ReportDictionaryHeatPump.LeavingAirDryBulb,
                    ReportDictionaryHeatPump.LeavingAirWetBulb);

                // Slot 157 holds the unit's heating-mode operating COP, as a raw value.
                rlStrings[157] = input.GetValue(ReportDictionaryEnergyEfficiency.COP_UnitHeatingModeOperating);

                // The outside-air dry-bulb list sets the row count, and every other heat pump list
                // is indexed by the same k, so they are expected to be at least that long.
                if (input.GetListValue(ReportDictionaryHeatPumpTable.OutsideAirDryBulbList).Count > 0)
                {
                    // GetListValue is called again for every list in every row. The lists are read
                    // by position, so row k joins the k-th element of each one.
                    int length = input.GetListValue(ReportDictionaryHeatPumpTable.OutsideAirDryBulbList).Count;
                    System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
                    // With two rows, the result holds 20 values, 18 '|' separators and 2 'Ñ' row
                    // ends. Each row contributes nine '|' and one 'Ñ'.
                    for (int k = 0; k < length; k++)
                    {
                        // Each row has ten '|'-separated values in a fixed order, and each row
                        // ends with 'Ñ' instead of '|'. The reader splits on both.
                        stringBuilder.Append($"{input.GetListValue(ReportDictionaryHeatPumpTable.OutsideAirDryBulbList)[k]}|");
                        stringBuilder.Append($"{input.GetListValue(ReportDictionaryHeatPumpTable.OutsideAirWetBulbList)[k]}|");
                        stringBuilder.Append($"{input.GetListValue(ReportDictionaryHeatPumpTable.MixedAirDryBulbList)[k]}|");
                        stringBuilder.Append($"{input.GetListValue(ReportDictionaryHeatPumpTable.MixedAirWetBulbList)[k]}|");
                        stringBuilder.Append($"{input.GetListValue(ReportDictionaryHeatPumpTable.SystemLeavingAirDryBulbList)[k]}|");
                        stringBuilder.Append($"{input.GetListValue(ReportDictionaryHeatPumpTable.SystemLeavingAirWetBulbList)[k]}|");
                        stringBuilder.Append($"{input.GetListValue(ReportDictionaryHeatPumpTable.CapacityTotalGrossList_MBH)[k]}|");
                        stringBuilder.Append($"{input.GetListValue(ReportDictionaryHeatPumpTable.CapacityTotalGrossIntegratedList_MBH)[k]}|");

                        // The equivalent-capacity list is optional. When it is missing, its column
                        // is written as "0" so every row keeps ten fields.
                        string capacityEquivalent = input.ContainsKey(ReportDictionaryHeatPumpTable.CapacityTotalGrossEquivalentList_MBH)
                            ? input.GetListValue(ReportDictionaryHeatPumpTable.CapacityTotalGrossEquivalentList_MBH)[k]
                            : "0";
                        // When the equivalent-capacity list is missing, the "0" still gets its '|'
                        // separator, so the COP stays in the tenth position of the row.
                        stringBuilder.Append($"{capacityEquivalent}|");

                        // The COP is added by string concatenation, not interpolation, and is
                        // followed by the row terminator instead of a '|'.
                        stringBuilder.Append(input.GetListValue(ReportDictionaryHeatPumpTable.HeatingCOPList)[k] + "Ñ");
                    }
                    // Slot 168 is written only here, so it stays null for units without a heat
                    // pump or with an empty outside-air list.
                    rlStrings[168] = stringBuilder.ToString();
                }
            }
            else if (fs.UnitOptions.Has_PreHeat)
            {
                // Electric preheat puts only its description in slot 150 here. Its capacity and
                // amperage details are written to slots 180 to 188 further down.
                if (fs.UnitOptions.Has_ElectricPreheat)
                {
                    rlStrings[150] = input.GetValue(ReportDictionaryPreHeatSectionElectric.PreheatDescription);
                }
                else if (fs.UnitOptions.Has_HotWaterPreheat)
                {
                    rlStrings[150] = input.GetValue(ReportDictionaryPreHeatSectionHotWater.PreheatDescription);

                    // Hot water preheat fills slots 151 to 158, in the same order as hot water
                    // heat in 141 to 148: capacity, entering air, leaving air, fluid temperatures,
                    // flow/drop, velocity, then fluid type.
                    rlStrings[151] = input.GetValue("{0} MBH", ReportDictionaryPreHeatSectionHotWater.CapacityOutput_MBH);
                    rlStrings[152] = input.GetValue("{0} °F DB / {1} °F WB",
                        ReportDictionaryPreHeatSectionHotWater.EnteringAirDryBulb_F,
                        ReportDictionaryPreHeatSectionHotWater.EnteringAirWetBulb_F);
                    rlStrings[153] = input.GetValue("{0} °F DB / {1} °F WB",
                        ReportDictionaryPreHeatSectionHotWater.LeavingAirDryBulb_F,
                        ReportDictionaryPreHeatSectionHotWater.LeavingAirWetBulb_F);
                    rlStrings[154] = input.GetValue("{0} °F",
                        ReportDictionaryPreHeatSectionHotWater.EnteringFluidTemp_F);
                    rlStrings[155] = input.GetValue("{0} °F",
                        ReportDictionaryPreHeatSectionHotWater.LeavingFluidTemp_F);
                    rlStrings[156] = input.GetValue("{0} / {1} ft",
                        ReportDictionaryPreHeatSectionHotWater.FluidFlowRate_GPM,
                        ReportDictionaryPreHeatSectionHotWater.FluidPressureDrop_ft);
                    if (input.ContainsKey(ReportDictionaryPreHeatSectionHotWater.FluidGlycolPercent))
                    {
                        rlStrings[157] = input.GetValue("{0} / {1} fps",
                            ReportDictionaryPreHeatSectionHotWater.FluidGlycolPercent,
                            ReportDictionaryPreHeatSectionHotWater.FluidTubeVelocity_ftSEC);
                    }
                    else
                    {
                        rlStrings[157] = input.GetValue("{0} fps",
                            ReportDictionaryPreHeatSectionHotWater.FluidTubeVelocity_ftSEC);
                    }
                    // Unlike slot 148, the preheat fluid type is not shortened to "Glycol".
                    rlStrings[158] = input.GetValue("{0}",
                            ReportDictionaryPreHeatSectionHotWater.FluidType);
                }
                else if (fs.UnitOptions.Has_SteamPreheat)
                {
                    rlStrings[150] = input.GetValue(ReportDictionaryPreHeatSectionSteam.PreheatDescription);

                    // Steam preheat fills slots 151 to 155 and leaves 156 to 158 null.
                    rlStrings[151] = input.GetValue("{0} MBH", ReportDictionaryPreHeatSectionSteam.CapacityOutput_MBH);
                    rlStrings[152] = input.GetValue("{0} °F DB / {1} °F WB",
                        ReportDictionaryPreHeatSectionSteam.EnteringAirDryBulb_F,
                        ReportDictionaryPreHeatSectionSteam.EnteringAirWetBulb_F);
                    rlStrings[153] = input.GetValue("{0} °F DB / {1} °F WB",
                        ReportDictionaryPreHeatSectionSteam.LeavingAirDryBulb_F,
                        ReportDictionaryPreHeatSectionSteam.LeavingAirWetBulb_F);
                    rlStrings[154] = input.GetValue("{0}",
                        ReportDictionaryPreHeatSectionSteam.SteamPressureGauge_psi);
                    rlStrings[155] = input.GetValue("{0}",
                        ReportDictionaryPreHeatSectionSteam.SteamCondensate_lbHR);
                }
                else if (fs.UnitOptions.Has_DirectFirePreheat)
                {
                    // Direct-fire preheat uses every slot from 150 to 159. Its air-conditions line
                    // covers three points: heat exchanger entering, heat exchanger leaving and
                    // unit leaving.
                    rlStrings[150] = input.GetValue(ReportDictionaryDirectFirePreHeat.PreheatDescription);
                    rlStrings[151] = input.GetValue("{0}",
                        ReportDictionaryDirectFirePreHeat.HeatingAirFlow_CFM);
                    // Input and output capacity share one slot, for example "800 MBH / 720 MBH".
                    rlStrings[152] = input.GetValue("{0} MBH / {1} MBH",
                        ReportDictionaryDirectFirePreHeat.CapacityInput_MBH,
                        ReportDictionaryDirectFirePreHeat.CapacityOutput_MBH);
                    rlStrings[153] = input.GetValue("{0} °F DB / {1} °F WB",
                        ReportDictionaryDirectFirePreHeat.EnteringAirHxDryBulb_F,
                        ReportDictionaryDirectFirePreHeat.EnteringAirHxWetBulb_F);
                    rlStrings[154] = input.GetValue("{0} °F DB / {1} °F WB",
                        ReportDictionaryDirectFirePreHeat.LeavingAirHxDryBulb_F,
                        ReportDictionaryDirectFirePreHeat.LeavingAirHxWetBulb_F);
                    rlStrings[155] = input.GetValue("{0} °F DB / {1} °F WB",
                        ReportDictionaryDirectFirePreHeat.LeavingAirUnitDryBulb_F,
                        ReportDictionaryDirectFirePreHeat.LeavingAirUnitWetBulb_F);
                    // The burner size shows its length in feet and profile in inches, so 10, 12
                    // and 8 give "10' x 12\" x 8\"".
                    rlStrings[156] = input.GetValue("{0}' x {1}\" x {2}\"",
                        ReportDictionaryDirectFirePreHeat.BurnerLength_ft,
                        ReportDictionaryDirectFirePreHeat.BurnerProfileWidth_in,
                        ReportDictionaryDirectFirePreHeat.BurnerProfileHeight_in);
                    rlStrings[157] = input.GetValue("{0}",
                        ReportDictionaryDirectFirePreHeat.Modulation);
                    rlStrings[158] = input.GetValue("{0}",
                        ReportDictionaryDirectFirePreHeat.OperatingNote);
                    // Replaces the F17A value put in slot 159 above with the gas inlet pressure
                    // range.
                    rlStrings[159] = input.GetValue("{0}-{1} psi ",
                        ReportDictionaryDirectFirePreHeat.PressureGasInletMinimum_psi,
                        ReportDictionaryDirectFirePreHeat.PressureGasInletMaximum_psi);
                }
            }
            else
            {
                // Slot 150 holds the no-preheat description for units with neither a heat pump nor
                // a preheat flag.
                rlStrings[150] = input.GetValue(ReportDictionaryPreHeatSectionNoPreheat.PreheatDescription);
            }

            // The outside airflow in slot 160 is written for every unit, as a raw value.
            rlStrings[160] = input.GetValue(ReportDictionaryUnitInformation.OutsideAirAirFlow);

            // Energy recovery capacity is scaled by 1000 and shown with no decimals. For example,
            // 45.6 gives "45600".
            if (input.ContainsKey(ReportDictionaryCoolingSectionAirHandler.EnergyRecoveryCapacityTotal))
            {
                // Without the key, slot 161 stays null instead of showing "0".
                double mBH_O = ToDouble(input.GetValue(ReportDictionaryCoolingSectionAirHandler.EnergyRecoveryCapacityTotal));
                rlStrings[161] = string.Format("{0:f0}", mBH_O * 1000);
            }

            // Slots 162 to 166 are raw values: shipping weight, reheat leaving relative humidity,
            // mixed-air flow, refrigerant name and application version.
            rlStrings[162] = input.GetValue(ReportDictionaryUnitInformation.WeightShipping);
            rlStrings[163] = input.GetValue(ReportDictionaryReheatCoil.ReheatLeavingRelativeHumdityPercent);
            rlStrings[164] = input.GetValue(ReportDictionaryHeatingGeneral.MixedAirAirFlowRate);
            rlStrings[165] = input.GetValue(ReportDictionaryJobInformation.RefrigerantName);
            rlStrings[166] = input.GetValue(ReportDictionaryGeneralInformation.AppVersion);
            if (input.ContainsKey(ReportDictionaryCoolingSectionAirHandler.DigitalCompressorCapacityRatio))
            {
                // The stored percentage is divided by 100, so 75 is shown as "0.75". The text
                // comes from default double formatting.
                double ratio = ToDouble(input.GetValue(ReportDictionaryCoolingSectionAirHandler.DigitalCompressorCapacityRatio));
                // Default double formatting drops trailing zeros, so 50 becomes "0.5", not "0.50".
                // Interpolation uses the current culture, so the decimal separator follows that
                // culture.
                rlStrings[167] = $"{ratio / 100}";
            }
            if (fs.UnitOptions.Has_HeatPump)
            {
                // The fan temperature rise gets a °F unit and is written only for heat pump units.
                rlStrings[169] = input.GetValue("{0} °F", ReportDictionaryHeatPump.FanTempRise);
            }
            // The " MBH" suffix is used only when the key exists. Otherwise the raw lookup result
            // is used.
            if (input.ContainsKey(ReportDictionaryHeatPump.TotalEquivalentCapacity))
            {
                // The equivalent capacity gets an "MBH" unit when its key is present, for example
                // "95 MBH".
                rlStrings[170] = input.GetValue("{0} MBH", ReportDictionaryHeatPump.TotalEquivalentCapacity);
            }
            else
            {
                rlStrings[170] = input.GetValue(ReportDictionaryHeatPump.TotalEquivalentCapacity);
            }
            // Heating-mode version of slots 47/48: flow, heat exchanger drop, and the remaining
            // water-side drop.
            if (fs.UnitOptions.Has_WaterSourceHeatPump)
            {
                // For example, a total drop of 15.0 and an exchanger drop of 9.2 give "… / 9.2 ft
                // / 5.8 ft", the same way as slot 47.
                double flow_Convert = ToDouble(input.GetValue(ReportDictionaryWaterCooledCondenser.HeatExchangerFlowRateHeatingMode));
                double WPD_MA_Convert = ToDouble(input.GetValue(ReportDictionaryWaterCooledCondenser.HeatExchangerPressureDropHeatingMode));
                double WPD_Lymp_Convert = ToDouble(input.GetValue(ReportDictionaryWaterCooledCondenser.WaterSideTotalPressureDropHeatingMode));
                rlStrings[171] = $"{flow_Convert:F2} gpm / {WPD_MA_Convert:F1} ft / {WPD_Lymp_Convert - WPD_MA_Convert:F1} ft";
                // The heating-mode entering and leaving water temperatures share one "°F" suffix,
                // the same as slot 48.
                rlStrings[172] = input.GetValue("{0} / {1} °F",
                    ReportDictionaryWaterCooledCondenser.HeatExchangerEnteringTemperatureHeatingMode,
                    ReportDictionaryWaterCooledCondenser.HeatExchangerLeavingTemperatureHeatingMode);
            }
            // Slot 173 holds the nameplate SCCR text as stored.
            rlStrings[173] = input.GetValue(ReportDictionaryNameplate.SCCRText);

            // Electric preheat details use their own block (180–188), separate from the shared
            // preheat slots 150–158.
            if (fs.UnitOptions.Has_ElectricPreheat)
            {
                // The electric preheat description is written here as well as in slot 150, so both
                // blocks of slots carry it.
                rlStrings[180] = input.GetValue(ReportDictionaryPreHeatSectionElectric.PreheatDescription);

                // Output capacity and used capacity both get a kW unit and go in slots 181 and
                // 182.
                rlStrings[181] = input.GetValue("{0} kW", ReportDictionaryPreHeatSectionElectric.CapacityOutput_kW);
                rlStrings[182] = input.GetValue("{0} kW", ReportDictionaryPreHeatSectionElectric.CapacityUsed_kW);
                // Slot 183 uses the general heating outside-air keys, the same ones as the default
                // for slot 149. Slot 184 is not written.
                rlStrings[183] = input.GetValue("{0} °F DB / {1} °F WB",
                    ReportDictionaryHeatingGeneral.OutsideAirDryBulb,
                    ReportDictionaryHeatingGeneral.OutsideAirWetBulb);

                // Preheat pressure drop is written only when it is present, so its slot is not
                // given a bare unit label.
                if (input.ContainsKey(ReportDictionaryStaticPressure.PreheatPressureDrop))
                {
                    rlStrings[185] = input.GetValue("{0} in. wg.", ReportDictionaryStaticPressure.PreheatPressureDrop);
                }
                // The full-load amperage in slot 186 is a raw value. The two temperature limits
                // that follow get a "°F DB" unit.
                rlStrings[186] = input.GetValue(ReportDictionaryPreHeatSectionElectric.FullLoadAmperage);
                rlStrings[187] = input.GetValue("{0} °F DB", ReportDictionaryPreHeatSectionElectric.MaxDischargeDryBulb_F);
                rlStrings[188] = input.GetValue("{0} °F DB", ReportDictionaryPreHeatSectionElectric.MaxOperatingAmbient_F);
            }

            if (fs.UnitOptions.Has_HeatPump)
            {
                rlStrings[190] = input.GetValue(ReportDictionaryHeatPump.WSHPMessage);
            }
            // Slots 190 to 195 hold the control circuit in nameplate row order: quantity,
            // horsepower, voltage, phase, RPM, then full-load amperage.
            rlStrings[190] = input.GetValue(ReportDictionaryNameplate.ControlCircuitQuantity);
            rlStrings[191] = input.GetValue(ReportDictionaryNameplate.ControlCircuitHorsepower);
            rlStrings[192] = input.GetValue(ReportDictionaryNameplate.ControlCircuitVoltage);
            rlStrings[193] = input.GetValue(ReportDictionaryNameplate.ControlCircuitPhase);
            rlStrings[194] = input.GetValue(ReportDictionaryNameplate.ControlCircuitRPM);
            rlStrings[195] = input.GetValue(ReportDictionaryNameplate.ControlCircuitFullLoadAmperage);
            // Slots 196 and 197 hold the final filter pressure drop and velocity/quantity, in the
            // same forms used for the unit filter in slots 16 and 3.
            rlStrings[196] = input.GetValue("{0} in wg", ReportDictionaryStaticPressure.UnitFinalFilterPressureDrop);
            rlStrings[197] = input.GetValue("{0} fpm / {1}", ReportDictionaryUnitInformation.UnitFinalFilterVelocity, ReportDictionaryUnitInformation.UnitFinalFilterQuantity);
            // The sound attenuator and air mixer drops in slots 198 and 199 get the "in wg" unit.
            rlStrings[198] = input.GetValue("{0} in wg", ReportDictionaryStaticPressure.UnitSoundAttenuatorPressureDrop);
            rlStrings[199] = input.GetValue("{0} in wg", ReportDictionaryStaticPressure.UnitAirMixerPressureDrop);
            // On WW units the exhaust fan nameplate goes to 202–207 instead of the return fan
            // column.
            if (fs.FsType == FeatureStringType.WW_Unit)
            {
                if (fs.UnitOptions.Has_EAFan)
                {
                    // Slots 202 to 207 follow the same six-field order as the control circuit:
                    // quantity, horsepower, voltage, phase, RPM, full-load amperage. With 200/201
                    // from the exhaust fan block above, slots 200 to 207 hold all the WW exhaust
                    // fan data.
                    rlStrings[202] = input.GetValue(ReportDictionaryNameplate.ExhaustFanQuantity);
                    rlStrings[203] = input.GetValue(ReportDictionaryNameplate.ExhaustFanHorsepower);
                    rlStrings[204] = input.GetValue(ReportDictionaryNameplate.ExhaustFanVoltage);
                    rlStrings[205] = input.GetValue(ReportDictionaryNameplate.ExhaustFanPhase);
                    rlStrings[206] = input.GetValue(ReportDictionaryNameplate.ExhaustFanRPM);
                    rlStrings[207] = input.GetValue(ReportDictionaryNameplate.ExhaustFanFullLoadAmperage);
                }
            }
            // Energy recovery report text comes from a separate helper and is used only for heat
            // wheel units.
            if (fs.UnitOptions.Has_HeatWheel)
            {
                // Slot 208 holds whatever string the helper builds from the same input, and stays
                // null for units without a heat wheel.
                rlStrings[208] = GetEnergyRecoveryReportData(input);
            }
            // Vestibule heater nameplate data applies only to WW units that provide a heater
            // quantity.
            if (fs.FsType == FeatureStringType.WW_Unit)
            {
                if (input.ContainsKey(ReportDictionaryNameplate.VestibuleHeaterQuantity))
                {
                    // The vestibule heater uses the same six-field order in slots 210 to 215.
                    // Slots 209, 216 and 217 are not written.
                    rlStrings[210] = input.GetValue(ReportDictionaryNameplate.VestibuleHeaterQuantity);
                    rlStrings[211] = input.GetValue(ReportDictionaryNameplate.VestibuleHeaterHorsepower);
                    rlStrings[212] = input.GetValue(ReportDictionaryNameplate.VestibuleHeaterVoltage);
                    rlStrings[213] = input.GetValue(ReportDictionaryNameplate.VestibuleHeaterPhase);
                    rlStrings[214] = input.GetValue(ReportDictionaryNameplate.VestibuleHeaterRPM);
                    rlStrings[215] = input.GetValue(ReportDictionaryNameplate.VestibuleHeaterFullLoadAmperage);
                }
            }
            // The listing model strings take slots 218 and 219, the highest slots written. Slots
            // 220 to 249 stay null.
            rlStrings[218] = input.GetValue(ReportDictionaryEnergyEfficiency.ListingModelString);
            rlStrings[219] = input.GetValue(ReportDictionaryEnergyEfficiency.ListingModelString2);
            // A new array is built on every call, so the caller can change the returned slots
            // without affecting later calls.
            return rlStrings;
        }

    }
}
