/*
 * Holds an order's header: job identity, customer, ship-to and engineer addresses, shipping terms,
 * reps and commissions, pricing and freight, flags and audit data. Like the other order DTOs it
 * carries OrderGUID, IsDeleted and audit fields, and like the credit and tag DTOs it carries
 * CrudType and DownloadQueueID. It has no logic, so related fields stay consistent only if the
 * code that fills it keeps them so.
 */
using System;

namespace QUANOTO.Service.PlatformClient
{
    public class OrderHeaderDto
    {
        public int OrderHeaderID { get; set; }

        public Guid OrderGUID { get; set; }

        public int JobID { get; set; }

        public string JobName { get; set; }

        public string JobNumber { get; set; }

        public string JobDescription { get; set; }

        public string SpecialNotes { get; set; }

        public string CustomerContact { get; set; }

        public string QUANOTOContact { get; set; }

        public string CustomerPO { get; set; }

        public string ShopOrderNo { get; set; }

        /// <summary>
        /// Rep1 to Rep4 pair by number with Rep1ComPer to Rep4ComPer, and nothing here checks the
        /// percentages against each other.
        /// </summary>
        public string Rep1 { get; set; }

        public string Rep2 { get; set; }

        public DateTime? ReqShipDate { get; set; }

        public bool HFA { get; set; }

        public bool RTP { get; set; }

        public string ShipVia { get; set; }

        /// <summary>
        /// Allowed, PPDAdd and Collect are independent flags, so any combination, including none,
        /// can be stored.
        /// </summary>
        public bool Allowed { get; set; }

        public bool PPDAdd { get; set; }

        public bool Collect { get; set; }

        public string NotifyName { get; set; }

        /// <summary>
        /// Int16?, so the value must fit in -32,768 to 32,767.
        /// </summary>
        public Int16? NotifyHours { get; set; }

        public string NotifyPhone { get; set; }

        public decimal? BTU { get; set; }

        public string CustomerID { get; set; }

        public string CustomerName { get; set; }

        public string CustomerAddress1 { get; set; }

        public string CustomerAddress2 { get; set; }

        public string CustomerCity { get; set; }

        public string CustomerState { get; set; }

        public string CustomerCountry { get; set; }

        public string CustomerZip { get; set; }

        public string CustomerTel { get; set; }

        public string CustomerFax { get; set; }

        public string ShipName { get; set; }

        public string ShipAddress1 { get; set; }

        public string ShipAddress2 { get; set; }

        public string ShipCity { get; set; }

        public string ShipState { get; set; }

        public string ShipCountry { get; set; }

        public string ShipZip { get; set; }

        public decimal? RepMult { get; set; }

        public decimal? MarkUp { get; set; }

        public string ShipZone { get; set; }

        public decimal? SiteAltitude { get; set; }

        public DateTime? ActivityDate { get; set; }

        public string RepContact { get; set; }

        public string OrderedBy { get; set; }

        public int? PriceVer { get; set; }

        public decimal? TotalListPrice { get; set; }

        /// <summary>
        /// A string, unlike the decimal? freight charge fields further down.
        /// </summary>
        public string ShippingCharge { get; set; }

        public Int16? SalesTax { get; set; }

        public string TaxID { get; set; }

        public string NetItem1_Desc { get; set; }

        /// <summary>
        /// This is double?, while NetItem2_Price to NetItem4_Price are decimal?, so adding them
        /// needs an explicit cast such as (decimal?)NetItem1_Price.
        /// </summary>
        public double? NetItem1_Price { get; set; }

        public string NetItem2_Desc { get; set; }

        public decimal? NetItem2_Price { get; set; }

        public string NetItem3_Desc { get; set; }

        public decimal? NetItem3_Price { get; set; }

        public string NetItem4_Desc { get; set; }

        public decimal? NetItem4_Price { get; set; }

        public decimal? RepCommission { get; set; }

        /// <summary>
        /// Stored as given; it is not computed here from the list price, multiplier or markup.
        /// </summary>
        public decimal? RepTotalOrderPrice { get; set; }

        public string Rep3 { get; set; }

        public string Rep4 { get; set; }

        public decimal? Rep1ComPer { get; set; }

        public decimal? Rep2ComPer { get; set; }

        public decimal? Rep3ComPer { get; set; }

        public decimal? Rep4ComPer { get; set; }

        public string VersionCheck { get; set; }

        public string OrigSerial { get; set; }

        public string EngName { get; set; }

        public string EngAddress1 { get; set; }

        public string EngAddress2 { get; set; }

        public string EngCity { get; set; }

        public string EngState { get; set; }

        public string EngCountry { get; set; }

        public string EngZip { get; set; }

        public bool ThirdParty { get; set; }

        public string MarketingCode { get; set; }

        public string CustomerContactName { get; set; }

        public string CustomerEmail { get; set; }

        public string StockOrderID { get; set; }

        public string ReserveStatus { get; set; }

        public bool DirectSell { get; set; }

        public bool Buy_Resell { get; set; }

        public DateTime LastModifiedDate { get; set; }

        public Guid LastModifiedBy { get; set; }

        /// <summary>
        /// A Guid, whereas CreditInfoDto.Owner is a bool.
        /// </summary>
        public Guid Owner { get; set; }

        public bool IsDeleted { get; set; }

        public bool IsCratingOff { get; set; }

        /// <summary>
        /// This is int?, while NationalAccountDto.AccountNo is a string, so matching the two needs
        /// a conversion.
        /// </summary>
        public int? NationalAccountNo { get; set; }

        /// <summary>
        /// Three separate freight charge fields, each nullable and set on its own.
        /// </summary>
        public decimal? TulsaFreightCharges { get; set; }

        public decimal? LongviewFreightCharges { get; set; }

        public decimal? WHWVFreightCharges { get; set; }

        /// <summary>
        /// bool?, so null means prepay was not specified.
        /// </summary>
        public bool? IsPrepay { get; set; }

        /// <summary>
        /// NewConstruction and Renovation are separate flags, so both or neither can be set.
        /// </summary>
        public bool NewConstruction { get; set; }

        public bool Renovation { get; set; }
        public string CrudType { get; set; }
        public int DownloadQueueID { get; set; }
        /// <summary>
        /// Not nullable, so an unset permission reads as 0.
        /// </summary>
        public int OrderPermissionID { get; set; }
        /// <summary>
        /// Int16?, unlike the int ids elsewhere.
        /// </summary>
        public Int16? OrderTypeId { get; set; }
    }
}
