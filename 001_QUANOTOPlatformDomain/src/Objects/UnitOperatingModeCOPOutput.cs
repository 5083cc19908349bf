/*
 * Holds the terms of an operating mode's COP result along with the COP itself.
 */
namespace QUANOTO.Platform.Domain.Objects
{
    public class UnitOperatingModeCOPOutput
    {
        /// <summary>
        /// Every value starts as NaN instead of zero, so a term that was never assigned can be told
        /// apart from a computed zero, and any arithmetic that uses an unset term also gives NaN.
        /// </summary>
        public UnitOperatingModeCOPOutput()
        {
            qhp = double.NaN;
            Qsa = double.NaN;
            Wsa = double.NaN;
            Pt = double.NaN;
            Pe = double.NaN;
            Wheatpenalty = double.NaN;
            COP = double.NaN;
        }
        public double qhp { get; set; }
        public double Qsa { get; set; }
        public double Wsa { get; set; }
        public double Pt { get; set; }
        public double Pe { get; set; }
        public double Wheatpenalty { get; set; }
        public double COP { get; set; }
    }
}
