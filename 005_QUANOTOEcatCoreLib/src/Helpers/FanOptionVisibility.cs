using CommunityToolkit.Mvvm.ComponentModel;

namespace QUANOTO.Ecat.CoreLib.Helpers {
    /// <summary>
    /// Simple POCO to manage what SuppyFanSelection options are visible on the UI
    /// </summary>
    public partial class FanOptionVisibility : ObservableRecipient {
        /// <summary>
        /// Each field generates a public notifying property, e.g. BackdraftDamper; all start false.
        /// </summary>
        [ObservableProperty]
        private bool _backdraftDamper;

        [ObservableProperty]
        private bool _vfdType;

        [ObservableProperty]
        private bool _vfdBypass;

        [ObservableProperty]
        private bool _shaftGrounding;

        [ObservableProperty]
        private bool _piezoRing;

        [ObservableProperty]
        private bool _minBandSize;
    }
}
