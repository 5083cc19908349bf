/*
 * Holds the inputs for a water-cooled VAV air system with plain VAV zone terminals, and writes
 * them out as a run of template objects. setupnomenclature sizes the zone list, builds a fresh
 * thermostat, both water loops and one chiller, boiler and tower named from systemname, and sets
 * two supply fan defaults. setsequence6data then copies a sequence6data bundle into these objects
 * and may resize the boiler set, and writeout emits them to a StreamWriter. The four counts decide
 * how many array slots each step touches, so slots below them must be filled before the later
 * calls.
 */
using System;
using System.IO;

namespace EnergyPlusLibrary
{
    /// <summary>
    /// The zone arrays hold up to 100 entries and the plant arrays up to 10; any count above those
    /// limits makes the slot loops throw IndexOutOfRangeException.
    /// </summary>
    public class TemplateWatercooledVAV
    {
        /// <summary>
        /// Number of used slots in attachedzonenames and zonevav; every per-zone loop runs up to
        /// this value.
        /// </summary>
        public int nattachedzones;
        public int nboilers;
        public int nchillers;
        public int ntowers;
        /// <summary>
        /// Set from the incoming data, where true makes setsequence6data refresh the hot water loop
        /// and boilers; writeout decides by heating coil type instead.
        /// </summary>
        public bool hotwater;
        public string systemname;

        public EPTemplateThermostat templatethermostat = new EPTemplateThermostat();
        public EPTemplateThermostat[] templatethermostatarray = new EPTemplateThermostat[100];
        public templatepumppowers pumppowers = new templatepumppowers();
        public EPelectricchiller electricchiller = new EPelectricchiller();
        public string[] attachedzonenames = new string[100];
        public EPTemplateZoneVAV[] zonevav = new EPTemplateZoneVAV[100];
        public EPTemplateSystemVAV systemvav = new EPTemplateSystemVAV();
        public EPTemplatePlantChilledWaterLoop chilledwaterloop = new EPTemplatePlantChilledWaterLoop();
        public EPTemplatePlantHotWaterLoop hotwaterloop = new EPTemplatePlantHotWaterLoop();
        public EPTemplatePlantBoiler[] boilers = new EPTemplatePlantBoiler[10];
        public EPTemplatePlantChiller[] chillers = new EPTemplatePlantChiller[10];
        public EPTemplatePlantTower[] towers = new EPTemplatePlantTower[10];

        /// <summary>
        /// Writes each object followed by a blank line: thermostat, zone terminals, system, chilled
        /// water loop, chillers and electric chiller, then hot water items and towers only when
        /// their conditions hold.
        /// </summary>
        public void writeout(System.IO.StreamWriter sw)
        {
            this.templatethermostat.writeout(sw);
            sw.WriteLine();

            for (Int32 i = 0; i < nattachedzones; i++)
            {
                this.zonevav[i].writeout(sw);
                sw.WriteLine();
            }

            this.systemvav.writeout(sw);
            sw.WriteLine();
            this.chilledwaterloop.writeout(sw);
            sw.WriteLine();

            // Tracks whether any written chiller has condensertype 1; only then are the towers
            // written.
            Boolean writecondenser = false;

            for (Int32 i = 0; i < nchillers; i++)
            {
                this.chillers[i].writeout(sw);
                sw.WriteLine();

                if (this.chillers[i].condensertype == 1)
                    writecondenser = true;
            }

            // The name is set just before writing, so it always reflects the current system name,
            // for example "AHU1Electric Chiller".
            this.electricchiller.name = this.systemvav.name + "Electric Chiller";
            this.electricchiller.writespecial(sw);
            sw.WriteLine();

            // Heating coil type code 4 alone decides whether the hot water loop and the first
            // nboilers boilers are written, and those entries must then be non-null.
            if (this.systemvav.heatingcoiltype == 4)
            {
                this.hotwaterloop.writeout(sw);
                sw.WriteLine();

                for (Int32 i = 0; i < nboilers; i++)
                {
                    this.boilers[i].writeout(sw);
                    sw.WriteLine();

                }
            }

            if (writecondenser)
            {
                for (Int32 i = 0; i < ntowers; i++)
                {
                    this.towers[i].writeout(sw);
                    sw.WriteLine();
                }
            }
        }

