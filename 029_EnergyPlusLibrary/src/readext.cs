/*
 * Extracts the first comma- or semicolon-separated field, trimmed, from a single string, and
 * returns "" when the input is empty. It is the in-memory counterpart of basicreadin.readaline,
 * without the continuation flag.
 */
using System;

namespace EnergyPlusLibrary
{
   public class readext
    {
        public string readin(string input)
        {
            string word = "";
            readlineclass readlineclass = new readlineclass();
            readlineclass = this.readaline(input);
            if (readlineclass.test == true)
            {
                word = readlineclass.line;
            }
            return word;
        }
        private readlineclass readaline(string input)
        {
            readlineclass readlineclass = new readlineclass();
            string aline = input;
            if (aline != "")
            {
                // For example, "  5.0 , rest" gives "5.0"; a null input would throw at Split.
                string[] split = aline.Split(new Char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
                readlineclass.line = split.Length > 0 ? split[0].Trim() : "";
                readlineclass.test = true;
            }
            else
            {
                readlineclass.line = "";
                readlineclass.test = false;
            }
            ;
            return readlineclass;
        }
    }
}
