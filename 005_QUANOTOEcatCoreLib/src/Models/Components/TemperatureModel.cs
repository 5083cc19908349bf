/*
 * Registers a temperature component with its view-model type. On Refresh it ignores the
 * operating-condition list and only asks its data object to refresh.
 */
using QUANOTO.Ecat.CoreLib.ViewModels.Components;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using CommunityToolkit.Mvvm.ComponentModel;
using System.Collections.Generic;

namespace QUANOTO.Ecat.CoreLib.Models.Components;

public class TemperatureModel : ComponentModel
{
    public TemperatureTypeModel Data { get; set; }

    public TemperatureModel(TemperatureTypeModel data) : base("Temperature", "Temperature", 19, typeof(TemperatureViewModel))
    {
        Data = data ?? new TemperatureTypeModel();
    }

    public override void Refresh(List<OperatingCondition> oc)
    {
        Data?.RefreshData();
    }
}
