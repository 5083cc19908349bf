/*
 * Converts one system template object into another of four kinds (unitary, air-to-air unitary heat
 * pump, packaged VAV, VAV) by assigning fields one by one into a newly created target object. A
 * caller passes a source template and an integer target code to one of the SetData overloads. The
 * overload stores the code, and the matching private equate dispatcher picks the conversion method
 * for that code and replaces one of the four result fields. The caller then reads the result with
 * the accessor for the chosen kind: code 0 with GetData, 1 with GetData1, 2 with GetData2, 3 with
 * GetData3. The result fields persist across calls, so each accessor returns the latest conversion
 * into that kind, or the default-constructed instance if none has run.
 */
using System.Linq;

namespace EnergyPlusLibrary
{
    /// <summary>
    /// class used to transform templates objects between different systems
    /// </summary>
    public class equatesystemleveltemplates
    {
        /// <summary>
        /// Result slot for code 0. It starts as a default-constructed instance and is only ever
        /// replaced by new objects from the conversion methods, so GetData never returns null, even
        /// before any conversion.
        /// </summary>
        private EPTemplateSystemUnitary systemunitary = new EPTemplateSystemUnitary();
        /// <summary>
        /// Result slot for code 1, returned by GetData1. Each conversion into a heat pump template
        /// replaces it with a new object.
        /// </summary>
        private EPTemplateSystemUnitaryHeatPumpAirToAir unitaryheatpump = new EPTemplateSystemUnitaryHeatPumpAirToAir();
        /// <summary>
        /// Result slot for code 2, returned by GetData2. Each conversion into a packaged VAV
        /// template replaces it with a new object.
        /// </summary>
        private EPTemplateSystemPackagedVAV packvav = new EPTemplateSystemPackagedVAV();
        /// <summary>
        /// Result slot for code 3, returned by GetData3. Each conversion into a VAV template
        /// replaces it with a new object.
        /// </summary>
        private EPTemplateSystemVAV vav = new EPTemplateSystemVAV();
        /// <summary>
        /// Target kind code set by the latest SetData call and read only by the equate dispatchers:
        /// 0 unitary, 1 heat pump, 2 packaged VAV, 3 VAV. Any other value matches no branch, so no
        /// result slot changes.
        /// </summary>
        private int outputtype;

        /// <summary>
        /// Converts a unitary template into the kind named by intype. Passing 0 (the source's own
        /// kind) or a code outside 0 to 3 stores the code but changes no slot, so GetData still
        /// returns whatever it held before, not the input.
        /// </summary>
        public void SetData(int intype, EPTemplateSystemUnitary insu)
        {
            outputtype = intype;
            equate(insu);
        }
        /// <summary>
        /// Converts a heat pump template; intype 1 is its own kind and leaves GetData1 unchanged,
        /// as does any code outside 0 to 3.
        /// </summary>
        public void SetData(int intype, EPTemplateSystemUnitaryHeatPumpAirToAir inhu)
        {
            outputtype = intype;
            equate(inhu);
        }
        /// <summary>
        /// Converts a packaged VAV template; intype 2 is its own kind and leaves GetData2
        /// unchanged, as does any code outside 0 to 3.
        /// </summary>
        public void SetData(int intype, EPTemplateSystemPackagedVAV inpu)
        {
            outputtype = intype;
            equate(inpu);
        }
        /// <summary>
        /// Converts a VAV template; intype 3 is its own kind and leaves GetData3 unchanged, as does
        /// any code outside 0 to 3.
        /// </summary>
        public void SetData(int intype, EPTemplateSystemVAV invu)
        {
            outputtype = intype;
            equate(invu);
        }

        /// <summary>
        /// Returns the unitary result slot. A returned object is not altered by later SetData
        /// calls, because each conversion assigns a fresh instance to the slot; call GetData again
        /// to see a newer result.
        /// </summary>
        public EPTemplateSystemUnitary GetData()
        {
            return systemunitary;
        }
        /// <summary>
        /// Returns the heat pump result slot, meaningful after SetData with intype 1 on a
        /// non-heat-pump source.
        /// </summary>
        public EPTemplateSystemUnitaryHeatPumpAirToAir GetData1()
        {
            return unitaryheatpump;
        }
        /// <summary>
        /// Returns the packaged VAV result slot, meaningful after SetData with intype 2 on a
        /// non-packaged-VAV source.
        /// </summary>
        public EPTemplateSystemPackagedVAV GetData2()
        {
            return packvav;
        }
        /// <summary>
        /// Returns the VAV result slot, meaningful after SetData with intype 3 on a non-VAV source.
        /// </summary>
        public EPTemplateSystemVAV GetData3()
        {
            return vav;
        }

        /// <summary>
        /// assess what output from equatesystemleveltemplates class is selected
        /// and stores the selected template
        /// </summary>
        private void equate(EPTemplateSystemUnitary su)
        {
            // Codes 1, 2 and 3 each pick one conversion and overwrite only that slot. Code 0 has
            // no branch because the source already is a unitary template. The other slots keep
            // their earlier contents.
            if (outputtype == 1)
            {
                unitaryheatpump = equatehpunitary(su);
            }
            else if (outputtype == 2)
            {
                packvav = equatepackvavunitary(su);
            }
            else if (outputtype == 3)
            {
                vav = equatevavunitary(su);
            }
        }

        private void equate(EPTemplateSystemUnitaryHeatPumpAirToAir hu)
        {
            // Heat pump source: code 1 has no branch, so SetData(1, hp) does not copy the input
            // into the heat pump slot.
            if (outputtype == 0)
            {
                systemunitary = equateunitaryhp(hu);
            }
            else if (outputtype == 2)
            {
                packvav = equatepackvavhp(hu);
            }
            else if (outputtype == 3)
            {
                vav = equatevavhp(hu);
            }
        }

        private void equate(EPTemplateSystemPackagedVAV pu)
        {
            // Packaged VAV source: code 2 has no branch, so SetData(2, pu) does not copy the input
            // into the packaged VAV slot.
            if (outputtype == 0)
            {
                systemunitary = equateunitarypackvav(pu);
            }
            else if (outputtype == 1)
            {
                unitaryheatpump = equatehppackvav(pu);
            }
            else if (outputtype == 3)
            {
                vav = equatevavpackvav(pu);
            }
        }

        private void equate(EPTemplateSystemVAV vu)
        {
            // VAV source: code 3 has no branch, so SetData(3, vu) does not copy the input into the
            // VAV slot.
            if(outputtype == 0)
            {
                systemunitary = equateunitaryvav(vu);
            }
            else if (outputtype == 1)
            {
                unitaryheatpump = equatehpvav(vu);
            }
            else if (outputtype == 2)
            {
                packvav = equatepackvavvav(vu);
            }
        }

