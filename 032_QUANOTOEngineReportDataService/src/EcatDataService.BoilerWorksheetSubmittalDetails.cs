/*
 * Turns performance values and feature-string selections into the row lists that a boiler
 * worksheet and submittal report shows. The fixed-size builders for physical, boiler, electrical
 * and electrical-table rows size a list up front and write each labelled row straight into its
 * backing span, reading every cell from PerformanceValues. The worksheet and submittal builders
 * walk category codes or category lists in order and pull option text from them. For the worksheet
 * they also pull a list price keyed by the size code that GetSizeCodeForPrice derives, and
 * GetUnitWorksheetTotal then sums those prices and applies the multiplier and order quantity. The
 * control-terminal builder splits control parts into two groups by channel assignment, and the
 * three Add methods append optional rows to a caller-owned job-information list, so row order
 * follows the order in which they are called.
 */
using QUANOTO.UnitControls;
using QUANOTO.Domain.Extension;
using QUANOTO.Engine.Report.DataService.Model;
using QUANOTO.Extensions;
using QUANOTO.FeatureStrings;
using QUANOTO.Krypto.LibNetStandard;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
namespace QUANOTO.Engine.Report.DataService
{
    public partial class EcatDataService : IEcatDataService
    {
        #region Physical Specification For Booiler
        /// <summary>
        /// Returns three two-column rows that pair dimensions with weights; both weight cells get a
        /// " (±5%)" suffix appended to whatever GetValue returns.
        /// </summary>
        private List<BLUnitRatingDetail> InitiateBLUnitRatingPhysicalSpec(PerformanceValues values)
        {
            // The row count must equal the number of rows assigned below: assigning past it throws
            // from the span index, and assigning fewer leaves default entries at the end of the
            // returned list.
            int capacity = 3;
            var summary = new List<BLUnitRatingDetail>(capacity: capacity);
            // SetCount makes the list report all capacity items at once, so the span below covers
            // every slot and rows can be assigned by index instead of with Add.
            CollectionsMarshal.SetCount(summary, capacity);
            // The span aliases the list's backing array, so the list must not be added to or
            // resized while the span is in use, or later writes would no longer reach the list.
            var summaryRef = CollectionsMarshal.AsSpan(summary);
            int i = 0;


            // Each row pairs a left label and value with a right label and value; the label
            // strings include their trailing colon and space.
            summaryRef[i] = new BLUnitRatingDetail()
            {
                LeftCategories = "Length (in): ",
                LeftValue = values.GetValue(ReportDictionaryUnitInformation.BoilerLength),
                RightCategories = "Shipping Weight: ",
                RightValue = values.GetValue(ReportDictionaryUnitInformation.BoilerShippingWeight) + " (±5%)",
            };
            i++;

            summaryRef[i] = new BLUnitRatingDetail()
            {
                LeftCategories = "Width: ",
                LeftValue = values.GetValue(ReportDictionaryUnitInformation.BoilerWidth),
                RightCategories = "Operational Weight: ",
                RightValue = values.GetValue(ReportDictionaryUnitInformation.BoilerOperationalWeight) + " (±5%)",
            };
            i++;

            // The last row fills only the left column; its right-side properties are left unset.
            summaryRef[i] = new BLUnitRatingDetail()
            {
                LeftCategories = "Height: ",
                LeftValue = values.GetValue(ReportDictionaryUnitInformation.BoilerHeight),
            };

            return summary;
        }
        #endregion
        #region Boiler info 
        /// <summary>
        /// Builds eight rows of boiler rating values; two cells join paired readings with " / "
        /// (water and glycol pressure drop, minimum and maximum loop temperature), and the final
        /// row fills only the left column.
        /// </summary>
        private List<BLUnitRatingDetail> InitiateBLUnitRatingBoilerInfo(PerformanceValues values)
        {
            // Must stay equal to the eight rows assigned below, for the same reason as in the
            // physical-spec builder.
            int capacity = 8;
            var summary = new List<BLUnitRatingDetail>(capacity: capacity);
            CollectionsMarshal.SetCount(summary, capacity);
            var summaryRef = CollectionsMarshal.AsSpan(summary);
            int i = 0;


            summaryRef[i] = new BLUnitRatingDetail()
            {
                LeftCategories = "Model: ",
                LeftValue = values.GetValue(ReportDictionaryBoiler.BoilerModel),
                RightCategories = "Entering Fluid Temp: ",
                RightValue = values.GetValue(ReportDictionaryBoiler.BoilerEnteringFluidTemp),
            };
            i++;

            summaryRef[i] = new BLUnitRatingDetail()
            {
                LeftCategories = "Total Capacity: ",
                LeftValue = values.GetValue(ReportDictionaryBoiler.BoilerTotalCapacity),
                RightCategories = "Leaving Fluid Temp: ",
                RightValue = values.GetValue(ReportDictionaryBoiler.BoilerLeavingFluidTemp),
            };
            i++;

            summaryRef[i] = new BLUnitRatingDetail()
            {
                LeftCategories = "Total Input: ",
                LeftValue = values.GetValue(ReportDictionaryBoiler.BoilerTotalInput),
                RightCategories = "Pressure Drop: ",
                RightValue = values.GetValue(ReportDictionaryBoiler.BoilerPDwater) + " / " + values.GetValue(ReportDictionaryBoiler.BoilerPDglycol),
            };
            i++;

            summaryRef[i] = new BLUnitRatingDetail()
            {
                LeftCategories = "Fluid: ",
                LeftValue = values.GetValue(ReportDictionaryBoiler.BoilerFluidType),
                RightCategories = "Fluid Freezing Point: ",
                RightValue = values.GetValue(ReportDictionaryBoiler.BoilerFreezingPt),
            };
            i++;
            summaryRef[i] = new BLUnitRatingDetail()
            {
                LeftCategories = " Fluid Flow Rate: ",
                LeftValue = values.GetValue(ReportDictionaryBoiler.BoilerFluidFlowRate),
                RightCategories = "Press. Relief Valve: ",
                RightValue = values.GetValue(ReportDictionaryBoiler.BoilerPressureReliefValve),
            };
            i++;
            summaryRef[i] = new BLUnitRatingDetail()
            {
                LeftCategories = "Water Connection Size: ",
                LeftValue = values.GetValue(ReportDictionaryBoiler.BoilerWaterConnectionSize),
                RightCategories = "Gas Line Size: ",
                RightValue = values.GetValue(ReportDictionaryBoiler.BoilerGasLineSize),
            };
            i++;
            summaryRef[i] = new BLUnitRatingDetail()
            {
                LeftCategories = "Min/Max Loop Temperature: ",
                LeftValue = values.GetValue(ReportDictionaryBoiler.BoilerMinLoopTemperature) + " / " + values.GetValue(ReportDictionaryBoiler.BoilerMaxLoopTemperature),
                RightCategories = "Building PD: ",
                RightValue = values.GetValue(ReportDictionaryBoiler.BoilerBuildingPD),
            };
            i++;
            summaryRef[i] = new BLUnitRatingDetail()
            {
                LeftCategories = "Loop Volume: ",
                LeftValue = values.GetValue(ReportDictionaryBoiler.BoilerLoopVolume),

            };
            return summary;
        }
        #endregion

