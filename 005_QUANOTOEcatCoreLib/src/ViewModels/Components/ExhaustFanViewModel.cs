/*
 * Maps a pair of radio-style flags onto the exhaust fan model's single sizing enum. Each getter
 * reads the enum directly. Each setter changes the model only when its flag becomes true, then
 * broadcasts `ConditionChangedMessage`. The private backing fields serve only `SetProperty`'s
 * change detection, and `UpdateViewModelProps` resyncs them from the model on a full refresh.
 */
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Models.Components;
using QUANOTO.FeatureStrings;
using CommunityToolkit.Mvvm.Messaging;
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Components;

public class ExhaustFanViewModel : ComponentViewModelBase
{
    /// <summary>
    /// These mirror the model only for change detection; the getters never read them.
    /// </summary>
    private bool _exCFM;
    private bool _raCFM;

    public ExhaustFanModel? Model
    {
        get => _model as ExhaustFanModel;
        set { if (SetProperty(ref _model, value)) UpdateViewModelProps(); }
    }
    
    public bool ExCFM
    {
        get => Model!.Data.Sizing == ExhaustFanSizingTypeEnum.OutdoorAir;
        // Setting false leaves the model untouched, because selecting the other flag is what
        // changes sizing; `SetProperty` raises notification for `ExCFM` alone.
        set { if (SetProperty(ref _exCFM, value) && _exCFM)
        {
            Model.Data.Sizing = ExhaustFanSizingTypeEnum.OutdoorAir;
            Messenger.Send(new ConditionChangedMessage(_model));
        }}
    }

    public bool RaCFM
    {
        get => Model!.Data.Sizing == ExhaustFanSizingTypeEnum.ReturnAir;
        set
        {
            // Same pattern as `ExCFM`, selecting `ReturnAir`.
            if (SetProperty(ref _raCFM, value) && _raCFM)
            {
                Model.Data.Sizing = ExhaustFanSizingTypeEnum.ReturnAir;
                Messenger.Send(new ConditionChangedMessage(_model));
            }
        }
    }

    public ExhaustFanViewModel()
    {
    }

    public ExhaustFanViewModel(ExhaustFanModel model, QUANOTO.Unit.Services.Models.UnitBase unit) : base(unit)
    {
        Model = model;
    }

    public override void UpdateViewModelProps(FeatureOption? option = null, FeatureStringCategory? cat = null)
    {
        if (option == null)
        {
            // Backing fields are synced from the model so the next change detection matches what
            // is shown; any sizing other than ReturnAir counts as ExCFM here.
            _raCFM = Model.Data.Sizing == ExhaustFanSizingTypeEnum.ReturnAir;
            _exCFM = !_raCFM;

            // Both flags are notified after the fields are synced, so the view rereads both from
            // the model.
            OnPropertyChanged("ExCFM");
            OnPropertyChanged("RaCFM");
        }
    }
}
