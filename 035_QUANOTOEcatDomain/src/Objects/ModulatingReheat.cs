/*
 * Reheat option holding a target leaving air temperature, gated by the inherited conditions
 * through ValidForUnit.
 */
namespace QUANOTO.Ecat.Domain.Objects
{
    public class ModulatingReheat : UnitCondition
    {
        public double DesiredLeavingAirTemperature { get; set; }

        public ModulatingReheat() { }

        /// <summary>
        /// Conditions pass straight through; unlike Temperature.Create, a null argument is kept as
        /// null.
        /// </summary>
        public static ModulatingReheat Create(double desiredLeavingAirTemp, Conditions conditions)
            => new ModulatingReheat()
            {
                DesiredLeavingAirTemperature = desiredLeavingAirTemp,
                conditions = conditions
            };
    }
}
