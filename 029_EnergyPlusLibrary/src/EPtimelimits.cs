/*
 * Writes one "Until: hour:minute, value" entry; writeout1 ends it with a comma, and writeout2 ends
 * it with the semicolon that closes the schedule.
 */
using System.IO;

namespace EnergyPlusLibrary 
{
   public class EPtimelimits
   {
      public int hour;
      public int minute;
      public double value;
      
      public void writeout1(StreamWriter sw)
        {
           // Minutes below 10 get a leading zero, so hour 8, minute 5 and value 1 print as "Until:
           // 8:05, 1,"; the hour is not padded.
           if(minute >= 10)
           {
              sw.Write("Until: {0}:{1}, {2},", hour, minute, value);
           }
           else
           {
              sw.Write("Until: {0}:0{1}, {2},", hour, minute, value);
           }
           sw.WriteLine("          !- ");
        }
      
      public void writeout2(StreamWriter sw)
        {
           if(minute >= 10)
           {
              sw.Write("Until: {0}:{1}, {2};", hour, minute, value);
           }
           else
           {
              sw.Write("Until: {0}:0{1}, {2};", hour, minute, value);
           }
           sw.WriteLine("          !- ");
        }
      
    }
}
