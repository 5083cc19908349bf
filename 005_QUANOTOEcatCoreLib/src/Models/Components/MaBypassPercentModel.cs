using QUANOTO.Ecat.CoreLib.ViewModels.Components;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using CommunityToolkit.Mvvm.ComponentModel;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Ecat.CoreLib.Models.Components;

/// <summary>
/// Mixed air bypass percent lives on the cooling condition; display order is 13 in the Mixed Air
/// group.
/// </summary>
public class MABypassPercentModel : ComponentModel
{
    public MABypassPercentTypeModel Data { get; set; }

    public MABypassPercentModel(MABypassPercentTypeModel data) : base("Bypass Percent", "Mixed Air", 13, typeof(MABypassPercentViewModel))
    {
        Data = data ?? new MABypassPercentTypeModel();
    }

    //need to use refresh to set data from foundationmodel since data was serialized and any set value is lost on refresh
    public override void Refresh(List<OperatingCondition> oc)
    {
        // First throws if no cooling condition exists.
        Data?.RefreshData(oc.First(c => c.OperatingMode == UnitOperationMode.Cooling));
    }
}
//Raw type model for our data, validators will need to be able to set text to errors, cannot have default values
public class MABypassPercentTypeModel : ObservableObject
{
    private OperatingCondition _ocCooling;
    private OperatingCondition _ocHeating;

    public double BypassPercent
    {
        get => _ocCooling.MixedAirBypassPercent;
        set
        {
            //kind of hacky, value is calculated twice causing issues without this
            if (_ocCooling.MixedAirBypassPercent != value)
            {
                _ocCooling.MixedAirBypassPercent = value;
            }
        }
    }

    public MABypassPercentTypeModel()
    {
    }

    public MABypassPercentTypeModel(OperatingCondition ocCooling, OperatingCondition ocHeating)
    {
        _ocCooling = ocCooling;
        _ocHeating = ocHeating;
    }

    /// <summary>
    /// Only the cooling reference is replaced, because BypassPercent reads and writes the cooling
    /// condition alone.
    /// </summary>
    public void RefreshData(OperatingCondition ocCooling)
    {
        _ocCooling = ocCooling;
        OnPropertyChanged(nameof(BypassPercent));
    }
}