        #region Electrical info for boiler
        /// <summary>
        /// Two rows of nameplate electrical data; the power-supply cell concatenates operating,
        /// minimum and maximum voltage with slashes, so values a, b and c render as a/b/c.
        /// </summary>
        private List<BLUnitRatingDetail> InitiateBLUnitRatingElectricalInfo(PerformanceValues values)
        {
            // Matches the two rows assigned below; a mismatch either throws or leaves a default
            // entry.
            int capacity = 2;
            var summary = new List<BLUnitRatingDetail>(capacity: capacity);
            CollectionsMarshal.SetCount(summary, capacity);
            var summaryRef = CollectionsMarshal.AsSpan(summary);
            int i = 0;


            summaryRef[i] = new BLUnitRatingDetail()
            {
                LeftCategories = "Unit Power Supply: ",
                LeftValue = values.GetValue(ReportDictionaryNameplate.UnitOperatingVoltage)
                + "/" + values.GetValue(ReportDictionaryNameplate.UnitMinimumVoltage)
                + "/" + values.GetValue(ReportDictionaryNameplate.UnitMaximumVoltage),
                RightCategories = "Unit Rated FLA: ",
                RightValue = values.GetValue(ReportDictionaryNameplate.UnitFLA)
            };
            i++;
            summaryRef[i] = new BLUnitRatingDetail()
            {
                LeftCategories = "Max Overcurrent Protection (MOP): ",
                LeftValue = values.GetValue(ReportDictionaryNameplate.UnitMaximumOvercurrentProtection),
                RightCategories = "Unit Min. Circuit Ampacity (MCA): ",
                RightValue = values.GetValue(ReportDictionaryNameplate.UnitMinimumCircuitAmpacity),
            };

            return summary;
        }
        #endregion
        #region Electrical table
        /// <summary>
        /// Four table rows, one per electrical load, each reading its Qty, HP, VAC, Phase, RPM and
        /// FLA cells from the nameplate keys that share one prefix; RLA is always an empty string.
        /// </summary>
        private List<BLElectricalTable> InitiateBLUnitRatingElectricalTable(PerformanceValues values)
        {
            // Matches the four loads assigned below, in the fixed order boiler, recirculating
            // pump, building pump, control circuit.
            int capacity = 4;
            var summary = new List<BLElectricalTable>(capacity: capacity);
            CollectionsMarshal.SetCount(summary, capacity);
            var summaryRef = CollectionsMarshal.AsSpan(summary);
            int i = 0;
            summaryRef[i] = new BLElectricalTable()
            {
                Categories = "Boiler: ",
                Qty = values.GetValue(ReportDictionaryNameplate.Hydro_NB_Qty),
                HP = values.GetValue(ReportDictionaryNameplate.Hydro_NB_HP),
                VAC = values.GetValue(ReportDictionaryNameplate.Hydro_NB_VAC),
                Phase = values.GetValue(ReportDictionaryNameplate.Hydro_NB_Phase),
                RPM = values.GetValue(ReportDictionaryNameplate.Hydro_NB_RPM),
                FLA = values.GetValue(ReportDictionaryNameplate.Hydro_NB_FLA),
                RLA = ""
            };
            i++;
            summaryRef[i] = new BLElectricalTable()
            {
                Categories = "Boiler Recirculating Pump: ",
                Qty = values.GetValue(ReportDictionaryNameplate.Hydro_PB_Qty),
                HP = values.GetValue(ReportDictionaryNameplate.Hydro_PB_HP),
                VAC = values.GetValue(ReportDictionaryNameplate.Hydro_PB_VAC),
                Phase = values.GetValue(ReportDictionaryNameplate.Hydro_PB_Phase),
                RPM = values.GetValue(ReportDictionaryNameplate.Hydro_PB_RPM),
                FLA = values.GetValue(ReportDictionaryNameplate.Hydro_PB_FLA),
                RLA = ""
            };
            i++;
            summaryRef[i] = new BLElectricalTable()
            {
                Categories = "Boiler Building Pump: ",
                Qty = values.GetValue(ReportDictionaryNameplate.Hydro_FP_Qty),
                HP = values.GetValue(ReportDictionaryNameplate.Hydro_FP_HP),
                VAC = values.GetValue(ReportDictionaryNameplate.Hydro_FP_VAC),
                Phase = values.GetValue(ReportDictionaryNameplate.Hydro_FP_Phase),
                RPM = values.GetValue(ReportDictionaryNameplate.Hydro_FP_RPM),
                FLA = values.GetValue(ReportDictionaryNameplate.Hydro_FP_FLA),
                RLA = ""
            };
            i++;
            summaryRef[i] = new BLElectricalTable()
            {
                Categories = "Control Circuit: ",
                Qty = values.GetValue(ReportDictionaryNameplate.Hydro_E_Qty),
                HP = values.GetValue(ReportDictionaryNameplate.Hydro_E_HP),
                VAC = values.GetValue(ReportDictionaryNameplate.Hydro_E_VAC),
                Phase = values.GetValue(ReportDictionaryNameplate.Hydro_E_Phase),
                RPM = values.GetValue(ReportDictionaryNameplate.Hydro_E_RPM),
                FLA = values.GetValue(ReportDictionaryNameplate.Hydro_E_FLA),
                RLA = ""
            };
            return summary;
        }
        #endregion
        #region Unit Unit Worksheet info
        /// <summary>
        /// Produces one worksheet line per category code, in the order given. For each code it
        /// reads the selected option and its description from CategoryValues, the category title
        /// from FsInfo.Categories, and the list price from PricesBySize under the shared size code.
        /// Every code is expected to be present in both collections and to have a price for that
        /// size.
        /// </summary>
        private List<UnitWorksheetDetail> GetUnitWoksheetDetails(List<string> categoryCodes, FeatureStringValues featureStringValues)
        {
            List<UnitWorksheetDetail> optionsList = new List<UnitWorksheetDetail>();
            // Computed once before the loop because it depends only on the feature string, not on
            // the category.
            string sizeCodeForPrice = GetSizeCodeForPrice(featureStringValues.FsString);
            foreach (var categoryCode in categoryCodes)
            {
                // Code gets ". " appended, so category B is shown as "B. ".
                optionsList.Add(new UnitWorksheetDetail
                {
                    PartTag = featureStringValues.CategoryValues[categoryCode].Option,
                    Option = featureStringValues.FsInfo.Categories.FirstOrDefault(cat => cat.Code == categoryCode).Description,
                    Code = categoryCode + ". ",
                    Description = featureStringValues.CategoryValues[categoryCode].Description,
                    ListPrice = featureStringValues.CategoryValues[categoryCode].PricesBySize[sizeCodeForPrice].CalculatedPrice.ToDecimal()
                });
            }
            return optionsList;
        }
        /// <summary>
        /// Picks the key under which option prices are looked up by size. By default it is the SIZE
        /// feature, and the two Gen checks below can replace it.
        /// </summary>
        private string GetSizeCodeForPrice(FeatureString fs)
        {
            // Size                          
            string sizeCodeForPrice = fs.FeatureByName("SIZE");
            // string.Contains tests whether Gen is a substring of the literal, so Gen values H3
            // and V3 take this branch; for example, Gen H3 with SIZE1 036 gives H-036.
            if ("H3;V3".Contains(fs.Gen))
            {
                sizeCodeForPrice = fs.Gen.Substring(0, 1) + "-" + fs.FeatureByName("SIZE1");
            }
            // Checked after the previous branch, so when a Gen matches both literals this result
            // wins; for example, SIZE 036 with MJREV A gives 036A.
            if ("WH;WV".Contains(fs.Gen))
            {
                sizeCodeForPrice = fs.FeatureByName("SIZE") + fs.FeatureByName("MJREV");
            }
            return sizeCodeForPrice;
        }
        /// <summary>
        /// Sums the list prices of both option lists into a per-unit subtotal, derives rep and
        /// customer prices from the multiplier, and scales all three by the order quantity.
        /// </summary>
        private UnitWorksheetTotal GetUnitWorksheetTotal(int orderQty, double multiplier, List<UnitWorksheetDetail> baseOptions, List<UnitWorksheetDetail> featureOption)
        {
            UnitWorksheetTotal unitWorksheetTotal = new()
            {
                Quantity = orderQty
            };
            if (string.IsNullOrWhiteSpace(multiplier.ToString()))
            {
                multiplier = 1;
            }
            // Empty option lists leave the subtotal, and therefore every price, at zero.
            decimal subtotal = 0;
            baseOptions.ForEach((o) =>
            {
                subtotal += o.ListPrice;
            });
            featureOption.ForEach((o) =>
            {
                subtotal += o.ListPrice;
            });
            unitWorksheetTotal.SubtotalListPrice = subtotal;
            // The rep price is the subtotal times the multiplier.
            unitWorksheetTotal.SubtotalRepPrice = subtotal * multiplier.ToDecimal();
            // With a multiplier of exactly 1 the customer price equals the subtotal; otherwise it
            // is the subtotal minus the rep price. For example, subtotal 1000 and multiplier 0.4
            // give rep 400 and customer 600, and with quantity 3 the totals become 3000, 1200 and
            // 1800.
            unitWorksheetTotal.SubtotalCustPrice = multiplier == 1 ? subtotal : subtotal - unitWorksheetTotal.SubtotalRepPrice;
            unitWorksheetTotal.TotalListPrice = subtotal * orderQty;
            unitWorksheetTotal.TotalRepPrice = unitWorksheetTotal.SubtotalRepPrice * orderQty;
            unitWorksheetTotal.TotalCustPrice = unitWorksheetTotal.SubtotalCustPrice * orderQty;
            return unitWorksheetTotal;
        }

