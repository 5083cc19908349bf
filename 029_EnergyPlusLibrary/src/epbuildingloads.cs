/*
 * Keeps the internal loads of up to 30 zones, each indexed by the zone's position in zonenames,
 * and moves them between an EnergyPlus input stream and those arrays. readin spots an object
 * keyword on a line, lets that object's own readin consume the fields that follow, and stores the
 * object under every zone whose name matches. Refrigeration case lists and racks join the zone
 * that holds the cases they name. writeout walks all zones and load kinds in a fixed order, and
 * clearloads empties the first nzones zones so they can be filled again.
 */
using System;
using System.IO;

namespace EnergyPlusLibrary
{
public class EPbuildingloads
{

    /*
	 * This class contains the loads going into the zones in the 
	 * system.  Up to 10 loads of each type can be accommodated in a zone
	 */

	public EPpeople[,] Peopleloads = new EPpeople[30, 10];
	/// <summary>
	/// The first index is the zone's position in zonenames and the second is the load's order of
	/// arrival in that zone; the matching n-count array says how many slots are filled.
	/// </summary>
	public EPlights[,] Lightloads = new EPlights[30, 10];
	public EPGeneralLoad[,] Electricloads = new EPGeneralLoad[30, 10];
	public EPGeneralLoad[,] GasEquiploads = new EPGeneralLoad[30, 10];
	public EPGeneralLoad[,] HotWaterloads = new EPGeneralLoad[30, 10];
	public EPGeneralLoad[,] Steamloads = new EPGeneralLoad[30, 10];
	public EPGeneralLoad[,] Otherloads = new EPGeneralLoad[30, 10];
	public EPbaseboard[,] Baseboardloads = new EPbaseboard[30, 10];
	public EPInternalMass[] internalmasses = new EPInternalMass[30];
	public refrigerationcases[] zonerefrigerationcases = new refrigerationcases[30];

	/// <summary>
	/// The counts also act as write positions: readin stores at slot n and writeout visits only the
	/// first n slots. An eleventh load of one kind for one zone therefore throws
	/// IndexOutOfRangeException.
	/// </summary>
	public int[] npeopleloads = new int[30];
	public int[] nlightloads = new int[30];
	public int[] nelectricloads = new int[30];
	public int[] ngasequiploads = new int[30];
	public int[] nhotwaterloads = new int[30];
	public int[] nsteamloads = new int[30];
	public int[] notherloads = new int[30];
	public int[] nbaseboardloads = new int[30];
	public int[] ninternalmasses = new int[30];
	public int[] nrefrigerationcases = new int[30];

