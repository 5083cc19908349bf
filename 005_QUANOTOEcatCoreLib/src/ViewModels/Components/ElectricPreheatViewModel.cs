/*
 * Binds an electric preheat model. It exposes the leaving-air dry bulb, the preheat on/off switch,
 * and read-only entering-air temperature and outside-air SCFM values. The constructor loads the
 * feature matrix for the unit's feature string and then calls `InitializeComponentData`. That
 * method queues work on the WPF dispatcher: the work finds the matrix entry for the unit's
 * preheat-type category and its selected option. It then parses the
 * `AllowPreheatWithMainHeatChange` component into `AllowRunPreheatChange` before running the base
 * initialization. Because `BeginInvoke` only queues that work, the constructor's `finally` can
 * clear `IsInitializing` before it runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using QUANOTO.Domain.Types;
using System.Linq;
using System.Windows;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Models;
using QUANOTO.Ecat.CoreLib.Models.Components;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Unit.Services.Factories;
using QUANOTO.Unit.Services.Interfaces;
using CommunityToolkit.Mvvm.Messaging;
using Serilog;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Components;

public class ElectricPreheatViewModel : PreheatStagingViewModelBase, IDataErrorInfo
{
    private bool _allowRunPreheatChange;

    public ElectricPreheatModel? Model
    {
        get => _model as ElectricPreheatModel;
        set { if (SetProperty(ref _model, value)) UpdateViewModelProps(); }
    }
    
    public bool AllowRunPreheatChange
    {
        get => _allowRunPreheatChange;
        // Turning the permission off also forces `PreheatOn` to false, which writes the model and
        // sends a condition message; turning it on leaves `PreheatOn` as it is.
        set { if(SetProperty(ref _allowRunPreheatChange, value) && !_allowRunPreheatChange) { PreheatOn = false; }
        }
    }

    /// <summary>
    /// Rounded to a whole number, for example 1234.6 becomes 1235; the outside air stream point is
    /// dereferenced without a null check.
    /// </summary>
    public double OutsideAirHeatingSCFM => Math.Round(Unit.OCHeating.OutsideAirStreamPoint!.StandardVolumetricFlowRate);

    /// <summary>
    /// Read-only; the view sees a new value only when `UpdateViewModelProps` raises notification
    /// during a full refresh.
    /// </summary>
    public double EaTemp => Model!.Data.EaTemp;

    public double LaDb
    {
        get => Model!.Data.LaDb;
        set
        {
            if (Model!.Data.LaDb != value)
            {
                Model.Data.LaDb = value;
                Messenger.Send(new ConditionChangedMessage(_model));
                OnPropertyChanged("LaDb");
            }
        }
    }

    public bool PreheatOn
    {
        get => Model!.Data.PreheatOn;
        set
        {
            // No equality check here: every assignment, even of the same value, writes the model,
            // sends `ConditionChangedMessage` and notifies.
            Model.Data.PreheatOn = value;
            Messenger.Send(new ConditionChangedMessage(_model));
            OnPropertyChanged("PreheatOn");
        }
    }

    public ElectricPreheatViewModel()
    {
    }


    public ElectricPreheatViewModel(ElectricPreheatModel model, QUANOTO.Unit.Services.Models.UnitBase unit) : base(unit, model.Data.GetType())
    {
        Model = model;
        
        try
        {
            var repo = RepositoryFactory.GetInstance().GetUnitRepository(null, DataService.EcatRepo);
            // Materialized with `ToList`, because `InitializeComponentData` searches it later on
            // the dispatcher.
            MatrixItems = repo.GetMatrixForFeatureString(unit.FeatureString).ToList();
            InitializeComponentData();
        }
        catch (Exception ex)
        {
            Log.Error(ex, $"[{_className}]");
        }
        finally {IsInitializing=false;}
    }

    protected override List<PerformanceData> GetPerformanceData(PerformanceValues pv)
    {
        var data = new List<PerformanceData>(6);
        // Count set to 6 so the span covers exactly the six rows assigned below.
        System.Runtime.InteropServices.CollectionsMarshal.SetCount(data, 6);
        var span = System.Runtime.InteropServices.CollectionsMarshal.AsSpan(data);

        span[0] = new PerformanceData { Name = "kW Amount", Value = $"{pv.GetValue(ReportDictionaryPreHeatSectionElectric.CapacityOutput_kW)} kW"};
        span[1] = new PerformanceData { Name = "kW Used", Value = $"{pv.GetValue(ReportDictionaryPreHeatSectionElectric.CapacityUsed_kW)} kW"};
        span[2] = new PerformanceData { Name = "Ent Air", Value = $"{pv.GetValue(ReportDictionaryPreHeatSectionElectric.OutsideAirDryBulb_F)} °F"};
        span[3] = new PerformanceData { Name = "Lv Air", Value = $"{pv.GetValue(ReportDictionaryPreHeatSectionElectric.HeaterLeavingAirDryBulb_F)} °F"};
        // Pressure drop comes from the static pressure dictionary.
        span[4] = new PerformanceData { Name = "Air PD", Value = $"{pv.GetValue(ReportDictionaryStaticPressure.PreheatPressureDrop)} wg"};
        span[5] = new PerformanceData { Name = "Max Ambient", Value = $"{pv.GetValue(ReportDictionaryPreHeatSectionElectric.MaxOperatingAmbient_F)} °F DB"};

        return data;
    }

    public override void InitializeComponentData()
    {
        Application.Current.Dispatcher.BeginInvoke(() =>
        {
            try
            {
                IsBusy = true;
                string featureCode = _unit.FsValues.FsString.UnitOptions.Cat_PreHeat_Type;
                // `?.` yields a null option when the category has no value, and then no feature
                // value matches below.
                string option = _unit.FsValues.GetCategoryValue(featureCode)?.Option;
                // Both `First` calls throw when the matrix lacks the feature code or the selected
                // option; the `catch` logs this, so `AllowRunPreheatChange` keeps its prior value
                // and the base initialization is skipped.
                FeatureValueMatrix featureValue = MatrixItems.First(f => f.FeatureCode == featureCode).FeatureValues
                    .Where(w => w.FeatureValue == option).First();
                // A missing key in `Components` throws, as does text that `bool.Parse` rejects; it
                // accepts `"True"` or `"false"` in any case, with surrounding whitespace ignored.
                AllowRunPreheatChange = bool.Parse(featureValue.Components[_allowPreheatWithMainHeat]);

                base.InitializeComponentData();
            }
            catch (Exception ex)
            {
                Log.Error(ex, $"[{_className}]");
            }
            finally
            {
                // `IsBusy` is cleared even when initialization failed.
                IsBusy = false;
            }
        });
    }

    public Result IsLaDbValid()
    {
        return new Result();
    }

    public override void UpdateViewModelProps(FeatureOption? option = null, FeatureStringCategory? cat = null)
    {
        base.UpdateViewModelProps(option, cat);
        // A full refresh re-announces all four bound values together.
        if (option == null)
        {
            OnPropertyChanged("OutsideAirHeatingSCFM");
            OnPropertyChanged("EaTemp");
            OnPropertyChanged("LaDb");
            OnPropertyChanged("PreheatOn");
        }
    }

    public string this[string propName]
    {
        get
        {
            var message = string.Empty;
            Result? rv = null!;

            // Only `"LaDb"` is validated; its result is broadcast with the property name attached.
            if (propName == "LaDb")
            {
                rv = IsLaDbValid();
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

    /// <summary>
    /// Errors are reported per property only.
    /// </summary>
    public string Error => string.Empty;
}
