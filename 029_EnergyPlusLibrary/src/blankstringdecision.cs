/*
 * Returns the input unchanged, except that exactly BLANK, Blank or blank become an empty string.
 */
namespace EnergyPlusLibrary
{
    public class blankstringdecision
    {
        public string blankstringoutput(string input)
        {
            string output = input;
            if (input=="BLANK" || input=="Blank" || input=="blank")
            {
                output = "";
            }
            return output;
        }
    }
}
