/*
 * Holds the inputs for a water-cooled VAV air system whose zones use fan-powered terminals, and
 * writes them out as a run of template objects. setupnomenclature sizes the zone list and builds a
 * fresh thermostat, both water loops, one chiller, one boiler and one tower, all named from
 * systemname. setsequence7data then copies a sequence7data bundle into those objects and may
 * resize the boiler set, and writeout sends everything to a StreamWriter. The counts
 * nattachedzones, nchillers, nboilers and ntowers set how many array slots each step reads. Every
 * slot below those counts must be filled before setsequence7data, setupnomenclatureonly or
 * writeout run, or a NullReferenceException follows.
 */
using System;
using System.IO;

namespace EnergyPlusLibrary
{
    /// <summary>
    /// The fixed-size arrays cap the system at 100 zones and at 10 boilers, chillers or towers; a
    /// count above a cap makes the per-slot loops throw IndexOutOfRangeException.
    /// </summary>
    public class TemplateWatercooledFanpoweredVAV
    {
        /// <summary>
        /// Number of used slots in attachedzonenames and zonevavfanpowered; setupnomenclature sets
        /// it and every per-zone loop reads it.
        /// </summary>
        public Int32 nattachedzones;
        /// <summary>
        /// Counts of used slots in boilers, chillers and towers; setupnomenclature sets each to 1
        /// and setsequence7data replaces them with the incoming counts.
        /// </summary>
        public Int32 nboilers;
        public Int32 nchillers;
        public Int32 ntowers;
        public String systemname;
        /// <summary>
        /// Copied from the incoming data by setsequence7data, where true means the hot water loop
        /// and boilers are refreshed; writeout does not read it and checks the heating coil type
        /// instead.
        /// </summary>
        public Boolean hotwater;

        public templatepumppowers pumppowers = new templatepumppowers();
        public EPelectricchiller electricchiller = new EPelectricchiller();
        public EPTemplateThermostat templatethermostat = new EPTemplateThermostat();
        public EPTemplateThermostat[] templatethermostatarray = new EPTemplateThermostat[100];
        public String[] attachedzonenames = new String[100];
        public EPTemplateZoneVAVFanPowered[] zonevavfanpowered = new EPTemplateZoneVAVFanPowered[100];
        public EPTemplateSystemVAV systemvav = new EPTemplateSystemVAV();
        public EPTemplatePlantChilledWaterLoop chilledwaterloop = new EPTemplatePlantChilledWaterLoop();
        public EPTemplatePlantHotWaterLoop hotwaterloop = new EPTemplatePlantHotWaterLoop();
        public EPTemplatePlantBoiler[] boilers = new EPTemplatePlantBoiler[10];
        public EPTemplatePlantChiller[] chillers = new EPTemplatePlantChiller[10];
        public EPTemplatePlantTower[] towers = new EPTemplatePlantTower[10];

