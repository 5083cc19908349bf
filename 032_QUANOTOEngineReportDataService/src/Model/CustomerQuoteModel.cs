/*
 * Holds the data for the customer quote report. It defines a Customer type that extends Address, a
 * CustomerQuoteDetail line type and the quote model itself. The model carries job header strings,
 * decimal totals, net items, detail lines, and both ORGRBB and domain forms of the order header
 * and details. GetSummaryData copies the header's special notes into Note, so OrderHeader must be
 * assigned before it is called.
 */
using System;
using System.Collections.Generic;
using QUANOTO.DataAccess.Models.Domain;

namespace QUANOTO.Engine.Report.DataService.Model
{
    /// <summary>
    /// Inherits the address fields from Address and adds customer number, name, PO number and
    /// telephone.
    /// </summary>
    public class Customer : Address
    {
        public string CustomerNo { get; set; }
        public string CustomerName { get; set; }
        public string CustomerPoNo { get; set; }
        public string Tel { get; set; }

    }

    /// <summary>
    /// One numbered quote line. Its Total is a double, while the model's totals are decimal.
    /// </summary>
    public class CustomerQuoteDetail
    {
        public int No { get; set; }
        public int Quantity { get; set; }
        public string Description { get; set; }
        public string Tag { get; set; }
        public double Total { get; set; }
    }

    public class CustomerQuoteModel : QuanotoBaseReportModel
    {
        public string JobName { get; set; }
        public string JobNo { get; set; }
        public string SiteAltitude { get; set; }
        public string QuoteFor { get; set; }
        public string Contact { get; set; }
        public string Date { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// Decimal keeps currency sums exact, unlike the double Total on each detail line.
        /// </summary>
        public decimal Total { get; set; }
        public decimal OutsideNetItems { get; set; }
        public IEnumerable<NetItem> NetItems { get; set; }
        public List<CustomerQuoteDetail> Details { get; set; }
        /// <summary>
        /// ORGRBB types are held here and in OrderHeader, and domain types in OrderDetailsDomain
        /// and OrderHeaderDomain. Each starts null until assigned.
        /// </summary>
        public IEnumerable<OrderDetailORGRBB> OrderDetails { get; set; }
        public IEnumerable<OrderDetail> OrderDetailsDomain { get; set; }
        public OrderHeaderORGRBB OrderHeader { get; set; }
        public OrderHeader OrderHeaderDomain { get; set; }
        public string PerformanceVersion { get; set; }
        public string LastModifiedBy { get; set; }
        public DateTime LastModifiedDate { get; set; }

        public IEnumerable<AdditionalUnitInfo> AdditionalUnitInfos { get; set; }

        public CustomerQuoteModel() : base("Customer Quote", null)
        {
        }

        public void GetSummaryData()
        {
            // Reads from OrderHeader, not OrderHeaderDomain, and throws NullReferenceException if
            // OrderHeader is null.
            Note = OrderHeader.SpecialNotes;
        }
    }
}
