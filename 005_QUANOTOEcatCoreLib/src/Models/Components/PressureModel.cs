/*
 * Lets a view edit the static-pressure allowances shared by the cooling and heating operating
 * conditions. On Refresh, PressureModel passes the first Cooling and first Heating entries, in
 * that order, and PressureTypeModel repoints at both and re-announces all four values. Each setter
 * writes both conditions, while every getter reads only the cooling one.
 */
using QUANOTO.Ecat.CoreLib.ViewModels.Components;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using CommunityToolkit.Mvvm.ComponentModel;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Ecat.CoreLib.Models.Components;

public class PressureModel : ComponentModel
{
    public PressureTypeModel Data { get; set; }

    public PressureModel(PressureTypeModel data) : base("Static Pressures", "Other", 15, typeof(PressureViewModel))
    {
        Data = data ?? new PressureTypeModel();
    }

    public override void Refresh(List<OperatingCondition> oc)
    {
        // Argument order matters, because RefreshData takes cooling first and heating second. If
        // either mode is missing, First throws InvalidOperationException.
        Data?.RefreshData(oc.First(c => c.OperatingMode == UnitOperationMode.Cooling), oc.First(c => c.OperatingMode == UnitOperationMode.Heating));
    }
}

//Raw type model for our data, validators will need to be able to set text to errors, cannot have default values
public class PressureTypeModel : ObservableObject
{
    private OperatingCondition _ocCooling;
    private OperatingCondition _ocHeating;

    //Values are set to both operating conditions so no need to distinguish cooling from heating here as only one value is used
    public double DirtyFiltSP
    {
        // If the two conditions already differ when loaded, the view shows the cooling value. For
        // example, with cooling at 0.5 and heating at 0.3, the view displays 0.5, and saving 0.5
        // brings heating to 0.5.
        get => _ocCooling.DirtyFilterAllowance;
        set
        {
            // Both conditions must be set, since each setter writes to both, and no change event
            // is raised here.
            _ocCooling.DirtyFilterAllowance = value;
            _ocHeating.DirtyFilterAllowance = value;
        }
    }
    public double RASP
    {
        get => _ocCooling.ESPReturn;
        set
        {
            _ocCooling.ESPReturn = value;
            _ocHeating.ESPReturn = value;
        }
    }
    public double SupplySP
    {
        get => _ocCooling.ESPSupply;
        set
        {
            _ocCooling.ESPSupply = value;
            _ocHeating.ESPSupply = value;
        }
    }
    public double VAVSP
    {
        get => _ocCooling.ESPMinVAVSystem;
        set
        {
            _ocCooling.ESPMinVAVSystem = value;
            _ocHeating.ESPMinVAVSystem = value;
        }
    }

    public PressureTypeModel()
    {
    }

    public PressureTypeModel(OperatingCondition ocCooling, OperatingCondition ocHeating)
    {
        _ocCooling = ocCooling;
        _ocHeating = ocHeating;
    }

    public void RefreshData(OperatingCondition ocCooling, OperatingCondition ocHeating)
    {
        _ocCooling = ocCooling;
        _ocHeating = ocHeating;
        OnPropertyChanged(nameof(DirtyFiltSP));
        OnPropertyChanged(nameof(RASP));
        OnPropertyChanged(nameof(SupplySP));
        OnPropertyChanged(nameof(VAVSP));
    }
}
