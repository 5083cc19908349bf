/*
 * Holds a water source heat pump's heating inputs (airflow, fluid temperature, flow rate and a
 * heating flag) next to shared water temperature settings, and raises change notifications through
 * SetProperty.
 */
using QUANOTO.Platform.Domain;
using CommunityToolkit.Mvvm.ComponentModel;
using System.Runtime.CompilerServices;

namespace QUANOTO.Unit.Services.Models.Components;

public class WaterSourceHeatPumpTypeModel : ObservableObject {
    /// <summary>
    /// This is a plain auto-property, so replacing the settings object raises no PropertyChanged,
    /// unlike the values below.
    /// </summary>
    public WaterTemperatureManagement WaterTemperatureManagement { get; set; }

    private double _heatCfm;
    public double HeatCfm { 
        get => _heatCfm; 
        set => SetProperty(ref _heatCfm, value); 
    }

    private double _heatFluidTemp;
    public double HeatFluidTemp { 
        get => _heatFluidTemp; 
        set => SetProperty(ref _heatFluidTemp, value); 
    }

    private double _heatGpm;
    public double HeatGpm { 
        get => _heatGpm; 
        set => SetProperty(ref _heatGpm, value); 
    }

    private bool _isHeat;
    public bool IsHeat {  
        get => _isHeat; 
        set => SetProperty(ref _isHeat, value); 
    }

    public WaterSourceHeatPumpTypeModel() {
        WaterTemperatureManagement = new WaterTemperatureManagement();

        HeatCfm = 0;
        HeatFluidTemp = 0;
        HeatGpm = 0;
        IsHeat = false;
    }
    /// <summary>
    /// The settings object is stored by reference, so models built from the same instance share it,
    /// and a null argument is kept as null.
    /// </summary>
    public WaterSourceHeatPumpTypeModel(WaterTemperatureManagement wtm, double heatCfm = 0, double heatFT = 0, double heatGPM = 0, bool isheat = false) {
        WaterTemperatureManagement = wtm;
        HeatCfm = heatCfm;
        HeatFluidTemp = heatFT;
        HeatGpm = heatGPM;
        IsHeat = isheat;
    }
}
