/*
 * Exposes a water-temperature model's building flow, building pressure drop, fluid temperature,
 * fluid type, glycol percentage and flow as pass-through properties for binding, along with a list
 * of fluid types to choose from. The setters write to Model.Data. Notifications for these
 * properties come from UpdateViewModelProps, which runs when a new model is assigned.
 * FluidTypeData pairs each FluidType with the name shown for it.
 */
using System.Collections.ObjectModel;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Models.Components;
using QUANOTO.Ecat.Domain;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Unit.Services.Models;
using CommunityToolkit.Mvvm.Messaging;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Components;

public class ClWaterTempViewModel : ComponentViewModelBase
{
    #region Model Properties

    public ClWaterTempModel Model
    {
        get => _model as ClWaterTempModel;
        set
        {
            if (SetProperty(ref _model, value))
            {
                UpdateViewModelProps();
            }
        }
    }

    public double BuildingGpm
    {
        get => Model.Data.BuildingGpm;
        set
        {
            Model.Data.BuildingGpm = value;
        }
    }

    public double BuildingPd
    {
        get => Model.Data.BuildingPd;
        set
        {
            Model.Data.BuildingPd = value;
        }
    }

    public double FluidTemp
    {
        get => Model.Data.FluidTemp;
        set
        {
            Model.Data.FluidTemp = value;
        }
    }

    private FluidType _fluidType;
    public FluidType FluidType
    {
        // The backing field is resynced from the model on each read, so SetProperty in the setter
        // compares with the model's value as of the last read and writes through only on a change.
        get
        {
            _fluidType = Model.Data.FluidType;
            return _fluidType;
        }
        set
        {
            if (SetProperty(ref _fluidType, value))
            {
                Model.Data.FluidType = value;
            }
        }
    }

    public double GlycolPct
    {
        get => Model.Data.GlycolPct;
        set
        {
            Model.Data.GlycolPct = value;
        }
    }

    public double Gpm
    {
        get => Model.Data.Gpm;
        set
        {
            Model.Data.Gpm = value;
        }
    }

    /// <summary>
    /// The constructor fills it with two entries; an instance made with the parameterless
    /// constructor keeps it empty.
    /// </summary>
    private readonly ObservableCollection<FluidTypeData> _fluidTypeList = new();
    public ObservableCollection<FluidTypeData> FluidTypeList { get => _fluidTypeList; }

    private bool _showBuildingGpm;
    /// <summary>
    /// Only raises a change notification; it is not tied to the model.
    /// </summary>
    public bool ShowBuildingGpm
    {
        get => _showBuildingGpm;
        set
        {
            SetProperty(ref _showBuildingGpm, value);
        }
    }

    #endregion Model Properties

    #region Constructors

    public ClWaterTempViewModel() { }

    public ClWaterTempViewModel(ClWaterTempModel model, UnitBase unit) : base(unit)
    {
        // Model is assigned first, which raises the property notifications through
        // UpdateViewModelProps before the list is filled.
        Model = model;
        FluidTypeList.Add(new FluidTypeData(FluidType.Water, "Water"));
        FluidTypeList.Add(new FluidTypeData(FluidType.PropyleneGlycol_Water, "Propylene Glycol"));
    }

    #endregion Constructors

    #region Public Methods

    /// <summary>
    /// With no option, notifies all six model-backed properties; a non-null option is ignored.
    /// </summary>
    public override void UpdateViewModelProps(FeatureOption option = null, FeatureStringCategory cat = null)
    {
        if (option == null)
        {
            OnPropertyChanged(nameof(BuildingGpm));
            OnPropertyChanged(nameof(BuildingPd)); 
            OnPropertyChanged(nameof(FluidTemp));
            OnPropertyChanged(nameof(FluidType));
            OnPropertyChanged(nameof(GlycolPct));
            OnPropertyChanged(nameof(Gpm));
        }
    }

    #endregion Public Methods
}

/// <summary>
/// Item for FluidTypeList: the enum value to store and the text to show for it.
/// </summary>
public class FluidTypeData
{
    public FluidType FluidType { get; set; }
    public string Name { get; set; }

    public FluidTypeData(FluidType fluidType, string name)
    {
        FluidType = fluidType;
        Name = name;
    }
}
