/*
 * Carries the data for one fan report, plus the sound power rows it lists. FanReportModel holds
 * the ORGRBB order header and details, FanPumpDetail row lists, MaxDuctSP, an error flag with
 * message, an image path and audit fields. Unlike its sibling models, its title is passed in, and
 * the constructor also stores that value in Name. FanSoundPower holds eight band values and an
 * A-weighted value as text.
 */
using System;
using System.Collections.Generic;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.Extensions;

namespace QUANOTO.Engine.Report.DataService.Model
{
    public class FanReportModel : QuanotoBaseReportModel
    {
          public OrderHeaderORGRBB OrderHeader { get; set; }       
          public IEnumerable<OrderDetailORGRBB> OrderDetails { get; set; }
          public List<FanPumpDetail> JobInfo { get; set; }
          public List<FanPumpDetail> WheelSpecification { get; set; }
          public List<FanPumpDetail> OperatingCondition { get; set; }
          public List<FanPumpDetail> MotorSelection { get; set; }
          public List<FanPumpDetail> FanPerformance { get; set; }
          public List<FanSoundPower> FanSoundPowers { get; set; }
          public string MaxDuctSP { get; set; }
          public string Name { get; set; }
          public bool HasFanDataError { get; set; } = false;
          public string Exception { get; set; }
          public string FanImgPath { get; set; }
          public string PerformanceVersion { get; set; }
          public string LastModifiedBy { get; set; }
          public DateTime LastDateModified { get; set; }

        public FanReportModel(string name) : base(name, null)
        {
            // Keeps the title in Name as well, so readers of the model get it without going
            // through the base class.
            Name = name;
        }
    }

    /// <summary>
    /// One sound power row across eight bands plus the A-weighted value, all as preformatted
    /// strings.
    /// </summary>
    public class FanSoundPower
    {
        public string Band1 { get; set; }
        public string Band2 { get; set; }
        public string Band3 { get; set; }
        public string Band4 { get; set; }
        public string Band5 { get; set; }
        public string Band6 { get; set; }
        public string Band7 { get; set; }
        public string Band8 { get; set; }        
        public string SoundPowerAWeighted { get; set; }
    }
    

}
