/*
 * Builds report models for one order detail from its stored performance values: winter
 * energy-recovery air states, M2 submittal and worksheet headers, split-system refrigerant line
 * sizing, and refrigeration accessories. The M2 methods read a single order row through
 * GetOrderData and take the product description, job name, job number and tag from its columns.
 * Line sizing works differently. It finds the order detail inside the order header's job scenarios
 * and resolves the paired air-handler and condensing-unit tags. It then parses that detail's
 * performance values once and passes the same PerformanceValues object to private helpers, which
 * append rows and set table fields on the model. Exceptions caught by the main try blocks are
 * logged, and the partly filled model is returned.
 */
#nullable enable
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.Engine.Report.DataService.Model;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using Microsoft.Extensions.Logging;
using System.Data;

namespace QUANOTO.Engine.Report.DataService
{
    public partial class EcatDataService : IEcatDataService
    {
        /// <summary>
        /// Maps the energy-recovery keys in the performance values onto seven RecoveryDetail
        /// sections: mixed, supply, outside, return, exhaust, heat wheel and from-space air. Every
        /// value passes through GetValue with the null-forgiving operator, so nothing here checks
        /// for a missing key.
        /// </summary>
        private RecoveryData GetWinterEnergyRecovery(PerformanceValues values)
        {
            // Most dry-bulb and wet-bulb values get a unit suffix through interpolation; a dry
            // bulb of 55.2 becomes "55.2 DB". The outside-air density is prefixed as "OACF: ..."
            // and the exhaust transfer value as "EATR: ...", so these fields hold display text,
            // not raw numbers.
            RecoveryData recoveryData = new RecoveryData()
            {
                MixedAir = new RecoveryDetail()
                {
                    SCFM = values.GetValue(ReportDictionaryEnergyRecovery.MixedAir_SCFM)!.ToString(),
                    DryBulb = $"{values.GetValue(ReportDictionaryEnergyRecovery.MixedAir_DryBulb_DB)!} DB",
                    WetBulb = $"{values.GetValue(ReportDictionaryEnergyRecovery.MixedAir_WetBulb_WB)!} WB",
                    Grlb = values.GetValue(ReportDictionaryEnergyRecovery.MixedAir_GrLb)!
                },
                SupplyAir = new RecoveryDetail()
                {
                    SCFM = values.GetValue(ReportDictionaryEnergyRecovery.SupplyAir_SCFM)!,
                    DryBulb = $"{values.GetValue(ReportDictionaryEnergyRecovery.SupplyAir_DryBulb_DB)!} DB",
                    WetBulb = $"{values.GetValue(ReportDictionaryEnergyRecovery.SupplyAir_WetBulb_WB)!} WB",
                    Grlb = values.GetValue(ReportDictionaryEnergyRecovery.SupplyAir_GrLb)!,
                    PressureDropIn_Wg = values.GetValue(ReportDictionaryEnergyRecovery.SupplyAir_PressureDrop_inWg)!
                },
                OutsideAir = new RecoveryDetail()
                {
                    Bypass = values.GetValue(ReportDictionaryEnergyRecovery.OutSideAir_Bypass)!,
                    SCFM = values.GetValue(ReportDictionaryEnergyRecovery.OutSideAir_SCFM)!,
                    DryBulb = $"{values.GetValue(ReportDictionaryEnergyRecovery.OutSideAir_DryBulb_DB)!} DB",
                    WetBulb = $"{values.GetValue(ReportDictionaryEnergyRecovery.OutSideAir_WetBulb_WB)!} WB",
                    Grlb = values.GetValue(ReportDictionaryEnergyRecovery.OutSideAir_GrLb)!,
                    OACF = $"OACF: {values.GetValue(ReportDictionaryEnergyRecovery.OutSideAir_Density_lb_ft3)!}",
                },
                ReturnAir = new RecoveryDetail()
                {
                    SCFM = values.GetValue(ReportDictionaryEnergyRecovery.ReturnAir_SCFM)!,
                    DryBulb = $"{values.GetValue(ReportDictionaryEnergyRecovery.ReturnAir_DryBulb_DB)!} DB",
                    WetBulb = $"{values.GetValue(ReportDictionaryEnergyRecovery.ReturnAir_WetBulb_WB)!} WB",
                    Grlb = values.GetValue(ReportDictionaryEnergyRecovery.ReturnAir_GrLb)!,
                },
                ExhaustAir = new RecoveryDetail()
                {
                    SCFM = values.GetValue(ReportDictionaryEnergyRecovery.ExhaustAir_SCFM)!,
                    DryBulb = values.GetValue(ReportDictionaryEnergyRecovery.ExhaustAir_DryBulb_DB)!,
                    WetBulb = values.GetValue(ReportDictionaryEnergyRecovery.ExhaustAir_WetBulb_WB)!,
                    Grlb = values.GetValue(ReportDictionaryEnergyRecovery.ExhaustAir_GrLb)!,
                    Bypass = values.GetValue(ReportDictionaryEnergyRecovery.ExhaustAir_Bypass)!,
                    EATR = $"EATR: {values.GetValue(ReportDictionaryEnergyRecovery.ExhaustAir_EaTr)!}",
                    PressureDropIn_Wg = values.GetValue(ReportDictionaryEnergyRecovery.ExhaustAir_PressureDrop_inWg)!,
                },
                HeatWheel = new RecoveryDetail()
                {
                    HeatWheelInputDB = values.GetValue(ReportDictionaryEnergyRecovery.HeatWheel_Input_DryBulb_DB)!,
                    HeatWheelInputWB = values.GetValue(ReportDictionaryEnergyRecovery.HeatWheel_Input_WetBulb_WB)!,
                    HeatWheelOutputDB = values.GetValue(ReportDictionaryEnergyRecovery.HeatWheel_Output_DryBulb_DB)!,
                    HeatWheelOutputWB = values.GetValue(ReportDictionaryEnergyRecovery.HeatWheel_Output_WetBulb_WB)!,
                },
                FromSpaceAir = new RecoveryDetail()
                {
                    SCFM = values.GetValue(ReportDictionaryEnergyRecovery.FromSpaceAir_SCFM)!,
                }
            };

            return recoveryData;
        }

