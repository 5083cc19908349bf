/*
 * Turns a unit's feature string and its stored performance values into the display rows of the
 * heating block, as label and value pairs. The unit option flags on the feature string pick which
 * groups and which branch of each group are written. The performance values supply every displayed
 * value through GetValue lookups keyed by report dictionary classes, and their ContainsKey results
 * decide which optional rows appear and which label a row gets. The method reads only its two
 * arguments and fills a local list, so it keeps no state on the service between calls.
 */
using QUANOTO.Engine.Report.DataService.Model;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Unit.Services;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;

namespace QUANOTO.Engine.Report.DataService
{
    public partial class EcatDataService : IEcatDataService
    {
        /// <summary>
        /// Builds the ordered label/value rows for the report's heating block: one preheat group, a
        /// blank spacer, optional heat pump rows, another spacer, then the auxiliary heat type and
        /// its group. Row order is the display order, so moving an Add moves the row in the report.
        /// </summary>
        private List<UnitRatingHeatingSection> GetHeating(FeatureString fs, PerformanceValues values)
        {
            // Rows are only ever appended to this local list, never removed or reordered. For
            // example, a unit with no preheat, no heat pump and electric heat whose optional keys
            // are all absent gets ten rows: preheat type, spacer, spacer, auxiliary type, airflow,
            // total capacity, entering temp, leaving temp, electric heat FLA and a closing spacer.
            List<UnitRatingHeatingSection> unitRatingHeatingSections = new();

            // Preheat options are tested in a fixed order and only the first match is rendered; a
            // unit flagged with more than one preheat type shows only steam, then electric, then
            // hot water, then direct fire, in that priority. If Has_PreHeat is true but no
            // sub-type flag matches, no preheat row is added at all.
            if (!fs.UnitOptions.Has_PreHeat)
            {
                // Without preheat the group is this single row, and its value comes from the
                // no-preheat dictionary, so the report still prints a preheat type entry rather
                // than leaving the slot out.
                unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                {
                    HeatingSectionCategories = "Preheat Type:",
                    HeatingSectionValues = values.GetValue(ReportDictionaryPreHeatSectionNoPreheat.Type)
                });
            }
            else if (fs.UnitOptions.Has_SteamPreheat)
            {
                // Every preheat group starts with the same "Preheat Type:" label so the first row
                // lines up across types; only the dictionary class behind it changes.
                unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                {
                    HeatingSectionCategories = "Preheat Type:",
                    HeatingSectionValues = values.GetValue(ReportDictionaryPreHeatSectionSteam.Type)
                });

                // The steam group writes eight rows in all, and every value in it comes from the
                // steam preheat dictionary class.
                unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                {
                    HeatingSectionCategories = "Total Capacity: ",
                    HeatingSectionValues = values.GetValue(ReportDictionaryPreHeatSectionSteam.TotalCapacity)
                });

