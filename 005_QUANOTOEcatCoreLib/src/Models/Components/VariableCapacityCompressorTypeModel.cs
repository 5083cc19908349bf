/*
 * Exposes compressor modulation for one cooling and one heating operating condition as
 * percentages; the min, max, default and unit values are stored only in this object. The two
 * modulation properties read and write each condition's CompressorModulationFraction, scaling by
 * 100 in each direction. The conditions must therefore be supplied through the two-argument
 * constructor or RefreshData before those properties are read. RefreshData swaps in new conditions
 * and raises notifications so bindings re-read.
 */
using QUANOTO.Platform.Domain.Enum;
using CommunityToolkit.Mvvm.ComponentModel;

namespace QUANOTO.Ecat.CoreLib.Models.Components
{
    public class VariableCapacityCompressorTypeModel : ObservableObject
    {
        /// <summary>
        /// Held by reference as passed in, so the modulation setters change those condition objects
        /// directly. Both are null after the parameterless constructor.
        /// </summary>
        private QUANOTO.Platform.Domain.Objects.OperatingCondition _ocCooling;
        private QUANOTO.Platform.Domain.Objects.OperatingCondition _ocHeating;

        #region Constructors
        public VariableCapacityCompressorTypeModel()
        {
            MaxModulationValueCooling = 0.0;
            MinModulationValueCooling = 0.0;
            // Setting this to 0 divides to 0 and skips the write because _ocCooling is null.
            // Setting the heating value to 0 matches the field default, so SetProperty returns
            // false. Neither assignment touches the null conditions.
            ModulationValueCooling = 0;
            MaxModulationValueHeating = 0.0;
            MinModulationValueHeating = 0.0;
            ModulationValueHeating = 0;
            ModulationValueUnit = ModulationValueUnits.Percent;
        }

        /// <summary>
        /// Stores only the conditions. Max, Min and Default keep their type defaults, and
        /// ModulationValueUnit is not set to Percent here.
        /// </summary>
        public VariableCapacityCompressorTypeModel(QUANOTO.Platform.Domain.Objects.OperatingCondition ocCooling, QUANOTO.Platform.Domain.Objects.OperatingCondition ocHeating)
        {
            _ocCooling = ocCooling;
            _ocHeating = ocHeating;
        }
        #endregion


        #region Properties
        public double DefaultModulationValueCooling 
        { 
            get => _defaultModulationValueCooling;
            set => SetProperty(ref _defaultModulationValueCooling, value);
        }
        private double _defaultModulationValueCooling;

        public double ModulationValueCooling
        {
            // Reports a percentage: a stored fraction of 0.45 reads as 45.
            get => _ocCooling.CompressorModulationFraction * 100;
            set
            {
                // Converts the incoming percentage to a fraction before comparing, so setting 75
                // compares against and stores 0.75.
                value /= 100;
                if (_ocCooling != null && _ocCooling.CompressorModulationFraction != value)
                {
                    _ocCooling.CompressorModulationFraction = value;
                    // Sets the compressor modulation to the same input
                    // for both heating and cooling process
                    _ocHeating.CompressorModulationFraction = value;
                    // Only the cooling name is raised, even though the heating fraction also
                    // changed. Heating bindings update on RefreshData or through their own setter.
                    OnPropertyChanged(nameof(ModulationValueCooling));
                }
            }
        }

        
        /// <summary>
        /// Stored locally and not consulted by the modulation setters, which accept any value
        /// without clamping.
        /// </summary>
        public double MaxModulationValueCooling
        {
            get => _maxModulationValueCooling;
            set => SetProperty(ref _maxModulationValueCooling, value);
        }
        private double _maxModulationValueCooling;

        /// <summary>
        /// The Minimum modulation value for cooling
        /// </summary>
        public double MinModulationValueCooling
        {
            get => _minModulationValueCooling;
            set => SetProperty(ref _minModulationValueCooling, value);
        }
        private double _minModulationValueCooling;

        public double DefaultModulationValueHeating
        {
            get => _defaultModulationValueHeating;
            set => SetProperty(ref _defaultModulationValueHeating, value);
        }
        private double _defaultModulationValueHeating;

        /// <summary>
        /// The current modulation value for heating
        /// </summary>
        public double ModulationValueHeating
        {
            // Scales the fraction by 100 like the cooling getter, and refreshes
            // the backing field on every read so SetProperty compares against the condition's
            // current value.
            get => _modulationValueHeating = _ocHeating.CompressorModulationFraction * 100;
            set
            {
                // SetProperty raises PropertyChanged before the next line writes the condition. A
                // handler that reads this property during that event therefore still sees the
                // previous fraction.
                if (SetProperty(ref _modulationValueHeating, value))
                {
                    // Writes only the heating condition, whereas the cooling setter writes both.
                    _ocHeating.CompressorModulationFraction = value / 100;
                }
            }
        }
        private double _modulationValueHeating;

        /// <summary>
        /// The Maximum modulation value alowed for heating
        /// </summary>
        public double MaxModulationValueHeating
        {
            get => _maxModulationValueHeating;
            set => SetProperty(ref _maxModulationValueHeating, value);
        }
        private double _maxModulationValueHeating;

        /// <summary>
        /// THe Minimum modulation value for heating
        /// </summary>
        public double MinModulationValueHeating
        {
            get => _minModulationValueHeating;
            set => SetProperty(ref _minModulationValueHeating, value);
        }
        private double _minModulationValueHeating;

        /// <summary>
        /// Modulation Value Units i.e. Percent
        /// </summary>
        public ModulationValueUnits ModulationValueUnit
        {
            get => _modulationValueUnits;
            set => SetProperty(ref _modulationValueUnits, value);
        }
        private ModulationValueUnits _modulationValueUnits;
        #endregion


        #region Public Functions
        /// <summary>
        /// Refreshes all data within the model
        /// </summary>
        public void RefreshData(QUANOTO.Platform.Domain.Objects.OperatingCondition ocCooling, QUANOTO.Platform.Domain.Objects.OperatingCondition ocHeating)
        {
            _ocCooling = ocCooling;
            _ocHeating = ocHeating;

            // Raises every property, including the locally stored ones, so each binding re-reads
            // after the swap and the modulation getters use the new conditions.
            OnPropertyChanged(nameof(DefaultModulationValueCooling));
            OnPropertyChanged(nameof(ModulationValueCooling));
            OnPropertyChanged(nameof(MaxModulationValueCooling));
            OnPropertyChanged(nameof(MinModulationValueCooling));
            OnPropertyChanged(nameof(DefaultModulationValueHeating));
            OnPropertyChanged(nameof(ModulationValueHeating));
            OnPropertyChanged(nameof(MaxModulationValueHeating));
            OnPropertyChanged(nameof(MinModulationValueHeating));
            OnPropertyChanged(nameof(ModulationValueUnit));
        }
        #endregion
    }
}