	public void writeout(StreamWriter sw, double version)
	{
		// All 30 zones are visited whatever nzones was, and zones with zero counts write nothing.
		for (int k = 0; k < 30; k++)
		{
			for (int m = 0; m < npeopleloads[k]; m++)
			{
				if (Peopleloads[k, m] != null)
				{
					Peopleloads[k, m].writeout(sw);
					sw.WriteLine();
				}
			}
			for (int m = 0; m < nlightloads[k]; m++)
			{
				if (Lightloads[k, m] != null)
				{
					Lightloads[k, m].writeout(sw);
					sw.WriteLine();
				}
			}
			for (int m = 0; m < nelectricloads[k]; m++)
			{
				if (Electricloads[k, m] != null)
				{
					Electricloads[k, m].writeout(sw, version);
					sw.WriteLine();
				}
			}
			for (int m = 0; m < ngasequiploads[k]; m++)
			{
				if (GasEquiploads[k, m] != null)
				{
					// Gas equipment uses the versioned writer only for 7.0, while electric, hot
					// water, steam and other loads always receive the version.
					if (version == 7.0)
					{
						GasEquiploads[k, m].writeout(sw, version);
						sw.WriteLine();
					}
					else
					{
						GasEquiploads[k, m].writeout(sw);
						sw.WriteLine();
					}
				}
			}
			for (int m = 0; m < nhotwaterloads[k]; m++)
			{
				if (HotWaterloads[k, m] != null)
				{
					HotWaterloads[k, m].writeout(sw, version);
					sw.WriteLine();
				}
			}
			for (int m = 0; m < nsteamloads[k]; m++)
			{
				if (Steamloads[k, m] != null)
				{
					Steamloads[k, m].writeout(sw, version);
					sw.WriteLine();
				}
			}
			for (int m = 0; m < notherloads[k]; m++)
			{
				if (Otherloads[k, m] != null)
				{
					Otherloads[k, m].writeout(sw, version);
					sw.WriteLine();
				}
			}
			for (int m = 0; m < nbaseboardloads[k]; m++)
			{
				if (Baseboardloads[k, m] != null)
				{
					Baseboardloads[k, m].writeout(sw);
					sw.WriteLine();
				}
			}
			// readin sets this count to at most 1, so the single mass of a zone is written once.
			for (int m = 0; m < ninternalmasses[k]; m++)
			{
				if (internalmasses[k] != null)
				{
					internalmasses[k].writeout(sw);
					sw.WriteLine();
				}
			}
			// nrefrigerationcases is set to 1 however many cases a zone has, so the zone's whole
			// refrigerationcases group is written once.
			for (int m = 0; m < nrefrigerationcases[k]; m++)
			{
				if (zonerefrigerationcases[k] != null)
				{
					zonerefrigerationcases[k].writeout(sw, version);
					sw.WriteLine();
				}
			}
		}
	}

	/// <summary>
	/// Only zones below nzones are reset, and each inner loop is bounded by the current count, so
	/// slots beyond a count are left as they are.
	/// </summary>
	public void clearloads(int nzones)
	{
		for (int k = 0; k < nzones; k++)
		{
			for (int m = 0; m < npeopleloads[k]; m++)
			{
				Peopleloads[k, m] = null;
			}
			for (int m = 0; m < nlightloads[k]; m++)
			{
				Lightloads[k, m] = null;
			}
			for (int m = 0; m < nelectricloads[k]; m++)
			{
				Electricloads[k, m] = null;
			}
			for (int m = 0; m < ngasequiploads[k]; m++)
			{
				GasEquiploads[k, m] = null;
			}
			for (int m = 0; m < nhotwaterloads[k]; m++)
			{
				HotWaterloads[k, m] = null;
			}
			for (int m = 0; m < nsteamloads[k]; m++)
			{
				Steamloads[k, m] = null;
			}
			for (int m = 0; m < notherloads[k]; m++)
			{
				Otherloads[k, m] = null;
			}
			for (int m = 0; m < nbaseboardloads[k]; m++)
			{
				Baseboardloads[k, m] = null;
			}
			for (int m = 0; m < ninternalmasses[k]; m++)
			{
				internalmasses[k] = null;
			}
			zonerefrigerationcases[k] = null;
			npeopleloads[k] = 0;
			nlightloads[k] = 0;
			nelectricloads[k] = 0;
			ngasequiploads[k] = 0;
			nhotwaterloads[k] = 0;
			nsteamloads[k] = 0;
			notherloads[k] = 0;
			nbaseboardloads[k] = 0;
			ninternalmasses[k] = 0;
			nrefrigerationcases[k] = 0;
		}
	}

