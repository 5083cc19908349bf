/*
 * A CondensingUnit exposed as IUnit whose only behavior is returning one fixed default feature
 * string.
 */
using QUANOTO.Unit.Services.Interfaces;

namespace QUANOTO.Unit.Services.Models
{
    public class CBUnit : CondensingUnit, IUnit
    {
        internal CBUnit()
        {
            
        }

        public override string GetDefaultFeatureString()
        {
            return "CB-B-024-1-B-1:0000D00";
        }
    }
}
