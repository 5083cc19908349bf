/*
 * Builds the display rows for a unit rating report: unit information, two static-pressure tables,
 * the main cooling capacities, and the cooling temperatures with per-circuit capacities. Each
 * helper reads a FeatureString for the unit's options and details, and a PerformanceValues lookup
 * for the formatted numbers. Each helper returns a new list, and the list order is the display
 * order. Rows are included either because a feature flag is set or because a key is present in the
 * values. The helpers share no state and can be called in any order.
 */
using QUANOTO.Engine.Report.DataService.Model;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.UnitControls;
using Microsoft.Extensions.Logging;
using System.Text.Json;

namespace QUANOTO.Engine.Report.DataService;

public partial class EcatDataService : IEcatDataService
{
    /// <summary>
    /// Builds the rows by first appending and then inserting rows at fixed positions. The filter
    /// rows go in at index 2, then the exhaust row and the minimum-room row go in at index 3. For
    /// example, a unit that is not condensing-unit-only, with a final filter and an exhaust fan,
    /// ends up as: weight, ambient, final filter, exhaust, supply, and any optional air rows. If
    /// the minimum-room row is also needed, it lands at index 3 and pushes the exhaust row to index
    /// 4.
    /// </summary>
    private List<UnitRatingUnitInformation> GetUnitInfo(FeatureString fs, PerformanceValues values, bool isSplitSystem)
    {
        string weightCategory, weightValue;
        // Split systems report the air handler's shipping weight and the condensing unit's weight.
        // Other units report operating weight followed by shipping weight.
        if (isSplitSystem)
        {
            weightCategory = "Approx. Weights AHU / CU:";
            weightValue = values.GetValue(ReportDictionaryUnitInformation.Ship_Wgt) + " / " +
                                  values.GetValue(ReportDictionaryUnitInformation.CU_Weight) + " (±5%)";
        }
        else
        {
            weightCategory = "Approx. Op./Ship Weights:";
            weightValue = values.GetValue(ReportDictionaryUnitInformation.Oper_Wgt) + " / " +
                                                values.GetValue(ReportDictionaryUnitInformation.Ship_Wgt) + " (±5%)";
        }

        // These two rows are always present, so the list always has at least two entries when the
        // inserts at index 2 below run.
        var unitInformation = new List<UnitRatingUnitInformation>
        {
            new()
            {
                UnitInformationCategories = weightCategory, UnitInformationValues = weightValue
            },
            new()
            {
                UnitInformationCategories = "Ambient Temperature (DB/WB):",
                UnitInformationValues = values.GetValue(ReportDictionaryUnitInformation.ExtAmbDB) + " / " +
                                        values.GetValue(ReportDictionaryUnitInformation.ExtAmbWB) + " "
            }
        };

        // For condensing-unit-only units, none of the supply, outside or return air rows are
        // added. The list then has exactly the two starting rows before the filter and exhaust
        // inserts.
        if (!fs.UnitOptions.Has_CondensingUnitOnly)
        {
            unitInformation.Add(new UnitRatingUnitInformation()
            {
                UnitInformationCategories = "Supply Airflow/ESP:",
                UnitInformationValues = values.GetValue(ReportDictionaryUnitInformation.SA_CFM) + " / " +
                                        values.GetValue(ReportDictionaryUnitInformation.SA_ESP) + " "
            });

            // The outside airflow row appears only when its key exists. Its value is the looked-up
            // string, used as it is.
            if (values.TryGetValue(ReportDictionaryUnitInformation.OA_CFM, out var oaCfm))
            {
                unitInformation.Add(new UnitRatingUnitInformation()
                {
                    UnitInformationCategories = "Outside Airflow:", UnitInformationValues = oaCfm
                });
            }

            // Only the RA_ESP key decides whether this row appears. RA_CFM is read without its own
            // presence check.
            if (values.TryGetValue(ReportDictionaryUnitInformation.RA_ESP, out var raEsp))
            {
                unitInformation.Add(new UnitRatingUnitInformation()
                {
                    UnitInformationCategories = "Return Airflow/ESP:",
                    UnitInformationValues = values.GetValue(ReportDictionaryUnitInformation.RA_CFM) + " / " + raEsp
                });
            }

            // Only the RA_DB key decides whether this row appears. RA_WB is read without its own
            // presence check.
            if (values.TryGetValue(ReportDictionaryUnitInformation.RA_DB, out var raDb))
            {
                unitInformation.Add(new UnitRatingUnitInformation()
                {
                    UnitInformationCategories = "Return Temperature (DB/WB):",
                    UnitInformationValues = raDb + " / " + values.GetValue(ReportDictionaryUnitInformation.RA_WB) + " "
                });
            }
        }

        // Each filter row is inserted at index 2, so a later insert pushes the earlier ones down.
        // When all three filter rows exist, the final order from index 2 is: coil filter, final
        // filter, outside air prefilter. All three rows sit ahead of the supply airflow row.
        if (values.TryGetValue(ReportDictionaryUnitInformation.OutsideAirPrefilterFR, out var outsideAirFr))
        {
            unitInformation.InsertRange(2,
            [
                new UnitRatingUnitInformation
                {
                    UnitInformationCategories = "Outside Air Prefilter FV / Qty:",
                    UnitInformationValues = values.GetValue(ReportDictionaryUnitInformation.OutsideAirPrefilterFV) + " / " +
                                            outsideAirFr
                }
            ]);
        }

        // The presence of the quantity key decides the row, and the face value is read alongside
        // it without a check.
        if (values.TryGetValue(ReportDictionaryUnitInformation.Filter_Qty, out var filterFr))
        {
            unitInformation.InsertRange(2,
            [
                new UnitRatingUnitInformation
                {
                    UnitInformationCategories = "Final Filter FV / Qty:",
                    UnitInformationValues = values.GetValue(ReportDictionaryUnitInformation.Filter_Face) + " / " + filterFr
                }
            ]);
        }

        // This row is inserted last of the three filters, so it ends up first among them.
        if (values.TryGetValue(ReportDictionaryUnitInformation.CoilFilter_Qty, out var coilFilterFr))
        {
            unitInformation.InsertRange(2,
            [
                new UnitRatingUnitInformation
                {
                    UnitInformationCategories = "Coil Filter FV / Qty:",
                    UnitInformationValues = values.GetValue(ReportDictionaryUnitInformation.Coil_Face) + " / " + coilFilterFr
                }
            ]);
        }

        // The exhaust row goes to index 3, which means after the first filter row when one exists,
        // otherwise after the supply airflow row. For a condensing-unit-only unit with no filters,
        // the list has only 2 rows, and the row is appended at the end.
        if (fs.UnitDetails.ExhaustFanQty > 0)
        {
            // Clamping the index to Count keeps InsertRange within range, because an index greater
            // than Count throws ArgumentOutOfRangeException. For example, with Count 2 the row
            // goes in at index 2, which appends it.
            unitInformation.InsertRange(Math.Min(3, unitInformation.Count),
            [
                new UnitRatingUnitInformation
                {
                    UnitInformationCategories = "Exhaust Airflow/ESP/TSP: ",
                    UnitInformationValues =
                        $"{values.GetValue(ReportDictionaryUnitInformation.ExhaustCFM)} / {values.GetValue(ReportDictionaryUnitInformation.ExhaustESP)} / {values.GetValue(ReportDictionaryUnitInformation.ExhaustTSP)} "
                }
            ]);
        }

        // Any one of the three keys is enough to add this row. All three values are then read,
        // whether or not their own keys exist.
        if (values.ContainsKey(ReportDictionaryNameplate.MinRoomArea) ||
            values.ContainsKey(ReportDictionaryNameplate.MinRoomHeight) ||
            values.ContainsKey(ReportDictionaryNameplate.MinRoomAirflow))
        {
            UnitRatingUnitInformation minInfo = new ()
            {
                UnitInformationCategories = "Min. Room Area/Height/Airflow**:", UnitInformationValues =
                    $"{values.GetValue(ReportDictionaryNameplate.MinRoomArea)} / {values.GetValue(ReportDictionaryNameplate.MinRoomHeight)} / {values.GetValue(ReportDictionaryNameplate.MinRoomAirflow)}"
            };
            // With more than three rows the entry goes in at index 3, ahead of any exhaust row
            // already there. With exactly three rows, appending also puts it at index 3. With two
            // rows it lands at index 2.
            if (unitInformation.Count > 3)
            {
                unitInformation.Insert(3, minInfo);
            }
            else
            {
                unitInformation.Add(minInfo);
            }
        }

        return unitInformation;
    }

