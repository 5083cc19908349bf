/*
 * Wraps one selected Fan with the display models, pressure figures, motor lists and selection
 * flags that describe it within a unit, and turns that state into chart data. The Fan constructor
 * fills identity, information and sound models from the fan. Callers set the pressure and coil
 * fields and the selection flags afterward. GetFanOperatingGraphData reads mostly from Fan, but it
 * takes SpeedType, the selection flags, IsValid and Type from this model, so those should be set
 * before it is called.
 */
using QUANOTO.Domain.Enums;
using QUANOTO.Ecat.Domain.Enums;
using FanType = QUANOTO.Ecat.Domain.Enums.FanType;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.FeatureStrings;
using System;
using System.Collections.Generic;

namespace QUANOTO.Unit.Services.Models.FanMotor
{
    public class FanModel
    {
        public FanType FanType { get; set; }
        public FanInformationModel FanInformation { get; set; }
        public SoundInformationModel SoundInformation { get; set; }
        public Guid FanAssemblyID { get; set; }
        public string Type { get; set; }
        public int VfdQty { get; set; }
        public double PlenumLoss { get; set; }
        public double StaticPressure { get; set; }
        public double SupplySP { get; set; }
        public double InletScreenLoss { get; set; }
        public double MinVavSp { get; set; }
        public bool IsConstant { get; set; }
        public Fan Fan { get; set; }
        public Motor Motor { get; set; }
        public Motor EcatMotor { get; set; }
        public List<Fan> Fans { get; set; }
        public FanSpeed SpeedType { get; set; }
        public bool IsValid { get; set; }
        public bool IsSelectedFan { get; set; }
        public bool IsSelectedFanPartialLoad { get; set; }
        public double CoolingCoil { get; set; }
        public double DirtAllowance { get; set; }
        public double TotalWaterGauge { get; set; }
        public double HeatingTotal { get; set; }
        public double FilterClean { get; set; }
        public List<Motor> Motors { get; set; }
        public SoundInformationModel SoundOutletInformation { get; set; }
        public List<FanDataPoint> StallLine { get; set; }
        public double MinCFMPoint_CFM { get; set; }
        public double MinCFMPoint_SP { get; set; }

        /// <summary>
        /// Fan stays null, so GetFanOperatingGraphData returns null until a Fan is assigned.
        /// IsValid stays false.
        /// </summary>
        public FanModel()
        {
            FanType = FanType.None;
        }
        /// <summary>
        /// Motors and StallLine hold the fan's own list instances, so later changes to those lists
        /// show on both objects. The two sound models differ only in the second argument, 0 or 1.
        /// </summary>
        public FanModel(Fan fan)
        {
            FanAssemblyID = fan.FanAssemblyId;
            FanInformation = new FanInformationModel(fan);
            SoundInformation = new SoundInformationModel(fan, 0);
            SoundOutletInformation = new SoundInformationModel(fan, 1);
            Type = fan.Type.ToString();
            FanType = fan.Type;
            VfdQty = fan.VfdQty;
            Fan = fan;
            MinVavSp = fan.MinVavSp;
            IsValid = true;
            Motors = fan.Motors;
            StallLine = fan.StallLine;
            MinCFMPoint_CFM = fan.MinCFMPoint_CFM;
            MinCFMPoint_SP = fan.MinCFMPoint_SP;
        }

        public FanOperatingGraphData GetFanOperatingGraphData()
        {
            if (Fan == null) return null;
            // The parsed feature string is used only further down, to choose which airflow becomes
            // CFM_Max.
            var rfs = FeatureString.CreateInstance(Fan.FullFS);
            var gfd = new FanOperatingGraphData
            {
                FanType = Type,
                FanDescription = Fan.Description,
                FanName = Fan.Model,
                FanQTY = Fan.Qty,
                FanRPM = Fan.Rpm,
                FreeDeliveryCFM = Fan.CfmMax,
                MinVAVSP = Fan.MinVavSp,
                WidthPercent = Fan.WidthPercent,
                RooftopFS = Fan.FullFS,
                FanChartPoints = new FanDataPointList(),
                FanChartPointsAtStandardAirDensity = new FanDataPointList(),
                CFM_Min = Fan.CfmMin,
                SpeedType = SpeedType,
                IsSelectedFan = IsSelectedFan,
                IsSelectedFanPartialLoad = IsSelectedFanPartialLoad,
                IsValid = IsValid,
                MinCFMPoint_CFM = Fan.MinCFMPoint_CFM,
                MinCFMPoint_SP = Fan.MinCFMPoint_SP,
                SiteElevation = Fan.SiteElevation
            };

            gfd.FanChartPoints.AddRange(Fan.FanChartDataPoints);
            gfd.FanChartPointsAtStandardAirDensity.AddRange(Fan.FanChartDataPointsAtSeaLevel);
            gfd.OperatingPoint = Fan.FanChartOperatingPoint;

            // A null or empty stall line leaves FanChartStallLinePoints at the default that
            // FanOperatingGraphData gives it. Otherwise the points are copied into a new list
            // rather than sharing StallLine.
            if (StallLine != null && StallLine.Count > 0)
            {
                var stallLine = new FanDataPointList();
                foreach (var d in StallLine)
                {
                    stallLine.Add(d);
                }
                gfd.FanChartStallLinePoints = stallLine;
            }

            // Without Output, the maximum RPM, test RPM, maximum CFM and SP, and the CFM_Per and
            // BHP_Per values are not set at all.
            if (Fan.Output != null)
            {
                // For a Rooftop2UnitFeatureString the maximum CFM is the CFM of the operating
                // point assigned above. For any other feature string type it is the fan's CfmMax.
                var cfm = rfs is Rooftop2UnitFeatureString ? gfd.OperatingPoint.CFM : Fan.CfmMax;
                gfd.RPM_Max = Fan.Output.RPMMAX;
                gfd.RPM_Test = Fan.Output.RPMTest;
                gfd.CFM_Max = cfm;
                gfd.SP_Max = Fan.Output.SPBaseMax;
                gfd.CFM_Per = 1;
                gfd.BHP_Per = 1;
            }
            // The comparison ignores case, so a Type of "Supply" or "SUPPLY" both mark a supply
            // fan.
            gfd.IsSupplyFan = Type.Equals("supply", StringComparison.OrdinalIgnoreCase);
            return gfd;
        }
    }
}
