/*
 * Parses a whitespace-delimited defaults text file into the systems array of BuildingData, one
 * section per air system, filling air-side, fan, coil, heat-pump and ground-loop fields of each
 * SystemDatas. The reader is strictly positional: a header line gives nsystems, fixed counts of
 * lines are skipped, and each later line is split into tokens whose position picks the target
 * field. Counts read earlier steer what comes later. nZones sets how many zone lines follow, and
 * the ZoneConnect flags set from those lines decide how many booster lines are read. HPDataSets
 * and nlayers size their own blocks, and the final cooling coil type decides whether the
 * coefficient blocks are present. Two loaders, loadplrtables and loaddxplrtables, are called
 * partway through each section with the system index and enpcpath.
 */
using System;
using System.IO;
using System.Text;

namespace ZoneLoadsLib {
	public partial class BuildingData {
   
			public void readindefaults_system1(string defaultfilename, int generatecode, string enpcpath) //generatecode is checked here
		{
		int i;
		StreamReader sr;
		// The reader is opened before the try block, so a missing or unreadable file throws from
		// the constructor and the finally block never runs.
		sr = new StreamReader(defaultfilename);
        try {
            string line;
            line = sr.ReadLine();
            // The separators are tab and runs of one to three spaces, and RemoveEmptyEntries
            // collapses any mix of them. Lines split further down without the single-space
            // separator keep single spaces inside a token, so there "3 4" stays one token and
            // fails to parse; those fields must be divided by a tab or at least two spaces.
            string[] words = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries); //ignore extra blanks
            i = 0;
            foreach(string word in words)
            {
                // RemoveEmptyEntries already drops empty tokens; this test also skips tokens made
                // only of whitespace, but the counter below still advances for them, so such a
                // token still takes up a field position.
                if(word.Trim() != "" && word.Trim() != " ")
                {
                    // Only the first token is used; anything after it on the header line is
                    // ignored.
                    if(i == 0) 	nsystems = Convert.ToInt32(word);
                }
                ++i;
            }

            // A positive generatecode replaces every slot from 0 to nsystems-1 with a fresh
            // SystemDatas, discarding whatever those slots held.
            if(generatecode > 0)
            {
                for(int n = 0; n < nsystems; ++n) {
                    systems[n] = new SystemDatas();}
            }
            // Zero keeps existing systems and only fills empty slots. A negative generatecode
            // creates nothing, so all nsystems slots must already hold objects or the first
            // systems[j] access below throws NullReferenceException.
            if(generatecode == 0)
            {//if called from ReadDLL, also generate what will be created only at Write step in windows version
                for(int n = 0; n < nsystems; ++n)
                {
                    if(systems[n] == null) systems[n] = new SystemDatas();
                }
            }
            
            // Ten lines are skipped unread. Their content never affects the result, but the count
            // must match the file or every later field shifts by that many lines.
            for(i = 0; i < 10; ++i) sr.ReadLine(); //some output lines
            
//first a bunch of system related stuff
            
            for(int  j = 0;  j < nsystems; ++j) //for each system
            {
                line = sr.ReadLine();
                StringBuilder word = new StringBuilder(); word.Append(line);
                // The first and last characters of the name line are dropped, so a 6-character
                // line such as xMainx becomes Main. A line shorter than two characters makes
                // Remove throw ArgumentOutOfRangeException.
                word.Remove(0, 1);
                word.Remove(word.Length - 1, 1);
                systems[j].SysName = word.ToString();
                
                // nZones from this line controls how many zone lines are read below.
                line = sr.ReadLine(); //IOIndex, nZones
                words = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries); //ignore extra blanks
                i = 0;
                foreach (string word1 in words)
                {
                    if (word1.Trim() != "" && word1.Trim() != " ")
                    {
                        if (i == 0)
                            systems[j].dsAirSys.IOindex = Convert.ToInt32(word1);
                        if (i == 1)
                            systems[j].nZones = Convert.ToInt32(word1);
                    }
                    ++i;
                }
                
                // The six tokens are stored in pairs by column: tokens 0 and 1 fill OccSched[0,0]
                // and [1,0], tokens 2 and 3 fill column 1, and tokens 4 and 5 fill column 2. For
                // example, "8  18  9  17  0  0" puts 8 and 18 in column 0. Extra tokens are
                // ignored.
                line = sr.ReadLine(); //OccSched
                words = line.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries); //ignore extra blanks
                i = 0;
                foreach(string word1 in words)
                {
                    if(word1.Trim() != "" && word1.Trim() != " ")
                    {
                        if(i == 0) systems[j].dsAirSys.Air1.OccSched[0,0] = Convert.ToDouble(word1);
                        if(i == 1) systems[j].dsAirSys.Air1.OccSched[1,0] = Convert.ToDouble(word1);
                        if(i == 2) systems[j].dsAirSys.Air1.OccSched[0,1] = Convert.ToDouble(word1);
                        if(i == 3) systems[j].dsAirSys.Air1.OccSched[1,1] = Convert.ToDouble(word1);
                        if(i == 4) systems[j].dsAirSys.Air1.OccSched[0,2] = Convert.ToDouble(word1);
                        if(i == 5) systems[j].dsAirSys.Air1.OccSched[1,2] = Convert.ToDouble(word1);
                    }
                    ++i;
                }
                
                // Up to four set points land in SetPoint[0..3] in token order; tokens past the
                // fourth are ignored.
                line = sr.ReadLine(); //setpoints
                words = line.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries); //ignore extra blanks
                i = 0;
                foreach(string word1 in words)
                {
                    if(word1.Trim() != "" && word1.Trim() != " ")
                    {
                        if(i == 0) systems[j].dsAirSys.Air1.SetPoint[0] = Convert.ToDouble(word1);
                        if(i == 1) systems[j].dsAirSys.Air1.SetPoint[1] = Convert.ToDouble(word1);
                        if(i == 2) systems[j].dsAirSys.Air1.SetPoint[2] = Convert.ToDouble(word1);
                        if(i == 3) systems[j].dsAirSys.Air1.SetPoint[3] = Convert.ToDouble(word1);
                    }
                    ++i;
                }
                