    /// <summary>
    /// Lists the static pressure of each optional component in a fixed order. Economizer, heater,
    /// sound attenuator, energy recovery and air mixer depend on feature flags, while preheat and
    /// cabinet depend on their keys being present. The total row is added last in every case, so
    /// the list is never empty.
    /// </summary>
    private List<GenericReportItem> GetStaticPressureRightRable(FeatureString fs, PerformanceValues values)
    {
        List<GenericReportItem> staticPressure = [];
        if (fs.UnitOptions.Has_Economizer)
        {
            staticPressure.Add(new GenericReportItem()
            {
                Name = "Economizer: ", Value = values.GetValue(ReportDictionaryStaticPressure.Economizer)
            });
        }

        if (values.ContainsKey(ReportDictionaryStaticPressure.Preheater))
        {
            staticPressure.Add(new GenericReportItem()
            {
                Name = "Preheat: ", Value = values.GetValue(ReportDictionaryStaticPressure.Preheater)
            });
        }

        if (fs.UnitOptions.Has_Heat)
        {
            staticPressure.Add(new GenericReportItem()
            {
                Name = "Heater: ", Value = values.GetValue(ReportDictionaryStaticPressure.Heater)
            });
        }

        if (values.ContainsKey(ReportDictionaryStaticPressure.Cabinet))
        {
            staticPressure.Add(new GenericReportItem()
            {
                Name = "Cabinet: ", Value = values.GetValue(ReportDictionaryStaticPressure.Cabinet)
            });
        }

        if (fs.UnitOptions.Has_SoundAttenuator)
        {
            staticPressure.Add(new GenericReportItem()
            {
                Name = "Sound Attenuator: ",
                Value = values.GetValue(ReportDictionaryStaticPressure.SoundAtennuator)
            });
        }

        if (fs.UnitOptions.Has_EnergyRecovery)
        {
            staticPressure.Add(new GenericReportItem()
            {
                Name = "Energy Recovery: ",
                Value = values.GetValue(ReportDictionaryStaticPressure.EnergyRecovery)
            });
        }

        if (fs.UnitOptions.Has_AirMixer)
        {
            staticPressure.Add(new GenericReportItem()
            {
                Name = "Air Mixer: ", Value = values.GetValue(ReportDictionaryStaticPressure.AirMixer)
            });
        }

        // Added unconditionally, so a unit with no optional components still gets a one-row table
        // containing just the total.
        staticPressure.Add(new GenericReportItem()
        {
            Name = "Total: ", Value = values.GetValue(ReportDictionaryStaticPressure.TotalSA)
        });

        return staticPressure;
    }

