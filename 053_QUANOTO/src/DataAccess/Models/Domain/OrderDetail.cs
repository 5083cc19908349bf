/*
 * Holds one order line: a configured unit with its quantity, prices, air and fluid conditions,
 * dimensions, pressure drops and performance figures, plus child collections that are excluded
 * from database mapping. Nearly every persisted value sits in a private field and is written
 * through the Set helper, which the setters use as a yes/no result. RepPrice and CustPrice have no
 * fields and are worked out on each read: RepPrice multiplies ListPrice, Multiplier and OrdQty,
 * and CustPrice adds the markup taken from the attached JobScenario's OrderHeader. The setters of
 * those three inputs also raise notifications for both totals. ErrorStatus folds the error list
 * into one category. Equality and hashing rest on the pair of Id and OrderDetailGUID, which the
 * constructor seeds with a fresh GUID.
 */
using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.DataAccess.Repository.Models.Domain;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Text.Json.Serialization;

namespace QUANOTO.DataAccess.Models.Domain
{
    /// <summary>
    /// Each instance is one line of an order; equality comes from IEquatable over Id and
    /// OrderDetailGUID, and copying comes from ICloneable through a member-wise copy.
    /// </summary>
    public class OrderDetail : DomainObject, ICloneable, IEquatable<OrderDetail>
    {
        /// <summary>
        /// Prices are decimal and start at 0, and OrdQty also starts at 0, so a new line reports
        /// RepPrice and CustPrice of 0 until ListPrice and OrdQty are set.
        /// </summary>
        private decimal _listPrice = 0;
        private decimal _specialPrice = 0;
        /// <summary>
        /// The parameterless constructor fills this through the OrderDetailGUID setter; it is one
        /// half of the equality and hash key.
        /// </summary>
        private string _orderDetailGUID;
        private string _orderGUID;
        private int _ordQty;
        private string _productDesc;
        private string _tag;
        private string _specialInfo;
        /// <summary>
        /// The air, fluid and pressure figures below are doubles that start at 0, so an unset value
        /// cannot be told apart from a real zero.
        /// </summary>
        private double _cFM = 0;
        private double _maDB = 0;
        private double _maWB = 0;
        private double _heatMaDB = 0;
        private double _heatMaWB = 0;
        private double _oaCFM = 0;
        private double _oADB = 0;
        private double _oaWb = 0;
        private double _heatOaDB = 0;
        private double _heatOaWB = 0;
        private double _raCFM = 0;
        private double _raDB = 0;
        private double _raWB = 0;
        private double _heatRaDB = 0;
        private double _heatRaWB = 0;
        private double _evapBypass = 0;
        private double _supplySP = 0;
        private double _returnSP = 0;
        private double _dirtSP = 0;
        private string _fLType;
        private double _coolGPM = 0;
        private double _glyPer = 0;
        private double _coolTemp = 0;
        private string _preHeatFLType;
        private double _preHeatGlylPer = 0;
        private double _preHeatTemp = 0;
        private double _preHeatGPM = 0;
        private double _preHeatPSIG = 0;
        private double _heatMinCFM4VAV = 0;
        private double _heatInLADB = 0;
        private string _heatFLType;
        private double _heatGlylPer = 0;
        private double _heatTemp = 0;
        /// <summary>
        /// _heatGPM and _heatPSIG are nullable yet start at 0 rather than null; they hold null only
        /// if a caller assigns it.
        /// </summary>
        private double? _heatGPM = 0;
        private double? _heatPSIG = 0;
        private double _oACFMBypass = 0;
        private double _heatOaCFMBypass = 0;
        private double _exCFM = 0;
        private double _exhByCFM = 0;
        private double _heatExCFM = 0;
        private double _heatExhByCFM = 0;
        private double _hWType = 0;
        private string _unitID;
        private int _conditionsChanged;
        private double _totalWeight = 0;
        private string _rFCurbSpecial1;
        private string _rFCurbSpecial2;
        private string _rLOutputData;
        private double _baseLength = 0;
        private double _totalLength = 0;
        private double _coolLWT = 0;
        private string _supplyFanData;
        private string _returnFanData;
        private string _hWAlt;
        private double _split1Length = 0;
        private double _split2Length = 0;
        private double _returnBypass = 0;
        private double _reHeatTemp = 0;
        private string _partNo;
        private double _optExCFM = 0;
        private double _coolGPM2 = 0;
        private double _buildPD = 0;
        private double _initTemp = 0;
        private double _finalTemp = 0;
        private double _externalVol = 0;
        private double _pipingOpWeight = 0;
        private double _pipingShipWeight = 0;
        private decimal _pipingPrice = 0;
        /// <summary>
        /// Multiplier starts at 1, so until it is changed RepPrice is just ListPrice times OrdQty;
        /// a Multiplier of 0 makes both RepPrice and CustPrice 0.
        /// </summary>
        private double _multiplier = 1;
        /// <summary>
        /// Dates here are plain long numbers that this class never converts; the nullable ones
        /// start null.
        /// </summary>
        private long? _unit_ShipDate;
        private string _unit_Type;
        private string _unit_Size;
        private string _airFlow;
        private string _voltage;
        private string _assembly;
        private string _wiring;
        private string _painting;
        private double _unit_Length = 0;
        private double _unit_Height = 0;
        private double _unit_Width = 0;
        private string _rail;
        private double _altitude = 0;
        private string _unitSPA;
        private string _wheel_Model;
        private double _totalModule = 0;
        /// <summary>
        /// Nine module list prices and a total, all decimal and starting at 0; this class neither
        /// computes _listTotal from the others nor feeds any of them into RepPrice.
        /// </summary>
        private decimal _listpriceM1 = 0;
        private decimal _listpriceM2 = 0;
        private decimal _listpriceM3 = 0;
        private decimal _listpriceM4 = 0;
        private decimal _listpriceM5 = 0;
        private decimal _listpriceM6 = 0;
        private decimal _listpriceM7 = 0;
        private decimal _listpriceM8 = 0;
        private decimal _listpriceM9 = 0;
        private decimal _listTotal = 0;
        private double _tDirtDP = 0;
        private double _tFilterDp = 0;
        private double _tCoolDp = 0;
        private double _tHeatDp = 0;
        private double _tReheatDp = 0;
        private double _tWheelDp = 0;
        private double _totalDp1 = 0;
        private double _totalDp2 = 0;
        private double _preheatFlag = 0;
        private double _oADB0 = 0;
        private double _oAWB0 = 0;
        private double _oADB1 = 0;
        private double _oAWB1 = 0;
        private double _rADB0 = 0;
        private double _rAWB0 = 0;
        private double _rADB1 = 0;
        private double _rAWB1 = 0;
        private double _sACFM = 0;
        private double _rABPCFM = 0;
        private double _mXBPCFM = 0;
        private double _desireDB0 = 0;
        private double _relHM = 0;
        private double _starty = 0;
        private double _entWb1 = 0;
        private double _lvgWb1 = 0;
        private double _lvgWbPH1 = 0;
        /// <summary>
        /// _sAESP has no initializer but, as a field, still starts at 0 like its neighbours.
        /// </summary>
        private double _sAESP;
        private double _eAESP = 0;
        private double _lVGDB0 = 0;
        private double _lVGWB0 = 0;
        private double _motorBtu = 0;
        private string _returnFanData_2;
        private string _pR2_Code;
        private double _heatGPM2 = 0;
        private double _heatBuildPD = 0;
        private double _heatInitTemp = 0;
        private double _heatFinalTemp = 0;
        private double _heatExternalVol = 0;
        private double _heatPipingOpWeight = 0;
        private double _heatPipingShipWeight = 0;
        private decimal _heatPipingPrice = 0;
        private double _reducedCFM = 0;
        private double _reducedOACFM = 0;
        private double _reducedMADB = 0;
        private double _reducedMAWB = 0;
        private double _v208 = 0;
        private double _outsideSP = 0;
        private double _exhaustSP = 0;
        private int _draftUnit;
        private double _compCap = 0;
        private string _splitSysID;
        private double _heatSizing = 0;
        private double _dischargeLoss = 0;
        private double _suctionLoss = 0;
        private double _liquidLoss = 0;
        private string _lineSizeData;
        private double _fLLeavingTemp = 0;
        /// <summary>
        /// _wSE_Operation is nullable but starts at 0, like _heatGPM.
        /// </summary>
        private double? _wSE_Operation = 0;
        private double _wSE_FLTemp = 0;
        private double _desireGasDB0 = 0;
        private double _minVAVSP = 0;
        private double _preHeatLVTemp = 0;
        private double _optElectricPreheat = 0;
        private double _sST = 0;
        private double _totalExhaustDP = 0;
        private double _rADamperDP = 0;
        private double _eXAESP = 0;
        private double _eXADamperDP = 0;
        private double _oAESP = 0;
        private double _oADamperDP = 0;
        private string _supplyFanSPData;
        private string _returnFanSPData; 
        private string _exhaustFanSPData;
        private string _stockOrderID;
        private string _modelID;
        private long _availableDate = 0;
        private double _reducedMADBHeat = 0;
        private double _reducedMAWBHeat = 0;
        private string _selectedFanSpeed;
        private string _selectedFanSpeedPartialLoad;
        private long? _lastUploadedDate;
        private long? _lastModifiedDate;
        /// <summary>
        /// The deleted and recycled markers are int, not bool, so callers compare them against
        /// numbers.
        /// </summary>
        private int _isDeleted;
        private int _isRecycled;
        private string _parentGUID;
        /// <summary>
        /// _priorityIndex is nullable and starts null, unlike the numeric fields with an
        /// initializer.
        /// </summary>
        private int? _priorityIndex;
        private string _operatingConditions;
        /// <summary>
        /// Written by the OrderDetail(long) constructor; nothing here keeps it in step with the
        /// JobScenario navigation property.
        /// </summary>
        private long _jobScenarioId;
        private decimal _warrantyPrice = 0;
        private decimal _surchargePrice = 0;
        /// <summary>
        /// Starts at 1 rather than 0, and its property setter writes the field directly instead of
        /// going through Set.
        /// </summary>
        private long _unitInputSourceId = 1;
        /// <summary>
        /// _isForecastable and _isForecastableVisible back NotMapped properties, so their values
        /// exist only in memory.
        /// </summary>
        private int _isForecastable;
        private bool _isForecastableVisible;

