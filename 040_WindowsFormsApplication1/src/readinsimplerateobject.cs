/*
 * Reads UtilityCost:Charge:Simple objects, laid out one field per line, from a text file into the
 * charges array. readincharges finds each object by the first token of a line, then pulls up to
 * six field values through readaline. Text choices are turned into codes by the charge object's
 * own choice methods. Blank fields come back from readaline as the marker BLANK and leave the
 * matching member at its constructor value.
 */
using System;
using System.IO;

using EnergyPlusLibrary;


namespace WindowsFormsApplication1
{
    public class readinsimplerateobject
    {
        /// <summary>
        /// Capacity 600: each keyword match takes the next slot, starting at 0, and a 601st charge
        /// in one file throws IndexOutOfRangeException.
        /// </summary>
        public EPutilitycostsimplecharge[] charges = new EPutilitycostsimplecharge[600];

        public int ncharges;

        public void readincharges(string infile)
        {

            using (StreamReader thefile = new StreamReader(infile))
            {
                // Starts at -1 because it is advanced before the new charge is stored, so the
                // first charge lands in slot 0 and the counter always names the charge being
                // filled.
                int chargecounter = -1;
                string line;
                

                while ((line = thefile.ReadLine()) != null)
                {
                    if (!line.StartsWith("!"))
                    {
                        if (line != "")
                        {
                            string linecontent = line.Split(new string[] { ",", ";" },
                                StringSplitOptions.RemoveEmptyEntries)[0].Trim();

                            // The rest of the keyword line is ignored, so the charge variable name
                            // is read from the next line.
                            if (linecontent == "UtilityCost:Charge:Simple")
                            {
                                chargecounter++;
                                charges[chargecounter] = new EPutilitycostsimplecharge();

                                int counter = 0;
                                string templine;

                                // A simple charge ends at an empty line or after six fields,
                                // whichever comes first; a semicolon alone does not end it. The
                                // counter is tested before the read, so no line is read after
                                // the sixth field.
                                while (counter < 6 && (templine = readaline(thefile)) != "")
                                {
                                    if (counter == 0)
                                    {
                                        if (templine != "BLANK")
                                        {
                                            charges[chargecounter].chargevariablename = templine;
                                        }
                                    }
                                    else if (counter == 1)
                                    {
                                        if (templine != "BLANK")
                                        {
                                            charges[chargecounter].tariffname = templine;
                                        }
                                    }
                                    else if (counter == 2)
                                    {
                                        if (templine != "BLANK")
                                        {
                                            charges[chargecounter].sourcevariable =
                                                charges[chargecounter].sourcevariablechoice(templine);
                                            // When sourcevariablechoice returns 12, the raw text
                                            // is also kept in othersourcevariable; any other
                                            // result keeps only the code.
                                            if (charges[chargecounter].sourcevariable == 12)
                                            {
                                                charges[chargecounter].othersourcevariable = templine;
                                            }
                                        }
                                    }
                                    else if (counter == 3)
                                    {
                                        if (templine != "BLANK")
                                        {
                                            charges[chargecounter].season = charges[chargecounter].seasonchoice(templine);
                                        }
                                    }
                                    else if (counter == 4)
                                    {
                                        if (templine != "BLANK")
                                        {
                                            charges[chargecounter].categoryvariable = 
                                                charges[chargecounter].categorychoice(templine);
                                        }
                                    }
                                    else if (counter == 5)
                                    {
                                        double result;
                                        bool valid = Double.TryParse(templine, out result);
                                        if (valid)
                                        {
                                            charges[chargecounter].costperunit = Convert.ToDouble(templine);
                                            charges[chargecounter].variablecost = false;
                                        }
                                        else
                                        {
                                            if (templine != "BLANK")
                                            {
                                                charges[chargecounter].variablecost = true;
                                                charges[chargecounter].variablecostname = templine;
                                            }
                                        }

                                    }
                                    counter++;
                                }

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the curve reader's version, a line whose first field is blank, or which holds
        /// only spaces, returns BLANK here instead of an empty string, so a missing value does not
        /// end the charge. Only a truly empty line returns the empty string that stops the loop in
        /// readincharges.
        /// </summary>
        public string readaline(StreamReader sr)
        {
            string line = sr.ReadLine();
            string output;
            if (line != "")
            {
                output = line.Split(new string[] { ",", ";" },
                        StringSplitOptions.RemoveEmptyEntries)[0].Trim();

                if (output == "")
                {
                    output = "BLANK";
                }
            }
            else
            {
                output = "";
            }
            return output;
        }

    }
}