        //equate unitary class data to unitary heat pump
        private EPTemplateSystemUnitaryHeatPumpAirToAir equatehpunitary(EPTemplateSystemUnitary s1)
        {
            // Builds a new heat pump template from a unitary one. Most values carry over under the
            // same name. The renamings are these: fan maximum flow becomes cooling supply air
            // flow, the fan operating mode schedule becomes the fan operating schedule, heating
            // coil values fill the supplemental heating fields, and upper/lower temperature and
            // upper enthalpy economizer limits fill the max/min dry-bulb and max enthalpy limits.
            // Dehumidification values are not assigned and keep whatever the new object's
            // constructor sets.
            EPTemplateSystemUnitaryHeatPumpAirToAir s2 = new EPTemplateSystemUnitaryHeatPumpAirToAir();
            s2.name = s1.name;
            s2.availschedname = s1.availschedname;
            s2.controlzone = s1.controlzone;
            s2.coolingsupplyairflowrate = s1.supplyfanmaxflowrate;
            s2.supplyfanopschedule = s1.supplyfanopmodeschedulename;
            s2.supplyfanplacement = s1.supplyfanplacement;
            s2.supplyfantotaleff = s1.supplyfantotalefficiency;
            s2.supplyfandeltapressure = s1.supplyfandeltapressure;
            s2.supplyfanmotoreff = s1.supplyfanmotorefficiency;
            s2.supplyfanmotorinairstream = s1.supplyfanmotorinairstreamfraction;
            s2.coolingcoiltype = s1.coolingcoiltype;
            s2.coolingcoilschedule = s1.coolingcoilschedule;
            s2.coolingcoilcap = s1.coolingcoilcap;
            s2.coolingcoilshr = s1.coolingcoilshr;
            s2.coolingcoilcop = s1.coolingcoilcop;
            // Heating coil values go into the supp fields. equateunitaryhp maps them back, so a
            // unitary to heat pump to unitary round trip returns the same values for these five
            // fields.
            s2.suppheatingcoiltype = s1.heatingcoiltype;
            s2.suppheatingcoilschedule = s1.heatingcoilschedule;
            s2.suppheatingcoilcap = s1.heatingcoilcap;
            s2.suppgaseff = s1.gasheatingcoileff;
            s2.suppgasparasiticload = s1.gasheatingparasiticelectricload;
            s2.maxoaflowrate = s1.maxoaflowrate;
            s2.minoaflowrate = s1.minoaflowrate;
            s2.minoaschedule = s1.minoaschedule;
            s2.economizertype = s1.economizertype;
            s2.economizerlockout = s1.economizerlockout;
            // Upper temperature limit maps to max dry-bulb and lower to min dry-bulb;
            // equateunitaryhp applies the inverse mapping.
            s2.economizermaxlimitdrybulb = s1.economizeruppertemplimit;
            s2.economizermaxlimitenthalpy = s1.economizerupperenthalpylimit;
            s2.economizerminlimitdrybulb = s1.economizerlowertemplimit;
            s2.supplyplenumname = s1.supplyplenumname;
            s2.returnplenumname = s1.returnplenumname;
            s2.nightcyclecontrol = s1.nightcyclecontrol;
            s2.nightcyclecontrolzone = s1.nightcyclecontrolzone;
            s2.heatrecoverytype = s1.heatrecoverytype;
            s2.sensibleheatrecovereff = s1.sensibleheatrecovereff;
            s2.latentheatrecoveryeff = s1.latentheatrecoveryeff;
            s2.humidifiertype = s1.humidifiertype;
            s2.humidifierschedule = s1.humidifierschedule;
            s2.humidifiercapacity = s1.humidifiercapacity;
            s2.humidifierratedpower = s1.humidifierratedpower;
            s2.humidifercontrolzone = s1.humidifercontrolzone;
            s2.humidifersetpoint = s1.humidifersetpoint;
            s2.compressortype = s1.compressortype;
            s2.plfcurve1 = s1.plfcurve1;
            s2.plfcurve2 = s1.plfcurve2;
            s2.minplr = s1.minplr;
            s2.elecenthalpycurve = s1.elecenthalpycurve;

            return s2;
        }

        //equate unitary class data to packaged VAV
        private EPTemplateSystemPackagedVAV equatepackvavunitary(EPTemplateSystemUnitary s1)
        {
            // Builds a new packaged VAV template from a unitary one. The control zone and fan
            // operating mode schedule are not assigned to fields of their own; instead, the fan
            // schedule serves as a fallback availability schedule. Dehumidification control type,
            // zone and setpoint are carried over, unlike in the heat pump conversion.
            EPTemplateSystemPackagedVAV s2 = new EPTemplateSystemPackagedVAV();
            s2.name = s1.name;
            s2.availschedname = s1.availschedname;
            // The fallback applies only when the availability name equals the empty string. For
            // example, availschedname "" with supplyfanopmodeschedulename "FanSched" gives the
            // result availability "FanSched". A null name is not equal to "" in C#, so null is
            // kept as is.
            if (s1.availschedname == "")
            {
                s2.availschedname = s1.supplyfanopmodeschedulename;
            }
            // Only the maximum fan flow is assigned; no minimum fan flow is set, so it keeps the
            // new object's default.
            s2.supplyfanmaxflow = s1.supplyfanmaxflowrate;
            s2.supplyfanplacement = s1.supplyfanplacement;
            s2.supplyfantotaleff = s1.supplyfantotalefficiency;
            s2.supplyfandeltapressure = s1.supplyfandeltapressure;
            s2.supplyfanmotoreff = s1.supplyfanmotorefficiency;
            s2.supplyfanmotorinairstream = s1.supplyfanmotorinairstreamfraction;
            s2.coolingcoiltype = s1.coolingcoiltype;
            s2.coolingcoilschedule = s1.coolingcoilschedule;
            s2.coolingcoilcap = s1.coolingcoilcap;
            s2.coolingcoilshr = s1.coolingcoilshr;
            s2.coolingcoilcop = s1.coolingcoilcop;
            s2.heatingcoiltype = s1.heatingcoiltype;
            s2.heatingcoilschedule = s1.heatingcoilschedule;
            s2.heatingcoilcap = s1.heatingcoilcap;
            s2.gasheatingcoileff = s1.gasheatingcoileff;
            s2.gasheatingparasiticload = s1.gasheatingparasiticelectricload;
            s2.maxoaflowrate = s1.maxoaflowrate;
            s2.minoaflowrate = s1.minoaflowrate;
            s2.minoaschedule = s1.minoaschedule;
            s2.economizertype = s1.economizertype;
            s2.economizerlockout = s1.economizerlockout;
            s2.economizermaxlimitdrybulb = s1.economizeruppertemplimit;
            s2.economizermaxlimitenthalpy = s1.economizerupperenthalpylimit;
            s2.economizerminlimitdrybulb = s1.economizerlowertemplimit;
            s2.supplyplenumname = s1.supplyplenumname;
            s2.returnplenumname = s1.returnplenumname;
            s2.nightcyclecontrol = s1.nightcyclecontrol;
            s2.nightcyclecontrolzone = s1.nightcyclecontrolzone;
            s2.heatrecoverytype = s1.heatrecoverytype;
            s2.sensibleheatrecoveryeff = s1.sensibleheatrecovereff;
            s2.latentheatrecoveryeff = s1.latentheatrecoveryeff;
            s2.humidifiertype = s1.humidifiertype;
            // Source and target spellings differ here, as in the sensible heat recovery and
            // humidifier lines; when adding a field, use each side's own name.
            s2.dehumidificationcontroltype = s1.dehumidificationicontroltype;
            s2.dehumidificationcontrolzone = s1.dehumidificationcontrolzone;
            s2.dehumidificationsetpoint = s1.dehumidificationsetpoint;
            s2.humidifierschedule = s1.humidifierschedule;
            s2.humidifierratedcap = s1.humidifiercapacity;
            s2.humidifierratedelecpower = s1.humidifierratedpower;
            s2.humidifiercontrolzone = s1.humidifercontrolzone;
            s2.humidifiersetpoint = s1.humidifersetpoint;
            s2.compressortype = s1.compressortype;
            s2.plfcurve1 = s1.plfcurve1;
            s2.plfcurve2 = s1.plfcurve2;
            s2.minplr = s1.minplr;
            s2.elecenthalpycurve = s1.elecenthalpycurve;
            return s2;
        }

