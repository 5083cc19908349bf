/*
 * Base for unit models: it keeps a unit's identity, pricing, size, fans and operating conditions
 * as observable properties, and it derives capability flags from the feature string. Most flags
 * read FsValues.FsString.UnitOptions, so FsValues must be assigned before any flag, FsInfo, FsType
 * or VoltageDescription is read. Assigning OperatingConditions picks out the cooling and heating
 * conditions. Changing Altitude pushes the new value into each condition of the current list.
 */
using QUANOTO.Domain.Enums;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Unit.Services.Interfaces;
using QUANOTO.Unit.Services.Models.FanMotor;
using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Unit.Services.Models
{
    public abstract class UnitBase : ObservableObject, IUnit
    {
        #region Private Fields
        protected double _airTunnelLengthIn;
        protected int _altitude;
        protected Fan _exhaustFan;
        protected FeatureStringValues _fsValues;
        protected string _itemDescription;
        protected long _id;
        protected long _itemNo;
        protected long _jobId;
        protected decimal _listPrice;
        protected Guid _orderDetailGuid;
        protected Guid _parentGuid;
        protected decimal _pipingPrice;
        protected long _orderQty;
        protected Fan _returnFan;
        protected FanSpeed _selectedFanSpeed;
        protected FanSpeed _selectedFanSpeedPartialLoad;
        protected decimal _spaPrice;
        protected string _specialInfo;
        protected Fan _supplyFan;
        protected string _tag;
        protected double _unitLength;
        protected double _unitHeight;
        protected long _unitShipDate;
        protected double _unitWeight;
        protected double _unitWidth;
        /// <summary>
        /// The three SpFanData fields and the operating-condition list start as new empty
        /// instances, so they are non-null until a caller assigns null.
        /// </summary>
        protected SpFanData _exhaustFanSpData = new SpFanData();
        protected SpFanData _returnFanSpData = new SpFanData();
        protected SpFanData _supplyFanSpData = new SpFanData();
        protected List<OperatingCondition> _operatingConditions = new List<OperatingCondition>();
        #endregion
        #region Public Props
        public double AirTunnelLengthIn
        {
            get => _airTunnelLengthIn;
            set => SetProperty(ref _airTunnelLengthIn, value);
        }
        public int Altitude
        {
            get => _altitude;
            set
            {
                // SetProperty returns true only on a real change. Raising Altitude from 0 to 5000
                // sets 5000 on every condition, while setting 5000 again skips the loop.
                // Conditions assigned later through OperatingConditions do not get the current
                // altitude.
                if (SetProperty(ref _altitude, value))
                {
                    _operatingConditions?.ForEach(oc => oc.Altitude = _altitude);
                }
            }
        }
        public Fan ExhaustFan
        {
            get => _exhaustFan;
            set => SetProperty(ref _exhaustFan, value);
        }
        public SpFanData ExhaustFanSpData
        {
            get => _exhaustFanSpData;
            set => SetProperty(ref _exhaustFanSpData, value);
        }
        /// <summary>
        /// These three read through FsValues with no null checks, and FsType goes one step further
        /// through FeatureString.
        /// </summary>
        public FeatureString FeatureString => FsValues.FsString;
        public FeatureStringInfo FsInfo => FsValues.FsInfo;
        public FeatureStringType FsType => FeatureString.FsType;
        public FeatureStringValues FsValues
        {
            get => _fsValues;
            set => SetProperty(ref _fsValues, value);
        }
        public string ItemDescription
        {
            get => _itemDescription;
            set => SetProperty(ref _itemDescription, value);
        }

        /// <summary>
        /// Always true, unlike the other flags, which are read from the feature string's unit
        /// options.
        /// </summary>
        public bool HasMixedAir => true;
        public bool HasOutsideAir => FeatureString.UnitOptions.Has_OutsideAir;
        public bool HasReturnAir => FeatureString.UnitOptions.Has_ReturnAir;
        public bool HasReturnAirBypass => FeatureString.UnitOptions.Has_RABypass;
        public bool HasMixedAirBypass => FeatureString.UnitOptions.Has_MABypass;
        public bool HasWaterCooledCondenser => FeatureString.UnitOptions.Has_WaterCooledCond;
        public bool HasDxAirHandler => FeatureString.UnitOptions.Has_DXAirHandler;
        public bool HasChilledWaterCoil => FeatureString.UnitOptions.Has_ChilledWaterCoil;
        public bool HasWatersideEconomizer => FeatureString.UnitOptions.Has_WatersideEconomizer;
        public bool HasExhaustFan => FeatureString.UnitOptions.Has_EAFan;
        public bool HasHeatwheel => FeatureString.UnitOptions.Has_HeatWheel;
        public bool HasHotWaterPreheat => FeatureString.UnitOptions.Has_HotWaterPreheat;
        public bool HasElectricPreheat => FeatureString.UnitOptions.Has_ElectricPreheat;
        public bool HasSteamPreheat => FeatureString.UnitOptions.Has_SteamPreheat;
        /// <summary>
        /// The two heat-pump flags combine the heat-pump option with a condenser option. When
        /// Has_HeatPump is true, an air-cooled condenser makes HasAirSourceHeatPump true and a
        /// water-cooled one makes HasWaterSourceHeatPump true. Both are true when both condenser
        /// options are set.
        /// </summary>
        public bool HasAirSourceHeatPump => FeatureString.UnitOptions.Has_HeatPump && FeatureString.UnitOptions.Has_AirCooledCond;
        public bool HasWaterSourceHeatPump => FeatureString.UnitOptions.Has_HeatPump && FeatureString.UnitOptions.Has_WaterCooledCond;
        public bool HasGasHeat => FeatureString.UnitOptions.Has_GasHeat;
        public bool HasElectricHeat => FeatureString.UnitOptions.Has_ElectricHeat;
        public bool HasSteamHeat => FeatureString.UnitOptions.Has_SteamHeat;
        public bool HasHotWaterHeat => FeatureString.UnitOptions.Has_HotWaterHeat;
        public bool HasModulatingReheat => FeatureString.UnitOptions.Has_ModulatingHotGasReheat;
        /// <summary>
        /// True exactly when the feature string has no outside-air option.
        /// </summary>
        public bool HasOneHundredPercentReturnAir => !HasOutsideAir;
        public bool HasReturnFan => FeatureString.UnitOptions.Has_RAFan;
        public bool Has2StepCompressor => FeatureString.UnitOptions.Has_2StepCompressor;
        public bool HasVariableCapacityCompressor => FeatureString.UnitOptions.Has_VariableCompacityCompressors;
        public long Id
        {
            get => _id;
            set => SetProperty(ref _id, value);
        }
        public long ItemNo
        {
            get => _itemNo;
            set => SetProperty(ref _itemNo, value);
        }
        public long JobId
        {
            get => _jobId;
            set => SetProperty(ref _jobId, value);
        }
        public decimal ListPrice
        {
            get => _listPrice;
            set => SetProperty(ref _listPrice, value);
        }
        /// <summary>
        /// FansModel and RerunUnitRating are plain auto-properties, so changing them raises no
        /// property-change notification.
        /// </summary>
        public FansModel FansModel { get; set; }
        public Guid OrderDetailGuid
        {
            get => _orderDetailGuid;
            set => SetProperty(ref _orderDetailGuid, value);
        }
        public Guid ParentGuid
        {
            get => _parentGuid;
            set => SetProperty(ref _parentGuid, value);
        }
        public decimal PipingPrice
        {
            get => _pipingPrice;
            set => SetProperty(ref _pipingPrice, value);
        }
        public long OrderQty
        {
            get => _orderQty;
            set => SetProperty(ref _orderQty, value);
        }
        public bool RerunUnitRating { get; set; }
        public Fan ReturnFan
        {
            get => _returnFan;
            set => SetProperty(ref _returnFan, value);
        }
        public SpFanData ReturnFanSpData
        {
            get => _returnFanSpData;
            set => SetProperty(ref _returnFanSpData, value);
        }
        public FanSpeed SelectedFanSpeed
        {
            get => _selectedFanSpeed;
            set => SetProperty(ref _selectedFanSpeed, value);
        }
        public FanSpeed SelectedFanSpeedPartialLoad
        {
            get => _selectedFanSpeedPartialLoad;
            set => SetProperty(ref _selectedFanSpeedPartialLoad, value);
        }
        public decimal SpaPrice
        {
            get => _spaPrice;
            set => SetProperty(ref _spaPrice, value);
        }
        public string SpecialInfo
        {
            get => _specialInfo;
            set => SetProperty(ref _specialInfo, value);
        }
        public Fan SupplyFan
        {
            get => _supplyFan;
            set => SetProperty(ref _supplyFan, value);
        }
        public SpFanData SupplyFanSpData
        {
            get => _supplyFanSpData;
            set => SetProperty(ref _supplyFanSpData, value);
        }
        public string Tag
        {
            get => _tag;
            set => SetProperty(ref _tag, value);
        }
        public double UnitLength
        {
            get => _unitLength;
            set => SetProperty(ref _unitLength, value);
        }
        public double UnitHeight
        {
            get => _unitHeight;
            set => SetProperty(ref _unitHeight, value);
        }
        public long UnitShipDate
        {
            get => _unitShipDate;
            set => SetProperty(ref _unitShipDate, value);
        }
        public double UnitWeight
        {
            get => _unitWeight;
            set => SetProperty(ref _unitWeight, value);
        }
        public double UnitWidth
        {
            get => _unitWidth;
            set => SetProperty(ref _unitWidth, value);
        }
        /// <summary>
        /// Reads the unit's chosen VOLTAGE option code from FsValues. It then finds the VOLTAGE
        /// category in FsInfo and returns the description of the option with that code. First
        /// throws InvalidOperationException when either the category or the option is missing.
        /// </summary>
        public string VoltageDescription
        {
            get
            {
                var voltageCode = FsValues.CategoryValues["VOLTAGE"].Option;
                return FsInfo.Categories.First(cat => cat.Code == "VOLTAGE").Options.First(opt => opt.Option == voltageCode).Description;
            }
        }
        public List<OperatingCondition> OperatingConditions
        {
            get => _operatingConditions;
            set
            {
                // The check compares list references, not contents, so reassigning the same list
                // does not refresh OCCooling or OCHeating. A different list must hold both a
                // Cooling and a Heating condition, or First throws after the field is already
                // replaced. Assigning null makes First throw ArgumentNullException. No change
                // notification is raised.
                if (_operatingConditions != value)
                {
                    _operatingConditions = value;
                    OCCooling = OperatingConditions.First(oc => oc.OperatingMode == UnitOperationMode.Cooling);
                    OCHeating = OperatingConditions.First(oc => oc.OperatingMode == UnitOperationMode.Heating);
                }
            }
        }
        /// <summary>
        /// Set only by the OperatingConditions setter, so both stay null until a list is assigned.
        /// </summary>
        public OperatingCondition OCCooling { get; private set; }
        public OperatingCondition OCHeating { get; private set; }
        public UnitOutput CalculationResult { get; set; }
        #endregion
        #region Constructor
        /// <summary>
        /// The constructor is internal, so derived types need access to this assembly's internal
        /// members.
        /// </summary>
        internal UnitBase()
        {

        }
        #endregion

        #region Methods
        /// <summary>
        /// Returns null unless a subclass overrides it. WSHPUnit returns its own fixed string.
        /// </summary>
        public virtual string GetDefaultFeatureString()
        {
            return null;
        }
        /// <summary>
        /// Takes the first three characters of ItemDescription and drops a trailing hyphen. "ABC-1"
        /// gives "ABC", "AB-12" gives "AB-" and then "AB", and a two-character "XY" is returned as
        /// it is. A null or empty description gives an empty string.
        /// </summary>
        public string GetGen()
        {
            var gen = "";
            if (!string.IsNullOrEmpty(_itemDescription))
            {
                gen = _itemDescription.Length > 2 ? _itemDescription.Substring(0, 3) : _itemDescription;
                if (!string.IsNullOrEmpty(gen) && gen.Last() == '-')
                    gen = gen[..2];
            }
            return gen;
        }
        #endregion
    }
}
