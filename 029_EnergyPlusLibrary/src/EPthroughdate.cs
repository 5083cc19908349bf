/*
 * Writes one "Through: month/day," block of a compact schedule, then its first ndays day groups;
 * only the last group, and only when finaldate is true, closes the object.
 */
using System.IO;

namespace EnergyPlusLibrary 
{
   public class EPthroughdate
   {
      public int month;
      public int day;
      public int ndays;
      /// <summary>
      /// Holds up to twelve day groups; each slot below ndays must be assigned before writeout.
      /// </summary>
      public EPscheduledays[] dayinfo = new EPscheduledays[12];
      
      public void writeout(StreamWriter sw, bool finaldate)
        {
           sw.Write("Through: ");
           sw.Write("{0}/{1},", month, day);
           sw.WriteLine("          !- ");
           for(int i = 0; i< ndays; i++)
           {
              bool yesorno = false;
              if(i == ndays-1)
              {
                 if(finaldate)
                 {
                    yesorno = true;
                 }
              }
              dayinfo[i].writeout(sw, yesorno);
           }
        }
    }  
 }