        #endregion


        #region Unit Submittal Base Options
        /// <summary>
        /// One submittal row per model category, in ModelCategories order, with the chosen option
        /// and its description looked up by category code; unlike the feature rows, Code is not
        /// set.
        /// </summary>
        private List<UnitSubmittalDetail> InitiateUnitSubmittalBaseOption(FeatureStringValues fsv, FeatureStringInfo fsi)
        {
            List<UnitSubmittalDetail> result = [];
            fsi.ModelCategories.ForEach(m =>
            {
                result.Add(new UnitSubmittalDetail()
                {
                    PartTag = fsv.CategoryValues.GetValue(m.Code).Option,
                    Option = m.Description,
                    Description = fsv.CategoryValues.GetValue(m.Code).Description
                });
            });
            return result;
        }
        #endregion

        #region Unit Submittal Feature Options
        /// <summary>
        /// Same shape as the base-option rows but built over FeatureCategories, and each row also
        /// gets its category code with ". " appended.
        /// </summary>
        private List<UnitSubmittalDetail> InitiateUnitSubmittalFeatureOption(FeatureStringValues fsv, FeatureStringInfo fsi)
        {
            List<UnitSubmittalDetail> result = [];

            fsi.FeatureCategories.ForEach(f =>
            {

                result.Add(new UnitSubmittalDetail()
                {
                    PartTag = fsv.CategoryValues.GetValue(f.Code).Option,
                    Option = f.Description,
                    Description = fsv.CategoryValues.GetValue(f.Code).Description,
                    Code = f.Code + ". "
                });
            });
            return result;
        }
        #endregion
        #region Control Terminal Detail
        /// <summary>
        /// Splits the parts of a controls result into the ControlTerminal and VFDTerminal lists
        /// while keeping a running list-price total. Reading Result blocks until the task completes
        /// and rethrows a failure wrapped in an AggregateException.
        /// </summary>
        private ControlTerminalModel GetControlTerminalDetail(Task<QUANOTO.UnitControls.Controls> controlInfo)
        {
            ControlTerminalModel result = new ControlTerminalModel();
            // This three-state flag moves one way only: it stays null until the first part with no
            // assigned channel, then becomes true, then becomes false at the next part that has a
            // channel. Parts whose channels are A, none, none, B, none therefore go to VFD,
            // control, control, VFD, VFD.
            bool? isTerminal = null;
            decimal price = 0;
            // Parts are processed in list order, and that order matters because each part's
            // destination depends on the flag set by earlier parts.
            controlInfo.Result.Parts.ForEach(p =>
            {
                // This fires only while the flag is still null, so it can never turn false back
                // into true.
                if (isTerminal is null && string.IsNullOrWhiteSpace(p.AssignedChannel))
                {
                    isTerminal = true;
                }
                // This requires an earlier unassigned part; assigned parts seen before that leave
                // the flag null and fall through to the else branch.
                if (!string.IsNullOrWhiteSpace(p.AssignedChannel) && isTerminal != null)
                {
                    isTerminal = false;
                }
                if (isTerminal != null)
                {
                    if (isTerminal.Equals(true))
                    {
                        result.ControlTerminal.Add(new ControlTerminalDetail
                        {
                            Name = p.PartNumber,
                            Description = p.PartDescription,
                            Price = p.Price.ToString("C"),
                            Note = p.Channels

                        });
                    }
                    else if (isTerminal.Equals(false))
                    {
                        result.VFDTerminal.Add(new ControlTerminalDetail()
                        {
                            Name = p.PartNumber,
                            Description = p.PartDescription,
                            Price = p.Price.ToString("C"),
                            Note = p.Channels
                        });
                    }
                }

                else
                {
                    // Parts met before any unassigned part land here, in the VFD list.
                    result.VFDTerminal.Add(new ControlTerminalDetail()
                    {
                        Name = p.PartNumber,
                        Description = p.PartDescription,
                        Price = p.Price.ToString("C"),
                        Note = p.Channels
                    });
                }
                // The total is reformatted with the current culture's currency format after every
                // part, so it ends as the sum of all prices; with no parts this method never sets
                // TotalListPrice.
                price += p.Price;
                result.TotalListPrice = price.ToString("C");
            });
            return result;
        }
        #endregion

