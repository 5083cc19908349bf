/*
 * Holds HeatCfm, LaDb, a heatstaging count and an Isheat flag with Conditions; each Create
 * overload sets HeatCfm and LaDb plus at most one optional member, leaving the others at their
 * defaults.
 */
namespace QUANOTO.Ecat.Domain.Objects
{
    public class ElectricHeat : UnitCondition
    {
        public double HeatCfm { get;  set; }
        public double LaDb { get;  set; }
        public int heatstaging { get; set; }
        public bool Isheat { get; set; }

        public ElectricHeat() { }

        public static ElectricHeat Create(double heatCfm, double ladb, Conditions conditions)
        {
            var Electricheat = new ElectricHeat { HeatCfm = heatCfm, LaDb = ladb, conditions = conditions };
            return Electricheat;
        }

        /// <summary>
        /// The overload is chosen by the third argument's type: a bool lands here, and an int goes
        /// to the staging overload below.
        /// </summary>
        public static ElectricHeat Create(double heatCfm, double ladb, bool isheat, Conditions conditions)
        {
            var Electricheat = new ElectricHeat { HeatCfm = heatCfm, LaDb = ladb, Isheat = isheat, conditions = conditions };
            return Electricheat;
        }
        public static ElectricHeat Create(double heatCfm, double ladb, int HeatStaging, Conditions conditions)
        {
            var Electricheat = new ElectricHeat { HeatCfm = heatCfm, LaDb = ladb, heatstaging = HeatStaging, conditions = conditions };
            return Electricheat;
        }
    }
}
