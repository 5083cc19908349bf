/*
 * A CondensingUnit exposed as IUnit whose only behavior is returning one fixed default feature
 * string; construction stays internal.
 */
using QUANOTO.Unit.Services.Interfaces;

namespace QUANOTO.Unit.Services.Models
{
    public class CLUnit : CondensingUnit, IUnit
    {
        internal CLUnit()
        {
            
        }

        public override string GetDefaultFeatureString()
        {
            return "CL-110-3-0-BA02-000:0000-000-000-000-00B0000-00-00000000B";
        }
    }
}
