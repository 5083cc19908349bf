/*
 * Binds the hot-water preheat coil's fluid settings and the preheat-sizing flag to a view through
 * the heating operating condition. HotWaterPreheatModel selects the first Heating entry on each
 * Refresh and passes it to HotWaterPreheatTypeModel. That type model reads and writes the preheat
 * coil stream point rather than the main hot-water coil's. All values live on the shared
 * condition, so the type model keeps no state beyond the reference.
 */
using QUANOTO.Ecat.CoreLib.ViewModels.Components;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using CommunityToolkit.Mvvm.ComponentModel;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Ecat.CoreLib.Models.Components;

public class HotWaterPreheatModel : ComponentModel
{
    public HotWaterPreheatTypeModel Data { get; set; }

    public HotWaterPreheatModel(HotWaterPreheatTypeModel data) : base("Hot Water Preheat", "Heating", 12, typeof(HotWaterPreheatViewModel))
    {
        Data = data ?? new HotWaterPreheatTypeModel();
    }

    public override void Refresh(List<OperatingCondition> oc)
    {
        // Throws InvalidOperationException if no Heating entry exists. Data is non-null after
        // construction unless it is later set to null.
        Data?.RefreshData(oc.First(c => c.OperatingMode == UnitOperationMode.Heating));
    }
}

//Raw type model for our data, validators will need to be able to set text to errors, cannot have default values
public class HotWaterPreheatTypeModel : ObservableObject
{
    private OperatingCondition _ocHeating;

    public double GlycolPercent
    {
        get => _ocHeating.HotWaterPreheatCoilFluidStreamPoint.FluidPoint.VolumetricConcentration;
        set => _ocHeating.HotWaterPreheatCoilFluidStreamPoint.FluidPoint.VolumetricConcentration = value;
    }

    public double FluidTemp
    {
        get => _ocHeating.HotWaterPreheatCoilFluidStreamPoint.FluidPoint.Temperature;
        set => _ocHeating.HotWaterPreheatCoilFluidStreamPoint.FluidPoint.Temperature = value;
    }

    public FluidType FluidType
    {
        get => _ocHeating.HotWaterPreheatCoilFluidStreamPoint.FluidPoint.FluidType;
        set => _ocHeating.HotWaterPreheatCoilFluidStreamPoint.FluidPoint.FluidType = value;
    }

    public double Gpm
    {
        get => _ocHeating.HotWaterPreheatCoilFluidStreamPoint.VolumetricFlowRate;
        set => _ocHeating.HotWaterPreheatCoilFluidStreamPoint.VolumetricFlowRate = value;
    }

    /// <summary>
    /// This is the same UsePreheatForMainHeatSizing flag that the electric and steam preheat models
    /// expose. Where they wrap one condition, a change here reads back through them, though they
    /// raise no event until their own refresh.
    /// </summary>
    public bool PreheatOn
    {
        get => _ocHeating.UsePreheatForMainHeatSizing;
        set => _ocHeating.UsePreheatForMainHeatSizing = value;
    }

    public HotWaterPreheatTypeModel()
    {

    }

    public HotWaterPreheatTypeModel(OperatingCondition ocHeating)
    {
        _ocHeating = ocHeating;
    }

    /// <summary>
    /// Swaps the heating condition and raises change events for the fluid, flow and preheat values.
    /// </summary>
    public void RefreshData(OperatingCondition ocHeating)
    {
        _ocHeating = ocHeating;
        OnPropertyChanged(nameof(GlycolPercent));
        OnPropertyChanged(nameof(FluidTemp));
        OnPropertyChanged(nameof(FluidType));
        OnPropertyChanged(nameof(Gpm));
        OnPropertyChanged(nameof(PreheatOn));
    }
}
