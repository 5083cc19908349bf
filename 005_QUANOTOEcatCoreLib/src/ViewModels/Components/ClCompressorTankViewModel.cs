/*
 * Exposes a compressor tank model's loop temperature limits, external gallons and code as
 * pass-through properties for binding. The setters write to Model.Data without raising change
 * notifications. UpdateViewModelProps raises them instead, and it runs whenever a different model
 * is assigned.
 */
using QUANOTO.Ecat.Domain;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Models.Components;
using QUANOTO.FeatureStrings;
using QUANOTO.Unit.Services.Models;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Components;

public class ClCompressorTankViewModel : ComponentViewModelBase
{
    #region Model Properties

    public ClCompressorTankModel Model
    {
        get => _model as ClCompressorTankModel;
        set
        {
            // The refresh runs only when SetProperty reports a change, so assigning the same model
            // again raises no property notifications.
            if(SetProperty(ref _model, value))
            {
                UpdateViewModelProps();
            }
        }
    }

    public double MinLoopTemp
    {
        get => Model.Data.MinLoopTemp;
        set
        {
            Model.Data.MinLoopTemp = value;
        }
    }

    public double MaxLoopTemp
    {
        get => Model.Data.MaxLoopTemp;
        set
        {
            Model.Data.MaxLoopTemp = value;
        }
    }

    public double ExternalGal
    {
        get => Model.Data.ExternalGal;
        set
        {
            Model.Data.ExternalGal = value;
        }
    }

    public string Code
    {
        get => Model.Data.Code;
        set
        {
            Model.Data.Code = value;
        }
    }

    #endregion Model Properties

    #region Constructors

    public ClCompressorTankViewModel() { }

    public ClCompressorTankViewModel(ClCompressorTankModel model, UnitBase unit) : base(unit)
    {
        Model = model;
    }

    #endregion Constructors

    #region Public Methods

    /// <summary>
    /// With no option, notifies MinLoopTemp, MaxLoopTemp and ExternalGal; Code is not included. A
    /// non-null option is ignored.
    /// </summary>
    public override void UpdateViewModelProps(FeatureOption option = null, FeatureStringCategory cat = null)
    {
        if(option == null)
        {
            OnPropertyChanged(nameof(MinLoopTemp));
            OnPropertyChanged(nameof(MaxLoopTemp));
            OnPropertyChanged(nameof(ExternalGal));
        }
    }

    #endregion Public Methods

}
