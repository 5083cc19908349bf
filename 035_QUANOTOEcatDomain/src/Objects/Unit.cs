using QUANOTO.Domain.Enums;
using QUANOTO.Ecat.Domain.Interfaces;
using QUANOTO.Ecat.SystemPerformance;
using QUANOTO.Features.FeatureMasterImplementation.Interfaces;
using QUANOTO.FeatureStrings;
using QUANOTO.UnitRatings;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace QUANOTO.Ecat.Domain.Objects
{
    /// <summary>
    /// One unit of an order as the order layer's unit services save, check and price it: its
    /// feature string and option values, the entered conditions, the selected pumps and the order
    /// line values.
    /// </summary>
    public class Unit : IOrderItem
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
        /// The unit's rating at full load, the rating at the part-load fan point, and the operating
        /// conditions the ratings ran at (from the unit conditions).
        /// </summary>
        public UnitRating UnitRating { get; set; }
        public UnitRating UnitRatingPartialLoad { get; set; }
        public OperatingConditions OperatingConditions { get; set; }

        public string StockOrderID { get; set; } = "";
        public string ModelID { get; set; } = "";
        public string AvailableDate { get; set; } = "";
        public DateTime? ShipDate { get; set; }
        public double ShipWeight { get; set; }
        public double UnitLength { get; set; }
        public string RLOutputData { get; set; }
        /// <summary>
        /// The largest disconnect switch rating available for the unit; a MOP above it fails the
        /// disconnect check.
        /// </summary>
        public double MaxAvailableDisconnectValue { get; set; }

        /// <summary>
        /// The running NPLV calculation of a chiller, and the source that cancels it when a newer
        /// one starts.
        /// </summary>
        public Task NplvTask { get; set; }
        public CancellationTokenSource TokenSource { get; set; }

        /// <summary>
        /// A new unit of the feature string, with its option values read through the feature-master
        /// repositories (the options' conditions from conditionRepository).
        /// </summary>
        public static Unit CreateUnit(string featureString, IFeatureStringRepository fsRepository, IConditionRepository conditionRepository)
        {
            var fsValues = FeatureStringValues.GetFeatureStringValuesForFeatureString(featureString, fsRepository, conditionRepository);
            return new Unit { FsValues = fsValues, FsString = fsValues.FsString, IsNewUnit = true };
        }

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