        //equate unitary class data to VAV system
        private EPTemplateSystemVAV equatevavunitary(EPTemplateSystemUnitary s1)
        {
            // Builds a new VAV template from a unitary one. It assigns fewer values than the
            // packaged VAV conversion: coil capacities, cooling SHR and COP, compressor type,
            // part-load curves and minimum part-load ratio are not assigned and keep the new
            // object's defaults. Economizer limits keep their upper/lower names, because the VAV
            // template uses the same naming.
            EPTemplateSystemVAV s2 = new EPTemplateSystemVAV();
            s2.name = s1.name;
            s2.availschedname = s1.availschedname;
            // Same empty-string availability fallback as the packaged VAV conversion; a null
            // availability is kept as null.
            if (s1.availschedname == "")
            {
                s2.availschedname = s1.supplyfanopmodeschedulename;
            }
            s2.supplyfanmaxflow = s1.supplyfanmaxflowrate;
            s2.supplyfanplacement = s1.supplyfanplacement;
            s2.supplyfantotaleff = s1.supplyfantotalefficiency;
            s2.supplyfandeltapressure = s1.supplyfandeltapressure;
            s2.supplyfanmotoreff = s1.supplyfanmotorefficiency;
            s2.supplyfanmotorinairstream = s1.supplyfanmotorinairstreamfraction;
            s2.coolingcoiltype = s1.coolingcoiltype;
            s2.coolingcoilschedule = s1.coolingcoilschedule;
            s2.heatingcoiltype = s1.heatingcoiltype;
            s2.heatingcoilschedule = s1.heatingcoilschedule;
            s2.gasheatingcoileff = s1.gasheatingcoileff;
            s2.gasheatingparasiticload = s1.gasheatingparasiticelectricload;
            s2.maxoaflowrate = s1.maxoaflowrate;
            s2.minoaflowrate = s1.minoaflowrate;
            s2.minoaschedule = s1.minoaschedule;
            s2.economizertype = s1.economizertype;
            s2.economizerlockout = s1.economizerlockout;
            s2.economizeruppertemplimit = s1.economizeruppertemplimit;
            s2.economizerupperenthalpylimit = s1.economizerupperenthalpylimit;
            s2.economizerlowertemplimit = s1.economizerlowertemplimit;
            s2.supplyplenumname = s1.supplyplenumname;
            s2.returnplenumname = s1.returnplenumname;
            s2.nightcyclecontrol = s1.nightcyclecontrol;
            s2.nightcyclecontrolzone = s1.nightcyclecontrolzone;
            s2.heatrecoverytype = s1.heatrecoverytype;
            s2.sensibleheatrecoveryeff = s1.sensibleheatrecovereff;
            s2.latentheatrecoveryeff = s1.latentheatrecoveryeff;
            s2.humidifiertype = s1.humidifiertype;
            s2.dehumidificationcontroltype = s1.dehumidificationicontroltype;
            s2.dehumidificationcontrolzone = s1.dehumidificationcontrolzone;
            s2.dehumidificationsetpoint = s1.dehumidificationsetpoint;
            s2.humidifierschedule = s1.humidifierschedule;
            s2.humidifierratedcap = s1.humidifiercapacity;
            s2.humidifierratedelecpower = s1.humidifierratedpower;
            s2.humidifiercontrolzone = s1.humidifercontrolzone;
            s2.humidifiersetpoint = s1.humidifersetpoint;
            s2.elecenthalpycurve = s1.elecenthalpycurve;

            return s2;
        }