        /// <summary>
        /// Writes in a fixed order and follows each object with a blank line: thermostat, each zone
        /// terminal, the system, the chilled water loop, each chiller and the electric chiller,
        /// then the hot water items and towers when their conditions hold.
        /// </summary>
        public void writeout(System.IO.StreamWriter sw)
        {
            this.templatethermostat.writeout(sw);
            sw.WriteLine();

            for (Int32 i = 0; i < nattachedzones; i++)
            {
                this.zonevavfanpowered[i].writeout(sw);
                sw.WriteLine();
            }

            this.systemvav.writeout(sw);
            sw.WriteLine();
            this.chilledwaterloop.writeout(sw);
            sw.WriteLine();

            // Becomes true if any written chiller has condensertype 1; when no chiller has that
            // type, no towers are written, even with ntowers above zero.
            Boolean writecondenser = false;

            for (Int32 i = 0; i < nchillers; i++)
            {
                this.chillers[i].writeout(sw);
                sw.WriteLine();

                if (this.chillers[i].condensertype == 1)
                    writecondenser = true;
            }

            // The name is rebuilt on each call so it follows the current system name; for example,
            // system "AHU1" gives "AHU1Electric Chiller".
            this.electricchiller.name = this.systemvav.name + "Electric Chiller";
            this.electricchiller.writespecial(sw);
            sw.WriteLine();

            // The hot water loop and boilers are written only for heating coil type code 4,
            // whatever hotwater holds, so in that case hotwaterloop and the first nboilers boilers
            // must be non-null.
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
        /// Resets the object graph for nzones zones: the thermostat and both loops are replaced, so
        /// their earlier settings are lost, and zonenames must hold at least nzones entries. Names
        /// are plain concatenations; for example, systemname "AHU1" gives "AHU1Thermostat 1",
        /// "AHU1Chiller 0", "AHU1 Boiler 0" and "AHU1 Tower 0".
        /// </summary>
        public void setupnomenclature(Int32 nzones, String[] zonenames)
        {
            this.nattachedzones = nzones;
            this.templatethermostat = new EPTemplateThermostat();
            this.hotwaterloop = new EPTemplatePlantHotWaterLoop();
            this.chilledwaterloop = new EPTemplatePlantChilledWaterLoop();
            // systemvav is only renamed, not replaced, so its other settings survive this call.
            this.systemvav.name = this.systemname;
            this.hotwaterloop.name = this.systemvav.name + "Hot Water Loop 1";
            this.chilledwaterloop.name = this.systemvav.name + "Chilled Water Loop 1";
            this.templatethermostat.name = this.systemvav.name + "Thermostat 1";
            this.pumppowers.name = systemname + "PumpPower 1";

            // Each zone slot gets a new terminal that is linked by name to this system and to the
            // shared thermostat; any earlier terminal in that slot is discarded.
            for (Int32 i = 0; i < nattachedzones; i++)
            {
                this.attachedzonenames[i] = zonenames[i];
                this.zonevavfanpowered[i] = new EPTemplateZoneVAVFanPowered();
                this.zonevavfanpowered[i].templatevavsystemname = this.systemvav.name;
                this.zonevavfanpowered[i].templatethermostatname = this.templatethermostat.name;
                this.zonevavfanpowered[i].zonename = this.attachedzonenames[i];
            }

            // Each plant count starts at one; setsequence7data may change these counts later.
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
        /// Builds a blank hot water loop named from systemname; setsequence7data uses it when no
        /// loop exists.
        /// </summary>
        void initializehotwater()
        {
            this.hotwaterloop = new EPTemplatePlantHotWaterLoop();
            this.hotwaterloop.name = this.systemname + "Hot Water Loop 1";

        }

        /// <summary>
        /// Sets nboilers to n and replaces the first n boiler slots with blank boilers named
        /// systemname + " Boiler " + index; slots at n and above keep whatever they held.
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
        /// Renames the existing objects after systemname changes without replacing them, so their
        /// settings are kept. Null loops are skipped, but the thermostat and every array slot below
        /// the counts must exist.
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

            // The zone names are kept; only each terminal's links to the system and thermostat
            // names are refreshed.
            for (Int32 i = 0; i < nattachedzones; i++)
            {
                this.zonevavfanpowered[i].templatevavsystemname = this.systemvav.name;
                this.zonevavfanpowered[i].templatethermostatname = this.templatethermostat.name;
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


        }

        /// <summary>
        /// Replaces the hot water loop and sets up exactly one blank boiler, naming both from
        /// systemvav.name, so systemvav must be named first; boiler slots above 0 are not cleared.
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
        /// Does the same for the cooling side: a new chilled water loop plus one blank chiller and
        /// one blank tower, each named from systemvav.name.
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

        /// <summary>
        /// Sets two supply fan codes on the system that setupnomenclature in this class does not
        /// set; setsequence7data later overwrites supplyfanpartloadpowercoeffs with the fan data.
        /// </summary>
        public void setupnomenclaturevavfan()
        {
            this.systemvav.supplyfanpartloadpowercoeffs = 3;
            this.systemvav.nightcyclecontrol = 2;
        }

        // End of sequence 7 nomenclature

        public void setsequence7data(sequence7data s7data)
        {
            // The thermostat, pump powers, electric chiller and chilled water loop fields are
            // replaced by what the equate calls return, so nothing set on the previous objects,
            // names included, is kept here.
            Equatetemplateclass et = new Equatetemplateclass();
            this.templatethermostat = et.equatethermostat(s7data.thermostat);
            this.pumppowers = et.equatetemplatepumppowers(s7data.pumps);
            Equateclass e = new Equateclass();
            this.electricchiller = e.equateelectricchiller(s7data.electricchiller);
            this.chilledwaterloop = et.equatecwloop(s7data.chilledwater);

            // oams, baseboards, rhcoils, fanboxes and zonesupplyair are read at the zone's own
            // index, so each needs at least nattachedzones entries in zone order, and the
            // terminals must already exist from setupnomenclature.
            for (Int32 i = 0; i < this.nattachedzones; i++)
            {
                this.zonevavfanpowered[i].outdoorairflowrateperperson = s7data.oams[i].outdoorairflowrateperperson;
                this.zonevavfanpowered[i].outdoorairflowrateperzone = s7data.oams[i].outdoorairflowrateperzone;
                this.zonevavfanpowered[i].outdoorairflowrateperzonefloorarea = s7data.oams[i].outdoorairflowrateperzonefloorarea;
                this.zonevavfanpowered[i].outdoorairmethod = s7data.oams[i].outdoorairmethod;

                this.zonevavfanpowered[i].baseboardheatingtype = s7data.baseboards[i].baseboardtype;
                this.zonevavfanpowered[i].baseboardheatingschedule = s7data.baseboards[i].schedule;
                this.zonevavfanpowered[i].baseboardheatingcapacity = s7data.baseboards[i].capacity;

                this.zonevavfanpowered[i].reheatcoilschedule = s7data.rhcoils[i].rhschedule;
                this.zonevavfanpowered[i].reheatcoiltype = s7data.rhcoils[i].rhtype;

                this.zonevavfanpowered[i].fandeltapressure = s7data.fanboxes[i].fanpressure;
                this.zonevavfanpowered[i].flowtype = s7data.fanboxes[i].flowtype;
                this.zonevavfanpowered[i].fanmotorefficiency = s7data.fanboxes[i].motorefficiency;
                this.zonevavfanpowered[i].fantotalefficiency = s7data.fanboxes[i].totalefficiency;
                this.zonevavfanpowered[i].secondarysupplymaxflowrate = s7data.fanboxes[i].secondarysupplymaxflowrate;
                this.zonevavfanpowered[i].parallelfanonflowfraction = s7data.fanboxes[i].parallelfanonflowfraction;

                // The zone supply flow rate and minimum flow fraction become the terminal's
                // primary air settings.
                this.zonevavfanpowered[i].primarysupplymaxflowrate = s7data.zonesupplyair[i].zonesupplyflowrate;
                this.zonevavfanpowered[i].primarysupplyminflowfraction = s7data.zonesupplyair[i].zoneminflowfraction;

            }

            // The fan data sets the system-level supply fan and replaces the value that
            // setupnomenclaturevavfan wrote.
            this.systemvav.supplyfanpartloadpowercoeffs = s7data.fan.fancontrol;
            this.systemvav.supplyfanplacement = s7data.fan.fanposition;
            this.systemvav.supplyfandeltapressure = s7data.fan.fanpress;
            this.systemvav.supplyfanmotoreff = s7data.fan.motoreff;
            this.systemvav.supplyfanmotorinairstream = s7data.fan.motorinairstream;
            this.systemvav.supplyfantotaleff = s7data.fan.totaleff;
            this.systemvav.supplyfanminflow = s7data.fan.minflowrate;
            this.systemvav.supplyfanmaxflow = s7data.fan.maxflowrate;
            this.systemvav.availschedname = s7data.fan.opmodeschedule;

            // Exactly five fan coefficients are copied, so both arrays need at least five entries.
            for (Int32 i = 0; i < 5; i++)
                this.systemvav.fancoefficients[i] = s7data.fan.tf.fancoeffs[i];

            this.systemvav.fullfancurve = s7data.fan.tf.fullfancurve;
            this.systemvav.minstaticpress = s7data.fan.tf.minstaticpress;

            // cooling coil settings
            this.systemvav.coolingcoilschedule = s7data.ccoil.coilavailschedule;
            this.systemvav.coolingcoilsetpointresettype = s7data.ccoil.coilcontrol;
            this.systemvav.coolingcoildesignsetpoint = s7data.ccoil.coilsetpoint;
            this.systemvav.coolingcoilsetpointshcedule = s7data.ccoil.coilsetpointschedule;
            this.systemvav.coolingcoiltype = s7data.ccoil.coiltype;

            // heating coil settings
            this.systemvav.heatingcoilschedule = s7data.hcoil.coilavailschedule;
            this.systemvav.heatingcoilsetpointresettype = s7data.hcoil.coilcontrol;
            this.systemvav.heatingcoildesignsetpoint = s7data.hcoil.coilsetpoint;
            this.systemvav.heatingcoilsetpointschedule = s7data.hcoil.coilsetpointschedule;
            this.systemvav.heatingcoiltype = s7data.hcoil.coiltype;
            this.systemvav.gasheatingcoileff = s7data.hcoil.gaseff;

            // preheating coil settings
            this.systemvav.preheatcoilschedule = s7data.phcoil.coilavailschedule;
            this.systemvav.preheatcoiltype = s7data.phcoil.coiltype;
            this.systemvav.preheatcoildesignsetpoint = s7data.phcoil.coilsetpoint;
            this.systemvav.preheatcoilsetpointschedule = s7data.phcoil.coilsetpointschedule;
            this.systemvav.gaspreheatcoileff = s7data.phcoil.gaseff;

            // economizer settings
            this.systemvav.economizerlockout = s7data.econ.econlockout;
            this.systemvav.economizertype = s7data.econ.econtype;
            this.systemvav.economizerlowertemplimit = s7data.econ.lowertemplimit;
            this.systemvav.maxoaflowrate = s7data.econ.maxoaflowrate;
            this.systemvav.minoaflowrate = s7data.econ.minoaflowrate;
            this.systemvav.minoaschedule = s7data.econ.minoaschedule;
            this.systemvav.minoacontroltype = s7data.econ.oacontroltype;

            this.systemvav.economizerupperenthalpylimit = s7data.econ.upperenthalpylimit;
            this.systemvav.economizeruppertemplimit = s7data.econ.uppertemplimit;

            this.systemvav.elecenthalpycurve = s7data.econ.elecenthalpycurve;

            // heat recovery settings
            this.systemvav.heatrecoverytype = s7data.heatrecov.hrtype;
            this.systemvav.latentheatrecoveryeff = s7data.heatrecov.latenthe;
            this.systemvav.sensibleheatrecoveryeff = s7data.heatrecov.sensiblehe;

            // The old boiler count is saved before it is overwritten, so the code below can tell
            // whether the boiler set changed size.
            Int32 previousboilers = this.nboilers;
            this.nboilers = s7data.nboilers;
            this.hotwater = s7data.hw;
            this.nchillers = s7data.nchillers;
            this.ntowers = s7data.ntowers;

            // When hotwater is false, the loop and boilers are left as they were, although
            // nboilers already holds the new count.
            if (this.hotwater)
            {
                // With no loop present, a blank named loop is made first so its derived name can
                // be put back on the loop built from the data; for example, systemname "AHU1"
                // keeps "AHU1Hot Water Loop 1".
                if (this.hotwaterloop == null)
                {
                    this.initializehotwater();
                    String hotwaterplantname = this.hotwaterloop.name;
                    this.hotwaterloop = et.equatehwloop(s7data.hotwater);
                    this.hotwaterloop.name = hotwaterplantname;
                }
                else
                {
                    // Here the loop built from the data is used as returned, including its name.
                    this.hotwaterloop = et.equatehwloop(s7data.hotwater);
                }

                // A change in boiler count rebuilds the boilers from blank objects, while an equal
                // count updates the existing boilers in place.
                if (previousboilers != s7data.nboilers)
                {

                    // Starting from zero boilers, the new count is created and filled; for
                    // example, going from 0 to 2 makes boilers 0 and 1.
                    if (previousboilers == 0)
                    {

                        this.nboilers = s7data.nboilers;
                        this.initializeboiler(this.nboilers);

                        for (Int32 i = 0; i < this.nboilers; i++)
                        {

                            this.boilers[i].efficiency = s7data.boilers[i].boilereff;
                            this.boilers[i].fueltype = s7data.boilers[i].boilertype;
                            this.boilers[i].capacity = s7data.boilers[i].capacity;

                        }

                    }
                    else
                    {

                        // Starting from a nonzero count, for example 3 to 1: boiler 0 is recreated
                        // and filled, then slots 1 to 9 are nulled, so the dropped boilers are
                        // gone. Boiler settings not carried in the data are lost whether the count
                        // grows or shrinks.
                        this.initializeboiler(s7data.nboilers);

                        for (Int32 i = 0; i < s7data.nboilers; i++)
                        {

                            this.boilers[i].efficiency = s7data.boilers[i].boilereff;
                            this.boilers[i].fueltype = s7data.boilers[i].boilertype;
                            this.boilers[i].capacity = s7data.boilers[i].capacity;

                        }

                        for (Int32 i = s7data.nboilers; i < this.boilers.Length; i++)
                        {
                            this.boilers[i] = null;
                        }

                        this.nboilers = s7data.nboilers;

                    }
                }
                else
                {

                    // With an equal count, any slot that is null on either side is skipped rather
                    // than created.
                    for (Int32 i = 0; i < this.nboilers; i++)
                    {

                        if (this.boilers[i] != null && s7data.boilers[i] != null)
                        {
                            this.boilers[i].efficiency = s7data.boilers[i].boilereff;
                            this.boilers[i].fueltype = s7data.boilers[i].boilertype;
                            this.boilers[i].capacity = s7data.boilers[i].capacity;
                        }

                    }

                }
            }

            // define each chiller with the nominal cop
            for (Int32 i = 0; i < this.nchillers; i++)
            {

                // Each chiller slot below the new nchillers must already exist. COP, condenser
                // type and capacity come from the boilereff, boilertype and capacity fields of
                // each entry, and condenser type 1 is what makes writeout emit towers.
                this.chillers[i].nominalcop = s7data.chillers[i].boilereff;
                this.chillers[i].condensertype = s7data.chillers[i].boilertype;
                this.chillers[i].capacity = s7data.chillers[i].capacity;

            }

            for (Int32 i = 0; i < this.ntowers; i++)
            {
                // Each tower type comes straight from the towers array by index, so tower slots
                // must exist up to ntowers.
                this.towers[i].towertype = s7data.towers[i];
            }
        }
    }
}
