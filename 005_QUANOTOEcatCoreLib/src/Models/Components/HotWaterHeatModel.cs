/*
 * Binds the hot-water heating coil's fluid settings to a view by reading and writing the coil
 * fluid stream point of the heating operating condition. On Refresh the model picks the first
 * Heating entry, and HotWaterHeatTypeModel repoints at it and raises changes for all four values.
 * Nothing is copied: edits land directly on the shared condition.
 */
using QUANOTO.Ecat.CoreLib.ViewModels.Components;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using CommunityToolkit.Mvvm.ComponentModel;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Ecat.CoreLib.Models.Components;

public class HotWaterHeatModel : ComponentModel
{
    public HotWaterHeatTypeModel Data { get; set; }

    public HotWaterHeatModel(HotWaterHeatTypeModel data) : base("Hot Water Heat", "Heating", 11, typeof(HotWaterHeatViewModel))
    {
        Data = data ?? new HotWaterHeatTypeModel();
    }

    public override void Refresh(List<OperatingCondition> oc)
    {
        // The list must contain a Heating entry, or First throws InvalidOperationException.
        Data?.RefreshData(oc.First(c => c.OperatingMode == UnitOperationMode.Heating));
    }
}

//Raw type model for our data, validators will need to be able to set text to errors, cannot have default values
public class HotWaterHeatTypeModel : ObservableObject
{
    private OperatingCondition _ocHeating;

    /// <summary>
    /// Every getter and setter walks HotWaterCoilFluidStreamPoint.FluidPoint, so the condition and
    /// that chain must be set before use. Setters raise no change event; only RefreshData does.
    /// </summary>
    public double GlycolPercent
    {
        get => _ocHeating.HotWaterCoilFluidStreamPoint.FluidPoint.VolumetricConcentration;
        set => _ocHeating.HotWaterCoilFluidStreamPoint.FluidPoint.VolumetricConcentration = value;
    }

    public double FluidTemp
    {
        get => _ocHeating.HotWaterCoilFluidStreamPoint.FluidPoint.Temperature;
        set => _ocHeating.HotWaterCoilFluidStreamPoint.FluidPoint.Temperature = value;
    }

    public FluidType FluidType
    {
        get => _ocHeating.HotWaterCoilFluidStreamPoint.FluidPoint.FluidType;
        set => _ocHeating.HotWaterCoilFluidStreamPoint.FluidPoint.FluidType = value;
    }

    public double Gpm
    {
        get => _ocHeating.HotWaterCoilFluidStreamPoint.VolumetricFlowRate;
        set => _ocHeating.HotWaterCoilFluidStreamPoint.VolumetricFlowRate = value;
    }

    public HotWaterHeatTypeModel()
    {

    }

    public HotWaterHeatTypeModel(OperatingCondition ocHeating)
    {
        _ocHeating = ocHeating;
    }

    public void RefreshData(OperatingCondition ocHeating)
    {
        _ocHeating = ocHeating;
        OnPropertyChanged(nameof(GlycolPercent));
        OnPropertyChanged(nameof(FluidTemp));
        OnPropertyChanged(nameof(FluidType));
        OnPropertyChanged(nameof(Gpm));
    }
}
