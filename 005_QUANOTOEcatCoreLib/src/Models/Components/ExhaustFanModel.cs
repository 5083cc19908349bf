/*
 * Exposes the exhaust-fan sizing option of the cooling operating condition to its view. On Refresh
 * the model finds the cooling entry, and ExhaustFanTypeModel repoints Sizing at it and then raises
 * a change so bindings reread the new condition.
 */
using QUANOTO.Ecat.CoreLib.ViewModels.Components;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using CommunityToolkit.Mvvm.ComponentModel;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Ecat.CoreLib.Models.Components;

public class ExhaustFanModel : ComponentModel
{
    public ExhaustFanTypeModel Data { get; set; }

    public ExhaustFanModel(ExhaustFanTypeModel data) : base("Exhaust Fan", "Other", 8, typeof(ExhaustFanViewModel))
    {
        Data = data ??  new ExhaustFanTypeModel();
    }

    public override void Refresh(List<OperatingCondition> oc)
    {
        // Throws InvalidOperationException when the list holds no Cooling entry; with several, the
        // first is used.
        Data?.RefreshData(oc.First(c => c.OperatingMode == UnitOperationMode.Cooling));
    }
}

//Raw type model for our data, validators will need to be able to set text to errors, cannot have default values
public class ExhaustFanTypeModel : ObservableObject
{
    private OperatingCondition _ocCooling;

    public ExhaustFanSizingTypeEnum Sizing
    {
        // Sizing must not be read before a condition is supplied through the constructor or
        // RefreshData.
        get => _ocCooling.ExhaustFanSizingOption;
        set => _ocCooling.ExhaustFanSizingOption = value;
    }

    public ExhaustFanTypeModel()
    {

    }

    public ExhaustFanTypeModel(OperatingCondition ocCooling)
    {
        _ocCooling = ocCooling;
    }

    public void RefreshData(OperatingCondition ocCooling)
    {
        _ocCooling = ocCooling;
        OnPropertyChanged(nameof(Sizing));
    }
}
