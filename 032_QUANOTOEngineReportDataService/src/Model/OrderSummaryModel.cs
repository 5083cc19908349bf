/*
 * Carries the data for an Order Summary report: the order header and details in report and domain
 * form, unit info, three reps, summary header, rows and totals. InitiateSummaryDetails can turn
 * OrderDetails into numbered summary rows priced with the header multiplier. It needs OrderDetails
 * and OrderHeader to be assigned first.
 */
using System.Collections.Generic;

namespace QUANOTO.Engine.Report.DataService.Model;

public class OrderSummaryModel : QuanotoBaseReportModel
{
    public OrderHeaderORGRBB OrderHeader { get; set; }
    public QUANOTO.DataAccess.Models.Domain.OrderHeader OrderHeaderDomain { get; set; }
    public IEnumerable<OrderDetailORGRBB> OrderDetails { get; set; }
    public IEnumerable<QUANOTO.DataAccess.Models.Domain.OrderDetail> OrderDetailsDomain { get; set; }

    public IEnumerable<AdditionalUnitInfo> AdditionalUnitInfos { get; set; }
    public OrderSummaryInformation SummaryInfo { get; set; }
    public List<OrderSummaryDetail> SummaryDetails { get; set; }
    public OrderSummaryTotal SummaryTotal { get; set; }
    public string JobDescription { get; set; }
    public string CustomerNote { get; set; }

    public Rep Rep1 { get; set; }
    public Rep Rep2 { get; set; }
    public Rep Rep3 { get; set; }
    public decimal OutsideNetItems { get; set; }
    public string PerformanceVersion { get; set; }
    public string LastModifiedBy { get; set; }
    public System.DateTime LastModifiedDate { get; set; }

	public decimal TotalBilling { get; set; }

	public OrderSummaryModel() : base("Order Summary")
	{
	}

    /// <summary>
    /// Rows are numbered from 1 by pre-incrementing iter, so the first detail gets No = 1. NetEach
    /// is ListPrice times OrderHeader.Multiplier. For example, 200 × 0.5 gives 100. An empty
    /// OrderDetails returns an empty list. A null OrderDetails or OrderHeader throws
    /// NullReferenceException.
    /// </summary>
    private List<OrderSummaryDetail> InitiateSummaryDetails()
    {
        var reportItems = new List<OrderSummaryDetail>();

        var iter = 0;

        foreach (var orderDetail in OrderDetails)
        {
		    reportItems.Add(new OrderSummaryDetail
		    {
			    No =++ iter,
			    Qty = orderDetail.Qty,
			    Description = orderDetail.Description,
			    Tag = orderDetail.Tag,
			    NetEach = orderDetail.ListPrice * OrderHeader.Multiplier
		    }); 
        }

		
        return reportItems;
    }
}