        #region Unit Rating PageOne

        #region Unit Rating refrigerant info

        /// <summary>
        /// Appends a refrigerant row only when the unit options report a refrigerant; otherwise the
        /// list is left unchanged.
        /// </summary>
        private void AddRefrigerantInfo(FeatureString fs, PerformanceValues values, List<UnitRatingJobInformation> jobInformation)
        {
            if (fs.UnitOptions.Has_Refrigerant)
            {
                jobInformation.Add(new UnitRatingJobInformation()
                {
                    JobInformationCategories = "Refrigerant: ",
                    JobInformationValues = values.GetValue(ReportDictionaryJobInformation.JobInformationRefrigerant)

                });
            }
        }

        #endregion
        #region Unit Rating Charge info

        // Add charge info to job information
        private void AddChargeInfo(PerformanceValues values, List<UnitRatingJobInformation> jobInformation)
        {
            // The row is added only if at least one of the eight charge keys is present; with none
            // of them the list is left untouched.
            if (values.ContainsKey(ReportDictionaryNameplate.SystemNominalCharge1Actual) ||
                values.ContainsKey(ReportDictionaryNameplate.SystemNominalCharge1ActualMetric) ||
                values.ContainsKey(ReportDictionaryNameplate.SystemNominalCharge2Actual) ||
                values.ContainsKey(ReportDictionaryNameplate.SystemNominalCharge2ActualMetric) ||
                values.ContainsKey(ReportDictionaryNameplate.SystemOperatingCharge1Actual) ||
                values.ContainsKey(ReportDictionaryNameplate.SystemOperatingCharge1ActualMetric) ||
                values.ContainsKey(ReportDictionaryNameplate.SystemOperatingCharge2Actual) ||
                values.ContainsKey(ReportDictionaryNameplate.SystemOperatingCharge2ActualMetric))
            {
                // The unit label is always taken from the first nominal charge key, whichever
                // charge keys are actually present.
                string prefix = values.GetUnitLabel(ReportDictionaryNameplate.SystemNominalCharge1Actual);
                var chargeValues = new List<string>();
                // Values are collected in a fixed order (nominal 1, nominal 2, operating 1,
                // operating 2, each followed by its metric form), and absent keys are skipped, so
                // two present values 12.5 and 5.7 render as "12.5 / 5.7".
                if (values.ContainsKey(ReportDictionaryNameplate.SystemNominalCharge1Actual))
                {
                    chargeValues.Add(values.GetValueWithoutLabel(ReportDictionaryNameplate.SystemNominalCharge1Actual));
                }
                if (values.ContainsKey(ReportDictionaryNameplate.SystemNominalCharge1ActualMetric))
                {
                    chargeValues.Add(values.GetValueWithoutLabel(ReportDictionaryNameplate.SystemNominalCharge1ActualMetric));
                }
                if (values.ContainsKey(ReportDictionaryNameplate.SystemNominalCharge2Actual))
                {
                    chargeValues.Add(values.GetValueWithoutLabel(ReportDictionaryNameplate.SystemNominalCharge2Actual));
                }
                if (values.ContainsKey(ReportDictionaryNameplate.SystemNominalCharge2ActualMetric))
                {
                    chargeValues.Add(values.GetValueWithoutLabel(ReportDictionaryNameplate.SystemNominalCharge2ActualMetric));
                }
                if (values.ContainsKey(ReportDictionaryNameplate.SystemOperatingCharge1Actual))
                {
                    chargeValues.Add(values.GetValueWithoutLabel(ReportDictionaryNameplate.SystemOperatingCharge1Actual));
                }
                if (values.ContainsKey(ReportDictionaryNameplate.SystemOperatingCharge1ActualMetric))
                {
                    chargeValues.Add(values.GetValueWithoutLabel(ReportDictionaryNameplate.SystemOperatingCharge1ActualMetric));
                }
                if (values.ContainsKey(ReportDictionaryNameplate.SystemOperatingCharge2Actual))
                {
                    chargeValues.Add(values.GetValueWithoutLabel(ReportDictionaryNameplate.SystemOperatingCharge2Actual));
                }
                if (values.ContainsKey(ReportDictionaryNameplate.SystemOperatingCharge2ActualMetric))
                {
                    chargeValues.Add(values.GetValueWithoutLabel(ReportDictionaryNameplate.SystemOperatingCharge2ActualMetric));
                }
                string label;
                // The presence of the CU and AH keys picks the label: both give a C/U-prefixed
                // label with ***, CU alone gives *** without the prefix, and any other case gives
                // the plain label.
                bool isCU = values.ContainsKey(ReportDictionaryJobInformation.CondensingUnit);
                bool isAH = values.ContainsKey(ReportDictionaryGeneralInformation.AirHandler);
                if (isCU && isAH)
                {
                    label = "C/U Design System Charge*** (" + prefix + "): ";
                }
                else if (isCU)
                {
                    label = "Design System Charge*** (" + prefix + "): ";
                }
                else
                {
                    label = "Design System Charge (" + prefix + "): ";
                }
                jobInformation.Add(new UnitRatingJobInformation()
                {
                    JobInformationCategories = label,
                    JobInformationValues = string.Join(" / ", chargeValues)
                });
            }
        }
        #endregion
        #region Unit Rating Volume info 



