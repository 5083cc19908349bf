/*
 * Observable model that holds heating and cooling CFM values, their bulb models, bypass settings
 * and several UI flags for one temperature setup. Every property setter goes through
 * ObservableObject.SetProperty. SetProperty stores the value and raises PropertyChanged only when
 * the new value differs from the current one, so bound views refresh only on real changes. Only
 * the constructors set defaults, and no property derives its value from another.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace QUANOTO.Ecat.CoreLib.Models.Components
{
    public class TemperatureTypeModel : ObservableObject
    {
        #region Constructors
        /// <summary>
        /// Starts with CfmUiEnabled true and new BulbTypeModel instances, so both bulb properties
        /// are non-null until someone assigns null. Every other flag and number keeps its type
        /// default: false, 0, and a null Name.
        /// </summary>
        public TemperatureTypeModel()
        {
            _cfmUiEnabled = true;
            _coolingBulbs = new();
            _heatingBulbs = new();
        }

        /// <summary>
        /// Runs the parameterless constructor first and then overwrites its defaults. The passed
        /// bulb models replace the new ones, so a null argument leaves that property null, while
        /// CfmUiEnabled stays true.
        /// </summary>
        public TemperatureTypeModel(double heatingCFM, BulbTypeModel heatingBulbs, double coolingCFM, BulbTypeModel coolingBulbs) : this()
        {
            HeatingCFM = heatingCFM;
            HeatingBulbs = heatingBulbs;
            CoolingCFM = coolingCFM;
            CoolingBulbs = coolingBulbs;
        }
        #endregion


        #region Properties
        public bool CfmDisabled
        {
            get => _cfmDisabled;
            set => SetProperty(ref _cfmDisabled, value);
        }
        private bool _cfmDisabled;

        public bool CfmUiEnabled
        {
            get => _cfmUiEnabled;
            set => SetProperty(ref _cfmUiEnabled, value);
        }
        private bool _cfmUiEnabled;

        public bool OverrideMixedAirCfm
        {
            get => _overrideMixedAirCfm;
            set => SetProperty(ref _overrideMixedAirCfm, value);
        }
        private bool _overrideMixedAirCfm;

        public bool HideCooling
        {
            get => _hideCooling;
            set => SetProperty(ref _hideCooling, value);
        }
        private bool _hideCooling;

        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }
        private string _name;

        public bool IsGPM
        {
            get => _isGPM;
            set => SetProperty(ref _isGPM, value);
        }
        private bool _isGPM;
        
        public double CoolingCFM
        {
            get => _coolingCFM;
            set => SetProperty(ref _coolingCFM, value);
        }
        private double _coolingCFM;

        public BulbTypeModel CoolingBulbs
        {
            get => _coolingBulbs;
            set => SetProperty(ref _coolingBulbs, value);
        }
        private BulbTypeModel _coolingBulbs;

        public double HeatingCFM
        {
            get => _heatingCFM;
            set => SetProperty(ref _heatingCFM, value);
        }
        private double _heatingCFM;

        public BulbTypeModel HeatingBulbs
        {
            get => _heatingBulbs;
            set => SetProperty(ref _heatingBulbs, value);
        }
        private BulbTypeModel _heatingBulbs;

        public bool HasBypass
        {
            get => _hasBypass;
            set => SetProperty(ref _hasBypass, value);
        }
        private bool _hasBypass;

        /// <summary>
        /// Stored exactly as given; no setter here checks its range or ties it to HasBypass.
        /// </summary>
        public double BypassCfmPercent
        {
            get => _bypassCfmPercent;
            set => SetProperty(ref _bypassCfmPercent, value);
        }
        private double _bypassCfmPercent;
        #endregion


        #region Public Functions
        public void RefreshData()
        {
        }
        #endregion
    }
}