	/// <summary>
	/// Zone matching uses exact string equality, and a load that names no listed zone is read and
	/// then discarded.
	/// </summary>
	public void readin(StreamReader sr, string[] zonenames, int nzones, double version)
	{

		EPpeople pe = null;
		EPlights li = null;
		EPGeneralLoad el = null;
		EPGeneralLoad gas = null;
		EPGeneralLoad hw = null;
		EPGeneralLoad st = null;
		EPGeneralLoad other = null;
		EPbaseboard c = null;
		EPInternalMass intmass = null;

		refrigerationcase rcase = null;
		refrigerationcaselist cl = null;
		refrigerationcompressorrack rack = null;


		// These local counters restart at zero on each call, so reading into zones that already
		// hold cases writes again from slot 0.
		int[] caseindex = new int[30];
		int[] rackindex = new int[30];

		string dataline;
		while ((dataline = sr.ReadLine()) != null)
		{
			// Comment and empty lines are skipped; a line made only of commas and semicolons would
			// leave items empty and make items[0] throw.
			if (!dataline.StartsWith("!") && dataline != "")
			{
				string dataline2 = dataline;

				string[] items = dataline2.Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries);

				// Only the keyword line is parsed here: for example, "  People," yields the type
				// People, and the object's fields on the lines after it are left for pe.readin.
				string type = items[0].Trim();

				if (type == "Lights")
				{
					li = new EPlights();
				}
				if (type == "People")
				{
					pe = new EPpeople();
				}
				if (type == "ElectricEquipment")
				{
					el = new EPGeneralLoad();
				}
				if (type == "GasEquipment")
				{
					gas = new EPGeneralLoad();
				}
				if (type == "HotWaterEquipment")
				{
					hw = new EPGeneralLoad();
				}
				if (type == "SteamEquipment")
				{
					st = new EPGeneralLoad();
				}
				if (type == "OtherEquipment")
				{
					other = new EPGeneralLoad();
				}
				if (type == "ZoneBaseboard:OutdoorTemperatureControlled")
				{
					c = new EPbaseboard();
				}
				if (type == "InternalMass")
				{
					intmass = new EPInternalMass();
				}

				if (type == "Refrigeration:Case")
				{
					rcase = new refrigerationcase();
				}
				if (type == "Refrigeration:CaseList")
				{
					cl = new refrigerationcaselist();
				}
				if (type == "Refrigeration:CompressorRack")
				{
					rack = new refrigerationcompressorrack();
				}

				if (pe != null)
				{
					pe.readin(sr, version);
					for (int l = 0; l < nzones; l++)
					{
						if (pe.Zonename == zonenames[l])
						{
							Peopleloads[l, npeopleloads[l]] = pe;
							npeopleloads[l]++;

						}
					}
					pe = null;
				}
				else if (li != null)
				{
					li.readin(sr);
					for (int l = 0; l < nzones; l++)
					{
						if (li.Zonename == zonenames[l])
						{
							Lightloads[l, nlightloads[l]] = li;
							nlightloads[l]++;

						}
					}
					li = null;
				}
				else if (el != null)
				{
					el.readin(sr);
					// loadtype tags the shared EPGeneralLoad class with its kind: 0 is electric, 1
					// gas, 2 hot water, 3 steam and 4 other.
					el.loadtype = 0;
					for (int l = 0; l < nzones; l++)
					{
						if (el.Zonename == zonenames[l])
						{
							Electricloads[l, nelectricloads[l]] = el;
							nelectricloads[l]++;

						}
					}
					el = null;
				}
				else if (gas != null)
				{
					gas.readin(sr);
					gas.loadtype = 1;
					for (int l = 0; l < nzones; l++)
					{
						if (gas.Zonename == zonenames[l])
						{
							GasEquiploads[l, ngasequiploads[l]] = gas;
							ngasequiploads[l]++;


						}
					}
					gas = null;
				}
				else if (hw != null)
				{
					hw.readin(sr);
					hw.loadtype = 2;
					for (int l = 0; l < nzones; l++)
					{
						if (hw.Zonename == zonenames[l])
						{
							HotWaterloads[l, nhotwaterloads[l]] = hw;
							nhotwaterloads[l]++;


						}
					}
					hw = null;
				}
				else if (st != null)
				{
					st.readin(sr);
					st.loadtype = 3;
					for (int l = 0; l < nzones; l++)
					{
						if (st.Zonename == zonenames[l])
						{
							Steamloads[l, nsteamloads[l]] = st;
							nsteamloads[l]++;


						}
					}
					st = null;
				}
				else if (other != null)
				{
					other.readin(sr);
					other.loadtype = 4;
					for (int l = 0; l < nzones; l++)
					{
						if (other.Zonename == zonenames[l])
						{
							Otherloads[l, notherloads[l]] = other;
							notherloads[l]++;


						}
					}
					other = null;
				}
				else if (c != null)
				{
					c.readin(sr);
					for (int l = 0; l < nzones; l++)
					{
						if (c.Zonename == zonenames[l])
						{
							Baseboardloads[l, nbaseboardloads[l]] = c;
							nbaseboardloads[l]++;

						}
					}
					c = null;
				}
				else if (intmass != null)
				{
					intmass.readin(sr);
					for (int l = 0; l < nzones; l++)
					{
						if (intmass.ZoneName == zonenames[l])
						{
							// A second internal mass for the same zone replaces the first, and the
							// count stays at 1.
							internalmasses[l] = intmass;
							ninternalmasses[l] = 1;

						}
					}
					intmass = null;
				}
				else if (rcase != null)
				{
					//refcase
					rcase.readin(sr, version);
					for (int l = 0; l < nzones; l++)
					{
						// Each case goes into the next slot of its zone's group, which is created
						// on first use; nrefrigerationcases only marks that the zone has a group.
						if (rcase.zonename == zonenames[l])
						{
							if (zonerefrigerationcases[l] == null)
							{
								zonerefrigerationcases[l] = new refrigerationcases();
							}
							zonerefrigerationcases[l].cases[caseindex[l]] = rcase;
							caseindex[l]++;
							nrefrigerationcases[l] = 1;
						}

					}
					rcase = null;
				}
				else if (cl != null)
				{
					//caselist
					cl.readin(sr);
					bool added = false;
					// A case list is matched by its first case name only and attaches to the first
					// zone that holds that case. A name containing LowTempCaseList or LT_Caselist
					// goes to the low-temperature slot, MedTempCaseList or MT_Caselist goes to the
					// medium one, and any other name is matched but stored nowhere.
					for (int l = 0; l < nzones && !added; l++)
					{
						for (int j = 0; j < caseindex[l] && !added; j++)
						{
							// Cases must appear earlier in the stream, because a list that comes
							// before its cases finds no match and is dropped.
							if (cl.casenames[0] == zonerefrigerationcases[l].cases[j].casename)
							{
								added = true;
								if (cl.caselistname.Contains("LowTempCaseList") || cl.caselistname.Contains("LT_Caselist"))
								{
									zonerefrigerationcases[l].lowtempcaselist = cl;
								}
								else if (cl.caselistname.Contains("MedTempCaseList") || cl.caselistname.Contains("MT_Caselist"))
								{
									zonerefrigerationcases[l].medtempcaselist = cl;
								}
							}

						}
					}
					cl = null;
				}
				else if (rack != null)
				{
					//compressorrack
					rack.readin(sr, version);
					bool added = false;
					// A rack attaches to the first zone where its refrigerationcasename equals a
					// case name or a case-list name. Later zones are then skipped, but within that
					// zone every case and both lists are still checked, so each match takes a
					// further rack slot.
					for (int l = 0; l < nzones; l++)
					{
						if (!added)
						{
							for (int j = 0; j < caseindex[l]; j++)
							{
								if (rack.refrigerationcasename == zonerefrigerationcases[l].cases[j].casename)
								{
									added = true;
									zonerefrigerationcases[l].racks[rackindex[l]] = rack;
									rackindex[l]++;
								}
							}
							// This null check covers zones with no cases, where the case loop
							// above does not run.
							if (zonerefrigerationcases[l] != null)
							{
								if ((zonerefrigerationcases[l].lowtempcaselist != null && rack.refrigerationcasename == zonerefrigerationcases[l].lowtempcaselist.caselistname) || (zonerefrigerationcases[l].medtempcaselist != null && rack.refrigerationcasename == zonerefrigerationcases[l].medtempcaselist.caselistname))
								{
									zonerefrigerationcases[l].racks[rackindex[l]] = rack;
									added = true;
									rackindex[l]++;
								}
							}
						}
					}
					rack = null;
				}
			}
		}

		}
}
}
