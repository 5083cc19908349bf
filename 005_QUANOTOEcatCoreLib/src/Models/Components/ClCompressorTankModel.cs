/*
 * Wraps a ClCompressorTankTypeModel as component id 2 in the Other group, shown with
 * ClCompressorTankViewModel. Refresh ignores the conditions and only re-raises notifications.
 */
using QUANOTO.Ecat.CoreLib.ViewModels.Components;
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Ecat.CoreLib.Models.Components;

public class ClCompressorTankModel : ComponentModel
{
    public ClCompressorTankTypeModel Data { get; set; }

    public ClCompressorTankModel(ClCompressorTankTypeModel data)
        : base("Compression Tank", "Other", 2, typeof(ClCompressorTankViewModel))
    {
        Data = data ?? new ClCompressorTankTypeModel();
    }
    
    public override void Refresh(List<OperatingCondition> oc)
    {
        Data?.RefreshData();
    }
}