        /// <summary>
        /// Fills the submittal header with the order and detail GUIDs, the product description, two
        /// job-info rows and the unit tag. The GUIDs are set before the try, so they are present
        /// even when reading the order row fails.
        /// </summary>
        public M2_SubmittalModel GetM2SubmittalModel(ReportRequest request)
        {
            M2_SubmittalModel model = new M2_SubmittalModel()
            {
                OrderGuid = request.OrderGuid.ToString(),
                OrderDetailGuid = request.OrderDetailGuid.ToString()
            };
            // Assigned in both the try and the catch, because the catch reads the row again to
            // recover the feature string.
            DataRow row;
            try
            {
                // Every model field below comes from this one row; a failure here goes straight to
                // the outer catch.
                row = GetOrderData(request);
                string featureString = row.Field<string>("ProductDesc")!;
                // The stored description may be a lookup key in the performance values rather than
                // a feature string itself. The inner try first resolves it through those values,
                // and only if that throws does it parse the raw description instead.
                try
                {
                    // The parsed instance is not kept. Whether this line throws is what decides
                    // whether the fallback runs.
                    string productString = PerformanceValues.CreateInstance(row.Field<string>("PerformanceValues")!).GetValue(featureString)!;
                    FeatureString.CreateInstance(productString);
                }
                catch (Exception)
                {
                    // If the raw description also fails to parse, the exception leaves this block
                    // and is handled by the outer catch.
                    FeatureString.CreateInstance(featureString);
                }

                // Two label/value rows, laid out as left and right columns. Both right-hand values
                // are empty strings, so the submittal target and date appear as blank fields.
                List<GenericReportInfo> jobInfo = new List<GenericReportInfo>(2)
            {
               new GenericReportInfo()
                {
                    LeftCategory = "Job Name: ",
                    LeftValue = row.Field<string>("JobName")!,
                    RightCategory = "Submittal For:",
                    RightValue = "",
                },
                new GenericReportInfo()
                {
                    LeftCategory = "Job Number: ",
                    LeftValue = row.Field<string>("JobNumber")!,
                    RightCategory = "Submittal Date: ",
                    RightValue = "",
                }
            };
                // The model always stores the row's original description, not the string resolved
                // from the performance values.
                model.FeatureString = featureString;
                model.JobInfo = jobInfo;
                model.UnitTag = row.Field<string>("Tag")!;

            }
            catch (Exception e)
            {
                // Re-reads the order row so that at least the feature string is set. This call
                // sits outside any try, so an exception here reaches the caller, and the original
                // error is logged only after it succeeds.
                row = GetOrderData(request);
                model.FeatureString = row.Field<string>("ProductDesc")!;
                // _logger may be null; the null-conditional call then skips logging silently.
                _logger?.LogError(e, $"[{nameof(GetM2SubmittalModel)}]");
            }

            return model;
        }

