/*
 * A plain holder of mixed-air dry- and wet-bulb temperatures for cooling and heating, plus
 * entering-air dry- and wet-bulb temperatures for heating.
 */
namespace QUANOTO.Ecat.Domain.Objects
{
    public class CombinedTemperatureModel
    {
        public double MixedAirDryBulbCooling { get; set; }
        public double MixedAirDryBulbHeating { get; set; }
        public double MixedAirWetBulbHeating { get; set; }
        public double MixedAirWetBulbCooling { get; set; }
        public double EnteringAirDryBulbHeating { get; set; }
        public double EnteringAirWetBulbHeating { get; set; }
    }
}
