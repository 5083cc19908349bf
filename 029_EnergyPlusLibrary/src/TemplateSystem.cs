/*
 * Builds in-memory template HVAC system descriptions and writes them out as text. TemplateSystem
 * keeps ten slots per template kind, and its initializesystem methods create a system object in a
 * slot and then call that object's setupnomenclature. For the packaged DX and heat pump systems,
 * setupnomenclature fills in names, zone-to-system links, the control zone and -1000 defaults. A
 * packaged DX system can also link zones to numbered thermostats through a table of 50 rows of
 * zone names. The setsequence data methods later overwrite these fields from user data objects,
 * and writeout streams zone objects, then the system object, to a StreamWriter. scheduletest
 * compares two compact schedules field by field.
 */
namespace EnergyPlusLibrary
{
    using System;
    using System.IO;
    
    /// <summary>
    /// Holds the built systems in eight arrays of ten slots, one array per template kind, indexed
    /// by whichsystem from 0 to 9; an index of 10 or more throws IndexOutOfRangeException. Each
    /// initializesystem call replaces whatever its slot held before.
    /// </summary>
    public class TemplateSystem
    {
        // Class constructor
        public TemplateSystem()
        {
        }
        
        public void initializesystem8()
        {

        }

        /// <summary>
        /// Builds a packaged DX system whose zone thermostat names come from the zone names. Zone
        /// names are copied and zone objects created before setupnomenclature(type) runs, because
        /// that method writes into zoneunitary[i] and reads attachedzonenames[nattachedzones - 1].
        /// Called first, it would meet null entries. nattachedzones must be from 1 to 100, and
        /// attachedzonenames must hold at least that many names.
        /// </summary>
        public void initializesystem1(int whichsystem, int nattachedzones, string[] attachedzonenames, string inname, int type)
        {
            int i;

            this.system1[whichsystem] = new TemplateDXpackaged();
            this.system1[whichsystem].systemname = inname;
            this.system1[whichsystem].nattachedzones = nattachedzones;
            this.system1[whichsystem].templatethermostat = new EPTemplateThermostat();
            this.system1[whichsystem].systemunitary = new EPTemplateSystemUnitary();
            for (i = 0; i < nattachedzones; i++)
            {
                this.system1[whichsystem].attachedzonenames[i] = attachedzonenames[i];
                this.system1[whichsystem].zoneunitary[i] = new EPTemplateZoneUnitary();
                this.system1[whichsystem].zoneunitary[i].zonename = attachedzonenames[i];
            }
            this.system1[whichsystem].setupnomenclature(type);
        }

        /// <summary>
        /// Builds a packaged DX system whose zones share thermostats listed in zonethermostats. The
        /// table is read as 50 rows of up to 100 zone names, and row j stands for thermostat j. The
        /// table must be at least 50 by 100, or the scan throws IndexOutOfRangeException.
        /// </summary>
        public void initializesystem1(int whichsystem, int nattachedzones, string[] attachedzonenames, string inname, int type, string[,] zonethermostats)
        {
            int i;
            int j;
            int k;
            int count;
            // tarray[j] becomes true when row j lists at least one attached zone; a zone listed in
            // several rows marks all of them.
            bool[] tarray = new bool[50];

            this.system1[whichsystem] = new TemplateDXpackaged();
            this.system1[whichsystem].systemname = inname;
            this.system1[whichsystem].nattachedzones = nattachedzones;
            this.system1[whichsystem].templatethermostat = new EPTemplateThermostat();
            this.system1[whichsystem].systemunitary = new EPTemplateSystemUnitary();

            for (i = 0; i < 50; i++)
            {
                tarray[i] = false;
            }
            for (i = 0; i < nattachedzones; i++)
            {
                for (j = 0; j < 50; j++)
                {
                    for (k = 0; k < 100; k++)
                    {
                        // Names are compared with string ==, so a match must be exact, including
                        // case.
                        if (attachedzonenames[i] == zonethermostats[j,k])
                        {
                            tarray[j] = true;
                        }                        
                    }
                }
            }
            // Example: zones A and B, with A in row 0 and B in row 3, set tarray[0] and tarray[3].
            // count is then 2, so slots 0, 1 and 3 get thermostat objects in the loop below.
            count = 0;
            for (i = 0; i < 50; i++)
            {
                if (tarray[i])
                {
                    count = count + 1;
                }
            }
            this.system1[whichsystem].nthermostats = count;

            // setupnomenclature names slots 0..count-1 and looks thermostats up by the raw row
            // number j, so both the first count slots and every used row's slot are filled.
            for (i = 0; i < 50; i++)
            {
                if (tarray[i] || i < this.system1[whichsystem].nthermostats)
                {
                    this.system1[whichsystem].templatethermostatarray[i] = new EPTemplateThermostat();
                    // The system name is followed directly by Thermostat and the slot number, with
                    // no space in between, so a system named Sys1 gives Sys1Thermostat 3.
                    this.system1[whichsystem].templatethermostatarray[i].name = inname + "Thermostat " + Convert.ToString(i);
                }
            }

            for (i = 0; i < nattachedzones; i++)
            {
                this.system1[whichsystem].attachedzonenames[i] = attachedzonenames[i];
                this.system1[whichsystem].zoneunitary[i] = new EPTemplateZoneUnitary();
                this.system1[whichsystem].zoneunitary[i].zonename = attachedzonenames[i];
            }
            // The table overload is used, so each zone's thermostat name comes from the slot
            // objects made above rather than from the zone's own name.
            this.system1[whichsystem].setupnomenclature(type, zonethermostats);
        }