    /// <summary>
    /// Every row here depends on its key being present, so the list can be empty. Rows keep the
    /// fixed order below: external, cooling coil, filters, dirt allowance, waterside economizer,
    /// reheat.
    /// </summary>
    private List<GenericReportItem> GetStaticPressureLeftTable(PerformanceValues values)
    {
        List<GenericReportItem> staticPressure = [];

        // The presence of the TotalSA key decides this row, but the value shown is the supply
        // external static pressure taken from the unit-information keys.
        if (values.ContainsKey(ReportDictionaryStaticPressure.TotalSA))
        {
            staticPressure.Add(new GenericReportItem
            {
                Name = "External: ",
                Value = values.GetValue(ReportDictionaryUnitInformation.SA_ESP),
            });
        }

        if (values.ContainsKey(ReportDictionaryStaticPressure.CoolingCoil))
        {
            staticPressure.Add(new GenericReportItem
            {
                Name = "Cooling Coil: ",
                Value = values.GetValue(ReportDictionaryStaticPressure.CoolingCoil),
            });
        }

        // The "Filters Clean" row is driven by, and displays, the CoilFilterClean key.
        if (values.ContainsKey(ReportDictionaryStaticPressure.CoilFilterClean))
        {
            staticPressure.Add(new GenericReportItem
            {
                Name = "Filters Clean: ",
                Value = values.GetValue(ReportDictionaryStaticPressure.CoilFilterClean),
            });
        }

        // The "Final Filters" row is driven by, and displays, the FilterDirty key.
        if (values.ContainsKey(ReportDictionaryStaticPressure.FilterDirty))
        {
            staticPressure.Add(new GenericReportItem
            {
                Name = "Final Filters: ",
                Value = values.GetValue(ReportDictionaryStaticPressure.FilterDirty),
            });
        }

        if (values.ContainsKey(ReportDictionaryStaticPressure.DirtAllowance))
        {
            staticPressure.Add(new GenericReportItem
            {
                Name = "Dirt Allowance: ",
                Value = values.GetValue(ReportDictionaryStaticPressure.DirtAllowance),
            });
        }

        if (values.ContainsKey(ReportDictionaryStaticPressure.WatersideEconomizer))
        {
            staticPressure.Add(new GenericReportItem
            {
                Name = "Waterside Econ: ",
                Value = values.GetValue(ReportDictionaryStaticPressure.WatersideEconomizer),
            });
        }

        if (values.ContainsKey(ReportDictionaryStaticPressure.Reheat))
        {
            staticPressure.Add(new GenericReportItem
            {
                Name = "Reheat Coil: ",
                Value = values.GetValue(ReportDictionaryStaticPressure.Reheat),
            });
        }

        return staticPressure;
    }

