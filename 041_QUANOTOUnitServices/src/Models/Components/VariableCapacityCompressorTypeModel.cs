/*
 * Holds a variable-capacity compressor's modulation settings for cooling and for heating, each as
 * a default, current, maximum and minimum value, plus the unit those values are expressed in.
 * Every setter goes through ObservableObject.SetProperty, so a bound view gets PropertyChanged
 * only when a value actually changes. Values are stored as given, and nothing checks that the
 * current value lies between the minimum and the maximum.
 */
using QUANOTO.Platform.Domain.Enum;
using CommunityToolkit.Mvvm.ComponentModel;

namespace QUANOTO.Unit.Services.Models.Components;

public class VariableCapacityCompressorTypeModel : ObservableObject {

    private double _defaultModulationValueCooling;
    public double DefaultModulationValueCooling {
        get => _defaultModulationValueCooling; 
        set => SetProperty(ref _defaultModulationValueCooling, value); 
    }

    private double _modulationValueCooling;
    public double ModulationValueCooling { 
        get => _modulationValueCooling; 
        set => SetProperty(ref _modulationValueCooling, value); 
    }

    private double _maxModulationValueCooling;
    public double MaxModulationValueCooling { 
        get => _maxModulationValueCooling; 
        set => SetProperty(ref _maxModulationValueCooling, value); 
    }

    private double _minModulationValueCooling;
    public double MinModulationValueCooling { 
        get => _minModulationValueCooling; 
        set => SetProperty(ref _minModulationValueCooling, value); 
    }

    private double _defaultModulationValueHeating;
    public double DefaultModulationValueHeating {
        get => _defaultModulationValueHeating;
        set => SetProperty(ref _defaultModulationValueHeating, value);
    }

    private double _modulationValueHeating;
    public double ModulationValueHeating { 
        get => _modulationValueHeating; 
        set => SetProperty(ref _modulationValueHeating, value); 
    }

    private double _maxModulationValueHeating;
    public double MaxModulationValueHeating { 
        get => _maxModulationValueHeating; 
        set => SetProperty(ref _maxModulationValueHeating, value); 
    }

    private double _minModulationValueHeating;
    public double MinModulationValueHeating { 
        get => _minModulationValueHeating; 
        set => SetProperty(ref _minModulationValueHeating, value); 
    }

    private ModulationValueUnits _modulationValueUnits;
    public ModulationValueUnits ModulationValueUnit { 
        get => _modulationValueUnits; 
        set => SetProperty(ref _modulationValueUnits, value); 
    }

    /// <summary>
    /// Each assignment writes the value the field already holds, so SetProperty sees no change and
    /// raises no PropertyChanged; DefaultModulationValueCooling and DefaultModulationValueHeating
    /// are not assigned and stay at 0.
    /// </summary>
    public VariableCapacityCompressorTypeModel() {
        MaxModulationValueCooling = 0;
        MinModulationValueCooling = 0;
        ModulationValueCooling = 0;

        MaxModulationValueHeating = 0;
        MinModulationValueHeating = 0;
        ModulationValueHeating = 0;

        // default is the enum's zero value, which need not be Percent, the value the other
        // constructor uses by default.
        ModulationValueUnit = default;

    }
    /// <summary>
    /// Parameters come as default, current, max and min for each mode: cooling values (0, 50, 100,
    /// 20) store default 0, current 50, max 100 and min 20, and they raise notifications for max,
    /// min and current but not for the default, because 0 equals the field's starting value.
    /// </summary>
    public VariableCapacityCompressorTypeModel(double defaultModulationValueCooling, double modulationValueCooling, double maxModulationValueCooling, double minModulationValueCooling, double defaultModulationValueHeating, double modulationValueHeating, double maxModulationValueHeating, double minModulationValueHeating, ModulationValueUnits modulationValueUnit = ModulationValueUnits.Percent) {
        DefaultModulationValueCooling = defaultModulationValueCooling;
        MaxModulationValueCooling = maxModulationValueCooling;
        MinModulationValueCooling = minModulationValueCooling;
        ModulationValueCooling = modulationValueCooling;

        DefaultModulationValueHeating = defaultModulationValueHeating;
        MaxModulationValueHeating = maxModulationValueHeating;
        MinModulationValueHeating = minModulationValueHeating;
        ModulationValueHeating = modulationValueHeating;

        ModulationValueUnit = modulationValueUnit;
    }
}
