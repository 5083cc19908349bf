using System;
using System.IO;

namespace ZoneLoadsLib
{
	//Description: Contains member data for interfacing to ZoneLoads (this lib doesn't need the actual wrapper, just the data members)
	public partial class BuildingData
	{
		/// <summary>
		/// Reads FANPLR1.TAB from enpcpath, keeps up to 20 fan part-load tables, and returns the
		/// two integers stored beside the table whose name equals tablematch. Each table takes 18
		/// lines: a name line with two integers, a count line with three y values, 15 data lines,
		/// and one separator line. For a matching name, it also copies the table text onto the
		/// system's fan part-load data. Both returned values are 5 when no name matches or when
		/// either stored value is 0.
		/// </summary>
		private int[] loadplrtables( string tablematch, int systemnumber, string enpcpath ) 
		//returns 0 if no table, otherwise first two parms are actual and function for plr table that looked up
		{
			//declare local variables
			int k = new int();				//file counter
			// Stays at 0 while the first line of a table is read. The separator branch sets it to
			// -1, and the increment at the end of the loop brings it back to 0.
			int lineIndex = new int();				//line counter
			int elementIndex = new int();				//element counter

			//dim arrays (VB and C# allows this to change)
			string[] plname = new string[20];		//plr identifying name array
			// Holds the raw text of the count line and the 15 data lines, so the table can be
			// written out again unchanged.
			System.Text.StringBuilder[] plrinformation = new System.Text.StringBuilder[20];	//header tab stream array
			int[,] enpctable = new int[20, 2];		//equest units respective to name
			int[] nplndatas = new int[20];		//how many data lines exits for each table
			// Indexed as [table, column, row]. Only four columns and 15 rows fit, so a data line
			// with more than four fields, or a 21st table, overruns the arrays.
			double[,,] xplrs = new double[20, 4, 15];		//element array of x plr values
			double[,] yplrs = new double[20, 3];		//element array of y plr values
			int[] plrvalues = new int[2];		//the correct numbers for enopt and ennum

			//read the data
			using(StreamReader tsr = new StreamReader(Path.Combine(enpcpath, "FANPLR1.TAB")))
			{
				// Fields are split on a tab or on a run of three spaces, so single spaces inside a
				// field keep it whole.
				string InputLine;
				//init decision loop control
				k = 0;

				while( (InputLine = tsr.ReadLine() )  != null ) 
				{
					//start decision loop here
					//if first line of entire file
					if( lineIndex == 0 ) 
					{
						//parse out the three line strings and assign them to their corresponding places in each array
						string[] splitLine = InputLine.Split(new string[]{"\t", "   "}, StringSplitOptions.RemoveEmptyEntries);
						// Counts every split field, including blank ones, so a blank field still
						// moves the values that follow it to the next slot.
						elementIndex = 0;
						foreach( string s in splitLine ) 
						{
							//for each string resulting from tab delim... put into arrays
							if( s.Trim() != "" && s.Trim() != " " ) 
							{
								//assign each string to corresponding element
								if( elementIndex == 0 ) 
								{
									plname[k] = s;
								}
								else if( elementIndex == 1 ) 
								{
									// Convert.ToInt32 throws on text that is not an integer.
									// Nothing here catches that, so a bad header line stops the
									// read.
									enpctable[k, 0] = Convert.ToInt32( s );
								}
								else if( elementIndex == 2 ) 
								{
									enpctable[k, 1] = Convert.ToInt32( s );
								}
							}
							elementIndex += 1;
						}
					}
					else if( lineIndex == 1 ) //second line, if not line 0 and not line 1
					{
						//parse second line and make first number single element too
						plrinformation[k] = new System.Text.StringBuilder();
						plrinformation[k].AppendLine( InputLine );
						elementIndex = 0;
						foreach( string s in InputLine.Split(new string[]{"\t", "   "}, StringSplitOptions.RemoveEmptyEntries) ) 
						{
							//for each string resulting from tab delim... put into arrays
							if( s.Trim() != "" && s.Trim() != " " ) 
							{
								//assign each string to corresponding element
								if( elementIndex == 0 ) 
								{
									// Number of data lines that hold real values. A data line is
									// stored only while lineIndex <= this + 1, so a count of 3
									// keeps lines 2 to 4.
									nplndatas[k] = Convert.ToInt32( s );
								}
								else if( elementIndex == 1 ) 
								{
									yplrs[k, 0] = Convert.ToDouble( s );
								}
								else if( elementIndex == 2 ) 
								{
									yplrs[k, 1] = Convert.ToDouble( s );
								}
								else if( elementIndex == 3 ) 
								{
									yplrs[k, 2] = Convert.ToDouble( s );
								}
							}
							elementIndex += 1;
						}
					}
					else if( lineIndex <= 16 ) //assume right structure of file and count up from both lines where top value is a[0], y[0], etc.
					{
						// Data lines are appended to the stored text even past the count, so the
						// text keeps all 15 lines while the number arrays keep only the counted
						// ones.
						plrinformation[k].AppendLine( InputLine );
						elementIndex = 0;
						foreach( string s in InputLine.Split(new string[]{"\t", "   "}, StringSplitOptions.RemoveEmptyEntries) ) 
						{
							//for each string resulting from tab delim... put into arrays
							//assign each string to corresponding element only as long as there are more
							//data lines left than value on line count
							if( s.Trim() != "" && s.Trim() != " " && lineIndex <= nplndatas[k] + 1 ) 
							{
								// lineIndex 2 to 16 maps to rows 0 to 14 of the table.
								xplrs[k, elementIndex, lineIndex - 2] = Convert.ToDouble( s );
							}
							elementIndex += 1;
						}
					}
					else 
					{
						// The line after data line 16 is treated as a separator and is not parsed.
						// The next line starts a new table.
						k += 1;
						lineIndex = -1;
					}
					lineIndex += 1;
				}
			}//closes using statement for locating file and
			//this is the ret statement
			plrvalues[0] = 0;
			// Index 1 is not cleared here. It starts at 0 only because the array was just created.
			plrvalues[0] = 0;
			//look for the correct table match, by looking at names, and assign values
			//for future use
			for( int x = 0; x < 20; x++ ) 
			{
				// Tables that were never filled have a null name, so a null tablematch would match
				// them. When several names match, the last one wins.
				if( plname[x] == tablematch ) 
				{
					plrvalues[0] = enpctable[x, 0];
					plrvalues[1] = enpctable[x, 1];
					// Writes straight into the system at systemnumber, so that index must already
					// hold a system with a fan part-load object.
					systems[systemnumber].dsFan.PLRatios.plrname = plname[x];
					systems[systemnumber].dsFan.PLRatios.plrinfo = plrinformation[x];
				}
			}

			//one of the values won't be assigned if there was not plr table match found, this is a problem
			//since errcatch in Wrapper requires a 5 and 5 in order to proceed to generate flags properly
			//so ensure the assignment here.  If not the values are 0 to begin with
			if( plrvalues[0] == 0 || plrvalues[1] == 0 ) 
			{
				// Both values must come out as 5 together when there is no usable match. The
				// comment above says the caller requires 5 and 5.
				plrvalues[0] = 5;
				plrvalues[1] = 5;
			}
			return plrvalues;
		}

