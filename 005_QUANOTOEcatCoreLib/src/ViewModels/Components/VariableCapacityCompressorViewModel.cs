/*
 * Presents a variable-capacity compressor's modulation setting in two linked forms. One is an
 * absolute modulation value between a minimum and a maximum. The other is an operating percentage,
 * where 0% is the minimum and 100% is the default cooling modulation. Setting either form
 * recomputes the other, with _canUpdate stopping the two setters from feeding back into each
 * other, and the percentage is what gets written to Model.Data.ModulationValueCooling.
 * UpdateViewModelProps reloads the limits and the stored percentage from the model and derives the
 * highest allowed percentage; it runs when Model is assigned and after SetCompressorValues copies
 * new staging options into the model.
 */
using QUANOTO.Ecat.CoreLib.Models.Components;
using QUANOTO.FeatureStrings;
using QUANOTO.Unit.Services.Models;
using CommunityToolkit.Mvvm.Input;
using System;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Components
{
    public class VariableCapacityCompressorViewModel : ComponentViewModelBase
    {
        /// <summary>
        /// Cleared while one linked setter updates the other, so the second setter stores its value
        /// but does not recompute the first. Every clear is undone in a finally block.
        /// </summary>
        private bool _canUpdate = true;
        private double _operatingMinPct = 0;
        /// <summary>
        /// Starts at 100, so the first load checks the stored percentage against 0..100.
        /// UpdateViewModelProps then replaces it with the ceiling derived from the limits.
        /// </summary>
        private double _operatingMaxPct = 100;
        private double _operatingPct;
        private double _minModulationValue;
        private double _modulationValue;
        private double _maxModulationValue;
        private string _minModValLabel;
        private string _modValLabel;
        private string _maxModValLabel;
        private bool _showHeating;
        /// <summary>
        /// The default cooling modulation, which is the absolute value that maps to 100%. It is the
        /// upper end of the span used by both conversions.
        /// </summary>
        private double _defModCooling;

        public VariableCapacityCompressorModel Model
        {
            // Yields null if the base holds a model of another type.
            get => _model as VariableCapacityCompressorModel;
            set
            {
                if (SetProperty(ref _model, value, nameof(Model)))
                {
                    UpdateViewModelProps();
                }
            }
        }

        public double OperatingMinPct
        {
            get => _operatingMinPct;
            set => SetProperty(ref _operatingMinPct, value, nameof(OperatingMinPct));
        }

        public double OperatingMaxPct
        {
            get => _operatingMaxPct;
            set => SetProperty(ref _operatingMaxPct, value, nameof(OperatingMaxPct));
        }

        public double OperatingPct
        {
            get => _operatingPct;
            set
            {
                // Values outside OperatingMinPct..OperatingMaxPct are dropped silently.
                // SetProperty is evaluated before _canUpdate, so during a guarded update the
                // percentage is still stored, just without recomputing ModulationValue.
                if (value >= OperatingMinPct
                    && value <= OperatingMaxPct
                    && SetProperty(ref _operatingPct, value, nameof(OperatingPct))
                    && _canUpdate)
                {
                    try
                    {
                        _canUpdate = false;
                        // Example with minimum 20 and default 60: 125% gives 125/100*40+20 = 70.
                        ModulationValue = CalcPctRatio();
                        // The model keeps the percentage, not the absolute value.
                        Model.Data.ModulationValueCooling = _operatingPct;
                    }
                    finally
                    {
                        _canUpdate = true;
                    }
                }
            }
        }

        public double MinModulationValue
        {
            get => _minModulationValue;
            set => SetProperty(ref _minModulationValue, value, nameof(MinModulationValue));
        }

        public double ModulationValue
        {
            get => _modulationValue;
            set
            {
                // Checked against the backing fields, so the range comes from the last loaded
                // limits. A rejected value leaves both forms and the model untouched.
                if (value >= _minModulationValue
                    && value <= _maxModulationValue
                    && SetProperty(ref _modulationValue, value, nameof(ModulationValue))
                    && _canUpdate)
                {
                    try
                    {
                        _canUpdate = false;
                        // Example with minimum 20 and default 60: a value of 70 gives
                        // (70-20)/40*100 = 125%. If that percentage exceeds OperatingMaxPct, the
                        // OperatingPct setter drops it, and the model receives the previous
                        // percentage.
                        OperatingPct = CalcNormalizedPct();
                        Model.Data.ModulationValueCooling = _operatingPct;
                    }
                    finally
                    {
                        _canUpdate = true;
                    }
                }
            }
        }

        public double MaxModulationValue
        {
            get => _maxModulationValue;
            set => SetProperty(ref _maxModulationValue, value, nameof(MaxModulationValue));
        }

        public string MinModValLabel
        {
            get => _minModValLabel;
            set => SetProperty(ref _minModValLabel, value, nameof(MinModValLabel));
        }

        public string ModValLabel
        {
            get => _modValLabel;
            set => SetProperty(ref _modValLabel, value, nameof(ModValLabel));
        }

        public string ManModValLabel
        {
            get => _maxModValLabel;
            set => SetProperty(ref _maxModValLabel, value, nameof(ManModValLabel));
        }

        public bool ShowHeating
        {
            get { return _showHeating; }
            set { SetProperty(ref _showHeating, value); }
        }

        public RelayCommand<String> UpdateOperPctCmd { get; set; }
        public RelayCommand<String> UpdateModValCmd { get; set; }

        public VariableCapacityCompressorViewModel() : base() { }

        /// <summary>
        /// Assigning Model runs UpdateViewModelProps through the setter before the commands exist.
        /// The parameterless constructor leaves Model and both commands null.
        /// </summary>
        public VariableCapacityCompressorViewModel(VariableCapacityCompressorModel model, UnitBase unit) : base(unit)
        {
            Model = model;
            UpdateModValCmd = new RelayCommand<string>(UpdateModVal);
            UpdateOperPctCmd = new RelayCommand<string>(UpdateOperPct);
        }

        private double CalcNormalizedPct()
        {
            // Inverse of CalcPctRatio, rounded to a whole percent.
            return Math.Round((ModulationValue - MinModulationValue) / (_defModCooling - MinModulationValue) * 100, 0);
        }

        private double CalcPctRatio()
        {
            // Maps a percentage back to an absolute value, rounded to a whole number: 0% gives the
            // minimum and 100% gives the default.
            return Math.Round((OperatingPct / 100) * (_defModCooling - MinModulationValue) + MinModulationValue, 0);
        }

        private void GetCoolingData()
        {
            // Limits are loaded first because the OperatingPct assignment below already computes
            // ModulationValue and range-checks it against them. That computation still uses the
            // previous _defModCooling, which is set only afterwards, so UpdateViewModelProps
            // recomputes the value.
            MaxModulationValue = Model.Data.MaxModulationValueCooling;
            MinModulationValue = Model.Data.MinModulationValueCooling;
            // A stored value of zero or less counts as unset and is replaced by 100%. The check
            // runs against the OperatingMinPct and OperatingMaxPct in force at the time;
            // UpdateViewModelProps applies the value again once it has recomputed the maximum.
            OperatingPct = Model.Data.ModulationValueCooling > 0 ? Model.Data.ModulationValueCooling : 100;
            _defModCooling = Model.Data.DefaultModulationValueCooling;
        }

        /// <summary>
        /// Heating counterpart of GetCoolingData. It loads no default, so the conversions keep
        /// using the cooling default.
        /// </summary>
        private void GetHeatingData()
        {
            MaxModulationValue = Model.Data.MaxModulationValueHeating;
            MinModulationValue = Model.Data.MinModulationValueHeating;
            OperatingPct = Model.Data.ModulationValueHeating > 0 ? Model.Data.ModulationValueHeating : 100;
        }

        private string GetModValUnitsAsString()
        {
            string modValUnitStr = "";

            // A null Model or Data falls to the default branch, as does any unit not listed, and
            // the labels then carry no unit text.
            switch (Model?.Data?.ModulationValueUnit)
            {
                case Platform.Domain.Enum.ModulationValueUnits.Hertz:
                    modValUnitStr = "Hz";
                    break;
                case Platform.Domain.Enum.ModulationValueUnits.Percent:
                    modValUnitStr = "%";
                    break;
                case Platform.Domain.Enum.ModulationValueUnits.RPM:
                    modValUnitStr = "RPM";
                    break;
                case Platform.Domain.Enum.ModulationValueUnits.RPS:
                    modValUnitStr = "RPS";
                    break;
                case Platform.Domain.Enum.ModulationValueUnits.PWM:
                    modValUnitStr = "PWM";
                    break;
                default:
                    break;
            }

            return modValUnitStr;
        }

        /// <summary>
        /// Writes the same minimum and maximum to both cooling and heating, with separate defaults,
        /// then reloads. The stored ModulationValueCooling percentage is kept and reapplied against
        /// the new limits.
        /// </summary>
        public void SetCompressorValues(Platform.Domain.Objects.UnitCoolingStagingOptions options)
        {
            Model.Data.MaxModulationValueCooling = options.MaximumModulationValue;
            Model.Data.MinModulationValueCooling = options.MinimumModulationValue;
            Model.Data.DefaultModulationValueCooling = options.DefaultModulationValueCooling;

            Model.Data.MaxModulationValueHeating = options.MaximumModulationValue;
            Model.Data.MinModulationValueHeating = options.MinimumModulationValue;
            Model.Data.DefaultModulationValueHeating = options.DefaultModulationValueHeating;

            Model.Data.ModulationValueUnit = options.ModulationValueUnits;
            UpdateViewModelProps();
        }

        private void UpdateModVal(string value)
        {
            if (!String.IsNullOrEmpty(value))
            {
                var originalVal = ModulationValue;
                try
                {
                    ModulationValue = Convert.ToDouble(value);
                    // Raised even when the setter rejected the value, so a bound view re-reads the
                    // kept value instead of showing the rejected text.
                    OnPropertyChanged(nameof(ModulationValue));
                }
                catch (Exception e)
                {
                    ModulationValue = originalVal;
                }
            }
        }

        private void UpdateOperPct(string value)
        {
            if (!String.IsNullOrEmpty(value))
            {
                try
                {
                    // Unparseable text is ignored, and an out-of-range number is dropped by the
                    // setter. Unlike UpdateModVal, no change notification is raised here.
                    OperatingPct = Convert.ToDouble(value);
                }
                catch (Exception e)
                {
                }
            }
        }

        public override void UpdateViewModelProps(FeatureOption option = null, FeatureStringCategory cat = null)
        {
            // A non-null option is ignored; only the plain refresh reloads from the model.
            if (option == null)
            {
                GetCoolingData();
                MinModValLabel = $"Minimum {GetModValUnitsAsString()}";
                ModValLabel = $"Operating {GetModValUnitsAsString()}";
                ManModValLabel = $"Maximum {GetModValUnitsAsString()}";

                // Update dependendent variables
                try
                {
                    // Keeps the assignments below from running through the linked setters while
                    // the limits are still being derived.
                    _canUpdate = false;

                    // Example with minimum 20, default 60 and a stored 100%: 1.0*40+20 = 60.
                    var val = OperatingPct / 100 * (_defModCooling - MinModulationValue) + MinModulationValue;
                    ModulationValue = Math.Round(val, 0);

                    if (_defModCooling - MinModulationValue == 0)
                    {
                        // Equal default and minimum would divide by zero, so the ceiling is pinned
                        // at 1%.
                        OperatingMaxPct = 1;
                    }
                    else
                    {
                        // Example with minimum 20, default 60 and maximum 80: (80-20)/(60-20)*100
                        // = 150, so percentages up to 150% reach the maximum.
                        val = (MaxModulationValue - MinModulationValue) / (_defModCooling - MinModulationValue) * 100;
                        OperatingMaxPct = Math.Round(val, 0);
                    }

                    // Reapplied now that OperatingMaxPct reflects the loaded limits.
                    OperatingPct = Model.Data.ModulationValueCooling > 0 ? Model.Data.ModulationValueCooling : 100;
                    // With _canUpdate cleared, the OperatingPct setter did not update
                    // ModulationValue, so it is derived here from the reapplied percentage.
                    ModulationValue = CalcPctRatio();
                }
                finally
                {
                    _canUpdate = true;
                }

                // Raised for every displayed value whether or not SetProperty changed it, so
                // bindings read each one after a reload.
                OnPropertyChanged(nameof(OperatingMinPct));
                OnPropertyChanged(nameof(OperatingPct));
                OnPropertyChanged(nameof(OperatingMaxPct));
                OnPropertyChanged(nameof(MinModulationValue));
                OnPropertyChanged(nameof(ModulationValue));
                OnPropertyChanged(nameof(MaxModulationValue));
                OnPropertyChanged(nameof(MinModValLabel));
                OnPropertyChanged(nameof(ModValLabel));
                OnPropertyChanged(nameof(ManModValLabel));
            }
        }
    }
}
