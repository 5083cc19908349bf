/*
 * Carries a heating airflow, an Isheat flag and the attached Conditions for an air-source heat
 * pump; the two Create overloads differ only in whether the flag is set.
 */
namespace QUANOTO.Ecat.Domain.Objects
{
    public class AirSourceHeatPump : UnitCondition
    {
        public double HeatCfm { get; set; }

        public bool Isheat { get; set; }


        public AirSourceHeatPump() { }
        /// <summary>
        /// Leaves Isheat at its default of false.
        /// </summary>
        public static AirSourceHeatPump Create(double heatCfm, Conditions conditions)
        {
            var airsourceheatpump = new AirSourceHeatPump { HeatCfm = heatCfm, conditions = conditions };
            return airsourceheatpump;
        }

        public static AirSourceHeatPump Create(double heatCfm, bool isheat, Conditions conditions)
        {
            var airSourceHeatPump = new AirSourceHeatPump { HeatCfm = heatCfm, Isheat = isheat, conditions = conditions };
            return airSourceHeatPump;
        }
    }
}
