/*
 * Wraps a ClWaterTempTypeModel as component id 3 in the Cooling group, shown with
 * ClWaterTempViewModel.
 */
using QUANOTO.Ecat.CoreLib.ViewModels.Components;
using QUANOTO.Platform.Domain.Objects;


namespace QUANOTO.Ecat.CoreLib.Models.Components;

public class ClWaterTempModel : ComponentModel
{
    public ClWaterTempTypeModel Data { get; set; }

    public ClWaterTempModel(ClWaterTempTypeModel data)
        : base("Water Flow and Temperature", "Cooling", 3, typeof(ClWaterTempViewModel))
    {
        Data = data ?? new ClWaterTempTypeModel();
    }
    
    public override void Refresh(List<OperatingCondition> oc)
    {
        // Uses the first Cooling condition. First throws when the list contains none.
        Data?.RefreshData(oc.First(c=>c.OperatingMode is Platform.Domain.Enum.UnitOperationMode.Cooling));
    }
}
