/*
 * Converts between doubles and the field text written to the output, using three sentinel numbers:
 * -999 for a blank field, -1000 for autosize and -1001 for autocalculate. stringoutput turns a
 * number into field text, doubleoutput turns field text back into a number, and intoutput reports
 * which sentinel, if any, a value holds. The sentinels are matched with exact equality, so
 * -999.0001 is treated as an ordinary number.
 */
using System;


namespace EnergyPlusLibrary
{
    public class doubledecision
    {
        
        //this is for when the value is not an integer
        public string stringoutput(double input) { 
        
           string output;
           if (input == -999)
           {
               output = "";
           }
           else if (input == -1000)
           {
               output = "autosize";
           }
           else if (input == -1001)
           {
               output = "autocalculate";
           }
           else
           {
               // Any other value is written with invariant formatting, so the decimal separator
               // is always a point.
               output = input.ToString(System.Globalization.CultureInfo.InvariantCulture);
           }

           return output;
                   

        }
        
        //this is for when the value is not an integer
        public string stringoutput(double input,int round ) {
            string output;
            if (input == -999)
            {
                output = "";
            }
            else if (input == -1000)
            {
                output = "autosize";
            }
            else if (input == -1001)
            {
                output = "autocalculate";
            }
            else
            {
                // A round of 2 builds "f2", so 3.14159 becomes "3.14", with the decimal separator
                // taken from the current culture.
                string rfl = "f" + round;
                output = input.ToString(rfl);
            }

            return output;
 
        
        }


        //this is for when the value is an integer
        public int intoutput(double input)
        {
            int output;
            if (input == -999)
            {
                // The result codes are 0 for an ordinary value, 1 for blank, 2 for autosize and 3
                // for autocalculate; for example, -1000 gives 2.
                output = 1;
            }
            else if (input == -1000)
            {
                output = 2;
            }
            else if (input == -1001)
            {
                output = 3;
            }
            else
            {
                output = 0;
            }
            return output;

        }

        public double doubleoutput(string input)
        {
            double output;
            // "BLANK" is accepted as well as the empty string, and both give -999, so
            // stringoutput(doubleoutput("BLANK")) returns an empty string.
            if (input == "" || input == "BLANK")
            {
                output = -999;
            }
            else if (input == "autosize")
            {
                output = -1000;
            }
            else if (input == "autocalculate")
            {
                output = -1001;
            }
            else
            {
                // This parses with the current culture and throws FormatException on text that is
                // not a number; a null string converts to 0.
                output = Convert.ToDouble(input);
            }
            return output;
        }
      


    }





}
