/*
 * Presents the cooling and heating fluid conditions of a water-source heat pump model for binding,
 * reading and writing straight through Model.Data rather than keeping copies. A setter that sees a
 * new value writes it to the model, broadcasts a ConditionChangedMessage carrying the model over
 * Messenger and, for most properties, raises PropertyChanged. Assigning a new Model re-announces
 * the numeric properties through UpdateViewModelProps. Model must be set before any property is
 * read, since every getter dereferences Model.Data.
 */
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Models.Components;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Unit.Services.Models;
using CommunityToolkit.Mvvm.Messaging;
using System;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Components;

public class WaterSourceHeatPumpComponentViewModel : ComponentViewModelBase
{
    #region Private Fields

    /// <summary>
    /// Copy of the glycol flag that the getter rewrites from Model.Data.FluidType on each read, so
    /// the setter's comparison sees the model's current state.
    /// </summary>
    private bool _isGlycol;
    #endregion

    #region Public Properties

    public WaterSourceHeatPumpModel Model
    {
        // The as cast yields null when _model holds another model type, after which every property
        // getter throws.
        get => _model as WaterSourceHeatPumpModel;
        set
        {
            // SetProperty returns true only when the reference changes, so reassigning the same
            // model skips the refresh.
            if (SetProperty(ref _model, value))
            {
                
                UpdateViewModelProps();
            }
        }
    }

    public double GlycolPct
    {

        get => Model.Data.GlycolPercent;
        set
        {
            if (Model.Data.GlycolPercent != value)
            {
                Model.Data.GlycolPercent = value;
                Messenger.Send(new ConditionChangedMessage(_model));
                OnPropertyChanged(nameof(GlycolPct));
            }
        }
    }

    public double FluidTemp
    {
        get => Model.Data.FluidTemp;
        set
        {
            if (Model.Data.FluidTemp != value)
            {
                Model.Data.FluidTemp = value;
                Messenger.Send(new ConditionChangedMessage(_model));
                OnPropertyChanged(nameof(FluidTemp));
            }
        }
    }

    public double GPM
    {
        // Reads are rounded to two decimals but the setter compares against the raw value: with
        // 12.3456 stored the view shows 12.35, and writing 12.35 back overwrites the stored flow
        // and sends a message.
        get => Math.Round( Model.Data.Gpm,2);
        set
        {
            if (Model.Data.Gpm != value)
            {
                Model.Data.Gpm = value;
                Messenger.Send(new ConditionChangedMessage(_model));
                OnPropertyChanged(nameof(GPM));
            }
        }
    }

    public bool IsGlycol
    {
        get => _isGlycol = (Model.Data.FluidType == FluidType.PropyleneGlycol_Water);
        set
        {
            // Only a real toggle reaches the model: true stores PropyleneGlycol_Water, false
            // stores Water. Any other fluid type already in the model reads as false.
            if (SetProperty(ref _isGlycol, value))
            {
                if (_isGlycol)
                {
                    Model.Data.FluidType = FluidType.PropyleneGlycol_Water;
                }
                else
                {
                    Model.Data.FluidType = FluidType.Water;
                }
                Messenger.Send(new ConditionChangedMessage(_model));
            }
        }
    }

    public double HeatCfm
    {
        get => Model.Data.HeatCfm;
        set
        {
            if (Model.Data.HeatCfm != value)
            {
                Model.Data.HeatCfm = value;
                Messenger.Send(new ConditionChangedMessage(_model));
            }
        }
    }
    public double HeatFluidTemp
    {
        get => Model.Data.HeatFluidTemp;
        set
        {
            if (Model.Data.HeatFluidTemp != value)
            {
                Model.Data.HeatFluidTemp = value;
                Messenger.Send(new ConditionChangedMessage(_model));
                OnPropertyChanged(nameof(HeatFluidTemp));
            }
        }
    }
    public double HeatGpm
    {
        get => Math.Round( Model.Data.HeatGpm,2);
        set
        {
            if (Model.Data.HeatGpm != value)
            {
                Model.Data.HeatGpm = value;
                Messenger.Send(new ConditionChangedMessage(_model));
                OnPropertyChanged(nameof(HeatGpm));
            }
        }
    }

    #endregion

    #region Constructors

    public WaterSourceHeatPumpComponentViewModel() { }

    public WaterSourceHeatPumpComponentViewModel(WaterSourceHeatPumpModel model, UnitBase unit) : base(unit)
    {
        // Goes through the Model setter, so the initial PropertyChanged refresh runs here.
        Model = model;
    }
    #endregion

    #region Public Methods
    /// <summary>
    /// Only the parameterless form acts, raising PropertyChanged for the six numeric properties so
    /// views reread Model.Data; calls carrying an option change nothing here.
    /// </summary>
    public override void UpdateViewModelProps(FeatureOption option = null, FeatureStringCategory cat = null)
    {
        // update only if null...intended to update all at one time
        if(option ==  null)
        {
            OnPropertyChanged(nameof(GlycolPct));
            OnPropertyChanged(nameof(FluidTemp));
            OnPropertyChanged(nameof(GPM));
            OnPropertyChanged(nameof(HeatCfm));
            OnPropertyChanged(nameof(HeatFluidTemp));
            OnPropertyChanged(nameof(HeatGpm));
        }
    }
    #endregion
}
