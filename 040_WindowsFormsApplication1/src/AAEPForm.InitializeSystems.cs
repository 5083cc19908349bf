/*
 * Loads building defaults and sets up the HVAC system and plant layout held in the form's shared
 * `bld`, `st` and `ap` objects. `importbuildingchangedefaults` builds file paths under `enpcpath`
 * from a suffix (chosen by zone type and building type) and a story digit. Depending on the
 * branch, it either loads a new `BuildingData` that replaces `bld`, or reads system and plant
 * defaults into the existing `bld`, then sets the air system index and coil control type. The
 * `initialize1system` overloads and `initialize2systems` fill `st` with system counts, names,
 * types and zone connection flags, pass each system's zone names to `st.ts.initializesystem1`, and
 * connect every system to one plant in `ap`. In each of these, `argument` picks a fixed zone
 * layout, and values outside the handled ones change nothing.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;
using Microsoft.Win32;
using ZoneLoadsLib;


namespace WindowsFormsApplication1
{
	public partial class AAEPForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Path example: for a multizone building of type 0 with `nstoreys` 4, the paths become
		/// `enpcpath\OFFICE3S.DEF` and `enpcpath\OFFICE3P.DEF`. For `zonetype` -1 they become
		/// `enpcpath\SZONE.bld`, then `enpcpath\SZONES.DEF` and `enpcpath\SZONEP.DEF`.
		/// </summary>
		private void importbuildingchangedefaults()
		{
			// Both builders start from the same directory and the same suffix, and differ only in
			// their final `S.DEF` or `P.DEF` ending.
			StringBuilder buildingpath = new StringBuilder();
			StringBuilder plantpath = new StringBuilder();
			string suffix="";
			string numberofstories="";

			string replace= enpcpath;
			buildingpath.Append(replace);
			plantpath.Append(replace);
			// A `zonetype` of -1 overrides the building type entirely. A `buildingtype` outside 0
			// to 5 leaves `suffix` empty, so the file name then starts straight after the
			// backslash.
			if (sbc.sbc.zbg.zonetype ==-1)
			{
				suffix = "SZONE";
			}
			else
			{
				if (bld.buildingtype == 0)
				{
					suffix = "OFFICE";// offices have several options
				}
				else if (bld.buildingtype == 1)
				{
					suffix = "SCHOOL";
				}
				else if (bld.buildingtype == 2)
				{
					suffix = "RETAIL";
				}
				else if (bld.buildingtype == 3)
				{
					suffix = "HOSPIT";
				}
				else if (bld.buildingtype == 4)
				{
					suffix = "SZONE";
				}
				else if (bld.buildingtype == 5)
				{
					suffix = "MUA";
				}
			}
			buildingpath.Append("\\");
			plantpath.Append("\\");
			buildingpath.Append(suffix);
			plantpath.Append(suffix);
			// The story digit is capped: 3 or more storeys all map to `"3"`, and an `nstoreys`
			// below 1 leaves it empty.
			if (sbc.sbc.zbg.zonetype ==-1)
			{
				numberofstories="1";
			}
			else
			{
				if (bld.nstoreys == 1)
				{
					numberofstories="1";
				}
				else if (bld.nstoreys == 2)
				{
					numberofstories="2";
				}
				else if (bld.nstoreys >= 3)
				{
					numberofstories="3";
				}
			}
			// `zonetype` is tested again here, so this branch loads its own building data and
			// never uses the story digit computed above.
			if (this.sbc.sbc.zbg.zonetype ==-1)
			{
				//single zone urban scale import building data
				buildingpath.Append(".bld");
				// The `.bld` path is captured before `buildingpath` is edited, because the same
				// builder is reused for the system defaults file.
				string buildingfilename=buildingpath.ToString();
				BuildingData undata1 = new BuildingData();
				undata1.readinbld(buildingfilename);
				// Turns `SZONE.bld` into `SZONES.DEF`, so the system defaults file shares the
				// building file's base name. `plantpath` never had `.bld`, so it just gets `P.DEF`
				// appended.
				buildingpath.Replace(".bld","S.DEF");
				plantpath.Append("P.DEF");
				undata1.readindefaults_system(buildingpath.ToString(),1,enpcpath);
				undata1.readindefaults_plant(plantpath.ToString(),1,enpcpath);
				// The rate and demand files have fixed names in `enpcpath`, whatever the building
				// type.
				string ratecase1 = System.IO.Path.Combine(enpcpath, "RATEINFO1.DAT");
				string democase1 = System.IO.Path.Combine(enpcpath, "DEMAND1.DAT");
				undata1.ReadinUtility(ratecase1);
				undata1.ReadinDemand(democase1);
				// `bld` is swapped for the newly loaded object. `simplemode` is carried across so
				// the current mode setting survives the swap.
				bool savedSimpleMode = bld.simplemode;
				bld = undata1;
				bld.simplemode = savedSimpleMode;
			}
			else
			{
				// Only types 0 to 3 get the story digit. Types 4 and 5 use the bare suffix, for
				// example `MUA.bld`.
				if ((bld.buildingtype == 0)||(bld.buildingtype == 1) ||(bld.buildingtype==2)||(bld.buildingtype==3))
				{
					// these have multiple options for number of stories appended
					buildingpath.Append(numberofstories);
					plantpath.Append(numberofstories);
				}
				// This branch repeats the single-zone load for types 4 and 5, again replacing
				// `bld` while keeping `simplemode`.
				if ((bld.buildingtype == 5)||(bld.buildingtype == 4))
				{
					//single zone and MUA urban scale import building data
					buildingpath.Append(".bld");
					string buildingfilename=buildingpath.ToString();
					BuildingData undata1 = new BuildingData();
					undata1.readinbld(buildingfilename);
					buildingpath.Replace(".bld","S.DEF");
					plantpath.Append("P.DEF");
					undata1.readindefaults_system(buildingpath.ToString(),1,enpcpath);
					undata1.readindefaults_plant(plantpath.ToString(),1,enpcpath);
					string ratecase1 = System.IO.Path.Combine(enpcpath, "RATEINFO1.DAT");
					string democase1 = System.IO.Path.Combine(enpcpath, "DEMAND1.DAT");
					undata1.ReadinUtility(ratecase1);
					undata1.ReadinDemand(democase1);
					bool savedSimpleMode = bld.simplemode;
					bld = undata1;
					bld.simplemode = savedSimpleMode;
				}
				else
				{
					//office, schoo, retail and hospital paths are standard
					buildingpath.Append("S.DEF");
					plantpath.Append("P.DEF");
					bld.readindefaults_system(buildingpath.ToString(),1,enpcpath);
					bld.readindefaults_plant(plantpath.ToString(),1,enpcpath);
				}
			}
			// set up energy plus default for VAV terminal or MUA
			if (bld.buildingtype == 5)
			{
				//multizone MUA, no fan required at zone level
				bld.systems[0].dsAirSys.systemIndex = 12;
				bld.systems[1].dsAirSys.systemIndex = 12;
				bld.systems[0].dsCCoil.controlType =0; // single speed dx coil
				bld.systems[1].dsCCoil.controlType =0; // single speed dx coil
			}
			else
			{
				// generalmulti zone and single zone VAV terminal all have fans needed at zone level
				bld.systems[0].dsAirSys.systemIndex = 6;
				// The `nsystems` guard means a single-system building only touches `systems[0]`.
				if (bld.nsystems > 1) bld.systems[1].dsAirSys.systemIndex = 6;
				bld.systems[0].dsCCoil.controlType =0; // single speed dx coil
				if (bld.nsystems > 1) bld.systems[1].dsCCoil.controlType =0; // single speed dx coil
			}
			// Copies each system's and plant's name into `bld.snames` and `bld.pnames` and passes
			// the same name back through `SetName`. The loops are bounded by `nsystems` and
			// `nplants`, so `snames` and `pnames` must be at least that long.
			for (int iii=0;iii<bld.nsystems;iii++)
			{
				bld.snames[iii] = bld.systems[iii].SysName;
				bld.systems[iii].SetName(bld.systems[iii].SysName);
			}
			for (int iii=0;iii<bld.nplants;iii++)
			{
				bld.pnames[iii] = bld.plants[iii].PlantName;
				bld.plants[iii].SetName(bld.plants[iii].PlantName);
			}
		}
		/// <summary>
		/// Argument 0 connects all zones to one system. Arguments 1 and 3 share one layout: zones 0
		/// to 4 go to System 1 and zone 5 to System B. Argument 2 gives one system with every zone
		/// except the last. Only row 0 of `systemnames` and `zoneconnections` is written, while
		/// `systemtype` is indexed by system.
		/// </summary>
		private void initialize1system(int argument)
		{
			if (argument == 0)
			{
				// we have single zone urban
				{
					st.nsystems[0] = 1;
					st.systemnames[0,0] = "System 1";
					st.systemtype[0] = 0;
					st.zoneconnections[0,0] = new EnergyPlusLibrary.SystemtoZoneConnections1();
					// Every zone index from 0 to `nzones`-1 is flagged, so this one system serves
					// the whole building.
					for (int iii = 0; iii < sbc.sbc.nzones; iii++)
					{
						st.zoneconnections[0,0].ZoneConnect[iii] = true;
					}
					// Passes the full `zonenames` array with `nzones` as the count, rather than
					// building a trimmed per-system list.
					st.ts.initializesystem1(0,sbc.sbc.nzones,sbc.sbc.zonenames,st.systemnames[0,0],sbc.sbc.basicbuildingdata.buildingtype);
					// Only the single-zone layout calls `setupnomenclatureonly` on the system it
					// just initialized.
					st.ts.system1[0].setupnomenclatureonly();

					ap.nplants=1;
					ap.plants[0] = new EnergyPlusLibrary.plantclass();
					ap.plants[0].plantname = "Plant 1";
					// `SystemConnect[0,0]` links plant 0 to system 0, and `ap.nplants` is fixed at
					// 1.
					ap.plants[0].ptos.SystemConnect[0,0]=true;
				}
			}
			else if (argument == 1 ||argument ==3)
			{
				{
					// six zone fans in one system
					// so have 5 zones for one system, remaining zone for other system
					st.nsystems[0] = 2;
					st.systemnames[0,0] = "System 1";
					st.systemnames[0,1] = "System B";
					st.systemtype[0] = 0;
					st.systemtype[1] = 0;
					st.zoneconnections[0,0] = new EnergyPlusLibrary.SystemtoZoneConnections1();
					st.zoneconnections[0,1] = new EnergyPlusLibrary.SystemtoZoneConnections1();
					// This layout indexes zones 0 to 5 directly, so it needs at least six entries
					// in `sbc.sbc.zonenames`.
					string[] system1Zones = new string[5];
					string[] systemBZones = new string[1];
					for (int iii = 0; iii < 5; iii++)
					{
						st.zoneconnections[0,0].ZoneConnect[iii] = true;
						system1Zones[iii]=sbc.sbc.zonenames[iii];
					}
					// Zone 5 is flagged only on the second connection object, and its name becomes
					// System B's single-entry list.
					st.zoneconnections[0,1].ZoneConnect[5] = true;
					systemBZones[0]=sbc.sbc.zonenames[5];
					// The first argument is the system slot in `st.ts`, so System 1 is slot 0 with
					// 5 zones and System B is slot 1 with 1 zone, matching the connection indices
					// above.
					st.ts.initializesystem1(0,5,system1Zones,st.systemnames[0,0],sbc.sbc.basicbuildingdata.buildingtype);
					st.ts.initializesystem1(1,1,systemBZones,st.systemnames[0,1],sbc.sbc.basicbuildingdata.buildingtype);

					ap.nplants=1;
					ap.plants[0] = new EnergyPlusLibrary.plantclass();
					ap.plants[0].plantname = "Plant 1";
					ap.plants[0].ptos.SystemConnect[0,0]=true;
					// The single plant serves both systems, so `SystemConnect` entries 0 and 1 are
					// both set.
					ap.plants[0].ptos.SystemConnect[0,1]=true;
				}
			}
			else if (argument ==2)
			{
				// we have six zone, but doing one fan with boilder,chiller,all zones combined
				// no zonesystems
				{
					st.nsystems[0] = 1;
					st.systemnames[0,0] = "System 1";
					st.systemtype[0] = 0;
					st.zoneconnections[0,0] = new EnergyPlusLibrary.SystemtoZoneConnections1();
					// The system covers `nzones`-1 zones. For example, with 6 zones, zones 0 to 4
					// are connected and named, and zone 5 is left off this system.
					string[] system1Zones = new string[sbc.sbc.nzones-1];
					for (int iii = 0; iii < sbc.sbc.nzones-1; iii++)
					{
						st.zoneconnections[0,0].ZoneConnect[iii] = true;
						system1Zones[iii]=sbc.sbc.zonenames[iii];
					}
					st.ts.initializesystem1(0,sbc.sbc.nzones-1,system1Zones,st.systemnames[0,0],sbc.sbc.basicbuildingdata.buildingtype);

					ap.nplants=1;
					ap.plants[0] = new EnergyPlusLibrary.plantclass();
					ap.plants[0].plantname = "Plant 1";
					ap.plants[0].ptos.SystemConnect[0,0]=true;

				}
			}

		}

		/// <summary>
		/// Same layouts as the overload above. Only the `argument` 0 branch forwards
		/// `zonethermostats` to `initializesystem1`; arguments 1, 2 and 3 ignore it.
		/// </summary>
		private void initialize1system(int argument,string[,] zonethermostats)
		{
			if (argument == 0)
			{
				// we have single zone urban
				{
					st.nsystems[0] = 1;
					st.systemnames[0,0] = "System 1";
					st.systemtype[0] = 0;
					st.zoneconnections[0,0] = new EnergyPlusLibrary.SystemtoZoneConnections1();
					for (int iii = 0; iii < sbc.sbc.nzones; iii++)
					{
						st.zoneconnections[0,0].ZoneConnect[iii] = true;
					}
					// The extra `zonethermostats` parameter is the only difference from the
					// single-zone call in the other overload.
					st.ts.initializesystem1(0,sbc.sbc.nzones,sbc.sbc.zonenames,st.systemnames[0,0],sbc.sbc.basicbuildingdata.buildingtype, zonethermostats);
					st.ts.system1[0].setupnomenclatureonly();

					ap.nplants=1;
					ap.plants[0] = new EnergyPlusLibrary.plantclass();
					ap.plants[0].plantname = "Plant 1";
					ap.plants[0].ptos.SystemConnect[0,0]=true;
				}
			}
			else if (argument == 1 ||argument == 3)
			{
				{
					// six zone fans in one system
					// so have 5 zones for one system, remaining zone for other system
					st.nsystems[0] = 2;
					st.systemnames[0,0] = "System 1";
					st.systemnames[0,1] = "System B";
					st.systemtype[0] = 0;
					st.systemtype[1] = 0;
					st.zoneconnections[0,0] = new EnergyPlusLibrary.SystemtoZoneConnections1();
					st.zoneconnections[0,1] = new EnergyPlusLibrary.SystemtoZoneConnections1();
					string[] system1Zones = new string[5];
					string[] systemBZones = new string[1];
					for (int iii = 0; iii < 5; iii++)
					{
						st.zoneconnections[0,0].ZoneConnect[iii] = true;
						system1Zones[iii]=sbc.sbc.zonenames[iii];
					}
					st.zoneconnections[0,1].ZoneConnect[5] = true;
					systemBZones[0]=sbc.sbc.zonenames[5];
					// `zonethermostats` is not passed here, so these two systems are initialized
					// exactly as in the overload without thermostats.
					st.ts.initializesystem1(0,5,system1Zones,st.systemnames[0,0],sbc.sbc.basicbuildingdata.buildingtype);
					st.ts.initializesystem1(1,1,systemBZones,st.systemnames[0,1],sbc.sbc.basicbuildingdata.buildingtype);

					ap.nplants=1;
					ap.plants[0] = new EnergyPlusLibrary.plantclass();
					ap.plants[0].plantname = "Plant 1";
					ap.plants[0].ptos.SystemConnect[0,0]=true;
					ap.plants[0].ptos.SystemConnect[0,1]=true;

				}
			}
			else if (argument ==2)
			{
				// we have six zone, but doing one fan with boilder,chiller,all zones combined
				// no zonesystems
				{
					st.nsystems[0] = 1;
					st.systemnames[0,0] = "System 1";
					st.systemtype[0] = 0;
					st.zoneconnections[0,0] = new EnergyPlusLibrary.SystemtoZoneConnections1();
					string[] system1Zones = new string[sbc.sbc.nzones-1];
					for (int iii = 0; iii < sbc.sbc.nzones-1; iii++)
					{
						st.zoneconnections[0,0].ZoneConnect[iii] = true;
						system1Zones[iii]=sbc.sbc.zonenames[iii];
					}
					// As in the other overload, the last zone is left off the single system.
					st.ts.initializesystem1(0,sbc.sbc.nzones-1,system1Zones,st.systemnames[0,0],sbc.sbc.basicbuildingdata.buildingtype);

					ap.nplants=1;
					ap.plants[0] = new EnergyPlusLibrary.plantclass();
					ap.plants[0].plantname = "Plant 1";
					ap.plants[0].ptos.SystemConnect[0,0]=true;

				}
			}

		}

		/// <summary>
		/// Argument values 0 and 2 build the same two-system layout, with zones 0 to 4 and zones 5
		/// to 9. Values 1 and 3 build the same three-system layout, adding zone 10 as System B. The
		/// first pair needs 10 zone names and the second needs 11.
		/// </summary>
		private void initialize2systems(int argument)
		{
			if (argument == 0)
			{
				{
					// two systems, each system to five zones
					st.nsystems[0] = 2;
					st.systemnames[0,0] = "System 1";
					st.systemnames[0,1] = "System 2";
					st.systemtype[0] = 0;
					st.systemtype[1] = 0;
					string[] system1Zones = new string[5];
					string[] system2Zones = new string[5];
					st.zoneconnections[0,0] = new EnergyPlusLibrary.SystemtoZoneConnections1();
					// The connection flags are set one by one for indices 0 to 4. The name loop
					// below uses the same indices, so the flags and the name list stay in step.
					st.zoneconnections[0,0].ZoneConnect[0] = true;
					st.zoneconnections[0,0].ZoneConnect[1] = true;
					st.zoneconnections[0,0].ZoneConnect[2] = true;
					st.zoneconnections[0,0].ZoneConnect[3] = true;
					st.zoneconnections[0,0].ZoneConnect[4] = true;
					for (int iii = 0; iii < 5; iii++)
					{
						system1Zones[iii]=sbc.sbc.zonenames[iii];
					}

					st.zoneconnections[0,1] = new EnergyPlusLibrary.SystemtoZoneConnections1();
					st.zoneconnections[0,1].ZoneConnect[5] = true;
					st.zoneconnections[0,1].ZoneConnect[6] = true;
					st.zoneconnections[0,1].ZoneConnect[7] = true;
					st.zoneconnections[0,1].ZoneConnect[8] = true;
					st.zoneconnections[0,1].ZoneConnect[9] = true;
					for (int iii = 0; iii < 5; iii++)
					{
						// The offset of 5 takes the second group's names. For example, system2Zones[0]
						// is zone 5 and system2Zones[4] is zone 9, matching the ZoneConnect flags just
						// set.
						system2Zones[iii] = sbc.sbc.zonenames[iii + 5];
					}
					// Slots 0 and 1 in `st.ts` receive five zones each, matching `nsystems` set to
					// 2.
					st.ts.initializesystem1(0,5,system1Zones,st.systemnames[0,0],sbc.sbc.basicbuildingdata.buildingtype);
					st.ts.initializesystem1(1,5,system2Zones,st.systemnames[0,1],sbc.sbc.basicbuildingdata.buildingtype);

					// One plant serves both systems through `SystemConnect[0,0]` and `[0,1]`.
					ap.nplants=1;
					ap.plants[0] = new EnergyPlusLibrary.plantclass();
					ap.plants[0].plantname = "Plant 1";
					ap.plants[0].ptos.SystemConnect[0,0]=true;
					ap.plants[0].ptos.SystemConnect[0,1]=true;
				}
			}
			else if (argument ==1)
			{
				{
					// three systems, one for five interior, one for five perimeter, one for lobby(conference)
					st.nsystems[0] = 3;
					st.systemnames[0,0] = "System 1";
					st.systemnames[0,1] = "System 2";
					st.systemnames[0,2] = "System B";
					st.systemtype[0] = 0;
					st.systemtype[1] = 0;
					st.systemtype[2] = 0;
					string[] system1Zones = new string[5];
					string[] system2Zones = new string[5];
					string[] systemBZones = new string[1];
					st.zoneconnections[0,0] = new EnergyPlusLibrary.SystemtoZoneConnections1();
					st.zoneconnections[0,0].ZoneConnect[0] = true;
					st.zoneconnections[0,0].ZoneConnect[1] = true;
					st.zoneconnections[0,0].ZoneConnect[2] = true;
					st.zoneconnections[0,0].ZoneConnect[3] = true;
					st.zoneconnections[0,0].ZoneConnect[4] = true;
					for (int iii = 0; iii < 5; iii++)
					{
						system1Zones[iii]=sbc.sbc.zonenames[iii];
					}

					st.zoneconnections[0,1] = new EnergyPlusLibrary.SystemtoZoneConnections1();
					st.zoneconnections[0,1].ZoneConnect[5] = true;
					st.zoneconnections[0,1].ZoneConnect[6] = true;
					st.zoneconnections[0,1].ZoneConnect[7] = true;
					st.zoneconnections[0,1].ZoneConnect[8] = true;
					st.zoneconnections[0,1].ZoneConnect[9] = true;
					for (int iii = 0; iii < 5; iii++)
					{
						system2Zones[iii] = sbc.sbc.zonenames[iii + 5];
					}
					// The third connection object flags only zone 10, so `zonenames` must hold at
					// least 11 entries here.
					st.zoneconnections[0,2] = new EnergyPlusLibrary.SystemtoZoneConnections1();
					st.zoneconnections[0,2].ZoneConnect[10] = true;
					systemBZones[0] = sbc.sbc.zonenames[10];
					st.ts.initializesystem1(0,5,system1Zones,st.systemnames[0,0],sbc.sbc.basicbuildingdata.buildingtype);
					st.ts.initializesystem1(1,5,system2Zones,st.systemnames[0,1],sbc.sbc.basicbuildingdata.buildingtype);
					// Slot 2 is initialized with a one-name list, matching the single
					// `ZoneConnect` flag on `zoneconnections[0,2]`.
					st.ts.initializesystem1(2,1,systemBZones,st.systemnames[0,2],sbc.sbc.basicbuildingdata.buildingtype);

					// The single plant is linked to all three systems, so `SystemConnect` entries
					// 0, 1 and 2 are each set to true.
					ap.nplants=1;
					ap.plants[0] = new EnergyPlusLibrary.plantclass();
					ap.plants[0].plantname = "Plant 1";
					ap.plants[0].ptos.SystemConnect[0,0]=true;
					ap.plants[0].ptos.SystemConnect[0,1]=true;
					ap.plants[0].ptos.SystemConnect[0,2]=true;
				}
			}
			else if (argument ==2)
			{
				{
					// two systems, each system to five zones
					st.nsystems[0] = 2;
					st.systemnames[0,0] = "System 1";
					st.systemnames[0,1] = "System 2";
					st.systemtype[0] = 0;
					st.systemtype[1] = 0;
					string[] system1Zones = new string[5];
					string[] system2Zones = new string[5];
					st.zoneconnections[0,0] = new EnergyPlusLibrary.SystemtoZoneConnections1();
					st.zoneconnections[0,0].ZoneConnect[0] = true;
					st.zoneconnections[0,0].ZoneConnect[1] = true;
					st.zoneconnections[0,0].ZoneConnect[2] = true;
					st.zoneconnections[0,0].ZoneConnect[3] = true;
					st.zoneconnections[0,0].ZoneConnect[4] = true;
					for (int iii = 0; iii < 5; iii++)
					{
						system1Zones[iii]=sbc.sbc.zonenames[iii];
					}

					st.zoneconnections[0,1] = new EnergyPlusLibrary.SystemtoZoneConnections1();
					st.zoneconnections[0,1].ZoneConnect[5] = true;
					st.zoneconnections[0,1].ZoneConnect[6] = true;
					st.zoneconnections[0,1].ZoneConnect[7] = true;
					st.zoneconnections[0,1].ZoneConnect[8] = true;
					st.zoneconnections[0,1].ZoneConnect[9] = true;
					for (int iii = 0; iii < 5; iii++)
					{
						system2Zones[iii] = sbc.sbc.zonenames[iii + 5];
					}
					st.ts.initializesystem1(0,5,system1Zones,st.systemnames[0,0],sbc.sbc.basicbuildingdata.buildingtype);
					st.ts.initializesystem1(1,5,system2Zones,st.systemnames[0,1],sbc.sbc.basicbuildingdata.buildingtype);

					ap.nplants=1;
					ap.plants[0] = new EnergyPlusLibrary.plantclass();
					ap.plants[0].plantname = "Plant 1";
					ap.plants[0].ptos.SystemConnect[0,0]=true;
					ap.plants[0].ptos.SystemConnect[0,1]=true;
				}
			}
			else if (argument ==3)
			{
				{
					// three systems, one for five interior, one for five perimeter, one for lobby(conference)
					st.nsystems[0] = 3;
					st.systemnames[0,0] = "System 1";
					st.systemnames[0,1] = "System 2";
					st.systemnames[0,2] = "System B";
					st.systemtype[0] = 0;
					st.systemtype[1] = 0;
					st.systemtype[2] = 0;
					string[] system1Zones = new string[5];
					string[] system2Zones = new string[5];
					string[] systemBZones = new string[1];
					st.zoneconnections[0,0] = new EnergyPlusLibrary.SystemtoZoneConnections1();
					st.zoneconnections[0,0].ZoneConnect[0] = true;
					st.zoneconnections[0,0].ZoneConnect[1] = true;
					st.zoneconnections[0,0].ZoneConnect[2] = true;
					st.zoneconnections[0,0].ZoneConnect[3] = true;
					st.zoneconnections[0,0].ZoneConnect[4] = true;
					for (int iii = 0; iii < 5; iii++)
					{
						system1Zones[iii]=sbc.sbc.zonenames[iii];
					}

					st.zoneconnections[0,1] = new EnergyPlusLibrary.SystemtoZoneConnections1();
					st.zoneconnections[0,1].ZoneConnect[5] = true;
					st.zoneconnections[0,1].ZoneConnect[6] = true;
					st.zoneconnections[0,1].ZoneConnect[7] = true;
					st.zoneconnections[0,1].ZoneConnect[8] = true;
					st.zoneconnections[0,1].ZoneConnect[9] = true;
					for (int iii = 0; iii < 5; iii++)
					{
						system2Zones[iii] = sbc.sbc.zonenames[iii + 5];
					}
					st.zoneconnections[0,2] = new EnergyPlusLibrary.SystemtoZoneConnections1();
					st.zoneconnections[0,2].ZoneConnect[10] = true;
					systemBZones[0] = sbc.sbc.zonenames[10];
					st.ts.initializesystem1(0,5,system1Zones,st.systemnames[0,0],sbc.sbc.basicbuildingdata.buildingtype);
					st.ts.initializesystem1(1,5,system2Zones,st.systemnames[0,1],sbc.sbc.basicbuildingdata.buildingtype);
					// System B is initialized last as slot 2, after the two five-zone systems in
					// slots 0 and 1.
					st.ts.initializesystem1(2,1,systemBZones,st.systemnames[0,2],sbc.sbc.basicbuildingdata.buildingtype);

					ap.nplants=1;
					ap.plants[0] = new EnergyPlusLibrary.plantclass();
					ap.plants[0].plantname = "Plant 1";
					ap.plants[0].ptos.SystemConnect[0,0]=true;
					ap.plants[0].ptos.SystemConnect[0,1]=true;
					// All three systems are connected to plant 0, matching the three slots
					// initialized above.
					ap.plants[0].ptos.SystemConnect[0,2]=true;
				}
			}


		}

	}
}