        /// <summary>
        /// Builds an air-to-air heat pump system in the same order as the packaged DX path: names
        /// and zone objects first, then setupnomenclature. That call reads the last attached zone,
        /// so nattachedzones must be at least 1.
        /// </summary>
        public void initializesystem2(int whichsystem, int nattachedzones, string[] attachedzonenames, string inname)
        {
            int i;
            
            this.system2[whichsystem] = new TemplateDXheatpump();
            this.system2[whichsystem].systemname = inname;
            this.system2[whichsystem].nattachedzones = nattachedzones;
            this.system2[whichsystem].templatethermostat = new EPTemplateThermostat();
            this.system2[whichsystem].heatpumpunitary = new EPTemplateSystemUnitaryHeatPumpAirToAir();
            for (i = 0; i < nattachedzones; i++)
            {
                this.system2[whichsystem].attachedzonenames[i] = attachedzonenames[i];
                this.system2[whichsystem].zoneunitary[i] = new EPTemplateZoneUnitary();
                this.system2[whichsystem].zoneunitary[i].zonename = attachedzonenames[i];
            }
            this.system2[whichsystem].setupnomenclature();
        }

        /// <summary>
        /// Sets no system name here; the zone count and names go straight to the fan coil object's
        /// setupnomenclature.
        /// </summary>
        public void initializesystem3(int whichsystem, int nattachedzones, string[] attachedzonenames)
        {
            this.system3[whichsystem] = new TemplateFanCoilSystem();
            this.system3[whichsystem].setupnomenclature(nattachedzones, attachedzonenames);
        }

        /// <summary>
        /// Same pattern as the packaged DX path, but each zone gets a VAV zone object and the
        /// system gets a packaged VAV object.
        /// </summary>
        public void initializesystem4(int whichsystem, int nattachedzones, string[] attachedzonenames, string inname)
        {
            int i;
            
            this.system4[whichsystem] = new TemplateDXVAV();
            
            this.system4[whichsystem].systemname = inname;
            this.system4[whichsystem].nattachedzones = nattachedzones;
            this.system4[whichsystem].templatethermostat = new EPTemplateThermostat();
            this.system4[whichsystem].systemvav = new EPTemplateSystemPackagedVAV();
            for (i = 0; i < nattachedzones; i++)
            {
                this.system4[whichsystem].attachedzonenames[i] = attachedzonenames[i];
                this.system4[whichsystem].zonevav[i] = new EPTemplateZoneVAV();
                this.system4[whichsystem].zonevav[i].zonename = attachedzonenames[i];
            }
            this.system4[whichsystem].setupnomenclature();
        }

        /// <summary>
        /// Same as initializesystem4, except that each zone gets a fan-powered VAV zone object.
        /// </summary>
        public void initializesystem5(int whichsystem, int nattachedzones, string[] attachedzonenames, string inname)
        {
            int i;
            
            this.system5[whichsystem] = new TemplateDXFanpoweredVAV();
            
            this.system5[whichsystem].systemname = inname;
            this.system5[whichsystem].nattachedzones = nattachedzones;
            this.system5[whichsystem].templatethermostat = new EPTemplateThermostat();
            this.system5[whichsystem].systemvav = new EPTemplateSystemPackagedVAV();
            for (i = 0; i < nattachedzones; i++)
            {
                this.system5[whichsystem].attachedzonenames[i] = attachedzonenames[i];
                this.system5[whichsystem].zonevavfanpowered[i] = new EPTemplateZoneVAVFanPowered();
                this.system5[whichsystem].zonevavfanpowered[i].zonename = attachedzonenames[i];
            }
            this.system5[whichsystem].setupnomenclature();
        }        
        
        /// <summary>
        /// systemname is assigned before setupnomenclature runs, so it is already set during that
        /// call, and zone handling is left to that call.
        /// </summary>
        public void initializesystem6(int whichsystem, int nattachedzones, string[] attachedzonenames, string inname)
        {            
            this.system6[whichsystem] = new TemplateWatercooledVAV();            
            this.system6[whichsystem].systemname = inname;
            this.system6[whichsystem].setupnomenclature(nattachedzones, attachedzonenames);
        }

        /// <summary>
        /// Follows initializesystem6 exactly, for the fan-powered variant.
        /// </summary>
        public void initializesystem7(int whichsystem, int nattachedzones, string[] attachedzonenames, string inname)
        {
            this.system7[whichsystem] = new TemplateWatercooledFanpoweredVAV();
            this.system7[whichsystem].systemname = inname;
            this.system7[whichsystem].setupnomenclature(nattachedzones, attachedzonenames);
        }
        
