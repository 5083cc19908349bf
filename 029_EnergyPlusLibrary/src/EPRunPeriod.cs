/*
 * Holds, reads and writes an EnergyPlus RunPeriod object. Calendar bounds and yes/no flags are
 * kept as ints, with the day of week and flags stored as enum values and cast back on writing so
 * member names appear in the output. Two layouts sit side by side: the plain readin/writeout pair
 * uses eleven fields with no name, while the overloads taking a version read twelve fields
 * starting with the name and write only for version 7.0. readin replaces inputdata and then parses
 * it, so fields the parser does not match keep their earlier values.
 */
using System;
using System.IO;

namespace EnergyPlusLibrary 
{
/// <summary>
/// EPRunPeriod builds an EnergyPlus RunPeriod object
/// </summary>
public class EPRunPeriod
{
   /// <summary>
   /// Months and days are stored as given; nothing checks their range before writeout prints them.
   /// </summary>
   public int BeginningMonth;
   public int BeginningDay;
   public int EndingMonth;
   public int EndingDay;
   public int DayofWeekStart;
   public int UseWeatherHolidays;
   public int UseWeatherDaylightSavings;
   public int ApplyWeekendHolidayRule;
   public int WeatherFileRain;
   public int WeatherFileSnow;
   public int repeatRunperiod;
   public string name;
   
   /// <summary>
   /// Sets the same full-year values as the constructor; name is not touched, so a name read
   /// earlier survives.
   /// </summary>
   public void annualrunperiod()
   {
      BeginningMonth = 1;
      BeginningDay = 1;
      EndingMonth = 12;
      EndingDay = 31;
      DayofWeekStart = (int)Days.UseWeatherFile;
      UseWeatherHolidays = (int)EPgeneral.decision.Yes;
      UseWeatherDaylightSavings = (int)EPgeneral.decision.Yes;
      ApplyWeekendHolidayRule = (int)EPgeneral.decision.No;
      WeatherFileRain = (int)EPgeneral.decision.Yes;
      WeatherFileSnow = (int)EPgeneral.decision.Yes;
      repeatRunperiod = 1;
   }
   
   public string objecttype = "RunPeriod";
   /// <summary>
   /// Holds the raw text tokens from the last readin; it is replaced wholesale by the reader's
   /// result rather than filled in place.
   /// </summary>
   private string[] inputdata = new string [12];

   public EPRunPeriod()
   {
      BeginningMonth = 1;
      BeginningDay = 1;
      EndingMonth = 12;
      EndingDay = 31;
      DayofWeekStart = (int)Days.UseWeatherFile;
      UseWeatherHolidays = (int)EPgeneral.decision.Yes;
      UseWeatherDaylightSavings = (int)EPgeneral.decision.Yes;
      ApplyWeekendHolidayRule = (int)EPgeneral.decision.No;
      WeatherFileRain = (int)EPgeneral.decision.Yes;
      WeatherFileSnow = (int)EPgeneral.decision.Yes;
      repeatRunperiod = 1;
   }
   
   /// <summary>
   /// Writes the eleven-field layout without a name; every line but the last ends with a comma, and
   /// the final repeat count closes the object with a semicolon.
   /// </summary>
   public void writeout(StreamWriter sw)
   {
      sw.WriteLine("  RunPeriod,");
      sw.Write("     {0},", BeginningMonth);
      sw.WriteLine("          !- Begin Month");
      sw.Write("     {0},", BeginningDay);
      sw.WriteLine("          !- Begin Day of Month");
      sw.Write("     {0},", EndingMonth);
      sw.WriteLine("          !- End Month");
      sw.Write("     {0},", EndingDay);
      sw.WriteLine("          !- End Day of Month");
      // The int is cast back to Days so its member name is written, for example 2 prints as
      // Monday; a value outside 0 to 7 prints as a bare number.
      sw.Write("     {0},", (Days)DayofWeekStart);
      sw.WriteLine("          !- Day of Week for Start Day");
      sw.Write("     {0},", (EPgeneral.decision)UseWeatherHolidays);
      sw.WriteLine("          !- Use Weather File Holidays and Special Days");
      sw.Write("     {0},", (EPgeneral.decision)UseWeatherDaylightSavings);
      sw.WriteLine("          !- Use Weather File Daylight Saving Period");
      sw.Write("     {0},", (EPgeneral.decision)ApplyWeekendHolidayRule);
      sw.WriteLine("          !- Apply Weekend Holiday Rule");
      sw.Write("     {0},", (EPgeneral.decision)WeatherFileRain);
      sw.WriteLine("          !- Use Weather File Rain Indicators");
      sw.Write("     {0},", (EPgeneral.decision)WeatherFileSnow);
      sw.WriteLine("          !- Use Weather File Snow Indicators");
      sw.Write("     {0};", repeatRunperiod);
      sw.WriteLine("          !- Number of Times Runperiod to be Repeated");
      sw.WriteLine();
   }
   
