/*
 * Keeps heat sizing in step across the heating and cooling conditions. HeatSizing reads from
 * heating, and a write updates both. IsHeatPump and HeatingStagingOption are held locally.
 * RefreshData swaps both conditions and notifies HeatSizing and IsHeatPump.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Ecat.CoreLib.Models.Components;

public class ElectricHeatTypeModel : ObservableObject
{
    private OperatingCondition _ocHeating, _ocCooling;
    private bool _isHeatPump;

    public ElectricHeatTypeModel()
    {
    }

    public ElectricHeatTypeModel(OperatingCondition ocHeating, OperatingCondition ocCooling)
    {
        this._ocHeating = ocHeating;
        this._ocCooling = ocCooling;
    }

    public HeatSizingMode HeatSizing
    {
        get { return _ocHeating.HeatSizing; }
        set
        {
            if (_ocHeating.HeatSizing != value)
            {
                // HeatRejection is stored as Capacity, and cooling then copies whatever heating
                // holds. For example, with heating at Capacity and value HeatRejection, the check
                // passes and both stay Capacity. HeatSizing is still notified.
                _ocHeating.HeatSizing = value == HeatSizingMode.HeatRejection ? HeatSizingMode.Capacity : value;
                _ocCooling.HeatSizing = _ocHeating.HeatSizing;
                OnPropertyChanged(nameof(HeatSizing));
            }
        }
    }

    public bool IsHeatPump
    {
        get => _isHeatPump;
        set => SetProperty(ref _isHeatPump, value);
    }

    public HeatingStagingOption HeatingStagingOption { get; set; }

    public void RefreshData(OperatingCondition ocHeating, OperatingCondition ocCooling)
    {
        this._ocHeating = ocHeating;
        this._ocCooling = ocCooling;
        OnPropertyChanged(nameof(HeatSizing));
        OnPropertyChanged(nameof(IsHeatPump));
    }
}
