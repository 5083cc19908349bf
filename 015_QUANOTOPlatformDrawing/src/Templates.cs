/*
 * Declares an empty internal class that has only a parameterless constructor.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Extension;

namespace QUANOTO.Platform.Drawing
{
    internal class Templates
    {
        public Templates() { }
    }
}
