
namespace QUANOTO.Platform.Domain.Objects
{
    public class ModuleHeaterOutputDirectFire : ModuleOutput
    {
        public HeaterDirectFireOutput Heater { get; set; }
    }

    /// <summary>
    /// Direct-fire heater result that adds the burner flame size and the maximum temperature rise
    /// to the heater output.
    /// </summary>
    public class HeaterDirectFireOutput : HeaterOutput
    {
        internal DirectFireHeaterApplication Application { get; set; }
        /// <summary>
        /// Burner flame stretch length (ft).
        /// </summary>
        public double BurnerLength_ft { get; set; }
        /// <summary>
        /// Burner flame stretch width (in).
        /// </summary>
        public double BurnerProfileWidth_in { get; set; }
        /// <summary>
        /// Burner flame stretch height (in).
        /// </summary>
        public double BurnerProfileHeight_in { get; set; }
        public double TemperatureRiseMaximum { get; set; }
    }
}