        /// <summary>
        /// Rebuilds the thermostat and both loops, dropping their earlier settings, and creates
        /// nzones new zone terminals from zonenames, which needs at least nzones entries. For
        /// systemname "AHU1", the loop names become "AHU1Hot Water Loop 1" and "AHU1Chilled Water
        /// Loop 1".
        /// </summary>
        public void setupnomenclature(Int32 nzones, String[] zonenames)
        {
            this.nattachedzones = nzones;
            this.templatethermostat = new EPTemplateThermostat();
            this.hotwaterloop = new EPTemplatePlantHotWaterLoop();
            this.chilledwaterloop = new EPTemplatePlantChilledWaterLoop();
            // systemvav itself is kept and only renamed, so its other fields carry over.
            this.systemvav.name = this.systemname;
            this.hotwaterloop.name = this.systemvav.name + "Hot Water Loop 1";
            this.chilledwaterloop.name = this.systemvav.name + "Chilled Water Loop 1";
            this.templatethermostat.name = this.systemvav.name + "Thermostat 1";
            this.pumppowers.name = systemname + "PumpPower 1";

            // Each terminal is linked by name to the system and the shared thermostat, replacing
            // any earlier terminal in its slot.
            for (Int32 i = 0; i < nattachedzones; i++)
            {
                this.attachedzonenames[i] = zonenames[i];
                this.zonevav[i] = new EPTemplateZoneVAV();
                this.zonevav[i].templatezonevavsystemname = this.systemvav.name;
                this.zonevav[i].templatethermostatname = this.templatethermostat.name;
                this.zonevav[i].zonename = this.attachedzonenames[i];
            }

            // These are the same two fan codes that setupnomenclaturevavfan and setupdefault set;
            // setsequence6data later overwrites the first from the fan data.
            this.systemvav.supplyfanpartloadpowercoeffs = 3;
            this.systemvav.nightcyclecontrol = 2;
            // One chiller, one boiler and one tower to start, named like "AHU1Chiller 0", "AHU1
            // Boiler 0" and "AHU1 Tower 0".
            nchillers = 1;
            nboilers = 1;
            ntowers = 1;

            for (Int32 i = 0; i < nchillers; i++)
            {
                this.chillers[i] = new EPTemplatePlantChiller();
                this.chillers[i].name = this.systemvav.name + "Chiller " + i.ToString();
            }

            for (Int32 i = 0; i < nboilers; i++)
            {
                this.boilers[i] = new EPTemplatePlantBoiler();
                this.boilers[i].name = this.systemvav.name + " Boiler " + i.ToString();
            }

            for (Int32 i = 0; i < ntowers; i++)
            {
                this.towers[i] = new EPTemplatePlantTower();
                this.towers[i].name = this.systemvav.name + " Tower " + i.ToString();
            }


        }

        /// <summary>
        /// Makes a blank hot water loop named from systemname, for setsequence6data to use when the
        /// loop is null.
        /// </summary>
        void initializehotwater()
        {
            this.hotwaterloop = new EPTemplatePlantHotWaterLoop();
            this.hotwaterloop.name = this.systemname + "Hot Water Loop 1";

        }

        /// <summary>
        /// Sets nboilers to n and replaces slots 0 to n-1 with blank boilers named from systemname;
        /// higher slots keep their contents.
        /// </summary>
        void initializeboiler(Int32 n)
        {

            this.nboilers = n;

            for (Int32 i = 0; i < nboilers; i++)
            {
                this.boilers[i] = new EPTemplatePlantBoiler();
                this.boilers[i].name = this.systemname + " Boiler " + i.ToString();
            }


        }

