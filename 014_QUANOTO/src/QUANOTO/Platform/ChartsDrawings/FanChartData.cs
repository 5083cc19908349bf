/*
 * Turns fan selections into FanOperatingGraphData records that the chart code draws. The
 * parameterless GetFanChartData maps each FanModel in FanModels into a record holding its curve
 * points, operating point, optional stall line and output limits. FanModels must be set first,
 * through the constructor or the property, because the loop enumerates it directly. The
 * OrderDetail overload does no mapping: it deserializes records already built and saved as JSON on
 * the unit, in supply, return, exhaust order. The RZSave overloads wrap either path and return an
 * empty list for null input.
 */
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.FeatureStrings;
using QUANOTO.Unit.Services.Models.FanMotor;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace QUANOTO.Platform.ChartsDrawings
{
    public class FanChartData
    {
        public IEnumerable<FanModel> FanModels { get; set; }

        public FanChartData(IEnumerable<FanModel> fanModels)
        {
            FanModels = fanModels;
        }

        public FanChartData()
        {

        }

        /// <summary>
        ///  Generates the chart data for an Accord unit's fan selections
        /// </summary>
        /// <returns></returns>
        public List<FanOperatingGraphData> GetFanChartData()
        {
            List<FanOperatingGraphData> fanGraphDataList = new();
            foreach (FanModel fanModel in FanModels)
            {

                // Parsed once per fan, and used only when Output is present, to test whether the
                // feature string is of PLUG type when CFM_Max is chosen.
                FeatureString fs = FeatureString.CreateInstance(fanModel.Fan.FullFS);

                FanOperatingGraphData fanGraphData = new()
                {
                    FanType = fanModel.Type,
                    FanDescription = fanModel.Fan.Description,
                    FanName = fanModel.Fan.Model,
                    FanQTY = fanModel.Fan.Qty,
                    FanRPM = fanModel.Fan.Rpm,
                    FreeDeliveryCFM = fanModel.Fan.CfmMax,
                    MinVAVSP = fanModel.Fan.MinVavSp,
                    WidthPercent = fanModel.Fan.WidthPercent,
                    RooftopFS = fanModel.Fan.FullFS,
                    FanChartPoints = new FanDataPointList(),
                    CFM_Min = fanModel.Fan.CfmMin,
                    SpeedType = fanModel.SpeedType,
                    IsSelectedFan = fanModel.IsSelectedFan,
                    IsSelectedFanPartialLoad = fanModel.IsSelectedFanPartialLoad,
                    IsValid = fanModel.IsValid,
                    MinCFMPoint_CFM = fanModel.Fan.MinCFMPoint_CFM,
                    MinCFMPoint_SP = fanModel.Fan.MinCFMPoint_SP,
                };
                // The curve always comes from the sea-level points, while the operating point
                // below switches between Bhp/Sp and their SeaLevel variants.
                fanGraphData.FanChartPoints.AddRange(fanModel.Fan.FanChartDataPointsAtSeaLevel);

                // A non-null feature string selects Bhp and Sp, and otherwise the SeaLevel values
                // are used. Either way BHP and SP are rounded to two decimals, and airflow is per
                // fan: Cfm divided by Qty and rounded to a whole number. For example, 12,000 CFM
                // over 2 fans gives 6,000.
                if (fanGraphData.RooftopFS != null)
                {
                    fanGraphData.OperatingPoint = new FanDataPoint(System.Math.Round(fanModel.Fan.Bhp, 2), System.Math.Round(fanModel.Fan.Sp, 2), System.Math.Round(fanModel.Fan.Cfm / fanModel.Fan.Qty));
                }
                else
                {
                    fanGraphData.OperatingPoint = new FanDataPoint(System.Math.Round(fanModel.Fan.BhpSeaLevel, 2), System.Math.Round(fanModel.Fan.SpSeaLevel, 2), System.Math.Round(fanModel.Fan.Cfm / fanModel.Fan.Qty));
                }
                // The stall line is assigned only when the model has at least one point, so an
                // empty or null StallLine leaves the record's default in place.
                if (fanModel.StallLine != null && fanModel.StallLine.Count > 0)
                {
                    FanDataPointList stallPoints = new();
                    foreach (FanDataPoint stallPoint in fanModel.StallLine)
                    {
                        stallPoints.Add(stallPoint);
                    }
                    fanGraphData.FanChartStallLinePoints = stallPoints;
                }

                // Output limits are filled only when Output exists. For PLUG feature strings
                // CFM_Max is the per-fan operating airflow computed above, so the operating point
                // must be set before this block. For other types it is the fan's CfmMax.
                if (fanModel.Fan.Output != null)
                {
                    fanGraphData.RPM_Max = fanModel.Fan.Output.RPMMAX;
                    fanGraphData.RPM_Test = fanModel.Fan.Output.RPMTest;
                    fanGraphData.CFM_Max = fs.FsType == FeatureStringType.PLUG ? fanGraphData.OperatingPoint.CFM : fanModel.Fan.CfmMax;
                    fanGraphData.SP_Max = fanModel.Fan.Output.SPBaseMax;
                    fanGraphData.CFM_Per = 1;
                    fanGraphData.BHP_Per = 1;
                }

                fanGraphData.IsSupplyFan = fanModel.Fan.Type == Ecat.Domain.Enums.FanType.Supply;

                fanGraphDataList.Add(fanGraphData);
            }

            // A lone fan is always marked selected, so FanChartImage, which looks up the first
            // selected record for its title, finds one.
            if (fanGraphDataList.Count == 1)
            {
                fanGraphDataList[0].IsSelectedFan = true;
            }

            return fanGraphDataList;
        }

        /// <summary>
        /// Generates the chart data for a saved Accord G5 Unit's fan selections
        /// </summary>
        /// <returns></returns>
        public List<FanOperatingGraphData> GetFanChartData(OrderDetail unit)
        {
            // Each saved JSON string is optional and blank ones are skipped, so the list holds
            // zero to three records.
            List<FanOperatingGraphData> fanGraphDataList = new();

            if (!string.IsNullOrWhiteSpace(unit.SupplyFanSPData))
            {
                // Malformed JSON makes JsonConvert throw, which aborts the whole list.
                SpFanData supplyFanData = JsonConvert.DeserializeObject<SpFanData>(unit.SupplyFanSPData);

                fanGraphDataList.Add(supplyFanData.FanChartData);
            }

            if (!string.IsNullOrWhiteSpace(unit.ReturnFanSPData))
            {
                SpFanData returnFanData = JsonConvert.DeserializeObject<SpFanData>(unit.ReturnFanSPData);

                fanGraphDataList.Add(returnFanData.FanChartData);
            }

            if (!string.IsNullOrWhiteSpace(unit.ExhaustFanSPData))
            {
                SpFanData exhaustFanData = JsonConvert.DeserializeObject<SpFanData>(unit.ExhaustFanSPData);

                fanGraphDataList.Add(exhaustFanData.FanChartData);
            }

            return fanGraphDataList;
        }

        /// <summary>
        /// Builds through a fresh FanChartData, so this instance's FanModels is left unchanged.
        /// </summary>
        public List<FanOperatingGraphData> GetFanChartForRZSave(IEnumerable<FanModel> model)
        {
            // The argument is checked for null; the data built comes from the passed models.
            return model is not null ? new FanChartData(model).GetFanChartData() : new List<FanOperatingGraphData>();
        }

        public List<FanOperatingGraphData> GetFanChartForRZSave(OrderDetail unit)
        {
            // A null unit yields an empty list rather than an exception.
            return unit != null ? GetFanChartData(unit) : new List<FanOperatingGraphData>();
        }
    }
}
