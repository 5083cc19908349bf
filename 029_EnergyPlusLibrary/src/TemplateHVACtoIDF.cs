/*
 * Builds one fan coil system from template objects and writes it out, and converts zone templates
 * between the unitary, VAV and fan-powered VAV forms. TemplateFanCoilSystem is meant to be used in
 * three steps. setupnomenclature sets the zone count and creates named default objects.
 * setsequence3data then fills those objects from a sequence3data record. writeout streams every
 * object to a StreamWriter, with a blank line after each. equatezoneleveltemplates takes one zone
 * template and an integer target type, converts the template into that type by copying its fields,
 * and keeps the result for one of its three getters to return.
 */
using System.IO;

namespace EnergyPlusLibrary
{
    /// <summary>
    /// Holds fixed-size arrays whose used length is set by the separate count fields, not by the
    /// array lengths.
    /// </summary>
    public class TemplateFanCoilSystem
    {
        /// <summary>
        /// Sets how many of the first entries of attachedzonenames and zonefancoil are filled and
        /// written, so it must not exceed 100.
        /// </summary>
        public int nattachedzones;

        public EPTemplateThermostat templatethermostat = new EPTemplateThermostat();
        public EPTemplateThermostat[] templatethermostatarray = new EPTemplateThermostat[100];

        /// <summary>
        /// Filled by setupnomenclature from the caller's zone names, one entry per attached zone.
        /// </summary>
        public string[] attachedzonenames = new string[100];

        public EPTemplateZoneFanCoil[] zonefancoil = new EPTemplateZoneFanCoil[100];

        public EPTemplatePlantChilledWaterLoop chilledwaterloop = new EPTemplatePlantChilledWaterLoop();

        public EPTemplatePlantHotWaterLoop hotwaterloop = new EPTemplatePlantHotWaterLoop();

        /// <summary>
        /// Boilers, chillers and towers each have room for 10 entries, and only the first nboilers,
        /// nchillers or ntowers of them are used.
        /// </summary>
        public EPTemplatePlantBoiler[] boilers = new EPTemplatePlantBoiler[10];

        public EPTemplatePlantChiller[] chillers = new EPTemplatePlantChiller[10];

        public EPTemplatePlantTower[] towers = new EPTemplatePlantTower[10];

        /// <summary>
        /// setupnomenclature fixes each of these counts at 1, and every loop over the plant arrays
        /// is bounded by them.
        /// </summary>
        public int nchillers, nboilers;

        public int ntowers;

        public string systemname;
        

        /// <summary>
        /// Writes the thermostat first, then one fan coil per zone, then the chilled water loop,
        /// the hot water loop, the chillers, the boilers and lastly any towers. Each entry must
        /// already have been created by setupnomenclature or setsequence3data before this runs.
        /// </summary>
        public void writeout(StreamWriter sw)
        {
            templatethermostat.writeout(sw);
            sw.WriteLine();
            for (int i = 0; i < nattachedzones; i++)
            {
                zonefancoil[i].writeout(sw);
                sw.WriteLine();
            }
            chilledwaterloop.writeout(sw);
            sw.WriteLine();
            hotwaterloop.writeout(sw);
            sw.WriteLine();

            // Tower output depends on the chillers. Towers are written only if at least one
            // chiller has condensertype 1. For example, with one chiller of condensertype 0
            // nothing is written for the tower, even though ntowers is 1.
            bool foundairtowerloop = false;

            for (int i = 0; i < nchillers; i++)
            {
                chillers[i].writeout(sw);
                sw.WriteLine();
                if (chillers[i].condensertype == 1)
                {
                    foundairtowerloop = true;
                }
            }
            for (int i = 0; i < nboilers; i++)
            {
                boilers[i].writeout(sw);
                sw.WriteLine();
            }

            // This check comes after the chiller loop because the flag is only known once every
            // chiller has been inspected.
            if (foundairtowerloop)
            {
                for (int i = 0; i < ntowers; i++)
                {
                    towers[i].writeout(sw);
                    sw.WriteLine();
                }
            }
        }

