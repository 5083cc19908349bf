/*
 * Mutable record of a fan selection result, holding public fields with no methods. Unlike
 * FanOutput, it seeds its two nine-element arrays with values and sets IsFullWidthFan to true. Its
 * type choices also differ from FanOutput: counts and RPMs are int or double here but short there,
 * so copying values into FanOutput needs narrowing casts.
 */
namespace QUANOTO.Ecat.SystemPerformance
{
    public class FanOutputData
    {

        /// <summary>
        /// Both arrays start as separate copies of the same nine values, so writing to one never
        /// changes the other; their length matches FanOutput's nLWCI and nLWCO.
        /// </summary>
        public double[] LWCI = new double[] { 81.61038, 82.62068, 82.50864, 76.58054, 72.46674, 70.53954, 65.54984, 58.56013, 82.6113};
        public double[] LWCO = new double[] { 81.61038, 82.62068, 82.50864, 76.58054, 72.46674, 70.53954, 65.54984, 58.56013, 82.6113 };

        public string FanID;
        public int FanQty;
        public int VFDQty;
        public double NewWidth;
        public double FanDia;
        public double NewWidthPct;
        /// <summary>
        /// NewRPM is a double, but FanOutput.iNewRPM is a short, so copying it across drops the
        /// fraction and must stay within the short range.
        /// </summary>
        public double NewRPM;
        public double NewBHP;
        public double NewFanEff;
        public double MtrRPM;
        public double WR2C1;
        public double InletArea;
        public double OutletArea;
        public double BlockedDuctStaticPressure;
        public string MtrVolt;
        public string MtrCasing;
        public string sMtrEff;
        public string MtrBypass;
        public double MtrHP;
        public double nMtrEff;
        public string MtrFrame;
        public string MtrWR2;
        public string MtrFLA;
        public int CFM;
        public double TSP;
        public double PlenumDP;
        public double ScreenDP;
        public double ReliefDSP;
        public double TotalSP;
        public bool VFD;
        public string FanDamper;

        //
        // testing system performance redesign
        //

        public bool FIVFD;
        public double FullWidth;
        /// <summary>
        /// Prices use decimal, while the weights and horsepower fields stay double.
        /// </summary>
        public decimal FanPrice;
        public decimal MotorPrice;
        public double AvHP;
        public string FanCode;
        public string MotorCode;
        public double BlowerWeight;
        public double MotorWeight;
        public string VFDinstall;

        public string AllData;

        public double BeltLoss;

        public int RPMTest;
        public int RPMMAX;
        public long CFMBaseMax;
        public double BHPBaseMax;
        public double SPBaseMax;

        /// <summary>
        /// IsFullWidthFan is the only bool here that starts true; the others start false.
        /// </summary>
        public bool IsFullWidthFan = true;

        public string FanType;

        public bool bShaftGrounding;

        public bool bUseExhaustFanFLA; // lets exhaust fan programs override the FLA to support differential fan programs

        public double BandSize;

        public string FanStyle;
    } // class
} // nameSpace
