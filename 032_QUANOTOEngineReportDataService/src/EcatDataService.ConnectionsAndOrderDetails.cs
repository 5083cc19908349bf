/*
 * Turns stored unit and order data into report rows: per-circuit refrigerant connection sizes,
 * water-side performance lines, order-detail records and additional-unit-info records. Connection
 * and water rows are read from a unit's PerformanceValues, and the feature string's options decide
 * which rows are added. For each order detail that has operating conditions, the first operating
 * condition gives the CFM, and a feature string built from the unit's performance values decides
 * whether a spaced CFM/ESP/fan-band/VFD-Hz summary line is written. GetOrderDetails reads
 * DataTable rows and calls GetOrderData once per such row to get that unit's performance values.
 * GetAdditionalUnitInfos reads the same data from domain OrderDetail objects instead.
 */
using QUANOTO.Domain.Extension;
using QUANOTO.Engine.Report.DataService.Model;
using QUANOTO.Extensions;
using QUANOTO.Unit.Services;
using System.Data;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Objects;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.Platform.Domain.Enum;
using OrderDetail = QUANOTO.DataAccess.Models.Domain.OrderDetail;

namespace QUANOTO.Engine.Report.DataService;

public partial class EcatDataService : IEcatDataService
{
    #region ACA

    /// <summary>
    /// Circuit 1 is always emitted, even if its keys are absent. Circuits 2 to 4 are each added
    /// only when their suction-line key is present, and only that key is tested before the liquid,
    /// hot-gas-bypass and hot-gas-reheat values are read.
    /// </summary>
    private List<CURatingConnectionSize> GetCURatingConnectionSizes(PerformanceValues values)
    {
        var ratingValue = new List<CURatingConnectionSize>()
        {
            new()
            {
                System = "1",
                SuctionLine =
                    values.GetValue(ReportDictionarySplitSystemConnectionSizes.Circuit_1_Suction_Line),
                LiquidLine =
                    values.GetValue(ReportDictionarySplitSystemConnectionSizes.Circuit_1_Liquid_Line),
                HotGasBypass =
                    values.GetValue(ReportDictionarySplitSystemConnectionSizes.Circuit_1_Hot_Gas_Bypass),
                HotGasReheat =
                    values.GetValue(ReportDictionarySplitSystemConnectionSizes.Circuit_1_Hot_Gas_Reheat),
            }
        };

        // The circuit checks are independent, not cumulative. Keys for circuits 1 and 3 with none
        // for 2 give entries "1" and "3", in that order.
        if (values.ContainsKey(ReportDictionarySplitSystemConnectionSizes.Circuit_2_Suction_Line))
        {
            ratingValue.Add(new()
            {
                System = "2",
                SuctionLine =
                  values.GetValue(ReportDictionarySplitSystemConnectionSizes.Circuit_2_Suction_Line),
                LiquidLine =
                  values.GetValue(ReportDictionarySplitSystemConnectionSizes.Circuit_2_Liquid_Line),
                HotGasBypass =
                  values.GetValue(ReportDictionarySplitSystemConnectionSizes.Circuit_2_Hot_Gas_Bypass),
                HotGasReheat =
                  values.GetValue(ReportDictionarySplitSystemConnectionSizes.Circuit_2_Hot_Gas_Reheat),
            });
        }

        if (values.ContainsKey(ReportDictionarySplitSystemConnectionSizes.Circuit_3_Suction_Line))
        {
            ratingValue.Add(new()
            {
                System = "3",
                SuctionLine =
                  values.GetValue(ReportDictionarySplitSystemConnectionSizes.Circuit_3_Suction_Line),
                LiquidLine =
                  values.GetValue(ReportDictionarySplitSystemConnectionSizes.Circuit_3_Liquid_Line),
                HotGasBypass =
                  values.GetValue(ReportDictionarySplitSystemConnectionSizes.Circuit_3_Hot_Gas_Bypass),
                HotGasReheat =
                  values.GetValue(ReportDictionarySplitSystemConnectionSizes.Circuit_3_Hot_Gas_Reheat),
            });
        }

        if (values.ContainsKey(ReportDictionarySplitSystemConnectionSizes.Circuit_4_Suction_Line))
        {
            ratingValue.Add(new()
            {
                System = "4",
                SuctionLine =
                  values.GetValue(ReportDictionarySplitSystemConnectionSizes.Circuit_4_Suction_Line),
                LiquidLine =
                  values.GetValue(ReportDictionarySplitSystemConnectionSizes.Circuit_4_Liquid_Line),
                HotGasBypass =
                  values.GetValue(ReportDictionarySplitSystemConnectionSizes.Circuit_4_Hot_Gas_Bypass),
                HotGasReheat =
                  values.GetValue(ReportDictionarySplitSystemConnectionSizes.Circuit_4_Hot_Gas_Reheat),
            });
        }

        return ratingValue;
    }