        //tranform unitary heat pump data to unitary class
        private EPTemplateSystemUnitary equateunitaryhp(EPTemplateSystemUnitaryHeatPumpAirToAir s1)
        {
            // Builds a new unitary template from a heat pump one. It assigns exactly the field set
            // that equatehpunitary assigns, with each renaming reversed. A unitary to heat pump to
            // unitary round trip therefore reproduces every field these two methods handle, while
            // the dehumidification fields end up at constructor defaults.
            EPTemplateSystemUnitary s2 = new EPTemplateSystemUnitary();
            s2.name = s1.name;
            s2.availschedname = s1.availschedname;
            s2.controlzone = s1.controlzone;
            // Cooling supply air flow is the only flow value read from the heat pump, and it
            // becomes the fan maximum flow.
            s2.supplyfanmaxflowrate = s1.coolingsupplyairflowrate;
            s2.supplyfanopmodeschedulename = s1.supplyfanopschedule;
            s2.supplyfanplacement = s1.supplyfanplacement;
            s2.supplyfantotalefficiency = s1.supplyfantotaleff;
            s2.supplyfandeltapressure = s1.supplyfandeltapressure;
            s2.supplyfanmotorefficiency = s1.supplyfanmotoreff;
            s2.supplyfanmotorinairstreamfraction = s1.supplyfanmotorinairstream;
            s2.coolingcoiltype = s1.coolingcoiltype;
            s2.coolingcoilschedule = s1.coolingcoilschedule;
            s2.coolingcoilcap = s1.coolingcoilcap;
            s2.coolingcoilshr = s1.coolingcoilshr;
            s2.coolingcoilcop = s1.coolingcoilcop;
            s2.heatingcoiltype = s1.suppheatingcoiltype;
            s2.heatingcoilschedule = s1.suppheatingcoilschedule;
            s2.heatingcoilcap = s1.suppheatingcoilcap;
            s2.gasheatingcoileff = s1.suppgaseff;
            s2.gasheatingparasiticelectricload = s1.suppgasparasiticload;
            s2.maxoaflowrate = s1.maxoaflowrate;
            s2.minoaflowrate = s1.minoaflowrate;
            s2.minoaschedule = s1.minoaschedule;
            s2.economizertype = s1.economizertype;
            s2.economizerlockout = s1.economizerlockout;
            s2.economizeruppertemplimit = s1.economizermaxlimitdrybulb;
            s2.economizerupperenthalpylimit = s1.economizermaxlimitenthalpy;
            s2.economizerlowertemplimit = s1.economizerminlimitdrybulb;
            s2.supplyplenumname = s1.supplyplenumname;
            s2.returnplenumname = s1.returnplenumname;
            s2.nightcyclecontrol = s1.nightcyclecontrol;
            s2.nightcyclecontrolzone = s1.nightcyclecontrolzone;
            s2.heatrecoverytype = s1.heatrecoverytype;
            s2.sensibleheatrecovereff = s1.sensibleheatrecovereff;
            s2.latentheatrecoveryeff = s1.latentheatrecoveryeff;
            s2.humidifiertype = s1.humidifiertype;
            s2.humidifierschedule = s1.humidifierschedule;
            s2.humidifiercapacity = s1.humidifiercapacity;
            s2.humidifierratedpower = s1.humidifierratedpower;
            s2.humidifercontrolzone = s1.humidifercontrolzone;
            s2.humidifersetpoint = s1.humidifersetpoint;
            s2.compressortype = s1.compressortype;
            s2.minplr = s1.minplr;
            s2.plfcurve1 = s1.plfcurve1;
            s2.plfcurve2 = s1.plfcurve2;
            s2.elecenthalpycurve = s1.elecenthalpycurve;
            return s2;
        }

        //transform unitary heat pump data to packaged VAV data
        private EPTemplateSystemPackagedVAV equatepackvavhp(EPTemplateSystemUnitaryHeatPumpAirToAir s1)
        {
            // Builds a new packaged VAV template from a heat pump one. Supplemental heating values
            // fill the heating coil fields, and cooling supply air flow becomes fan maximum flow.
            // The economizer dry-bulb, enthalpy and dew-point limits carry over under identical
            // names. Control zone and dehumidification values are not assigned.
            EPTemplateSystemPackagedVAV s2 = new EPTemplateSystemPackagedVAV();
            s2.name = s1.name;
            s2.availschedname = s1.availschedname;
            // Uses the heat pump fan operating schedule when availability is exactly "".
            // equatehppackvav goes the other way and copies a non-empty availability into the fan
            // operating schedule.
            if (s1.availschedname == "")
            {
                s2.availschedname = s1.supplyfanopschedule;
            }
            s2.supplyfanmaxflow = s1.coolingsupplyairflowrate;
            s2.supplyfanplacement = s1.supplyfanplacement;
            s2.supplyfantotaleff = s1.supplyfantotaleff;
            s2.supplyfandeltapressure = s1.supplyfandeltapressure;
            s2.supplyfanmotoreff = s1.supplyfanmotoreff;
            s2.supplyfanmotorinairstream = s1.supplyfanmotorinairstream;
            s2.coolingcoiltype = s1.coolingcoiltype;
            s2.coolingcoilschedule = s1.coolingcoilschedule;
            s2.coolingcoilcap = s1.coolingcoilcap;
            s2.coolingcoilshr = s1.coolingcoilshr;
            s2.coolingcoilcop = s1.coolingcoilcop;
            s2.heatingcoiltype = s1.suppheatingcoiltype;
            s2.heatingcoilschedule = s1.suppheatingcoilschedule;
            s2.heatingcoilcap = s1.suppheatingcoilcap;
            s2.gasheatingcoileff = s1.suppgaseff;
            s2.gasheatingparasiticload = s1.suppgasparasiticload;
            s2.maxoaflowrate = s1.maxoaflowrate;
            s2.minoaflowrate = s1.minoaflowrate;
            s2.minoaschedule = s1.minoaschedule;
            s2.economizertype = s1.economizertype;
            s2.economizerlockout = s1.economizerlockout;
            s2.economizermaxlimitdrybulb = s1.economizermaxlimitdrybulb;
            s2.economizermaxlimitenthalpy = s1.economizermaxlimitenthalpy;
            // The dew-point limit is copied only between heat pump and packaged VAV templates; no
            // conversion involving unitary or VAV templates assigns it.
            s2.economizermaxlimitdewpoint = s1.economizermaxlimitdewpoint;
            s2.economizerminlimitdrybulb = s1.economizerminlimitdrybulb;
            s2.supplyplenumname = s1.supplyplenumname;
            s2.returnplenumname = s1.returnplenumname;
            s2.nightcyclecontrol = s1.nightcyclecontrol;
            s2.nightcyclecontrolzone = s1.nightcyclecontrolzone;
            s2.heatrecoverytype = s1.heatrecoverytype;
            s2.sensibleheatrecoveryeff = s1.sensibleheatrecovereff;
            s2.latentheatrecoveryeff = s1.latentheatrecoveryeff;
            s2.humidifiertype = s1.humidifiertype;
            s2.humidifierschedule = s1.humidifierschedule;
            s2.humidifierratedcap = s1.humidifiercapacity;
            s2.humidifierratedelecpower = s1.humidifierratedpower;
            s2.humidifiercontrolzone = s1.humidifercontrolzone;
            s2.humidifiersetpoint = s1.humidifersetpoint;
            s2.minplr = s1.minplr;
            s2.plfcurve1 = s1.plfcurve1;
            s2.plfcurve2 = s1.plfcurve2;
            s2.compressortype = s1.compressortype;
            s2.elecenthalpycurve = s1.elecenthalpycurve;
            return s2;
        }

