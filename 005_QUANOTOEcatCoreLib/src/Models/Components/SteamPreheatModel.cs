/*
 * Exposes the steam preheat coil gauge pressure and the preheat-sizing flag, both on the heating
 * operating condition. SteamPreheatModel picks the first Heating entry on Refresh, and
 * SteamPreheatTypeModel repoints both members at it and raises their change events.
 */
using QUANOTO.Ecat.CoreLib.ViewModels.Components;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using CommunityToolkit.Mvvm.ComponentModel;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Ecat.CoreLib.Models.Components;

public class SteamPreheatModel : ComponentModel
{
    public SteamPreheatTypeModel Data { get; set; }

    public SteamPreheatModel(SteamPreheatTypeModel data) : base("Steam Preheat", "Heating", 18, typeof(SteamPreheatViewModel))
    {
        Data = data ?? new SteamPreheatTypeModel();
    }

    public override void Refresh(List<OperatingCondition> oc)
    {
        Data?.RefreshData(oc.First(c => c.OperatingMode == UnitOperationMode.Heating));
    }
}

//Raw type model for our data, validators will need to be able to set text to errors, cannot have default values
public class SteamPreheatTypeModel : ObservableObject
{
    private OperatingCondition _ocHeating;

    /// <summary>
    /// Shares UsePreheatForMainHeatSizing with the electric and hot-water preheat models, so
    /// wrapping the same condition makes their flags move together.
    /// </summary>
    public bool PreheatOn
    {
        get => _ocHeating.UsePreheatForMainHeatSizing;
        set => _ocHeating.UsePreheatForMainHeatSizing = value;
    }

    public double Pressure
    {
        // Reads the preheat coil pressure, not the main steam coil's SteamCoilPressureGauge_psi.
        get => _ocHeating.SteamPreheatCoilPressureGauge_psi;
        set => _ocHeating.SteamPreheatCoilPressureGauge_psi = value;
    }

    public SteamPreheatTypeModel()
    {

    }

    public SteamPreheatTypeModel(OperatingCondition ocHeating)
    {
        _ocHeating = ocHeating;
    }

    public void RefreshData(OperatingCondition ocHeating)
    {
        _ocHeating = ocHeating;
        OnPropertyChanged(nameof(Pressure));
        OnPropertyChanged(nameof(PreheatOn));
    }
}