        /// <summary>
        /// Replaces the thermostat and both loops with new objects, so any values set on them
        /// earlier are lost. zonenames must hold at least nzones entries, and nzones must be at
        /// most 100.
        /// </summary>
        public void setupnomenclature(int nzones, string[] zonenames)
        {
            nattachedzones = nzones;
            templatethermostat = new EPTemplateThermostat();
            hotwaterloop = new EPTemplatePlantHotWaterLoop();
            chilledwaterloop = new EPTemplatePlantChilledWaterLoop();
            hotwaterloop.name = "Hot Water Loop 1";
            chilledwaterloop.name = "Chilled Water Loop 1";
            templatethermostat.name = "Thermostat 1";
            // Each fan coil is tied to its zone by name and to the single thermostat by that
            // thermostat's name, "Thermostat 1".
            for (int i = 0; i < nattachedzones; i++)
            {
                attachedzonenames[i] = zonenames[i];
                zonefancoil[i] = new EPTemplateZoneFanCoil();
                zonefancoil[i].templatethermostatname = templatethermostat.name;
                zonefancoil[i].zonename = attachedzonenames[i];
            }
            nchillers = 1;
            nboilers = 1;
            ntowers = 1;
            // With the count at 1 the chiller is named "Chiller 0". The boiler and tower names
            // below start with a space, giving " Boiler 0" and " Tower 0".
            for (int i = 0; i < nchillers; i++)
            {
                chillers[i] = new EPTemplatePlantChiller();
                chillers[i].name = "Chiller " + i;
            }
            for (int i = 0; i < nboilers; i++)
            {
                boilers[i] = new EPTemplatePlantBoiler();
                boilers[i].name = " Boiler " + i;
            }
            for (int i = 0; i < ntowers; i++)
            {
                towers[i] = new EPTemplatePlantTower();
                towers[i].name = " Tower " + i;
            }
        }

        /// <summary>
        /// The thermostat, both loops and the first nattachedzones fan coils are replaced with new
        /// objects from Equatetemplateclass. Boilers, chillers and towers are instead changed in
        /// place, so setupnomenclature must have created them first. The s3data arrays are read by
        /// index up to the current counts.
        /// </summary>
        public void setsequence3data(sequence3data s3data)
        {
            Equatetemplateclass sequence3template = new Equatetemplateclass();
            templatethermostat = sequence3template.equatethermostat(s3data.thermostat);
            hotwaterloop = sequence3template.equatehwloop(s3data.hotwater);
            chilledwaterloop = sequence3template.equatecwloop(s3data.chilledwater);
            // The fan coils built here replace the ones from setupnomenclature, so their zone and
            // thermostat names come only from what equatefancoil returns.
            for (int i = 0; i < nattachedzones; i++)
            {
                zonefancoil[i] = sequence3template.equatefancoil(s3data.fancoils[i]);
                
            }
            // Only efficiency and fuel type are set, so each boiler keeps the name given by
            // setupnomenclature.
            for (int i = 0; i < nboilers; i++)
            {
                boilers[i].efficiency = s3data.boilers[i].boilereff;
                boilers[i].fueltype = s3data.boilers[i].boilertype;
            }
            for (int i = 0; i < nchillers; i++)
            {
                // The chiller entries reuse the boiler-style fields. boilereff becomes the nominal
                // COP, and boilertype becomes the condenser type that writeout tests
                // against 1.
                chillers[i].nominalcop = s3data.chillers[i].boilereff;
                chillers[i].condensertype = s3data.chillers[i].boilertype;
            }
            for (int i = 0; i < ntowers; i++)
            {
                // Each tower entry is taken as it is to give the tower type.
                towers[i].towertype = s3data.towers[i];
            }
        }
    }

    /// <summary>
    /// Converts one zone template into another kind. SetData must be called before a getter, and
    /// only the getter matching the target type returns a converted object. The other two getters
    /// return whatever that field last held, which starts as a default object.
    /// </summary>
    public class equatezoneleveltemplates
    {
        EPTemplateZoneUnitary zoneunitary = new EPTemplateZoneUnitary();
        EPTemplateZoneVAV zonevav = new EPTemplateZoneVAV();
        EPTemplateZoneVAVFanPowered zonevavfan = new EPTemplateZoneVAVFanPowered();
        /// <summary>
        /// 0 selects the unitary form, 1 selects VAV and 2 selects fan-powered VAV, judged by which
        /// field each equate overload fills.
        /// </summary>
        private int outputtype;

        /// <summary>
        /// Each overload records the target type and converts at once. Calling SetData again
        /// overwrites only the field for the new target type.
        /// </summary>
        public void SetData(int intype, EPTemplateZoneUnitary inzu)
        {
            outputtype = intype;
            equate(inzu);
        }

        public void SetData(int intype, EPTemplateZoneVAV inzu)
        {
            outputtype = intype;
            equate(inzu);
        }

        public void SetData(int intype, EPTemplateZoneVAVFanPowered inzu)
        {
            outputtype = intype;
            equate(inzu);
        }

        /// <summary>
        /// GetData returns the unitary result, GetData1 the VAV result and GetData2 the fan-powered
        /// result.
        /// </summary>
        public EPTemplateZoneUnitary GetData()
        {
            return (zoneunitary);
        }
        public EPTemplateZoneVAV GetData1()
        {
            return (zonevav);
        }
        public EPTemplateZoneVAVFanPowered GetData2()
        {
            return (zonevavfan);
        }