		/// <summary>
		/// Reads DXPLR1.TAB in the same 18-line block layout and attaches to the system's cooling
		/// coil the stored text of the table named tablename. Nothing is returned, and the parsed
		/// numbers are not used outside this method.
		/// </summary>
		private void loaddxplrtables( string tablename, int systemnumber, string enpcpath ) 
		{
			int k = new int();			//The File Index Counter
			int lineIndex = new int();			//The Line Index Counter
			int elementIndex = new int();			//The Element Index Counter
			string[] Enames = new string[30];	//Enegy plus plr table file name array
			System.Text.StringBuilder[] plrvalues = new System.Text.StringBuilder[30];
			int[] NDATAS = new int[30];
			int[] DXOPT = new int[30];
			double[,,] movingDX = new double[30, 2, 15];	//element array of movingcoil values

			using( StreamReader tsr = new StreamReader(Path.Combine(enpcpath, "DXPLR1.TAB")) ) 
			{
				string InputLine;
				while( (InputLine = tsr.ReadLine()) != null ) 
				{
					//start decision loop
					if( lineIndex == 0 ) 
					{
						// The name loop never advances elementIndex, so each non-empty field
						// overwrites the last, and the final field on line 0 becomes the table
						// name.
						string[] splitLine = InputLine.Split(new string[]{"\t", "   "}, StringSplitOptions.RemoveEmptyEntries);
						elementIndex = 0;
						foreach( string s in splitLine ) 
						{
							if( s.Trim() != "" && s.Trim() != " " ) 
							{
								Enames[k] = s;
							}
						}
					}
					else if( lineIndex == 1 ) 
					{
						plrvalues[k] = new System.Text.StringBuilder();
						plrvalues[k].AppendLine(InputLine);
						elementIndex = 0;
						// Unlike the other lines, this line is also split on single and double
						// spaces, so both integers can be read when they are separated by only one
						// space.
						foreach( string s in InputLine.Split(new string[]{"\t", "   ", " ", "  "}, StringSplitOptions.RemoveEmptyEntries) ) 
						{
							if( s.Trim() != "" && s.Trim() != " " ) 
							{
								if( elementIndex == 0 ) 
								{
									NDATAS[k] = Convert.ToInt32( s );
								}
								else if( elementIndex == 1 ) 
								{
									DXOPT[k] = Convert.ToInt32( s );
								}
							}
							elementIndex += 1;
						}
					}
					else if( lineIndex <= 16 ) 
					{
						plrvalues[k].AppendLine(InputLine);
						elementIndex = 0;
						foreach( string s in InputLine.Split(new string[]{"\t", "   "}, StringSplitOptions.RemoveEmptyEntries) ) 
						{
							// Same rule as the fan tables: only the first NDATAS + 1 data lines
							// are stored as numbers, though all of them go into the stored text.
							if( s.Trim() != "" && s.Trim() != " " && lineIndex <= NDATAS[k] + 1 ) 
							{
								movingDX[k, elementIndex, lineIndex - 2] = Convert.ToDouble( s );
							}
							elementIndex += 1;
						}
					}
					else 
					{
						k += 1;
						lineIndex = -1;
					}
					//increment the A counter after each pass
					lineIndex += 1;
					//set return 
					for( int x = 0; x < 20; x++ ) 
					{
						// Runs after every line read, not once at the end. Only the first 20 of
						// the 30 slots are searched, and a later table with the same name replaces
						// the text set earlier.
						if( tablename == Enames[x] ) 
						{
							//just load the string builder part anyway
							systems[systemnumber].dsCCoil.DX.DXPLRatios.dxplrinfo = plrvalues[x];
						}
					}
				}
			}
		}