        /// <summary>
        /// Same flow as GetM2SubmittalModel but produces the worksheet model, so the two methods
        /// must be kept in step when the row columns or the fallback change.
        /// </summary>
        public M2_WorksheetModel GetM2WorksheetModel(ReportRequest request)
        {
            M2_WorksheetModel model = new M2_WorksheetModel()
            {
                OrderGuid = request.OrderGuid.ToString(),
                OrderDetailGuid = request.OrderDetailGuid.ToString()
            };
            DataRow row;
            try
            {
                row = GetOrderData(request);
                string featureString = row.Field<string>("ProductDesc")!;
                try
                {
                    // Resolves the description through the performance values first; on any
                    // exception the catch below parses the raw description instead.
                    string productString = PerformanceValues.CreateInstance(row.Field<string>("PerformanceValues")!).GetValue(featureString)!;
                    FeatureString.CreateInstance(productString);
                }
                catch (Exception)
                {
                    FeatureString.CreateInstance(featureString);
                }

                // Same two job-info rows as the submittal; the interpolated empty string on the
                // date value yields the same blank text.
                List<GenericReportInfo> jobInfo = new List<GenericReportInfo>(2)
            {
               new GenericReportInfo()
                {
                    LeftCategory = "Job Name: ",
                    LeftValue = row.Field<string>("JobName")!,
                    RightCategory = "Submittal For:",
                    RightValue = ""
                },
                new GenericReportInfo()
                {
                    LeftCategory = "Job Number: ",
                    LeftValue = row.Field<string>("JobNumber")!,
                    RightCategory = "Submittal Date: ",
                    RightValue = $""
                }
            };
                model.FeatureString = featureString;
                model.JobInfo = jobInfo;
                model.UnitTag = row.Field<string>("Tag")!;
            }
            catch (Exception e)
            {
                // Recovery path: the row is fetched again outside a try, and only the feature
                // string is filled before logging.
                row = GetOrderData(request);
                model.FeatureString = row.Field<string>("ProductDesc")!;
                _logger?.LogError(e, $"[{nameof(GetM2WorksheetModel)}]");
            }

            return model;
        }

