/*
 * Wraps an ElectricHeatTypeModel as component id 6 in the Heating group. The constructor stores a
 * null data argument as is, rather than creating an empty model.
 */
using QUANOTO.Ecat.CoreLib.ViewModels.Components;
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Ecat.CoreLib.Models.Components;

/// <summary>
/// Electric main heat; Refresh does nothing while Data is null.
/// </summary>
public class ElectricHeatModel : ComponentModel
{
    public ElectricHeatTypeModel Data { get; set; }

    public ElectricHeatModel(ElectricHeatTypeModel data) : base("Electric Heat", "Heating", 6, typeof(ElectricHeatViewModel))
    {
        Data = data;
    }
    
    public override void Refresh(List<OperatingCondition> oc)
    {
        // When Data is set, both a Heating and a Cooling condition must exist. First throws if
        // either is missing, before RefreshData runs.
        Data?.RefreshData(oc.First(c=>c.OperatingMode is Platform.Domain.Enum.UnitOperationMode.Heating), oc.First(c=>c.OperatingMode is Platform.Domain.Enum.UnitOperationMode.Cooling));
    }
}
