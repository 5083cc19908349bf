/*
 * Report model for a whole order: an order header, a job scenario and a bindable list of detail
 * lines.
 */
using System.ComponentModel;
using System.Linq;

namespace QUANOTO.Ecat.Reporting;

public class OrderModel : BaseReportModel
{
    public OrderHeaderModel OrderHeader { get; set; } = null!;

    public JobScenarioModel JobScenario { get; set; } = null!;

    public BindingList<OrderDetailModel> OrderDetails { get; set; } = null!;

    public OrderModel() : base()
    {
        OrderHeader = new();
        JobScenario = new();
        OrderDetails = [];
    }

    public OrderModel(OrderHeaderModel oh, JobScenarioModel scenario) : base(oh)
    {
        OrderHeader = oh;
        JobScenario = scenario;
        // Copies the scenario's detail lines into a new list, so adding or removing lines here
        // leaves the scenario's collection as it was; the line objects themselves are shared.
        OrderDetails = new(scenario.OrderDetails.ToList());
    }
}
