/*
 * Builds report models for a heat pump rating and an energy recovery rating of one order detail.
 * Each public entry point finds the requested non-recycled order detail inside the job scenarios
 * held in _orderHeaderDomain. It wraps that detail's first stored performance record in a
 * PerformanceValues instance and turns on unit labels, and metric output when the settings call
 * for it. It then passes that one instance to helper methods that read keyed values into rows and
 * tables. The heat pump path can first move from a condensing unit detail to its paired air
 * handler detail through the order repository. Both entry points catch and log failures and still
 * return their model to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUANOTO.Domain;
using QUANOTO.Extensions;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Engine.Report.DataService.Model;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Models.Domain;
using Newtonsoft.Json;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.IO;
using System.Net.NetworkInformation;
using Microsoft.Extensions.Logging;
using QUANOTO.FeatureStrings;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace QUANOTO.Engine.Report.DataService
{
    public partial class EcatDataService : IEcatDataService
    {
        #region [ HeatPumpRating ]
        public HeatPumpRatingModel GetHeatPumpRatingModel(ReportRequest request)
        {
            // The GUIDs are copied into the result before any lookup. The returned model therefore
            // carries the GUID the caller asked for, even if the detail is swapped for its air
            // handler further down.
            var _result = new HeatPumpRatingModel()
            {
                OrderGuid = request.OrderGuid.ToString(),
                OrderDetailGuid= request.OrderDetailGuid.ToString(),
                ContainException = false
            };

            // Every lookup and value read below runs inside this try. A failure anywhere, such as
            // no scenario or detail matching the GUID, lands in the catch, which flags the model
            // instead of throwing to the caller.
            try
            {
                // The scenario is chosen by any detail with this GUID, recycled or not. The
                // IsRecycled filter is applied only in the next step, inside that one scenario.
                JobScenario? jobScenario = _orderHeaderDomain.JobScenarios.FirstOrDefault(js => js.OrderDetails.Any(od => od.OrderDetailGUID == request.OrderDetailGuid.ToString()));

                OrderDetail? od = jobScenario.OrderDetails.Where(od => od.IsRecycled == 0 && od.OrderDetailGUID == request.OrderDetailGuid.ToString()).ToList().FirstOrDefault();
                // The repository is asked for split unit pairing by the detail's database Id. The
                // case handled below is a ResultCode of 1 with a SplitUnitDetail result.
                DBResult dbResult = OrderRepo.GetSplitUnitDetail(od.Id);
                SplitUnitDetail resultType = dbResult.Result as SplitUnitDetail;

                // When the requested detail is the CU side of the pair, the report is built from
                // the paired AHUId detail instead. Example: a request for detail Id 12 with a
                // split record of CUId 12 and AHUId 15 makes od detail 15 and rewrites the request
                // GUID to detail 15's GUID. If the request already names the AHU, CUId differs and
                // nothing changes.
                if (dbResult.ResultCode == 1 && resultType.CUId == od.Id)
                {
                    od = jobScenario.OrderDetails.Where(od => od.IsRecycled == 0 && od.Id == resultType.AHUId).ToList().FirstOrDefault();
                    // The request object receives the air handler's GUID, while
                    // _result.OrderDetailGuid keeps the one assigned at the top.
                    request.OrderDetailGuid = new Guid(od.OrderDetailGUID);
                }

                string fs = od.ProductDesc;

                // Only the first performance record attached to the detail is read; any later
                // records are ignored.
                PerformanceValues performanceValues = PerformanceValues.CreateInstance(od.UnitPerformanceValues.FirstOrDefault().PerformanceValues);

                _result.FeatureString = fs;
                //include label
                performanceValues.IncludeUnitLabels = true;

                // Metric output is chosen only when the values support it and the global setting
                // asks for it; otherwise the instance keeps its default unit system. These
                // settings are made before the table and note reads because those reads go through
                // this same instance.
                if (performanceValues.CanObtainMetricValues && SettingHelper.IsMetric)
                {
                    performanceValues.OutputUnitSystem = PerformanceValuesOutputUnitSystem.Metric;
                }

                FeatureString.CreateInstance(performanceValues.GetValue(fs));

                // The helper catches its own errors. A short column therefore yields fewer rows
                // rather than reaching the catch here.
                _result.HeatPumpPerformancesData = GetHeatPumpPerformanceData(performanceValues);
                _result.HeatPumpNote = performanceValues.GetValue(ReportDictionaryHeatPump.HeatPumpNote);
            }
            catch (Exception ex)
            {
                // The fixed message is reported for any failure, whatever the actual exception.
                // The exception itself goes only to the logger, and nothing is logged when _logger
                // is null.
                _result.ContainException = true;
                _result.Exception = "Exception: Heat pump rating table not present";
                _logger?.LogError(ex, $"[{nameof(GetHeatPumpRatingModel)}]");
            }
            return _result;
        }

        /// <summary>
        /// Builds one row per entry in the outside air dry bulb column, taking every other column's
        /// value at the same index.
        /// </summary>
        internal List<HeatPumpPerformanceData> GetHeatPumpPerformanceData(PerformanceValues values)
        {
            var heatPumpPerformanceData = new List<HeatPumpPerformanceData>();

            // Ten columns are read by key. Heat wheel heating capacity is the only one treated as
            // optional when rows are built.
            var outsideAirDB = values.GetListValueWithoutLabel(ReportDictionaryHeatPumpTable.OutsideAirDB);
            var outsideAirWB = values.GetListValueWithoutLabel(ReportDictionaryHeatPumpTable.OutsideAirWB);
            var mixAirDB = values.GetListValueWithoutLabel(ReportDictionaryHeatPumpTable.MixedAirDB);
            var mixAirWB = values.GetListValueWithoutLabel(ReportDictionaryHeatPumpTable.MixedAirWB);
            var leavingAirDB = values.GetListValueWithoutLabel(ReportDictionaryHeatPumpTable.LeavingAirDB);
            var leavingAirWB = values.GetListValueWithoutLabel(ReportDictionaryHeatPumpTable.LeavingAirWB);
            var heatPumpCapacity = values.GetListValueWithoutLabel(ReportDictionaryHeatPumpTable.HeatPumpCapacity);
            var heatPumpIntegratedCapacity = values.GetListValueWithoutLabel(ReportDictionaryHeatPumpTable.HeatPumpIntegratedCapacity);
            var heatingCop = values.GetListValueWithoutLabel(ReportDictionaryHeatPumpTable.HeatingCOP);
            var heatWheelHeatingCapacity = values.GetListValueWithoutLabel(ReportDictionaryHeatPumpTable.HeatWheelHeatingCapacity);

            try
            {
                // The outside air dry bulb column alone sets the row count, and an empty column
                // gives an empty list. The other eight required columns are indexed with the same
                // i, so each must be at least as long.
                if (outsideAirDB.Count > 0)
                {
                    for (int i = 0; i < outsideAirDB.Count; i++)
                    {
                        // If a required column is shorter, indexing throws on that row, the catch
                        // logs it, and the rows added so far are returned. Example: outside air DB
                        // has 4 entries and COP has 3, so three rows come back.
                        var hpData = new HeatPumpPerformanceData
                        {
                            OutsideAirDB = outsideAirDB[i],
                            OutsideAirWB = outsideAirWB[i],
                            MixedAirDB = mixAirDB[i],
                            MixedAirWB = mixAirWB[i],
                            LeavingAirDB = leavingAirDB[i],
                            LeavingAirWB = leavingAirWB[i],
                            HeatPumpCapacity = heatPumpCapacity[i],
                            HeatPumpIntegratedCapacity = heatPumpIntegratedCapacity[i],
                            HeatingCOP = heatingCop[i]
                        };

                        // Heat wheel capacity is filled only where an entry exists. With 4 rows
                        // and 2 heat wheel values, rows 3 and 4 are added without it.
                        if (i < heatWheelHeatingCapacity.Count) { hpData.HeatWheelHeatingCapacity = heatWheelHeatingCapacity[i]; }

                        heatPumpPerformanceData.Add(hpData);
                    }
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, $"[{nameof(GetHeatPumpPerformanceData)}]");
            }
            return heatPumpPerformanceData;
        }
        #endregion

        #region [ RecoverRating ]
        public RecoverRatingModel GetRecoveryRatingModel(ReportRequest request)
        {
            // Unlike the heat pump model, this model has no exception flag. A failure returns it
            // with whatever fields were assigned before the throw.
            var _result = new RecoverRatingModel()
            {
                OrderGuid = request.OrderGuid.ToString(),
                OrderDetailGuid = request.OrderDetailGuid.ToString()
            };

            try
            {
                // This is the same two-step lookup as the heat pump path, written as one chain:
                // the first scenario containing the GUID, then its non-recycled detail with that
                // GUID. No split unit redirect is made here.
                OrderDetail? od = _orderHeaderDomain.JobScenarios.FirstOrDefault(js => js.OrderDetails.Any(od => od.OrderDetailGUID == request.OrderDetailGuid.ToString())).OrderDetails.Where(od => od.IsRecycled == 0 && od.OrderDetailGUID == request.OrderDetailGuid.ToString()).ToList().FirstOrDefault();

                PerformanceValues performanceValues = PerformanceValues.CreateInstance(od.UnitPerformanceValues.FirstOrDefault().PerformanceValues);

                string fs = od.ProductDesc;
                _result.FeatureString = fs;

                // Elevation is read here, ahead of the label and unit changes below. Those changes
                // do not reach the string already stored in jobElevation.
                string jobElevation = performanceValues.GetValue(ReportDictionaryJobInformation.JobElevation);
                performanceValues.IncludeUnitLabels = true;

                if (performanceValues.CanObtainMetricValues && SettingHelper.IsMetric)
                {
                    performanceValues.OutputUnitSystem = PerformanceValuesOutputUnitSystem.Metric;
                }

                var jobInfo = new List<GenericReportInfo>();

                _result.UnitTag = od.Tag;
                // Each GenericReportInfo is one printed line holding two label and value pairs.
                // The last line sets only the left pair, so its right side stays unset. The
                // airflow entry joins the summer and winter values with a slash; for example, 2000
                // and 1800 give "2000 / 1800".
                jobInfo.AddRange(new[]
                {
                    new GenericReportInfo
                    {
                        LeftCategory = "Job Name: ",
                        LeftValue = _orderHeaderDomain.JobName,
                        RightCategory = "Energy Recovery Type: ",
                        RightValue = performanceValues.GetValue(ReportDictionaryEnergyRecovery.EnergyRecoveryType)
                    },
                    new GenericReportInfo
                    {
                        LeftCategory = "Job Number: ",
                        LeftValue = _orderHeaderDomain.JobNumber,
                        RightCategory = "Energy Recovery Model: ",
                        RightValue = performanceValues.GetValue(ReportDictionaryEnergyRecovery.EnergyRecoveryModel)
                    },
                    new GenericReportInfo
                    {
                        LeftCategory = "Site Altitude: ",
                        LeftValue = jobElevation,
                        RightCategory = "Energy Recovery Qty: ",
                        RightValue = performanceValues.GetValue(ReportDictionaryEnergyRecovery.EnergyRecoveryQty)
                    },
                    new GenericReportInfo
                    {
                        LeftCategory = "Net Supply Airflow Sum/Win: ",
                        LeftValue = performanceValues.GetValue(ReportDictionaryEnergyRecovery.NetSupplyAirflowSum)
                            + " / "
                            + performanceValues.GetValue(ReportDictionaryEnergyRecovery.NetSupplyAirflowWin),
                        RightCategory = "Energy Recovery Software Ver: ",
                        RightValue = performanceValues.GetValue(ReportDictionaryEnergyRecovery.SoftwareVersion)
                    },
                    new GenericReportInfo
                    {
                        LeftCategory = "Purge Angle: ",
                        LeftValue = performanceValues.GetValue(ReportDictionaryEnergyRecovery.PurgeAngle),
                    }
                });

                _result.JobInfo = jobInfo;
                _result.WarningNote = performanceValues.GetValue(ReportDictionaryEnergyRecovery.WarningNote);
                // Summer and winter each get a three-row capacity table and a condition block. The
                // side-by-side eight-row comparison comes from GetEnergyRecoveryPerformanceTables.
                _result.SummerCapacity = GetSummerCapacityTable(performanceValues);
                _result.SummerCondition = GetSummerEnergyRecovery(performanceValues);
                _result.WinterCapacity = GetWinterCapacityTable(performanceValues);
                _result.WinterCondition = GetWinterEnergyRecovery(performanceValues);
                _result.EnergyRecoveryPerformance = GetEnergyRecoveryPerformanceTables(performanceValues);
                // The AHRI note is shown only when the certification value is exactly the string
                // "False". The comparison is case-sensitive, so "false", "True" or an empty value
                // all give an empty message.
                _result.AHRIMessage = performanceValues.GetValue(ReportDictionaryEnergyRecovery.CertifiedToMeetRuleOfAHRI1060IPLVIP) == "False" ? performanceValues.GetValue(ReportDictionaryEnergyRecovery.CertifiedToMeetRuleOfAHRI1060IPLVIPNote) : "";
            }
            catch (Exception ex)
            {
                // Only logging happens here. Fields assigned before the failure stay on the
                // returned model, and those after it stay at their defaults.
                _logger?.LogError(ex, $"[{nameof(GetRecoveryRatingModel)}]");
            }

            return _result;
        }

        /// <summary>
        /// Returns eight rows in a fixed order: three capacity rows, three effectiveness rows and
        /// two ratio rows. Each row puts a cooling key under Summer and the matching heating key
        /// under Winter. The method is static and depends only on the values passed in.
        /// </summary>
        public static List<EnergyRecoveryPerformanceTable> GetEnergyRecoveryPerformanceTables(PerformanceValues values)
        {
            var table = new List<EnergyRecoveryPerformanceTable>();

            table.Add(
                new EnergyRecoveryPerformanceTable
                {
                    Category = "Capacity",
                    Title = "Total Capacity",
                    Summer = values.GetValueWithLabel(ReportDictionaryEnergyRecovery.TotalCapacityCooling),
                    Winter = values.GetValueWithLabel(ReportDictionaryEnergyRecovery.TotalCapacityHeating)
                });
            table.Add(
                new EnergyRecoveryPerformanceTable
                {
                    Category = "Capacity",
                    Title = "Sensible Capacity",
                    Summer = values.GetValueWithLabel(ReportDictionaryEnergyRecovery.SensibleCapacityCooling),
                    Winter = values.GetValueWithLabel(ReportDictionaryEnergyRecovery.SensibleCapacityHeating)
                });
            table.Add(
                new EnergyRecoveryPerformanceTable
                {
                    Category = "Capacity",
                    Title = "Latent Capacity",
                    Summer = values.GetValueWithLabel(ReportDictionaryEnergyRecovery.LatentCapacityCooling),
                    Winter = values.GetValueWithLabel(ReportDictionaryEnergyRecovery.LatentCapacityHeating)
                });
            table.Add(
                new EnergyRecoveryPerformanceTable
                {
                    Category = "Effectiveness",
                    Title = "Total Effectiveness",
                    Summer = values.GetValueWithLabel(ReportDictionaryEnergyRecovery.TotalEffectivenessCooling),
                    Winter = values.GetValueWithLabel(ReportDictionaryEnergyRecovery.TotalEffectivenessHeating)
                });
            table.Add(
                new EnergyRecoveryPerformanceTable
                {
                    Category = "Effectiveness",
                    Title = "Sensible Effectiveness",
                    Summer = values.GetValueWithLabel(ReportDictionaryEnergyRecovery.SensibleEffectivenessCooling),
                    Winter = values.GetValueWithLabel(ReportDictionaryEnergyRecovery.SensibleEffectivenessHeating)
                });
            table.Add(
                new EnergyRecoveryPerformanceTable
                {
                    Category = "Effectiveness",
                    Title = "Latent Effectiveness",
                    Summer = values.GetValueWithLabel(ReportDictionaryEnergyRecovery.LatentEffectivenessCooling),
                    Winter = values.GetValueWithLabel(ReportDictionaryEnergyRecovery.LatentEffectivenessHeating)
                });

            // Only the total cooling ratio key is tested. When it exists, all four ratio keys are
            // read. When it does not, both ratio rows are still added with empty Summer and
            // Winter, so the table always keeps its eight rows.
            if (values.ContainsKey(ReportDictionaryEnergyRecovery.EnergyRecoveryRatioTotalCooling))
            {
                table.Add(
                    new EnergyRecoveryPerformanceTable
                    {
                        Category = "Ratios",
                        Title = "Enthalpy Recovery Ratio",
                        Summer = values.GetValueWithLabel(ReportDictionaryEnergyRecovery.EnergyRecoveryRatioTotalCooling),
                        Winter = values.GetValueWithLabel(ReportDictionaryEnergyRecovery.EnergyRecoveryRatioTotalHeating),
                    });
                table.Add(
                    new EnergyRecoveryPerformanceTable
                    {
                        Category = "Ratios",
                        Title = "Sensible Energy Recovery Ratio",
                        Summer = values.GetValueWithLabel(ReportDictionaryEnergyRecovery.EnergyRecoveryRatioSensibleCooling),
                        Winter = values.GetValueWithLabel(ReportDictionaryEnergyRecovery.EnergyRecoveryRatioSensibleHeating),
                    });
            }
            else
            {
                table.Add(
                    new EnergyRecoveryPerformanceTable
                    {
                        Category = "Ratios",
                        Title = "Enthalpy Recovery Ratio",
                        Summer = "",
                        Winter = "",
                    });
                table.Add(
                    new EnergyRecoveryPerformanceTable
                    {
                        Category = "Ratios",
                        Title = "Sensible Energy Recovery Ratio",
                        Summer = "",
                        Winter = "",
                    });
            }

            return table;
        }

        /// <summary>
        /// Winter rows put the heating keys under Heating and the HeatingCooling keys under
        /// Cooling, with heating effectiveness. The row titles match the summer table in the same
        /// order.
        /// </summary>
        private List<RecoveryCapacityTable> GetWinterCapacityTable(PerformanceValues values)
        {
            return new List<RecoveryCapacityTable>
            {
                new RecoveryCapacityTable
                {
                    Categories = "Total Capacity: " ,
                    Cooling = values.GetValue(ReportDictionaryEnergyRecovery.TotalCapacityHeatingCooling),
                    Heating = values.GetValue(ReportDictionaryEnergyRecovery.TotalCapacityHeating),
                    Effectiveness = values.GetValue(ReportDictionaryEnergyRecovery.TotalEffectivenessHeating),
                },
                new RecoveryCapacityTable
                {
                    Categories = "Sensible Capacity: " ,
                    Cooling = values.GetValue(ReportDictionaryEnergyRecovery.SensibleCapacityHeatingCooling),
                    Heating = values.GetValue(ReportDictionaryEnergyRecovery.SensibleCapacityHeating),
                    Effectiveness = values.GetValue(ReportDictionaryEnergyRecovery.SensibleEffectivenessHeating),
                },
                new RecoveryCapacityTable
                {
                    Categories = "Latent Capacity: " ,
                    Cooling = values.GetValue(ReportDictionaryEnergyRecovery.LatentCapacityHeatingCooling),
                    Heating = values.GetValue(ReportDictionaryEnergyRecovery.LatentCapacityHeating),
                    Effectiveness = values.GetValue(ReportDictionaryEnergyRecovery.LatentEffectivenessHeating),
                },
            };
        }
        /// <summary>
        /// This mirrors the winter table: cooling keys fill Cooling, CoolingHeating keys fill
        /// Heating, and the effectiveness column uses the cooling keys.
        /// </summary>
        private List<RecoveryCapacityTable> GetSummerCapacityTable(PerformanceValues values)
        {
            return new List<RecoveryCapacityTable>
            {
                new RecoveryCapacityTable
                {
                    Categories = "Total Capacity: " ,
                    Cooling = values.GetValue(ReportDictionaryEnergyRecovery.TotalCapacityCooling),
                    Heating = values.GetValue(ReportDictionaryEnergyRecovery.TotalCapacityCoolingHeating),
                    Effectiveness = values.GetValue(ReportDictionaryEnergyRecovery.TotalEffectivenessCooling),
                },
                new RecoveryCapacityTable
                {
                    Categories = "Sensible Capacity: ",
                    Cooling = values.GetValue(ReportDictionaryEnergyRecovery.SensibleCapacityCooling),
                    Heating = values.GetValue(ReportDictionaryEnergyRecovery.SensibleCapacityCoolingHeating),
                    Effectiveness = values.GetValue(ReportDictionaryEnergyRecovery.SensibleEffectivenessCooling),
                },
                new RecoveryCapacityTable
                {
                    Categories = "Latent Capacity: " ,
                    Cooling = values.GetValue(ReportDictionaryEnergyRecovery.LatentCapacityCooling),
                    Heating = values.GetValue(ReportDictionaryEnergyRecovery.LatentCapacityCoolingHeating),
                    Effectiveness = values.GetValue(ReportDictionaryEnergyRecovery.LatentEffectivenessCooling),
                },
            };
        }
        /// <summary>
        /// Builds the summer condition block with one RecoveryDetail per air stream plus the heat
        /// wheel and from-space entries. Each entry sets only the properties that stream uses, and
        /// the rest are left unset.
        /// </summary>
        private RecoveryData GetSummerEnergyRecovery(PerformanceValues values)
        {
            // Dry and wet bulb values for mixed, supply, outside and return air get " DB" and "
            // WB" appended even when empty, so a missing reading prints as " DB". Exhaust air
            // values are left without a suffix, while OACF and EATR get text prefixes.
            var summer = new RecoveryData()
            {
                MixedAir = new RecoveryDetail
                {
                    SCFM = values.GetValue(ReportDictionaryEnergyRecovery.MixedAirSCFM).ToString(),
                    DryBulb = values.GetValue(ReportDictionaryEnergyRecovery.MixedAirDB) + " DB",
                    WetBulb = values.GetValue(ReportDictionaryEnergyRecovery.MixedAirWB) + " WB",
                    Grlb = values.GetValue(ReportDictionaryEnergyRecovery.MixedAirGRLB),
                },
                SupplyAir = new RecoveryDetail
                {
                    SCFM = values.GetValue(ReportDictionaryEnergyRecovery.SupplyAirSCFM),
                    DryBulb = values.GetValue(ReportDictionaryEnergyRecovery.SupplyAirDB) + " DB",
                    WetBulb = values.GetValue(ReportDictionaryEnergyRecovery.SupplyAirWB) + " WB",
                    Grlb = values.GetValue(ReportDictionaryEnergyRecovery.SupplyAirGRLB),
                    PressureDropIn_Wg = values.GetValue(ReportDictionaryEnergyRecovery.PressureDropInWg),
                },
                OutsideAir = new RecoveryDetail
                {
                    Bypass = values.GetValue(ReportDictionaryEnergyRecovery.OutsideAirBypass),
                    SCFM = values.GetValue(ReportDictionaryEnergyRecovery.OutsideAirSCFM),
                    DryBulb = values.GetValue(ReportDictionaryEnergyRecovery.OutsideAirDB) + " DB",
                    WetBulb = values.GetValue(ReportDictionaryEnergyRecovery.OutsideAirWB) + " WB",
                    Grlb = values.GetValue(ReportDictionaryEnergyRecovery.OutsideAirGRLB),
                    OACF = "OACF: " + values.GetValue(ReportDictionaryEnergyRecovery.OutsideAirOACF),
                },
                ReturnAir = new RecoveryDetail
                {
                    SCFM = values.GetValue(ReportDictionaryEnergyRecovery.ReturnAirSCFM),
                    DryBulb = values.GetValue(ReportDictionaryEnergyRecovery.ReturnAirDB) + " DB",
                    WetBulb = values.GetValue(ReportDictionaryEnergyRecovery.ReturnAirWB) + " WB",
                    Grlb = values.GetValue(ReportDictionaryEnergyRecovery.ReturnAirGRLB),
                },
                ExhaustAir = new RecoveryDetail
                {
                    SCFM = values.GetValue(ReportDictionaryEnergyRecovery.ExhaustAirSCFM),
                    DryBulb = values.GetValue(ReportDictionaryEnergyRecovery.ExhaustAirDB),
                    WetBulb = values.GetValue(ReportDictionaryEnergyRecovery.ExhaustAirWB),
                    Grlb = values.GetValue(ReportDictionaryEnergyRecovery.ExhaustAirGRLB),
                    Bypass = values.GetValue(ReportDictionaryEnergyRecovery.ExhaustAirBypass),
                    EATR = "EATR: " + values.GetValue(ReportDictionaryEnergyRecovery.ExhaustAirEATR),
                    PressureDropIn_Wg = values.GetValue(ReportDictionaryEnergyRecovery.PressureDropInWgE)
                },
                HeatWheel = new RecoveryDetail
                {
                    HeatWheelInputDB = values.GetValue(ReportDictionaryEnergyRecovery.HeatWheelInputDB),
                    HeatWheelInputWB = values.GetValue(ReportDictionaryEnergyRecovery.HeatWheelInputWB),
                    HeatWheelOutputDB = values.GetValue(ReportDictionaryEnergyRecovery.HeatWheelOutputDB),
                    HeatWheelOutputWB = values.GetValue(ReportDictionaryEnergyRecovery.HeatWheelOutputWB),
                },
                FromSpaceAir = new RecoveryDetail
                {
                    SCFM = values.GetValue(ReportDictionaryEnergyRecovery.FromSpaceSCFM),
                },
            };

            return summer;
        }
        #endregion [ RecoverRating ]
    }
}
