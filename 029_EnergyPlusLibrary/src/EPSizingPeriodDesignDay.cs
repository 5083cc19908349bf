/*
 * Holds one SizingPeriod:DesignDay record as 21 public fields and converts it to and from the
 * 21-slot string arrays that basicreadin and basicwriteout exchange with a text stream. readin
 * fills inputdata from the reader, then setinput parses each slot by position. writeout first runs
 * setoutput to rebuild outputdata and outputdescription from the fields, then hands both arrays to
 * basicwriteout. The slot index is the contract between the two directions, so adding or moving a
 * field means changing setoutput, setinput and all three array sizes together. Enumerated fields
 * are stored as int codes and translated through matching string tables in both methods.
 */
using System;

namespace EnergyPlusLibrary
{
    public class EPSizingPeriodDesignDay
    {
        public EPSizingPeriodDesignDay()
        {
        }
        //methods
        private void setoutput()
        {
            // Descriptions are rewritten on every call and sit at the same index as the value they
            // label in outputdata.
            outputdescription[0] = "Name";
            outputdescription[1] = "Maximum Dry-Bulb Temperature";
            outputdescription[2] = "Daily Temperature Range";
            outputdescription[3] = "Humidity Indicating Conditions at Maximum Dry-Bulb";
            outputdescription[4] = "Barometric Pressure";
            outputdescription[5] = "Wind Speed";
            outputdescription[6] = "Wind Direction";
            outputdescription[7] = "Sky Clearness";
            outputdescription[8] = "Rain Indicator";
            outputdescription[9] = "Snow Indicator";
            outputdescription[10] = "Day of Month";
            outputdescription[11] = "Month";
            outputdescription[12] = "Day Type";
            outputdescription[13] = "Daylight Saving Time Indicator";
            outputdescription[14] = "Humidity Indicating Type";
            outputdescription[15] = "Relative Humidity Day Schedule Name";
            outputdescription[16] = "Dry-Bulb Temperature Range Modifier Type";
            outputdescription[17] = "Dry-Bulb Temperature Range Modifier Schedule Name";
            outputdescription[18] = "Solar Model Indicator";
            outputdescription[19] = "Beam Solar Day Schedule Name";
            outputdescription[20] = "Diffuse Solar Day Schedule Name";
            // Slots 1 to 7 go through doubledecision.stringoutput, while the int slots use
            // ToString, so a rainindicator of 1 is written as "1".
            doubledecision doubledecision = new doubledecision();
            outputdata[0] = name;
            outputdata[1] = doubledecision.stringoutput(maxdrybulbtemp);
            outputdata[2] = doubledecision.stringoutput(dailytemprange);
            outputdata[3] = doubledecision.stringoutput(humiditycondatmaxdrybulb);
            outputdata[4] = doubledecision.stringoutput(barometricpress);
            outputdata[5] = doubledecision.stringoutput(windspeed);
            outputdata[6] = doubledecision.stringoutput(winddirection);
            outputdata[7] = doubledecision.stringoutput(skyclearness);
            outputdata[8] = rainindicator.ToString();
            outputdata[9] = snowindicator.ToString();
            outputdata[10] = dayofmonth.ToString();
            outputdata[11] = month.ToString();
            // Codes 0 to 6 are Sunday to Saturday and 7 to 10 are the special day types; this
            // table must stay identical to the one in setinput. A code outside 0 to 10 leaves
            // outputdata[12] holding whatever it had before, which is null on the first call.
            if (daytype == 0) { outputdata[12] = "Sunday"; }
            else if (daytype == 1) { outputdata[12] = "Monday"; }
            else if (daytype == 2) { outputdata[12] = "Tuesday"; }
            else if (daytype == 3) { outputdata[12] = "Wednesday"; }
            else if (daytype == 4) { outputdata[12] = "Thursday"; }
            else if (daytype == 5) { outputdata[12] = "Friday"; }
            else if (daytype == 6) { outputdata[12] = "Saturday"; }
            else if (daytype == 7) { outputdata[12] = "SummerDesignDay"; }
            else if (daytype == 8) { outputdata[12] = "WinterDesignDay"; }
            else if (daytype == 9) { outputdata[12] = "CustomDay1"; }
            else if (daytype == 10) { outputdata[12] = "CustomDay2"; 
            }
            outputdata[13] = daylightsavingstimeindicator.ToString();
            // Codes 0 to 4 map to the humidity types; as above, an unknown code keeps the slot's
            // previous value.
            if (humidityindicatingtype == 0) { outputdata[14] = "WetBulb"; }
            else if (humidityindicatingtype == 1) { outputdata[14] = "DewPoint"; }
            else if (humidityindicatingtype == 2) { outputdata[14] = "HumidityRatio"; }
            else if (humidityindicatingtype == 3) { outputdata[14] = "Enthalpy"; }
            else if (humidityindicatingtype == 4) { outputdata[14] = "Schedule";            
            }
            outputdata[15] = relhumschedulename;
            // The modifier type and the solar model follow the same scheme, with three codes each,
            // 0 to 2.
            if (drybulbtemprangemodifiertype == 0) { outputdata[16] = "DefaultMultipliers"; }
            else if (drybulbtemprangemodifiertype == 1) { outputdata[16] = "MultiplierSchedule"; }
            else if (drybulbtemprangemodifiertype == 2) { outputdata[16] = "DifferenceSchedule";
            }
            outputdata[17] = drybulbtemprangemodifierschedule;
            if (solarmodelindicator == 0) { outputdata[18] = "ASHRAEClearSky"; }
            else if (solarmodelindicator == 1) { outputdata[18] = "ZhangHuang"; }
            else if (solarmodelindicator == 2) { outputdata[18] = "Schedule"; }
            outputdata[19] = beamsolardayschedulename;
            outputdata[20] = diffusesolardayschedulename;
        }
        private void setinput()
        {
            // Each slot is parsed by its fixed position. The int slots use Convert.ToInt32, which
            // throws FormatException on text such as "" or "1.5". basicreadin leaves unreached
            // slots as "", so a record with fewer than 14 values throws here.
            doubledecision doubledecision = new doubledecision();
            name = inputdata[0];
            maxdrybulbtemp = doubledecision.doubleoutput(inputdata[1]);
            dailytemprange = doubledecision.doubleoutput(inputdata[2]);
            humiditycondatmaxdrybulb = doubledecision.doubleoutput(inputdata[3]);
            barometricpress = doubledecision.doubleoutput(inputdata[4]);
            windspeed = doubledecision.doubleoutput(inputdata[5]);
            winddirection = doubledecision.doubleoutput(inputdata[6]);
            skyclearness = doubledecision.doubleoutput(inputdata[7]);
            rainindicator = Convert.ToInt32(inputdata[8]);
            snowindicator = Convert.ToInt32(inputdata[9]);
            dayofmonth = Convert.ToInt32(inputdata[10]);
            month = Convert.ToInt32(inputdata[11]);
            // Names are compared exactly and case-sensitively. A name missing from the table
            // leaves daytype at its previous value instead of resetting it, so a reused object
            // keeps its old code.
            if (inputdata[12] == "Sunday") { daytype = 0; }
            else if (inputdata[12] == "Monday") { daytype = 1; }
            else if (inputdata[12] == "Tuesday") { daytype = 2; }
            else if (inputdata[12] == "Wednesday") { daytype = 3; }
            else if (inputdata[12] == "Thursday") { daytype = 4; }
            else if (inputdata[12] == "Friday") { daytype = 5; }
            else if (inputdata[12] == "Saturday") { daytype = 6; }
            else if (inputdata[12] == "SummerDesignDay") { daytype = 7; }
            else if (inputdata[12] == "WinterDesignDay") { daytype = 8; }
            else if (inputdata[12] == "CustomDay1") { daytype = 9; }
            else if (inputdata[12] == "CustomDay2") { daytype = 10; }
            daylightsavingstimeindicator = Convert.ToInt32(inputdata[13]);
            // A blank slot also matches nothing here and keeps the previous humidityindicatingtype
            // code.
            if (inputdata[14] == "WetBulb") { humidityindicatingtype = 0; }
            else if (inputdata[14] == "DewPoint") { humidityindicatingtype = 1; }
            else if (inputdata[14] == "HumidityRatio") { humidityindicatingtype = 2; }
            else if (inputdata[14] == "Enthalpy") { humidityindicatingtype = 3; }
            else if (inputdata[14] == "Schedule") { humidityindicatingtype = 4; }
            relhumschedulename = inputdata[15];
            if (inputdata[16] == "DefaultMultipliers") { drybulbtemprangemodifiertype = 0; }
            else if (inputdata[16] == "MultiplierSchedule") { drybulbtemprangemodifiertype = 1; }
            else if (inputdata[16] == "DifferenceSchedule") { drybulbtemprangemodifiertype = 2; }
            drybulbtemprangemodifierschedule = inputdata[17];
            if (inputdata[18] == "ASHRAEClearSky") { solarmodelindicator = 0; }
            else if (inputdata[18] == "ZhangHuang") { solarmodelindicator = 1; }
            else if (inputdata[18] == "Schedule") { solarmodelindicator = 2; }
            beamsolardayschedulename = inputdata[19];
            diffusesolardayschedulename = inputdata[20];
        }
        /// <summary>
        /// Calls setoutput first so the arrays reflect the current field values, then passes 20 for
        /// the 21 slots; every sibling class likewise passes its slot count minus one, while readin
        /// below asks for the full 21.
        /// </summary>
        public void writeout(System.IO.StreamWriter sw)
        {
            this.setoutput();
            basicwriteout basicwriteout = new basicwriteout();
            basicwriteout.write(sw, objecttype, 20, outputdata, outputdescription);
        }
        /// <summary>
        /// Replaces inputdata with a fresh 21-slot array and then parses it; a blank int slot
        /// throws in setinput, and a blank string slot becomes an empty name.
        /// </summary>
        public void readin(System.IO.StreamReader sr)
        {
            basicreadin basicreadin = new basicreadin();
            inputdata = basicreadin.read(sr, 21);
            this.setinput();
        }

        //fields
        string objecttype = "SizingPeriod:DesignDay";
        /// <summary>
        /// All three arrays share the 21-slot layout; inputdata is replaced on each readin, while
        /// the other two are overwritten in place.
        /// </summary>
        string[] outputdata = new string[21];
        string[] outputdescription = new string[21];
        string[] inputdata = new string[21];
        //data variables
        public string name;
        public double maxdrybulbtemp;
        public double dailytemprange;
        public double humiditycondatmaxdrybulb;
        public double barometricpress;
        public double windspeed;
        public double winddirection;
        public double skyclearness;
        public int rainindicator;
        public int snowindicator;
        public int dayofmonth;
        public int month;
        /// <summary>
        /// Day type code 0 to 10, translated by the tables in setoutput and setinput.
        /// </summary>
        public int daytype;
        public int daylightsavingstimeindicator;
        public int humidityindicatingtype;
        public string relhumschedulename;
        public int drybulbtemprangemodifiertype;
        public string drybulbtemprangemodifierschedule;
        public int solarmodelindicator;
        public string beamsolardayschedulename;
        public string diffusesolardayschedulename;


    }
}
