/*
 * Holds a waterside economizer's operating mode, Rows, Fpi and circuit type together with its
 * water temperature settings and performance data. The scalar properties notify through
 * SetProperty, while the settings object and PerformanceData are plain properties that raise no
 * notification.
 */
using QUANOTO.Ecat.Domain.Enums;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Platform.Domain;
using CommunityToolkit.Mvvm.ComponentModel;
using System.Collections.Generic;

namespace QUANOTO.Unit.Services.Models.Components;

public class WatersideEconomizerTypeModel : ObservableObject {
    public WaterTemperatureManagement WaterTemperatureManagement { get; set; }

    private WatersideEconomizerOperationMode _mode;
    public WatersideEconomizerOperationMode Mode { 
        get => _mode; 
        set => SetProperty(ref _mode, value); 
    }

    private int _rows;
    public int Rows { 
        get => _rows; 
        set => SetProperty(ref _rows, value); 
    }

    private int _fpi;
    public int Fpi { 
        get => _fpi; 
        set => SetProperty(ref _fpi, value); 
    }

    private CircuitType _circuitType;
    public CircuitType CircuitType { 
        get => _circuitType; 
        set => SetProperty(ref _circuitType, value); 
    }

    public IEnumerable<PerformanceData> PerformanceData { get; set; }

    /// <summary>
    /// Leaves PerformanceData null, while the other constructor sets it to an empty collection, so
    /// readers see either state depending on the constructor used.
    /// </summary>
    public WatersideEconomizerTypeModel() {
        WaterTemperatureManagement = new WaterTemperatureManagement();
    }
    /// <summary>
    /// The defaults give Constant mode, a Simplex circuit and 0 for Rows and Fpi, and the settings
    /// object is kept by reference.
    /// </summary>
    public WatersideEconomizerTypeModel(WaterTemperatureManagement wtm, WatersideEconomizerOperationMode mode = WatersideEconomizerOperationMode.Constant, int rows = 0, int fpi = 0, CircuitType circuitType = CircuitType.Simplex) {
        WaterTemperatureManagement = wtm;
        Mode = mode;
        CircuitType = circuitType;
        Fpi = fpi;
        Rows = rows;
        PerformanceData = [];
    }
}
