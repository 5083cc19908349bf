/*
 * Turns a feature string and a PerformanceValues lookup into label/value rows for the cooling,
 * alternative cooling, condensing capacity and reheat parts of a report. Each method reads only
 * its parameters and appends rows in a fixed order, reading fields through GetValue or testing
 * them with ContainsKey. Unit option flags, the feature string type and its Gen value decide which
 * row groups appear. Some rows appear only when their value is present or non-empty. Blank rows
 * whose cells are empty strings act as spacers between groups. When there is nothing to show, some
 * methods return null and others return an empty list, so callers must handle both.
 */
using QUANOTO.Engine.Report.DataService.Model;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Enum;



namespace QUANOTO.Engine.Report.DataService
{
    public partial class EcatDataService : IEcatDataService
    {
        /// <summary>
        /// Builds the main cooling block as a flat list of label/value rows in this order: a
        /// leading spacer, optional bypass and condenser fan FEI rows, a spacer, the fan groups, a
        /// spacer, the coil rows, then the optional energy recovery and suction temperature rows.
        /// The fs flags choose which fan and coil groups appear, and values supplies every cell.
        /// The result is never null. With no optional data and no flags set it still holds 6 rows:
        /// two spacers, the three supply air fan rows and the spacer before the coil section.
        /// </summary>
        private List<UnitRatingCoolingSectionExtended> GetMainCoolingExtended(FeatureString fs, PerformanceValues values)
        {
            // Each row starts with a blank spacer row, so the first real row is always at index 1
            // or later.
            List<UnitRatingCoolingSectionExtended> result = new List<UnitRatingCoolingSectionExtended>()
            {
                new UnitRatingCoolingSectionExtended
                {
                    Categories = "", Values = ""
                },
            };

            // Each optional row is added only when its lookup is neither null nor empty. The value
            // is read once for the test and again for the cell, so the row shows the same text
            // that passed the test.
            if(!string.IsNullOrEmpty(values.GetValue(ReportDictionaryCoolingSectionAirHandler.MixedAirBypass)))
            {
                result.Add(new UnitRatingCoolingSectionExtended
                {
                    Categories = "Mixed Air Bypass:",
                    Values = values.GetValue(ReportDictionaryCoolingSectionAirHandler.MixedAirBypass)
                });
            }
            
            if(!string.IsNullOrEmpty(values.GetValue(ReportDictionaryCoolingSectionAirHandler.ReturnAirBypass)))
            {
                result.Add(new UnitRatingCoolingSectionExtended
                {
                    Categories = "Return Air Bypass:",
                    Values = values.GetValue(ReportDictionaryCoolingSectionAirHandler.ReturnAirBypass)
                });
            }
            
            // Each of the six condenser fan checks is independent, and labels keep their fixed
            // numbers. If fan 2 is empty but fans 1 and 3 have values, the block shows "Condenser
            // Fan 1 FEI:" and "Condenser Fan 3 FEI:" with no row for fan 2.
            if(!string.IsNullOrEmpty(values.GetValue(ReportDictionaryCoolingSectionAirHandler.CondFanFei1)))
            {
                result.Add(new UnitRatingCoolingSectionExtended
                {
                    Categories = "Condenser Fan 1 FEI:",
                    Values = values.GetValue(ReportDictionaryCoolingSectionAirHandler.CondFanFei1)
                });
            }

            if(!string.IsNullOrEmpty(values.GetValue(ReportDictionaryCoolingSectionAirHandler.CondFanFei2)))
            {
                result.Add(new UnitRatingCoolingSectionExtended
                {
                    Categories = "Condenser Fan 2 FEI:",
                    Values = values.GetValue(ReportDictionaryCoolingSectionAirHandler.CondFanFei2)
                });
            }

            if(!string.IsNullOrEmpty(values.GetValue(ReportDictionaryCoolingSectionAirHandler.CondFanFei3)))
            {
                result.Add(new UnitRatingCoolingSectionExtended
                {
                    Categories = "Condenser Fan 3 FEI:",
                    Values = values.GetValue(ReportDictionaryCoolingSectionAirHandler.CondFanFei3)
                });
            }

            if(!string.IsNullOrEmpty(values.GetValue(ReportDictionaryCoolingSectionAirHandler.CondFanFei4)))
            {
                result.Add(new UnitRatingCoolingSectionExtended
                {
                    Categories = "Condenser Fan 4 FEI:",
                    Values = values.GetValue(ReportDictionaryCoolingSectionAirHandler.CondFanFei4)
                });
            }

            if(!string.IsNullOrEmpty(values.GetValue(ReportDictionaryCoolingSectionAirHandler.CondFanFei5)))
            {
                result.Add(new UnitRatingCoolingSectionExtended
                {
                    Categories = "Condenser Fan 5 FEI:",
                    Values = values.GetValue(ReportDictionaryCoolingSectionAirHandler.CondFanFei5)
                });
            }

            if(!string.IsNullOrEmpty(values.GetValue(ReportDictionaryCoolingSectionAirHandler.CondFanFei6)))
            {
                result.Add(new UnitRatingCoolingSectionExtended
                {
                    Categories = "Condenser Fan 6 FEI:",
                    Values = values.GetValue(ReportDictionaryCoolingSectionAirHandler.CondFanFei6)
                });
            }

            // This spacer is added even when none of the optional rows above were, which leaves
            // two blank rows in a row at the top.
            result.Add(new UnitRatingCoolingSectionExtended
            {
                Categories = "", Values = ""
            });

            // The supply air fan rows are added with no flag or presence check. The pattern's
            // placeholders are filled in order by the keys that follow: quantity, diameter, then
            // BHP for {0}, {1} and {2}.
            result.Add(new UnitRatingCoolingSectionExtended
            {
                Categories = "Supply Air Fan:",
                Values = values.GetValue("{0} x {1} @ {2} Ea.", ReportDictionaryCoolingSectionAirHandler.SaFanQty, ReportDictionaryCoolingSectionAirHandler.SaFanDiameter, ReportDictionaryCoolingSectionAirHandler.SaFanBhp)
            });

            result.Add(new UnitRatingCoolingSectionExtended
            {
                Categories = "SA Fan RPM / Width:",
                Values = values.GetValue("{0} / {1}", ReportDictionaryCoolingSectionAirHandler.SaFanRpm, ReportDictionaryCoolingSectionAirHandler.SaFanWidth)
            });

            result.Add(new UnitRatingCoolingSectionExtended
            {
                Categories = "SA Fan FEI:",
                Values = values.GetValue(ReportDictionaryCoolingSectionAirHandler.SaFanFei)
            });
            
            // The exhaust fan group adds exactly three rows, or none when Has_EAFan is false. No
            // empty-value test is made, unlike the rows keyed on condenser fans.
            if(fs.UnitOptions.Has_EAFan)
            {
                result.Add(new UnitRatingCoolingSectionExtended
                {
                    Categories = "Exhaust Air Fan:",
                    Values = values.GetValue("{0} x {1} @ {2} Ea.", ReportDictionaryCoolingSectionAirHandler.EaFanQty, ReportDictionaryCoolingSectionAirHandler.EaFanDiameter, ReportDictionaryCoolingSectionAirHandler.EaFanBhp)
                });

                result.Add(new UnitRatingCoolingSectionExtended
                {
                    Categories = "EA Fan RPM / Width:",
                    Values = values.GetValue("{0} / {1}", ReportDictionaryCoolingSectionAirHandler.EaFanRpm, ReportDictionaryCoolingSectionAirHandler.EaFanWidth)
                });

                result.Add(new UnitRatingCoolingSectionExtended
                {
                    Categories = "EA Fan FEI:",
                    Values = values.GetValue(ReportDictionaryCoolingSectionAirHandler.EaFanFei)
                });
            }
            
            // The return fan group also adds three rows under its flag. Its middle row has two
            // forms, chosen by the diameter text.
            if(fs.UnitOptions.Has_RAFan)
            {
                result.Add(new UnitRatingCoolingSectionExtended
                {
                    Categories = "Return Air Fan:",
                    Values = values.GetValue("{0} x {1} @ {2} Ea.", ReportDictionaryCoolingSectionAirHandler.RaFanQty, ReportDictionaryCoolingSectionAirHandler.RaFanDiameter, ReportDictionaryCoolingSectionAirHandler.RaFanBhp)
                });

                // Only the first two characters of the RA fan diameter text decide the layout. An
                // "MW" prefix shows pitch in place of width. A missing or shorter diameter string
                // falls back to the width layout.
                if(values.GetValue(ReportDictionaryCoolingSectionAirHandler.RaFanDiameter)?.StartsWith("MW", StringComparison.Ordinal) == true)
                {
                    result.Add(new UnitRatingCoolingSectionExtended
                    {
                        Categories = "RA Fan RPM / Pitch:",
                        Values = values.GetValue("{0} / {1}", ReportDictionaryCoolingSectionAirHandler.RaFanRpm, ReportDictionaryCoolingSectionAirHandler.RaFanPitch)
                    });
                }
                else
                {
                    result.Add(new UnitRatingCoolingSectionExtended
                    {
                        Categories = "RA Fan RPM / Width:",
                        Values = values.GetValue("{0} / {1}", ReportDictionaryCoolingSectionAirHandler.RaFanRpm, ReportDictionaryCoolingSectionAirHandler.RaFanWidth)
                    });
                }

                result.Add(new UnitRatingCoolingSectionExtended
                {
                    Categories = "RA Fan FEI:",
                    Values = values.GetValue(ReportDictionaryCoolingSectionAirHandler.RaFanFei)
                });
            }
            
            // Spacer between the fan groups and the coil rows. It is added whatever the flags are.
            result.Add(new UnitRatingCoolingSectionExtended
            {
                Categories = "", Values = ""
            });

            // Chilled water is tested first, and the else-if means a unit flagged for both a
            // chilled water coil and a cooling coil gets only the "CW" labels. Both branches read
            // the same four keys and differ only in their labels.
            if(fs.UnitOptions.Has_ChilledWaterCoil)
            {
                result.Add(new UnitRatingCoolingSectionExtended
                {
                    Categories = "CW Coil: ",
                    Values = values.GetValue("{0} / {1} Rows / {2}", ReportDictionaryCoolingSectionAirHandler.CwircFpm, ReportDictionaryCoolingSectionAirHandler.CoolingCoilRows, ReportDictionaryCoolingSectionAirHandler.CoolingCoilStage)
                });

                result.Add(new UnitRatingCoolingSectionExtended
                {
                    Categories = "CW Face Velocity: ",
                    Values = values.GetValue(ReportDictionaryCoolingSectionAirHandler.CoolingCoilFaceVelocity)
                });
            }
            else if(fs.UnitOptions.Has_CoolingCoil)
            {
                // This branch is reached only when Has_ChilledWaterCoil is false. With neither
                // coil flag set, no coil rows are added.
                result.Add(new UnitRatingCoolingSectionExtended
                {
                    Categories = "Evaporator Coil: ",
                    Values = values.GetValue("{0} / {1} Rows / {2}", ReportDictionaryCoolingSectionAirHandler.CwircFpm, ReportDictionaryCoolingSectionAirHandler.CoolingCoilRows, ReportDictionaryCoolingSectionAirHandler.CoolingCoilStage)
                });

                result.Add(new UnitRatingCoolingSectionExtended
                {
                    Categories = "Evaporator Face Velocity: ",
                    Values = values.GetValue(ReportDictionaryCoolingSectionAirHandler.CoolingCoilFaceVelocity)
                });
            }
            
            // The two values are joined with " x " by plain string concatenation. If either lookup
            // yields null, C# treats it as empty, so the row can read just " x " or have one side
            // blank.
            if(fs.UnitOptions.Has_EnergyRecovery)
            {
                result.Add(new UnitRatingCoolingSectionExtended
                {
                    Categories = "Energy Recovery: ",
                    Values = values.GetValue(ReportDictionaryCoolingSectionAirHandler.ErDeadbandRange) + " x " + values.GetValue(ReportDictionaryCoolingSectionAirHandler.ErFaceVelocity)
                });
            }
            
            // Unlike the IsNullOrEmpty checks above, this row depends on the key's presence. A key
            // that is present with an empty value still produces a row with an empty cell. The key
            // comes from the unit information dictionary, not the air handler one.
            if(values.ContainsKey(ReportDictionaryUnitInformation.OaFixedSettingsEatDbLeaIntoOaCoilTemp))
            {
                result.Add(new UnitRatingCoolingSectionExtended
                {
                    Categories = "Evaporator Suction Temp: ",
                    Values = values.GetValue(ReportDictionaryUnitInformation.OaFixedSettingsEatDbLeaIntoOaCoilTemp)
                });
            }

            // Row count varies with the data. Callers should not assume fixed positions beyond the
            // leading spacer.
            return result;
        }

