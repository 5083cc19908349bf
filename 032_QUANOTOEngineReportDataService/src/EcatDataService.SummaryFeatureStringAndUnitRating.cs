/*
 * Builds report models for an order: a summary with equipment, net-item, freight and sales-rep
 * commission totals, a parsed feature-string model, and a unit rating model built from a unit's
 * stored performance values. The summary and rating methods read the order header in the shared
 * _orderHeaderDomain field and the user name in _lastModifiedByRest, so both fields must be set
 * before those methods are called. Each of those two methods finds the job scenario that contains
 * the requested order detail GUID. GetUnitRatingModel then passes the parsed feature string and
 * performance values to helper methods, one per report section. Both methods catch and log
 * exceptions raised inside their try blocks and return the model as far as it was filled.
 */
using System.Data;
using QUANOTO.Engine.Report.DataService.Model;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Domain.Extension;
using QUANOTO.Extensions;
using QUANOTO.DataAccess.Models;
using Microsoft.Extensions.Logging;
using QUANOTO.Platform.Domain;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.Unit.Services;

namespace QUANOTO.Engine.Report.DataService
{
    public partial class EcatDataService : IEcatDataService
    {
        #region GetOrderSummaryModel

        /// <summary>
        /// Fills the caller's model when one is passed, or else a new one. It adds the order
        /// header, the non-recycled details of the job scenario that holds request.OrderDetailGuid,
        /// the rep names and shares, and a summary total.
        /// </summary>
        public OrderSummaryModel GetOrderSummaryModel(ReportRequest request, OrderSummaryModel result = null)
        {
            if (result == null)
            {
                result = new OrderSummaryModel();
            }
            try
            {
                /// List Total
                decimal ListTotalAmount;

                /// Net Rep Total
                decimal NetRepTotalAmount;

                /// Extended Net Rep Total
                decimal ExtdNetRepAmount;

                decimal NetItemAmt;
                decimal CommissionAmt;
                decimal Comm1Amt;
                decimal Comm2Amt;
                decimal Comm3Amt;
                decimal totalListPrice;
                decimal totalNetRepPrice;

                // Grid-related items
                string Comm1GridHeaderContent;
                string Comm2GridHeaderContent;
                string Comm3GridHeaderContent;

                result.LastModifiedBy = _lastModifiedByRest;
                result.OrderHeaderDomain = _orderHeaderDomain;
                // The header stores its last-modified time as a Unix timestamp, which is converted
                // here to a DateTime for display.
                result.LastModifiedDate = result.OrderHeaderDomain.LastModifiedDate.To<long>().UnixTimeStampToDateTime();
                // Picks the first job scenario whose details include the requested GUID. If no
                // scenario matches, the result is null and the next line throws, which the catch
                // below logs.
                var selectedJobScenario = result.OrderHeaderDomain.JobScenarios.FirstOrDefault(js => js.OrderDetails.Any(od => od.OrderDetailGUID == request.OrderDetailGuid.ToString()));

                // Only details with IsRecycled equal to 0 enter the model and every total computed
                // below.
                result.OrderDetailsDomain = selectedJobScenario.OrderDetails.Where(od => od.IsRecycled == 0).ToList();

                result.AdditionalUnitInfos = GetAdditionalUnitInfos(result.OrderDetailsDomain);

                var netItemList = new List<NetItem>() {
                    new NetItem() { Description = result.OrderHeaderDomain.NetItem1_Desc, Price = result.OrderHeaderDomain.NetItem1_Price },
                    new NetItem() { Description = result.OrderHeaderDomain.NetItem2_Desc, Price = result.OrderHeaderDomain.NetItem2_Price },
                    new NetItem() { Description = result.OrderHeaderDomain.NetItem3_Desc, Price = result.OrderHeaderDomain.NetItem3_Price },
                    new NetItem() { Description = result.OrderHeaderDomain.NetItem4_Desc, Price = result.OrderHeaderDomain.NetItem4_Price }
                };
                // OutsideNetItems sums the four header net-item prices through the NetItem list.
                // NetItemAmt below adds the same four prices again through ToDecimal for the
                // commission and grand total.
                result.OutsideNetItems = netItemList.Sum(i => i.Price);

                // Rep order info type ids 2, 3 and 4 map to reps 1, 2 and 3. When no entry of a
                // type exists, FirstOrDefault leaves that rep's name and commission at their
                // defaults.
                result.Rep1 = new Rep()
                {
                    Name = result.OrderHeaderDomain.RepOrderInfos.Where(r => r.RepOrderInfoTypeId == 2).Select(r => r.RepNumber).FirstOrDefault(),
                    Commission = result.OrderHeaderDomain.RepOrderInfos.Where(r => r.RepOrderInfoTypeId == 2).Select(r => r.RepComPer).FirstOrDefault()
                };
                result.Rep2 = new Rep()
                {
                    Name = result.OrderHeaderDomain.RepOrderInfos.Where(r => r.RepOrderInfoTypeId == 3).Select(r => r.RepNumber).FirstOrDefault(),
                    Commission = result.OrderHeaderDomain.RepOrderInfos.Where(r => r.RepOrderInfoTypeId == 3).Select(r => r.RepComPer).FirstOrDefault()
                };
                result.Rep3 = new Rep()
                {
                    Name = result.OrderHeaderDomain.RepOrderInfos.Where(r => r.RepOrderInfoTypeId == 4).Select(r => r.RepNumber).FirstOrDefault(),
                    Commission = result.OrderHeaderDomain.RepOrderInfos.Where(r => r.RepOrderInfoTypeId == 4).Select(r => r.RepComPer).FirstOrDefault()
                };

                // Grid Header Content
                Comm1GridHeaderContent = "";
                Comm2GridHeaderContent = "";
                Comm3GridHeaderContent = "";

                // A header is built only for a rep that has a name. For example, name 105 with
                // commission 60 gives "Rep #1 - 105 @ 60%"; a rep without a name keeps an empty
                // header.
                if (result.Rep1.Name != null)
                {
                    Comm1GridHeaderContent = $"Rep #1 - {result.Rep1.Name} @ {result.Rep1.Commission}%";
                }
                if (result.Rep2.Name != null)
                {
                    Comm2GridHeaderContent = $"Rep #2 - {result.Rep2.Name} @ {result.Rep2.Commission}%";
                }
                if (result.Rep3.Name != null)
                {
                    Comm3GridHeaderContent = $"Rep #3 - {result.Rep3.Name} @ {result.Rep3.Commission}%";
                }

                ExtdNetRepAmount = 0;
                ListTotalAmount = 0;
                NetItemAmt = 0;
                CommissionAmt = 0;
                Comm1Amt = 0;
                Comm2Amt = 0;
                Comm3Amt = 0;
                totalListPrice = 0;
                totalNetRepPrice = 0;

                #region Calculate ExtListAmount

                // Adds each detail's ListTotal times its multiplier to ListTotalAmount, while
                // ExtdNetRepAmount holds only the current detail's product. For example, 1000 x
                // 0.5 and 2000 x 0.4 give 500, then 800, so ListTotalAmount ends at 1300. Only the
                // RepTotalOrderPrice commission case uses this sum.
                foreach (OrderDetail orderDetail in result.OrderDetailsDomain)
                {
                    ExtdNetRepAmount = orderDetail.ListTotal * orderDetail.Multiplier.ToDecimal();
                    ListTotalAmount = ListTotalAmount + ExtdNetRepAmount;
                }

                #endregion Calculate ExtListAmount

                // Each net-item price is converted with ToDecimal before the prices are added; the
                // sum feeds the commission and the grand total.
                NetItemAmt = (result.OrderHeaderDomain.NetItem1_Price).ToDecimal() +
                           (result.OrderHeaderDomain.NetItem2_Price).ToDecimal() +
                           (result.OrderHeaderDomain.NetItem3_Price).ToDecimal() +
                           (result.OrderHeaderDomain.NetItem4_Price).ToDecimal();

                /// Calulate Total List
                totalListPrice = 0;
                totalNetRepPrice = 0;
                // Adds up list price times ordered quantity for each detail; the net rep total
                // also applies the detail multiplier. For example, 2 units at 5000 with multiplier
                // 0.45 add 10000 to the list total and 4500 to the net rep total, which becomes
                // EqtTotal and the base of Total.
                result.OrderDetailsDomain.ForEach(o =>
                {
                    totalListPrice += (o.ListPrice * o.OrdQty);
                    totalNetRepPrice += (o.ListPrice * o.OrdQty) * (decimal)o.Multiplier;
                });

                // Only direct-sell orders get a commission; for other orders CommissionAmt and the
                // three rep shares stay 0. The first non-zero value among MarkUp, RepCommission
                // and RepTotalOrderPrice decides how the commission is found.
                if (result.OrderHeaderDomain.DirectSell == 1)
                {
                    if (result.OrderHeaderDomain.MarkUp != 0)
                    {
                        // MarkUp is a percentage of the net rep total, so 10000 at MarkUp 10 gives
                        // a commission of 1000.
                        CommissionAmt = totalNetRepPrice * (result.OrderHeaderDomain.MarkUp / 100);
                    }
                    else if (result.OrderHeaderDomain.RepCommission != 0)
                    {
                        CommissionAmt = (result.OrderHeaderDomain.RepCommission).ToDecimal();
                    }
                    else if (result.OrderHeaderDomain.RepTotalOrderPrice != 0)
                    {
                        // With a target total order price, the commission is what remains after
                        // the extended list total, shipping and net items are taken off. For
                        // example, 12000 - 9000 - 500 - 300 = 2200; a target below those costs
                        // gives a negative amount.
                        CommissionAmt = (result.OrderHeaderDomain.RepTotalOrderPrice).ToDecimal() -
                                           ListTotalAmount -
                                           (result.OrderHeaderDomain.ShippingCharge).ToDecimal() -
                                           NetItemAmt;
                    }

                    // Each rep receives their commission percentage of the total commission, so
                    // 1000 at 60% gives 600. A missing percentage counts as 0.
                    Comm1Amt = CommissionAmt * (decimal)((result.Rep1.Commission.GetValueOrDefault()) / 100);
                    Comm2Amt = CommissionAmt * (decimal)((result.Rep2.Commission.GetValueOrDefault()) / 100);
                    Comm3Amt = CommissionAmt * (decimal)((result.Rep3.Commission.GetValueOrDefault()) / 100);
                }

                // Total adds the full commission, not the sum of the rep shares, to equipment,
                // freight and net items. For example, 10000 + 1000 + 500 + 300 = 11800.
                result.SummaryTotal = new OrderSummaryTotal
                {
                    EqtTotal = totalNetRepPrice,
                    NetItem = NetItemAmt,
                    Freight = result.OrderHeaderDomain.ShippingCharge.ToDecimal(),
                    Commission1 = Comm1Amt,
                    Commission2 = Comm2Amt,
                    Commission3 = Comm3Amt,
                    Total = totalNetRepPrice +
                            CommissionAmt +
                            result.OrderHeaderDomain.ShippingCharge.ToDecimal() +
                            NetItemAmt,

                    CommissionString1 = Comm1GridHeaderContent,
                    CommissionString2 = Comm2GridHeaderContent,
                    CommissionString3 = Comm3GridHeaderContent
                };

            }
            catch (Exception ex)
            {
                // Failures are only logged. The caller gets the model as it stood when the error
                // occurred, which may lack SummaryTotal or the detail lists.
                _logger?.LogError(ex, "[GetOrderSummaryModel]");
            }

            return result;
        }