        /// <summary>
        /// Renames the existing objects in place after systemname changes, keeping their settings.
        /// Null loops are skipped, but the thermostat and every array slot below the counts must
        /// exist.
        /// </summary>
        public void setupnomenclatureonly()
        {
            this.systemvav.name = this.systemname;

            if (this.hotwaterloop != null)
            {
                this.hotwaterloop.name = this.systemvav.name + "Hot Water Loop 1";
            }

            if (this.chilledwaterloop != null)
            {
                this.chilledwaterloop.name = this.systemvav.name + "Chilled Water Loop 1";
            }

            this.templatethermostat.name = this.systemvav.name + "Thermostat 1";
            this.pumppowers.name = systemname + "PumpPower 1";

            // Only the system and thermostat links change on each terminal; its zone name is kept.
            for (Int32 i = 0; i < nattachedzones; i++)
            {
                this.zonevav[i].templatezonevavsystemname = this.systemvav.name;
                this.zonevav[i].templatethermostatname = this.templatethermostat.name;
            }

            for (Int32 i = 0; i < nchillers; i++)
            {
                this.chillers[i].name = this.systemvav.name + " Chiller " + i.ToString();
            }

            for (Int32 i = 0; i < nboilers; i++)
            {
                this.boilers[i].name = this.systemvav.name + " Boiler " + i.ToString();
            }

            for (Int32 i = 0; i < ntowers; i++)
            {
                this.towers[i].name = this.systemvav.name + " Tower " + i.ToString();
            }
        }

        void setupdefault()
        {

            this.systemvav.supplyfanpartloadpowercoeffs = 3;
            this.systemvav.nightcyclecontrol = 2;
        }

        /// <summary>
        /// Replaces the hot water loop and leaves exactly one new boiler, both named from
        /// systemvav.name; higher boiler slots are not cleared.
        /// </summary>
        public void setupnomenclaturehw()
        {
            this.hotwaterloop = new EPTemplatePlantHotWaterLoop();
            this.hotwaterloop.name = this.systemvav.name + "Hot Water Loop 1";

            this.nboilers = 1;

            for (Int32 i = 0; i < nboilers; i++)
            {
                this.boilers[i] = new EPTemplatePlantBoiler();
                this.boilers[i].name = this.systemvav.name + " Boiler " + i.ToString();
            }

        }
        /// <summary>
        /// Replaces the chilled water loop and sets up one new chiller and one new tower, named
        /// from systemvav.name.
        /// </summary>
        public void setupnomenclaturecw()
        {
            this.chilledwaterloop = new EPTemplatePlantChilledWaterLoop();
            this.chilledwaterloop.name = this.systemvav.name + "Chilled Water Loop 1";

            this.nchillers = 1;
            this.ntowers = 1;

            for (Int32 i = 0; i < nchillers; i++)
            {
                this.chillers[i] = new EPTemplatePlantChiller();
                this.chillers[i].name = this.systemvav.name + "Chiller " + i.ToString();
            }

            for (Int32 i = 0; i < ntowers; i++)
            {
                this.towers[i] = new EPTemplatePlantTower();
                this.towers[i].name = this.systemvav.name + " Tower " + i.ToString();
            }

        }

        public void setupnomenclaturevavfan()
        {
            this.systemvav.supplyfanpartloadpowercoeffs = 3;
            this.systemvav.nightcyclecontrol = 2;

        }
        // End of sequence 6 nomenclature

