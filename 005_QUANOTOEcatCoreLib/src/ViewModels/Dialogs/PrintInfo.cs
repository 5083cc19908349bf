/*
 * Bundles an order header, a chosen scenario Id and an optional list of order details into one
 * object; the constructor stores each argument as given.
 */
using QUANOTO.DataAccess.Models.Domain;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;

public class PrintInfo
{
    public PrintInfo(OrderHeader oh, long scenarioId, List<OrderDetail>? selectedUnits)
    {
        OrderHeader = oh;
        SelectedScenarioId = scenarioId;
        SelectedUnits = selectedUnits;
    }

    public OrderHeader OrderHeader { get; set; }

    public long SelectedScenarioId { get; set; }

    public List<OrderDetail>? SelectedUnits { get; set; }
}
