/*
 * Runs a chiller unit's performance calculation on demand and turns the engine's report dictionary
 * into display rows. GetPerformanceSummary only does work while RunPerfCalc is set. It clears that
 * flag before running and sets it again only when an exception is caught, so a failed run is
 * repeated on the next call. A successful run fills the cooling rows and the rating rows from
 * EngineResult and can also send report messages. Handlers registered in OnActivated feed busy
 * state, condition changes and feature option changes into the view model, and Dispose unregisters
 * them.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection.Metadata.Ecma335;
using System.Text;
using System.Windows;
using QUANOTO.Domain.Extension;
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Messages.Types;
using QUANOTO.Ecat.CoreLib.Models.Components;
using QUANOTO.Ecat.CoreLib.ViewModels.Components;
using QUANOTO.Ecat.CoreLib.ViewModels.Units;
using QUANOTO.Ecat.Domain;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Interface;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Unit.Services.Models;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Serilog;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Units
{
    public class ChillerUnitViewModel : PumpEnabledViewModel
    {
        #region member vars

        /// <summary>
        /// Cooling rows are cleared and rebuilt by GetCoolingPerfData on each successful summary
        /// run. After Dispose the backing field is null, so this getter returns null.
        /// </summary>
        public ObservableCollection<PerformanceData> PerfCoolingData { get => _perfCoolingData; set => SetProperty(ref _perfCoolingData, value); }
        protected ObservableCollection<PerformanceData> _perfCoolingData = [];
        #endregion

        #region constructors

        public ChillerUnitViewModel() : base()
        { }

        /// <summary>
        /// Activates the instance and clears IsModified so a new view model starts unmodified. User
        /// is resolved from the application service provider only when it is still null after the
        /// base constructor.
        /// </summary>
        public ChillerUnitViewModel(string pageTitle, UnitBase unit = null) : base(pageTitle, unit)
        {
            IsActive = true;
            IsModified = false;

            if (User == null)
                User = (IQuanotoUser)AppService.GetInstance().ServiceProvider.GetService(typeof(IQuanotoUser));
        }

        /// <summary>
        /// Unlike the page-title constructor, this one neither sets IsActive nor resolves User
        /// itself.
        /// </summary>
        public ChillerUnitViewModel(UnitBase unit, bool isRepricing) : base(unit, isRepricing)
        { }

        ~ChillerUnitViewModel()
        {
        }

        #endregion

        #region dispose

        /// <summary>
        /// Cleanup runs only on the disposing path: the instance is deactivated and drops every
        /// messenger registration it holds. base.Dispose is called on both paths.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ////Set all class level variables to null to help collection and avoid memory leaks
                IsActive = false;
                Messenger.UnregisterAll(this);
                _perfCoolingData = null;
            }
            base.Dispose(disposing);
        }
        #endregion

    

        /// <summary>
        /// Selects the component and starts its performance calculation when it has no performance data yet.
        /// </summary>
        /// <param name="ctModel">ComponentModel that indicates control type.</param>
        public void DisplayComponent(ComponentModel ctModel)
        {
            // An id with no entry in _compDict leaves the selection unchanged and does nothing.
            if (_compDict.ContainsKey(ctModel.Id))
            {
                SelectedComponent = (ComponentViewModelBase)_compDict[ctModel.Id];
                // Every id reaches this switch and is selected, but only the coil ids listed below
                // can start a calculation.
                switch (ctModel.Id)
                {   // verify the value sent

                    case 1:     //Cooling Coil
                    case 10:    // Dry Dry Cooler Coil
                    case 11:    // Dry Dry Cooler Coil
                    case 12:    // Dry Dry Cooler Coil
                    case 17:    // Dry Fluid Cooler Coil
                    case 18:    // Dry Fluid Cooler Coil
                    case 22:    // Wet Fluid Cooler Coil
                        PerformanceComponentViewModel coil = SelectedComponent as PerformanceComponentViewModel;
                        // The null-conditional makes a null PerformanceData compare as null == 0,
                        // which is false, so only an existing empty collection triggers the
                        // calculation.
                        if (coil.PerformanceData?.Count() == 0)
                        {
                            // IsBusy is raised here and is not lowered in this method.
                            IsBusy = true;
                            Messenger.Send(new SnackbarUpdateMessage(new SnackbarUpdate("Calculating Performance")));
                            coil.CalcPerformance();
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Rebuilds the four cooling rows in a fixed order: MBH capacity, tons, kW per ton and EER.
        /// Missing report values become empty strings.
        /// </summary>
        protected virtual void GetCoolingPerfData(EngineResult engRes)
        {
            PerfCoolingData.Clear();

            PerfCoolingData.Add(new PerformanceData
            {
                Name = "Capacity (MBtu/hr)",

                Value = engRes.ReportDictionary.GetValue(ReportDictionaryEnergyEfficiency.Capacity_UnitCoolingModeOperating_MBH) ?? ""
            });
            PerfCoolingData.Add(new PerformanceData
            {
                Name = "Capacity (Tons)",
                Value = engRes.ReportDictionary.GetValue(ReportDictionaryChillerRating.UnitCapacity_Tons) ?? ""
            });
            // The kW-per-ton value is converted to a double and rounded to two places, for example
            // 0.6789 becomes 0.68. Math.Round defaults to rounding halves to even, so 0.625
            // becomes 0.62.
            double kw = QUANOTO.Extensions.Extensions.ToDouble(engRes.ReportDictionary.GetValue(ReportDictionaryChillerRating.UnitPowerPerTon_kwTON));
            kw = Math.Round(kw, 2);
            PerfCoolingData.Add(new PerformanceData
            {
                Name = "Unit kW/Ton",
                Value = $"{kw}"
            });
            PerfCoolingData.Add(new PerformanceData
            {
                Name = "Energy Efficiency (EER)",
                Value = engRes.ReportDictionary.GetValue(ReportDictionaryEnergyEfficiency.EER_UnitCoolingModeRatedAHRI) ?? ""
            });
        }

        /// <summary>
        /// Returns null when RunPerfCalc is false, which means no calculation was needed.
        /// </summary>
        public override QUANOTO.Domain.Types.Result GetPerformanceSummary()
        {
            QUANOTO.Domain.Types.Result res = null;
            if (RunPerfCalc)
            {
                // The flag is cleared before the run, so later calls skip the calculation until
                // something sets it again or the catch below restores it.
                RunPerfCalc = false;

                try
                {
                    IsBusy = true;
                    res = CalculateUnitPerformanceSummary();
                    if (!res.IsError)
                    {
                        // Rows are filled from EngineResult only after a non-error result, so a
                        // failed run leaves the previous rows in place.
                        GetCoolingPerfData(EngineResult);
                        GetRatingPerfData(EngineResult);
                        // Each SBR report is sent as its own OutputRptShowMessage after a single
                        // snackbar update.
                        if (AppSettings.OrderSettings.SBR)
                        {
                            _snackbarUpdate.Clear();
                            _snackbarUpdate.Content = "Generating SBR reports";
                            Messenger.Send(new SnackbarUpdateMessage(_snackbarUpdate));
                            EngineResult.UnitOutput.SysbalReports.ForEach(r => Messenger.Send(new OutputRptShowMessage(r)));
                        }
                        if (AppSettings.ShowSoundDebugReport)
                        {
                            // Sound reports need both the debug setting and at least one report;
                            // otherwise no snackbar update is sent.
                            if (EngineResult.UnitOutput.SoundReports.Any())
                            {
                                _snackbarUpdate.Clear();
                                _snackbarUpdate.Content = "Generating Sound report";
                                Messenger.Send(new SnackbarUpdateMessage(_snackbarUpdate));
                                EngineResult.UnitOutput.SoundReports.ForEach(r => Messenger.Send(new OutputRptShowMessage(r)));
                            }
                        }
                        // A successful run marks the unit modified and clears RunPumpPerf.
                        IsModified = true;
                        RunPumpPerf = false;
                    }
                    else
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.AppendLine(res.Message);
                        sb.AppendLine();
                        // An aborted run gets a "tabindex" code of 1 and is returned as an error
                        // result. Any other error that carries an exception is rethrown into the
                        // catch below. An error without an exception is returned unchanged.
                        if (res.Codes.Keys.Contains("aborted"))
                            res.Codes.Add("tabindex", 1L);
                        else if (res.Error is not null)
                            throw res.Error;
                    }


                    // Reached after success and after non-throwing errors, but not after an
                    // exception.
                    SaveCmd?.NotifyCanExecuteChanged();
                }
                catch (Exception ex)
                {
                    // Setting the flag again makes the next GetPerformanceSummary call retry the
                    // calculation.
                    RunPerfCalc = true;  //cause to repeat
                    Log.Error(ex, "[ChillerUnitViewModel.GetPerformanceSummary]");

                    // The caught exception replaces any earlier result with an error Result. It
                    // carries the operating conditions, the full feature string and the exception,
                    // and it is shown to the user.
                    res = new QUANOTO.Domain.Types.Result(true, "Performance Summary Calculation") {
                        Message = FormatLogMsg("There was an error running performance calculations; contact ECat support", ex),
                        Data = Unit.OperatingConditions,
                        Error = ex
                    };
                    res.FeatureStrings.Add(_unit.FeatureString.FullFeatureString);
                    ShowErrorMessage(res, true);
                    IServiceProvider provider = AppService.GetInstance().GetServiceProvider();
                    // The telemetry task is not awaited, so the method returns without waiting for
                    // it to finish.
                    TelemetryService.SendErrorTelemetryAsync(ex, User.AuthedInfo.Email, "ChillerUnitViewModel.GetPerformanceSummary", AppSettings, provider);
                }
                finally
                {
                    // IsBusy is lowered on every path through the try, including rethrown errors.
                    IsBusy = false;
                }
            }
            return res;
        }

        /// <summary>
        /// Rebuilds four rating rows: flow, entering temperature, rounded leaving temperature, and
        /// a combined pressure drop.
        /// </summary>
        protected virtual void GetRatingPerfData(EngineResult engRes)
        {
            PerfRatingData.Clear();

            PerfRatingData.Add(new PerformanceData
            {
                Name = "Fluid Flow Rate (GPM)",
                Value = engRes.ReportDictionary.GetValue(ReportDictionaryChillerRating.DesignFluidFlowRate_gpm) ?? ""
            });

            PerfRatingData.Add(new PerformanceData
            {
                Name = "Entering Fluid Temp (°F)",
                Value = engRes.ReportDictionary.GetValue(ReportDictionaryChillerRating.EvaporatorEnteringFluidTemp_F) ?? ""
            });

            double val = QUANOTO.Extensions.Extensions.ToDouble(engRes.ReportDictionary.GetValue(ReportDictionaryChillerRating.EvaporatorLeavingFluidTemp_F));
            val = Math.Round(val, 2);
            PerfRatingData.Add(new PerformanceData
            {
                Name = "Leaving Fluid Temp (°F)",
                Value = $"{val}"
            });

            // The pressure drop row joins two rounded values with a slash. For example, 4.567 psi
            // and 10.5 ft become "4.57/10.5".
            val = QUANOTO.Extensions.Extensions.ToDouble(engRes.ReportDictionary.GetValue(ReportDictionaryChillerRating.TotalFluidPressureDrop_psi));
            val = Math.Round(val, 2);
            double evaporatorDrop = QUANOTO.Extensions.Extensions.ToDouble(engRes.ReportDictionary.GetValue(ReportDictionaryChillerRating.EvaporatorFluidPressureDrop_ft));
            evaporatorDrop = Math.Round(evaporatorDrop, 2);
            PerfRatingData.Add(new PerformanceData
            {
                Name = "Pressure Drop (psi/ft w.g)",
                Value = $"{val}/{evaporatorDrop}"
            });
        }

        /// <summary>
        /// Returns an empty string when there is no engine result or report dictionary.
        /// </summary>
        protected override string GetUnitPerformanceValues() 
            => EngineResult?.ReportDictionary?.Serialize() ?? "";

        #region lifecycle methods

        protected override void OnActivated()
        {
            base.OnActivated();

            // Each registration is tied to this instance. The handlers use the recipient parameter
            // r rather than capturing this.
            Messenger.Register<ChillerUnitViewModel, IsBusyPropertyChangedMessage>(this,
                (r, m) => r.OnIsBusyChanged(m.PropertyName, m.NewValue));

            Messenger.Register<ChillerUnitViewModel, ConditionChangedMessage>(this,
                (r, m) => r.OnCheckRunPerf(m.Value));

            Messenger.Register<ChillerUnitViewModel, FeatureOptionChangedMessage>(this,
                (r, m) => r.OnFeatureOptionChange(m.Value, m.Category));
        }

        public void OnCheckRunPerf(QUANOTO.Ecat.CoreLib.Models.Components.ComponentModel model)
        {
            CheckRunPerf(model); //sets RunPerfCalc
        }

        protected override void OnFeatureOptionChange(FeatureOption featureOption, FeatureStringCategory cat)
        {
            base.OnFeatureOptionChange(featureOption, cat);

            // Only a non-null option in category "F2" recomputes UnitHasPump. The unit counts as
            // having a pump if it has either the building pump or the recirculating pump option.
            if (featureOption is not null && featureOption.Category == "F2")
            {
                UnitHasPump = Unit.FeatureString.UnitOptions.Has_BuildingPump || Unit.FeatureString.UnitOptions.Has_RecirculatingPump;
            }
        }

        public void OnIsBusyChanged(string? propertyName, bool newValue)
        {
            // The property name must equal "IsBusy" exactly. A null name makes the check false, so
            // IsBusy is left unchanged.
            if (propertyName?.Equals("IsBusy") is true)
            {
                IsBusy = newValue;
            }
        }




        public override void OnNavigatedTo(object parameter = null)
        {
            // The dialog-open message is sent before the base navigation logic runs. The matching
            // message in OnNavigatingFrom reverses it.
            Messenger.Send(new IsDialogPropertyChangedMessage(this, "IsDialogOpen", oldValue: false, newValue: true)); //prevents tabs from switching
            base.OnNavigatedTo(parameter);
        }
        public override void OnNavigatingFrom(object parameter = null)
        {
            Messenger.Send(new IsDialogPropertyChangedMessage(this, "IsDialogOpen", oldValue: true, newValue: false));
            base.OnNavigatingFrom(parameter);
        }

        public override void ShowSpaDialog()
        {
            // Only feature string category "F35" opens the custom dialog; every other category
            // does nothing.
            if (FSCategory.Code == "F35")
            {
                ShowCustomSpaDialog();
            }
        }
        #endregion
    }
}
