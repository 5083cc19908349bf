/*
 * Holds line length and vertical rise in feet, the elbow count and the suction flow direction for
 * refrigerant piping.
 */
using System.ComponentModel.DataAnnotations;

namespace QUANOTO.Platform.Domain.Objects
{
    public class RefrigerationPipingInput
    {
        public double LineLength_ft { get; set; }
        public int LineElbowQty { get; set; }
        public double VerticalRise_ft { get; set; }
        public bool IsSuctionFlowUp { get; set; }
    }
}