    /// <summary>
    /// Unlike GetCURatingConnectionSizes, circuit 1 is conditional here too, so the result is empty
    /// when no suction-line key exists. Only suction and liquid lines are carried.
    /// </summary>
    private List<UnitRatingConnectionSize> GetConnectionSize(PerformanceValues values)
    {
        var rtn = new List<UnitRatingConnectionSize>();
        // Each circuit is gated on its suction-line key alone. The liquid-line value for that
        // circuit is read whether or not its own key exists.
        if (values.ContainsKey(ReportDictionarySplitSystemConnectionSizes.Circuit_1_Suction_Line))
        {
            rtn.Add(new()
            {
                System = "1",
                SuctionLine =
                    values.GetValue(ReportDictionarySplitSystemConnectionSizes.Circuit_1_Suction_Line),
                LiquidLine =
                    values.GetValue(ReportDictionarySplitSystemConnectionSizes.Circuit_1_Liquid_Line)
            });
        }

        if (values.ContainsKey(ReportDictionarySplitSystemConnectionSizes.Circuit_2_Suction_Line))
        {
            rtn.Add(new()
            {
                System = "2",
                SuctionLine =
                    values.GetValue(ReportDictionarySplitSystemConnectionSizes.Circuit_2_Suction_Line),
                LiquidLine =
                    values.GetValue(ReportDictionarySplitSystemConnectionSizes.Circuit_2_Liquid_Line)
            });
        }

        if (values.ContainsKey(ReportDictionarySplitSystemConnectionSizes.Circuit_3_Suction_Line))
        {
            rtn.Add(new()
            {
                System = "3",
                SuctionLine =
                    values.GetValue(ReportDictionarySplitSystemConnectionSizes.Circuit_3_Suction_Line),
                LiquidLine =
                    values.GetValue(ReportDictionarySplitSystemConnectionSizes.Circuit_3_Liquid_Line)
            });
        }

        if (values.ContainsKey(ReportDictionarySplitSystemConnectionSizes.Circuit_4_Suction_Line))
        {
            rtn.Add(new()
            {
                System = "4",
                SuctionLine =
                    values.GetValue(ReportDictionarySplitSystemConnectionSizes.Circuit_4_Suction_Line),
                LiquidLine =
                    values.GetValue(ReportDictionarySplitSystemConnectionSizes.Circuit_4_Liquid_Line)
            });
        }

        return rtn;
    }

