/*
 * Groups the template objects for one packaged DX VAV system with fan-powered zone boxes: a
 * thermostat, up to 100 zone boxes, the system, and an optional hot water loop with up to 10
 * boilers. A caller sets systemname and nattachedzones and fills the first nattachedzones
 * zonevavfanpowered slots. It then calls a setup method, which derives object names and zone
 * cross-references from systemname. setsequence5data copies a sequence5data snapshot onto those
 * same objects, and writeout streams them to a StreamWriter in a fixed order. The counters
 * nattachedzones and nboilers mark how many leading array slots are in use, and every loop here is
 * bounded by them.
 */
using System.IO;

namespace EnergyPlusLibrary
{
    /// <summary>
    /// Only the first nattachedzones zone slots and the first nboilers boiler slots are read, so
    /// later slots may stay null.
    /// </summary>
    public class TemplateDXFanpoweredVAV
    {
        public templatepumppowers pumppowers = new templatepumppowers();
        public EPTemplateThermostat templatethermostat = new EPTemplateThermostat();
        public EPTemplateThermostat[] templatethermostatarray = new EPTemplateThermostat[100];
        public string[] attachedzonenames = new string[100];
        /// <summary>
        /// Fixed capacity of 100. The methods loop up to nattachedzones, so that count must not
        /// exceed 100, and each slot below it must be non-null before setup, copy or write.
        /// </summary>
        public EPTemplateZoneVAVFanPowered[] zonevavfanpowered = new EPTemplateZoneVAVFanPowered[100];
        public EPTemplateSystemPackagedVAV systemvav = new EPTemplateSystemPackagedVAV();
        /// <summary>
        /// Ten slots. A boiler count above 10 runs past the end of the array in the boiler loops.
        /// </summary>
        public EPTemplatePlantBoiler[] boilers = new EPTemplatePlantBoiler[10];
        /// <summary>
        /// Starts as an empty loop. setupnomenclature and setupnomenclaturehw always replace it,
        /// while setsequence5data builds a fresh one through initializehotwater only when this is
        /// null.
        /// </summary>
        public EPTemplatePlantHotWaterLoop hotwaterloop = new EPTemplatePlantHotWaterLoop();

        public int nattachedzones=0;
        /// <summary>
        /// Changed by setupnomenclature, setupnomenclaturehw, initializeboiler and
        /// setsequence5data. writeout and setupnomenclatureonly trust it to bound the non-null
        /// boiler slots.
        /// </summary>
        public int nboilers=0;
        /// <summary>
        /// Set from s5data.hw. It only gates the loop and boiler update in setsequence5data,
        /// because writeout decides on the heating coil type instead.
        /// </summary>
        public bool hotwater=false;
        public string systemname;

        /// <summary>
        /// Writes each object followed by a blank line: the thermostat, the zone boxes in index
        /// order, then the system. The loop and boilers follow only when the heating coil type
        /// matches, regardless of the hotwater flag, and whatever nboilers holds is used.
        /// </summary>
        public void writeout(StreamWriter sw)
        {
            templatethermostat.writeout(sw);
            sw.WriteLine();
            for (int i=0;i<nattachedzones;i++)
            {
                zonevavfanpowered[i].writeout(sw);
                sw.WriteLine();
            }
            systemvav.writeout(sw);
            sw.WriteLine();
            if (systemvav.heatingcoiltype == 4) // Hot Water Heating Coil
            {
                hotwaterloop.writeout(sw);
                sw.WriteLine();
                for (int i = 0; i < nboilers; i++)
                {
                    boilers[i].writeout(sw);
                    sw.WriteLine();
                }
            }
        }

        /// <summary>
        /// Builds names by plain concatenation. For example, systemname "AHU1" gives
        /// "AHU1Thermostat 1", "AHU1PumpPower 1", "AHU1Hot Water Loop 1" and "AHU1 Boiler 0". It
        /// also discards the existing loop, applies the fan and night-cycle defaults, and resets to
        /// one fresh boiler, so calling it after setsequence5data drops the copied loop and boiler
        /// data.
        /// </summary>
        public void setupnomenclature()
        {
            systemvav.name = systemname;
            templatethermostat.name = systemname + "Thermostat 1";
            pumppowers.name = systemname + "PumpPower 1";
            hotwaterloop = new EPTemplatePlantHotWaterLoop();
            hotwaterloop.name = systemname + "Hot Water Loop 1";
            // Each zone box refers back to the system and thermostat by name, so those two names
            // must be assigned before this loop.
            for (int i = 0; i < nattachedzones; i++)
            {
                zonevavfanpowered[i].templatevavsystemname = systemvav.name;
                zonevavfanpowered[i].templatethermostatname = templatethermostat.name;
            }
            systemvav.supplyfanpartloadpowercoeffs = 3; //default part load power coefficients
            systemvav.nightcyclecontrol = 2; // default night cycle control
            // Only boilers[0] is rebuilt. Slots 1 to 9 keep whatever they held but fall outside
            // nboilers.
            nboilers = 1;
            for (int i = 0; i < nboilers; i++)
            {
                boilers[i] = new EPTemplatePlantBoiler();
                boilers[i].name = systemname + " Boiler " + i;
            }
        }