        /// <summary>
        /// Produces the split-system line-sizing report. It first resolves the air-handler and
        /// condensing-unit tag pair, then enables and fills each refrigerant line section that has
        /// data in the detail's performance values. If any step throws, the catch returns the model
        /// as filled up to that point.
        /// </summary>
        public LineSizingModel GetLineSizingModel(ReportRequest request)
        {
            LineSizingModel model = new LineSizingModel();
            // Both tags start empty and stay empty unless the repository lookup below succeeds.
            string ahuTag = "";
            string cuTag = "";
            try
            {
                // Searches every job scenario on _orderHeaderDomain for the one containing the
                // requested detail. A GUID match here also counts recycled details.
                JobScenario splitJobScenario = _orderHeaderDomain.JobScenarios.FirstOrDefault(js => js.OrderDetails.Any(od => od.OrderDetailGUID == request.OrderDetailGuid.ToString()));
                // Picks the non-recycled detail with the same GUID. If there is none, or no
                // scenario matched, the next dereference throws into the catch and the empty model
                // is returned.
                OrderDetail splitOrderDetail = splitJobScenario.OrderDetails.Where(od => od.IsRecycled == 0 && od.OrderDetailGUID == request.OrderDetailGuid.ToString()).ToList().FirstOrDefault();

                // Loads the split pairing record for this detail; the result object carries a
                // ResultCode and the record itself.
                DBResult result = OrderRepo.GetSplitUnitDetail(splitOrderDetail.Id, false);
                SplitUnitDetail? split = result.Result as SplitUnitDetail;
                // Tags are resolved only when ResultCode equals 1; for any other code both tags
                // stay empty but the line data is still built.
                if (result.ResultCode == 1L)
                {
                    // The requested detail can be either half of the pair. For example, if its Id
                    // is 42 and split.CUId is 42, it is the condensing unit, so cuTag takes its
                    // own tag and ahuTag comes from the non-recycled detail whose Id equals
                    // split.AHUId.
                    if (split.CUId == splitOrderDetail.Id)
                    {
                        var ah = splitJobScenario.OrderDetails.Where(od => od.IsRecycled == 0 && od.Id == split.AHUId).ToList();
                        cuTag = splitOrderDetail.Tag;
                        ahuTag = ah.FirstOrDefault().Tag;
                    }
                    else
                    {
                        // Otherwise the requested detail is taken as the air handler, and the
                        // condensing-unit tag comes from the detail with Id split.CUId. Recycled
                        // details are excluded from the lookup.
                        var cuTemp = splitJobScenario.OrderDetails.Where(od => od.IsRecycled == 0 && od.Id == split.CUId).ToList();
                        ahuTag = splitOrderDetail.Tag;
                        cuTag = cuTemp.FirstOrDefault().Tag;
                    }
                }

                // Only the first UnitPerformanceValues entry of the detail is used as the source
                // for every line section.
                PerformanceValues values = PerformanceValues.CreateInstance(splitOrderDetail.UnitPerformanceValues.FirstOrDefault().PerformanceValues);
                // Set before any GetValue call so that every value read below carries its unit
                // label.
                values.IncludeUnitLabels = true;
                // Metric output needs both conditions: the values must support metric conversion
                // and the global setting must be metric. Otherwise the default unit system
                // remains.
                if (values.CanObtainMetricValues && SettingHelper.IsMetric)
                    values.OutputUnitSystem = PerformanceValuesOutputUnitSystem.Metric;

                var jobName = values.GetValue(ReportDictionaryJobInformation.JobName);
                // Job name and number come from the order header domain, not from the performance
                // values.
                List<GenericReportInfo> jobInfo = new List<GenericReportInfo>(1)
                {
                    new GenericReportInfo
                    {
                        LeftCategory = "Job Name: ",
                        LeftValue = _orderHeaderDomain.JobName,
                        RightCategory = "Job Number: ",
                        RightValue = _orderHeaderDomain.JobNumber
                    }
                };

                // Each section flag depends only on whether its elbow-quantity key exists in the
                // performance values. The view can use these flags to hide sections, and the fill
                // calls below depend on them.
                model.HasReheatLine = values.ContainsKey(ReportDictionarySplitSystemLineSizing.ReHeat_Liquid_Line_Elbow_Qty);
                model.HasLiquidLine = values.ContainsKey(ReportDictionarySplitSystemLineSizing.Liquid_Line_Elbow_Qty);
                model.HasSuctionLine = values.ContainsKey(ReportDictionarySplitSystemLineSizing.Suction_Line_Elbow_Qty);
                model.HasHGBLine = values.ContainsKey(ReportDictionarySplitSystemLineSizing.HGB_Line_Elbow_Qty);
                model.SplitTag = new SplitTagModel() { AHUnitTag = ahuTag, CondensingUnitTag = cuTag };
                model.JobInfo = jobInfo;

                // The helpers append to the lists and table objects already held by the model, so
                // they must exist on a new LineSizingModel before these calls.
                if (model.HasReheatLine)
                {
                    GetSplitReheatLine(model.ReheatLineData, model.ReheatLineTable, values);
                }
                // The reheat note is read even when there is no reheat line.
                model.ReheatLineNote = values.GetValue(ReportDictionaryLineSizing.ReHeatNote);

                if (model.HasLiquidLine)
                {
                    GetSplitLiquidLine(model.LiquidLineData, model.LiquidLineTable, values);
                }
                if (model.HasSuctionLine)
                {
                    GetSplitSuctionLine(model.SuctionLineData, model.SuctionLineTable, values);
                }
                if (model.HasHGBLine)
                {
                    GetSplitHotGasBypassLine(model.HotGasBypassData, model.HotGasBypassTable, values);
                }

                // Returning inside the try means the catch only handles exceptions raised before
                // this point.
                return model;
            }
            catch (Exception)
            {
                // The exception object is not passed to the logger, so only the method name is
                // recorded.
                _logger?.LogError($"[{nameof(GetLineSizingModel)}]");
                return model;
            }
        }

