/*
 * Lets the gas-heat view edit heat sizing and the desired leaving temperatures held in both the
 * heating and cooling operating conditions. On Refresh, GasHeatModel passes the first Heating and
 * first Cooling entries, and GasHeatTypeModel repoints at them and re-announces every bound value.
 * Heat sizing is kept equal in both conditions, while each leaving temperature belongs to one.
 * IsHeat alone lives on this object.
 */
using QUANOTO.Ecat.CoreLib.ViewModels.Components;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using CommunityToolkit.Mvvm.ComponentModel;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Ecat.CoreLib.Models.Components;

public class GasHeatModel : ComponentModel
{
    public GasHeatTypeModel Data { get; set; }

    public GasHeatModel(GasHeatTypeModel data) : base("Gas Heat", "Heating", 9, typeof(GasHeatViewModel))
    {
        // No default is made here, so Data can stay null, in which case Refresh does nothing.
        Data = data;
    }

    public override void Refresh(List<OperatingCondition> oc)
    {
        Data?.RefreshData(oc.First(c => c.OperatingMode == UnitOperationMode.Heating), oc.First(c => c.OperatingMode == UnitOperationMode.Cooling));
    }
}

//Raw type model for our data
public class GasHeatTypeModel : ObservableObject
{
    private OperatingCondition _ocHeating;
    private OperatingCondition _ocCooling;
    private bool _isHeat;

    public HeatSizingMode HeatSizing
    {
        get => _ocHeating.HeatSizing;
        set
        {
            if (_ocHeating.HeatSizing != value)
            {
                // Cfm is never stored: it is replaced by EnteringAirTemperature and then copied to
                // the cooling condition. For example, with EnteringAirTemperature stored, setting
                // Cfm passes the guard because Cfm differs. It then stores EnteringAirTemperature
                // again and still raises the change, so the view shows EnteringAirTemperature.
                _ocHeating.HeatSizing = value == HeatSizingMode.Cfm ? HeatSizingMode.EnteringAirTemperature : value;
                _ocCooling.HeatSizing = _ocHeating.HeatSizing;
                OnPropertyChanged(nameof(HeatSizing));
            }
        }
    }

    public double LADb
    {
        get => _ocHeating.HeatDesiredTemperature;
        set
        {
            if (_ocHeating.HeatDesiredTemperature != value)
            {
                _ocHeating.HeatDesiredTemperature = value;
                OnPropertyChanged(nameof(LADb));
            }
        }
    }

    public double LADbCooling
    {
        get => _ocCooling.HeatDesiredTemperature;
        set
        {
            if (_ocCooling.HeatDesiredTemperature != value)
            {
                _ocCooling.HeatDesiredTemperature = value;
                OnPropertyChanged(nameof(LADbCooling));
            }
        }
    }

    public bool IsHeat
    {
        get => _isHeat;
        set => SetProperty(ref _isHeat, value);
    }

    public HeatingStagingOption HeatingStagingOption { get; set; }

    public GasHeatTypeModel()
    {

    }

    public GasHeatTypeModel(OperatingCondition ocHeating, OperatingCondition ocCooling)
    {
        _ocHeating = ocHeating;
        _ocCooling = ocCooling;
    }

    public void RefreshData(OperatingCondition ocHeating, OperatingCondition ocCooling)
    {
        _ocHeating = ocHeating;
        _ocCooling = ocCooling;
        OnPropertyChanged(nameof(HeatSizing));
        OnPropertyChanged(nameof(LADb));
        OnPropertyChanged(nameof(LADbCooling));
        OnPropertyChanged(nameof(IsHeat));
    }
}