        //transform unitary heat pump data to VAV data
        private EPTemplateSystemVAV equatevavhp(EPTemplateSystemUnitaryHeatPumpAirToAir s1)
        {
            // Builds a new VAV template from a heat pump one and assigns the same reduced set as
            // equatevavunitary: coil capacities, SHR, COP, compressor type and part-load values
            // are left unassigned. Max/min dry-bulb and max enthalpy limits map onto upper/lower
            // temperature and upper enthalpy limits.
            EPTemplateSystemVAV s2 = new EPTemplateSystemVAV();
            s2.name = s1.name;
            s2.availschedname = s1.availschedname;
            // Same empty-string fallback, here taken from the heat pump fan operating schedule.
            if (s1.availschedname == "")
            {
                s2.availschedname = s1.supplyfanopschedule;
            }
            s2.supplyfanmaxflow = s1.coolingsupplyairflowrate;
            s2.supplyfantotaleff = s1.supplyfantotaleff;
            s2.supplyfandeltapressure = s1.supplyfandeltapressure;
            s2.supplyfanmotoreff = s1.supplyfanmotoreff;
            s2.supplyfanmotorinairstream = s1.supplyfanmotorinairstream;
            s2.coolingcoiltype = s1.coolingcoiltype;
            s2.coolingcoilschedule = s1.coolingcoilschedule;
            s2.heatingcoiltype = s1.suppheatingcoiltype;
            s2.heatingcoilschedule = s1.suppheatingcoilschedule;
            s2.gasheatingcoileff = s1.suppgaseff;
            s2.gasheatingparasiticload = s1.suppgasparasiticload;
            s2.maxoaflowrate = s1.maxoaflowrate;
            s2.minoaflowrate = s1.minoaflowrate;
            s2.minoaschedule = s1.minoaschedule;
            s2.economizertype = s1.economizertype;
            s2.economizerlockout = s1.economizerlockout;
            s2.economizeruppertemplimit = s1.economizermaxlimitdrybulb;
            s2.economizerlowertemplimit = s1.economizerminlimitdrybulb;
            s2.economizerupperenthalpylimit = s1.economizermaxlimitenthalpy;
            s2.supplyplenumname = s1.supplyplenumname;
            s2.returnplenumname = s1.returnplenumname;
            s2.supplyfanplacement = s1.supplyfanplacement;
            s2.nightcyclecontrol = s1.nightcyclecontrol;
            s2.nightcyclecontrolzone = s1.nightcyclecontrolzone;
            s2.heatrecoverytype = s1.heatrecoverytype;
            s2.sensibleheatrecoveryeff = s1.sensibleheatrecovereff;
            s2.latentheatrecoveryeff = s1.latentheatrecoveryeff;
            s2.humidifiertype = s1.humidifiertype;
            s2.humidifierschedule = s1.humidifierschedule;
            s2.humidifierratedcap = s1.humidifiercapacity;
            s2.humidifierratedelecpower = s1.humidifierratedpower;
            s2.humidifiercontrolzone = s1.humidifercontrolzone;
            s2.humidifiersetpoint = s1.humidifersetpoint;
            s2.elecenthalpycurve = s1.elecenthalpycurve;
            return s2;
        }

        //tranform packaged VAV data to unitary class
        private EPTemplateSystemUnitary equateunitarypackvav(EPTemplateSystemPackagedVAV s1)
        {
            // Builds a new unitary template from a packaged VAV one. The availability schedule is
            // used as availability and, when it is not "", as the fan operating mode schedule;
            // otherwise the fan schedule keeps the new object's default. Control zone is not
            // assigned. Heating, humidifier, dehumidification and economizer limit values are
            // mapped back to their unitary names.
            EPTemplateSystemUnitary s2 = new EPTemplateSystemUnitary();
            s2.name = s1.name;
            s2.availschedname = s1.availschedname;
            // Example: availschedname "Avail" makes both availschedname and
            // supplyfanopmodeschedulename "Avail". A unitary template with availability "" and fan
            // schedule "FanSched" becomes a packaged VAV template with availability "FanSched",
            // and then comes back with "FanSched" in both fields. A null availability passes this
            // check, so the fan schedule becomes null.
            if (s1.availschedname != "")
            {
                s2.supplyfanopmodeschedulename = s1.availschedname;
            }
            s2.supplyfanmaxflowrate = s1.supplyfanmaxflow;
            s2.supplyfanplacement = s1.supplyfanplacement;
            s2.supplyfantotalefficiency = s1.supplyfantotaleff;
            s2.supplyfandeltapressure = s1.supplyfandeltapressure;
            s2.supplyfanmotorefficiency = s1.supplyfanmotoreff;
            s2.supplyfanmotorinairstreamfraction = s1.supplyfanmotorinairstream;
            s2.coolingcoiltype = s1.coolingcoiltype;
            s2.coolingcoilschedule = s1.coolingcoilschedule;
            s2.coolingcoilcap = s1.coolingcoilcap;
            s2.coolingcoilshr = s1.coolingcoilshr;
            s2.coolingcoilcop = s1.coolingcoilcop;
            s2.heatingcoiltype = s1.heatingcoiltype;
            s2.heatingcoilschedule = s1.heatingcoilschedule;
            s2.heatingcoilcap = s1.heatingcoilcap;
            s2.gasheatingcoileff = s1.gasheatingcoileff;
            s2.gasheatingparasiticelectricload = s1.gasheatingparasiticload;
            s2.maxoaflowrate = s1.maxoaflowrate;
            s2.minoaflowrate = s1.minoaflowrate;
            s2.minoaschedule = s1.minoaschedule;
            s2.economizertype = s1.economizertype;
            s2.economizerlockout = s1.economizerlockout;
            s2.economizeruppertemplimit = s1.economizermaxlimitdrybulb;
            s2.economizerupperenthalpylimit = s1.economizermaxlimitenthalpy;
            s2.economizerlowertemplimit = s1.economizerminlimitdrybulb;
            s2.supplyplenumname = s1.supplyplenumname;
            s2.returnplenumname = s1.returnplenumname;
            s2.nightcyclecontrol = s1.nightcyclecontrol;
            s2.nightcyclecontrolzone = s1.nightcyclecontrolzone;
            s2.heatrecoverytype = s1.heatrecoverytype;
            s2.sensibleheatrecovereff = s1.sensibleheatrecoveryeff;
            s2.latentheatrecoveryeff = s1.latentheatrecoveryeff;
            s2.humidifiertype = s1.humidifiertype;
            s2.dehumidificationicontroltype = s1.dehumidificationcontroltype;
            s2.dehumidificationcontrolzone = s1.dehumidificationcontrolzone;
            s2.dehumidificationsetpoint = s1.dehumidificationsetpoint;
            s2.humidifierschedule = s1.humidifierschedule;
            s2.humidifiercapacity = s1.humidifierratedcap;
            s2.humidifierratedpower = s1.humidifierratedelecpower;
            s2.humidifercontrolzone = s1.humidifiercontrolzone;
            s2.humidifersetpoint = s1.humidifiersetpoint;
            s2.compressortype = s1.compressortype;
            s2.minplr = s1.minplr;
            s2.plfcurve1 = s1.plfcurve1;
            s2.plfcurve2 = s1.plfcurve2;
            s2.elecenthalpycurve = s1.elecenthalpycurve;
            return s2;
        }