        /// <summary>
        /// Renames in place without creating or resetting anything. boilers[0] through
        /// boilers[nboilers-1] must already be non-null, while a null loop is skipped.
        /// </summary>
        public void setupnomenclatureonly()
        {
            systemvav.name = systemname;
            templatethermostat.name = systemname + "Thermostat 1";
            pumppowers.name = systemname + "PumpPower 1";
            if (hotwaterloop != null) hotwaterloop.name = systemname + "Hot Water Loop 1";
            for (int i = 0; i < nattachedzones; i++)
            {
                zonevavfanpowered[i].templatevavsystemname = systemvav.name;
                zonevavfanpowered[i].templatethermostatname = templatethermostat.name;
            }
            for (int i = 0; i < nboilers; i++)
            {
                boilers[i].name = systemname + " Boiler " + i;
            }
        }

        /// <summary>
        /// Applies the same two defaults as setupnomenclature and leaves names untouched.
        /// </summary>
        private void setupdefault()
        {
            systemvav.supplyfanpartloadpowercoeffs = 3; //default part load power coefficients
            systemvav.nightcyclecontrol = 2; // default night cycle control
        }

        /// <summary>
        /// Resets only the hot water side, to a fresh named loop and exactly one fresh boiler, as
        /// setupnomenclature does.
        /// </summary>
        public void setupnomenclaturehw()
        {
            hotwaterloop = new EPTemplatePlantHotWaterLoop();
            hotwaterloop.name = systemname + "Hot Water Loop 1";
            nboilers = 1;
            for (int i = 0; i < nboilers; i++)
            {
                boilers[i] = new EPTemplatePlantBoiler();
                boilers[i].name = systemname + " Boiler " + i;
            }

        }

        /// <summary>
        /// Creates a new loop carrying the generated name. setsequence5data calls it to obtain that
        /// name when no loop exists.
        /// </summary>
        private void initializehotwater()
        {
            hotwaterloop = new EPTemplatePlantHotWaterLoop();
            hotwaterloop.name = systemname + "Hot Water Loop 1";
        }

        /// <summary>
        /// Sets nboilers to n and replaces slots 0 to n-1 with new boilers named by index. For
        /// example, n = 2 gives systemname + " Boiler 0" and " Boiler 1". Slots at n and above are
        /// left as they are, and an n above 10 runs past the array.
        /// </summary>
        private void initializeboiler(int n)
        {
            nboilers = n;
            for (int i = 0; i < nboilers; i++)
            {
                boilers[i] = new EPTemplatePlantBoiler();
                boilers[i].name = systemname + " Boiler " + i;
            }
        }

        /// <summary>
        /// Applies only the part-load fan coefficient default and leaves night cycle control
        /// unchanged.
        /// </summary>
        public void setupnomenclaturevavfan()
        {
            systemvav.supplyfanpartloadpowercoeffs = 3; //default part load power coefficients
        }

