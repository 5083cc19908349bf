/*
 * Exposes the modulating reheat target and the auxiliary-heat sizing choice, both stored on the
 * cooling operating condition rather than the heating one. On Refresh, ModulatingReheatModel
 * selects the first Cooling entry, and ModulatingReheatTypeModel repoints at it and raises changes
 * for both values.
 */
using QUANOTO.Ecat.CoreLib.ViewModels.Components;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using CommunityToolkit.Mvvm.ComponentModel;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Ecat.CoreLib.Models.Components;

public class ModulatingReheatModel : ComponentModel
{
    public ModulatingReheatTypeModel Data { get; set; }

    public ModulatingReheatModel(ModulatingReheatTypeModel data) : base("Modulating Reheat", "Heating", 14, typeof(ModulatingReheatViewModel))
    {
        Data = data ?? new ModulatingReheatTypeModel();
    }

    public override void Refresh(List<OperatingCondition> oc)
    {
        // Throws InvalidOperationException when no Cooling entry exists.
        Data?.RefreshData(oc.First(c => c.OperatingMode == UnitOperationMode.Cooling));
    }
}

//Raw type model for our data, validators will need to be able to set text to errors, cannot have default values
public class ModulatingReheatTypeModel : ObservableObject
{
    private OperatingCondition _ocCooling;

    /// <summary>
    /// Setters write straight through and raise no event; only RefreshData notifies bindings. Both
    /// members need a condition supplied first.
    /// </summary>
    public double DesiredLeavingAirTemperature
    {
        get => _ocCooling.ReheatDesiredTemperature;
        set => _ocCooling.ReheatDesiredTemperature = value;
    }

    public bool SizeAuxiliaryHeatUsingReheat
    {
        get => _ocCooling.SizeAuxiliaryHeatUsingReheat;
        set => _ocCooling.SizeAuxiliaryHeatUsingReheat = value;
    }

    public ModulatingReheatTypeModel()
    {

    }

    public ModulatingReheatTypeModel(OperatingCondition ocCooling)
    {
        _ocCooling = ocCooling;
    }

    public void RefreshData(OperatingCondition ocCooling)
    {
        _ocCooling = ocCooling;
        OnPropertyChanged(nameof(DesiredLeavingAirTemperature));
        OnPropertyChanged(nameof(SizeAuxiliaryHeatUsingReheat));
    }
}
