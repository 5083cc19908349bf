/*
 * Holds one SizingPeriod:WeatherFileDays record: a date range taken from the weather file, a start
 * weekday and two Yes/No options. It moves through the same 8-slot readin/setinput and
 * setoutput/writeout path as the other record classes. setsummerdesign and setwinterdesign
 * overwrite every field with a fixed one-week preset, so any field customised before calling them
 * is lost.
 */
using System;

namespace EnergyPlusLibrary
{
    public class EPSizingPeriodWeatherFileDays
    {
        public EPSizingPeriodWeatherFileDays()
        {
        }
        /// <summary>
        /// Summer preset: 18 to 25 July, starting on weekday code 1, with both weather-file options
        /// off.
        /// </summary>
        public void setsummerdesign()
        {
            name = "Summer Sizing Period";
            BeginMonth = 7;
            EndMonth = 7;
            BeginDayofMonth = 18;
            EndDayofMonth = 25;
            DayofWeekStart = 1;//Monday
            daylightsavings = 0;//No
            rainsnowindicators = 0;//No
            
        }
        /// <summary>
        /// Mirrors the summer preset in January, with start code 0 instead.
        /// </summary>
        public void setwinterdesign()
        {
            name = "Winter Sizing Period";
            BeginMonth = 1;
            EndMonth = 1;
            BeginDayofMonth = 18;
            EndDayofMonth = 25;
            DayofWeekStart = 0;//Sunday
            daylightsavings = 0;//No
            rainsnowindicators = 0;//No

        }
        //methods
        private void setoutput()
        {
            doubledecision doubledecision = new doubledecision();
            outputdata[0] = name;
            // Slot order is begin month, begin day, end month, end day, which differs from the
            // order the fields are declared in; setinput reads them back in this same slot order.
            outputdata[1] = BeginMonth.ToString();
            outputdata[2] = BeginDayofMonth.ToString();
            outputdata[3] = EndMonth.ToString();
            outputdata[4] = EndDayofMonth.ToString();
            // Uses the same 0 to 10 weekday table as the design day class; an unknown code leaves
            // slot 5 unchanged.
            if (DayofWeekStart == 0) { outputdata[5] = "Sunday"; }
            else if (DayofWeekStart == 1) { outputdata[5] = "Monday"; }
            else if (DayofWeekStart == 2) { outputdata[5] = "Tuesday"; }
            else if (DayofWeekStart == 3) { outputdata[5] = "Wednesday"; }
            else if (DayofWeekStart == 4) { outputdata[5] = "Thursday"; }
            else if (DayofWeekStart == 5) { outputdata[5] = "Friday"; }
            else if (DayofWeekStart == 6) { outputdata[5] = "Saturday"; }
            else if (DayofWeekStart == 7) { outputdata[5] = "SummerDesignDay"; }
            else if (DayofWeekStart == 8) { outputdata[5] = "WinterDesignDay"; }
            else if (DayofWeekStart == 9) { outputdata[5] = "CustomDay1"; }
            else if (DayofWeekStart == 10) { outputdata[5] = "CustomDay2"; }
            // Only 0 and 1 are written; any other value leaves the slot as it was, which is null
            // on first use.
            if (daylightsavings == 0) { outputdata[6] = "No"; }
            else if (daylightsavings == 1) { outputdata[6] = "Yes"; }
            if (rainsnowindicators == 0) { outputdata[7] = "No"; }
            else if (rainsnowindicators == 1) { outputdata[7] = "Yes"; }
           outputdescription[0] = "Name";
            outputdescription[1] = "Begin Month";
            outputdescription[2] = "Begin Day of Month";
            outputdescription[3] = "End Month";
            outputdescription[4] = "End Day of Month";
            outputdescription[5] = "Day of Week for Start Day";
            outputdescription[6] = "Use Weather File Daylight Saving Period";
            outputdescription[7] = "Use Weather File Rain and Snow Indicators";

        }
        private void setinput()
        {
            doubledecision doubledecision = new doubledecision();
            name = inputdata[0];
            // Convert.ToInt32 throws FormatException on a blank or non-integer slot, so all four
            // date slots must hold whole numbers such as "7" or "18".
            BeginMonth = Convert.ToInt32(inputdata[1]);
            BeginDayofMonth = Convert.ToInt32(inputdata[2]);
            EndMonth = Convert.ToInt32(inputdata[3]);
            EndDayofMonth = Convert.ToInt32(inputdata[4]);
            if (inputdata[5] == "Sunday") { DayofWeekStart = 0; }
            else if (inputdata[5] == "Monday") { DayofWeekStart = 1; }
            else if (inputdata[5] == "Tuesday") { DayofWeekStart = 2; }
            else if (inputdata[5] == "Wednesday") { DayofWeekStart = 3; }
            else if (inputdata[5] == "Thursday") { DayofWeekStart = 4; }
            else if (inputdata[5] == "Friday") { DayofWeekStart = 5; }
            else if (inputdata[5] == "Saturday") { DayofWeekStart = 6; }
            else if (inputdata[5] == "SummerDesignDay") { DayofWeekStart = 7; }
            else if (inputdata[5] == "WinterDesignDay") { DayofWeekStart = 8; }
            else if (inputdata[5] == "CustomDay1") { DayofWeekStart = 9; }
            else if (inputdata[5] == "CustomDay2") { DayofWeekStart = 10; }
            // "Yes" and "No" must match exactly; any other text keeps the previous flag value.
            if (inputdata[6] == "No") { daylightsavings = 0; }
            else if (inputdata[6] == "Yes") { daylightsavings = 1; }
            if (inputdata[7] == "No") { rainsnowindicators = 0; }
           else if (inputdata[7] == "Yes") { rainsnowindicators = 1; }

        }
        public void writeout(System.IO.StreamWriter sw)
        {
            this.setoutput();
            basicwriteout basicwriteout = new basicwriteout();
            // Passes 7 for 8 slots, the same count-minus-one pairing used by every class here,
            // while readin requests 8.
            basicwriteout.write(sw, objecttype, 7, outputdata, outputdescription);
            
        }
        public void readin(System.IO.StreamReader sr)
        {
            basicreadin basicreadin = new basicreadin();
            inputdata = basicreadin.read(sr, 8);
            this.setinput();
        }

        //fields
        string objecttype = "SizingPeriod:WeatherFileDays";
        string[] outputdata = new string[8];
        string[] outputdescription = new string[8];
        string[] inputdata = new string[8];
        //data variables
        public string name;
        public int BeginMonth;
        public int BeginDayofMonth;
        public int EndMonth;
        public int EndDayofMonth;
        public int DayofWeekStart;
        /// <summary>
        /// 0 means No and 1 means Yes, per the mapping in setoutput.
        /// </summary>
        public int daylightsavings;
        public int rainsnowindicators;
    }
}