        /// <summary>
        /// Copies the sequence 5 inputs onto the held objects. The thermostat and pump powers are
        /// replaced by objects returned from Equatetemplateclass rather than updated in place;
        /// setupnomenclatureonly can reapply names to them afterwards. The per-zone arrays in
        /// s5data are indexed by zone position, so each must hold at least nattachedzones entries
        /// in the same order as zonevavfanpowered.
        /// </summary>
        public void setsequence5data(sequence5data s5data)
        {
            Equatetemplateclass E = new Equatetemplateclass();
            templatethermostat = E.equatethermostat(s5data.thermostat);
            pumppowers = E.equatetemplatepumppowers(s5data.pumps);
            // Zone fields are copied one at a time, so each zone box keeps its own name and its
            // system and thermostat references.
            for (int i=0;i<nattachedzones;i++)
            {
                zonevavfanpowered[i].outdoorairflowrateperperson = s5data.oams[i].outdoorairflowrateperperson;
                zonevavfanpowered[i].outdoorairflowrateperzone = s5data.oams[i].outdoorairflowrateperzone;
                zonevavfanpowered[i].outdoorairflowrateperzonefloorarea = s5data.oams[i].outdoorairflowrateperzonefloorarea;
                zonevavfanpowered[i].outdoorairmethod = s5data.oams[i].outdoorairmethod;

                zonevavfanpowered[i].baseboardheatingtype = s5data.baseboards[i].baseboardtype;
                zonevavfanpowered[i].baseboardheatingschedule = s5data.baseboards[i].schedule;
                zonevavfanpowered[i].baseboardheatingcapacity = s5data.baseboards[i].capacity;

                zonevavfanpowered[i].reheatcoilschedule = s5data.rhcoils[i].rhschedule;
                zonevavfanpowered[i].reheatcoiltype = s5data.rhcoils[i].rhtype;

                zonevavfanpowered[i].fandeltapressure = s5data.fanboxes[i].fanpressure;
                zonevavfanpowered[i].flowtype = s5data.fanboxes[i].flowtype;
                zonevavfanpowered[i].fanmotorefficiency = s5data.fanboxes[i].motorefficiency;
                zonevavfanpowered[i].fantotalefficiency = s5data.fanboxes[i].totalefficiency;
                zonevavfanpowered[i].secondarysupplymaxflowrate = s5data.fanboxes[i].secondarysupplymaxflowrate;
                zonevavfanpowered[i].parallelfanonflowfraction = s5data.fanboxes[i].parallelfanonflowfraction;

                zonevavfanpowered[i].primarysupplymaxflowrate = s5data.zonesupplyair[i].zonesupplyflowrate;
                zonevavfanpowered[i].primarysupplyminflowfraction = s5data.zonesupplyair[i].zoneminflowfraction;
            }
            systemvav.supplyfanpartloadpowercoeffs = s5data.fan.fancontrol;
            systemvav.supplyfanplacement = s5data.fan.fanposition;
            systemvav.supplyfandeltapressure = s5data.fan.fanpress;
            systemvav.supplyfanmotoreff = s5data.fan.motoreff;
            systemvav.supplyfanmotorinairstream = s5data.fan.motorinairstream;
            systemvav.supplyfantotaleff = s5data.fan.totaleff;
            systemvav.supplyfanminflow = s5data.fan.minflowrate;
            systemvav.supplyfanmaxflow = s5data.fan.maxflowrate;
            systemvav.availschedname = s5data.fan.opmodeschedule;
            // Exactly five fan curve coefficients are copied, so both arrays need at least five
            // elements.
            for (int i = 0; i < 5; i++)
                systemvav.fancoefficients[i] = s5data.fan.tf.fancoeffs[i];
            systemvav.fullfancurve = s5data.fan.tf.fullfancurve;            
            systemvav.minstaticpress = s5data.fan.tf.minstaticpress;
            systemvav.coolingcoilschedule = s5data.ccoil.coilavailschedule;
            systemvav.coolingcoilsetpointresettype = s5data.ccoil.coilcontrol;
            systemvav.coolingcoilcop = s5data.ccoil.coilcop;
            systemvav.coolingcoildesignsetpoint = s5data.ccoil.coilsetpoint;
            systemvav.coolingcoilsetpointshcedule = s5data.ccoil.coilsetpointschedule;
            systemvav.coolingcoiltype = s5data.ccoil.coiltype;
            systemvav.compressortype = s5data.ccoil.compressor;
            systemvav.minplr = s5data.ccoil.minratio;

            systemvav.plfcurve1 = s5data.ccoil.plfequation1;
            systemvav.plfcurve2 = s5data.ccoil.plfequation2;
            systemvav.coolingcoilcap = s5data.ccoil.coilcapacity;
            systemvav.coolingcoilshr = s5data.ccoil.ratedshr;

            systemvav.heatingcoilschedule = s5data.hcoil.coilavailschedule;
            systemvav.heatingcoilsetpointresettype = s5data.hcoil.coilcontrol;
            systemvav.heatingcoildesignsetpoint = s5data.hcoil.coilsetpoint;
            systemvav.heatingcoilsetpointschedule = s5data.hcoil.coilsetpointschedule;
            systemvav.heatingcoiltype = s5data.hcoil.coiltype;
            systemvav.gasheatingcoileff = s5data.hcoil.gaseff;
            systemvav.heatingcoilcap = s5data.hcoil.coilcapacity;

            systemvav.dehumidificationcontroltype = s5data.hgreheat.controltype;
            systemvav.dehumidificationcontrolzone = s5data.hgreheat.controlzone;
            systemvav.dehumidificationsetpoint = s5data.hgreheat.setpoint;
            systemvav.reheatpercentage = s5data.hgreheat.reheatlevel;

            systemvav.economizerlockout = s5data.econ.econlockout;
            systemvav.economizertype = s5data.econ.econtype;
            systemvav.economizerminlimitdrybulb = s5data.econ.lowertemplimit;
            systemvav.economizermaxlimitdewpoint = s5data.econ.maxlimitdewpoint;
            systemvav.maxoaflowrate = s5data.econ.maxoaflowrate;
            systemvav.minoaflowrate = s5data.econ.minoaflowrate;
            systemvav.minoaschedule = s5data.econ.minoaschedule;
            systemvav.minoacontroltype = s5data.econ.oacontroltype;
            systemvav.economizermaxlimitenthalpy = s5data.econ.upperenthalpylimit;
            systemvav.economizermaxlimitdrybulb = s5data.econ.uppertemplimit;
            systemvav.elecenthalpycurve = s5data.econ.elecenthalpycurve;

            systemvav.heatrecoverytype = s5data.heatrecov.hrtype;
            systemvav.latentheatrecoveryeff = s5data.heatrecov.latenthe;
            systemvav.sensibleheatrecoveryeff = s5data.heatrecov.sensiblehe;

            // The count before this update decides below whether the boilers are rebuilt.
            int previousboilers = nboilers;
            // nboilers takes the new count even when hw is false, and in that case the loop and
            // boiler slots stay untouched.
            nboilers = s5data.nboilers;
            hotwater = s5data.hw;
            if (hotwater==true)
            {
                // For a null loop, initializehotwater first produces the generated name, which is
                // then put back on the loop returned by equatehwloop. An existing loop is simply
                // replaced by the returned object, carrying whatever name that object has.
                if (hotwaterloop==null)
                {
                    initializehotwater();
                    string s = hotwaterloop.name;
                    hotwaterloop = E.equatehwloop(s5data.hotwater);
                    hotwaterloop.name = s;
                }
                else
                    hotwaterloop = E.equatehwloop(s5data.hotwater);

                // Here the count changed. For example, previousboilers 3 and s5data.nboilers 1
                // rebuilds boilers[0] as systemname + " Boiler 0" and copies efficiency, fuel type
                // and capacity from s5data.boilers[0]. It then sets slots 1 to 9 to null.
                if (previousboilers != s5data.nboilers)
                {
                    // Starting from no boilers, the first n slots are rebuilt and filled, and no
                    // slots are cleared.
                    if (previousboilers==0)
                    {
                        nboilers = s5data.nboilers;
                        initializeboiler(nboilers);
                        for (int i=0;i<nboilers;i++)
                        {
                            boilers[i].efficiency = s5data.boilers[i].boilereff;
                            boilers[i].fueltype = s5data.boilers[i].boilertype;
                            boilers[i].capacity = s5data.boilers[i].capacity;
                        }
                    }
                    else
                    {
                        initializeboiler(s5data.nboilers);
                        for (int i=0;i<s5data.nboilers;i++)
                        {
                            boilers[i].efficiency = s5data.boilers[i].boilereff;
                            boilers[i].fueltype = s5data.boilers[i].boilertype;
                            boilers[i].capacity = s5data.boilers[i].capacity;
                        }
                        // Clears every slot from the new count up to the array length of 10, so no
                        // leftover boiler remains past nboilers.
                        for (int i=s5data.nboilers;i<boilers.Length;i++)
                        {
                            boilers[i]=null;
                        }
                        nboilers = s5data.nboilers;
                    }
                }
                else
                {
                    // With the same count, boilers are updated in place and keep their names. Any
                    // slot where either side is null is skipped.
                    for (int i = 0; i < nboilers; i++)
                    {
                        if (boilers[i] != null && s5data.boilers[i] != null)
                        {
                            boilers[i].efficiency = s5data.boilers[i].boilereff;
                            boilers[i].fueltype = s5data.boilers[i].boilertype;
                            boilers[i].capacity = s5data.boilers[i].capacity;
                        }
                    }
                }

            }



        }


    }
}