        /// <summary>
        /// A target equal to the input's own kind, or any number other than 0, 1 or 2, matches no
        /// branch. In that case nothing is converted and every field keeps its earlier value.
        /// </summary>
        private void equate(EPTemplateZoneUnitary zu)
        {
            if (outputtype == 1)
            {
                zonevav = (equatevavunitary(zu));
            }
            else if (outputtype == 2)
            {
                zonevavfan = (equatefanpoweredunitary(zu));
            }
        }

        private void equate(EPTemplateZoneVAV zv)
        {
            if (outputtype == 0)
            {
                zoneunitary = equateunitaryvav(zv);
            }
            else if (outputtype == 2)
            {
                zonevavfan = (equatefanpoweredvav(zv));
            }
        }

        private void equate(EPTemplateZoneVAVFanPowered zf)
        {
            if (outputtype == 0)
            {
                zoneunitary = (equateunitaryfanpowered(zf));
            }
            else if (outputtype == 1)
            {
                zonevav = (equatevavfanpowered(zf));
            }
        }

        /// <summary>
        /// Each field is copied to the field with the matching meaning under the unitary naming,
        /// for example baseboardheatertype becomes baseboardheatingtype. The VAV fields that have
        /// no unitary counterpart, such as the minimum flow fraction and the reheat coil, are not
        /// copied.
        /// </summary>
        private EPTemplateZoneUnitary equateunitaryvav(EPTemplateZoneVAV input)
        {
            EPTemplateZoneUnitary output = new EPTemplateZoneUnitary();
            output.zonename = input.zonename;
            output.unitarysystemname = input.templatezonevavsystemname;
            output.thermostatname = input.templatethermostatname;
            output.supplyairmaxflow = input.supplyairmaxflowrate;
            output.supplyairsizingfactor = input.supplyairsizingfactor;
            output.outdoorairmethod = input.outdoorairmethod;
            output.oaflowrateperperson = input.outdoorairflowrateperperson;
            output.oaflowrateperzonefloorarea = input.outdoorairflowrateperzonefloorarea;
            output.oaflowrateperzone = input.outdoorairflowrateperzone;
            output.supplyplenumname = input.supplyplenumname;
            output.returnplenumname = input.returnplenumname;
            output.baseboardheatingtype = input.baseboardheatertype;
            output.baseboardschedule = input.baseboardheatingschedule;
            output.baseboardheatingcap = input.baseboardheatingcap;

            return output;
        }

        /// <summary>
        /// The primary supply maximum flow rate becomes the unitary supply air maximum flow. The
        /// primary minimum flow fraction and the reheat coil settings are not copied.
        /// </summary>
        private EPTemplateZoneUnitary equateunitaryfanpowered(EPTemplateZoneVAVFanPowered input)
        {
            EPTemplateZoneUnitary output = new EPTemplateZoneUnitary();

            output.zonename = input.zonename;
            output.unitarysystemname = input.templatevavsystemname;
            output.thermostatname = input.templatethermostatname;
            output.supplyairmaxflow = input.primarysupplymaxflowrate;
            output.supplyairsizingfactor = input.supplyairsizingfactor;
            output.outdoorairmethod = input.outdoorairmethod;
            output.oaflowrateperperson = input.outdoorairflowrateperperson;
            output.oaflowrateperzonefloorarea = input.outdoorairflowrateperzonefloorarea;
            output.oaflowrateperzone = input.outdoorairflowrateperzone;
            output.supplyplenumname = input.supplyplenumname;
            output.returnplenumname = input.returnplenumname;
            output.baseboardheatingtype = input.baseboardheatingtype;
            output.baseboardschedule = input.baseboardheatingschedule;
            output.baseboardheatingcap = input.baseboardheatingcapacity;

            return output;
        }

        /// <summary>
        /// Fields that a unitary template does not have, such as the minimum flow fraction and the
        /// reheat coil, keep whatever value a new EPTemplateZoneVAV starts with.
        /// </summary>
        private EPTemplateZoneVAV equatevavunitary(EPTemplateZoneUnitary input)
        {
            EPTemplateZoneVAV output = new EPTemplateZoneVAV();
            output.zonename = input.zonename;
            output.templatezonevavsystemname = input.unitarysystemname;
            output.templatethermostatname = input.thermostatname;
            output.supplyairmaxflowrate = input.supplyairmaxflow;
            output.supplyairsizingfactor = input.supplyairsizingfactor;
            output.outdoorairmethod = input.outdoorairmethod;
            output.outdoorairflowrateperperson = input.oaflowrateperperson;
            output.outdoorairflowrateperzonefloorarea = input.oaflowrateperzonefloorarea;
            output.outdoorairflowrateperzone = input.oaflowrateperzone;
            output.supplyplenumname = input.supplyplenumname;
            output.returnplenumname = input.returnplenumname;
            output.baseboardheatertype = input.baseboardheatingtype;
            output.baseboardheatingschedule = input.baseboardschedule;
            output.baseboardheatingcap = input.baseboardheatingcap;
            return (output);
        }