   /// <summary>
   /// Writes the twelve-field layout that leads with name, otherwise matching the plain writeout
   /// line for line.
   /// </summary>
   public void writeout(StreamWriter sw, double version)
   {
      // The check is an exact double comparison, so only 7.0 produces output; any other version,
      // such as 6.0 or 7.1, writes nothing at all.
      if(version == 7.0) 
      {
         sw.WriteLine("  RunPeriod,");
         sw.Write("     {0},", name);
         sw.WriteLine("          !- Name");
         sw.Write("     {0},", BeginningMonth);
         sw.WriteLine("          !- Begin Month");
         sw.Write("     {0},", BeginningDay);
         sw.WriteLine("          !- Begin Day of Month");
         sw.Write("     {0},", EndingMonth);
         sw.WriteLine("          !- End Month");
         sw.Write("     {0},", EndingDay);
         sw.WriteLine("          !- End Day of Month");
         sw.Write("     {0},", (Days)DayofWeekStart);
         sw.WriteLine("          !- Day of Week for Start Day");
         sw.Write("     {0},", (EPgeneral.decision)UseWeatherHolidays);
         sw.WriteLine("          !- Use Weather File Holidays and Special Days");
         sw.Write("     {0},", (EPgeneral.decision)UseWeatherDaylightSavings);
         sw.WriteLine("          !- Use Weather File Daylight Saving Period");
         sw.Write("     {0},", (EPgeneral.decision)ApplyWeekendHolidayRule);
         sw.WriteLine("          !- Apply Weekend Holiday Rule");
         sw.Write("     {0},", (EPgeneral.decision)WeatherFileRain);
         sw.WriteLine("          !- Use Weather File Rain Indicators");
         sw.Write("     {0},", (EPgeneral.decision)WeatherFileSnow);
         sw.WriteLine("          !- Use Weather File Snow Indicators");
         sw.Write("     {0};", repeatRunperiod);
         sw.WriteLine("          !- Number of Times Runperiod to be Repeated");
         sw.WriteLine();
      }
   }
   private void setinput()
   {
      // Convert.ToInt32 throws FormatException for text that is not an integer and returns 0 for a
      // null token, so a missing month becomes 0 without an error.
      BeginningMonth = Convert.ToInt32(inputdata[0]);
      BeginningDay = Convert.ToInt32(inputdata[1]);
      EndingMonth = Convert.ToInt32(inputdata[2]);
      EndingDay = Convert.ToInt32(inputdata[3]);
      // Only exact spellings match; "monday" or "MONDAY" falls through every branch and
      // DayofWeekStart keeps its previous value.
      if(inputdata[4] == "UseWeatherFile") //4
      {
         DayofWeekStart = (int)Days.UseWeatherFile;
      }
      else if(inputdata[4] == "Sunday")
      {
         DayofWeekStart = (int)Days.Sunday;
      }
      else if(inputdata[4] == "Monday")
      {
         DayofWeekStart = (int)Days.Monday;
      }
      else if(inputdata[4] == "Tuesday")
      {
         DayofWeekStart = (int)Days.Tuesday;
      }
      else if(inputdata[4] == "Wednesday")
      {
         DayofWeekStart = (int)Days.Wednesday;
      }
      else if(inputdata[4] == "Thursday")
      {
         DayofWeekStart = (int)Days.Thursday;
      }
      else if(inputdata[4] == "Friday")
      {
         DayofWeekStart = (int)Days.Friday;
      }
      else if(inputdata[4] == "Saturday")
      {
         DayofWeekStart = (int)Days.Saturday;
      }
      
      // Yes and No are accepted in three spellings each; anything else, such as "Y" or an empty
      // token, leaves the flag as it was.
      if(inputdata[5] == "No" || inputdata[5] == "NO" || inputdata[5] == "no") //5
      {
         UseWeatherHolidays = (int)EPgeneral.decision.No;
      }
      else if(inputdata[5] == "Yes" || inputdata[5] == "YES" || inputdata[5] == "yes")
      {
         UseWeatherHolidays = (int)EPgeneral.decision.Yes;
      }
      
      if(inputdata[6] == "No" || inputdata[6] == "NO" || inputdata[6] == "no") //6
      {
         UseWeatherDaylightSavings = (int)EPgeneral.decision.No;
      }
      else if(inputdata[6] == "Yes" || inputdata[6] == "YES" || inputdata[6] == "yes")
      {
         UseWeatherDaylightSavings = (int)EPgeneral.decision.Yes;
      }
      
      if(inputdata[7] == "No" || inputdata[7] == "NO" || inputdata[7] == "no") //7
      {
         ApplyWeekendHolidayRule = (int)EPgeneral.decision.No;
      }
      else if(inputdata[7] == "Yes" || inputdata[7] == "YES" || inputdata[7] == "yes")
      {
         ApplyWeekendHolidayRule = (int)EPgeneral.decision.Yes;
      }
      
      if(inputdata[8] == "No" || inputdata[8] == "NO" || inputdata[8] == "no") //8
      {
         WeatherFileRain = (int)EPgeneral.decision.No;
      }
      else if(inputdata[8] == "Yes" || inputdata[8] == "YES" || inputdata[8] == "yes")
      {
         WeatherFileRain = (int)EPgeneral.decision.Yes;
      }
      
      if(inputdata[9] == "No" || inputdata[9] == "NO" || inputdata[9] == "no") //9
      {
         WeatherFileSnow = (int)EPgeneral.decision.No;
      }
      else if(inputdata[9] == "Yes" || inputdata[9] == "YES" || inputdata[9] == "yes")
      {
         WeatherFileSnow = (int)EPgeneral.decision.Yes;
      }
      
      // The repeat count is parsed like the dates: a null token gives 0, but an empty string
      // throws FormatException.
      repeatRunperiod = Convert.ToInt32(inputdata[10]); //10
   }
   
