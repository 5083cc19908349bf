/*
 * Stores one fan-curve point of BHP, SP and CFM and derives an efficiency percentage from them.
 */
using QUANOTO.Calculations.Domain.Objects;

namespace QUANOTO.Ecat.Domain.Objects
{
    public class FanDataPoint
    {

        /// <summary>
        /// Computed once per instance and narrowed through float, so it carries only single
        /// precision.
        /// </summary>
        private readonly double ConvConst = (float)(1.0 / (UnitConversions.FT2toIN2 * 0.03612628978931597 / 33000));
        private double bhp;
        private double sp;
        private double cfm;

        #region Constructor
        public FanDataPoint() { }

        public FanDataPoint(double bhp, double sp, double cfm)
        {
            this.bhp = bhp;
            this.sp = sp;
            this.cfm = cfm;
        }
        #endregion

        #region Properties

        public double BHP
        {
            get { return bhp; }
            set { bhp = value; }
        }

        public double SP
        {
            get { return sp; }
            set { sp = value; }
        }

        public double CFM
        {
            get { return cfm; }
            set { cfm = value; }
        }

        public double Eff
        {
            // Eff is CFM times SP, divided by BHP times ConvConst, then multiplied by 100. Double
            // division never throws, so a zero BHP yields an infinite or NaN result.
            get { return ((CFM * SP) / (BHP * ConvConst)) * 100; }
        }
        #endregion

    }
}
