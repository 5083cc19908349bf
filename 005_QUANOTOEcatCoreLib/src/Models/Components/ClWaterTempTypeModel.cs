/*
 * Binds six chiller values of the cooling condition. Building flow and head are fields on the
 * condition itself. Temperature, fluid type, glycol concentration and flow belong to its chiller
 * fluid stream point. Every property passes straight through with no backing field, so reads
 * reflect the current condition and writes modify it in place. Setters raise nothing; RefreshData
 * replaces the condition and notifies all six.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Ecat.CoreLib.Models.Components;

public class ClWaterTempTypeModel : ObservableObject
{
    /// <summary>
    /// Null until the constructor or RefreshData supplies a condition. Any property access before
    /// then throws NullReferenceException.
    /// </summary>
    private OperatingCondition _ocCooling;

    public ClWaterTempTypeModel()
    {
    }

    public ClWaterTempTypeModel(OperatingCondition oc)
    {
        this._ocCooling = oc;
    }

    /// <summary>
    /// BuildingGpm is the building-side flow on the condition. Gpm below is the flow of the chiller
    /// fluid stream point, a separate value on the same condition.
    /// </summary>
    public double BuildingGpm
    {
        get { return _ocCooling.ChillerBuildingFlowRate_gpm; }
        set
        {
            _ocCooling.ChillerBuildingFlowRate_gpm = value;
        }
    }

    public double BuildingPd
    {
        get { return _ocCooling.ChillerBuildingHead_ft; }
        set
        {
            _ocCooling.ChillerBuildingHead_ft = value;
        }
    }
    
    public double FluidTemp
    {
        get { return _ocCooling.ChillerFluidStreamPoint.FluidPoint.Temperature; }
        set
        {
            _ocCooling.ChillerFluidStreamPoint.FluidPoint.Temperature = value;
        }
    }
    
    public FluidType FluidType
    {
        get { return _ocCooling.ChillerFluidStreamPoint.FluidPoint.FluidType; }
        set
        {
            _ocCooling.ChillerFluidStreamPoint.FluidPoint.FluidType = value;
        }
    }

    public double GlycolPct
    {
        get { return _ocCooling.ChillerFluidStreamPoint.FluidPoint.VolumetricConcentration; }
        set
        {
            _ocCooling.ChillerFluidStreamPoint.FluidPoint.VolumetricConcentration = value;
        }
    }

    public double Gpm
    {
        get { return _ocCooling.ChillerFluidStreamPoint.VolumetricFlowRate; }
        set
        {
            _ocCooling.ChillerFluidStreamPoint.VolumetricFlowRate = value;
        }
    }

    /// <summary>
    /// Call this after replacing or recalculating the condition, so bound views reread all six
    /// values.
    /// </summary>
    public void RefreshData(OperatingCondition oc)
    {
        this._ocCooling = oc;
        OnPropertyChanged(nameof(BuildingGpm));
        OnPropertyChanged(nameof(BuildingPd));
        OnPropertyChanged(nameof(GlycolPct));
        OnPropertyChanged(nameof(Gpm));
        OnPropertyChanged(nameof(FluidTemp));
        OnPropertyChanged(nameof(FluidType));
    }
}