        //transform packaged VAV data to unitary heat pump
        private EPTemplateSystemUnitaryHeatPumpAirToAir equatehppackvav(EPTemplateSystemPackagedVAV s1)
        {
            // Builds a new heat pump template from a packaged VAV one. Fan maximum flow becomes
            // cooling supply air flow, heating coil values fill the supplemental heating fields,
            // and the economizer limits, dew point included, carry over by name. Control zone and
            // dehumidification values are not assigned.
            EPTemplateSystemUnitaryHeatPumpAirToAir s2 = new EPTemplateSystemUnitaryHeatPumpAirToAir();
            s2.name = s1.name;
            s2.availschedname = s1.availschedname;
            // Only an availability that is not "" overwrites the fan operating schedule. With "",
            // the schedule keeps the new object's default; a null availability passes and writes
            // null.
            if (s1.availschedname != "" )
            {
                s2.supplyfanopschedule = s1.availschedname;
            }
            s2.coolingsupplyairflowrate = s1.supplyfanmaxflow;
            s2.supplyfanplacement = s1.supplyfanplacement;
            s2.supplyfantotaleff = s1.supplyfantotaleff;
            s2.supplyfandeltapressure = s1.supplyfandeltapressure;
            s2.supplyfanmotoreff = s1.supplyfanmotoreff;
            s2.supplyfanmotorinairstream = s1.supplyfanmotorinairstream;
            s2.coolingcoiltype = s1.coolingcoiltype;
            s2.coolingcoilschedule = s1.coolingcoilschedule;
            s2.coolingcoilcap = s1.coolingcoilcap;
            s2.coolingcoilshr = s1.coolingcoilshr;
            s2.coolingcoilcop = s1.coolingcoilcop;
            s2.suppheatingcoiltype = s1.heatingcoiltype;
            s2.suppheatingcoilschedule = s1.heatingcoilschedule;
            s2.suppheatingcoilcap = s1.heatingcoilcap;
            s2.suppgaseff = s1.gasheatingcoileff;
            s2.suppgasparasiticload = s1.gasheatingparasiticload;
            s2.maxoaflowrate = s1.maxoaflowrate;
            s2.minoaflowrate = s1.minoaflowrate;
            s2.minoaschedule = s1.minoaschedule;
            s2.economizertype = s1.economizertype;
            s2.economizerlockout = s1.economizerlockout;
            s2.economizermaxlimitdrybulb = s1.economizermaxlimitdrybulb;
            s2.economizermaxlimitenthalpy = s1.economizermaxlimitenthalpy;
            s2.economizermaxlimitdewpoint = s1.economizermaxlimitdewpoint;
            s2.economizerminlimitdrybulb = s1.economizerminlimitdrybulb;
            s2.supplyplenumname = s1.supplyplenumname;
            s2.returnplenumname = s1.returnplenumname;
            s2.nightcyclecontrol = s1.nightcyclecontrol;
            s2.nightcyclecontrolzone = s1.nightcyclecontrolzone;
            s2.heatrecoverytype = s1.heatrecoverytype;
            s2.sensibleheatrecovereff = s1.sensibleheatrecoveryeff;
            s2.latentheatrecoveryeff = s1.latentheatrecoveryeff;
            s2.humidifiertype = s1.humidifiertype;
            s2.humidifierschedule = s1.humidifierschedule;
            s2.humidifiercapacity = s1.humidifierratedcap;
            s2.humidifierratedpower = s1.humidifierratedelecpower;
            s2.humidifercontrolzone = s1.humidifiercontrolzone;
            s2.humidifersetpoint = s1.humidifiersetpoint;
            s2.compressortype = s1.compressortype;
            s2.minplr = s1.minplr;
            s2.plfcurve1 = s1.plfcurve1;
            s2.plfcurve2 = s1.plfcurve2;
            s2.elecenthalpycurve = s1.elecenthalpycurve;
            return s2;
        }

        //tranform packaged VAV data to VAV data
        private EPTemplateSystemVAV equatevavpackvav(EPTemplateSystemPackagedVAV s1)
        {
            // Builds a new VAV template from a packaged VAV one. Besides the shared fields, it
            // carries minimum fan flow, coil setpoint schedules, design setpoints and reset types,
            // minimum outdoor air control type and fan part-load power coefficients; no conversion
            // involving unitary or heat pump templates assigns these. Availability is copied
            // directly, with no schedule fallback. Coil capacity, SHR, COP, compressor, part-load
            // and dew-point values are not assigned.
            EPTemplateSystemVAV s2 = new EPTemplateSystemVAV();
            s2.name = s1.name;
            s2.availschedname = s1.availschedname;
            s2.supplyfanmaxflow = s1.supplyfanmaxflow;
            s2.supplyfanminflow = s1.supplyfanminflow;
            s2.supplyfanplacement = s1.supplyfanplacement;
            s2.supplyfantotaleff = s1.supplyfantotaleff;
            s2.supplyfandeltapressure = s1.supplyfandeltapressure;
            s2.supplyfanmotoreff = s1.supplyfanmotoreff;
            s2.supplyfanmotorinairstream = s1.supplyfanmotorinairstream;
            s2.coolingcoiltype = s1.coolingcoiltype;
            s2.coolingcoilschedule = s1.coolingcoilschedule;
            s2.coolingcoilsetpointshcedule = s1.coolingcoilsetpointshcedule;
            s2.coolingcoildesignsetpoint = s1.coolingcoildesignsetpoint;
            s2.heatingcoiltype = s1.heatingcoiltype;
            s2.heatingcoilschedule = s1.heatingcoilschedule;
            s2.heatingcoilsetpointschedule = s1.heatingcoilsetpointschedule;
            s2.heatingcoildesignsetpoint = s1.heatingcoildesignsetpoint;
            s2.gasheatingcoileff = s1.gasheatingcoileff;
            s2.gasheatingparasiticload = s1.gasheatingparasiticload;
            s2.maxoaflowrate = s1.maxoaflowrate;
            s2.minoaflowrate = s1.minoaflowrate;
            s2.minoacontroltype = s1.minoacontroltype;
            s2.minoaschedule = s1.minoaschedule;
            s2.economizertype = s1.economizertype;
            s2.economizerlockout = s1.economizerlockout;
            // Economizer max/min dry-bulb and max enthalpy limits are renamed to the VAV
            // upper/lower temperature and upper enthalpy limits; equatepackvavvav reverses this.
            s2.economizeruppertemplimit = s1.economizermaxlimitdrybulb;
            s2.economizerupperenthalpylimit = s1.economizermaxlimitenthalpy;
            s2.economizerlowertemplimit = s1.economizerminlimitdrybulb;
            s2.supplyplenumname = s1.supplyplenumname;
            s2.returnplenumname = s1.returnplenumname;
            s2.supplyfanpartloadpowercoeffs = s1.supplyfanpartloadpowercoeffs;
            s2.nightcyclecontrol = s1.nightcyclecontrol;
            s2.nightcyclecontrolzone = s1.nightcyclecontrolzone;
            s2.heatrecoverytype = s1.heatrecoverytype;
            s2.sensibleheatrecoveryeff = s1.sensibleheatrecoveryeff;
            s2.latentheatrecoveryeff = s1.latentheatrecoveryeff;
            s2.coolingcoilsetpointresettype = s1.coolingcoilsetpointresettype;
            s2.heatingcoilsetpointresettype = s1.heatingcoilsetpointresettype;
            s2.dehumidificationcontroltype = s1.dehumidificationcontroltype;
            s2.dehumidificationcontrolzone = s1.dehumidificationcontrolzone;
            s2.dehumidificationsetpoint = s1.dehumidificationsetpoint;
            s2.humidifiertype = s1.humidifiertype;
            s2.humidifierschedule = s1.humidifierschedule;
            s2.humidifierratedcap = s1.humidifierratedcap;
            s2.humidifierratedelecpower = s1.humidifierratedelecpower;
            s2.humidifiercontrolzone = s1.humidifiercontrolzone;
            s2.humidifiersetpoint = s1.humidifiersetpoint;
            s2.elecenthalpycurve = s1.elecenthalpycurve;
            s2.supplyfanpartloadpowercoeffs = s1.supplyfanpartloadpowercoeffs;
            return s2;
        }

