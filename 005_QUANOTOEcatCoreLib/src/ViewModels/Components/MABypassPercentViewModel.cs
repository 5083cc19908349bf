/*
 * Exposes the bypass percentage of an MABypassPercentModel for binding and validation. A new value
 * is written straight into Model.Data. Then a ConditionChangedMessage carrying the model goes out
 * through the messenger, and only then is the property change raised. The IDataErrorInfo indexer
 * checks the value with ValidateOC against the MA_Bypass_Percent operating condition and
 * broadcasts the outcome as an OCValidationMessage. Model must be set before BypassPercent is
 * read, because the getter goes through Model.Data.
 */
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Models.Components;
using QUANOTO.Platform.Domain.Enum;
using CommunityToolkit.Mvvm.Messaging;
using System.ComponentModel;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Components {
    /// <inheritdoc/>
    public class MABypassPercentViewModel : ComponentViewModelBase, IDataErrorInfo {
        /// <summary>
        /// Gets or sets the model.
        /// </summary>
        /// <value>The model.</value>
        /// 
        public MABypassPercentModel Model {
            // The as-cast gives null when _model holds another model type, and BypassPercent would
            // then throw on Model.Data.
            get { return _model as MABypassPercentModel; }
            set {
                // SetProperty returns false when the same instance is assigned again, so no
                // refresh follows.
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
                // This is an exact double comparison, so storing 12.5 over 12.5 sends no message
                // and raises no notification.
                if (Model.Data.BypassPercent != value) {
                    Model.Data.BypassPercent = value;
                    Messenger.Send(new ConditionChangedMessage(_model));
                    OnPropertyChanged();
                }
            }
        }

        /// <inheritdoc/>
        public MABypassPercentViewModel() { }
        /// <inheritdoc/>

        public MABypassPercentViewModel(MABypassPercentModel model, QUANOTO.Unit.Services.Models.UnitBase unit) : base(unit) {
            // Assigning through the property rather than the field runs UpdateViewModelProps,
            // which raises BypassPercent for bound views.
            Model = model;
        }

        /// <summary>
        /// Determines whether bypass percent is valid.
        /// </summary>
        /// <returns><c>true</c> if bypass percent valid; otherwise, <c>false</c>.</returns>
        public Result IsBypassPctValid() {
            return ValidateOC(BypassPercent, OperatingConditionName.MA_Bypass_Percent);
        }
        /// <inheritdoc/>
        public override void UpdateViewModelProps(QUANOTO.FeatureStrings.FeatureOption option = null, QUANOTO.FeatureStrings.FeatureStringCategory cat = null) {
              // Only a call without a feature option, such as the one from the Model setter,
              // refreshes BypassPercent.
              if (option == null) {
                OnPropertyChanged("BypassPercent");
            }
        }
        /// <inheritdoc/>
        public string this[string propName] {
            get {
                var errorString = string.Empty;
                Result result = null;
                // Any other property name leaves result null, so no message is sent and the empty
                // string reports no error.
                if (propName == "BypassPercent") {
                    result = IsBypassPctValid();
                    if (result.IsError) {
                        errorString = result.Message;
                    }
                }
                if (result != null) {
                    result.Data = propName;
                    var message = new OCValidationMessage(result);
                    // The message is sent for valid values too, with Data set to the property
                    // name.
                    Messenger.Send(message);
                }
                return errorString;
            }
        }
        /// <inheritdoc/>
        public string Error {
            get { return string.Empty; }
       }
    }
}
