/*
 * Carries everything an Order Form report needs in one object. The order header and details come
 * in two shapes, the report-side ORGRBB types and the data-access domain types, alongside unit
 * info, up to four reps, special-price entries and shipping. The totals and the multiplier are set
 * by the caller, not computed here. The base title is fixed as "Order Form".
 */
using System;
using System.Collections.Generic;
using QUANOTO.Krypto.LibNetStandard;
using Newtonsoft.Json;

namespace QUANOTO.Engine.Report.DataService.Model;


public class OrderFormModel : QuanotoBaseReportModel
{
    public OrderHeaderORGRBB OrderHeader { get; set; }
    public QUANOTO.DataAccess.Models.Domain.OrderHeader OrderHeaderDomain { get; set; }
    public IEnumerable<OrderDetailORGRBB> OrderDetails { get; set; }
    public IEnumerable<QUANOTO.DataAccess.Models.Domain.OrderDetail> OrderDetailsDomain { get; set; }
    public IEnumerable<AdditionalUnitInfo> AdditionalUnitInfos { get; set; }
    public decimal OutsideNetItems { get; set; }
    public string Action { get; set; }
    public string Notify { get; set; }
    public string ConstructionType { get; set; }
    public string SalesTax { get; set; }
    public Rep Rep1 { get; set; }
    public Rep Rep2 { get; set; }
    public Rep Rep3 { get; set; }
    public Rep Rep4 { get; set; }
    public IEnumerable<OrderSPAInfo> SpecialPriceInfo { get; set; }
    public string ShippingMethod { get; set; }
    public decimal ShippingCharge { get; set; }
    public decimal TotalBilling { get; set; }
    public decimal TotalNetPrice { get; set; }
    public decimal TotalListPrice { get; set; }

    public string CommissionPercentage { get; set; }
    public string LastModifiedBy { get; set; }
    public DateTime LastModifiedDate { get; set; }
    public string PerformanceVersion { get; set; }

    public double Multiplier { get; set; }
    public bool IsJobMultiplier { get; set; }

    /// <summary>
    /// No members are initialized, so every reference property stays null until the builder assigns
    /// it.
    /// </summary>
    public OrderFormModel() : base("Order Form")
    {
    }
}