        /// <summary>
        /// Appends two label/value rows to hotGasBypassData and copies five pipe values into
        /// hotGasBypassTable. The lists are appended to, not replaced, so calling this twice on the
        /// same model duplicates the rows.
        /// </summary>
        private void GetSplitHotGasBypassLine(List<GenericReportInfo> hotGasBypassData, SplitSystemDataTable hotGasBypassTable, PerformanceValues values)
        {
            hotGasBypassData.Add(new GenericReportInfo
            {
                LeftCategory = "Elbow Qty: ",
                LeftValue = values.GetValue(ReportDictionarySplitSystemLineSizing.HGB_Line_Elbow_Qty),
                RightCategory = "Line Length: ",
                RightValue = values.GetValue(ReportDictionarySplitSystemLineSizing.HGB_Line_Line_Length),
            });
            // The second row sets only the right-hand column; the left-hand category and value
            // stay unset.
            hotGasBypassData.Add(new GenericReportInfo
            {
                RightCategory = " Flow Direction: ",
                RightValue = values.GetValue(ReportDictionarySplitSystemLineSizing.Suction_Line_Flow_Direction),
            });
            // Pipe size, equivalent length, temperature loss, velocity and minimum tonnage for oil
            // return go into the hot-gas-bypass table.
            hotGasBypassTable.PipeOD = values.GetValue(ReportDictionarySplitSystemLineSizing.HGB_Pipe_Outer_Diameter);
            hotGasBypassTable.EquivLength = values.GetValue(ReportDictionarySplitSystemLineSizing.HGB_Pipe_Equiv_Length);
            hotGasBypassTable.TempLoss = values.GetValue(ReportDictionarySplitSystemLineSizing.HGB_Temp_Loss);
            hotGasBypassTable.Velocity = values.GetValue(ReportDictionarySplitSystemLineSizing.HGB_Velocity);
            hotGasBypassTable.MinTonsOilReturn = values.GetValue(ReportDictionarySplitSystemLineSizing.HGB_Pipe_Minimum_Tons_Oil_Return);
        }

        /// <summary>
        /// Adds the elbow-quantity/line-length row and a flow-direction row to the suction section,
        /// then fills six table fields. Like the other helpers, it appends to the lists passed in.
        /// </summary>
        private void GetSplitSuctionLine(List<GenericReportInfo> suctionLineData, SplitSystemDataTable suctionLineTable, PerformanceValues values)
        {
            suctionLineData.Add(new GenericReportInfo
            {
                LeftCategory = "Elbow Qty: ",
                LeftValue = values.GetValue(ReportDictionarySplitSystemLineSizing.Suction_Line_Elbow_Qty),
                RightCategory = "Line Length: ",
                RightValue = values.GetValue(ReportDictionarySplitSystemLineSizing.Suction_Line_Line_Length)
            });
            suctionLineData.Add(new GenericReportInfo
            {
                RightCategory = " Flow Direction: ",
                RightValue = values.GetValue(ReportDictionarySplitSystemLineSizing.Suction_Line_Flow_Direction)
            });
            // Along with the common pipe values, the suction table also gets the required trap
            // quantity.
            suctionLineTable.PipeOD = values.GetValue(ReportDictionarySplitSystemLineSizing.Suction_Pipe_Outer_Diameter);
            suctionLineTable.EquivLength = values.GetValue(ReportDictionarySplitSystemLineSizing.Suction_Pipe_Equiv_Length);
            suctionLineTable.TempLoss = values.GetValue(ReportDictionarySplitSystemLineSizing.Suction_Temp_Loss);
            suctionLineTable.Velocity = values.GetValue(ReportDictionarySplitSystemLineSizing.Suction_Velocity);
            suctionLineTable.MinTonsOilReturn = values.GetValue(ReportDictionarySplitSystemLineSizing.Suction_Pipe_Minimum_Tons_Oil_Return);
            suctionLineTable.ReqTrapsQty = values.GetValue(ReportDictionarySplitSystemLineSizing.Suction_Pipe_Required_Traps_Qty);
        }

