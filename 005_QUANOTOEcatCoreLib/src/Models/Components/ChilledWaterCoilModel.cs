/*
 * Wraps a ChilledWaterCoilTypeModel as component id 1 in the Cooling group, shown with
 * ChilledWaterCoilViewModel. A null data argument is replaced by an empty model.
 */
using QUANOTO.Ecat.CoreLib.ViewModels.Components;
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Ecat.CoreLib.Models.Components;

public class ChilledWaterCoilModel : ComponentModel
{
    public ChilledWaterCoilTypeModel Data { get; set; }

    public ChilledWaterCoilModel(ChilledWaterCoilTypeModel data)
        : base("Chilled Water Coil", "Cooling", 1, typeof(ChilledWaterCoilViewModel))
    {
        Data = data ?? new ChilledWaterCoilTypeModel();
    }
    
    public override void Refresh(List<OperatingCondition> oc)
    {
        // Passes the first Cooling condition. First throws InvalidOperationException when the list
        // holds no Cooling condition.
        Data?.RefreshData(oc.First(c=>c.OperatingMode is Platform.Domain.Enum.UnitOperationMode.Cooling));
    }
}
