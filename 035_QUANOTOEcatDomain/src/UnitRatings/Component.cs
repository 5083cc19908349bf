using QUANOTO.Domain.Objects;

namespace QUANOTO.UnitRatings
{
    /// <summary>
    /// One line of a unit's nameplate: an electrical component (compressor, fan motor, pump motor ...)
    /// with the number of them the unit holds.
    /// </summary>
    public class Component : ElectricalComponent
    {
        public int Quantity { get; set; }
    }
}