        /// <summary>
        /// The liquid-line rows show vertical lift instead of flow direction.
        /// </summary>
        private void GetSplitLiquidLine(List<GenericReportInfo> liquidLineData, SplitSystemDataTable liquidLineTable, PerformanceValues values)
        {
            liquidLineData.Add(new GenericReportInfo
            {
                LeftCategory = "Elbow Qty: ",
                LeftValue = values.GetValue(ReportDictionarySplitSystemLineSizing.Liquid_Line_Elbow_Qty),
                RightCategory = "Line Length: ",
                RightValue = values.GetValue(ReportDictionarySplitSystemLineSizing.Liquid_Line_Line_Length)
            });
            // The right-hand-only second row leaves the left column empty in this section too.
            liquidLineData.Add(new GenericReportInfo
            {
                RightCategory = "Vertical Lift: ",
                RightValue = values.GetValue(ReportDictionarySplitSystemLineSizing.Liquid_Line_Vertical_Lift)
            });
            // In place of the oil-return tonnage, the liquid table records the minimum subcooling
            // needed for the vertical lift.
            liquidLineTable.PipeOD = values.GetValue(ReportDictionarySplitSystemLineSizing.Liquid_Pipe_Outer_Diameter);
            liquidLineTable.EquivLength = values.GetValue(ReportDictionarySplitSystemLineSizing.Liquid_Pipe_Equiv_Length);
            liquidLineTable.TempLoss = values.GetValue(ReportDictionarySplitSystemLineSizing.Liquid_Temp_Loss);
            liquidLineTable.Velocity = values.GetValue(ReportDictionarySplitSystemLineSizing.Liquid_Velocity);
            liquidLineTable.MinVerticalLiftSubcooling = values.GetValue(ReportDictionarySplitSystemLineSizing.Liquid_Pipe_Minimum_Vertical_Lift_Subcooling);
        }

        /// <summary>
        /// Builds the heating gas-line section from ReportDictionaryLineSizing keys, with the same
        /// two-row layout and six table fields as the suction helper.
        /// </summary>
        private void GetSplitGasLineHeating(List<GenericReportInfo> gasLineHeatingData, SplitSystemDataTable gasLineHeatingTable, PerformanceValues values)
        {
            gasLineHeatingData.Add(new GenericReportInfo
            {
                LeftCategory = "Elbow Qty: ",
                LeftValue = values.GetValue(ReportDictionaryLineSizing.GasLine_Heating_Elbow_Qty),
                RightCategory = "Line Length: ",
                RightValue = values.GetValue(ReportDictionaryLineSizing.GasLine_Heating_Line_Length)
            });
            gasLineHeatingData.Add(new GenericReportInfo
            {
                RightCategory = "Flow Direction of Gas Line: ",
                RightValue = values.GetValue(ReportDictionaryLineSizing.GasLine_Heating_FlowDirection)
            });
            gasLineHeatingTable.PipeOD = values.GetValue(ReportDictionaryLineSizing.GasLine_Heating_PipeSize);
            gasLineHeatingTable.EquivLength = values.GetValue(ReportDictionaryLineSizing.GasLine_Heating_EquivLength);
            gasLineHeatingTable.TempLoss = values.GetValue(ReportDictionaryLineSizing.GasLine_Heating_Temp_Loss);
            gasLineHeatingTable.Velocity = values.GetValue(ReportDictionaryLineSizing.GasLine_Heating_Velocity);
            gasLineHeatingTable.MinTonsOilReturn = values.GetValue(ReportDictionaryLineSizing.GasLine_Heating_MinOilReturn);
            gasLineHeatingTable.ReqTrapsQty = values.GetValue(ReportDictionaryLineSizing.GasLine_Heating_ReqTrapsQty);
        }

