/*
 * Binds the preheat desired temperature of the heating condition by writing through to that
 * condition. RefreshData swaps the condition and notifies the property.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Ecat.CoreLib.Models.Components;

public class DirectFiredPreheatTypeModel : ObservableObject
{
    private OperatingCondition _ocHeating;

    public DirectFiredPreheatTypeModel()
    {
    }

    public DirectFiredPreheatTypeModel(OperatingCondition ocHeating)
    {
        this._ocHeating = ocHeating;
    }

    public double PreheatDesiredTemperature
    {
        get { return _ocHeating.PreheatDesiredTemperature; }
        // Writes only when the value differs, and raises no notification either way.
        set { if (_ocHeating.PreheatDesiredTemperature != value) { _ocHeating.PreheatDesiredTemperature = value; } }
    }

    /// <summary>
    /// Stored here rather than on the condition, and not notified by RefreshData.
    /// </summary>
    public HeatingStagingOption HeatingStagingOption { get; set; }

    public void RefreshData(OperatingCondition ocHeating)
    {
        this._ocHeating = ocHeating;
        OnPropertyChanged(nameof(PreheatDesiredTemperature));
    }
}
