using QUANOTO.Ecat.Domain.Objects;

namespace QUANOTO.Ecat.Orders.Models.FeatureEditor
{
    /// <summary>
    /// Model of a unit's design conditions in the Ecat FE tab; ToDomain hands the conditions to
    /// the engine service, which maps them to operating conditions.
    /// </summary>
    public class UnitConditionsModel
    {
        public UnitConditions UnitConditions { get; set; } = new UnitConditions();

        public UnitConditions ToDomain()
        {
            return UnitConditions;
        }
    }
}