        /// <summary>
        /// Unlike the conversion from unitary, this one also carries the minimum flow fraction and
        /// the reheat coil type and schedule, because both fan-powered and plain VAV have them.
        /// </summary>
        private EPTemplateZoneVAV equatevavfanpowered(EPTemplateZoneVAVFanPowered input)
        {
            EPTemplateZoneVAV output = new EPTemplateZoneVAV();
            output.zonename = input.zonename;
            output.templatezonevavsystemname = input.templatevavsystemname;
            output.templatethermostatname = input.templatethermostatname;
            output.supplyairmaxflowrate = input.primarysupplymaxflowrate;
            output.supplyairsizingfactor = input.supplyairsizingfactor;
            output.supplyairminflowfraction = input.primarysupplyminflowfraction;
            output.outdoorairmethod = input.outdoorairmethod;
            output.outdoorairflowrateperperson = input.outdoorairflowrateperperson;
            output.outdoorairflowrateperzonefloorarea = input.outdoorairflowrateperzonefloorarea;
            output.outdoorairflowrateperzone = input.outdoorairflowrateperzone;
            output.reheatcoiltype = input.reheatcoiltype;
            output.reheatcoilschedule = input.reheatcoilschedule;
            output.supplyplenumname = input.supplyplenumname;
            output.returnplenumname = input.returnplenumname;
            output.baseboardheatertype = input.baseboardheatingtype;
            output.baseboardheatingschedule = input.baseboardheatingschedule;
            output.baseboardheatingcap = input.baseboardheatingcapacity;
            return (output);
        }

        /// <summary>
        /// The unitary supply air maximum flow becomes the primary supply maximum flow rate. The
        /// minimum flow fraction and reheat coil fields keep their defaults.
        /// </summary>
        private EPTemplateZoneVAVFanPowered equatefanpoweredunitary(EPTemplateZoneUnitary input)
        {
            EPTemplateZoneVAVFanPowered output = new EPTemplateZoneVAVFanPowered();
            output.zonename = input.zonename;
            output.templatevavsystemname = input.unitarysystemname;
            output.templatethermostatname = input.thermostatname;
            output.primarysupplymaxflowrate = input.supplyairmaxflow;
            output.supplyairsizingfactor = input.supplyairsizingfactor;
            output.outdoorairmethod = input.outdoorairmethod;
            output.outdoorairflowrateperperson = input.oaflowrateperperson;
            output.outdoorairflowrateperzonefloorarea = input.oaflowrateperzonefloorarea;
            output.outdoorairflowrateperzone = input.oaflowrateperzone;
            output.supplyplenumname = input.supplyplenumname;
            output.returnplenumname = input.returnplenumname;
            output.baseboardheatingtype = input.baseboardheatingtype;
            output.baseboardheatingschedule = input.baseboardschedule;
            output.baseboardheatingcapacity = input.baseboardheatingcap;
            return (output);
        }

        /// <summary>
        /// This is the reverse of equatevavfanpowered. Supply air maximum flow and minimum fraction
        /// map to the primary supply fields, and the reheat coil type and schedule are copied
        /// across.
        /// </summary>
        private EPTemplateZoneVAVFanPowered equatefanpoweredvav(EPTemplateZoneVAV input)
        {
            EPTemplateZoneVAVFanPowered output = new EPTemplateZoneVAVFanPowered();
            output.zonename = input.zonename;
            output.templatevavsystemname = input.templatezonevavsystemname;
            output.templatethermostatname = input.templatethermostatname;
            output.primarysupplymaxflowrate = input.supplyairmaxflowrate;
            output.supplyairsizingfactor = input.supplyairsizingfactor;
            output.primarysupplyminflowfraction = input.supplyairminflowfraction;
            output.outdoorairmethod = input.outdoorairmethod;
            output.outdoorairflowrateperperson = input.outdoorairflowrateperperson;
            output.outdoorairflowrateperzonefloorarea = input.outdoorairflowrateperzonefloorarea;
            output.outdoorairflowrateperzone = input.outdoorairflowrateperzone;
            output.reheatcoiltype = input.reheatcoiltype;
            output.reheatcoilschedule = input.reheatcoilschedule;
            output.supplyplenumname = input.supplyplenumname;
            output.returnplenumname = input.returnplenumname;
            output.baseboardheatingtype = input.baseboardheatertype;
            output.baseboardheatingschedule = input.baseboardheatingschedule;
            output.baseboardheatingcapacity = input.baseboardheatingcap;
            return (output);
        }


    }

}
