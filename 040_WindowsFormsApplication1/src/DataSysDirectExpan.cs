/*
 * Works out default design values for a direct-expansion cooling system: condensing temperature by
 * condenser type, suction temperature from coil leaving air, a minimum condensing temperature, a
 * full-load power ratio and scaled power-curve coefficients. The methods share no state and can be
 * called in any order, though the sst taken by DefaultMinSCT and DefaultFLPR can come from
 * defaultSST.
 */
namespace WindowsFormsApplication1
{
    public class DataSysDirectExpan
    {
         /// <summary>
         /// Type 1 adds 20 to dry bulb, types 2 and 3 return a fixed 105, type 4 adds 27 to wet
         /// bulb; any other dxType returns 0.
         /// </summary>
         public double DefaultSCT(int dxType,double oadb,double oawb)
         {
            double sct = 0;
            //!Condenser Saturated Condensing Temperature
            //!Air Cooled Condenser
            switch (dxType)
            {
                case 1:
                sct=oadb+20;
                break;
                //!Evaporatively Cooled Condenser
                case 2:
                case 3:
                sct=105;
                break;
                //!Water Cooled Condenser
                case 4:
                sct=oawb+27;
                break;
            }
            
            return sct;
        }
                
        public double defaultSST ( int fanposition, double fanpressure, double faneff, double mincclvgairtemp)
        {
            double airstrip;
            // Only fan position 2 subtracts fan heat from the leaving air temperature.
            if (fanposition==2)
            {
               airstrip=0.363*(fanpressure/faneff);
            } 
            else
            {
                airstrip=0;
            } 
            double tempin = mincclvgairtemp-airstrip;
            // Example: airstrip 1.21 and leaving air 55 give tempin 53.79, deltat 7.95 and a
            // result of 45.84.
            double deltat = tempin*0.25 - 5.5;
            // Deltat is clamped to the range 4 to 8 before it is subtracted.
            if (deltat > 8.0)
            {
                deltat = 8.0;
            } 
            if (deltat < 4.0)
            {
                deltat = 4.0;
            } 
            return tempin-deltat;
        }


        /// <summary>
        /// Every listed condenser type adds 30 to sst; an unlisted dxType returns 0.
        /// </summary>
        public double DefaultMinSCT(int dxType, double sst)
         {
            double minSCT = 0;
            //!Condenser Saturated Condensing Temperature
            //!Air Cooled Condenser
            switch (dxType)
            {
               case 1:
                  minSCT=sst+30;
                  break;
                  //!Evaporatively Cooled Condenser
               case 2:
               case 3:
                  minSCT=sst+30;
                  break;
                  //!Water Cooled Condenser
               case 4:
                  minSCT=sst+30;
                  break;
            }
            
            return minSCT;
        }
        
         public double DefaultFLPR(double[] dxadj,double olddxflpr,double sct,double sst)
         {
            double flpr;
            //Temperatures converted to Rankine
            double rck=(sct-sst)/(sct+460);
            
            // Quadratic in rck using the first three dxadj entries; for sct 105 and sst 45, rck is
            // 60/565, about 0.106.
            flpr=olddxflpr*(dxadj[0]+rck*(dxadj[1]+rck*dxadj[2]));
            // The 0.01 floor keeps the ratio positive whatever the adjustment curve gives.
            if (flpr < 0.01)
            {
                flpr = 0.01;
            }
            
            return flpr;
        }
        
        public double[] DefaultPowerCurve(double olddxflpr,double kwton,double[] dxadj)
        {
            double tonscale;
            double[] flwpower=new double[3];
            for (int i = 0; i <=2; i++)
            {
                flwpower[i] = 0;
            }
            
            // Each coefficient is scaled by olddxflpr/kwton and capped at 999 from above only, so
            // negative values pass through.
            tonscale=olddxflpr/kwton;
            flwpower[0]=dxadj[0]*tonscale;
            flwpower[1]=dxadj[1]*tonscale;
            flwpower[2]=dxadj[2]*tonscale;
            if (flwpower[0]>999)
            {
                flwpower[0]=999;
            }
            
            if (flwpower[1]>999)
            {
                flwpower[1]=999;
            }
            
            if (flwpower[2]>999)
            {
                flwpower[2]=999;
            }
            
            return flwpower;
        }
    }
}
