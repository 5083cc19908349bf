using QUANOTO.FeatureStrings;

namespace QUANOTO.Ecat.Domain.Objects
{
    /// <summary>
    /// The conditions attached to a unit condition. At present every feature string meets them.
    /// </summary>
    public class Conditions
    {
        public bool MeetsConditions(FeatureStringValues fsv)
        {
            // Always true, whatever values are passed.
            return true;
        }
    }
}
