/*
 * Models one fan selection: model, speed, power, efficiency, airflow, pressure, sound, price,
 * motor data and fan-curve points. Instances come from positional Create factories, from a FanDTO,
 * or from a DataRow through an explicit cast. The sea-level curve is built by CreateFanDataPoints
 * from three parallel lists. CompareTo orders fans by falling efficiency, and GetMotorFromOutput
 * turns the attached FanOutputData into a Motor.
 */
using QUANOTO.Ecat.Domain.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using QUANOTO.FeatureStrings;

namespace QUANOTO.Ecat.Domain.Objects
{
    public class Fan : IComparable<Fan>
    {

        #region Properties

        public string Model { get; set; }
        public int Rpm { get; set; }
        public double Bhp { get; set; }
        public string MinimumMotorHP { get; set; }
        public int NominalMotorRPM { get; set; }
        public string Description { get; set; }
        public FanType Type { get; set; }
        public double Width { get; set; }
        public int WidthPercent { get; set; }
        public bool HasDamper { get; set; }
        public int Qty { get; set; }
        public int VfdQty { get; set; }
        public double Cfm { get; set; }
        public double Sp { get; set; }
        public double Efficiency { get; set; }
        public double BhpSeaLevel { get; set; }
        public double SpSeaLevel { get; set; }
        public int[] SoundInformation { get; set; }
        public decimal Price { get; set; }
        public FanOutputData Output { get; set; }
        public bool FieldInstaledVFDs { get; set; }
        public int SiteElevation { get; set; }

        public List<FanDataPoint> FanChartDataPoints { get; set; }
        public List<FanDataPoint> FanChartDataPointsAtSeaLevel { get; set; }
        public FanDataPoint FanChartOperatingPoint { get; set; }
        public FanDataPoint FanChartOperatingPointAtSeaLevel { get; set; }

        public double CfmMax { get; set; }
        public double CfmMin { get; set; }

        public double MinVavSp { get; set; }
        public string MotorID { get; set; }
        public string FullFS { get; set; }
        public double Newsp { get; set; }
        #endregion Properties

        public List<Motor> Motors { get; set; }

        #region Methods

        public Fan() { }
        public Guid FanAssemblyId { get; set; }
        public Guid Id { get; set; }
        public bool IsFullWidthFan { get; set; }
        public string FanFeatureCode1 { get; set; }
        public string FanFeatureValue1 { get; set; }

        public double WR2C1 { get; set; }
        public double InletArea { get; set; }
        public double OutleArea { get; set; }
        public int[] SoundOutletInformation { get; set; }

        public Guid? SelectedMotorGuid { get; set; }

        public List<FanDataPoint> StallLine { get; set; }
        public double MinCFMPoint_CFM { get; set; }
        public double MinCFMPoint_SP { get; set; }

        public double BlockedDuctStaticPressure { get; set; }

        public double BandSize { get; set; }

        public string FanStyle {  get; set; }
        public double PlenumLoss { get; set; }
        public double InletScreenLoss { get; set; }

        /// <summary>
        /// Only FanChartDataPointsAtSeaLevel is filled from the curve lists; FanChartDataPoints
        /// stays null and MinVavSp stays zero.
        /// </summary>
        public static Fan Create(FanType fanType, double width, int widthPercent, string model, bool damper, int qty, int vfdQty, int rpm, double bhp, double efficiency, int[] soundInformation, decimal price, List<double> cfms, List<double> sps, List<double> bhps, double cfm, double sp)
        {
            var fan = new Fan { Type = fanType, Width = width, WidthPercent = widthPercent, Model = model, HasDamper = damper, Qty = qty, VfdQty = vfdQty, Rpm = rpm, Bhp = bhp, Efficiency = efficiency, SoundInformation = soundInformation, Price = price, Cfm = cfm, Sp = sp, FanChartDataPointsAtSeaLevel = CreateFanDataPoints(bhps, sps, cfms) };
            return fan;
        }

        /// <summary>
        /// Takes MinVAVSP between cfm and sp, so positional callers must keep that order to avoid
        /// swapping the two doubles.
        /// </summary>
        public static Fan Create(FanType fanType, double width, int widthPercent, string model, bool damper, int qty, int vfdQty, int rpm, double bhp, double efficiency, int[] soundInformation, decimal price, List<double> cfms, List<double> sps, List<double> bhps, double cfm, double MinVAVSP, double sp)
        {
            var fan = new Fan { Type = fanType, Width = width, WidthPercent = widthPercent, Model = model, HasDamper = damper, Qty = qty, VfdQty = vfdQty, Rpm = rpm, Bhp = bhp, Efficiency = efficiency, SoundInformation = soundInformation, Price = price, Cfm = cfm, Sp = sp, MinVavSp = MinVAVSP, FanChartDataPointsAtSeaLevel = CreateFanDataPoints(bhps, sps, cfms) };
            return fan;
        }