    /// <summary>
    /// Builds labelled rows for the water-side section, each pairing a category caption with one
    /// value or two values in a "{0} / {1}" pattern. A unit with neither a chilled water coil nor a
    /// water-cooled condenser gets an empty list.
    /// </summary>
    private List<UnitRatingWaterSidePerformance> GetWaterPerformance(FeatureString fs, PerformanceValues values)
    {
        // Eight is the most rows the branches can add: three for a chilled water coil plus five
        // for a heat-pump water-cooled condenser with heating values.
        List<UnitRatingWaterSidePerformance> uwsp = new List<UnitRatingWaterSidePerformance>(8);
        // The chilled-water rows are independent of the condenser branches below, so a unit with
        // both options gets coil rows first and condenser rows after them.
        if (fs.UnitOptions.Has_ChilledWaterCoil)
        {
            uwsp.AddRange([
                new()
            {
                Categories = "Fluid Flow Rate / PD (HXC only):",
                Values = values.GetValue("{0} / {1}", ReportDictionaryChilledWaterCoil.Fluid_Flow_Rate, ReportDictionaryChilledWaterCoil.Pressure_Drop)
            },
            new()
            {
                Categories = "Fluid Ent. / Lv. Temp:",
                Values = values.GetValue("{0} / {1}", ReportDictionaryChilledWaterCoil.Entering_Fluid_Temperature, ReportDictionaryChilledWaterCoil.Leaving_Fluid_Temperature)
            },
            new()
            {
                Categories = "Glycol % / Velocity:",
                Values = values.GetValue("{0} / {1}", ReportDictionaryChilledWaterCoil.Glycol_Percentage, ReportDictionaryChilledWaterCoil.Fluid_Velocity)
            }
            ]);
        }

        // The heat-pump test comes first because a heat pump with a water-cooled condenser also
        // satisfies the plain Has_WaterCooledCond test in the else branch. Swapping the order
        // would send heat pumps into the cooling-only layout.
        if (fs.UnitOptions.Has_HeatPump && fs.UnitOptions.Has_WaterCooledCond)
        {
            uwsp.AddRange([
                new()
            {
                Categories = "Cooling Fluid Flow Rate / PD:",
                Values = values.GetValue("{0} / {1}", ReportDictionaryWaterCooledCondenser.Cooling_Fluid_Flow_Rate, ReportDictionaryWaterCooledCondenser.Cooling_Pressure_Drop)
            },
            new()
            {
                Categories = "Cooling Fluid Ent. / Lv. Temp:",
                Values = values.GetValue("{0} / {1}", ReportDictionaryWaterCooledCondenser.Cooling_Entering_Fluid_Temperature, ReportDictionaryWaterCooledCondenser.Cooling_Leaving_Fluid_Temperature)
            }
            ]);

            // Heating rows appear only when the heating flow-rate key exists, so this branch
            // yields three or five rows. Example: a heat pump without the heating key gives
            // cooling flow/PD, cooling temperatures and glycol.
            if (values.ContainsKey(ReportDictionaryWaterCooledCondenser.Heating_Fluid_Flow_Rate))
            {
                uwsp.AddRange([
                    new()
                    {
                        Categories = "Heating Fluid Flow Rate / PD:",
                        Values = values.GetValue("{0} / {1}", ReportDictionaryWaterCooledCondenser.Heating_Fluid_Flow_Rate, ReportDictionaryWaterCooledCondenser.Heating_Pressure_Drop)
                    },
                    new()
                    {
                        Categories = "Heating Fluid Ent. / Lv. Temp:",
                        Values = values.GetValue("{0} / {1}", ReportDictionaryWaterCooledCondenser.Heating_Entering_Fluid_Temperature, ReportDictionaryWaterCooledCondenser.Heating_Leaving_Fluid_Temperature)
                    }
                    ]);
            }

            // Glycol is appended last so it follows the heating rows when they are present.
            uwsp.AddRange([
                new()
                {
                    Categories = "Glycol %: ",
                    Values = values.GetValue(ReportDictionaryWaterCooledCondenser.Condenser_Glycol_Percentage)
                }
            ]);
        }
        else if (fs.UnitOptions.Has_WaterCooledCond)
        {
            // The non-heat-pump condenser uses Cooling_Fluid_Pressure_Drop, while the heat-pump
            // branch uses Cooling_Pressure_Drop. It also adds a maximum operating pressure row,
            // giving four rows in a fixed order.
            uwsp.AddRange([
                new()
            {
                Categories = "Fluid Flow Rate / PD (HXC only):",
                Values = values.GetValue("{0} / {1}", ReportDictionaryWaterCooledCondenser.Cooling_Fluid_Flow_Rate, ReportDictionaryWaterCooledCondenser.Cooling_Fluid_Pressure_Drop)
            },
            new()
            {
                Categories = "Fluid Ent. / Lv. Temp:",
                Values = values.GetValue("{0} / {1}", ReportDictionaryWaterCooledCondenser.Cooling_Entering_Fluid_Temperature, ReportDictionaryWaterCooledCondenser.Cooling_Leaving_Fluid_Temperature)
            },
            new()
            {
                Categories = "Glycol %:",
                Values = values.GetValue(ReportDictionaryWaterCooledCondenser.Condenser_Glycol_Percentage)
            },
            new()
            {
                Categories = "Max Operating Pressure:",
                Values = values.GetValue(ReportDictionaryWaterCooledCondenser.Maximum_Operating_Pressure)
            }
            ]);
        }

        return uwsp;
    }
    #endregion ACA