        // Add volume info to job information
        private void AddVolumeInfo(PerformanceValues values, List<UnitRatingJobInformation> jobInformation)
        {
            // Nothing is added unless an indoor coil quantity is present; in that case up to three
            // rows follow in order: indoor coil, optional reheat coil, then system volumes.
            if (values.ContainsKey(ReportDictionaryJobInformation.IndoorCoilQuantity))
            {
                string qty = values.GetValue(ReportDictionaryJobInformation.IndoorCoilQuantity);
                string volume = values.GetValue(ReportDictionaryJobInformation.CoilVolumeEAUnit);
                // Cells read as volume @ quantity Ea.; for example, volume 1.2 and quantity 2 give
                // "1.2 @ 2 Ea.".
                jobInformation.Add(new UnitRatingJobInformation()
                {
                    JobInformationCategories = "Indoor Coil Volume***:",
                    JobInformationValues = volume + " @ " + qty + " Ea."
                });
                // The reheat row depends on its own quantity key and reuses the qty and volume
                // variables.
                if (values.ContainsKey(ReportDictionaryJobInformation.ReheatCoilQuantity))
                {
                    qty = values.GetValue(ReportDictionaryJobInformation.ReheatCoilQuantity);
                    volume = values.GetValue(ReportDictionaryJobInformation.CoilVolumeReheatEAUnit);
                    jobInformation.Add(new UnitRatingJobInformation()
                    {
                        JobInformationCategories = "Reheat Coil Volume***:",
                        JobInformationValues = volume + " @ " + qty + " Ea."
                    });
                }
                string prefix = values.GetUnitLabel(ReportDictionaryJobInformation.SystemVolume);
                // System volume comes back as a list of strings that is joined with " / " into one
                // cell.
                List<string> value = values.GetListValueWithoutLabel(ReportDictionaryJobInformation.SystemVolume);
                string label;
                bool isCU = values.ContainsKey(ReportDictionaryJobInformation.CondensingUnit);
                bool isAH = values.ContainsKey(ReportDictionaryGeneralInformation.AirHandler);
                // Same label selection as the charge row, except that the combined case is
                // prefixed A/H instead of C/U.
                if (isCU && isAH)
                {
                    label = "A/H System Volumes*** (" + prefix + "): ";
                }
                else if (isCU)
                {
                    label = "System Volumes*** (" + prefix + "): ";
                }
                else
                {
                    label = "System Volumes (" + prefix + "): ";
                }
                jobInformation.Add(new UnitRatingJobInformation()
                {
                    JobInformationCategories = label,
                    JobInformationValues = string.Join(" / ", value)
                });
            }
        }

        #endregion

        #endregion

    }
}