        #region NotMapped Properties

        /// <summary>
        /// NotMapped excludes a property from database mapping, so values in this region are
        /// neither loaded nor saved with the row; RowNo is also an auto-property that raises no
        /// change notification.
        /// </summary>
        [NotMapped]
        public int RowNo { get; set; }

        /// <summary>
        /// ErrorStatus summarises this list. It starts empty, so ErrorStatus is None on a new line;
        /// replacing it with null would make ErrorStatus throw when it reads Count.
        /// </summary>
        [NotMapped]
        public List<OrderDetailError> OrderDetailError { get; set; } = new List<OrderDetailError>();

        /// <summary>
        /// The child lists here start as empty lists rather than null, so callers can add to them
        /// without a null check.
        /// </summary>
        [NotMapped]
        public List<OrderDetailTag> OrderDetailTags { get; set; } = new List<OrderDetailTag>();

        [NotMapped]
        public List<CELModuleDetail> CELModuleDetails { get; set; } = new List<CELModuleDetail>();

        [NotMapped]
        public List<M3ModuleDetail> M3ModuleDetails { get; set; } = new List<M3ModuleDetail>();

        [NotMapped]
        public List<SpecialInfo> SpecialInfoRecs { get; set; } = new List<SpecialInfo>();

        [NotMapped]
        public List<UnitPerformanceValues> UnitPerformanceValues { get; set; } = new List<UnitPerformanceValues>();