    /// <summary>
    /// Appends one record per DataTable row after the records already in orderDetails. Unlike
    /// GetOrderDetails, it reads no operating conditions and sets no PartNo.
    /// </summary>
    private IEnumerable<OrderDetailORGRBB> AddOrderDetails(DataTable dtbOrderDetail, IEnumerable<OrderDetailORGRBB> orderDetails)
    {
        // ToList makes a new list, so the caller's sequence is left as it was and the appended
        // rows follow the existing ones.
        var orders = orderDetails.ToList();
        foreach (DataRow odr in dtbOrderDetail.Rows)
        {
            // No summary line is built here, so AdditionalUnitInf is always empty for rows added
            // by this method.
            string aDInfo = "";
            orders.Add(new OrderDetailORGRBB()
            {
                OrdId = odr["JobID"].ToString(),
                OrderDetailGuid = odr["OrderDetailGUID"].ToString(),
                Tag = odr["Tag"].ToString(),
                Qty = odr["OrdQty"].To<int>(),
                Description = odr["ProductDesc"].ToString(),
                SupplyFan = odr["SupplyFanData"].ToString(),
                ReturnFan = odr["ReturnFanData"].ToString(),
                ExhaustFan = odr["ReturnFanData_2"].ToString(),
                ReqShipDate = odr["Unit_ShipDate"].To<long>().UnixTimeStampToDateTime(),
                Multiplier = odr["Multiplier"].To<decimal>(),
                ListPrice = odr["ListPrice"].To<decimal>(),
                IsRecycled = odr["IsRecycled"].To<bool>(),
                ListTotal = odr["ListTotal"].To<decimal>(),
                UnitCFM = odr["CFM"].ToString(),
                AdditionalUnitInf = aDInfo
            });
        }
        return orders;
    }

