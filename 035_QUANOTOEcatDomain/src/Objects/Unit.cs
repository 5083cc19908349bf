using QUANOTO.Domain.Enums;
using QUANOTO.Ecat.SystemPerformance;
using QUANOTO.FeatureStrings;
using QUANOTO.UnitRatings;
using System;
using System.Collections.Generic;

namespace QUANOTO.Ecat.Domain.Objects
{
    /// <summary>
    /// One unit of an order as the order layer's unit services save, check and price it: its
    /// feature string and option values, the entered conditions, the selected pumps and the order
    /// line values.
    /// </summary>
    public class Unit
    {
        public FeatureString FsString { get; set; }
        public FeatureStringValues FsValues { get; set; }
        public FeatureStringType FsType => FsString.GetFSType;
        public UnitConditions UnitConditions { get; set; }
        public SystemProperties Sp { get; set; }
        /// <summary>
        /// The description of the unit's VOLTAGE option, e.g. for a fan selection's motor voltage.
        /// </summary>
        public string VoltageDescription => FsValues.CategoryValues["VOLTAGE"].Description;
        public List<Pump> SelectedPumps { get; set; } = new List<Pump>();
        public List<OrderDetailTagDTO> OrderDetailTags { get; set; } = new List<OrderDetailTagDTO>();
        public SpFanData SupplyFanSpData { get; set; }
        public SpFanData ReturnFanSpData { get; set; }
        public SpFanData ExhaustFanSpData { get; set; }
        public FanSpeed SelectedFanSpeed { get; set; }
        public FanSpeed SelectedFanSpeedPartialLoad { get; set; }

        public Guid OrderGuid { get; set; }
        public Guid? OrderDetailGuid { get; set; }
        public long JobId { get; set; }
        public string JobName { get; set; }
        public long ItemNo { get; set; }
        public int Position { get; set; }
        public bool IsNewUnit { get; set; }
        public string ItemDescription { get; set; }
        public string Tag { get; set; }
        public int OrderQty { get; set; } = 1;
        public int Altitude { get; set; }
        public decimal ListPrice { get; set; }
        public decimal SpaPrice { get; set; }
        public decimal PipingPrice { get; set; }
        public decimal Multiplier { get; set; } = 1M;
        public string SpecialInfo { get; set; }
        public bool RerunUnitRating { get; set; }

        /// <summary>
        /// Builds the feature string again from the option values after options were changed
        /// through FsValues.
        /// </summary>
        public void RefreshingFeatureString()
        {
            FsString = FeatureString.CreateInstance(FsValues.GetFeatureStringOnly());
            FsValues.FsString = FsString;
        }
    }
}
