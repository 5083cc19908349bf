/*
 * Holds HeatCfm, LaDb, a heatstaging count and an Isheat flag with Conditions; the three Create
 * overloads share HeatCfm and LaDb and differ in which optional member, if any, they set.
 */
namespace QUANOTO.Ecat.Domain.Objects
{
    public class GasHeat : UnitCondition
    {
        public double HeatCfm { get; set; }
        public double LaDb { get; set; }
        public int heatstaging { get; set; }
        public bool Isheat { get; set; }

        public GasHeat() { }

        public static GasHeat Create(double heatCfm, double ladb, Conditions conditions)
        {
            var gasheat = new GasHeat { HeatCfm = heatCfm, LaDb = ladb, conditions = conditions };
            return gasheat;
        }

        public static GasHeat Create(double heatCfm, double ladb, bool isheat, Conditions conditions)
        {
            var gasheat = new GasHeat { HeatCfm = heatCfm, LaDb = ladb, Isheat = isheat, conditions = conditions };
            return gasheat;
        }
        /// <summary>
        /// An int third argument selects this overload; heatstaging is set and Isheat stays false.
        /// </summary>
        public static GasHeat Create(double heatCfm, double ladb, int HeatStaging, Conditions conditions)
        {
            var gasheat = new GasHeat { HeatCfm = heatCfm, LaDb = ladb, heatstaging = HeatStaging, conditions = conditions };
            return gasheat;
        }

    }
}
