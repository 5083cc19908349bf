/*
 * Holds a suction value and its Conditions for a DX air handler, built through the static Create
 * factory.
 */
namespace QUANOTO.Ecat.Domain.Objects
{
    public class DxAirHandler : UnitCondition
    {
        public double Suction { get; set; }

        public DxAirHandler() { }
        public static DxAirHandler Create(double suction, Conditions conditions)
        {
            var dxAirHandler = new DxAirHandler { Suction = suction, conditions = conditions };
            return dxAirHandler;
        }
    }
}
