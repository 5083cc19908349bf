/*
 * Pairs an M2 module feature string with its vertical and horizontal opening directions, both of
 * which the constructor starts at NoExternalOpening.
 */
using QUANOTO.FeatureStrings;

namespace QUANOTO.Platform.Domain
{
    public class M2ModuleAirFlowDirection
    {
        public M2ModuleAirFlowDirection()
        {
            OpeningTypeVertical = M2OpeningDirection.NoExternalOpening;
            OpeningTypeHorizontal = M2OpeningDirection.NoExternalOpening;
        }

        public FeatureStringM2Module FeatureStringModule { get; set; }

        public M2OpeningDirection OpeningTypeVertical { get; set; }

        public M2OpeningDirection OpeningTypeHorizontal { get; set; }
    }
}
