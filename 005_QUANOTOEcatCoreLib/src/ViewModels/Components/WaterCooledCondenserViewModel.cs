/*
 * Exposes a water-cooled condenser's fluid conditions: glycol percentage, fluid temperature, flow
 * in GPM, and whether the fluid is glycol. Values are read from and written to Model.Data, with
 * _isGlycol as the only local copy. Each setter writes the model only on a real change and then
 * sends a ConditionChangedMessage carrying the model. Validation runs through IDataErrorInfo: the
 * indexer checks one of the three numeric values against its operating condition and also
 * broadcasts the result as an OCValidationMessage.
 */
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Models.Components;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Unit.Services.Models;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using System;
using System.ComponentModel;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Components
{
    public class WaterCooledCondenserViewModel : ComponentViewModelBase, IDataErrorInfo
    {
        #region Fields and Properties
        private bool _isGlycol = false;

        public WaterCooledCondenserModel Model
        {
            get => _model as WaterCooledCondenserModel;
            set
            {
                if (SetProperty(ref _model, value, nameof(Model)))
                {
                    UpdateViewModelProps();
                }
            }
        }

        public double GlycolPct
        {
            // Reads and writes Model.Data directly, so it needs a non-null Model. The setter skips
            // equal values, so no message is sent for them.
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
            // Shown rounded to two decimals, while the setter compares against and stores the full
            // value.
            get => Math.Round(Model.Data.Gpm, 2);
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

        /// <summary>
        /// Only PropyleneGlycol_Water reads as true; any other fluid type reads as false, and
        /// setting false stores Water.
        /// </summary>
        public bool IsGlycol
        {
            // The getter overwrites _isGlycol from the model's fluid type, so SetProperty compares
            // against the model's state rather than the last value set. Like the other setters,
            // a change here sends a ConditionChangedMessage.
            get => _isGlycol = Model.Data.FluidType == FluidType.PropyleneGlycol_Water;
            set
            {
                if (SetProperty(ref _isGlycol, value, nameof(IsGlycol)))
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
        #endregion

        public WaterCooledCondenserViewModel() : base() { }

        /// <summary>
        /// Assigning Model raises change notifications for the three numeric values through
        /// UpdateViewModelProps. InitializeUnitManager runs only when UnitManager is still null at
        /// this point.
        /// </summary>
        public WaterCooledCondenserViewModel(WaterCooledCondenserModel model, UnitBase unit) : base(unit)
        {
            Model = model;
            if (UnitManager == null)
            {
                InitializeUnitManager();
            }

        }

        #region Validation
        /// <summary>
        /// Each check passes the current value to ValidateOC with the matching operating condition
        /// name; for GPM this is the rounded value.
        /// </summary>
        public Result IsGlycolPctValid()
        {
            return ValidateOC(GlycolPct, OperatingConditionName.GlycolPercentage);
        }
        public Result IsFluidTempValid()
        {
            return ValidateOC(FluidTemp, OperatingConditionName.FluidTemp);
        }
        public Result IsGPMValid()
        {
            return ValidateOC(GPM, OperatingConditionName.Gpm);
        }
        #endregion


        /// <summary>
        /// Updates viewmodel based on feature string configuration.
        /// </summary>
        /// <param name="option">The feature option that contains the view model feature setting.</param>
        /// <param name="cat">The feature option category.</param>
        public override void UpdateViewModelProps(FeatureOption option = null, FeatureStringCategory cat = null)
        {
            // The values live in Model.Data rather than in fields, so a refresh only needs to
            // re-raise their change notifications. A non-null option does nothing.
            if (option == null)
            {
                OnPropertyChanged(nameof(GlycolPct));
                OnPropertyChanged(nameof(FluidTemp));
                OnPropertyChanged(nameof(GPM));
            }
        }

        #region IDataErrorInfo implementation

        /// <summary>
        /// Called by bindings for each property name. Returns the Result message on error and an
        /// empty string otherwise. Names other than the three numeric values get no check and no
        /// message.
        /// </summary>
        public string this[string propName]
        {
            get
            {
                string error = string.Empty;
                Result r = null;

                switch (propName)
                {
                    case nameof(GlycolPct):
                        r = IsGlycolPctValid();
                        if (r.IsError)
                        {
                            error = r.Message;
                        }
                        break;

                    case nameof(FluidTemp):
                        r = IsFluidTempValid();
                        if (r.IsError)
                        {
                            error = r.Message;
                        }
                        break;

                    case nameof(GPM):
                        r = IsGPMValid();
                        if (r.IsError)
                        {
                            error = r.Message;
                        }
                        break;
                }
                if (r != null)
                {
                    // Every checked query is broadcast, valid or not, so listeners also learn when
                    // an earlier error clears.
                    r.Data = propName; // Set the data to the property name for validation messages
                    var validationMsg = new OCValidationMessage(r);
                    Messenger.Send(validationMsg);
                }

                return error;
            }
        }

        public string Error
        {
            // No object-level error is reported; errors come only per property.
            get { return String.Empty; }
        }
        #endregion
    }
}
