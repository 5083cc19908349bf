/*
 * Reads utility tariff objects from text files laid out one field per line, like the other
 * readers, but ends each object at the first line that contains a semicolon rather than at an
 * empty line. readinschedules fills five arrays from one file, covering tariff, simple charge,
 * variable, block charge and ratchet objects. readinrateparts fills rps from TariffParts objects
 * in a separate pass. Both go through readaline, which returns each line's first token together
 * with a flag that stays true until the terminating line. Each method sets its counts only after
 * the whole file has been read.
 */
using System;
using System.Linq;
using System.IO;

using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    public class readintariffobject
    {
        /// <summary>
        /// Fixed capacities, one slot per object in file order. A file with more objects of one
        /// kind than its array holds throws IndexOutOfRangeException partway through, before any
        /// count is set.
        /// </summary>
        public EPUtilitycosttariff[] tariffs = new EPUtilitycosttariff[200];
        public EPutilitycostsimplecharge[] charges = new EPutilitycostsimplecharge[600];
        public EPUtilitycostvariable[] variables = new EPUtilitycostvariable[100];
        public EPutilitycostblockcharge[] blocks = new EPutilitycostblockcharge[300];
        public EPutilitycostratchet[] ratchets = new EPutilitycostratchet[100];
        /// <summary>
        /// Filled only by readinrateparts, independently of the five arrays above.
        /// </summary>
        public RateParts[] rps = new RateParts[200];

        /// <summary>
        /// Each count is the index of the last filled slot plus one, set at the end of the method
        /// that fills that array; nrates comes from readinrateparts and the other five from
        /// readinschedules.
        /// </summary>
        public int ntariffs;
        public int ncharges;
        public int nvariables;
        public int nblocks;
        public int nratchets;
        public int nrates;

        /// <summary>
        /// Reads tariff, charge, variable, block and ratchet objects from one file. Each call
        /// restarts every array at slot 0 and resets the five counts, but slots past the new counts
        /// keep objects from an earlier call.
        /// </summary>
        public void readinschedules(string infile)
        {
            using (StreamReader thefile = new StreamReader(infile))
            {
                //open file

                int tariffcounter = -1;
                // All counters start at -1 and are advanced before each new object is stored, so
                // the first object of each kind goes to slot 0 and each counter always names the
                // object being filled.
                int chargecounter = -1;
                int variablecounter = -1;
                int blockcounter = -1;
                int ratchetcounter = -1;

                string line;

                while ((line = thefile.ReadLine()) != null)
                {
                    // A ! in the first column marks a comment only between objects. Inside an
                    // object readaline does not skip comment lines, so such a line is taken as the
                    // next field and shifts the later positions.
                    if (!line.StartsWith("!"))
                    {
                        if (line != "")
                        {
                            // Only the first token is compared, so an object's first field must be
                            // on the next line, and anything after the keyword on the same line is
                            // ignored. The separate if tests below can match at most one keyword,
                            // since each compares the same string with a different text.
                            string linecontent = line.Split(new string[] { ",", ";" },
                                StringSplitOptions.RemoveEmptyEntries)[0].Trim();

                            if (linecontent == "UtilityCost:Tariff")
                            {
                                tariffcounter++;
                                // The object is created before any field is read, as in each of
                                // the object branches, so an object cut short by an early
                                // semicolon still takes a slot and is counted, with its unread
                                // members left as constructed.
                                tariffs[tariffcounter] = new EPUtilitycosttariff();

                                // Field position within the object, counted from the line after
                                // the keyword, which is position 0.
                                int counter = 0;
                                returnend rl = new returnend();
                                string templine;
                                bool keepreading = true;

                                // The loop test sees the flag only after the body has stored that
                                // line's value, so the line carrying the semicolon is still used;
                                // a tariff whose last line is 'Buy;' stores buyorsell and only
                                // then stops.
                                while (keepreading == true)
                                {
                                    // Each pass consumes exactly one physical line and keeps only
                                    // its first token, so two fields on one line count as one, and
                                    // a field split across two lines counts as two; either way,
                                    // every later position shifts.
                                    rl = readaline(thefile);
                                    templine = rl.information;
                                    keepreading = rl.end;

                                        if (counter == 0)
                                        {
                                            // Positions 0 and 1 have no BLANK test, so an empty
                                            // name field is stored as the text BLANK.
                                            tariffs[tariffcounter].name = templine;
                                        }
                                        else if (counter == 1)
                                        {
                                            tariffs[tariffcounter].outputmetername = templine;
                                        }
                                        else if (counter == 2)
                                        {
                                            // conversionchoice, like demandwindowchoice at
                                            // position 8, is called even when the field is blank,
                                            // so whatever code it returns for the text BLANK is
                                            // stored.
                                            tariffs[tariffcounter].conversionfactorchoice =
                                                tariffs[tariffcounter].conversionchoice(templine);
                                        }
                                        else if (counter == 3)
                                        {
                                            if (templine != "BLANK")
                                            {
                                                tariffs[tariffcounter].energyconversionfactor =
                                                    Convert.ToDouble(templine);
                                            }
                                            else
                                            {
                                                tariffs[tariffcounter].energyconversionfactor = -999;
                                            }
                                        }
                                        else if (counter == 4)
                                        {
                                            if (templine != "BLANK")
                                            {
                                                tariffs[tariffcounter].demandconversionfactor =
                                                    Convert.ToDouble(templine);
                                            }
                                            else
                                            {
                                                tariffs[tariffcounter].demandconversionfactor = -999;
                                            }
                                        }
                                        else if (counter == 5)
                                        {
                                            if (templine != "BLANK")
                                            {
                                                // Schedule names at positions 5 to 7 and 11 to 13
                                                // are stored only when present, so a blank field
                                                // keeps the constructor value.
                                                tariffs[tariffcounter].timeofuseperiodschedulename = templine;
                                            }
                                        }
                                        else if (counter == 6)
                                        {
                                            if (templine != "BLANK")
                                            {
                                                tariffs[tariffcounter].seasonschedulename = templine;
                                            }
                                        }
                                        else if (counter == 7)
                                        {
                                            if (templine != "BLANK")
                                            {
                                                tariffs[tariffcounter].monthschedulename = templine;
                                            }
                                        }
                                        else if (counter == 8)
                                        {
                                            {
                                                tariffs[tariffcounter].demandwindowlength =
                                                    tariffs[tariffcounter].demandwindowchoice(templine);
                                            }
                                        }
                                        else if (counter == 9)
                                        {
                                            // The monthly charge is either a number or a variable
                                            // name. Text 25 stores fixedmonthlycharge 25 with
                                            // variablemonthly false; a name goes to
                                            // variablemonthlycharge with variablemonthly true;
                                            // BLANK empties the name, clears the flag and records
                                            // -999 as the fixed charge.
                                            double result;
                                            bool worked = Double.TryParse(templine, out result);
                                            if (worked)
                                            {
                                                tariffs[tariffcounter].fixedmonthlycharge =
                                                    Convert.ToDouble(templine);
                                                tariffs[tariffcounter].variablemonthly = false;
                                            }
                                            else
                                            {
                                                if (templine != "BLANK")
                                                {
                                                    tariffs[tariffcounter].variablemonthlycharge = templine;
                                                    tariffs[tariffcounter].variablemonthly = true;
                                                }
                                                else
                                                {
                                                    tariffs[tariffcounter].variablemonthlycharge = "";
                                                    tariffs[tariffcounter].variablemonthly = false;
                                                    tariffs[tariffcounter].fixedmonthlycharge = -999;
                                                }
                                            }
                                        }
                                        else if (counter == 10)
                                        {
                                            double resulter;
                                            // The minimum charge follows the same three-way split,
                                            // using the minimum members and -999 for a blank
                                            // field.
                                            bool workedagain = Double.TryParse(templine, out resulter);
                                            if (workedagain)
                                            {
                                                tariffs[tariffcounter].minimumtotalcharge =
                                                    Convert.ToDouble(templine);
                                                tariffs[tariffcounter].variableminimum = false;
                                            }
                                            else
                                            {
                                                if (templine != "BLANK")
                                                {
                                                    tariffs[tariffcounter].variableminimumcharge = templine;
                                                    tariffs[tariffcounter].variableminimum = true;
                                                }
                                                else
                                                {
                                                    tariffs[tariffcounter].variableminimumcharge = "";
                                                    tariffs[tariffcounter].variableminimum = false;
                                                    tariffs[tariffcounter].minimumtotalcharge = -999;
                                                }
                                            }
                                        }
                                        else if (counter == 11)
                                        {
                                            if (templine != "BLANK")
                                            {
                                                tariffs[tariffcounter].realtimepricingchargeschedule = templine;
                                            }
                                        }
                                        else if (counter == 12)
                                        {
                                            if (templine != "BLANK")
                                            {
                                                tariffs[tariffcounter].customerbaselineloadschedule = templine;
                                            }
                                        }
                                        else if (counter == 13)
                                        {
                                            if (templine != "BLANK")
                                            {
                                                tariffs[tariffcounter].groupname = templine;
                                            }
                                        }
                                        else if (counter == 14)
                                        {
                                            if (templine != "BLANK")
                                            {
                                                // buyorsellchoice runs only for non-blank text,
                                                // unlike conversionchoice at position 2.
                                                tariffs[tariffcounter].buyorsell = tariffs[tariffcounter].buyorsellchoice(templine);
                                            }

                                        }
                                        // Positions past 14 are still read up to the terminating
                                        // line, but no branch stores them.
                                        counter++;
                                    
                                }

                            }
                            // Same field order as readinsimplerateobject: 0 and 1 are names, 2 to
                            // 4 are looked up through the charge's choice methods, and 5 is the
                            // cost. Here, though, the charge ends at the semicolon line, with no
                            // six-field limit, and an empty line inside it is taken as an empty
                            // value rather than ending it.
                            if (linecontent == "UtilityCost:Charge:Simple")
                            {
                                chargecounter++;
                                charges[chargecounter] = new EPutilitycostsimplecharge();

                                int counter = 0;
                                returnend rl = new returnend();
                                string templine;
                                bool keepreading = true;

                                while (keepreading == true)
                                {
                                        rl = readaline(thefile);
                                        templine = rl.information;
                                        keepreading = rl.end;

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
                                                // A code of 12 also keeps the raw source text in
                                                // othersourcevariable.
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
                                            double resuto;
                                            // Numeric text sets costperunit and clears
                                            // variablecost; any other non-blank text is taken as a
                                            // variable name and sets variablecost; BLANK leaves
                                            // both as constructed.
                                            bool valid = Double.TryParse(templine, out resuto);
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
                            if (linecontent == "UtilityCost:Variable")
                            {
                                variablecounter++;
                                // values receives positions 2 to 14, so values[i] comes from
                                // position i + 2, giving thirteen numeric slots in all.
                                variables[variablecounter] = new EPUtilitycostvariable();

                                int counter = 0;
                                returnend rl = new returnend();
                                string templine;
                                bool keepreading = true;
                                // Set by the TryParse test in the chain below and reused by
                                // whichever branch then matches, so each value is parsed once.
                                double parsed;

                                while (keepreading == true)
                                {
                                        rl = readaline(thefile);
                                        templine = rl.information;
                                        keepreading = rl.end;

                                        if (counter == 0)
                                        {
                                            if (templine != "BLANK")
                                            {
                                                // The name fields at positions 0 and 1 are tested
                                                // before the numeric check, which would otherwise
                                                // drop any name that is not a number.
                                                variables[variablecounter].name = templine;
                                            }
                                        }
                                        else if (counter == 1)
                                        {
                                            if (templine != "BLANK")
                                            {
                                                variables[variablecounter].tariffname = templine;
                                            }
                                        }
                                        else if (!Double.TryParse(templine, out parsed))
                                        {
                                            // A blank or non-numeric value leaves that entry as it was.
                                        }
                                        else if (counter == 2)
                                        {
                                            // For example, text 1200 at position 2 stores 1200 in
                                            // values[0], and position 14 fills values[12]; a blank
                                            // or a name at any of these positions leaves that slot
                                            // as constructed.
                                            variables[variablecounter].values[0] = parsed;
                                        }
                                        else if (counter == 3)
                                        {
                                            variables[variablecounter].values[1] = parsed;
                                        }
                                        else if (counter == 4)
                                        {
                                            variables[variablecounter].values[2] = parsed;
                                        }
                                        else if (counter == 5)
                                        {
                                            variables[variablecounter].values[3] = parsed;
                                        }
                                        else if (counter == 6)
                                        {
                                            variables[variablecounter].values[4] = parsed;
                                        }
                                        else if (counter == 7)
                                        {
                                            variables[variablecounter].values[5] = parsed;
                                        }
                                        else if (counter == 8)
                                        {
                                            variables[variablecounter].values[6] = parsed;
                                        }
                                        else if (counter == 9)
                                        {
                                            variables[variablecounter].values[7] = parsed;
                                        }
                                        else if (counter == 10)
                                        {
                                            variables[variablecounter].values[8] = parsed;
                                        }
                                        else if (counter == 11)
                                        {
                                            variables[variablecounter].values[9] = parsed;
                                        }
                                        else if (counter == 12)
                                        {
                                            variables[variablecounter].values[10] = parsed;
                                        }
                                        else if (counter == 13)
                                        {
                                            variables[variablecounter].values[11] = parsed;
                                        }
                                        else if (counter == 14)
                                        {
                                            variables[variablecounter].values[12] = parsed;
                                        }
                                        // Positions past 14 still go through TryParse but match no
                                        // branch.
                                        counter++;
                                    
                                }
                            }

                            if (linecontent == "UtilityCost:Charge:Block")
                            {
                                blockcounter++;
                                // Positions 0 to 6 are the header; from 7 to 36, block sizes and
                                // costs alternate, so size k is at position 7 + 2k and cost k at 8
                                // + 2k, for k from 0 to 14.
                                blocks[blockcounter] = new EPutilitycostblockcharge();

                                int counter = 0;
                                returnend rl = new returnend();
                                string templine;
                                bool keepreading = true;

                                while (keepreading == true)
                                {
                                        rl = readaline(thefile);
                                        templine = rl.information;
                                        keepreading = rl.end;

                                        if (counter == 0)
                                        {
                                            if (templine != "BLANK")
                                            {
                                                blocks[blockcounter].chargevariablename = templine;
                                            }
                                        }
                                        else if (counter == 1)
                                        {
                                            if (templine != "BLANK")
                                            {
                                                blocks[blockcounter].tariffname = templine;
                                            }
                                        }
                                        else if (counter == 2)
                                        {
                                            if (templine != "BLANK")
                                            {
                                                blocks[blockcounter].sourcevariable =
                                                    blocks[blockcounter].sourcevariablechoice(templine);
                                                // 12 is the "other" source, as for simple charges.
                                                if (blocks[blockcounter].sourcevariable == 12)
                                                {
                                                    blocks[blockcounter].othersourcevariable = templine;
                                                }
                                            }
                                        }
                                        else if (counter == 3)
                                        {
                                            if (templine != "BLANK")
                                            {
                                                blocks[blockcounter].season = blocks[blockcounter].seasonchoice(templine);
                                            }
                                        }
                                        else if (counter == 4)
                                        {
                                            if (templine != "BLANK")
                                            {
                                                // On block charges the category code goes into
                                                // categoryvariablename, while simple charges use
                                                // categoryvariable.
                                                blocks[blockcounter].categoryvariablename =
                                                    blocks[blockcounter].categorychoice(templine);
                                            }
                                        }
                                        else if (counter == 5)
                                        {
                                            if (templine != "BLANK")
                                            {
                                                // Kept as raw text, with no lookup or parsing.
                                                blocks[blockcounter].remainingintovariable =templine;
                                            }
                                        }
                                        else if (counter == 6)
                                        {
                                            if (templine != "BLANK")
                                            {
                                                // Kept as text with no numeric parse, unlike the
                                                // block sizes, which go through setblock.
                                                blocks[blockcounter].blocksizemultiplier = templine;
                                            }
                                        }
                                        else if (counter == 7)
                                        {
                                            // Size index is (position - 7) / 2, so position 7
                                            // gives 0, position 9 gives 1 and position 35 gives
                                            // 14.
                                            setblock(templine, 0, blockcounter);
                                            // Every size position reached adds one, even when its
                                            // field is BLANK, so nblocks counts the size fields
                                            // present before the semicolon; an object whose
                                            // semicolon is at position 10 reaches sizes at 7 and 9
                                            // and adds 2.
                                            blocks[blockcounter].nblocks = blocks[blockcounter].nblocks + 1;
                                        }
                                        else if (counter == 8)
                                        {
                                            if (templine != "BLANK")
                                            {
                                                blocks[blockcounter].blockcost[0] = Convert.ToDouble(templine);
                                            }
                                        }
                                        else if (counter == 9)
                                        {
                                            // Each size and cost pair follows the same layout:
                                            // position 9 is size 1 and position 10 is cost 1.
                                            setblock(templine, 1, blockcounter);
                                            blocks[blockcounter].nblocks = blocks[blockcounter].nblocks + 1;
                                        }
                                        else if (counter == 10)
                                        {
                                            if (templine != "BLANK")
                                            {
                                                blocks[blockcounter].blockcost[1] = Convert.ToDouble(templine);
                                            }
                                        }
                                        else if (counter == 11)
                                        {
                                            setblock(templine, 2, blockcounter);
                                            blocks[blockcounter].nblocks = blocks[blockcounter].nblocks + 1;
                                        }
                                        else if (counter == 12)
                                        {
                                            if (templine != "BLANK")
                                            {
                                                blocks[blockcounter].blockcost[2] = Convert.ToDouble(templine);
                                            }
                                        }
                                        else if (counter == 13)
                                        {
                                            setblock(templine, 3, blockcounter);
                                            blocks[blockcounter].nblocks = blocks[blockcounter].nblocks + 1;
                                        }
                                        else if (counter == 14)
                                        {

                                            if (templine != "BLANK")
                                            {
                                                blocks[blockcounter].blockcost[3] = Convert.ToDouble(templine);
                                            }
                                        }
                                        else if (counter == 15)
                                        {
                                            setblock(templine, 4, blockcounter);
                                            blocks[blockcounter].nblocks = blocks[blockcounter].nblocks + 1;
                                        }
                                        else if (counter == 16)
                                        {
                                            if (templine != "BLANK")
                                            {
                                                blocks[blockcounter].blockcost[4] = Convert.ToDouble(templine);
                                            }
                                        }
                                        else if (counter == 17)
                                        {
                                            setblock(templine, 5, blockcounter);
                                            blocks[blockcounter].nblocks = blocks[blockcounter].nblocks + 1;
                                        }
                                        else if (counter == 18)
                                        {
                                            if (templine != "BLANK")
                                            {
                                                blocks[blockcounter].blockcost[5] = Convert.ToDouble(templine);
                                            }
                                        }
                                        else if (counter == 19)
                                        {
                                            setblock(templine, 6, blockcounter);
                                            blocks[blockcounter].nblocks = blocks[blockcounter].nblocks + 1;
                                        }
                                        else if (counter == 20)
                                        {
                                            if (templine != "BLANK")
                                            {
                                                blocks[blockcounter].blockcost[6] = Convert.ToDouble(templine);
                                            }
                                        }
                                        else if (counter == 21)
                                        {
                                            setblock(templine, 7, blockcounter);
                                            blocks[blockcounter].nblocks = blocks[blockcounter].nblocks + 1;
                                        }
                                        else if (counter == 22)
                                        {
                                            if (templine != "BLANK")
                                            {
                                                blocks[blockcounter].blockcost[7] = Convert.ToDouble(templine);
                                            }
                                        }
                                        else if (counter == 23)
                                        {
                                            setblock(templine, 8, blockcounter);
                                            blocks[blockcounter].nblocks = blocks[blockcounter].nblocks + 1;
                                        }
                                        else if (counter == 24)
                                        {
                                            if (templine != "BLANK")
                                            {
                                                blocks[blockcounter].blockcost[8] = Convert.ToDouble(templine);
                                            }
                                        }
                                        else if (counter == 25)
                                        {
                                            setblock(templine, 9, blockcounter);
                                            blocks[blockcounter].nblocks = blocks[blockcounter].nblocks + 1;
                                        }
                                        else if (counter == 26)
                                        {
                                            if (templine != "BLANK")
                                            {
                                                blocks[blockcounter].blockcost[9] = Convert.ToDouble(templine);
                                            }
                                        }
                                        else if (counter == 27)
                                        {
                                            setblock(templine, 10, blockcounter);
                                            blocks[blockcounter].nblocks = blocks[blockcounter].nblocks + 1;
                                        }
                                        else if (counter == 28)
                                        {
                                            if (templine != "BLANK")
                                            {
                                                blocks[blockcounter].blockcost[10] = Convert.ToDouble(templine);
                                            }
                                        }
                                        else if (counter == 29)
                                        {
                                            setblock(templine, 11, blockcounter);
                                            blocks[blockcounter].nblocks = blocks[blockcounter].nblocks + 1;
                                        }
                                        else if (counter == 30)
                                        {
                                            if (templine != "BLANK")
                                            {
                                                blocks[blockcounter].blockcost[11] = Convert.ToDouble(templine);
                                            }
                                        }
                                        else if (counter == 31)
                                        {
                                            setblock(templine, 12, blockcounter);
                                            blocks[blockcounter].nblocks = blocks[blockcounter].nblocks + 1;
                                        }
                                        else if (counter == 32)
                                        {
                                            if (templine != "BLANK")
                                            {
                                                blocks[blockcounter].blockcost[12] = Convert.ToDouble(templine);
                                            }
                                        }
                                        else if (counter == 33)
                                        {
                                            setblock(templine, 13, blockcounter);
                                            blocks[blockcounter].nblocks = blocks[blockcounter].nblocks + 1;
                                        }
                                        else if (counter == 34)
                                        {
                                            if (templine != "BLANK")
                                            {
                                                blocks[blockcounter].blockcost[13] = Convert.ToDouble(templine);
                                            }
                                        }
                                        else if (counter == 35)
                                        {
                                            setblock(templine, 14, blockcounter);
                                            blocks[blockcounter].nblocks = blocks[blockcounter].nblocks + 1;
                                        }
                                        else if (counter == 36)
                                        {
                                            if (templine != "BLANK")
                                            {
                                                blocks[blockcounter].blockcost[14] = Convert.ToDouble(templine);
                                            }
                                        }
                                        // Positions past 36 are read up to the semicolon but
                                        // ignored.
                                        counter++;
                                    
                                }
                            }
                            if (linecontent == "UtilityCost:Ratchet")
                            {
                                ratchetcounter++;
                                ratchets[ratchetcounter] = new EPutilitycostratchet();

                                int counter = 0;
                                returnend rl = new returnend();
                                string templine;
                                bool keepreading = true;

                                while (keepreading == true)
                                {
                                        rl = readaline(thefile);
                                        templine = rl.information;
                                        keepreading = rl.end;

                                        if (counter == 0)
                                        {
                                            if (templine != "BLANK")
                                            {
                                                ratchets[ratchetcounter].ratchetvariablename = templine;
                                            }
                                        }
                                        else if (counter == 1)
                                        {
                                            if (templine != "BLANK")
                                            {
                                                ratchets[ratchetcounter].tariffname = templine;
                                            }
                                        }
                                        else if (counter == 2)
                                        {
                                            if (templine != "BLANK")
                                            {
                                                // Unlike the charges, the raw text is always kept in
                                                // otherbaselinesource, whatever code baselinechoice
                                                // returns.
                                                ratchets[ratchetcounter].baselinesourcevariable = ratchets[ratchetcounter].baselinechoice(templine);
                                                ratchets[ratchetcounter].otherbaselinesource = templine;
                                            }
                                        }
                                        else if (counter == 3)
                                        {
                                            if (templine != "BLANK")
                                            {
                                                // The adjustment source uses the same baselinechoice
                                                // lookup and likewise keeps the raw text in
                                                // otheradjustmentvariable.
                                                ratchets[ratchetcounter].adjustmentsourcevariable = ratchets[ratchetcounter].baselinechoice(templine);
                                                ratchets[ratchetcounter].otheradjustmentvariable = templine;
                                            }
                                        }
                                        else if (counter == 4)
                                        {
                                            if (templine != "BLANK")
                                            {
                                                // seasonfchoice serves both season fields, so the
                                                // from and to seasons use the same codes.
                                                ratchets[ratchetcounter].seasonfrom = ratchets[ratchetcounter].seasonfchoice(templine);
                                            }
                                        }
                                        else if (counter == 5)
                                        {
                                            if (templine != "BLANK")
                                            {
                                                ratchets[ratchetcounter].seasonto = ratchets[ratchetcounter].seasonfchoice(templine);
                                            }
                                        }
                                        else if (counter == 6)
                                        {
                                            if (templine != "BLANK")
                                            {
                                                // Within this branch the text is never BLANK:
                                                // numeric text sets multipliervalue and clears
                                                // variablemultiplier, and any other text becomes
                                                // variablemultipliername with the flag set.
                                                double result;
                                                bool valid = Double.TryParse(templine, out result);
                                                if (valid)
                                                {
                                                    ratchets[ratchetcounter].multipliervalue = Convert.ToDouble(templine);
                                                    ratchets[ratchetcounter].variablemultiplier = false;
                                                }
                                                else
                                                {
                                                    if (templine != "BLANK")
                                                    {
                                                        ratchets[ratchetcounter].variablemultiplier = true;
                                                        ratchets[ratchetcounter].variablemultipliername = templine;
                                                    }
                                                }
                                            }
                                        }
                                        else if (counter == 7)
                                        {
                                            if (templine != "BLANK")
                                            {
                                                double result;
                                                bool valid = Double.TryParse(templine, out result);
                                                if (valid)
                                                {
                                                    // The offset follows the same rule, storing a name
                                                    // in variabloffsetname with variableoffset set.
                                                    ratchets[ratchetcounter].offsetvalue = Convert.ToDouble(templine);
                                                    ratchets[ratchetcounter].variableoffset = false;
                                                }
                                                else
                                                {
                                                    if (templine != "BLANK")
                                                    {
                                                        ratchets[ratchetcounter].variableoffset = true;
                                                        ratchets[ratchetcounter].variabloffsetname = templine;
                                                    }
                                                }
                                            }
                                        }
                                        counter++;
                                    
                                }
                            }
                        }
                    }
                }
                // Each counter holds the last filled index, so adding one gives the count; a kind
                // with no objects in the file stays at -1 and gives 0. If an exception escapes
                // earlier, none of these five counts is updated.
                ntariffs = tariffcounter + 1;
                ncharges = chargecounter + 1;
                nvariables = variablecounter + 1;
                nblocks = blockcounter + 1;
                nratchets = ratchetcounter + 1;
            }
        }

        /// <summary>
        /// Reads TariffParts objects into rps, using the same semicolon-ended layout and readaline.
        /// It resets only nrates and the rps slots it fills, leaving the five arrays filled by
        /// readinschedules untouched.
        /// </summary>
        public void readinrateparts(string infile)
        {
            using (StreamReader thefile = new StreamReader(infile))
            {
                int thecounter = -1;
                string line;

                while ((line = thefile.ReadLine()) != null)
                {
                    if (!line.StartsWith("!"))
                    {
                        if (line != "")
                        {
                            string linecontent = line.Split(new string[] { ",", ";" },
                                StringSplitOptions.RemoveEmptyEntries)[0].Trim();

                            // Lines of other objects are passed over here because their first
                            // tokens do not equal TariffParts.
                            if (linecontent == "TariffParts")
                            {
                                thecounter++;
                                rps[thecounter] = new RateParts();

                                int counter = 0;
                                returnend rl = new returnend();
                                string templine;
                                bool keepreading = true;

                                while (keepreading == true)
                                {
                                    rl = readaline(thefile);
                                    templine = rl.information;
                                    keepreading = rl.end;

                                    // These are separate if tests rather than an else-if chain,
                                    // but each compares counter with a different value, so at most
                                    // one runs per line.
                                    if (counter == 0)
                                    {
                                        if (templine != "BLANK")
                                        {
                                            rps[thecounter].tariffname = templine;
                                        }
                                    }
                                    
                                    if (counter == 1)
                                    {
                                        if (templine != "BLANK")
                                        {
                                            rps[thecounter].ratetype = rps[thecounter].fuelchoice(templine);
                                        }
                                    }
                                    if (counter == 2)
                                    {
                                        if (templine != "BLANK")
                                        {
                                            // None turns recurringcharges[0] off; any other
                                            // non-blank text turns it on and is kept as
                                            // monthvarname. Position 3 does the same for
                                            // recurringcharges[1] and minvarname.
                                            if (templine != "None")
                                            {
                                                rps[thecounter].recurringcharges[0] = true;
                                                rps[thecounter].monthvarname = templine;      
                                            }
                                            else
                                            {
                                                rps[thecounter].recurringcharges[0] = false;
                                            }
                                        }
                                    }
                                    if (counter == 3)
                                    {
                                        if (templine != "BLANK")
                                        {
                                            if (templine != "None")
                                            {
                                                rps[thecounter].recurringcharges[1] = true;
                                                rps[thecounter].minvarname = templine;
                                            }
                                            else
                                            {
                                                rps[thecounter].recurringcharges[1] = false;
                                            }
                                        }
                                    }
                                    if (counter == 4)
                                    {
                                        if (templine != "BLANK")
                                        {
                                            if (templine != "None")
                                            {
                                                // For positions 4 to 6, schedules only records
                                                // whether the field is something other than None;
                                                // the schedule text itself is not kept.
                                                rps[thecounter].schedules[0] = true;
                                            }
                                            else
                                            {
                                                rps[thecounter].schedules[0] = false;
                                            }
                                        }
                                    }
                                    if (counter == 5)
                                    {
                                        if (templine != "BLANK")
                                        {
                                            if (templine != "None")
                                            {
                                                rps[thecounter].schedules[1] = true;
                                            }
                                            else
                                            {
                                                rps[thecounter].schedules[1] = false;
                                            }
                                        }
                                    }
                                    if (counter == 6)
                                    {
                                        if (templine != "BLANK")
                                        {
                                            if (templine != "None")
                                            {
                                                rps[thecounter].schedules[2] = true;
                                            }
                                            else
                                            {
                                                rps[thecounter].schedules[2] = false;
                                            }
                                        }
                                    }
                                    if (counter == 7)
                                    {
                                        if (templine != "BLANK")
                                        {
                                            // Positions 7 to 12 each map through usagechoice to a
                                            // type stored on rps, and switch usagecharges[0..5]
                                            // off exactly when the code is 3. For example, a code
                                            // of 1 at position 8 sets demandratetype to 1 and
                                            // usagecharges[1] to true.
                                            int usageType = rps[thecounter].usagechoice(templine);
                                            if (usageType == 3)
                                            {
                                                rps[thecounter].usagecharges[0] = false;
                                            }
                                            else
                                            {
                                                rps[thecounter].usagecharges[0] = true;
                                            }
                                            // The code is stored even when it is 3, so the type
                                            // member and its usagecharges flag always come from
                                            // the same lookup.
                                            rps[thecounter].consumptionratetype = usageType;
                                        }
                                    }
                                    if (counter == 8)
                                    {
                                        if (templine != "BLANK")
                                        {
                                            int zz = rps[thecounter].usagechoice(templine);
                                            if (zz == 3)
                                            {
                                                rps[thecounter].usagecharges[1] = false;
                                            }
                                            else
                                            {
                                                rps[thecounter].usagecharges[1] = true;
                                            }
                                            rps[thecounter].demandratetype = zz;
                                        }
                                    }
                                    if (counter == 9)
                                    {
                                        if (templine != "BLANK")
                                        {
                                            int zz = rps[thecounter].usagechoice(templine);
                                            if (zz == 3)
                                            {
                                                rps[thecounter].usagecharges[2] = false;
                                            }
                                            else
                                            {
                                                rps[thecounter].usagecharges[2] = true;
                                            }
                                            rps[thecounter].servicechargetype = zz;
                                        }
                                    }
                                    if (counter == 10)
                                    {
                                        if (templine != "BLANK")
                                        {
                                            int zz = rps[thecounter].usagechoice(templine);
                                            if (zz == 3)
                                            {
                                                rps[thecounter].usagecharges[3] = false;
                                            }
                                            else
                                            {
                                                rps[thecounter].usagecharges[3] = true;
                                            }
                                            rps[thecounter].adjustmenttype = zz;
                                        }
                                    }
                                    if (counter == 11)
                                    {
                                        if (templine != "BLANK")
                                        {
                                            int zz = rps[thecounter].usagechoice(templine);
                                            if (zz == 3)
                                            {
                                                rps[thecounter].usagecharges[4] = false;
                                            }
                                            else
                                            {
                                                rps[thecounter].usagecharges[4] = true;
                                            }
                                            rps[thecounter].surchargetype = zz;
                                        }
                                    }
                                    if (counter == 12)
                                    {
                                        if (templine != "BLANK")
                                        {
                                            int zz = rps[thecounter].usagechoice(templine);
                                            if (zz == 3)
                                            {
                                                rps[thecounter].usagecharges[5] = false;
                                            }
                                            else
                                            {
                                                rps[thecounter].usagecharges[5] = true;
                                            }
                                            rps[thecounter].taxratetype = zz;
                                        }
                                    }
                                    if (counter == 13)
                                    {
                                        if (templine != "BLANK")
                                        {
                                            // Only the exact texts Yes and No change
                                            // demandratchet; any other text, including yes in
                                            // lower case, leaves it as constructed.
                                            if (templine == "Yes")
                                            {
                                                rps[thecounter].demandratchet = true;
                                            }
                                            else if (templine == "No")
                                            {
                                                rps[thecounter].demandratchet = false;
                                            }
                                        }
                                    }
                                    counter++;
                                }
                            }
                        }
                    }
                }
                // Same last-index-plus-one rule as the counts in readinschedules.
                nrates = thecounter + 1;
            }
        }

        /// <summary>
        /// Stores one block size. BLANK leaves blocksize[which] and remaining untouched, numeric
        /// text is stored as the size, and any other text stores 0.0 and sets remaining without
        /// keeping the text itself.
        /// </summary>
        private void setblock(string input, int which, int blockcounter)
        {
            if (input != "BLANK")
            {
                double result;
                bool valid = Double.TryParse(input, out result);

                if (valid)
                {
                    blocks[blockcounter].blocksize[which] = Convert.ToDouble(input);
                }
                else
                {
                    blocks[blockcounter].blocksize[which] = 0.0;
                    // remaining is only ever set to true here, so once any size of a block charge
                    // is non-numeric, the flag stays on for that charge even if later sizes are
                    // numbers.
                    blocks[blockcounter].remaining = true;
                }
            }
        }

        /// <summary>
        /// Returns the next line's first comma- or semicolon-separated token, trimmed, plus a flag
        /// that callers use as keep-reading. The flag is false only when the line contains a
        /// semicolon anywhere, even in a trailing comment such as '5, !- note; more'. A blank first
        /// field, as in '  ;', gives BLANK with the flag false.
        /// </summary>
        public returnend readaline(StreamReader sr)
        {
            returnend thereturn = new returnend();

            // Starts true so that the empty-line branch, which never sets it, reports that more
            // fields follow.
            bool end = true;

            string line = sr.ReadLine();
            string output;
            // An empty line keeps the flag true and returns an empty string, so inside an object
            // it uses up a field position instead of ending the object; an empty line at tariff
            // position 0 sets the name to an empty string.
            if (line != "")
            {
                if (line.Contains(";"))
                {
                    end = false;
                }
                else
                {
                    end = true;
                }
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
            thereturn.information = output;
            thereturn.end = end;
            return thereturn;
        }

    }

    /// <summary>
    /// Carries one readaline result: information is the field text, and end is true while the line
    /// held no semicolon, so callers copy end straight into their keep-reading flag.
    /// </summary>
    public class returnend
    {
        public string information;
        public bool end;
    }
}
