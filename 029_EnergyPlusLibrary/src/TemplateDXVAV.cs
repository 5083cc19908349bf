/*
 * Groups the template objects for one packaged DX VAV system with plain VAV zone boxes: a
 * thermostat, up to 100 zone boxes, the system, and an optional hot water loop with up to 10
 * boilers. The caller sets systemname and nattachedzones and fills the first nattachedzones
 * zonevav slots. setupnomenclature or setupnomenclatureonly then derives names and zone
 * cross-references from systemname. setsequence4data copies a sequence4data snapshot onto those
 * objects. The writeout variants stream the zones and the system, plus the loop and boilers when
 * the heating coil type is 4. The counters nattachedzones and nboilers bound every loop over the
 * fixed arrays.
 */
using System.IO;

namespace EnergyPlusLibrary
{
    /// <summary>
    /// Only the leading nattachedzones zone slots and nboilers boiler slots are read or written.
    /// Later slots may be null.
    /// </summary>
    public class TemplateDXVAV
    {
        public templatepumppowers pumppowers = new templatepumppowers();
        public EPTemplateThermostat templatethermostat = new EPTemplateThermostat();
        public EPTemplateThermostat[] templatethermostatarray = new EPTemplateThermostat[100];
        public string[] attachedzonenames = new string[100];
        /// <summary>
        /// Fixed capacity of 100. nattachedzones must not exceed it, and every slot below that
        /// count must be non-null before setup, copy or write.
        /// </summary>
        public EPTemplateZoneVAV[] zonevav = new EPTemplateZoneVAV[100];
        public EPTemplateSystemPackagedVAV systemvav = new EPTemplateSystemPackagedVAV();
        /// <summary>
        /// Ten slots. Any boiler count above 10 runs past the array in initializeboiler and the
        /// copy loops.
        /// </summary>
        public EPTemplatePlantBoiler[] boilers = new EPTemplatePlantBoiler[10];
        /// <summary>
        /// Starts as an empty loop. setupnomenclature and setupnomenclaturehw replace it, and
        /// setsequence4data replaces it whenever hw is true.
        /// </summary>
        public EPTemplatePlantHotWaterLoop hotwaterloop = new EPTemplatePlantHotWaterLoop();


        public int nattachedzones = 0;
        /// <summary>
        /// setsequence4data compares this value with the incoming count before changing it, so it
        /// must match the boilers actually held.
        /// </summary>
        public int nboilers = 0;
        public bool hotwater = false;
        public string systemname;

        public void writeout2(StreamWriter sw)
        {
        }

        /// <summary>
        /// Gives the same output as writeout(sw, version) at 7.0 but without any version check, and
        /// passes the version only to the zone writers. None of the writeout methods here write the
        /// thermostat.
        /// </summary>
        public void writeout3(StreamWriter sw, double version)
        {
            for (int i = 0; i < nattachedzones; i++)
            {
                zonevav[i].writeout(sw, version);
                sw.WriteLine();
            }
            systemvav.writeout(sw);
            sw.WriteLine();
            // writespecial runs right after the system's own output, and its output is followed by
            // a blank line of its own.
            systemvav.writespecial(sw);
            sw.WriteLine();
            if (systemvav.heatingcoiltype==4) // Hot Water Heating Coil
            {
                hotwaterloop.writeout(sw);
                sw.WriteLine();
                for (int i=0;i<nboilers;i++)
                {
                    boilers[i].writeout(sw);
                    sw.WriteLine();
                }
            }

        }