        #endregion GetOrderSummaryModel

        #region GetFeatureStringModel

        /// <summary>
        /// Parses the feature string and builds its model with a pair of numbers chosen by the
        /// string's Gen code and, for some codes, by its feature-string type. For example, Gen "BL"
        /// uses 11 and 19, and Gen "V3" uses 6 and 11.
        /// </summary>
        public FeatureStringModel GetFeatureStringModel(string featureString, FeatureStringModel fsModel = null)
        {
            var fs = FeatureString.CreateInstance(featureString);
            // If parsing yields null, fs?.Gen is null and falls to the default case, so the error
            // message starts with an empty Gen.
            switch (fs?.Gen)
            {
                case "CN":
                case "CF":
                    return MakeFeatureStringModel(fsModel, fs, 6, 14);
                case "BL":
                    return MakeFeatureStringModel(fsModel, fs, 11, 19);
                case "RN":
                case "RL":
                case "CL":
                case "RM":
                case "RZ":
                case "RQ":
                case "HB":
                case "SB":
                case "SA":
                    // For these Gen codes the pair depends on FsType. A type not listed here
                    // breaks out of both switches and reaches the general exception at the end.
                    switch (fs.FsType)
                    {
                        case FeatureStringType.DOASDblWall:
                        case FeatureStringType.FS45:
                            return MakeFeatureStringModel(fsModel, fs, 4, 11);
                        case FeatureStringType.RTU:
                        case FeatureStringType.RooftopFS: case FeatureStringType.Rooftop2FS:
                        case FeatureStringType.DOASSngWall:
                            return MakeFeatureStringModel(fsModel, fs, 6, 14);
                        default:
                            break;
                    }
                    break;
                case "V3":
                case "H3":
                    return MakeFeatureStringModel(fsModel, fs, 6, 11);
                default:
                    // An unknown Gen code throws KeyNotFoundException. A known code with an
                    // unsupported type throws the plain Exception below.
                    throw new KeyNotFoundException(fs?.Gen + " is not supported!");
            }
            throw new Exception("Can't create feature string object with: " + featureString);
        }

