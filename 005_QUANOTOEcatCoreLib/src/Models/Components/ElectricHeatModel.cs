using QUANOTO.Ecat.CoreLib.ViewModels.Components;
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Ecat.CoreLib.Models.Components;

/// <summary>
/// No constructor sets Data, so it stays null until assigned, and Refresh then does nothing.
/// </summary>
public class ElectricHeatModel : ComponentModel
{
    public ElectricHeatTypeModel Data { get; set; }
    
    public override void Refresh(List<OperatingCondition> oc)
    {
        // Needs both a heating and a cooling condition in the list; First throws if either is
        // missing.
        Data?.RefreshData(oc.First(c=>c.OperatingMode is Platform.Domain.Enum.UnitOperationMode.Heating), oc.First(c=>c.OperatingMode is Platform.Domain.Enum.UnitOperationMode.Cooling));
    }
}
