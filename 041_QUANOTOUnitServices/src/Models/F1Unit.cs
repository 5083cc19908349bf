/*
 * An AirHandlingUnit exposed as IUnit whose only behavior is returning one fixed default feature
 * string.
 */
using QUANOTO.Unit.Services.Interfaces;

namespace QUANOTO.Unit.Services.Models
{
    public class F1Unit : AirHandlingUnit, IUnit
    {
        internal F1Unit()
        {
            
        }

        public override string GetDefaultFeatureString()
        {
            return "F1-B-024-1-V-0:A000000000";
        }
    }
}
