/*
 * Exposes the bypass percentage of an RABypassPercentModel for binding and validation. Each real
 * change is stored in Model.Data. Then a ConditionChangedMessage carrying the model is sent, and
 * then the property change is raised. The IDataErrorInfo indexer validates the value against the
 * RA_Bypass_Percent operating condition and broadcasts the result as an OCValidationMessage. The
 * getter needs Model to be set and of the right type.
 */
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Models.Components;
using QUANOTO.Platform.Domain.Enum;
using CommunityToolkit.Mvvm.Messaging;
using System.ComponentModel;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Components {
    /// <inheritdoc/>
    public class RABypassPercentViewModel : ComponentViewModelBase, IDataErrorInfo {
        /// <summary>
        /// Gets or sets the model.
        /// </summary>
        /// <value>The model.</value>
        public RABypassPercentModel Model {
            // A model of another type makes this null, and BypassPercent then fails on Model.Data.
            get { return _model as RABypassPercentModel; }
            set {
                if (SetProperty(ref _model, value)) {
                    // when setting the model we need to update the view model to match
                    UpdateViewModelProps();
                }
            }
        }
        /// <summary>
        /// Gets or sets the bypass percent.
        /// </summary>
        /// <value><The bypass percent./value>
        public double BypassPercent {
            get { return Model.Data.BypassPercent; }
            set {
                // Equal values are skipped exactly, so rebinding the same number sends no
                // ConditionChangedMessage.
                if (Model.Data.BypassPercent != value) {
                    Model.Data.BypassPercent = value;
                    Messenger.Send(new ConditionChangedMessage(_model));
                    OnPropertyChanged();
                }
            }
        }



        /// <inheritdoc/>
        public RABypassPercentViewModel() { }

        public RABypassPercentViewModel(RABypassPercentModel model, QUANOTO.Unit.Services.Models.UnitBase unit) : base(unit) {
            // Going through the setter runs UpdateViewModelProps, so views read BypassPercent from
            // the new model.
            Model = model;
        }

        /// <summary>
        /// Determines whether bypass percent is valid.
        /// </summary>
        /// <returns><c>true</c> if bypass percent valid; otherwise, <c>false</c>.</returns>
        public Result IsBypassPctValid() {
            return ValidateOC(BypassPercent, OperatingConditionName.RA_Bypass_Percent);
        }

        /// <inheritdoc/>
        public override void UpdateViewModelProps(QUANOTO.FeatureStrings.FeatureOption option = null, QUANOTO.FeatureStrings.FeatureStringCategory cat = null) {
            // Calls that carry a feature option leave BypassPercent untouched; only option-less
            // refreshes raise it.
            if (option == null) {
                OnPropertyChanged("BypassPercent");
            }
        }



        /// <inheritdoc/>
        public string this[string propName] {
            get {
                var errorString = string.Empty;
                Result result = null;
                // Other property names leave result null, so nothing is broadcast and no error is
                // reported.
                if (propName == "BypassPercent") {
                    result = IsBypassPctValid();
                    if (result.IsError) {
                        errorString = result.Message;
                    }
                }
                if (result != null) {
                    result.Data = propName;
                    var message = new OCValidationMessage(result);
                    // This is sent whether or not validation failed, with Data naming the checked
                    // property.
                    Messenger.Send(message);
                }
                return errorString;
            }
        }
        /// <inheritdoc/>
        public string Error {
            // This is always empty; per-property errors come only from the indexer.
            get { return string.Empty; }
        }
    }
}