        /// <summary>
        /// Each slot stays null until the matching initializesystem call fills it, so readers must
        /// check for null before use.
        /// </summary>
        public TemplateDXpackaged[] system1 = new TemplateDXpackaged[10];               // systems based on template 1
        public TemplateDXheatpump[] system2 = new TemplateDXheatpump[10];               // systems based on template 2
        public TemplateFanCoilSystem[] system3 = new TemplateFanCoilSystem[10];         // systems based on template 3
        public TemplateDXVAV[] system4 = new TemplateDXVAV[10];                         // systems based on template 4
        public TemplateDXFanpoweredVAV[] system5 = new TemplateDXFanpoweredVAV[10];     // systems based on template 5
        public TemplateWatercooledVAV[] system6 = new TemplateWatercooledVAV[10];       // systems based on template 6
        public TemplateWatercooledFanpoweredVAV[] system7 = new TemplateWatercooledFanpoweredVAV[10];       // systems based on template 7
        public watersourceheatpumpsystem[] system8 = new watersourceheatpumpsystem[10];       // systems based on template 8

    }

    /// <summary>
    /// Plain pair of a system name and an integer queue number. The constructor sets nothing, so
    /// systemname starts as null and queuenum as 0.
    /// </summary>
    public class systemnamesclass
    {
        public string systemname;
        public int queuenum;
        public systemnamesclass()
        {

        }
    }

    /// <summary>
    /// Pairs a thermostat with an ideal loads object; both are created together with the instance.
    /// </summary>
    public class TemplatesystemIdealLoads
    {
        public EPTemplateThermostat templatethermostat = new EPTemplateThermostat();
        public EPTemplateZoneIdealLoadsAirSystem templateidealloads = new EPTemplateZoneIdealLoadsAirSystem();
    }

    public class scheduletest
    {
        /// <summary>
        /// Returns true only when two compact schedules match position by position: the header,
        /// then every date, then every day entry of each date, then every time entry of each day.
        /// Each stage runs only after the previous one matched in full. That way the inner loops,
        /// which index s2 with s1's counts, read s2 only where its counts are already proven equal.
        /// The same entries in a different order count as different.
        /// </summary>
        public bool testequivalence(EPcompactschedule s1, EPcompactschedule s2)
        {
            bool ans = false;
            bool headersmatch;
            int daysmatchingtimes;
            int matchingdates;
            int datesmatchingtimes;
            int i;
            int j;
            int k;
            int l;
            int m;
            int datesmatchingdays;
            int matchcount;

            headersmatch = false;
            // Two schedules with zero dates and the same limits name pass every later stage with
            // counts of 0 == 0, so they compare equal.
            if ((s1.ndates == s2.ndates) && (s1.limitstypename == s2.limitstypename))
            {
                headersmatch = true;
            }
            if (headersmatch)
            {  /* same limits and same number of dates in schedule */
                matchingdates = 0;
                for (i = 0; i < s1.ndates; i++)
                {
                    // Dates are compared by index: date i of s1 must have the same day, month and
                    // ndays as date i of s2.
                    if ((s1.datedata[i].day == s2.datedata[i].day) && (s1.datedata[i].month == s2.datedata[i].month) && (s1.datedata[i].ndays == s2.datedata[i].ndays))
                    {
                        matchingdates = matchingdates + 1;
                    }
                }
                datesmatchingdays = 0;
                // s2.ndates equals s1.ndates at this point, so this checks that every date
                // matched.
                if (matchingdates == s2.ndates)
                {   /* dates all match */
                    for (i = 0; i < s1.ndates; i++)
                    {
                        matchcount = 0;
                        for (j = 0; j < s1.datedata[i].ndays; j++)
                        {
                            // Equal nlimits here is what lets the times loop below index s2 with
                            // s1's nlimits.
                            if ((s1.datedata[i].dayinfo[j].interpolate == s2.datedata[i].dayinfo[j].interpolate) && (s1.datedata[i].dayinfo[j].daytypes == s2.datedata[i].dayinfo[j].daytypes)
                                && (s1.datedata[i].dayinfo[j].nlimits == s2.datedata[i].dayinfo[j].nlimits))
                            {
                                matchcount = matchcount + 1;
                            }
                        }
                        if (matchcount == s1.datedata[i].ndays)
                        {
                            datesmatchingdays = datesmatchingdays + 1;
                        }
                    }
                    datesmatchingtimes = 0;
                    if (datesmatchingdays == s1.ndates)
                    {     /* finished comparing dayinfo items */
                        // Example: two dates that match in every date and day field, where one
                        // time on the second date differs only in its minute. That date's
                        // daysmatchingtimes then falls below its ndays, datesmatchingtimes ends at
                        // 1 instead of 2, and the result is false.
                        for (l = 0; l < s1.ndates; l++)
                        {
                            daysmatchingtimes = 0;
                            for (m = 0; m < s1.datedata[l].ndays; m++)
                            {
                                matchcount = 0;
                                for (k = 0; k < s1.datedata[l].dayinfo[m].nlimits; k++)
                                {
                                    // Hour, minute and value must all be equal under ==, so times
                                    // match only when all three agree.
                                    if ((s1.datedata[l].dayinfo[m].times[k].hour == s2.datedata[l].dayinfo[m].times[k].hour) && (s1.datedata[l].dayinfo[m].times[k].minute == s2.datedata[l].dayinfo[m].times[k].minute)
                                        && (s1.datedata[l].dayinfo[m].times[k].value == s2.datedata[l].dayinfo[m].times[k].value))
                                    {
                                        matchcount = matchcount + 1;
                                    }
                                }
                                if (matchcount == s1.datedata[l].dayinfo[m].nlimits)
                                {
                                    daysmatchingtimes = daysmatchingtimes + 1;
                                }
                            }
                            if (daysmatchingtimes == s1.datedata[l].ndays)
                            {
                                datesmatchingtimes = datesmatchingtimes + 1;
                            }
                        }
                        if (datesmatchingtimes == s1.ndates)
                           {
                            ans = true;
                           }
                    }
                }
            }
            return ans;
        }
    }