        /// <summary>
        /// Cooling counterpart of the heating gas-line helper. It reads the cooling keys of
        /// ReportDictionaryLineSizing into the same row and table shape.
        /// </summary>
        private void GetSplitGasLineCooling(List<GenericReportInfo> gasLineCoolingData, SplitSystemDataTable gasLineCoolingTable, PerformanceValues values)
        {
            gasLineCoolingData.Add(new GenericReportInfo
            {
                LeftCategory = "Elbow Qty: ",
                LeftValue = values.GetValue(ReportDictionaryLineSizing.GasLine_Cooling_Elbow_Qty),
                RightCategory = "Line Length: ",
                RightValue = values.GetValue(ReportDictionaryLineSizing.GasLine_Cooling_Line_Length)
            });
            gasLineCoolingData.Add(new GenericReportInfo
            {
                RightCategory = "Flow Direction of Gas Line: ",
                RightValue = values.GetValue(ReportDictionaryLineSizing.GasLine_Cooling_FlowDirection)
            });
            gasLineCoolingTable.PipeOD = values.GetValue(ReportDictionaryLineSizing.GasLine_Cooling_PipeSize);
            gasLineCoolingTable.EquivLength = values.GetValue(ReportDictionaryLineSizing.GasLine_Cooling_EquivLength);
            gasLineCoolingTable.TempLoss = values.GetValue(ReportDictionaryLineSizing.GasLine_Cooling_Temp_Loss);
            gasLineCoolingTable.Velocity = values.GetValue(ReportDictionaryLineSizing.GasLine_Cooling_Velocity);
            gasLineCoolingTable.MinTonsOilReturn = values.GetValue(ReportDictionaryLineSizing.GasLine_Cooling_MinOilReturn);
            gasLineCoolingTable.ReqTrapsQty = values.GetValue(ReportDictionaryLineSizing.GasLine_Cooling_ReqTrapsQty);
        }

        /// <summary>
        /// The reheat section gets a single row, elbow quantity and line length only, with no
        /// second row.
        /// </summary>
        private void GetSplitReheatLine(List<GenericReportInfo> reheatLineData, SplitSystemDataTable reheatLineTable, PerformanceValues values)
        {
            reheatLineData.Add(new GenericReportInfo
            {
                LeftCategory = "Elbow Qty: ",
                LeftValue = values.GetValue(ReportDictionarySplitSystemLineSizing.ReHeat_Liquid_Line_Elbow_Qty),
                RightCategory = "Line Length: ",
                RightValue = values.GetValue(ReportDictionarySplitSystemLineSizing.ReHeat_Liquid_Line_Line_Length)
            });
            // Five table values are read from the reheat liquid keys, including minimum tonnage
            // for oil return; unlike the suction table, there is no trap quantity.
            reheatLineTable.PipeOD = values.GetValue(ReportDictionarySplitSystemLineSizing.ReHeat_Liquid_Pipe_Outer_Diameter);
            reheatLineTable.EquivLength = values.GetValue(ReportDictionarySplitSystemLineSizing.ReHeat_Liquid_Pipe_Equiv_Length);
            reheatLineTable.TempLoss = values.GetValue(ReportDictionarySplitSystemLineSizing.ReHeat_Liquid_Temp_Loss);
            reheatLineTable.Velocity = values.GetValue(ReportDictionarySplitSystemLineSizing.ReHeat_Liquid_Velocity);
            reheatLineTable.MinTonsOilReturn = values.GetValue(ReportDictionarySplitSystemLineSizing.ReHeat_Liquid_Pipe_Minimum_Tons_Oil_Return);
        }

        /// <summary>
        /// Returns a newly constructed model; no order or performance data is read.
        /// </summary>
        public RefrigerationAccessoriesModel GetRefrigerationAccessoriesModel(ReportRequest request)
        {
            return new RefrigerationAccessoriesModel();
        }

    }
}