        /// <summary>
        /// Builds the alternative cooling table by branching on the feature string type and, for
        /// the rooftop types, on Gen. The result can be null for RTE, a filled list for RT or for a
        /// rooftop type with Gen "CL", and an empty list for every other case, including types the
        /// switch does not name.
        /// </summary>
        private List<AlternativeCoolingSectionTable> GetAltCooling(FeatureString fs, PerformanceValues values)
        {

            // Starts as an empty list from a collection expression. It is returned as is when no
            // case below adds rows.
            List<AlternativeCoolingSectionTable> results =
            [
            ];
                        // The switch has no default case, so any FsType other than the five listed
                        // falls through with the list still empty.
                        switch (fs.FsType)
                        {
                            // RT yields six rows: the design row, a spacer, then one row per
                            // suction circuit 1 to 4.
                            case FeatureStringType.RT:
                                // The label takes its temperature text from a column key. If that
                                // lookup yields null, concatenation leaves "Cooling @  Suction: "
                                // with the temperature missing. No null fallback is applied to the
                                // value cell in this branch.
                                results.Add(new AlternativeCoolingSectionTable()
                                {
                                    Categories = "Cooling @ " + values.GetValue(ReportDictionaryCoolingSectionCondensingUnit.CoolingSuctionDesignColumn) + " Suction: ",
                                    Values = values.GetValue(ReportDictionaryCoolingSectionCondensingUnit.UnitCostSuctionDesign)
                                });

                                // Spacer that separates the design row from the four circuit rows.
                                results.Add(new AlternativeCoolingSectionTable()
                                {
                                    Categories = "",
                                    Values = ""
                                });

                                // Circuits 1 to 4 follow the same pattern, each pairing its own
                                // column key for the label with its own capacity key for the
                                // value.
                                results.Add(new AlternativeCoolingSectionTable()
                                {
                                    Categories = "Cooling @ " + values.GetValue(ReportDictionaryCoolingSectionCondensingUnit.CoolingSuctionCircuit1Column) + " Suction: ",
                                    Values = values.GetValue(ReportDictionaryCoolingSectionCondensingUnit.UnitCoolingSuctionCircuit1)
                                });

                                results.Add(new AlternativeCoolingSectionTable()
                                {
                                    Categories = "Cooling @ " + values.GetValue(ReportDictionaryCoolingSectionCondensingUnit.CoolingSuctionCircuit2Column) + " Suction: ",
                                    Values = values.GetValue(ReportDictionaryCoolingSectionCondensingUnit.UnitCoolingSuctionCircuit2)
                                });

                                results.Add(new AlternativeCoolingSectionTable()
                                {
                                    Categories = "Cooling @ " + values.GetValue(ReportDictionaryCoolingSectionCondensingUnit.CoolingSuctionCircuit3Column) + " Suction: ",
                                    Values = values.GetValue(ReportDictionaryCoolingSectionCondensingUnit.UnitCoolingSuctionCircuit3)
                                });

                                results.Add(new AlternativeCoolingSectionTable()
                                {
                                    Categories = "Cooling @ " + values.GetValue(ReportDictionaryCoolingSectionCondensingUnit.CoolingSuctionCircuit4Column) + " Suction: ",
                                    Values = values.GetValue(ReportDictionaryCoolingSectionCondensingUnit.UnitCoolingSuctionCircuit4)
                                });
                                // Exits the outer switch with the six RT rows in place.
                                break;
                            case FeatureStringType.RTU:
                            case FeatureStringType.RooftopFS: case FeatureStringType.Rooftop2FS:
                                // Only Gen "CL" adds rows. Other Gen values, named or not, leave
                                // the list empty. The string match is exact, so case matters.
                                switch (fs.Gen)
                                {
                                    case "CL":
                                        // Rows for "CL": total capacity, a spacer, circuit 1,
                                        // circuit 2, then two trailing spacers, six rows in all.
                                        results.Add(new AlternativeCoolingSectionTable()
                                        {
                                            Categories = "Total Capacity: ",
                                            Values = values.GetValue(ReportDictionaryCoolingSectionCondensingUnit.UnitCostSuctionDesign) ?? ""
                                        });

                                        results.Add(new AlternativeCoolingSectionTable()
                                        {
                                            Categories = "",
                                            Values = ""
                                        });

                                        // Only two circuits are listed for this type, read from
                                        // the CpCostSuctionDesign1 and CpCostSuctionDesign2 keys.
                                        results.Add(new AlternativeCoolingSectionTable()
                                        {
                                            Categories = "Circuit (1) Capacity: ",
                                            Values = values.GetValue(ReportDictionaryCoolingSectionCondensingUnit.CpCostSuctionDesign1) ?? ""
                                        });

                                        results.Add(new AlternativeCoolingSectionTable()
                                        {
                                            Categories = "Circuit (2) Capacity: ",
                                            Values = values.GetValue(ReportDictionaryCoolingSectionCondensingUnit.CpCostSuctionDesign2) ?? ""
                                        });

                                        // These two trailing spacers bring the "CL" block to six
                                        // rows, the same as the RT block.
                                        results.Add(new AlternativeCoolingSectionTable()
                                        {
                                            Categories = "",
                                            Values = ""
                                        });

                                        results.Add(new AlternativeCoolingSectionTable()
                                        {
                                            Categories = "",
                                            Values = ""
                                        });
                                        break;
                                    // These Gen values add nothing. The result is the same as for
                                    // an unlisted Gen: an empty list, not null.
                                    case "RN":
                                    case "RQ":
                                    case "V3":
                                    case "RL":
                                        break;
                                }
                                // Exits the outer switch after the inner Gen switch, whatever Gen
                                // matched.
                                break;
                            // For RTE the method returns null instead of an empty list, so a
                            // caller must test for null before reading the table.
                            case FeatureStringType.RTE:
                                results = null;
                                break;
                        }

            return results;
        }

