/*
 * Exposes a temperature component's data (CFM values, bulb models, bypass, display flags) as
 * bindable properties that read and write TemperatureModel.Data directly. The property setters
 * raise no change notifications. Instead, the view is refreshed in one batch when
 * UpdateViewModelProps runs with no option, which the Model setter triggers whenever a different
 * model is assigned.
 */
using QUANOTO.Domain;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Models.Components;
using QUANOTO.FeatureStrings;
using QUANOTO.Unit.Services.Models;
using Serilog;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Components;

public class TemperatureViewModel : ComponentViewModelBase
{
    #region Constructors

    public TemperatureViewModel()
    { }

    /// <summary>
    /// Assigning through the Model setter raises change notifications for every data property via
    /// UpdateViewModelProps.
    /// </summary>
    public TemperatureViewModel(TemperatureModel model, UnitBase unit) : base(unit)
    {
        Model = model;
    }

    #endregion

    #region Properties

    #region Model Data Properties

    /// <summary>
    /// Like the other data properties, this writes straight to the model without notifying. Bound
    /// views see the change only after a full UpdateViewModelProps refresh.
    /// </summary>
    public bool CfmDisabled
    {
        get => Model.Data.CfmDisabled;
        set => Model.Data.CfmDisabled = value;
    }

    public bool CfmUiEnabled
    {
        get => Model.Data.CfmUiEnabled;
        set => Model.Data.CfmUiEnabled = value;
    }

    public bool OverrideMixedAirCfm
    {
        get => Model.Data.OverrideMixedAirCfm;
        set => Model.Data.OverrideMixedAirCfm = value;
    }

    public bool HideCooling
    {
        get => Model.Data.HideCooling;
        set => Model.Data.HideCooling = value;
    }

    public string Name
    {
        get => Model.Data.Name;
        set => Model.Data.Name = value;
    }

    public bool IsGPM
    {
        get => Model.Data.IsGPM;
        set => Model.Data.IsGPM = value;
    }

    public double CoolingCFM
    {
        get => Model.Data.CoolingCFM;
        set => Model.Data.CoolingCFM = value;
    }

    public BulbTypeModel CoolingBulbs
    {
        get => Model.Data.CoolingBulbs;
        set => Model.Data.CoolingBulbs = value;
    }

    /// <summary>
    /// Maps to Model.Data.HeatingCFM.
    /// </summary>
    public double HeatingingCFM
    {
        get => Model.Data.HeatingCFM;
        set => Model.Data.HeatingCFM = value;
    }

    public BulbTypeModel HeatingBulbs
    {
        get => Model.Data.HeatingBulbs;
        set => Model.Data.HeatingBulbs = value;
    }

    public bool HasBypass
    {
        get => Model.Data.HasBypass;
        set => Model.Data.HasBypass = value;
    }

    public double BypassCfmPercent
    {
        get => Model.Data.BypassCfmPercent;
        set => Model.Data.BypassCfmPercent = value;
    }
    #endregion

    #region Covienience Properties for binding
    /// <summary>
    /// Hides the base Model and reads as null when _model is not a TemperatureModel. The refresh
    /// runs only when the reference actually changes.
    /// </summary>
    public new TemperatureModel Model 
    {
        get => _model as TemperatureModel;
        set
        {
            if (SetProperty(ref _model, value))
            {
                UpdateViewModelProps();
            }
        }
    }
    #endregion

    #endregion

    #region Member Functions

    /// <summary>
    /// Acts only for a null option, which refreshes every bound property. Any non-null option is
    /// ignored.
    /// </summary>
    public override void UpdateViewModelProps(FeatureOption option = null, FeatureStringCategory cat = null)
    {
        if (option == null)
        {
            OnPropertyChanged(nameof(IsGPM));
            // "Cfm" is not a property of this class, so this notification updates nothing in this
            // class. CoolingCFM and HeatingingCFM are notified separately.
            OnPropertyChanged("Cfm");
            OnPropertyChanged(nameof(CoolingCFM));
            OnPropertyChanged(nameof(HeatingingCFM));
            OnPropertyChanged(nameof(CfmUiEnabled));
            OnPropertyChanged(nameof(HasBypass));
            OnPropertyChanged(nameof(BypassCfmPercent));
            OnPropertyChanged(nameof(Name));
            OnPropertyChanged(nameof(CoolingBulbs));
            OnPropertyChanged(nameof(HeatingBulbs));
            OnPropertyChanged(nameof(CfmDisabled));
            OnPropertyChanged(nameof(OverrideMixedAirCfm));
            OnPropertyChanged(nameof(HideCooling));
        }
    }

    #endregion
}
