using QUANOTO.Domain.Types;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Models.Components;
using QUANOTO.Platform.Domain.Enum;
using CommunityToolkit.Mvvm.Messaging;
using System.ComponentModel;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Components {
    /// <inheritdoc/>
    public class PressureViewModel : ComponentViewModelBase, IDataErrorInfo {

        /// <summary>
        /// Gets or sets the model.
        /// </summary>
        /// <value>The model.</value>
        public PressureModel Model {
            get { return _model as PressureModel; }
            set {
                if (SetProperty(ref _model, value)) {
                    // when setting the model we need to update the view model to match
                    UpdateViewModelProps();
                }
            }
        }
        /// <summary>
        /// Gets or sets the dirty filter static pressure.
        /// </summary>
        /// <value>The dirty filter static pressure.</value>
        public double DirtyFiltSP {
            get { return Model.Data.DirtyFiltSP; }
            set {
                if (Model.Data.DirtyFiltSP != value) {
                    Model.Data.DirtyFiltSP = value;
                    Messenger.Send(new ConditionChangedMessage(_model));
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// Gets or sets the return air static pressure.
        /// </summary>
        /// <value>The return air static pressure.</value>
        public double RASP {
            get { return Model.Data.RASP; }
            set {
                if (Model.Data.RASP != value) {
                    Model.Data.RASP = value;
                    Messenger.Send(new ConditionChangedMessage(_model));
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// Gets or sets the supply static pressure.
        /// </summary>
        /// <value>The supply static pressure.</value>
        public double SupplySP {
            get => Model.Data.SupplySP;
            set {
                if (Model.Data.SupplySP != value) {
                    Model.Data.SupplySP = value;
                    Messenger.Send(new ConditionChangedMessage(_model));
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// Gets or sets the vav static pressure.
        /// </summary>
        /// <value>The vav static pressure.</value>
        public double VAVSP {
            get => Model.Data.VAVSP;
            set {
                if (Model.Data.VAVSP != value) {
                    Model.Data.VAVSP = value;
                    Messenger.Send(new ConditionChangedMessage(_model));
                    OnPropertyChanged();
                }
            }
        }

        /// <inheritdoc/>
        public PressureViewModel() { }
        /// <inheritdoc/>

        public PressureViewModel(PressureModel model, QUANOTO.Unit.Services.Models.UnitBase unit) : base(unit) { 
            Model = model;
            // The unit manager is created only if the base has not already done so.
            if (UnitManager == null) {
                InitializeUnitManager();
            }
        }

        /// <summary>
        /// Determines if the dirty filter static pressure is valid.
        /// </summary>
        /// <returns><c>true</c> if dirty filter static pressure valid; otherwise, <c>false</c>.</returns>
        public Result IsDirtyFilterValid() {
            return ValidateOC(DirtyFiltSP, OperatingConditionName.Dirty_Filt_SP);
        }

        /// <summary>
        /// Determines whether return air static pressure is valid.
        /// </summary>
        /// <returns><c>true</c> if return air static pressure is valid; otherwise, <c>false</c>.</returns>
        public Result IsRASPValid() {
            return ValidateOC(RASP, OperatingConditionName.RA_SP);
        }

        /// <summary>
        /// Determines whether supply static pressure sp is valid.
        /// </summary>
        /// <returns><c>true</c> if supply static pressure sp valid; otherwise, <c>false</c>.</returns>
        public Result IsSupplySPValid() {
            return ValidateOC(SupplySP, OperatingConditionName.Supply_SP);
        }
        /// <inheritdoc/>
        public override void UpdateViewModelProps(QUANOTO.FeatureStrings.FeatureOption option = null, QUANOTO.FeatureStrings.FeatureStringCategory cat = null) {
            // All four pressures are refreshed together on a full refresh; a feature option change
            // leaves them untouched.
            if (option == null) {
                OnPropertyChanged("DirtyFiltSP");
                OnPropertyChanged("RASP");
                OnPropertyChanged("SupplySP");
                OnPropertyChanged("VAVSP");
            }
        }
        /// <inheritdoc/>
        public string this[string propName] {
            get {
                var errorString = string.Empty;
                Result result = null;
                // VAVSP falls to the default branch, so it is never validated and sends no
                // validation message.
                switch (propName) {
                    case "DirtyFiltSP":
                        result = IsDirtyFilterValid();
                        if (result.IsError) {
                            errorString = result.Message;
                        }
                        break;
                    case "RASP":
                        result = IsRASPValid();
                        if (result.IsError) {
                            errorString = result.Message;
                        }
                        break;
                    case "SupplySP":
                        result = IsSupplySPValid();
                        if (result.IsError) {
                            errorString = result.Message;
                        }
                        break;
                    default:
                        break;
                }
                // A message is sent for each validated pressure whether it passed or failed, so
                // listeners can clear earlier errors.
                if (result != null) {
                    result.Data = propName;
                    var message = new OCValidationMessage(result);
                    Messenger.Send(message);
                }
                return errorString;
            }
        }
        /// <inheritdoc/>
        public string Error {
            // Whole-object errors are never reported; only per-property messages are used.
            get { return string.Empty; }
        }
    }
}
