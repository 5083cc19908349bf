/*
 * Holds flags for which fans and pumps a unit contains, image paths for the supply, return and
 * exhaust fans, order identifiers and error fields. Every Contain flag starts false, so only an
 * explicit assignment of true marks a component as present. The base title is an empty string.
 */
using System;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.Extensions;

namespace QUANOTO.Engine.Report.DataService.Model
{
    public class FanAndPumpModel : QuanotoBaseReportModel
    {
        public string OrderGuid { get; set; }
        public string OrderDetailGuid { get; set; }
        /// <summary>
        /// Six independent flags. Any combination, including none, is allowed by this type.
        /// </summary>
        public bool ContainSupplyFan { get; set; } = false;
        public bool ContainReturnFan { get; set; } = false;
        public bool ContainExhaustFan { get; set; } = false;
        public bool ContainBuildingPump { get; set; } = false;
        public bool ContainRecirculatingPump { get; set; } = false;
        public bool ContainHotWaterPump { get; set; } = false;
        public string SupplyImgPath { get; set; }
        public string ReturnImgPath { get; set; }
        public string ExhaustImgPath { get; set; }
        public string Exception { get; set; }
        public bool ContainException { get; set; } = false; 
        public DateTime LastModifiedDate { get; set; }


        /// <summary>
        /// Passes an empty string as the base title and null as the second argument.
        /// </summary>
        public FanAndPumpModel() : base("", null)
        {
            
        }
    }


    

}
