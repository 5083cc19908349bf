/*
 * Holds an order's header for reports: job identity, reps, contacts, customer and shipping,
 * pricing totals, tax and release flags. It works out two values from the stored totals on each
 * read. TotalBill also reads ShippingInfo, so ShippingInfo must be assigned before TotalBill is
 * used.
 */
using System;
using System.Collections.Generic;

namespace QUANOTO.Engine.Report.DataService.Model;

public class OrderHeaderORGRBB
{
	
	public string OrdId { get; set; }
	public string JobNo { get; set; }
	public string JobName { get; set; }
	public string JobDescription { get; set; }
	public string SpecialNotes { get; set; }
	public DateTime OrderedDate { get; set; }
	public string ShopOrderNo { get; set; }
	public IEnumerable<Rep> Reps { get; set; }

	public string QuanotoContact { get; set; }
	public Customer CustomerInfo { get; set; }
	public ShippingInfo ShippingInfo { get; set; }

	public string NotifyPhone { get; set; }
	public string NotifyName { get; set; }
	public int NotifyHour { get; set; }
	public string MarketingCode { get; set; }
	public string RepContact { get; set; }
	public string OrderedBy { get; set; }
	public Address SpecifyingEngineer { get; set; }
	public decimal Multiplier { get; set; }
	public bool IsJobMultiplier { get; set; }
	/// <summary>
	/// The ratio is list over net. For example, list 1000 with net 500 gives 2. When net is zero or
	/// negative, the ratio is skipped and the raw TotalListPrice is returned instead.
	/// </summary>
	public decimal CumulativeMultiplier
	{
		get
		{
			if (TotalNetPrice > decimal.Zero)
			{
                return TotalListPrice / TotalNetPrice;
            }
			return TotalListPrice;
        }
	}
	public decimal Commission { get; set; }
    /// <summary>
    /// The value is captured once, when the object is created, not when the report is printed.
    /// </summary>
    public DateTime SummaryDate { get; set; } = DateTime.Now;
	public decimal TotalListPrice { get; set; }
	public decimal TotalNetPrice { get; set; }
	/// <summary>
	/// A positive net total uses net plus ShippingCharge plus Commission. For example, 500 + 40 +
	/// 25 gives 565. Otherwise the bill uses list plus Freight plus Commission. A null ShippingInfo
	/// throws NullReferenceException on either branch.
	/// </summary>
	public decimal TotalBill
	{
		get
		{
			if (TotalNetPrice > decimal.Zero)
			{
				return TotalNetPrice + this.ShippingInfo.ShippingCharge + Commission;
            }
			return TotalListPrice + this.ShippingInfo.Freight + Commission;
        }
	}
	public int SaleTaxValue { get; set; }
	public string SaleTax { get; set; }
	public string TaxId { get; set; }

	public IEnumerable<NetItem> NetItems { get; set; }
    public bool IsReleaseToProduction { get; set; }
    public string SiteAltitude { get; set; }
    public OrderSPAInfo SPAInfo { get; set; }
    public string ConstructionType { get; set; }
    public string OrigSerial { get; set; }
    public double Markup { get; set; }
    public double RepTotalOrderPrice { get; set; }
    public double RepCommission { get; set; }
    public int DirectSell { get; set; }
    public decimal PriceVersion { get; set; }
    public DateTime LastDateModified { get; set; }
    public decimal SurchargePct { get; set; }
}