                // One line per zone of this system; a count of zero or less reads none.
                for(int k = 0; k < systems[j].nZones; ++k) //zone list under system
                {
                    line = sr.ReadLine();//(zone index, supply air flow, exhaust air flow, multiplier)
                    int zoneindex = 0;
                    words = line.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries); //ignore extra blanks
                    i = 0;
                    foreach(string word1 in words)
                    {
                        if(word1.Trim() != "" && word1.Trim() != " ")
                        {
                            if(i == 0) {
                                // The zone index in the file is 1-based and becomes the 0-based
                                // slot, so zone 3 lands in dsZoneParms[2], and an index of 0
                                // throws IndexOutOfRangeException. A fresh DataSysZoneParms
                                // replaces any earlier entry. The later fields of the same line
                                // depend on this first token having set zoneindex.
                                zoneindex = Convert.ToInt32(word1);
                                systems[j].dsZoneParms[zoneindex-1] = new DataSysZoneParms();
                                // These flags decide how many lines the booster fan block below
                                // consumes: it reads one line for every true ZoneConnect slot.
                                // Flags already true on a reused system also count, because
                                // nothing here clears them.
                                systems[j].StoZ.ZoneConnect[zoneindex-1] = true; //also impose this connection
                            }
                            if(i == 1) systems[j].dsZoneParms[zoneindex-1].SupplyCFM = 	Convert.ToDouble(word1);
                            if(i == 2) systems[j].dsZoneParms[zoneindex-1].ExhaustCFM = 	Convert.ToDouble(word1);
                            // Multiplier is parsed as an integer, so a value written as 1.0 throws
                            // FormatException.
                            if(i == 3) systems[j].dsZoneParms[zoneindex-1].Multiplier = 	Convert.ToInt32(word1);
                        }
                        ++i;
                    }
                }
                
                // Seven fields in fixed order. Air2.Value slots 0, 1, 2 and 5 come from this line;
                // slots 3 and 4 are filled later from the cooling cut-in line.
                line = sr.ReadLine(); //(set back temp, econo cutin, and fan heat, DEHum or accurate cutout, fractional recovery effectiveness, sensible recovery effect,current temp)
                words = line.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries); //ignore extra blanks
                i = 0;
                foreach(string word1 in words)
                {
                    if(word1.Trim() != "" && word1.Trim() != " ")
                    {
                        if(i == 0) systems[j].dsAirSys.Air2.Value[0] = Convert.ToDouble(word1);
                        if(i == 1) systems[j].dsAirSys.Air2.Value[1] = Convert.ToDouble(word1);
                        if(i == 2) systems[j].dsAirSys.Air2.Value[2] = Convert.ToDouble(word1);
                        // The file holds this control type 1-based and it is stored 0-based, so 1
                        // becomes 0.
                        if(i == 3)  systems[j].dsOutsideAir.controlType = Convert.ToInt32(word1) - 1;
                        if(i == 4) systems[j].dsHRecov.Exchanger.Value[0] = Convert.ToDouble(word1);
                        if(i == 5) systems[j].dsHRecov.Exchanger.Value[1] = Convert.ToDouble(word1);
                        if(i == 6) systems[j].dsAirSys.Air2.Value[5] = Convert.ToDouble(word1);
                    }
                    ++i;
                }

                // Each token's position is the column in row 0 of the outside air schedule, so the
                // number of columns filled equals the number of tokens. A token past the array's
                // last column throws IndexOutOfRangeException.
                line = sr.ReadLine(); //outside air schedule on
                words = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries); //ignore extra blanks
                i = 0;
                foreach(string word1 in words)
                {
                    if(word1.Trim() != "" && word1.Trim() != " ")
                        systems[j].dsOutsideAir.Sched.data[0,i] = Convert.ToDouble(word1);
                        // Although indented like part of the if, this increment runs for every
                        // token: the if has no braces and governs only the assignment above it.
                        ++i;
                }

                // Same layout as the line above, written to row 1.
                line = sr.ReadLine(); //outside air schedule off
                words = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries); //ignore extra blanks
                i = 0;
                foreach(string word1 in words)
                {
                    if(word1.Trim() != "" && word1.Trim() != " ")
                        systems[j].dsOutsideAir.Sched.data[1,i] = Convert.ToDouble(word1);
                        ++i;
                }

                // Tokens 0 to 2 go to SatPar.Value[0..2] in order; further tokens are ignored.
                line = sr.ReadLine(); //Sat values, outside air fraction
                words = line.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries); //ignore extra blanks
                i = 0;
                foreach(string word1 in words)
                {
                    if(word1.Trim() != "" && word1.Trim() != " ")
                    {
                        if(i == 0) systems[j].dsOutsideAir.SatPar.Value[0] = Convert.ToDouble(word1);
                        if(i == 1) systems[j].dsOutsideAir.SatPar.Value[1] = Convert.ToDouble(word1);
                        if(i == 2) systems[j].dsOutsideAir.SatPar.Value[2] = Convert.ToDouble(word1);
                    }
                    ++i;
                }
                
                // Fan schedules are parsed as integers into IsOn, with "on" in row 0 and "off" in
                // row 1 and one column per token. A decimal such as 1.0 throws FormatException.
                line = sr.ReadLine(); //fan schedule on
                words = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries); //ignore extra blanks
                i = 0;
                foreach(string word1 in words)
                {
                    if(word1.Trim() != "" && word1.Trim() != " ")
                        systems[j].dsFan.Sched.IsOn[0,i] = Convert.ToInt32(word1);
                        ++i;
                }

                line = sr.ReadLine(); //fan schedule off
                words = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries); //ignore extra blanks
                i = 0;
                foreach(string word1 in words)
                {
                    if(word1.Trim() != "" && word1.Trim() != " ")
                        systems[j].dsFan.Sched.IsOn[1,i] = Convert.ToInt32(word1);
                        ++i;
                }
                
                // The nine tokens are scattered, not sequential: Value[0], CombinedEffProduct[0],
                // Value[4], CombinedEffProduct[1], Value[8], CombinedEffProduct[2], Value[9],
                // Value[5], Value[1]. Changing the field order in the file means changing these
                // index pairs together.
                line = sr.ReadLine(); //fan specification values and combined efficiency products
                words = line.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries); //ignore extra blanks
                i = 0;
                foreach(string word1 in words)
                {
                    if(word1.Trim() != "" && word1.Trim() != " ")
                    {
                        if(i == 0) systems[j].dsFan.fanSpec.Value[0] = Convert.ToDouble(word1);
                        if(i == 1) systems[j].dsFan.fanSpec.CombinedEffProduct[0] = Convert.ToDouble(word1);
                        if(i == 2) systems[j].dsFan.fanSpec.Value[4] = Convert.ToDouble(word1);
                        if(i == 3) systems[j].dsFan.fanSpec.CombinedEffProduct[1] = Convert.ToDouble(word1);
                        if(i == 4) systems[j].dsFan.fanSpec.Value[8] = Convert.ToDouble(word1);
                        if(i == 5) systems[j].dsFan.fanSpec.CombinedEffProduct[2] = Convert.ToDouble(word1);
                        if(i == 6) systems[j].dsFan.fanSpec.Value[9] = Convert.ToDouble(word1);
                        if(i == 7) systems[j].dsFan.fanSpec.Value[5] = Convert.ToDouble(word1);
                        if(i == 8) systems[j].dsFan.fanSpec.Value[1] = Convert.ToDouble(word1);
                    }
                    ++i;
                }
                
                line = sr.ReadLine(); //PLR power coefficients
                var plrdata = line;
                // The raw line, separators included, is passed to loadplrtables with the system
                // index j and enpcpath. The first two elements of the returned array become the
                // fan type and fan control type, so that array must have at least two elements.
                int[] test = loadplrtables(plrdata, j, enpcpath);
                systems[j].dsFan.fanType = test[0];
                systems[j].dsFan.controlType = test[1];

                // Sixteen more lines are skipped. Like the ten after the header, this count is
                // tied to the file layout.
                for(i = 0 ; i < 16; ++i) sr.ReadLine(); //series of lines for other info
                
                // The scan covers 100 zone slots, so ZoneConnect must have at least 100 entries.
                // Lines are consumed in ascending slot order, one per connected slot: with zones 2
                // and 5 connected, two lines are read and stored in rows 1 and 4.
                for(i = 0 ; i < 100; ++i) //zonebooster fan stuff
                {
                   if(systems[j].StoZ.ZoneConnect[i])
                    {
                        line = sr.ReadLine(); //zone number, booster static in Pa
                        words = line.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries); //ignore extra blanks
                        int m = 0;
                        foreach(string word1 in words)
                        {
                            if(word1.Trim() != "" && word1.Trim() != " ")
                            {
                                // The row is the slot i from the scan, not the zone number written
                                // on the line. That number is stored as-is in column 0, and the
                                // booster static goes in column 1.
                                if(m == 0) systems[j].dsAirSys.Air2.BoosterFan[i,0] = Convert.ToDouble(word1);
                                if(m == 1) systems[j].dsAirSys.Air2.BoosterFan[i,1] = Convert.ToDouble(word1);
                            }
                            ++m;
                        }
                    }
                }      
                
                line = sr.ReadLine(); //(cooling cutin OAT, hysteresis (delta OAT)
                words = line.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries); //ignore extra blanks
                i = 0;
                foreach(string word1 in words)
                {
                    if(word1.Trim() != "" && word1.Trim() != " ")
                    {
                        // Cut-in OAT and hysteresis fill Air2.Value[3] and [4], completing the
                        // slots the set-back line left open.
                        if(i == 0) systems[j].dsAirSys.Air2.Value[3] = Convert.ToDouble(word1);
                        if(i == 1) systems[j].dsAirSys.Air2.Value[4] = Convert.ToDouble(word1);
                    }
                    ++i;
                }
                
                // Where these fields land depends on the system's systemIndex. This method never
                // reads systemIndex from the file, so the branch uses whatever value the
                // SystemDatas held on arrival; for a freshly created object, that is its initial
                // value.
                line = sr.ReadLine(); //heating coil type index, heating coil type
                words = line.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries); //ignore extra blanks
                i = 0;
                foreach (string word1 in words)
                {
                    if (word1.Trim() != "" && word1.Trim() != " ")
                    {
                        // Control type always goes to the main heating coil, shifted from 1-based
                        // to 0-based.
                        if (i == 0)
                            systems[j].dsHCoil.controlType = Convert.ToInt32(word1) - 1;
                        if (i == 1)
                        {
                            // systemIndex 0, 1, 8 and 9 send the coil fields to dsHCoil; every
                            // other index sends them to the reheat coil dsRHCoil. The same
                            // four-value test recurs in the heating schedule lines below and must
                            // stay in step with this one.
                            if (systems[j].dsAirSys.systemIndex == 0 || systems[j].dsAirSys.systemIndex == 1 || systems[j].dsAirSys.systemIndex == 8 || systems[j].dsAirSys.systemIndex == 9)
                            {
                                systems[j].dsHCoil.coilType = Convert.ToInt32(word1) - 1;
                            }
                            else
                            {
                                systems[j].dsRHCoil.coilType = Convert.ToInt32(word1) - 1;
                            }

                        }
                        if (i == 2)
                        {
                            if (systems[j].dsAirSys.systemIndex == 0 || systems[j].dsAirSys.systemIndex == 1 || systems[j].dsAirSys.systemIndex == 8 || systems[j].dsAirSys.systemIndex == 9)
                            {
                                systems[j].dsHCoil.Sched.BurnerEfficiency = Convert.ToDouble(word1);
                            }
                            else systems[j].dsRHCoil.Sched.BurnerEfficiency = Convert.ToDouble(word1);
                        }
                        if (i == 3)
                        {
                            // For the dsHCoil group, the token is ignored and reheat is forced
                            // off.
                            if (systems[j].dsAirSys.systemIndex == 0 || systems[j].dsAirSys.systemIndex == 1 || systems[j].dsAirSys.systemIndex == 8 || systems[j].dsAirSys.systemIndex == 9)
                            {
                                systems[j].dsHCoil.reheatflag = false;
                            }
                            else
                            {
                                // Only 0 and 1 change the reheat flag; any other integer leaves
                                // its previous value.
                                if (Convert.ToInt32(word1) == 0) systems[j].dsRHCoil.reheatflag = false;
                                else if (Convert.ToInt32(word1) == 1) systems[j].dsRHCoil.reheatflag = true;
                            }
                        }
                        if (i == 4)
                        {
                            // For the dsHCoil group, reheatamount is forced to 0 regardless of the
                            // token.
                            if (systems[j].dsAirSys.systemIndex == 0 || systems[j].dsAirSys.systemIndex == 1 || systems[j].dsAirSys.systemIndex == 8 || systems[j].dsAirSys.systemIndex == 9)
                            {
                                systems[j].dsHCoil.reheatamount = 0;
                            }
                            else
                            {
                                systems[j].dsRHCoil.reheatamount = Convert.ToInt32(word1);
                            }
                        }
                        if (i == 5)
                        {
                            // Both branches write dsRHCoil.maxheatingcap. For the dsHCoil group it
                            // gets 0.0 and the token is ignored.
                            if (systems[j].dsAirSys.systemIndex == 0 || systems[j].dsAirSys.systemIndex == 1 || systems[j].dsAirSys.systemIndex == 8 || systems[j].dsAirSys.systemIndex == 9)
                            {
                                systems[j].dsRHCoil.maxheatingcap = 0.0;
                            }
                            else
                            {
                                systems[j].dsRHCoil.maxheatingcap = Convert.ToDouble(word1);
                            }
                        }
                    }
                    ++i;
                }
                
                // Heating ramp order in the file is top coil temp, floor coil temp, floor outside
                // temp, top outside temp. The cooling ramp further down uses a different order, so
                // the two blocks cannot be copied from one another.
                line = sr.ReadLine(); //four ramp heating values (2 setback, 2 normal)
                words = line.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries); //ignore extra blanks
                i = 0;
                foreach(string word1 in words)
                {
                    if(word1.Trim() != "" && word1.Trim() != " ")
                    {
                        if(i == 0) systems[j].dsHCoil.Ramp.TopcoilTemp = Convert.ToDouble(word1);
                        if(i == 1) systems[j].dsHCoil.Ramp.FloorCoilTemp = Convert.ToDouble(word1);
                        if(i == 2) systems[j].dsHCoil.Ramp.FloorOutsideTemp = Convert.ToDouble(word1);
                        if(i == 3) systems[j].dsHCoil.Ramp.TopOutsideTemp = Convert.ToDouble(word1);
                    }
                    ++i;
                }
                
                // Preheat schedules always go to dsPHCoil as integers, with "on" in row 0 and
                // "off" in row 1.
                line = sr.ReadLine(); //preheat coil schedule on
                words = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries); //ignore extra blanks
                i = 0;
                foreach(string word1 in words)
                {
                    if(word1.Trim() != "" && word1.Trim() != " ")
                        systems[j].dsPHCoil.Sched.IsOn[0,i] = Convert.ToInt32(word1);
                        ++i;
                }

                line = sr.ReadLine(); //preheat coil schedule off
                words = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries); //ignore extra blanks
                i = 0;
                foreach(string word1 in words)
                {
                    if(word1.Trim() != "" && word1.Trim() != " ")
                        systems[j].dsPHCoil.Sched.IsOn[1,i] = Convert.ToInt32(word1);
                        ++i;
                }
                
                // Heating schedules use the same systemIndex routing as the coil type line, so a
                // system's schedule and its coil type end up on the same coil object.
                line = sr.ReadLine(); //heating coil schedule on
                words = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries); //ignore extra blanks
                i = 0;
                foreach(string word1 in words)
                {
                    if(word1.Trim() != "" && word1.Trim() != " ")
                    {
                        if (systems[j].dsAirSys.systemIndex == 0 || systems[j].dsAirSys.systemIndex == 1 || systems[j].dsAirSys.systemIndex == 8 || systems[j].dsAirSys.systemIndex == 9)
                            systems[j].dsHCoil.Sched.IsOn[0, i] = Convert.ToInt32(word1);
                        else
                            systems[j].dsRHCoil.Sched.IsOn[0, i] = Convert.ToInt32(word1);
                    }
                    ++i;
                }

                line = sr.ReadLine(); //heating coil schedule off
                words = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries); //ignore extra blanks
                i = 0;
                foreach(string word1 in words)
                {
                    if(word1.Trim() != "" && word1.Trim() != " ")
                    {
                        if (systems[j].dsAirSys.systemIndex == 0 || systems[j].dsAirSys.systemIndex == 1 || systems[j].dsAirSys.systemIndex == 8 || systems[j].dsAirSys.systemIndex == 9)
                            systems[j].dsHCoil.Sched.IsOn[1, i] = Convert.ToInt32(word1);
                        else
                            systems[j].dsRHCoil.Sched.IsOn[1, i] = Convert.ToInt32(word1);
                    }
                    ++i;
                }
                
                // Both fields are stored 0-based. Token 6 of the direct expansion line overwrites
                // the coilType set here.
                line = sr.ReadLine(); //cooling coil type index, cooling coil type
                words = line.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries); //ignore extra blanks
                i = 0;
                foreach(string word1 in words)
                {
                    if(word1.Trim() != "" && word1.Trim() != " ")
                    {
                        if(i == 0) systems[j].dsCCoil.controlType = Convert.ToInt32(word1) - 1;
                        if(i == 1) systems[j].dsCCoil.coilType = Convert.ToInt32(word1) - 1;
                    }
                    ++i;
                }
                
                // Cooling ramp order is floor coil temp, top coil temp, top outside temp, floor
                // outside temp, which differs from the heating ramp.
                line = sr.ReadLine(); //four ramp cooling values (2 setback, 2 normal)
                words = line.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries); //ignore extra blanks
                i = 0;
                foreach(string word1 in words)
                {
                    if(word1.Trim() != "" && word1.Trim() != " ")
                    {
                        if(i == 0) systems[j].dsCCoil.Ramp.FloorCoilTemp = Convert.ToDouble(word1);
                        if(i == 1) systems[j].dsCCoil.Ramp.TopcoilTemp = Convert.ToDouble(word1);
                        if(i == 2) systems[j].dsCCoil.Ramp.TopOutsideTemp = Convert.ToDouble(word1);
                        if(i == 3) systems[j].dsCCoil.Ramp.FloorOutsideTemp = Convert.ToDouble(word1);
                    }
                    ++i;
                }
                
                // Tokens 0 to 5 fill DirectX.Value[0], [3], [4], [1], [2] and [5]. Token 6 resets
                // coilType, and tokens 7 to 9 set condenserkwperton, condenserfancontrol and
                // condenserpumpkwperton.
                line = sr.ReadLine(); //direct expansion cooling values
                words = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries); //ignore extra blanks
                i = 0;
                foreach(string word1 in words)
                {
                    if(word1.Trim() != "" && word1.Trim() != " ")
                    {
                        if(i == 0) systems[j].dsCCoil.DX.DirectX.Value[0] = Convert.ToDouble(word1);
                        if(i == 1) systems[j].dsCCoil.DX.DirectX.Value[3] = Convert.ToDouble(word1);
                        if(i == 2) systems[j].dsCCoil.DX.DirectX.Value[4] = Convert.ToDouble(word1);
                        if(i == 3) systems[j].dsCCoil.DX.DirectX.Value[1] = Convert.ToDouble(word1);
                        if(i == 4) systems[j].dsCCoil.DX.DirectX.Value[2] = Convert.ToDouble(word1);
                        if(i == 5) systems[j].dsCCoil.DX.DirectX.Value[5] = Convert.ToDouble(word1);
                        // This coilType keeps the file's number without the minus one applied on
                        // the type line. It is this value that the checks for 5 and 6 further down
                        // test, so a 6 here selects both extra coefficient blocks.
                        if(i == 6) systems[j].dsCCoil.coilType = Convert.ToInt32(word1); 
                        if(i == 7) systems[j].dsCCoil.DX.DirectX.condenserkwperton = Convert.ToDouble(word1);
                        if (i == 8)
                        {
                            // Fan control is 1-based in the file, so 1 becomes 0.
                            int indexnum = Convert.ToInt32(word1);
                            systems[j].dsCCoil.DX.DirectX.condenserfancontrol = indexnum - 1;
                        }
                        if (i == 9) systems[j].dsCCoil.DX.DirectX.condenserpumpkwperton = Convert.ToDouble(word1);
                    }
                    ++i;
                }
                // This line and the next two fill DirectX.Value[6..8], [11..13] and [14..16].
                // Slots 9 and 10 come from the cut-in line after the water-to-water schedule, so
                // together these lines set every slot from 0 to 16.
                line = sr.ReadLine();
                words = line.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries); //ignore extra blanks
                i = 0;
                foreach(string word1 in words)
                {
                    if(word1.Trim() != "" && word1.Trim() != " ")
                    { 
                        if(i == 0) systems[j].dsCCoil.DX.DirectX.Value[6] = Convert.ToDouble(word1);
                        if(i == 1) systems[j].dsCCoil.DX.DirectX.Value[7] = Convert.ToDouble(word1);
                        if(i == 2) systems[j].dsCCoil.DX.DirectX.Value[8] = Convert.ToDouble(word1);
                    }
                    ++i;
                }
                line = sr.ReadLine();
                words = line.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries); //ignore extra blanks
                i = 0;
                foreach (string word1 in words)
                {
                    if (word1.Trim() != "" && word1.Trim() != " ")
                    {
                        if (i == 0) systems[j].dsCCoil.DX.DirectX.Value[11] = Convert.ToDouble(word1);
                        if (i == 1) systems[j].dsCCoil.DX.DirectX.Value[12] = Convert.ToDouble(word1);
                        if (i == 2) systems[j].dsCCoil.DX.DirectX.Value[13] = Convert.ToDouble(word1);
                    }
                    ++i;
                }
                
                line = sr.ReadLine();
                words = line.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries); //ignore extra blanks
                i = 0;
                foreach(string word1 in words)
                {
                    if(word1.Trim() != "" && word1.Trim() != " ")
                    {
                        if(i == 0) systems[j].dsCCoil.DX.DirectX.Value[14] = Convert.ToDouble(word1);
                        if(i == 1) systems[j].dsCCoil.DX.DirectX.Value[15] = Convert.ToDouble(word1);
                        if(i == 2) systems[j].dsCCoil.DX.DirectX.Value[16] = Convert.ToDouble(word1);
                    }
                    ++i;
                }
                
                // WWSched is one-dimensional: the token at position n goes to data[n].
                line = sr.ReadLine(); //water-to-water schedule
                words = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries); //ignore extra blanks
                i = 0;
                foreach(string word1 in words)
                {
                    if(word1.Trim() != "" && word1.Trim() != " ")
                        systems[j].dsCCoil.WWSched.data[i] = Convert.ToDouble(word1);
                        ++i;
                }

                // Cut-in and cut-off values complete DirectX.Value[9] and [10].
                line = sr.ReadLine(); //cutin and cutoff values
                words = line.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries); //ignore extra blanks
                i = 0;
                foreach(string word1 in words)
                {
                    if(word1.Trim() != "" && word1.Trim() != " ")
                    {
                        if(i == 0) systems[j].dsCCoil.DX.DirectX.Value[9] = Convert.ToDouble(word1);
                        if(i == 1) systems[j].dsCCoil.DX.DirectX.Value[10] = Convert.ToDouble(word1);
                    }
                    ++i;
                }
                // The whole untrimmed line is stored as the DX part-load name and then passed with
                // j and enpcpath to loaddxplrtables, so the loader receives exactly the string
                // kept on the system.
                line = sr.ReadLine();
                systems[j].dsCCoil.DX.DXPLRatios.dxplrname = line;
                loaddxplrtables(systems[j].dsCCoil.DX.DXPLRatios.dxplrname, j, enpcpath);

                // Another fixed block of sixteen skipped lines; the count must match the layout
                // for the cooling schedules after it to line up.
                for (i = 0; i < 16; ++i)
                    sr.ReadLine(); //a bunch of other lines 
                // Cooling coil schedules go to dsCCoil as integers, with "on" in row 0 and "off"
                // in row 1.
                line = sr.ReadLine(); //cooling coil schedule on
                words = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries); //ignore extra blanks
                i = 0;
                foreach(string word1 in words)
                {
                    if(word1.Trim() != "" && word1.Trim() != " ")
                        systems[j].dsCCoil.Sched.IsOn[0,i] = Convert.ToInt32(word1);
                        ++i;
                }

                line = sr.ReadLine(); //cooling coil schedule off
                words = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries); //ignore extra blanks
                i = 0;
                foreach(string word1 in words)
                {
                    if(word1.Trim() != "" && word1.Trim() != " ")
                        systems[j].dsCCoil.Sched.IsOn[1,i] = Convert.ToInt32(word1);
                        ++i;
                }
                        
                // No position counter here: every non-blank token is assigned in turn, so the last
                // one on the line becomes HeatPumpFlag. For example, "0 1" sets it to 1.
                line = sr.ReadLine(); 
                words = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries); //ignore extra blanks
                foreach (string word1 in words)
                {
                    if (word1.Trim() != "" && word1.Trim() != " ")
                        systems[j].dsCCoil.HeatPump.HeatPumpFlag = Convert.ToInt32(word1);
                }

                // HPDataSets on this line decides how many of the following lines belong to the
                // heat pump data block.
                line = sr.ReadLine();
                words = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries); //ignore extra blanks
                i = 0;
                foreach (string word1 in words)
                {
                    if (word1.Trim() != "" && word1.Trim() != " ")
                    {
                        if (i == 0) systems[j].dsCCoil.HeatPump.HPShutOffTemp = Convert.ToDouble(word1);
                        if (i == 1) systems[j].dsCCoil.HeatPump.HPDataSets = Convert.ToInt32(word1);
                    }
                    ++i;
                }

                // One line per data set; zero or a negative count reads no lines.
                for (int k = 0; k < systems[j].dsCCoil.HeatPump.HPDataSets; ++k)
                {
                    line = sr.ReadLine();
                    words = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries); //ignore extra blanks
                    i = 0;
                    foreach (string word1 in words)
                    {
                        if (word1.Trim() != "" && word1.Trim() != " ")
                        {
                            // The token position is the row and the data set number is the column,
                            // so the third line's second token lands in Value[1,2]. Tokens beyond
                            // the third are ignored.
                            if (i == 0) systems[j].dsCCoil.HeatPump.Value[i, k] = Convert.ToDouble(word1);
                            if (i == 1) systems[j].dsCCoil.HeatPump.Value[i, k] = Convert.ToDouble(word1);
                            if (i == 2) systems[j].dsCCoil.HeatPump.Value[i, k] = Convert.ToDouble(word1);
                        }
                        ++i;
                    }
                }

                // The five-line coefficient block is present only when the final coilType is 5 or
                // 6. For other types the next line read is taken as the following system's name,
                // so the file must leave these lines out.
                if (systems[j].dsCCoil.coilType == 5 || systems[j].dsCCoil.coilType == 6)
                {
                    line = sr.ReadLine();
                    words = line.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries); //ignore extra blanks
                    i = 0;
                    foreach (string word1 in words)
                    {
                        if (word1.Trim() != "" && word1.Trim() != " ")
                        {
                            // Tokens 0 to 7 are doubles assigned in the order listed; token 8 is
                            // the integer pump type.
                            if (i == 0) systems[j].dsCCoil.wsphcoeff.Qdesignheat = Convert.ToDouble(word1);
                            if (i == 1) systems[j].dsCCoil.wsphcoeff.Qdesignsensible = Convert.ToDouble(word1);
                            if (i == 2) systems[j].dsCCoil.wsphcoeff.Vairrefcool = Convert.ToDouble(word1);
                            if (i == 3) systems[j].dsCCoil.wsphcoeff.Vairrefheat = Convert.ToDouble(word1);
                            if (i == 4) systems[j].dsCCoil.wsphcoeff.Vwaterrefcool = Convert.ToDouble(word1);
                            if (i == 5) systems[j].dsCCoil.wsphcoeff.Vwaterrefheat = Convert.ToDouble(word1);
                            if (i == 6) systems[j].dsCCoil.wsphcoeff.PowerIndesigncool = Convert.ToDouble(word1);
                            if (i == 7) systems[j].dsCCoil.wsphcoeff.PowerIndesignheat = Convert.ToDouble(word1);
                            if (i == 8)
                            {
                                // Pump type is read 1-based and decremented in a second step, so 2
                                // in the file becomes 1.
                                systems[j].dsCCoil.wsphcoeff.pumptype = Convert.ToInt32(word1);
                                systems[j].dsCCoil.wsphcoeff.pumptype = systems[j].dsCCoil.wsphcoeff.pumptype - 1;
                            }
                        }
                        ++i;
                    }

                    // Five Capacitycool coefficients go into slots 0 to 4; a sixth token would be
                    // ignored.
                    line = sr.ReadLine();
                    words = line.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries); //ignore extra blanks
                    i = 0;
                    foreach (string word1 in words)
                    {
                        if (word1.Trim() != "" && word1.Trim() != " ")
                        {
                            if (i == 0) systems[j].dsCCoil.wsphcoeff.Capacitycool[0] = Convert.ToDouble(word1);
                            if (i == 1) systems[j].dsCCoil.wsphcoeff.Capacitycool[1] = Convert.ToDouble(word1);
                            if (i == 2) systems[j].dsCCoil.wsphcoeff.Capacitycool[2] = Convert.ToDouble(word1);
                            if (i == 3) systems[j].dsCCoil.wsphcoeff.Capacitycool[3] = Convert.ToDouble(word1);
                            if (i == 4) systems[j].dsCCoil.wsphcoeff.Capacitycool[4] = Convert.ToDouble(word1);
                        }
                        ++i;
                    }

                    // Capacitysensible takes six coefficients, one more than the neighbouring
                    // arrays, in slot order.
                    line = sr.ReadLine();
                    words = line.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries); //ignore extra blanks
                    i = 0;
                    foreach (string word1 in words)
                    {
                        if (word1.Trim() != "" && word1.Trim() != " ")
                        {
                            if (i == 0) systems[j].dsCCoil.wsphcoeff.Capacitysensible[0] = Convert.ToDouble(word1);
                            if (i == 1) systems[j].dsCCoil.wsphcoeff.Capacitysensible[1] = Convert.ToDouble(word1);
                            if (i == 2) systems[j].dsCCoil.wsphcoeff.Capacitysensible[2] = Convert.ToDouble(word1);
                            if (i == 3) systems[j].dsCCoil.wsphcoeff.Capacitysensible[3] = Convert.ToDouble(word1);
                            if (i == 4) systems[j].dsCCoil.wsphcoeff.Capacitysensible[4] = Convert.ToDouble(word1);
                            if (i == 5) systems[j].dsCCoil.wsphcoeff.Capacitysensible[5] = Convert.ToDouble(word1);
                        }
                        ++i;
                    }

                    // The Powercool, Capacityheat and Powerheat lines follow the same pattern: up
                    // to five tokens into slots 0 to 4, with extras ignored.
                    line = sr.ReadLine();
                    words = line.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries); //ignore extra blanks
                    i = 0;
                    foreach (string word1 in words)
                    {
                        if (word1.Trim() != "" && word1.Trim() != " ")
                        {
                            if (i == 0) systems[j].dsCCoil.wsphcoeff.Powercool[0] = Convert.ToDouble(word1);
                            if (i == 1) systems[j].dsCCoil.wsphcoeff.Powercool[1] = Convert.ToDouble(word1);
                            if (i == 2) systems[j].dsCCoil.wsphcoeff.Powercool[2] = Convert.ToDouble(word1);
                            if (i == 3) systems[j].dsCCoil.wsphcoeff.Powercool[3] = Convert.ToDouble(word1);
                            if (i == 4) systems[j].dsCCoil.wsphcoeff.Powercool[4] = Convert.ToDouble(word1);
                        }
                        ++i;
                    }

                    line = sr.ReadLine();
                    words = line.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries); //ignore extra blanks
                    i = 0;
                    foreach (string word1 in words)
                    {
                        if (word1.Trim() != "" && word1.Trim() != " ")
                        {
                            if (i == 0) systems[j].dsCCoil.wsphcoeff.Capacityheat[0] = Convert.ToDouble(word1);
                            if (i == 1) systems[j].dsCCoil.wsphcoeff.Capacityheat[1] = Convert.ToDouble(word1);
                            if (i == 2) systems[j].dsCCoil.wsphcoeff.Capacityheat[2] = Convert.ToDouble(word1);
                            if (i == 3) systems[j].dsCCoil.wsphcoeff.Capacityheat[3] = Convert.ToDouble(word1);
                            if (i == 4) systems[j].dsCCoil.wsphcoeff.Capacityheat[4] = Convert.ToDouble(word1);
                        }
                        ++i;
                    }

                    line = sr.ReadLine();
                    words = line.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries); //ignore extra blanks
                    i = 0;
                    foreach (string word1 in words)
                    {
                        if (word1.Trim() != "" && word1.Trim() != " ")
                        {
                            if (i == 0) systems[j].dsCCoil.wsphcoeff.Powerheat[0] = Convert.ToDouble(word1);
                            if (i == 1) systems[j].dsCCoil.wsphcoeff.Powerheat[1] = Convert.ToDouble(word1);
                            if (i == 2) systems[j].dsCCoil.wsphcoeff.Powerheat[2] = Convert.ToDouble(word1);
                            if (i == 3) systems[j].dsCCoil.wsphcoeff.Powerheat[3] = Convert.ToDouble(word1);
                            if (i == 4) systems[j].dsCCoil.wsphcoeff.Powerheat[4] = Convert.ToDouble(word1);
                        }
                        ++i;
                    }
                }

                // coilType 6 adds a further block after the coefficient lines: a layer count, one
                // line per layer, and then one line of pipe and field geometry.
                if (systems[j].dsCCoil.coilType == 6)
                {
                    line = sr.ReadLine();
                    words = line.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries); //ignore extra blanks
                    i = 0;
                    foreach (string word1 in words)
                    {
                        if (word1.Trim() != "" && word1.Trim() != " ")
                        {
                            // Only the first token counts. An nlayers of zero or less means no
                            // layer lines follow.
                            if (i == 0) systems[j].dsCCoil.vgshpcoeff.nlayers = Convert.ToInt32(word1);
                        }
                        ++i;
                    }

                    for (int k = 0; k < systems[j].dsCCoil.vgshpcoeff.nlayers; ++k)
                    {
                        line = sr.ReadLine();
                        words = line.Split(new string[] { "\t", "   ", "  ", " " }, StringSplitOptions.RemoveEmptyEntries); //ignore extra blanks
                        i = 0;
                        foreach (string word1 in words)
                        {
                            if (word1.Trim() != "" && word1.Trim() != " ")
                            {
                                if (i == 0)
                                {
                                    // Each layer line holds depth, ksoil and alphas, each scaled
                                    // by a fixed factor for the SI-to-IP conversion noted below.
                                    // For example, a depth of 10 becomes 32.8083989501.
                                    systems[j].dsCCoil.vgshpcoeff.Layerdepths[k] = Convert.ToDouble(word1);
                                    systems[j].dsCCoil.vgshpcoeff.Layerdepths[k] *= 3.28083989501;
                                }
                                if (i == 1)
                                {
                                    systems[j].dsCCoil.vgshpcoeff.ksoil[k] = Convert.ToDouble(word1);
                                    // ksoil is multiplied by 6.93481276005548, so 2.0 becomes
                                    // about 13.87.
                                    systems[j].dsCCoil.vgshpcoeff.ksoil[k] *= 6.93481276005548;
                                } //convert from SI to IP
                                if (i == 2)
                                {
                                    systems[j].dsCCoil.vgshpcoeff.alphas[k] = Convert.ToDouble(word1);
                                    // alphas is multiplied by 10.764961, so 0.1 becomes 1.0764961.
                                    systems[j].dsCCoil.vgshpcoeff.alphas[k] *= 10.764961;
                                }
                            }
                            ++i;
                        }
                    }
                    // Ten fields of pipe and field layout. Lengths use the same factors as above
                    // (39.3700787 for the pipe sizes and 3.28083989501 for the distances), while
                    // mcolumns and nrows stay integers.
                    line = sr.ReadLine();
                    words = line.Split(new string[] { "\t", "   ", "  " }, StringSplitOptions.RemoveEmptyEntries); //ignore extra blanks
                    i = 0;
                    foreach (string word1 in words)
                    {
                        if (word1.Trim() != "" && word1.Trim() != " ")
                        {
                            if (i == 0)
                            {
                                systems[j].dsCCoil.vgshpcoeff.Pipeod = Convert.ToDouble(word1);
                                // Pipeod is multiplied by 39.3700787. It must be read before token
                                // 1, because the thickness calculation uses it.
                                systems[j].dsCCoil.vgshpcoeff.Pipeod *= 39.3700787;
                            } //convert from SI to IP
                            if (i == 1)
                            {
                                systems[j].dsCCoil.vgshpcoeff.pipethickness = Convert.ToDouble(word1);
                                systems[j].dsCCoil.vgshpcoeff.pipethickness *= 39.3700787;
                                // The converted second token is subtracted from the converted
                                // outer diameter and the difference is halved. For example, 0.032
                                // and 0.026 become 1.2598 and 1.0236, giving (1.2598 - 1.0236) / 2
                                // = 0.1181.
                                systems[j].dsCCoil.vgshpcoeff.pipethickness = (systems[j].dsCCoil.vgshpcoeff.Pipeod - systems[j].dsCCoil.vgshpcoeff.pipethickness) / 2.0;
                            }
                            if (i == 2)
                            {
                                systems[j].dsCCoil.vgshpcoeff.Utubespacing = Convert.ToDouble(word1);
                                systems[j].dsCCoil.vgshpcoeff.Utubespacing *= 39.3700787;
                            }
                            // Column and row counts are parsed as integers, so a value written as
                            // 4.0 throws FormatException.
                            if (i == 3) systems[j].dsCCoil.vgshpcoeff.mcolumns = Convert.ToInt32(word1);
                            if (i == 4) systems[j].dsCCoil.vgshpcoeff.nrows = Convert.ToInt32(word1);
                            if (i == 5)
                            {
                                // Xspace, Yspace, depthbelowsurface and tubedepth use the same
                                // 3.28083989501 factor as the layer depths; kpipe uses the ksoil
                                // factor.
                                systems[j].dsCCoil.vgshpcoeff.Xspace = Convert.ToDouble(word1);
                                systems[j].dsCCoil.vgshpcoeff.Xspace *= 3.28083989501;
                            }
                            if (i == 6)
                            {
                                systems[j].dsCCoil.vgshpcoeff.Yspace = Convert.ToDouble(word1);
                                systems[j].dsCCoil.vgshpcoeff.Yspace *= 3.28083989501;
                            }
                            if (i == 7)
                            {
                                systems[j].dsCCoil.vgshpcoeff.kpipe = Convert.ToDouble(word1);
                                systems[j].dsCCoil.vgshpcoeff.kpipe *= 6.93481276005548;
                            }
                            if (i == 8)
                            {
                                systems[j].dsCCoil.vgshpcoeff.depthbelowsurface = Convert.ToDouble(word1);
                                systems[j].dsCCoil.vgshpcoeff.depthbelowsurface *= 3.28083989501;
                            }
                            if (i == 9)
                            {
                                systems[j].dsCCoil.vgshpcoeff.tubedepth = Convert.ToDouble(word1);
                                systems[j].dsCCoil.vgshpcoeff.tubedepth *= 3.28083989501;
                            }
                        }
                        ++i;
                    }
                }
            }
        } finally { if(sr != null) sr.Dispose(); }
    }
	}	
}
