/*
 * A platform result that also carries the list of feature string conversions.
 */
using QUANOTO.Platform.Domain;
using System.Collections.Generic;

namespace QUANOTO.Platform.Entity
{
    internal sealed class FeatureStringConversionDataResult : PlatformResult
    {
        internal List<FeatureStringConversion> Conversions { get; set; }
    }
}