    /// <summary>
    /// Packaged DX system made of one system-level unitary object and one zone object per attached
    /// zone, up to 100. A zone names its thermostat either by its own zone name, or through
    /// zonethermostat as an index into templatethermostatarray when a thermostat table is used. The
    /// setup methods fill names and defaults, setsequence1data overwrites them from user data, and
    /// writeout emits the result.
    /// </summary>
    public class TemplateDXpackaged
    {
        // class definition
        public EPTemplateThermostat templatethermostat = new EPTemplateThermostat();
        /// <summary>
        /// Slots stay null until TemplateSystem.initializesystem1 with a thermostat table creates
        /// them. The methods that rename them expect slots 0 to nthermostats - 1 to exist.
        /// </summary>
        public EPTemplateThermostat[] templatethermostatarray = new EPTemplateThermostat[100];
        /// <summary>
        /// For each attached zone index, the table row that lists that zone. The same number is the
        /// slot in templatethermostatarray that supplies the zone's thermostat name.
        /// </summary>
        public int[] zonethermostat = new int[100];
        /// <summary>
        /// Number of distinct table rows that list an attached zone, as counted by TemplateSystem.
        /// </summary>
        public int nthermostats;
        public int nattachedzones;
        public string[] attachedzonenames = new string[100];
        public EPTemplateZoneUnitary[] zoneunitary = new EPTemplateZoneUnitary[100];
        public EPTemplateSystemUnitary systemunitary = new EPTemplateSystemUnitary();
        public string systemname;                  // passed in from TemplateSystem

        /// <summary>
        /// Sets names, per-zone thermostat links, the control zone and defaults for a system whose
        /// zones share thermostats from a 50 by 100 table. templatethermostat gets a name ending in
        /// Thermostat 1 and, for type 0 to 5, setpoint schedule names; any other type leaves those
        /// schedule fields unchanged.
        /// </summary>
        public void setupnomenclature(int type, string[,] zonethermostats)
        {
            int i;
            int j;
            int k;

            systemunitary.name = systemname;
            templatethermostat.name = systemname + "Thermostat 1";
            for (i = 0; i < nthermostats; i++)
            {
                templatethermostatarray[i].name = systemname + "Thermostat " + Convert.ToString(i);
            }
            // Types 0 and 4 both pick the office schedules, and types 3 and 5 both pick the
            // hospital schedules.
            switch (type)
            {
                case 0:
                case 4:
                    templatethermostat.coolingsetpoinschedule = "Default Office Cooling";
                    templatethermostat.heatingsetpointschedule = "Default Office Heating";
                    break;
                case 1:
                    templatethermostat.coolingsetpoinschedule = "Default School Cooling";
                    templatethermostat.heatingsetpointschedule = "Default School Heating";
                    break;
                case 2:
                    templatethermostat.coolingsetpoinschedule = "Default Retail Cooling";
                    templatethermostat.heatingsetpointschedule = "Default Retail Heating";
                    break;
                case 3:
                case 5:
                    templatethermostat.coolingsetpoinschedule = "Default Hospital Cooling";
                    templatethermostat.heatingsetpointschedule = "Default Hospital Heating";
                    break;
            }
            for (i = 0; i < nattachedzones; i++)
            {
                zoneunitary[i].unitarysystemname = systemunitary.name;
                // Rows are scanned in order and each hit overwrites zonethermostat[i], so a zone
                // listed in several rows ends up on the highest one. If no row lists the zone, the
                // entry keeps its previous value, which is 0 on a fresh object.
                for (j = 0; j < 50; j++)
                {
                    for (k = 0; k < 100; k++)
                    {
                        if (zonethermostats[j, k] == attachedzonenames[i])
                        {
                            zonethermostat[i] = j;
                        }                        
                    }
                }
                // The slot zonethermostat[i] must already hold an object; TemplateSystem creates
                // one for every row that lists an attached zone.
                zoneunitary[i].thermostatname = templatethermostatarray[zonethermostat[i]].name;
                zoneunitary[i].supplyairmaxflow = -1000;
                zoneunitary[i].baseboardheatingcap = -1000;
            }
            // The last attached zone becomes both control zone and dehumidification control zone,
            // so nattachedzones must be at least 1; with 0 the index -1 throws
            // IndexOutOfRangeException.
            systemunitary.controlzone = attachedzonenames[nattachedzones - 1];
            systemunitary.dehumidificationcontrolzone = systemunitary.controlzone;
            systemunitary.supplyfanmaxflowrate = -1000;
            systemunitary.nightcyclecontrol = 2;
            // Same type mapping as the thermostat switch, except that type 5 differs from type 3
            // in economizertype and the MinOA schedule. A type not listed leaves these three
            // fields as they were.
            switch (type)
            {
                case 0:
                case 4:
                    systemunitary.supplyfanopmodeschedulename = "Constant";
                    systemunitary.economizertype = 5;
                    systemunitary.minoaschedule = "Default Office MinOA";
                    break;
                case 1:
                    systemunitary.supplyfanopmodeschedulename = "Default School Availability";
                    systemunitary.economizertype = 5;
                    systemunitary.minoaschedule = "Default School MinOA";
                    break;
                case 2:
                    systemunitary.supplyfanopmodeschedulename = "Default Retail Availability";
                    systemunitary.economizertype = 5;
                    systemunitary.minoaschedule = "Default Retail MinOA";
                    break;
                case 3:
                    systemunitary.supplyfanopmodeschedulename = "Default Hospital Availability";
                    systemunitary.economizertype = 5;
                    systemunitary.minoaschedule = "Default Hospital MinOA";
                    break;
                case 5:
                    systemunitary.supplyfanopmodeschedulename = "Default Hospital Availability";
                    systemunitary.economizertype = 1;
                    systemunitary.minoaschedule = "Default OA Always 1";
                    break;
            }
        }