    /// <summary>
    /// Produces one AdditionalUnitInfo per domain order detail, in input order. Rows with operating
    /// conditions also get a summary line and a special-price list; rows without get neither.
    /// </summary>
    private IEnumerable<AdditionalUnitInfo> GetAdditionalUnitInfos(IEnumerable<OrderDetail> orderDetailDomain)
    {
        List<AdditionalUnitInfo> additionalUnitInfo = new List<AdditionalUnitInfo>();
        // rowNo starts at 1 and is incremented in both branches, so rows are numbered 1..n with no
        // gaps.
        int rowNo = 1;
        foreach (OrderDetail row in orderDetailDomain)
        {
            string aDInfo="";
            string statePointString = row.OperatingConditions;
            // A null ship date becomes an empty string. Otherwise the value is read as Unix
            // seconds and formatted as month/day/year, for example 0 gives "01/01/1970".
            string ReqShipDate = (row.Unit_ShipDate != null) ? DateTimeOffset.FromUnixTimeSeconds((long)row.Unit_ShipDate).DateTime.ToString("MM/dd/yyyy") : string.Empty;
            // A null OperatingConditions value selects the plain record below, with an empty
            // summary and no special-price list.
            if (statePointString != null)
            {
                // Only the first element of the JSON array is used. An empty array makes alloc[0]
                // throw.
                JArray alloc = JArray.Parse(statePointString);
                OperatingCondition stopAlloc = JsonConvert.DeserializeObject<OperatingCondition>(alloc[0].ToString());
                // The CFM shown in the summary is the standard volumetric flow rate of the
                // mixed-air stream point.
                string cfm = stopAlloc.MixedAirStreamPoint.StandardVolumetricFlowRate.ToString();
                string productDesc = row.ProductDesc;
                // Only the first UnitPerformanceValues entry is parsed. Its text is handed to
                // PerformanceValues.CreateInstance.
                PerformanceValues perVals = PerformanceValues.CreateInstance(row.UnitPerformanceValues[0].PerformanceValues.ToString());
                // The feature string is built from the performance value stored under the product
                // description as its key.
                FeatureString fs = FeatureString.CreateInstance(perVals.GetValue(productDesc));
                // The summary is skipped for CC feature strings, and for condensing-unit-only
                // units whose Gen is "SB". Example: a non-CC, condensing-unit-only unit with Gen
                // "SA" still gets a summary, in the fan-band layout.
                if ((fs.FsType != FeatureStringType.CC) && (!fs.UnitOptions.Has_CondensingUnitOnly || !(fs.Gen == "SB")))
                {
                    string unitFrequency = fs.UnitDetails.UnitFrequency.ToString();
                    // The displayed frequency is the Fan_VFD_Hertz performance value, which
                    // replaces the feature-string frequency read on the line above.
                    // GetOrderDetails keeps the feature-string value instead.
                    unitFrequency = perVals.GetValue(ReportDictionaryCoolingSectionAirHandler.Fan_VFD_Hertz);
                    string fanBandEnumIndex = perVals.GetValue(ReportDictionaryCoolingSectionAirHandler.Supply_Fan_Band);
                    string unitESP = perVals.GetValue(ReportDictionaryUnitInformation.External_Static_Pressure);

                    // For Gen "H3", "V3", "SA" or "SB" without condensing-unit-only, the fan-band
                    // field is omitted and 60 spaces stand in its place. Example: "CFM: 2000", 15
                    // spaces, "ESP: 0.5", 60 spaces, "SA VFD Hz: 60".
                    if (((fs.Gen == "H3") || (fs.Gen == "V3") || (fs.Gen == "SA") || (fs.Gen == "SB")) && !fs.UnitOptions.Has_CondensingUnitOnly)
                    {
                        aDInfo = "CFM: " + cfm
                            + new string(' ', 15) + "ESP: " + unitESP
                            + new string(' ', 30)
                            + new string(' ', 30) + "SA VFD Hz: " + unitFrequency;
                    }
                    else
                    {
                        // Every other case shows the supply-fan band, with 15 spaces between each
                        // labelled field.
                        aDInfo = "CFM: " + cfm
                            + new string(' ', 15) + "ESP: " + unitESP
                            + new string(' ', 15) + "SA Fan Band: " + fanBandEnumIndex
                            + new string(' ', 15) + "SA VFD Hz: " + unitFrequency;
                    }
                }
                // A null SpecialInfoRecs gives an empty list rather than a null one. Each record's
                // SBA, Desc and AddDeduct become the SPA number, description and price text.
                List<OrderSPAInfo> SpecialPriceInfoList = (row.SpecialInfoRecs ?? new List<SpecialInfo>()).Select(sir =>
                {
                    return new OrderSPAInfo
                    {
                        SPANumber = sir.SBA,
                        SPADescription = sir.Desc,
                        SPAPrice = sir.AddDeduct.ToString(),
                    };
                }).ToList();
                // aDInfo stays empty here when the feature-string test above failed. The record is
                // still added with its special-price list.
                additionalUnitInfo.Add(new AdditionalUnitInfo()
                {
                    Qty = row.OrdQty,
                    PartNo = row.PartNo,
                    Tag = row.Tag,
                    ListPrice = row.ListPrice,
                    Description = row.ProductDesc,
                    Multiplier = row.Multiplier.ToDecimal(),
                    AdditionalUnitInf = aDInfo,
                    SpecialPriceInfoList = SpecialPriceInfoList,
                    RowNo = rowNo,
                    ReqShipDate = ReqShipDate,
                    MultiplierForOrderForm = row.Multiplier.ToString(),
                });
                rowNo++;
            }
            else
            {
                // SpecialPriceInfoList is not set on this path, so it keeps whatever default
                // AdditionalUnitInfo gives it.
                additionalUnitInfo.Add(new AdditionalUnitInfo()
                {
                    Qty = row.OrdQty,
                    PartNo = row.PartNo,
                    Tag = row.Tag,
                    ListPrice = row.ListPrice,
                    Description = row.ProductDesc,
                    Multiplier = row.Multiplier.ToDecimal(),
                    AdditionalUnitInf = aDInfo,
                    RowNo = rowNo,
                    ReqShipDate = ReqShipDate,
                    MultiplierForOrderForm = row.Multiplier.ToString(),
                });
                rowNo++;
            }
        }
        return additionalUnitInfo;
    }