		//Parameters of expandsystem:
		//whichsystem: the index of the system with the coldeck that needs to be expanded
		//wishp: indicates if this should get a different type WSHP, or just leave the same as the parent
		public void expandsystem( int whichSystem, Boolean wshp ) 
		{
			// Replaces the multi-zone system at whichSystem with one system per zone. Later
			// systems move up by nzones - 1, and plant connections are carried over to the new
			// positions. With 4 systems, whichSystem = 1 and nzones = 3, zones fill slots 1 to 3,
			// old systems 2 and 3 move to slots 4 and 5, and nsystems becomes 6.
			equateclassforzll e2w = new equateclassforzll();
			//contains the corresponding nsystems value matched with plant, populate on nplants
			Boolean[] match = new Boolean[6];

			//Connections for new systems
			PlanttoSystemConnections[] connSYStoPL = new PlanttoSystemConnections[6];
			// Sized for six plants. The loops below index these arrays by y < nplants, so more
			// than six plants overruns them.
			PlanttoSystemConnections[] newconnSYStoPL = new PlanttoSystemConnections[6];

			// With one zone or none, nothing changes. That includes nsystems, the plant links and
			// the name list.
			int nzones = systems[whichSystem].nZones;

			//The expansion only happens when there are more than one zones in the system
			if( nzones > 1 ) 
			{
				// This array is replaced by the result of splitforzones, which must return at
				// least nzones entries for the loops below.
				SystemDatas[] zone = new SystemDatas[nzones];
				//match up the corresponding systemtoplantconnections to save them
				//for only this system
				//see system nested loop structure in C++ code... same thing here...
				zone = e2w.splitforzones( systems[whichSystem] );

				if( wshp ) 
				{
					for( int j = 0; j < nzones; j++ ) 
					{
						zone[j].instantiatedefaultWSHP();
					}
				}

				//update connection page
				for( int y = 0; y < nplants; y++ ) 
				{
					connSYStoPL[y] = new PlanttoSystemConnections();
					// Records which plants fed the system being split, so every zone system made
					// from it gets the same plant links.
					if( plants[y].PtoS.SystemConnect[whichSystem] ) 
					{
						match[y] = true;
					}
				}

				//see system nested loop structure in C++ code... same thing here...
				for( int y = 0; y < nplants; y++ ) 
				{
					// Saves the plant links of the systems after whichSystem before their slots
					// are overwritten. The shifted systems take their old links from this copy.
					for( int x = whichSystem + 1; x < nsystems; x++ ) 
					{
						if( plants[y].PtoS.SystemConnect[x] ) 
						{
							connSYStoPL[y].SystemConnect[x] = true;
						}
					}
				}

				// Middle case: systems after whichSystem must be shifted, so a full copy is taken
				// first. The copy holds 100 entries, which caps nsystems.
				if( whichSystem < nsystems - 1 ) //if the cold deck is not the last system
				{
					//make a copy of current system setup
					SystemDatas[] makecopy = new SystemDatas[100];
					//do this in an empty loop for now while speed not a factor
					for( int y = 0; y < nsystems; y++ ) 
					{
						// Copies are taken before any slot is overwritten. Reading systems[]
						// directly after zones are inserted would return zone systems.
						makecopy[y] = e2w.equatesystems( systems[y] );
					}

					//assign the modified systems array as it was before
					for( int j = 0; j < whichSystem; j++ ) 
					{
						systems[j] = new SystemDatas();
						systems[j] = e2w.equatesystems( makecopy[j] );
					}

					for( int j = 0; j < nzones; j++ ) 
					{
						//this is going to start where the cold deck system was before but now we're inserting the copies of zones
						systems[j + whichSystem] = new SystemDatas();
						// Zone j goes to slot whichSystem + j. Zone 0 takes the parent's own slot.
						systems[j + whichSystem] = e2w.equatesystems( zone[j] );
						//reassign the plant connections
						for( int y = 0; y < nplants; y++ ) 
						{
							//if the connection was true for the cold deck, set all the new ones true too
							if( match[y] ) 
							{
								plants[y].PtoS.SystemConnect[j + whichSystem] = true;
							}
						}
					}

					//now assign the other connections and reassess
					//keep counter indices same
					for( int x = whichSystem + nzones; x < nsystems - 1 + nzones; x++ ) 
					{
						for( int y = 0; y < nplants; y++ ) 
						{
							// The same fresh objects are created again on every outer pass, so the
							// result matches a single pass over the plants.
							newconnSYStoPL[y] = new PlanttoSystemConnections();
						}
					}

					//set the new connections for the systems that ... link up the new systems as the old ones
					for( int x = whichSystem + nzones; x < nsystems - 1 + nzones; x++ ) 
					{
						for( int y = 0; y < nplants; y++ ) 
						{
							//offset the x references with +1
							//if the old connection was true, we'll set the new one true
							if( connSYStoPL[y].SystemConnect[x - nzones + 1] ) 
							{
								// x - nzones + 1 is the old index of the system now placed at x.
								// With nzones = 3, new slot 4 reads old slot 2.
								newconnSYStoPL[y].SystemConnect[x] = true;
							}
						}
					}

					//set the system ordering
					//assign the new temporary arrays in the right order, using the expanded
					//whichsystem and count index variable (copy all other systems back in first)
					//we need to keep track of what we've assigned incase we overwrite an actual connection
					for( int x = whichSystem + nzones; x < nsystems - 1 + nzones; x++ ) 
					{
						//from the stored temporary array system objects, one less than
						//the nsystems index we're setting with
						systems[x] = new SystemDatas();
						// Assigns the stored copy directly instead of copying again. Each makecopy
						// entry is used at most once here.
						systems[x] = makecopy[x - nzones + 1];
						for( int y = 0; y < nplants; y++ ) 
						{
							//only assign false or true if there is an actual change previous based on the link
							if( connSYStoPL[y].SystemConnect[x - nzones + 1] ) 
							{
								if( !newconnSYStoPL[y].SystemConnect[x - nzones + 1] ) 
								{
									// Clears the old slot only when its link was not set at the
									// new position and no zone system there keeps the parent's
									// link. This keeps a link at a slot that another shifted
									// system or a zone system now uses.
									if( !( x - nzones + 1 < whichSystem + nzones && match[y] ) )
									{
										plants[y].PtoS.SystemConnect[x - nzones + 1] = false;
									}
								}
								plants[y].PtoS.SystemConnect[x] = true;
							}
						}
					}

					//it should be 3 more systems, not 2 (3-1 for the one that disappears, since
					//in all cases it gets replaced)
					nsystems = nsystems - 1 + nzones;
				}
				else if( whichSystem == nsystems - 1 ) 
				{

					//we just need to tack these on at the end
					//the zones generated :
					for( int j = 0; j < nzones; j++ ) 
					{
						// Last-system case: zones are appended starting at the parent's slot. With
						// 4 systems, whichSystem = 3 and nzones = 2, they fill slots 3 and 4, and
						// nsystems becomes 5.
						systems[nsystems - 1 + j] = new SystemDatas();
						systems[nsystems - 1 + j] = e2w.equatesystems( zone[j] );
						for( int y = 0; y < nplants; y++ ) 
						{
							if( match[y] ) 
							{
								plants[y].PtoS.SystemConnect[nsystems - 1 + j] = true;
							}
						}
					}

					//set the new nsystems value (one zone standing in for regular spot)
					//it should be 2 more systems (2-1 for the one that disappears)
					nsystems = nsystems + nzones - 1;
				}

				//update the system names array
				for( int x = 0; x < nsystems; x++ ) 
				{
					// Rebuilt after every expansion so snames lines up with the new system order.
					snames[x] = systems[x].SysName;
				}
			}
		}

