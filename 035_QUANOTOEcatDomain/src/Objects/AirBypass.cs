/*
 * Holds a bypass airflow percentage together with the Conditions that govern it, built through the
 * static Create factory.
 */
namespace QUANOTO.Ecat.Domain.Objects
{
    public class AirBypass : UnitCondition
    {
        public double BypassCfmPercent { get; set; }

        protected AirBypass() { }

        public static AirBypass Create(double bypassCfmPercent, Conditions conditions)
        {
            var airBypass = new AirBypass { BypassCfmPercent = bypassCfmPercent, conditions = conditions };
            return airBypass;
        }
    }
}