    /// <summary>
    /// Returns either a single placeholder row with empty gross and net values when the unit has no
    /// cooling, or the capacity rows in the order: equivalent total (optional), total, sensible,
    /// latent, then heat wheel (optional).
    /// </summary>
    private List<UnitRatingCoolingSection> GetMainCooling(FeatureString fs, PerformanceValues values)
    {
        List<UnitRatingCoolingSection> coolingSection = [];
        if (fs.UnitOptions.Has_NoCooling)
        {
            coolingSection.Add(new UnitRatingCoolingSection()
            {
                CoolingSectionCategories = "No Cooling is Selected",
                CoolingSectionGrossValue = "",
                CoolingSectionNetValue = ""
            });
        }
        else
        {
            // The equivalent-capacity row appears when at least one of gross or net is non-empty.
            // The other column may then be blank.
            if (!string.IsNullOrEmpty(values.GetValue(ReportDictionaryCoolingSectionAirHandler.EquivalentTotalCapacityGross)) ||
                 !string.IsNullOrEmpty(values.GetValue(ReportDictionaryCoolingSectionAirHandler.EquivalentTotalCapacityNet)))
            {
                coolingSection.Add(new UnitRatingCoolingSection()
                {
                    CoolingSectionCategories = "Equivalent Total Capacity: ",
                    CoolingSectionGrossValue =
                        values.GetValue(ReportDictionaryCoolingSectionAirHandler.EquivalentTotalCapacityGross),
                    CoolingSectionNetValue = values.GetValue(ReportDictionaryCoolingSectionAirHandler.EquivalentTotalCapacityNet)
                });
            }
            coolingSection.Add(new UnitRatingCoolingSection()
            {
                CoolingSectionCategories = "Total Capacity: ",
                CoolingSectionGrossValue = values.GetValue(ReportDictionaryCoolingSectionAirHandler.GrossTotal),
                CoolingSectionNetValue = values.GetValue(ReportDictionaryCoolingSectionAirHandler.NetTotal)
            });
            coolingSection.Add(new UnitRatingCoolingSection()
            {
                CoolingSectionCategories = "Sensible Capacity: ",
                CoolingSectionGrossValue = values.GetValue(ReportDictionaryCoolingSectionAirHandler.GrossSensible),
                CoolingSectionNetValue = values.GetValue(ReportDictionaryCoolingSectionAirHandler.NetSensible)
            });
            // Latent capacity has only a gross value, taken from the dehumidification key. The net
            // column is always empty.
            coolingSection.Add(new UnitRatingCoolingSection()
            {
                CoolingSectionCategories = "Latent Capacity: ",
                CoolingSectionGrossValue = values.GetValue(ReportDictionaryCoolingSectionAirHandler.Dehumidification),
                CoolingSectionNetValue = ""
            });

            // The heat wheel row depends only on the feature flag, not on whether its key is
            // present.
            if (fs.UnitOptions.Has_HeatWheel)
            {
                coolingSection.Add(new UnitRatingCoolingSection()
                {
                    CoolingSectionCategories = "HW Total Cooling Capacity: ",
                    CoolingSectionGrossValue = values.GetValue(ReportDictionaryCoolingSectionAirHandler.HWTotalCoolingCapacity),
                    CoolingSectionNetValue = ""
                });
            }
        }
        return coolingSection;
    }

