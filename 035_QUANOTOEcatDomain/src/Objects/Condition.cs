using System.Collections.Generic;
using System.Linq;
using QUANOTO.FeatureStrings;

namespace QUANOTO.Ecat.Domain.Objects
{
    /// <summary>
    /// One rule of a Conditions list: every category must hold one of its options. The rules name
    /// feature categories without the layout's "F" (1A for F1A, 8 for F8) and the generation as
    /// TYPE.
    /// </summary>
    public class Condition
    {
        public List<FeatureStringCategory> FeatureCategories { get; } = new List<FeatureStringCategory>();

        public bool MeetsCondition(FeatureStringValues fsv)
        {
            return FeatureCategories.All(category =>
            {
                var value = CategoryValue(fsv.FsString, category.Code);
                return category.Options.Any(option => option.Option == value);
            });
        }

        private static string CategoryValue(FeatureString fs, string code)
        {
            if (code == "TYPE") return fs.Gen;
            var value = fs.FeatureByName(code, false);
            return string.IsNullOrEmpty(value) ? fs.FeatureByName("F" + code, false) : value;
        }
    }
}
