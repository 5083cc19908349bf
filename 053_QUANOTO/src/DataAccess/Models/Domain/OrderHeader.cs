/*
 * Holds one order's header data: job and customer details, ship-to and engineer addresses, rep
 * commission splits, pricing and freight amounts, and int flags. Most properties simply read and
 * write a private field. The [NotMapped] lists carry related credit, status, rep, forecast,
 * probability, config and scenario records that are kept only in memory. Status and Probability
 * are read-only views computed from the first entries of OrderStatus and
 * OrderProbabilityPercentages. The Guid constructor starts a new order: it creates one credit
 * record, one status record and one user config keyed to the same GUID, then fills the starting
 * defaults.
 */
using QUANOTO.DataAccess.Repository.Models.Domain;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace QUANOTO.DataAccess.Models.Domain
{
    public class OrderHeader : DomainObject
    {
        /// <summary>
        /// Backs RowNo, which is [NotMapped], so the value lives only in memory and starts at 0 for
        /// every instance.
        /// </summary>
        int _rowNo = 0;
        string _orderGuid;
        string _jobName;
        string _jobNumber;
        string _jobDescription;
        string _specialNotes;
        string _customerContact;
        string _quanotoContact;
        string _customerPO;
        string _shopOrderNo;
        string _rep1;
        string _rep2;
        /// <summary>
        /// Nullable, so an order may have no requested date. The Guid constructor fills it with
        /// Unix seconds.
        /// </summary>
        long? _reqShipDate;
        /// <summary>
        /// The Guid constructor gives these int flags 0 or 1, but nothing in this class keeps them
        /// to those two values.
        /// </summary>
        int _hFA;
        int _rTP;
        string _shipVia;
        int _allowed;
        int _pPDAdd;
        int _collect;
        string _notifyName;
        /// <summary>
        /// A bare instance keeps 0 here; the Guid constructor replaces it with 24.
        /// </summary>
        int _notifyHours = 0;
        string _notifyPhone;
        double _bTU = 0;
        string _customerID;
        string _customerName;
        string _customerAddress1;
        string _customerAddress2;
        string _customerCity;
        string _customerState;
        string _customerCountry;
        string _customerZip;

        string _customerContactName;
        string _customerEmail;
        string _customerTel;
        string _customerFax;
        string _shipName;
        string _shipAddress1;
        string _shipAddress2;
        string _shipCity;
        string _shipState;
        string _shipCountry;
        string _shipZip;
        /// <summary>
        /// _repMult starts at 0 for an instance from the parameterless constructor and becomes 1
        /// only in the Guid constructor.
        /// </summary>
        double _repMult = 0;
        /// <summary>
        /// _markUp and the price, tax and commission amounts are decimal, while the rep multiplier,
        /// commission percentages and freight charges are double. Arithmetic that mixes the two
        /// needs an explicit cast.
        /// </summary>
        decimal _markUp = 0;
        string _shipZone;
        long _siteAltitude = 0;
        long? _activityDate;
        string _repContact;

        string _orderedBy;
        double _priceVer = 0;
        decimal _totalListPrice = 0;
        string _shippingCharge;
        decimal _salesTax = 0;
        string _taxID;
        /// <summary>
        /// Four fixed description and price pairs, each price starting at 0. An unused pair keeps a
        /// null description.
        /// </summary>
        string _netItem1_Desc;//string
        decimal _netItem1_Price = 0;
        string _netItem2_Desc;//string
        decimal _netItem2_Price = 0;
        string _netItem3_Desc;//string
        decimal _netItem3_Price = 0;
        string _netItem4_Desc;//string
        decimal _netItem4_Price = 0;
        decimal _repCommission = 0;//decimal
        decimal _repTotalOrderPrice = 0;//decimal
        string  _rep3;
        string _rep4;
        /// <summary>
        /// Each rep name field pairs with one of these doubles. Only Rep1ComPer gets a non-zero
        /// value, 100, from the Guid constructor.
        /// </summary>
        double _rep1ComPer = 0;
        double _rep2ComPer = 0;
        double _rep3ComPer = 0;
        double _rep4ComPer = 0;

        string _versionCheck;
        string _origSerial;
        string _engName;
        string _engAddress1;
        string _engAddress2;
        string _engCity;
        string _engState;
        string _engCountry;
        string _engZip;
        int _thirdParty;
        string _marketingCode;
        string _stockOrderID;
        string _reserveStatus;
        int _directSell;
        int _buy_Resell;
        int _newConstruction;
        int _renovation;
        int _isDeleted;

        /// <summary>
        /// Neither constructor sets these dates, unlike OrderStatus, which stamps its own
        /// LastModifiedDate.
        /// </summary>
        long? _lastUploadedDate;
        long? _lastModifiedDate;
        string _owner;
        long? _orderPermissionID;
        /// <summary>
        /// _isDirty is 0 for a bare instance and 1 after the Guid constructor, so a freshly created
        /// order starts flagged.
        /// </summary>
        int _isDirty;
        int _isCratingOff;
        long? _nationalID;
        /// <summary>
        /// Three separate freight charge fields, each starting at 0.
        /// </summary>
        double _tulsaFreightCharges = 0;
        double _longviewFreightCharges = 0;
        double _wHWVFreightCharges = 0;
        int _isPrePay;
        double _surchargePct;

        /// <summary>
        /// Both back [NotMapped] properties, so forecastability is held only in memory.
        /// </summary>
        private int _isForecastable;
        private bool _isForecastableVisible;
        /// <summary>
        /// The [NotMapped] lists start empty rather than null, so callers can Add at once. The Guid
        /// constructor adds one entry each to CreditInfo, OrderStatus and UserOrdHdrConfig.
        /// </summary>
        [NotMapped]
        public List<CreditInfo> CreditInfo { get; set; } = new List<CreditInfo>();

        /// <summary>
        /// Status and Probability read only the first entry here, so the list order decides which
        /// status is shown.
        /// </summary>
        [NotMapped]
        public List<OrderStatus> OrderStatus { get; set; } = new List<OrderStatus>();

        [NotMapped]
        public string Status
        {
            // Returns "" when the list is null or empty. Otherwise it returns the first status's
            // StatusName, which is null if that entry has no Status loaded.
            get
            {
                string status = "";

                if (OrderStatus != null && OrderStatus.Count > 0)
                {
                    // The ?. keeps a missing Status from throwing, so the result can be null
                    // instead of "".
                    status = OrderStatus.First().Status?.StatusName;
                }

                return status;
            }

        }

        [NotMapped]
        public string Probability
        {
            // Returns "" unless there is at least one status and at least one probability entry.
            // When both exist, the first probability entry's Percentage wins if above 0; otherwise
            // the first status's ProbabilityPercentage is formatted.
            get
            {
                string prob = string.Empty;
                if (this.OrderStatus != null && this.OrderStatus.Count >= 1)
                {
                    if (OrderProbabilityPercentages.Count > 0)
                    {
                        // Example: Percentage 40 gives "40%". Percentage 0 or -5 falls through to
                        // formatting OrderStatus.First().ProbabilityPercentage with a % appended.
                        prob = OrderProbabilityPercentages.FirstOrDefault().Percentage > 0 ? $"{OrderProbabilityPercentages.FirstOrDefault().Percentage}%" : $"{OrderStatus.First().ProbabilityPercentage}%";
                    }
                }

                return prob;

            }
        }

        [NotMapped]
        public List<RepOrderInfo> RepOrderInfos { get; set; } = new List<RepOrderInfo>();

        [NotMapped]
        public List<ForecastableOH> ForecastableOHs { get; set; } = new List<ForecastableOH>();

        /// <summary>
        /// Read by Probability, which uses only its first entry.
        /// </summary>
        [NotMapped]
        public List<OrderProbabilityPercentage> OrderProbabilityPercentages { get; set; } = new List<OrderProbabilityPercentage>();



        [NotMapped]
        public int RowNo 
        {
            get => _rowNo; set => _rowNo = value;
        }

        /// <summary>
        /// Stored as text. The Guid constructor writes guid.ToString(), the lowercase hyphenated
        /// form, and the child records it creates use the same GUID.
        /// </summary>
        public string OrderGUID 
        { 
            get=> _orderGuid; set => _orderGuid = value;
        }
        
        public string JobName 
        {
            get => _jobName; set => _jobName = value;
        }
        
        public string JobNumber 
        {
            get => _jobNumber; set => _jobNumber = value;
        }
        
        public string JobDescription 
        {
            get => _jobDescription; set => _jobDescription = value;
        }
        
        public string SpecialNotes 
        {
            get => _specialNotes; set => _specialNotes = value;
        }
        
        public string CustomerContact 
        {
            get => _customerContact; set => _customerContact = value;
        }
        
        public string QUANOTOContact 
        {
            get => _quanotoContact; set => _quanotoContact = value;
        }
        
        public string CustomerPO 
        {
            get => _customerPO; set => _customerPO = value;
        }
        
        public string ShopOrderNo 
        {
            get => _shopOrderNo; set => _shopOrderNo = value;
        }
        
        public string Rep1 
        {
            get => _rep1; set => _rep1 = value;
        }
        
        public string Rep2 
        {
            get => _rep2; set => _rep2 = value;
        }
        
        public long? ReqShipDate 
        {
            get => _reqShipDate; set => _reqShipDate = value;
        }
        
        public int HFA 
        {
            get => _hFA; set => _hFA = value;
        }
        
        public int RTP 
        {
            get => _rTP; set => _rTP = value;
        }
        
        public string ShipVia 
        {
            get => _shipVia; set => _shipVia = value;
        }
        
        public int Allowed 
        {
            get => _allowed; set => _allowed = value;
        }
        
        public int PPDAdd 
        {
            get => _pPDAdd; set => _pPDAdd = value;
        }
        
        public int Collect 
        {
            get => _collect; set => _collect = value;
        }
        
        public string NotifyName 
        {
            get => _notifyName; set => _notifyName = value;
        }
        
        public int NotifyHours 
        {
            get => _notifyHours; set => _notifyHours = value;
        }
        
        public string NotifyPhone 
        {
            get => _notifyPhone; set => _notifyPhone = value;
        }
        
        public double BTU 
        {
            get => _bTU; set => _bTU = value;
        }
        
        public string CustomerID 
        {
            get => _customerID; set => _customerID = value;
        }
        
        public string CustomerName 
        {
            get => _customerName; set => _customerName = value;
        }
        
        public string CustomerAddress1 
        {
            get => _customerAddress1; set => _customerAddress1 = value;
        }
        
        public string CustomerAddress2 
        {
            get => _customerAddress2; set => _customerAddress2 = value;
        }
        
        public string CustomerCity 
        {
            get => _customerCity; set => _customerCity = value;
        }
        
        public string CustomerState 
        {
            get => _customerState; set => _customerState = value;
        }
        
        public string CustomerCountry 
        {
            get => _customerCountry; set => _customerCountry = value;
        }
        
        public string CustomerZip 
        {
            get => _customerZip; set => _customerZip = value;
        }
        
        public string CustomerContactName 
        {
            get => _customerContactName; set => _customerContactName = value;
        }
        
        public string CustomerEmail 
        {
            get => _customerEmail; set => _customerEmail = value;
        }
        
        public string CustomerTel 
        {
            get => _customerTel; set => _customerTel = value;
        }
        
        public string CustomerFax 
        {
            get => _customerFax; set => _customerFax = value;
        }

        public string ShipName 
        {
            get => _shipName; set => _shipName = value;
        }

        public string ShipAddress1 
        {
            get => _shipAddress1; set => _shipAddress1 = value;
        }

        public string ShipAddress2 
        {
            get => _shipAddress2; set => _shipAddress2 = value;
        }

        public string ShipCity 
        {
            get => _shipCity; set => _shipCity = value;
        }
        
        public string ShipState
        {
            get => _shipState; set => _shipState = value;
        }
        
        public string ShipCountry 
        {
            get => _shipCountry; set => _shipCountry = value;
        }
        
        public string ShipZip 
        {
            get => _shipZip; set => _shipZip = value;
        }
        
        public double RepMult 
        {
            get => _repMult; set => _repMult = value;
        }
        
        public decimal MarkUp 
        {
            get => _markUp; set => _markUp = value;
        }
        
        public string ShipZone 
        {
            get => _shipZone; set => _shipZone = value;
        }

        public long SiteAltitude 
        {
            get => _siteAltitude; set => _siteAltitude = value;
        }

        public long? ActivityDate 
        {
            get => _activityDate; set => _activityDate = value;
        }
        
        
        public string RepContact 
        {
            get => _repContact; set => _repContact = value;
        }
        
      

        public string OrderedBy 
        {
            get => _orderedBy; set => _orderedBy = value;
        }
        
        public double PriceVer 
        {
            get => _priceVer; set => _priceVer = value;
        }
        
        public decimal TotalListPrice 
        {
            get => _totalListPrice; set => _totalListPrice = value;
        }
        
        public string ShippingCharge 
        {
            get => _shippingCharge; set => _shippingCharge = value;
        }

        public decimal SalesTax 
        {
            get => _salesTax; set => _salesTax = value;
        }
        
        public string TaxID 
        {
            get => _taxID; set => _taxID = value;
        }
        
        public string NetItem1_Desc 
        {
            get => _netItem1_Desc; set => _netItem1_Desc = value;
        }
        
        public decimal NetItem1_Price 
        {
            get => _netItem1_Price; set => _netItem1_Price = value;
        }

        public string NetItem2_Desc 
        {
            get => _netItem2_Desc; set => _netItem2_Desc = value;
        }
        
        public decimal NetItem2_Price 
        {
            get => _netItem2_Price; set => _netItem2_Price = value;
        }
        
        public string NetItem3_Desc 
        {
            get => _netItem3_Desc; set => _netItem3_Desc = value;
        }
        
        public decimal NetItem3_Price 
        {
            get => _netItem3_Price; set => _netItem3_Price = value;
        }

        public string NetItem4_Desc 
        {
            get => _netItem4_Desc; set => _netItem4_Desc = value;
        }
        
        public decimal NetItem4_Price 
        {
            get => _netItem4_Price; set => _netItem4_Price = value;
        }

        public decimal RepCommission 
        {
            get => _repCommission; set => _repCommission = value;
        }

        public decimal RepTotalOrderPrice 
        {
            get => _repTotalOrderPrice; set => _repTotalOrderPrice = value;
        }

        public string Rep3 
        {
            get => _rep3; set => _rep3 = value;
        }
        
        public string Rep4 
        {
            get => _rep4; set => _rep4 = value;
        }
        
        public double Rep1ComPer 
        {
            get => _rep1ComPer; set => _rep1ComPer = value;
        }
        
        public double Rep2ComPer 
        {
            get => _rep2ComPer; set => _rep2ComPer = value;
        }
        
        public double Rep3ComPer 
        {
            get => _rep3ComPer; set => _rep3ComPer = value;
        }
        
        public double Rep4ComPer 
        {
            get => _rep4ComPer; set => _rep4ComPer = value;
        }

        public string VersionCheck 
        {
            get => _versionCheck; set => _versionCheck = value;
        }

        public string OrigSerial 
        {
            get => _origSerial; set => _origSerial = value;
        }

        public string EngName 
        {
            get => _engName; set => _engName = value;
        }
        
        public string EngAddress1 
        {
            get => _engAddress1; set => _engAddress1 = value;
        }
        
        public string EngAddress2 
        {
            get => _engAddress2; set => _engAddress2 = value;
        }
        
        public string EngCity 
        {
            get => _engCity; set => _engCity = value;
        }
        
        public string EngState 
        {
            get => _engState; set => _engState = value;
        }
        
        public string EngCountry 
        {
            get => _engCountry; set => _engCountry = value;
        }
        
        public string EngZip 
        {
            get => _engZip; set => _engZip = value;
        }
        
        public int ThirdParty 
        {
            get => _thirdParty; set => _thirdParty = value;
        }
        
        public string MarketingCode 
        {
            get => _marketingCode; set => _marketingCode = value;
        }
        
        public string StockOrderID 
        {
            get => _stockOrderID; set => _stockOrderID = value;
        }
        
        public string ReserveStatus 
        {
            get => _reserveStatus; set => _reserveStatus = value;
        }

        public int DirectSell
        {
            get => _directSell; set => _directSell = value;
        }
        
        public int Buy_Resell 
        {
            get => _buy_Resell; set => _buy_Resell = value;
        }
        
        public int NewConstruction 
        {
            get => _newConstruction; set => _newConstruction = value;
        }
        
        public int Renovation 
        {
            get => _renovation; set => _renovation = value;
        }
        
        public int IsDeleted 
        {
            get => _isDeleted; set => _isDeleted = value;
        }

        public long? LastUploadedDate 
        {
            get => _lastUploadedDate; set => _lastUploadedDate = value;
        }
        
        public long? LastModifiedDate 
        {
            get => _lastModifiedDate; set => _lastModifiedDate = value;
        }
        
        public string Owner 
        {
            get => _owner; set => _owner = value;
        }
        
        public long? OrderPermissionID 
        {
            get => _orderPermissionID; set => _orderPermissionID = value;
        }
        
        public int IsDirty 
        {
            get => _isDirty; set => _isDirty = value;
        }
        
        public int IsCratingOff 
        {
            get => _isCratingOff; set => _isCratingOff = value;
        }

        public long? NationalID 
        {
            get => _nationalID; set => _nationalID = value;
        }

        /// <summary>
        /// Starts as a new, non-null instance, unlike JobShareOrderMapping, which stays null until
        /// assigned.
        /// </summary>
        [NotMapped]
        public OrderStatusUpdateTime OrderStatusUpdateTime { get; set; } = new OrderStatusUpdateTime();
                
        public double TulsaFreightCharges 
        {
            get => _tulsaFreightCharges; set => _tulsaFreightCharges = value;
        }
        
        public double LongviewFreightCharges 
        {
            get => _longviewFreightCharges; set => _longviewFreightCharges = value;
        }
        
        public double WHWVFreightCharges 
        {
            get => _wHWVFreightCharges; set => _wHWVFreightCharges = value;
        }

        public int IsPrePay 
        {
            get => _isPrePay; set => _isPrePay = value;
        }
        
        public double SurchargePct 
        {
            get => _surchargePct; set => _surchargePct = value;
        }

        [NotMapped]
        public List<UserOrdHdrConfig> UserOrdHdrConfig { get; set; } = new List<UserOrdHdrConfig>();

        /// <summary>
        /// Not mapped, so setting it changes nothing stored. It defaults to 0.
        /// </summary>
        [NotMapped]
        public int IsForecastable 
        { 
            get => _isForecastable; set => _isForecastable = value;
        }

        [NotMapped]
        public bool IsForecastableVisible 
        { 
            get => _isForecastableVisible; set => _isForecastableVisible = value;
        }

        [NotMapped]
        public JobShareOrderMapping JobShareOrderMapping { get; set; }

        [NotMapped]
        public List<JobScenario> JobScenarios { get; set; } = new List<JobScenario>();


        /// <summary>
        /// Leaves every field at its initializer or type default and every list empty. The Guid
        /// constructor chains here first.
        /// </summary>
        public OrderHeader()
        {
        }

        public OrderHeader(Guid guid) : this()
        {
            // Set before the child records because the UserOrdHdrConfig call below reads the
            // string back from OrderGUID.
            OrderGUID = guid.ToString();
            // CreditInfo and OrderStatus take the Guid itself, while UserOrdHdrConfig takes the
            // string form.
            CreditInfo.Add(new CreditInfo(guid));
            OrderStatus.Add(new OrderStatus(guid));
            UserOrdHdrConfig.Add(new UserOrdHdrConfig(OrderGUID));

            // AddMonths works on the local date and keeps the day of month, clamping it when the
            // target month is shorter. For example, 31 August becomes 28 or 29 February.
            var dtoSixMonthsFromNow = DateTimeOffset.Now;
            dtoSixMonthsFromNow = dtoSixMonthsFromNow.AddMonths(6);
            // Whole seconds since the Unix epoch, with milliseconds dropped, so ReqShipDate starts
            // six months ahead.
            ReqShipDate = dtoSixMonthsFromNow.ToUnixTimeSeconds();
            // Starting flags: RTP and Allowed are 1, while HFA, PPDAdd and Collect are 0.
            HFA = 0;
            RTP = 1;
            Allowed = 1;
            PPDAdd = 0;
            Collect = 0;
            // 24 replaces the field's 0 initializer.
            NotifyHours = 24;
            // RepMult 1 and Rep1ComPer 100 replace the 0 initializers. The other three rep
            // percentages stay 0.
            RepMult = 1;
            Rep1ComPer = 100;
            // Buy_Resell is assigned twice; the later 0 is the value the new order keeps.
            Buy_Resell = 1;
            ThirdParty = 0;
            Buy_Resell = 0; //Default Value
            NewConstruction = 0;
            Renovation = 0;
            IsDeleted = 0;
            // IsDirty 1 marks the new order. The remaining flags restate their 0 defaults.
            IsDirty = 1;
            IsCratingOff = 0;
            IsPrePay = 0;
        }
    }
}
