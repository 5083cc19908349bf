/*
 * Binds a direct-fired preheat model to the view. It exposes the desired preheat temperature:
 * writing it updates the model, broadcasts `ConditionChangedMessage` and raises change
 * notification. The `IDataErrorInfo` indexer validates that temperature and sends the result as
 * `OCValidationMessage`, and four performance rows are formatted from the report values. The
 * constructor assigns the model, which already triggers a property refresh through the setter,
 * then loads component data, logging any failure.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Models.Components;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using CommunityToolkit.Mvvm.Messaging;
using Serilog;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Components;

public class DirectFiredPreheatViewModel : PreheatStagingViewModelBase, IDataErrorInfo
{
    public DirectFiredPreheatModel? Model
    {
        get => _model as DirectFiredPreheatModel;
        // `UpdateViewModelProps` runs only when `SetProperty` sees a different reference.
        set { if (SetProperty(ref _model, value)) UpdateViewModelProps(); }
    }

    public double PreheatDesiredTemperature
    {
        get => Model!.Data.PreheatDesiredTemperature;
        set
        {
            // An unchanged value sends no message and raises no notification.
            if (Model!.Data.PreheatDesiredTemperature!= value)
            {
                Model.Data.PreheatDesiredTemperature = value;
                Messenger.Send(new ConditionChangedMessage(_model));
                OnPropertyChanged("PreheatDesiredTemperature");
            }
        }
    }

    public DirectFiredPreheatViewModel()
    {
    }

    public DirectFiredPreheatViewModel(DirectFiredPreheatModel model, QUANOTO.Unit.Services.Models.UnitBase unit) :
        base(unit, model.Data.GetType())
    {
        // The model must be set before `InitializeComponentData`, since the property getters
        // dereference it with `!`.
        Model = model;
        try
        {
            InitializeComponentData();
        }
        catch (Exception ex)
        {
            // A failure is logged and construction still completes; `IsInitializing` is cleared in
            // every case.
            Log.Error(ex, $"[{_className}]");
        }
        finally
        {
            IsInitializing = false;
        }
    }

    protected override List<PerformanceData> GetPerformanceData(PerformanceValues pv)
    {
        var data = new List<PerformanceData>(4);
        // `SetCount` makes `Count` 4 so the span covers four slots; any slot left unassigned would
        // stay null in the returned list.
        System.Runtime.InteropServices.CollectionsMarshal.SetCount(data, 4);
        var span = System.Runtime.InteropServices.CollectionsMarshal.AsSpan(data);

        // A null report value interpolates as empty text, leaving only the unit suffix, for
        // example `" MBH"`.
        span[0] = new PerformanceData { Name = "BTU Amount", Value = $"{pv.GetValue(ReportDictionaryDirectFirePreHeat.CapacityOutput_MBH)} MBH" };
        span[1] = new PerformanceData { Name = "BTU Used", Value = $"{pv.GetValue(ReportDictionaryDirectFirePreHeat.CapacityOperating)} MBH" };
        span[2] = new PerformanceData { Name = "Ent Air", Value = $"{pv.GetValue(ReportDictionaryDirectFirePreHeat.EnteringAirHxDryBulb_F)} °F" };
        span[3] = new PerformanceData { Name = "Lv Air", Value = $"{pv.GetValue(ReportDictionaryDirectFirePreHeat.LeavingAirUnitDryBulb_F)} °F" };

        return data;
    }

    public Result IsPreheatDesiredTemperatureValid()
    {
        // Validated against `OperatingConditionName.None` rather than a specific operating
        // condition.
        return ValidateOC(PreheatDesiredTemperature,
            OperatingConditionName.None);
    }

    public override void UpdateViewModelProps(FeatureOption? option = null, FeatureStringCategory? cat = null)
    {
        base.UpdateViewModelProps(option, cat);
        // Only a full refresh (null option) re-announces the temperature.
        if (option == null)
            OnPropertyChanged("PreheatDesiredTemperature");
    }

    public string this[string propName]
    {
        get
        {
            var message = string.Empty;
            Result? rv = null!;

            // Only this property name yields a result; any other name returns an empty message and
            // sends nothing.
            if (propName == "PreheatDesiredTemperature")
            {
                rv = IsPreheatDesiredTemperatureValid();
                if (rv.IsError)
                    message = rv.Message;
            }

            if (rv != null)
            {
                // Tagging the result with the property name tells receivers which field it is
                // about; it is sent whether or not it is an error.
                rv.Data = propName;
                var validationMessage = new OCValidationMessage(rv);
                Messenger.Send(validationMessage);
            }

            return message;
        }
    }

    /// <summary>
    /// No object-level error; validation is per property only.
    /// </summary>
    public string Error => string.Empty;
}
