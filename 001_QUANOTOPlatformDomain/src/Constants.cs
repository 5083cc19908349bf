/*
 * Holds one density value, 0.296 kg/m3 by its suffix, under a long name and a short alias.
 */
using QUANOTO.Platform.EngineeringConstants;

#pragma warning disable IDE1006 // Naming Styles

namespace QUANOTO.Platform.Domain
{
    #region class Constants
    internal class Constants
    {
        internal const double
            LowerFlammabilityLimit_kgM3 = 0.296,
            LFL_kgM3 = 0.296
        ;
    }
    #endregion
}