                // The two-key GetValue overload fills a format string with both values, e.g. DB 70
                // and WB 60 give "70 / 60".
                unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                {
                    HeatingSectionCategories = "RA Temp (DB/WB): ",
                    HeatingSectionValues = values.GetValue("{0} / {1}", ReportDictionaryPreHeatSectionSteam.TemperatureDB, ReportDictionaryPreHeatSectionSteam.TemperatureWB)
                });

                // The DB and WB pairs for return air, entering air and preheat leaving air each
                // read their own pair of keys, so the three rows can show different temperatures.
                unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                {
                    HeatingSectionCategories = "Entering Air Temp (DB/WB): ",
                    HeatingSectionValues = values.GetValue("{0} / {1}", ReportDictionaryPreHeatSectionSteam.FinalTemperatureDB, ReportDictionaryPreHeatSectionSteam.FinalTemperatureWB)
                });

                // This leaving temperature row is labelled "Preheat Leaving Temp" here, while the
                // hot water group uses "Preheat Leaving Air Temp" for the matching row.
                unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                {
                    HeatingSectionCategories = "Preheat Leaving Temp (DB/WB): ",
                    HeatingSectionValues = values.GetValue("{0} / {1}", ReportDictionaryPreHeatSectionSteam.PreheatLeavingAirTemperatureDB, ReportDictionaryPreHeatSectionSteam.PreheatLeavingAirTemperatureWB)
                });

                // Entering steam is a single value read from the EnteringSteamPSI key.
                unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                {
                    HeatingSectionCategories = "Entering Steam: ",
                    HeatingSectionValues = values.GetValue(ReportDictionaryPreHeatSectionSteam.EnteringSteamPSI)
                });

                // The condensate row is written once for steam preheat and again, with the same
                // label text, in the steam auxiliary group when that is chosen too.
                unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                {
                    HeatingSectionCategories = "Condensate: ",
                    HeatingSectionValues = values.GetValue(ReportDictionaryPreHeatSectionSteam.Condensate)
                });

                // Four values share one row in the order face area, row depth, fins per inch, face
                // velocity, matching the label's abbreviations.
                unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                {
                    HeatingSectionCategories = "FA / RD / FPI / FV: ",
                    HeatingSectionValues = values.GetValue("{0} / {1} / {2} / {3}", ReportDictionaryPreHeatSectionSteam.FaceArea, ReportDictionaryPreHeatSectionSteam.RowDepth, ReportDictionaryPreHeatSectionSteam.FPI, ReportDictionaryPreHeatSectionSteam.FaceVelocity)
                });
            }
            else if (fs.UnitOptions.Has_ElectricPreheat)
            {
                // The electric preheat group writes nine rows and has no coil geometry row, unlike
                // the steam and hot water groups.
                unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                {
                    HeatingSectionCategories = "Preheat Type:",
                    HeatingSectionValues = values.GetValue(ReportDictionaryPreHeatSectionElectric.Type)
                });

                // Total capacity and capacity used come from two separate keys and are shown as
                // two rows, not merged into one.
                unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                {
                    HeatingSectionCategories = "Total Capacity: ",
                    HeatingSectionValues = values.GetValue(ReportDictionaryPreHeatSectionElectric.TotalCapacity)
                });

                // Capacity used appears only in the electric preheat group; no other preheat type
                // writes this label.
                unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                {
                    HeatingSectionCategories = "Capacity Used: ",
                    HeatingSectionValues = values.GetValue(ReportDictionaryPreHeatSectionElectric.CapacityUsed)
                });

                // Electric preheat labels its first temperature pair as OA, while the steam and
                // hot water groups label the same position as RA.
                unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                {
                    HeatingSectionCategories = "OA Temp (DB/WB): ",
                    HeatingSectionValues = values.GetValue("{0} / {1}", ReportDictionaryPreHeatSectionElectric.TemperatureDB, ReportDictionaryPreHeatSectionElectric.TemperatureWB)
                });

                // The leaving temperature label for electric preheat has no "(DB/WB)" suffix, yet
                // the value is still formatted as a DB / WB pair.
                unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                {
                    HeatingSectionCategories = "Preheat Leaving Temp: ",
                    HeatingSectionValues = values.GetValue("{0} / {1}", ReportDictionaryPreHeatSectionElectric.PreheatLeavingAirTemperatureDB, ReportDictionaryPreHeatSectionElectric.PreheatLeavingAirTemperatureWB)
                });

                // Input and FLA are single-key rows read from the electric preheat dictionary,
                // separate from the auxiliary electric heat FLA key used later on.
                unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                {
                    HeatingSectionCategories = "Input: ",
                    HeatingSectionValues = values.GetValue(ReportDictionaryPreHeatSectionElectric.Input)
                });

                // This preheat FLA comes from the preheat dictionary, so a unit with both electric
                // preheat and electric auxiliary heat shows two FLA rows, one in each group.
                unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                {
                    HeatingSectionCategories = "Electric Preheat FLA: ",
                    HeatingSectionValues = values.GetValue(ReportDictionaryPreHeatSectionElectric.ElectricPreheatFLA)
                });

                // Max discharge is labelled DB only and reads one key, with no WB pair.
                unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                {
                    HeatingSectionCategories = "Max Discharge Temp (DB): ",
                    HeatingSectionValues = values.GetValue(ReportDictionaryPreHeatSectionElectric.MaxDischargeTempDB)
                });

                // Max ambient temperature is the last electric preheat row, and the spacer follows
                // it directly.
                unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                {
                    HeatingSectionCategories = "Max Ambient Temp (DB): ",
                    HeatingSectionValues = values.GetValue(ReportDictionaryPreHeatSectionElectric.MaxAmbientTemp)
                });
            }
            else if (fs.UnitOptions.Has_HotWaterPreheat)
            {
                // Hot water preheat is the longest preheat group at ten rows, because it adds
                // fluid rows on top of the coil rows shared with steam.
                unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                {
                    HeatingSectionCategories = "Preheat Type:",
                    HeatingSectionValues = values.GetValue(ReportDictionaryPreHeatSectionHotWater.Type)
                });

                // Values in this group come from the hot water preheat dictionary, which is
                // separate from the hot water auxiliary heat dictionary used further down.
                unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                {
                    HeatingSectionCategories = "Total Capacity: ",
                    HeatingSectionValues = values.GetValue(ReportDictionaryPreHeatSectionHotWater.TotalCapacity)
                });

                // The return air pair is read from the TemperatureDB and TemperatureWB keys of the
                // hot water preheat dictionary.
                unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                {
                    HeatingSectionCategories = "RA Temp (DB/WB): ",
                    HeatingSectionValues = values.GetValue("{0} / {1}", ReportDictionaryPreHeatSectionHotWater.TemperatureDB, ReportDictionaryPreHeatSectionHotWater.TemperatureWB)
                });

                // The entering air temperature is read from the FinalTemperature keys, as in the
                // steam group, not from keys named for entering air.
                unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                {
                    HeatingSectionCategories = "Entering Air Temp (DB/WB): ",
                    HeatingSectionValues = values.GetValue("{0} / {1}", ReportDictionaryPreHeatSectionHotWater.FinalTemperatureDB, ReportDictionaryPreHeatSectionHotWater.FinalTemperatureWB)
                });

                // The leaving temperature pair uses the PreheatLeavingAirTemperature keys of this
                // dictionary.
                unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                {
                    HeatingSectionCategories = "Preheat Leaving Air Temp (DB/WB): ",
                    HeatingSectionValues = values.GetValue("{0} / {1}", ReportDictionaryPreHeatSectionHotWater.PreheatLeavingAirTemperatureDB, ReportDictionaryPreHeatSectionHotWater.PreheatLeavingAirTemperatureWB)
                });

                // Entering and leaving fluid are written as two separate single-value rows rather
                // than one pair.
                unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                {
                    HeatingSectionCategories = "Entering Fluid: ",
                    HeatingSectionValues = values.GetValue(ReportDictionaryPreHeatSectionHotWater.EnteringFluid)
                });

                // Leaving fluid is the last single-value row before the paired fluid rows.
                unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                {
                    HeatingSectionCategories = "Leaving Fluid: ",
                    HeatingSectionValues = values.GetValue(ReportDictionaryPreHeatSectionHotWater.LeavingFluid)
                });

                // The second placeholder is filled from the Eat key although the label reads
                // "Head"; the label and key pairing is what the report prints.
                unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                {
                    HeatingSectionCategories = "Fluid Flow Rate / Head: ",
                    HeatingSectionValues = values.GetValue("{0} / {1}", ReportDictionaryPreHeatSectionHotWater.FluidFlowRate, ReportDictionaryPreHeatSectionHotWater.Eat)
                });

                // The glycol percentage and the velocity share one row, in that order, to match
                // the label.
                unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                {
                    HeatingSectionCategories = "Glycol % / Velocity:",
                    HeatingSectionValues = values.GetValue("{0} / {1}", ReportDictionaryPreHeatSectionHotWater.GlycolPercent, ReportDictionaryPreHeatSectionHotWater.Velocity)
                });

                // The four-value coil row closes the hot water preheat group, in the same order as
                // the steam group.
                unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                {
                    HeatingSectionCategories = "FA / RD / FPI / FV: ",
                    HeatingSectionValues = values.GetValue("{0} / {1} / {2} / {3}", ReportDictionaryPreHeatSectionHotWater.FaceArea, ReportDictionaryPreHeatSectionHotWater.RowDepth, ReportDictionaryPreHeatSectionHotWater.FPI, ReportDictionaryPreHeatSectionHotWater.FaceVelocity)
                });
            }
            else if (fs.UnitOptions.Has_DirectFirePreheat)
            {
                // Direct fire uses the ReportDictionaryDirectFirePreHeat class, whose name differs
                // from the PreHeatSection classes used by the other preheat types, and it writes
                // nine rows.
                unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                {
                    HeatingSectionCategories = "Preheat Type:",
                    HeatingSectionValues = values.GetValue(ReportDictionaryDirectFirePreHeat.Type)
                });

                // Only the direct fire preheat group has its own heating airflow row; the other
                // preheat types show none.
                unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                {
                    HeatingSectionCategories = "Heating Airflow: ",
                    HeatingSectionValues = values.GetValue(ReportDictionaryDirectFirePreHeat.HeatingAirflow)
                });

                // Input and output capacity are combined into one row as "input / output".
                unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                {
                    HeatingSectionCategories = "Input/Output Capacity: ",
                    HeatingSectionValues = values.GetValue("{0} / {1}", ReportDictionaryDirectFirePreHeat.InputCapacity, ReportDictionaryDirectFirePreHeat.OutputCapacity)
                });

                // Entering temperatures here come from EnteringAirTemperature keys, unlike steam
                // and hot water preheat, which read FinalTemperature keys.
                unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                {
                    HeatingSectionCategories = "Entering Air Temp (DB/WB): ",
                    HeatingSectionValues = values.GetValue("{0} / {1}", ReportDictionaryDirectFirePreHeat.EnteringAirTemperatureDB, ReportDictionaryDirectFirePreHeat.EnteringAirTemperatureWB)
                });

                // The burner leaving pair is the direct fire counterpart of the preheat leaving
                // row in the other groups.
                unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                {
                    HeatingSectionCategories = "Burner Leaving Air Temp (DB/WB): ",
                    HeatingSectionValues = values.GetValue("{0} / {1}", ReportDictionaryDirectFirePreHeat.BurnerLeavingAirTemperatureDB, ReportDictionaryDirectFirePreHeat.BurnerLeavingAirTemperatureWB)
                });

                // Burner size uses " x " separators, so length 10, width 4 and height 6 print as
                // "10 x 4 x 6".
                unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                {
                    HeatingSectionCategories = "Burner / Profile Size (LxWxH): ",
                    HeatingSectionValues = values.GetValue("{0} x {1} x {2}", ReportDictionaryDirectFirePreHeat.BurnerLength, ReportDictionaryDirectFirePreHeat.BurnerWidth, ReportDictionaryDirectFirePreHeat.BurnerHeight)
                });

                // Modulation and operation are single-key rows whose values are printed as
                // GetValue returns them.
                unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                {
                    HeatingSectionCategories = "Modulation: ",
                    HeatingSectionValues = values.GetValue(ReportDictionaryDirectFirePreHeat.Modulation)
                });

                // Operation comes straight after modulation, before the gas pressure row.
                unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                {
                    HeatingSectionCategories = "Operation: ",
                    HeatingSectionValues = values.GetValue(ReportDictionaryDirectFirePreHeat.Operation)
                });

                // Minimum and maximum inlet gas pressure form one row, minimum first, and this row
                // ends the preheat groups.
                unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                {
                    HeatingSectionCategories = "Min/Max Inlet Gas Pressure: ",
                    HeatingSectionValues = values.GetValue("{0} / {1}", ReportDictionaryDirectFirePreHeat.MinInletGasPressure, ReportDictionaryDirectFirePreHeat.MaxInletGasPressure)
                });
            }

            // Blank label and value act as a visual spacer between the preheat group and the heat
            // pump group; it is added even when no preheat group was written.
            unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
            {
                HeatingSectionCategories = "",
                HeatingSectionValues = ""
            });

            // When this flag is false nothing is written between the two spacers, so they end up
            // next to each other in the report.
            if (fs.UnitOptions.Has_HeatPump)
            {
                // Integrated capacity is shown only for air-cooled condensers and only when the
                // value was produced; either condition false drops the row entirely rather than
                // printing an empty value.
                if (fs.UnitOptions.Has_AirCooledCond && values.ContainsKey(ReportDictionaryHeatPump.TotalIntegratedCapacity))
                {
                    // When present, this is the first heat pump row, ahead of the primary heat
                    // type.
                    unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                    {
                        HeatingSectionCategories = "Integrated Heat Capacity:",
                        HeatingSectionValues = values.GetValue(ReportDictionaryHeatPump.TotalIntegratedCapacity)
                    });
                }

                // With every optional key present and an air-cooled condenser, the heat pump group
                // has nine rows; with none of them it has three, namely this row and the OA and RA
                // temperature rows.
                unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                {
                    HeatingSectionCategories = "Primary Heat Type:",
                    HeatingSectionValues = values.GetValue(ReportDictionaryHeatPump.PrimaryHeatType)
                });

                // Heat pump rows guarded by ContainsKey are optional outputs; the unguarded rows
                // (primary type, OA and RA temps) are always added, so their keys are expected
                // whenever a heat pump is fitted.
                if (values.ContainsKey(ReportDictionaryHeatPump.TotalCapacity))
                {
                    // The heat pump total capacity reads its own key from the heat pump
                    // dictionary, separate from the preheat and auxiliary capacity keys.
                    unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                    {
                        HeatingSectionCategories = "Total Capacity:",
                        HeatingSectionValues = values.GetValue(ReportDictionaryHeatPump.TotalCapacity)
                    });
                }

                // OA temperatures here come from the heat pump dictionary, so they are independent
                // of the OA pair in the electric preheat group.
                unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                {
                    HeatingSectionCategories = "OA Temp (DB/WB):",
                    HeatingSectionValues = values.GetValue("{0} / {1}", ReportDictionaryHeatPump.OATempDB, ReportDictionaryHeatPump.OATempWB)
                });

                // The RA pair is written straight after OA with no key check.
                unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                {
                    HeatingSectionCategories = "RA Temp (DB/WB):",
                    HeatingSectionValues = values.GetValue("{0} / {1}", ReportDictionaryHeatPump.RATempDB, ReportDictionaryHeatPump.RATempWB)
                });

                // Only the DB key is tested; the WB half is formatted on the assumption it travels
                // with the DB value.
                if (values.ContainsKey(ReportDictionaryHeatPump.EnteringAirTempDB))
                {
                    // This row exists only when the DB key is present, so the rows after it move
                    // up by one when that key is absent.
                    unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                    {
                        HeatingSectionCategories = "Entering Air Temp (DB/WB):",
                        HeatingSectionValues = values.GetValue("{0} / {1}", ReportDictionaryHeatPump.EnteringAirTempDB, ReportDictionaryHeatPump.EnteringAirTempWB)
                    });
                }

                // The leaving row uses the same rule as the entering row: only the DB key decides
                // whether it is written.
                if (values.ContainsKey(ReportDictionaryHeatPump.LeavingAirTempDB))
                {
                    // The WB half is read without a presence check of its own.
                    unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                    {
                        HeatingSectionCategories = "Leaving Air Temp (DB/WB):",
                        HeatingSectionValues = values.GetValue("{0} / {1}", ReportDictionaryHeatPump.LeavingAirTempDB, ReportDictionaryHeatPump.LeavingAirTempWB)
                    });
                }

                // This row is keyed on InputEmergency but also prints InputLLHActiveEmergency as
                // the second half, formatted as "emergency / aux"; whatever GetValue returns for a
                // missing second key shows up after the slash.
                if (values.ContainsKey(ReportDictionaryHeatingSectionElectricHeat.InputEmergency))
                {
                    // These keys come from the electric heat section dictionary even though they
                    // sit in the heat pump group, so a heat pump unit that also has electric
                    // auxiliary heat can show the same values again in the auxiliary capacity
                    // rows.
                    unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                    {
                        HeatingSectionCategories = "Input (Emergency/Aux):",
                        HeatingSectionValues = values.GetValue("{0} / {1}", ReportDictionaryHeatingSectionElectricHeat.InputEmergency, ReportDictionaryHeatingSectionElectricHeat.InputLLHActiveEmergency)
                    });
                }

                // Fan temperature rise, when present, is the last heat pump row before the second
                // spacer.
                if (values.ContainsKey(ReportDictionaryHeatPump.FanTempRise))
                {
                    // This is a single-value row with no DB/WB pairing.
                    unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                    {
                        HeatingSectionCategories = "Fan Temp Rise:",
                        HeatingSectionValues = values.GetValue(ReportDictionaryHeatPump.FanTempRise)
                    });
                }
            }

            // Second spacer, added whether or not a heat pump is fitted, so the auxiliary block
            // always starts after a blank row.
            unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
            {
                HeatingSectionCategories = "",
                HeatingSectionValues = ""
            });

            // The auxiliary type row is always added, even when none of the electric, gas, hot
            // water or steam flags is set; in that case it is the last row returned.
            unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
            {
                HeatingSectionCategories = "Auxiliary Heating Type:",
                HeatingSectionValues = values.GetValue(ReportDictionaryHeatingGeneral.Type)
            });

            // Auxiliary heat types are exclusive in this order: electric wins over gas, gas over
            // hot water, hot water over steam.
            if (fs.UnitOptions.Has_ElectricHeat)
            {
                // Airflow comes from the general heating dictionary, and the gas, hot water and
                // steam groups read that same key.
                unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                {
                    HeatingSectionCategories = "Heating Airflow:",
                    HeatingSectionValues = values.GetValue(ReportDictionaryHeatingGeneral.Airflow)
                });

                // When the auxiliary (LLH active emergency) input key is present, the single
                // capacity row is split into an emergency row and an auxiliary row; without that
                // key only one "Total Capacity" row is shown, read from the stage-two high input.
                // So an electric unit yields either two capacity rows or one, never three.
                if(values.ContainsKey(ReportDictionaryHeatingSectionElectricHeat.InputLLHActiveEmergency))
                {
                    // Both this row and the heat pump input row read InputEmergency, but here it
                    // is written only when the InputLLHActiveEmergency key is present.
                    unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                    {
                        HeatingSectionCategories = "Emergency Capacity:",
                        HeatingSectionValues = values.GetValue(ReportDictionaryHeatingSectionElectricHeat.InputEmergency)
                    });

                    // The auxiliary row prints the very key whose presence triggered the split, so
                    // this value is known to be present.
                    unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                    {
                        HeatingSectionCategories = "Auxiliary Capacity:",
                        HeatingSectionValues = values.GetValue(ReportDictionaryHeatingSectionElectricHeat.InputLLHActiveEmergency)
                    });
                }
                else
                {
                    // The stage-two high input is read only in this fallback; it is never shown
                    // when the split applies.
                    unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                    {
                        HeatingSectionCategories = "Total Capacity:",
                        HeatingSectionValues = values.GetValue(ReportDictionaryHeatingSectionElectricHeat.InputAuxiliaryStageTwoHigh)
                    });
                }

                // The EmergencyEntering key only chooses the label here; both branches read the
                // same EnteringAirTempDB/WB keys, so the shown temperatures are identical and only
                // the "Emergency" prefix changes.
                if(values.ContainsKey(ReportDictionaryHeatingSectionElectricHeat.EmergencyEntering))
                {
                    // The capacity split and this label choice test different keys, so a unit can
                    // show split capacities with plain temperature labels, or the other way round.
                    unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                    {
                        HeatingSectionCategories = "Emergency Entering Air Temp (DB/WB):",
                        HeatingSectionValues = values.GetValue("{0} / {1}", ReportDictionaryHeatingSectionElectricHeat.EnteringAirTempDB, ReportDictionaryHeatingSectionElectricHeat.EnteringAirTempWB)
                    });
                }
                else
                {
                    // The plain label is used whenever EmergencyEntering is absent, including
                    // units that do have the auxiliary capacity split.
                    unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                    {
                        HeatingSectionCategories = "Entering Air Temp (DB/WB):",
                        HeatingSectionValues = values.GetValue("{0} / {1}", ReportDictionaryHeatingSectionElectricHeat.EnteringAirTempDB, ReportDictionaryHeatingSectionElectricHeat.EnteringAirTempWB)
                    });
                }

                // As with the entering row, EmergencyLeaving only picks the label; both branches
                // format LeavingAirTempDB/WB.
                if(values.ContainsKey(ReportDictionaryHeatingSectionElectricHeat.EmergencyLeaving))
                {
                    // The leaving label tests its own EmergencyLeaving key, independently of the
                    // entering label.
                    unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                    {
                        HeatingSectionCategories = "Emergency Leaving Air Temp (DB/WB):",
                        HeatingSectionValues = values.GetValue("{0} / {1}", ReportDictionaryHeatingSectionElectricHeat.LeavingAirTempDB, ReportDictionaryHeatingSectionElectricHeat.LeavingAirTempWB)
                    });
                }
                else
                {
                    // The plain leaving label is used whenever EmergencyLeaving is absent.
                    unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                    {
                        HeatingSectionCategories = "Leaving Air Temp (DB/WB):",
                        HeatingSectionValues = values.GetValue("{0} / {1}", ReportDictionaryHeatingSectionElectricHeat.LeavingAirTempDB, ReportDictionaryHeatingSectionElectricHeat.LeavingAirTempWB)
                    });
                }

                // The same EmergencyEntering test is repeated on purpose so the auxiliary entering
                // row sits after both emergency rows rather than between them; it adds a second
                // row only when the emergency split applies.
                if(values.ContainsKey(ReportDictionaryHeatingSectionElectricHeat.EmergencyEntering))
                {
                    // The auxiliary entering values read the AuxiliaryEntering keys, which are
                    // separate from the EnteringAirTemp keys shown in the row above.
                    unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                    {
                        HeatingSectionCategories = "Auxiliary Entering Air Temp (DB/WB):",
                        HeatingSectionValues = values.GetValue("{0} / {1}", ReportDictionaryHeatingSectionElectricHeat.AuxiliaryEnteringDB, ReportDictionaryHeatingSectionElectricHeat.AuxiliaryEnteringWB)
                    });
                }

                // Adds the auxiliary leaving row under the same condition as the emergency leaving
                // label, keeping the emergency and auxiliary rows paired.
                if(values.ContainsKey(ReportDictionaryHeatingSectionElectricHeat.EmergencyLeaving))
                {
                    // With both emergency keys present, the temperature rows are ordered:
                    // emergency entering, emergency leaving, auxiliary entering, auxiliary
                    // leaving.
                    unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                    {
                        HeatingSectionCategories = "Auxiliary Leaving Air Temp (DB/WB):",
                        HeatingSectionValues = values.GetValue("{0} / {1}", ReportDictionaryHeatingSectionElectricHeat.AuxiliaryLeavingDB, ReportDictionaryHeatingSectionElectricHeat.AuxiliaryLeavingWB)
                    });
                }

                // Closing blank row separates the auxiliary block from whatever section follows in
                // the report.
                unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                {
                    HeatingSectionCategories = "Electric Heat FLA:",
                    HeatingSectionValues = values.GetValue(ReportDictionaryHeatingSectionElectricHeat.ElectricHeatFLA)
                });

                // This spacer closes the electric group; every auxiliary branch ends with one, so
                // the group runs from six rows with no optional keys to nine with all of them.
                unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                {
                    HeatingSectionCategories = "",
                    HeatingSectionValues = ""
                });
            }
            else if (fs.UnitOptions.Has_GasHeat)
            {
                // The gas group starts with the same general airflow key and runs from seven rows
                // to ten, depending on the three optional keys.
                unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                {
                    HeatingSectionCategories = "Heating Airflow:",
                    HeatingSectionValues = values.GetValue(ReportDictionaryHeatingGeneral.Airflow)
                });

                // Gas heat mirrors the electric rule: the auxiliary key splits capacity into
                // emergency (gross high fire) and auxiliary rows, otherwise one "Total Capacity"
                // row from high-fire input.
                if (values.ContainsKey(ReportDictionaryHeatingSectionGasHeat.InputLLHActiveEmergency))
                {
                    // The split is decided by InputLLHActiveEmergency, but the emergency value
                    // comes from InputGrossHighFire, which is not itself checked before it is
                    // read.
                    unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                    {
                        HeatingSectionCategories = "Emergency Capacity:",
                        HeatingSectionValues = values.GetValue(ReportDictionaryHeatingSectionGasHeat.InputGrossHighFire)
                    });

                    // As in the electric group, the auxiliary row prints the key whose presence
                    // chose the split.
                    unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                    {
                        HeatingSectionCategories = "Auxiliary Capacity:",
                        HeatingSectionValues = values.GetValue(ReportDictionaryHeatingSectionGasHeat.InputLLHActiveEmergency)
                    });
                }
                else
                {
                    // The unsplit total reads InputHighFire, a different key from the
                    // InputGrossHighFire shown as emergency capacity, so the capacity figure
                    // printed can depend on which branch runs.
                    unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                    {
                        HeatingSectionCategories = "Total Capacity:",
                        HeatingSectionValues = values.GetValue(ReportDictionaryHeatingSectionGasHeat.InputHighFire)
                    });
                }

                // For gas the label checks the DB emergency keys, and the values still come from
                // the plain EnteringAirTemp keys in both branches, so only the row title differs.
                if(values.ContainsKey(ReportDictionaryHeatingSectionGasHeat.EmergencyEnteringDB))
                {
                    // Gas tests the EmergencyEnteringDB key, while the electric group tests a key
                    // named EmergencyEntering without the DB suffix.
                    unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                    {
                        HeatingSectionCategories = "Emergency Entering Air Temp (DB/WB):",
                        HeatingSectionValues = values.GetValue("{0} / {1}", ReportDictionaryHeatingSectionGasHeat.EnteringAirTempDB, ReportDictionaryHeatingSectionGasHeat.EnteringAirTempWB)
                    });
                }
                else
                {
                    // The plain entering label is written whenever EmergencyEnteringDB is absent.
                    unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                    {
                        HeatingSectionCategories = "Entering Air Temp (DB/WB):",
                        HeatingSectionValues = values.GetValue("{0} / {1}", ReportDictionaryHeatingSectionGasHeat.EnteringAirTempDB, ReportDictionaryHeatingSectionGasHeat.EnteringAirTempWB)
                    });
                }

                // EmergencyLeavingDB chooses the title only; both branches read
                // LeavingAirTempDB/WB.
                if(values.ContainsKey(ReportDictionaryHeatingSectionGasHeat.EmergencyLeavingDB))
                {
                    // The leaving label is decided by EmergencyLeavingDB, independently of the
                    // entering decision above.
                    unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                    {
                        HeatingSectionCategories = "Emergency Leaving Air Temp (DB/WB):",
                        HeatingSectionValues = values.GetValue("{0} / {1}", ReportDictionaryHeatingSectionGasHeat.LeavingAirTempDB, ReportDictionaryHeatingSectionGasHeat.LeavingAirTempWB)
                    });
                }
                else
                {
                    // Both leaving branches format the same LeavingAirTempDB and LeavingAirTempWB
                    // pair.
                    unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                    {
                        HeatingSectionCategories = "Leaving Air Temp (DB/WB):",
                        HeatingSectionValues = values.GetValue("{0} / {1}", ReportDictionaryHeatingSectionGasHeat.LeavingAirTempDB, ReportDictionaryHeatingSectionGasHeat.LeavingAirTempWB)
                    });
                }

                // Repeats the emergency test so auxiliary rows are listed after the emergency
                // pair, matching the electric layout.
                if(values.ContainsKey(ReportDictionaryHeatingSectionGasHeat.EmergencyEnteringDB))
                {
                    // The auxiliary entering row reads the gas AuxiliaryEntering keys and appears
                    // only alongside the emergency entering label.
                    unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                    {
                        HeatingSectionCategories = "Auxiliary Entering Air Temp (DB/WB):",
                        HeatingSectionValues = values.GetValue("{0} / {1}", ReportDictionaryHeatingSectionGasHeat.AuxiliaryEnteringDB, ReportDictionaryHeatingSectionGasHeat.AuxiliaryEnteringWB)
                    });
                }

                // This test repeats the leaving label condition so that the auxiliary leaving row
                // is paired with it.
                if(values.ContainsKey(ReportDictionaryHeatingSectionGasHeat.EmergencyLeavingDB))
                {
                    // The auxiliary leaving values come from the gas AuxiliaryLeaving keys.
                    unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                    {
                        HeatingSectionCategories = "Auxiliary Leaving Air Temp (DB/WB):",
                        HeatingSectionValues = values.GetValue("{0} / {1}", ReportDictionaryHeatingSectionGasHeat.AuxiliaryLeavingDB, ReportDictionaryHeatingSectionGasHeat.AuxiliaryLeavingWB)
                    });
                }

                // Consumption and turndown come after all the temperature rows and appear only in
                // the gas group.
                unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                {
                    HeatingSectionCategories = "Consumption:",
                    HeatingSectionValues = values.GetValue(ReportDictionaryHeatingSectionGasHeat.Consumption)
                });

                // Turndown is a single-key row read from the TurnDownRatio key.
                unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                {
                    HeatingSectionCategories = "Total Turndown Ratio:",
                    HeatingSectionValues = values.GetValue(ReportDictionaryHeatingSectionGasHeat.TurnDownRatio)
                });

                // This closing spacer ends the gas group, matching the electric group's layout.
                unitRatingHeatingSections.Add(new UnitRatingHeatingSection()
                {
                    HeatingSectionCategories = "",
                    HeatingSectionValues = ""
                });
            }
            else if(fs.UnitOptions.Has_HotWaterHeat)
            {
                // Hot water and steam have no optional rows, so the whole group is added in one
                // AddRange with the trailing spacer as its last element.
                unitRatingHeatingSections.AddRange(new[]
                {
                    new UnitRatingHeatingSection()
                    {
                        // The hot water group always adds ten elements, spacer included; as in hot
                        // water preheat, the "Head" half of the GPM row is filled from the EAT
                        // key.
                        HeatingSectionCategories = "Heating Airflow:",
                        HeatingSectionValues = values.GetValue(ReportDictionaryHeatingGeneral.Airflow)
                    },
                    new UnitRatingHeatingSection()
                    {
                        HeatingSectionCategories = "Total Capacity:",
                        HeatingSectionValues = values.GetValue(ReportDictionaryHeatingSectionHotWaterHeat.Capacity)
                    },
                    new UnitRatingHeatingSection()
                    {
                        HeatingSectionCategories = "Entering Air Temp (DB/WB):",
                        HeatingSectionValues = values.GetValue("{0} / {1}", ReportDictionaryHeatingSectionHotWaterHeat.EnteringAirTempDB, ReportDictionaryHeatingSectionHotWaterHeat.EnteringAirTempWB)
                    },
                    new UnitRatingHeatingSection()
                    {
                        HeatingSectionCategories = "Leaving Air Temp (DB/WB):",
                        HeatingSectionValues = values.GetValue("{0} / {1}", ReportDictionaryHeatingSectionHotWaterHeat.LeavingAirTempDB, ReportDictionaryHeatingSectionHotWaterHeat.LeavingAirTempWB)
                    },
                    new UnitRatingHeatingSection()
                    {
                        HeatingSectionCategories = "Entering Fluid:",
                        HeatingSectionValues = values.GetValue(ReportDictionaryHeatingSectionHotWaterHeat.EnteringFluid)
                    },
                    new UnitRatingHeatingSection()
                    {
                        HeatingSectionCategories = "Leaving Fluid:",
                        HeatingSectionValues = values.GetValue(ReportDictionaryHeatingSectionHotWaterHeat.LeavingFluid)
                    },
                    new UnitRatingHeatingSection()
                    {
                        HeatingSectionCategories = "GPM / Head:",
                        HeatingSectionValues = values.GetValue("{0} / {1}", ReportDictionaryHeatingSectionHotWaterHeat.GPM, ReportDictionaryHeatingSectionHotWaterHeat.EAT)
                    },
                    new UnitRatingHeatingSection()
                    {
                        HeatingSectionCategories = "Glycol % / Velocity:",
                        HeatingSectionValues = values.GetValue("{0} / {1}", ReportDictionaryHeatingSectionHotWaterHeat.GlycolPercent, ReportDictionaryHeatingSectionHotWaterHeat.WaterFlowVelocity)
                    },
                    new UnitRatingHeatingSection()
                    {
                        HeatingSectionCategories = "FA / RD / FPI / FV:",
                        HeatingSectionValues = values.GetValue("{0} / {1} / {2} / {3}", ReportDictionaryHeatingSectionHotWaterHeat.FaceArea, ReportDictionaryHeatingSectionHotWaterHeat.RowDepth, ReportDictionaryHeatingSectionHotWaterHeat.FPI, ReportDictionaryHeatingSectionHotWaterHeat.FaceVelocity)
                    },
                    new UnitRatingHeatingSection()
                    {
                        HeatingSectionCategories = "",
                        HeatingSectionValues = ""
                    }
                });
            }
            else if(fs.UnitOptions.Has_SteamHeat)
            {
                // Steam entering air temperature is read from the FinalAirTemp keys, not an
                // EnteringAirTemp key.
                unitRatingHeatingSections.AddRange(new[]
                {
                    new UnitRatingHeatingSection()
                    {
                        // The steam group always adds eight elements, spacer included, and unlike
                        // hot water it has no fluid or glycol rows.
                        HeatingSectionCategories = "Heating Airflow:",
                        HeatingSectionValues = values.GetValue(ReportDictionaryHeatingGeneral.Airflow)
                    },
                    new UnitRatingHeatingSection()
                    {
                        HeatingSectionCategories = "Total Capacity:",
                        HeatingSectionValues = values.GetValue(ReportDictionaryHeatingSectionSteamHeat.Capacity)
                    },
                    new UnitRatingHeatingSection()
                    {
                        HeatingSectionCategories = "Entering Air Temp (DB/WB):",
                        HeatingSectionValues = values.GetValue("{0} / {1}", ReportDictionaryHeatingSectionSteamHeat.FinalAirTempDB, ReportDictionaryHeatingSectionSteamHeat.FinalAirTempWB)
                    },
                    new UnitRatingHeatingSection()
                    {
                        HeatingSectionCategories = "Leaving Air Temp (DB/WB):",
                        HeatingSectionValues = values.GetValue("{0} / {1}", ReportDictionaryHeatingSectionSteamHeat.LeavingAirTempDB, ReportDictionaryHeatingSectionSteamHeat.LeavingAirTempWB)
                    },
                    new UnitRatingHeatingSection()
                    {
                        HeatingSectionCategories = "Entering Steam:",
                        HeatingSectionValues = values.GetValue(ReportDictionaryHeatingSectionSteamHeat.EnteringSteam)
                    },
                    new UnitRatingHeatingSection()
                    {
                        HeatingSectionCategories = "Condensate: ",
                        HeatingSectionValues = values.GetValue(ReportDictionaryHeatingSectionSteamHeat.Condensate)
                    },
                    new UnitRatingHeatingSection()
                    {
                        HeatingSectionCategories = "FA / RD / FPI / FV:",
                        HeatingSectionValues = values.GetValue("{0} / {1} / {2} / {3}", ReportDictionaryHeatingSectionSteamHeat.FaceArea, ReportDictionaryHeatingSectionSteamHeat.RowDepth, ReportDictionaryHeatingSectionSteamHeat.FPI, ReportDictionaryHeatingSectionSteamHeat.FaceVelocity)
                    },
                    new UnitRatingHeatingSection()
                    {
                        HeatingSectionCategories = "",
                        HeatingSectionValues = ""
                    }
                });
            }

            // The list is never null; with no flags set it still holds the two spacers and the
            // auxiliary type row.
            return unitRatingHeatingSections;
        }
    }
}
