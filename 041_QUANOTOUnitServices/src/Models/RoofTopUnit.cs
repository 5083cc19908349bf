using QUANOTO.FeatureConditioning;
using QUANOTO.FeatureConditioning.Rules;
using QUANOTO.FeatureStrings;
using QUANOTO.Unit.Services.Repositories.FeatureMaster;
using QUANOTO.Unit.Services.Repositories.QUANOTO_ForNestedDbContext;
using QUANOTO.Unit.Services.Interfaces;
using QUANOTO.Unit.Services.Repositories.Price;

namespace QUANOTO.Unit.Services.Models
{
    public class RoofTopUnit : UnitBase
    {
        public RoofTopUnit():base()
        {

        }

    }
}
