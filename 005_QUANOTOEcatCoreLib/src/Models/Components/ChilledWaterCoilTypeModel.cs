/*
 * Exposes the chilled-water coil fluid stream of the cooling operating condition as four bindable
 * properties. The class keeps no values of its own: every getter reads from, and every setter
 * writes into, the condition object it holds, so edits change that shared object in place.
 * RefreshData swaps in a new condition and notifies all four properties.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Ecat.CoreLib.Models.Components;

public class ChilledWaterCoilTypeModel : ObservableObject
{
    /// <summary>
    /// Left null by the parameterless constructor. Any property access then throws
    /// NullReferenceException until RefreshData supplies a condition.
    /// </summary>
    private OperatingCondition _ocCooling;

    public ChilledWaterCoilTypeModel()
    {
    }

    public ChilledWaterCoilTypeModel(OperatingCondition ocCooling)
    {
        this._ocCooling = ocCooling;
    }

    public double GlycolPercent
    {
        get { return _ocCooling.ChilledWaterCoilFluidStreamPoint.FluidPoint.VolumetricConcentration; }
        // None of the setters raise PropertyChanged. Bound views see a write only after
        // RefreshData runs.
        set
        {
            _ocCooling.ChilledWaterCoilFluidStreamPoint.FluidPoint.VolumetricConcentration = value;
        }
    }

    public double FluidTemp
    {
        get { return _ocCooling.ChilledWaterCoilFluidStreamPoint.FluidPoint.Temperature; }
        set
        {
            _ocCooling.ChilledWaterCoilFluidStreamPoint.FluidPoint.Temperature = value;
        }
    }

    public FluidType FluidType
    {
        get { return _ocCooling.ChilledWaterCoilFluidStreamPoint.FluidPoint.FluidType; }
        set
        {
            _ocCooling.ChilledWaterCoilFluidStreamPoint.FluidPoint.FluidType = value;
        }
    }

    public double Gpm
    {
        get { return _ocCooling.ChilledWaterCoilFluidStreamPoint.VolumetricFlowRate; }
        set
        {
            _ocCooling.ChilledWaterCoilFluidStreamPoint.VolumetricFlowRate = value;
        }
    }

    public void RefreshData(OperatingCondition ocCooling)
    {
        this._ocCooling = ocCooling;
        OnPropertyChanged(nameof(GlycolPercent));
        OnPropertyChanged(nameof(FluidTemp));
        OnPropertyChanged(nameof(FluidType));
        OnPropertyChanged(nameof(Gpm));
    }
}