        /// <summary>
        /// Unlike its neighbours, this list is not empty after construction: the parameterless
        /// constructor adds one entry built from the new GUID.
        /// </summary>
        [NotMapped]
        public List<UserOrdDtlConfig> UserOrdDtlConfig { get; set; } = new List<UserOrdDtlConfig>();

        [NotMapped]
        public List<UnitPumpDetail> UnitPumpDetails { get; set; } = new List<UnitPumpDetail>();

        [NotMapped]
        public List<QUANOTO.DataAccess.Repository.Models.Domain.ForecastableOD> ForecastableODs { get; set; } = new List<QUANOTO.DataAccess.Repository.Models.Domain.ForecastableOD>();

        /// <summary>
        /// Starts null, unlike the lists around it, so code reading it must check for null first.
        /// </summary>
        [NotMapped]
        public SplitUnitDetail SplitUnitDetail { get; set; } = null;

        [NotMapped]
        public List<QUANOTO.DataAccess.Repository.Models.Domain.UnitNameplate> UnitNameplate { get; set; } = new List<QUANOTO.DataAccess.Repository.Models.Domain.UnitNameplate>();

        [NotMapped]
        public List<QUANOTO.DataAccess.Repository.Models.Domain.UnitOption> UnitOption { get; set; } = new List<QUANOTO.DataAccess.Repository.Models.Domain.UnitOption>();

        /// <summary>
        /// RalritoUnitDetail starts null as well.
        /// </summary>
        [NotMapped]
        public QUANOTO.DataAccess.Repository.Models.Domain.RalritoUnitDetail RalritoUnitDetail { get; set; } = null;

        [NotMapped]
        public List<QUANOTO.DataAccess.Repository.Models.Domain.UnitDocument> UnitDocument { get; set; } = new List<QUANOTO.DataAccess.Repository.Models.Domain.UnitDocument>();

        [NotMapped]
        public List<QUANOTO.DataAccess.Repository.Models.Domain.UnitPriceDetail> UnitPriceDetail { get; set; } = new List<QUANOTO.DataAccess.Repository.Models.Domain.UnitPriceDetail>();

        /// <summary>
        /// CustPrice reaches OrderHeader.MarkUp through this reference; while it or its OrderHeader
        /// is null, CustPrice is 0. Assigning it raises no notification, so listeners see a new
        /// CustPrice only after OrdQty, ListPrice or Multiplier changes.
        /// </summary>
        [NotMapped]
        public JobScenario JobScenario { get; set; }

        #endregion NotMapped Properties

