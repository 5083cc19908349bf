/*
 * Wraps a DxAirHandlerTypeModel as component id 5 in the Cooling group, shown with
 * DxAirHandlerViewModel.
 */
using QUANOTO.Ecat.CoreLib.ViewModels.Components;
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Ecat.CoreLib.Models.Components;

public class DxAirHandlerModel : ComponentModel
{
    public DxAirHandlerTypeModel Data { get; set; }

    public DxAirHandlerModel(DxAirHandlerTypeModel data)
        : base("Dx Air Handler", "Cooling", 5, typeof(DxAirHandlerViewModel))
    {
        Data = data ?? new DxAirHandlerTypeModel();
    }
    
    public override void Refresh(List<OperatingCondition> oc)
    {
        // First throws when the list holds no Cooling condition.
        Data?.RefreshData(oc.First(c=>c.OperatingMode is Platform.Domain.Enum.UnitOperationMode.Cooling));
    }
}
