/*
 * Reads one comma-separated record from a stream, one field per line, into a fixed-size string
 * array; every record class here calls read from its readin. Each readaline call consumes one line
 * and reports its first field, whether the line was non-empty, and whether it ended in a comma
 * (more fields follow) or a semicolon (end of record). read stops at the semicolon line, at an
 * empty line or after nitems fields, and any slot it does not reach stays "".
 */
using System;
using System.Linq;

namespace EnergyPlusLibrary
{
    public class basicreadin
    {
        public string[] read(System.IO.StreamReader sr, int nitems)
        {
            int i=0;
            readlineclass readlineclass = new readlineclass();
            string[] word = new string[nitems];
            for (int j = 0; j < nitems; j++) { word[j] = ""; }
             
            // Setting i past nitems makes the && short-circuit, so no extra line is consumed.
            // Example: with nitems 3 and the lines "A," and "B;", the result is {"A","B",""}.
            while ((i < nitems) && (readlineclass = this.readaline(sr)).test == true)
            {
                word[i]=readlineclass.line;
                i++;
                if (readlineclass.continuation == false) { i = (nitems + 1); } 
            }
            return word;
        }
        //same as read except for string number 2 on input line gets returned
        public string[] read2(System.IO.StreamReader sr, int nitems)
        {
            int i = 0;
            readlineclass readlineclass = new readlineclass();
            string[] word = new string[nitems];
            for (int j = 0; j < nitems; j++) { word[j] = ""; }

            while ((i < nitems) && (readlineclass = this.readaline2(sr)).test == true)
            {
                word[i] = readlineclass.line;
                i++;
                if (readlineclass.continuation == false) { i = (nitems + 1); }
            }
            return word;
        }
        public readlineclass readaline(System.IO.StreamReader sr)
        {
            readlineclass readlineclass = new readlineclass();
            // ReadLine returns null at end of stream, and Split would then throw, so the record
            // must end before the stream does.
            string aline = sr.ReadLine();
            if (aline != "")
            {
                // RemoveEmptyEntries drops blank pieces, so a line ", note" yields "note" instead
                // of "". A line "  July,  x" yields "July".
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
            // The semicolon test comes first, so a line containing both characters ends the
            // record; a line with neither leaves continuation false, which also ends it.
            if (aline.Contains(";")==true) { readlineclass.continuation = false; }
            else if (aline.Contains(",") == true) { readlineclass.continuation = true; }
            return readlineclass;
        }
        public readlineclass readaline2(System.IO.StreamReader sr)
        {
            readlineclass readlineclass = new readlineclass();
            string aline = sr.ReadLine();
            if (aline != "")
            {
                string[] split = aline.Split(new Char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
                readlineclass.line = split.Length > 1 ? split[1].Trim() : "";
                readlineclass.test = true;
            }
            else
            {
                readlineclass.line = "";
                readlineclass.test = false;
            }
            ;
            if (aline.Contains(";") == true) { readlineclass.continuation = false; }
            else if (aline.Contains(",") == true) { readlineclass.continuation = true; }
            return readlineclass;
        }
    }
}