        #endregion GetFeatureStringModel

        #region GetUnitRatingModel

        /// <summary>
        /// Builds the rating report model for one order detail from the shared order header and
        /// that detail's stored performance values. The scenario and detail lookups sit outside the
        /// try, so a request GUID that is in no scenario throws to the caller instead of being
        /// logged.
        /// </summary>
        public UnitRatingModel GetUnitRatingModel(ReportRequest request)
        {
            var result = new UnitRatingModel()
            {
                OrderGuid = request.OrderGuid.ToString(),
                OrderDetailGuid = request.OrderDetailGuid.ToString()
            };

            var selectedJobScenario = _orderHeaderDomain.JobScenarios.FirstOrDefault(js => js.OrderDetails.Any(od => od.OrderDetailGUID == request.OrderDetailGuid.ToString()));

            // The detail must match the GUID and must not be recycled. If the only match is
            // recycled, orderDetail is null, and its first use inside the try throws and is
            // logged.
            var orderDetail = selectedJobScenario.OrderDetails
                .Where(od => od.IsRecycled == 0 && od.OrderDetailGUID == request.OrderDetailGuid.ToString())
                .ToList()
                .FirstOrDefault();

            try
            {
                var listingNote = "";

                var productDescription = orderDetail.ProductDesc;
                // Only the first performance-values entry of the detail is parsed. The model's
                // version is read before unit labels and metric output are switched on below, so
                // this value is read with pv's settings as they stand at that point.
                var pv = PerformanceValues.CreateInstance(orderDetail.UnitPerformanceValues.FirstOrDefault().PerformanceValues);
                result.PerformanceVersion = pv.GetValue(ReportDictionaryGeneralInformation.PerformanceVersion);
                result.LastModifiedBy = this._lastModifiedByRest;
                // The feature string is looked up in the performance values with the detail's
                // product description as the key. It is not parsed from ProductDesc directly.
                var fs = FeatureString.CreateInstance(pv.GetValue(productDescription));
                result.LastModifiedDate = _orderHeaderDomain.LastModifiedDate.To<long>().UnixTimeStampToDateTime();

                OrderRepo.GetChangeHistory(_orderHeaderDomain.Id);

                // A result code of 1 marks the detail as one side of a split pair. The returned
                // SplitUnitDetail holds the pair's CUId and AHUId.
                var splitUnitDetailResult = OrderRepo.GetSplitUnitDetail(orderDetail.Id, false);
                SplitUnitDetail splitUnitDetail = splitUnitDetailResult.Result as SplitUnitDetail;
                if (splitUnitDetailResult.ResultCode == 1)
                {
                    result.IsSplitSystem = true;
                    // When the requested detail is the CUId side, its tag becomes
                    // SplitCondensingTag and the report moves to the AHUId detail.
                    // request.OrderDetailGuid is overwritten, so the caller's request object now
                    // names that detail, while pv and fs stay those of the detail that was first
                    // requested.
                    if (splitUnitDetail.CUId == orderDetail.Id)
                    {
                        var orderDetails = selectedJobScenario.OrderDetails.Where(od => od.IsRecycled == 0 && od.Id == splitUnitDetail.AHUId).ToList();
                        result.SplitCondensingTag = orderDetail.Tag;

                        orderDetail = orderDetails.FirstOrDefault();
                        request.OrderDetailGuid = new Guid(orderDetail.OrderDetailGUID);
                    }
                    else
                    {
                        // Otherwise the tag comes from the matching CUId detail. If that detail is
                        // missing or recycled, FirstOrDefault returns null and the next step
                        // throws into the catch.
                        var condensingDetails = selectedJobScenario.OrderDetails.Where(od => od.IsRecycled == 0 && od.Id == splitUnitDetail.CUId).ToList();
                        result.SplitCondensingTag = condensingDetails.FirstOrDefault().Tag;
                    }
                    result.ShowLineSizingReport = false;
                    // The line-sizing report is shown when any of the four pipe-sizing keys exists
                    // in the performance values.
                    result.ShowLineSizingReport = pv.ContainsKey(ReportDictionarySplitSystemLineSizing.PipeSizingCondenserLegs) ||
                        pv.ContainsKey(ReportDictionarySplitSystemLineSizing.PipeSizingCondensingUnituState) ||
                        pv.ContainsKey(ReportDictionarySplitSystemLineSizing.PipeSizingAHUCoilHXAdded) ||
                        pv.ContainsKey(ReportDictionarySplitSystemLineSizing.PipeSizingUnsupportedUnit);
                }

                // These settings are made before the job information below, so values read from pv
                // from here on carry unit labels. They also use metric units when the setting is
                // metric and pv supports it.
                pv.IncludeUnitLabels = true;
                if (pv.CanObtainMetricValues && SettingHelper.IsMetric)
                {
                    pv.OutputUnitSystem = PerformanceValuesOutputUnitSystem.Metric;
                }
                result.JobInformation = new List<UnitRatingJobInformation>
                {
                    new UnitRatingJobInformation
                    {
                        JobInformationCategories = "Job Name:",
                        JobInformationValues = _orderHeaderDomain.JobName
                    },
                    new UnitRatingJobInformation
                    {
                        JobInformationCategories = "Job Number:",
                        JobInformationValues = _orderHeaderDomain.JobNumber
                    },
                    new UnitRatingJobInformation
                    {
                        JobInformationCategories = "Site Altitude:",
                        JobInformationValues = pv.GetValue(ReportDictionaryJobInformation.SiteAltitude)
                    }
                };
                result.FeatureString = orderDetail.ProductDesc;

                // Type and Gen set the report flags. FS45 and DOASDblWall set IsBL only for Gen
                // BL, rooftop types set IsRNA only for Gen RN, Chiller sets IsChiller, and
                // Condensing fills a fixed listing code. Other types set no flag.
                switch (fs.FsType)
                {
                    case FeatureStringType.DOASDblWall:
                    case FeatureStringType.FS45:
                        switch (fs.Gen)
                        {
                            case "V3":
                            case "H3":
                                /// It's a BL in V-Series or H-Series
                                break;
                            case "BL":
                                result.IsBL = true;
                                break;
                        }
                        break;
                    case FeatureStringType.RTU:
                    case FeatureStringType.RooftopFS: case FeatureStringType.Rooftop2FS:
                        if (fs.Gen == "RN")
                        {
                            result.IsRNA = true;
                        }
                        break;
                    case FeatureStringType.Chiller:
                        result.IsChiller = true;
                        break;
                    case FeatureStringType.Condensing:
                        result.ListingInfoMatchTxtBox = "CB-024";
                        break;
                }

                result.IsCondensingUnit = fs.UnitOptions.Has_CondensingUnitOnly;
                result.HasHeatPump = pv.ContainsKey(ReportDictionaryHeatPumpTable.HeatPump);
                result.HasEnergyRecovery = pv.ContainsKey(ReportDictionaryEnergyRecovery.HeaderLineItem);
                result.HasReheat = pv.ContainsKey(ReportDictionaryReheatCoil.ReheatLocation);


                // Split systems also get the listing name and the extra electrical data derived
                // from pv.
                if (splitUnitDetailResult.ResultCode == 1)
                {
                    listingNote = pv.GetValue(ReportDictionaryGeneralInformation.Name);
                    result.SplitCondensingFS = listingNote;

                    result.CUElectricalData = GetCUElectricalData(pv);
                    result.CUElectricalData2 = GetCUElectricalData2(pv);
                }

                #region Indoor only services message for R-410a

                result.R410AServiceExistingOnlyMessage = "";

                // Tests whether Gen is a substring of "H3;V3", so H3 and V3 pass. Together with
                // not being split and having the R410A option, this sets the service-only notice.
                if ("H3;V3".Contains(fs.Gen) && !result.IsSplitSystem && fs.UnitOptions.Has_R410A)
                {
                    result.R410AServiceExistingOnlyMessage = "For Servicing Existing Equipment Only";
                }

                #endregion

                result.UnitInformation = GetUnitInfo(fs, pv, result.IsSplitSystem);
                result.SafetyMessage = "";
                if (pv.ContainsKey(ReportDictionaryNameplate.PositiveDischargePressureSafety) ||
                    pv.ContainsKey(ReportDictionaryNameplate.FrameSupportMarking) ||
                    pv.ContainsKey(ReportDictionaryNameplate.FrameSupportMarkingFooter))
                {
                    // The same positive-discharge content is used whichever of the three keys is
                    // present, prefixed with two asterisks. The simultaneous heat/cool notice
                    // below uses three asterisks.
                    result.SafetyMessage = "**" + pv.GetValue(ReportDictionaryNameplate.PositiveDischargePressureSafetyContent);
                }
                result.SafetyMessageSimultaneousHeatCool = "";
                if (pv.ContainsKey(ReportDictionaryNameplate.NotForSimultaneousHeatingAndCooling))
                {
                    result.SafetyMessageSimultaneousHeatCool = "***" + pv.GetValue(ReportDictionaryNameplate.NotForSimultaneousHeatingAndCooling);
                }

                // These helpers receive the JobInformation list built above, so that list must
                // exist before they run.
                AddRefrigerantInfo(fs, pv, result.JobInformation);
                AddVolumeInfo(pv, result.JobInformation);
                AddChargeInfo(pv, result.JobInformation);

                result.SPLeftTable = GetStaticPressureLeftTable(pv);
                result.SPRightTable = GetStaticPressureRightRable(fs, pv);

                result.CoolingSection = GetMainCooling(fs, pv);
                // Units with the no-cooling option leave IsCoolingSectionGrossNetVisbile at its
                // initial value.
                if (!fs.UnitOptions.Has_NoCooling)
                {
                    result.IsCoolingSectionGrossNetVisbile = true;
                }

                result.CoolingSectionExtended = GetMainCoolingExtended(fs, pv);
                result.CoolingTempsCircuitCapacities = GetTempsCircuitCapacities(pv);

                result.ReheatCoil = GetReheatCoil(fs, pv);
                // Units that are condensing-unit-only get no heating section at all (null) rather
                // than an empty one.
                if (fs.UnitOptions.Has_CondensingUnitOnly)
                {
                    result.HeatingSection = null;
                }
                else
                {
                    result.HeatingSection = GetHeating(fs, pv);
                }
                result.ElectricalData = GetElectrical(pv);

                string dataText;

                // A high-voltage column header in pv marks dual point power and adds the second
                // electrical data and table. Without it, those two stay unset.
                if (pv.ContainsKey(ReportDictionaryNameplate.HighVoltageTableColumnHeader))
                {
                    result.ElectricalData2 = GetElectrical2(pv);
                    result.ElectricalDataTable2 = GetElectricalDataTable2(fs, pv);
                    result.HasDualPointPower = true;
                }
                else
                {
                    result.HasDualPointPower = false;
                }

                result.ElectricalDataTable = GetElectricalDataTable(fs, pv);
                result.CabinetSoundPowerLevels = GetCabinetSound(pv);

                result.CURatingConnectionSizes = GetCURatingConnectionSizes(pv);
                result.ConnectionSizes = GetConnectionSize(pv);
                result.AltCoolingSectionTable = GetAltCooling(fs, pv);
                result.CoolingSectionCapacity = GetCondensingCoolingCapacity(pv);
                result.WaterSidePerformance = GetWaterPerformance(fs, pv);

                result.HasWaterSideEconomizer = fs.UnitOptions.Has_WatersideEconomizer;
                // The economizer table is built only when the feature string has the waterside
                // economizer option.
                if (result.HasWaterSideEconomizer)
                {
                    result.WaterSideEconomizer = GetWaterSideEconomizer(pv);
                }

                result.UnitTag = orderDetail.Tag;
                result.ListingNote = GetListingInfoNote(fs);
                result.NewRatingPanel = GetNewRatingComponent(fs, pv);

                if (fs.UnitOptions.Has_SPA)
                {
                    result.HasSPAs = true;
                }

                // When pv holds a charge disclaimer, its text is copied and the matching flag is
                // set.
                if (pv.TryGetValue(ReportDictionaryJobInformation.ChargeDisclaimer, out dataText))
                {
                    result.HasA2LChargeDisclaimer = true;
                    result.A2LChargeDisclaimer = dataText;
                }

                // Units with a chilled water coil take their maximum operating pressure from the
                // chilled-water coil entry; all other units take it from the water-cooled
                // condenser entry.
                if (fs.UnitOptions.Has_ChilledWaterCoil)
                {
                    result.WaterComponentTitle = "Chilled Water Coils: ";
                    result.WaterCoolMaxOpPressure = pv.GetValue(ReportDictionaryChilledWaterCoil.MaxOpPressure);
                }
                else
                {
                    result.WaterComponentTitle = "Water Side Performance";
                    result.WaterCoolMaxOpPressure = pv.GetValue(ReportDictionaryWaterCooledCondenser.WaterCoolMaxOpPressure);
                }

                result.FeatureString = orderDetail.ProductDesc;

                return result;
            }
            catch (Exception ex)
            {
                // Errors after the detail lookup are logged, and the model is returned with the
                // sections that were filled before the failure.
                _logger?.LogError(ex, "[GetUnitRatingModel]");
            }
            return result;
        }

        #endregion GetUnitRatingModel
    }
}
