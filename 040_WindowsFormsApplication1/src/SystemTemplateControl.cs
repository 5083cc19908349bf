/*
 * Runs the dialog wizards that fill in templated building systems. Each importsystem overload
 * copies an incoming system template into new objects and loads a sequence data object from the
 * copy. It then either walks the user through a whole chain of modal dialogs or shows the single
 * dialog picked by an item index. The chains are pairs of mutually recursive methods: a forward
 * one advances a step index while dialogs report forward, and a back one re-shows earlier dialogs
 * until one goes forward again. Each callNN helper shows one form with the current values and the
 * settings stored by setsystemtype, and returns the form's forward flag. After the dialogs,
 * per-zone records are rebuilt by name to follow the attached zone list, so setsystemtype must run
 * before any import.
 */
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
	/// <summary>
	/// Each importsystem call builds its own copies and sequence data, so the only fields written
	/// by this class are those set in setsystemtype; one instance can serve repeated imports once
	/// those settings are in place.
	/// </summary>
	class SystemTemplateControl
	{
		private int templatesystemtype;
		/// <summary>
		/// Count of project zones held in zonenames. callassignzones loops over exactly this many
		/// names and sizes its per-zone scratch arrays with it.
		/// </summary>
		private int nzones;
		/// <summary>
		/// Passed unchanged to the boiler dialog (Form85) and the chiller dialog (Form89).
		/// </summary>
		private double tempcap;
		/// <summary>
		/// Passed unchanged to both outdoor air controller dialogs, Form76 and Form83, together
		/// with the fan's operating schedule.
		/// </summary>
		private int btype;
		/// <summary>
		/// Flag handed to nearly every dialog's SetData; it is written only in setsystemtype.
		/// </summary>
		private bool si;
		/// <summary>
		/// Handed to most sizing dialogs, including Form72 for baseboards; like si it is written
		/// only in setsystemtype.
		/// </summary>
		private bool autosize;
		private EnergyPlusLibrary.TemplateSystem ts = new EnergyPlusLibrary.TemplateSystem();
		/// <summary>
		/// Project zone names, 100 slots of which the first nzones are filled by setsystemtype.
		/// callassignzones matches attached names against these by exact string equality and packs
		/// the attached list in this order.
		/// </summary>
		private string[] zonenames = new string[100];
		
		/// <summary>
		/// Stores the settings the dialogs read and copies the first innzones project zone names.
		/// It must be called before any importsystem overload. innzones above 100 would run past
		/// zonenames, and inzonenames must hold at least innzones entries.
		/// </summary>
		public void  setsystemtype(int input, bool insi, int innzones, string[] inzonenames, bool inautosize, double intempcap, int inbtype)
		{
			templatesystemtype = input;
			si = insi;
			nzones = innzones;
			autosize = inautosize;
			btype = inbtype;
			// Names are copied element by element into this class's own array, so later
			// reassignment of slots in the caller's array does not reach the zone assignment
			// dialogs.
			for (int i = 0; i < nzones; i++)
			{
				zonenames[i] = inzonenames[i];
			}
			tempcap = intempcap;
		}
		
		/// <summary>
		/// Returns a new packaged unitary system built from insystems. With fulltoggle set, a whole
		/// chain runs: the short fan, cooling, heating and outdoor air chain when insimple is set,
		/// otherwise the full chain that starts with zone assignment. Without fulltoggle, only the
		/// dialog numbered item in the chosen chain is shown. The dialogs edit s1data, which is
		/// applied to the result at the end.
		/// </summary>
		public EnergyPlusLibrary.TemplateDXpackaged importsystem(EnergyPlusLibrary.TemplateDXpackaged insystems, bool fulltoggle, int item, bool insimple)
		{
			bool simple = insimple;
			EnergyPlusLibrary.Equatetemplateclass EQ = new EnergyPlusLibrary.Equatetemplateclass();
			EnergyPlusLibrary.TemplateDXpackaged fullystorable = new EnergyPlusLibrary.TemplateDXpackaged();
			fullystorable = new EnergyPlusLibrary.TemplateDXpackaged();
			fullystorable.systemunitary = new EnergyPlusLibrary.EPTemplateSystemUnitary();
			fullystorable.templatethermostat = new EnergyPlusLibrary.EPTemplateThermostat();
			fullystorable.systemname = insystems.systemname;
			// The unitary and thermostat parts are taken from what the Equatetemplateclass methods
			// return for the incoming parts, not by assigning the incoming references.
			fullystorable.systemunitary = EQ.equatesystemunitary(insystems.systemunitary);
			fullystorable.templatethermostat = EQ.equatethermostat(insystems.templatethermostat);
			fullystorable.nattachedzones = insystems.nattachedzones;
			// Only the first nattachedzones zone records and names are copied. Each record's
			// zonename is forced to the matching attached name so the name-based merge after the
			// dialogs can find it.
			for (int i = 0; i < fullystorable.nattachedzones; i++)
			{
				fullystorable.zoneunitary[i] = new EnergyPlusLibrary.EPTemplateZoneUnitary();
				fullystorable.zoneunitary[i] = EQ.equatezoneunitary(insystems.zoneunitary[i]);
				fullystorable.attachedzonenames[i] = insystems.attachedzonenames[i];
				fullystorable.zoneunitary[i].zonename = fullystorable.attachedzonenames[i];
			}
			EnergyPlusLibrary.sequence1data s1data;
			s1data = new EnergyPlusLibrary.sequence1data();
			// s1data is loaded from the copy, so every dialog starts from the copied values rather
			// than from insystems.
			s1data.setupsequence1data(fullystorable);
			// fulltoggle runs a whole chain; otherwise only the single dialog numbered item is
			// shown.
			if (fulltoggle)
			{			
				if (simple)
				{
					// The short chain has no zone step, so nattachedzones keeps the value copied
					// from insystems.
					sequence1s(0, s1data, fullystorable.systemname);
				}
				else
				{
					// The full chain can change the attached zones. The zone step fills
					// attachedzonenames in place, but the new count comes back only through
					// s1data.nzones, which is why the next line copies it.
					sequence1(0, s1data, fullystorable.attachedzonenames, fullystorable.nattachedzones, fullystorable.systemname);
					fullystorable.nattachedzones = s1data.nzones;
				}
			}
			else
			{
				// In single-dialog mode the item numbers match the step numbers of the chain
				// insimple selects: 0 to 3 for the short chain, 0 to 8 for the full one. Any other
				// item shows nothing, but the zone merge below still runs.
				if (simple)
				{
					if (item == 0)
					{
						// Item 0 of the short chain edits only the fan's position.
						call112(ref s1data.fan);
					}
					else if (item == 1)
					{
						call113(ref s1data.coil);
					}
					else if (item == 2)
					{
						// The window text passed here is the title Form118 shows; the heat pump
						// chain passes a different one for the same form.
						call118(ref s1data.hcoil, "Heating Coil");
					}
					else if (item == 3)
					{
						// The final false is the vav flag of call115, marking this as a unitary
						// outdoor air system.
						call115(ref s1data.econ, ref s1data.heatrecov, false);
					}
				}

				else
				{
					if (item == 0)
					{
						// The count and names are passed by ref straight from the result, so the
						// zone dialog updates them in place and no copy-back from s1data.nzones is
						// needed on this path.
						callassignzones(ref s1data, ref fullystorable.nattachedzones, ref fullystorable.attachedzonenames, fullystorable.systemname);
					}
					else if (item == 1)
					{
						call70(ref s1data.thermostat);
					}
					else if (item == 2)
					{
						// Supply flows are labeled with the attached names and sized by
						// s1data.nzones, the count after the last zone assignment.
						call107(ref s1data.zonesupplyflowrate, fullystorable.attachedzonenames, s1data.nzones);
					}
					else if (item == 3)
					{
						// The false vav flag matches the full unitary chain's outdoor air minimum
						// step.
						call71(ref s1data.oams, s1data.nzones, false);
					}
					else if (item == 4)
					{
						call72(ref s1data.baseboards, s1data.nzones);
					}
					else if (item == 5)
					{
						// Packaged unitary fan; this Form73 dialog is used only by the packaged
						// chain and this item.
						call73(ref s1data.fan, false);
					}
					else if (item == 6)
					{
						// The cooling coil dialog receives the fan and thermostat currently held
						// in s1data, whatever earlier items or imports left there.
						call74(ref s1data.coil, s1data.fan, s1data.thermostat);
					}
					else if (item == 7)
					{
						// The heating coil dialog also edits hgreheat; both records come back by
						// ref.
						call75(ref s1data.hcoil, false, ref s1data.hgreheat);
					}
					else if (item == 8)
					{
						// The outdoor air dialog is given the fan's operating schedule as it
						// stands in s1data.
						call76(ref s1data.econ, ref s1data.heatrecov, s1data.fan.opmodeschedule);
					}
				}

			}
			// Zone merge: the zone list may have changed, so records are regathered by name. All
			// 100 slots are scanned, and the non-null records are packed to the front of
			// zoneunitarycopystorage and cleared from the result.
			EnergyPlusLibrary.EPTemplateZoneUnitary[] zoneunitarycopystorage;
			zoneunitarycopystorage = new EnergyPlusLibrary.EPTemplateZoneUnitary[100];
			int no;
			no = 0;
			for (int i = 0; i < 100; i++)
			{
				if (fullystorable.zoneunitary[i] != null)
				{
					zoneunitarycopystorage[no] = fullystorable.zoneunitary[i];
					no++;
					fullystorable.zoneunitary[i] = null;
				}
			}
			// Each attached zone gets a fresh record named after it, replaced by a copy of any
			// gathered record with the same name. Zones that stayed keep their settings, new zones
			// keep defaults and detached zones are dropped. Example: attached A, B, C, then the
			// user picks A, C, D: A and C are copied from before and D is new.
			for (int i = 0; i < fullystorable.nattachedzones; i++)
			{
				fullystorable.zoneunitary[i] = new EnergyPlusLibrary.EPTemplateZoneUnitary();
				fullystorable.zoneunitary[i].zonename = fullystorable.attachedzonenames[i];
				// The inner loop does not stop at the first match, so if two gathered records
				// share a name, the later one wins.
				for (int j = 0; j < 100; j++)
				{
					if (zoneunitarycopystorage[j] != null)
					{
						if (zoneunitarycopystorage[j].zonename == fullystorable.zoneunitary[i].zonename)
						{
							fullystorable.zoneunitary[i] = EQ.equatezoneunitary(zoneunitarycopystorage[j]);
						}
					}
				}
			}
			// The flag becomes true when the unitary control zone is found among the attached
			// names.
			bool notfound;
			notfound = false;
			for (int i = 0; i < fullystorable.nattachedzones; i++)
			{
				if (fullystorable.systemunitary.controlzone == fullystorable.attachedzonenames[i])
				{
					notfound = true;
				}
			}
			// When the control zone has been detached, the last attached zone takes its place and
			// also becomes the dehumidification control zone. With zero attached zones the control
			// zone is left as it was.
			if (!notfound && fullystorable.nattachedzones > 0)
			{
				fullystorable.systemunitary.controlzone = fullystorable.attachedzonenames[fullystorable.nattachedzones - 1];
				fullystorable.systemunitary.dehumidificationcontrolzone = fullystorable.systemunitary.controlzone;
			}
			
			// The dialog results held in s1data are applied to the result only here, after the
			// zone records have been rebuilt.
			fullystorable.setsequence1data(s1data);
			return fullystorable;
		}
		
		/// <summary>
		/// Same flow as the packaged unitary overload, for an air-to-air heat pump system using
		/// sequence2data. In single-dialog mode insimple is not consulted: item always indexes the
		/// ten steps of the full heat pump chain.
		/// </summary>
		public EnergyPlusLibrary.TemplateDXheatpump importsystem(EnergyPlusLibrary.TemplateDXheatpump insystems, bool fulltoggle, int item, bool insimple)
		{
			bool simple = insimple;
			
			EnergyPlusLibrary.Equatetemplateclass EQ = new EnergyPlusLibrary.Equatetemplateclass();
			EnergyPlusLibrary.TemplateDXheatpump fullystorable = new EnergyPlusLibrary.TemplateDXheatpump();
			fullystorable = new EnergyPlusLibrary.TemplateDXheatpump();
			fullystorable.heatpumpunitary = new EnergyPlusLibrary.EPTemplateSystemUnitaryHeatPumpAirToAir();
			fullystorable.templatethermostat = new EnergyPlusLibrary.EPTemplateThermostat();
			fullystorable.systemname = insystems.systemname;
			fullystorable.heatpumpunitary = EQ.equatesystemunitaryheatpump(insystems.heatpumpunitary);
			fullystorable.templatethermostat = EQ.equatethermostat(insystems.templatethermostat);
			fullystorable.nattachedzones = insystems.nattachedzones;
			// As in the packaged overload, zone names are forced onto the copied records so the
			// merge after the dialogs can match them.
			for (int i = 0; i < fullystorable.nattachedzones; i++)
			{
				fullystorable.zoneunitary[i] = new EnergyPlusLibrary.EPTemplateZoneUnitary();
				fullystorable.zoneunitary[i] = EQ.equatezoneunitary(insystems.zoneunitary[i]);
				fullystorable.attachedzonenames[i] = insystems.attachedzonenames[i];
				fullystorable.zoneunitary[i].zonename = fullystorable.attachedzonenames[i];
			}
			EnergyPlusLibrary.sequence2data s2data;
			s2data = new EnergyPlusLibrary.sequence2data();
			// s2data is loaded from the copy, so the dialogs open on the copied heat pump values.
			s2data.setupsequence2data(fullystorable);
			if (fulltoggle)
			{
				if (simple)
				{
					// Short chain: fan position, cooling coil, supplemental heat and outdoor air;
					// it leaves the zone count untouched.
					sequence2s(0, s2data, fullystorable.systemname);
				}
				else
				{
					// The full chain starts with zone assignment, so the count is read back from
					// s2data.nzones on the next line.
					sequence2(0, s2data, fullystorable.attachedzonenames, fullystorable.nattachedzones, fullystorable.systemname);
					fullystorable.nattachedzones = s2data.nzones;
				}
			}
			else
			{
				
				// Items follow sequence2: zones, thermostat, supply flows, outdoor air minimum,
				// baseboards, fan, cooling coil, heat pump coil, supplemental heat and outdoor air
				// controller. An item outside 0 to 9 shows nothing.
				if (item == 0)
				{
					callassignzones(ref s2data, ref fullystorable.nattachedzones, ref fullystorable.attachedzonenames, fullystorable.systemname);
				}
				else if (item == 1)
				{
					call70(ref s2data.thermostat);
				}
				else if (item == 2)
				{
					call107(ref s2data.zonesupplyflowrate, fullystorable.attachedzonenames, s2data.nzones);
				}
				else if (item == 3)
				{
					call71(ref s2data.oams, s2data.nzones, false);
				}
				else if (item == 4)
				{
					call72(ref s2data.baseboards, s2data.nzones);
				}
				else if (item == 5)
				{
					// call110 is chosen here by the type of s2data.fan; this overload reads the
					// result back with GetData.
					call110(ref s2data.fan, false);
				}
				else if (item == 6)
				{
					call74(ref s2data.coil, s2data.fan, s2data.thermostat);
				}
				else if (item == 7)
				{
					// The heat pump heating and cooling coil step, which the packaged chain does
					// not have.
					call78(ref s2data.heatpump);
				}
				else if (item == 8)
				{
					// Supplemental heat uses the Form75 overload without reheat data, so no reheat
					// record is read back for heat pumps.
					call75noreheat(ref s2data.hcoil, true);
				}
				else if (item == 9)
				{
					// As in the packaged overload, the outdoor air dialog gets the fan's operating
					// schedule.
					call76(ref s2data.econ, ref s2data.heatrecov, s2data.fan.opmodeschedule);
				}
				
			}
			// Same name-based zone merge as the packaged overload: gather non-null records, clear
			// all 100 slots, rebuild in attached order.
			EnergyPlusLibrary.EPTemplateZoneUnitary[] zoneunitarycopystorage;
			zoneunitarycopystorage = new EnergyPlusLibrary.EPTemplateZoneUnitary[100];
			int no;
			no = 0;
			for (int i = 0; i < 100; i++)
			{
				if (fullystorable.zoneunitary[i] != null)
				{
					zoneunitarycopystorage[no] = fullystorable.zoneunitary[i];
					no++;
					fullystorable.zoneunitary[i] = null;
				}
			}
			// Attached zones without a stored record keep the fresh default record named after
			// them.
			for (int i = 0; i < fullystorable.nattachedzones; i++)
			{
				fullystorable.zoneunitary[i] = new EnergyPlusLibrary.EPTemplateZoneUnitary();
				fullystorable.zoneunitary[i].zonename = fullystorable.attachedzonenames[i];
				for (int j = 0; j < 100; j++)
				{
					if (zoneunitarycopystorage[j] != null)
					{
						if (zoneunitarycopystorage[j].zonename == fullystorable.zoneunitary[i].zonename)
						{
							fullystorable.zoneunitary[i] = EQ.equatezoneunitary(zoneunitarycopystorage[j]);
						}
					}
				}
			}
			bool notfound;
			notfound = false;
			// The flag becomes true when the heat pump control zone is among the attached names.
			for (int i = 0; i < fullystorable.nattachedzones; i++)
			{
				if (fullystorable.heatpumpunitary.controlzone == fullystorable.attachedzonenames[i])
				{
					notfound = true;
				}
			}
			// Unlike the packaged overload, only the control zone is replaced when it has been
			// detached; no dehumidification zone is set here. With zero attached zones nothing
			// changes.
			if (!notfound && fullystorable.nattachedzones > 0)
			{
				fullystorable.heatpumpunitary.controlzone = fullystorable.attachedzonenames[fullystorable.nattachedzones - 1];
			}
			
			// Applied after the merge, as in the packaged overload.
			fullystorable.setsequence2data(s2data);
			return fullystorable;
		}
		
		/// <summary>
		/// Copies the first nsystems fan coil systems, then runs the fan coil chain for the first
		/// one only and applies its sequence data only to fullystorable[0]. There is no
		/// single-dialog mode and no zone merge. nsystems must be at least 1 for the index 0
		/// accesses below.
		/// </summary>
		public EnergyPlusLibrary.TemplateFanCoilSystem[] importsystem(EnergyPlusLibrary.TemplateFanCoilSystem[] insystems, int nsystems)
		{
			EnergyPlusLibrary.Equatetemplateclass EQ = new EnergyPlusLibrary.Equatetemplateclass();
			EnergyPlusLibrary.TemplateFanCoilSystem[] fullystorable;
			fullystorable = new EnergyPlusLibrary.TemplateFanCoilSystem[nsystems];
			bool[] hw;
			// Every entry is set true, and only hw[0] is passed on, to sequence3.
			hw = new bool[nsystems];
			for (int i = 0; i < nsystems; i++)
			{
				fullystorable[i] = new EnergyPlusLibrary.TemplateFanCoilSystem();
				fullystorable[i].templatethermostat = new EnergyPlusLibrary.EPTemplateThermostat();
				fullystorable[i].chilledwaterloop = new EnergyPlusLibrary.EPTemplatePlantChilledWaterLoop();
				fullystorable[i].hotwaterloop = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();
				// Each part is taken from an Equatetemplateclass method, replacing the new object
				// created on the line above.
				fullystorable[i].templatethermostat = EQ.equatethermostat(insystems[i].templatethermostat);
				fullystorable[i].nattachedzones = insystems[i].nattachedzones;
				fullystorable[i].chilledwaterloop = EQ.equatecwloop(insystems[i].chilledwaterloop);
				fullystorable[i].hotwaterloop = EQ.equatehwloop(insystems[i].hotwaterloop);
				fullystorable[i].nboilers = insystems[i].nboilers;
				fullystorable[i].nchillers = insystems[i].nchillers;
				fullystorable[i].ntowers = insystems[i].ntowers;
				hw[i] = true;
				// Zones, boilers, chillers and towers are each copied up to their own counts;
				// slots past those counts stay as the new object holds them.
				for (int j = 0; j < fullystorable[i].nattachedzones; j++)
				{
					fullystorable[i].attachedzonenames[j] = insystems[i].attachedzonenames[j];
					
					fullystorable[i].zonefancoil[j] = new EnergyPlusLibrary.EPTemplateZoneFanCoil();
					fullystorable[i].zonefancoil[j] = EQ.equatefancoil(insystems[i].zonefancoil[j]);
				}
				for (int j = 0; j < fullystorable[i].nboilers; j++)
				{
					
					fullystorable[i].boilers[j] = new EnergyPlusLibrary.EPTemplatePlantBoiler();
					fullystorable[i].boilers[j] = EQ.equateboiler(insystems[i].boilers[j]);
				}
				for (int j = 0; j < fullystorable[i].nchillers; j++)
				{
					
					fullystorable[i].chillers[j] = new EnergyPlusLibrary.EPTemplatePlantChiller();
					fullystorable[i].chillers[j] = EQ.equatechiller(insystems[i].chillers[j]);
				}
				for (int j = 0; j < fullystorable[i].ntowers; j++)
				{
					fullystorable[i].towers[j] = new EnergyPlusLibrary.EPTemplatePlantTower();
					fullystorable[i].towers[j] = EQ.equatetower(insystems[i].towers[j]);
				}
			}
			EnergyPlusLibrary.sequence3data s3data;
			s3data = new EnergyPlusLibrary.sequence3data();
			// Only the first system's data is loaded, so the dialogs edit that system alone.
			s3data.setupsequence3data(fullystorable[0]);
			// The whole chain runs from step 0; fan coil systems have no short chain.
			sequence3(0, s3data, hw[0]);
			// The other systems in the returned array keep their copied values untouched by any
			// dialog.
			fullystorable[0].setsequence3data(s3data);
			return fullystorable;
		}
		
		/// <summary>
		/// Packaged VAV overload using sequence4data. The hot water loop is copied only when
		/// insystems.hotwater is set. In single-dialog mode insimple is not consulted and item
		/// indexes the twelve full-chain steps, 0 to 11.
		/// </summary>
		public EnergyPlusLibrary.TemplateDXVAV importsystem(EnergyPlusLibrary.TemplateDXVAV insystems, bool fulltoggle, int item, bool insimple)
		{
			bool simple;
			simple = insimple;
			EnergyPlusLibrary.Equatetemplateclass EQ = new EnergyPlusLibrary.Equatetemplateclass();
			EnergyPlusLibrary.TemplateDXVAV fullystorable = new EnergyPlusLibrary.TemplateDXVAV();
			fullystorable = new EnergyPlusLibrary.TemplateDXVAV();
			fullystorable.systemname = insystems.systemname;
			fullystorable.templatethermostat = new EnergyPlusLibrary.EPTemplateThermostat();
			fullystorable.templatethermostat = EQ.equatethermostat(insystems.templatethermostat);
			fullystorable.systemvav = new EnergyPlusLibrary.EPTemplateSystemPackagedVAV();
			fullystorable.systemvav = EQ.equatesystempackagedvav(insystems.systemvav);
			fullystorable.pumppowers = new EnergyPlusLibrary.templatepumppowers();
			fullystorable.pumppowers = EQ.equatetemplatepumppowers(insystems.pumppowers);
			// The hotwater flag decides whether a hot water loop is copied at all; otherwise
			// hotwaterloop keeps what a new TemplateDXVAV holds.
			fullystorable.hotwater = insystems.hotwater;
			if (fullystorable.hotwater)
			{
				fullystorable.hotwaterloop = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();
				fullystorable.hotwaterloop = EQ.equatehwloop(insystems.hotwaterloop);
			}
			fullystorable.nattachedzones = insystems.nattachedzones;
			fullystorable.nboilers = insystems.nboilers;
			
			
			
			// Zone records are copied as they are; unlike the unitary overloads, no zone name is
			// forced onto them, so the merge relies on the names they already carry.
			for (int i = 0; i < fullystorable.nattachedzones; i++)
			{
				fullystorable.attachedzonenames[i] = insystems.attachedzonenames[i];
				fullystorable.zonevav[i] = new EnergyPlusLibrary.EPTemplateZoneVAV();
				fullystorable.zonevav[i] = EQ.equatezonevav(insystems.zonevav[i]);
			}
			// Boilers are copied up to nboilers; the wizard steps below may later add or remove
			// boilers in s4data.
			for (int i = 0; i < fullystorable.nboilers; i++)
			{
				fullystorable.boilers[i] = new EnergyPlusLibrary.EPTemplatePlantBoiler();
				fullystorable.boilers[i] = EQ.equateboiler(insystems.boilers[i]);
			}
			
			EnergyPlusLibrary.sequence4data s4data;
			s4data = new EnergyPlusLibrary.sequence4data();
			// The dialogs and the hot water bookkeeping work on s4data, not on fullystorable.
			s4data.setupsequence4data(fullystorable);
			
			if (fulltoggle)
			{
				if (simple)
				{
					// Short chain: fan, cooling coil, heating coil, outdoor air, reheat type and,
					// only when hot water is needed, the boiler.
					sequence4s(0, s4data, fullystorable.systemname);
				}
				else
				{
					// The full chain may change the zones, so the count comes back through
					// s4data.nzones.
					sequence4(0, s4data, fullystorable.attachedzonenames, fullystorable.nattachedzones, fullystorable.systemname);
					fullystorable.nattachedzones = s4data.nzones;
				}
			}
			else
			{
				// In this mode items 5 and 8 only ever set hw to true; unlike the chain steps they
				// neither clear it nor add or remove boilers and the hot water loop.
				if (item == 0)
				{
					callassignzones(ref s4data, ref fullystorable.nattachedzones, ref fullystorable.attachedzonenames, fullystorable.systemname);
				}
				else if (item == 1)
				{
					call70(ref s4data.thermostat);
				}
				else if (item == 2)
				{
					// VAV supply air records, sized by the zone count after the last assignment.
					call108(ref s4data.zonesupplyair, fullystorable.attachedzonenames, s4data.nzones);
				}
				else if (item == 3)
				{
					// The true vav flag passed here is what separates the VAV outdoor air minimum
					// dialog from the unitary one.
					call71(ref s4data.oams, s4data.nzones, true);
				}
				else if (item == 4)
				{
					call72(ref s4data.baseboards, s4data.nzones);
				}
				else if (item == 5)
				{
					// Per-zone reheat coils; any zone with reheat type 3 then marks the system as
					// needing hot water.
					call79(ref s4data.rhcoils, s4data.nzones);
					
					for (int i = 0; i < s4data.nzones; i++)
					{
						if (s4data.rhcoils[i].rhtype == 3)
						{
							s4data.hw = true;
						}
					}
				}
				else if (item == 6)
				{
					// The fan here is a VAV fan, so call110 resolves to the overload that reads
					// back with GetDatavav.
					call110(ref s4data.fan, true);
				}
				else if (item == 7)
				{
					// The VAV cooling coil dialog receives the VAV fan and thermostat held in
					// s4data.
					call81(ref s4data.ccoil, s4data.fan, s4data.thermostat);
				}
				else if (item == 8)
				{
					// The heating coil dialog; coil type 4 on return marks hot water as needed.
					call82(ref s4data.hcoil);
					
					if (s4data.hcoil.coiltype == 4)
					{
						s4data.hw = true;
					}
				}
				else if (item == 9)
				{
					// VAV outdoor air controller, given the fan's operating schedule.
					call83(ref s4data.econ, ref s4data.heatrecov, s4data.fan.opmodeschedule);
				}
				else if (item == 10)
				{
					// The hot water loop dialog edits s4data.hotwater as it stands, even if no
					// loop has been created yet in this mode.
					call84(ref s4data.hotwater);
				}
				else if (item == 11)
				{
					// The boiler dialog edits boilers[0] together with the shared pump powers.
					call85(ref s4data.boilers[0], ref s4data.pumps);
				}
			}
			// Same name-based merge as the unitary overloads, on zonevav records; VAV systems have
			// no control zone fix-up.
			EnergyPlusLibrary.EPTemplateZoneVAV[] zonevavcopystorage;
			zonevavcopystorage = new EnergyPlusLibrary.EPTemplateZoneVAV[100];
			int no;
			no = 0;
			for (int i = 0; i < 100; i++)
			{
				if (fullystorable.zonevav[i] != null)
				{
					zonevavcopystorage[no] = fullystorable.zonevav[i];
					no++;
					fullystorable.zonevav[i] = null;
				}
			}
			EnergyPlusLibrary.Equatetemplateclass EQ2 = new EnergyPlusLibrary.Equatetemplateclass();
			// Attached zones are rebuilt in attached order, with a copy of the gathered record
			// whose name matches, or a default record otherwise.
			for (int i = 0; i < fullystorable.nattachedzones; i++)
			{
				fullystorable.zonevav[i] = new EnergyPlusLibrary.EPTemplateZoneVAV();
				fullystorable.zonevav[i].zonename = fullystorable.attachedzonenames[i];

				for (int j = 0; j < 100; j++)
				{
					if (zonevavcopystorage[j] != null)
					{
						if (zonevavcopystorage[j].zonename == fullystorable.zonevav[i].zonename)
						{
							fullystorable.zonevav[i] = EQ2.equatezonevav(zonevavcopystorage[j]);
						}
					}
				}
			}
			
			// Sequence data is applied after the merge, as in the other overloads.
			fullystorable.setsequence4data(s4data);
			return fullystorable;
		}
		
		/// <summary>
		/// Fan powered VAV overload using sequence5data; it adds a fan box step to the VAV flow, so
		/// single-dialog items run 0 to 12 and insimple is again not consulted in that mode.
		/// </summary>
		public EnergyPlusLibrary.TemplateDXFanpoweredVAV importsystem(EnergyPlusLibrary.TemplateDXFanpoweredVAV insystems, bool fulltoggle, int item, bool insimple)
		{
			bool simple;
			simple = insimple;
			EnergyPlusLibrary.Equatetemplateclass EQ = new EnergyPlusLibrary.Equatetemplateclass();
			EnergyPlusLibrary.TemplateDXFanpoweredVAV fullystorable = new EnergyPlusLibrary.TemplateDXFanpoweredVAV();
			fullystorable = new EnergyPlusLibrary.TemplateDXFanpoweredVAV();
			fullystorable.systemname = insystems.systemname;
			fullystorable.templatethermostat = new EnergyPlusLibrary.EPTemplateThermostat();
			fullystorable.templatethermostat = EQ.equatethermostat(insystems.templatethermostat);
			fullystorable.systemvav = new EnergyPlusLibrary.EPTemplateSystemPackagedVAV();
			fullystorable.systemvav = EQ.equatesystempackagedvav(insystems.systemvav);
			fullystorable.pumppowers = new EnergyPlusLibrary.templatepumppowers();
			fullystorable.pumppowers = EQ.equatetemplatepumppowers(insystems.pumppowers);
			fullystorable.nboilers = insystems.nboilers;
			fullystorable.nattachedzones = insystems.nattachedzones;
			// As in the packaged VAV overload, the hot water loop is copied only when hotwater is
			// set.
			fullystorable.hotwater = insystems.hotwater;
			if (fullystorable.hotwater)
			{
				fullystorable.hotwaterloop = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();
				fullystorable.hotwaterloop = EQ.equatehwloop(insystems.hotwaterloop);
			}
			
			// Zone records keep whatever names they carry; the merge below matches on those names.
			for (int i = 0; i < fullystorable.nattachedzones; i++)
			{
				fullystorable.attachedzonenames[i] = insystems.attachedzonenames[i];
				fullystorable.zonevavfanpowered[i] = new EnergyPlusLibrary.EPTemplateZoneVAVFanPowered();
				fullystorable.zonevavfanpowered[i] = EQ.equatevavfanpowered(insystems.zonevavfanpowered[i]);
			}
			for (int i = 0; i < fullystorable.nboilers; i++)
			{
				fullystorable.boilers[i] = new EnergyPlusLibrary.EPTemplatePlantBoiler();
				fullystorable.boilers[i] = EQ.equateboiler(insystems.boilers[i]);
			}
			
			EnergyPlusLibrary.sequence5data s5data;
			s5data = new EnergyPlusLibrary.sequence5data();
			s5data.setupsequence5data(fullystorable);
			
			if (fulltoggle)
			{
				if (simple)
				{
					// Short chain: fan, cooling coil, heating coil, outdoor air, reheat type and,
					// with hot water, the boiler.
					sequence5s(0, s5data, fullystorable.systemname);
				}
				else
				{
					// The full chain includes zone assignment, so the count is read back on the
					// next line.
					sequence5(0, s5data, fullystorable.attachedzonenames, fullystorable.nattachedzones, fullystorable.systemname);
					fullystorable.nattachedzones = s5data.nzones;
				}
			}
			else
			{
				// Items 0 to 3 match the packaged VAV overload; from item 4 on, every item sits
				// one place higher because of the fan box step.
				if (item == 0)
				{
					callassignzones(ref s5data, ref fullystorable.nattachedzones, ref fullystorable.attachedzonenames, fullystorable.systemname);
				}
				else if (item == 1)
				{
					call70(ref s5data.thermostat);
				}
				else if (item == 2)
				{
					// Fan powered supply air uses Form109 instead of the Form108 used for plain
					// VAV.
					call109(ref s5data.zonesupplyair, fullystorable.attachedzonenames, s5data.nzones);
				}
				else if (item == 3)
				{
					call71(ref s5data.oams, s5data.nzones, true);
				}
				else if (item == 4)
				{
					// The fan box step, sized by s5data.nzones.
					call80(ref s5data.fanboxes, s5data.nzones);
				}
				else if (item == 5)
				{
					call72(ref s5data.baseboards, s5data.nzones);
				}
				else if (item == 6)
				{
					// Per-zone reheat coils; a zone with reheat type 3 sets hw, which is never
					// cleared in this mode.
					call79(ref s5data.rhcoils, s5data.nzones);
					for (int i = 0; i < s5data.nzones; i++)
					{
						if (s5data.rhcoils[i].rhtype == 3)
						{
							s5data.hw = true;
						}
					}
				}
				else if (item == 7)
				{
					call110(ref s5data.fan, true);
				}
				else if (item == 8)
				{
					call81(ref s5data.ccoil, s5data.fan, s5data.thermostat);
				}
				else if (item == 9)
				{
					// Heating coil; coil type 4 marks hot water as needed.
					call82(ref s5data.hcoil);
					if (s5data.hcoil.coiltype == 4)
					{
						s5data.hw = true;
					}
				}
				else if (item == 10)
				{
					call83(ref s5data.econ, ref s5data.heatrecov, s5data.fan.opmodeschedule);
				}
				else if (item == 11)
				{
					call84(ref s5data.hotwater);
				}
				else if (item == 12)
				{
					// The boiler dialog edits boilers[0] and the shared pump powers.
					call85(ref s5data.boilers[0], ref s5data.pumps);
				}
			}
			// Same name-based merge, on zonevavfanpowered records.
			EnergyPlusLibrary.EPTemplateZoneVAVFanPowered[] zonevavfanpcopystorage;
			zonevavfanpcopystorage = new EnergyPlusLibrary.EPTemplateZoneVAVFanPowered[100];
			int no;
			no = 0;
			for (int i = 0; i < 100; i++)
			{
				if (fullystorable.zonevavfanpowered[i] != null)
				{
					zonevavfanpcopystorage[no] = fullystorable.zonevavfanpowered[i];
					no++;
					fullystorable.zonevavfanpowered[i] = null;
				}
			}
			EnergyPlusLibrary.Equatetemplateclass EQ2 = new EnergyPlusLibrary.Equatetemplateclass();
			// Zones that stayed attached keep their fan powered settings; new ones get defaults
			// named after the zone.
			for (int i = 0; i < fullystorable.nattachedzones; i++)
			{
				fullystorable.zonevavfanpowered[i] = new EnergyPlusLibrary.EPTemplateZoneVAVFanPowered();
				fullystorable.zonevavfanpowered[i].zonename = fullystorable.attachedzonenames[i];
				for (int j = 0; j < 100; j++)
				{
					if (zonevavfanpcopystorage[j] != null)
					{
						if (zonevavfanpcopystorage[j].zonename == fullystorable.zonevavfanpowered[i].zonename)
						{
							fullystorable.zonevavfanpowered[i] = EQ2.equatevavfanpowered(zonevavfanpcopystorage[j]);
						}
					}
				}
			}
			fullystorable.setsequence5data(s5data);
			return fullystorable;
		}
		
		/// <summary>
		/// Chilled water VAV overload using sequence6data. It also copies the chilled water loop,
		/// chillers, towers and an electric chiller. Single-dialog items run 0 to 15 and match
		/// sequence6; insimple matters only when fulltoggle is set.
		/// </summary>
		public EnergyPlusLibrary.TemplateWatercooledVAV importsystem(EnergyPlusLibrary.TemplateWatercooledVAV insystems, bool fulltoggle, int item, bool insimple)
		{
			EnergyPlusLibrary.Equatetemplateclass EQ = new EnergyPlusLibrary.Equatetemplateclass();
			EnergyPlusLibrary.TemplateWatercooledVAV fullystorable = new EnergyPlusLibrary.TemplateWatercooledVAV();
			fullystorable = new EnergyPlusLibrary.TemplateWatercooledVAV();
			fullystorable.systemname = insystems.systemname;
			fullystorable.templatethermostat = new EnergyPlusLibrary.EPTemplateThermostat();
			fullystorable.templatethermostat = EQ.equatethermostat(insystems.templatethermostat);
			fullystorable.nattachedzones = insystems.nattachedzones;
			fullystorable.pumppowers = new EnergyPlusLibrary.templatepumppowers();
			fullystorable.pumppowers = EQ.equatetemplatepumppowers(insystems.pumppowers);
			fullystorable.nboilers = insystems.nboilers;
			fullystorable.nchillers = insystems.nchillers;
			fullystorable.ntowers = insystems.ntowers;

			fullystorable.systemvav = new EnergyPlusLibrary.EPTemplateSystemVAV();
			fullystorable.systemvav = EQ.equatesystemvav(insystems.systemvav);
			fullystorable.chilledwaterloop = new EnergyPlusLibrary.EPTemplatePlantChilledWaterLoop();
			fullystorable.chilledwaterloop = EQ.equatecwloop(insystems.chilledwaterloop);
			// The electric chiller is copied with Equateclass, not with the template equate class
			// used for the other parts.
			EnergyPlusLibrary.Equateclass EQ1 = new EnergyPlusLibrary.Equateclass();
			fullystorable.electricchiller = new EnergyPlusLibrary.EPelectricchiller();
			fullystorable.electricchiller = EQ1.equateelectricchiller(insystems.electricchiller);

			// The hot water loop is copied only when the hotwater flag is set.
			fullystorable.hotwater = insystems.hotwater;
			if (fullystorable.hotwater)
			{
				fullystorable.hotwaterloop = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();
				fullystorable.hotwaterloop = EQ.equatehwloop(insystems.hotwaterloop);
			}

			for (int i = 0; i < fullystorable.nattachedzones; i++)
			{
				fullystorable.attachedzonenames[i] = insystems.attachedzonenames[i];
				fullystorable.zonevav[i] = new EnergyPlusLibrary.EPTemplateZoneVAV();
				fullystorable.zonevav[i] = EQ.equatezonevav(insystems.zonevav[i]);
			}
			for (int i = 0; i < fullystorable.nboilers; i++)
			{
				fullystorable.boilers[i] = new EnergyPlusLibrary.EPTemplatePlantBoiler();
				fullystorable.boilers[i] = EQ.equateboiler(insystems.boilers[i]);
			}
			// Chillers and towers are copied up to their own counts.
			for (int i = 0; i < fullystorable.nchillers; i++)
			{
				fullystorable.chillers[i] = new EnergyPlusLibrary.EPTemplatePlantChiller();
				fullystorable.chillers[i] = EQ.equatechiller(insystems.chillers[i]);
			}
			for (int i = 0; i < fullystorable.ntowers; i++)
			{
				fullystorable.towers[i] = new EnergyPlusLibrary.EPTemplatePlantTower();
				fullystorable.towers[i] = EQ.equatetower(insystems.towers[i]);
			}
			
			EnergyPlusLibrary.sequence6data s6data;
			s6data = new EnergyPlusLibrary.sequence6data();
			s6data.setupsequence6data(fullystorable);
			
			if (fulltoggle)
			{
				if (insimple)
				{
					// Short chain: fan, heating coil, preheat coil, outdoor air, reheat coils,
					// chiller and, with hot water, the boiler.
					sequence6s(0, s6data, fullystorable.systemname);
				}
				else
				{
					// The full chain may change the zones, so the count is read back on the next
					// line.
					sequence6(0, s6data, fullystorable.attachedzonenames, fullystorable.nattachedzones, fullystorable.systemname);
					fullystorable.nattachedzones = s6data.nzones;
				}
			}
			else
			{
				// Items follow sequence6: zones, thermostat, supply air, outdoor air minimum,
				// baseboards, reheat, fan, cooling coil, heating coil, preheat, outdoor air
				// controller, chilled water loop, chiller, tower, hot water loop and boiler.
				if (item == 0)
				{
					callassignzones(ref s6data, ref fullystorable.nattachedzones, ref fullystorable.attachedzonenames, fullystorable.systemname);
				}
				else if (item == 1)
				{
					call70(ref s6data.thermostat);
				}
				else if (item == 2)
				{
					call108(ref s6data.zonesupplyair, fullystorable.attachedzonenames, s6data.nzones);
				}
				else if (item == 3)
				{
					call71(ref s6data.oams, s6data.nzones, true);
				}
				else if (item == 4)
				{
					call72(ref s6data.baseboards, s6data.nzones);
				}
				else if (item == 5)
				{
					// Reheat coils per zone; any zone with reheat type 3 sets hw.
					call79(ref s6data.rhcoils, s6data.nzones);

					for (int i = 0; i < s6data.nzones; i++)
					{
						if (s6data.rhcoils[i].rhtype == 3)
						{
							s6data.hw = true;
						}
					}
				}
				else if (item == 6)
				{
					call110(ref s6data.fan, true);
				}
				else if (item == 7)
				{
					// The chilled water cooling coil dialog, Form86, takes no fan or thermostat
					// input, unlike the packaged VAV cooling coil.
					call86(ref s6data.ccoil);
				}
				else if (item == 8)
				{
					// The false flag marks this Form87 call as the heating coil; coil type 4 then
					// sets hw.
					call87(ref s6data.hcoil, false);
					if (s6data.hcoil.coiltype == 4)
					{
						s6data.hw = true;
					}
				}
				else if (item == 9)
				{
					// The same Form87 with the flag true edits the preheat coil; no hot water
					// check follows.
					call87(ref s6data.phcoil, true);
				}
				else if (item == 10)
				{
					call83(ref s6data.econ, ref s6data.heatrecov, s6data.fan.opmodeschedule);
				}
				else if (item == 11)
				{
					// The chilled water loop dialog.
					call88(ref s6data.chilledwater);
				}
				else if (item == 12)
				{
					// The chiller dialog edits chillers[0], the electric chiller and the shared
					// pump powers.
					call89(ref s6data.chillers[0], ref s6data.electricchiller, ref s6data.pumps);
				}
				else if (item == 13)
				{
					// Unlike step 13 of sequence6, this item shows the tower dialog without
					// checking chillers[0].boilertype.
					call90(ref s6data.towers[0], ref s6data.chilledwater, ref s6data.pumps, s6data.chillers[0]);
				}
				else if (item == 14)
				{
					// Hot water loop dialog, shown even when no loop has been created in this
					// mode.
					call84(ref s6data.hotwater);
				}
				else if (item == 15)
				{
					call85(ref s6data.boilers[0], ref s6data.pumps);
				}
			}
			// Same name-based merge as the other VAV overloads, on zonevav records.
			EnergyPlusLibrary.EPTemplateZoneVAV[] zonevavcopystorage;
			zonevavcopystorage = new EnergyPlusLibrary.EPTemplateZoneVAV[100];
			int no;
			no = 0;
			for (int i = 0; i < 100; i++)
			{
				if (fullystorable.zonevav[i] != null)
				{
					zonevavcopystorage[no] = fullystorable.zonevav[i];
					no++;
					fullystorable.zonevav[i] = null;
				}
			}
			EnergyPlusLibrary.Equatetemplateclass EQ2 = new EnergyPlusLibrary.Equatetemplateclass();
			for (int i = 0; i < fullystorable.nattachedzones; i++)
			{
				fullystorable.zonevav[i] = new EnergyPlusLibrary.EPTemplateZoneVAV();
				fullystorable.zonevav[i].zonename = fullystorable.attachedzonenames[i];

				for (int j = 0; j < 100; j++)
				{
					if (zonevavcopystorage[j] != null)
					{
						if (zonevavcopystorage[j].zonename == fullystorable.zonevav[i].zonename)
						{
							fullystorable.zonevav[i] = EQ2.equatezonevav(zonevavcopystorage[j]);
						}
					}
				}
			}

			fullystorable.setsequence6data(s6data);
			return fullystorable;
		}
		
		/// <summary>
		/// Chilled water fan powered VAV overload using sequence7data. It is the chilled water VAV
		/// overload with a fan box step at item 4, so single-dialog items run 0 to 16.
		/// </summary>
		public EnergyPlusLibrary.TemplateWatercooledFanpoweredVAV importsystem(EnergyPlusLibrary.TemplateWatercooledFanpoweredVAV insystems, bool fulltoggle, int item, bool insimple)
		{
			EnergyPlusLibrary.Equatetemplateclass EQ = new EnergyPlusLibrary.Equatetemplateclass();
			EnergyPlusLibrary.TemplateWatercooledFanpoweredVAV fullystorable = new EnergyPlusLibrary.TemplateWatercooledFanpoweredVAV();
			fullystorable = new EnergyPlusLibrary.TemplateWatercooledFanpoweredVAV();
			fullystorable.systemname = insystems.systemname;
			fullystorable.templatethermostat = new EnergyPlusLibrary.EPTemplateThermostat();
			fullystorable.templatethermostat = EQ.equatethermostat(insystems.templatethermostat);
			fullystorable.nattachedzones = insystems.nattachedzones;
			fullystorable.pumppowers = new EnergyPlusLibrary.templatepumppowers();
			fullystorable.pumppowers = EQ.equatetemplatepumppowers(insystems.pumppowers);
			fullystorable.systemvav = new EnergyPlusLibrary.EPTemplateSystemVAV();
			fullystorable.systemvav = EQ.equatesystemvav(insystems.systemvav);

			fullystorable.nboilers = insystems.nboilers;
			fullystorable.nchillers = insystems.nchillers;
			fullystorable.ntowers = insystems.ntowers;
			
			fullystorable.chilledwaterloop = new EnergyPlusLibrary.EPTemplatePlantChilledWaterLoop();
			fullystorable.chilledwaterloop = EQ.equatecwloop(insystems.chilledwaterloop);
			// As in the chilled water VAV overload, the electric chiller is copied with
			// Equateclass.
			EnergyPlusLibrary.Equateclass EQ1 = new EnergyPlusLibrary.Equateclass();
			fullystorable.electricchiller = new EnergyPlusLibrary.EPelectricchiller();
			fullystorable.electricchiller = EQ1.equateelectricchiller(insystems.electricchiller);

			fullystorable.hotwater = insystems.hotwater;
			if (fullystorable.hotwater)
			{
				fullystorable.hotwaterloop = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();
				fullystorable.hotwaterloop = EQ.equatehwloop(insystems.hotwaterloop);
			}
			
			for (int i = 0; i < fullystorable.nattachedzones; i++)
			{
				fullystorable.attachedzonenames[i] = insystems.attachedzonenames[i];
				fullystorable.zonevavfanpowered[i] = new EnergyPlusLibrary.EPTemplateZoneVAVFanPowered();
				fullystorable.zonevavfanpowered[i] = EQ.equatevavfanpowered(insystems.zonevavfanpowered[i]);
			}
			for (int i = 0; i < fullystorable.nboilers; i++)
			{
				fullystorable.boilers[i] = new EnergyPlusLibrary.EPTemplatePlantBoiler();
				fullystorable.boilers[i] = EQ.equateboiler(insystems.boilers[i]);
			}
			for (int i = 0; i < fullystorable.nchillers; i++)
			{
				fullystorable.chillers[i] = new EnergyPlusLibrary.EPTemplatePlantChiller();
				fullystorable.chillers[i] = EQ.equatechiller(insystems.chillers[i]);
			}
			for (int i = 0; i < fullystorable.ntowers; i++)
			{
				fullystorable.towers[i] = new EnergyPlusLibrary.EPTemplatePlantTower();
				fullystorable.towers[i] = EQ.equatetower(insystems.towers[i]);
			}
			
			// The dialogs below work on s7data, which is applied to the result after the merge.
			EnergyPlusLibrary.sequence7data s7data;
			s7data = new EnergyPlusLibrary.sequence7data();
			s7data.setupsequence7data(fullystorable);
			
			if (fulltoggle)
			{
				if (insimple)
				{
					// Short chain, the same steps as the chilled water VAV short chain.
					sequence7s(0, s7data, fullystorable.systemname);
				}
				else
				{
					// The full chain may change the zones, so the count comes back through
					// s7data.nzones.
					sequence7(0, s7data, fullystorable.attachedzonenames, fullystorable.nattachedzones, fullystorable.systemname);
					fullystorable.nattachedzones = s7data.nzones;
				}
				
			}
			else
			{
				// Items 0 to 3 match the chilled water VAV overload; from 4 on they sit one place
				// higher because of the fan box step.
				if (item == 0)
				{
					callassignzones(ref s7data, ref fullystorable.nattachedzones, ref fullystorable.attachedzonenames, fullystorable.systemname);
				}
				else if (item == 1)
				{
					call70(ref s7data.thermostat);
				}
				else if (item == 2)
				{
					// Fan powered supply air dialog, Form109.
					call109(ref s7data.zonesupplyair, fullystorable.attachedzonenames, s7data.nzones);
				}
				else if (item == 3)
				{
					call71(ref s7data.oams, s7data.nzones, true);
				}
				else if (item == 4)
				{
					// Fan box dialog, sized by s7data.nzones.
					call80(ref s7data.fanboxes, s7data.nzones);
				}
				else if (item == 5)
				{
					call72(ref s7data.baseboards, s7data.nzones);
				}
				else if (item == 6)
				{
					call79(ref s7data.rhcoils, s7data.nzones);
					for (int i = 0; i < s7data.nzones; i++)
					{
						if (s7data.rhcoils[i].rhtype == 3)
						{
							s7data.hw = true;
						}
					}
				}
				else if (item == 7)
				{
					call110(ref s7data.fan, true);
				}
				else if (item == 8)
				{
					call86(ref s7data.ccoil);
				}
				else if (item == 9)
				{
					call87(ref s7data.hcoil, false);
					if (s7data.hcoil.coiltype == 4)
					{
						s7data.hw = true;
						
					}
				}
				else if (item == 10)
				{
					// Preheat coil through Form87 with its flag true; no hot water check follows
					// it.
					call87(ref s7data.phcoil, true);
				}
				else if (item == 11)
				{
					call83(ref s7data.econ, ref s7data.heatrecov, s7data.fan.opmodeschedule);
				}
				else if (item == 12)
				{
					call88(ref s7data.chilledwater);
				}
				else if (item == 13)
				{
					// Chiller dialog on chillers[0], the electric chiller and the pump powers.
					call89(ref s7data.chillers[0], ref s7data.electricchiller, ref s7data.pumps);
				}
				else if (item == 14)
				{
					// As in the chilled water VAV overload, this item shows the tower without
					// checking chillers[0].boilertype.
					call90(ref s7data.towers[0], ref s7data.chilledwater, ref s7data.pumps, s7data.chillers[0]);
				}
				else if (item == 15)
				{
					call84(ref s7data.hotwater);
				}
				else if (item == 16)
				{
					call85(ref s7data.boilers[0], ref s7data.pumps);
				}
			}
			// Same name-based merge, on zonevavfanpowered records.
			EnergyPlusLibrary.EPTemplateZoneVAVFanPowered[] zonevavfanpcopystorage;
			zonevavfanpcopystorage = new EnergyPlusLibrary.EPTemplateZoneVAVFanPowered[100];
			int no;
			no = 0;
			for (int i = 0; i < 100; i++)
			{
				if (fullystorable.zonevavfanpowered[i] != null)
				{
					zonevavfanpcopystorage[no] = fullystorable.zonevavfanpowered[i];
					no++;
					fullystorable.zonevavfanpowered[i] = null;
				}
			}
			EnergyPlusLibrary.Equatetemplateclass EQ2 = new EnergyPlusLibrary.Equatetemplateclass();
			for (int i = 0; i < fullystorable.nattachedzones; i++)
			{
				fullystorable.zonevavfanpowered[i] = new EnergyPlusLibrary.EPTemplateZoneVAVFanPowered();
				fullystorable.zonevavfanpowered[i].zonename = fullystorable.attachedzonenames[i];

				for (int j = 0; j < 100; j++)
				{
					if (zonevavfanpcopystorage[j] != null)
					{
						if (zonevavfanpcopystorage[j].zonename == fullystorable.zonevavfanpowered[i].zonename)
						{
							fullystorable.zonevavfanpowered[i] = EQ2.equatevavfanpowered(zonevavfanpcopystorage[j]);
						}
					}
				}
			}
			fullystorable.setsequence7data(s7data);
			return fullystorable;
		}
		
		public EnergyPlusLibrary.watersourceheatpumpsystem importsystem(EnergyPlusLibrary.watersourceheatpumpsystem insystems, bool fulltoggle, int item, bool insimple)
		{
			EnergyPlusLibrary.watersourceheatpumpsystem fullystorable = new EnergyPlusLibrary.watersourceheatpumpsystem();
			EnergyPlusLibrary.equatewshpclasses EQ = new EnergyPlusLibrary.equatewshpclasses();
			fullystorable = new EnergyPlusLibrary.watersourceheatpumpsystem();
			// The system is copied by one equatewshpsystem call instead of the part-by-part
			// copying used by the other overloads.
			fullystorable = EQ.equatewshpsystem(insystems);
			EnergyPlusLibrary.sequence8data s8data;
			s8data = new EnergyPlusLibrary.sequence8data();
			s8data.setupsequence8data(fullystorable);
			return fullystorable;
		}
		
		//switch for sequence1 (4 stage sequence from DOE-2 report)
		private void sequence1s(int entry, EnergyPlusLibrary.sequence1data s1data, string systemname)
		{
			// Forward half of the short chain. Each step shows its dialog and, while the dialog
			// reports forward, moves entry on so the next block runs in the same call. A step
			// reporting back drops entry to the previous step and hands over to sequence1bs.
			// Example: back on the heating coil (entry 2) calls sequence1bs with entry 1, which
			// re-shows the cooling coil; forward there returns here at entry 2.
			bool go = true;
			// The blocks are plain ifs, not else-ifs, so one call can run several steps in a row;
			// each block runs only once entry has reached its number and every earlier dialog went
			// forward.
			if ((entry == 0) & go)
			{
				// The fan position dialog; back here makes entry -1 below and ends the chain.
				go = call112(ref s1data.fan);
				if (go)
				{
					entry++;
				}
			}
			if ((entry == 1) & go)
			{
				go = call113(ref s1data.coil);
				if (go)
				{
					entry++;
				}
			}
			if ((entry == 2) & go)
			{
				// Heating coil dialog for the unitary system, titled through the window text.
				go = call118(ref s1data.hcoil, "Heating Coil");
				if (go)
				{
					entry++;
				}
			}
			if ((entry == 3) & go)
			{
				// Outdoor air step, last in the short chain; forward here leaves entry at 4, which
				// no block matches, so the method returns.
				go = call115(ref s1data.econ, ref s1data.heatrecov, false);
				if (go)
				{
					entry++;
				}
			}
			// Reached only when the last dialog shown went back. Decrementing before the handoff
			// makes sequence1bs start by re-showing the step before the one that was left.
			if (!go)
			{
				entry--;
				sequence1bs(entry, s1data, systemname);
			}
		}
		
		//switch for sequence1, go back
		private void sequence1bs(int entry, EnergyPlusLibrary.sequence1data s1data, string systemname)
		{
			// Backward half of the short chain: starting at entry, it re-shows each earlier dialog
			// in turn and moves further back each time the user presses back again. A forward
			// answer returns control to sequence1s one step later. Back on the fan position
			// dialog, or an entry of -1 handed in, matches nothing further and ends the chain with
			// the values entered so far.
			bool go = false;
			
			// Here go starts false and each block runs while !go, the mirror image of sequence1s.
			if (entry == 3 && !go)
			{
				go = call115(ref s1data.econ, ref s1data.heatrecov, false);
				if (!go)
				{
					entry--;
				}
			}
			if (entry == 2 && !go)
			{
				go = call118(ref s1data.hcoil, "Heating Coil");
				if (!go)
				{
					entry--;
				}
			}
			if (entry == 1 && !go)
			{
				go = call113(ref s1data.coil);
				if (!go)
				{
					entry--;
				}
			}
			// Lowest step; back here drops entry to -1 and the method returns without calling
			// sequence1s.
			if (entry == 0 && !go)
			{
				go = call112(ref s1data.fan);
				if (!go)
				{
					entry--;
				}
			}
			// The chain resumes one step after the dialog that went forward. The call depth grows
			// with each change of direction, not with the number of steps.
			if (go)
			{
				entry++;
				sequence1s(entry, s1data, systemname);
			}
		}
		
		//switch for sequence1, full system
		private void sequence1(int entry, EnergyPlusLibrary.sequence1data s1data, string[] attachedzonenames, int attachedzones, string systemname)
		{
			// Full unitary sequence, steps 0 to 8. attachedzones and attachedzonenames come in by
			// value: the caller reads the zone count back from s1data.nzones, and changes to the
			// array's contents reach it directly.
			bool go = true;
			// Step 0 assigns zones, and each later per-zone step reads s1data.nzones, which that
			// step has just updated, rather than the attachedzones parameter.
			if ((entry == 0) & go)
			{
				// attachedzones and attachedzonenames are updated by ref here, so the values
				// carried into sequence1b are the post-assignment ones.
				go = callassignzones(ref s1data, ref attachedzones, ref attachedzonenames, systemname);
				if (go)
				{
					entry++;
				}
			}
			
			if ((entry == 1) & go)
			{
				// The thermostat dialog; its result is handed to the cooling coil step at 6.
				go = call70(ref s1data.thermostat);
				if (go)
				{
					entry++;
				}
			}
			// Per-zone steps from here on are sized by s1data.nzones, so their forms follow the
			// latest zone assignment.
			if (go && (entry == 2))
			{
				go = call107(ref s1data.zonesupplyflowrate, attachedzonenames, s1data.nzones);
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 3))
			{
				// The false flag marks the outdoor air minimum dialog as non-VAV.
				go = call71(ref s1data.oams, s1data.nzones, false);
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 4))
			{
				// Baseboards per zone; this dialog takes autosize but not the si flag.
				go = call72(ref s1data.baseboards, s1data.nzones);
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 5))
			{
				// The packaged unitary fan dialog with vav false.
				go = call73(ref s1data.fan, false);
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 6))
			{
				// The cooling coil dialog is given the fan from step 5 and the thermostat from
				// step 1.
				go = call74(ref s1data.coil, s1data.fan, s1data.thermostat);
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 7))
			{
				// The heating coil step also edits the reheat data in hgreheat; both come back by
				// ref.
				go = call75(ref s1data.hcoil, false, ref s1data.hgreheat);
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 8))
			{
				// The outdoor air controller uses the fan's operating schedule from step 5.
				go = call76(ref s1data.econ, ref s1data.heatrecov, s1data.fan.opmodeschedule);
				if (go)
				{
					entry++;
				}
			}
			// After the last step entry is 9, which matches no block, so a full forward run simply
			// returns.
			if (!go)
			{
				entry--;
				sequence1b(entry, s1data, attachedzonenames, attachedzones, systemname);
			}
		}
		
		/// <summary>
		/// Backward half of the full unitary chain, mirroring sequence1 from step 8 down to the
		/// zone step. Going back from zone assignment drops entry to -1 and ends the chain. Values
		/// from every dialog, zone choices included, are kept because each helper writes its
		/// results before returning.
		/// </summary>
		private void sequence1b(int entry, EnergyPlusLibrary.sequence1data s1data, string[] attachedzonenames, int attachedzones, string systemname)
		{
			bool go = false;
			
			// Each block re-shows the dialog for its step and keeps stepping down while the user
			// keeps pressing back.
			if (!go && (entry == 8))
			{
				go = call76(ref s1data.econ, ref s1data.heatrecov, s1data.fan.opmodeschedule);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && entry == 7)
			{
				go = call75(ref s1data.hcoil, false, ref s1data.hgreheat);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && entry == 6)
			{
				go = call74(ref s1data.coil, s1data.fan, s1data.thermostat);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && entry == 5)
			{
				go = call73(ref s1data.fan, false);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && entry == 4)
			{
				go = call72(ref s1data.baseboards, s1data.nzones);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 3))
			{
				go = call71(ref s1data.oams, s1data.nzones, false);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 2))
			{
				go = call107(ref s1data.zonesupplyflowrate, attachedzonenames, s1data.nzones);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 1))
			{
				go = call70(ref s1data.thermostat);
				if (!go)
				{
					entry--;
				}
			}
			// Back on zone assignment is the only way out of the full chain other than finishing
			// it.
			if (entry == 0 && !go)
			{
				// attachedzones here is this method's own copy; the zone step updates it by ref
				// before it is passed back into sequence1.
				go = callassignzones(ref s1data, ref attachedzones, ref attachedzonenames, systemname);
				if (!go)
				{
					entry--;
				}
			}
			// A forward answer re-enters sequence1 at the step after the one just accepted.
			if (go)
			{
				entry++;
				sequence1(entry, s1data, attachedzonenames, attachedzones, systemname);
			}
		}
		
		//switch for sequence 2 (4 stage main heating system)
		//--4stage1 (unitary system) (DOE-2 manual)
		private void sequence2s(int entry, EnergyPlusLibrary.sequence2data s2data, string systemname)
		{
			// Short heat pump chain, run with the same forward and back scheme as sequence1s; only
			// the heating dialog's title differs.
			bool go = true;
			//--4stage1.1 Fan
			if ((entry == 0) & go)
			{
				// This call112 overload takes the heat pump fan and edits only its position.
				go = call112(ref s2data.fan);
				if (go)
				{
					entry++;
				}
			}
			//--4stage1.2 DX cooling
			if ((entry == 1) & go)
			{
				go = call113(ref s2data.coil);
				if (go)
				{
					entry++;
				}
			}
			//--4stage1.3 Supp heat (electric heat)
			if ((entry == 2) & go)
			{
				// The title is passed as a string, so the same Form118 serves supplemental heat
				// here and heating or preheat coils in other chains.
				go = call118(ref s2data.hcoil, "Supplemental Heat");
				if (go)
				{
					entry++;
				}
			}
			//--4stage1.4 OA controller
			if ((entry == 3) & go)
			{
				go = call115(ref s2data.econ, ref s2data.heatrecov, false);
				if (go)
				{
					entry++;
				}
			}
			// A back answer hands over to sequence2bs with entry already pointing at the step to
			// re-show.
			if (!go)
			{
				entry--;
				sequence2bs(entry, s2data, systemname);
			}
		}
		
		/// <summary>
		/// Backward half of the short heat pump chain; back on the fan position dialog leaves entry
		/// at -1 and ends the chain.
		/// </summary>
		private void sequence2bs(int entry, EnergyPlusLibrary.sequence2data s2data, string systemname)
		{
			bool go = false;
			
			//--4stage1.4 OA controller
			if (entry == 3 && !go)
			{
				
				go = call115(ref s2data.econ, ref s2data.heatrecov, false);
				if (!go)
				{
					entry--;
				}
			}
			//--4stage1.3 Supp heat (electric heat)
			if (entry == 2 && !go)
			{
				go = call118(ref s2data.hcoil, "Supplemental Heat");
				if (!go)
				{
					entry--;
				}
			}
			//--4stage1.2 DX cooling
			if (entry == 1 && !go)
			{
				go = call113(ref s2data.coil);
				if (!go)
				{
					entry--;
				}
			}
			//--4stage1.1 Fan
			if (entry == 0 && !go)
			{
				go = call112(ref s2data.fan);
				if (!go)
				{
					entry--;
				}
			}
			// A forward answer resumes sequence2s one step after the dialog accepted here.
			if (go)
			{
				entry++;
				sequence2s(entry, s2data, systemname);
			}
		}
		
		//full system switch for sequence2
		private void sequence2(int entry, EnergyPlusLibrary.sequence2data s2d, string[] attachedzonenames, int attachedzones, string systemname)
		{
			// Full heat pump chain, steps 0 to 9. It differs from sequence1 in the fan dialog
			// overload for heat pump fans, the separate heat pump coil step at 7, and supplemental
			// heat without reheat data at 8.
			bool go = true;
			if ((entry == 0) & go)
			{
				// Zone assignment with the heat pump overload of callassignzones, which remaps
				// outdoor air, baseboards and supply flows.
				go = callassignzones(ref s2d, ref attachedzones, ref attachedzonenames, systemname);
				if (go)
				{
					entry++;
				}
			}
			if ((entry == 1) & go)
			{
				go = call70(ref s2d.thermostat);
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 2))
			{
				// Supply flows labeled with the attached names, sized by the count just set in
				// s2d.nzones.
				go = call107(ref s2d.zonesupplyflowrate, attachedzonenames, s2d.nzones);
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 3))
			{
				go = call71(ref s2d.oams, s2d.nzones, false);
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 4))
			{
				go = call72(ref s2d.baseboards, s2d.nzones);
				if (go)
				{
					entry++;
				}
			}
			//--4stage1 (unitary system)
			if (go && entry == 5)
			{
				// This call110 overload takes the heat pump fan and reads it back with GetData.
				go = call110(ref s2d.fan, false);
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 6))
			{
				// The call74 overload for heat pump fans; it receives the fan from step 5 and the
				// thermostat from step 1.
				go = call74(ref s2d.coil, s2d.fan, s2d.thermostat);
				if (go)
				{
					entry++;
				}
			}
			if (go && entry == 7)
			{
				// The heat pump heating and cooling coil dialog, Form78.
				go = call78(ref s2d.heatpump);
				if (go)
				{
					entry++;
				}
			}
			//--4stage1.3 Supp heat
			if (go && (entry == 8))
			{
				// The true flag marks the Form75 coil as supplemental; no reheat record is
				// involved.
				go = call75noreheat(ref s2d.hcoil, true);
				if (go)
				{
					entry++;
				}
			}
			//--4stage1.4 OA controller
			if (go && entry == 9)
			{
				// The outdoor air controller takes the heat pump fan's operating schedule.
				go = call76(ref s2d.econ, ref s2d.heatrecov, s2d.fan.opmodeschedule);
				if (go)
				{
					entry++;
				}
			}
			
			// Back from any step hands over to sequence2b one step lower.
			if (!go)
			{
				entry--;
				sequence2b(entry, s2d, attachedzonenames, attachedzones, systemname);
			}
		}
		
		/// <summary>
		/// Backward half of sequence2. Each re-shown dialog receives the current s2d values, so
		/// edits from earlier passes persist.
		/// </summary>
		private void sequence2b(int entry, EnergyPlusLibrary.sequence2data s2d, string[] attachedzonenames, int attachedzones, string systemname)
		{
			bool go = false;
			// The same step numbers as sequence2, walked downward from 9.
			if (!go && entry == 9)
			{
				go = call76(ref s2d.econ, ref s2d.heatrecov, s2d.fan.opmodeschedule);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 8))
			{
				go = call75noreheat(ref s2d.hcoil, true);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 7))
			{
				go = call78(ref s2d.heatpump);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && entry == 6)
			{
				go = call74(ref s2d.coil, s2d.fan, s2d.thermostat);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && entry == 5)
			{
				go = call110(ref s2d.fan, false);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && entry == 4)
			{
				go = call72(ref s2d.baseboards, s2d.nzones);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 3))
			{
				go = call71(ref s2d.oams, s2d.nzones, false);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 2))
			{
				go = call107(ref s2d.zonesupplyflowrate, attachedzonenames, s2d.nzones);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 1))
			{
				go = call70(ref s2d.thermostat);
				if (!go)
				{
					entry--;
				}
			}
			if (entry == 0 && !go)
			{
				// Back on zone assignment leaves entry at -1 and ends the chain.
				go = callassignzones(ref s2d, ref attachedzones, ref attachedzonenames, systemname);
				if (!go)
				{
					entry--;
				}
			}
			// A forward answer resumes sequence2 one step after the accepted dialog.
			if (go)
			{
				entry++;
				sequence2(entry, s2d, attachedzonenames, attachedzones, systemname);
			}
		}
		
		//switch for sequence 3 (fan coils) (3 stage full system)
		private void sequence3(int entry, EnergyPlusLibrary.sequence3data s3d, bool hw)
		{
			// Fan coil chain with no short form and no zone step. The thermostat, fan coils,
			// chilled water loop and hot water loop show dialogs, while steps 3, 5 and 6 show
			// nothing and just advance while go is true.
			bool go = true;
			if ((entry == 0) & go)
			{
				// The thermostat dialog; back here makes entry -1 and ends the chain.
				go = call70(ref s3d.thermostat);
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 1))
			{
				// The fan coil dialog, sized by s3d.nzones.
				go = call91(ref s3d.fancoils, s3d.nzones);
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 2))
			{
				// The chilled water loop dialog.
				go = call88(ref s3d.chilledwater);
				if (go)
				{
					entry++;
				}
			}
			if (go && entry == 3)
			{
				EnergyPlusLibrary.EPelectricchiller chiller = new EnergyPlusLibrary.EPelectricchiller();
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 4))
			{
				// The hot water loop dialog, the last step that shows anything.
				go = call84(ref s3d.hotwater);
				if (go)
				{
					entry++;
				}
			}
			// A step with no dialog: it only moves entry on.
			if (go && entry == 5)
			{
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 6))
			{
				int boilertype;
				boilertype = s3d.chillers[0].boilertype;
				if (go)
				{
					entry++;
				}
			}
			// After a forward run entry is 7 and matches no block, so the method returns.
			if (!go)
			{
				entry--;
				sequence3b(entry, s3d, hw);
			}
		}
		
		/// <summary>
		/// Backward half of sequence3. Steps 6, 5 and 3 show no dialog going back either, so back
		/// on the hot water dialog lands on the chilled water dialog, and back on the fan coils
		/// leads to the thermostat.
		/// </summary>
		private void sequence3b(int entry, EnergyPlusLibrary.sequence3data s3d, bool hw)
		{
			bool go = false;
			if (!go && entry == 6)
			{
				int boilertype;
				boilertype = s3d.chillers[0].boilertype;
				
				if (!go)
				{
					entry--;
				}
			}
			if (!go && entry == 5)
			{
				if (!go)
				{
					entry--;
				}
			}
			// The hot water loop re-shown going back.
			if (!go && (entry == 4))
			{
				go = call84(ref s3d.hotwater);
				if (!go)
				{
					entry--;
				}
			}
			// A step with no dialog: going back it only lowers entry.
			if (!go && entry == 3)
			{
				EnergyPlusLibrary.EPelectricchiller chiller;
				chiller = new EnergyPlusLibrary.EPelectricchiller();
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 2))
			{
				go = call88(ref s3d.chilledwater);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 1))
			{
				go = call91(ref s3d.fancoils, s3d.nzones);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 0))
			{
				go = call70(ref s3d.thermostat);
				if (!go)
				{
					entry--;
				}
			}
			// A forward answer resumes sequence3 at the following step.
			if (go)
			{
				entry++;
				sequence3(entry, s3d, hw);
			}
		}
		
		//switch for sequence 4 (vav systems simple system)
		private void sequence4s(int entry, EnergyPlusLibrary.sequence4data s4d, string systemname)
		{
			// Short VAV chain: fan, cooling coil, heating coil, outdoor air, reheat type and, only
			// when hot water is needed, the boiler. After the heating coil and reheat steps, hw,
			// nboilers, boilers and the hot water loop are set or cleared to match the coil
			// choices.
			bool go = true;
			if ((entry == 0) & go)
			{
				// VAV fan through Form111.
				go = call111(ref s4d.fan);
				if (go)
				{
					entry++;
				}
			}
			if ((entry == 1) & go)
			{
				// This call113 overload takes the VAV coil and reads it back with Getcoil.
				go = call113(ref s4d.ccoil);
				if (go)
				{
					entry++;
				}
			}
			if ((entry == 2) & go)
			{
				// After the heating coil dialog, coil type 4 sets hw and makes sure one boiler and
				// a hot water loop exist. Otherwise a reheat type of 3 in any zone also keeps or
				// adds them. When neither holds, hw is cleared and the boilers and loop are
				// dropped.
				go = call114(ref s4d.hcoil); bool check = false;
				if (s4d.hcoil.coiltype == 4)
				{
					s4d.hw = true; check = true;
					// A boiler is added only when the count is zero or less, so an existing boiler
					// list and loop keep their edited values.
					if (s4d.nboilers <= 0) {s4d.nboilers = 1; s4d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
					if (s4d.hotwater == null) {s4d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
				}
				// check records that coil type 4 has already settled the hot water question.
				if (!check)
				{
					bool reheat = false;
					for (int i = 0; i < s4d.nzones; i ++) {if (s4d.rhcoils[i].rhtype == 3){reheat = true;}}
					// In this branch hw is left as it was; only the boiler and loop are ensured.
					if (reheat){if (s4d.nboilers <= 0) {s4d.nboilers = 1; s4d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
						if (s4d.hotwater == null) {s4d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}}
					else {s4d.hw = false; 
						// All 100 boiler slots are nulled, not only the first nboilers.
						if (s4d.nboilers > 0) {s4d.nboilers = 0; for (int i = 0; i < 100; i ++){s4d.boilers[i] = null;}}
						if (s4d.hotwater != null) {s4d.hotwater = null;}}
				}
				if (go)
				{
					entry++;
				}
			}
			if ((entry == 3) & go)
			{
				// The true flag passed here marks the outdoor air system as VAV.
				go = call115(ref s4d.econ, ref s4d.heatrecov, true);
				if (go)
				{
					entry++;
				}
			}
			if ((entry == 4) & go)
			{
				// call119 sets a single reheat type on every zone, so the loop below sees either
				// all zones or none with type 3.
				go = call119(ref s4d.rhcoils, s4d.nzones);
				bool check = false;
				// Any zone with reheat type 3 sets hw and ensures a boiler and a hot water loop.
				for (int i = 0; i < s4d.nzones; i ++)
				{
					if (s4d.rhcoils[i].rhtype == 3)
					{
						check = true;
						s4d.hw = true;
						if (s4d.nboilers <= 0) {s4d.nboilers = 1; s4d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
						if (s4d.hotwater == null) {s4d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
					}
				}
				// Without type 3 reheat, the heating coil type decides again, so the plant is
				// removed only when neither coil needs it.
				if (!check)
				{
					if (s4d.hcoil.coiltype == 4)
					{
						s4d.hw = true;
						if (s4d.nboilers <= 0) {s4d.nboilers = 1; s4d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
						if (s4d.hotwater == null) {s4d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
					}
					else
					{
						s4d.hw = false;
						if (s4d.nboilers > 0) {s4d.nboilers = 0; for (int i = 0; i < 100; i ++){s4d.boilers[i] = null;}}
						if (s4d.hotwater != null) {s4d.hotwater = null;}
					}
				}
				// Entry moves on to the boiler step only when hw is set. Otherwise entry stays at
				// 4, no later block matches, and the chain ends after the reheat dialog with go
				// true.
				if (go && s4d.hw) {entry++;}
			}
			if ((entry == 5) & go)
			{
				// The boiler dialog edits boilers[0], which the step above has created whenever hw
				// is set.
				go = call116(ref s4d.boilers[0]);
				if (go)
				{
					entry++;
				}
			}
			// Back from any step hands over to sequence4bs one step lower.
			if (!go)
			{
				entry--;
				sequence4bs(entry, s4d, systemname);
			}
		}
		
		/// <summary>
		/// Backward half of the short VAV chain. It repeats the hot water bookkeeping after the
		/// heating coil and reheat dialogs, so changes made while going back also keep the plant in
		/// line with the coils.
		/// </summary>
		private void sequence4bs(int entry, EnergyPlusLibrary.sequence4data s4d, string systemname)
		{
			bool go = false;
			
			// The boiler step re-shown going back edits boilers[0].
			if (entry == 5 && !go)
			{
				go = call116(ref s4d.boilers[0]);
				if (!go)
				{
					entry--;
				}
			}
			// Re-showing the reheat type reruns the same plant checks as going forward.
			if ((entry == 4) & !go)
			{
				go = call119(ref s4d.rhcoils, s4d.nzones);
				bool check = false;
				for (int i = 0; i < s4d.nzones; i ++)
				{
					if (s4d.rhcoils[i].rhtype == 3)
					{
						check = true;
						s4d.hw = true;
						if (s4d.nboilers <= 0) {s4d.nboilers = 1; s4d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
						if (s4d.hotwater == null) {s4d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
					}
				}
				if (!check)
				{
					if (s4d.hcoil.coiltype == 4)
					{
						s4d.hw = true;
						if (s4d.nboilers <= 0) {s4d.nboilers = 1; s4d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
						if (s4d.hotwater == null) {s4d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
					}
					else
					{
						s4d.hw = false;
						if (s4d.nboilers > 0) {s4d.nboilers = 0; for (int i = 0; i < 100; i ++){s4d.boilers[i] = null;}}
						if (s4d.hotwater != null) {s4d.hotwater = null;}
					}
				}
				// Back on reheat continues down to the outdoor air dialog in the same call.
				if (!go) {entry--;}
			}
			if ((entry == 3) & !go)
			{
				go = call115(ref s4d.econ, ref s4d.heatrecov, true);
				if (!go)
				{
					entry--;
				}
			}
			// Re-showing the heating coil reruns the coil type 4 and reheat checks.
			if (entry == 2 && !go)
			{
				go = call114(ref s4d.hcoil); bool check = false;
				if (s4d.hcoil.coiltype == 4)
				{
					s4d.hw = true; check = true;
					if (s4d.nboilers <= 0) {s4d.nboilers = 1; s4d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
					if (s4d.hotwater == null) {s4d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
				}
				if (!check)
				{
					bool reheat = false;
					for (int i = 0; i < s4d.nzones; i ++) {if (s4d.rhcoils[i].rhtype == 3){reheat = true;}}
					if (reheat){if (s4d.nboilers <= 0) {s4d.nboilers = 1; s4d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
						if (s4d.hotwater == null) {s4d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}}
					else {s4d.hw = false; 
						if (s4d.nboilers > 0) {s4d.nboilers = 0; for (int i = 0; i < 100; i ++){s4d.boilers[i] = null;}}
						if (s4d.hotwater != null) {s4d.hotwater = null;}}
				}
				if (!go)
				{
					entry--;
				}
			}
			if (entry == 1 && !go)
			{
				go = call113(ref s4d.ccoil);
				if (!go)
				{
					entry--;
				}
			}
			// Back on the VAV fan leaves entry at -1 and ends the chain.
			if (entry == 0 && !go)
			{
				go = call111(ref s4d.fan);
				if (!go)
				{
					entry--;
				}
			}
			// A forward answer restarts sequence4s one step after the accepted dialog.
			if (go)
			{
				entry++;
				sequence4s(entry, s4d, systemname);
			}
		}
		
		//switch for sequence 4 (vav systems full system)
		private void sequence4(int entry, EnergyPlusLibrary.sequence4data s4d, string[] attachedzonenames, int attachedzones, string systemname)
		{
			// Full VAV chain, steps 0 to 11: zones, thermostat, supply air, outdoor air minimum,
			// baseboards, reheat coils, fan, cooling coil, heating coil, outdoor air controller,
			// then the hot water loop and boiler only when hw is set.
			bool go = true;
			if ((entry == 0) & go)
			{
				// Zone assignment with the VAV overload, which also remaps supply air and reheat
				// coil records.
				go = callassignzones(ref s4d, ref attachedzones, ref attachedzonenames, systemname);
				if (go)
				{
					entry++;
				}
			}
			if ((entry == 1) & go)
			{
				go = call70(ref s4d.thermostat);
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 2))
			{
				// Supply air for plain VAV boxes, Form108, labeled with the attached names.
				go = call108(ref s4d.zonesupplyair, attachedzonenames, s4d.nzones);
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 3))
			{
				// Outdoor air minimum with the vav flag true.
				go = call71(ref s4d.oams, s4d.nzones, true);
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 4))
			{
				go = call72(ref s4d.baseboards, s4d.nzones);
				if (go)
				{
					entry++;
				}
			}
			if (go && entry == 5)
			{
				// The full chain uses the per-zone reheat dialog Form79 rather than the single
				// type picker of the short chain; the plant checks after it match those in
				// sequence4s.
				go = call79(ref s4d.rhcoils, s4d.nzones);
				bool check = false;
				for (int i = 0; i < s4d.nzones; i ++)
				{
					if (s4d.rhcoils[i].rhtype == 3)
					{
						check = true;
						s4d.hw = true;
						if (s4d.nboilers <= 0) {s4d.nboilers = 1; s4d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
						if (s4d.hotwater == null) {s4d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
					}
				}
				// With no type 3 reheat, coil type 4 on the heating coil still keeps the hot water
				// plant; note the heating coil dialog itself comes later, at step 8.
				if (!check)
				{
					if (s4d.hcoil.coiltype == 4)
					{
						s4d.hw = true;
						if (s4d.nboilers <= 0) {s4d.nboilers = 1; s4d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
						if (s4d.hotwater == null) {s4d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
					}
					else
					{
						s4d.hw = false;
						if (s4d.nboilers > 0) {s4d.nboilers = 0; for (int i = 0; i < 100; i ++){s4d.boilers[i] = null;}}
						if (s4d.hotwater != null) {s4d.hotwater = null;}
					}
				}
				if (go)
				{
					entry++;
				}
			}
			if (go && entry == 6)
			{
				// VAV fan through call110, which reads it back with GetDatavav.
				go = call110(ref s4d.fan, true);
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 7))
			{
				// The cooling coil dialog sees the VAV fan from step 6 and the thermostat from
				// step 1.
				go = call81(ref s4d.ccoil, s4d.fan, s4d.thermostat);
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 8))
			{
				// Heating coil dialog, Form82; the plant checks after it follow the same order as
				// the short chain.
				go = call82(ref s4d.hcoil);
				bool check = false;
				if (s4d.hcoil.coiltype == 4)
				{
					s4d.hw = true; check = true;
					if (s4d.nboilers <= 0) {s4d.nboilers = 1; s4d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
					if (s4d.hotwater == null) {s4d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
				}
				// Reached when coil type is not 4; then type 3 reheat alone decides whether the
				// plant stays.
				if (!check)
				{
					bool reheat = false;
					for (int i = 0; i < s4d.nzones; i ++)
					{
						if (s4d.rhcoils[i].rhtype == 3)
						{reheat = true;}
					}
					if (reheat)
					{
						if (s4d.nboilers <= 0) {s4d.nboilers = 1; s4d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
						if (s4d.hotwater == null) {s4d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
					}
					else
					{
						s4d.hw = false;
						if (s4d.nboilers > 0) {s4d.nboilers = 0; for (int i = 0; i < 100; i ++){s4d.boilers[i] = null;}}
						if (s4d.hotwater != null) {s4d.hotwater = null;}
					}
				}
				if (go)
				{
					entry++;
				}
			}
			if (go && entry == 9)
			{
				go = call83(ref s4d.econ, ref s4d.heatrecov, s4d.fan.opmodeschedule);
				// The hw gate sits on the outdoor air step: without hot water, entry stays at 9
				// and the chain ends there, skipping the loop and boiler dialogs.
				if (go && s4d.hw)
				{
					entry++;
				}
			}
			if (go && (entry == 10))
			{
				// The hot water loop, created by the bookkeeping whenever hw is set.
				go = call84(ref s4d.hotwater);
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 11))
			{
				// The boiler step also edits the shared pump powers.
				go = call85(ref s4d.boilers[0], ref s4d.pumps);
				if (go)
				{
					entry++;
				}
			}
			// Back from any step hands over to sequence4b one step lower.
			if (!go)
			{
				entry--;
				sequence4b(entry, s4d, attachedzonenames, attachedzones, systemname);
			}
		}
		
		/// <summary>
		/// Backward half of sequence4, rerunning the same hot water bookkeeping when the heating
		/// coil or reheat dialogs are shown again.
		/// </summary>
		private void sequence4b(int entry, EnergyPlusLibrary.sequence4data s4d, string[] attachedzonenames, int attachedzones, string systemname)
		{
			bool go = false;
			
			// Going back from the boiler re-shows the hot water loop, then the outdoor air
			// controller, and so on down.
			if (!go && (entry == 11))
			{
				go = call85(ref s4d.boilers[0], ref s4d.pumps);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 10))
			{
				go = call84(ref s4d.hotwater);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 9))
			{
				go = call83(ref s4d.econ, ref s4d.heatrecov, s4d.fan.opmodeschedule);
				if (!go)
				{
					entry--;
				}
			}
			// The heating coil re-shown going back, followed by the same plant checks as forward.
			if (!go && entry == 8)
			{
				go = call82(ref s4d.hcoil);
				bool check = false;
				if (s4d.hcoil.coiltype == 4)
				{
					s4d.hw = true; check = true;
					if (s4d.nboilers <= 0) {s4d.nboilers = 1; s4d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
					if (s4d.hotwater == null) {s4d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
				}
				if (!check)
				{
					bool reheat = false;
					for (int i = 0; i < s4d.nzones; i ++){if (s4d.rhcoils[i].rhtype == 3){reheat = true;}}
					if (reheat)
					{
						if (s4d.nboilers <= 0) {s4d.nboilers = 1; s4d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
						if (s4d.hotwater == null) {s4d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
					}
					else
					{
						s4d.hw = false;
						if (s4d.nboilers > 0) {s4d.nboilers = 0; for (int i = 0; i < 100; i ++){s4d.boilers[i] = null;}}
						if (s4d.hotwater != null) {s4d.hotwater = null;}
					}
				}
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 7))
			{
				go = call81(ref s4d.ccoil, s4d.fan, s4d.thermostat);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 6))
			{
				go = call110(ref s4d.fan, true);
				if (!go)
				{
					entry--;
				}
			}
			// The reheat dialog re-shown going back, followed by the same plant checks as forward.
			if (!go && (entry == 5))
			{
				go = call79(ref s4d.rhcoils, s4d.nzones);
				bool check = false;
				for (int i = 0; i < s4d.nzones; i ++)
				{
					if (s4d.rhcoils[i].rhtype == 3)
					{
						check = true;
						s4d.hw = true;
						if (s4d.nboilers <= 0) {s4d.nboilers = 1; s4d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
						if (s4d.hotwater == null) {s4d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
					}
				}
				if (!check)
				{
					if (s4d.hcoil.coiltype == 4)
					{
						s4d.hw = true;
						if (s4d.nboilers <= 0) {s4d.nboilers = 1; s4d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
						if (s4d.hotwater == null) {s4d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
					}
					else
					{
						s4d.hw = false;
						if (s4d.nboilers > 0) {s4d.nboilers = 0; for (int i = 0; i < 100; i ++){s4d.boilers[i] = null;}}
						if (s4d.hotwater != null) {s4d.hotwater = null;}
					}
				}
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 4))
			{
				go = call72(ref s4d.baseboards, s4d.nzones);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 3))
			{
				go = call71(ref s4d.oams, s4d.nzones, true);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 2))
			{
				go = call108(ref s4d.zonesupplyair, attachedzonenames, s4d.nzones);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 1))
			{
				go = call70(ref s4d.thermostat);
				if (!go)
				{
					entry--;
				}
			}
			// Back on zone assignment leaves entry at -1 and ends the chain.
			if (entry == 0 && !go)
			{
				go = callassignzones(ref s4d, ref attachedzones, ref attachedzonenames, systemname);
				if (!go)
				{
					entry--;
				}
			}
			// A forward answer resumes sequence4 one step after the accepted dialog.
			if (go)
			{
				entry++;
				sequence4(entry, s4d, attachedzonenames, attachedzones, systemname);
			}
		}
		
		//switch for sequence 5 (FPVAV systems simple system)
		private void sequence5s(int entry, EnergyPlusLibrary.sequence5data s5d, string systemname)
		{
			// Short fan powered VAV chain with the same steps as sequence4s, except that the
			// forward heating coil step does no hot water bookkeeping; that happens only after the
			// reheat step.
			bool go = true;
			if ((entry == 0) & go)
			{
				// VAV fan through Form111.
				go = call111(ref s5d.fan);
				if (go)
				{
					entry++;
				}
			}
			if ((entry == 1) & go)
			{
				go = call113(ref s5d.ccoil);
				if (go)
				{
					entry++;
				}
			}
			if ((entry == 2) & go)
			{
				// The heating coil dialog alone; coil type 4 is checked at the reheat step below.
				go = call114(ref s5d.hcoil);
				if (go)
				{
					entry++;
				}
			}
			if ((entry == 3) & go)
			{
				// Outdoor air with the vav flag true.
				go = call115(ref s5d.econ, ref s5d.heatrecov, true);
				if (go)
				{
					entry++;
				}
			}
			if ((entry == 4) & go)
			{
				// As in sequence4s, call119 gives every zone the same reheat type before the plant
				// check.
				go = call119(ref s5d.rhcoils, s5d.nzones); bool check = false;
				for (int i = 0; i < s5d.nzones; i ++)
				{
					if (s5d.rhcoils[i].rhtype == 3)
					{
						check = true;
						s5d.hw = true;
						if (s5d.nboilers <= 0) {s5d.nboilers = 1; s5d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
						if (s5d.hotwater == null) {s5d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
					}
				}
				if (!check)
				{
					if (s5d.hcoil.coiltype == 4){
						s5d.hw = true;
						if (s5d.nboilers <= 0) {s5d.nboilers = 1; s5d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
						if (s5d.hotwater == null) {s5d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
					}
					else{
						s5d.hw = false;
						if (s5d.nboilers > 0) {s5d.nboilers = 0; for (int i = 0; i < 100; i ++){s5d.boilers[i] = null;}}
						if (s5d.hotwater != null) {s5d.hotwater = null;}}
				}
				// Without hot water the chain ends after the reheat step, never reaching the
				// boiler.
				if (go && s5d.hw){entry++;}
			}
			if ((entry == 5) & go)
			{
				// The boiler dialog on boilers[0], created by the bookkeeping above when hw is
				// set.
				go = call116(ref s5d.boilers[0]);
				if (go)
				{
					entry++;
				}
			}
			if (!go)
			{
				entry--;
				sequence5bs(entry, s5d, systemname);
			}
		}
		
		/// <summary>
		/// Backward half of sequence5s. Unlike the forward heating coil step, re-showing the
		/// heating coil here does run the hot water checks.
		/// </summary>
		private void sequence5bs(int entry, EnergyPlusLibrary.sequence5data s5d, string systemname)
		{
			bool go = false;
			
			if (entry == 5 && !go)
			{
				go = call116(ref s5d.boilers[0]);
				if (!go)
				{
					entry--;
				}
			}
			if (entry == 4 && !go)
			{
				// The reheat type picker re-shown, followed by the same checks as forward.
				go = call119(ref s5d.rhcoils, s5d.nzones);
				bool check = false;
				for (int i = 0; i < s5d.nzones; ++i)
				{
					if (s5d.rhcoils[i].rhtype == 3)
					{
						check = true;
						s5d.hw = true;
						if (s5d.nboilers <= 0) {s5d.nboilers = 1; s5d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
						if (s5d.hotwater == null) {s5d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
					}
				}
				if (!check)
				{
					if (s5d.hcoil.coiltype == 4)
					{
						s5d.hw = true;
						if (s5d.nboilers <= 0) {s5d.nboilers = 1; s5d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
						if (s5d.hotwater == null) {s5d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
					}
					else
					{
						s5d.hw = false;
						if (s5d.nboilers > 0) {s5d.nboilers = 0; for (int i = 0; i < 100; i ++){s5d.boilers[i] = null;}}
						if (s5d.hotwater != null) {s5d.hotwater = null;}
					}
				}
				if (!go) {entry--;}
			}
			if ((entry == 3) & !go)
			{
				go = call115(ref s5d.econ, ref s5d.heatrecov, true);
				if (!go)
				{
					entry--;
				}
			}
			if (entry == 2 && !go)
			{
				// The heating coil re-shown with the coil type 4 and reheat checks that
				// sequence4bs also runs.
				go = call114(ref s5d.hcoil); bool check = false;
				if (s5d.hcoil.coiltype == 4)
				{
					s5d.hw = true;check  = true;
					if (s5d.nboilers <= 0) {s5d.nboilers = 1; s5d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
					if (s5d.hotwater == null) {s5d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
				}
				if (!check)
				{
					bool reheat = false;
					for (int i = 0; i < s5d.nzones; i ++){if (s5d.rhcoils[i].rhtype == 3){reheat = true;}}
					if (reheat)
					{
						if (s5d.nboilers <= 0) {s5d.nboilers = 1; s5d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
						if (s5d.hotwater == null) {s5d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
					}
					else
					{
						s5d.hw = false;
						if (s5d.nboilers > 0) {s5d.nboilers = 0; for (int i = 0; i < 100; i ++){s5d.boilers[i] = null;}}
						if (s5d.hotwater != null) {s5d.hotwater = null;}
					}
				}
				if (!go)
				{
					entry--;
				}
			}
			if (entry == 1 && !go)
			{
				go = call113(ref s5d.ccoil);
				if (!go)
				{
					entry--;
				}
			}
			if (entry == 0 && !go)
			{
				go = call111(ref s5d.fan);
				if (!go)
				{
					entry--;
				}
			}
			// A forward answer restarts sequence5s one step after the accepted dialog.
			if (go)
			{
				entry++;
				sequence5s(entry, s5d, systemname);
			}
		}
		
		//switch for sequence 5 (FPVAV systems full system)
		private void sequence5(int entry, EnergyPlusLibrary.sequence5data s5d, string[] attachedzonenames, int attachedzones, string systemname)
		{
			// Full fan powered VAV chain, steps 0 to 12, with fan boxes inserted at step 4 ahead
			// of baseboards; the hot water loop and boiler follow only when hw is set.
			bool go = true;
			if ((entry == 0) & go)
			{
				// Zone assignment with the fan powered overload, which also remaps fan box
				// records.
				go = callassignzones(ref s5d, ref attachedzones, ref attachedzonenames, systemname);
				if (go)
				{
					entry++;
				}
			}
			if ((entry == 1) & go)
			{
				go = call70(ref s5d.thermostat);
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 2))
			{
				// Fan powered supply air, Form109.
				go = call109(ref s5d.zonesupplyair, attachedzonenames, s5d.nzones);
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 3))
			{
				// Outdoor air minimum with the vav flag true.
				go = call71(ref s5d.oams, s5d.nzones, true);
				if (go)
				{
					entry++;
				}
			}
			if (go && entry == 4)
			{
				// Fan box dialog, sized by the zone count just set by the zone step.
				go = call80(ref s5d.fanboxes, s5d.nzones);
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 5))
			{
				go = call72(ref s5d.baseboards, s5d.nzones);
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 6))
			{
				// Per-zone reheat coils, then the same plant checks as the VAV chain.
				go = call79(ref s5d.rhcoils, s5d.nzones); bool check = false;
				for (int i = 0; i < s5d.nzones; i ++)
				{
					if (s5d.rhcoils[i].rhtype == 3)
					{
						check = true;
						s5d.hw = true;
						if (s5d.nboilers <= 0) {s5d.nboilers = 1; s5d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
						if (s5d.hotwater == null) {s5d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
					}
				}
				if (!check)
				{
					if (s5d.hcoil.coiltype == 4)
					{
						s5d.hw = true;
						if (s5d.nboilers <= 0) {s5d.nboilers = 1; s5d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
						if (s5d.hotwater == null) {s5d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
					}
					else
					{
						s5d.hw = false;
						if (s5d.nboilers > 0) {s5d.nboilers = 0; for (int i = 0; i < 100; i ++){s5d.boilers[i] = null;}}
						if (s5d.hotwater != null) {s5d.hotwater = null;}
					}
				}
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 7))
			{
				// VAV fan through the call110 overload that reads back with GetDatavav.
				go = call110(ref s5d.fan, true);
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 8))
			{
				// The cooling coil dialog sees the fan from step 7 and the thermostat from step 1.
				go = call81(ref s5d.ccoil, s5d.fan, s5d.thermostat);
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 9))
			{
				// Heating coil, then the coil type 4 and reheat checks.
				go = call82(ref s5d.hcoil); bool check = false;
				if (s5d.hcoil.coiltype == 4)
				{
					s5d.hw = true; check = true;
					if (s5d.nboilers <= 0) {s5d.nboilers = 1; s5d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
					if (s5d.hotwater == null) {s5d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
				}
				if (!check)
				{
					bool reheat = false;
					for (int i = 0; i < s5d.nzones; i ++){if (s5d.rhcoils[i].rhtype == 3){reheat = true;}}
					if (reheat)
					{
						if (s5d.nboilers <= 0) {s5d.nboilers = 1; s5d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
						if (s5d.hotwater == null) {s5d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
					}
					else
					{
						s5d.hw = false;
						if (s5d.nboilers > 0) {s5d.nboilers = 0; for (int i = 0; i < 100; i ++){s5d.boilers[i] = null;}}
						if (s5d.hotwater != null) {s5d.hotwater = null;}
					}
				}
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 10))
			{
				go = call83(ref s5d.econ, ref s5d.heatrecov, s5d.fan.opmodeschedule);
				// The same hw gate as sequence4, one step later: without hot water the chain ends
				// after the outdoor air controller.
				if (go && s5d.hw)
				{
					entry++;
				}
			}
			if (go && (entry == 11))
			{
				go = call84(ref s5d.hotwater);
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 12))
			{
				// Boiler with shared pump powers, on boilers[0].
				go = call85(ref s5d.boilers[0], ref s5d.pumps);
				if (go)
				{
					entry++;
				}
			}
			if (!go)
			{
				entry--;
				sequence5b(entry, s5d, attachedzonenames, attachedzones, systemname);
			}
		}
		
		/// <summary>
		/// Backward half of sequence5, from the boiler at 12 down to zone assignment.
		/// </summary>
		private void sequence5b(int entry, EnergyPlusLibrary.sequence5data s5d, string[] attachedzonenames, int attachedzones, string systemname)
		{
			bool go = false;
			
			// Each block re-shows its dialog and steps further down while the user keeps going
			// back.
			if (!go && (entry == 12))
			{
				go = call85(ref s5d.boilers[0], ref s5d.pumps);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 11))
			{
				go = call84(ref s5d.hotwater);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 10))
			{
				go = call83(ref s5d.econ, ref s5d.heatrecov, s5d.fan.opmodeschedule);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 9))
			{
				go = call82(ref s5d.hcoil); bool check = false;
				if (s5d.hcoil.coiltype == 4)
				{
					s5d.hw = true; check = true;
					if (s5d.nboilers <= 0) {s5d.nboilers = 1; s5d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
					if (s5d.hotwater == null) {s5d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
				}
				if (!check)
				{
					bool reheat = false;
					for (int i = 0; i < s5d.nzones; i ++) {if (s5d.rhcoils[i].rhtype == 3){reheat = true;}}
					if (reheat)
					{
						if (s5d.nboilers <= 0) {s5d.nboilers = 1; s5d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
						if (s5d.hotwater == null) {s5d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
					}
					else
					{
						s5d.hw = false;
						if (s5d.nboilers > 0) {s5d.nboilers = 0; for (int i = 0; i < 100; i ++){s5d.boilers[i] = null;}}
						if (s5d.hotwater != null) {s5d.hotwater = null;}
					}
				}
				if (!go)
				{
					entry--;
				}
			}
			if (!go && entry == 8)
			{
				go = call81(ref s5d.ccoil, s5d.fan, s5d.thermostat);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 7))
			{
				go = call110(ref s5d.fan, true);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 6))
			{
				go = call79(ref s5d.rhcoils, s5d.nzones);
				bool check = false;
				for (int i = 0; i < s5d.nzones; i ++)
				{
					if (s5d.rhcoils[i].rhtype == 3)
					{
						check = true;
						s5d.hw = true;
						if (s5d.nboilers <= 0) {s5d.nboilers = 1; s5d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
						if (s5d.hotwater == null) {s5d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
					}
				}
				if (!check)
				{
					if (s5d.hcoil.coiltype == 4)
					{
						s5d.hw = true;
						if (s5d.nboilers <= 0) {s5d.nboilers = 1; s5d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
						if (s5d.hotwater == null) {s5d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
					}
					else
					{
						s5d.hw = false;
						if (s5d.nboilers > 0) {s5d.nboilers = 0; for (int i = 0; i < 100; i ++){s5d.boilers[i] = null;}}
						if (s5d.hotwater != null) {s5d.hotwater = null;}
					}
				}
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 5))
			{
				go = call72(ref s5d.baseboards, s5d.nzones);
				if (!go)
				{
					entry--;
				}
			}
			// The fan box dialog re-shown going back.
			if (!go && (entry == 4))
			{
				go = call80(ref s5d.fanboxes, s5d.nzones);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 3))
			{
				go = call71(ref s5d.oams, s5d.nzones, true);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 2))
			{
				go = call109(ref s5d.zonesupplyair, attachedzonenames, s5d.nzones);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 1))
			{
				go = call70(ref s5d.thermostat);
				if (!go)
				{
					entry--;
				}
			}
			// Back on zone assignment leaves entry at -1 and ends the chain.
			if (entry == 0 && !go)
			{
				go = callassignzones(ref s5d, ref attachedzones, ref attachedzonenames, systemname);
				if (!go)
				{
					entry--;
				}
			}
			if (go)
			{
				entry++;
				sequence5(entry, s5d, attachedzonenames, attachedzones, systemname);
			}
		}
		
		//switch for sequence 6 (Watercooled VAV systems simple system)
		private void sequence6s(int entry, EnergyPlusLibrary.sequence6data s6d, string systemname)
		{
			// Short chilled water VAV chain: fan, heating coil, preheat coil, outdoor air, reheat
			// coils, chiller and, only with hot water, the boiler. This short form has no cooling
			// coil step.
			bool go = true;
			if ((entry == 0) & go)
			{
				go = call111(ref s6d.fan);
				if (go)
				{
					entry++;
				}
			}
			if ((entry == 1) & go)
			{
				// Heating coil followed by the coil type 4 and reheat checks, as in sequence4s.
				go = call114(ref s6d.hcoil); bool check = false;
				if (s6d.hcoil.coiltype == 4)
				{
					s6d.hw = true; check = true;
					if (s6d.nboilers <= 0) {s6d.nboilers = 1; s6d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
					if (s6d.hotwater == null) {s6d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
				}
				if (!check)
				{
					bool reheat = false;
					for (int i = 0; i < s6d.nzones; i ++){if (s6d.rhcoils[i].rhtype == 3){reheat = true;}}
					if (reheat)
					{
						if (s6d.nboilers <= 0) {s6d.nboilers = 1; s6d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
						if (s6d.hotwater == null) {s6d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
					}
					else
					{
						s6d.hw = false;
						if (s6d.nboilers > 0) {s6d.nboilers = 0; for (int i = 0; i < 100; i ++){s6d.boilers[i] = null;}}
						if (s6d.hotwater != null) {s6d.hotwater = null;}
					}
				}
				if (go)
				{
					entry++;
				}
			}
			if ((entry == 2) & go)
			{
				// Preheat uses the Form118 overload for VAV coils, which copies only the coil type
				// back.
				go = call118(ref s6d.phcoil, "Preheat Coil");
				if (go)
				{
					entry++;
				}
			}
			if ((entry == 3) & go)
			{
				// Outdoor air with the vav flag true.
				go = call115(ref s6d.econ, ref s6d.heatrecov, true);
				if (go)
				{
					entry++;
				}
			}
			if ((entry == 4) & go)
			{
				// This short chain uses the per-zone reheat dialog Form79, not the single type
				// picker of the packaged VAV short chains.
				go = call79(ref s6d.rhcoils, s6d.nzones); bool check = false;
				for (int i = 0; i < s6d.nzones; i ++)
				{
					if (s6d.rhcoils[i].rhtype == 3)
					{
						check = true;
						s6d.hw = true;
						if (s6d.nboilers <= 0) {s6d.nboilers = 1; s6d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
						if (s6d.hotwater == null) {s6d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
					}
				}
				if (!check)
				{
					if (s6d.hcoil.coiltype == 4)
					{
						s6d.hw = true;
						if (s6d.nboilers <= 0) {s6d.nboilers = 1; s6d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
						if (s6d.hotwater == null) {s6d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
					}
					else
					{
						s6d.hw = false;
						if (s6d.nboilers > 0) {s6d.nboilers = 0; for (int i = 0; i < 100; i ++){s6d.boilers[i] = null;}}
						if (s6d.hotwater != null) {s6d.hotwater = null;}
					}
				}
				if (go)
				{
					entry++;
				}
			}
			if ((entry == 5) & go)
			{
				// The chiller dialog edits chillers[0] and the electric chiller; the hw gate
				// follows it, so without hot water the chain ends here.
				go = call117(ref s6d.chillers[0], ref s6d.electricchiller);
				if (go && s6d.hw)
				{
					entry++;
				}
			}
			if ((entry == 6) & go)
			{
				// The boiler dialog on boilers[0], present whenever hw is set.
				go = call116(ref s6d.boilers[0]);
				if (go)
				{
					entry++;
				}
			}
			if (!go)
			{
				entry--;
				sequence6bs(entry, s6d, systemname);
			}
		}
		
		/// <summary>
		/// Backward half of sequence6s, rerunning the plant checks when the reheat or heating coil
		/// dialogs are shown again.
		/// </summary>
		private void sequence6bs(int entry, EnergyPlusLibrary.sequence6data s6d, string systemname)
		{
			bool go = false;
			// Going back from the boiler re-shows the chiller, then the reheat coils.
			if (entry == 6 && !go)
			{
				go = call116(ref s6d.boilers[0]);
				if (!go)
				{
					entry--;
				}
			}
			// The chiller re-shown going back.
			if (entry == 5 && !go)
			{
				go = call117(ref s6d.chillers[0], ref s6d.electricchiller);
				if (!go)
				{
					entry--;
				}
			}
			if (entry == 4 && !go)
			{
				go = call79(ref s6d.rhcoils, s6d.nzones);
				bool check = false;
				for (int i = 0; i < s6d.nzones; ++i)
				{

					if (s6d.rhcoils[i].rhtype == 3)
					{
						check = true;
						s6d.hw = true;
						if (s6d.nboilers <= 0) {s6d.nboilers = 1; s6d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
						if (s6d.hotwater == null) {s6d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
					}
				}
				if (!check)
				{
					if (s6d.hcoil.coiltype == 4)
					{
						s6d.hw = true;
						if (s6d.nboilers <= 0) {s6d.nboilers = 1; s6d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
						if (s6d.hotwater == null) {s6d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
					}
					else
					{
						s6d.hw = false;
						if (s6d.nboilers > 0) {s6d.nboilers = 0; for (int i = 0; i < 100; i ++){s6d.boilers[i] = null;}}
						if (s6d.hotwater != null) {s6d.hotwater = null;}
					}
				}
				if (!go)
				{
					entry--;
				}
			}
			
			if (entry == 3 && !go)
			{
				go = call115(ref s6d.econ, ref s6d.heatrecov, true);
				if (!go)
				{
					entry--;
				}
			}
			// The preheat coil re-shown going back.
			if (entry == 2 && !go)
			{
				go = call118(ref s6d.phcoil, "Preheat Coil");
				if (!go)
				{
					entry--;
				}
			}
			if (entry == 1 && !go)
			{
				go = call114(ref s6d.hcoil); bool check = false;
				if (s6d.hcoil.coiltype == 4)
				{
					s6d.hw = true;check  = true;
					if (s6d.nboilers <= 0) {s6d.nboilers = 1; s6d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
					if (s6d.hotwater == null) {s6d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
				}
				if (!check)
				{
					bool reheat = false;
					for (int i = 0; i < s6d.nzones; i ++){if (s6d.rhcoils[i].rhtype == 3){reheat = true;}}
					if (reheat)
					{
						if (s6d.nboilers <= 0) {s6d.nboilers = 1; s6d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
						if (s6d.hotwater == null) {s6d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
					}
					else
					{
						s6d.hw = false;
						if (s6d.nboilers > 0) {s6d.nboilers = 0; for (int i = 0; i < 100; i ++){s6d.boilers[i] = null;}}
						if (s6d.hotwater != null) {s6d.hotwater = null;}
					}
				}
				if (!go)
				{
					entry--;
				}
			}
			if ((entry == 0) && !go)
			{
				go = call111(ref s6d.fan);
				if (!go)
				{
					entry--;
				}
			}
			// A forward answer restarts sequence6s one step after the accepted dialog.
			if (go)
			{
				entry++;
				sequence6s(entry, s6d, systemname);
			}
		}
		
		//switch for sequence 7 (Watercooled VAV fan powered systems simple system)
		private void sequence7s(int entry, EnergyPlusLibrary.sequence7data s7d, string systemname)
		{
			// Same short chain as sequence6s for the fan powered variant; the steps and hot water
			// handling match.
			bool go = true;
			if ((entry == 0) & go)
			{
				go = call111(ref s7d.fan);
				if (go)
				{
					entry++;
				}
			}
			if ((entry == 1) & go)
			{
				go = call114(ref s7d.hcoil); bool check = false;
				if (s7d.hcoil.coiltype == 4)
				{
					s7d.hw = true; check = true;
					if (s7d.nboilers <= 0) {s7d.nboilers = 1; s7d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
					if (s7d.hotwater == null) {s7d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
				}
				if (!check)
				{
					bool reheat = false;
					for (int i = 0; i < s7d.nzones; i ++){if (s7d.rhcoils[i].rhtype == 3){reheat = true;}}
					if (reheat)
					{
						if (s7d.nboilers <= 0) {s7d.nboilers = 1; s7d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
						if (s7d.hotwater == null) {s7d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
					}
					else
					{
						s7d.hw = false;
						if (s7d.nboilers > 0) {s7d.nboilers = 0; for (int i = 0; i < 100; i ++){s7d.boilers[i] = null;}}
						if (s7d.hotwater != null) {s7d.hotwater = null;}
					}
				}
				if (go)
				{
					entry++;
				}
			}
			if ((entry == 2) & go)
			{
				// Preheat through the VAV coil overload of call118.
				go = call118(ref s7d.phcoil, "Preheat Coil");
				if (go)
				{
					entry++;
				}
			}
			if ((entry == 3) & go)
			{
				go = call115(ref s7d.econ, ref s7d.heatrecov, true);
				if (go)
				{
					entry++;
				}
			}
			if ((entry == 4) & go)
			{
				go = call79(ref s7d.rhcoils, s7d.nzones);bool check = false;
				for (int i = 0; i < s7d.nzones; i ++)
				{
					if (s7d.rhcoils[i].rhtype == 3)
					{
						check = true;
						s7d.hw = true;
						if (s7d.nboilers <= 0) {s7d.nboilers = 1; s7d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
						if (s7d.hotwater == null) {s7d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
					}
				}
				if (!check)
				{
					if (s7d.hcoil.coiltype == 4)
					{
						s7d.hw = true;
						if (s7d.nboilers <= 0) {s7d.nboilers = 1; s7d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
						if (s7d.hotwater == null) {s7d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
					}
					else
					{
						s7d.hw = false;
						if (s7d.nboilers > 0) {s7d.nboilers = 0; for (int i = 0; i < 100; i ++){s7d.boilers[i] = null;}}
						if (s7d.hotwater != null) {s7d.hotwater = null;}
					}
				}
				if (go)
				{
					entry++;
				}
			}
			if ((entry == 5) & go)
			{
				// Chiller, then the hw gate that ends the chain when no hot water is needed.
				go = call117(ref s7d.chillers[0], ref s7d.electricchiller);
				if (go && s7d.hw)
				{
					entry++;
				}
			}
			if ((entry == 6) & go)
			{
				// Boiler on boilers[0].
				go = call116(ref s7d.boilers[0]);
				if (go)
				{
					entry++;
				}
			}
			if (!go)
			{
				entry--;
				sequence7bs(entry, s7d, systemname);
			}
		}
		
		/// <summary>
		/// Backward half of sequence7s, mirroring sequence6bs.
		/// </summary>
		private void sequence7bs(int entry, EnergyPlusLibrary.sequence7data s7d, string systemname)
		{
			bool go = false;
			if (entry == 6 && !go)
			{
				go = call116(ref s7d.boilers[0]);
				if (!go)
				{
					entry--;
				}
			}
			if (entry == 5 && !go)
			{
				// The chiller re-shown going back.
				go = call117(ref s7d.chillers[0], ref s7d.electricchiller);
				if (!go)
				{
					entry--;
				}
			}
			if (entry == 4 && !go)
			{
				go = call79(ref s7d.rhcoils, s7d.nzones); bool check = false;
				for (int i = 0; i < s7d.nzones; i ++)
				{
					if (s7d.rhcoils[i].rhtype == 3)
					{
						check = true;
						s7d.hw = true;
						if (s7d.nboilers <= 0) {s7d.nboilers = 1; s7d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
						if (s7d.hotwater == null) {s7d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
					}
				}
				if (!check)
				{
					if (s7d.hcoil.coiltype == 4)
					{
						s7d.hw = true;
						if (s7d.nboilers <= 0) {s7d.nboilers = 1; s7d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
						if (s7d.hotwater == null) {s7d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
					}
					else
					{
						s7d.hw = false;
						if (s7d.nboilers > 0) {s7d.nboilers = 0; for (int i = 0; i < 100; i ++){s7d.boilers[i] = null;}}
						if (s7d.hotwater != null) {s7d.hotwater = null;}
					}
				}
				if (!go) {entry--;}
			}
			if (entry == 3 && !go)
			{
				go = call115(ref s7d.econ, ref s7d.heatrecov, true);
				if (!go)
				{
					entry--;
				}
			}
			if (entry == 2 && !go)
			{
				go = call118(ref s7d.phcoil, "Preheat Coil");
				if (!go)
				{
					entry--;
				}
			}
			if (entry == 1 && !go)
			{
				go = call114(ref s7d.hcoil); bool check = false;
				if (s7d.hcoil.coiltype == 4)
				{
					s7d.hw = true;check  = true;
					if (s7d.nboilers <= 0) {s7d.nboilers = 1; s7d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
					if (s7d.hotwater == null) {s7d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
				}
				if (!check)
				{
					bool reheat = false;
					for (int i = 0; i < s7d.nzones; i ++){if (s7d.rhcoils[i].rhtype == 3){reheat = true;}}
					if (reheat)
					{
						if (s7d.nboilers <= 0) {s7d.nboilers = 1; s7d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
						if (s7d.hotwater == null) {s7d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
					}
					else
					{
						s7d.hw = false;
						if (s7d.nboilers > 0) {s7d.nboilers = 0; for (int i = 0; i < 100; i ++){s7d.boilers[i] = null;}}
						if (s7d.hotwater != null) {s7d.hotwater = null;}
					}
				}
				if (!go)
				{
					entry--;
				}
			}
			if ((entry == 0) && !go)
			{
				go = call111(ref s7d.fan);
				if (!go)
				{
					entry--;
				}
			}
			// A forward answer restarts sequence7s one step after the accepted dialog.
			if (go)
			{
				entry++;
				sequence7s(entry, s7d, systemname);
			}
		}
		
		//switch for sequence 6 (Watercooled VAV systems full system)
		private void sequence6(int entry, EnergyPlusLibrary.sequence6data s6d, string[] attachedzonenames, int attachedzones, string systemname)
		{
			// Full chilled water VAV chain, steps 0 to 15: zone setup through reheat coils, then
			// fan, cooling coil, heating coil, preheat coil, outdoor air, chilled water loop,
			// chiller, tower, and the hot water loop and boiler when hw is set.
			bool go = true;
			if ((entry == 0) & go)
			{
				go = callassignzones(ref s6d, ref attachedzones, ref attachedzonenames, systemname);
				if (go)
				{
					entry++;
				}
			}
			if ((entry == 1) & go)
			{
				go = call70(ref s6d.thermostat);
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 2))
			{
				// Plain VAV supply air, Form108.
				go = call108(ref s6d.zonesupplyair, attachedzonenames, s6d.nzones);
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 3))
			{
				go = call71(ref s6d.oams, s6d.nzones, true);
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 4))
			{
				go = call72(ref s6d.baseboards, s6d.nzones);
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 5))
			{
				// Per-zone reheat coils, then the plant checks.
				go = call79(ref s6d.rhcoils, s6d.nzones); bool check = false;
				for (int i = 0; i < s6d.nzones; i ++)
				{
					if (s6d.rhcoils[i].rhtype == 3)
					{
						check = true;
						s6d.hw = true;
						if (s6d.nboilers <= 0) {s6d.nboilers = 1; s6d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
						if (s6d.hotwater == null) {s6d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
					}
				}
				if (!check)
				{
					if (s6d.hcoil.coiltype == 4)
					{
						s6d.hw = true;
						if (s6d.nboilers <= 0) {s6d.nboilers = 1; s6d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
						if (s6d.hotwater == null) {s6d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
					}
					else
					{
						s6d.hw = false;
						if (s6d.nboilers > 0) {s6d.nboilers = 0; for (int i = 0; i < 100; i ++){s6d.boilers[i] = null;}}
						if (s6d.hotwater != null) {s6d.hotwater = null;}
					}
				}
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 6))
			{
				// VAV fan through the call110 overload that reads back with GetDatavav.
				go = call110(ref s6d.fan, true);
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 7))
			{
				// The cooling coil here is Form86 with no fan or thermostat input, unlike the
				// packaged VAV chain.
				go = call86(ref s6d.ccoil);
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 8))
			{
				// Heating coil through Form87 with its flag false, then the coil type 4 and reheat
				// checks.
				go = call87(ref s6d.hcoil, false); bool check = false;
				if (s6d.hcoil.coiltype == 4)
				{
					s6d.hw = true; check = true;
					if (s6d.nboilers <= 0) {s6d.nboilers = 1; s6d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
					if (s6d.hotwater == null) {s6d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
				}
				if (!check)
				{
					bool reheat = false;
					for (int i = 0; i < s6d.nzones; i ++)
					{
						if (s6d.rhcoils[i].rhtype == 3){reheat = true;}
					}
					if (reheat)
					{
						if (s6d.nboilers <= 0) {s6d.nboilers = 1; s6d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
						if (s6d.hotwater == null) {s6d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
					}
					else
					{
						s6d.hw = false;
						if (s6d.nboilers > 0) {s6d.nboilers = 0; for (int i = 0; i < 100; i ++){s6d.boilers[i] = null;}}
						if (s6d.hotwater != null) {s6d.hotwater = null;}
					}
				}
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 9))
			{
				// Preheat through the same Form87 with its flag true; no hot water check follows.
				go = call87(ref s6d.phcoil, true);
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 10))
			{
				// Outdoor air controller with the fan's operating schedule.
				go = call83(ref s6d.econ, ref s6d.heatrecov, s6d.fan.opmodeschedule);
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 11))
			{
				// Chilled water loop dialog.
				go = call88(ref s6d.chilledwater);
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 12))
			{
				// The chiller dialog also edits pump powers, which the tower and boiler dialogs
				// share.
				go = call89(ref s6d.chillers[0], ref s6d.electricchiller, ref s6d.pumps);
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 13))
			{
				// The tower dialog shows only when chillers[0].boilertype is 1; otherwise go keeps
				// the chiller step's true and the step passes without a dialog.
				if (s6d.chillers[0].boilertype == 1)
				{
					go = call90(ref s6d.towers[0], ref s6d.chilledwater, ref s6d.pumps, s6d.chillers[0]);
				}
				// The hw gate: without hot water, entry stays at 13 and the chain ends after the
				// chiller or tower.
				if (go && s6d.hw)
				{
					entry++;
				}
			}
			if (go && (entry == 14))
			{
				// Hot water loop, present whenever hw is set.
				go = call84(ref s6d.hotwater);
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 15))
			{
				go = call85(ref s6d.boilers[0], ref s6d.pumps);
				if (go)
				{
					entry++;
				}
			}
			if (!go)
			{
				entry--;
				sequence6b(entry, s6d, attachedzonenames, attachedzones, systemname);
			}
		}
		
		/// <summary>
		/// Backward half of sequence6, from the boiler at 15 down to zone assignment.
		/// </summary>
		private void sequence6b(int entry, EnergyPlusLibrary.sequence6data s6d, string[] attachedzonenames, int attachedzones, string systemname)
		{
			bool go = false;
			if (!go && (entry == 15))
			{
				go = call85(ref s6d.boilers[0], ref s6d.pumps);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 14))
			{
				go = call84(ref s6d.hotwater);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 13))
			{
				// Going back, a boilertype other than 1 leaves go false, so entry drops straight
				// to the chiller dialog without showing the tower.
				if (s6d.chillers[0].boilertype == 1)
				{
					go = call90(ref s6d.towers[0], ref s6d.chilledwater, ref s6d.pumps, s6d.chillers[0]);
				}
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 12))
			{
				go = call89(ref s6d.chillers[0], ref s6d.electricchiller, ref s6d.pumps);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 11))
			{
				go = call88(ref s6d.chilledwater);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 10))
			{
				go = call83(ref s6d.econ, ref s6d.heatrecov, s6d.fan.opmodeschedule);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 9))
			{
				// The preheat coil re-shown going back, without plant checks.
				go = call87(ref s6d.phcoil, true);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && entry == 8)
			{
				go = call87(ref s6d.hcoil, false); bool check = false;
				if (s6d.hcoil.coiltype == 4)
				{
					s6d.hw = true; check = true;
					if (s6d.nboilers <= 0) {s6d.nboilers = 1; s6d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
					if (s6d.hotwater == null) {s6d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
				}
				if (!check)
				{
					bool reheat = false;
					for (int i = 0; i < s6d.nzones; i ++)
					{
						if (s6d.rhcoils[i].rhtype == 3){ reheat = true;}
					}
					if (reheat)
					{
						if (s6d.nboilers <= 0) {s6d.nboilers = 1; s6d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
						if (s6d.hotwater == null) {s6d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
					}
					else
					{
						s6d.hw = false;
						if (s6d.nboilers > 0) {s6d.nboilers = 0; for (int i = 0; i < 100; i ++){s6d.boilers[i] = null;}}
						if (s6d.hotwater != null) {s6d.hotwater = null;}
					}
				}
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 7))
			{
				go = call86(ref s6d.ccoil);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && entry == 6)
			{
				go = call110(ref s6d.fan, true);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 5))
			{
				go = call79(ref s6d.rhcoils, s6d.nzones); bool check = false;
				for (int i = 0; i < s6d.nzones; i ++)
				{
					if (s6d.rhcoils[i].rhtype == 3)
					{
						check = true;
						s6d.hw = true;
						if (s6d.nboilers <= 0) {s6d.nboilers = 1; s6d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
						if (s6d.hotwater == null) {s6d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
					}
				}
				if (!check)
				{
					if (s6d.hcoil.coiltype == 4)
					{
						s6d.hw = true;
						if (s6d.nboilers <= 0) {s6d.nboilers = 1; s6d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
						if (s6d.hotwater == null) {s6d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
					}
					else
					{
						s6d.hw = false;
						if (s6d.nboilers > 0) {s6d.nboilers = 0; for (int i = 0; i < 100; i ++){s6d.boilers[i] = null;}}
						if (s6d.hotwater != null) {s6d.hotwater = null;}
					}
				}
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 4))
			{
				go = call72(ref s6d.baseboards, s6d.nzones);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 3))
			{
				go = call71(ref s6d.oams, s6d.nzones, true);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 2))
			{
				go = call108(ref s6d.zonesupplyair, attachedzonenames, s6d.nzones);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 1))
			{
				go = call70(ref s6d.thermostat);
				if (!go)
				{
					entry--;
				}
			}
			if (entry == 0 && !go)
			{
				go = callassignzones(ref s6d, ref attachedzones, ref attachedzonenames, systemname);
				if (!go)
				{
					entry--;
				}
			}
			// A forward answer resumes sequence6 one step after the accepted dialog.
			if (go)
			{
				entry++;
				sequence6(entry, s6d, attachedzonenames, attachedzones, systemname);
			}
		}
		
		//switch for sequence 7 (Watercooled VAV fan powered systems full system)
		private void sequence7(int entry, EnergyPlusLibrary.sequence7data s7d, string[] attachedzonenames, int attachedzones, string systemname)
		{
			// Full chilled water fan powered chain, steps 0 to 16; it is sequence6 with fan boxes
			// at step 4, which shifts every later step by one.
			bool go = true;
			if ((entry == 0) & go)
			{
				go = callassignzones(ref s7d, ref attachedzones, ref attachedzonenames, systemname);
				if (go)
				{
					entry++;
				}
			}
			if ((entry == 1) & go)
			{
				go = call70(ref s7d.thermostat);
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 2))
			{
				go = call109(ref s7d.zonesupplyair, attachedzonenames, s7d.nzones);
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 3))
			{
				go = call71(ref s7d.oams, s7d.nzones, true);
				if (go)
				{
					entry++;
				}
			}
			if (go && entry == 4)
			{
				// Fan box dialog, sized by s7d.nzones.
				go = call80(ref s7d.fanboxes, s7d.nzones);
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 5))
			{
				go = call72(ref s7d.baseboards, s7d.nzones);
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 6))
			{
				go = call79(ref s7d.rhcoils, s7d.nzones); bool check = false;
				for (int i = 0; i < s7d.nzones; i ++)
				{
					if (s7d.rhcoils[i].rhtype == 3)
					{
						check = true;
						s7d.hw = true;
						if (s7d.nboilers <= 0) {s7d.nboilers = 1; s7d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
						if (s7d.hotwater == null) {s7d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
					}
				}
				if (!check)
				{
					if (s7d.hcoil.coiltype == 4)
					{
						s7d.hw = true;
						if (s7d.nboilers <= 0) {s7d.nboilers = 1; s7d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
						if (s7d.hotwater == null) {s7d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
					}
					else
					{
						s7d.hw = false;
						if (s7d.nboilers > 0) {s7d.nboilers = 0; for (int i = 0; i < 100; i ++){s7d.boilers[i] = null;}}
						if (s7d.hotwater != null) {s7d.hotwater = null;}
					}
				}
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 7))
			{
				go = call110(ref s7d.fan, true);
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 8))
			{
				// Chilled water cooling coil, Form86.
				go = call86(ref s7d.ccoil);
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 9))
			{
				go = call87(ref s7d.hcoil, false); bool check = false;
				if (s7d.hcoil.coiltype == 4)
				{
					s7d.hw = true; check = true;
					if (s7d.nboilers <= 0) {s7d.nboilers = 1; s7d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
					if (s7d.hotwater == null) {s7d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
				}
				if (!check)
				{
					bool reheat = false;
					for (int i = 0; i < s7d.nzones; i ++){if (s7d.rhcoils[i].rhtype == 3){reheat = true;}}
					if (reheat)
					{
						if (s7d.nboilers <= 0) {s7d.nboilers = 1; s7d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
						if (s7d.hotwater == null) {s7d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
					}
					else
					{
						s7d.hw = false;
						if (s7d.nboilers > 0) {s7d.nboilers = 0;for (int i = 0; i < 100; i ++){s7d.boilers[i] = null;}}
						if (s7d.hotwater != null){s7d.hotwater = null;}
					}
				}
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 10))
			{
				// Preheat through Form87 with its flag true.
				go = call87(ref s7d.phcoil, true);
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 11))
			{
				go = call83(ref s7d.econ, ref s7d.heatrecov, s7d.fan.opmodeschedule);
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 12))
			{
				go = call88(ref s7d.chilledwater);
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 13))
			{
				// Chiller, electric chiller and pump powers.
				go = call89(ref s7d.chillers[0], ref s7d.electricchiller, ref s7d.pumps);
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 14))
			{
				// As in sequence6, the tower dialog shows only when chillers[0].boilertype is 1.
				if (s7d.chillers[0].boilertype == 1)
				{
					go = call90(ref s7d.towers[0], ref s7d.chilledwater, ref s7d.pumps, s7d.chillers[0]);
				}
				// The hw gate: without hot water the chain ends here.
				if (go && s7d.hw)
				{
					entry++;
				}
			}
			if (go && (entry == 15))
			{
				go = call84(ref s7d.hotwater);
				if (go)
				{
					entry++;
				}
			}
			if (go && (entry == 16))
			{
				go = call85(ref s7d.boilers[0], ref s7d.pumps);
				if (go)
				{
					entry++;
				}
			}
			if (!go)
			{
				entry--;
				sequence7b(entry, s7d, attachedzonenames, attachedzones, systemname);
			}
		}
		
		/// <summary>
		/// Backward half of sequence7, from the boiler at 16 down to zone assignment.
		/// </summary>
		private void sequence7b(int entry, EnergyPlusLibrary.sequence7data s7d, string[] attachedzonenames, int attachedzones, string systemname)
		{
			bool go = false;
			if (!go && (entry == 16))
			{
				go = call85(ref s7d.boilers[0], ref s7d.pumps);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 15))
			{
				go = call84(ref s7d.hotwater);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 14))
			{
				// Going back, the tower is skipped unless chillers[0].boilertype is 1.
				if (s7d.chillers[0].boilertype == 1)
				{
					go = call90(ref s7d.towers[0], ref s7d.chilledwater, ref s7d.pumps, s7d.chillers[0]);
				}
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 13))
			{
				go = call89(ref s7d.chillers[0], ref s7d.electricchiller, ref s7d.pumps);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 12))
			{
				go = call88(ref s7d.chilledwater);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 11))
			{
				go = call83(ref s7d.econ, ref s7d.heatrecov, s7d.fan.opmodeschedule);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 10))
			{
				go = call87(ref s7d.phcoil, true);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && entry == 9)
			{
				go = call87(ref s7d.hcoil, false); bool check = false;
				if (s7d.hcoil.coiltype == 4)
				{
					s7d.hw = true; check = true;
					if (s7d.nboilers <= 0) {s7d.nboilers = 1; s7d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
					if (s7d.hotwater == null) {s7d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
				}
				if (!check)
				{
					bool reheat = false;
					for (int i = 0; i < s7d.nzones; i ++){if (s7d.rhcoils[i].rhtype == 3){reheat = true;}}
					if (reheat)
					{
						if (s7d.nboilers <= 0) {s7d.nboilers = 1; s7d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
						if (s7d.hotwater == null) {s7d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
					}
					else
					{
						s7d.hw = false;
						if (s7d.nboilers > 0) {s7d.nboilers = 0; for (int i = 0; i < 100; i ++){s7d.boilers[i] = null;}}
						if (s7d.hotwater != null) {s7d.hotwater = null;}
					}
				}
				if (!go)
				{
					entry--;
				}
			}
			if (!go && entry == 8)
			{
				go = call86(ref s7d.ccoil);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 7))
			{
				go = call110(ref s7d.fan, true);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 6))
			{
				go = call79(ref s7d.rhcoils, s7d.nzones);
				bool check = false;
				for (int i = 0; i < s7d.nzones; i ++)
				{
					if (s7d.rhcoils[i].rhtype == 3)
					{
						check = true;
						s7d.hw = true;
						if (s7d.nboilers <= 0) {s7d.nboilers = 1; s7d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
						if (s7d.hotwater == null) {s7d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
					}
				}
				if (!check)
				{
					if (s7d.hcoil.coiltype == 4)
					{
						s7d.hw = true;
						if (s7d.nboilers <= 0) {s7d.nboilers = 1; s7d.boilers[0] = new EnergyPlusLibrary.templateboiler();}
						if (s7d.hotwater == null) {s7d.hotwater = new EnergyPlusLibrary.EPTemplatePlantHotWaterLoop();}
					}
					else
					{
						s7d.hw = false;
						if (s7d.nboilers > 0) {s7d.nboilers = 0; for (int i = 0; i < 100; i ++){s7d.boilers[i] = null;}}
						if (s7d.hotwater != null) {s7d.hotwater = null;}
					}
				}
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 5))
			{
				go = call72(ref s7d.baseboards, s7d.nzones);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 4))
			{
				// The fan box dialog re-shown going back.
				go = call80(ref s7d.fanboxes, s7d.nzones);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 3))
			{
				go = call71(ref s7d.oams, s7d.nzones, true);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 2))
			{
				go = call109(ref s7d.zonesupplyair, attachedzonenames, s7d.nzones);
				if (!go)
				{
					entry--;
				}
			}
			if (!go && (entry == 1))
			{
				go = call70(ref s7d.thermostat);
				if (!go)
				{
					entry--;
				}
			}
			if (entry == 0 && !go)
			{
				go = callassignzones(ref s7d, ref attachedzones, ref attachedzonenames, systemname);
				if (!go)
				{
					entry--;
				}
			}
			// A forward answer resumes sequence7 one step after the accepted dialog.
			if (go)
			{
				entry++;
				sequence7(entry, s7d, attachedzonenames, attachedzones, systemname);
			}
		}
		
		//thermostat
		private bool call70(ref EnergyPlusLibrary.EPTemplateThermostat thermostat)
		{
			// Shows the thermostat dialog with the current values; every callNN helper below
			// follows this pattern of SetData, a modal ShowDialog, then reading the forward flag
			// and the edited values.
			Form70 form = new Form70();
			form.SetData(thermostat, si);
			form.ShowDialog();
			bool go  = form.forward;
			// Read back even when the user chose back, so the values entered before leaving are
			// kept on the next visit.
			thermostat = form.GetData();
			return go;
		}
		//OAMinimum flow
		private bool call71(ref EnergyPlusLibrary.templateoam[] oams, int nzones, bool vav)
		{
			// Outdoor air minimum for nzones zones; the VAV chains pass vav as true, the unitary
			// and heat pump chains pass false.
			Form71 form = new Form71();
			form.SetData(oams, nzones, si, vav);
			form.ShowDialog();
			bool go = form.forward;
			oams = form.GetData();
			
			return go;
		}
		//electric baseboards
		private bool call72(ref EnergyPlusLibrary.templatebaseboard[] inputs, int nzones)
		{
			// Baseboards for nzones zones; this dialog gets autosize but not the si flag.
			Form72 form = new Form72();
			form.SetData(inputs, nzones, autosize);
			form.ShowDialog();
			bool go = form.forward;
			inputs = form.GetData();
			
			return go;
		}
		//main fan
		private bool call73(ref EnergyPlusLibrary.templatefan input, bool vav)
		{
			// Packaged unitary main fan; only the full packaged chain and its single item use it.
			Form73 form = new Form73();
			form.SetData(input, si, vav, autosize);
			form.ShowDialog();
			bool go = form.forward;
			input = form.GetData();
			return go;
		}
		//main hp fan
		private bool call110(ref EnergyPlusLibrary.templatehpfan input, bool vav)
		{
			// Heat pump fan; this overload reads back with GetData.
			Form110 form = new Form110();
			form.SetData(input, si, vav, autosize);
			form.ShowDialog();
			bool go = form.forward;
			input = form.GetData();
			return go;
		}
		//main vav fan
		private bool call110(ref EnergyPlusLibrary.templatevavfan input, bool vav)
		{
			// VAV fan through the same Form110, read back with GetDatavav; the overload is picked
			// by the static type of the fan field passed in.
			Form110 form = new Form110();
			form.SetData(input, si, vav, autosize);
			form.ShowDialog();
			bool go = form.forward;
			input = form.GetDatavav();
			return go;
		}
		//DX cooling coil
		private bool call74(ref EnergyPlusLibrary.templatecoil coil, EnergyPlusLibrary.templatefan infan, EnergyPlusLibrary.EPTemplateThermostat thermostat)
		{
			// Cooling coil for unitary systems; the fan and thermostat are given to the form, but
			// only the coil is read back.
			Form74 form = new Form74();
			form.SetData(coil, si, autosize, infan, thermostat);
			form.ShowDialog();
			bool go = form.forward;
			coil = form.GetData();
			return go;
		}
		//hp DX cooling coil
		private bool call74(ref EnergyPlusLibrary.templatecoil coil, EnergyPlusLibrary.templatehpfan infan, EnergyPlusLibrary.EPTemplateThermostat thermostat)
		{
			// The same dialog, for heat pump fans.
			Form74 form = new Form74();
			form.SetData(coil, si, autosize, infan, thermostat);
			form.ShowDialog();
			bool go = form.forward;
			coil = form.GetData();
			return go;
		}
		//supplemental heat coil
		private bool call75(ref EnergyPlusLibrary.templatehc input, bool supplemental, ref EnergyPlusLibrary.templatereheat input2)
		{
			// Heating coil with reheat: both the coil and the reheat record come back by ref.
			Form75 form = new Form75();
			form.SetData(input, supplemental, si, input2, autosize);
			form.ShowDialog();
			bool go = form.forward;
			input = form.GetData();
			input2 = form.GetData2();
			return go;
		}
		private bool call75noreheat(ref EnergyPlusLibrary.templatehc input, bool supplemental)
		{
			// The same Form75 through its SetData overload without reheat data; only the coil is
			// read back.
			Form75 form = new Form75();
			form.SetData(input, supplemental, si, autosize);
			form.ShowDialog();
			bool go = form.forward;
			input = form.GetData();
			return go;
		}
		//OA controller
		private bool call76(ref EnergyPlusLibrary.templateoa input, ref EnergyPlusLibrary.templatehr input2, string occschedule)
		{
			// Outdoor air controller and heat recovery for the unitary and heat pump chains; btype
			// and the fan schedule go in, and both records come back.
			Form76 form = new Form76();
			form.SetData(input, si, input2, autosize, btype, occschedule);
			form.ShowDialog();
			bool go = form.forward;
			input = form.GetData();
			input2 = form.GetData2();
			return go;
		}
		//hr
		private bool call77(ref EnergyPlusLibrary.templatehr input)
		{
			// Heat recovery dialog; it takes no unit or autosize flags.
			Form77 form = new Form77();
			form.SetData(input);
			form.ShowDialog();
			bool go = form.forward;
			input = form.GetData();
			return go;
		}
		//hp heating and cooling coil
		private bool call78(ref EnergyPlusLibrary.templatehp input)
		{
			// Heat pump heating and cooling coil, Form78.
			Form78 form = new Form78();
			form.SetData(input, si, autosize);
			form.ShowDialog();
			bool go = form.forward;
			input = form.GetData();
			return go;
		}
		//rh coil
		private bool call79(ref EnergyPlusLibrary.templaterhcoil[] input, int nzones)
		{
			// Per-zone reheat coils for nzones zones; the callers then check the returned reheat
			// types for 3.
			Form79 form = new Form79();
			form.SetData(input, nzones);
			form.ShowDialog();
			bool go = form.forward;
			input = form.GetData();
			return go;
		}
		//fpb
		private bool call80(ref EnergyPlusLibrary.templatefpb[] input, int innzones)
		{
			// Fan boxes for innzones zones.
			Form80 form = new Form80();
			form.SetData(input, innzones, si, autosize);
			form.ShowDialog();
			bool go = form.forward;
			input = form.GetData();
			return go;
		}
		//cooling vav coil
		private bool call81(ref EnergyPlusLibrary.templatevavcoil input, EnergyPlusLibrary.templatevavfan infan, EnergyPlusLibrary.EPTemplateThermostat thermostat)
		{
			// VAV cooling coil, given the VAV fan and thermostat; only the coil comes back.
			Form81 form = new Form81();
			form.SetData(input, si, autosize, infan, thermostat);
			form.ShowDialog();
			bool go = form.forward;
			input = form.GetData();
			return go;
		}
		//heating vav coil
		private bool call82(ref EnergyPlusLibrary.templatevavcoil input)
		{
			// VAV heating coil; callers check the returned coil type for 4.
			Form82 form = new Form82();
			form.SetData(input, si, autosize);
			form.ShowDialog();
			bool go = form.forward;
			input = form.GetData();
			return go;
		}
		//oa vav
		private bool call83(ref EnergyPlusLibrary.templateoa input, ref EnergyPlusLibrary.templatehr input2, string occschedule)
		{
			// VAV outdoor air controller and heat recovery, Form83, with btype and the fan
			// schedule.
			Form83 form = new Form83();
			form.SetData(input, si, input2, autosize, btype, occschedule);
			form.ShowDialog();
			bool go = form.forward;
			input = form.GetData();
			input2 = form.GetData2();
			return go;
		}
		//hot water
		private bool call84(ref EnergyPlusLibrary.EPTemplatePlantHotWaterLoop input)
		{
			// Hot water loop; callers pass the hotwater field, which the bookkeeping creates when
			// hw is set.
			Form84 form = new Form84();
			form.SetData(input, si);
			form.ShowDialog();
			bool go = form.forward;
			input = form.GetData();
			return go;
		}
		//boiler
		private bool call85(ref EnergyPlusLibrary.templateboiler input, ref EnergyPlusLibrary.templatepumppowers pumps)
		{
			// Boiler and pump powers; tempcap is passed in here.
			Form85 form = new Form85();
			form.SetData(input, si, autosize, pumps, tempcap);
			form.ShowDialog();
			bool go = form.forward;
			input = form.GetData();
			pumps = form.GetData2();
			return go;
		}
		//vav cv coil
		private bool call86(ref EnergyPlusLibrary.templatevavcoil input)
		{
			// Chilled water VAV cooling coil.
			Form86 form = new Form86();
			form.SetData(input, si);
			form.ShowDialog();
			bool go = form.forward;
			input = form.GetData();
			return go;
		}
		//vav hv coil
		private bool call87(ref EnergyPlusLibrary.templatevavcoil input, bool pheat)
		{
			// pheat is passed through to Form87; the chains pass false for the heating coil and
			// true for preheat.
			Form87 form = new Form87();
			form.SetData(input, si, pheat);
			form.ShowDialog();
			bool go = form.forward;
			input = form.GetData();
			return go;
		}
		//chilled water loop
		private bool call88(ref EnergyPlusLibrary.EPTemplatePlantChilledWaterLoop input)
		{
			// Chilled water loop.
			Form88 form = new Form88();
			form.SetData(input, si);
			form.ShowDialog();
			bool go = form.forward;
			input = form.GetData();
			return go;
		}
		//chiller
		private bool call89(ref EnergyPlusLibrary.templateboiler input, ref EnergyPlusLibrary.EPelectricchiller input2, ref EnergyPlusLibrary.templatepumppowers pumps)
		{
			// Chiller: the boiler-type record, the electric chiller and the pump powers all come
			// back by ref.
			Form89 form = new Form89();
			form.SetData(input, si, autosize, input2, pumps, tempcap);
			form.ShowDialog();
			bool go = form.forward;
			input = form.GetData();
			input2 = form.GetData2();
			pumps = form.GetData3();
			return go;
		}
		//tower
		private bool call90(ref int input, ref EnergyPlusLibrary.EPTemplatePlantChilledWaterLoop input2, ref EnergyPlusLibrary.templatepumppowers pumps, EnergyPlusLibrary.templateboiler tb)
		{
			// Tower: callers pass towers[0] as the int, and the chiller record tb goes in without
			// being read back.
			Form90 form = new Form90();
			form.SetData(input, si, input2, pumps, autosize, tb);
			form.ShowDialog();
			bool go = form.forward;
			input = form.GetData();
			input2 = form.GetData2();
			pumps = form.GetData3();
			return go;
		}
		//fan coils
		private bool call91(ref EnergyPlusLibrary.EPTemplateZoneFanCoil[] inputs, int nzones)
		{
			// Fan coils for nzones zones.
			Form91 form = new Form91();
			form.SetData(inputs, nzones, si);
			form.ShowDialog();
			bool go = form.forward;
			inputs = form.GetData();
			return go;
		}
		//zone supply air flow rates
		private bool call107(ref double[] inputs, string[] zonenames, int nzones)
		{
			// Zone supply flows, one double per zone, labeled with zonenames; the zone step sets
			// new zones to -1000 before this dialog sees them.
			Form107 form = new Form107();
			form.SetData(inputs, zonenames, nzones, si, autosize);
			form.ShowDialog();
			bool go = form.forward;
			inputs = form.GetData();
			return go;
		}
		//vav reheat box
		private bool call108(ref EnergyPlusLibrary.vavsupplyairdata[] inputs, string[] zonenames, int nzones)
		{
			// Plain VAV supply air records, Form108.
			Form108 form = new Form108();
			form.SetData(inputs, zonenames, nzones, si, autosize);
			form.ShowDialog();
			bool go = form.forward;
			inputs = form.GetData();
			return go;
		}
		//vav fpvav size
		private bool call109(ref EnergyPlusLibrary.vavsupplyairdata[] inputs, string[] zonenames, int nzones)
		{
			// Fan powered VAV supply air records, Form109.
			Form109 form = new Form109();
			form.SetData(inputs, zonenames, nzones, si, autosize);
			form.ShowDialog();
			bool go = form.forward;
			inputs = form.GetData();
			return go;
		}
		//vav fan
		private bool call111(ref EnergyPlusLibrary.templatevavfan input)
		{
			// VAV fan for the short chains, Form111.
			Form111 form = new Form111();
			form.SetData(input, si, autosize);
			form.ShowDialog();
			bool go = form.forward;
			input = form.GetData();
			return go;
		}
		//position
		private bool call112(ref EnergyPlusLibrary.templatefan input)
		{
			// Only fanposition is edited: it is handed to Form112 and written back onto the same
			// fan, so the other fan fields are untouched.
			Form112 form = new Form112();
			form.SetData(input.fanposition);
			form.ShowDialog();
			bool go = form.forward;
			input.fanposition = form.GetData();
			return go;
		}
		/// <summary>
		/// The same position dialog for heat pump fans.
		/// </summary>
		private bool call112(ref EnergyPlusLibrary.templatehpfan input)
		{
			Form112 form = new Form112();
			form.SetData(input.fanposition);
			form.ShowDialog();
			bool go = form.forward;
			input.fanposition = form.GetData();
			return go;
		}
		//vav cooling coil
		private bool call113(ref EnergyPlusLibrary.templatevavcoil input)
		{
			// Cooling coil dialog for VAV coils, read back with Getcoil.
			Form113 form = new Form113();
			form.SetData(input, si, autosize);
			form.ShowDialog();
			bool go = form.forward;
			input = form.Getcoil();
			return go;
		}
		
		private bool call113(ref EnergyPlusLibrary.templatecoil input)
		{
			// The same Form113 for unitary coils, read back with Getcoil2.
			Form113 form = new Form113();
			form.SetData(input, si, autosize);
			form.ShowDialog();
			bool go = form.forward;
			input = form.Getcoil2();
			return go;
		}
		//vav heating coil
		private bool call114(ref EnergyPlusLibrary.templatevavcoil input)
		{
			// VAV heating coil for the short chains, Form114.
			Form114 form = new Form114();
			form.SetData(input, si, autosize);
			form.ShowDialog();
			bool go = form.forward;
			input = form.GetData();
			return go;
		}
		//vav oasystem
		private bool call115(ref EnergyPlusLibrary.templateoa input, ref EnergyPlusLibrary.templatehr inputhr, bool vav)
		{
			// Outdoor air and heat recovery for the short chains; vav is passed to the form.
			Form115 form = new Form115();
			form.SetData(input, si, inputhr, autosize, vav);
			form.ShowDialog();
			bool go = form.forward;
			input = form.getdata();
			inputhr = form.getdatahr();
			return go;
		}
		//Boiler
		private bool call116(ref EnergyPlusLibrary.templateboiler input)
		{
			// Boiler for the short chains, with no pump powers.
			Form116 form = new Form116();
			form.SetData(input,si, autosize);
			form.ShowDialog();
			bool go = form.forward;
			input = form.GetData();
			return go;
		}
		//Chiller
		private bool call117(ref EnergyPlusLibrary.templateboiler input, ref EnergyPlusLibrary.EPelectricchiller input2)
		{
			// Chiller for the short chains: boiler-type record and electric chiller.
			Form117 form = new Form117();
			form.SetData(input, si, autosize, input2);
			form.ShowDialog();
			bool go = form.forward;
			input = form.GetData();
			input2 = form.GetData2();
			return go;
		}
		//heating and preheat coils
		private bool call118(ref EnergyPlusLibrary.templatehc input, string windowtext)
		{
			// Heating, supplemental or preheat coil, titled by windowtext.
			Form118 form = new Form118();
			form.SetData(input, si, autosize, windowtext);
			form.ShowDialog();
			bool go = form.forward;
			input = form.GetData();
			return go;
		}
		//reheat coils
		private bool call119(ref EnergyPlusLibrary.templaterhcoil[] input, int nzones)
		{
			// Shows one reheat type for all zones: the first zone's type seeds the picker, and the
			// chosen type is written to each of the first nzones entries, so input[0] must exist
			// even when nzones is 0. Example: zones typed 3, 1, 1 open the picker at 3; choosing 1
			// makes all three 1.
			int totype = input[0].rhtype;
			Form119 form = new Form119();
			form.Setdata(totype);
			form.ShowDialog();
			bool go = form.forward;
			totype = form.GetData();
			// Written whatever button was used, so going back still applies the chosen type.
			for (int i = 0; i < nzones; i ++) {input[i].rhtype = totype;}
			return go;
		}
		
		/// <summary>
		/// Lets the Form118 heating coil dialog edit a VAV coil by wrapping only its coil type in a
		/// temporary templatehc.
		/// </summary>
		private bool call118(ref EnergyPlusLibrary.templatevavcoil input, string windowtext)
		{
			bool go;
			EnergyPlusLibrary.templatehc tempvalue = new EnergyPlusLibrary.templatehc();
			tempvalue.coiltype = input.coiltype;
			Form118 form = new Form118();
			form.SetData(tempvalue, si, autosize, windowtext);
			form.ShowDialog();
			go = form.forward;
			tempvalue = form.GetData();
			// Only the coil type is copied back; every other field of the VAV coil is left as it
			// was.
			input.coiltype = tempvalue.coiltype;
			return go;
		}
		//assign zones
		private bool callassignzones(ref EnergyPlusLibrary.sequence1data s1d, ref int nattachedzones, ref string[] attachedzonenames, string systemname)
		{
			// Lets the user tick which project zones the unitary system serves, then reshapes the
			// per-zone data to match. The new names are packed into attachedzonenames in project
			// order, and nattachedzones and s1d.nzones get the count. Zones that stay keep their
			// old outdoor air, baseboard and flow data at their new position; new zones get
			// defaults. All of this runs whether the user went forward or back.
			EnergyPlusLibrary.SystemtoZoneConnections1 conn = new EnergyPlusLibrary.SystemtoZoneConnections1();
			EnergyPlusLibrary.SystemtoZoneConnections1 prev = new EnergyPlusLibrary.SystemtoZoneConnections1();
			// conn starts as the current attachment, so the dialog opens with those zones ticked;
			// prev keeps a copy of it for the remap below. Names are matched by exact string
			// equality.
			for (int i = 0; i < nzones; i ++){for (int j= 0; j < nattachedzones; j ++){if (zonenames[i] == attachedzonenames[j]){conn.ZoneConnect[i] = prev.ZoneConnect[i] = true;}}}
			bool[] check;
			check = new bool[100];
			AssignZonesForm form = new AssignZonesForm();
			// The dialog sees all nzones project zones, not only the attached ones.
			form.SetData(systemname, zonenames, nzones, conn);
			form.ShowDialog();
			bool go = form.forward;
			check = form.Getdata();
			// The first nzones name slots are cleared and then refilled with the ticked zones,
			// packed to the front.
			for (int i = 0; i < nzones; i ++){conn.ZoneConnect[i] = check[i]; attachedzonenames[i] = null;}
			int counttotal;
			int counter;
			counttotal = 0;
			counter = 0;
			// Packing in project order. Example: four zones with Z1 and Z3 ticked give
			// attachedzonenames Z1, Z3 and a count of 2.
			for (int i = 0; i < nzones; i ++)
			{
				if (conn.ZoneConnect[i])
				{
					counttotal++;
					attachedzonenames[counter] = zonenames[i];
					counter++;
				}
			}
			nattachedzones = counttotal;
			
			// The count is also stored in s1d.nzones, which the later per-zone dialogs use for
			// sizing.
			s1d.nzones = nattachedzones;
			int[] zones;
			zones = new int[nzones];
			int count;
			count = 0;
			for (int i = 0; i < nzones; i ++){if (conn.ZoneConnect[i]){zones[count] = i; count++;}}
			EnergyPlusLibrary.templateoam[] oams;
			EnergyPlusLibrary.templatebaseboard[] baseboards;
			
			
			
			
			double[] zonesupplyflowrate;
			// Scratch arrays are indexed by project zone number, not by attached position, so each
			// old record can be parked under its zone before the data is repacked.
			oams = new EnergyPlusLibrary.templateoam[nzones];
			baseboards = new EnergyPlusLibrary.templatebaseboard[nzones];
			zonesupplyflowrate = new double[nzones];
			
			EnergyPlusLibrary.Equatetemplateclass EQ = new EnergyPlusLibrary.Equatetemplateclass();
			int temp;
			temp = 0;
			// temp is the number of zones attached before the dialog; the old per-zone records sit
			// in the first temp slots of s1d, which must be non-null.
			for (int i = 0; i < nzones; i ++)
			{
				if (prev.ZoneConnect[i]){temp++;}
			}
			// Each old record is placed under the project zone whose name matches its oams
			// zonename; the baseboard and flow at the same index go with it.
			for (int i = 0; i < temp; i ++)
			{
				for (int j = 0; j < nzones; j ++)
				{
					if (s1d.oams[i].zonename == zonenames[j])
					{
						oams[j] = new EnergyPlusLibrary.templateoam();
						baseboards[j] = new EnergyPlusLibrary.templatebaseboard();
						
						oams[j] = EQ.equateoams(s1d.oams[i]);
						baseboards[j] = EQ.equatetemplatebaseboards(s1d.baseboards[i]);
						zonesupplyflowrate[j] = s1d.zonesupplyflowrate[i];
					}
				}
			}
			// The first nzones slots of s1d are emptied before being refilled compactly.
			for (int i = 0; i < nzones; i ++)
			{
				s1d.oams[i] = null;
				s1d.baseboards[i] = null;
				s1d.zonesupplyflowrate[i] = 0;
			}
			
			int connectedZoneIndex;
			connectedZoneIndex = 0;
			// connectedZoneIndex walks the new attached positions. Example: zones Z0 to Z3, Z1 and
			// Z3 attached before, user picks Z0 and Z3: slot 0 gets defaults named Z0, and slot 1
			// gets Z3's old data.
			for (int i = 0; i < nzones; i ++)
			{
				if (conn.ZoneConnect[i])
				{
					// A non-null parked record means the zone was attached before and keeps its
					// data.
					if (oams[i] != null)
					{
						s1d.oams[connectedZoneIndex] = EQ.equateoams(oams[i]);
						s1d.baseboards[connectedZoneIndex] = EQ.equatetemplatebaseboards(baseboards[i]);
						s1d.zonesupplyflowrate[connectedZoneIndex] = zonesupplyflowrate[i];
					}
					else
					{
						s1d.oams[connectedZoneIndex] = new EnergyPlusLibrary.templateoam();
						s1d.baseboards[connectedZoneIndex] = new EnergyPlusLibrary.templatebaseboard();
						// Defaults come from a new zone unitary template run through the equate
						// helpers; the zone names are filled in afterwards.
						EnergyPlusLibrary.EPTemplateZoneUnitary zonedefaults = new EnergyPlusLibrary.EPTemplateZoneUnitary();
						s1d.oams[connectedZoneIndex] = EQ.equateoamwithzoneunitary(zonedefaults);
						s1d.baseboards[connectedZoneIndex] = EQ.equatebaseboaredwithzoneunitary(zonedefaults);
						// New zones start with a supply flow of -1000 rather than a value from the
						// defaults object.
						s1d.zonesupplyflowrate[connectedZoneIndex] = -1000;
						s1d.oams[connectedZoneIndex].zonename = zonenames[i];
						s1d.baseboards[connectedZoneIndex].zonename = zonenames[i];
						
					}
					connectedZoneIndex++;
				}
			}
			// The forward flag is returned only after the data has been rewritten, so a back
			// answer still keeps the new zone choice.
			return go;
		}
		/// <summary>
		/// Same zone assignment for heat pump sequence data, with the same outdoor air, baseboard
		/// and supply flow remapping.
		/// </summary>
		private bool callassignzones(ref EnergyPlusLibrary.sequence2data s2d, ref int nattachedzones, ref string[] attachedzonenames, string systemname)
		{
			EnergyPlusLibrary.SystemtoZoneConnections1 conn = new EnergyPlusLibrary.SystemtoZoneConnections1();
			EnergyPlusLibrary.SystemtoZoneConnections1 prev = new EnergyPlusLibrary.SystemtoZoneConnections1();
			// conn and prev start from the heat pump's current attached names.
			for (int i = 0; i < nzones; i ++){for (int j= 0; j < nattachedzones; j ++){if (zonenames[i] == attachedzonenames[j]){conn.ZoneConnect[i] = prev.ZoneConnect[i] = true;}}}
			bool[] check;
			check = new bool[100];
			AssignZonesForm form = new AssignZonesForm();
			form.SetData(systemname, zonenames, nzones, conn);
			form.ShowDialog();
			bool go = form.forward;
			check = form.Getdata();
			for (int i = 0; i < nzones; i ++){conn.ZoneConnect[i] = check[i]; attachedzonenames[i] = null;}
			int counttotal;
			int counter;
			counttotal = 0;
			counter = 0;
			for (int i = 0; i < nzones; i ++)
			{
				if (conn.ZoneConnect[i])
				{
					counttotal++;
					attachedzonenames[counter] = zonenames[i];
					counter++;
				}
			}
			nattachedzones = counttotal;
			
			s2d.nzones = nattachedzones;
			int[] zones;
			zones = new int[nzones];
			int count;
			count = 0;
			for (int i = 0; i < nzones; i ++){if (conn.ZoneConnect[i]){zones[count] = i; count++;}}
			EnergyPlusLibrary.templateoam[] oams;
			EnergyPlusLibrary.templatebaseboard[] baseboards;
			
			
			double[] zonesupplyflowrate;
			oams = new EnergyPlusLibrary.templateoam[nzones];
			baseboards = new EnergyPlusLibrary.templatebaseboard[nzones];
			
			zonesupplyflowrate = new double[nzones];
			
			EnergyPlusLibrary.Equatetemplateclass EQ = new EnergyPlusLibrary.Equatetemplateclass();
			int temp;
			temp = 0;
			for (int i = 0; i < nzones; i ++)
			{
				if (prev.ZoneConnect[i]){temp++;}
			}
			// Old records are parked by name match on oams, as in the unitary overload.
			for (int i = 0; i < temp; i ++)
			{
				for (int j = 0; j < nzones; j ++)
				{
					if (s2d.oams[i].zonename == zonenames[j])
					{
						oams[j] = new EnergyPlusLibrary.templateoam();
						baseboards[j] = new EnergyPlusLibrary.templatebaseboard();
						
						oams[j] = EQ.equateoams(s2d.oams[i]);
						baseboards[j] = EQ.equatetemplatebaseboards(s2d.baseboards[i]);
						zonesupplyflowrate[j] = s2d.zonesupplyflowrate[i];
					}
				}
			}
			for (int i = 0; i < nzones; i ++)
			{
				s2d.oams[i] = null;
				s2d.baseboards[i] = null;
				
				s2d.zonesupplyflowrate[i] = 0;
			}
			
			int connectedZoneIndex;
			connectedZoneIndex = 0;
			for (int i = 0; i < nzones; i ++)
			{
				if (conn.ZoneConnect[i])
				{
					if (oams[i] != null)
					{
						s2d.oams[connectedZoneIndex] = EQ.equateoams(oams[i]);
						s2d.baseboards[connectedZoneIndex] = EQ.equatetemplatebaseboards(baseboards[i]);
						s2d.zonesupplyflowrate[connectedZoneIndex] = zonesupplyflowrate[i];
					}
					else
					{
						s2d.oams[connectedZoneIndex] = new EnergyPlusLibrary.templateoam();
						s2d.baseboards[connectedZoneIndex] = new EnergyPlusLibrary.templatebaseboard();
						EnergyPlusLibrary.EPTemplateZoneUnitary zonedefaults = new EnergyPlusLibrary.EPTemplateZoneUnitary();
						s2d.oams[connectedZoneIndex] = EQ.equateoamwithzoneunitary(zonedefaults);
						s2d.baseboards[connectedZoneIndex] = EQ.equatebaseboaredwithzoneunitary(zonedefaults);
						// New heat pump zones also start with a supply flow of -1000.
						s2d.zonesupplyflowrate[connectedZoneIndex] = -1000;
						s2d.oams[connectedZoneIndex].zonename = zonenames[i];
						s2d.baseboards[connectedZoneIndex].zonename = zonenames[i];
						
					}
					connectedZoneIndex++;
				}
			}
			return go;
		}
		/// <summary>
		/// VAV version: besides outdoor air and baseboards, it remaps supply air records, copying
		/// only the min flow fraction and flow rate, and the reheat coils.
		/// </summary>
		private bool callassignzones(ref EnergyPlusLibrary.sequence4data s1d, ref int nattachedzones, ref string[] attachedzonenames, string systemname)
		{
			EnergyPlusLibrary.SystemtoZoneConnections1 conn = new EnergyPlusLibrary.SystemtoZoneConnections1();
			EnergyPlusLibrary.SystemtoZoneConnections1 prev = new EnergyPlusLibrary.SystemtoZoneConnections1();
			for (int i = 0; i < nzones; i ++){for (int j= 0; j < nattachedzones; j ++){if (zonenames[i] == attachedzonenames[j]){conn.ZoneConnect[i] = prev.ZoneConnect[i] = true;}}}
			bool[] check;
			check = new bool[100];
			AssignZonesForm form = new AssignZonesForm();
			form.SetData(systemname, zonenames, nzones, conn);
			form.ShowDialog();
			bool go = form.forward;
			check = form.Getdata();
			for (int i = 0; i < nzones; i ++){conn.ZoneConnect[i] = check[i]; attachedzonenames[i] = null;}
			int counttotal;
			int counter;
			counttotal = 0;
			counter = 0;
			for (int i = 0; i < nzones; i ++)
			{
				if (conn.ZoneConnect[i])
				{
					counttotal++;
					attachedzonenames[counter] = zonenames[i];
					counter++;
				}
			}
			nattachedzones = counttotal;
			
			s1d.nzones = nattachedzones;
			int[] zones;
			zones = new int[nzones];
			int count;
			count = 0;
			for (int i = 0; i < nzones; i ++){if (conn.ZoneConnect[i]){zones[count] = i; count++;}}
			EnergyPlusLibrary.templateoam[] oams;
			EnergyPlusLibrary.templatebaseboard[] baseboards;
			// Supply air records for VAV boxes replace the plain flow doubles of the unitary
			// overloads.
			EnergyPlusLibrary.vavsupplyairdata[] zonesupplyflowrate;
			EnergyPlusLibrary.templaterhcoil[] rhcoils;
			oams = new EnergyPlusLibrary.templateoam[nzones];
			baseboards = new EnergyPlusLibrary.templatebaseboard[nzones];
			zonesupplyflowrate = new EnergyPlusLibrary.vavsupplyairdata[nzones];
			rhcoils = new EnergyPlusLibrary.templaterhcoil[nzones];
			EnergyPlusLibrary.Equatetemplateclass EQ = new EnergyPlusLibrary.Equatetemplateclass();
			int temp;
			temp = 0;
			for (int i = 0; i < nzones; i ++)
			{
				if (prev.ZoneConnect[i]){temp++;}
			}
			// Parking by name uses the oams zonename; supply air and reheat coils at the same
			// index go with it.
			for (int i = 0; i < temp; i ++)
			{
				for (int j = 0; j < nzones; j ++)
				{
					if (s1d.oams[i].zonename == zonenames[j])
					{
						oams[j] = new EnergyPlusLibrary.templateoam();
						baseboards[j] = new EnergyPlusLibrary.templatebaseboard();
						zonesupplyflowrate[j] = new EnergyPlusLibrary.vavsupplyairdata();
						rhcoils[j] = new EnergyPlusLibrary.templaterhcoil();
						oams[j] = EQ.equateoams(s1d.oams[i]);
						baseboards[j] = EQ.equatetemplatebaseboards(s1d.baseboards[i]);
						// Only the two fields are copied into a new vavsupplyairdata, so other
						// fields of the old record are not carried over.
						zonesupplyflowrate[j].zoneminflowfraction = s1d.zonesupplyair[i].zoneminflowfraction;
						zonesupplyflowrate[j].zonesupplyflowrate = s1d.zonesupplyair[i].zonesupplyflowrate;
						rhcoils[j] = EQ.equatetemplaterhcoil(s1d.rhcoils[i]);
					}
				}
			}
			// The four per-zone arrays of s1d are emptied for the first nzones slots before
			// refilling.
			for (int i = 0; i < nzones; i ++)
			{
				s1d.oams[i] = null;
				s1d.baseboards[i] = null;
				s1d.zonesupplyair[i] = null;
				s1d.rhcoils[i] = null;
			}
			
			int connectedZoneIndex;
			connectedZoneIndex = 0;
			for (int i = 0; i < nzones; i ++)
			{
				if (conn.ZoneConnect[i])
				{
					if (oams[i] != null)
					{
						s1d.oams[connectedZoneIndex] = EQ.equateoams(oams[i]);
						s1d.baseboards[connectedZoneIndex] = EQ.equatetemplatebaseboards(baseboards[i]);
						s1d.zonesupplyair[connectedZoneIndex] = new EnergyPlusLibrary.vavsupplyairdata();
						s1d.zonesupplyair[connectedZoneIndex].zoneminflowfraction = zonesupplyflowrate[i].zoneminflowfraction;
						s1d.zonesupplyair[connectedZoneIndex].zonesupplyflowrate = zonesupplyflowrate[i].zonesupplyflowrate;
						s1d.rhcoils[connectedZoneIndex] = EQ.equatetemplaterhcoil(rhcoils[i]);
					}
					else
					{
						s1d.oams[connectedZoneIndex] = new EnergyPlusLibrary.templateoam();
						s1d.baseboards[connectedZoneIndex] = new EnergyPlusLibrary.templatebaseboard();
						s1d.zonesupplyair[connectedZoneIndex] = new EnergyPlusLibrary.vavsupplyairdata();
						s1d.rhcoils[connectedZoneIndex] = new EnergyPlusLibrary.templaterhcoil();
						EnergyPlusLibrary.EPTemplateZoneVAV zonedefaults = new EnergyPlusLibrary.EPTemplateZoneVAV();
						s1d.oams[connectedZoneIndex] = EQ.equateoamwithzonevav(zonedefaults);
						s1d.baseboards[connectedZoneIndex] = EQ.equatebaseboardwithzonevav(zonedefaults);
						// The max flow rate from the defaults is written and then replaced by
						// -1000 on the next line, so new zones start with a flow of -1000 and the
						// defaults' min flow fraction.
						s1d.zonesupplyair[connectedZoneIndex].zoneminflowfraction = zonedefaults.supplyairminflowfraction;
						s1d.zonesupplyair[connectedZoneIndex].zonesupplyflowrate = zonedefaults.supplyairmaxflowrate;
						s1d.zonesupplyair[connectedZoneIndex].zonesupplyflowrate = -1000;
						s1d.rhcoils[connectedZoneIndex] = EQ.equaterhwithzonevav(zonedefaults);
						s1d.oams[connectedZoneIndex].zonename = zonenames[i];
						s1d.baseboards[connectedZoneIndex].zonename = zonenames[i];
						s1d.rhcoils[connectedZoneIndex].zonename = zonenames[i];
					}
					connectedZoneIndex++;
				}
			}
			return go;
		}
		/// <summary>
		/// Fan powered VAV version, which also remaps fan box records along with outdoor air,
		/// baseboards, supply air and reheat coils.
		/// </summary>
		private bool callassignzones(ref EnergyPlusLibrary.sequence5data s1d, ref int nattachedzones, ref string[] attachedzonenames, string systemname)
		{
			EnergyPlusLibrary.SystemtoZoneConnections1 conn = new EnergyPlusLibrary.SystemtoZoneConnections1();
			EnergyPlusLibrary.SystemtoZoneConnections1 prev = new EnergyPlusLibrary.SystemtoZoneConnections1();
			for (int i = 0; i < nzones; i ++){for (int j= 0; j < nattachedzones; j ++){if (zonenames[i] == attachedzonenames[j]){conn.ZoneConnect[i] = prev.ZoneConnect[i] = true;}}}
			bool[] check;
			check = new bool[100];
			AssignZonesForm form = new AssignZonesForm();
			form.SetData(systemname, zonenames, nzones, conn);
			form.ShowDialog();
			bool go = form.forward;
			check = form.Getdata();
			for (int i = 0; i < nzones; i ++){conn.ZoneConnect[i] = check[i]; attachedzonenames[i] = null;}
			int counttotal;
			int counter;
			counttotal = 0;
			counter = 0;
			for (int i = 0; i < nzones; i ++)
			{
				if (conn.ZoneConnect[i])
				{
					counttotal++;
					attachedzonenames[counter] = zonenames[i];
					counter++;
				}
			}
			nattachedzones = counttotal;
			
			s1d.nzones = nattachedzones;
			int[] zones;
			zones = new int[nzones];
			int count;
			count = 0;
			for (int i = 0; i < nzones; i ++){if (conn.ZoneConnect[i]){zones[count] = i; count++;}}
			EnergyPlusLibrary.templateoam[] oams;
			EnergyPlusLibrary.templatebaseboard[] baseboards;
			EnergyPlusLibrary.vavsupplyairdata[] zonesupplyair;
			EnergyPlusLibrary.templaterhcoil[] rhcoils;
			// Fan box records are parked and repacked with the others.
			EnergyPlusLibrary.templatefpb[] fanboxes;
			oams = new EnergyPlusLibrary.templateoam[nzones];
			baseboards = new EnergyPlusLibrary.templatebaseboard[nzones];
			zonesupplyair = new EnergyPlusLibrary.vavsupplyairdata[nzones];
			rhcoils = new EnergyPlusLibrary.templaterhcoil[nzones];
			fanboxes = new EnergyPlusLibrary.templatefpb[nzones];
			EnergyPlusLibrary.Equatetemplateclass EQ = new EnergyPlusLibrary.Equatetemplateclass();
			int temp;
			temp = 0;
			for (int i = 0; i < nzones; i ++)
			{
				if (prev.ZoneConnect[i]){temp++;}
			}
			for (int i = 0; i < temp; i ++)
			{
				for (int j = 0; j < nzones; j ++)
				{
					if (s1d.oams[i].zonename == zonenames[j])
					{
						oams[j] = new EnergyPlusLibrary.templateoam();
						baseboards[j] = new EnergyPlusLibrary.templatebaseboard();
						zonesupplyair[j] = new EnergyPlusLibrary.vavsupplyairdata();
						rhcoils[j] = new EnergyPlusLibrary.templaterhcoil();
						fanboxes[j] = new EnergyPlusLibrary.templatefpb();
						oams[j] = EQ.equateoams(s1d.oams[i]);
						baseboards[j] = EQ.equatetemplatebaseboards(s1d.baseboards[i]);
						zonesupplyair[j].zoneminflowfraction = s1d.zonesupplyair[i].zoneminflowfraction;
						zonesupplyair[j].zonesupplyflowrate = s1d.zonesupplyair[i].zonesupplyflowrate;
						rhcoils[j] = EQ.equatetemplaterhcoil(s1d.rhcoils[i]);
						// Fan boxes are copied with equatetemplatefpb and follow the zone of the
						// oams entry at the same index.
						fanboxes[j] = EQ.equatetemplatefpb(s1d.fanboxes[i]);
					}
				}
			}
			for (int i = 0; i < nzones; i ++)
			{
				s1d.oams[i] = null;
				s1d.baseboards[i] = null;
				s1d.zonesupplyair[i] = null;
				s1d.rhcoils[i] = null;
				s1d.fanboxes[i] = null;
			}
			
			int connectedZoneIndex;
			connectedZoneIndex = 0;
			for (int i = 0; i < nzones; i ++)
			{
				if (conn.ZoneConnect[i])
				{
					if (oams[i] != null)
					{
						s1d.oams[connectedZoneIndex] = EQ.equateoams(oams[i]);
						s1d.baseboards[connectedZoneIndex] = EQ.equatetemplatebaseboards(baseboards[i]);
						s1d.zonesupplyair[connectedZoneIndex] = new EnergyPlusLibrary.vavsupplyairdata();
						s1d.zonesupplyair[connectedZoneIndex].zoneminflowfraction = zonesupplyair[i].zoneminflowfraction;
						s1d.zonesupplyair[connectedZoneIndex].zonesupplyflowrate = zonesupplyair[i].zonesupplyflowrate;
						s1d.rhcoils[connectedZoneIndex] = EQ.equatetemplaterhcoil(rhcoils[i]);
						s1d.fanboxes[connectedZoneIndex] = EQ.equatetemplatefpb(fanboxes[i]);
					}
					else
					{
						s1d.oams[connectedZoneIndex] = new EnergyPlusLibrary.templateoam();
						s1d.baseboards[connectedZoneIndex] = new EnergyPlusLibrary.templatebaseboard();
						s1d.zonesupplyair[connectedZoneIndex] = new EnergyPlusLibrary.vavsupplyairdata();
						s1d.rhcoils[connectedZoneIndex] = new EnergyPlusLibrary.templaterhcoil();
						s1d.fanboxes[connectedZoneIndex] = new EnergyPlusLibrary.templatefpb();
						EnergyPlusLibrary.EPTemplateZoneVAVFanPowered zonedefaults = new EnergyPlusLibrary.EPTemplateZoneVAVFanPowered();
						s1d.oams[connectedZoneIndex] = EQ.equateoamswithzonevavfpb(zonedefaults);
						s1d.baseboards[connectedZoneIndex] = EQ.equatebaseboardwithzonevavfpb(zonedefaults);
						s1d.zonesupplyair[connectedZoneIndex].zoneminflowfraction = zonedefaults.primarysupplymaxflowrate;
						s1d.zonesupplyair[connectedZoneIndex].zonesupplyflowrate = zonedefaults.primarysupplyminflowfraction;
						// The supply flow of a new zone ends at -1000, as in the VAV overload.
						s1d.zonesupplyair[connectedZoneIndex].zonesupplyflowrate = -1000;
						s1d.rhcoils[connectedZoneIndex] = EQ.equaterhcoilwithzonevavfpb(zonedefaults);
						s1d.fanboxes[connectedZoneIndex] = EQ.equatefpbwithzonevavfpb(zonedefaults);
						s1d.oams[connectedZoneIndex].zonename = zonenames[i];
						s1d.baseboards[connectedZoneIndex].zonename = zonenames[i];
						s1d.rhcoils[connectedZoneIndex].zonename = zonenames[i];
						s1d.fanboxes[connectedZoneIndex].zonename = zonenames[i];
					}
					connectedZoneIndex++;
				}
			}
			return go;
		}
		/// <summary>
		/// Chilled water VAV version; the same records as the sequence4data overload are remapped.
		/// </summary>
		private bool callassignzones(ref EnergyPlusLibrary.sequence6data s1d, ref int nattachedzones, ref string[] attachedzonenames, string systemname)
		{
			EnergyPlusLibrary.SystemtoZoneConnections1 conn = new EnergyPlusLibrary.SystemtoZoneConnections1();
			EnergyPlusLibrary.SystemtoZoneConnections1 prev = new EnergyPlusLibrary.SystemtoZoneConnections1();
			for (int i = 0; i < nzones; i ++){for (int j= 0; j < nattachedzones; j ++){if (zonenames[i] == attachedzonenames[j]){conn.ZoneConnect[i] = prev.ZoneConnect[i] = true;}}}
			bool[] check;
			check = new bool[100];
			AssignZonesForm form = new AssignZonesForm();
			form.SetData(systemname, zonenames, nzones, conn);
			form.ShowDialog();
			bool go = form.forward;
			check = form.Getdata();
			for (int i = 0; i < nzones; i ++){conn.ZoneConnect[i] = check[i]; attachedzonenames[i] = null;}
			int counttotal;
			int counter;
			counttotal = 0;
			counter = 0;
			for (int i = 0; i < nzones; i ++)
			{
				if (conn.ZoneConnect[i])
				{
					counttotal++;
					attachedzonenames[counter] = zonenames[i];
					counter++;
				}
			}
			nattachedzones = counttotal;
			
			s1d.nzones = nattachedzones;
			int[] zones;
			zones = new int[nzones];
			int count;
			count = 0;
			for (int i = 0; i < nzones; i ++){if (conn.ZoneConnect[i]){zones[count] = i; count++;}}
			EnergyPlusLibrary.templateoam[] oams;
			EnergyPlusLibrary.templatebaseboard[] baseboards;
			EnergyPlusLibrary.vavsupplyairdata[] zonesupplyair;
			oams = new EnergyPlusLibrary.templateoam[nzones];
			baseboards = new EnergyPlusLibrary.templatebaseboard[nzones];
			zonesupplyair = new EnergyPlusLibrary.vavsupplyairdata[nzones];
			EnergyPlusLibrary.Equatetemplateclass EQ = new EnergyPlusLibrary.Equatetemplateclass();
			// Reheat coils are parked by project zone like the other records.
			EnergyPlusLibrary.templaterhcoil[] rhcoils;
			rhcoils = new EnergyPlusLibrary.templaterhcoil[nzones];
			int temp;
			temp = 0;
			for (int i = 0; i < nzones; i ++)
			{
				if (prev.ZoneConnect[i]){temp++;}
			}
			for (int i = 0; i < temp; i ++)
			{
				for (int j = 0; j < nzones; j ++)
				{
					if (s1d.oams[i].zonename == zonenames[j])
					{
						oams[j] = new EnergyPlusLibrary.templateoam();
						baseboards[j] = new EnergyPlusLibrary.templatebaseboard();
						zonesupplyair[j] = new EnergyPlusLibrary.vavsupplyairdata();
						rhcoils[j] = new EnergyPlusLibrary.templaterhcoil();
						oams[j] = EQ.equateoams(s1d.oams[i]);
						baseboards[j] = EQ.equatetemplatebaseboards(s1d.baseboards[i]);
						zonesupplyair[j].zoneminflowfraction = s1d.zonesupplyair[i].zoneminflowfraction;
						zonesupplyair[j].zonesupplyflowrate = s1d.zonesupplyair[i].zonesupplyflowrate;
						rhcoils[j] = EQ.equatetemplaterhcoil(s1d.rhcoils[i]);
					}
				}
			}
			for (int i = 0; i < nzones; i ++)
			{
				s1d.oams[i] = null;
				s1d.baseboards[i] = null;
				s1d.zonesupplyair[i] = null;
				s1d.rhcoils[i] = null;
			}
			
			int connectedZoneIndex;
			connectedZoneIndex = 0;
			for (int i = 0; i < nzones; i ++)
			{
				if (conn.ZoneConnect[i])
				{
					if (oams[i] != null)
					{
						s1d.oams[connectedZoneIndex] = EQ.equateoams(oams[i]);
						s1d.baseboards[connectedZoneIndex] = EQ.equatetemplatebaseboards(baseboards[i]);
						s1d.zonesupplyair[connectedZoneIndex] = new EnergyPlusLibrary.vavsupplyairdata();
						s1d.zonesupplyair[connectedZoneIndex].zoneminflowfraction = zonesupplyair[i].zoneminflowfraction;
						s1d.zonesupplyair[connectedZoneIndex].zonesupplyflowrate = zonesupplyair[i].zonesupplyflowrate;
						s1d.rhcoils[connectedZoneIndex] = EQ.equatetemplaterhcoil(rhcoils[i]);
					}
					else
					{
						s1d.oams[connectedZoneIndex] = new EnergyPlusLibrary.templateoam();
						s1d.baseboards[connectedZoneIndex] = new EnergyPlusLibrary.templatebaseboard();
						s1d.zonesupplyair[connectedZoneIndex] = new EnergyPlusLibrary.vavsupplyairdata();
						s1d.rhcoils[connectedZoneIndex] = new EnergyPlusLibrary.templaterhcoil();
						EnergyPlusLibrary.EPTemplateZoneVAV zonedefaults = new EnergyPlusLibrary.EPTemplateZoneVAV();
						s1d.oams[connectedZoneIndex] = EQ.equateoamwithzonevav(zonedefaults);
						s1d.baseboards[connectedZoneIndex] = EQ.equatebaseboardwithzonevav(zonedefaults);
						s1d.zonesupplyair[connectedZoneIndex].zoneminflowfraction = zonedefaults.supplyairminflowfraction;
						s1d.zonesupplyair[connectedZoneIndex].zonesupplyflowrate = zonedefaults.supplyairmaxflowrate;
						s1d.zonesupplyair[connectedZoneIndex].zonesupplyflowrate = -1000;
						s1d.rhcoils[connectedZoneIndex] = EQ.equaterhwithzonevav(zonedefaults);
						s1d.oams[connectedZoneIndex].zonename = zonenames[i];
						s1d.baseboards[connectedZoneIndex].zonename = zonenames[i];
						s1d.rhcoils[connectedZoneIndex].zonename = zonenames[i];
					}
					connectedZoneIndex++;
				}
			}
			return go;
		}
		/// <summary>
		/// Chilled water fan powered version; the same records as the sequence5data overload are
		/// remapped.
		/// </summary>
		private bool callassignzones(ref EnergyPlusLibrary.sequence7data s1d, ref int nattachedzones, ref string[] attachedzonenames, string systemname)
		{
			EnergyPlusLibrary.SystemtoZoneConnections1 conn = new EnergyPlusLibrary.SystemtoZoneConnections1();
			EnergyPlusLibrary.SystemtoZoneConnections1 prev = new EnergyPlusLibrary.SystemtoZoneConnections1();
			for (int i = 0; i < nzones; i ++){for (int j= 0; j < nattachedzones; j ++){if (zonenames[i] == attachedzonenames[j]){conn.ZoneConnect[i] = prev.ZoneConnect[i] = true;}}}
			bool[] check;
			check = new bool[100];
			AssignZonesForm form = new AssignZonesForm();
			form.SetData(systemname, zonenames, nzones, conn);
			form.ShowDialog();
			bool go = form.forward;
			check = form.Getdata();
			for (int i = 0; i < nzones; i ++){conn.ZoneConnect[i] = check[i]; attachedzonenames[i] = null;}
			int counttotal;
			int counter;
			counttotal = 0;
			counter = 0;
			for (int i = 0; i < nzones; i ++)
			{
				if (conn.ZoneConnect[i])
				{
					counttotal++;
					attachedzonenames[counter] = zonenames[i];
					counter++;
				}
			}
			nattachedzones = counttotal;
			
			s1d.nzones = nattachedzones;
			int[] zones;
			zones = new int[nzones];
			int count;
			count = 0;
			for (int i = 0; i < nzones; i ++){if (conn.ZoneConnect[i]){zones[count] = i; count++;}}
			EnergyPlusLibrary.templateoam[] oams;
			EnergyPlusLibrary.templatebaseboard[] baseboards;
			EnergyPlusLibrary.vavsupplyairdata[] zonesupplyair;
			EnergyPlusLibrary.templaterhcoil[] rhcoils;
			EnergyPlusLibrary.templatefpb[] fanboxes;
			oams = new EnergyPlusLibrary.templateoam[nzones];
			baseboards = new EnergyPlusLibrary.templatebaseboard[nzones];
			zonesupplyair = new EnergyPlusLibrary.vavsupplyairdata[nzones];
			rhcoils = new EnergyPlusLibrary.templaterhcoil[nzones];
			fanboxes = new EnergyPlusLibrary.templatefpb[nzones];
			EnergyPlusLibrary.Equatetemplateclass EQ = new EnergyPlusLibrary.Equatetemplateclass();
			int temp;
			temp = 0;
			for (int i = 0; i < nzones; i ++)
			{
				if (prev.ZoneConnect[i]){temp++;}
			}
			for (int i = 0; i < temp; i ++)
			{
				for (int j = 0; j < nzones; j ++)
				{
					if (s1d.oams[i].zonename == zonenames[j])
					{
						oams[j] = new EnergyPlusLibrary.templateoam();
						baseboards[j] = new EnergyPlusLibrary.templatebaseboard();
						zonesupplyair[j] = new EnergyPlusLibrary.vavsupplyairdata();
						rhcoils[j] = new EnergyPlusLibrary.templaterhcoil();
						fanboxes[j] = new EnergyPlusLibrary.templatefpb();
						oams[j] = EQ.equateoams(s1d.oams[i]);
						baseboards[j] = EQ.equatetemplatebaseboards(s1d.baseboards[i]);
						zonesupplyair[j].zoneminflowfraction = s1d.zonesupplyair[i].zoneminflowfraction;
						zonesupplyair[j].zonesupplyflowrate = s1d.zonesupplyair[i].zonesupplyflowrate;
						rhcoils[j] = EQ.equatetemplaterhcoil(s1d.rhcoils[i]);
						fanboxes[j] = EQ.equatetemplatefpb(s1d.fanboxes[i]);
					}
				}
			}
			for (int i = 0; i < nzones; i ++)
			{
				s1d.oams[i] = null;
				s1d.baseboards[i] = null;
				s1d.zonesupplyair[i] = null;
				s1d.rhcoils[i] = null;
				s1d.fanboxes[i] = null;
			}
			
			int connectedZoneIndex;
			connectedZoneIndex = 0;
			for (int i = 0; i < nzones; i ++)
			{
				if (conn.ZoneConnect[i])
				{
					if (oams[i] != null)
					{
						s1d.oams[connectedZoneIndex] = EQ.equateoams(oams[i]);
						s1d.baseboards[connectedZoneIndex] = EQ.equatetemplatebaseboards(baseboards[i]);
						s1d.zonesupplyair[connectedZoneIndex] = new EnergyPlusLibrary.vavsupplyairdata();
						s1d.zonesupplyair[connectedZoneIndex].zoneminflowfraction = zonesupplyair[i].zoneminflowfraction;
						s1d.zonesupplyair[connectedZoneIndex].zonesupplyflowrate = zonesupplyair[i].zonesupplyflowrate;
						s1d.rhcoils[connectedZoneIndex] = EQ.equatetemplaterhcoil(rhcoils[i]);
						s1d.fanboxes[connectedZoneIndex] = EQ.equatetemplatefpb(fanboxes[i]);
					}
					else
					{
						s1d.oams[connectedZoneIndex] = new EnergyPlusLibrary.templateoam();
						s1d.baseboards[connectedZoneIndex] = new EnergyPlusLibrary.templatebaseboard();
						s1d.zonesupplyair[connectedZoneIndex] = new EnergyPlusLibrary.vavsupplyairdata();
						s1d.rhcoils[connectedZoneIndex] = new EnergyPlusLibrary.templaterhcoil();
						s1d.fanboxes[connectedZoneIndex] = new EnergyPlusLibrary.templatefpb();
						EnergyPlusLibrary.EPTemplateZoneVAVFanPowered zonedefaults = new EnergyPlusLibrary.EPTemplateZoneVAVFanPowered();
						s1d.oams[connectedZoneIndex] = EQ.equateoamswithzonevavfpb(zonedefaults);
						s1d.baseboards[connectedZoneIndex] = EQ.equatebaseboardwithzonevavfpb(zonedefaults);
						s1d.zonesupplyair[connectedZoneIndex].zoneminflowfraction = zonedefaults.primarysupplymaxflowrate;
						s1d.zonesupplyair[connectedZoneIndex].zonesupplyflowrate = zonedefaults.primarysupplyminflowfraction;
						// The supply flow of a new zone ends at -1000.
						s1d.zonesupplyair[connectedZoneIndex].zonesupplyflowrate = -1000;
						s1d.rhcoils[connectedZoneIndex] = EQ.equaterhcoilwithzonevavfpb(zonedefaults);
						s1d.fanboxes[connectedZoneIndex] = EQ.equatefpbwithzonevavfpb(zonedefaults);
						s1d.oams[connectedZoneIndex].zonename = zonenames[i];
						s1d.baseboards[connectedZoneIndex].zonename = zonenames[i];
						s1d.rhcoils[connectedZoneIndex].zonename = zonenames[i];
						s1d.fanboxes[connectedZoneIndex].zonename = zonenames[i];
					}
					connectedZoneIndex++;
				}
			}
			return go;
		}
		
		/// <summary>
		/// Water source heat pump version: it updates the attached names and counts only, with no
		/// per-zone records to remap.
		/// </summary>
		private bool callassignzones(ref EnergyPlusLibrary.sequence8data s8d, ref int nattachedzones, ref string[] attachedzonenames, string systemname)
		{
			EnergyPlusLibrary.SystemtoZoneConnections1 conn = new EnergyPlusLibrary.SystemtoZoneConnections1();
			EnergyPlusLibrary.SystemtoZoneConnections1 prev = new EnergyPlusLibrary.SystemtoZoneConnections1();
			for (int i = 0; i < nzones; i ++){for (int j= 0; j < nattachedzones; j ++){if (zonenames[i] == attachedzonenames[j]){conn.ZoneConnect[i] = prev.ZoneConnect[i] = true;}}}
			bool[] check;
			check = new bool[100];
			AssignZonesForm form = new AssignZonesForm();
			form.SetData(systemname, zonenames, nzones, conn);
			form.ShowDialog();
			bool go = form.forward;
			check = form.Getdata();
			for (int i = 0; i < nzones; i ++){conn.ZoneConnect[i] = check[i]; attachedzonenames[i] = null;}
			int counttotal;
			int counter;
			counttotal = 0;
			counter = 0;
			for (int i = 0; i < nzones; i ++)
			{
				if (conn.ZoneConnect[i])
				{
					counttotal++;
					attachedzonenames[counter] = zonenames[i];
					counter++;
				}
			}
			nattachedzones = counttotal;
			
			// The count goes into s8d.nzones, as in the other overloads.
			s8d.nzones = nattachedzones;
			int[] zones;
			zones = new int[nzones];
			int count;
			count = 0;
			for (int i = 0; i < nzones; i ++){if (conn.ZoneConnect[i]){zones[count] = i; count++;}}
			return go;
		}
		
		//Heat Pump Air to Air System Design Information
		private bool call130(ref EnergyPlusLibrary.sequence8data s8d, string systemname)
		{
			// Subsystem layout: the form gets the zones and current subsystem assignments, and the
			// subsystem count, zone-to-subsystem map and per-subsystem zone counts come back into
			// s8d.
			Form130 form = new Form130();
			form.SetData(systemname, s8d.subsysattachedtozones, s8d.nzones, s8d.nsubsystems, s8d.zonenames, s8d.nzonesattachedtosubsystem);
			form.ShowDialog();
			bool go = form.forward;
			s8d.nsubsystems = form.GetData1();
			s8d.subsysattachedtozones = form.GetData2();
			s8d.nzonesattachedtosubsystem = form.GetData3();
			return go;
		}
		//Add Zone Thermostat to System
		private bool call131(ref EnergyPlusLibrary.sequence8data s8d)
		{
			// Zone thermostats: the thermostat count, the thermostats and which zones have one all
			// come back into s8d.
			Form131 form = new Form131();
			form.SetData(s8d.nzones, s8d.nthermostats, s8d.thermostats, si, s8d.zonenames, s8d.zonehasthermostat);
			form.ShowDialog();
			bool go = form.forward;
			s8d.nthermostats = form.GetData1();
			s8d.thermostats = form.GetData2();
			s8d.zonehasthermostat = form.GetData3();
			return go;
		}
		//Outdoor Air System Utility CV and VAV (for zone equipment, also detailed outdoor air system) (Sequence 8 - HP System)
		private bool call132(ref EnergyPlusLibrary.sequence8data s8d)
		{
			// Supply air per subsystem; the data is read back before the forward flag is returned.
			Form132 form = new Form132();
			form.SetData(s8d.nsubsystems, s8d.subsystemnames, s8d.supplyairs, s8d.zonenames, s8d.nzones, si, autosize);
			form.ShowDialog();
			s8d.supplyairs = form.GetData();
			return form.forward;
		}
		//main fan
		private bool call133(ref EnergyPlusLibrary.sequence8data s8d)
		{
			// Passes the subsystem fans and the isvav flag to Form133, stores what GetData
			// returns, and returns the form's forward flag.
			Form133 form = new Form133();
			form.SetData(s8d.nsubsystems, s8d.subsystemnames, s8d.fans, si, s8d.isvav, autosize);
			s8d.fans = form.GetData();
			return form.forward;
		}
		//ccoil
		private bool call134(ref EnergyPlusLibrary.sequence8data s8d)
		{
			// Cooling coil data per subsystem.
			Form134 form = new Form134();
			form.SetData(s8d.nsubsystems, s8d.subsystemnames, s8d.ccoildata, si, autosize);
			form.ShowDialog();
			s8d.ccoildata = form.GetData();
			return form.forward;
		}
		//hcoil
		private bool call136(ref EnergyPlusLibrary.sequence8data s8d)
		{
			// Heating coil data per subsystem.
			Form136 form = new Form136();
			form.SetData(s8d.nsubsystems, s8d.subsystemnames, s8d.hcoildata, si, autosize);
			form.ShowDialog();
			s8d.hcoildata = form.GetData();
			return form.forward;
		}
		//heat/preheat coils
		private bool call138(ref EnergyPlusLibrary.sequence8data s8d, bool pheat)
		{
			// One form type serves both coil lists: pheat picks preheat or heating coils, and the
			// flag is also passed to the form. go starts true but is replaced by the form's flag
			// on both paths.
			bool go = true;
			if (pheat)
			{
				Form138 form2 = new Form138();
				form2.SetData(s8d.phcoils, si, true, s8d.nsubsystems, s8d.subsystemnames);
				form2.ShowDialog();
				s8d.phcoils = form2.GetData();
				go = form2.forward;
			}
			else
			{
				Form138 form1 = new Form138();
				form1.SetData(s8d.hcoils, si, false, s8d.nsubsystems, s8d.subsystemnames);
				form1.ShowDialog();
				s8d.hcoils = form1.GetData();
				go = form1.forward;
			}
			return go;
		}
		//oasystem
		private bool call139(ref EnergyPlusLibrary.sequence8data s8d)
		{
			// Outdoor air system and heat recovery per subsystem, both read back into s8d.
			Form139 form = new Form139();
			form.SetData(s8d.oasystem, si, s8d.heatrecovery, autosize, s8d.subsystemnames, s8d.nsubsystems);
			form.ShowDialog();
			s8d.oasystem = form.GetData1();
			s8d.heatrecovery = form.GetData2();
			return form.forward;
		}
		//HP Condenser and Pump
		public bool call140(ref EnergyPlusLibrary.wshpcondpumptemplate inpump, double ratedcap)
		{
			// The only public dialog helper; it edits a condenser pump record for the given rated
			// capacity and returns the form's forward flag.
			Form140 form = new Form140();
			form.SetData(inpump, si, autosize, ratedcap);
			form.ShowDialog();
			inpump = form.GetData();
			return form.forward;
		}
	}
}
