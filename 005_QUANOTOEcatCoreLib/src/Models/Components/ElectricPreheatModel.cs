/*
 * Wraps the heating operating condition so a view can read the outside-air dry bulb and edit the
 * preheat target and preheat-sizing flag. On each Refresh, ElectricPreheatModel picks the heating
 * condition and hands it to ElectricPreheatTypeModel, which repoints its members at it and raises
 * change events. Reads and writes go straight to that shared condition.
 */
using QUANOTO.Ecat.CoreLib.ViewModels.Components;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using CommunityToolkit.Mvvm.ComponentModel;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Ecat.CoreLib.Models.Components;

public class ElectricPreheatModel : ComponentModel
{
    public ElectricPreheatTypeModel Data { get; set; }

    public ElectricPreheatModel(ElectricPreheatTypeModel data) : base("Electric Preheat", "Heating", 7, typeof(ElectricPreheatViewModel))
    {
        Data = data ??  new ElectricPreheatTypeModel();
    }

    public override void Refresh(List<OperatingCondition> oc)
    {
        // First takes the first Heating entry, and throws InvalidOperationException if the list
        // has none.
        Data.RefreshData(oc.First(c => c.OperatingMode == UnitOperationMode.Heating));
    }
}

//Raw type model for our data, validators will need to be able to set text to errors, cannot have default values
public class ElectricPreheatTypeModel : ObservableObject
{
    private OperatingCondition _ocHeating;

    public double EaTemp { get => _ocHeating.OutsideAirStreamPoint.DryBulb; }

    public double LaDb
    {
        get => _ocHeating.PreheatDesiredTemperature;
        set => _ocHeating.PreheatDesiredTemperature = value;
    }

    public bool PreheatOn
    {
        get => _ocHeating.UsePreheatForMainHeatSizing;
        set => _ocHeating.UsePreheatForMainHeatSizing = value;
    }
    /// <summary>
    /// Unlike the other members, this is stored on the object itself, so RefreshData neither
    /// changes it nor re-announces it.
    /// </summary>
    public HeatingStagingOption HeatingStagingOption { get; set; }

    public ElectricPreheatTypeModel()
    {

    }

    public ElectricPreheatTypeModel(OperatingCondition ocHeating)
    {
        _ocHeating = ocHeating;
    }

    public void RefreshData(OperatingCondition ocHeating)
    {
        _ocHeating = ocHeating;
        OnPropertyChanged(nameof(EaTemp));
        OnPropertyChanged(nameof(LaDb));
        OnPropertyChanged(nameof(PreheatOn));
    }
}