		/// <summary>
		/// Builds the list of systems to write. When subsystems is true, each system with
		/// subsystems is replaced in place by one entry per subsystem. The result holds at most 50
		/// entries.
		/// </summary>
		private SystemDatas[] tempsystemcompute( Boolean subsystems ) 
		{
			SystemDatas[] tempsystem = new SystemDatas[50];
			equateclassforzll w2m = new equateclassforzll();
			//only if there are sub systems like for a vrf or for a 4 pipe fancoil will we split, otherwise this should be a null routine
			if( subsystems ) 
			{
				//keep the separate index for systems and subsystems
				int x = 0;
				for( int y = 0; y < nsystems; y++ ) 
				{
					if( systems[y].nsubsystems > 0 ) 
					{
						SystemDatas[] movesystem = new SystemDatas[systems[y].nsubsystems];
						// Subsystems are split with the same per-zone routine, so splitforzones
						// must return at least nsubsystems entries.
						movesystem = w2m.splitforzones( systems[y] );
						for( int z = 0; z < systems[y].nsubsystems; z++ ) 
						{
							// Coil types 5 and 6 are the ones the writer gives a WSHP block, so
							// defaults are filled in for them before the copy.
							if( movesystem[z].dsCCoil.coilType == 5 || movesystem[z].dsCCoil.coilType == 6 ) 
							{
								movesystem[z].instantiatedefaultWSHP();
							}
							tempsystem[x] = w2m.equatesystems( movesystem[z] );
							x += 1;
						}
					}
					else 
					{
						tempsystem[x] = w2m.equatesystems( systems[y] );
						x += 1;
					}
				}
			}
			else 
			{
				for( int x = 0; x < nsystems; x++ ) 
				{
					tempsystem[x] = w2m.equatesystems( systems[x] );
					// In this branch parm1 to parm3 are copied again after equatesystems and
					// overwrite whatever it set. The subsystem branch relies on equatesystems
					// alone for them.
					tempsystem[x].parm1 = systems[x].parm1;
					tempsystem[x].parm2 = systems[x].parm2;
					tempsystem[x].parm3 = systems[x].parm3;
				}
			}
			return tempsystem;
		}

		private Boolean subsystemcompute() 
		{
			Boolean returnvalue = false;

			for( int x = 0; x < nsystems; x++ ) 
			{
				if( systems[x].nsubsystems > 0 ) 
				{
					returnvalue = true;
				}
			}

			return returnvalue;
		}

		/// <summary>
		/// Counts entries after subsystems are split out. For example, systems with 0, 3 and 0
		/// subsystems give 1 + 3 + 1 = 5. The count must match what tempsystemcompute produces.
		/// </summary>
		private int allsystemcompute() 
		{
			int returnvalue = 0;
			for( int x = 0; x < nsystems; x++ ) 
			{
				if( systems[x].nsubsystems > 0 ) 
				{
					returnvalue += systems[x].nsubsystems;
				}
				else 
				{
					returnvalue += 1;
				}
			}
			return returnvalue;
		}
		
		public void writeSystems( string outputsystemsfile ) 
		{
			double[] testArea = new double[100];
			// Simple mode never writes zone areas, so this array of zeros only fills the
			// parameter.
			writeSystems3(outputsystemsfile, testArea, true);
		}

		public void writeSystems2( string outputsystemsfile, double[] zoneareas)
		{
			writeSystems3(outputsystemsfile, zoneareas, false);
		}