        /// <summary>
        /// Builds a grid of cooling capacities with up to six columns: suction temperature, total
        /// unit, then circuits 1 to 4. It has a header row, a design row, four suction circuit rows
        /// and two blank rows, eight rows in all. Returns null when the unit-level design capacity
        /// key is absent. Otherwise columns are trimmed according to which circuit keys exist.
        /// </summary>
        private List<CoolingSectionCapacity> GetCondensingCoolingCapacity(PerformanceValues values)
        {
            // The design total key is the only gate for the whole table. If it is missing, nothing
            // else is read and null is returned.
            if(!values.ContainsKey(ReportDictionaryCoolingSectionCondensingUnit.UnitCostSuctionDesign))
            {
                return null;
            }

            // Every row is built with all six cells filled from lookups before any trimming, so
            // later nulling only hides values that were already read.
            List<CoolingSectionCapacity> result =
            [
                new CoolingSectionCapacity()
                {
                    // The header labels are fixed text and go through the same column trimming as
                    // the data rows.
                    FirstColumn = "Suction Temp:",
                    SecondColumn = "Total Unit:",
                    ThirdColumn = "Circuit 1:",
                    FourthColumn = "Circuit 2:",
                    FifthColumn = "Circuit 3:",
                    SixthColumn = "Circuit 4:",
                },
                new CoolingSectionCapacity()
                {
                    FirstColumn = "Design (" + values.GetValue(ReportDictionaryCoolingSectionCondensingUnit.CoolingSuctionDesignColumn) + ")",
                    SecondColumn = values.GetValue(ReportDictionaryCoolingSectionCondensingUnit.UnitCostSuctionDesign),
                    ThirdColumn = values.GetValue(ReportDictionaryCoolingSectionCondensingUnit.CpCostSuctionDesign1),
                    FourthColumn = values.GetValue(ReportDictionaryCoolingSectionCondensingUnit.CpCostSuctionDesign2),
                    FifthColumn = values.GetValue(ReportDictionaryCoolingSectionCondensingUnit.CpCostSuctionDesign3),
                    SixthColumn = values.GetValue(ReportDictionaryCoolingSectionCondensingUnit.CpCostSuctionDesign4)
                },
                new CoolingSectionCapacity()
                {
                    FirstColumn = values.GetValue(ReportDictionaryCoolingSectionCondensingUnit.CoolingSuctionCircuit1Column),
                    SecondColumn = values.GetValue(ReportDictionaryCoolingSectionCondensingUnit.UnitCoolingSuctionCircuit1),
                    ThirdColumn = values.GetValue(ReportDictionaryCoolingSectionCondensingUnit.CpCoolingSuctionCircuit1Unit1),
                    FourthColumn = values.GetValue(ReportDictionaryCoolingSectionCondensingUnit.CpCoolingSuctionCircuit1Unit2),
                    FifthColumn = values.GetValue(ReportDictionaryCoolingSectionCondensingUnit.CpCoolingSuctionCircuit1Unit3),
                    SixthColumn = values.GetValue(ReportDictionaryCoolingSectionCondensingUnit.CpCoolingSuctionCircuit1Unit4)
                },
                new CoolingSectionCapacity()
                {
                    FirstColumn = values.GetValue(ReportDictionaryCoolingSectionCondensingUnit.CoolingSuctionCircuit2Column),
                    SecondColumn = values.GetValue(ReportDictionaryCoolingSectionCondensingUnit.UnitCoolingSuctionCircuit2),
                    ThirdColumn = values.GetValue(ReportDictionaryCoolingSectionCondensingUnit.CpCoolingSuctionCircuit2Unit1),
                    FourthColumn = values.GetValue(ReportDictionaryCoolingSectionCondensingUnit.CpCoolingSuctionCircuit2Unit2),
                    FifthColumn = values.GetValue(ReportDictionaryCoolingSectionCondensingUnit.CpCoolingSuctionCircuit2Unit3),
                    SixthColumn = values.GetValue(ReportDictionaryCoolingSectionCondensingUnit.CpCoolingSuctionCircuit2Unit4)
                },
                new CoolingSectionCapacity()
                {
                    FirstColumn = values.GetValue(ReportDictionaryCoolingSectionCondensingUnit.CoolingSuctionCircuit3Column),
                    SecondColumn = values.GetValue(ReportDictionaryCoolingSectionCondensingUnit.UnitCoolingSuctionCircuit3),
                    ThirdColumn = values.GetValue(ReportDictionaryCoolingSectionCondensingUnit.CpCoolingSuctionCircuit3Unit1),
                    FourthColumn = values.GetValue(ReportDictionaryCoolingSectionCondensingUnit.CpCoolingSuctionCircuit3Unit2),
                    FifthColumn = values.GetValue(ReportDictionaryCoolingSectionCondensingUnit.CpCoolingSuctionCircuit3Unit3),
                    SixthColumn = values.GetValue(ReportDictionaryCoolingSectionCondensingUnit.CpCoolingSuctionCircuit3Unit4)
                },
                new CoolingSectionCapacity()
                {
                    FirstColumn = values.GetValue(ReportDictionaryCoolingSectionCondensingUnit.CoolingSuctionCircuit4Column),
                    SecondColumn = values.GetValue(ReportDictionaryCoolingSectionCondensingUnit.UnitCoolingSuctionCircuit4),
                    ThirdColumn = values.GetValue(ReportDictionaryCoolingSectionCondensingUnit.CpCoolingSuctionCircuit4Unit1),
                    FourthColumn = values.GetValue(ReportDictionaryCoolingSectionCondensingUnit.CpCoolingSuctionCircuit4Unit2),
                    FifthColumn = values.GetValue(ReportDictionaryCoolingSectionCondensingUnit.CpCoolingSuctionCircuit4Unit3),
                    SixthColumn = values.GetValue(ReportDictionaryCoolingSectionCondensingUnit.CpCoolingSuctionCircuit4Unit4)
                },
                new CoolingSectionCapacity()
                {
                    FirstColumn = "",
                    SecondColumn = "",
                    ThirdColumn = "",
                    FourthColumn = "",
                    FifthColumn = "",
                    SixthColumn = ""
                },
                new CoolingSectionCapacity()
                {
                    FirstColumn = "",
                    SecondColumn = "",
                    ThirdColumn = "",
                    FourthColumn = "",
                    FifthColumn = "",
                    SixthColumn = ""
                },
            ];
            
            // The trimming depends on two keys only. Without circuit 2 design data, columns 4 to 6
            // are nulled on all eight rows, leaving suction, total and circuit 1. With circuit 2
            // but without circuit 4, only columns 5 and 6 are nulled. The circuit 3 key is never
            // tested, so when keys 2 and 4 exist, all six columns stay.
            if(!values.ContainsKey(ReportDictionaryCoolingSectionCondensingUnit.CpCostSuctionDesign2))
            {
                foreach(CoolingSectionCapacity capacity in result)
                {
                    capacity.FourthColumn = null;
                    capacity.FifthColumn = null;
                    capacity.SixthColumn = null;
                }
            }
            else if(!values.ContainsKey(ReportDictionaryCoolingSectionCondensingUnit.CpCostSuctionDesign4))
            {
                // This clears circuits 3 and 4 on every row, header included, so the table keeps
                // four columns.
                foreach(CoolingSectionCapacity capacity in result)
                {
                    capacity.FifthColumn = null;
                    capacity.SixthColumn = null;
                }
            }

            // The non-null result always has eight rows. Trimmed cells are null rather than empty
            // strings.
            return result;
        }

