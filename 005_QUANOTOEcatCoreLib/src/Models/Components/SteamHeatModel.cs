/*
 * Exposes the steam coil gauge pressure of the heating operating condition to its view. On Refresh
 * the model picks the first Heating entry, and SteamHeatTypeModel repoints Pressure at it and
 * raises a change; edits write straight to that condition.
 */
using QUANOTO.Ecat.CoreLib.ViewModels.Components;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using CommunityToolkit.Mvvm.ComponentModel;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Ecat.CoreLib.Models.Components;

public class SteamHeatModel : ComponentModel
{
    public SteamHeatTypeModel Data { get; set; }

    public SteamHeatModel(SteamHeatTypeModel data) : base("Steam Heat", "Heating", 17, typeof(SteamHeatViewModel))
    {
        Data = data ?? new SteamHeatTypeModel();
    }

    public override void Refresh(List<OperatingCondition> oc)
    {
        // Throws InvalidOperationException when the list has no Heating entry.
        Data?.RefreshData(oc.First(c => c.OperatingMode == UnitOperationMode.Heating));
    }
}

//Raw type model for our data, validators will need to be able to set text to errors, cannot have default values
public class SteamHeatTypeModel : ObservableObject
{
    private OperatingCondition _ocHeating;

    public double Pressure
    {
        get => _ocHeating.SteamCoilPressureGauge_psi;
        // The setter raises no event, so other bindings to Pressure update only after the next
        // RefreshData.
        set => _ocHeating.SteamCoilPressureGauge_psi = value;
    }

    public SteamHeatTypeModel()
    {

    }

    public SteamHeatTypeModel(OperatingCondition ocHeating)
    {
        _ocHeating = ocHeating;
    }

    public void RefreshData(OperatingCondition ocHeating)
    {
        _ocHeating = ocHeating;
        OnPropertyChanged(nameof(Pressure));
    }
}