		//this is simple to match the compute of a reverse engineer presumable older VB compiled autosizer v4.2c
		public void writeSystems3( string outputsystemsfile, double[] zoneareas, Boolean simple) 
		{
			Boolean subsystemspresent = false;
			int allsystemsnumber = 0;
			SystemDatas[] tmpsystems = new SystemDatas[50];

			subsystemspresent = subsystemcompute();
			tmpsystems = tempsystemcompute( subsystemspresent );

			using( StreamWriter outfile = File.CreateText(outputsystemsfile) ) 
			{
				if( !subsystemspresent ) 
				{
					// Header line: number of systems written, then two constant 2s.
					outfile.WriteLine( "  {0}  {1}  {2}", nsystems, 2, 2 );
					allsystemsnumber = nsystems;
				}
				else 
				{
					allsystemsnumber = allsystemcompute();
					outfile.WriteLine( "  {0}  {1}  {2}", allsystemsnumber, 2, 2 );
				}

				if( !simple ) 
				{
					outfile.WriteLine( "'{0}'", userinfo.loadstitleblock[0] );
					outfile.WriteLine( "'{0}'", userinfo.loadstitleblock[1] );
					outfile.WriteLine( "'{0}'", userinfo.loadstitleblock[2] );
					outfile.WriteLine( "'{0}'", userinfo.loadstitleblock[3] );
					outfile.WriteLine( "'{0}'", userinfo.loadstitleblock[4] );
				}
				outfile.WriteLine( "'{0}'", userinfo.systemstitleblock[0] );
				outfile.WriteLine( "'{0}'", userinfo.systemstitleblock[1] );
				outfile.WriteLine( "'{0}'", userinfo.systemstitleblock[2] );
				outfile.WriteLine( "'{0}'", userinfo.systemstitleblock[3] );
				outfile.WriteLine( "'{0}'", userinfo.systemstitleblock[4] );

				//write system info
				for( int x = 0; x < allsystemsnumber; x++ ) 
				{
					outfile.WriteLine( "'{0}'", tmpsystems[x].SysName );
					outfile.WriteLine( "{0}  {1}", tmpsystems[x].dsAirSys.IOindex, tmpsystems[x].nZones );
					// Schedule values are written interleaved, [0,0] [1,0] [0,1] [1,1] [0,2]
					// [1,2], not row by row.
					outfile.Write( "{0}  ", tmpsystems[x].dsAirSys.Air1.OccSched[0, 0].ToString("f3") );
					outfile.Write( "{0}  ", tmpsystems[x].dsAirSys.Air1.OccSched[1, 0].ToString("f3") );
					outfile.Write( "{0}  ", tmpsystems[x].dsAirSys.Air1.OccSched[0, 1].ToString("f3") );
					outfile.Write( "{0}  ", tmpsystems[x].dsAirSys.Air1.OccSched[1, 1].ToString("f3") );
					outfile.Write( "{0}  ", tmpsystems[x].dsAirSys.Air1.OccSched[0, 2].ToString("f3") );
					outfile.Write( "{0}  ", tmpsystems[x].dsAirSys.Air1.OccSched[1, 2].ToString("f3") );
					outfile.WriteLine();
					outfile.Write( "{0}  ", tmpsystems[x].dsAirSys.Air1.SetPoint[0].ToString("f1") );
					outfile.Write( "{0}  ", tmpsystems[x].dsAirSys.Air1.SetPoint[1].ToString("f1") );
					outfile.Write( "{0}  ", tmpsystems[x].dsAirSys.Air1.SetPoint[2].ToString("f1") );
					outfile.Write( "{0}  ", tmpsystems[x].dsAirSys.Air1.SetPoint[3].ToString("f1") );
					outfile.WriteLine();
					for( int y = 0; y < 100; y++ ) 
					{
						// Only the first 100 zones are scanned. Zone numbers are written 1-based.
						if( tmpsystems[x].StoZ.ZoneConnect[y] ) 
						{
							outfile.Write( "{0}  ", y + 1 );
							outfile.Write( "{0}  ", tmpsystems[x].dsZoneParms[y].SupplyCFM.ToString("f3") );
							outfile.Write( "{0}  ", tmpsystems[x].dsZoneParms[y].ExhaustCFM.ToString("f3") );
							outfile.Write( "{0}  ", tmpsystems[x].dsZoneParms[y].Multiplier );
							//start doing the autocalc by zone info line for version 4.4a (don't do if simple)
							if( !simple ) 
							{
								// zoneareas is indexed by zone slot, so it needs at least as many
								// entries as the highest connected zone.
								outfile.Write( "{0}  ", zoneareas[y] );
							}
							//end new rev of autocalc by zone
							outfile.WriteLine();
						}
					}
					outfile.Write( "{0}  ", tmpsystems[x].dsAirSys.Air2.Value[0].ToString("f2") );
					outfile.Write( "{0}  ", tmpsystems[x].dsAirSys.Air2.Value[1].ToString("f2") );
					outfile.Write( "{0}  ", tmpsystems[x].dsAirSys.Air2.Value[2].ToString("f2") );
					// The +1 changes the stored 0-based choice into the 1-based code written to
					// the file. The other +1 fields below do the same.
					outfile.Write( "{0}  ", tmpsystems[x].dsOutsideAir.controlType + 1 );
					outfile.Write( "{0}  ", tmpsystems[x].dsHRecov.Exchanger.Value[0].ToString("f2") );
					outfile.Write( "{0}  ", tmpsystems[x].dsHRecov.Exchanger.Value[1].ToString("f2") );
					outfile.Write( "{0}  ", tmpsystems[x].dsAirSys.Air2.Value[5].ToString("f2") );
					outfile.Write( "{0}  ", tmpsystems[x].parm1.ToString("f2") );
					outfile.Write( "{0}  ", tmpsystems[x].parm2.ToString("f2") );
					outfile.Write( "{0}  ", tmpsystems[x].parm3.ToString("f2") );
					outfile.WriteLine();
					for( int y = 0; y < 12; y++ ) 
					{
						outfile.Write( "{0}  ", tmpsystems[x].dsOutsideAir.Sched.data[0, y].ToString("f2") );
					}
					outfile.WriteLine();
					for( int y = 0; y < 12; y++ ) 
					{
						outfile.Write( "{0}  ", tmpsystems[x].dsOutsideAir.Sched.data[1, y].ToString("f2") );
					}
					outfile.WriteLine();
					outfile.Write( "{0}  ", tmpsystems[x].dsOutsideAir.SatPar.Value[0].ToString("f2") );
					outfile.Write( "{0}  ", tmpsystems[x].dsOutsideAir.SatPar.Value[1].ToString("f2") );
					outfile.Write( "{0}  ", tmpsystems[x].dsOutsideAir.SatPar.Value[2].ToString("f2") );
					outfile.WriteLine();
					for( int y = 0; y < 12; y++ ) 
					{
						outfile.Write( "{0}  ", tmpsystems[x].dsFan.Sched.IsOn[0, y] );
					}
					outfile.WriteLine();
					for( int y = 0; y < 12; y++ ) 
					{
						outfile.Write( "{0}  ", tmpsystems[x].dsFan.Sched.IsOn[1, y] );
					}
					outfile.WriteLine();
					// Fan specification indices are written in the order 0, 4, 8, 9, 5, 1, each of
					// the first three followed by one combined-efficiency product. The reader
					// expects this order, not index order.
					outfile.Write( "{0}  ", tmpsystems[x].dsFan.fanSpec.Value[0] );
					outfile.Write( "{0}  ", tmpsystems[x].dsFan.fanSpec.CombinedEffProduct[0] );
					outfile.Write( "{0}  ", tmpsystems[x].dsFan.fanSpec.Value[4] ); 
					outfile.Write( "{0}  ", tmpsystems[x].dsFan.fanSpec.CombinedEffProduct[1] );
					outfile.Write( "{0}  ", tmpsystems[x].dsFan.fanSpec.Value[8] );
					outfile.Write( "{0}  ", tmpsystems[x].dsFan.fanSpec.CombinedEffProduct[2] );
					outfile.Write( "{0}  ", tmpsystems[x].dsFan.fanSpec.Value[9] );
					outfile.Write( "{0}  ", tmpsystems[x].dsFan.fanSpec.Value[5] );
					outfile.Write( "{0}  ", tmpsystems[x].dsFan.fanSpec.Value[1] );
					outfile.WriteLine();
					outfile.WriteLine( "{0}", tmpsystems[x].dsFan.PLRatios.plrname );
					// The stored table text already ends with a line break from AppendLine, so the
					// booster fan lines start on a new line. A null table writes nothing.
					outfile.Write( "{0}  ", tmpsystems[x].dsFan.PLRatios.plrinfo );
					//plr table data
					for( int y = 0; y < 100; y++ ) 
					{
						if( tmpsystems[x].StoZ.ZoneConnect[y] ) 
						{
							outfile.Write( "{0}  ", tmpsystems[x].dsAirSys.Air2.BoosterFan[y, 0].ToString("f2") );
							outfile.Write( "{0}  ", tmpsystems[x].dsAirSys.Air2.BoosterFan[y, 1].ToString("f3") );
							outfile.WriteLine();
						}
					}

					//ship out newly found return and return fan...
					outfile.Write( "{0}  ", tmpsystems[x].dsAirSys.Air2.Value[3].ToString("f2") ); 
					outfile.Write( "{0}  ", tmpsystems[x].dsAirSys.Air2.Value[4].ToString("f2") );
					outfile.WriteLine();
					//non-plant-connection things
					outfile.Write( "{0}  ", tmpsystems[x].dsHCoil.controlType + 1 );
					// System indices 0, 1, 8 and 9 take heating data from the main heating coil.
					// All other systems use the reheat coil. The same test repeats for each
					// heating field below.
					if( tmpsystems[x].dsAirSys.systemIndex == 0 || tmpsystems[x].dsAirSys.systemIndex == 1 || 
						tmpsystems[x].dsAirSys.systemIndex == 8 || tmpsystems[x].dsAirSys.systemIndex == 9 ) 
					{
						outfile.Write( "{0}  ", tmpsystems[x].dsHCoil.coilType + 1 );
					}
					else 
					{
						outfile.Write( "{0}  ", tmpsystems[x].dsRHCoil.coilType + 1 );
					}
					//burner IF check
					if( tmpsystems[x].dsAirSys.systemIndex == 0 || tmpsystems[x].dsAirSys.systemIndex == 1 || 
						tmpsystems[x].dsAirSys.systemIndex == 8 || tmpsystems[x].dsAirSys.systemIndex == 9 ) 
					{
						outfile.Write( "{0}  ", tmpsystems[x].dsHCoil.Sched.BurnerEfficiency.ToString("f4") );
					}
					else 
					{
						outfile.Write( "{0}  ", tmpsystems[x].dsRHCoil.Sched.BurnerEfficiency.ToString("f4") );
					}
					//reheat types
					if( tmpsystems[x].dsAirSys.systemIndex == 0 || tmpsystems[x].dsAirSys.systemIndex == 1 || 
						tmpsystems[x].dsAirSys.systemIndex == 8 || tmpsystems[x].dsAirSys.systemIndex == 9 ) 
					{
						// These system types always write 0 for reheat.
						outfile.Write( "0  " );
					}
					else if( tmpsystems[x].dsRHCoil.reheatflag ) 
					{
						outfile.Write( "1  " );
					}
					else 
					{
						outfile.Write( "0  " );
					}
					//reheat amounts
					if( tmpsystems[x].dsAirSys.systemIndex == 0 || tmpsystems[x].dsAirSys.systemIndex == 1 ||
						tmpsystems[x].dsAirSys.systemIndex == 8 || tmpsystems[x].dsAirSys.systemIndex == 9 ) 
					{
						outfile.Write( "0  " ); 
					}
					else 
					{
						outfile.Write( "{0}  ", tmpsystems[x].dsRHCoil.reheatamount );
					}
					//max heating cap
					if( !simple ) 
					{
						if( tmpsystems[x].dsAirSys.systemIndex == 0 || tmpsystems[x].dsAirSys.systemIndex == 1 ||
							tmpsystems[x].dsAirSys.systemIndex == 8 || tmpsystems[x].dsAirSys.systemIndex == 9 ) 
						{
							outfile.Write( "0  " );
						}
						else 
						{
							outfile.Write( "{0}  ", tmpsystems[x].dsRHCoil.maxheatingcap );
						}
					}
					outfile.WriteLine();
					outfile.Write( "{0}  ", tmpsystems[x].dsHCoil.Ramp.TopcoilTemp.ToString("f1") );
					outfile.Write( "{0}  ", tmpsystems[x].dsHCoil.Ramp.FloorCoilTemp.ToString("f1") );
					outfile.Write( "{0}  ", tmpsystems[x].dsHCoil.Ramp.FloorOutsideTemp.ToString("f1") );
					outfile.Write( "{0}  ", tmpsystems[x].dsHCoil.Ramp.TopOutsideTemp.ToString("f1") );
					outfile.WriteLine();
					//Burner output
					for( int y = 0; y < 12; y++ ) 
					{
						outfile.Write( "{0}  ", tmpsystems[x].dsPHCoil.Sched.IsOn[0, y] );
					}
					outfile.WriteLine();
					for( int y = 0; y < 12; y++ ) 
					{
						outfile.Write( "{0}  ", tmpsystems[x].dsPHCoil.Sched.IsOn[1, y] );
					}
					outfile.WriteLine();
					for( int y = 0; y < 12; y++ ) 
					{
						if( tmpsystems[x].dsAirSys.systemIndex == 0 || tmpsystems[x].dsAirSys.systemIndex == 1 || 
							tmpsystems[x].dsAirSys.systemIndex == 8 || tmpsystems[x].dsAirSys.systemIndex == 9 ) 
						{
							outfile.Write( "{0}  ", tmpsystems[x].dsHCoil.Sched.IsOn[0, y] );
						}
						else 
						{
							outfile.Write( "{0}  ", tmpsystems[x].dsRHCoil.Sched.IsOn[0, y] );
						}
					}
					outfile.WriteLine();
					for( int y = 0; y < 12; y++ ) 
					{
						if( tmpsystems[x].dsAirSys.systemIndex == 0 || tmpsystems[x].dsAirSys.systemIndex == 1 || 
							tmpsystems[x].dsAirSys.systemIndex == 8 || tmpsystems[x].dsAirSys.systemIndex == 9 ) 
						{
							outfile.Write( "{0}  ", tmpsystems[x].dsHCoil.Sched.IsOn[1, y] );
						}
						else 
						{
							outfile.Write( "{0}  ", tmpsystems[x].dsRHCoil.Sched.IsOn[1, y] );
						}
					}
					outfile.WriteLine();

					//Start writing the refrigeration plant/cooling coil information
					outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.controlType + 1 );
					//sys type (only DX in BDL)
					if( tmpsystems[x].dsCCoil.coilType == 0 ) 
					{
						outfile.Write( "1  " );	//DX, 0 basis
					}
					else 
					{
						outfile.Write( "2  " ); //Water, 0 basis
					}
					outfile.WriteLine();
					// The cooling ramp is written floor then top, which is the reverse of the
					// heating ramp written above.
					outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.Ramp.FloorCoilTemp.ToString("f1") );
					outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.Ramp.TopcoilTemp.ToString("f1") );
					outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.Ramp.TopOutsideTemp.ToString("f1") );
					outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.Ramp.FloorOutsideTemp.ToString("f1") );
					outfile.WriteLine();
					// Direct-expansion values are written in the order 0, 3, 4, 1, 2, 5. The raw
					// coil type follows them without a +1.
					outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.DX.DirectX.Value[0].ToString("f2") );
					outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.DX.DirectX.Value[3].ToString("f2") );
					outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.DX.DirectX.Value[4].ToString("f2") );
					outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.DX.DirectX.Value[1].ToString("f2") );
					outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.DX.DirectX.Value[2].ToString("f2") );
					outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.DX.DirectX.Value[5].ToString("f3") );
					outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.coilType );
					outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.DX.DirectX.condenserkwperton.ToString("f3") );
					outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.DX.DirectX.condenserfancontrol + 1 );
					outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.DX.DirectX.condenserpumpkwperton.ToString("f3") );
					outfile.WriteLine();
					outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.DX.DirectX.Value[6].ToString("f2") );
					outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.DX.DirectX.Value[7].ToString("f2") );
					outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.DX.DirectX.Value[8].ToString("f2") );
					outfile.WriteLine();

					outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.DX.DirectX.Value[11].ToString("f6") );
					outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.DX.DirectX.Value[12].ToString("f6") );
					outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.DX.DirectX.Value[13].ToString("f6") );
					outfile.WriteLine();
					outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.DX.DirectX.Value[14].ToString("f6") );
					outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.DX.DirectX.Value[15].ToString("f6") );
					outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.DX.DirectX.Value[16].ToString("f6") );
					outfile.WriteLine();
					//write out the warm weather cutout schedule
					for( int y = 0; y < 12; y++ ) 
					{
						outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.WWSched.data[y] );
					}
					outfile.WriteLine();
					outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.DX.DirectX.Value[9].ToString("f1") );
					outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.DX.DirectX.Value[10].ToString("f1") );
					outfile.WriteLine();
					outfile.WriteLine( "{0}", tmpsystems[x].dsCCoil.DX.DXPLRatios.dxplrname );
					//This bit fixed the parsing problems we were having while leaving the strings in for DXPLRatio tables
					outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.DX.DXPLRatios.dxplrinfo );
					for( int y = 0; y < 12; y++ ) 
					{
						outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.Sched.IsOn[0, y] );
					}
					outfile.WriteLine();
					for( int y = 0; y < 12; y++ ) 
					{
						outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.Sched.IsOn[1, y] );
					}
					outfile.WriteLine();

					// WriteLine here ends the line after the flag, including its trailing spaces.
					outfile.WriteLine( "{0}  ", tmpsystems[x].dsCCoil.HeatPump.HeatPumpFlag );
					outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.HeatPump.HPShutOffTemp.ToString("f2") );
					outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.HeatPump.HPDataSets );
					outfile.WriteLine();
					// Writes one line per data set. HPDataSets must not exceed the second
					// dimension of HeatPump.Value.
					for( int y = 0; y < tmpsystems[x].dsCCoil.HeatPump.HPDataSets; y++ ) 
					{
						outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.HeatPump.Value[0, y].ToString("f2") );
						outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.HeatPump.Value[1, y].ToString("f2") );
						outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.HeatPump.Value[2, y].ToString("f2") );
						outfile.WriteLine();
					}

					//WSHP info is written afterwards because it's optional
					if( tmpsystems[x].dsCCoil.coilType == 5 || tmpsystems[x].dsCCoil.coilType == 6 ) 
					{
						// Coil types 5 and 6 add the WSHP block. Type 6 also adds the ground-loop
						// block below.
						outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.wsphcoeff.Qdesignheat.ToString("f2") );
						outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.wsphcoeff.Qdesignsensible.ToString("f2") );
						outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.wsphcoeff.Vairrefcool.ToString("f2") );
						outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.wsphcoeff.Vairrefheat.ToString("f2") );
						outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.wsphcoeff.Vwaterrefcool.ToString("f2") );
						outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.wsphcoeff.Vwaterrefheat.ToString("f2") );
						outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.wsphcoeff.PowerIndesigncool.ToString("f2") );
						outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.wsphcoeff.PowerIndesignheat.ToString("f2") );
						outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.wsphcoeff.pumptype + 1 );
						outfile.WriteLine();
						for( int y = 0; y < 5; y++ ) 
						{
							outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.wsphcoeff.Capacitycool[y].ToString("f4") );
						}
						outfile.WriteLine();
						// The sensible capacity row has 6 coefficients. The other rows have 5.
						for( int y = 0; y < 6; y++ ) 
						{
							outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.wsphcoeff.Capacitysensible[y].ToString("f4") );
						}
						outfile.WriteLine();
						for( int y = 0; y < 5; y++ ) 
						{
							outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.wsphcoeff.Powercool[y].ToString("f4") );
						}
						outfile.WriteLine();
						for( int y = 0; y < 5; y++ ) 
						{
							outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.wsphcoeff.Capacityheat[y].ToString("f4") );
						}
						outfile.WriteLine();
						for( int y = 0; y < 5; y++ ) 
						{
							outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.wsphcoeff.Powerheat[y].ToString("f4") );
						}
						outfile.WriteLine();
					}

					if( tmpsystems[x].dsCCoil.coilType == 6 ) 
					{
						outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.vgshpcoeff.nlayers );
						outfile.WriteLine();
						double metervalue;
						for( int y = 0; y < tmpsystems[x].dsCCoil.vgshpcoeff.nlayers; y++ ) 
						{
							//3.28083989501 is feet per meter, so to convert to metric you need to divide by this
							metervalue = tmpsystems[x].dsCCoil.vgshpcoeff.Layerdepths[y] * 1d / 3.28083989501; //Feet to Meters
							outfile.Write( "{0}  ", metervalue.ToString("f2") );
							//6.93481276005548 is BTU/(hr*ft*F) per W/(m*K)
							metervalue = tmpsystems[x].dsCCoil.vgshpcoeff.ksoil[y] * 1d / 6.93481276005548; //BTU/(hr*ft*F) to W/(m*K)
							outfile.Write( "{0}  ", metervalue.ToString("f2") );
							//10.764961 is ft^2/m^2
							metervalue = tmpsystems[x].dsCCoil.vgshpcoeff.alphas[y] * 1d / 10.764961;
							outfile.Write( "{0}  ", metervalue.ToString("f5") );
							outfile.WriteLine();
						}
						//metric conversion here
						metervalue = tmpsystems[x].dsCCoil.vgshpcoeff.Pipeod * 1d / 39.3700787;
						outfile.Write( "{0}  ", metervalue.ToString("f5") );
						// Inner diameter is the outer diameter minus twice the wall thickness,
						// converted from inches to metres.
						metervalue = (tmpsystems[x].dsCCoil.vgshpcoeff.Pipeod - 2d * tmpsystems[x].dsCCoil.vgshpcoeff.pipethickness) * 1d / 39.3700787;
						outfile.Write( "{0}  ", metervalue.ToString("f5") );
						metervalue = tmpsystems[x].dsCCoil.vgshpcoeff.Utubespacing * 1d / 39.3700787;
						outfile.Write( "{0}  ", metervalue.ToString("f5") );
						outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.vgshpcoeff.mcolumns );
						outfile.Write( "{0}  ", tmpsystems[x].dsCCoil.vgshpcoeff.nrows );
						double metervalue2 = tmpsystems[x].dsCCoil.vgshpcoeff.Xspace * 1d / 3.28083989501;
						double metervalue3 = tmpsystems[x].dsCCoil.vgshpcoeff.Yspace * 1d / 3.28083989501;
						double metervalue4 = tmpsystems[x].dsCCoil.vgshpcoeff.kpipe * 1d / 6.93481276005548;
						double metervalue5 = tmpsystems[x].dsCCoil.vgshpcoeff.depthbelowsurface * 1d / 3.28083989501;
						double metervalue6 = tmpsystems[x].dsCCoil.vgshpcoeff.tubedepth * 1d / 3.28083989501;
						outfile.Write( "{0}  ", metervalue2.ToString("f2") ); 
						outfile.Write( "{0}  ", metervalue3.ToString("f2") );
						outfile.Write( "{0}  ", metervalue4.ToString("f2") );
						outfile.Write( "{0}  ", metervalue5.ToString("f2") );
						outfile.Write( "{0}  ", metervalue6.ToString("f2") );
						outfile.WriteLine();
					}
				}
			}
		}
	}
}
