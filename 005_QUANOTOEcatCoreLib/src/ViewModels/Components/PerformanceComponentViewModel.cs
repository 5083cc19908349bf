/*
 * Serves as the base for component view models that compute performance rows for a unit and
 * publish them in PerformanceData. Init must run first, because it creates CalcPerformanceCmd and
 * records the concrete class name used in log entries. CalcPerformance sets IsBusy and announces
 * it by message. It then asks the overridable CalculateConditions for rows of ModelType and
 * replaces PerformanceData with a new collection holding them. An ArgumentOutOfRangeException only
 * goes to the snackbar. Any other exception is logged, formatted by FormatLogMsg and shown with
 * the feature string and operating conditions attached. IsBusy is cleared and announced again in
 * finally, whatever the outcome.
 */
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.CoreLib.Helpers;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.Domain.Objects;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Serilog;
using System;
using System.Collections.ObjectModel;
using System.Text;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Components {
    /// <inheritdoc/>
    public abstract class PerformanceComponentViewModel : ComponentViewModelBase {
        /// <summary>
        /// This holds null until Init runs, so an earlier failure would log with an empty class
        /// name in the brackets.
        /// </summary>
        protected string _className;
        /// <summary>
        /// Get the model type for this view model
        /// </summary>
        public Type ModelType { get; }
        /// <summary>
        /// Gets or sets the calc performance cmd.
        /// </summary>
        public IRelayCommand CalcPerformanceCmd { get; set; }

        /// <summary>
        /// Gets or sets the performance data.
        /// </summary>
        /// <value>The performance data.</value>
        public ObservableCollection<PerformanceData> PerformanceData {
            get => _performanceData; 
            set => SetProperty(ref _performanceData, value); 
        }
        /// <summary>
        /// Our data collection.
        /// </summary>
        protected ObservableCollection<PerformanceData> _performanceData = new ObservableCollection<PerformanceData>();

        /// <inheritdoc/>
        public PerformanceComponentViewModel() { }
        /// <inheritdoc/>

        public PerformanceComponentViewModel(QUANOTO.Unit.Services.Models.UnitBase unit, Type modelType) : base(unit) { 
            IsActive = true;
            ModelType = modelType;
        }

        /// <summary>
        /// Calculates the performance.
        /// </summary>
        public virtual void CalcPerformance() {
            IsBusy = true;
            // The old value is passed as !IsBusy, so this announces false to true; the finally
            // block sends the reverse pair.
            Messenger.Send(new IsBusyPropertyChangedMessage(this, nameof(IsBusy), !IsBusy, IsBusy));
            var result = new Result();
            try {
                var list = CalculateConditions(ModelType);
                // This line is reached only after CalculateConditions succeeds, so a failed
                // calculation leaves the previous rows in place.
                PerformanceData = new ObservableCollection<PerformanceData>();
                list.ForEach(pd => PerformanceData.Add(pd));
            }
            catch (Exception ex) {
                // For this exception result.IsError stays false, so the block below is skipped:
                // there is no log entry and no error dialog.
                if (ex is ArgumentOutOfRangeException) {
                    // display error down and to the left for these kinds of errors
                    _snackbarUpdate.Content = ex.Message;
                    Messenger.Send(new SnackbarUpdateMessage(_snackbarUpdate));
                }
                else {
                    result.Error = ex;
                    result.IsError = true;
                }

                if (result.IsError) {
                    Log.Error(result.Error, $"[{_className}.CalcPerformance]");
                    result.Title = "Error Calculating Performance";
                    // The message body is a fixed heading and a blank line, followed by the
                    // exception text passed through Auxiliary.AddLineBreaks.
                    result.Message = FormatLogMsg(result.Error);
                    result.FeatureStrings.Add(_unit.FeatureString.FullFeatureString);
                    result.Data = Unit.OperatingConditions;
                    ShowErrorMessage(result, true);
                }
            }
            finally {
                IsBusy = false;
                Messenger.Send(new IsBusyPropertyChangedMessage(this, nameof(IsBusy), !IsBusy, IsBusy));
            }
        }
        /// <summary>
        /// Formats the log message.
        /// </summary>
        /// <param name="ex">The ex.</param>
        /// <returns>System.String.</returns>
        protected virtual string FormatLogMsg(Exception ex) {
            var sb = new StringBuilder();
            sb.AppendLine($"An error occured while calculating performance:");
            sb.AppendLine();
            sb.AppendLine(Auxiliary.AddLineBreaks(ex.Message, 2));
            return sb.ToString();
        }
        /// <inheritdoc/>
        protected override void Init() {
            base.Init();
            // Until this runs, CalcPerformanceCmd is null and a binding to it has no command to
            // execute.
            CalcPerformanceCmd = new RelayCommand(CalcPerformance);
            // need for exceptions
            _className = this.GetType().Name;
        }
    }
}