        /// <summary>
        /// A fan of a unit's fan list; the sea-level figures are kept as the sea-level rating.
        /// </summary>
        public static Fan Create(FanDTO dto)
        {
            // Arrays and lists are assigned, not copied, so SoundInformation and the sea-level
            // curve are shared with the DTO.
            return new Fan { Model = dto.Model, Description = dto.Description, Type = dto.Type, Qty = dto.Qty, VfdQty = dto.VfdQty, Rpm = dto.Rpm, Width = dto.Width, WidthPercent = dto.WidthPercent, Cfm = dto.Cfm, CfmMax = dto.CfmMax, CfmMin = dto.CfmMin, Sp = dto.Sp, SpSeaLevel = dto.SpAtSeaLevel, Bhp = dto.BhpAtSeaLevel, BhpSeaLevel = dto.BhpAtSeaLevel, Efficiency = dto.Efficiency, MinVavSp = dto.MinVavSp, HasDamper = dto.Damper, FieldInstaledVFDs = dto.FieldInstaledVfDs, Price = dto.Price, MotorID = dto.MotorID, SoundInformation = dto.SoundInformation, Output = dto.Output, FanChartDataPointsAtSeaLevel = dto.FanCurveDataPointsAtSeaLevel };
        }

        // from database query
        public static explicit operator Fan(DataRow dr)
        {
            // Reads columns by position: 0 model, 1 BHP, 2 RPM, 3 minimum motor HP, 4 nominal
            // motor RPM. Each value goes through ToString, so a DBNull becomes an empty string and
            // the numeric conversions throw FormatException. Parsing uses the current culture.
            var fan = new Fan { Model = dr.ItemArray[0].ToString(), Bhp = Convert.ToDouble(dr.ItemArray[1].ToString()), Rpm = Convert.ToInt32(dr.ItemArray[2].ToString()), MinimumMotorHP = dr.ItemArray[3].ToString(), NominalMotorRPM = Convert.ToInt32(dr.ItemArray[4].ToString()) };
            return fan;
        }

        /// <summary>
        /// Builds one FanDataPoint per index from bhp[i], sp[i] and cfm[i]. For example, bhp {1.2,
        /// 2.5}, sp {0.5, 1.0} and cfm {1000, 2000} give the points (1.2, 0.5, 1000) and (2.5, 1.0,
        /// 2000). The bhp count drives the loop, so a shorter sp or cfm list throws
        /// ArgumentOutOfRangeException, and extra entries in them are ignored.
        /// </summary>
        public static List<FanDataPoint> CreateFanDataPoints(List<double> bhp, List<double> sp, List<double> cfm)
        {
            var FanDataPoints = new List<FanDataPoint>();
            for (int i = 0; i < bhp.Count; i++)
            {
                FanDataPoints.Add(new FanDataPoint(bhp[i], sp[i], cfm[i]));
            }
            return FanDataPoints;

        }
        /// <summary>
        /// Sorts higher efficiency first: returns 0 only when both Efficiency and Model match, -1
        /// when this fan is more efficient, and 1 in every other case. A null other throws
        /// NullReferenceException.
        /// </summary>
        public int CompareTo(Fan other)
        {
            if (this.Efficiency == other.Efficiency && this.Model == other.Model)
                return 0;
            if (this.Efficiency > other.Efficiency)
                return -1;

            return 1;
        }

        /// <summary>
        /// Requires Output to be set, otherwise it throws NullReferenceException. String flags map
        /// by exact text: MtrCasing and MtrBypass count only when equal to "Yes", and
        /// IsStandardEfficiency only when sMtrEff is "Standard", so null or differently cased text
        /// gives false.
        /// </summary>
        public Motor GetMotorFromOutput()
        {
            // Fla falls back to 0.0 when MtrFLA fails the IsNumeric check, so double.Parse only
            // sees text that check accepted. Data keeps a reference to the same FanOutputData
            // instance.
            var motor = new Motor
            {
                Rpm = this.Output.MtrRPM,
                IsOdpCasing = this.Output.MtrCasing == "Yes",
                IsStandardEfficiency = (this.Output.sMtrEff == "Standard"),
                EfficiencyType = this.Output.sMtrEff,
                MtrEff = this.Output.sMtrEff,
                HasBypass = this.Output.MtrBypass == "Yes",
                Hp = this.Output.MtrHP,
                AverageHp = this.Output.AvHP,
                Efficiency = this.Output.NewFanEff,
                Frm = this.Output.MtrFrame,
                Wr = Convert.ToInt32(QUANOTO.Domain.Extension.ExString.Numeric(this.Output.MtrWR2)),
                Fla = double.Parse(QUANOTO.Domain.Extension.ExString.IsNumeric(this.Output.MtrFLA) ? this.Output.MtrFLA : "0.0"),
                Price = this.Output.MotorPrice,
                Data = Output
            };

            return motor;
        }

        #endregion Methods
    }
}
