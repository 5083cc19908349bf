/*
 * Holds HeatCfm, EaTemp, LaDb and a preheat-on flag with their Conditions; Create sets all five in
 * one call, and the public constructor leaves them at defaults.
 */
namespace QUANOTO.Ecat.Domain.Objects
{
    public class ElectricPreheat : UnitCondition
    {
        public double HeatCfm { get; set; }
        public double EaTemp { get; set; }
        public double LaDb { get; set; }
        public bool PreheatOn { get; set; }

        public ElectricPreheat() { }

        public static ElectricPreheat Create(double heatCfm, double eaTemp, double laDb, bool preheatOn, Conditions conditions)
        {
            var electricPreheat = new ElectricPreheat { HeatCfm = heatCfm, EaTemp = eaTemp,  LaDb = laDb, PreheatOn = preheatOn, conditions = conditions };
            return electricPreheat;
        }
    }
}
