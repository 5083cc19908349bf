/*
 * Carries one fan's selection results as a plain mutable bag with no logic. Nothing keeps the
 * sea-level and site values, the Cfm limits, the curve points or FanData consistent, so the code
 * that fills it must. The using alias fixes which FanSpeed enum SpeedType uses.
 */
using FanSpeed = QUANOTO.Domain.Enums.FanSpeed;
using QUANOTO.Ecat.Domain.Enums;
using System.Collections.Generic;
using System.Data;

namespace QUANOTO.Ecat.Domain.Objects
{
    /// <summary>
    /// One fan of a unit's fan list, with its rating at sea level, its speed and whether it is a
    /// valid selection.
    /// </summary>
    public class FanDTO
    {
        public string Model { get; set; }
        public string Description { get; set; }
        public FanType Type { get; set; }
        public FanSpeed SpeedType { get; set; }
        public bool IsValid { get; set; }
        public int Qty { get; set; }
        public int VfdQty { get; set; }
        public int Rpm { get; set; }
        public double Width { get; set; }
        public int WidthPercent { get; set; }
        public double Cfm { get; set; }
        public double CfmMax { get; set; }
        public double CfmMin { get; set; }
        public double Sp { get; set; }
        public double AvailableSp { get; set; }
        public double SpAtSeaLevel { get; set; }
        public double SPBaseMax { get; set; }
        public double BhpAtSeaLevel { get; set; }
        public double Bhp { get; set; }
        public double Efficiency { get; set; }
        public double MinVavSp { get; set; }
        public bool Damper { get; set; }
        public bool FieldInstaledVfDs { get; set; }
        public decimal Price { get; set; }
        public string MotorID { get; set; }
        /// <summary>
        /// The reference members (SoundInformation, Output, the curve list, FanData) start null, so
        /// readers must check them before use.
        /// </summary>
        public int[] SoundInformation { get; set; }
        public FanOutputData Output { get; set; }
        public List<FanDataPoint> FanCurveDataPointsAtSeaLevel { get; set; }
        public DataTable FanData { get; set; }
    }
}