        /// <summary>
        /// Variant without a thermostat table: each zone's thermostat name is its own zone name
        /// plus " Thermostat", so a zone named Lobby gives Lobby Thermostat. templatethermostat is
        /// not touched; everything else matches the table overload.
        /// </summary>
        public void setupnomenclature(int type)
        {
            systemunitary.name = systemname;
            for (int i = 0; i < nattachedzones; i++)
            {
                zoneunitary[i].unitarysystemname = systemunitary.name;
                zoneunitary[i].thermostatname = attachedzonenames[i] + " Thermostat";
                zoneunitary[i].supplyairmaxflow = -1000;
                zoneunitary[i].baseboardheatingcap = -1000;
            }
            systemunitary.controlzone = attachedzonenames[nattachedzones - 1];
            systemunitary.dehumidificationcontrolzone = systemunitary.controlzone;
            systemunitary.supplyfanmaxflowrate = -1000;
            systemunitary.nightcyclecontrol = 2;
            switch (type)
            {
                case 0:
                case 4:
                    systemunitary.supplyfanopmodeschedulename = "Constant";
                    systemunitary.economizertype = 5;
                    systemunitary.minoaschedule = "Default Office MinOA";
                    break;
                case 1:
                    systemunitary.supplyfanopmodeschedulename = "Default School Availability";
                    systemunitary.economizertype = 5;
                    systemunitary.minoaschedule = "Default School MinOA";
                    break;
                case 2:
                    systemunitary.supplyfanopmodeschedulename = "Default Retail Availability";
                    systemunitary.economizertype = 5;
                    systemunitary.minoaschedule = "Default Retail MinOA";
                    break;
                case 3:
                    systemunitary.supplyfanopmodeschedulename = "Default Hospital Availability";
                    systemunitary.economizertype = 5;
                    systemunitary.minoaschedule = "Default Hospital MinOA";
                    break;
                case 5:
                    systemunitary.supplyfanopmodeschedulename = "Default Hospital Availability";
                    systemunitary.economizertype = 1;
                    systemunitary.minoaschedule = "Default OA Always 1";
                    break;
            }
        }

        /// <summary>
        /// Sets names only: the system name, each zone's link to it and a per-zone thermostat name.
        /// Flows, the control zone and the type-dependent fields are left alone. Together with
        /// setupdefaults and setupcontrolzone, it covers what setupnomenclature(type) does apart
        /// from the type switch.
        /// </summary>
        public void setupnomenclatureonly()
        {
            systemunitary.name = systemname;
            for (int i = 0; i < nattachedzones; i++)
            {
                zoneunitary[i].unitarysystemname = systemunitary.name;
                zoneunitary[i].thermostatname = attachedzonenames[i] + " Thermostat";
            }
        }

        /// <summary>
        /// Table-based naming without defaults. It uses the same row lookup as
        /// setupnomenclature(type, zonethermostats), so the same table size is required and the
        /// highest row listing a zone wins.
        /// </summary>
        public void setupnomenclatureonly(string[,] zonethermostats)
        {
            systemunitary.name = systemname;
            templatethermostat.name = systemname + "Thermostat 1";
            for (int i = 0; i < nthermostats; i++)
            {
                templatethermostatarray[i].name = systemname + "Thermostat " + Convert.ToString(i);
            }
            for (int i = 0; i < nattachedzones; i++)
            {
                zoneunitary[i].unitarysystemname = systemunitary.name;
                for (int j = 0; j < 50; j++)
                {
                    for (int k = 0; k < 100; k++)
                    {
                        if (zonethermostats[j, k] == attachedzonenames[i])
                        {
                            zonethermostat[i] = j;
                        }
                    }
                }
                zoneunitary[i].thermostatname = templatethermostatarray[zonethermostat[i]].name;
            }
        }

        /// <summary>
        /// Applies the -1000 flow and baseboard values and nightcyclecontrol 2, leaving names and
        /// the control zone untouched.
        /// </summary>
        public void setupdefaults()
        {
            for (int i = 0; i < nattachedzones; i++)
            {
                zoneunitary[i].supplyairmaxflow = -1000;
                zoneunitary[i].baseboardheatingcap = -1000;
            }
            systemunitary.supplyfanmaxflowrate = -1000;
            systemunitary.nightcyclecontrol = 2;
        }
        
        /// <summary>
        /// Sets both control zone fields to the given zone, whereas setupnomenclature picks the
        /// last attached zone.
        /// </summary>
        public void setupcontrolzone(string controlzone)
        {
            systemunitary.controlzone = controlzone;
            systemunitary.dehumidificationcontrolzone = controlzone;
        }