    /// <summary>
    /// Builds one OrderDetailORGRBB per DataTable row. For rows with operating conditions, it
    /// fetches that unit's performance values through GetOrderData to compose the summary line.
    /// </summary>
    private IEnumerable<OrderDetailORGRBB> GetOrderDetails(DataTable dtbOrderDetail, ReportRequest request)
    {
        var orderDetails = new List<OrderDetailORGRBB>();
        foreach (DataRow odr in dtbOrderDetail.Rows)
        {
            string aDInfo = "";

            // Field<string> returns null for a DBNull cell, which routes the row to the plain
            // record in the else branch.
            string statePointString = odr.Field<string>("OperatingConditions");

            if (statePointString != null)
            {
                JArray alloc = JArray.Parse(statePointString);
                OperatingCondition stopAlloc = JsonConvert.DeserializeObject<OperatingCondition>(alloc[0].ToString());
                string cfm = stopAlloc.MixedAirStreamPoint.StandardVolumetricFlowRate.ToString();

                string productDesc = odr.Field<string>("ProductDesc");
                // The OrderDetailGUID column must hold a GUID string, because the Guid constructor
                // throws on any other text.
                var orderDetailGuid = new Guid(odr.Field<string>("OrderDetailGUID"));
                // A per-unit request reuses the caller's order GUID with this row's detail GUID.
                // EcatVersion and VccxSpaControlNumber are set to empty strings.
                var UnitRequest = new ReportRequest
                {
                    OrderGuid = request.OrderGuid,
                    OrderDetailGuid = orderDetailGuid,
                    EcatVersion = "",
                    VccxSpaControlNumber = ""
                };
                // One GetOrderData call is made per row that has operating conditions. Its
                // PerformanceValues field supplies the values used for the feature string, ESP and
                // fan band.
                var dtbOrder = GetOrderData(UnitRequest);
                string perValstr = dtbOrder.Field<string>("PerformanceValues");

                PerformanceValues perVals = PerformanceValues.CreateInstance(perValstr);
                FeatureString fs = FeatureString.CreateInstance(perVals.GetValue(productDesc));
                // This is the same gating as in GetAdditionalUnitInfos: no summary for CC feature
                // strings, or for condensing-unit-only units with Gen "SB".
                if ((fs.FsType != FeatureStringType.CC) && (!fs.UnitOptions.Has_CondensingUnitOnly || !(fs.Gen == "SB")))
                {
                    // Here the frequency comes from the feature string's UnitDetails, not from the
                    // Fan_VFD_Hertz performance value.
                    string unitFrequency = fs.UnitDetails.UnitFrequency.ToString();
                    string fanBandEnumIndex = perVals.GetValue(ReportDictionaryCoolingSectionAirHandler.Supply_Fan_Band);
                    string unitESP = perVals.GetValue(ReportDictionaryUnitInformation.External_Static_Pressure);

                    if (((fs.Gen == "H3") || (fs.Gen == "V3") || (fs.Gen == "SA") || (fs.Gen == "SB")) && !fs.UnitOptions.Has_CondensingUnitOnly)
                    {
                        aDInfo = "CFM: " + cfm
                            + new string(' ', 15) + "ESP: " + unitESP
                            + new string(' ', 30)
                            + new string(' ', 30) + "SA VFD Hz: " + unitFrequency;
                    }
                    else
                    {
                        aDInfo = "CFM: " + cfm
                            + new string(' ', 15) + "ESP: " + unitESP
                            + new string(' ', 15) + "SA Fan Band: " + fanBandEnumIndex
                            + new string(' ', 15) + "SA VFD Hz: " + unitFrequency;
                    }
                }
                // Unlike AddOrderDetails, PartNo is filled in. The two branches build identical
                // records except for AdditionalUnitInf.
                orderDetails.Add(new OrderDetailORGRBB()
                {
                    OrdId = odr["JobID"].ToString(),
                    OrderDetailGuid = odr["OrderDetailGUID"].ToString(),
                    Tag = odr["Tag"].ToString(),
                    Qty = odr["OrdQty"].To<int>(),
                    PartNo = odr["PartNo"].ToString(),
                    Description = odr["ProductDesc"].ToString(),
                    SupplyFan = odr["SupplyFanData"].ToString(),
                    ReturnFan = odr["ReturnFanData"].ToString(),
                    ExhaustFan = odr["ReturnFanData_2"].ToString(),
                    ReqShipDate = odr["Unit_ShipDate"].To<long>().UnixTimeStampToDateTime(),
                    Multiplier = odr["Multiplier"].To<decimal>(),
                    ListPrice = odr["ListPrice"].To<decimal>(),
                    IsRecycled = odr["IsRecycled"].To<bool>(),
                    ListTotal = odr["ListTotal"].To<decimal>(),
                    UnitCFM = odr["CFM"].ToString(),
                    AdditionalUnitInf = aDInfo
                });
            }
            else
            {
                // Rows without operating conditions still get every column mapped, with an empty
                // summary line.
                orderDetails.Add(new OrderDetailORGRBB()
                {
                    OrdId = odr["JobID"].ToString(),
                    OrderDetailGuid = odr["OrderDetailGUID"].ToString(),
                    Tag = odr["Tag"].ToString(),
                    Qty = odr["OrdQty"].To<int>(),
                    PartNo = odr["PartNo"].ToString(),
                    Description = odr["ProductDesc"].ToString(),
                    SupplyFan = odr["SupplyFanData"].ToString(),
                    ReturnFan = odr["ReturnFanData"].ToString(),
                    ExhaustFan = odr["ReturnFanData_2"].ToString(),
                    ReqShipDate = odr["Unit_ShipDate"].To<long>().UnixTimeStampToDateTime(),
                    Multiplier = odr["Multiplier"].To<decimal>(),
                    ListPrice = odr["ListPrice"].To<decimal>(),
                    IsRecycled = odr["IsRecycled"].To<bool>(),
                    ListTotal = odr["ListTotal"].To<decimal>(),
                    UnitCFM = odr["CFM"].ToString(),
                    AdditionalUnitInf = aDInfo
                });
            }
        }
        return orderDetails;
    }

    /// <summary>
    /// Maps SPA rows to OrderSPAInfo by column name: SBA to number, Desc to description, AddDeduct
    /// to price and OrderDetailGUID to the detail link.
    /// </summary>
    private IEnumerable<OrderSPAInfo> GetSPAInfo(DataTable dtbSPA)
    {
        // The mapping is keyed by target type, so only OrderSPAInfo properties are renamed.
        // Renaming a column in the table requires changing the matching string here.
        return dtbSPA.ToWith<List<OrderSPAInfo>>(mapping: new()
        {
            {
                typeof(OrderSPAInfo),
                new()
                {
                    { nameof(OrderSPAInfo.SPANumber), "SBA" },
                    { nameof(OrderSPAInfo.SPADescription), "Desc" },
                    { nameof(OrderSPAInfo.SPAPrice), "AddDeduct" },
                    { nameof(OrderSPAInfo.OrderDetailGuid), "OrderDetailGUID" },
                }
            },
        });
    }
}
