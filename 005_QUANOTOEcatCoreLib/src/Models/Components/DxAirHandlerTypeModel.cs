/*
 * Binds the saturated suction evaporator temperature of the cooling condition as Suction, writing
 * through to that shared object. RefreshData replaces the condition and notifies Suction.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Ecat.CoreLib.Models.Components;

public class DxAirHandlerTypeModel : ObservableObject
{
    private OperatingCondition _ocCooling;

    public DxAirHandlerTypeModel()
    {
    }

    public DxAirHandlerTypeModel(OperatingCondition ocCooling)
    {
        this._ocCooling = ocCooling;
    }

    public double Suction
    {
        get { return _ocCooling.SaturatedSuctionEvaporatorTemperature; }
        // Skips equal values and raises no notification. A NaN value always writes, since NaN !=
        // NaN is true.
        set { if (_ocCooling.SaturatedSuctionEvaporatorTemperature != value) { _ocCooling.SaturatedSuctionEvaporatorTemperature = value; } }
    }

    public void RefreshData(OperatingCondition ocCooling)
    {
        this._ocCooling = ocCooling;
        OnPropertyChanged(nameof(Suction));
    }
}