        /// <summary>
        /// Copies user-entered sequence 1 data over the system. The thermostat is replaced by the
        /// object equatethermostat returns, and nattachedzones is taken from s1data.nzones.
        /// s1data.oams, baseboards and zonesupplyflowrate must each have at least that many
        /// entries.
        /// </summary>
        public void setsequence1data(sequence1data s1data)
        {
            Equatetemplateclass et = new Equatetemplateclass();
            templatethermostat = et.equatethermostat(s1data.thermostat);
            nattachedzones = s1data.nzones;
            // attachedzonenames must already hold at least s1data.nzones entries. Otherwise the
            // control zone becomes null. With no zones the control zone is left as it was.
            if (nattachedzones > 0)
            {
                systemunitary.controlzone = attachedzonenames[nattachedzones - 1];
                systemunitary.dehumidificationcontrolzone = systemunitary.controlzone;
            }
            for (int i = 0; i < nattachedzones; i++)
            {
                // Existing zone objects keep their system and thermostat names. Only missing ones
                // are created: they are named from systemunitary.name and the new thermostat's
                // name, and get the -1000 values before the copies below overwrite flow and
                // capacity.
                if (this.zoneunitary[i] == null)
                {
                    this.zoneunitary[i] = new EPTemplateZoneUnitary();
                    this.zoneunitary[i].unitarysystemname = systemunitary.name;
                    this.zoneunitary[i].thermostatname = templatethermostat.name;
                    this.zoneunitary[i].supplyairmaxflow = -1000;
                    this.zoneunitary[i].baseboardheatingcap = -1000;
                }
                this.zoneunitary[i].zonename = s1data.oams[i].zonename;
                this.zoneunitary[i].outdoorairmethod = s1data.oams[i].outdoorairmethod;
                this.zoneunitary[i].oaflowrateperperson = s1data.oams[i].outdoorairflowrateperperson;
                this.zoneunitary[i].oaflowrateperzonefloorarea = s1data.oams[i].outdoorairflowrateperzonefloorarea;
                this.zoneunitary[i].oaflowrateperzone = s1data.oams[i].outdoorairflowrateperzone;
                this.zoneunitary[i].baseboardschedule = s1data.baseboards[i].schedule;
                this.zoneunitary[i].baseboardheatingtype = s1data.baseboards[i].baseboardtype;
                this.zoneunitary[i].baseboardheatingcap = s1data.baseboards[i].capacity;
                this.zoneunitary[i].supplyairmaxflow = s1data.zonesupplyflowrate[i];
            }
            // Slots past the new zone count are cleared, so lowering the count drops the surplus
            // zone objects. writeout loops only up to nattachedzones and does not reach these
            // slots.
            for (int i = nattachedzones; i < 100; i++)
            {
                this.zoneunitary[i] = null;
            }
            // Straight field copies from the fan, reheat, cooling coil, heating coil, economizer
            // and heat recovery groups of s1data; no value is checked or converted.
            systemunitary.supplyfanplacement = s1data.fan.fanposition;
            systemunitary.supplyfandeltapressure = s1data.fan.fanpress;
            systemunitary.supplyfanmotorefficiency = s1data.fan.motoreff;
            systemunitary.supplyfanmotorinairstreamfraction = s1data.fan.motorinairstream;
            systemunitary.supplyfanopmodeschedulename = s1data.fan.opmodeschedule;
            systemunitary.supplyfantotalefficiency = s1data.fan.totaleff;
            systemunitary.supplyfanmaxflowrate = s1data.fan.maxflowrate;
            systemunitary.dehumidificationicontroltype = s1data.hgreheat.controltype;
            systemunitary.dehumidificationcontrolzone = s1data.hgreheat.controlzone;
            systemunitary.dehumidificationsetpoint = s1data.hgreheat.setpoint;
            systemunitary.reheatpercentage = s1data.hgreheat.reheatlevel;
            systemunitary.coolingcoilcop = s1data.coil.coilcop;
            systemunitary.coolingcoilschedule = s1data.coil.coilschedule;
            systemunitary.compressortype = s1data.coil.compressor;
            systemunitary.plfcurve1 = s1data.coil.plfequation1;
            systemunitary.plfcurve2 = s1data.coil.plfequation2;
            systemunitary.minplr = s1data.coil.minratio;
            systemunitary.coolingcoilcap = s1data.coil.coilcapacity;
            systemunitary.coolingcoilshr = s1data.coil.ratedshr;
            systemunitary.heatingcoilschedule = s1data.hcoil.coilschedule;
            systemunitary.heatingcoiltype = s1data.hcoil.coiltype;
            systemunitary.gasheatingcoileff = s1data.hcoil.gasheateff;
            systemunitary.heatingcoilcap = s1data.hcoil.hcoilcapacity;
            systemunitary.maxoaflowrate = s1data.econ.maxoaflowrate;
            systemunitary.minoaflowrate = s1data.econ.minoaflowrate;
            systemunitary.minoaschedule = s1data.econ.minoaschedule;
            systemunitary.economizertype = s1data.econ.econtype;
            systemunitary.economizerlockout = s1data.econ.econlockout;
            systemunitary.economizeruppertemplimit = s1data.econ.uppertemplimit;
            systemunitary.economizerlowertemplimit = s1data.econ.lowertemplimit;
            systemunitary.economizerupperenthalpylimit = s1data.econ.upperenthalpylimit;
            systemunitary.elecenthalpycurve = s1data.econ.elecenthalpycurve;
            systemunitary.heatrecoverytype = s1data.heatrecov.hrtype;
            systemunitary.latentheatrecoveryeff = s1data.heatrecov.latenthe;
            systemunitary.sensibleheatrecovereff = s1data.heatrecov.sensiblehe;
        }

