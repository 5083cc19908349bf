/*
 * Groups a job scenario, the selected order details and the available printouts into one record
 * whose optional properties can be set only at initialization.
 */
using System.Collections.Generic;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.Domain;
using ValbeTra.Interface;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;

public record PrintInitialization
{
    public JobScenario? JobScenario { get; init; }

    public List<OrderDetail>? SelectedUnits { get; init; }

    public IList<IAvailablePrintout>? AvailablePrintouts { get; init; }
}
