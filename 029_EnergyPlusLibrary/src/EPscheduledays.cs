/*
 * Writes one "For:" group of a compact schedule: the day types line, an Interpolate line when
 * interpolate is 1, then the first nlimits Until entries. The last entry ends with a semicolon
 * only when finaldays is true.
 */
using System.IO;

namespace EnergyPlusLibrary 
{
   public class EPscheduledays
   {
      public string daytypes;
      public int interpolate;
      public int nlimits;
      /// <summary>
      /// Each of the 144 slots below nlimits must be assigned before writeout, since none are
      /// created here.
      /// </summary>
      public EPtimelimits[] times = new EPtimelimits[144];
      
      public void writeout(StreamWriter sw, bool finaldays)
        {
           sw.Write("For: {0},", daytypes);
           sw.WriteLine("          !- ");
           if(interpolate == 1)
           {
              sw.WriteLine("Interpolate: Yes,");
              sw.WriteLine("          !- ");
           }
           for(int i = 0; i < nlimits; i++)
           {
              bool yesorno = false;
              if(i == nlimits-1)
              {
                 if(finaldays)
                 {
                    yesorno = true;
                 }
              }
              if(yesorno)
              {
                 times[i].writeout2(sw);
              }
              else
              {
                 times[i].writeout1(sw);
              }
           }
        }
      
    }
}