        /// <summary>
        /// Writes each attached zone object, then the system object, then its writespecial output,
        /// with a blank line after each; version is passed on to both writeout calls. No thermostat
        /// is written here. zoneunitary[0] to zoneunitary[nattachedzones - 1] must all be non-null.
        /// </summary>
        public void writeout(StreamWriter sw, double version)
        {
            for (int i = 0; i < nattachedzones; i++)
            {
                this.zoneunitary[i].writeout(sw, version);
                sw.WriteLine();
            }
            this.systemunitary.writeout(sw, version);
            sw.WriteLine();
            this.systemunitary.writespecial(sw);
            sw.WriteLine();
        }

    }  // End TemplateDXpackaged

    public class testclass
    {
        public string thingamajig;
        
        public void testsomething()
        {
            
        }
        /// <summary>
        /// WriteLine(object) writes the writer's own ToString text; the lines abc and efg follow,
        /// each ended by WriteLine.
        /// </summary>
        public void writeout(StreamWriter sw)
        {
            sw.WriteLine(sw);
            sw.Write("abc");
            sw.WriteLine();
            sw.Write("efg");
            sw.WriteLine();
        }
    }

    /// <summary>
    /// Air-to-air heat pump system: one heat pump unitary object and up to 100 zone objects, all
    /// sharing the single templatethermostat. Setup follows the packaged DX pattern,
    /// setsequence2data overwrites fields from user data, and writeout emits the thermostat, the
    /// zones and the system.
    /// </summary>
    public class TemplateDXheatpump
    {
        public EPTemplateThermostat templatethermostat = new EPTemplateThermostat();
        public EPTemplateThermostat[] templatethermostatarray = new EPTemplateThermostat[100];
        public int nattachedzones;
        public string[] attachedzonenames = new string[100];
        public EPTemplateZoneUnitary[] zoneunitary = new EPTemplateZoneUnitary[100];
        public EPTemplateSystemUnitaryHeatPumpAirToAir heatpumpunitary = new EPTemplateSystemUnitaryHeatPumpAirToAir();
        public string systemname;                  // passed in from TemplateSystem

        /// <summary>
        /// Output order is thermostat, zones, heat pump object, then its writespecial text, each
        /// followed by a blank line. Unlike the packaged DX writeout, this one takes no version.
        /// </summary>
        public void writeout(StreamWriter sw)
        {
            this.templatethermostat.writeout(sw);
            sw.WriteLine();
            for (int i = 0; i < nattachedzones; i++)
            {
                this.zoneunitary[i].writeout(sw);
                sw.WriteLine();
            }
            this.heatpumpunitary.writeout(sw);
            sw.WriteLine();
            heatpumpunitary.writespecial(sw);
            sw.WriteLine();
        }
        
        /// <summary>
        /// Every zone gets the same thermostat name: systemname followed by Thermostat 1. The
        /// control zone is the last attached zone, so at least one zone is required.
        /// </summary>
        public void setupnomenclature()
        {
            heatpumpunitary.name = systemname;
            templatethermostat.name = systemname + "Thermostat 1";
            for (int i = 0; i < nattachedzones; i++)
            {
                this.zoneunitary[i].unitarysystemname = heatpumpunitary.name;
                this.zoneunitary[i].thermostatname = templatethermostat.name;
                this.zoneunitary[i].supplyairmaxflow = -1000;
                this.zoneunitary[i].baseboardheatingcap = -1000;
            }
            heatpumpunitary.controlzone = attachedzonenames[nattachedzones - 1];
            heatpumpunitary.nightcyclecontrol = 2;

        }

        /// <summary>
        /// Names only: no flow defaults, night cycle setting or control zone are set.
        /// </summary>
        public void setupnomenclatureonly()
        {
            heatpumpunitary.name = systemname;
            templatethermostat.name = systemname + "Thermostat 1";
            for (int i = 0; i < nattachedzones; i++)
            {
                this.zoneunitary[i].unitarysystemname = heatpumpunitary.name;
                this.zoneunitary[i].thermostatname = templatethermostat.name;
            }
        }

        public void setupcontrolzone(string controlzone)
        {
            heatpumpunitary.controlzone = controlzone;
        }

        /// <summary>
        /// Unlike the packaged DX setupdefaults, this also resets the control zone to the last
        /// attached zone. Run after setupcontrolzone, it replaces the zone that call chose.
        /// </summary>
        public void setupdefaults()
        {
            for (int i = 0; i < nattachedzones; i++)
            {
                this.zoneunitary[i].supplyairmaxflow = -1000;
                this.zoneunitary[i].baseboardheatingcap = -1000;
            }
            heatpumpunitary.controlzone = attachedzonenames[nattachedzones - 1];
            heatpumpunitary.nightcyclecontrol = 2;
        }