        //tranform VAV data to unitary class
        private EPTemplateSystemUnitary equateunitaryvav(EPTemplateSystemVAV s1)
        {
            // Builds a new unitary template from a VAV one. As in the packaged VAV conversion, an
            // availability that is not "" also becomes the fan operating mode schedule. Control
            // zone, coil capacities, SHR, COP, compressor type and part-load values are not
            // assigned and keep the new object's defaults. Economizer limits copy across under the
            // same upper/lower names.
            EPTemplateSystemUnitary s2 = new EPTemplateSystemUnitary();
            s2.name = s1.name;
            s2.availschedname = s1.availschedname;
            if (s1.availschedname != "")
            {
                s2.supplyfanopmodeschedulename = s1.availschedname;
            }
            s2.supplyfanmaxflowrate = s1.supplyfanmaxflow;
            s2.supplyfanplacement = s1.supplyfanplacement;
            s2.supplyfantotalefficiency = s1.supplyfantotaleff;
            s2.supplyfandeltapressure = s1.supplyfandeltapressure;
            s2.supplyfanmotorefficiency = s1.supplyfanmotoreff;
            s2.supplyfanmotorinairstreamfraction = s1.supplyfanmotorinairstream;
            s2.coolingcoiltype = s1.coolingcoiltype;
            s2.coolingcoilschedule = s1.coolingcoilschedule;
            s2.heatingcoiltype = s1.heatingcoiltype;
            s2.heatingcoilschedule = s1.heatingcoilschedule;
            s2.gasheatingcoileff = s1.gasheatingcoileff;
            s2.gasheatingparasiticelectricload = s1.gasheatingparasiticload;
            s2.maxoaflowrate = s1.maxoaflowrate;
            s2.minoaflowrate = s1.minoaflowrate;
            s2.minoaschedule = s1.minoaschedule;
            s2.economizertype = s1.economizertype;
            s2.economizerlockout = s1.economizerlockout;
            s2.economizeruppertemplimit = s1.economizeruppertemplimit;
            s2.economizerupperenthalpylimit = s1.economizerupperenthalpylimit;
            s2.economizerlowertemplimit = s1.economizerlowertemplimit;
            s2.supplyplenumname = s1.supplyplenumname;
            s2.returnplenumname = s1.returnplenumname;
            s2.nightcyclecontrol = s1.nightcyclecontrol;
            s2.nightcyclecontrolzone = s1.nightcyclecontrolzone;
            s2.heatrecoverytype = s1.heatrecoverytype;
            s2.sensibleheatrecovereff = s1.sensibleheatrecoveryeff;
            s2.latentheatrecoveryeff = s1.latentheatrecoveryeff;
            s2.humidifiertype = s1.humidifiertype;
            s2.dehumidificationicontroltype = s1.dehumidificationcontroltype;
            s2.dehumidificationcontrolzone = s1.dehumidificationcontrolzone;
            s2.dehumidificationsetpoint = s1.dehumidificationsetpoint;
            s2.humidifierschedule = s1.humidifierschedule;
            s2.humidifiercapacity = s1.humidifierratedcap;
            s2.humidifierratedpower = s1.humidifierratedelecpower;
            s2.humidifercontrolzone = s1.humidifiercontrolzone;
            s2.humidifersetpoint = s1.humidifiersetpoint;
            s2.elecenthalpycurve = s1.elecenthalpycurve;
            return s2;
        }

