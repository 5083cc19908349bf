/*
 * Holds hand-entered heat-wheel selection values for its view. Unlike the condition-backed
 * component models, HeatWheelTypeModel stores every value in its own fields.
 * HeatWheelModel.Refresh ignores the operating conditions it receives and only asks the type model
 * to re-announce its properties.
 */
using QUANOTO.Ecat.CoreLib.ViewModels.Components;
using QUANOTO.Platform.Domain.Objects;
using CommunityToolkit.Mvvm.ComponentModel;
using System.Collections.Generic;

namespace QUANOTO.Ecat.CoreLib.Models.Components;

public class HeatWheelModel : ComponentModel
{
    public HeatWheelTypeModel Data { get; set; }

    public HeatWheelModel(HeatWheelTypeModel data) : base("Heat Wheel", "Heating", 10, typeof(HeatWheelViewModel))
    {
        Data = data ?? new HeatWheelTypeModel();
    }

    public override void Refresh(List<OperatingCondition> oc)
    {
        // The list argument is unused, so a null or empty list is fine here.
        Data?.RefreshData();
    }
}

//Raw type model for our data
public class HeatWheelTypeModel : ObservableObject
{
    private int _alt;
    private string _name;
    private int _qty;
    private string _vendor;
    private string _wheel;
    private string _size;
    private string _type;
    private string _exhaustFilter;
    private string _purge;

    /// <summary>
    /// Each setter goes through SetProperty, which stores the value and raises PropertyChanged only
    /// when it differs from the current one.
    /// </summary>
    public int Alt
    {
        get => _alt;
        set => SetProperty(ref _alt, value);
    }

    public string Name
    {
        get => _name;
        set => SetProperty(ref _name, value);
    }

    public int Qty
    {
        get => _qty;
        set => SetProperty(ref _qty, value);
    }

    public string Vendor
    {
        get => _vendor;
        set => SetProperty(ref _vendor, value);
    }

    public string Wheel
    {
        get => _wheel;
        set => SetProperty(ref _wheel, value);
    }

    public string Size
    {
        get => _size;
        set => SetProperty(ref _size, value);
    }

    public string Type
    {
        get => _type;
        set => SetProperty(ref _type, value);
    }

    public string ExhaustFilter
    {
        get => _exhaustFilter;
        set => SetProperty(ref _exhaustFilter, value);
    }

    public string Purge
    {
        get => _purge;
        set => SetProperty(ref _purge, value);
    }

    public HeatWheelTypeModel()
    {
    }

    /// <summary>
    /// Raises change events without changing any value, so bound views reread the fields. Purge is
    /// not in the list, so its bindings update only through its own setter.
    /// </summary>
    public void RefreshData()
    {
        OnPropertyChanged(nameof(Alt));
        OnPropertyChanged(nameof(Name));
        OnPropertyChanged(nameof(Qty));
        OnPropertyChanged(nameof(Vendor));
        OnPropertyChanged(nameof(Wheel));
        OnPropertyChanged(nameof(Size));
        OnPropertyChanged(nameof(Type));
        OnPropertyChanged(nameof(ExhaustFilter));
    }
}
