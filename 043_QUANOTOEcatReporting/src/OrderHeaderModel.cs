/*
 * Builds the header data for an order report from a ReportingRequest, with a public parameterless
 * constructor also available. The request constructor finds the requested job scenario and wraps
 * it in a JobScenarioModel. It then narrows that scenario's details to the selected ones and sorts
 * them into units and accessories. It copies customer, shipping, engineer, rep, notify and tax
 * fields from the OrderHeader into display-ready properties. Finally it computes the job
 * multiplier, price totals, any direct-sell commission and the PricingDetails rows. The special
 * notes text is split on disclaimer markers into customer notes and a disclaimer when those
 * properties are read.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.Extensions;

namespace QUANOTO.Ecat.Reporting
{
    /// <summary>
    /// Most properties are filled once by the request constructor; with the parameterless
    /// constructor, the readonly fields stay null and OrderDetails throws a NullReferenceException
    /// if read.
    /// </summary>
    public class OrderHeaderModel
    {
        /// <summary>
        /// The source order header the request carried; every copied property below is read from
        /// it.
        /// </summary>
        internal readonly OrderHeader       OrderHeader;
        /// <summary>
        /// The raw scenario whose ScenarioNbr matches the requested id; its unwrapped OrderDetail
        /// rows feed the price totals.
        /// </summary>
        internal readonly JobScenario       JobScenario;
        /// <summary>
        /// Model wrapper over JobScenario; its OrderDetails and OrderDetails_Split lists drive
        /// selection and the multiplier check.
        /// </summary>
        internal readonly JobScenarioModel  SelectedJobScenario;
        /// <summary>
        /// Forwards to the selected scenario's detail models, so it holds every detail in the
        /// scenario, not only the selected ones.
        /// </summary>
        internal List<OrderDetailModel>     OrderDetails => SelectedJobScenario.OrderDetails;

        /// <summary>
        /// Details whose Guid is in the selection set, kept in the scenario's order.
        /// </summary>
        internal readonly List<OrderDetailModel>    SelectedOrderDetails;
        /// <summary>
        /// The subset of selected details flagged IsUnit.
        /// </summary>
        internal readonly List<OrderDetailModel>    SelectedOrderDetails_Unit;
        /// <summary>
        /// Selected curbs and accessories that are not units; the else-if keeps a detail out of
        /// both lists at once.
        /// </summary>
        internal readonly List<OrderDetailModel>    SelectedOrderDetails_Accessory;
        internal OrderModel OrderModel;

        /// <summary>
        /// Backing value for Markup_percent, kept so the setter can also refresh Markup_fraction.
        /// </summary>
        private decimal _markupPercent;

        #region Properties

        /// <summary>
        /// Name of Job in Order
        /// </summary>
        public string            JobName                        { get; set; }

        /// <summary>
        /// Description of Job in Order
        /// </summary>
        public string            JobDescription                 { get; set; }

        /// <summary>
        /// QUANOTO JOB #
        /// </summary>
        public string            JobNumber                      { get; set; }
        
        /// <summary>
        /// CUSTOMER NAME
        /// </summary>
        public string            CustomerName                   => SoldTo?.Name;
        
        /// <summary>
        /// CUSTOMER P.O.
        /// </summary>
        public string            CustomerPurchaseOrder          { get; set; }
        
        /// <summary>
        /// CUSTOMER #
        /// </summary>
        public string            CustomerNumber                 { get; set; }
        /// <summary>
        /// QUANOTO ORDER #
        /// </summary>
        public string            ShopOrderNumber                { get; set; }
        
        /// <summary>
        /// SPECIAL NOTES
        /// </summary>
        public string            SpecialNotes                   { get; set; }
        /// <summary>
        /// SPECIAL NOTES
        /// </summary>
        public string            CustomerNotes                  => GetCustomerNotes(SpecialNotes);
        /// <summary>
        /// SPECIAL DISCLAIMER
        /// </summary>
        public string            SpecialDisclaimer              => GetDisclaimer(SpecialNotes);

        /// <summary>
        /// SOLD-TO ADDRESS
        /// </summary>
        public AddressDetail     SoldTo                         { get; set; }

        /// <summary>
        /// SHIP-TO ADDRESS
        /// </summary>
        public AddressDetail     ShipTo                         { get; set; }

        /// <summary>
        /// Rep #1 DETAILS
        /// </summary>
        public SalesRepresentativeDetail        Rep1                           { get; set; }

        /// <summary>
        /// Rep #2 DETAILS
        /// </summary>
        public SalesRepresentativeDetail        Rep2                           { get; set; }

        /// <summary>
        /// Rep #3 DETAILS
        /// </summary>
        public SalesRepresentativeDetail        Rep3                           { get; set; }

        /// <summary>
        /// SPECIFYING ENGINEER ADDRESS
        /// </summary>
        public AddressDetail     SpecifyingEngineer             { get; set; }
        
        /// <summary>
        /// QUANOTO CONTACT
        /// </summary>
        public string            QuanotoContact                    { get; set; }
      
        /// <summary>
        /// CONTACT NAME
        /// </summary>
        public string            RepContact                     { get; set; }

        /// <summary>
        /// CONTACT NAME
        /// </summary>
        public string            PrimarySalesRep                => RepContact;

        /// <summary>
        /// NOTIFY NAME
        /// </summary>
        public string            NotifyName                     { get; set; }
        
        /// <summary>
        /// NOTIFY PHONE
        /// </summary>
        public string            NotifyPhone                    { get; set; }
        
        /// <summary>
        /// NOTIFY HOURS
        /// </summary>
        public int               NotifyHours                    { get; set; }

        /// <summary>
        /// PRICING CODE / MARKETTING CODE
        /// </summary>
        public string            MarketingCode                  { get; set; }

        /// <summary>
        /// MULTIPLIER
        /// </summary>
        public decimal           Multiplier                     => Multiplier_fraction;

        /// <summary>
        /// MULTIPLIER
        /// </summary>
        public bool              IsJobMultiplier                { get; set; }

        /// <summary>
        /// TAX ID
        /// </summary>
        public string            TaxId                          { get; set; }

        /// <summary>
        /// NATIONAL ACCOUNT
        /// </summary>
        public long?             NationalAccountId              { get; set; }

        /// <summary>
        /// SITE ALTITUDE
        /// </summary>
        public string            SiteAltitude                   { get; set; }

        /// <summary>
        /// RTP
        /// </summary>
        public string Action { get; set; }

        /// <summary>
        /// CONSTRUCTION TYPE
        /// </summary>
        public string ConstructionType { get; set; }

        /// <summary>
        /// PPD - ADD FREIGHT
        /// </summary>
        public string ShippingMethod { get; set; }

        /// <summary>
        /// NOTIFY
        /// </summary>
        public string Notify { get; set; }

        /// <summary>
        /// The disclaimer is the text between the first occurrence of this marker and the first
        /// occurrence of the end marker below.
        /// </summary>
        private const string DisclaimerStartMarker = "[DisclaimerStart]";
        private const string DisclaimerEndMarker = "[DisclaimerEnd]";
        private const string LegacySignature = "agree to provide a complete defense for QUANOTO Inc.";
        private const string LegacyDisclaimerEndSignature = "that are made or could be made.";

        /// <summary>
        /// Returns the trimmed text between the markers, or an empty string when the notes are null
        /// or empty, a marker is missing, or the end marker comes first. Example: "Ship early
        /// [DisclaimerStart] Terms apply [DisclaimerEnd]" yields "Terms apply".
        /// </summary>
        private static string GetDisclaimer(string specialNotes)
        {
            if (string.IsNullOrEmpty(specialNotes)) return string.Empty;

            int startIdx = specialNotes.IndexOf(DisclaimerStartMarker, StringComparison.Ordinal);
            int endIdx = specialNotes.IndexOf(DisclaimerEndMarker, StringComparison.Ordinal);

            // Both markers must exist with the end at or after the start, otherwise the Substring
            // length would be negative.
            if (startIdx >= 0 && endIdx >= 0 && endIdx >= startIdx)
            {
                // Skips past the start marker so it is not part of the result.
                int innerStart = startIdx + DisclaimerStartMarker.Length;
                return specialNotes.Substring(innerStart, endIdx - innerStart).Trim();
            }

            return String.Empty;
        }

        /// <summary>
        /// Counterpart of GetDisclaimer: it removes the marked block and returns what surrounds it.
        /// Example: "Call first [DisclaimerStart] X [DisclaimerEnd] thanks" gives "Call first
        /// thanks", since only the outer ends are trimmed and the two inner spaces stay.
        /// </summary>
        private static string GetCustomerNotes(string specialNotes)
        {
            if (string.IsNullOrEmpty(specialNotes)) return string.Empty;

            int startIdx = specialNotes.IndexOf(DisclaimerStartMarker, StringComparison.Ordinal);
            int endIdx = specialNotes.IndexOf(DisclaimerEndMarker, StringComparison.Ordinal);

            // Uses the same marker test as GetDisclaimer, so the two results always split the
            // notes at the same place.
            if (startIdx >= 0 && endIdx >= 0 && endIdx >= startIdx)
            {
                string before = specialNotes[..startIdx];
                // Starts after the whole end marker so no part of it is left in the notes.
                string after = specialNotes[(endIdx + DisclaimerEndMarker.Length)..];
                return (before + after).Trim();
            }

            // Without a valid marker pair the whole notes text is treated as customer notes.
            return specialNotes.Trim();
        }

        /// <summary>
        /// oRDERED bY
        /// </summary>
        public string           OrderedBy                      { get; set; }
        
        /// <summary>
        /// LAST MODIFIED BY
        /// </summary>
        public string           LastModifiedBy                 { get; set; }
        /// <summary>
        /// LAST MODIFIED DATE
        /// </summary>
        public DateTime         LastModifiedDateTime           { get; set; }
        
        /// <summary>
        /// REQ SHIP DATE
        /// </summary>
        public DateTime         RequestedShipDateTime          { get; set; }

        /// <summary>
        /// Net Item 1
        /// </summary>
        public NetItem NetItem1 { get; set; }

        /// <summary>
        /// Net Item 2
        /// </summary>
        public NetItem NetItem2 { get; set; }

        /// <summary>
        /// Net Item 3
        /// </summary>
        public NetItem NetItem3 { get; set; }

        /// <summary>
        /// Net Item 4
        /// </summary>
        public NetItem NetItem4 { get; set; }

        /// <summary>
        /// Holds only the non-empty net items, in order 1 to 4. The sum of their prices becomes
        /// OutsideNetItems.
        /// </summary>
        public List<NetItem> NetItems { get; set; }

        /// <summary>
        /// Set by the constructor to the header's rep multiplier when all details share one
        /// multiplier, or to the mean of the detail multipliers otherwise. It stays zero when the
        /// scenario has no details.
        /// </summary>
        public decimal Multiplier_fraction
        {
            get;
            set;
        }

        /// <summary>
        /// EcaT markup as a percentage (0..100).
        /// </summary>
        public decimal Markup_percent
        {
            get => _markupPercent;
            // Private setter that keeps the fraction in step. Example: setting 12.5 stores 12.5
            // and sets Markup_fraction to 0.125.
            private set
            {
                _markupPercent = value;
                Markup_fraction = value / 100m;
            }
        }

        /// <summary>
        /// EcaT markup as a fraction.
        /// </summary>
        public decimal Markup_fraction
        {
            get;
            private set;
        }

        /// <summary>
        /// RELEASE INFORMATION
        /// </summary>
        public string AppVersion
        {
            get;
            private set;
        }

        /// <summary>
        /// Price Version
        /// </summary>
        public string PriceVersion
        {
            get;
            private set;
        }

        /// <summary>
        /// Copied from the header; for direct-sell orders it can replace TotalBilling when there is
        /// no markup and no rep commission.
        /// </summary>
        public decimal RepTotalOrderPrice
        {
            get;
            set;
        }

        /// <summary>
        /// Starts as the header's value; a direct-sell order can recompute it from the markup or
        /// from the rep total order price.
        /// </summary>
        public decimal RepCommission
        {
            get;
            set;
        }

        /// <summary>
        /// Copied from the header's surcharge percentage; it takes no part in the totals computed
        /// here.
        /// </summary>
        public decimal SurchargePercentage
        {
            get;
            set;
        }

        /// <summary>
        /// Holds "Taxable" or "Non-Taxable" text rather than an amount.
        /// </summary>
        public string SalesTax
        {
            get;
            set;
        }

        /// <summary>
        /// Left empty unless a direct-sell order has a non-zero markup, in which case it shows that
        /// markup followed by "%".
        /// </summary>
        public string CommissionPercentage
        {
            get;
            set;
        }

        /// <summary>
        /// Parsed from the header's shipping charge text and zero when that text does not parse as
        /// a decimal.
        /// </summary>
        public decimal Freight
        {
            get;
            set;
        }

        /// <summary>
        /// Sum of the prices of the net items that have a description.
        /// </summary>
        public decimal OutsideNetItems
        {
            get;
            set;
        }

        /// <summary>
        /// Net price plus outside net items plus freight, adjusted further for direct-sell orders.
        /// </summary>
        public decimal TotalBilling
        {
            get;
            set;
        }

        /// <summary>
        /// Sum over non-recycled, non-deleted details of list price times quantity times the detail
        /// multiplier.
        /// </summary>
        public decimal TotalNetPrice
        {
            get;
            set;
        }
        /// <summary>
        /// Same sum as TotalNetPrice but without the multiplier.
        /// </summary>
        public decimal TotalListPrice
        {
            get;
            set;
        }

        /// <summary>
        /// EquipmentTotal
        /// </summary>
        public decimal EquipmentTotalPrice => TotalNetPrice;

        /// <summary>
        /// These flags decide which commission rows are appended to PricingDetails.
        /// </summary>
        public bool HasRep1 => Rep1 != null;
        public bool HasRep2 => Rep2 != null;
        public bool HasRep3 => Rep3 != null;

        public string OriginalSerial { get; set; }

        public bool DirectSell { get; set; }

        /// <summary>
        /// Starts empty; nothing in this class adds to it.
        /// </summary>
        internal List<OrderReport> Reports = new ();
        /// <summary>
        /// Rows for the pricing summary, rebuilt by the request constructor with two fixed rows and
        /// up to three commission rows.
        /// </summary>
        public List<OrderSummaryPricingDetail> PricingDetails { get; set; } = new();
        #endregion Properties

        public OrderHeaderModel()
        {
        }

        /// <summary>
        /// Assignment ctor
        /// </summary>
        /// <param name="request">Report Generation Request</param>
        internal OrderHeaderModel(
            ReportingRequest request
        )
        {
            // Every later step reads this header, and the scenario loop below requires
            // JobScenarios to be non-null.
            OrderHeader = request.OrderHeader;


            // SELECETD ORDER DETAILS
            // ----------------------
            // The Order Details that were selected for reporting.
            // All Split Unit Parts corresponding to selected Order Details are also included.
            // --- [note] IsSplitCondensingUnit & IsSplitAirHandler are exclusive per-instance per OrderDetail ---


            // SELECTED JOB SCENARIO
            // -----------
            // Apparently (based on EcaT) all Order Details will be related to 1 job scenario, which is
            // selected for reporting...
            
            foreach (JobScenario js in OrderHeader!.JobScenarios)
            {
                // Select the job scenario that will be reported on
                if (js.ScenarioNbr != request.SelectedJobScenarioId) continue;
                
                // The first scenario whose number matches wins, and the loop stops there. With no
                // match both fields stay null, and only the debug assertion below catches it
                // before the next line throws.
                JobScenario = js;
                // The model receives this header while it is still being built, so the members
                // assigned further down are still unset at that point.
                SelectedJobScenario = new JobScenarioModel(this, js);
                break;
            }
            // Debug.Assert runs only in debug builds. In release builds a missing scenario or
            // empty detail list goes on unchecked.
            Debug.Assert(JobScenario is not null, $"{nameof(JobScenario)} is not null");
            Debug.Assert(JobScenario.OrderDetails is not null, $"{nameof(JobScenario.OrderDetails)} is not null");
            Debug.Assert(JobScenario.OrderDetails.Count > 0, $"{nameof(JobScenario.OrderDetails)}.{nameof(List<OrderDetail>.Count)} > 0");
            // Capacities are only size hints. The lists start empty and are filled by the loop
            // below.
            SelectedOrderDetails =  new List<OrderDetailModel>(SelectedJobScenario.OrderDetails.Count);
            SelectedOrderDetails_Unit = new List<OrderDetailModel>(SelectedJobScenario.OrderDetails.Count);
            SelectedOrderDetails_Accessory = new List<OrderDetailModel>(8);
            
            
            // The set of detail Guids to report on, which the loop below tests each scenario
            // detail against.
            HashSet<Guid> selectedOrderDetailGuids;
            if (request.SelectedOrderDetailGuids == null)
            {   // No Guids Provided: Assume user selected ALL Order Details
                selectedOrderDetailGuids = new HashSet<Guid>();
                // With no selection in the request, every detail Guid of the scenario is added.
                foreach (Guid g in SelectedJobScenario.OrderDetails.Select(d => d.Guid))
                    selectedOrderDetailGuids.Add(g);
            }
            else
            {   // Use User selected Order Detail Guids
                // This uses the request's own set, so the split-partner Guids added below also go
                // into that set.
                selectedOrderDetailGuids = request.SelectedOrderDetailGuids;
                
                // Split part may have different Guids so since we are reporting
                // based on Order Detail guids ... add the any matching part guid,
                // to the selected part guids.
                foreach (OrderDetailModel d in SelectedJobScenario.OrderDetails_Split)
                {
                    // Only split parts that were picked by the user pull in their partner.
                    if (selectedOrderDetailGuids.Contains(d.Guid) == false) continue;
                    // Adds the other half of the split pair: a selected air handler brings in its
                    // condensing unit Guid, and any other selected split part brings in its air
                    // handler Guid.
                    selectedOrderDetailGuids.Add(d.IsSplitAirHandler ? d.GuidSplitCondensingUnit : d.GuidSplitAirHandler);
                }
            }
            // Walks the scenario's details in their own order, so the selected lists keep that
            // order whatever order the Guids were given in.
            foreach (OrderDetailModel orderDetail in SelectedJobScenario.OrderDetails)
            {
                // Details not in the selection set are left out of all three lists.
                if (selectedOrderDetailGuids.Contains(orderDetail.Guid) == false) continue;
                
                // Get all selected Order Detail Items
                SelectedOrderDetails.Add(orderDetail);
                
                // Ge the one's which correspond to units & accessories
                if (orderDetail.IsUnit) SelectedOrderDetails_Unit.Add(orderDetail);
                else if (orderDetail.IsCurb || orderDetail.IsAccessory) SelectedOrderDetails_Accessory.Add(orderDetail);
            }
            // A selection that matches no detail trips this assertion only in debug builds.
            Debug.Assert(SelectedOrderDetails.Count > 0, $"{nameof(SelectedOrderDetails)}.{nameof(List<OrderDetailModel>.Count)} > 0");
            
            
            LastModifiedBy = request.LastModifiedBy_Order;
            // Needs LastModifiedDate to have a value, because .Value on an empty nullable throws.
            // The stored number is converted as a Unix timestamp.
            LastModifiedDateTime = OrderHeader.LastModifiedDate.Value.UnixTimeStampToDateTime();
            
            
            
            // Customer info?
            SoldTo = new AddressDetail()
            {
                Name = OrderHeader.CustomerName,
                Address1 = OrderHeader.CustomerAddress1,
                Address2 = OrderHeader.CustomerAddress2,
                City = OrderHeader.CustomerCity,
                State = OrderHeader.CustomerState,
                Country = OrderHeader.CustomerCountry,
                Zip = OrderHeader.CustomerZip,
            };

            // Built the same way as SoldTo, from the header's Ship fields.
            ShipTo = new AddressDetail()
            {
                Name = OrderHeader.ShipName,
                Address1 = OrderHeader.ShipAddress1,
                Address2 = OrderHeader.ShipAddress2,
                City = OrderHeader.ShipCity,
                State = OrderHeader.ShipState,
                Country = OrderHeader.ShipCountry,
                Zip = OrderHeader.ShipZip,
            };
            
            // An empty ship date becomes zero before conversion rather than throwing.
            RequestedShipDateTime = OrderHeader.ReqShipDate.GetValueOrDefault().UnixTimeStampToDateTime();

            CustomerPurchaseOrder = OrderHeader.CustomerPO;
            CustomerNumber = OrderHeader.CustomerID;
            ShopOrderNumber = OrderHeader.ShopOrderNo;

            // Joins the order's job name and the selected scenario's name. Example: job "Plant A"
            // and scenario "Base" give "Plant A - Base".
            JobName = OrderHeader!.JobName + " - " + JobScenario.Name;
            JobDescription = OrderHeader.JobDescription;
            JobNumber = OrderHeader.JobNumber;

            // Rep type ids 2, 3 and 4 fill Rep1, Rep2 and Rep3. Only the first entry of each type
            // is used, and entries with other ids are ignored.
            foreach (RepOrderInfo info in OrderHeader.RepOrderInfos)
            {
                if (Rep1 == null && info.RepOrderInfoTypeId == 2)
                {   // Rep #1
                    // A missing commission percentage becomes zero, so the rep row still shows and
                    // works out a zero share.
                    decimal commission = info.RepComPer.HasValue
                        ? (decimal) info.RepComPer.Value
                        : decimal.Zero;
                    // The commission string reads, for example, "Rep #1 - 123 @ 5%" for rep number
                    // 123 at 5.
                    Rep1 = new SalesRepresentativeDetail()
                    {
                        Name = info.ContactName,
                        Number = info.RepNumber,
                        Commission = commission,
                        CommissionString = $"Rep #1 - {info.RepNumber} @ {commission}%",
                    };
                } 
                else if (Rep2 == null && info.RepOrderInfoTypeId == 3)
                {   // Rep #2
                    decimal commission = info.RepComPer.HasValue
                        ? (decimal) info.RepComPer.Value
                        : decimal.Zero;
                    Rep2 = new SalesRepresentativeDetail()
                    {
                        Name = info.ContactName,
                        Number = info.RepNumber,
                        Commission = commission,
                        CommissionString = $"Rep #2 - {info.RepNumber} @ {commission}%",
                    };
                }
                else if (Rep3 == null &&  info.RepOrderInfoTypeId == 4)
                {   // Rep #3
                    decimal commission = info.RepComPer.HasValue
                        ? (decimal) info.RepComPer.Value
                        : decimal.Zero;
                    Rep3 = new SalesRepresentativeDetail()
                    {
                        Name = info.ContactName,
                        Number = info.RepNumber,
                        Commission = commission,
                        CommissionString = $"Rep #3 - {info.RepNumber} @ {commission}%",
                    };
                }
            }
            
            
            
            OrderedBy = OrderHeader.OrderedBy;
            QuanotoContact = OrderHeader.QUANOTOContact;
            RepContact = OrderHeader.RepContact;
            // A null, empty or whitespace OrderedBy falls back to Rep1's name, which is itself
            // null when there is no Rep1.
            if (string.IsNullOrWhiteSpace(OrderedBy) is true)
            {   // Don't leave empty or whitespace w/o trying to get something instead
                OrderedBy = Rep1?.Name;
            }
            // RepContact uses the same Rep1 fallback, and PrimarySalesRep returns whatever ends up
            // here.
            if (string.IsNullOrWhiteSpace(RepContact) is true)
            {   // Don't leave empty or whitespace w/o trying to get something instead
                RepContact = Rep1?.Name;
            }
            
            
            // Only an RTP value of 1 gives an action text. Any other value leaves the action
            // empty.
            Action = OrderHeader.RTP == 1 ? "Release To Production" : string.Empty;
            NotifyPhone = OrderHeader.NotifyPhone;
            NotifyName = OrderHeader.NotifyName;
            NotifyHours = OrderHeader.NotifyHours;
            Notify = string.Empty;
            // The notify line is built only when a name exists. Example: name "Receiving", 24
            // hours and a phone give "Receiving 24 Hours Before Delivery @ Phone No: " followed by
            // the phone.
            if (string.IsNullOrWhiteSpace(NotifyName) is false)
            {
                StringBuilder notifyString = new StringBuilder(NotifyName);
                // Zero or negative hours leave out the hours phrase.
                if (NotifyHours > 0) 
                    notifyString.Append($" {NotifyHours} Hours Before Delivery");
                if (string.IsNullOrWhiteSpace(NotifyPhone) is false) 
                    notifyString.Append($" @ Phone No: {NotifyPhone}");
                Notify = notifyString.ToString();
            }
            
            MarketingCode = OrderHeader.MarketingCode;

            // NewConstruction takes priority over Renovation. If neither flag is 1,
            // ConstructionType stays null.
            if (OrderHeader.NewConstruction == 1)
            {
                ConstructionType = "New";
            }
            else if (OrderHeader.Renovation == 1)
            {
                ConstructionType = "Replacement";
            }

            // Stores the raw notes. CustomerNotes and SpecialDisclaimer split them each time they
            // are read.
            SpecialNotes = OrderHeader.SpecialNotes;

            SpecifyingEngineer = new AddressDetail()
            {
                Name = OrderHeader.EngName,
                Address1 = OrderHeader.EngAddress1,
                Address2 = OrderHeader.EngAddress2,
                City = OrderHeader.EngCity,
                State = OrderHeader.EngState,
                Country = OrderHeader.EngCountry,
                Zip = OrderHeader.EngZip,
            };

            // Any non-empty tax id marks the order as non-taxable.
            SalesTax = !String.IsNullOrEmpty(OrderHeader.TaxID) ? "Non-Taxable" : "Taxable";
            TaxId = OrderHeader.TaxID;
            NationalAccountId = OrderHeader.NationalID;

            // The suffix is always appended, so a missing altitude shows as " ft".
            SiteAltitude = $"{OrderHeader.SiteAltitude} ft";
            OriginalSerial = OrderHeader.OrigSerial;

            // Net items 1 to 4 are each taken only when their description is non-empty. A price
            // whose description is empty is therefore left out of OutsideNetItems.
            NetItems = new(4);
            if (String.IsNullOrEmpty(OrderHeader.NetItem1_Desc) is false)
            {
                NetItem1 = new()
                {
                    Description = OrderHeader.NetItem1_Desc,
                    Price = OrderHeader.NetItem1_Price,
                };
                NetItems.Add(NetItem1);
            } 
            if (String.IsNullOrEmpty(OrderHeader.NetItem2_Desc) is false)
            {
                NetItem2 = new()
                {
                    Description = OrderHeader.NetItem2_Desc,
                    Price = OrderHeader.NetItem2_Price,
                };
                NetItems.Add(NetItem2);
            } 
            if (String.IsNullOrEmpty(OrderHeader.NetItem3_Desc) is false)
            {
                NetItem3 = new()
                {
                    Description = OrderHeader.NetItem3_Desc,
                    Price = OrderHeader.NetItem3_Price,
                };
                NetItems.Add(NetItem3);
            } 
            if (String.IsNullOrEmpty(OrderHeader.NetItem4_Desc) is false)
            {
                NetItem4 = new()
                {
                    Description = OrderHeader.NetItem4_Desc,
                    Price = OrderHeader.NetItem4_Price,
                };
                NetItems.Add(NetItem4);
            }

            // The first flag equal to 1 in the order PPD add, third party, allowed sets the
            // method. If none is 1, ShippingMethod stays null.
            if (OrderHeader.PPDAdd == 1)
            {
                ShippingMethod = "PPD - Add Actual";
            }
            else if (OrderHeader.ThirdParty == 1)
            {
                ShippingMethod = "Third Party";
            }
            else if (OrderHeader.Allowed == 1)
            {
                ShippingMethod = "Allowed";
            }
            
            // Check if all order details have the same multiplier
            // There is always atleast 1 order detail.
            if (OrderDetails.Count > 0 && OrderDetails
                .DistinctBy(d => d.Multiplier)
                .Count() == 1)
            {   // All order details have the same multiplier
                Multiplier_fraction = (decimal)OrderHeader.RepMult;
                IsJobMultiplier = true;
            }
            else if (OrderDetails.Count > 0 && OrderDetails
                         .DistinctBy(d => d.Multiplier)
                         .Count() > 1)
            {   // Not all order details have the same multiplier
                // With mixed multipliers the plain mean is shown. Example: 0.50 and 0.60 give
                // 0.55, no matter what quantities or prices go with them.
                Multiplier_fraction = OrderDetails.Average(d => d.Multiplier);
                IsJobMultiplier = false;
            }
            
            Freight = decimal.Zero;
            // A missing or non-numeric shipping charge leaves Freight at zero. Parsing follows the
            // current culture.
            if (decimal.TryParse(OrderHeader.ShippingCharge, out decimal freightDecimal))
            {
                Freight = freightDecimal;
            }
            // The header's surcharge percentage converted through the decimal constructor.
            SurchargePercentage = new(OrderHeader.SurchargePct);
            // Goes through the private setter so Markup_fraction is updated as well.
            Markup_percent = OrderHeader.MarkUp;
            RepTotalOrderPrice = OrderHeader.RepTotalOrderPrice;
            RepCommission = OrderHeader.RepCommission;
            DirectSell = OrderHeader.DirectSell == 1;
            AppVersion = request.EcatApplicationVersion;
            // The "0.#" format drops a trailing ".0", so a version of 3.0 prints as "3" and 3.5 as
            // "3.5".
            PriceVersion = $"{OrderHeader.PriceVer:0.#}";
            TotalListPrice = decimal.Zero;
            TotalNetPrice = decimal.Zero;
            
            // Apparently all order details need to be factored into the totals
            // not just the selected order details.
            foreach (OrderDetail orderDetail in JobScenario.OrderDetails)
            {
                // Recycled or deleted details are left out. All other details count, whether or
                // not they were selected. Example: list 1000, qty 2, multiplier 0.5 adds 2000 to
                // the list total and 1000 to the net total.
                if (orderDetail.IsRecycled != 1 && orderDetail.IsDeleted != 1)
                {
                    TotalListPrice += (orderDetail.ListPrice * (decimal)orderDetail.OrdQty);
                    TotalNetPrice += ((orderDetail.ListPrice * (decimal)orderDetail.OrdQty) * (decimal)orderDetail.Multiplier);
                }
            }
            OutsideNetItems = NetItems.Sum(i => i.Price);
            // Continuing the example, net items of 150 and freight of 200 give a billing total of
            // 1000 + 150 + 200 = 1350.
            TotalBilling = TotalNetPrice + OutsideNetItems + Freight;
            CommissionPercentage = string.Empty;
            
            // Only direct-sell orders change billing and commission here. Other orders keep the
            // header's rep commission, and the reps' CommissionPrice is not assigned in this
            // class.
            if (DirectSell)
            {   // Direct Sell Condition
                
                // NOTE: To clarify, if the order is direct sell it is altering pricing differently than "internal" reports.
                // THIS IS THE WAY IT IS NOT HOW IT SHOULD BE...
                if (Markup_percent != 0)
                {
                    // Markup takes priority. With a net total of 1000 and a 10 percent markup,
                    // RepCommission becomes 100, billing goes from 1350 to 1450, and the label
                    // reads "10%".
                    CommissionPercentage = $"{Markup_percent}%";
                    RepCommission = TotalNetPrice * (Markup_percent / 100);
                    TotalBilling += RepCommission;
                }
                else if (RepCommission != 0)
                {
                    // Without markup, the header's rep commission is added on top of the billing
                    // total.
                    TotalBilling += RepCommission;
                }
                else if (OrderHeader.RepTotalOrderPrice != 0)
                {
                    // The rep's total price becomes the billing total, and the commission is
                    // whatever is left after net, freight and net items. Example: 1600 − 1000 −
                    // 200 − 150 = 250.
                    TotalBilling = RepTotalOrderPrice;
                    RepCommission = TotalBilling - TotalNetPrice - Freight - OutsideNetItems;
                }

                // Each rep gets its percentage of the overall commission. Example: 100 of
                // commission at a 60 percent share gives 60.
                if (Rep1 != null)
                    Rep1.CommissionPrice = RepCommission * Rep1.Commission.GetValueOrDefault() / 100.0m;
                if (Rep2 != null)
                    Rep2.CommissionPrice = RepCommission * Rep2.Commission.GetValueOrDefault() / 100.0m;
                if (Rep3 != null)
                    Rep3.CommissionPrice = RepCommission * Rep3.Commission.GetValueOrDefault() / 100.0m;
            }
            

            // The outside net items and freight rows come first, then one commission row for each
            // rep present, for at most five rows.
            PricingDetails = new(capacity: 6)
            {
                new() { Column2 = "Outside Net Items", Price = OutsideNetItems },
                new() { Column2 = "Freight", Price = Freight },
            };
            // The commission rows show the rep's label text next to the CommissionPrice worked out
            // above.
            if (HasRep1)
            {
                PricingDetails.Add(new()
                {
                    Column1 = Rep1!.CommissionString,
                    Column2 = "Commission 1",
                    Price = Rep1!.CommissionPrice,
                });
            }
            if (HasRep2)
            {
                PricingDetails.Add(new()
                {
                    Column1 = Rep2!.CommissionString,
                    Column2 = "Commission 2",
                    Price = Rep2!.CommissionPrice,
                });
            }
            if (HasRep3)
            {
                PricingDetails.Add(new()
                {
                    Column1 = Rep3!.CommissionString,
                    Column2 = "Commission 3",
                    Price = Rep3!.CommissionPrice,
                });
            }
        }
    }
}
