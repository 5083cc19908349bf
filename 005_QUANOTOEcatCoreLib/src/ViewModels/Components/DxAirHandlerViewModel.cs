/*
 * Binds the suction temperature of a DX air handler model. Writing it updates the model,
 * broadcasts `ConditionChangedMessage` and raises change notification. The `IDataErrorInfo`
 * indexer checks the value against the `SuctionTemperature` operating condition and broadcasts the
 * result.
 */
using System.ComponentModel;
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Models.Components;
using QUANOTO.FeatureStrings;
using CommunityToolkit.Mvvm.Messaging;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Ecat.CoreLib.ViewModels.Units;
using Serilog;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Components;

public class DxAirHandlerViewModel : ComponentViewModelBase, IDataErrorInfo
{
    public DxAirHandlerModel? Model
    {
        get => _model as DxAirHandlerModel;
        set { if (SetProperty(ref _model, value)) UpdateViewModelProps(); }
    }

    public double Suction
    {
        get => Model!.Data.Suction;
        set
        {
            // Equal values skip the model write, the message and the notification.
            if (Model!.Data.Suction != value)
            {
                Model.Data.Suction = value;
                Messenger.Send(new ConditionChangedMessage(_model));
                OnPropertyChanged("Suction");
            }
        }
    }

    public DxAirHandlerViewModel()
    {
    }

    public DxAirHandlerViewModel(DxAirHandlerModel model, QUANOTO.Unit.Services.Models.UnitBase unit) : base(unit)
    {
        Model = model;
    }


    public Result IsSuctionValid()
    {
        return ValidateOC(Suction, OperatingConditionName.SuctionTemperature);
    }

    public override void UpdateViewModelProps(FeatureOption? option = null, FeatureStringCategory? cat = null)
    {
        // Feature option changes are ignored; only a full refresh re-announces `Suction`.
        if (option == null)
            OnPropertyChanged("Suction");
    }

    public string this[string propName]
    {
        get
        {
            var message = string.Empty;
            Result? rv = null!;

            // Each lookup of `"Suction"` sends an `OCValidationMessage`, even when validation
            // passes, with an empty string returned in that case.
            if (propName == "Suction")
            {
                rv = IsSuctionValid();
                if (rv.IsError)
                    message = rv.Message;
            }

            if (rv != null)
            {
                rv.Data = propName;
                var validationMessage = new OCValidationMessage(rv);
                Messenger.Send(validationMessage);
            }

            return message;
        }
    }

    public string Error => string.Empty;
}