        /// <summary>
        /// Every instance gets a fresh GUID and one UserOrdDtlConfig built from it, so two newly
        /// built lines have different OrderDetailGUID values and compare unequal.
        /// </summary>
        public OrderDetail()
        {
            // Runs first because the next line reads OrderDetailGUID; in the reverse order the
            // config entry would receive null.
            OrderDetailGUID = Guid.NewGuid().ToString();
            // The entry is built from the GUID as it stands now; later assignments to
            // OrderDetailGUID do not update this list.
            UserOrdDtlConfig.Add(new UserOrdDtlConfig(OrderDetailGUID));
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the GUID and the config entry exist
        /// before JobScenarioId is set.
        /// </summary>
        public OrderDetail(long scenarioId) : this()
        {
            // Only the id is set; JobScenario stays null, so CustPrice reads 0 until a scenario
            // object is attached.
            JobScenarioId = scenarioId;
        }

        /// <summary>
        /// An auto-property that, unlike most members, raises no change notification.
        /// </summary>
        public long? JobID { get; set; }
        /// <summary>
        /// Part of the equality and hash key; changing it on an instance held in a HashSet or used
        /// as a dictionary key leaves that instance filed under its old hash code.
        /// </summary>
        public string OrderDetailGUID { get => _orderDetailGUID; set => Set(ref _orderDetailGUID, value); }
        public string OrderGUID { get => _orderGUID; set => Set(ref _orderGUID, value); }
        /// <summary>
        /// OrdQty, ListPrice and Multiplier are the only setters that announce RepPrice and
        /// CustPrice, because those two are computed on read and have no setters of their own.
        /// </summary>
        public int OrdQty
        {
            get => _ordQty;
            set
            {
                if (Set(ref _ordQty, value))
                {
                    // CustPrice is announced before RepPrice; both are recomputed in full on the
                    // next read, so the order does not change the values listeners see.
                    OnPropertyChanged(nameof(CustPrice));
                    OnPropertyChanged(nameof(RepPrice));
                }
            }
        }
        public string ProductDesc { get => _productDesc; set => Set(ref _productDesc, value); }
        public string Tag { get => _tag; set => Set(ref _tag, value); }
        /// <summary>
        /// Changing ListPrice moves both derived prices; SpecialPrice, PipingPrice, WarrantyPrice,
        /// SurchargePrice and the module prices do not.
        /// </summary>
        public decimal ListPrice
        {
            get => _listPrice;
            set
            {
                if (Set(ref _listPrice, value))
                {
                    OnPropertyChanged(nameof(CustPrice));
                    OnPropertyChanged(nameof(RepPrice));
                }
            }
        }

        /// <summary>
        /// Computed on every read from ListPrice, Multiplier and OrdQty; nothing is stored or
        /// cached.
        /// </summary>
        [NotMapped]
        public decimal RepPrice
        {
            get
            {
                // Example: ListPrice 1000, Multiplier 0.85 and OrdQty 2 give 1000 × 0.85 × 2 =
                // 1700. The explicit double-to-decimal cast throws OverflowException if Multiplier
                // is NaN, infinite or outside the decimal range.
                return ListPrice * (decimal)Multiplier * OrdQty;
            }
        }

        /// <summary>
        /// Customer price adds the order header's percentage markup on top of RepPrice.
        /// </summary>
        [NotMapped]
        public decimal CustPrice
        {
            get
            {
                // Default used when no scenario or header is attached, so a detached line reports
                // 0 rather than RepPrice.
                decimal custPrice = 0.0M;
                // Both links are checked because either can be missing; reading MarkUp through a
                // null would throw.
                if (JobScenario != null && JobScenario.OrderHeader != null)
                {
                    // MarkUp is a percentage: RepPrice 1700 with MarkUp 20 gives 1700 + 1700 × 20
                    // / 100 = 2040. RepPrice is evaluated twice here, each time recomputing its
                    // product, and a negative MarkUp lowers the price.
                    custPrice = RepPrice + (RepPrice * JobScenario.OrderHeader.MarkUp / 100);
                }
                return custPrice;
            }
        }

        /// <summary>
        /// Stored on its own; it takes no part in RepPrice or CustPrice.
        /// </summary>
        public decimal SpecialPrice { get => _specialPrice; set => Set(ref _specialPrice, value); }
        public string SpecialInfo { get => _specialInfo; set => Set(ref _specialInfo, value); }
        /// <summary>
        /// Most properties from here on follow one pattern: the getter returns the field and the
        /// setter passes the field and the new value to Set, with no validation or range checks.
        /// </summary>
        public double CFM { get => _cFM; set => Set(ref _cFM, value); }
        public double MaDB { get => _maDB; set => Set(ref _maDB, value); }
        public double MaWB { get => _maWB; set => Set(ref _maWB, value); }
        public double HeatMaDB { get => _heatMaDB; set => Set(ref _heatMaDB, value); }
        public double HeatMaWB { get => _heatMaWB; set => Set(ref _heatMaWB, value); }
        public double OaCFM { get => _oaCFM; set => Set(ref _oaCFM, value); }
        public double OADB { get => _oADB; set => Set(ref _oADB, value); }
        public double OaWb { get => _oaWb; set => Set(ref _oaWb, value); }
        public double HeatOaDB { get => _heatOaDB; set => Set(ref _heatOaDB, value); }
        public double HeatOaWB { get => _heatOaWB; set => Set(ref _heatOaWB, value); }
        public double RaCFM { get => _raCFM; set => Set(ref _raCFM, value); }
        public double RaDB { get => _raDB; set => Set(ref _raDB, value); }
        public double RaWB { get => _raWB; set => Set(ref _raWB, value); }
        public double HeatRaDB { get => _heatRaDB; set => Set(ref _heatRaDB, value); }
        public double HeatRaWB { get => _heatRaWB; set => Set(ref _heatRaWB, value); }
        public double EvapBypass { get => _evapBypass; set => Set(ref _evapBypass, value); }
        public double SupplySP { get => _supplySP; set => Set(ref _supplySP, value); }
        public double ReturnSP { get => _returnSP; set => Set(ref _returnSP, value); }
        public double DirtSP { get => _dirtSP; set => Set(ref _dirtSP, value); }
        public string FLType { get => _fLType; set => Set(ref _fLType, value); }
        public double CoolGPM { get => _coolGPM; set => Set(ref _coolGPM, value); }
        public double GlyPer { get => _glyPer; set => Set(ref _glyPer, value); }
        public double CoolTemp { get => _coolTemp; set => Set(ref _coolTemp, value); }
        public string PreHeatFLType { get => _preHeatFLType; set => Set(ref _preHeatFLType, value); }
        public double PreHeatGlylPer { get => _preHeatGlylPer; set => Set(ref _preHeatGlylPer, value); }
        public double PreHeatTemp { get => _preHeatTemp; set => Set(ref _preHeatTemp, value); }
        public double PreHeatGPM { get => _preHeatGPM; set => Set(ref _preHeatGPM, value); }
        public double PreHeatPSIG { get => _preHeatPSIG; set => Set(ref _preHeatPSIG, value); }
        public double HeatMinCFM4VAV { get => _heatMinCFM4VAV; set => Set(ref _heatMinCFM4VAV, value); }
        public double HeatInLADB { get => _heatInLADB; set => Set(ref _heatInLADB, value); }
        public string HeatFLType { get => _heatFLType; set => Set(ref _heatFLType, value); }
        public double HeatGlylPer { get => _heatGlylPer; set => Set(ref _heatGlylPer, value); }
        public double HeatTemp { get => _heatTemp; set => Set(ref _heatTemp, value); }
        /// <summary>
        /// HeatGPM and HeatPSIG accept null even though their fields start at 0.
        /// </summary>
        public double? HeatGPM { get => _heatGPM; set => Set(ref _heatGPM, value); }
        public double? HeatPSIG { get => _heatPSIG; set => Set(ref _heatPSIG, value); }
        public double OACFMBypass { get => _oACFMBypass; set => Set(ref _oACFMBypass, value); }
        public double HeatOaCFMBypass { get => _heatOaCFMBypass; set => Set(ref _heatOaCFMBypass, value); }
        public double ExCFM { get => _exCFM; set => Set(ref _exCFM, value); }
        public double ExhByCFM { get => _exhByCFM; set => Set(ref _exhByCFM, value); }
        public double HeatExCFM { get => _heatExCFM; set => Set(ref _heatExCFM, value); }
        public double HeatExhByCFM { get => _heatExhByCFM; set => Set(ref _heatExhByCFM, value); }
        /// <summary>
        /// HWType is a double, not an enum or string, and this class gives its values no meaning.
        /// </summary>
        public double HWType { get => _hWType; set => Set(ref _hWType, value); }
        public string UnitID { get => _unitID; set => Set(ref _unitID, value); }
        public int ConditionsChanged { get => _conditionsChanged; set => Set(ref _conditionsChanged, value); }
        public double TotalWeight { get => _totalWeight; set => Set(ref _totalWeight, value); }
        public string RFCurbSpecial1 { get => _rFCurbSpecial1; set => Set(ref _rFCurbSpecial1, value); }
        public string RFCurbSpecial2 { get => _rFCurbSpecial2; set => Set(ref _rFCurbSpecial2, value); }
        public string RLOutputData { get => _rLOutputData; set => Set(ref _rLOutputData, value); }
        public double BaseLength { get => _baseLength; set => Set(ref _baseLength, value); }
        public double TotalLength { get => _totalLength; set => Set(ref _totalLength, value); }
        public double CoolLWT { get => _coolLWT; set => Set(ref _coolLWT, value); }
        public string SupplyFanData { get => _supplyFanData; set => Set(ref _supplyFanData, value); }
        public string ReturnFanData { get => _returnFanData; set => Set(ref _returnFanData, value); }
        public string HWAlt { get => _hWAlt; set => Set(ref _hWAlt, value); }
        public double Split1Length { get => _split1Length; set => Set(ref _split1Length, value); }
        public double Split2Length { get => _split2Length; set => Set(ref _split2Length, value); }
        public double ReturnBypass { get => _returnBypass; set => Set(ref _returnBypass, value); }
        public double ReHeatTemp { get => _reHeatTemp; set => Set(ref _reHeatTemp, value); }
        public string PartNo { get => _partNo; set => Set(ref _partNo, value); }
        public double OptExCFM { get => _optExCFM; set => Set(ref _optExCFM, value); }
        public double CoolGPM2 { get => _coolGPM2; set => Set(ref _coolGPM2, value); }
        public double BuildPD { get => _buildPD; set => Set(ref _buildPD, value); }
        public double InitTemp { get => _initTemp; set => Set(ref _initTemp, value); }
        public double FinalTemp { get => _finalTemp; set => Set(ref _finalTemp, value); }
        public double ExternalVol { get => _externalVol; set => Set(ref _externalVol, value); }
        public double PipingOpWeight { get => _pipingOpWeight; set => Set(ref _pipingOpWeight, value); }
        public double PipingShipWeight { get => _pipingShipWeight; set => Set(ref _pipingShipWeight, value); }
        public decimal PipingPrice { get => _pipingPrice; set => Set(ref _pipingPrice, value); }
        /// <summary>
        /// Multiplier is a double while the prices are decimal, so RepPrice casts it on every read.
        /// </summary>
        public double Multiplier
        {
            get => _multiplier;
            set
            {
                if (Set(ref _multiplier, value))
                {
                    OnPropertyChanged(nameof(CustPrice));
                    OnPropertyChanged(nameof(RepPrice));
                }
            }
        }
        /// <summary>
        /// Kept as a nullable long with no conversion in this class.
        /// </summary>
        public long? Unit_ShipDate { get => _unit_ShipDate; set => Set(ref _unit_ShipDate, value); }
        public string Unit_Type { get => _unit_Type; set => Set(ref _unit_Type, value); }
        public string Unit_Size { get => _unit_Size; set => Set(ref _unit_Size, value); }
        public string AirFlow { get => _airFlow; set => Set(ref _airFlow, value); }
        public string Voltage { get => _voltage; set => Set(ref _voltage, value); }
        public string Assembly { get => _assembly; set => Set(ref _assembly, value); }
        public string Wiring { get => _wiring; set => Set(ref _wiring, value); }
        public string Painting { get => _painting; set => Set(ref _painting, value); }
        public double Unit_Length { get => _unit_Length; set => Set(ref _unit_Length, value); }
        public double Unit_Height { get => _unit_Height; set => Set(ref _unit_Height, value); }
        public double Unit_Width { get => _unit_Width; set => Set(ref _unit_Width, value); }
        public string Rail { get => _rail; set => Set(ref _rail, value); }
        public double Altitude { get => _altitude; set => Set(ref _altitude, value); }
        public string UnitSPA { get => _unitSPA; set => Set(ref _unitSPA, value); }
        public string Wheel_Model { get => _wheel_Model; set => Set(ref _wheel_Model, value); }
        public double TotalModule { get => _totalModule; set => Set(ref _totalModule, value); }
        public decimal ListpriceM1 { get => _listpriceM1; set => Set(ref _listpriceM1, value); }
        public decimal ListpriceM2 { get => _listpriceM2; set => Set(ref _listpriceM2, value); }
        public decimal ListpriceM3 { get => _listpriceM3; set => Set(ref _listpriceM3, value); }
        public decimal ListpriceM4 { get => _listpriceM4; set => Set(ref _listpriceM4, value); }
        public decimal ListpriceM5 { get => _listpriceM5; set => Set(ref _listpriceM5, value); }
        public decimal ListpriceM6 { get => _listpriceM6; set => Set(ref _listpriceM6, value); }
        public decimal ListpriceM7 { get => _listpriceM7; set => Set(ref _listpriceM7, value); }
        public decimal ListpriceM8 { get => _listpriceM8; set => Set(ref _listpriceM8, value); }
        public decimal ListpriceM9 { get => _listpriceM9; set => Set(ref _listpriceM9, value); }
        /// <summary>
        /// ListTotal is set by callers like any other field; its getter does not add up the module
        /// prices.
        /// </summary>
        public decimal ListTotal { get => _listTotal; set => Set(ref _listTotal, value); }
        public double TDirtDP { get => _tDirtDP; set => Set(ref _tDirtDP, value); }
        public double TFilterDp { get => _tFilterDp; set => Set(ref _tFilterDp, value); }
        public double TCoolDp { get => _tCoolDp; set => Set(ref _tCoolDp, value); }
        public double THeatDp { get => _tHeatDp; set => Set(ref _tHeatDp, value); }
        public double TReheatDp { get => _tReheatDp; set => Set(ref _tReheatDp, value); }
        public double TWheelDp { get => _tWheelDp; set => Set(ref _tWheelDp, value); }
        public double TotalDp1 { get => _totalDp1; set => Set(ref _totalDp1, value); }
        public double TotalDp2 { get => _totalDp2; set => Set(ref _totalDp2, value); }
        public double PreheatFlag { get => _preheatFlag; set => Set(ref _preheatFlag, value); }
        public double OADB0 { get => _oADB0; set => Set(ref _oADB0, value); }
        public double OAWB0 { get => _oAWB0; set => Set(ref _oAWB0, value); }
        public double OADB1 { get => _oADB1; set => Set(ref _oADB1, value); }
        public double OAWB1 { get => _oAWB1; set => Set(ref _oAWB1, value); }
        public double RADB0 { get => _rADB0; set => Set(ref _rADB0, value); }
        public double RAWB0 { get => _rAWB0; set => Set(ref _rAWB0, value); }
        public double RADB1 { get => _rADB1; set => Set(ref _rADB1, value); }
        public double RAWB1 { get => _rAWB1; set => Set(ref _rAWB1, value); }
        public double SACFM { get => _sACFM; set => Set(ref _sACFM, value); }
        public double RABPCFM { get => _rABPCFM; set => Set(ref _rABPCFM, value); }
        public double MXBPCFM { get => _mXBPCFM; set => Set(ref _mXBPCFM, value); }
        public double DesireDB0 { get => _desireDB0; set => Set(ref _desireDB0, value); }
        public double RelHM { get => _relHM; set => Set(ref _relHM, value); }
        public double Starty { get => _starty; set => Set(ref _starty, value); }
        public double EntWb1 { get => _entWb1; set => Set(ref _entWb1, value); }
        public double LvgWb1 { get => _lvgWb1; set => Set(ref _lvgWb1, value); }
        public double LvgWbPH1 { get => _lvgWbPH1; set => Set(ref _lvgWbPH1, value); }
        public double SAESP { get => _sAESP; set => Set(ref _sAESP, value); }
        public double EAESP { get => _eAESP; set => Set(ref _eAESP, value); }
        public double LVGDB0 { get => _lVGDB0; set => Set(ref _lVGDB0, value); }
        public double LVGWB0 { get => _lVGWB0; set => Set(ref _lVGWB0, value); }
        public double MotorBtu { get => _motorBtu; set => Set(ref _motorBtu, value); }
        public string ReturnFanData_2 { get => _returnFanData_2; set => Set(ref _returnFanData_2, value); }
        public string PR2_Code { get => _pR2_Code; set => Set(ref _pR2_Code, value); }
        public double HeatGPM2 { get => _heatGPM2; set => Set(ref _heatGPM2, value); }
        public double HeatBuildPD { get => _heatBuildPD; set => Set(ref _heatBuildPD, value); }
        public double HeatInitTemp { get => _heatInitTemp; set => Set(ref _heatInitTemp, value); }
        public double HeatFinalTemp { get => _heatFinalTemp; set => Set(ref _heatFinalTemp, value); }
        public double HeatExternalVol { get => _heatExternalVol; set => Set(ref _heatExternalVol, value); }
        public double HeatPipingOpWeight { get => _heatPipingOpWeight; set => Set(ref _heatPipingOpWeight, value); }
        public double HeatPipingShipWeight { get => _heatPipingShipWeight; set => Set(ref _heatPipingShipWeight, value); }
        public decimal HeatPipingPrice { get => _heatPipingPrice; set => Set(ref _heatPipingPrice, value); }
        public double ReducedCFM { get => _reducedCFM; set => Set(ref _reducedCFM, value); }
        public double ReducedOACFM { get => _reducedOACFM; set => Set(ref _reducedOACFM, value); }
        public double ReducedMADB { get => _reducedMADB; set => Set(ref _reducedMADB, value); }
        public double ReducedMAWB { get => _reducedMAWB; set => Set(ref _reducedMAWB, value); }
        public double V208 { get => _v208; set => Set(ref _v208, value); }
        public double OutsideSP { get => _outsideSP; set => Set(ref _outsideSP, value); }
        public double ExhaustSP { get => _exhaustSP; set => Set(ref _exhaustSP, value); }
        public int DraftUnit { get => _draftUnit; set => Set(ref _draftUnit, value); }
        public double CompCap { get => _compCap; set => Set(ref _compCap, value); }
        public string SplitSysID { get => _splitSysID; set => Set(ref _splitSysID, value); }
        public double HeatSizing { get => _heatSizing; set => Set(ref _heatSizing, value); }
        public double DischargeLoss { get => _dischargeLoss; set => Set(ref _dischargeLoss, value); }
        public double SuctionLoss { get => _suctionLoss; set => Set(ref _suctionLoss, value); }
        public double LiquidLoss { get => _liquidLoss; set => Set(ref _liquidLoss, value); }
        public string LineSizeData { get => _lineSizeData; set => Set(ref _lineSizeData, value); }
        public double FLLeavingTemp { get => _fLLeavingTemp; set => Set(ref _fLLeavingTemp, value); }
        /// <summary>
        /// WSE_Operation is nullable like HeatGPM and starts at 0.
        /// </summary>
        public double? WSE_Operation { get => _wSE_Operation; set => Set(ref _wSE_Operation, value); }
        public double WSE_FLTemp { get => _wSE_FLTemp; set => Set(ref _wSE_FLTemp, value); }
        public double DesireGasDB0 { get => _desireGasDB0; set => Set(ref _desireGasDB0, value); }
        public double MinVAVSP { get => _minVAVSP; set => Set(ref _minVAVSP, value); }
        public double PreHeatLVTemp { get => _preHeatLVTemp; set => Set(ref _preHeatLVTemp, value); }
        public double OptElectricPreheat { get => _optElectricPreheat; set => Set(ref _optElectricPreheat, value); }
        public double SST { get => _sST; set => Set(ref _sST, value); }
        public double TotalExhaustDP { get => _totalExhaustDP; set => Set(ref _totalExhaustDP, value); }
        public double RADamperDP { get => _rADamperDP; set => Set(ref _rADamperDP, value); }
        public double EXAESP { get => _eXAESP; set => Set(ref _eXAESP, value); }
        public double EXADamperDP { get => _eXADamperDP; set => Set(ref _eXADamperDP, value); }
        public double OAESP { get => _oAESP; set => Set(ref _oAESP, value); }
        public double OADamperDP { get => _oADamperDP; set => Set(ref _oADamperDP, value); }
        public string SupplyFanSPData { get => _supplyFanSPData; set => Set(ref _supplyFanSPData, value); }
        public string ReturnFanSPData { get => _returnFanSPData; set => Set(ref _returnFanSPData, value); }
        public string ExhaustFanSPData { get => _exhaustFanSPData; set => Set(ref _exhaustFanSPData, value); }
        public string StockOrderID { get => _stockOrderID; set => Set(ref _stockOrderID, value); }
        public string ModelID { get => _modelID; set => Set(ref _modelID, value); }
        /// <summary>
        /// AvailableDate is a non-nullable long, unlike the other dates, so its unset value is 0
        /// rather than null.
        /// </summary>
        public long AvailableDate { get => _availableDate; set => Set(ref _availableDate, value); }
        public double ReducedMADBHeat { get => _reducedMADBHeat; set => Set(ref _reducedMADBHeat, value); }
        public double ReducedMAWBHeat { get => _reducedMAWBHeat; set => Set(ref _reducedMAWBHeat, value); }
        public string SelectedFanSpeed { get => _selectedFanSpeed; set => Set(ref _selectedFanSpeed, value); }
        public string SelectedFanSpeedPartialLoad { get => _selectedFanSpeedPartialLoad; set => Set(ref _selectedFanSpeedPartialLoad, value); }
        public long? LastUploadedDate { get => _lastUploadedDate; set => Set(ref _lastUploadedDate, value); }
        public long? LastModifiedDate { get => _lastModifiedDate; set => Set(ref _lastModifiedDate, value); }
        /// <summary>
        /// IsDeleted and IsRecycled are int markers; ErrorStatus, equality and hashing all ignore
        /// them.
        /// </summary>
        public int IsDeleted { get => _isDeleted; set => Set(ref _isDeleted, value); }
        public int IsRecycled { get => _isRecycled; set => Set(ref _isRecycled, value); }
        public string ParentGUID { get => _parentGUID; set => Set(ref _parentGUID, value); }
        public int? PriorityIndex { get => _priorityIndex; set => Set(ref _priorityIndex, value); }
        public string OperatingConditions { get => _operatingConditions; set => Set(ref _operatingConditions, value); }
        /// <summary>
        /// Persisted scenario id; setting JobScenario does not update it, and setting it does not
        /// load JobScenario.
        /// </summary>
        public long JobScenarioId { get => _jobScenarioId; set => Set(ref _jobScenarioId, value); }
        public decimal WarrantyPrice { get => _warrantyPrice; set => Set(ref _warrantyPrice, value); }
        public decimal SurchargePrice { get => _surchargePrice; set => Set(ref _surchargePrice, value); }
        /// <summary>
        /// Writes the field directly instead of calling Set, so unlike its neighbours this property
        /// raises no change notification.
        /// </summary>
        public long UnitInputSourceId { get => _unitInputSourceId; set => _unitInputSourceId = value; }

        /// <summary>
        /// Excluded from database mapping like the region above, yet it still goes through Set.
        /// </summary>
        [NotMapped]
        public int IsForecastable { get => _isForecastable; set => Set(ref _isForecastable, value); }
        
        [NotMapped]
        public bool IsForecastableVisible { get => _isForecastableVisible; set => Set(ref _isForecastableVisible, value); }

        /// <summary>
        /// Summarises OrderDetailError as None, as a category taken from the code of a single
        /// error, or as Multiple.
        /// </summary>
        [NotMapped]
        public OrderDetailErrorType ErrorStatus
        {
            get
            {
                // This starting value is the answer for an empty list.
                OrderDetailErrorType errorType = OrderDetailErrorType.None;
                // Read fresh on each access, so the result follows the list's current contents;
                // the list itself raises no notification when items are added.
                int errorCount = OrderDetailError.Count;

                // Only a lone error is classified by its code; with two or more, no code is
                // examined.
                if (errorCount == 1) // Single Error
                {
                    // Maps a failure code from the shared enumeration to its display category; a
                    // code with no arm here falls to Other. Example: a single UpdatePriceFail
                    // entry yields Pricing, and a single DimensionsNotFound entry yields
                    // UnitDimensionMissing.
                    errorType = OrderDetailError.First().ErrorCode switch
                    {
                        (int)QUANOTO.QUANOTOUniModel.Shared.OrderDetailFailureCode.UpdatePriceFail => OrderDetailErrorType.Pricing,
                        (int)QUANOTO.QUANOTOUniModel.Shared.OrderDetailFailureCode.FeatureOptionNotFound => OrderDetailErrorType.FeatureOption,
                        (int)QUANOTO.QUANOTOUniModel.Shared.OrderDetailFailureCode.ProductDescMissing => OrderDetailErrorType.ProductDesc,
                        (int)QUANOTO.QUANOTOUniModel.Shared.OrderDetailFailureCode.OAAltitude => OrderDetailErrorType.AltitudeMismatch,
                        (int)QUANOTO.QUANOTOUniModel.Shared.OrderDetailFailureCode.PerfDataMissing => OrderDetailErrorType.PerfDataMissing,
                        (int)QUANOTO.QUANOTOUniModel.Shared.OrderDetailFailureCode.OverwriteUnitData => OrderDetailErrorType.PerfDataInvalid,
                        (int)QUANOTO.QUANOTOUniModel.Shared.OrderDetailFailureCode.DimensionsNotFound => OrderDetailErrorType.UnitDimensionMissing,
                        (int)QUANOTO.QUANOTOUniModel.Shared.OrderDetailFailureCode.NameplateParamsNotUpTODate => OrderDetailErrorType.UnitNameplateMissing,
                        (int)QUANOTO.QUANOTOUniModel.Shared.OrderDetailFailureCode.UnitOption => OrderDetailErrorType.UnitOptionsMissing,
                        _ => OrderDetailErrorType.Other
                    };
                }
                else if (errorCount > 1) // Multiple Errors
                {
                    // Two errors with the same code still give Multiple, not that code's category.
                    errorType = OrderDetailErrorType.Multiple;
                }

                return errorType;
            }
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy. The clone and the source share the same list
        /// instances (errors, tags, module details and the rest), the same SplitUnitDetail,
        /// RalritoUnitDetail and JobScenario, and the same listeners' view of those objects. Adding to
        /// a list on one of them shows up on the other. Any copy that needs its own collections has
        /// to replace them after cloning.
        /// </summary>
        public object Clone()
        {
            // The copy keeps Id and OrderDetailGUID, so it equals its source under Equals and
            // shares its hash code; it needs a new GUID to count as a separate line.
            return MemberwiseClone();
        }
        /// <summary>
        /// Two lines are equal only when Id and OrderDetailGUID both match; the same GUID with a
        /// different Id counts as a different line.
        /// </summary>
        public bool Equals(OrderDetail other)
        {
            // With a null other, other?.Id is null, so the result is false whenever this
            // instance's Id holds a value. The string comparison is ordinal and case-sensitive, so
            // one GUID written in upper and in lower case does not match.
            return other?.Id == Id && other?.OrderDetailGUID == OrderDetailGUID;
        }
        public override bool Equals(object obj)
        {
            // The as cast turns any object that is not an OrderDetail into null, which then takes
            // the null path of the typed Equals.
            return Equals(obj as OrderDetail);
        }

        /// <summary>
        /// Hashes the same two members that Equals compares, so equal objects get equal hash codes.
        /// </summary>
        public override int GetHashCode()
        {
           // HashCode.Combine accepts a null GUID, so a line whose GUID was cleared can still be
           // hashed.
           return HashCode.Combine(Id,OrderDetailGUID);
        }
    }
}
