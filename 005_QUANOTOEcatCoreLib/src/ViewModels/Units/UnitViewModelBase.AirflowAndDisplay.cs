/*
 * Converts each cooling and heating air stream's entered flow between standard and actual
 * volumetric flow, and carries the editor's cancel, save-gating, component-display, feature-string
 * and validation actions. Both airflow methods reuse one caller-supplied AirStreamPoint as a
 * scratch calculator, loading one stream's bulb temperatures and the unit altitude, then its flow,
 * and copying the converted rate onto the matching stream of Unit.OCCooling or Unit.OCHeating.
 * IsStandardAirInput picks the direction: standard flow in, actual out, or the reverse. IsBusy is
 * shared state: Cancel and DisplayComponent raise it, and CanExecuteCommands reads it to block
 * commands.
 */
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.Domain.Extension;
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Messages.Types;
using QUANOTO.Ecat.CoreLib.Models;
using QUANOTO.Ecat.CoreLib.Models.Components;
using QUANOTO.Ecat.CoreLib.ViewModels.Components;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.Domain.Enum;
using CommunityToolkit.Mvvm.Messaging;
using CommunityToolkit.Mvvm.Messaging.Messages;
using Microsoft.Win32;
using Newtonsoft.Json;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Serilog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Runtime;
using System.Windows;
using System.Windows.Threading;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Units
{
    public abstract partial class UnitViewModelBase : PerformanceViewModelBase, INavigableViewModel, IDataErrorInfo
    {
        #region Private Methods

        /// <summary>
        /// Overwrites the state of the passed point, so callers should not expect it to keep its
        /// old conditions. The standard branch fills the design, mixed, return and outside streams;
        /// the actual branch fills design, return and outside only.
        /// </summary>
        private void CalCulateCFMCooling(AirStreamPoint outsideAir)
        {
            if (IsStandardAirInput)
            {
                // Conditions go in before flow on the shared point, so each conversion uses this
                // stream's bulb temperatures and altitude rather than those left by the previous
                // stream.
                outsideAir.UpdateConditions(PsychrometricInputOption.DryBulbAndWetBulb, DesignAirCoolingDryBulb, DesignAirCoolingWetBulb, Unit.Altitude);
                // Air at higher altitude or temperature is less dense, so the same SCFM gives a
                // larger ACFM here.
                outsideAir.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetricFlowRate, DesignAirCoolingSCFM);
                Unit.OCCooling.DesignAirStreamPoint.ActualVolumetricFlowRate = outsideAir.ActualVolumetricFlowRate;
                if (AppSettings.EnableSCFM_ACFM)
                {
                    Unit.OCCooling.MixedAirStreamPoint.StandardVolumetricFlowRate = DesignAirCoolingSCFM;
                }
                outsideAir.UpdateConditions(PsychrometricInputOption.DryBulbAndWetBulb, MixedAirCoolingDryBulb, MixedAirCoolingWetBulb, Unit.Altitude);
                outsideAir.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetricFlowRate, MixedAirCoolingSCFM);
                Unit.OCCooling.MixedAirStreamPoint.ActualVolumetricFlowRate = outsideAir.ActualVolumetricFlowRate;
                outsideAir.UpdateConditions(PsychrometricInputOption.DryBulbAndWetBulb, ReturnAirCoolingDryBulb, ReturnAirCoolingWetBulb, Unit.Altitude);
                outsideAir.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetricFlowRate, ReturnAirCoolingSCFM);
                Unit.OCCooling.ReturnAirStreamPoint.ActualVolumetricFlowRate = outsideAir.ActualVolumetricFlowRate;
                outsideAir.UpdateConditions(PsychrometricInputOption.DryBulbAndWetBulb, OutsideAirCoolingDryBulb, OutsideAirCoolingWetBulb, Unit.Altitude);
                outsideAir.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetricFlowRate, OutsideAirCoolingSCFM);
                Unit.OCCooling.OutsideAirStreamPoint.ActualVolumetricFlowRate = outsideAir.ActualVolumetricFlowRate;
            }
            else
            {
                // In actual-input mode the entered ACFM is the source and the standard rate is
                // derived.
                outsideAir.UpdateConditions(PsychrometricInputOption.DryBulbAndWetBulb, DesignAirCoolingDryBulb, DesignAirCoolingWetBulb, Unit.Altitude);
                outsideAir.UpdateFlowRates(AirStreamPointFlowInputOption.ActualVolumetricFlowRate, DesignAirCoolingACFM);
                Unit.OCCooling.DesignAirStreamPoint.StandardVolumetricFlowRate = outsideAir.StandardVolumetricFlowRate;
                if (AppSettings.EnableSCFM_ACFM)
                {
                    Unit.OCCooling.MixedAirStreamPoint.StandardVolumetricFlowRate = DesignAirCoolingSCFM;
                }
                outsideAir.UpdateConditions(PsychrometricInputOption.DryBulbAndWetBulb, ReturnAirCoolingDryBulb, ReturnAirCoolingWetBulb, Unit.Altitude);
                outsideAir.UpdateFlowRates(AirStreamPointFlowInputOption.ActualVolumetricFlowRate, ReturnAirCoolingACFM);
                Unit.OCCooling.ReturnAirStreamPoint.StandardVolumetricFlowRate = outsideAir.StandardVolumetricFlowRate;
                outsideAir.UpdateConditions(PsychrometricInputOption.DryBulbAndWetBulb, OutsideAirCoolingDryBulb, OutsideAirCoolingWetBulb, Unit.Altitude);
                outsideAir.UpdateFlowRates(AirStreamPointFlowInputOption.ActualVolumetricFlowRate, OutsideAirCoolingACFM);
                Unit.OCCooling.OutsideAirStreamPoint.StandardVolumetricFlowRate = outsideAir.StandardVolumetricFlowRate;
            }
        }
        
        /// <summary>
        /// Mirrors the cooling conversion for the heating design, mixed, return and outside
        /// streams, with the same condition-then-flow order on the shared point.
        /// </summary>
        private void CalculateCFMHeating(AirStreamPoint outsideAir)
        {
            if (IsStandardAirInput)
            {
                outsideAir.UpdateConditions(PsychrometricInputOption.DryBulbAndWetBulb, DesignAirHeatingDryBulb, DesignAirHeatingWetBulb, Unit.Altitude);
                outsideAir.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetricFlowRate, DesignAirHeatingSCFM);
                Unit.OCHeating.DesignAirStreamPoint.ActualVolumetricFlowRate = outsideAir.ActualVolumetricFlowRate;
                outsideAir.UpdateConditions(PsychrometricInputOption.DryBulbAndWetBulb, MixedAirHeatingDryBulb, MixedAirHeatingWetBulb, Unit.Altitude);
                if (AppSettings.EnableSCFM_ACFM)
                {
                    Unit.OCHeating.MixedAirStreamPoint.ActualVolumetricFlowRate = DesignAirHeatingACFM;
                }
                outsideAir.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetricFlowRate, MixedAirHeatingSCFM);
                Unit.OCHeating.MixedAirStreamPoint.ActualVolumetricFlowRate = outsideAir.ActualVolumetricFlowRate;
                outsideAir.UpdateConditions(PsychrometricInputOption.DryBulbAndWetBulb, ReturnAirHeatingDryBulb, ReturnAirHeatingWetBulb, Unit.Altitude);
                outsideAir.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetricFlowRate, ReturnAirHeatingSCFM);
                Unit.OCHeating.ReturnAirStreamPoint.ActualVolumetricFlowRate = outsideAir.ActualVolumetricFlowRate;
                outsideAir.UpdateConditions(PsychrometricInputOption.DryBulbAndWetBulb, OutsideAirHeatingDryBulb, OutsideAirHeatingWetBulb, Unit.Altitude);
                outsideAir.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetricFlowRate, OutsideAirHeatingSCFM);
                Unit.OCHeating.OutsideAirStreamPoint.ActualVolumetricFlowRate = outsideAir.ActualVolumetricFlowRate;
            }
            else
            {
                // Actual-input branch: converts entered ACFM to standard flow, leaving the mixed
                // stream's converted rate unset apart from the optional SCFM copy.
                outsideAir.UpdateConditions(PsychrometricInputOption.DryBulbAndWetBulb, DesignAirHeatingDryBulb, DesignAirHeatingWetBulb, Unit.Altitude);
                outsideAir.UpdateFlowRates(AirStreamPointFlowInputOption.ActualVolumetricFlowRate, DesignAirHeatingACFM);
                Unit.OCHeating.DesignAirStreamPoint.StandardVolumetricFlowRate = outsideAir.StandardVolumetricFlowRate;
                if (AppSettings.EnableSCFM_ACFM)
                {
                    Unit.OCHeating.MixedAirStreamPoint.StandardVolumetricFlowRate = DesignAirHeatingSCFM;
                }
                outsideAir.UpdateConditions(PsychrometricInputOption.DryBulbAndWetBulb, ReturnAirHeatingDryBulb, ReturnAirHeatingWetBulb, Unit.Altitude);
                outsideAir.UpdateFlowRates(AirStreamPointFlowInputOption.ActualVolumetricFlowRate, ReturnAirHeatingACFM);
                Unit.OCHeating.ReturnAirStreamPoint.StandardVolumetricFlowRate = outsideAir.StandardVolumetricFlowRate;
                outsideAir.UpdateConditions(PsychrometricInputOption.DryBulbAndWetBulb, OutsideAirHeatingDryBulb, OutsideAirHeatingWetBulb, Unit.Altitude);
                outsideAir.UpdateFlowRates(AirStreamPointFlowInputOption.ActualVolumetricFlowRate, OutsideAirHeatingACFM);
                Unit.OCHeating.OutsideAirStreamPoint.StandardVolumetricFlowRate = outsideAir.StandardVolumetricFlowRate;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Discards uncommitted order edits and leaves the view; the finally block clears IsBusy
        /// even if the rollback or navigation throws. IsCancelEnabled is not restored here.
        /// </summary>
        public override void Cancel()
        {
            try
            {
                IsBusy = true;
                IsCancelEnabled = false;
                // Rollback comes before the reload message so the refresh reads the restored data
                // rather than the discarded edits.
                OrderRepo.RollbackChanges();

                // A reload is requested only when a job scenario is attached; the IsRefresh flag
                // marks it as a refresh of an already open job.
                if (_jobScenario != null)
                {
                    Messenger.Send(new OrderLoadMessage(_jobScenario.JobId) { IsRefresh = true });
                }

                NavigationService?.NavigateBack();
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// The parameter is ignored; every bound command is disabled while a busy operation is
        /// running.
        /// </summary>
        public bool CanExecuteCommands(object parameter)
        {
            return !IsBusy;
        }

        public override bool CanSave()
        {
            // Short-circuit order means Valid() runs only when saving is enabled and something has
            // changed.
            return IsSaveEnabled && IsModified && Valid();
        }

        /// <summary>
        /// Displays the selected component in the UI.
        /// </summary>
        /// <param name="id">The identifier of the component to be displayed.</param>
        public virtual void DisplayComponent(int id, bool calcPerf = true)
        {
            // Ids without a registered component view model are ignored and the selection stays as
            // it was.
            if (_compDict.ContainsKey(id))
            {
                SelectedComponent = (ComponentViewModelBase)_compDict[id];

                #region Performance
                if (calcPerf)
                {
                    // Only the listed performance panels trigger a calculation; every other panel
                    // is just selected.
                    switch (id)
                    {
                        case (int)PanelEnum.Constant:
                        case (int)PanelEnum.VariableCooling:
                        case (int)PanelEnum.Heating:
                        case (int)PanelEnum.HeatingEntalpic:
                        case (int)PanelEnum.HeatingGreaseEntalpic:
                        case (int)PanelEnum.HeatingGreaseSteam:
                        case (int)PanelEnum.HeatingSteam:
                            {
                                PerformanceComponentViewModel pvm = SelectedComponent as PerformanceComponentViewModel;

                                // The null-conditional makes a null PerformanceData compare false,
                                // so only an empty list starts a calculation: Count 0 calculates,
                                // while null or Count 3 skips.
                                if (pvm.PerformanceData?.Count == 0)
                                {
                                    IsBusy = true;

                                    Messenger.Send(new SnackbarUpdateMessage(new SnackbarUpdate() { Content = "Calculating Performance" }));

                                    // Queued on the dispatcher so this method returns first and
                                    // the selection and snackbar can update before the calculation
                                    // runs on the UI thread.
                                    Application.Current.Dispatcher.BeginInvoke(() =>
                                    {
                                        pvm.CalcPerformance();
                                    });
                                }

                                break;
                            }
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Rebuilds the viewer rows from the feature string's constructor sequence, one row per
        /// entry. For a sequence like A, -, B it yields three rows: A and B get a description and
        /// option value, and the middle row keeps "-" as its Option with empty category and
        /// description.
        /// </summary>
        private void GenerateFeatureStringViewerSegments()
        {
            // These separator tokens are kept as rows so the viewer preserves the string's layout,
            // but they get no category lookup.
            List<string> conSegsToRemove = ["-", ":", "~"];

            // Both collections are replaced, not appended to, so repeated calls do not duplicate
            // rows or snapshot entries.
            FeatureStringViewerSegments = [];
            _prevFsValues = [];

            foreach (string conSegment in FsValues.FsString.GetStringListConstructor())
            {
                bool canDisplay = !conSegsToRemove.Contains(conSegment);
                // Looked up once per segment to supply the editability flag and note used in the
                // description.
                FeatureStringCategory catMap = canDisplay ? FSInfo.Categories.FirstOrDefault(c => c.Code == conSegment) : null;
                FeatureStringViewerSegments.Add(new FeatureStringViewerSegment()
                {
                    Category = canDisplay ? conSegment : "",
                    Description = canDisplay
                        ? conSegment + ": " + FsValues.FsInfo.Categories.FirstOrDefault(cat => FsValues.FsString.GetKey(cat.Code) == conSegment).Description +
                            (catMap.IsFeatureSelectorEditable ? "" : Environment.NewLine + "(" + catMap.FeatureSelectorNote + ")")
                                : "",
                    Option = canDisplay
                        ? FsValues.FsString?.FeatureByName(conSegment)
                        : conSegment
                });

                if (canDisplay)
                {
                    // Records the current option per displayable category, as a snapshot of the
                    // feature string's values when the rows were built.
                    _prevFsValues.Add(conSegment, FsValues.FsString?.FeatureByName(conSegment));
                }
            }
        }
        /// <summary>
        /// Asks the repository whether the option's category is a spa category for this feature
        /// string's type and generation; if so, all spas are removed.
        /// </summary>
        protected virtual void CheckAndRemoveSpas(FeatureOption option)
        {
            FsCatOptInput input = new()
            {
                FsType = FeatureString.FsType.ToString(),
                Gen = FeatureString.Gen,
                CategoryCode = option.Category
            };

            if (EcatRepo.IsCategorySpa(input))
            {
                RemoveAllSpas();
            }
        }
        /// <summary>
        /// Empty hook for derived view models; mod defaults to null and force to false.
        /// </summary>
        protected virtual void CheckRunPerf(ComponentModel mod = null, bool force = false) { }

        /// <summary>
        /// Copies the component's FeatureString to the system clipboard.
        /// </summary>
        protected virtual void CopyFSToClipboard()
        {
            // Does nothing when no feature string is loaded, so the clipboard is left untouched.
            if (FeatureString != null)
        {
                System.Windows.Clipboard.SetText(FeatureString.FullFeatureString);
            }
        }

        public virtual ComponentViewModelBase GetComponentVMForModel(ComponentModel model)
        {
            // Maps a model to its view model by the model's Id in _compDict, cast to
            // ComponentViewModelBase.
            return (ComponentViewModelBase)_compDict.GetValue(model.Id);
        }

        /// <summary>
        /// Relays an OC validation result into the error list. The result's Data must hold the
        /// option GUID as a string; the direct cast throws for any other type.
        /// </summary>
        private void ComponentOCValidation(OCValidationMessage msg)
        {
            Result res = msg.Value;
            var optGUID = (string)res.Data;
            UpdateOCErrorList(optGUID, res.IsError, res.Message);
        }
        #endregion
    }
}
