/*
 * Turns each system's thermostat and fan data into EnergyPlus compact schedules. compth1 and
 * compth2 convert occupied start and stop hours and Fahrenheit setpoints into up to three "until
 * hour" periods in Celsius: compth1 handles a same-day occupied span and compth2 handles a span
 * that wraps past midnight. systemthermostatequality uses testthermostatscheduleequality to group
 * system indices with identical occupancy schedules and setpoints into rows of a 50x50 array, and
 * zonethermostatnames lists the distinct zone names served by each row. The fan schedule methods
 * read Fanavailability.idf from the working directory if it exists, insert or replace the schedule
 * named FanSimpleavailability plus the system number, and rewrite the whole file. All of them read
 * building data through the form's bld member.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;
using EnergyPlusLibrary;
using ZoneLoadsLib;

namespace WindowsFormsApplication1
{
	public partial class AAEPForm : System.Windows.Forms.Form
	{
		// Special variables to make the back and forth transition 
		// between my thermostat schedule and that used by the EnergyPlus
		// End Use Subcommittee easier

		//convert my data format to convthermostat
		private EnergyPlusLibrary.convthermostat compth1(double timestart,double timestop,double valocc,double valunocc)
		{
			// Builds periods from occupied hours within one day: limits[i] is the hour a period
			// ends, vals[i] is its setpoint, and nlimits is how many of the three slots are in
			// use. Unused limit slots stay 0. Convert.ToInt32 rounds a fractional hour to the
			// nearest integer, sending halves to the even neighbour.
			int kthcount=3;
			int vec0=0;
			int vec1=0;
			int vec2=0;
			double val0=0.0;
			double val1=0.0;
			double val2=0.0;
	
			// A stop of 24 or more means occupancy runs to midnight, so no evening setback period
			// is made. A start of 0 means there is no morning setback.
			if(timestop < 24)
			{
				if(timestart == 0) //(1,10) + (10,24)
				{
					kthcount=2;
					vec0=Convert.ToInt32(timestop);
					vec1=24;
					val0=valocc;
					val1=valunocc;
				}
				else   // (1,8) + (8,10) + (10,24)
				{
					// Example: start 8, stop 18, occupied 72 and unoccupied 60 give limits 8, 18,
					// 24 with values 60, 72, 60 °F before conversion.
					kthcount=3;
					vec0=Convert.ToInt32(timestart);
					vec1=Convert.ToInt32(timestop);
					vec2=24;
					val0=valunocc;
					val1=valocc;
					val2=valunocc;
				}
			}
			else
			{
				if(timestart == 0) //(1,24) no nighttime set-back
				{
					kthcount=1;
					vec0=24;
					val0=valocc; 
				}
				else //(1,8) + (8,24)
				{
					kthcount=2;
					vec0=Convert.ToInt32(timestart);
					vec1=24;
					val0=valunocc;
					val1=valocc;
				}
			}
			EnergyPlusLibrary.convthermostat thermsched = new EnergyPlusLibrary.convthermostat();
			thermsched.nlimits = kthcount;
			thermsched.limits[0] = vec0;
			thermsched.limits[1] = vec1;
			thermsched.limits[2] = vec2;
			// Fahrenheit to Celsius: 72 °F becomes (72-32)/1.8 = 22.2 °C and 60 °F becomes 15.6
			// °C. Unused slots convert their 0.0 to about -17.8, but they lie beyond nlimits.
			thermsched.vals[0] = (val0-32.0)/1.8;
			thermsched.vals[1] = (val1-32.0)/1.8;
			thermsched.vals[2] = (val2-32.0)/1.8;
			return thermsched;
		}		
		/// <summary>
		/// Handles an occupied span that wraps past midnight, where start is later than stop. The
		/// day is occupied until stop, set back until start, then occupied again until 24, so there
		/// are always three periods. Example: start 22 and stop 6 give limits 6, 22, 24 with
		/// occupied, unoccupied and occupied values, converted to Celsius as in compth1.
		/// </summary>
		private EnergyPlusLibrary.convthermostat compth2(double timestart,double timestop,double valocc,double valunocc)
		{
			int kthcount=3;
			int vec0=0;
			int vec1=0;
			int vec2=0;
			double val0=0.0;
			double val1=0.0;
			double val2=0.0;

			vec0=Convert.ToInt32(timestop);
			vec1=Convert.ToInt32(timestart);
			vec2=24;
			val0=valocc;
			val1=valunocc;
			val2=valocc;
			EnergyPlusLibrary.convthermostat thermsched = new EnergyPlusLibrary.convthermostat();
			thermsched.nlimits = kthcount;
			thermsched.limits[0] = vec0;
			thermsched.limits[1] = vec1;
			thermsched.limits[2] = vec2;
			thermsched.vals[0] = (val0-32.0)/1.8;
			thermsched.vals[1] = (val1-32.0)/1.8;
			thermsched.vals[2] = (val2-32.0)/1.8;
			return thermsched;
		}
		//
		//Check if my thermostat schedules are the same
		//
		private bool testthermostatscheduleequality(DataSysParScreen1 ds1,DataSysParScreen1 ds2)
		{
			// Two systems match only if all six OccSched entries (two rows by three day columns)
			// and all four SetPoint entries are exactly equal. The loops keep running after a
			// mismatch, but the result does not change.
			bool areequal=true;
			for (int m=0;m<2;m++)
			{
				for (int n=0;n<3;n++)
				{
					if (ds1.OccSched[m,n] != ds2.OccSched[m,n])
					{
						areequal=false;
					}
				}
			}
			for (int o=0;o<4;o++)
			{
				if (ds1.SetPoint[o] != ds2.SetPoint[o])
				{
					areequal=false;
				}
			}
			return areequal;
		}
		//
		//creates a matrix organizing systems by setpoints and setback times (bins)
		//
		private int[,] systemthermostatequality()
		{
			//
			//Bin systems based on fan thermostat, make sure all of the zones are on the same system matching it
			//

			int[,] equalsystembins = new int [50,50];
			// Each row of equalsystembins holds one group of matching system indices, filled from
			// column 0, with -1 marking empty cells. notsystembins collects the systems that
			// failed to match in the current pass, and sofar holds the systems still to be
			// grouped. All three arrays have 50 slots, so more than 50 systems would index past
			// their ends.
			int[] notsystembins = new int [50];
			int[] sofar = new int [50];

			int notsystemcount;
			int equalsystemcount;
			
			int equalcountout;
			int sofarcount=0;
			
			//
			//initialize variables
			//
			
			for (int r=0;r<50;r++)
			{		
				for (int c=0;c<50;c++)
				{		
					equalsystembins[r,c]=-1;
					
				}
					notsystembins[r]=-1;
				
					sofar[r]=-1;
			}


			// sofar starts as 0 to nsystems-1 in ascending order. Later passes keep that order, so
			// sofar[0] is always the lowest index still ungrouped.
			for (int s=0;s<bld.nsystems;s++)
			{
				sofar[s]=s;
				sofarcount=sofarcount+1;
			}


			equalcountout=0;
			equalsystemcount=0;
			notsystemcount=0;

			bool compare=true;
			do //loop through systems while not all have been binned
			{
				int lowestsystvalue = 500;
				for (int p=0;p<sofarcount;p++)//locate lowest system number
				{
					if (sofar[p] < lowestsystvalue && sofar[p] >=0)
					{
						lowestsystvalue = sofar[p];
					}
				}
				for (int o=0; o<sofarcount;o++)
				{
					// Each pass takes the first remaining system as the reference and sorts every
					// remaining system into either the current row (equalcountout) or the
					// leftovers. At o=0 the reference is compared with itself, so when its entries
					// equal themselves it joins the row and the pass removes at least one system.
					if (testthermostatscheduleequality(bld.systems[sofar[0]].dsAirSys.Air1,bld.systems[sofar[o]].dsAirSys.Air1))
					{							
						equalsystembins[equalcountout,equalsystemcount] = sofar[o];
						equalsystemcount=equalsystemcount+1;
					}
					else
					{
						notsystembins[notsystemcount]=sofar[o];
						notsystemcount=notsystemcount+1;
					}
				}
				// Clearing sofar here, and notsystembins at the end of the pass, keeps indices
				// from earlier passes out of the next comparisons. Resetting equalsystemcount
				// makes the next row fill from column 0.
				for (int p=0;p<50;p++)
				{
					sofar[p]=-1;
				}
				sofarcount=0;
				equalsystemcount=0;
				// The leftovers become the candidate list for the next pass, in their original
				// order.
				for (int o=0; o<notsystemcount;o++)
				{
					sofar[o]=notsystembins[o];
					sofarcount=sofarcount+1;
				}
				compare=true;
				// Another pass, writing to the next row, runs only when some system failed to
				// match. Example: if systems 0 and 2 match but 1 does not, row 0 becomes {0,2},
				// then row 1 becomes {1}, and the loop stops. With nsystems 0 the single pass
				// groups nothing and every cell of the result stays -1.
				if (notsystemcount>0)
				{
					compare=false;
					equalcountout=equalcountout+1;
				}
				notsystemcount=0;
				for (int r=0;r<50;r++)
				{
					notsystembins[r]=-1;
				}
			} while (!compare);

			return equalsystembins;
		}

		//
		//names the zone thermostats in each bin
		//
		private string[,] zonethermostatnames(int[,] equalsystembins)
		{

			// For each group row b, collects the names of every zone connected to any system in
			// that row, each name once, into row b starting at column 0. Duplicates are detected
			// by comparing name strings, so two zones that share a name are listed once. Unused
			// cells stay null, and a row with no systems stays entirely null.
			string[,] zonenamelist = new string[50,100];
			for (int b=0;b<50;b++)
			{
				int zonecount=0;
				for (int c=0;c<50;c++)
				{
					if (equalsystembins[b,c] >= 0)
					{
						for (int h=0;h<100;h++)
						{
							// Zone slots 0 to 99 are checked for each system, and bld.znames[h]
							// supplies the name of slot h.
							if (bld.systems[equalsystembins[b,c]].StoZ.ZoneConnect[h])
							{
								string tempbinname=bld.znames[h];
								bool alreadynamed=false;
								for (int n=0;n<zonecount;n++)
								{
									if (zonenamelist[b,n]==tempbinname)
									{
										alreadynamed = true;
									}
								}
								
								if (alreadynamed==false)
								{		
									zonenamelist[b,zonecount]=tempbinname;
									zonecount=zonecount+1;
								}
							}
						}
					}
				}
			}

			return zonenamelist;
		}

		//
		//call creates thermostats in the AAEP file
		//
		private void callthermostatcreation(int[] whichsystems)
		{
			// whichsystems must have at least 50 entries. Each non-negative entry is a system
			// index that first gets a thermostat from createthermostat and then a constant fan
			// schedule. Entries of -1, the filler used in the group arrays, are skipped.
			for (int p=0;p<50;p++)
			{
				if (whichsystems[p]>=0)
				{
					createthermostat(whichsystems[p]);
					createfanscheduleconstant(whichsystems[p]);
				}
			}
		}	
		private void callfanschedulecreation()
		{
			for (int p=0;p<50;p++)
			{

			}
		}
		

		//
		//creates fan schedules for the epidf file if there is no extant fan schedule (all fans on)
		//
		private void createfanscheduleconstant(int systemnumber)
		{
		// load the schedules 
			ReadInCompactSchedulesClass schedlstsc=new ReadInCompactSchedulesClass();
			// Starting from the existing file keeps the schedules of other systems, because the
			// whole file is rewritten below.
			if (File.Exists("Fanavailability.idf"))
			{
				schedlstsc.readinschedules("Fanavailability.idf");
			}
		// fill the schedule name

			string schedname="FanSimpleavailability"+systemnumber.ToString();
			int writeschedule=-1;
			// Looks up this system's schedule by exact name; system 3, for example, gives
			// FanSimpleavailability3. If several schedules share the name, the last one wins. With
			// no match, the schedule is appended by growing nschedules.
			for (int j=0;j<schedlstsc.nschedules;j++)
			{
				if(schedlstsc.Schedules[j].name == schedname)
				{
				//	there is a schedule with the given name; overwrite it
					writeschedule=j;
				}
			}
			if (writeschedule<0)
			{
				writeschedule=schedlstsc.nschedules;
				schedlstsc.nschedules=schedlstsc.nschedules+1;
			}
		// fill the fan schedule
			schedlstsc.Schedules[writeschedule]=new EPcompactschedule();
			schedlstsc.Schedules[writeschedule].limitstypename="ON/OFF";
			schedlstsc.Schedules[writeschedule].name=schedname;
			schedlstsc.Schedules[writeschedule].ndates=1;

			schedlstsc.Schedules[writeschedule].datedata[0]=new EPthroughdate();
			schedlstsc.Schedules[writeschedule].datedata[0].month=12;
			schedlstsc.Schedules[writeschedule].datedata[0].day=31;
			schedlstsc.Schedules[writeschedule].datedata[0].ndays=1;

			schedlstsc.Schedules[writeschedule].datedata[0].dayinfo[0]=new EPscheduledays();
			schedlstsc.Schedules[writeschedule].datedata[0].dayinfo[0].daytypes="AllDays";
			schedlstsc.Schedules[writeschedule].datedata[0].dayinfo[0].nlimits=1;
					
			schedlstsc.Schedules[writeschedule].datedata[0].dayinfo[0].times[0]=new EPtimelimits();
			schedlstsc.Schedules[writeschedule].datedata[0].dayinfo[0].times[0].hour=24;
			schedlstsc.Schedules[writeschedule].datedata[0].dayinfo[0].times[0].minute=0;
			schedlstsc.Schedules[writeschedule].datedata[0].dayinfo[0].times[0].value=1.0;





		// write out the schedule
			using (StreamWriter asw = File.CreateText("Fanavailability.idf"))
			{
				// File.CreateText truncates the file, so everything read in is written back: all
				// type limits first, then every schedule, each followed by a blank line.
				for (int j=0;j<schedlstsc.nlimits;j++)
				{
					schedlstsc.typelimits[j].writeout(asw);
					asw.WriteLine();
				}
				for (int j=0;j<schedlstsc.nschedules;j++)
				{
					schedlstsc.Schedules[j].writeout(asw);
					asw.WriteLine();
				}
			}
		}
		//
		//creates fan schedules for the epidf file
		//
		private void createfanschedule(int systemnumber)
		{
		// load the schedules 
			ReadInCompactSchedulesClass schedlstsc=new ReadInCompactSchedulesClass();
			// Builds one system's fan schedule from its monthly fan table (IsOn, two rows by
			// twelve months) and its occupancy hours. The year is split into date periods wherever
			// the monthly state changes. Loading, name lookup and rewriting of Fanavailability.idf
			// work as in createfanscheduleconstant.
			if (File.Exists("Fanavailability.idf"))
			{
				schedlstsc.readinschedules("Fanavailability.idf");
			}
		// fill the schedule name

			string schedname="FanSimpleavailability"+systemnumber.ToString();
			int writeschedule=-1;
			for (int j=0;j<schedlstsc.nschedules;j++)
			{
				if(schedlstsc.Schedules[j].name == schedname)
				{
				//	there is a schedule with the given name; overwrite it
					writeschedule=j;
				}
			}
			if (writeschedule<0)
			{
				writeschedule=schedlstsc.nschedules;
				schedlstsc.nschedules=schedlstsc.nschedules+1;
			}
		// fill the fan schedule
			schedlstsc.Schedules[writeschedule]=new EPcompactschedule();
			schedlstsc.Schedules[writeschedule].limitstypename="ON/OFF";
			schedlstsc.Schedules[writeschedule].name=schedname;
			// storemany[f] is set when month f (0-based) differs from month f-1 in either IsOn
			// row. Month 0 is never flagged, so every flagged index lies between 1 and 11.
			bool[] storemany=new bool[12];
			for (int f=1;f<12;f++)
			{
					if(bld.systems[systemnumber].dsFan.Sched.IsOn[0,f] != bld.systems[systemnumber].dsFan.Sched.IsOn[0,f-1])
					{
						storemany[f]=true;
					}
			}
			for(int f=1;f<12;f++)
			{
					if(bld.systems[systemnumber].dsFan.Sched.IsOn[1,f] != bld.systems[systemnumber].dsFan.Sched.IsOn[1,f-1])
					{
						storemany[f]=true;
					}
			}
			// terror collects the flagged months in order, using the fresh schedule's ndates as
			// the counter, and each flagged month starts a new period. The extra increment after
			// this loop adds the final period, which runs to December 31.
			int[] terror=new int[12];
			for (int f=0;f<12;f++)
			{
				if (storemany[f]==true)
				{
					terror[schedlstsc.Schedules[writeschedule].ndates]=f;
					schedlstsc.Schedules[writeschedule].ndates=schedlstsc.Schedules[writeschedule].ndates+1;
				}
			}
			// Example: a single change at index 5 gives terror[0] = 5 and ndates 2, meaning one
			// period for months 0 to 4 and one from month 5 to the year's end. With no changes
			// there is one period covering the whole year.
			schedlstsc.Schedules[writeschedule].ndates=schedlstsc.Schedules[writeschedule].ndates+1;
			// February is always given 28 days.
			int[] daysinmonth={31,28,31,30,31,30,31,31,30,31,30,31};


			for (int f=0;f<(schedlstsc.Schedules[writeschedule].ndates);f++)
			{
				schedlstsc.Schedules[writeschedule].datedata[f]=new EPthroughdate();
				// First month (0-based) covered by this period, used to read the fan rows.
				int monthindex = (f==0) ? 0 : terror[f-1];
				// Every period except the last ends on the last day of the month before the next
				// period starts. terror[f] is the 0-based index of the next period's first month,
				// and read as a 1-based month number it is the month this period ends in. Example:
				// terror[0] = 5 gives month 5 and day daysinmonth[4] = 31, so the period runs
				// through May 31.
				if (schedlstsc.Schedules[writeschedule].ndates>1 && f<schedlstsc.Schedules[writeschedule].ndates-1)
				{
					schedlstsc.Schedules[writeschedule].datedata[f].month=terror[f];
					schedlstsc.Schedules[writeschedule].datedata[f].day=daysinmonth[terror[f]-1];
				}
				else
				{
					schedlstsc.Schedules[writeschedule].datedata[f].month=12;
					schedlstsc.Schedules[writeschedule].datedata[f].day=31;
				}
				schedlstsc.Schedules[writeschedule].datedata[f].ndays=5; //all the different type of days which follow
		// for summer design days always on
				schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[0]=new EPscheduledays();
				// Both design-day entries are a single period with value 1.0 until 24:00, whatever
				// the monthly table says.
				schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[0].daytypes="SummerDesignDay";
				schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[0].nlimits=1;
				
				schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[0].times[0]=new EPtimelimits();
				schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[0].times[0].hour=24;
				schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[0].times[0].minute=0;
				schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[0].times[0].value=1.0;

		// for winter design days always on
				schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[1]=new EPscheduledays();
				schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[1].daytypes="WinterDesignDay";
				schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[1].nlimits=1;
				
				schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[1].times[0]=new EPtimelimits();
				schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[1].times[0].hour=24;
				schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[1].times[0].minute=0;
				schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[1].times[0].value=1.0;

		//for weekday modes

				schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[2]=new EPscheduledays();
				schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[2].daytypes="Weekdays";
				// When the two IsOn rows disagree for the period's first month, the weekday
				// profile follows OccSched column 0. compfan1 is used when OccSched[0,0] is below
				// OccSched[1,0] and compfan2 when it is above, with 1 and 0 as the last two
				// arguments. The returned nlimits, limits and vals are copied into the day's
				// times.
				if (bld.systems[systemnumber].dsFan.Sched.IsOn[0,monthindex] != bld.systems[systemnumber].dsFan.Sched.IsOn[1,monthindex])
				{
					if(bld.systems[systemnumber].dsAirSys.Air1.OccSched[0,0]< bld.systems[systemnumber].dsAirSys.Air1.OccSched[1,0])
					{
						convthermostat th1tempmodes = new convthermostat();
						th1tempmodes=compfan1(bld.systems[systemnumber].dsAirSys.Air1.OccSched[0,0],bld.systems[systemnumber].dsAirSys.Air1.OccSched[1,0],1,0);
						schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[2].nlimits=th1tempmodes.nlimits;
						for (int j=0;j<th1tempmodes.nlimits;j++)
						{
							schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[2].times[j]=new EPtimelimits();
							schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[2].times[j].minute=0;
							schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[2].times[j].hour=th1tempmodes.limits[j];
							schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[2].times[j].value=th1tempmodes.vals[j];
						}
					}
					else if(bld.systems[systemnumber].dsAirSys.Air1.OccSched[0,0]>bld.systems[systemnumber].dsAirSys.Air1.OccSched[1,0])
					{

						convthermostat th1tempmodes = new convthermostat();
						th1tempmodes=compfan2(bld.systems[systemnumber].dsAirSys.Air1.OccSched[0,0],bld.systems[systemnumber].dsAirSys.Air1.OccSched[1,0],1,0);
						schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[2].nlimits=th1tempmodes.nlimits;
						for (int j=0;j<th1tempmodes.nlimits;j++)
						{
							schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[2].times[j]=new EPtimelimits();
							schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[2].times[j].minute=0;
							schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[2].times[j].hour=th1tempmodes.limits[j];
							schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[2].times[j].value=th1tempmodes.vals[j];
						}
					}
					else if(bld.systems[systemnumber].dsAirSys.Air1.OccSched[0,0] == bld.systems[systemnumber].dsAirSys.Air1.OccSched[1,0])
					{
						// Equal occupancy entries give no change point, so the day is one period
						// that takes row 1's value for the period's first month.
						schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[2].nlimits=1;
						
						schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[2].times[0]=new EPtimelimits();
						schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[2].times[0].minute=0;
						schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[2].times[0].hour=24;
						schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[2].times[0].value=bld.systems[systemnumber].dsFan.Sched.IsOn[1,monthindex];
					
					}
				}
				else
				{
					// When both rows agree, the day is one all-day period that takes row 0's value
					// for the period's first month.
					schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[2].nlimits=1;
					
					schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[2].times[0]=new EPtimelimits();
					schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[2].times[0].hour=24;
					schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[2].times[0].minute=0;
					schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[2].times[0].value=bld.systems[systemnumber].dsFan.Sched.IsOn[0,monthindex];
				}
		//for Saturday
				schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[3]=new EPscheduledays();
				schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[3].daytypes="Saturday";
				if (bld.systems[systemnumber].dsFan.Sched.IsOn[0,monthindex] != bld.systems[systemnumber].dsFan.Sched.IsOn[1,monthindex])
				{
					// Makes the same choice as the weekday block, using the Saturday column (1) of
					// OccSched.
					if(bld.systems[systemnumber].dsAirSys.Air1.OccSched[0,1]<bld.systems[systemnumber].dsAirSys.Air1.OccSched[1,1])
					{
						convthermostat th1tempmodes = new convthermostat();
						th1tempmodes=compfan1(bld.systems[systemnumber].dsAirSys.Air1.OccSched[0,1],bld.systems[systemnumber].dsAirSys.Air1.OccSched[1,1],1,0);
						schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[3].nlimits=th1tempmodes.nlimits;
						for (int j=0;j<th1tempmodes.nlimits;j++)
						{
							schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[3].times[j]=new EPtimelimits();
							schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[3].times[j].minute=0;
							schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[3].times[j].hour=th1tempmodes.limits[j];
							schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[3].times[j].value=th1tempmodes.vals[j];
						}
					}
					else if (bld.systems[systemnumber].dsAirSys.Air1.OccSched[0,1] >bld.systems[systemnumber].dsAirSys.Air1.OccSched[1,1])
					{
						convthermostat th1tempmodes = new convthermostat();
						th1tempmodes=compfan2(bld.systems[systemnumber].dsAirSys.Air1.OccSched[0,1],bld.systems[systemnumber].dsAirSys.Air1.OccSched[1,1],1,0);
						schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[3].nlimits=th1tempmodes.nlimits;
						for (int j=0;j<th1tempmodes.nlimits;j++)
						{
							schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[3].times[j]=new EPtimelimits();
							schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[3].times[j].minute=0;
							schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[3].times[j].hour=th1tempmodes.limits[j];
							schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[3].times[j].value=th1tempmodes.vals[j];
						}
					}
					else if(bld.systems[systemnumber].dsAirSys.Air1.OccSched[0,1] == bld.systems[systemnumber].dsAirSys.Air1.OccSched[1,1])
					{
						schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[3].nlimits=1;
						
						schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[3].times[0]=new EPtimelimits();
						schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[3].times[0].minute=0;
						schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[3].times[0].hour=24;
						schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[3].times[0].value=bld.systems[systemnumber].dsFan.Sched.IsOn[1,monthindex];
					
					}
				}
				else
				{
					schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[3].nlimits=1;
					
					schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[3].times[0]=new EPtimelimits();
					schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[3].times[0].hour=24;
					schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[3].times[0].minute=0;
					schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[3].times[0].value=bld.systems[systemnumber].dsFan.Sched.IsOn[0,monthindex];
				}
		// Sunday and all other days

				schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[4]=new EPscheduledays();
				schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[4].daytypes="Sunday AllOtherDays";
				if (bld.systems[systemnumber].dsFan.Sched.IsOn[0,monthindex] != bld.systems[systemnumber].dsFan.Sched.IsOn[1,monthindex])
				{
					// Makes the same choice using OccSched column 2. This entry also covers every
					// day type not named above.
					if(bld.systems[systemnumber].dsAirSys.Air1.OccSched[0,2]<bld.systems[systemnumber].dsAirSys.Air1.OccSched[1,2])
					{
						convthermostat th1tempmodes = new convthermostat();
						th1tempmodes=compfan1(bld.systems[systemnumber].dsAirSys.Air1.OccSched[0,2],bld.systems[systemnumber].dsAirSys.Air1.OccSched[1,2],1,0);
						schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[4].nlimits=th1tempmodes.nlimits;
						for (int j=0;j<th1tempmodes.nlimits;j++)
						{
							schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[4].times[j]=new EPtimelimits();
							schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[4].times[j].minute=0;
							schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[4].times[j].hour=th1tempmodes.limits[j];
							schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[4].times[j].value=th1tempmodes.vals[j];
						}
					}
					else if (bld.systems[systemnumber].dsAirSys.Air1.OccSched[0,2]>bld.systems[systemnumber].dsAirSys.Air1.OccSched[1,2])
					{
						convthermostat th1tempmodes = new convthermostat();
						th1tempmodes=compfan2(bld.systems[systemnumber].dsAirSys.Air1.OccSched[0,2],bld.systems[systemnumber].dsAirSys.Air1.OccSched[1,2],1,0);
						schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[4].nlimits=th1tempmodes.nlimits;
						for (int j=0;j<th1tempmodes.nlimits;j++)
						{
							schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[4].times[j]=new EPtimelimits();
							schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[4].times[j].minute=0;
							schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[4].times[j].hour=th1tempmodes.limits[j];
							schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[4].times[j].value=th1tempmodes.vals[j];
						}
					}
					else if(bld.systems[systemnumber].dsAirSys.Air1.OccSched[0,2]== bld.systems[systemnumber].dsAirSys.Air1.OccSched[1,2])
					{
						schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[4].nlimits=1;
						
						schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[4].times[0]=new EPtimelimits();
						schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[4].times[0].minute=0;
						schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[4].times[0].hour=24;
						schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[4].times[0].value=bld.systems[systemnumber].dsFan.Sched.IsOn[1,monthindex];
					
					}
				}
				else
				{
					schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[4].nlimits=1;
					
					schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[4].times[0]=new EPtimelimits();
					schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[4].times[0].hour=24;
					schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[4].times[0].minute=0;
					schedlstsc.Schedules[writeschedule].datedata[f].dayinfo[4].times[0].value=bld.systems[systemnumber].dsFan.Sched.IsOn[0,monthindex];
				}
			}
		// write out the schedule
			using (StreamWriter asw = File.CreateText("Fanavailability.idf"))
			{
				// The file is rewritten with all type limits and schedules, including those of
				// other systems read in at the start.
				for (int j=0;j<schedlstsc.nlimits;j++)
				{
					schedlstsc.typelimits[j].writeout(asw);
					asw.WriteLine();
				}
				for (int j=0;j<schedlstsc.nschedules;j++)
				{
					schedlstsc.Schedules[j].writeout(asw);
					asw.WriteLine();
				}
			}

		}

	}
}
