/*
 * Holds a fluid loop's glycol percentage, temperature, fluid type and flow rate for the
 * water-based component models, and limits glycol to the range 0 through 100 inclusive.
 */
using QUANOTO.Platform.Domain.Enum;
using CommunityToolkit.Mvvm.ComponentModel;
using System;

namespace QUANOTO.Unit.Services.Models.Components;

public class WaterTemperatureManagement : ObservableObject {

    /// <summary>
    /// Computed from the field on each read, so 30 gives true and 0 gives false; SetProperty
    /// notifies only GlycolPercent and never IsGlycol.
    /// </summary>
    public bool IsGlycol => _glycolPercent > 0;

    private double _glycolPercent;
    public double GlycolPercent {
        get => _glycolPercent;
        set {
            // The range check runs before the value is stored, so an out-of-range value is never kept.
            if (value < 0 || value > 100) {
                throw new ArgumentOutOfRangeException("Glycol percentage must be a value from 0 to 100");
            }
            SetProperty(ref _glycolPercent, value);
        }
    }

    private double _fluidTemp;
    public double FluidTemp { 
        get => _fluidTemp; 
        set => SetProperty(ref _fluidTemp, value); 
    }

    private FluidType _fluidType;
    public FluidType FluidType { 
        get => _fluidType; 
        set => SetProperty(ref _fluidType, value); 
    }

    private double _gpm;
    public double Gpm { 
        get => _gpm; 
        set => SetProperty(ref _gpm, value); 
    }

    public WaterTemperatureManagement() {
    }

    /// <summary>
    /// A call with no arguments binds to the parameterless constructor instead, which leaves
    /// FluidType at its zero value rather than Ethlyene; glycolPercent goes through the range
    /// check, so passing 120 throws.
    /// </summary>
    public WaterTemperatureManagement(double glycolPercent = 0, double fluidTemp = 0, double gpm = 0, FluidType fluidtype = FluidType.Ethlyene) {
        GlycolPercent = glycolPercent;
        FluidTemp = fluidTemp;
        Gpm = gpm;
        FluidType = fluidtype;
    }
}