        /// <summary>
        /// Copies sequence 2 data over the system. Unlike setsequence1data, it keeps nattachedzones
        /// and creates no zone objects. zoneunitary[0] to zoneunitary[nattachedzones - 1] must
        /// already exist, and s2data.oams, baseboards and zonesupplyflowrate need that many
        /// entries.
        /// </summary>
        public void setsequence2data(sequence2data s2data)
        {
            Equatetemplateclass et = new Equatetemplateclass();
            templatethermostat = et.equatethermostat(s2data.thermostat);
            for (int i = 0; i < nattachedzones; i++)
            {
                this.zoneunitary[i].zonename = s2data.oams[i].zonename;
                this.zoneunitary[i].outdoorairmethod = s2data.oams[i].outdoorairmethod;
                this.zoneunitary[i].oaflowrateperperson = s2data.oams[i].outdoorairflowrateperperson;
                this.zoneunitary[i].oaflowrateperzonefloorarea = s2data.oams[i].outdoorairflowrateperzonefloorarea;
                this.zoneunitary[i].oaflowrateperzone = s2data.oams[i].outdoorairflowrateperzone;
                this.zoneunitary[i].baseboardschedule = s2data.baseboards[i].schedule;
                this.zoneunitary[i].baseboardheatingtype = s2data.baseboards[i].baseboardtype;
                this.zoneunitary[i].baseboardheatingcap = s2data.baseboards[i].capacity;
                this.zoneunitary[i].supplyairmaxflow = s2data.zonesupplyflowrate[i];
            }
            // Straight field copies grouped by fan, heat pump coil, cooling coil, supplemental
            // heating coil, economizer and heat recovery; no value is checked or converted.
            heatpumpunitary.supplyfanplacement = s2data.fan.fanposition;
            heatpumpunitary.supplyfandeltapressure = s2data.fan.fanpress;
            heatpumpunitary.supplyfanmotoreff = s2data.fan.motoreff;
            heatpumpunitary.supplyfanmotorinairstream = s2data.fan.motorinairstream;
            heatpumpunitary.supplyfanopschedule = s2data.fan.opmodeschedule;
            heatpumpunitary.supplyfantotaleff = s2data.fan.totaleff;
            heatpumpunitary.coolingsupplyairflowrate = s2data.fan.coolingflowrate;
            heatpumpunitary.heatingsupplyairflowrate = s2data.fan.heatingflowrate;
            heatpumpunitary.noloadsupplyairflowrate = s2data.fan.noloadflowrate;
            heatpumpunitary.hpheatingcoilcop = s2data.heatpump.coilcop;
            heatpumpunitary.hpdefrostcontrol = s2data.heatpump.defrostcontrol;
            heatpumpunitary.hpdefroststrategy = s2data.heatpump.defroststrategy;
            heatpumpunitary.hpdefrosttimeperiod = s2data.heatpump.defrosttimefraction;
            heatpumpunitary.hpdefrostmaxoadb = s2data.heatpump.hpdefrostmax;
            heatpumpunitary.hpheatingcoilschedule = s2data.heatpump.hpschedule;
            heatpumpunitary.hpminoadb = s2data.heatpump.minoadb;
            heatpumpunitary.hpheatingcoilcap = s2data.heatpump.heatpumpratedcapacity;
            heatpumpunitary.coolingcoilcop = s2data.coil.coilcop;
            heatpumpunitary.coolingcoilschedule = s2data.coil.coilschedule;
            heatpumpunitary.compressortype = s2data.coil.compressor;
            heatpumpunitary.plfcurve1 = s2data.coil.plfequation1;
            heatpumpunitary.plfcurve2 = s2data.coil.plfequation2;
            heatpumpunitary.minplr = s2data.coil.minratio;
            heatpumpunitary.coolingcoilcap = s2data.coil.coilcapacity;
            heatpumpunitary.coolingcoilshr = s2data.coil.ratedshr;
            heatpumpunitary.suppheatingcoilschedule = s2data.hcoil.coilschedule;
            heatpumpunitary.suppheatingcoiltype = s2data.hcoil.coiltype;
            heatpumpunitary.suppheatingcoilmaxoadb = s2data.hcoil.maxoadb;
            heatpumpunitary.suppgaseff = s2data.hcoil.gasheateff;
            heatpumpunitary.suppheatingcoilcap = s2data.hcoil.hcoilcapacity;
            heatpumpunitary.maxoaflowrate = s2data.econ.maxoaflowrate;
            heatpumpunitary.minoaflowrate = s2data.econ.minoaflowrate;
            heatpumpunitary.minoaschedule = s2data.econ.minoaschedule;
            heatpumpunitary.economizertype = s2data.econ.econtype;
            heatpumpunitary.economizerlockout = s2data.econ.econlockout;
            heatpumpunitary.economizermaxlimitdrybulb = s2data.econ.uppertemplimit;
            heatpumpunitary.economizerminlimitdrybulb = s2data.econ.lowertemplimit;
            heatpumpunitary.economizermaxlimitenthalpy = s2data.econ.upperenthalpylimit;
            heatpumpunitary.economizermaxlimitdewpoint = s2data.econ.maxlimitdewpoint;
            heatpumpunitary.elecenthalpycurve = s2data.econ.elecenthalpycurve;
            heatpumpunitary.heatrecoverytype = s2data.heatrecov.hrtype;
            heatpumpunitary.latentheatrecoveryeff = s2data.heatrecov.latenthe;
            heatpumpunitary.sensibleheatrecovereff = s2data.heatrecov.sensiblehe;
        }
    }
}
