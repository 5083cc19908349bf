/*
 * A mutable record of fan and motor output values held as public fields: dimensions, speed, power,
 * efficiency, motor details kept mostly as strings, pressures, prices, weights and sound arrays.
 */
using QUANOTO.Domain.Extension;

namespace QUANOTO.Ecat.Domain.Objects
{
    public class FanOutputData
    {

        /// <summary>
        /// Fields without initializers start at zero, false or null; Fan.GetMotorFromOutput reads
        /// the motor strings, and a null there compares unequal to the expected text.
        /// </summary>
        public string FanID;
        public int FanQty = 0;
        public int VFDQty = 0;
        public double NewWidth = 0.0;
        public double FanDia = 0.0;
        public double NewWidthPct = 0.0;
        public double NewRPM = 0.0;
        public double NewBHP = 0.0;
        public double NewFanEff = 0.0;
        public double MtrRPM = 0.0;
        public double WR2C1;
        public double InletArea;
        public double OutletArea;
        public double BlockedDuctStaticPressure;
        public string MtrVolt;
        public string MtrCasing;
        public string sMtrEff;
        public string MtrBypass;
        public double MtrHP = 0;
        public double nMtrEff = 0.0;
        public string MtrFrame;
        public string MtrWR2;
        public string MtrFLA;
        public int CFM = 0;
        public double TSP = 0.0;
        public double PlenumDP = 0.0;
        public double ScreenDP = 0.0;
        public double ReliefDSP = 0.0;
        public double TotalSP = 0.0;
        public bool VFD = false;
        public string FanDamper;
        public bool FIVFD = false;
        public double FullWidth;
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
        public string FanType;
        public bool bShaftGrounding;
        public bool bUseExhaustFanFLA;
        /// <summary>
        /// Field initializers run per instance, so each object gets its own nine-element LWCI and
        /// LWCO arrays with the same starting values; changing one leaves the other untouched.
        /// </summary>
        public double[] LWCI = new double[] { 81.61038, 82.62068, 82.50864, 76.58054, 72.46674, 70.53954, 65.54984, 58.56013, 82.61130 };
        public double[] LWCO = new double[] { 81.61038, 82.62068, 82.50864, 76.58054, 72.46674, 70.53954, 65.54984, 58.56013, 82.61130 };
        /// <summary>
        /// Defaults to true, unlike the other flags here.
        /// </summary>
        public bool IsFullWidthFan = true;
        public double BandSize;
        public string FanStyle;

    }
}
