using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Fluid;
using System;
using System.Collections.Generic;
using System.Text;
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Domain.Method
{
    public partial class PerformanceValuesManager
    {
        /// <summary>
        /// Builds the fixed-position field list for a rooftop unit report. Each index is a report
        /// slot, so a value must never move to another index. Slots that no branch fills stay null,
        /// not "", and the highest index written is 222, well inside the 250 slots.
        /// </summary>
        internal static string[] GetRlOutputRooftop(PerformanceValues input)
        {
            // Writing an index of 250 or more throws IndexOutOfRangeException. Slots this method
            // never writes stay null, including 91, 98, 174..179, 184, 189, 209, 216, 217 and
            // everything from 223 up.
            string[] answer = new string[250];
            // The branches that depend on the unit configuration read this parsed object:
            // UnitOptions flags for the equipment present, FsType to tell Dda6 units apart, and
            // the runtime type check for Rooftop2 at the exhaust fan slots.
            FeatureString fs = FeatureString.CreateInstance(input.GetValue(ReportDictionaryGeneralInformation.FeatureString));

            // Slot 0 holds the raw feature string, the same one parsed above into the unit options
            // used to pick fields.
            answer[0] = input.GetValue(ReportDictionaryGeneralInformation.FeatureString);
            // The unit tag is copied as stored, with no template, so the report shows exactly the
            // text held under that key.
            answer[1] = input.GetValue(ReportDictionaryGeneralInformation.UnitTag);

            // In these templates the keys fill {0} and {1} in the order given. A velocity of 450
            // and a quantity of 4 read "450 fpm / 4".
            answer[2] = input.GetValue("{0} fpm / {1}", ReportDictionaryUnitInformation.PrefilterVelocity, ReportDictionaryUnitInformation.PrefilterQuantity);
            answer[3] = input.GetValue("{0} fpm / {1}", ReportDictionaryUnitInformation.UnitFilterVelocity, ReportDictionaryUnitInformation.UnitFilterQuantity);

            // Altitude gets a feet suffix. Slot 4 is written for every unit.
            answer[4] = input.GetValue("{0} ft", ReportDictionaryJobInformation.Altitude);

            // The energy recovery pressure drop is written whether or not the unit has a heat
            // wheel. Slot 40 and slot 208, by contrast, depend on the heat wheel flag.
            answer[5] = input.GetValue("{0} in wg", ReportDictionaryStaticPressure.EnergyRecoveryPressureDrop);
            answer[6] = input.GetValue(ReportDictionaryUnitInformation.ReturnAirDryBulb);
            answer[7] = input.GetValue(ReportDictionaryUnitInformation.ReturnAirWetBulb);
            
            // Operating weight, supply airflow and supply external static pressure are copied as
            // stored, with no unit text added here.
            answer[8] = input.GetValue(ReportDictionaryUnitInformation.WeightOperating);
            answer[9] = input.GetValue(ReportDictionaryUnitInformation.SupplyFanAirFlow);
            answer[10] = input.GetValue(ReportDictionaryUnitInformation.SupplyFanExternalStaticPressure);

            // When both a return fan and an exhaust fan are configured, the return fan takes
            // priority in slots 11/12, and again in the label at slot 49.
            if (fs.UnitOptions.Has_RAFan)
            {
                // Return fan airflow. The exhaust branch below uses these same two slots when no
                // return fan is configured.
                answer[11] = input.GetValue(ReportDictionaryUnitInformation.ReturnFanAirFlow);
                // The external and total static pressure of the return fan share one slot, for
                // example "1.25 / 2.80".
                answer[12] = input.GetValue("{0} / {1}", ReportDictionaryUnitInformation.ReturnFanExternalStaticPressure, ReportDictionaryUnitInformation.ReturnFanTotalStaticPressure);
            }
            else if (fs.UnitOptions.Has_EAFan)
            {
                // Exhaust fan airflow and pressures, used only when the unit has no return fan.
                answer[11] = input.GetValue(ReportDictionaryUnitInformation.ExhaustFanAirFlow);
                answer[12] = input.GetValue("{0} / {1}", ReportDictionaryUnitInformation.ExhaustFanExternalStaticPressure, ReportDictionaryUnitInformation.ExhaustFanTotalStaticPressure);
            }
            else
            {
                // Units with neither fan get empty strings here, not null, so these two slots are
                // always written.
                answer[11] = "";
                answer[12] = "";
            }

            // Outside air dry and wet bulb are copied as stored.
            answer[13] = input.GetValue(ReportDictionaryUnitInformation.OutsideAirDryBulb);
            answer[14] = input.GetValue(ReportDictionaryUnitInformation.OutsideAirWetBulb);
            // An empty cooling coil drop is shown as "0.00 in wg" rather than a bare unit suffix.
            // The economizer and heater drops below follow the same rule.
            string coolingPD = input.GetValue(ReportDictionaryStaticPressure.CoolingCoilPressureDrop);
            // IsNullOrEmpty catches both a null result and an empty one, so either case falls back
            // to the zero text.
            if (string.IsNullOrEmpty(coolingPD))
            {
                coolingPD = "0.00";
            }
            // A stored drop of "0.42" gives "0.42 in wg". A missing one gives "0.00 in wg".
            answer[15] = coolingPD + " in wg";
            // Slots 17 and 20 below use the "in. wg." suffix, while the neighbouring pressure
            // slots use "in wg".
            answer[16] = input.GetValue("{0} in wg", ReportDictionaryStaticPressure.UnitFilterPressureDrop);
            answer[17] = input.GetValue("{0} in. wg.", ReportDictionaryStaticPressure.PressureDropDirtAllowance);
            string economizerPD = input.GetValue(ReportDictionaryStaticPressure.EconomizerPressureDrop);
            if (string.IsNullOrEmpty(economizerPD))
            {
                economizerPD = "0.00";
            }
            answer[18] = economizerPD + " in wg";
            string heaterPD = input.GetValue(ReportDictionaryStaticPressure.HeaterPressureDrop);
            if (string.IsNullOrEmpty(heaterPD))
            {
                heaterPD = "0.00";
            }
            answer[19] = heaterPD + " in wg";
            answer[20] = input.GetValue("{0} in. wg.", ReportDictionaryStaticPressure.CabinetPressureDrop);
            answer[21] = input.GetValue("{0} in wg", ReportDictionaryStaticPressure.SupplyFanTotalStaticPressure);

            // The four capacities are parsed to doubles here so they can be scaled to Btuh below.
            double totalGross = ToDouble(input.GetValue(ReportDictionaryCoolingSectionAirHandler.UnitCapacityTotalGross));
            double totalNet = ToDouble(input.GetValue(ReportDictionaryCoolingSectionAirHandler.UnitCapacityTotalNet));
            double sensibleGross = ToDouble(input.GetValue(ReportDictionaryCoolingSectionAirHandler.UnitCapacitySensibleGross));
            double sensibleNet = ToDouble(input.GetValue(ReportDictionaryCoolingSectionAirHandler.UnitCapacitySensibleNet));

            // Capacities are stored in thousands of Btuh and shown as whole Btuh. For example,
            // 36.25 becomes "36250", and f0 rounds any remaining fraction.
            answer[22] = string.Format("{0:f0}", totalGross * 1000);
            answer[23] = string.Format("{0:f0}", totalNet * 1000);
            answer[24] = string.Format("{0:f0}", sensibleGross * 1000);
            answer[25] = string.Format("{0:f0}", sensibleNet * 1000);

            // Mixed air dry and wet bulb are copied as stored from the cooling section values.
            answer[26] = input.GetValue(ReportDictionaryCoolingSectionAirHandler.MixedAirDryBulb);
            answer[27] = input.GetValue(ReportDictionaryCoolingSectionAirHandler.MixedAirWetBulb);

            // Entering and leaving conditions of the cooling coil fill slots 28..31 as plain
            // values.
            answer[28] = input.GetValue(ReportDictionaryCoolingSectionAirHandler.CoolingCoilEnteringDryBulb);
            answer[29] = input.GetValue(ReportDictionaryCoolingSectionAirHandler.CoolingCoilEnteringWetBulb);
            answer[30] = input.GetValue(ReportDictionaryCoolingSectionAirHandler.CoolingCoilLeavingDryBulb);
            answer[31] = input.GetValue(ReportDictionaryCoolingSectionAirHandler.CoolingCoilLeavingWetBulb);

            // The air condition leaving the unit goes in slots 32 and 33.
            answer[32] = input.GetValue(ReportDictionaryCoolingSectionAirHandler.UnitLeavingAirDryBulb);
            answer[33] = input.GetValue(ReportDictionaryCoolingSectionAirHandler.UnitLeavingAirWetBulb);

            // The prefix starts empty, so a unit with neither a draw-through nor a blow-through
            // supply fan gets only the fan text.
            answer[34] = "";
            // Draw-through is tested first, so a feature string that sets both fan flags gets the
            // "DT - " prefix.
            if (fs.UnitOptions.Has_DrawThruSupplyFan)
            {
                answer[34] = "DT - ";
            }
            else if (fs.UnitOptions.Has_BlowThruSupplyFan)
            {
                answer[34] = "BT - ";
            }

            // The fan text is appended to the prefix. With a quantity of 2 and a BHP of 3.5 the
            // slot reads "DT - 2 x <fan name> @ 3.5 BHP", and " Ea." may follow.
            answer[34] += input.GetValue("{0} x {1} @ {2} BHP", ReportDictionaryCoolingSectionAirHandler.SupplyFanQuantity, ReportDictionaryCoolingSectionAirHandler.SupplyFanName, ReportDictionaryCoolingSectionAirHandler.SupplyFanOperatingBHPSingleFan);

            // " Ea." is appended only when a fan quantity is stored, because the BHP shown is for
            // a single fan.
            if (input.ContainsKey(ReportDictionaryCoolingSectionAirHandler.SupplyFanQuantity))
            {
                answer[34] += " Ea.";
            }
            // The supply fan RPM is followed by the wheel width in inches, for example "1450 /
            // 18\"".
            answer[35] = input.GetValue("{0} / {1}\"", ReportDictionaryCoolingSectionAirHandler.SupplyFanOperatingRPM, ReportDictionaryCoolingSectionAirHandler.SupplyFanWheelWidth);

            // The exhaust fan text is written first. The return fan block below can then replace
            // it in the shared slots 36 and 37.
            if (fs.UnitOptions.Has_EAFan)
            {
                // Exhaust fan text normally shares slots 36/37 with the return fan, but a Rooftop2
                // feature string moves it to 200/201.
                int offset = 36;
                // This keeps 36/37 free on Rooftop2 units, so they end up holding either the
                // return fan or "N/A".
                if (fs is Rooftop2UnitFeatureString)
                    offset = 200;

                // This uses the same quantity, name and single-fan BHP template as the supply fan,
                // written to either 36 or 200.
                answer[offset] = input.GetValue("{0} x {1} @ {2} BHP", ReportDictionaryCoolingSectionAirHandler.ExhaustFanQuantity, ReportDictionaryCoolingSectionAirHandler.ExhaustFanName, ReportDictionaryCoolingSectionAirHandler.ExhaustFanOperatingBHPSingleFan);

                if (input.ContainsKey(ReportDictionaryCoolingSectionAirHandler.ExhaustFanQuantity))
                {
                    answer[offset] += " Ea.";
                }
                // Fan names starting with "MW" show a blade pitch in degrees next to the RPM
                // instead of a wheel width.
                if (input.GetValue(ReportDictionaryCoolingSectionAirHandler.ExhaustFanName).StartsWith("MW"))
                {
                    answer[offset + 1] = input.GetValue("{0} / {1}°", ReportDictionaryCoolingSectionAirHandler.ExhaustFanOperatingRPM, ReportDictionaryCoolingSectionAirHandler.ExhaustFanBladePitch);
                }
                else if ("RM12X9;FC1010".Contains(input.GetValue(ReportDictionaryCoolingSectionAirHandler.ExhaustFanName)))
                {
                    answer[offset + 1] = input.GetValue("{0}", ReportDictionaryCoolingSectionAirHandler.ExhaustFanOperatingRPM);
                }
                else
                {
                    // Any other exhaust fan shows RPM and wheel width in inches, written to the
                    // slot after the fan text.
                    answer[offset + 1] = input.GetValue("{0} / {1}\"", ReportDictionaryCoolingSectionAirHandler.ExhaustFanOperatingRPM, ReportDictionaryCoolingSectionAirHandler.ExhaustFanWheelWidth);
                }
            }

            // This block runs after the exhaust fan block, so on a non-Rooftop2 unit with both
            // fans the return fan text overwrites 36/37.
            if (fs.UnitOptions.Has_RAFan)
            {
                // The return fan always writes slots 36 and 37, with no Rooftop2 offset, so on any
                // unit with a return fan these slots hold return fan data.
                answer[36] = input.GetValue("{0} x {1} @ {2} BHP", ReportDictionaryCoolingSectionAirHandler.ReturnFanQuantity, ReportDictionaryCoolingSectionAirHandler.ReturnFanName, ReportDictionaryCoolingSectionAirHandler.ReturnFanOperatingBHPSingleFan);

                if (input.ContainsKey(ReportDictionaryCoolingSectionAirHandler.ReturnFanQuantity))
                {
                    answer[36] += " Ea.";
                }
                // The same three-way choice as for the exhaust fan: blade pitch for "MW" names,
                // RPM alone for the two listed names, RPM and width otherwise.
                if (input.GetValue(ReportDictionaryCoolingSectionAirHandler.ReturnFanName).StartsWith("MW"))
                {
                    answer[37] = input.GetValue("{0} / {1}°",ReportDictionaryCoolingSectionAirHandler.ReturnFanOperatingRPM, ReportDictionaryCoolingSectionAirHandler.ReturnFanBladePitch);
                }
                else if ("RM12X9;FC1010".Contains(input.GetValue(ReportDictionaryCoolingSectionAirHandler.ReturnFanName)))
                {
                    answer[37] = input.GetValue("{0}", ReportDictionaryCoolingSectionAirHandler.ReturnFanOperatingRPM);
                }
                else
                {
                    answer[37] = input.GetValue("{0} / {1}\"", ReportDictionaryCoolingSectionAirHandler.ReturnFanOperatingRPM, ReportDictionaryCoolingSectionAirHandler.ReturnFanWheelWidth);
                }
            }

            // "N/A" appears only when the unit has neither a return nor an exhaust fan. With any
            // fan present, 36/37 come from the blocks above.
            if (!fs.UnitOptions.Has_RAFan && !fs.UnitOptions.Has_EAFan)
            {
                answer[36] = "N/A";
                answer[37] = "N/A";
            }

            // Slots 38..40 stay null unless the unit has a cooling coil or a chilled water coil.
            if (fs.UnitOptions.Has_CoolingCoil || fs.UnitOptions.Has_ChilledWaterCoil)
            {
                // Coil geometry in one slot, for example "12.5 ft² / 4 Rows / 12 FPI".
                answer[38] = input.GetValue("{0} ft² / {1} Rows / {2} FPI", ReportDictionaryCoolingSectionAirHandler.CoolingCoilFaceArea, ReportDictionaryCoolingSectionAirHandler.CoolingCoilRows, ReportDictionaryCoolingSectionAirHandler.CoolingCoilFinsPerInch);

                // With a mixed or return air bypass, the coil airflow is shown next to the
                // velocity, since only part of the supply air passes the coil.
                if (fs.UnitOptions.Has_MABypass || fs.UnitOptions.Has_RABypass)
                {
                    answer[39] = input.GetValue("{0} fpm @ {1} CFM", ReportDictionaryCoolingSectionAirHandler.CoolingCoilVelocityAirSide, ReportDictionaryCoolingSectionAirHandler.CoolingCoilAirFlowRate);
                }
                else
                {
                    answer[39] = input.GetValue("{0} fpm", ReportDictionaryCoolingSectionAirHandler.CoolingCoilVelocityAirSide);
                }

                // Slot 40 is filled only for a cooling or chilled water coil unit that also has a
                // heat wheel.
                if (fs.UnitOptions.Has_HeatWheel)
                {
                    // Energy recovery quantity and model, for example "1 x <model>".
                    answer[40] = input.GetValue("{0} x {1}", ReportDictionaryCoolingSectionAirHandler.EnergyRecoveryQuantity, ReportDictionaryCoolingSectionAirHandler.EnergyRecoveryModel);
                }
            }

            // The operating EER of the unit and of the condensing unit are copied as stored.
            answer[41] = input.GetValue(ReportDictionaryEnergyEfficiency.EER_UnitCoolingModeOperating);
            answer[42] = input.GetValue(ReportDictionaryEnergyEfficiency.EER_CondensingUnitCoolingModeOperating);

            // Nameplate electrical data in one slot. Voltage 460, phase 3 and frequency 60 read
            // "460V/3Ø/60Hz".
            answer[43] = input.GetValue("{0}V/{1}Ø/{2}Hz", ReportDictionaryNameplate.UnitVoltage, ReportDictionaryNameplate.UnitPhase, ReportDictionaryNameplate.UnitFrequency);
            // Full load amperage, minimum circuit ampacity and maximum overcurrent protection are
            // copied as stored into 44..46.
            answer[44] = input.GetValue(ReportDictionaryNameplate.FullLoadAmperage);
            answer[45] = input.GetValue(ReportDictionaryNameplate.MinimumCircuitAmpacity);
            answer[46] = input.GetValue(ReportDictionaryNameplate.MaximumOvercurrentProtection);

            // When a unit has both a water-cooled condenser and a chilled water coil, the
            // condenser figures take slots 47/48.
            if (fs.UnitOptions.Has_WaterCooledCond || fs.UnitOptions.Has_ChilledWaterCoil)
            {
                // The outer test admits either source, and the inner test picks the condenser
                // first. Slots 47 and 48 stay null when neither option is present.
                if (fs.UnitOptions.Has_WaterCooledCond)
                {
                    // The three water-side figures are parsed to doubles so the piping drop can be
                    // derived and all values rounded.
                    double heatExchangerFlowRateCoolingMode = ToDouble(input.GetValue(ReportDictionaryWaterCooledCondenser.HeatExchangerFlowRateCoolingMode));
                    double heatExchangerPressureDropCoolingMode = ToDouble(input.GetValue(ReportDictionaryWaterCooledCondenser.HeatExchangerPressureDropCoolingMode));
                    double waterSideTotalPressureDropCoolingMode = ToDouble(input.GetValue(ReportDictionaryWaterCooledCondenser.WaterSideTotalPressureDropCoolingMode));
                    // The third figure is the total drop minus the exchanger drop. Values of 12.5
                    // gpm, 8.3 ft and a total of 11.0 ft give "12.50 gpm / 8.3 ft / 2.7 ft".
                    answer[47] = string.Format("{0:F2} gpm / {1:F1} ft / {2:F1} ft", heatExchangerFlowRateCoolingMode, heatExchangerPressureDropCoolingMode, waterSideTotalPressureDropCoolingMode - heatExchangerPressureDropCoolingMode);
                    answer[48] = input.GetValue("{0} / {1} °F", ReportDictionaryWaterCooledCondenser.HeatExchangerEnteringTemperatureCoolingMode, ReportDictionaryWaterCooledCondenser.HeatExchangerLeavingTemperatureCoolingMode);
                }
                else
                {
                    // The chilled water coil figures are placed as stored, with no F2 or F1
                    // rounding and no derived third figure.
                    answer[47] = input.GetValue("{0} / {1} ft", ReportDictionaryChilledWaterCoil.ChilledWaterCoilFlowRate, ReportDictionaryChilledWaterCoil.ChilledWaterCoilPressureDropTotal);
                    answer[48] = input.GetValue("{0} / {1} °F", ReportDictionaryChilledWaterCoil.ChilledWaterCoilEnteringTemperature, ReportDictionaryChilledWaterCoil.ChilledWaterCoilLeavingTemperature);
                }
            }

            // The label follows the same return-before-exhaust priority as slots 11 and 12. It is
            // "" when the unit has neither fan.
            if (fs.UnitOptions.Has_RAFan)
            {
                answer[49] = "Return";
            }
            else if (fs.UnitOptions.Has_EAFan)
            {
                answer[49] = "Exhaust";
            }
            else
            {
                answer[49] = "";
            }

            // Slots 50..109 form a nameplate grid. The tens give the row: quantity 50s, horsepower
            // 60s, voltage 70s, phase 80s, RPM 90s, amperage 100s. The last digit gives the
            // device: 0 compressor 1, 1 compressor 2, 2 condenser fan, 3 condenser pump, 4 supply
            // fan, 5 return fan, 6 combustion motor, 7 energy recovery, 8 compressor 3, 9 sump
            // heater.
            answer[50] = input.GetValue(ReportDictionaryNameplate.Compressor1Quantity);
            answer[51] = input.GetValue(ReportDictionaryNameplate.Compressor2Quantity);
            answer[52] = input.GetValue(ReportDictionaryNameplate.CondenserFanMotorQuantity);
            answer[53] = input.GetValue(ReportDictionaryNameplate.CondenserPumpQuantity);
            answer[54] = input.GetValue(ReportDictionaryNameplate.SupplyFanQuantity);
            answer[55] = input.GetValue(ReportDictionaryNameplate.ReturnFanQuantity);
            answer[56] = input.GetValue(ReportDictionaryNameplate.CombustionMotorQuantity);
            answer[57] = input.GetValue(ReportDictionaryNameplate.EnergyRecoveryQuantity);
            answer[58] = input.GetValue(ReportDictionaryNameplate.Compressor3Quantity);
            answer[59] = input.GetValue(ReportDictionaryNameplate.SumpHeaterQuantity);

            // Horsepower row of the grid, using the same device order by last digit as the
            // quantity row.
            answer[60] = input.GetValue(ReportDictionaryNameplate.Compressor1Horsepower);
            answer[61] = input.GetValue(ReportDictionaryNameplate.Compressor2Horsepower);
            answer[62] = input.GetValue(ReportDictionaryNameplate.CondenserFanMotorHorsepower);
            answer[63] = input.GetValue(ReportDictionaryNameplate.CondenserPumpHorsepower);
            answer[64] = input.GetValue(ReportDictionaryNameplate.SupplyFanHorsepower);
            answer[65] = input.GetValue(ReportDictionaryNameplate.ReturnFanHorsepower);
            answer[66] = input.GetValue(ReportDictionaryNameplate.CombustionMotorHorsepower);
            answer[67] = input.GetValue(ReportDictionaryNameplate.EnergyRecoveryHorsepower);
            answer[68] = input.GetValue(ReportDictionaryNameplate.Compressor3Horsepower);
            answer[69] = input.GetValue(ReportDictionaryNameplate.SumpHeaterHorsepower);

            // Voltage row of the grid, same column order.
            answer[70] = input.GetValue(ReportDictionaryNameplate.Compressor1Voltage);
            answer[71] = input.GetValue(ReportDictionaryNameplate.Compressor2Voltage);
            answer[72] = input.GetValue(ReportDictionaryNameplate.CondenserFanMotorVoltage);
            answer[73] = input.GetValue(ReportDictionaryNameplate.CondenserPumpVoltage);
            answer[74] = input.GetValue(ReportDictionaryNameplate.SupplyFanVoltage);
            answer[75] = input.GetValue(ReportDictionaryNameplate.ReturnFanVoltage);
            answer[76] = input.GetValue(ReportDictionaryNameplate.CombustionMotorVoltage);
            answer[77] = input.GetValue(ReportDictionaryNameplate.EnergyRecoveryVoltage);
            answer[78] = input.GetValue(ReportDictionaryNameplate.Compressor3Voltage);
            answer[79] = input.GetValue(ReportDictionaryNameplate.SumpHeaterVoltage);

            // Phase row of the grid, same column order.
            answer[80] = input.GetValue(ReportDictionaryNameplate.Compressor1Phase);
            answer[81] = input.GetValue(ReportDictionaryNameplate.Compressor2Phase);
            answer[82] = input.GetValue(ReportDictionaryNameplate.CondenserFanMotorPhase);
            answer[83] = input.GetValue(ReportDictionaryNameplate.CondenserPumpPhase);
            answer[84] = input.GetValue(ReportDictionaryNameplate.SupplyFanPhase);
            answer[85] = input.GetValue(ReportDictionaryNameplate.ReturnFanPhase);
            answer[86] = input.GetValue(ReportDictionaryNameplate.CombustionMotorPhase);
            answer[87] = input.GetValue(ReportDictionaryNameplate.EnergyRecoveryPhase);
            answer[88] = input.GetValue(ReportDictionaryNameplate.Compressor3Phase);
            answer[89] = input.GetValue(ReportDictionaryNameplate.SumpHeaterPhase);
            // Slot 90 sits in the RPM row but holds the reheat pressure drop. The compressor
            // columns 1 and 8 of that row, slots 91 and 98, are not written.
            answer[90] = input.GetValue("{0} in wg", ReportDictionaryStaticPressure.ReheatPressureDrop);

            // RPM row for condenser fan, condenser pump, supply fan, return fan, combustion motor
            // and energy recovery, at 92..97.
            answer[92] = input.GetValue(ReportDictionaryNameplate.CondenserFanMotorRPM);
            answer[93] = input.GetValue(ReportDictionaryNameplate.CondenserPumpRPM);
            answer[94] = input.GetValue(ReportDictionaryNameplate.SupplyFanRPM);
            answer[95] = input.GetValue(ReportDictionaryNameplate.ReturnFanRPM);
            answer[96] = input.GetValue(ReportDictionaryNameplate.CombustionMotorRPM);
            answer[97] = input.GetValue(ReportDictionaryNameplate.EnergyRecoveryRPM);
            answer[99] = input.GetValue(ReportDictionaryNameplate.SumpHeaterRPM);

            // In the amperage row, compressors report run load amperage and the other devices
            // report full load amperage.
            answer[100] = input.GetValue(ReportDictionaryNameplate.Compressor1RunLoadAmperage);
            answer[101] = input.GetValue(ReportDictionaryNameplate.Compressor2RunLoadAmperage);
            answer[102] = input.GetValue(ReportDictionaryNameplate.CondenserFanMotorFullLoadAmperage);
            answer[103] = input.GetValue(ReportDictionaryNameplate.CondenserPumpFullLoadAmperage);
            answer[104] = input.GetValue(ReportDictionaryNameplate.SupplyFanFullLoadAmperage);
            answer[105] = input.GetValue(ReportDictionaryNameplate.ReturnFanFullLoadAmperage);
            answer[106] = input.GetValue(ReportDictionaryNameplate.CombustionMotorFullLoadAmperage);
            answer[107] = input.GetValue(ReportDictionaryNameplate.EnergyRecoveryFullLoadAmperage);
            answer[108] = input.GetValue(ReportDictionaryNameplate.Compressor3RunLoadAmperage);
            answer[109] = input.GetValue(ReportDictionaryNameplate.SumpHeaterFullLoadAmperage);

            // A fourth compressor takes over the sump heater column at 59/69/79/89/99/109. This
            // block must therefore run after the sump heater assignments, or they would overwrite
            // it.
            if (!string.IsNullOrEmpty(input.GetValue(ReportDictionaryNameplate.Compressor4Quantity)))
            {
                // A fourth compressor is detected by a non-empty quantity value rather than by key
                // presence, so a key stored with an empty value keeps the sump heater data.
                answer[59] = input.GetValue(ReportDictionaryNameplate.Compressor4Quantity);
                answer[69] = input.GetValue(ReportDictionaryNameplate.Compressor4Horsepower);
                answer[79] = input.GetValue(ReportDictionaryNameplate.Compressor4Voltage);
                answer[89] = input.GetValue(ReportDictionaryNameplate.Compressor4Phase);
                // No RPM is reported for the fourth compressor, so the sump heater RPM left in
                // this slot is blanked instead.
                answer[99] = "";
                // Compressor 4 uses run load amperage, like the other compressors in this row.
                answer[109] = input.GetValue(ReportDictionaryNameplate.Compressor4RunLoadAmperage);
            }

            // On non-Dda6 units with an exhaust fan but no return fan, the exhaust fan nameplate
            // data fills the return fan column (55..105). Dda6 units put it in 202..207 further
            // down instead.
            if (fs.FsType != FeatureStringType.Dda6 && !fs.UnitOptions.Has_RAFan && fs.UnitOptions.Has_EAFan)
            {
                // The exhaust fan fills the return fan column (last digit 5) in every row of the
                // grid, including RPM at 95 and amperage at 105.
                answer[55] = input.GetValue(ReportDictionaryNameplate.ExhaustFanQuantity);
                answer[65] = input.GetValue(ReportDictionaryNameplate.ExhaustFanHorsepower);
                answer[75] = input.GetValue(ReportDictionaryNameplate.ExhaustFanVoltage);
                answer[85] = input.GetValue(ReportDictionaryNameplate.ExhaustFanPhase);
                answer[95] = input.GetValue(ReportDictionaryNameplate.ExhaustFanRPM);
                answer[105] = input.GetValue(ReportDictionaryNameplate.ExhaustFanFullLoadAmperage);
            }

            // The MBH suffix is added only when a reheat capacity exists, which avoids a stray
            // unit label.
            if (input.GetValue(ReportDictionaryReheatCoil.ReheatCapacity).Length > 0)
            {
                // Slot 110 stays null when the reheat capacity is empty. A value of "85.2" reads
                // "85.2 MBH".
                answer[110] = input.GetValue("{0} MBH", ReportDictionaryReheatCoil.ReheatCapacity);
            }
            // The reheat leaving condition is written for every unit, even when slot 110 stays
            // null.
            answer[111] = input.GetValue("{0} °F / {1} °F", ReportDictionaryReheatCoil.ReheatLeavingAirDryBulb, ReportDictionaryReheatCoil.ReheatLeavingAirWetBulb);

            // The heating coil summary in 112 takes face area, rows, fins per inch and face
            // velocity from hot water, then steam, then the general heating values. Only the steam
            // template adds "ft²".
            if (fs.UnitOptions.Has_HotWaterHeat)
            {
                answer[112] = input.GetValue("{0} / {1} / {2} / {3}", ReportDictionaryHeatingSectionHotWaterHeat.HeatingCoilFaceArea, ReportDictionaryHeatingSectionHotWaterHeat.HeatingCoilRows, ReportDictionaryHeatingSectionHotWaterHeat.HeatingCoilFinsPerInch, ReportDictionaryHeatingSectionHotWaterHeat.HeatingCoilFaceVelocity);
            }
            else if(fs.UnitOptions.Has_SteamHeat)
            {
                answer[112] = input.GetValue("{0} ft² / {1} / {2} / {3}", ReportDictionaryHeatingSectionSteamHeat.HeatingCoilFaceArea, ReportDictionaryHeatingSectionSteamHeat.HeatingCoilRows, ReportDictionaryHeatingSectionSteamHeat.HeatingCoilFinsPerInch, ReportDictionaryHeatingSectionSteamHeat.HeatingCoilFaceVelocity);
            }
            else
            {
                // The general fallback reads the face velocity from HeatingCoilFV rather than a
                // HeatingCoilFaceVelocity key.
                answer[112] = input.GetValue("{0} / {1} / {2} / {3}", ReportDictionaryHeatingGeneral.HeatingCoilFaceArea, ReportDictionaryHeatingGeneral.HeatingCoilRows, ReportDictionaryHeatingGeneral.HeatingCoilFinsPerInch, ReportDictionaryHeatingGeneral.HeatingCoilFV);
            }

            // Slot 113 stays null unless the unit has hot water or steam preheat.
            if (fs.UnitOptions.Has_HotWaterPreheat)
            {
                answer[113] = input.GetValue("{0} / {1} / {2} / {3}", ReportDictionaryPreHeatSectionHotWater.CoilFaceArea_FT2, ReportDictionaryPreHeatSectionHotWater.CoilRows, ReportDictionaryPreHeatSectionHotWater.CoilFinsPerInch, ReportDictionaryPreHeatSectionHotWater.CoilFaceVelocity_ftMIN);
            }
            else if (fs.UnitOptions.Has_SteamPreheat)
            {
                answer[113] = input.GetValue("{0} ft² / {1} / {2} / {3}", ReportDictionaryPreHeatSectionSteam.CoilFaceArea_FT2, ReportDictionaryPreHeatSectionSteam.CoilRows, ReportDictionaryPreHeatSectionSteam.CoilFinsPerInch, ReportDictionaryPreHeatSectionSteam.CoilFaceVelocity_ftMIN);
            }

            // Slot 114 is written only when the fluid velocity key exists. The concentration is
            // put in front only when its key also exists, for example "30% / 4.2 fps".
            if (input.ContainsKey(ReportDictionaryChilledWaterCoil.ChilledWaterCoilFluidVelocity))
            {
                if (input.ContainsKey(ReportDictionaryChilledWaterCoil.ChilledWaterCoilFluidConcentration))
                {
                    answer[114] = input.GetValue("{0} / {1} fps", ReportDictionaryChilledWaterCoil.ChilledWaterCoilFluidConcentration, ReportDictionaryChilledWaterCoil.ChilledWaterCoilFluidVelocity);
                }
                else
                {
                    answer[114] = input.GetValue("{0} fps", ReportDictionaryChilledWaterCoil.ChilledWaterCoilFluidVelocity);
                }
            }

            // Supply fan band size with an inch mark.
            answer[115] = input.GetValue("{0}\"", ReportDictionaryCoolingSectionAirHandler.SupplyFanBandSize);
            // The AHRI compressor EER and the heating feature code are copied as stored into 116
            // and 117.
            answer[116] = input.GetValue(ReportDictionaryEnergyEfficiency.EER_CompressorCoolingModeAHRI);
            answer[117] = input.GetValue(ReportDictionaryHeatingGeneral.HeatingFeatureCode);

            // The return air condition in slot 118 comes from the first source that applies, in
            // this order: heat pump, hot water preheat, steam preheat, general heating.
            if (fs.UnitOptions.Has_HeatPump)
            {
                // Heat pump units take the return air condition from the heat pump values, for
                // example "75 °F DB / 62 °F WB".
                answer[118] = input.GetValue("{0} °F DB / {1} °F WB", ReportDictionaryHeatPump.ReturnAirDryBulb, ReportDictionaryHeatPump.ReturnAirWetBulb);
            }
            else if (fs.UnitOptions.Has_HotWaterPreheat)
            {
                answer[118] = input.GetValue("{0} °F DB / {1} °F WB", ReportDictionaryPreHeatSectionHotWater.ReturnAirDryBulb_F, ReportDictionaryPreHeatSectionHotWater.ReturnAirWetBulb_F);
            }
            else if (fs.UnitOptions.Has_SteamPreheat)
            {
                answer[118] = input.GetValue("{0} °F DB / {1} °F WB", ReportDictionaryPreHeatSectionSteam.ReturnAirDryBulb_F, ReportDictionaryPreHeatSectionSteam.ReturnAirWetBulb_F);
            }
            else
            {
                answer[118] = input.GetValue("{0} °F DB / {1} °F WB", ReportDictionaryHeatingGeneral.ReturnAirDryBulb, ReportDictionaryHeatingGeneral.ReturnAirWetBulb);
            }

            // When no rated capacity is stored this stays 0, so the first rating field reads "0"
            // rather than being empty.
            double ratedCapacity = 0;
            if (input.ContainsKey(ReportDictionaryEnergyEfficiency.Capacity_UnitCoolingModeRatedAHRI))
            {
                ratedCapacity = ToDouble(input.GetValue(ReportDictionaryEnergyEfficiency.Capacity_UnitCoolingModeRatedAHRI));
            }

            double ratedCapacityBtuh = ratedCapacity * 1000;
            // The capacity is formatted into the template now, and the doubled braces survive as
            // {0}/{1}/{2} for GetValue to fill. For example, 120.5 gives
            // "120500|0|{0}|{1}|0|0|0|0|0|{2}". The fixed zeros keep the field count at ten.
            string ratingFormat = $"{ratedCapacityBtuh:f0}|0|{{0}}|{{1}}|0|0|0|0|0|{{2}}";
            // The EER, IEER and AHRI text fill the third, fourth and tenth fields of the rating
            // string.
            answer[119] = input.GetValue(ratingFormat, ReportDictionaryEnergyEfficiency.EER_UnitCoolingModeRatedAHRI, ReportDictionaryEnergyEfficiency.IEER_UnitCoolingModeRatedAHRI, ReportDictionaryEnergyEfficiency.Text_AHRI);

            // The nine discharge sound power bands fill 120..128 in band order.
            answer[120] = input.GetValue(ReportDictionarySoundInformation.LWDischarge1);
            answer[121] = input.GetValue(ReportDictionarySoundInformation.LWDischarge2);
            answer[122] = input.GetValue(ReportDictionarySoundInformation.LWDischarge3);
            answer[123] = input.GetValue(ReportDictionarySoundInformation.LWDischarge4);
            answer[124] = input.GetValue(ReportDictionarySoundInformation.LWDischarge5);
            answer[125] = input.GetValue(ReportDictionarySoundInformation.LWDischarge6);
            answer[126] = input.GetValue(ReportDictionarySoundInformation.LWDischarge7);
            answer[127] = input.GetValue(ReportDictionarySoundInformation.LWDischarge8);
            answer[128] = input.GetValue(ReportDictionarySoundInformation.LWDischarge9);
            
            // The gas heat turndown ratio goes in 129 for every unit, between the discharge and
            // return sound blocks.
            answer[129] = input.GetValue(ReportDictionaryHeatingSectionGasHeat.TurndownRatio);
            // The return sound bands in 130..138 are written only when the unit has return air.
            // Otherwise they stay null.
            if (fs.UnitOptions.Has_ReturnAir)
            {
                answer[130] = input.GetValue(ReportDictionarySoundInformation.LWReturn1);
                answer[131] = input.GetValue(ReportDictionarySoundInformation.LWReturn2);
                answer[132] = input.GetValue(ReportDictionarySoundInformation.LWReturn3);
                answer[133] = input.GetValue(ReportDictionarySoundInformation.LWReturn4);
                answer[134] = input.GetValue(ReportDictionarySoundInformation.LWReturn5);
                answer[135] = input.GetValue(ReportDictionarySoundInformation.LWReturn6);
                answer[136] = input.GetValue(ReportDictionarySoundInformation.LWReturn7);
                answer[137] = input.GetValue(ReportDictionarySoundInformation.LWReturn8);
                answer[138] = input.GetValue(ReportDictionarySoundInformation.LWReturn9);
            }

            // Listing model string and heat description are copied as stored into 139 and 140.
            answer[139] = input.GetValue(ReportDictionaryEnergyEfficiency.ListingModelString);
            answer[140] = input.GetValue(ReportDictionaryHeatingGeneral.HeatDescription);

            // The heating slots 141..148 are filled from the first heating type found: electric,
            // then gas, then hot water, then steam. What each slot means depends on that type.
            if (fs.UnitOptions.Has_ElectricHeat)
            {
                // The electric branch fills 141..145, 147 and 148. Slot 146 stays null.
                answer[141] = input.GetValue("{0} MBH", ReportDictionaryHeatingSectionElectricHeat.CapacityOutput_MBH);
                answer[142] = input.GetValue("{0} °F DB / {1} °F WB", ReportDictionaryHeatingSectionElectricHeat.HeaterEnteringAirDryBulb, ReportDictionaryHeatingSectionElectricHeat.HeaterEnteringAirWetBulb);
                answer[143] = input.GetValue("{0} °F DB / {1} °F WB", ReportDictionaryHeatingSectionElectricHeat.HeaterLeavingAirDryBulb, ReportDictionaryHeatingSectionElectricHeat.HeaterLeavingAirWetBulb);
                // For a heat pump with electric heat, slots 144 and 147 show two values: full and
                // supplemental kW, and high and low heater quantity.
                if (fs.UnitOptions.Has_HeatPump)
                {
                    answer[144] = input.GetValue("{0} kW / {1} kW", ReportDictionaryHeatingSectionElectricHeat.CapacityOutput_kW, ReportDictionaryHeatingSectionElectricHeat.CapacityOutputSupplementalMode_kW);
                    answer[147] = input.GetValue("{0} / {1}", ReportDictionaryHeatingSectionElectricHeat.HeaterQuantityHigh, ReportDictionaryHeatingSectionElectricHeat.HeaterQuantityLow);
                }
                else
                {
                    answer[144] = input.GetValue("{0} kW", ReportDictionaryHeatingSectionElectricHeat.CapacityOutput_kW);
                    answer[147] = input.GetValue("{0}", ReportDictionaryHeatingSectionElectricHeat.HeaterQuantityHigh);
                }
                // The CFM suffix is added only when the bypass key exists. Otherwise the slot gets
                // the plain GetValue result for the missing key.
                if (input.ContainsKey(ReportDictionaryHeatingSectionElectricHeat.BypassCFM))
                {
                    answer[145] = input.GetValue("{0} CFM", ReportDictionaryHeatingSectionElectricHeat.BypassCFM);
                }
                else
                {
                    answer[145] = input.GetValue(ReportDictionaryHeatingSectionElectricHeat.BypassCFM);
                }
                // For electric heat, slot 148 holds the heater full load amperage. For hot water
                // it holds the fluid type.
                answer[148] = input.GetValue("{0}", ReportDictionaryHeatingSectionElectricHeat.FullLoadAmperage);
            }
            else if (fs.UnitOptions.Has_GasHeat)
            {
                // The gas branch fills 141..147 and leaves 148 null. Slot 144 holds input capacity
                // and 145 consumption, both in MBH.
                answer[141] = input.GetValue("{0} MBH", ReportDictionaryHeatingSectionGasHeat.CapacityOutputMBH);
                answer[142] = input.GetValue("{0} °F DB / {1} °F WB", ReportDictionaryHeatingSectionGasHeat.HeaterEnteringAirDryBulb, ReportDictionaryHeatingSectionGasHeat.HeaterEnteringAirWetBulb);
                answer[143] = input.GetValue("{0} °F DB / {1} °F WB", ReportDictionaryHeatingSectionGasHeat.HeaterLeavingAirDryBulb, ReportDictionaryHeatingSectionGasHeat.HeaterLeavingAirWetBulb);
                answer[144] = input.GetValue("{0} MBH", ReportDictionaryHeatingSectionGasHeat.CapacityInputMBH);
                answer[145] = input.GetValue("{0} MBH", ReportDictionaryHeatingSectionGasHeat.Consumption);
                answer[146] = input.GetValue("{0}", ReportDictionaryHeatingSectionGasHeat.Operation);
                answer[147] = input.GetValue("{0}", ReportDictionaryHeatingSectionGasHeat.HeaterQuantityHigh);
            }
            else if (fs.UnitOptions.Has_HotWaterHeat)
            {
                // The hot water branch fills every slot from 141 to 148, with fluid temperatures
                // in 144/145 and flow with pressure drop in 146.
                answer[141] = input.GetValue("{0} MBH", ReportDictionaryHeatingSectionHotWaterHeat.CapacityTotal);
                answer[142] = input.GetValue("{0} °F DB / {1} °F WB", ReportDictionaryHeatingSectionHotWaterHeat.CoilEnteringAirDryBulb, ReportDictionaryHeatingSectionHotWaterHeat.CoilEnteringAirWetBulb);
                answer[143] = input.GetValue("{0} °F DB / {1} °F WB", ReportDictionaryHeatingSectionHotWaterHeat.CoilLeavingAirDryBulb, ReportDictionaryHeatingSectionHotWaterHeat.CoilLeavingAirWetBulb);
                answer[144] = input.GetValue("{0} °F", ReportDictionaryHeatingSectionHotWaterHeat.CoilEnteringFluidTemp);
                answer[145] = input.GetValue("{0} °F", ReportDictionaryHeatingSectionHotWaterHeat.CoilLeavingFluidTemp);
                answer[146] = input.GetValue("{0} / {1} ft", ReportDictionaryHeatingSectionHotWaterHeat.FluidFlowRate, ReportDictionaryHeatingSectionHotWaterHeat.FluidPressureDrop_ft);
                // The glycol percentage is shown with the tube velocity only when one is stored.
                // Otherwise only the velocity is shown.
                if (input.GetValue(ReportDictionaryHeatingSectionHotWaterHeat.FluidGlycolPercent).Length > 0)
                {
                    answer[147] = input.GetValue("{0} / {1} fps", ReportDictionaryHeatingSectionHotWaterHeat.FluidGlycolPercent, ReportDictionaryHeatingSectionHotWaterHeat.FluidTubeVelocity);
                }
                else
                {
                    answer[147] = input.GetValue("{0} fps", ReportDictionaryHeatingSectionHotWaterHeat.FluidTubeVelocity);
                }
                answer[148] = input.GetValue("{0}", ReportDictionaryHeatingSectionHotWaterHeat.FluidType);
                // Any glycol fluid description is shortened to "Glycol" for the report.
                if (answer[148].Contains("Glycol"))
                {
                    answer[148] = "Glycol";
                }
            }
            else if (fs.UnitOptions.Has_SteamHeat)
            {
                // The steam branch fills 141..145 only, with pressure and condensate as stored.
                // Slots 146..148 stay null.
                answer[141] = input.GetValue("{0} MBH", ReportDictionaryHeatingSectionSteamHeat.CapacityOutput_MBH);
                answer[142] = input.GetValue("{0} °F DB / {1} °F WB", ReportDictionaryHeatingSectionSteamHeat.HeaterEnteringAirDryBulb, ReportDictionaryHeatingSectionSteamHeat.HeaterEnteringAirWetBulb);
                answer[143] = input.GetValue("{0} °F DB / {1} °F WB", ReportDictionaryHeatingSectionSteamHeat.HeaterLeavingAirDryBulb, ReportDictionaryHeatingSectionSteamHeat.HeaterLeavingAirWetBulb);
                answer[144] = input.GetValue("{0}", ReportDictionaryHeatingSectionSteamHeat.Pressure);
                answer[145] = input.GetValue("{0}", ReportDictionaryHeatingSectionSteamHeat.Condensate);
            }

            // This is the default outside air condition for slot 149. A heat pump replaces it with
            // its own values further down.
            answer[149] = input.GetValue("{0} °F DB / {1} °F WB", ReportDictionaryHeatingGeneral.OutsideAirDryBulb, ReportDictionaryHeatingGeneral.OutsideAirWetBulb);

            // Slot 159 starts as the F17A feature value. Only the direct fire preheat branch
            // replaces it, with the gas inlet pressure range.
            answer[159] = fs.FeatureByName("F17A", false);

            // For heat pump units, this branch overrides the slot 149 default with the heat pump's
            // outside air condition, and fills slots 150..157 with heat pump data.
            if (fs.UnitOptions.Has_HeatPump)
            {
                // This replaces the default in 149, so heat pump units show the heat pump outside
                // air condition there.
                answer[149] = input.GetValue("{0} °F DB / {1} °F WB", ReportDictionaryHeatPump.OutsideAirDryBulb, ReportDictionaryHeatPump.OutsideAirWetBulb);
                answer[150] = input.GetValue(ReportDictionaryHeatPump.Description);
                answer[151] = input.GetValue("{0} MBH", ReportDictionaryHeatPump.TotalCapacity);
                // Slot 152 is written only when the integrated capacity is non-empty. Slots 155
                // and 156 are not written in the heat pump branch.
                if (input.GetValue(ReportDictionaryHeatPump.CapacityTotalIntegrated).Length > 0)
                {
                    answer[152] = input.GetValue("{0} MBH", ReportDictionaryHeatPump.CapacityTotalIntegrated);
                }
                answer[153] = input.GetValue("{0} °F DB / {1} °F WB", ReportDictionaryHeatPump.EnteringAirDryBulb, ReportDictionaryHeatPump.EnteringAirWetBulb);
                answer[154] = input.GetValue("{0} °F DB / {1} °F WB", ReportDictionaryHeatPump.LeavingAirDryBulb, ReportDictionaryHeatPump.LeavingAirWetBulb);
                // The heating-mode COP of the unit goes in 157, a slot that the preheat branches
                // use for other data.
                answer[157] = input.GetValue(ReportDictionaryEnergyEfficiency.COP_UnitHeatingModeOperating);

                // Only the outside dry bulb key is checked. The other lists are read without their
                // own key checks.
                if (input.ContainsKey(ReportDictionaryHeatPumpTable.OutsideAirDryBulbList))
                {
                    List<string> value1List = input.GetListValue(ReportDictionaryHeatPumpTable.OutsideAirDryBulbList);
                    List<string> value2List = input.GetListValue(ReportDictionaryHeatPumpTable.OutsideAirWetBulbList);
                    List<string> value3List = input.GetListValue(ReportDictionaryHeatPumpTable.MixedAirDryBulbList);
                    List<string> value4List = input.GetListValue(ReportDictionaryHeatPumpTable.MixedAirWetBulbList);
                    List<string> value5List = input.GetListValue(ReportDictionaryHeatPumpTable.SystemLeavingAirDryBulbList);
                    List<string> value6List = input.GetListValue(ReportDictionaryHeatPumpTable.SystemLeavingAirWetBulbList);
                    List<string> value7List = input.GetListValue(ReportDictionaryHeatPumpTable.SystemLeavingAirWetBulbList);
                    List<string> value8List = input.GetListValue(ReportDictionaryHeatPumpTable.CapacityTotalGrossIntegratedList_MBH);
                    List<string> value9List = input.GetListValue(ReportDictionaryHeatPumpTable.CapacityTotalGrossEquivalentList_MBH);
                    List<string> value10List = input.GetListValue(ReportDictionaryHeatPumpTable.HeatingCOPList);

                    // All rows are built into one string, which ends up in slot 168.
                    StringBuilder rowBuilder = new StringBuilder();
                    // Each outside-air point becomes one row of ten pipe-separated values, ending
                    // in "Ñ" instead of a pipe. The row count follows the first list, so the other
                    // lists are indexed on the assumption that they are at least as long, with the
                    // equivalent-capacity list as the one exception.
                    for (int i = 0; i < value1List.Count; i++)
                    {
                        rowBuilder.Append($"{value1List[i]}|");
                        rowBuilder.Append($"{value2List[i]}|");
                        rowBuilder.Append($"{value3List[i]}|");
                        rowBuilder.Append($"{value4List[i]}|");
                        rowBuilder.Append($"{value5List[i]}|");
                        rowBuilder.Append($"{value6List[i]}|");
                        rowBuilder.Append($"{value7List[i]}|");
                        rowBuilder.Append($"{value8List[i]}|");

                        // The equivalent-capacity list may be shorter than the others. Missing
                        // entries are written as "0" so every row keeps ten fields.
                        string equivalentCapacity = "0";
                        // With three outside-air points and only two equivalent capacities, the
                        // third row gets "0" as its ninth field.
                        if (i < value9List.Count)
                        {
                            equivalentCapacity = value9List[i];
                        }
                        rowBuilder.Append($"{equivalentCapacity}|");
                        // The last field ends with "Ñ", so the finished string also ends with "Ñ".
                        // Two rows read "...|COP1Ñ...|COP2Ñ".
                        rowBuilder.Append(value10List[i] + "Ñ");
                    }

                    // Slot 168 is set only when the heat pump table exists. Otherwise it stays
                    // null.
                    answer[168] = rowBuilder.ToString();
                }
            }
            else if (fs.UnitOptions.Has_PreHeat)
            {
                // Preheat types are tested in the order electric, hot water, steam, direct fire.
                // The first match fills slots 150 onward.
                if (fs.UnitOptions.Has_ElectricPreheat)
                {
                    // Electric preheat puts only its description here. Its details go in 180..188
                    // further down.
                    answer[150] = input.GetValue(ReportDictionaryPreHeatSectionElectric.PreheatDescription);
                }
                else if (fs.UnitOptions.Has_HotWaterPreheat)
                {
                    // Hot water preheat fills 150..158, with capacity, air conditions, fluid
                    // temperatures, and flow with pressure drop.
                    answer[150] = input.GetValue(ReportDictionaryPreHeatSectionHotWater.PreheatDescription);
                    answer[151] = input.GetValue("{0} MBH", ReportDictionaryPreHeatSectionHotWater.CapacityOutput_MBH);
                    answer[152] = input.GetValue("{0} °F DB / {1} °F WB", ReportDictionaryPreHeatSectionHotWater.EnteringAirDryBulb_F, ReportDictionaryPreHeatSectionHotWater.EnteringAirWetBulb_F);
                    answer[153] = input.GetValue("{0} °F DB / {1} °F WB", ReportDictionaryPreHeatSectionHotWater.LeavingAirDryBulb_F, ReportDictionaryPreHeatSectionHotWater.LeavingAirWetBulb_F);
                    answer[154] = input.GetValue("{0} °F", ReportDictionaryPreHeatSectionHotWater.EnteringFluidTemp_F);
                    answer[155] = input.GetValue("{0} °F", ReportDictionaryPreHeatSectionHotWater.LeavingFluidTemp_F);
                    answer[156] = input.GetValue("{0} / {1} ft", ReportDictionaryPreHeatSectionHotWater.FluidFlowRate_GPM, ReportDictionaryPreHeatSectionHotWater.FluidPressureDrop_ft);

                    // This tests key presence, whereas the hot water heating branch tests for a
                    // non-empty glycol value.
                    if (input.ContainsKey(ReportDictionaryPreHeatSectionHotWater.FluidGlycolPercent))
                    {
                        answer[157] = input.GetValue("{0} / {1} fps", ReportDictionaryPreHeatSectionHotWater.FluidGlycolPercent, ReportDictionaryPreHeatSectionHotWater.FluidTubeVelocity_ftSEC);
                    }
                    else
                    {
                        answer[157] = input.GetValue("{0} fps", ReportDictionaryPreHeatSectionHotWater.FluidTubeVelocity_ftSEC);
                    }
                    // The fluid type is written as stored here and is not shortened to "Glycol" as
                    // in slot 148.
                    answer[158] = input.GetValue("{0}", ReportDictionaryPreHeatSectionHotWater.FluidType);
                }
                else if (fs.UnitOptions.Has_SteamPreheat)
                {
                    // Steam preheat fills 150..155 with capacity, air conditions, gauge pressure
                    // and condensate rate.
                    answer[150] = input.GetValue(ReportDictionaryPreHeatSectionSteam.PreheatDescription);
                    answer[151] = input.GetValue("{0} MBH", ReportDictionaryPreHeatSectionSteam.CapacityOutput_MBH);
                    answer[152] = input.GetValue("{0} °F DB / {1} °F WB", ReportDictionaryPreHeatSectionSteam.EnteringAirDryBulb_F, ReportDictionaryPreHeatSectionSteam.EnteringAirWetBulb_F);
                    answer[153] = input.GetValue("{0} °F DB / {1} °F WB", ReportDictionaryPreHeatSectionSteam.LeavingAirDryBulb_F, ReportDictionaryPreHeatSectionSteam.LeavingAirWetBulb_F);
                    answer[154] = input.GetValue("{0}", ReportDictionaryPreHeatSectionSteam.SteamPressureGauge_psi);
                    answer[155] = input.GetValue("{0}", ReportDictionaryPreHeatSectionSteam.SteamCondensate_lbHR);
                }
                else if (fs.UnitOptions.Has_DirectFirePreheat)
                {
                    // Direct fire preheat fills 150..159, including the burner size in 156 and the
                    // gas pressure range in 159.
                    answer[150] = input.GetValue(ReportDictionaryDirectFirePreHeat.PreheatDescription);
                    answer[151] = input.GetValue("{0}", ReportDictionaryDirectFirePreHeat.HeatingAirFlow_CFM);
                    answer[152] = input.GetValue("{0} MBH / {1} MBH", ReportDictionaryDirectFirePreHeat.CapacityInput_MBH, ReportDictionaryDirectFirePreHeat.CapacityOutput_MBH);
                    answer[153] = input.GetValue("{0} °F DB / {1} °F WB", ReportDictionaryDirectFirePreHeat.EnteringAirHxDryBulb_F, ReportDictionaryDirectFirePreHeat.EnteringAirHxWetBulb_F);
                    answer[154] = input.GetValue("{0} °F DB / {1} °F WB", ReportDictionaryDirectFirePreHeat.LeavingAirHxDryBulb_F, ReportDictionaryDirectFirePreHeat.LeavingAirHxWetBulb_F);
                    answer[155] = input.GetValue("{0} °F DB / {1} °F WB", ReportDictionaryDirectFirePreHeat.LeavingAirUnitDryBulb_F, ReportDictionaryDirectFirePreHeat.LeavingAirUnitWetBulb_F);
                    answer[156] = input.GetValue("{0}' x {1}\" x {2}\"", ReportDictionaryDirectFirePreHeat.BurnerLength_ft, ReportDictionaryDirectFirePreHeat.BurnerProfileWidth_in, ReportDictionaryDirectFirePreHeat.BurnerProfileHeight_in);
                    answer[157] = input.GetValue("{0}", ReportDictionaryDirectFirePreHeat.Modulation);
                    answer[158] = input.GetValue("{0}", ReportDictionaryDirectFirePreHeat.OperatingNote);
                    // This replaces the F17A value. A range of 5 to 14 gives "5-14 psi ", with the
                    // trailing space kept.
                    answer[159] = input.GetValue("{0}-{1} psi ", ReportDictionaryDirectFirePreHeat.PressureGasInletMinimum_psi, ReportDictionaryDirectFirePreHeat.PressureGasInletMaximum_psi);
                }
            }
            else
            {
                // Units without preheat still report a description in slot 150.
                answer[150] = input.GetValue(ReportDictionaryPreHeatSectionNoPreheat.PreheatDescription);
            }

            // From 160 on, slots are mostly plain copies: outside airflow, shipping weight, reheat
            // humidity, mixed airflow, refrigerant and application version.
            answer[160] = input.GetValue(ReportDictionaryUnitInformation.OutsideAirAirFlow);

            if (input.ContainsKey(ReportDictionaryCoolingSectionAirHandler.EnergyRecoveryCapacityTotal))
            {
                double erTotal = ToDouble(input.GetValue(ReportDictionaryCoolingSectionAirHandler.EnergyRecoveryCapacityTotal));
                // The energy recovery total is converted from thousands to whole Btuh, the same
                // way as the cooling capacities. It is written only when the key exists.
                answer[161] = $"{erTotal * 1000:f0}";
            }
            answer[162] = input.GetValue(ReportDictionaryUnitInformation.WeightShipping);
            answer[163] = input.GetValue(ReportDictionaryReheatCoil.ReheatLeavingRelativeHumdityPercent);
            answer[164] = input.GetValue(ReportDictionaryHeatingGeneral.MixedAirAirFlowRate);
            answer[165] = input.GetValue(ReportDictionaryJobInformation.RefrigerantName);
            answer[166] = input.GetValue(ReportDictionaryGeneralInformation.AppVersion);

            // Slot 167 stays null when no digital compressor ratio is stored.
            if (input.ContainsKey(ReportDictionaryCoolingSectionAirHandler.DigitalCompressorCapacityRatio))
            {
                double digitalCompressorCapacityRatio = ToDouble(input.GetValue(ReportDictionaryCoolingSectionAirHandler.DigitalCompressorCapacityRatio));
                // The ratio is stored as a percentage and shown as a one-decimal fraction. For
                // example, 67 becomes "0.7".
                answer[167] = $"{digitalCompressorCapacityRatio / 100:f1}";
            }

            // The fan temperature rise is reported only for heat pump units.
            if (fs.UnitOptions.Has_HeatPump)
            {
                answer[169] = input.GetValue("{0} °F", ReportDictionaryHeatPump.FanTempRise);
            }

            // The MBH suffix is added only when the key exists.
            if (input.ContainsKey(ReportDictionaryHeatPump.TotalEquivalentCapacity))
            {
                // With the key present, a value of "95" reads "95 MBH". Otherwise the slot gets
                // the plain GetValue result for the missing key.
                answer[170] = input.GetValue("{0} MBH", ReportDictionaryHeatPump.TotalEquivalentCapacity);
            }
            else
            {
                answer[170] = input.GetValue(ReportDictionaryHeatPump.TotalEquivalentCapacity);
            }

            // Slots 171 and 172 are filled only for water source heat pumps, and stay null
            // otherwise.
            if (fs.UnitOptions.Has_WaterSourceHeatPump)
            {
                double heatExchangerFlowRateHeatingMode = ToDouble(input.GetValue(ReportDictionaryWaterCooledCondenser.HeatExchangerFlowRateHeatingMode));
                double heatExchangerPressureDropHeatingMode = ToDouble(input.GetValue(ReportDictionaryWaterCooledCondenser.HeatExchangerPressureDropHeatingMode));
                double waterSideTotalPressureDropHeatingMode = ToDouble(input.GetValue(ReportDictionaryWaterCooledCondenser.WaterSideTotalPressureDropHeatingMode));
                // This is the heating-mode counterpart of the cooling-mode split, with the same
                // total-minus-exchanger third figure.
                answer[171] = string.Format("{0:F2} gpm / {1:F1} ft / {2:F1} ft", heatExchangerFlowRateHeatingMode, heatExchangerPressureDropHeatingMode, waterSideTotalPressureDropHeatingMode - heatExchangerPressureDropHeatingMode);
                // Entering and leaving water temperatures in heating mode, for example "60 / 52
                // °F".
                answer[172] = input.GetValue("{0} / {1} °F", ReportDictionaryWaterCooledCondenser.HeatExchangerEnteringTemperatureHeatingMode, ReportDictionaryWaterCooledCondenser.HeatExchangerLeavingTemperatureHeatingMode);
            }

            // The SCCR text is copied as stored into 173. Slots 174..179 are not written.
            answer[173] = input.GetValue(ReportDictionaryNameplate.SCCRText);

            // The electric preheat details go in their own slots 180..188. This keeps them apart
            // from the shared preheat slots, which only get a description in the electric case.
            if (fs.UnitOptions.Has_ElectricPreheat)
            {
                // The electric preheat description is written both here and in slot 150 by the
                // preheat branch above.
                answer[180] = input.GetValue(ReportDictionaryPreHeatSectionElectric.PreheatDescription);
                answer[181] = input.GetValue("{0} kW", ReportDictionaryPreHeatSectionElectric.CapacityOutput_kW);
                answer[182] = input.GetValue("{0} kW", ReportDictionaryPreHeatSectionElectric.CapacityUsed_kW);
                // Slot 183 uses the general heating outside air condition, the same source as the
                // default in slot 149.
                answer[183] = input.GetValue("{0} °F DB / {1} °F WB", ReportDictionaryHeatingGeneral.OutsideAirDryBulb, ReportDictionaryHeatingGeneral.OutsideAirWetBulb);
                // Slot 185 is written only when a preheat pressure drop is stored. Slot 184 is not
                // written.
                if (input.ContainsKey(ReportDictionaryStaticPressure.PreheatPressureDrop))
                {
                    answer[185] = input.GetValue("{0} in. wg.", ReportDictionaryStaticPressure.PreheatPressureDrop);
                }
                answer[186] = input.GetValue(ReportDictionaryPreHeatSectionElectric.FullLoadAmperage);
                // The maximum discharge and maximum ambient temperatures each carry a dry bulb
                // suffix.
                answer[187] = input.GetValue("{0} °F DB", ReportDictionaryPreHeatSectionElectric.MaxDischargeDryBulb_F);
                answer[188] = input.GetValue("{0} °F DB", ReportDictionaryPreHeatSectionElectric.MaxOperatingAmbient_F);
            }

            if (fs.UnitOptions.Has_HeatPump)
            {
                answer[190] = input.GetValue(ReportDictionaryHeatPump.WSHPMessage);
            }

            // Slots 190..195 hold the control circuit nameplate data in the same order as the grid
            // rows: quantity, horsepower, voltage, phase, RPM, amperage.
            answer[190] = input.GetValue(ReportDictionaryNameplate.ControlCircuitQuantity);
            answer[191] = input.GetValue(ReportDictionaryNameplate.ControlCircuitHorsepower);
            answer[192] = input.GetValue(ReportDictionaryNameplate.ControlCircuitVoltage);
            answer[193] = input.GetValue(ReportDictionaryNameplate.ControlCircuitPhase);
            answer[194] = input.GetValue(ReportDictionaryNameplate.ControlCircuitRPM);
            answer[195] = input.GetValue(ReportDictionaryNameplate.ControlCircuitFullLoadAmperage);

            // Final filter drop and final filter velocity with quantity, using the same templates
            // as the other filter slots.
            answer[196] = input.GetValue("{0} in wg", ReportDictionaryStaticPressure.UnitFinalFilterPressureDrop);
            answer[197] = input.GetValue("{0} fpm / {1}", ReportDictionaryUnitInformation.UnitFinalFilterVelocity, ReportDictionaryUnitInformation.UnitFinalFilterQuantity);

            // Sound attenuator and air mixer pressure drops, each with an "in wg" suffix.
            answer[198] = input.GetValue("{0} in wg", ReportDictionaryStaticPressure.UnitSoundAttenuatorPressureDrop);
            answer[199] = input.GetValue("{0} in wg", ReportDictionaryStaticPressure.UnitAirMixerPressureDrop);

            // This is the Dda6 counterpart of the exhaust fan nameplate mapping above, kept in
            // separate slots so the return fan column is left untouched.
            if (fs.FsType == FeatureStringType.Dda6 && fs.UnitOptions.Has_EAFan)
            {
                // Dda6 units list exhaust fan quantity, horsepower, voltage, phase, RPM and
                // amperage in 202..207, in grid row order.
                answer[202] = input.GetValue(ReportDictionaryNameplate.ExhaustFanQuantity);
                answer[203] = input.GetValue(ReportDictionaryNameplate.ExhaustFanHorsepower);
                answer[204] = input.GetValue(ReportDictionaryNameplate.ExhaustFanVoltage);
                answer[205] = input.GetValue(ReportDictionaryNameplate.ExhaustFanPhase);
                answer[206] = input.GetValue(ReportDictionaryNameplate.ExhaustFanRPM);
                answer[207] = input.GetValue(ReportDictionaryNameplate.ExhaustFanFullLoadAmperage);
            }

            if (fs.UnitOptions.Has_HeatWheel)
            {
                // The energy recovery report text comes from GetEnergyRecoveryReportData and goes
                // in 208 whenever a heat wheel is present, with or without a cooling coil.
                answer[208] = GetEnergyRecoveryReportData(input);
            }

            // Vestibule heater data needs both a Dda6 feature string and a stored quantity key.
            // Otherwise 210..215 stay null.
            if (fs.FsType == FeatureStringType.Dda6 && input.ContainsKey(ReportDictionaryNameplate.VestibuleHeaterQuantity))
            {
                answer[210] = input.GetValue(ReportDictionaryNameplate.VestibuleHeaterQuantity);
                answer[211] = input.GetValue(ReportDictionaryNameplate.VestibuleHeaterHorsepower);
                answer[212] = input.GetValue(ReportDictionaryNameplate.VestibuleHeaterVoltage);
                answer[213] = input.GetValue(ReportDictionaryNameplate.VestibuleHeaterPhase);
                answer[214] = input.GetValue(ReportDictionaryNameplate.VestibuleHeaterRPM);
                answer[215] = input.GetValue(ReportDictionaryNameplate.VestibuleHeaterFullLoadAmperage);
            }

            // The ISMRE2, ISMRE2 at 70, MRC, MRE and operating MRC values are copied as stored
            // into 218..222, the highest slots written.
            answer[218] = input.GetValue(ReportDictionaryEnergyEfficiency.ISMRE2);
            answer[219] = input.GetValue(ReportDictionaryEnergyEfficiency.ISMRE2_70);
            answer[220] = input.GetValue(ReportDictionaryEnergyEfficiency.MRC);
            answer[221] = input.GetValue(ReportDictionaryEnergyEfficiency.MRE);
            answer[222] = input.GetValue(ReportDictionaryEnergyEfficiency.MRC_UnitCoolingModeOperating);

            return answer;
        }
    }
}
