using System;
using System.IO;

namespace EnergyPlusLibrary 
{
/// <summary>
/// EPWeatherData gathers the monthly maximum dry bulb temperature and the monthly coincident
/// wet bulb temperature that existed at the when the maximum dry bulb occurred.  The purpose of
/// this class is to find the climate zone for the weather file.
/// </summary>
public class EPWeatherDatas
{
   //the following file details are used to create weather data file info for EnergyPlus .idf
   public string WeatherName;
   public string FullName;
   public string FullWeatherPath;
   public int type;
   public int climatezone;
   public double oabarometricpressure;
   public double maxdb;
   public double maxmcwb;
   public double mindb;
   public string city;
   /// <summary>
   /// Only one slot here, but readin replaces the array with the two fields read, which setinput
   /// needs.
   /// </summary>
   private string[] inputdata = new string[1];
   
   public EPWeatherDatas()
   {
      WeatherName = "";
      FullName = "";
      FullWeatherPath = "";
      type = 0;
      city = "";
      // -999 marks climate zone and pressure as not yet known.
      climatezone = -999;
      oabarometricpressure = -999;
   }
   
   private void setinput()
   {
      type = Convert.ToInt32(inputdata[0]); //0
      WeatherName = inputdata[1]; //1
   }

   public void writeout(StreamWriter sw)
   {
      // Every line starts with "!", so the engine reads this block as a comment; it only records
      // type and weather name in the file.
      sw.WriteLine("!  WeatherLocationData,");
      sw.WriteLine("!,     {0}", type);
      sw.WriteLine("!,     {0},", WeatherName);
      sw.WriteLine();
   }
   
   public void readin(StreamReader sr)
   {
      basicreadin br = new basicreadin();
      // Field 0 is the type, parsed as an integer; field 1 is the weather name.
      inputdata = br.read2(sr, 2);
      setinput();
   }

}
}
