using QUANOTO.Ecat.CoreLib.ViewModels.Components;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using CommunityToolkit.Mvvm.ComponentModel;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Ecat.CoreLib.Models.Components;

/// <summary>
/// Return air bypass percent, shown in the Return Air group at order 16.
/// </summary>
public class RABypassPercentModel : ComponentModel
{
    public RABypassPercentTypeModel Data { get; set; }

    public RABypassPercentModel(RABypassPercentTypeModel data) : base("Bypass Percent", "Return Air", 16, typeof(RABypassPercentViewModel))
    {
        Data = data ?? new RABypassPercentTypeModel();
    }

    public override void Refresh(List<OperatingCondition> oc)
    {
        // Both the cooling and heating conditions are repointed so the bypass percent stays in step.
        Data?.RefreshData(oc.First(c => c.OperatingMode == UnitOperationMode.Cooling),
            oc.First(c => c.OperatingMode == UnitOperationMode.Heating));
    }
}

//Raw type model for our data, validators will need to be able to set text to errors, cannot have default values
public class RABypassPercentTypeModel : ObservableObject
{
    private OperatingCondition _ocCooling;
    private OperatingCondition _ocHeating;

    public double BypassPercent
    {
        get => _ocCooling.ReturnAirBypassPercent;
        set
        {
            //kind of hacky, value is calculated twice causing issues without this
            if (_ocCooling.ReturnAirBypassPercent != value)
            {
                _ocCooling.ReturnAirBypassPercent = value;
                _ocHeating.ReturnAirBypassPercent = value;
            }
        }
    }

    public RABypassPercentTypeModel()
    {

    }

    public RABypassPercentTypeModel(OperatingCondition ocCooling, OperatingCondition ocHeating)
    {
        _ocCooling = ocCooling;
        _ocHeating = ocHeating;
    }

    /// <summary>
    /// Repoints reads and writes at the new cooling and heating conditions and re-announces BypassPercent.
    /// </summary>
    public void RefreshData(OperatingCondition ocCooling, OperatingCondition ocHeating)
    {
        _ocCooling = ocCooling;
        _ocHeating = ocHeating;
        OnPropertyChanged(nameof(BypassPercent));
    }
}
