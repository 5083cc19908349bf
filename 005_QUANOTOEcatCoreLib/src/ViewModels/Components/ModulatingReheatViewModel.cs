using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Models.Components;
using CommunityToolkit.Mvvm.Messaging;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Components {
    /// <inheritdoc/>
    public class ModulatingReheatViewModel : ComponentViewModelBase {
        /// <summary>
        /// Gets or sets the model.
        /// </summary>
        /// <value>The model.</value>
        public ModulatingReheatModel Model {
            // The cast yields null when _model holds another model type; the properties below then
            // throw.
            get { return _model as ModulatingReheatModel; }
            set {
                if (SetProperty(ref _model, value)) {
                    // when setting the model we need to update the view model to match
                    UpdateViewModelProps();
                }
            }
        }
        /// <summary>
        /// Gets or sets the desired leaving air temperature.
        /// </summary>
        /// <value>The desired leaving air temperature.</value>
        public double DesiredLeavingAirTemperature {
            get { return Model.Data.DesiredLeavingAirTemperature; }
            set {
                // Unchanged values are skipped so no needless ConditionChangedMessage is sent.
                if (Model.Data.DesiredLeavingAirTemperature != value) {
                    Model.Data.DesiredLeavingAirTemperature = value;
                    Messenger.Send(new ConditionChangedMessage(_model));
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// Gets or sets whether to size auxiliary heating using reheat.
        /// </summary>
        /// <value>Whether to size aux heating using reheat.</value>
        public bool IsSizeAuxHeatingUsingReheat {
            get { return Model.Data.SizeAuxiliaryHeatUsingReheat; }
            // No equality check here: every assignment flags the model as needing performance and
            // sends a condition change, even if the value is the same.
            set { 
                Model.Data.SizeAuxiliaryHeatUsingReheat = value;
                // Unlike the temperature, this setting changes sizing, so the model is marked as
                // requiring a performance run.
                Model.ChangeRequiresPerformance = true;
                Messenger.Send(new ConditionChangedMessage(_model));
                OnPropertyChanged(); 
            }
        }
        private bool _showSizeAuxHeating = true;
        /// <summary>
        /// Gets whether to show size for aux heating.
        /// </summary>
        public bool ShowSizeAuxHeating { get => _showSizeAuxHeating; set => SetProperty( ref _showSizeAuxHeating, value); }

        /// <inheritdoc/>
        public ModulatingReheatViewModel() { }
        /// <inheritdoc/>

        public ModulatingReheatViewModel(ModulatingReheatModel model, QUANOTO.Unit.Services.Models.UnitBase unit) : base(unit) {
            Model = model;
        }

        /// <inheritdoc/>
        public override void UpdateViewModelProps(QUANOTO.FeatureStrings.FeatureOption option = null, QUANOTO.FeatureStrings.FeatureStringCategory cat = null) {
            // The temperature is refreshed only on a full refresh; an option change still
            // recomputes ShowSizeAuxHeating below.
            if (option == null) {
                OnPropertyChanged("DesiredLeavingAirTemperature");
            }

            // The sizing choice is shown only when main heat is used as reheat and the unit has
            // electric or gas heat; for example main-heat-as-reheat with gas heat shows it,
            // without either heat type it hides.
            ShowSizeAuxHeating = 
                this.Unit.FeatureString.UnitOptions.Has_MainHeatAsReheat &&
                (this.Unit.FeatureString.UnitOptions.Has_ElectricHeat || this.Unit.FeatureString.UnitOptions.Has_GasHeat);
        }
    }
}