        /// <summary>
        /// Matches writeout3, except that the zone boxes are written through their version-less
        /// writeout.
        /// </summary>
        public void writeout(StreamWriter sw)
        {
            for (int i = 0; i < nattachedzones; i++)
            {
                zonevav[i].writeout(sw);
                sw.WriteLine();
            }
            systemvav.writeout(sw);
            sw.WriteLine();
            systemvav.writespecial(sw);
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
        /// Writes only when version equals 7.0 exactly under double equality. Any other value, for
        /// example 7.1 or 8.0, produces no output at all.
        /// </summary>
        public void writeout(StreamWriter sw, double version)
        {
            if (version == 7.0)
            {
                for (int i = 0; i < nattachedzones; i++)
                {
                    zonevav[i].writeout(sw, version);
                    sw.WriteLine();
                }
                systemvav.writeout(sw);
                sw.WriteLine();
                systemvav.writespecial(sw);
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
        }

        /// <summary>
        /// Builds names by plain concatenation. For example, systemname "AHU2" gives
        /// "AHU2Thermostat 1", "AHU2Hot Water Loop 1" and "AHU2 Boiler 0". It also discards the
        /// existing loop, applies the fan and night-cycle defaults, and resets to one fresh boiler,
        /// so calling it after setsequence4data drops copied loop and boiler data.
        /// </summary>
        public void setupnomenclature()
        {
            systemvav.name = systemname;
            templatethermostat.name = systemname + "Thermostat 1";
            pumppowers.name = systemname + "PumpPower 1";
            hotwaterloop = new EPTemplatePlantHotWaterLoop();
            hotwaterloop.name = systemname + "Hot Water Loop 1";
            for (int i = 0; i < nattachedzones; i++)
            {
                // Zone boxes refer to the system and thermostat by name, so those names must
                // already be set above.
                zonevav[i].templatezonevavsystemname = systemvav.name;
                zonevav[i].templatethermostatname = templatethermostat.name;
            }
            systemvav.supplyfanpartloadpowercoeffs = 3; //default part load power coefficients
            systemvav.nightcyclecontrol = 2; // default night cycle control
            // Only boilers[0] is recreated. Any slots above it keep their old contents but fall
            // outside nboilers.
            nboilers = 1;
            for (int i = 0; i < nboilers; i++)
            {
                boilers[i] = new EPTemplatePlantBoiler();
                boilers[i].name = systemname + " Boiler " + i;
            }
        }

        /// <summary>
        /// Renames existing objects without creating or resetting any. boilers[0] through
        /// boilers[nboilers-1] must be non-null, and a null loop is skipped.
        /// </summary>
        public void setupnomenclatureonly()
        {
            systemvav.name = systemname;
            templatethermostat.name = systemname + "Thermostat 1";
            pumppowers.name = systemname + "PumpPower 1";
            if (hotwaterloop != null) hotwaterloop.name = systemname + "Hot Water Loop 1";
            for (int i = 0; i < nattachedzones; i++)
            {
                zonevav[i].templatezonevavsystemname = systemvav.name;
                zonevav[i].templatethermostatname = templatethermostat.name;
            }
            for (int i = 0; i < nboilers; i++)
            {
                boilers[i].name = systemname + " Boiler " + i;
            }
        }

        /// <summary>
        /// Yields a loop with the generated name. setsequence4data uses it only to obtain that name
        /// when no loop exists.
        /// </summary>
        private void initializehotwater()
        {
            hotwaterloop = new EPTemplatePlantHotWaterLoop();
            hotwaterloop.name = systemname + "Hot Water Loop 1";
        }

        /// <summary>
        /// Sets nboilers to n and replaces slots 0 to n-1 with new boilers named by index, for
        /// example systemname + " Boiler 1" for the second. Slots from n upward are left unchanged.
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
        /// Applies the same two defaults as setupnomenclature and leaves names alone.
        /// </summary>
        private void setupdefault()
        {
            systemvav.supplyfanpartloadpowercoeffs = 3; //default part load power coefficients
            systemvav.nightcyclecontrol = 2; // default night cycle control
        }

        /// <summary>
        /// Resets only the hot water side, to a fresh named loop and exactly one new boiler.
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
        /// Applies the fan coefficient and night-cycle defaults, exactly as setupdefault does.
        /// </summary>
        public void setupnomenclaturevavfan()
        {
            systemvav.supplyfanpartloadpowercoeffs = 3; //default part load power coefficients
            systemvav.nightcyclecontrol = 2; // default night cycle control
        }

        /// <summary>
        /// Copies sequence 4 inputs onto the held objects. The thermostat and pump powers become
        /// the objects returned by Equatetemplateclass rather than being updated in place;
        /// setupnomenclatureonly can reapply names to them afterwards. Each per-zone array in
        /// s4data is indexed by zone position and needs at least nattachedzones entries.
        /// </summary>
        public void setsequence4data(sequence4data s4data)
        {
            Equatetemplateclass E = new Equatetemplateclass();
            templatethermostat = E.equatethermostat(s4data.thermostat);
            pumppowers = E.equatetemplatepumppowers(s4data.pumps);
            // Zone fields are copied one at a time, including the heating damper action from the
            // reheat coil data. Each zone box keeps its name and its system and thermostat
            // references.
            for (int i=0;i<nattachedzones;i++)
            {
                zonevav[i].outdoorairflowrateperperson = s4data.oams[i].outdoorairflowrateperperson;
                zonevav[i].outdoorairflowrateperzone = s4data.oams[i].outdoorairflowrateperzone;
                zonevav[i].outdoorairflowrateperzonefloorarea = s4data.oams[i].outdoorairflowrateperzonefloorarea;
                zonevav[i].outdoorairmethod = s4data.oams[i].outdoorairmethod;

                zonevav[i].baseboardheatertype = s4data.baseboards[i].baseboardtype;
                zonevav[i].baseboardheatingschedule = s4data.baseboards[i].schedule;
                zonevav[i].baseboardheatingcap = s4data.baseboards[i].capacity;

                zonevav[i].heatingdamperaction = s4data.rhcoils[i].rhdamper;
                zonevav[i].reheatcoilschedule = s4data.rhcoils[i].rhschedule;
                zonevav[i].reheatcoiltype = s4data.rhcoils[i].rhtype;

                zonevav[i].supplyairmaxflowrate = s4data.zonesupplyair[i].zonesupplyflowrate;
                zonevav[i].supplyairminflowfraction = s4data.zonesupplyair[i].zoneminflowfraction;

            }
            systemvav.supplyfanpartloadpowercoeffs = s4data.fan.fancontrol;
            systemvav.supplyfanplacement = s4data.fan.fanposition;
            systemvav.supplyfandeltapressure = s4data.fan.fanpress;
            systemvav.supplyfanmotoreff = s4data.fan.motoreff;
            systemvav.supplyfanmotorinairstream = s4data.fan.motorinairstream;
            systemvav.supplyfantotaleff  = s4data.fan.totaleff;
            systemvav.supplyfanminflow = s4data.fan.minflowrate;
            systemvav.supplyfanmaxflow = s4data.fan.maxflowrate;
            systemvav.availschedname = s4data.fan.opmodeschedule;
            // Exactly five fan curve coefficients are copied, so both arrays need at least five
            // elements.
            for (int i=0;i<5;i++)
            systemvav.fancoefficients[i] = s4data.fan.tf.fancoeffs[i];
            systemvav.fullfancurve = s4data.fan.tf.fullfancurve;
            systemvav.minstaticpress = s4data.fan.tf.minstaticpress;
            systemvav.coolingcoilschedule = s4data.ccoil.coilavailschedule;
            systemvav.coolingcoilsetpointresettype = s4data.ccoil.coilcontrol;
            systemvav.coolingcoilcop = s4data.ccoil.coilcop;
            systemvav.coolingcoildesignsetpoint = s4data.ccoil.coilsetpoint;
            systemvav.coolingcoilsetpointshcedule = s4data.ccoil.coilsetpointschedule;
            systemvav.coolingcoiltype = s4data.ccoil.coiltype;
            systemvav.compressortype = s4data.ccoil.compressor;
            systemvav.minplr = s4data.ccoil.minratio;

            systemvav.plfcurve1 = s4data.ccoil.plfequation1;
            systemvav.plfcurve2 = s4data.ccoil.plfequation2;
            systemvav.coolingcoilcap = s4data.ccoil.coilcapacity;
            systemvav.coolingcoilshr = s4data.ccoil.ratedshr;

            systemvav.dehumidificationcontroltype = s4data.hgreheat.controltype;
            systemvav.dehumidificationcontrolzone = s4data.hgreheat.controlzone;
            systemvav.dehumidificationsetpoint = s4data.hgreheat.setpoint;
            systemvav.reheatpercentage = s4data.hgreheat.reheatlevel;

            systemvav.heatingcoilschedule = s4data.hcoil.coilavailschedule;
            systemvav.heatingcoilsetpointresettype = s4data.hcoil.coilcontrol;
            systemvav.heatingcoildesignsetpoint = s4data.hcoil.coilsetpoint;
            systemvav.heatingcoilsetpointschedule = s4data.hcoil.coilsetpointschedule;
            systemvav.heatingcoiltype = s4data.hcoil.coiltype;
            systemvav.gasheatingcoileff = s4data.hcoil.gaseff;
            systemvav.heatingcoilcap = s4data.hcoil.coilcapacity;


            systemvav.economizerlockout = s4data.econ.econlockout;
            systemvav.economizertype = s4data.econ.econtype;
            systemvav.economizerminlimitdrybulb = s4data.econ.lowertemplimit;
            systemvav.economizermaxlimitdewpoint = s4data.econ.maxlimitdewpoint;
            systemvav.maxoaflowrate = s4data.econ.maxoaflowrate;
            systemvav.minoaflowrate = s4data.econ.minoaflowrate;
            systemvav.minoaschedule = s4data.econ.minoaschedule;
            systemvav.minoacontroltype = s4data.econ.oacontroltype;
            systemvav.economizermaxlimitenthalpy = s4data.econ.upperenthalpylimit;
            systemvav.economizermaxlimitdrybulb = s4data.econ.uppertemplimit;
            systemvav.elecenthalpycurve = s4data.econ.elecenthalpycurve;


            systemvav.heatrecoverytype = s4data.heatrecov.hrtype;
            systemvav.latentheatrecoveryeff = s4data.heatrecov.latenthe;
            systemvav.sensibleheatrecoveryeff = s4data.heatrecov.sensiblehe;


            // When hw is false, nboilers, the loop and the boilers all keep their previous values.
            hotwater = s4data.hw;
            if (hotwater==true)
            {
                // For a null loop, the generated name from initializehotwater is carried over onto
                // the loop returned by equatehwloop. Otherwise the returned loop replaces the
                // current one with whatever name it carries.
                if (hotwaterloop==null)
                {
                    initializehotwater();
                    string s = hotwaterloop.name;
                    hotwaterloop = E.equatehwloop(s4data.hotwater);
                    hotwaterloop.name = s;
                }
                else
                hotwaterloop = E.equatehwloop(s4data.hotwater);

                // The comparison uses the count held before this call. For example, nboilers 0 and
                // s4data.nboilers 2 takes the first branch and builds "<systemname> Boiler 0" and
                // " Boiler 1".
                if (nboilers != s4data.nboilers)
                {
                    //previously blank
                    if (nboilers==0)
                    {
                        nboilers = s4data.nboilers;
                        initializeboiler(nboilers);
                        for (int i=0;i<nboilers;i++)
                        {
                            boilers[i].efficiency = s4data.boilers[i].boilereff;
                            boilers[i].fueltype = s4data.boilers[i].boilertype;
                            boilers[i].capacity = s4data.boilers[i].capacity;
                        }
                    }
                    //previously had boilers
                    else
                    {
                        // For example, going from 1 boiler to 3 rebuilds slots 0 to 2 with data
                        // from s4data.boilers, then nulls slots 3 to 9.
                        initializeboiler(s4data.nboilers);
                        for (int i=0;i<s4data.nboilers;i++)
                        {
                            boilers[i].efficiency = s4data.boilers[i].boilereff;
                            boilers[i].fueltype = s4data.boilers[i].boilertype;
                            boilers[i].capacity = s4data.boilers[i].capacity;
                        }
                        for (int i=s4data.nboilers;i<boilers.Length;i++)
                        {
                            boilers[i] = null;
                        }
                        nboilers = s4data.nboilers;

                    }
                }
                else
                {
                    // With an unchanged count, boilers are updated in place and keep their names.
                    // A slot is skipped when either side is null.
                    for (int i = 0; i < nboilers; i++)
                    {
                        if (boilers[i] != null && s4data.boilers[i] != null)
                        {
                            boilers[i].efficiency = s4data.boilers[i].boilereff;
                            boilers[i].fueltype = s4data.boilers[i].boilertype;
                            boilers[i].capacity = s4data.boilers[i].capacity;
                        }
                    }
                }

            }



            
        }




    }
}