        /// <summary>
        /// Builds the reheat coil rows: capacity, leaving air dry bulb and wet bulb, and relative
        /// humidity. It adds all three when either the hot gas reheat flag or the modulating hot
        /// gas reheat flag is set, and none otherwise.
        /// </summary>
        private List<GenericReportItem> GetReheatCoil(FeatureString fs, PerformanceValues values)
        {
            List<GenericReportItem> results = new List<GenericReportItem>();
            // Either flag alone is enough. Both set still gives a single group of three rows, not
            // two.
            if(fs.UnitOptions.Has_HGReheat || fs.UnitOptions.Has_ModulatingHotGasReheat)
            {
                results.Add(new GenericReportItem()
                {
                    Name = "Capacity: ",
                    Value = values.GetValue(ReportDictionaryReheatCoil.ReheatCoolingCapacity)
                });
                // The pattern's placeholders take the dry bulb then the wet bulb key, giving one
                // "DB / WB" cell.
                results.Add(new GenericReportItem()
                {
                    Name = "Leaving Air Temp (DB/WB): ",
                    Value = values.GetValue("{0} / {1}", ReportDictionaryReheatCoil.ReheatLeavingDryBulb, ReportDictionaryReheatCoil.ReheatLeavingWetBulb)
                });                    
                results.Add(new GenericReportItem()
                {
                    Name = "Relative Humidity: ",
                    Value = values.GetValue(ReportDictionaryReheatCoil.ReheatRelHumidity)
                });
            }

            // When neither reheat flag is set, the result is an empty list, never null, unlike the
            // null returned by the capacity and RTE paths.
            return results;
        }
    }
}
