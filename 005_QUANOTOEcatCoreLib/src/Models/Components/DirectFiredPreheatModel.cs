/*
 * Wraps a DirectFiredPreheatTypeModel as component id 4 in the Heating group, shown with
 * DirectFiredPreheatViewModel.
 */
using QUANOTO.Ecat.CoreLib.ViewModels.Components;
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Ecat.CoreLib.Models.Components;

public class DirectFiredPreheatModel : ComponentModel
{
    public DirectFiredPreheatTypeModel Data { get; set; }

    public DirectFiredPreheatModel(DirectFiredPreheatTypeModel data)
        : base("Direct Fired Preheat", "Heating", 4, typeof(DirectFiredPreheatViewModel))
    {
        Data = data ?? new DirectFiredPreheatTypeModel();
    }
    
    public override void Refresh(List<OperatingCondition> oc)
    {
        // Uses the first Heating condition. First throws when the list has none.
        Data?.RefreshData(oc.First(c=>c.OperatingMode is Platform.Domain.Enum.UnitOperationMode.Heating));
    }
}
