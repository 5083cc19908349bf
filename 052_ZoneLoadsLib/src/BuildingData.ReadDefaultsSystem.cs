/*
 * Reads a tab- or space-delimited text file of air-system defaults, line by line, into the shared
 * nsystems count and systems array of the partial BuildingData class. The header gives the system
 * count. Then, for each system in turn, a fixed sequence of lines fills zone links, schedules,
 * fan, heating, cooling and heat-pump settings, and two named part-load tables are handed to
 * loadplrtables and loaddxplrtables. Position in the file is the only structure. Every step
 * consumes a known number of lines, and some counts come from values read earlier, so one missing
 * or extra line shifts every later field.
 */
using System;
using System.IO;
using System.Text;

namespace ZoneLoadsLib
{
    public partial class BuildingData
    {
        /// <summary>
        /// Parses defaultfilename into systems[0] to systems[nsystems-1]. When generatecode is
        /// above zero, fresh SystemDatas objects are allocated first; otherwise the existing
        /// entries are filled in place and must already be non-null. enpcpath is only passed on to
        /// the two table loaders. A field is set only when its column is present, so a short line
        /// leaves earlier values untouched. A line read past end of file returns null and the next
        /// Split throws NullReferenceException. A non-numeric token makes Convert throw
        /// FormatException, and the using block still closes the reader.
        /// </summary>
        public void readindefaults_system(string defaultfilename, int generatecode, string enpcpath)
        {
            // j is the zero-based column index shared by every line parser below. Each parser
            // resets it to 0 before its foreach, and it advances for every token, even one that
            // the whitespace guard skips, so such a token still uses up a column position.
            int j;
            // The reader is created before the using block, but nothing between here and the using
            // statement can throw, so it is disposed on every exit path. A missing file throws
            // from this constructor before any field changes.
            StreamReader myreader = new StreamReader(defaultfilename);
            using (myreader)
            {
                // Only the first column of this first line is used, as the number of systems to
                // read; any further columns are counted and ignored. An empty file makes ReadLine
                // return null, and the Split below then throws.
                string entireinput = myreader.ReadLine();
                // This separator set includes a single space, so columns may be divided by any run
                // of spaces or tabs. RemoveEmptyEntries drops the empty pieces that runs of
                // separators leave, so a line holding 3 followed by two tabs yields just the token
                // 3.
                string[] words = entireinput.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                j = 0;
                foreach (string myword in words)
                {
                    // RemoveEmptyEntries makes every token non-empty, and with the single-space
                    // separator no token holds a space. This guard therefore matters only for
                    // tokens made of other characters that Trim removes, and even then j still
                    // advances.
                    if (myword.Trim() != "" && myword.Trim() != " ")
                    {
                        if (j == 0)
                        {
                            // nsystems bounds both the allocation loop and the main per-system
                            // loop below. The systems array must have at least that many slots, or
                            // the indexing throws IndexOutOfRangeException.
                            nsystems = Convert.ToInt32(myword);
                        }
                    }
                    j++;
                }
                // With generatecode at zero or below, no objects are created. Values from any
                // earlier state of those objects then survive wherever this file does not
                // overwrite them.
                if (generatecode > 0)
                {
                    for (int i = 0; i < nsystems; i++)
                    {
                        // Each new SystemDatas replaces whatever object was in that slot, so
                        // values from a previous read of this system are dropped.
                        systems[i] = new SystemDatas();
                    }
                }
                //skip past stuff
                for (int nn = 0; nn < 5; nn++)
                {
                    // Five lines after the count line are read and discarded before the first
                    // system block. The last of them sits in entireinput until the name read below
                    // overwrites it.
                    entireinput = myreader.ReadLine();
                }
                // One block per system, read strictly in sequence. A block has no end marker, so
                // the next system's name line must follow directly after the last line this
                // iteration consumes. That line count varies with nZones, the connected zones,
                // HPDataSets, the final coilType and nlayers.
                for (int i = 0; i < nsystems; i++)
                {
                    //system name
                    entireinput = myreader.ReadLine();
                    StringBuilder myname = new StringBuilder();
                    myname.Append(entireinput);
                    // The first and last characters of the name line are dropped, so a line
                    // holding Main in double quotes becomes Main, and everything between them is
                    // kept. A line shorter than two characters makes one of these Remove calls
                    // throw ArgumentOutOfRangeException.
                    myname.Remove(0, 1);
                    myname.Remove(myname.Length - 1, 1);
                    systems[i].SysName = myname.ToString();

                    // Second line of the block: column 0 goes to dsAirSys.IOindex and column 1 to
                    // nZones. nZones fixes how many zone rows are read next; later columns are
                    // ignored.
                    entireinput = myreader.ReadLine();
                    words = entireinput.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    j = 0;
                    foreach (string myword in words)
                    {
                        if (myword.Trim() != "" && myword.Trim() != " ")
                        {
                            if (j == 0)
                            {
                                systems[i].dsAirSys.IOindex = Convert.ToInt32(myword);

                            }
                            if (j == 1)
                            {
                                systems[i].nZones = Convert.ToInt32(myword);
                            }
                        }
                        j++;
                    }
                    entireinput = myreader.ReadLine();
                    // Lines split without the single-space separator, like this one, need tabs or
                    // at least two spaces between columns. A single space leaves two numbers in
                    // one token, such as 8 17, and the conversion then throws FormatException.
                    words = entireinput.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries);
                    j = 0;
                    foreach (string myword in words)
                    {
                        if (myword.Trim() != "" && myword.Trim() != " ")
                        {
                            if (j == 0)
                            {
                                systems[i].dsAirSys.Air1.OccSched[0, 0] = Convert.ToDouble(myword);
                            }
                            if (j == 1)
                            {
                                systems[i].dsAirSys.Air1.OccSched[1, 0] = Convert.ToDouble(myword);
                            }
                            if (j == 2)
                            {
                                systems[i].dsAirSys.Air1.OccSched[0, 1] = Convert.ToDouble(myword);
                            }
                            if (j == 3)
                            {
                                systems[i].dsAirSys.Air1.OccSched[1, 1] = Convert.ToDouble(myword);
                            }
                            if (j == 4)
                            {
                                systems[i].dsAirSys.Air1.OccSched[0, 2] = Convert.ToDouble(myword);
                            }
                            if (j == 5)
                            {
                                systems[i].dsAirSys.Air1.OccSched[1, 2] = Convert.ToDouble(myword);
                            }
                        }
                        j++;
                    }
                    entireinput = myreader.ReadLine();
                    words = entireinput.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries);
                    j = 0;
                    foreach (string myword in words)
                    {
                        if (myword.Trim() != "" && myword.Trim() != " ")
                        {
                            if (j == 0)
                            {
                                // The four set-point values map straight to SetPoint[0] through
                                // SetPoint[3]. A missing trailing column leaves that slot with
                                // whatever it held before.
                                systems[i].dsAirSys.Air1.SetPoint[0] = Convert.ToDouble(myword);
                            }
                            if (j == 1)
                            {
                                systems[i].dsAirSys.Air1.SetPoint[1] = Convert.ToDouble(myword);
                            }
                            if (j == 2)
                            {
                                systems[i].dsAirSys.Air1.SetPoint[2] = Convert.ToDouble(myword);
                            }
                            if (j == 3)
                            {
                                systems[i].dsAirSys.Air1.SetPoint[3] = Convert.ToDouble(myword);
                            }
                        }
                        j++;
                    }
                    // Exactly nZones zone rows follow, and each begins with its zone number. With
                    // nZones of zero or less, no rows are read and no zone is marked connected by
                    // this file.
                    for (int nn = 0; nn < systems[i].nZones; nn++)
                    {
                        entireinput = myreader.ReadLine();
                        // aa is reset on each row, so that row's later columns index the zone
                        // named in its own first column.
                        int aa = 0;
                        words = entireinput.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries);
                        j = 0;
                        foreach (string myword in words)
                        {
                            if (myword.Trim() != "" && myword.Trim() != " ")
                            {
                                if (j == 0)
                                {
                                    // Zone numbers in the file are one-based: zone 3 is stored at
                                    // index 2. A zone number of 0 gives index -1 and throws. A
                                    // number repeated on two rows creates a fresh parameter object
                                    // the second time, which discards the first row's values.
                                    aa = Convert.ToInt32(myword);
                                    systems[i].dsZoneParms[aa - 1] = new DataSysZoneParms();
                                    // ZoneConnect is the only record here of which zones belong to
                                    // this system. The booster-fan section further down reads one
                                    // line per true entry, so a repeated zone number leaves fewer
                                    // true flags than nZones rows, and every line after that
                                    // section shifts. This method only ever sets flags to true, so
                                    // with generatecode at zero, flags from an earlier read stay
                                    // set.
                                    systems[i].StoZ.ZoneConnect[aa - 1] = true;
                                }
                                if (j == 1)
                                {
                                    // SupplyCFM and ExhaustCFM come from columns 1 and 2 as
                                    // doubles. Multiplier in column 3 must be integer text, since
                                    // Convert.ToInt32 rejects a value such as 1.0.
                                    systems[i].dsZoneParms[aa - 1].SupplyCFM = Convert.ToDouble(myword);

                                }
                                if (j == 2)
                                {
                                    systems[i].dsZoneParms[aa - 1].ExhaustCFM = Convert.ToDouble(myword);

                                }
                                if (j == 3)
                                {
                                    systems[i].dsZoneParms[aa - 1].Multiplier = Convert.ToInt32(myword);
                                }
                            }
                            j++;
                        }
                    }
                    // This line feeds three objects. Columns 0 to 2 and column 6 go to
                    // Air2.Value[0], [1], [2] and [5]; column 3 goes to the outside-air control
                    // type; columns 4 and 5 go to the heat-recovery exchanger. Air2.Value[3] and
                    // [4] are filled from a later line.
                    entireinput = myreader.ReadLine();
                    words = entireinput.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries);
                    j = 0;
                    foreach (string myword in words)
                    {
                        if (myword.Trim() != "" && myword.Trim() != " ")
                        {
                            if (j == 0)
                            {
                                systems[i].dsAirSys.Air2.Value[0] = Convert.ToDouble(myword);

                            }
                            if (j == 1)
                            {
                                systems[i].dsAirSys.Air2.Value[1] = Convert.ToDouble(myword);
                            }
                            if (j == 2)
                            {
                                systems[i].dsAirSys.Air2.Value[2] = Convert.ToDouble(myword);
                            }
                            if (j == 3)
                            {
                                systems[i].dsOutsideAir.controlType = Convert.ToInt32(myword);
                                // The control-type code is stored one lower than written in the
                                // file, so a file value of 2 becomes 1. Most of the control, coil
                                // and pump codes below get the same decrement; one exception is
                                // noted at the DirectX line.
                                systems[i].dsOutsideAir.controlType--;
                            }
                            if (j == 4)
                            {
                                systems[i].dsHRecov.Exchanger.Value[0] = Convert.ToDouble(myword);
                            }
                            if (j == 5)
                            {
                                systems[i].dsHRecov.Exchanger.Value[1] = Convert.ToDouble(myword);
                            }
                            if (j == 6)
                            {
                                systems[i].dsAirSys.Air2.Value[5] = Convert.ToDouble(myword);
                            }
                        }
                        j++;
                    }
                    // Outside-air schedule row 0 takes one value per column with no fixed count,
                    // so the line's length sets how many entries are written. More columns than
                    // the data array holds throws IndexOutOfRangeException.
                    entireinput = myreader.ReadLine();
                    words = entireinput.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    j = 0;
                    foreach (string myword in words)
                    {
                        if (myword.Trim() != "" && myword.Trim() != " ")
                        {
                            systems[i].dsOutsideAir.Sched.data[0, j] = Convert.ToDouble(myword);
                        }
                        j++;
                    }
                    // Row 1 is read the same way from the next line. Its column count need not
                    // match row 0, since each row writes only as many entries as it has tokens.
                    entireinput = myreader.ReadLine();
                    words = entireinput.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    j = 0;
                    foreach (string myword in words)
                    {
                        if (myword.Trim() != "" && myword.Trim() != " ")
                        {
                            systems[i].dsOutsideAir.Sched.data[1, j] = Convert.ToDouble(myword);
                        }
                        j++;
                    }
                    // SatPar takes three values in column order; this line needs tabs or double
                    // spaces between columns.
                    entireinput = myreader.ReadLine();
                    words = entireinput.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries);
                    j = 0;
                    foreach (string myword in words)
                    {
                        if (myword.Trim() != "" && myword.Trim() != " ")
                        {
                            if (j == 0)
                            {
                                systems[i].dsOutsideAir.SatPar.Value[0] = Convert.ToDouble(myword);
                            }
                            if (j == 1)
                            {
                                systems[i].dsOutsideAir.SatPar.Value[1] = Convert.ToDouble(myword);
                            }
                            if (j == 2)
                            {
                                systems[i].dsOutsideAir.SatPar.Value[2] = Convert.ToDouble(myword);

                            }
                        }
                        j++;
                    }
                    // The two fan on/off schedule rows are read like the outside-air rows but
                    // converted to integers, so a token such as 0.5 throws FormatException.
                    entireinput = myreader.ReadLine();
                    words = entireinput.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    j = 0;
                    foreach (string myword in words)
                    {
                        if (myword.Trim() != "" && myword.Trim() != " ")
                        {
                            systems[i].dsFan.Sched.IsOn[0, j] = Convert.ToInt32(myword);
                        }
                        j++;
                    }
                    entireinput = myreader.ReadLine();
                    words = entireinput.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    j = 0;
                    foreach (string myword in words)
                    {
                        if (myword.Trim() != "" && myword.Trim() != " ")
                        {
                            systems[i].dsFan.Sched.IsOn[1, j] = Convert.ToInt32(myword);
                        }
                        j++;
                    }
                    entireinput = myreader.ReadLine();
                    // Columns are not stored in order. Columns 0, 2, 4, 6, 7 and 8 go to Value[0],
                    // [4], [8], [9], [5] and [1], while columns 1, 3 and 5 go to
                    // CombinedEffProduct[0] to [2]. fanSpec.Value slots 2, 3, 6 and 7 are never
                    // written by this method.
                    words = entireinput.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries);
                    j = 0;
                    foreach (string myword in words)
                    {
                        if (myword.Trim() != "" && myword.Trim() != " ")
                        {
                            if (j == 0)
                            {
                                systems[i].dsFan.fanSpec.Value[0] = Convert.ToDouble(myword);

                            }
                            if (j == 1)
                            {
                                systems[i].dsFan.fanSpec.CombinedEffProduct[0] = Convert.ToDouble(myword);
                            }
                            if (j == 2)
                            {
                                systems[i].dsFan.fanSpec.Value[4] = Convert.ToDouble(myword);
                            }
                            if (j == 3)
                            {
                                systems[i].dsFan.fanSpec.CombinedEffProduct[1] = Convert.ToDouble(myword);
                            }
                            if (j == 4)
                            {
                                systems[i].dsFan.fanSpec.Value[8] = Convert.ToDouble(myword);
                            }
                            if (j == 5)
                            {
                                systems[i].dsFan.fanSpec.CombinedEffProduct[2] = Convert.ToDouble(myword);
                            }
                            if (j == 6)
                            {
                                systems[i].dsFan.fanSpec.Value[9] = Convert.ToDouble(myword);
                            }
                            if (j == 7)
                            {
                                systems[i].dsFan.fanSpec.Value[5] = Convert.ToDouble(myword);
                            }
                            if (j == 8)
                            {
                                systems[i].dsFan.fanSpec.Value[1] = Convert.ToDouble(myword);
                            }
                        }
                        j++;
                    }
                    entireinput = myreader.ReadLine();
                    // The whole raw line goes to loadplrtables along with the system index and
                    // enpcpath. The returned array must hold at least two entries: the first
                    // becomes fanType and the second the fan controlType.
                    int[] nn1 = loadplrtables(entireinput, i, enpcpath);
                    systems[i].dsFan.fanType = nn1[0];
                    systems[i].dsFan.controlType = nn1[1];
                    // The sixteen following lines are read and discarded here, so this section
                    // always spans the table line plus sixteen more, whatever the table loader
                    // itself uses.
                    for (int kk = 0; kk < 16; kk++)
                    {
                        myreader.ReadLine();
                    }
                    // Booster-fan lines are read one per connected zone by walking ZoneConnect
                    // from index 0 to 99. They therefore follow ascending zone number, not the
                    // order of the zone rows: rows given as zones 5 then 2 still expect zone 2's
                    // booster line first. ZoneConnect must have at least 100 entries.
                    for (int kk = 0; kk < 100; kk++)
                    {
                        // A connected zone whose booster line is blank still consumes that line
                        // but assigns nothing, so its BoosterFan entries keep their previous
                        // values.
                        if (systems[i].StoZ.ZoneConnect[kk])
                        {
                            entireinput = myreader.ReadLine();
                            words = entireinput.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries);
                            j = 0;
                            foreach (string myword in words)
                            {
                                if (myword.Trim() != "" && myword.Trim() != " ")
                                {
                                    if (j == 0)
                                    {
                                        // Columns 0 and 1 go into row kk of BoosterFan, the same
                                        // zero-based index used for that zone's parameter object.
                                        systems[i].dsAirSys.Air2.BoosterFan[kk, 0] = Convert.ToDouble(myword);
                                    }
                                    if (j == 1)
                                    {
                                        systems[i].dsAirSys.Air2.BoosterFan[kk, 1] = Convert.ToDouble(myword);
                                    }
                                }
                                j++;
                            }
                        }
                    }
                    // Air2.Value[3] and [4] complete the Air2 values begun on the earlier line;
                    // only the first two columns are used.
                    entireinput = myreader.ReadLine();
                    words = entireinput.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries);
                    j = 0;
                    foreach (string myword in words)
                    {
                        if (myword.Trim() != "" && myword.Trim() != " ")
                        {
                            if (j == 0)
                            {
                                systems[i].dsAirSys.Air2.Value[3] = Convert.ToDouble(myword);

                            }
                            if (j == 1)
                            {
                                systems[i].dsAirSys.Air2.Value[4] = Convert.ToDouble(myword);
                            }
                        }
                        j++;
                    }
                    // In this heating-coil line, column 0 always sets dsHCoil.controlType. Columns
                    // 1 to 4 are routed by dsAirSys.systemIndex: indices 0, 1, 8 and 9 update
                    // dsHCoil, and every other index updates dsRHCoil. This method reads
                    // systemIndex but never assigns it; only IOindex comes from the file, so the
                    // routing uses whatever value the SystemDatas object already holds.
                    entireinput = myreader.ReadLine();
                    words = entireinput.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries);
                    j = 0;
                    foreach (string myword in words)
                    {
                        if (myword.Trim() != "" && myword.Trim() != " ")
                        {
                            if (j == 0)
                            {
                                systems[i].dsHCoil.controlType = Convert.ToInt32(myword);
                                systems[i].dsHCoil.controlType--;

                            }
                            if (j == 1)
                            {
                                if (systems[i].dsAirSys.systemIndex == 0 || systems[i].dsAirSys.systemIndex == 1 || systems[i].dsAirSys.systemIndex == 8 || systems[i].dsAirSys.systemIndex == 9)
                                {
                                    systems[i].dsHCoil.coilType = Convert.ToInt32(myword);
                                    systems[i].dsHCoil.coilType--;
                                }
                                else
                                {
                                    systems[i].dsRHCoil.coilType = Convert.ToInt32(myword);
                                    systems[i].dsRHCoil.coilType--;
                                }
                            }
                            if (j == 2)
                            {
                                // Burner efficiency goes to the same coil chosen for column 1. The
                                // systemIndex test is repeated for each column, so all four routed
                                // columns land in one coil object.
                                if (systems[i].dsAirSys.systemIndex == 0 || systems[i].dsAirSys.systemIndex == 1 || systems[i].dsAirSys.systemIndex == 8 || systems[i].dsAirSys.systemIndex == 9)
                                {
                                    systems[i].dsHCoil.Sched.BurnerEfficiency = Convert.ToDouble(myword);
                                }
                                else
                                {
                                    systems[i].dsRHCoil.Sched.BurnerEfficiency = Convert.ToDouble(myword);
                                }
                            }
                            if (j == 3)
                            {
                                if (systems[i].dsAirSys.systemIndex == 0 || systems[i].dsAirSys.systemIndex == 1 || systems[i].dsAirSys.systemIndex == 8 || systems[i].dsAirSys.systemIndex == 9)
                                {
                                    // For the dsHCoil indices, the tokens in columns 3 and 4 are
                                    // not parsed. The flag becomes false and the amount 0 whatever
                                    // those columns hold, so even non-numeric text there passes.
                                    systems[i].dsHCoil.reheatflag = false;
                                }
                                else
                                {
                                    // Only 0 and 1 change dsRHCoil.reheatflag. Any other integer
                                    // leaves the flag as it was, and non-integer text throws
                                    // before either test.
                                    if (Convert.ToInt32(myword) == 0)
                                    {
                                        systems[i].dsRHCoil.reheatflag = false;
                                    }
                                    else if (Convert.ToInt32(myword) == 1)
                                    {
                                        systems[i].dsRHCoil.reheatflag = true;
                                    }
                                }
                            }
                            if (j == 4)
                            {
                                if (systems[i].dsAirSys.systemIndex == 0 || systems[i].dsAirSys.systemIndex == 1 || systems[i].dsAirSys.systemIndex == 8 || systems[i].dsAirSys.systemIndex == 9)
                                {
                                    systems[i].dsHCoil.reheatamount = 0;
                                }
                                else
                                {
                                    // reheatamount is parsed with Convert.ToInt32, so a value like
                                    // 2.5 throws FormatException rather than being rounded.
                                    systems[i].dsRHCoil.reheatamount = Convert.ToInt32(myword);
                                }
                            }
                        }
                        j++;
                    }
                    // The heating-coil ramp columns run top coil, floor coil, floor outside, top
                    // outside. The cooling-coil ramp line further down uses a different order
                    // (floor coil, top coil, top outside, floor outside), so the two lines are not
                    // interchangeable.
                    entireinput = myreader.ReadLine();
                    words = entireinput.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries);
                    j = 0;
                    foreach (string myword in words)
                    {
                        if (myword.Trim() != "" && myword.Trim() != " ")
                        {
                            if (j == 0)
                            {
                                systems[i].dsHCoil.Ramp.TopcoilTemp = Convert.ToDouble(myword);

                            }
                            if (j == 1)
                            {
                                systems[i].dsHCoil.Ramp.FloorCoilTemp = Convert.ToDouble(myword);
                            }
                            if (j == 2)
                            {
                                systems[i].dsHCoil.Ramp.FloorOutsideTemp = Convert.ToDouble(myword);
                            }
                            if (j == 3)
                            {
                                systems[i].dsHCoil.Ramp.TopOutsideTemp = Convert.ToDouble(myword);
                            }
                        }
                        j++;
                    }
                    // Preheat-coil schedule rows 0 and 1 always go to dsPHCoil, whatever the
                    // systemIndex.
                    entireinput = myreader.ReadLine();
                    words = entireinput.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    j = 0;
                    foreach (string myword in words)
                    {
                        if (myword.Trim() != "" && myword.Trim() != " ")
                        {
                            systems[i].dsPHCoil.Sched.IsOn[0, j] = Convert.ToInt32(myword);
                        }
                        j++;
                    }
                    entireinput = myreader.ReadLine();
                    words = entireinput.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    j = 0;
                    foreach (string myword in words)
                    {
                        if (myword.Trim() != "" && myword.Trim() != " ")
                        {
                            systems[i].dsPHCoil.Sched.IsOn[1, j] = Convert.ToInt32(myword);
                        }
                        j++;
                    }
                    // The next two schedule rows use the same systemIndex routing as the
                    // heating-coil line, chosen per token, so both rows land in the same coil that
                    // received the burner efficiency.
                    entireinput = myreader.ReadLine();
                    words = entireinput.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    j = 0;
                    foreach (string myword in words)
                    {
                        if (myword.Trim() != "" && myword.Trim() != " ")
                        {
                            if (systems[i].dsAirSys.systemIndex == 0 || systems[i].dsAirSys.systemIndex == 1 || systems[i].dsAirSys.systemIndex == 8 || systems[i].dsAirSys.systemIndex == 9)
                            {
                                systems[i].dsHCoil.Sched.IsOn[0, j] = Convert.ToInt32(myword);
                            }
                            else
                            {
                                systems[i].dsRHCoil.Sched.IsOn[0, j] = Convert.ToInt32(myword);
                            }
                        }
                        j++;
                    }
                    entireinput = myreader.ReadLine();
                    words = entireinput.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    j = 0;
                    foreach (string myword in words)
                    {
                        if (myword.Trim() != "" && myword.Trim() != " ")
                        {
                            if (systems[i].dsAirSys.systemIndex == 0 || systems[i].dsAirSys.systemIndex == 1 || systems[i].dsAirSys.systemIndex == 8 || systems[i].dsAirSys.systemIndex == 9)
                            {
                                systems[i].dsHCoil.Sched.IsOn[1, j] = Convert.ToInt32(myword);
                            }
                            else
                            {
                                systems[i].dsRHCoil.Sched.IsOn[1, j] = Convert.ToInt32(myword);
                            }
                        }
                        j++;
                    }
                    // The cooling-coil control code and coil type code are both decremented. The
                    // coil type set here can be replaced: column 6 of the DirectX line below
                    // overwrites it.
                    entireinput = myreader.ReadLine();
                    words = entireinput.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries);
                    j = 0;
                    foreach (string myword in words)
                    {
                        if (myword.Trim() != "" && myword.Trim() != " ")
                        {
                            if (j == 0)
                            {
                                systems[i].dsCCoil.controlType = Convert.ToInt32(myword);
                                systems[i].dsCCoil.controlType--;
                            }
                            if (j == 1)
                            {
                                systems[i].dsCCoil.coilType = Convert.ToInt32(myword);
                                systems[i].dsCCoil.coilType--;
                            }
                        }
                        j++;
                    }
                    entireinput = myreader.ReadLine();
                    words = entireinput.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries);
                    j = 0;
                    foreach (string myword in words)
                    {
                        if (myword.Trim() != "" && myword.Trim() != " ")
                        {
                            if (j == 0)
                            {
                                systems[i].dsCCoil.Ramp.FloorCoilTemp = Convert.ToDouble(myword);
                            }
                            if (j == 1)
                            {
                                systems[i].dsCCoil.Ramp.TopcoilTemp = Convert.ToDouble(myword);
                            }
                            if (j == 2)
                            {
                                systems[i].dsCCoil.Ramp.TopOutsideTemp = Convert.ToDouble(myword);

                            }
                            if (j == 3)
                            {
                                systems[i].dsCCoil.Ramp.FloorOutsideTemp = Convert.ToDouble(myword);
                            }
                        }
                        j++;
                    }
                    // This line is also split on single spaces. Columns 0 to 5 fill
                    // DirectX.Value[0], [3], [4], [1], [2] and [5]. Column 6 replaces
                    // dsCCoil.coilType with the file value as written, without the decrement, and
                    // this final value drives the coilType tests near the end of the block. For
                    // example, 3 on the previous line and 6 here leaves coilType 6, so both extra
                    // sections are read. With fewer than seven columns, the decremented value
                    // stays.
                    entireinput = myreader.ReadLine();
                    words = entireinput.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    j = 0;
                    foreach (string myword in words)
                    {
                        if (myword.Trim() != "" && myword.Trim() != " ")
                        {
                            if (j == 0)
                            {
                                systems[i].dsCCoil.DX.DirectX.Value[0] = Convert.ToDouble(myword);
                            }
                            if (j == 1)
                            {
                                systems[i].dsCCoil.DX.DirectX.Value[3] = Convert.ToDouble(myword);
                            }
                            if (j == 2)
                            {
                                systems[i].dsCCoil.DX.DirectX.Value[4] = Convert.ToDouble(myword);
                            }
                            if (j == 3)
                            {
                                systems[i].dsCCoil.DX.DirectX.Value[1] = Convert.ToDouble(myword);
                            }
                            if (j == 4)
                            {
                                systems[i].dsCCoil.DX.DirectX.Value[2] = Convert.ToDouble(myword);
                            }
                            if (j == 5)
                            {
                                systems[i].dsCCoil.DX.DirectX.Value[5] = Convert.ToDouble(myword);
                            }
                            if (j == 6)
                            {
                                systems[i].dsCCoil.coilType = Convert.ToInt32(myword);
                            }
                            if (j == 7)
                            {
                                systems[i].dsCCoil.DX.DirectX.condenserkwperton = Convert.ToDouble(myword);
                            }
                            if (j == 8)
                            {
                                // The condenser fan control is stored one below the file code, so
                                // 1 becomes 0.
                                int condensertypein = Convert.ToInt32(myword);
                                systems[i].dsCCoil.DX.DirectX.condenserfancontrol = condensertypein - 1;
                            }
                            if (j == 9)
                            {
                                systems[i].dsCCoil.DX.DirectX.condenserpumpkwperton = Convert.ToDouble(myword);
                            }
                        }
                        j++;
                    }
                    // These three-value lines fill DirectX.Value[6] to [8], then [11] to [13],
                    // then [14] to [16].
                    entireinput = myreader.ReadLine();
                    words = entireinput.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries);
                    j = 0;
                    foreach (string myword in words)
                    {
                        if (myword.Trim() != "" && myword.Trim() != " ")
                        {
                            if (j == 0)
                            {
                                systems[i].dsCCoil.DX.DirectX.Value[6] = Convert.ToDouble(myword);
                            }
                            if (j == 1)
                            {
                                systems[i].dsCCoil.DX.DirectX.Value[7] = Convert.ToDouble(myword);

                            }
                            if (j == 2)
                            {
                                systems[i].dsCCoil.DX.DirectX.Value[8] = Convert.ToDouble(myword);
                            }
                        }
                        j++;
                    }
                    entireinput = myreader.ReadLine();
                    words = entireinput.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries);
                    j = 0;
                    foreach (string myword in words)
                    {
                        if (myword.Trim() != "" && myword.Trim() != " ")
                        {
                            if (j == 0)
                            {
                                systems[i].dsCCoil.DX.DirectX.Value[11] = Convert.ToDouble(myword);
                            }
                            if (j == 1)
                            {
                                systems[i].dsCCoil.DX.DirectX.Value[12] = Convert.ToDouble(myword);
                            }
                            if (j == 2)
                            {
                                systems[i].dsCCoil.DX.DirectX.Value[13] = Convert.ToDouble(myword);
                            }
                        }
                        j++;
                    }
                    entireinput = myreader.ReadLine();
                    words = entireinput.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries);
                    j = 0;
                    foreach (string myword in words)
                    {
                        if (myword.Trim() != "" && myword.Trim() != " ")
                        {
                            if (j == 0)
                            {
                                systems[i].dsCCoil.DX.DirectX.Value[14] = Convert.ToDouble(myword);
                            }
                            if (j == 1)
                            {
                                systems[i].dsCCoil.DX.DirectX.Value[15] = Convert.ToDouble(myword);
                            }
                            if (j == 2)
                            {
                                systems[i].dsCCoil.DX.DirectX.Value[16] = Convert.ToDouble(myword);
                            }
                        }
                        j++;
                    }
                    // WWSched.data is one-dimensional and takes one value per column, so the
                    // column count sets how many entries are written.
                    entireinput = myreader.ReadLine();
                    words = entireinput.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    j = 0;
                    foreach (string myword in words)
                    {
                        if (myword.Trim() != "" && myword.Trim() != " ")
                        {
                            systems[i].dsCCoil.WWSched.data[j] = Convert.ToDouble(myword);
                        }
                        j++;
                    }
                    // Value[9] and [10] are read only here, after the water schedule line.
                    // Together with the earlier lines, this fills every DirectX.Value slot from 0
                    // to 16.
                    entireinput = myreader.ReadLine();
                    words = entireinput.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries);
                    j = 0;
                    foreach (string myword in words)
                    {
                        if (myword.Trim() != "" && myword.Trim() != " ")
                        {
                            if (j == 0)
                            {
                                systems[i].dsCCoil.DX.DirectX.Value[9] = Convert.ToDouble(myword);
                            }
                            if (j == 1)
                            {
                                systems[i].dsCCoil.DX.DirectX.Value[10] = Convert.ToDouble(myword);
                            }
                        }
                        j++;
                    }
                    //this is the dx plr ratio name
                    entireinput = myreader.ReadLine();
                    // The raw line, untrimmed and unsplit, is stored as dxplrname and also passed
                    // to loaddxplrtables, so any leading or trailing spaces become part of the
                    // name.
                    systems[i].dsCCoil.DX.DXPLRatios.dxplrname = entireinput;

                    loaddxplrtables(systems[i].dsCCoil.DX.DXPLRatios.dxplrname, i, enpcpath);

                    // As with the fan table, sixteen lines follow the table name line and are read
                    // and discarded here.
                    for (int kk = 0; kk < 16; kk++)
                    {
                        myreader.ReadLine();
                    }
                    // Cooling-coil schedule rows 0 and 1 each take one integer per column.
                    entireinput = myreader.ReadLine();
                    words = entireinput.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    j = 0;
                    foreach (string myword2 in words)
                    {
                        if (myword2.Trim() != "" && myword2.Trim() != " ")
                        {
                            systems[i].dsCCoil.Sched.IsOn[0, j] = Convert.ToInt32(myword2);
                        }
                        j++;
                    }
                    entireinput = myreader.ReadLine();
                    words = entireinput.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    j = 0;
                    foreach (string myword2 in words)
                    {
                        if (myword2.Trim() != "" && myword2.Trim() != " ")
                        {
                            systems[i].dsCCoil.Sched.IsOn[1, j] = Convert.ToInt32(myword2);
                        }
                        j++;
                    }
                    // j is not used here: every token overwrites HeatPumpFlag in turn, so the last
                    // column wins. A line of 0 and 1 leaves 1, and a blank line leaves the old
                    // value.
                    entireinput = myreader.ReadLine();
                    words = entireinput.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string myword2 in words)
                    {
                        if (myword2.Trim() != "" && myword2.Trim() != " ")
                        {
                            systems[i].dsCCoil.HeatPump.HeatPumpFlag = Convert.ToInt32(myword2);
                        }
                    }
                    // Column 1, HPDataSets, is the number of heat-pump data rows read next; zero
                    // or a negative value reads none.
                    entireinput = myreader.ReadLine();
                    words = entireinput.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                    j = 0;
                    foreach (string myword2 in words)
                    {
                        if (myword2.Trim() != "" && myword2.Trim() != " ")
                        {
                            if (j == 0)
                            {
                                systems[i].dsCCoil.HeatPump.HPShutOffTemp = Convert.ToDouble(myword2);
                            }
                            if (j == 1)
                            {
                                systems[i].dsCCoil.HeatPump.HPDataSets = Convert.ToInt32(myword2);

                            }
                        }
                        j++;
                    }
                    // Each data row fills column kk of HeatPump.Value, with the row's first three
                    // tokens in slots [0, kk] to [2, kk]; later tokens are counted but ignored.
                    // The three branches differ only in their guard. The data-set index is the
                    // second dimension, so HPDataSets must not exceed that dimension's length.
                    for (int kk = 0; kk < systems[i].dsCCoil.HeatPump.HPDataSets; kk++)
                    {
                        entireinput = myreader.ReadLine();
                        words = entireinput.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                        j = 0;
                        foreach (string myword2 in words)
                        {
                            if (myword2.Trim() != "" && myword2.Trim() != " ")
                            {
                                if (j == 0)
                                {
                                    systems[i].dsCCoil.HeatPump.Value[j, kk] = Convert.ToDouble(myword2);
                                }
                                if (j == 1)
                                {
                                    systems[i].dsCCoil.HeatPump.Value[j, kk] = Convert.ToDouble(myword2);
                                }
                                if (j == 2)
                                {
                                    systems[i].dsCCoil.HeatPump.Value[j, kk] = Convert.ToDouble(myword2);
                                }
                            }
                            j++;
                        }
                    }
                    // Coil type 5 or 6, as finally set from the DirectX line, adds six more lines:
                    // a design-parameter line, then the cooling capacity, sensible capacity,
                    // cooling power, heating capacity and heating power coefficient lines. Any
                    // other type reads none of these and goes straight to the type 6 check.
                    if (systems[i].dsCCoil.coilType == 5 || systems[i].dsCCoil.coilType == 6)
                    {
                        entireinput = myreader.ReadLine();
                        words = entireinput.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries);
                        j = 0;
                        foreach (string myword2 in words)
                        {
                            if (myword2.Trim() != "" && myword2.Trim() != " ")
                            {
                                if (j == 0)
                                {
                                    // Columns 0 to 7 go, in column order, to the eight design
                                    // fields and are stored without scaling.
                                    systems[i].dsCCoil.wsphcoeff.Qdesignheat = Convert.ToDouble(myword2);
                                }
                                if (j == 1)
                                {
                                    systems[i].dsCCoil.wsphcoeff.Qdesignsensible = Convert.ToDouble(myword2);
                                }
                                if (j == 2)
                                {
                                    systems[i].dsCCoil.wsphcoeff.Vairrefcool = Convert.ToDouble(myword2);
                                }
                                if (j == 3)
                                {
                                    systems[i].dsCCoil.wsphcoeff.Vairrefheat = Convert.ToDouble(myword2);
                                }
                                if (j == 4)
                                {
                                    systems[i].dsCCoil.wsphcoeff.Vwaterrefcool = Convert.ToDouble(myword2);
                                }
                                if (j == 5)
                                {
                                    systems[i].dsCCoil.wsphcoeff.Vwaterrefheat = Convert.ToDouble(myword2);
                                }
                                if (j == 6)
                                {
                                    systems[i].dsCCoil.wsphcoeff.PowerIndesigncool = Convert.ToDouble(myword2);
                                }
                                if (j == 7)
                                {
                                    systems[i].dsCCoil.wsphcoeff.PowerIndesignheat = Convert.ToDouble(myword2);
                                }
                                if (j == 8)
                                {
                                    // pumptype gets the same one-lower adjustment as the other
                                    // codes, so a file value of 1 becomes 0.
                                    systems[i].dsCCoil.wsphcoeff.pumptype = Convert.ToInt32(myword2);
                                    systems[i].dsCCoil.wsphcoeff.pumptype--;
                                }
                            }
                            j++;
                        }
                        // Capacitycool, Powercool, Capacityheat and Powerheat each take up to five
                        // coefficients from their own line, in column order; a sixth column on
                        // those lines is ignored.
                        entireinput = myreader.ReadLine();
                        words = entireinput.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries);
                        j = 0;
                        foreach (string myword2 in words)
                        {
                            if (myword2.Trim() != "" && myword2.Trim() != " ")
                            {
                                if (j == 0)
                                {
                                    systems[i].dsCCoil.wsphcoeff.Capacitycool[0] = Convert.ToDouble(myword2);
                                }
                                if (j == 1)
                                {
                                    systems[i].dsCCoil.wsphcoeff.Capacitycool[1] = Convert.ToDouble(myword2);
                                }
                                if (j == 2)
                                {
                                    systems[i].dsCCoil.wsphcoeff.Capacitycool[2] = Convert.ToDouble(myword2);
                                }
                                if (j == 3)
                                {
                                    systems[i].dsCCoil.wsphcoeff.Capacitycool[3] = Convert.ToDouble(myword2);
                                }
                                if (j == 4)
                                {
                                    systems[i].dsCCoil.wsphcoeff.Capacitycool[4] = Convert.ToDouble(myword2);
                                }
                            }
                            j++;
                        }
                        // Capacitysensible takes six coefficients, one more than the neighbouring
                        // coefficient lines.
                        entireinput = myreader.ReadLine();
                        words = entireinput.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries);
                        j = 0;
                        foreach (string myword2 in words)
                        {
                            if (myword2.Trim() != "" && myword2.Trim() != " ")
                            {
                                if (j == 0)
                                {
                                    systems[i].dsCCoil.wsphcoeff.Capacitysensible[0] = Convert.ToDouble(myword2);
                                }
                                if (j == 1)
                                {
                                    systems[i].dsCCoil.wsphcoeff.Capacitysensible[1] = Convert.ToDouble(myword2);
                                }
                                if (j == 2)
                                {
                                    systems[i].dsCCoil.wsphcoeff.Capacitysensible[2] = Convert.ToDouble(myword2);
                                }
                                if (j == 3)
                                {
                                    systems[i].dsCCoil.wsphcoeff.Capacitysensible[3] = Convert.ToDouble(myword2);
                                }
                                if (j == 4)
                                {
                                    systems[i].dsCCoil.wsphcoeff.Capacitysensible[4] = Convert.ToDouble(myword2);
                                }
                                if (j == 5)
                                {
                                    systems[i].dsCCoil.wsphcoeff.Capacitysensible[5] = Convert.ToDouble(myword2);
                                }
                            }
                            j++;
                        }
                        entireinput = myreader.ReadLine();
                        words = entireinput.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries);
                        j = 0;
                        foreach (string myword2 in words)
                        {
                            if (myword2.Trim() != "" && myword2.Trim() != " ")
                            {
                                if (j == 0)
                                {
                                    systems[i].dsCCoil.wsphcoeff.Powercool[0] = Convert.ToDouble(myword2);
                                }
                                if (j == 1)
                                {
                                    systems[i].dsCCoil.wsphcoeff.Powercool[1] = Convert.ToDouble(myword2);
                                }
                                if (j == 2)
                                {
                                    systems[i].dsCCoil.wsphcoeff.Powercool[2] = Convert.ToDouble(myword2);
                                }
                                if (j == 3)
                                {
                                    systems[i].dsCCoil.wsphcoeff.Powercool[3] = Convert.ToDouble(myword2);
                                }
                                if (j == 4)
                                {
                                    systems[i].dsCCoil.wsphcoeff.Powercool[4] = Convert.ToDouble(myword2);
                                }
                            }
                            j++;
                        }
                        entireinput = myreader.ReadLine();
                        words = entireinput.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries);
                        j = 0;
                        foreach (string myword2 in words)
                        {
                            if (myword2.Trim() != "" && myword2.Trim() != " ")
                            {
                                if (j == 0)
                                {
                                    systems[i].dsCCoil.wsphcoeff.Capacityheat[0] = Convert.ToDouble(myword2);
                                }
                                if (j == 1)
                                {
                                    systems[i].dsCCoil.wsphcoeff.Capacityheat[1] = Convert.ToDouble(myword2);
                                }
                                if (j == 2)
                                {
                                    systems[i].dsCCoil.wsphcoeff.Capacityheat[2] = Convert.ToDouble(myword2);
                                }
                                if (j == 3)
                                {
                                    systems[i].dsCCoil.wsphcoeff.Capacityheat[3] = Convert.ToDouble(myword2);
                                }
                                if (j == 4)
                                {
                                    systems[i].dsCCoil.wsphcoeff.Capacityheat[4] = Convert.ToDouble(myword2);
                                }
                            }
                            j++;
                        }
                        entireinput = myreader.ReadLine();
                        words = entireinput.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries);
                        j = 0;
                        foreach (string myword2 in words)
                        {
                            if (myword2.Trim() != "" && myword2.Trim() != " ")
                            {
                                if (j == 0)
                                {
                                    systems[i].dsCCoil.wsphcoeff.Powerheat[0] = Convert.ToDouble(myword2);
                                }
                                if (j == 1)
                                {
                                    systems[i].dsCCoil.wsphcoeff.Powerheat[1] = Convert.ToDouble(myword2);
                                }
                                if (j == 2)
                                {
                                    systems[i].dsCCoil.wsphcoeff.Powerheat[2] = Convert.ToDouble(myword2);
                                }
                                if (j == 3)
                                {
                                    systems[i].dsCCoil.wsphcoeff.Powerheat[3] = Convert.ToDouble(myword2);
                                }
                                if (j == 4)
                                {
                                    systems[i].dsCCoil.wsphcoeff.Powerheat[4] = Convert.ToDouble(myword2);
                                }
                            }
                            j++;
                        }
                    }
                    // Only type 6 then reads a layer count, that many layer lines and one layout
                    // line, so its block is nlayers plus two lines longer than a type 5 block.
                    if (systems[i].dsCCoil.coilType == 6)
                    {
                        entireinput = myreader.ReadLine();
                        words = entireinput.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries);
                        j = 0;
                        foreach (string myword2 in words)
                        {
                            if (myword2.Trim() != "" && myword2.Trim() != " ")
                            {
                                if (j == 0)
                                {
                                    // nlayers bounds the loop below, so zero or a negative count
                                    // reads no layer lines. A count larger than the Layerdepths,
                                    // ksoil or alphas arrays throws IndexOutOfRangeException.
                                    systems[i].dsCCoil.vgshpcoeff.nlayers = Convert.ToInt32(myword2);
                                }
                            }
                            j++;
                        }
                        // Layer lines accept single spaces between columns, unlike the layout line
                        // after them, which needs tabs or double spaces.
                        for (int kk = 0; kk < systems[i].dsCCoil.vgshpcoeff.nlayers; kk++)
                        {
                            entireinput = myreader.ReadLine();
                            words = entireinput.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries);
                            j = 0;
                            foreach (string myword2 in words)
                            {
                                if (myword2.Trim() != "" && myword2.Trim() != " ")
                                {
                                    if (j == 0)
                                    {
                                        systems[i].dsCCoil.vgshpcoeff.Layerdepths[kk] = Convert.ToDouble(myword2);
                                        // Each layer value is scaled as it is read. Depths are
                                        // multiplied by 3.28083989501, so 2 becomes about 6.5617.
                                        // ksoil is multiplied by 6.93481276005548, so 1.5 becomes
                                        // about 10.4022. alphas is multiplied by 10.764961. Code
                                        // that later uses these arrays sees only the scaled
                                        // values.
                                        systems[i].dsCCoil.vgshpcoeff.Layerdepths[kk] = systems[i].dsCCoil.vgshpcoeff.Layerdepths[kk] * 3.28083989501;
                                    }
                                    if (j == 1)
                                    {
                                        systems[i].dsCCoil.vgshpcoeff.ksoil[kk] = Convert.ToDouble(myword2);
                                        systems[i].dsCCoil.vgshpcoeff.ksoil[kk] = systems[i].dsCCoil.vgshpcoeff.ksoil[kk] * 6.93481276005548;
                                    }
                                    if (j == 2)
                                    {
                                        systems[i].dsCCoil.vgshpcoeff.alphas[kk] = Convert.ToDouble(myword2);
                                        systems[i].dsCCoil.vgshpcoeff.alphas[kk] = systems[i].dsCCoil.vgshpcoeff.alphas[kk] * 10.764961;
                                    }
                                }
                                j++;
                            }
                        }
                        // In the layout line, columns 0, 1 and 2 are multiplied by 39.3700787,
                        // which is twelve times the depth factor. Columns 5, 6, 8 and 9 use
                        // 3.28083989501 and column 7 uses 6.93481276005548. Columns 3 and 4 are
                        // integer counts stored as read.
                        entireinput = myreader.ReadLine();
                        words = entireinput.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries);
                        j = 0;
                        foreach (string myword2 in words)
                        {
                            if (myword2.Trim() != "" && myword2.Trim() != " ")
                            {
                                if (j == 0)
                                {
                                    systems[i].dsCCoil.vgshpcoeff.Pipeod = Convert.ToDouble(myword2);
                                    systems[i].dsCCoil.vgshpcoeff.Pipeod = systems[i].dsCCoil.vgshpcoeff.Pipeod * 39.3700787;
                                }
                                if (j == 1)
                                {
                                    systems[i].dsCCoil.vgshpcoeff.pipethickness = Convert.ToDouble(myword2);
                                    systems[i].dsCCoil.vgshpcoeff.pipethickness = systems[i].dsCCoil.vgshpcoeff.pipethickness * 39.3700787;
                                    // pipethickness ends up as half the gap between the scaled
                                    // Pipeod and the scaled column-1 value. For example, 0.032 and
                                    // 0.026 scale to about 1.25984 and 1.02362, giving about
                                    // 0.11811. This relies on column 0 having set Pipeod earlier
                                    // on the same line; without that column, the previous Pipeod
                                    // is used.
                                    systems[i].dsCCoil.vgshpcoeff.pipethickness = (systems[i].dsCCoil.vgshpcoeff.Pipeod - systems[i].dsCCoil.vgshpcoeff.pipethickness) / 2.0;
                                }
                                if (j == 2)
                                {
                                    systems[i].dsCCoil.vgshpcoeff.Utubespacing = Convert.ToDouble(myword2);
                                    systems[i].dsCCoil.vgshpcoeff.Utubespacing = systems[i].dsCCoil.vgshpcoeff.Utubespacing * 39.3700787;
                                }
                                if (j == 3)
                                {
                                    // mcolumns and nrows are integer counts taken as written, so a
                                    // decimal point in either throws FormatException.
                                    systems[i].dsCCoil.vgshpcoeff.mcolumns = Convert.ToInt32(myword2);
                                }
                                if (j == 4)
                                {
                                    systems[i].dsCCoil.vgshpcoeff.nrows = Convert.ToInt32(myword2);
                                }
                                if (j == 5)
                                {
                                    systems[i].dsCCoil.vgshpcoeff.Xspace = Convert.ToDouble(myword2);
                                    systems[i].dsCCoil.vgshpcoeff.Xspace = systems[i].dsCCoil.vgshpcoeff.Xspace * 3.28083989501;
                                }
                                if (j == 6)
                                {
                                    systems[i].dsCCoil.vgshpcoeff.Yspace = Convert.ToDouble(myword2);
                                    systems[i].dsCCoil.vgshpcoeff.Yspace = systems[i].dsCCoil.vgshpcoeff.Yspace * 3.28083989501;
                                }
                                if (j == 7)
                                {
                                    systems[i].dsCCoil.vgshpcoeff.kpipe = Convert.ToDouble(myword2);
                                    systems[i].dsCCoil.vgshpcoeff.kpipe = systems[i].dsCCoil.vgshpcoeff.kpipe * 6.93481276005548;
                                }
                                if (j == 8)
                                {
                                    systems[i].dsCCoil.vgshpcoeff.depthbelowsurface = Convert.ToDouble(myword2);
                                    // depthbelowsurface and tubedepth use the same factor as the
                                    // layer depths. After tubedepth the layout line is done, and
                                    // the loop moves straight to the next system's name line.
                                    systems[i].dsCCoil.vgshpcoeff.depthbelowsurface = systems[i].dsCCoil.vgshpcoeff.depthbelowsurface * 3.28083989501;
                                }
                                if (j == 9)
                                {
                                    systems[i].dsCCoil.vgshpcoeff.tubedepth = Convert.ToDouble(myword2);
                                    systems[i].dsCCoil.vgshpcoeff.tubedepth = systems[i].dsCCoil.vgshpcoeff.tubedepth * 3.28083989501;
                                }
                            }
                            j++;
                        }
                    }
                }
            }
        }
    }
}