   /// <summary>
   /// Same parsing as setinput, but every index is shifted up by one to make room for the name at
   /// slot 0; the version value itself is not consulted.
   /// </summary>
   private void setinput(double version)
   {
      name = inputdata[0]; //0
      BeginningMonth = Convert.ToInt32(inputdata[1]); //1
      BeginningDay = Convert.ToInt32(inputdata[2]); //2
      EndingMonth = Convert.ToInt32(inputdata[3]); //3
      EndingDay = Convert.ToInt32(inputdata[4]); //4
      if(inputdata[5] == "UseWeatherFile") //5
      {
         DayofWeekStart = (int)Days.UseWeatherFile;
      }
      else if(inputdata[5] == "Sunday")
      {
         DayofWeekStart = (int)Days.Sunday;
      }
      else if(inputdata[5] == "Monday")
      {
         DayofWeekStart = (int)Days.Monday;
      }
      else if(inputdata[5] == "Tuesday")
      {
         DayofWeekStart = (int)Days.Tuesday;
      }
      else if(inputdata[5] == "Wednesday")
      {
         DayofWeekStart = (int)Days.Wednesday;
      }
      else if(inputdata[5] == "Thursday")
      {
         DayofWeekStart = (int)Days.Thursday;
      }
      else if(inputdata[5] == "Friday")
      {
         DayofWeekStart = (int)Days.Friday;
      }
      else if(inputdata[5] == "Saturday")
      {
         DayofWeekStart = (int)Days.Saturday;
      }
      
      if(inputdata[6] == "No" || inputdata[6] == "NO" || inputdata[6] == "no") //6
      {
         UseWeatherHolidays = (int)EPgeneral.decision.No;
      }
      else if(inputdata[6] == "Yes" || inputdata[6] == "YES" || inputdata[6] == "yes")
      {
         UseWeatherHolidays = (int)EPgeneral.decision.Yes;
      }
      
      if(inputdata[7] == "No" || inputdata[7] == "NO" || inputdata[7] == "no") //7
      {
         UseWeatherDaylightSavings = (int)EPgeneral.decision.No;
      }
      else if(inputdata[7] == "Yes" || inputdata[7] == "YES" || inputdata[7] == "yes")
      {
         UseWeatherDaylightSavings = (int)EPgeneral.decision.Yes;
      }
      
      if(inputdata[8] == "No" || inputdata[8] == "NO" || inputdata[8] == "no") //8
      {
         ApplyWeekendHolidayRule = (int)EPgeneral.decision.No;
      }
      else if(inputdata[8] == "Yes" || inputdata[8] == "YES" || inputdata[8] == "yes")
      {
         ApplyWeekendHolidayRule = (int)EPgeneral.decision.Yes;
      }
      
      if(inputdata[9] == "No" || inputdata[9] == "NO" || inputdata[9] == "no") //9
      {
         WeatherFileRain = (int)EPgeneral.decision.No;
      }
      else if(inputdata[9] == "Yes" || inputdata[9] == "YES" || inputdata[9] == "yes")
      {
         WeatherFileRain = (int)EPgeneral.decision.Yes;
      }
      
      if(inputdata[10] == "No" || inputdata[10] == "NO" || inputdata[10] == "no") //10
      {
         WeatherFileSnow = (int)EPgeneral.decision.No;
      }
      else if(inputdata[10] == "Yes" || inputdata[10] == "YES" || inputdata[10] == "yes")
      {
         WeatherFileSnow = (int)EPgeneral.decision.Yes;
      }
      
      repeatRunperiod = Convert.ToInt32(inputdata[11]); //11
   }

   public void readin(StreamReader sr)
   {
      basicreadin br = new basicreadin();
      // setinput reads indices 0 to 10, so the array returned here needs at least eleven entries
      // or an index exception follows.
      inputdata = br.read(sr, 11);
      setinput();
   }

   public void readin(StreamReader sr, double version)
   {
      basicreadin br = new basicreadin();
      // Twelve tokens are requested because the named layout puts name at index 0 and the repeat
      // count at index 11.
      inputdata = br.read(sr, 12);
      setinput(version);
   }

   /// <summary>
   /// Member order fixes the stored numbers: UseWeatherFile is 0, Sunday is 1 and so on up to
   /// Saturday at 7. Reordering the members changes the ints saved by setinput and the names
   /// printed by writeout.
   /// </summary>
   enum Days
   {
      UseWeatherFile,
      Sunday,
      Monday,
      Tuesday,
      Wednesday,
      Thursday,
      Friday,
      Saturday
   };
}
}