        //tranform VAV data to unitary heat pump data
        private EPTemplateSystemUnitaryHeatPumpAirToAir equatehpvav(EPTemplateSystemVAV s1)
        {
            // Builds a new heat pump template from a VAV one. Fan maximum flow becomes cooling
            // supply air flow, heating coil values fill the supplemental heating fields, and
            // upper/lower temperature and upper enthalpy limits become max/min dry-bulb and max
            // enthalpy limits. Coil capacities, SHR, COP, compressor, part-load values, control
            // zone and dew-point limit are not assigned.
            EPTemplateSystemUnitaryHeatPumpAirToAir s2 = new EPTemplateSystemUnitaryHeatPumpAirToAir();
            s2.name = s1.name;
            s2.availschedname = s1.availschedname;
            // Example: availability "Avail" gives both availschedname and supplyfanopschedule
            // "Avail". With "", only availschedname is set, and the fan operating schedule keeps
            // its default.
            if (s1.availschedname != "")
            {
                s2.supplyfanopschedule = s1.availschedname;
            }
            s2.coolingsupplyairflowrate = s1.supplyfanmaxflow;
            s2.supplyfantotaleff = s1.supplyfantotaleff;
            s2.supplyfandeltapressure = s1.supplyfandeltapressure;
            s2.supplyfanmotoreff = s1.supplyfanmotoreff;
            s2.supplyfanmotorinairstream = s1.supplyfanmotorinairstream;
            s2.coolingcoiltype = s1.coolingcoiltype;
            s2.coolingcoilschedule = s1.coolingcoilschedule;
            s2.suppheatingcoiltype = s1.heatingcoiltype;
            s2.suppheatingcoilschedule = s1.heatingcoilschedule;
            s2.suppgaseff = s1.gasheatingcoileff;
            s2.suppgasparasiticload = s1.gasheatingparasiticload;
            s2.maxoaflowrate = s1.maxoaflowrate;
            s2.minoaflowrate = s1.minoaflowrate;
            s2.minoaschedule = s1.minoaschedule;
            s2.economizertype = s1.economizertype;
            s2.economizerlockout = s1.economizerlockout;
            s2.economizermaxlimitdrybulb = s1.economizeruppertemplimit;
            s2.economizerminlimitdrybulb = s1.economizerlowertemplimit;
            s2.economizermaxlimitenthalpy = s1.economizerupperenthalpylimit;
            s2.supplyplenumname = s1.supplyplenumname;
            s2.returnplenumname = s1.returnplenumname;
            s2.supplyfanplacement = s1.supplyfanplacement;
            s2.nightcyclecontrol = s1.nightcyclecontrol;
            s2.nightcyclecontrolzone = s1.nightcyclecontrolzone;
            s2.heatrecoverytype = s1.heatrecoverytype;
            s2.sensibleheatrecovereff = s1.sensibleheatrecoveryeff;
            s2.latentheatrecoveryeff = s1.latentheatrecoveryeff;
            s2.humidifiertype = s1.humidifiertype;
            s2.humidifierschedule = s1.humidifierschedule;
            s2.humidifiercapacity = s1.humidifierratedcap;
            s2.humidifierratedpower = s1.humidifierratedelecpower;
            s2.humidifercontrolzone = s1.humidifiercontrolzone;
            s2.humidifersetpoint = s1.humidifiersetpoint;
            s2.elecenthalpycurve = s1.elecenthalpycurve;
            return s2;
        }

        //transform VAV data to packaged VAV
        private EPTemplateSystemPackagedVAV equatepackvavvav(EPTemplateSystemVAV s1)
        {
            // Builds a new packaged VAV template from a VAV one, assigning the same field set as
            // equatevavpackvav with the economizer limits renamed back to max/min dry-bulb and max
            // enthalpy. A packaged VAV to VAV to packaged VAV round trip therefore returns every
            // field equatevavpackvav assigns. Coil capacity, SHR, COP, compressor, part-load and
            // dew-point values are not assigned and keep the new object's defaults.
            EPTemplateSystemPackagedVAV s2 = new EPTemplateSystemPackagedVAV();
            s2.name = s1.name;
            // Availability is copied directly, with no fallback, matching equatevavpackvav.
            s2.availschedname = s1.availschedname;
            s2.supplyfanmaxflow = s1.supplyfanmaxflow;
            s2.supplyfanminflow = s1.supplyfanminflow;
            s2.supplyfanplacement = s1.supplyfanplacement;
            s2.supplyfantotaleff = s1.supplyfantotaleff;
            s2.supplyfandeltapressure = s1.supplyfandeltapressure;
            s2.supplyfanmotoreff = s1.supplyfanmotoreff;
            s2.supplyfanmotorinairstream = s1.supplyfanmotorinairstream;
            s2.coolingcoiltype = s1.coolingcoiltype;
            s2.coolingcoilschedule = s1.coolingcoilschedule;
            s2.coolingcoilsetpointshcedule = s1.coolingcoilsetpointshcedule;
            s2.coolingcoildesignsetpoint = s1.coolingcoildesignsetpoint;
            s2.heatingcoiltype = s1.heatingcoiltype;
            s2.heatingcoilschedule = s1.heatingcoilschedule;
            s2.heatingcoilsetpointschedule = s1.heatingcoilsetpointschedule;
            s2.heatingcoildesignsetpoint = s1.heatingcoildesignsetpoint;
            s2.gasheatingcoileff = s1.gasheatingcoileff;
            s2.gasheatingparasiticload = s1.gasheatingparasiticload;
            s2.maxoaflowrate = s1.maxoaflowrate;
            s2.minoaflowrate = s1.minoaflowrate;
            s2.minoacontroltype = s1.minoacontroltype;
            s2.minoaschedule = s1.minoaschedule;
            s2.economizertype = s1.economizertype;
            s2.economizerlockout = s1.economizerlockout;
            s2.economizermaxlimitdrybulb = s1.economizeruppertemplimit;
            s2.economizermaxlimitenthalpy = s1.economizerupperenthalpylimit;
            s2.economizerminlimitdrybulb = s1.economizerlowertemplimit;
            s2.supplyplenumname = s1.supplyplenumname;
            s2.returnplenumname = s1.returnplenumname;
            s2.supplyfanpartloadpowercoeffs = s1.supplyfanpartloadpowercoeffs;
            s2.nightcyclecontrol = s1.nightcyclecontrol;
            s2.nightcyclecontrolzone = s1.nightcyclecontrolzone;
            s2.heatrecoverytype = s1.heatrecoverytype;
            s2.sensibleheatrecoveryeff = s1.sensibleheatrecoveryeff;
            s2.latentheatrecoveryeff = s1.latentheatrecoveryeff;
            s2.coolingcoilsetpointresettype = s1.coolingcoilsetpointresettype;
            s2.heatingcoilsetpointresettype = s1.heatingcoilsetpointresettype;
            s2.dehumidificationcontroltype = s1.dehumidificationcontroltype;
            s2.dehumidificationcontrolzone = s1.dehumidificationcontrolzone;
            s2.dehumidificationsetpoint = s1.dehumidificationsetpoint;
            s2.humidifiertype = s1.humidifiertype;
            s2.humidifierschedule = s1.humidifierschedule;
            s2.humidifierratedcap = s1.humidifierratedcap;
            s2.humidifierratedelecpower = s1.humidifierratedelecpower;
            s2.humidifiercontrolzone = s1.humidifiercontrolzone;
            s2.humidifiersetpoint = s1.humidifiersetpoint;
            s2.elecenthalpycurve = s1.elecenthalpycurve;
            s2.supplyfanpartloadpowercoeffs = s1.supplyfanpartloadpowercoeffs;
            return s2;

        }
    }
}