    /// <summary>
    /// Produces the optional circuit-capacity row first, then the mixed, entering and coil-leaving
    /// air rows, which are always present. These are followed by exactly one unit-leaving row, and
    /// then the optional evaporator suction row.
    /// </summary>
    private List<UnitRatingCoolingTempsCircuitCapacities> GetTempsCircuitCapacities(PerformanceValues values)
    {
        List<UnitRatingCoolingTempsCircuitCapacities> coolingTempCircuits = [];
        // Circuit A is required for the row to appear at all. Without it, circuits B to F are
        // ignored even if they are present.
        if (values.ContainsKey(ReportDictionaryCoolingSectionAirHandler.LeavingAirGrossTotalCktA))
        {
            List<string> circuitValues =
            [
                values.GetValue(ReportDictionaryCoolingSectionAirHandler.LeavingAirGrossTotalCktA)
            ];

            // Circuits B to F are each checked on their own, so a missing circuit is simply
            // skipped. For example, if A and C are present but B is not, the row reads "a / c"
            // with no empty slot.
            if (values.ContainsKey(ReportDictionaryCoolingSectionAirHandler.LeavingAirGrossTotalCktB))
            {
                circuitValues.Add(values.GetValue(ReportDictionaryCoolingSectionAirHandler.LeavingAirGrossTotalCktB));
            }

            if (values.ContainsKey(ReportDictionaryCoolingSectionAirHandler.LeavingAirGrossTotalCktC))
            {
                circuitValues.Add(values.GetValue(ReportDictionaryCoolingSectionAirHandler.LeavingAirGrossTotalCktC));
            }

            if (values.ContainsKey(ReportDictionaryCoolingSectionAirHandler.LeavingAirGrossTotalCktD))
            {
                circuitValues.Add(values.GetValue(ReportDictionaryCoolingSectionAirHandler.LeavingAirGrossTotalCktD));
            }

            if (values.ContainsKey(ReportDictionaryCoolingSectionAirHandler.LeavingAirGrossTotalCktE))
            {
                circuitValues.Add(values.GetValue(ReportDictionaryCoolingSectionAirHandler.LeavingAirGrossTotalCktE));
            }

            if (values.ContainsKey(ReportDictionaryCoolingSectionAirHandler.LeavingAirGrossTotalCktF))
            {
                circuitValues.Add(values.GetValue(ReportDictionaryCoolingSectionAirHandler.LeavingAirGrossTotalCktF));
            }

            coolingTempCircuits.Add(new UnitRatingCoolingTempsCircuitCapacities()
            {
                Categories = "Circuit Total Gross Capacities:", Values = string.Join(" / ", circuitValues)
            });
        }

        // These three temperature rows are added without any key check.
        coolingTempCircuits.Add(new UnitRatingCoolingTempsCircuitCapacities()
        {
            Categories = "Mixed Air Temp (DB/WB): ",
            Values =
                values.GetValue(ReportDictionaryCoolingSectionAirHandler.MixedAirAirHandlerDrybulb) + " / " +
                values.GetValue(ReportDictionaryCoolingSectionAirHandler.MixedAirAirHandlerWetbulb) + " "
        });
        coolingTempCircuits.Add(new UnitRatingCoolingTempsCircuitCapacities()
        {
            Categories = "Entering Air Temp (DB/WB):",
            Values =
                values.GetValue(ReportDictionaryCoolingSectionAirHandler.EnteringAirAirHandlerDrybulb) + " / " +
                values.GetValue(ReportDictionaryCoolingSectionAirHandler.EnteringAirAirHandlerWetbulb) + " "
        });
        coolingTempCircuits.Add(new UnitRatingCoolingTempsCircuitCapacities()
        {
            Categories = "Lv Air Temp (Coil) (DB/WB):",
            Values =
                values.GetValue(ReportDictionaryCoolingSectionAirHandler.CoilLeavingAirAirHandlerDrybulb) + " / " +
                values.GetValue(ReportDictionaryCoolingSectionAirHandler.CoilLeavingAirAirHandlerWetBulb) + " "
        });
        // When the relative humidity key exists, it adds a third field. That field is read with
        // GetValueWithoutLabel and followed by a literal " %".
        if (values.ContainsKey(ReportDictionaryCoolingSectionAirHandler.UnitSupplyAirHumidityPercentage))
        {
            coolingTempCircuits.Add(new UnitRatingCoolingTempsCircuitCapacities()
            {
                Categories = "Lv Air Temp (Unit) (DB/WB/RH):",
                Values =
                    $"{values.GetValue(ReportDictionaryCoolingSectionAirHandler.UnitSupplyAirAirHandlerDrybulb)} / {values.GetValue(ReportDictionaryCoolingSectionAirHandler.UnitSupplyAirAirHandlerWetbulb)} / {values.GetValueWithoutLabel(ReportDictionaryCoolingSectionAirHandler.UnitSupplyAirHumidityPercentage)} %",
            });
        }
        else
        {
            coolingTempCircuits.Add(new UnitRatingCoolingTempsCircuitCapacities()
            {
                Categories = "Lv Air Temp (Unit) (DB/WB):",
                Values =
                    values.GetValue(ReportDictionaryCoolingSectionAirHandler.UnitSupplyAirAirHandlerDrybulb) + " / " +
                    values.GetValue(ReportDictionaryCoolingSectionAirHandler.UnitSupplyAirAirHandlerWetbulb) + " "
            });
        }

        // Uses IsNullOrWhiteSpace, so a value made only of spaces also leaves out the suction
        // temperature row.
        if (!string.IsNullOrWhiteSpace(values.GetValue(ReportDictionaryCoolingSectionCondensingUnit.EvaporatorSuctionTemperature)))
        {
            coolingTempCircuits.Add(new UnitRatingCoolingTempsCircuitCapacities()
            {
                Categories = "Evap Suction Temp: ",
                Values = values.GetValue(ReportDictionaryCoolingSectionCondensingUnit.EvaporatorSuctionTemperature)
            });
        }

        return coolingTempCircuits;
    }
}