        public void setsequence6data(sequence6data s6data)
        {
            // The pump powers, thermostat, electric chiller and chilled water loop fields take the
            // objects the equate calls return, so earlier settings on the replaced objects, names
            // included, are not kept.
            Equatetemplateclass et = new Equatetemplateclass();
            Equateclass e = new Equateclass();
            this.pumppowers = et.equatetemplatepumppowers(s6data.pumps);
            this.templatethermostat = et.equatethermostat(s6data.thermostat);
            this.electricchiller = e.equateelectricchiller(s6data.electricchiller);
            this.chilledwaterloop = et.equatecwloop(s6data.chilledwater);

            // Each per-zone array in s6data is read at the zone index, so each needs at least
            // nattachedzones entries in zone order, and the terminals must already exist from
            // setupnomenclature.
            for (Int32 i = 0; i < this.nattachedzones; i++)
            {
                this.zonevav[i].outdoorairflowrateperperson = s6data.oams[i].outdoorairflowrateperperson;
                this.zonevav[i].outdoorairflowrateperzone = s6data.oams[i].outdoorairflowrateperzone;
                this.zonevav[i].outdoorairflowrateperzonefloorarea = s6data.oams[i].outdoorairflowrateperzonefloorarea;
                this.zonevav[i].outdoorairmethod = s6data.oams[i].outdoorairmethod;

                this.zonevav[i].baseboardheatertype = s6data.baseboards[i].baseboardtype;
                this.zonevav[i].baseboardheatingschedule = s6data.baseboards[i].schedule;
                this.zonevav[i].baseboardheatingcap = s6data.baseboards[i].capacity;

                this.zonevav[i].reheatcoilschedule = s6data.rhcoils[i].rhschedule;
                this.zonevav[i].reheatcoiltype = s6data.rhcoils[i].rhtype;
                // The damper action comes from the reheat coil entry of the same zone.
                this.zonevav[i].heatingdamperaction = s6data.rhcoils[i].rhdamper;

                // Zone supply flow and minimum flow fraction set the terminal's supply air limits.
                this.zonevav[i].supplyairmaxflowrate = s6data.zonesupplyair[i].zonesupplyflowrate;
                this.zonevav[i].supplyairminflowfraction = s6data.zonesupplyair[i].zoneminflowfraction;

            }

            // The fan data overrides the default partload code that setupnomenclature set.
            this.systemvav.supplyfanpartloadpowercoeffs = s6data.fan.fancontrol;
            this.systemvav.supplyfanplacement = s6data.fan.fanposition;
            this.systemvav.supplyfandeltapressure = s6data.fan.fanpress;
            this.systemvav.supplyfanmotoreff = s6data.fan.motoreff;
            this.systemvav.supplyfanmotorinairstream = s6data.fan.motorinairstream;
            this.systemvav.supplyfantotaleff = s6data.fan.totaleff;
            this.systemvav.supplyfanmaxflow = s6data.fan.maxflowrate;
            this.systemvav.supplyfanminflow = s6data.fan.minflowrate;
            this.systemvav.availschedname = s6data.fan.opmodeschedule;

            // Five fan coefficients are copied, so both arrays need at least five entries.
            for (Int32 i = 0; i < 5; i++)
                this.systemvav.fancoefficients[i] = s6data.fan.tf.fancoeffs[i];

            this.systemvav.fullfancurve = s6data.fan.tf.fullfancurve;
            this.systemvav.minstaticpress = s6data.fan.tf.minstaticpress;

            this.systemvav.coolingcoilschedule = s6data.ccoil.coilavailschedule;
            this.systemvav.coolingcoilsetpointresettype = s6data.ccoil.coilcontrol;
            this.systemvav.coolingcoildesignsetpoint = s6data.ccoil.coilsetpoint;
            this.systemvav.coolingcoilsetpointshcedule = s6data.ccoil.coilsetpointschedule;
            this.systemvav.coolingcoiltype = s6data.ccoil.coiltype;

            this.systemvav.heatingcoilschedule = s6data.hcoil.coilavailschedule;
            this.systemvav.heatingcoilsetpointresettype = s6data.hcoil.coilcontrol;
            this.systemvav.heatingcoildesignsetpoint = s6data.hcoil.coilsetpoint;
            this.systemvav.heatingcoilsetpointschedule = s6data.hcoil.coilsetpointschedule;
            this.systemvav.heatingcoiltype = s6data.hcoil.coiltype;
            this.systemvav.gasheatingcoileff = s6data.hcoil.gaseff;

            this.systemvav.preheatcoilschedule = s6data.phcoil.coilavailschedule;
            this.systemvav.preheatcoiltype = s6data.phcoil.coiltype;
            this.systemvav.preheatcoildesignsetpoint = s6data.phcoil.coilsetpoint;
            this.systemvav.preheatcoilsetpointschedule = s6data.phcoil.coilsetpointschedule;
            this.systemvav.gaspreheatcoileff = s6data.phcoil.gaseff;

            this.systemvav.economizerlockout = s6data.econ.econlockout;
            this.systemvav.economizertype = s6data.econ.econtype;
            this.systemvav.economizerlowertemplimit = s6data.econ.lowertemplimit;
            this.systemvav.maxoaflowrate = s6data.econ.maxoaflowrate;
            this.systemvav.minoaflowrate = s6data.econ.minoaflowrate;
            this.systemvav.minoaschedule = s6data.econ.minoaschedule;
            this.systemvav.minoacontroltype = s6data.econ.oacontroltype;
            this.systemvav.economizerupperenthalpylimit = s6data.econ.upperenthalpylimit;
            this.systemvav.economizeruppertemplimit = s6data.econ.uppertemplimit;
            this.systemvav.elecenthalpycurve = s6data.econ.elecenthalpycurve;

            this.systemvav.heatrecoverytype = s6data.heatrecov.hrtype;
            this.systemvav.latentheatrecoveryeff = s6data.heatrecov.latenthe;
            this.systemvav.sensibleheatrecoveryeff = s6data.heatrecov.sensiblehe;

            // The boiler count is saved before it is overwritten, so a size change can be detected
            // below.
            Int32 previousboilers = this.nboilers;
            this.nboilers = s6data.nboilers;
            this.hotwater = s6data.hw;
            this.nchillers = s6data.nchillers;
            this.ntowers = s6data.ntowers;

            // If hotwater is false, the loop and boilers stay as they were, even though nboilers
            // now holds the new count.
            if (this.hotwater)
            {
                // A temporary named loop supplies the derived name, which is then put on the loop
                // built from the data; for example, systemname "AHU1" gives "AHU1Hot Water Loop
                // 1".
                if (this.hotwaterloop == null)
                {
                    this.initializehotwater();
                    String hotwaterplantname = this.hotwaterloop.name;
                    this.hotwaterloop = et.equatehwloop(s6data.hotwater);
                    this.hotwaterloop.name = hotwaterplantname;                    
                }
                else
                {
                    // An existing loop is replaced by the built loop together with that loop's own
                    // name.
                    this.hotwaterloop = et.equatehwloop(s6data.hotwater);
                }

                // Any change in count recreates the boilers from blank objects, while an equal
                // count updates them in place.
                if (previousboilers != s6data.nboilers)
                {

                    // From zero boilers, the new set is created and filled; for example, 0 to 3
                    // creates boilers 0, 1 and 2.
                    if (previousboilers == 0)
                    {

                        this.nboilers = s6data.nboilers;
                        this.initializeboiler(this.nboilers);

                        for (Int32 i = 0; i < this.nboilers; i++)
                        {

                            this.boilers[i].efficiency = s6data.boilers[i].boilereff;
                            this.boilers[i].fueltype = s6data.boilers[i].boilertype;
                            this.boilers[i].capacity = s6data.boilers[i].capacity;

                        }

                    }
                    else
                    {

                        // From a nonzero count, for example 2 to 4: slots 0 to 3 are recreated and
                        // filled and slots 4 to 9 are nulled. Going 4 to 1 keeps only slot 0. In
                        // both directions, boiler settings not carried in the data are lost.
                        this.initializeboiler(s6data.nboilers);

                        for (Int32 i = 0; i < s6data.nboilers; i++)
                        {

                            this.boilers[i].efficiency = s6data.boilers[i].boilereff;
                            this.boilers[i].fueltype = s6data.boilers[i].boilertype;
                            this.boilers[i].capacity = s6data.boilers[i].capacity;

                        }

                        for (Int32 i = s6data.nboilers; i < this.boilers.Length; i++)
                        {
                            this.boilers[i] = null;
                        }

                        this.nboilers = s6data.nboilers;

                    }
                }
                else
                {

                    // With an unchanged count, a slot that is null on either side is skipped
                    // rather than created.
                    for (Int32 i = 0; i < this.nboilers; i++)
                    {
                        if (this.boilers[i] != null && s6data.boilers[i] != null)
                        {
                            this.boilers[i].efficiency = s6data.boilers[i].boilereff;
                            this.boilers[i].fueltype = s6data.boilers[i].boilertype;
                            this.boilers[i].capacity = s6data.boilers[i].capacity;
                        }

                    }

                }
            }

            for (Int32 i = 0; i < this.nchillers; i++)
            {
                // Chiller slots must exist up to the new nchillers. COP, condenser type and
                // capacity are taken from the boilereff, boilertype and capacity fields of each
                // entry, and condenser type 1 makes writeout emit towers.
                this.chillers[i].nominalcop = s6data.chillers[i].boilereff;
                this.chillers[i].condensertype = s6data.chillers[i].boilertype;
                this.chillers[i].capacity = s6data.chillers[i].capacity;
            }

            for (Int32 i = 0; i < this.ntowers; i++)
            {
                // Each tower type is copied by index from the towers array, and the tower slots
                // must exist up to ntowers.
                this.towers[i].towertype = s6data.towers[i];
            }

        }

    }
}
