/*
 * Holds seventeen direct-expansion values with constructor defaults, plus methods that derive some
 * entries from others. The derivations depend on call order. DefaultSST sets Value[3], which
 * DefaultMinSCT reads, and DefaultSCT sets Value[4]. DefaultFLPR needs both, plus OldDXFLPR and
 * the three DXAdj factors, to set Value[5], and DefaultPowerCurve divides by that Value[5].
 */
namespace ZoneLoadsLib
{
    public class DataSysDirectExpan
    {
		const int FLAGDXAirCooled = 1;
		const int FLAGDXWaterCooled = 2;
		const int FLAGDXWaterCooledPlantLoopWater = 3;
		const int FLAGDXEvapCooled = 4;

		public double condenserkwperton;
		public double condenserpumpkwperton;
		public int condenserfancontrol;
		public double DXAdj1;
		public double DXAdj2;
		public double DXAdj3;
		public double OldDXFLPR;
		public DataSysDirectExpan()
		{
			Value[0] = 1000;
			Value[1] = 80;
			Value[2] = 40;
			Value[3] = 20;
			Value[4] = 20;
			Value[5] = 1.0;
			Value[6] = 0;
			Value[7] = 0;
			Value[8] = 20;
			Value[9] = 20;
			Value[10] = 20;
			Value[11] = 0;
			Value[12] = 0;
			Value[13] = 0;
			Value[14] = 0;
			Value[15] = 0;
			Value[16] = 0;
		}
        public void DefaultSCT(int dxType)
		{
			// Types outside the four flag values leave Value[4] untouched. With the constructor
			// defaults, the air-cooled case gives 80 + 20 = 100.
			switch ( dxType ) {
				case FLAGDXAirCooled :
					Value[4] = Value[1] + 20;
					break;
				case FLAGDXWaterCooled :
				case FLAGDXWaterCooledPlantLoopWater :
					Value[4] = 105;
					break;
				case FLAGDXEvapCooled :
					Value[4] = Value[2] + 27;
					break;
				default :
					break;
			}
		}
        public void DefaultSST(int SystemType, double MinCCLvgAirTemp, double FanPressure, double FanEff)
		{
			double cutoffTemp, cutoffTemp2;
			double fanDeltaT;

			// Example: type 1 with FanPressure 2 and FanEff 0.6 gives fanDeltaT 1.21. With
			// MinCCLvgAirTemp 55, cutoffTemp is 53.79 and cutoffTemp2 is 7.95, inside the 4 to 8
			// clamp, so Value[3] becomes 45.84.
			if ( ( SystemType == 1 ) ||
				( SystemType == 2 ) ||
				( SystemType == 4 ) ||
				( SystemType == 6 ) ||
				( SystemType == 7 ) ||
				( SystemType == 13 ) )
				// Variable Speed fan systems
				fanDeltaT = .363 * (FanPressure / FanEff);
			else {
				fanDeltaT = 0;
			}

        	cutoffTemp = MinCCLvgAirTemp - fanDeltaT;
        	cutoffTemp2 = cutoffTemp * 0.25 - 5.5;

        	if ( cutoffTemp2 > 8 ) cutoffTemp2 = 8;
        	if ( cutoffTemp2 < 4 ) cutoffTemp2 = 4;

        	Value[3] = (cutoffTemp - cutoffTemp2);

		}
        public void DefaultMinSCT(int dxType)
		{
			switch ( dxType ) {
				case FLAGDXAirCooled :
					Value[8] = Value[3] + 30;
					break;
				case FLAGDXWaterCooled :
				case FLAGDXWaterCooledPlantLoopWater :
					Value[8] = Value[3] + 30;
					break;
				case FLAGDXEvapCooled :
					Value[8] = Value[3] + 30;
					break;
				default :
					break;
			}
		}
        public void DefaultFLPR()
		{
			double Tdw, ratio;

			Tdw = Value[4] - Value[3];
			ratio = Tdw / (Value[4] + 460.0);

			// The result is floored at 0.01, which keeps Value[5] positive for the division in
			// DefaultPowerCurve.
			Value[5] = OldDXFLPR * (DXAdj1 + ratio *(DXAdj2 + ratio * DXAdj3));
			if ( Value[5] < 0.01 )
				Value[5] = 0.01;
		}
        public void DefaultPowerCurve()
		{
			double PLR, PA, PB, PC;

			PLR = OldDXFLPR / Value[5];
			PA  = DXAdj1 * (PLR);
			PB  = DXAdj2 * (PLR);
			PC  = DXAdj3 * (PLR);

			Value[14] =	PA;
			Value[15] = PB;
			Value[16] =	PC;

			if ( Value[14] > 999 ) Value[14] = 999;
			if ( Value[15] > 999 ) Value[15] = 999;
			if ( Value[16] > 999 ) Value[16] = 999;
		}

        public double[] Value = new double[17];
    }
}
