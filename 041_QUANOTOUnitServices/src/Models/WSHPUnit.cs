/*
 * A SelfContainedUnit subclass whose only change is a fixed default feature string in place of the
 * base's null.
 */
using QUANOTO.Unit.Services.Interfaces;

namespace QUANOTO.Unit.Services.Models
{
    public class WSHPUnit : SelfContainedUnit, IUnit
    {
        internal WSHPUnit()
        {

        }

        public override string GetDefaultFeatureString()
        {
            return "WHA-024-C-0-1-1-000-00:00-0A-00-00-B0000-00000";
        }
    }
}
