/*
 * Builds new EnergyPlus HVAC template objects by field-by-field assignment, either copying a
 * template into a fresh one of the same type or converting it into another system kind. A
 * conversion copies the zone count, zone names and thermostat, passes each zone record to a
 * zone-level converter or a copy helper, and passes the system record to a system-level converter
 * steered by an integer selector. Boilers, water loops, chillers and towers go through the small
 * copy helpers. The nested equatesystemleveltemplates2 keeps that selector and four output objects
 * as instance state, so SetData must run before the getter that matches the selector.
 */
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    public class Equatetemplateclass2
    {
        /// <summary>
        /// Returns a new templatepumppowers whose name and four power/type pairs (boiler pump,
        /// chiller pump, tower fan, tower pump) are assigned one by one from tp1. A null tp1 throws
        /// NullReferenceException at the first read. The DX VAV, fan-powered DX VAV and both
        /// water-cooled template copies below call it for their pumppowers field.
        /// </summary>
        public EnergyPlusLibrary.templatepumppowers equatetemplatepumppowers(EnergyPlusLibrary.templatepumppowers tp1)
        {
            EnergyPlusLibrary.templatepumppowers r1 = new templatepumppowers();
            r1.name = tp1.name;
            r1.boilerpumppower = tp1.boilerpumppower;
            r1.boilerpumptype = tp1.boilerpumptype;
            r1.chillerpumppower = tp1.chillerpumppower;
            r1.chillerpumptype = tp1.chillerpumptype;
            r1.towerfanpower = tp1.towerfanpower;
            r1.towerfantype = tp1.towerfantype;
            r1.towerpumppower = tp1.towerpumppower;
            r1.towerpumptype = tp1.towerpumptype;

            return r1;
        }

        /// <summary>
        /// Converts one system-level template into another kind. The caller passes a selector and a
        /// source record to SetData, the matching private equate overload fills at most one of the
        /// four output fields, and the caller reads that field with the getter for that selector:
        /// GetData for 0, GetData1 for 1, GetData2 for 2, GetData3 for 3. In this document only
        /// equatedxvavwithdxpackaged creates one, using selector 2 with a unitary input.
        /// </summary>
        public class equatesystemleveltemplates2
        {
            /// <summary>
            /// The four outputs start as default-constructed objects. A getter read without a
            /// matching SetData returns that blank object, and on a reused instance it returns
            /// whatever an earlier call stored. Each converter assigns a newly built object to the
            /// field rather than editing these objects in place.
            /// </summary>
            EPTemplateSystemUnitary systemunitary = new EPTemplateSystemUnitary();
            EPTemplateSystemUnitaryHeatPumpAirToAir unitaryheatpump = new EPTemplateSystemUnitaryHeatPumpAirToAir();
            EPTemplateSystemPackagedVAV packvav = new EPTemplateSystemPackagedVAV();
            EPTemplateSystemVAV vav = new EPTemplateSystemVAV();
            /// <summary>
            /// Some selectors match no branch in equate, and then no output field changes: a value
            /// equal to the input's own kind (for example 0 with a unitary input) or any value
            /// outside 0 to 3.
            /// </summary>
            int outputtype;    //controls type of template that is given out.  0 means unitary, 1 means heatpump, 2 means packvav, 3 means vav

            /// <summary>
            /// Stores the selector before calling equate because equate reads outputtype to pick
            /// its branch. Swapping the two lines would convert using the previous call's selector.
            /// Example: SetData(2, unitary) sets outputtype to 2, equate runs equatepackvavunitary,
            /// and GetData2 then returns the result.
            /// </summary>
            public void SetData(int intype, EPTemplateSystemUnitary insu)
            {
                outputtype = intype;
                this.equate(insu);
            }

            /// <summary>
            /// Same order rule as the unitary overload. Here selector 0 yields a unitary system
            /// through equateunitaryhp, 2 a packaged VAV system and 3 a VAV system.
            /// </summary>
            public void SetData(int intype, EPTemplateSystemUnitaryHeatPumpAirToAir inhu)      //Used with Template Heat Pump Packaged
            {
                outputtype = intype;
                this.equate(inhu);
            }

            /// <summary>
            /// Packaged VAV input. Selector 0 builds a unitary system, 1 a heat pump and 3 a VAV
            /// system; 2 leaves all outputs as they were.
            /// </summary>
            public void SetData(int intype, EPTemplateSystemPackagedVAV inpu)
            {
                outputtype = intype;
                this.equate(inpu);
            }

            /// <summary>
            /// VAV input. Selector 0, 1 or 2 picks the unitary, heat pump or packaged VAV
            /// converter; 3 changes nothing.
            /// </summary>
            public void SetData(int intype, EPTemplateSystemVAV invu)
            {
                outputtype = intype;
                this.equate(invu);

            }

            /// <summary>
            /// Returns the stored unitary output object itself, not a copy. Changes the caller
            /// makes to it show through a later GetData on this instance until a new selector-0
            /// conversion replaces the field.
            /// </summary>
            public EPTemplateSystemUnitary GetData()
            {
                return systemunitary;
            }

            /// <summary>
            /// Heat pump output, filled only when the last SetData used selector 1 with a unitary,
            /// packaged VAV or VAV input.
            /// </summary>
            public EPTemplateSystemUnitaryHeatPumpAirToAir GetData1()
            {
                return unitaryheatpump;
            }

            /// <summary>
            /// Packaged VAV output for selector 2. equatedxvavwithdxpackaged reads it after
            /// SetData(2, unitary) and then edits the returned object directly, which also edits
            /// the object held here.
            /// </summary>
            public EPTemplateSystemPackagedVAV GetData2()
            {
                return packvav;
            }

            /// <summary>
            /// VAV output for selector 3. It is the default-constructed object if no selector-3
            /// conversion has run on this instance.
            /// </summary>
            public EPTemplateSystemVAV GetData3()
            {
                return vav;
            }

            /// <summary>
            /// The checks are separate ifs rather than else-ifs, but outputtype holds one value, so
            /// at most one branch runs. There is no branch for 0, so selector 0 with a unitary
            /// input produces nothing.
            /// </summary>
            private void equate(EPTemplateSystemUnitary su)
            {
                //sets output value to type unitary heat pump
                if (outputtype == 1)
                {
                    this.unitaryheatpump = this.equatehpunitary(su);
                }

                //sets output value to type packaged vav system
                if (outputtype == 2)
                {
                    this.packvav = this.equatepackvavunitary(su);
                }

                //sets output value to type vav system
                if (outputtype == 3)
                {
                    this.vav = this.equatevavunitary(su);
                }

            }

            /// <summary>
            /// Heat pump input. There is no branch for selector 1, so passing 1 leaves every output
            /// untouched.
            /// </summary>
            private void equate(EPTemplateSystemUnitaryHeatPumpAirToAir hu)
            {
                //sets output value to type unitary
                if (outputtype == 0)
                {
                    this.systemunitary = this.equateunitaryhp(hu);
                }

                //sets output value to type packaged vav system
                if (outputtype == 2)
                {
                    this.packvav = this.equatepackvavhp(hu);
                }

                //sets output value to type vav system
                if (outputtype == 3)
                {
                    this.vav = this.equatevavhp(hu);
                }
            }

            /// <summary>
            /// Packaged VAV input. Each branch replaces one output field with a freshly converted
            /// object; the objects a caller obtained earlier from a getter are not changed.
            /// </summary>
            private void equate(EPTemplateSystemPackagedVAV pu)
            {
                //sets output value to type packagedsystem packaged
                if (outputtype == 0)
                {
                    this.systemunitary = this.equateunitarypackvav(pu);
                }

                //sets output value to type heatpump
                if (outputtype == 1)
                {
                    this.unitaryheatpump = this.equatehppackvav(pu);
                }

                //sets output value to type vav
                if (outputtype == 3)
                {
                    this.vav = this.equatevavpackvav(pu);
                }
            }

            /// <summary>
            /// VAV input, with the same mapping as the other overloads: 0 to unitary, 1 to heat
            /// pump, 2 to packaged VAV. Selector 3 matches nothing.
            /// </summary>
            private void equate(EPTemplateSystemVAV vu)
            {
                if (outputtype == 0)
                {
                    this.systemunitary = this.equateunitaryvav(vu);
                }

                if (outputtype == 1)
                {
                    this.unitaryheatpump = this.equatehpvav(vu);
                }

                if (outputtype == 2)
                {
                    this.packvav = this.equatepackvavvav(vu);
                }
            }

            /// <summary>
            /// Builds a heat pump template from a unitary one by renaming fields. The unitary
            /// supply fan maximum flow becomes the cooling supply air flow, and the unitary heating
            /// coil becomes the heat pump's supplemental heating coil. Fields only the heat pump
            /// side is given elsewhere are not assigned and keep their constructor values: its own
            /// hp* heating coil and defrost fields, heating and no-load flow rates, and the
            /// dewpoint limit. The unitary dehumidification fields are not read.
            /// </summary>
            private EnergyPlusLibrary.EPTemplateSystemUnitaryHeatPumpAirToAir equatehpunitary(EnergyPlusLibrary.EPTemplateSystemUnitary s1)
            {
                EPTemplateSystemUnitaryHeatPumpAirToAir a = new EPTemplateSystemUnitaryHeatPumpAirToAir();
                a.name = s1.name;
                a.availschedname = s1.availschedname;
                a.controlzone = s1.controlzone;
                // Only the cooling flow receives the unitary maximum flow;
                // heatingsupplyairflowrate is left unset. Example: a unitary record with
                // supplyfanmaxflowrate 2.5 gives a heat pump with coolingsupplyairflowrate 2.5 and
                // a default heating flow.
                a.coolingsupplyairflowrate = s1.supplyfanmaxflowrate;
                // The fan operating mode schedule keeps its role under a shorter name.
                // availschedname was copied just above as it stands, with no fallback between the
                // two in this direction.
                a.supplyfanopschedule = s1.supplyfanopmodeschedulename;
                a.supplyfanplacement = s1.supplyfanplacement;
                a.supplyfantotaleff = s1.supplyfantotalefficiency;
                a.supplyfandeltapressure = s1.supplyfandeltapressure;
                a.supplyfanmotoreff = s1.supplyfanmotorefficiency;
                a.supplyfanmotorinairstream = s1.supplyfanmotorinairstreamfraction;
                a.coolingcoiltype = s1.coolingcoiltype;
                a.coolingcoilschedule = s1.coolingcoilschedule;
                a.coolingcoilcap = s1.coolingcoilcap;
                a.coolingcoilshr = s1.coolingcoilshr;
                a.coolingcoilcop = s1.coolingcoilcop;
                // Heating coil type, schedule, capacity, gas efficiency and parasitic load all
                // move to the supp* fields. The resulting heat pump therefore describes the
                // unitary heating coil as its supplemental heat.
                a.suppheatingcoiltype = s1.heatingcoiltype;
                a.suppheatingcoilschedule = s1.heatingcoilschedule;
                a.suppheatingcoilcap = s1.heatingcoilcap;
                a.suppgaseff = s1.gasheatingcoileff;
                a.suppgasparasiticload = s1.gasheatingparasiticelectricload;
                a.maxoaflowrate = s1.maxoaflowrate;
                a.minoaflowrate = s1.minoaflowrate;
                a.minoaschedule = s1.minoaschedule;
                a.economizertype = s1.economizertype;
                a.economizerlockout = s1.economizerlockout;
                // Economizer limits are renamed: upper temperature to max dry-bulb, upper enthalpy
                // to max enthalpy, lower temperature to min dry-bulb. economizermaxlimitdewpoint
                // has no unitary source here and stays at its default.
                a.economizermaxlimitdrybulb = s1.economizeruppertemplimit;
                a.economizermaxlimitenthalpy = s1.economizerupperenthalpylimit;
                a.economizerminlimitdrybulb = s1.economizerlowertemplimit;
                a.supplyplenumname = s1.supplyplenumname;
                a.returnplenumname = s1.returnplenumname;
                a.nightcyclecontrol = s1.nightcyclecontrol;
                a.nightcyclecontrolzone = s1.nightcyclecontrolzone;
                a.heatrecoverytype = s1.heatrecoverytype;
                a.sensibleheatrecovereff = s1.sensibleheatrecovereff;
                a.latentheatrecoveryeff = s1.latentheatrecoveryeff;
                a.humidifiertype = s1.humidifiertype;
                a.humidifierschedule = s1.humidifierschedule;
                a.humidifiercapacity = s1.humidifiercapacity;
                a.humidifierratedpower = s1.humidifierratedpower;
                // humidifercontrolzone and humidifersetpoint are spelled this way on both types,
                // so the assignment is name for name.
                a.humidifercontrolzone = s1.humidifercontrolzone;
                a.humidifersetpoint = s1.humidifersetpoint;
                // Compressor type, the two part-load curves, minimum part-load ratio and the
                // electric enthalpy curve pass through under the same names.
                a.compressortype = s1.compressortype;
                a.plfcurve1 = s1.plfcurve1;
                a.plfcurve2 = s1.plfcurve2;
                a.minplr = s1.minplr;
                a.elecenthalpycurve = s1.elecenthalpycurve;
                return a;
            }

            /// <summary>
            /// Builds a packaged VAV system from a unitary one. Besides renaming fan and economizer
            /// fields, it fills the availability schedule from the fan operating mode schedule when
            /// the unitary availability name is empty. It also carries the dehumidification fields
            /// that the heat pump conversion leaves out.
            /// </summary>
            private EnergyPlusLibrary.EPTemplateSystemPackagedVAV equatepackvavunitary(EPTemplateSystemUnitary s1)
            {
                EPTemplateSystemPackagedVAV a = new EPTemplateSystemPackagedVAV();
                a.name = s1.name;
                a.availschedname = s1.availschedname;
                // Fallback for an availability name equal to the empty string. Example:
                // availschedname "" and supplyfanopmodeschedulename "SchedA" give a packaged VAV
                // availschedname of "SchedA". A null availschedname is not equal to "" and is
                // copied as null.
                if (s1.availschedname == "")
                {
                    a.availschedname = s1.supplyfanopmodeschedulename;
                }
                // The unitary maximum fan flow becomes supplyfanmaxflow. supplyfanminflow has no
                // unitary source and keeps its default, as do the setpoint schedules, design
                // setpoints and reset types, which are not assigned here.
                a.supplyfanmaxflow = s1.supplyfanmaxflowrate;
                a.supplyfanplacement = s1.supplyfanplacement;
                a.supplyfantotaleff = s1.supplyfantotalefficiency;
                a.supplyfandeltapressure = s1.supplyfandeltapressure;
                a.supplyfanmotoreff = s1.supplyfanmotorefficiency;
                a.supplyfanmotorinairstream = s1.supplyfanmotorinairstreamfraction;
                a.coolingcoiltype = s1.coolingcoiltype;
                a.coolingcoilschedule = s1.coolingcoilschedule;
                a.coolingcoilcap = s1.coolingcoilcap;
                a.coolingcoilshr = s1.coolingcoilshr;
                a.coolingcoilcop = s1.coolingcoilcop;
                a.heatingcoiltype = s1.heatingcoiltype;
                a.heatingcoilschedule = s1.heatingcoilschedule;
                a.heatingcoilcap = s1.heatingcoilcap;
                a.gasheatingcoileff = s1.gasheatingcoileff;
                a.gasheatingparasiticload = s1.gasheatingparasiticelectricload;
                a.maxoaflowrate = s1.maxoaflowrate;
                a.minoaflowrate = s1.minoaflowrate;
                a.minoaschedule = s1.minoaschedule;
                a.economizertype = s1.economizertype;
                a.economizerlockout = s1.economizerlockout;
                a.economizermaxlimitdrybulb = s1.economizeruppertemplimit;
                a.economizermaxlimitenthalpy = s1.economizerupperenthalpylimit;
                a.economizerminlimitdrybulb = s1.economizerlowertemplimit;
                a.supplyplenumname = s1.supplyplenumname;
                a.returnplenumname = s1.returnplenumname;
                a.nightcyclecontrol = s1.nightcyclecontrol;
                a.nightcyclecontrolzone = s1.nightcyclecontrolzone;
                a.heatrecoverytype = s1.heatrecoverytype;
                // The source field is spelled sensibleheatrecovereff and the target field
                // sensibleheatrecoveryeff; the value is carried unchanged.
                a.sensibleheatrecoveryeff = s1.sensibleheatrecovereff;
                a.latentheatrecoveryeff = s1.latentheatrecoveryeff;
                a.humidifiertype = s1.humidifiertype;
                // The unitary field dehumidificationicontroltype feeds the packaged VAV
                // dehumidificationcontroltype; the control zone and setpoint follow under
                // identical names.
                a.dehumidificationcontroltype = s1.dehumidificationicontroltype;
                a.dehumidificationcontrolzone = s1.dehumidificationcontrolzone;
                a.dehumidificationsetpoint = s1.dehumidificationsetpoint;
                a.humidifierschedule = s1.humidifierschedule;
                // Humidifier capacity and rated power are renamed to humidifierratedcap and
                // humidifierratedelecpower. The control zone and setpoint move from the humidifer*
                // spelling to humidifier*.
                a.humidifierratedcap = s1.humidifiercapacity;
                a.humidifierratedelecpower = s1.humidifierratedpower;
                a.humidifiercontrolzone = s1.humidifercontrolzone;
                a.humidifiersetpoint = s1.humidifersetpoint;
                // Unlike the unitary-to-VAV conversion below, this packaged VAV target receives
                // the compressor type, part-load curves and minimum part-load ratio.
                a.compressortype = s1.compressortype;
                a.plfcurve1 = s1.plfcurve1;
                a.plfcurve2 = s1.plfcurve2;
                a.minplr = s1.minplr;
                a.elecenthalpycurve = s1.elecenthalpycurve;
                return a;
            }

            /// <summary>
            /// Builds a VAV system (EPTemplateSystemVAV) from a unitary one, with the same
            /// empty-availability fallback. Cooling capacity, sensible heat ratio, COP, heating
            /// capacity and the compressor and part-load settings are not read. The VAV system's
            /// preheat, minimum flow, setpoint and fan coefficient fields stay at their defaults.
            /// </summary>
            private EnergyPlusLibrary.EPTemplateSystemVAV equatevavunitary(EPTemplateSystemUnitary s1)
            {
                EPTemplateSystemVAV a = new EPTemplateSystemVAV();
                a.name = s1.name;
                a.availschedname = s1.availschedname;
                // Same rule as in equatepackvavunitary: an empty unitary availability name is
                // replaced by the fan operating mode schedule name, and any other value, null
                // included, is kept.
                if (s1.availschedname == "")
                {
                    a.availschedname = s1.supplyfanopmodeschedulename;
                }
                a.supplyfanmaxflow = s1.supplyfanmaxflowrate;
                a.supplyfanplacement = s1.supplyfanplacement;
                a.supplyfantotaleff = s1.supplyfantotalefficiency;
                a.supplyfandeltapressure = s1.supplyfandeltapressure;
                a.supplyfanmotoreff = s1.supplyfanmotorefficiency;
                a.supplyfanmotorinairstream = s1.supplyfanmotorinairstreamfraction;
                a.coolingcoiltype = s1.coolingcoiltype;
                a.coolingcoilschedule = s1.coolingcoilschedule;
                a.heatingcoiltype = s1.heatingcoiltype;
                a.heatingcoilschedule = s1.heatingcoilschedule;
                a.gasheatingcoileff = s1.gasheatingcoileff;
                a.gasheatingparasiticload = s1.gasheatingparasiticelectricload;
                a.maxoaflowrate = s1.maxoaflowrate;
                a.minoaflowrate = s1.minoaflowrate;
                a.minoaschedule = s1.minoaschedule;
                a.economizertype = s1.economizertype;
                a.economizerlockout = s1.economizerlockout;
                // The VAV system uses the same economizer limit names as the unitary one, so these
                // three copy across without renaming.
                a.economizeruppertemplimit = s1.economizeruppertemplimit;
                a.economizerupperenthalpylimit = s1.economizerupperenthalpylimit;
                a.economizerlowertemplimit = s1.economizerlowertemplimit;
                a.supplyplenumname = s1.supplyplenumname;
                a.returnplenumname = s1.returnplenumname;
                a.nightcyclecontrol = s1.nightcyclecontrol;
                a.nightcyclecontrolzone = s1.nightcyclecontrolzone;
                a.heatrecoverytype = s1.heatrecoverytype;
                a.sensibleheatrecoveryeff = s1.sensibleheatrecovereff;
                a.latentheatrecoveryeff = s1.latentheatrecoveryeff;
                a.humidifiertype = s1.humidifiertype;
                a.dehumidificationcontroltype = s1.dehumidificationicontroltype;
                a.dehumidificationcontrolzone = s1.dehumidificationcontrolzone;
                a.dehumidificationsetpoint = s1.dehumidificationsetpoint;
                a.humidifierschedule = s1.humidifierschedule;
                a.humidifierratedcap = s1.humidifiercapacity;
                a.humidifierratedelecpower = s1.humidifierratedpower;
                a.humidifiercontrolzone = s1.humidifercontrolzone;
                a.humidifiersetpoint = s1.humidifersetpoint;
                // The electric enthalpy curve is the last field carried. compressortype, minplr
                // and the part-load curves have no assignment in this conversion.
                a.elecenthalpycurve = s1.elecenthalpycurve;
                return a;
            }

            /// <summary>
            /// Inverse of equatehpunitary: builds a unitary template from a heat pump, taking the
            /// cooling supply air flow as the fan maximum flow and the supplemental heating coil as
            /// the unitary heating coil. The following are not read: the heat pump's hp* heating
            /// coil and defrost fields, heating and no-load flows, supplemental coil maximum
            /// outdoor dry-bulb, and economizer dewpoint limit. A round trip from heat pump to
            /// unitary and back through equatehpunitary therefore loses them.
            /// </summary>
            private EnergyPlusLibrary.EPTemplateSystemUnitary equateunitaryhp(EPTemplateSystemUnitaryHeatPumpAirToAir s1)
            {
                EPTemplateSystemUnitary a = new EPTemplateSystemUnitary();
                a.name = s1.name;
                a.availschedname = s1.availschedname;
                a.controlzone = s1.controlzone;
                // The cooling flow becomes the unitary maximum flow, and heatingsupplyairflowrate
                // is ignored even when it is larger. Example: cooling 1.8 and heating 2.2 give
                // supplyfanmaxflowrate 1.8.
                a.supplyfanmaxflowrate = s1.coolingsupplyairflowrate;
                a.supplyfanopmodeschedulename = s1.supplyfanopschedule;
                a.supplyfanplacement = s1.supplyfanplacement;
                a.supplyfantotalefficiency = s1.supplyfantotaleff;
                a.supplyfandeltapressure = s1.supplyfandeltapressure;
                a.supplyfanmotorefficiency = s1.supplyfanmotoreff;
                a.supplyfanmotorinairstreamfraction = s1.supplyfanmotorinairstream;
                a.coolingcoiltype = s1.coolingcoiltype;
                a.coolingcoilschedule = s1.coolingcoilschedule;
                a.coolingcoilcap = s1.coolingcoilcap;
                a.coolingcoilshr = s1.coolingcoilshr;
                a.coolingcoilcop = s1.coolingcoilcop;
                // Supplemental heat maps back to the unitary heating coil, with its gas efficiency
                // and parasitic load under their unitary names.
                a.heatingcoiltype = s1.suppheatingcoiltype;
                a.heatingcoilschedule = s1.suppheatingcoilschedule;
                a.heatingcoilcap = s1.suppheatingcoilcap;
                a.gasheatingcoileff = s1.suppgaseff;
                a.gasheatingparasiticelectricload = s1.suppgasparasiticload;
                a.maxoaflowrate = s1.maxoaflowrate;
                a.minoaflowrate = s1.minoaflowrate;
                a.minoaschedule = s1.minoaschedule;
                a.economizertype = s1.economizertype;
                a.economizerlockout = s1.economizerlockout;
                // Max dry-bulb, max enthalpy and min dry-bulb become the unitary upper
                // temperature, upper enthalpy and lower temperature limits.
                a.economizeruppertemplimit = s1.economizermaxlimitdrybulb;
                a.economizerupperenthalpylimit = s1.economizermaxlimitenthalpy;
                a.economizerlowertemplimit = s1.economizerminlimitdrybulb;
                a.supplyplenumname = s1.supplyplenumname;
                a.returnplenumname = s1.returnplenumname;
                a.nightcyclecontrol = s1.nightcyclecontrol;
                a.nightcyclecontrolzone = s1.nightcyclecontrolzone;
                a.heatrecoverytype = s1.heatrecoverytype;
                a.sensibleheatrecovereff = s1.sensibleheatrecovereff;
                a.latentheatrecoveryeff = s1.latentheatrecoveryeff;
                a.humidifiertype = s1.humidifiertype;
                a.humidifierschedule = s1.humidifierschedule;
                a.humidifiercapacity = s1.humidifiercapacity;
                a.humidifierratedpower = s1.humidifierratedpower;
                a.humidifercontrolzone = s1.humidifercontrolzone;
                a.humidifersetpoint = s1.humidifersetpoint;
                a.compressortype = s1.compressortype;
                a.minplr = s1.minplr;
                a.plfcurve1 = s1.plfcurve1;
                a.plfcurve2 = s1.plfcurve2;
                a.elecenthalpycurve = s1.elecenthalpycurve;
                return a;
            }

            /// <summary>
            /// Builds a packaged VAV system from a heat pump, with the availability fallback on
            /// supplyfanopschedule. Unlike the unitary source, the heat pump supplies an economizer
            /// dewpoint limit, and it is carried because both types expose
            /// economizermaxlimitdewpoint.
            /// </summary>
            private EnergyPlusLibrary.EPTemplateSystemPackagedVAV equatepackvavhp(EPTemplateSystemUnitaryHeatPumpAirToAir s1)
            {
                EPTemplateSystemPackagedVAV a = new EPTemplateSystemPackagedVAV();
                a.name = s1.name;
                a.availschedname = s1.availschedname;
                // Example: availschedname "" with supplyfanopschedule "FanOp" gives availschedname
                // "FanOp". A non-empty name is kept, and the fan schedule is then not used at all.
                if (s1.availschedname == "")
                {
                    a.availschedname = s1.supplyfanopschedule;
                }
                // Only the cooling flow sizes the packaged VAV fan. The heat pump's own heating
                // coil data is not used; its supplemental coil becomes the packaged VAV heating
                // coil.
                a.supplyfanmaxflow = s1.coolingsupplyairflowrate;
                a.supplyfanplacement = s1.supplyfanplacement;
                a.supplyfantotaleff = s1.supplyfantotaleff;
                a.supplyfandeltapressure = s1.supplyfandeltapressure;
                a.supplyfanmotoreff = s1.supplyfanmotoreff;
                a.supplyfanmotorinairstream = s1.supplyfanmotorinairstream;
                a.coolingcoiltype = s1.coolingcoiltype;
                a.coolingcoilschedule = s1.coolingcoilschedule;
                a.coolingcoilcap = s1.coolingcoilcap;
                a.coolingcoilshr = s1.coolingcoilshr;
                a.coolingcoilcop = s1.coolingcoilcop;
                a.heatingcoiltype = s1.suppheatingcoiltype;
                a.heatingcoilschedule = s1.suppheatingcoilschedule;
                a.heatingcoilcap = s1.suppheatingcoilcap;
                a.gasheatingcoileff = s1.suppgaseff;
                a.gasheatingparasiticload = s1.suppgasparasiticload;
                a.maxoaflowrate = s1.maxoaflowrate;
                a.minoaflowrate = s1.minoaflowrate;
                a.minoaschedule = s1.minoaschedule;
                a.economizertype = s1.economizertype;
                a.economizerlockout = s1.economizerlockout;
                a.economizermaxlimitdrybulb = s1.economizermaxlimitdrybulb;
                a.economizermaxlimitenthalpy = s1.economizermaxlimitenthalpy;
                a.economizermaxlimitdewpoint = s1.economizermaxlimitdewpoint;
                a.economizerminlimitdrybulb = s1.economizerminlimitdrybulb;
                a.supplyplenumname = s1.supplyplenumname;
                a.returnplenumname = s1.returnplenumname;
                a.nightcyclecontrol = s1.nightcyclecontrol;
                a.nightcyclecontrolzone = s1.nightcyclecontrolzone;
                a.heatrecoverytype = s1.heatrecoverytype;
                a.sensibleheatrecoveryeff = s1.sensibleheatrecovereff;
                a.latentheatrecoveryeff = s1.latentheatrecoveryeff;
                a.humidifiertype = s1.humidifiertype;
                a.humidifierschedule = s1.humidifierschedule;
                a.humidifierratedcap = s1.humidifiercapacity;
                a.humidifierratedelecpower = s1.humidifierratedpower;
                a.humidifiercontrolzone = s1.humidifercontrolzone;
                a.humidifiersetpoint = s1.humidifersetpoint;
                a.minplr = s1.minplr;
                a.plfcurve1 = s1.plfcurve1;
                a.plfcurve2 = s1.plfcurve2;
                a.compressortype = s1.compressortype;
                a.elecenthalpycurve = s1.elecenthalpycurve;
                return a;
            }

            /// <summary>
            /// Builds a VAV system from a heat pump with the same availability fallback. As with
            /// the unitary-to-VAV conversion, coil capacities, COP, SHR and compressor data are not
            /// assigned. The dewpoint limit is not read either, leaving three economizer limits.
            /// </summary>
            private EnergyPlusLibrary.EPTemplateSystemVAV equatevavhp(EPTemplateSystemUnitaryHeatPumpAirToAir s1)
            {
                EPTemplateSystemVAV a = new EPTemplateSystemVAV();
                a.name = s1.name;
                a.availschedname = s1.availschedname;
                if (s1.availschedname == "")
                {
                    a.availschedname = s1.supplyfanopschedule;
                }
                a.supplyfanmaxflow = s1.coolingsupplyairflowrate;
                a.supplyfantotaleff = s1.supplyfantotaleff;
                a.supplyfandeltapressure = s1.supplyfandeltapressure;
                a.supplyfanmotoreff = s1.supplyfanmotoreff;
                a.supplyfanmotorinairstream = s1.supplyfanmotorinairstream;
                a.coolingcoiltype = s1.coolingcoiltype;
                a.coolingcoilschedule = s1.coolingcoilschedule;
                a.heatingcoiltype = s1.suppheatingcoiltype;
                a.heatingcoilschedule = s1.suppheatingcoilschedule;
                a.gasheatingcoileff = s1.suppgaseff;
                a.gasheatingparasiticload = s1.suppgasparasiticload;
                a.maxoaflowrate = s1.maxoaflowrate;
                a.minoaflowrate = s1.minoaflowrate;
                a.minoaschedule = s1.minoaschedule;
                a.economizertype = s1.economizertype;
                a.economizerlockout = s1.economizerlockout;
                // Heat pump max dry-bulb, min dry-bulb and max enthalpy map to the VAV upper
                // temperature, lower temperature and upper enthalpy limits. Assignment order has
                // no effect, since each line sets a distinct field; fan placement further down
                // likewise sits apart from the other fan fields without consequence.
                a.economizeruppertemplimit = s1.economizermaxlimitdrybulb;
                a.economizerlowertemplimit = s1.economizerminlimitdrybulb;
                a.economizerupperenthalpylimit = s1.economizermaxlimitenthalpy;
                a.supplyplenumname = s1.supplyplenumname;
                a.returnplenumname = s1.returnplenumname;
                a.supplyfanplacement = s1.supplyfanplacement;
                a.nightcyclecontrol = s1.nightcyclecontrol;
                a.nightcyclecontrolzone = s1.nightcyclecontrolzone;
                a.heatrecoverytype = s1.heatrecoverytype;
                a.sensibleheatrecoveryeff = s1.sensibleheatrecovereff;
                a.latentheatrecoveryeff = s1.latentheatrecoveryeff;
                a.humidifiertype = s1.humidifiertype;
                a.humidifierschedule = s1.humidifierschedule;
                a.humidifierratedcap = s1.humidifiercapacity;
                a.humidifierratedelecpower = s1.humidifierratedpower;
                a.humidifiercontrolzone = s1.humidifercontrolzone;
                a.humidifiersetpoint = s1.humidifersetpoint;
                a.elecenthalpycurve = s1.elecenthalpycurve;
                return a;
            }

            /// <summary>
            /// Builds a unitary system from a packaged VAV system, with the availability handling
            /// running the other way from the forward conversions. A non-empty packaged VAV
            /// availability name becomes the unitary fan operating mode schedule, and the unitary
            /// availability name keeps its default; only an empty source name is written to
            /// availschedname. Capacity, SHR, COP, compressor and part-load data are carried.
            /// Minimum flow, setpoint schedules, minimum outdoor air control type, part-load power
            /// coefficients and the dewpoint limit are not.
            /// </summary>
            private EnergyPlusLibrary.EPTemplateSystemUnitary equateunitarypackvav(EPTemplateSystemPackagedVAV s1)
            {
                EPTemplateSystemUnitary a = new EPTemplateSystemUnitary();
                a.name = s1.name;
                // Example: availschedname "SchedA" sets supplyfanopmodeschedulename to "SchedA".
                // availschedname "" sets availschedname to "" and leaves the fan operating mode
                // schedule at its default. A null name takes the first branch, because null != ""
                // is true.
                if (s1.availschedname != "")
                {
                    a.supplyfanopmodeschedulename = s1.availschedname;
                }
                else
                {
                    a.availschedname = s1.availschedname;
                }
                a.supplyfanmaxflowrate = s1.supplyfanmaxflow;
                a.supplyfanplacement = s1.supplyfanplacement;
                a.supplyfantotalefficiency = s1.supplyfantotaleff;
                a.supplyfandeltapressure = s1.supplyfandeltapressure;
                a.supplyfanmotorefficiency = s1.supplyfanmotoreff;
                a.supplyfanmotorinairstreamfraction = s1.supplyfanmotorinairstream;
                a.coolingcoiltype = s1.coolingcoiltype;
                a.coolingcoilschedule = s1.coolingcoilschedule;
                a.coolingcoilcap = s1.coolingcoilcap;
                a.coolingcoilshr = s1.coolingcoilshr;
                a.coolingcoilcop = s1.coolingcoilcop;
                a.heatingcoiltype = s1.heatingcoiltype;
                a.heatingcoilschedule = s1.heatingcoilschedule;
                a.heatingcoilcap = s1.heatingcoilcap;
                a.gasheatingcoileff = s1.gasheatingcoileff;
                // The packaged VAV gasheatingparasiticload becomes the longer unitary
                // gasheatingparasiticelectricload.
                a.gasheatingparasiticelectricload = s1.gasheatingparasiticload;
                a.maxoaflowrate = s1.maxoaflowrate;
                a.minoaflowrate = s1.minoaflowrate;
                a.minoaschedule = s1.minoaschedule;
                a.economizertype = s1.economizertype;
                a.economizerlockout = s1.economizerlockout;
                a.economizeruppertemplimit = s1.economizermaxlimitdrybulb;
                a.economizerupperenthalpylimit = s1.economizermaxlimitenthalpy;
                a.economizerlowertemplimit = s1.economizerminlimitdrybulb;
                a.supplyplenumname = s1.supplyplenumname;
                a.returnplenumname = s1.returnplenumname;
                a.nightcyclecontrol = s1.nightcyclecontrol;
                a.nightcyclecontrolzone = s1.nightcyclecontrolzone;
                a.heatrecoverytype = s1.heatrecoverytype;
                a.sensibleheatrecovereff = s1.sensibleheatrecoveryeff;
                a.latentheatrecoveryeff = s1.latentheatrecoveryeff;
                a.humidifiertype = s1.humidifiertype;
                a.dehumidificationicontroltype = s1.dehumidificationcontroltype;
                a.dehumidificationcontrolzone = s1.dehumidificationcontrolzone;
                a.dehumidificationsetpoint = s1.dehumidificationsetpoint;
                a.humidifierschedule = s1.humidifierschedule;
                // Rated capacity and rated electric power go back to the unitary
                // humidifiercapacity and humidifierratedpower; the control zone and setpoint
                // return to the humidifer* spelling.
                a.humidifiercapacity = s1.humidifierratedcap;
                a.humidifierratedpower = s1.humidifierratedelecpower;
                a.humidifercontrolzone = s1.humidifiercontrolzone;
                a.humidifersetpoint = s1.humidifiersetpoint;
                a.compressortype = s1.compressortype;
                a.minplr = s1.minplr;
                a.plfcurve1 = s1.plfcurve1;
                a.plfcurve2 = s1.plfcurve2;
                a.elecenthalpycurve = s1.elecenthalpycurve;
                return a;
            }

            /// <summary>
            /// Builds a heat pump from a packaged VAV system using the same availability split as
            /// equateunitarypackvav, with supplyfanopschedule as the receiving field. The packaged
            /// VAV heating coil becomes the supplemental heating coil, and the maximum fan flow
            /// becomes the cooling supply air flow.
            /// </summary>
            private EnergyPlusLibrary.EPTemplateSystemUnitaryHeatPumpAirToAir equatehppackvav(EPTemplateSystemPackagedVAV s1)
            {
                EPTemplateSystemUnitaryHeatPumpAirToAir a = new EPTemplateSystemUnitaryHeatPumpAirToAir();
                a.name = s1.name;
                // A non-empty availability name goes to supplyfanopschedule and an empty one is
                // written to availschedname, so exactly one of the two fields is assigned per
                // call.
                if (s1.availschedname != "")
                {
                    a.supplyfanopschedule = s1.availschedname;

                }
                else
                {
                    a.availschedname = s1.availschedname;

                }
                // Heating and no-load supply air flow rates and all hp* heating coil and defrost
                // fields are not assigned and keep their constructor values.
                a.coolingsupplyairflowrate = s1.supplyfanmaxflow;
                a.supplyfanplacement = s1.supplyfanplacement;
                a.supplyfantotaleff = s1.supplyfantotaleff;
                a.supplyfandeltapressure = s1.supplyfandeltapressure;
                a.supplyfanmotoreff = s1.supplyfanmotoreff;
                a.supplyfanmotorinairstream = s1.supplyfanmotorinairstream;
                a.coolingcoiltype = s1.coolingcoiltype;
                a.coolingcoilschedule = s1.coolingcoilschedule;
                a.coolingcoilcap = s1.coolingcoilcap;
                a.coolingcoilshr = s1.coolingcoilshr;
                a.coolingcoilcop = s1.coolingcoilcop;
                a.suppheatingcoiltype = s1.heatingcoiltype;
                a.suppheatingcoilschedule = s1.heatingcoilschedule;
                a.suppheatingcoilcap = s1.heatingcoilcap;
                a.suppgaseff = s1.gasheatingcoileff;
                a.suppgasparasiticload = s1.gasheatingparasiticload;
                a.maxoaflowrate = s1.maxoaflowrate;
                a.minoaflowrate = s1.minoaflowrate;
                a.minoaschedule = s1.minoaschedule;
                a.economizertype = s1.economizertype;
                a.economizerlockout = s1.economizerlockout;
                // The dewpoint limit is carried in this direction because both types expose
                // economizermaxlimitdewpoint.
                a.economizermaxlimitdrybulb = s1.economizermaxlimitdrybulb;
                a.economizermaxlimitenthalpy = s1.economizermaxlimitenthalpy;
                a.economizermaxlimitdewpoint = s1.economizermaxlimitdewpoint;
                a.economizerminlimitdrybulb = s1.economizerminlimitdrybulb;
                a.supplyplenumname = s1.supplyplenumname;
                a.returnplenumname = s1.returnplenumname;
                a.nightcyclecontrol = s1.nightcyclecontrol;
                a.nightcyclecontrolzone = s1.nightcyclecontrolzone;
                a.heatrecoverytype = s1.heatrecoverytype;
                a.sensibleheatrecovereff = s1.sensibleheatrecoveryeff;
                a.latentheatrecoveryeff = s1.latentheatrecoveryeff;
                a.humidifiertype = s1.humidifiertype;
                a.humidifierschedule = s1.humidifierschedule;
                a.humidifiercapacity = s1.humidifierratedcap;
                a.humidifierratedpower = s1.humidifierratedelecpower;
                a.humidifercontrolzone = s1.humidifiercontrolzone;
                a.humidifersetpoint = s1.humidifiersetpoint;
                a.compressortype = s1.compressortype;
                a.minplr = s1.minplr;
                a.plfcurve1 = s1.plfcurve1;
                a.plfcurve2 = s1.plfcurve2;
                a.elecenthalpycurve = s1.elecenthalpycurve;
                return a;
            }

            /// <summary>
            /// Converts a packaged VAV system to a VAV system. The two share fan minimum flow,
            /// setpoint schedules, design setpoints, reset types, minimum outdoor air control type
            /// and part-load power coefficients, so most fields copy under the same name and only
            /// the economizer limits are renamed. Cooling capacity, SHR, COP, heating capacity,
            /// compressor data and the dewpoint limit are not carried. The preheat fields and fan
            /// coefficients stay at their defaults, and there is no availability fallback.
            /// </summary>
            private EnergyPlusLibrary.EPTemplateSystemVAV equatevavpackvav(EPTemplateSystemPackagedVAV s1)
            {
                EPTemplateSystemVAV a = new EPTemplateSystemVAV();
                a.name = s1.name;
                // Availability copies directly, empty or not, since both sides keep it in
                // availschedname.
                a.availschedname = s1.availschedname;
                a.supplyfanmaxflow = s1.supplyfanmaxflow;
                a.supplyfanminflow = s1.supplyfanminflow;
                a.supplyfanplacement = s1.supplyfanplacement;
                a.supplyfantotaleff = s1.supplyfantotaleff;
                a.supplyfandeltapressure = s1.supplyfandeltapressure;
                a.supplyfanmotoreff = s1.supplyfanmotoreff;
                a.supplyfanmotorinairstream = s1.supplyfanmotorinairstream;
                a.coolingcoiltype = s1.coolingcoiltype;
                a.coolingcoilschedule = s1.coolingcoilschedule;
                // coolingcoilsetpointshcedule is spelled this way on both types, so it matches
                // name for name.
                a.coolingcoilsetpointshcedule = s1.coolingcoilsetpointshcedule;
                a.coolingcoildesignsetpoint = s1.coolingcoildesignsetpoint;
                a.heatingcoiltype = s1.heatingcoiltype;
                a.heatingcoilschedule = s1.heatingcoilschedule;
                a.heatingcoilsetpointschedule = s1.heatingcoilsetpointschedule;
                a.heatingcoildesignsetpoint = s1.heatingcoildesignsetpoint;
                a.gasheatingcoileff = s1.gasheatingcoileff;
                a.gasheatingparasiticload = s1.gasheatingparasiticload;
                a.maxoaflowrate = s1.maxoaflowrate;
                a.minoaflowrate = s1.minoaflowrate;
                a.minoacontroltype = s1.minoacontroltype;
                a.minoaschedule = s1.minoaschedule;
                a.economizertype = s1.economizertype;
                a.economizerlockout = s1.economizerlockout;
                // Packaged VAV max dry-bulb, max enthalpy and min dry-bulb become the VAV upper
                // temperature, upper enthalpy and lower temperature limits.
                a.economizeruppertemplimit = s1.economizermaxlimitdrybulb;
                a.economizerupperenthalpylimit = s1.economizermaxlimitenthalpy;
                a.economizerlowertemplimit = s1.economizerminlimitdrybulb;
                a.supplyplenumname = s1.supplyplenumname;
                a.returnplenumname = s1.returnplenumname;
                // supplyfanpartloadpowercoeffs is carried as it stands here. The template
                // conversions that start from packaged DX or DX heat pump templates overwrite it
                // with 3 after conversion instead.
                a.supplyfanpartloadpowercoeffs = s1.supplyfanpartloadpowercoeffs;
                a.nightcyclecontrol = s1.nightcyclecontrol;
                a.nightcyclecontrolzone = s1.nightcyclecontrolzone;
                a.heatrecoverytype = s1.heatrecoverytype;
                a.sensibleheatrecoveryeff = s1.sensibleheatrecoveryeff;
                a.latentheatrecoveryeff = s1.latentheatrecoveryeff;
                a.coolingcoilsetpointresettype = s1.coolingcoilsetpointresettype;
                a.heatingcoilsetpointresettype = s1.heatingcoilsetpointresettype;
                a.dehumidificationcontroltype = s1.dehumidificationcontroltype;
                a.dehumidificationcontrolzone = s1.dehumidificationcontrolzone;
                a.dehumidificationsetpoint = s1.dehumidificationsetpoint;
                a.humidifiertype = s1.humidifiertype;
                a.humidifierschedule = s1.humidifierschedule;
                a.humidifierratedcap = s1.humidifierratedcap;
                a.humidifierratedelecpower = s1.humidifierratedelecpower;
                a.humidifiercontrolzone = s1.humidifiercontrolzone;
                a.humidifiersetpoint = s1.humidifiersetpoint;
                a.elecenthalpycurve = s1.elecenthalpycurve;
                a.supplyfanpartloadpowercoeffs = s1.supplyfanpartloadpowercoeffs;
                return a;
            }

            /// <summary>
            /// Builds a unitary system from a VAV system with the reverse availability split: a
            /// non-empty VAV availability name goes to the unitary fan operating mode schedule, and
            /// an empty one to availschedname. No coil capacity is read, so the unitary capacities,
            /// SHR, COP, compressor type, minimum part-load ratio and part-load curves keep their
            /// defaults. The VAV minimum flow, preheat, setpoint and fan coefficient fields are
            /// dropped.
            /// </summary>
            private EnergyPlusLibrary.EPTemplateSystemUnitary equateunitaryvav(EPTemplateSystemVAV s1)
            {
                EPTemplateSystemUnitary a = new EPTemplateSystemUnitary();
                a.name = s1.name;
                if (s1.availschedname != "")
                {
                    a.supplyfanopmodeschedulename = s1.availschedname;
                }
                else
                {
                    a.availschedname = s1.availschedname;
                }
                a.supplyfanmaxflowrate = s1.supplyfanmaxflow;
                a.supplyfanplacement = s1.supplyfanplacement;
                a.supplyfantotalefficiency = s1.supplyfantotaleff;
                a.supplyfandeltapressure = s1.supplyfandeltapressure;
                a.supplyfanmotorefficiency = s1.supplyfanmotoreff;
                a.supplyfanmotorinairstreamfraction = s1.supplyfanmotorinairstream;
                a.coolingcoiltype = s1.coolingcoiltype;
                a.coolingcoilschedule = s1.coolingcoilschedule;
                a.heatingcoiltype = s1.heatingcoiltype;
                a.heatingcoilschedule = s1.heatingcoilschedule;
                a.gasheatingcoileff = s1.gasheatingcoileff;
                a.gasheatingparasiticelectricload = s1.gasheatingparasiticload;
                a.maxoaflowrate = s1.maxoaflowrate;
                a.minoaflowrate = s1.minoaflowrate;
                a.minoaschedule = s1.minoaschedule;
                a.economizertype = s1.economizertype;
                a.economizerlockout = s1.economizerlockout;
                // Economizer limits share names on both types and copy across unchanged.
                a.economizeruppertemplimit = s1.economizeruppertemplimit;
                a.economizerupperenthalpylimit = s1.economizerupperenthalpylimit;
                a.economizerlowertemplimit = s1.economizerlowertemplimit;
                a.supplyplenumname = s1.supplyplenumname;
                a.returnplenumname = s1.returnplenumname;
                a.nightcyclecontrol = s1.nightcyclecontrol;
                a.nightcyclecontrolzone = s1.nightcyclecontrolzone;
                a.heatrecoverytype = s1.heatrecoverytype;
                a.sensibleheatrecovereff = s1.sensibleheatrecoveryeff;
                a.latentheatrecoveryeff = s1.latentheatrecoveryeff;
                a.humidifiertype = s1.humidifiertype;
                a.dehumidificationicontroltype = s1.dehumidificationcontroltype;
                a.dehumidificationcontrolzone = s1.dehumidificationcontrolzone;
                a.dehumidificationsetpoint = s1.dehumidificationsetpoint;
                a.humidifierschedule = s1.humidifierschedule;
                a.humidifiercapacity = s1.humidifierratedcap;
                a.humidifierratedpower = s1.humidifierratedelecpower;
                a.humidifercontrolzone = s1.humidifiercontrolzone;
                a.humidifersetpoint = s1.humidifiersetpoint;
                a.elecenthalpycurve = s1.elecenthalpycurve;
                return a;
            }

            /// <summary>
            /// Builds a heat pump from a VAV system. The availability split writes to
            /// supplyfanopschedule, the maximum fan flow becomes the cooling supply air flow, and
            /// the VAV heating coil becomes the supplemental heating coil. No capacity, COP or
            /// compressor field is read, and the hp* heating coil and defrost fields stay at their
            /// defaults.
            /// </summary>
            private EnergyPlusLibrary.EPTemplateSystemUnitaryHeatPumpAirToAir equatehpvav(EPTemplateSystemVAV s1)
            {
                EPTemplateSystemUnitaryHeatPumpAirToAir a = new EPTemplateSystemUnitaryHeatPumpAirToAir();
                a.name = s1.name;
                // Example: "SchedA" lands in supplyfanopschedule and leaves availschedname at its
                // default, while "" lands in availschedname.
                if (s1.availschedname != "")
                {
                    a.supplyfanopschedule = s1.availschedname;
                }
                else
                {
                    a.availschedname = s1.availschedname;
                }
                a.coolingsupplyairflowrate = s1.supplyfanmaxflow;
                a.supplyfantotaleff = s1.supplyfantotaleff;
                a.supplyfandeltapressure = s1.supplyfandeltapressure;
                a.supplyfanmotoreff = s1.supplyfanmotoreff;
                a.supplyfanmotorinairstream = s1.supplyfanmotorinairstream;
                a.coolingcoiltype = s1.coolingcoiltype;
                a.coolingcoilschedule = s1.coolingcoilschedule;
                a.suppheatingcoiltype = s1.heatingcoiltype;
                a.suppheatingcoilschedule = s1.heatingcoilschedule;
                a.suppgaseff = s1.gasheatingcoileff;
                a.suppgasparasiticload = s1.gasheatingparasiticload;
                a.maxoaflowrate = s1.maxoaflowrate;
                a.minoaflowrate = s1.minoaflowrate;
                a.minoaschedule = s1.minoaschedule;
                a.economizertype = s1.economizertype;
                a.economizerlockout = s1.economizerlockout;
                // VAV upper and lower temperature and upper enthalpy limits become max dry-bulb,
                // min dry-bulb and max enthalpy; the heat pump dewpoint limit is not set.
                a.economizermaxlimitdrybulb = s1.economizeruppertemplimit;
                a.economizerminlimitdrybulb = s1.economizerlowertemplimit;
                a.economizermaxlimitenthalpy = s1.economizerupperenthalpylimit;
                a.supplyplenumname = s1.supplyplenumname;
                a.returnplenumname = s1.returnplenumname;
                a.supplyfanplacement = s1.supplyfanplacement;
                a.nightcyclecontrol = s1.nightcyclecontrol;
                a.nightcyclecontrolzone = s1.nightcyclecontrolzone;
                a.heatrecoverytype = s1.heatrecoverytype;
                a.sensibleheatrecovereff = s1.sensibleheatrecoveryeff;
                a.latentheatrecoveryeff = s1.latentheatrecoveryeff;
                a.humidifiertype = s1.humidifiertype;
                a.humidifierschedule = s1.humidifierschedule;
                a.humidifiercapacity = s1.humidifierratedcap;
                a.humidifierratedpower = s1.humidifierratedelecpower;
                a.humidifercontrolzone = s1.humidifiercontrolzone;
                a.humidifersetpoint = s1.humidifiersetpoint;
                a.elecenthalpycurve = s1.elecenthalpycurve;
                return a;
            }

            /// <summary>
            /// Inverse of equatevavpackvav: copies the shared VAV fields into a new packaged VAV
            /// system under the same names, renaming only the economizer limits. The packaged VAV
            /// coil capacities, SHR, COP, compressor data and dewpoint limit are not assigned, and
            /// the VAV preheat fields and fan coefficients are not read.
            /// </summary>
            private EnergyPlusLibrary.EPTemplateSystemPackagedVAV equatepackvavvav(EPTemplateSystemVAV s1)
            {
                EPTemplateSystemPackagedVAV a = new EPTemplateSystemPackagedVAV();
                a.name = s1.name;
                a.availschedname = s1.availschedname;
                a.supplyfanmaxflow = s1.supplyfanmaxflow;
                a.supplyfanminflow = s1.supplyfanminflow;
                a.supplyfanplacement = s1.supplyfanplacement;
                a.supplyfantotaleff = s1.supplyfantotaleff;
                a.supplyfandeltapressure = s1.supplyfandeltapressure;
                a.supplyfanmotoreff = s1.supplyfanmotoreff;
                a.supplyfanmotorinairstream = s1.supplyfanmotorinairstream;
                a.coolingcoiltype = s1.coolingcoiltype;
                a.coolingcoilschedule = s1.coolingcoilschedule;
                a.coolingcoilsetpointshcedule = s1.coolingcoilsetpointshcedule;
                a.coolingcoildesignsetpoint = s1.coolingcoildesignsetpoint;
                a.heatingcoiltype = s1.heatingcoiltype;
                a.heatingcoilschedule = s1.heatingcoilschedule;
                a.heatingcoilsetpointschedule = s1.heatingcoilsetpointschedule;
                a.heatingcoildesignsetpoint = s1.heatingcoildesignsetpoint;
                a.gasheatingcoileff = s1.gasheatingcoileff;
                a.gasheatingparasiticload = s1.gasheatingparasiticload;
                a.maxoaflowrate = s1.maxoaflowrate;
                a.minoaflowrate = s1.minoaflowrate;
                a.minoacontroltype = s1.minoacontroltype;
                a.minoaschedule = s1.minoaschedule;
                a.economizertype = s1.economizertype;
                a.economizerlockout = s1.economizerlockout;
                // VAV upper temperature, upper enthalpy and lower temperature limits become max
                // dry-bulb, max enthalpy and min dry-bulb.
                a.economizermaxlimitdrybulb = s1.economizeruppertemplimit;
                a.economizermaxlimitenthalpy = s1.economizerupperenthalpylimit;
                a.economizerminlimitdrybulb = s1.economizerlowertemplimit;
                a.supplyplenumname = s1.supplyplenumname;
                a.returnplenumname = s1.returnplenumname;
                a.supplyfanpartloadpowercoeffs = s1.supplyfanpartloadpowercoeffs;
                a.nightcyclecontrol = s1.nightcyclecontrol;
                a.nightcyclecontrolzone = s1.nightcyclecontrolzone;
                a.heatrecoverytype = s1.heatrecoverytype;
                a.sensibleheatrecoveryeff = s1.sensibleheatrecoveryeff;
                a.latentheatrecoveryeff = s1.latentheatrecoveryeff;
                a.coolingcoilsetpointresettype = s1.coolingcoilsetpointresettype;
                a.heatingcoilsetpointresettype = s1.heatingcoilsetpointresettype;
                a.dehumidificationcontroltype = s1.dehumidificationcontroltype;
                a.dehumidificationcontrolzone = s1.dehumidificationcontrolzone;
                a.dehumidificationsetpoint = s1.dehumidificationsetpoint;
                a.humidifiertype = s1.humidifiertype;
                a.humidifierschedule = s1.humidifierschedule;
                a.humidifierratedcap = s1.humidifierratedcap;
                a.humidifierratedelecpower = s1.humidifierratedelecpower;
                a.humidifiercontrolzone = s1.humidifiercontrolzone;
                a.humidifiersetpoint = s1.humidifiersetpoint;
                a.elecenthalpycurve = s1.elecenthalpycurve;
                a.supplyfanpartloadpowercoeffs = s1.supplyfanpartloadpowercoeffs;
                return a;
            }
        }

        /// <summary>
        /// Converts a DX heat pump template into a packaged DX template. nattachedzones is set
        /// first because the zone loop takes its bound from the target's count. Each zone name and
        /// unitary zone record is copied with equatezoneunitary, which accepts the heat pump's zone
        /// records directly. The target's attachedzonenames and zoneunitary must already hold at
        /// least nattachedzones slots, because the loop writes by index and never grows them.
        /// </summary>
        public EnergyPlusLibrary.TemplateDXpackaged equatedxpackagedwithheatpumppackaged(EnergyPlusLibrary.TemplateDXheatpump hp1)
        {
            EnergyPlusLibrary.TemplateDXpackaged p1 = new TemplateDXpackaged();
            p1.nattachedzones = hp1.nattachedzones;
            p1.templatethermostat = this.equatethermostat(hp1.templatethermostat);
            p1.systemname = hp1.systemname;
            // Example: nattachedzones 3 copies indices 0, 1 and 2. A count of 0 skips the loop and
            // leaves both target collections as constructed.
            for (int i = 0; i < p1.nattachedzones; i++)
            {
                p1.attachedzonenames[i] = hp1.attachedzonenames[i];
                p1.zoneunitary[i] = equatezoneunitary(hp1.zoneunitary[i]);
            }
            // The system record goes through the library's equatesystemleveltemplates, not the
            // nested equatesystemleveltemplates2, with selector 0. GetData is read after SetData
            // and its result becomes the unitary system.
            EnergyPlusLibrary.equatesystemleveltemplates equateir = new equatesystemleveltemplates();
            equateir.SetData(0, hp1.heatpumpunitary);
            p1.systemunitary = equateir.GetData();

            return p1;
        }

        /// <summary>
        /// Converts a DX VAV template to packaged DX. Zone records are translated one at a time
        /// through a single equatezoneleveltemplates instance using selector 0 and GetData. The
        /// packaged VAV system then goes through equatesystemleveltemplates with selector 0. The
        /// source's boilers, hot water loop, hotwater flag and pump powers are not assigned to the
        /// result.
        /// </summary>
        public EnergyPlusLibrary.TemplateDXpackaged equatedxpackagedwithdxvav(EnergyPlusLibrary.TemplateDXVAV dv1)
        {
            EnergyPlusLibrary.TemplateDXpackaged p1 = new TemplateDXpackaged();
   
            p1.nattachedzones = dv1.nattachedzones;
            equatezoneleveltemplates zoneequate = new equatezoneleveltemplates();
            equatesystemleveltemplates syseqt = new equatesystemleveltemplates();
            p1.systemname = dv1.systemname;
            p1.templatethermostat = this.equatethermostat(dv1.templatethermostat);
                
            for (int i = 0; i < p1.nattachedzones; i++)
            {
                p1.attachedzonenames[i] = dv1.attachedzonenames[i];
                // The same converter instance is reused for every zone, so each GetData is read
                // straight after its own SetData, before the next zone is set.
                zoneequate.SetData(0, dv1.zonevav[i]);
                p1.zoneunitary[i] = zoneequate.GetData();
            }

            syseqt.SetData(0, dv1.systemvav);
            p1.systemunitary = syseqt.GetData();

            return p1;
        } //end function equatedxpackagedwithdxvav

        /// <summary>
        /// Same flow as equatedxpackagedwithdxvav for a fan-powered DX VAV source. Fan-powered zone
        /// records go to the zone converter with selector 0 and the packaged VAV system to the
        /// system converter with selector 0; boilers and hot water settings are not carried.
        /// </summary>
        public EnergyPlusLibrary.TemplateDXpackaged equatedxpackagedwithfanpowereddxvav(EnergyPlusLibrary.TemplateDXFanpoweredVAV dv1)
        {

            EnergyPlusLibrary.TemplateDXpackaged p1 = new TemplateDXpackaged();

            p1.nattachedzones = dv1.nattachedzones;
            equatezoneleveltemplates zoneequate = new equatezoneleveltemplates();
            equatesystemleveltemplates syseqt = new equatesystemleveltemplates();
            p1.systemname = dv1.systemname;
            p1.templatethermostat = this.equatethermostat(dv1.templatethermostat);

            for (int i = 0; i < p1.nattachedzones; i++)
            {
                p1.attachedzonenames[i] = dv1.attachedzonenames[i];
                zoneequate.SetData(0, dv1.zonevavfanpowered[i]);
                p1.zoneunitary[i] = zoneequate.GetData();
            }

            syseqt.SetData(0, dv1.systemvav);
            // The unitary result is stored, and the new template is returned on the same line.
            p1.systemunitary = syseqt.GetData(); return p1;
        }

        /// <summary>
        /// Converts a water-cooled VAV template to packaged DX. VAV zones go through the zone
        /// converter with selector 0, and the VAV system through the system converter with selector
        /// 0. Chillers, towers, boilers, both water loops, pump powers and the electric chiller
        /// record are not read.
        /// </summary>
        public EnergyPlusLibrary.TemplateDXpackaged equatedxpackagedwithwatercooled(EnergyPlusLibrary.TemplateWatercooledVAV dv1)
        {
            EnergyPlusLibrary.TemplateDXpackaged p1 = new TemplateDXpackaged();

            p1.nattachedzones = dv1.nattachedzones;
            equatezoneleveltemplates zoneequate = new equatezoneleveltemplates();
            equatesystemleveltemplates syseqt = new equatesystemleveltemplates();
            p1.systemname = dv1.systemname;
            p1.templatethermostat = this.equatethermostat(dv1.templatethermostat);

            for (int i = 0; i < p1.nattachedzones; i++)
            {
                p1.attachedzonenames[i] = dv1.attachedzonenames[i];
                zoneequate.SetData(0, dv1.zonevav[i]);
                p1.zoneunitary[i] = zoneequate.GetData();
            }

            syseqt.SetData(0, dv1.systemvav);
            p1.systemunitary = syseqt.GetData(); return p1;
        }

        /// <summary>
        /// Water-cooled fan-powered VAV to packaged DX, following the same steps as the
        /// water-cooled VAV version but feeding zonevavfanpowered records to the zone converter.
        /// </summary>
        public EnergyPlusLibrary.TemplateDXpackaged equatedxpackagedwithfanpoweredwatercooled(EnergyPlusLibrary.TemplateWatercooledFanpoweredVAV dv1)
        {
            EnergyPlusLibrary.TemplateDXpackaged p1 = new TemplateDXpackaged();

            p1.nattachedzones = dv1.nattachedzones;
            equatezoneleveltemplates zoneequate = new equatezoneleveltemplates();
            equatesystemleveltemplates syseqt = new equatesystemleveltemplates();
            p1.systemname = dv1.systemname;
            p1.templatethermostat = this.equatethermostat(dv1.templatethermostat);

            for (int i = 0; i < p1.nattachedzones; i++)
            {
                p1.attachedzonenames[i] = dv1.attachedzonenames[i];
                zoneequate.SetData(0, dv1.zonevavfanpowered[i]);
                p1.zoneunitary[i] = zoneequate.GetData();
            }

            syseqt.SetData(0, dv1.systemvav);
            p1.systemunitary = syseqt.GetData(); return p1;
        }


        /// <summary>
        /// Converts packaged DX to DX heat pump, the reverse of
        /// equatedxpackagedwithheatpumppackaged. Zones copy with equatezoneunitary because both
        /// sides hold unitary zone records. The unitary system goes through
        /// equatesystemleveltemplates with selector 1 and is read back with GetData1.
        /// </summary>
        public EnergyPlusLibrary.TemplateDXheatpump equateheatpumpwithdxpackaged(EnergyPlusLibrary.TemplateDXpackaged p1)
        {
            EnergyPlusLibrary.TemplateDXheatpump hp1 = new TemplateDXheatpump();
            hp1.nattachedzones = p1.nattachedzones;
            hp1.templatethermostat = this.equatethermostat(p1.templatethermostat);
            hp1.systemname = p1.systemname;
            for (int i = 0; i < hp1.nattachedzones; i++)
            {
                hp1.attachedzonenames[i] = p1.attachedzonenames[i];
                hp1.zoneunitary[i] = equatezoneunitary(p1.zoneunitary[i]);
            }
            equatesystemleveltemplates equateihp = new equatesystemleveltemplates();
            // Selector 1 is paired with GetData1, matching the heat pump field the result is
            // stored in.
            equateihp.SetData(1, p1.systemunitary);
            hp1.heatpumpunitary = equateihp.GetData1();

            return hp1;
        }

        /// <summary>
        /// DX VAV to DX heat pump. VAV zones become unitary zone records through zone selector 0.
        /// The packaged VAV system becomes a heat pump through system selector 1 and GetData1.
        /// Boilers and the hot water loop are not carried.
        /// </summary>
        public EnergyPlusLibrary.TemplateDXheatpump equateheatpumpwithdxvav(EnergyPlusLibrary.TemplateDXVAV p1)
        {
            EnergyPlusLibrary.TemplateDXheatpump r1 = new TemplateDXheatpump();

            r1.nattachedzones = p1.nattachedzones;
            equatezoneleveltemplates zoneequate = new equatezoneleveltemplates();
            r1.templatethermostat = this.equatethermostat(p1.templatethermostat);
            r1.systemname = p1.systemname;
            for (int i = 0; i < r1.nattachedzones; i++)
            {
                r1.attachedzonenames[i] = p1.attachedzonenames[i];
                zoneequate.SetData(0, p1.zonevav[i]);
                r1.zoneunitary[i] = zoneequate.GetData();
            }

            equatesystemleveltemplates syseqt = new equatesystemleveltemplates();
            syseqt.SetData(1, p1.systemvav);
            r1.heatpumpunitary = syseqt.GetData1();
 
            return r1;
        }

        /// <summary>
        /// Fan-powered DX VAV to DX heat pump, identical to the DX VAV version except that
        /// zonevavfanpowered records feed the zone converter.
        /// </summary>
        public EnergyPlusLibrary.TemplateDXheatpump equateheatpumpwithfanpowereddxvav(EnergyPlusLibrary.TemplateDXFanpoweredVAV p1)
        {
            EnergyPlusLibrary.TemplateDXheatpump r1 = new TemplateDXheatpump();

            r1.nattachedzones = p1.nattachedzones;
            equatezoneleveltemplates zoneequate = new equatezoneleveltemplates();
            r1.templatethermostat = this.equatethermostat(p1.templatethermostat);
            r1.systemname = p1.systemname;
            for (int i = 0; i < r1.nattachedzones; i++)
            {
                r1.attachedzonenames[i] = p1.attachedzonenames[i];
                zoneequate.SetData(0, p1.zonevavfanpowered[i]);
                r1.zoneunitary[i] = zoneequate.GetData();
            }

            equatesystemleveltemplates syseqt = new equatesystemleveltemplates();
            syseqt.SetData(1, p1.systemvav);
            r1.heatpumpunitary = syseqt.GetData1(); return r1;
        }

        /// <summary>
        /// Water-cooled VAV to DX heat pump. The plant side (boilers, chillers, towers, water
        /// loops, electric chiller) is not read; only the zones, thermostat, system name and the
        /// VAV system are converted, the last through selector 1.
        /// </summary>
        public EnergyPlusLibrary.TemplateDXheatpump equateheatpumpwithwatercooled(EnergyPlusLibrary.TemplateWatercooledVAV p1)
        {
            EnergyPlusLibrary.TemplateDXheatpump r1 = new TemplateDXheatpump();

            r1.nattachedzones = p1.nattachedzones;
            equatezoneleveltemplates zoneequate = new equatezoneleveltemplates();
            r1.templatethermostat = this.equatethermostat(p1.templatethermostat);
            r1.systemname = p1.systemname;
            for (int i = 0; i < r1.nattachedzones; i++)
            {
                r1.attachedzonenames[i] = p1.attachedzonenames[i];
                zoneequate.SetData(0, p1.zonevav[i]);
                r1.zoneunitary[i] = zoneequate.GetData();
            }

            equatesystemleveltemplates syseqt = new equatesystemleveltemplates();
            syseqt.SetData(1, p1.systemvav);
            r1.heatpumpunitary = syseqt.GetData1(); return r1;
        }

        /// <summary>
        /// Second equateheatpumpwithwatercooled overload, which the compiler picks when the
        /// argument is a TemplateWatercooledFanpoweredVAV. It passes fan-powered zone records to
        /// the zone converter and otherwise matches the water-cooled VAV overload.
        /// </summary>
        public EnergyPlusLibrary.TemplateDXheatpump equateheatpumpwithwatercooled(EnergyPlusLibrary.TemplateWatercooledFanpoweredVAV p1)
        {
            EnergyPlusLibrary.TemplateDXheatpump r1 = new TemplateDXheatpump();

            r1.nattachedzones = p1.nattachedzones;
            equatezoneleveltemplates zoneequate = new equatezoneleveltemplates();
            r1.templatethermostat = this.equatethermostat(p1.templatethermostat);
            r1.systemname = p1.systemname;
            for (int i = 0; i < r1.nattachedzones; i++)
            {
                r1.attachedzonenames[i] = p1.attachedzonenames[i];
                zoneequate.SetData(0, p1.zonevavfanpowered[i]);
                r1.zoneunitary[i] = zoneequate.GetData();
            }

            equatesystemleveltemplates syseqt = new equatesystemleveltemplates();
            syseqt.SetData(1, p1.systemvav);
            r1.heatpumpunitary = syseqt.GetData1(); return r1;
        }
 
        /// <summary>
        /// Packaged DX to DX VAV. Zones go through the zone converter with selector 1 and GetData1
        /// into zonevav. The system goes through the nested equatesystemleveltemplates2 with
        /// selector 2, which runs equatepackvavunitary. Two fields of the returned packaged VAV
        /// system are then overwritten; since GetData2 returns the stored field itself, the object
        /// held by equatesys changes too.
        /// </summary>
        public EnergyPlusLibrary.TemplateDXVAV equatedxvavwithdxpackaged(EnergyPlusLibrary.TemplateDXpackaged p1)
        {
            EnergyPlusLibrary.TemplateDXVAV vav1 = new TemplateDXVAV();
            vav1.nattachedzones = p1.nattachedzones;
            vav1.templatethermostat = this.equatethermostat(p1.templatethermostat);
            equatezoneleveltemplates equatezone = new equatezoneleveltemplates();
            equatesystemleveltemplates2 equatesys = new equatesystemleveltemplates2();
            vav1.systemname = p1.systemname;
            // Example: with two zones, indices 0 and 1 each get a name and a converted VAV zone.
            // The bound is vav1.nattachedzones, already copied from p1.
            for (int i = 0; i < vav1.nattachedzones; i++)
            {
                vav1.attachedzonenames[i] = p1.attachedzonenames[i];
                equatezone.SetData(1, p1.zoneunitary[i]);
                vav1.zonevav[i] = equatezone.GetData1();
            }
            
            equatesys.SetData(2, p1.systemunitary);
            vav1.systemvav = equatesys.GetData2();
            // Forced to 3 regardless of the source. equatepackvavunitary does not assign this
            // field, so without this line it would keep the packaged VAV constructor value.
            vav1.systemvav.supplyfanpartloadpowercoeffs = 3;
            // The template's systemname replaces the name equatepackvavunitary copied from the
            // unitary record. The heat pump variant below does not overwrite systemvav.name.
            vav1.systemvav.name = vav1.systemname; 
            return vav1;
        }

        /// <summary>
        /// DX heat pump to DX VAV. Zones convert with selector 1 into zonevav, the heat pump system
        /// goes through equatesystemleveltemplates with selector 2 and GetData2, and the
        /// coefficient setting is then forced to 3.
        /// </summary>
        public EnergyPlusLibrary.TemplateDXVAV equatedxvavwithdxheatpump(EnergyPlusLibrary.TemplateDXheatpump hp1)
        {
            EnergyPlusLibrary.TemplateDXVAV vav1 = new TemplateDXVAV();
            vav1.nattachedzones = hp1.nattachedzones;
            vav1.templatethermostat = this.equatethermostat(hp1.templatethermostat);
            equatezoneleveltemplates equatezone = new equatezoneleveltemplates();
            equatesystemleveltemplates equatesys = new equatesystemleveltemplates();
            vav1.systemname = hp1.systemname;
            for (int i = 0; i < vav1.nattachedzones; i++)
            {
                vav1.attachedzonenames[i] = hp1.attachedzonenames[i];
                equatezone.SetData(1, hp1.zoneunitary[i]);
                vav1.zonevav[i] = equatezone.GetData1();
            }

            // Selector 2 asks the system converter for a packaged VAV result from the heat pump
            // input, and GetData2 reads it back.
            equatesys.SetData(2, hp1.heatpumpunitary);
            vav1.systemvav = equatesys.GetData2();
            vav1.systemvav.supplyfanpartloadpowercoeffs = 3; return vav1;
        }

        /// <summary>
        /// Fan-powered DX VAV to DX VAV. Both hold a packaged VAV system, so it is copied with
        /// equatesystempackagedvav instead of converted, and the coefficient setting keeps its
        /// source value. Zone records are converted with selector 1. Boilers are copied by count,
        /// and the hot water loop only when the source has one.
        /// </summary>
        public EnergyPlusLibrary.TemplateDXVAV equatedxvavwithfanpowereddxvav(EnergyPlusLibrary.TemplateDXFanpoweredVAV dv1)
        {
            EnergyPlusLibrary.TemplateDXVAV r1 = new TemplateDXVAV();

            r1.nattachedzones = dv1.nattachedzones;
            r1.templatethermostat = this.equatethermostat(dv1.templatethermostat);
            equatezoneleveltemplates zoneequate = new equatezoneleveltemplates();

            r1.systemname = dv1.systemname;
            for (int i = 0; i < dv1.nattachedzones; i++)
            {
                r1.attachedzonenames[i] = dv1.attachedzonenames[i];
                zoneequate.SetData(1, dv1.zonevavfanpowered[i]);
                r1.zonevav[i] = zoneequate.GetData1();
            }

            r1.systemvav = this.equatesystempackagedvav(dv1.systemvav);
            r1.nboilers = dv1.nboilers;
            // nboilers, copied first, sets the loop bound, and the target boilers collection must
            // already have that many slots. Example: nboilers 2 copies boilers[0] and boilers[1]
            // with equateboiler; 0 copies none.
            for (int i = 0; i < r1.nboilers; i++)
            {
                r1.boilers[i] = equateboiler(dv1.boilers[i]);
            }
            // A null source loop leaves the target's hotwaterloop as constructed, instead of
            // throwing inside equatehwloop, which dereferences its argument.
            if (dv1.hotwaterloop != null)
            {
                r1.hotwaterloop = equatehwloop(dv1.hotwaterloop);
            }

            // The hotwater flag is copied independently of the loop check above. A source with
            // hotwater true but a null loop yields a target with hotwater true and the
            // constructor's loop.
            r1.hotwater = dv1.hotwater; return r1;
        }

        /// <summary>
        /// Water-cooled VAV to DX VAV. Both use EPTemplateZoneVAV zones, so each is copied directly
        /// with equatezonevav. The VAV system is converted to a packaged VAV system through
        /// equatesystemleveltemplates with selector 2. Boilers and hot water carry over, while
        /// chillers, towers, the chilled water loop and the electric chiller are not read.
        /// </summary>
        public EnergyPlusLibrary.TemplateDXVAV equatedxvavwithvav(EnergyPlusLibrary.TemplateWatercooledVAV dv1)
        {
            EnergyPlusLibrary.TemplateDXVAV r1 = new TemplateDXVAV();

            r1.nattachedzones = dv1.nattachedzones;
            r1.templatethermostat = this.equatethermostat(dv1.templatethermostat);
            equatesystemleveltemplates syseqt = new equatesystemleveltemplates();

            r1.systemname = dv1.systemname;
            for (int i = 0; i < dv1.nattachedzones; i++)
            {
                r1.attachedzonenames[i] = dv1.attachedzonenames[i];
                r1.zonevav[i] = this.equatezonevav(dv1.zonevav[i]);
            }

            // Selector 2 with a VAV system input, read with GetData2, supplies the packaged VAV
            // system the DX VAV template holds.
            syseqt.SetData(2, dv1.systemvav);
            r1.systemvav = syseqt.GetData2();
            r1.nboilers = dv1.nboilers;
            for (int i = 0; i < r1.nboilers; i++)
            {
                r1.boilers[i] = equateboiler(dv1.boilers[i]);
            }
            if (dv1.hotwaterloop != null)
            {
                r1.hotwaterloop = equatehwloop(dv1.hotwaterloop);
            }

            r1.hotwater = dv1.hotwater; return r1;
        }

        /// <summary>
        /// Water-cooled fan-powered VAV to DX VAV. Fan-powered zones go through the zone converter
        /// with selector 1 and the VAV system through the system converter with selector 2. Boilers
        /// and hot water follow the same count and null checks as the other DX VAV conversions.
        /// </summary>
        public EnergyPlusLibrary.TemplateDXVAV equatedxvavwithvavfanpowered(EnergyPlusLibrary.TemplateWatercooledFanpoweredVAV dv1)
        {
            EnergyPlusLibrary.TemplateDXVAV r1 = new TemplateDXVAV();

            r1.nattachedzones = dv1.nattachedzones;
            r1.templatethermostat = this.equatethermostat(dv1.templatethermostat);
            equatezoneleveltemplates zoneequate = new equatezoneleveltemplates();
            equatesystemleveltemplates syseqt = new equatesystemleveltemplates();

            r1.systemname = dv1.systemname;
            for (int i = 0; i < dv1.nattachedzones; i++)
            {
                r1.attachedzonenames[i] = dv1.attachedzonenames[i];
                zoneequate.SetData(1, dv1.zonevavfanpowered[i]);
                r1.zonevav[i] = zoneequate.GetData1();
            }

            syseqt.SetData(2, dv1.systemvav);
            r1.systemvav = syseqt.GetData2();
            r1.nboilers = dv1.nboilers;
            for (int i = 0; i < r1.nboilers; i++)
            {
                r1.boilers[i] = equateboiler(dv1.boilers[i]);
            }
            if (dv1.hotwaterloop != null)
            {
                r1.hotwaterloop = equatehwloop(dv1.hotwaterloop);
            }

            r1.hotwater = dv1.hotwater; return r1;
        }
 
        /// <summary>
        /// Packaged DX to fan-powered DX VAV. Unitary zones become fan-powered VAV zones through
        /// zone selector 2 and GetData2. The unitary system becomes a packaged VAV system through
        /// equatesystemleveltemplates with selector 2, and the coefficient setting is then forced
        /// to 3.
        /// </summary>
        public EnergyPlusLibrary.TemplateDXFanpoweredVAV equatedxvavfanpoweredwithdxpackaged(EnergyPlusLibrary.TemplateDXpackaged p1)
        {
            EnergyPlusLibrary.TemplateDXFanpoweredVAV vav1 = new TemplateDXFanpoweredVAV();
            vav1.nattachedzones = p1.nattachedzones;
            vav1.templatethermostat = this.equatethermostat(p1.templatethermostat);
            equatezoneleveltemplates equatezone = new equatezoneleveltemplates();
            equatesystemleveltemplates equatesys = new equatesystemleveltemplates();
            vav1.systemname = p1.systemname;
            for (int i = 0; i < vav1.nattachedzones; i++)
            {
                vav1.attachedzonenames[i] = p1.attachedzonenames[i];
                equatezone.SetData(2, p1.zoneunitary[i]);
                vav1.zonevavfanpowered[i] = equatezone.GetData2();
            }
           
            equatesys.SetData(2, p1.systemunitary);
            vav1.systemvav = equatesys.GetData2();
            vav1.systemvav.supplyfanpartloadpowercoeffs = 3; return vav1;
        }

        /// <summary>
        /// DX heat pump to fan-powered DX VAV, the same steps as the packaged DX version with the
        /// heat pump system as the converter input.
        /// </summary>
        public EnergyPlusLibrary.TemplateDXFanpoweredVAV equatedxvavfanpoweredwithheatpump(EnergyPlusLibrary.TemplateDXheatpump p1)
        {
            EnergyPlusLibrary.TemplateDXFanpoweredVAV vav1 = new TemplateDXFanpoweredVAV();
            vav1.nattachedzones = p1.nattachedzones;
            vav1.templatethermostat = this.equatethermostat(p1.templatethermostat);
            equatezoneleveltemplates equatezone = new equatezoneleveltemplates();
            equatesystemleveltemplates equatesys = new equatesystemleveltemplates();
            vav1.systemname = p1.systemname;
            for (int i = 0; i < vav1.nattachedzones; i++)
            {
                vav1.attachedzonenames[i] = p1.attachedzonenames[i];
                equatezone.SetData(2, p1.zoneunitary[i]);
                vav1.zonevavfanpowered[i] = equatezone.GetData2();
            }
           
            equatesys.SetData(2, p1.heatpumpunitary);
            vav1.systemvav = equatesys.GetData2();
            vav1.systemvav.supplyfanpartloadpowercoeffs = 3; 
            return vav1;
        }

        /// <summary>
        /// DX VAV to fan-powered DX VAV. The packaged VAV system is copied directly with
        /// equatesystempackagedvav, and zones are converted with selector 2. Boilers and hot water
        /// carry over with the usual count and null checks.
        /// </summary>
        public EnergyPlusLibrary.TemplateDXFanpoweredVAV equatedxvavfanpoweredwithdxvav(EnergyPlusLibrary.TemplateDXVAV dv1)
        {
            EnergyPlusLibrary.TemplateDXFanpoweredVAV r1 = new TemplateDXFanpoweredVAV();

            r1.nattachedzones = dv1.nattachedzones;
            r1.templatethermostat = this.equatethermostat(dv1.templatethermostat);
            equatezoneleveltemplates zoneequate = new equatezoneleveltemplates();

            r1.systemname = dv1.systemname;
            for (int i = 0; i < dv1.nattachedzones; i++)
            {
                r1.attachedzonenames[i] = dv1.attachedzonenames[i];
                zoneequate.SetData(2, dv1.zonevav[i]);
                r1.zonevavfanpowered[i] = zoneequate.GetData2();
            }

            r1.systemvav = this.equatesystempackagedvav(dv1.systemvav);
            r1.nboilers = dv1.nboilers;
            for (int i = 0; i < r1.nboilers; i++)
            {
                r1.boilers[i] = equateboiler(dv1.boilers[i]);
            }
            if (dv1.hotwaterloop != null)
            {
                r1.hotwaterloop = equatehwloop(dv1.hotwaterloop);
            }

            r1.hotwater = dv1.hotwater; return r1;
        }

        /// <summary>
        /// Water-cooled VAV to fan-powered DX VAV. VAV zones are converted with selector 2, and the
        /// VAV system is converted to a packaged VAV system with selector 2. Plant parts beyond
        /// boilers and hot water are not read.
        /// </summary>
        public EnergyPlusLibrary.TemplateDXFanpoweredVAV equatedxvavfanpoweredwithvav(EnergyPlusLibrary.TemplateWatercooledVAV dv1)
        {
            EnergyPlusLibrary.TemplateDXFanpoweredVAV r1 = new TemplateDXFanpoweredVAV();

            r1.nattachedzones = dv1.nattachedzones;
            r1.templatethermostat = this.equatethermostat(dv1.templatethermostat);
            equatezoneleveltemplates zoneequate = new equatezoneleveltemplates();
            equatesystemleveltemplates syseqt = new equatesystemleveltemplates();

            r1.systemname = dv1.systemname;
            for (int i = 0; i < dv1.nattachedzones; i++)
            {
                r1.attachedzonenames[i] = dv1.attachedzonenames[i];
                zoneequate.SetData(2, dv1.zonevav[i]);
                r1.zonevavfanpowered[i] = zoneequate.GetData2();
            }

            syseqt.SetData(2, dv1.systemvav);
            r1.systemvav = syseqt.GetData2();
            r1.nboilers = dv1.nboilers;
            for (int i = 0; i < r1.nboilers; i++)
            {
                r1.boilers[i] = equateboiler(dv1.boilers[i]);
            }
            if (dv1.hotwaterloop != null)
            {
                r1.hotwaterloop = equatehwloop(dv1.hotwaterloop);
            }

            r1.hotwater = dv1.hotwater; return r1;
        }

        /// <summary>
        /// Water-cooled fan-powered VAV to fan-powered DX VAV. Both use EPTemplateZoneVAVFanPowered
        /// zones, so each is copied with equatevavfanpowered, and only the system is converted,
        /// with selector 2.
        /// </summary>
        public EnergyPlusLibrary.TemplateDXFanpoweredVAV equatedxvavfanpoweredwithvavfanpowered(EnergyPlusLibrary.TemplateWatercooledFanpoweredVAV dv1)
        {
            EnergyPlusLibrary.TemplateDXFanpoweredVAV r1 = new TemplateDXFanpoweredVAV();

            r1.nattachedzones = dv1.nattachedzones;
            r1.templatethermostat = this.equatethermostat(dv1.templatethermostat);
            equatesystemleveltemplates syseqt = new equatesystemleveltemplates();

            r1.systemname = dv1.systemname;
            for (int i = 0; i < dv1.nattachedzones; i++)
            {
                r1.attachedzonenames[i] = dv1.attachedzonenames[i];
                r1.zonevavfanpowered[i] = this.equatevavfanpowered(dv1.zonevavfanpowered[i]);
            }

            syseqt.SetData(2, dv1.systemvav);
            r1.systemvav = syseqt.GetData2();
            r1.nboilers = dv1.nboilers;
            for (int i = 0; i < r1.nboilers; i++)
            {
                r1.boilers[i] = equateboiler(dv1.boilers[i]);
            }
            if (dv1.hotwaterloop != null)
            {
                r1.hotwaterloop = equatehwloop(dv1.hotwaterloop);
            }

            r1.hotwater = dv1.hotwater;
            return r1;
        }

        /// <summary>
        /// Packaged DX to water-cooled VAV. Zones are converted with selector 1, and the unitary
        /// system becomes a VAV system through selector 3 and GetData3. Nothing from the source
        /// fills the plant side, so setupnomenclaturecw is called when the constructor left no
        /// chilled water loop or no chillers. The coefficient setting is then forced to 3.
        /// </summary>
        public EnergyPlusLibrary.TemplateWatercooledVAV equatevavwithdxpackaged(EnergyPlusLibrary.TemplateDXpackaged p1)
        {
            EnergyPlusLibrary.TemplateWatercooledVAV vav1 = new TemplateWatercooledVAV();
            vav1.nattachedzones = p1.nattachedzones;
            vav1.templatethermostat = this.equatethermostat(p1.templatethermostat);
            equatezoneleveltemplates equatezone = new equatezoneleveltemplates();
            equatesystemleveltemplates equatesys = new equatesystemleveltemplates();
            vav1.systemname = p1.systemname;
            for (int i = 0; i < vav1.nattachedzones; i++)
            {
                vav1.attachedzonenames[i] = p1.attachedzonenames[i];
                equatezone.SetData(1, p1.zoneunitary[i]);
                vav1.zonevav[i] = equatezone.GetData1();
            }

            // Selector 3 with GetData3 asks for an EPTemplateSystemVAV result, the system kind the
            // water-cooled template holds.
            equatesys.SetData(3, p1.systemunitary);
            vav1.systemvav = equatesys.GetData3();
            // Checks the fresh target, not the source, so the outcome depends only on what the
            // TemplateWatercooledVAV constructor set. If chilledwaterloop is null or nchillers is
            // below 1, setupnomenclaturecw is called. The || stops at a null loop, so nchillers is
            // read only when a loop exists.
            if (vav1.chilledwaterloop == null || vav1.nchillers < 1)
            {
                vav1.setupnomenclaturecw();
            }
            vav1.systemvav.supplyfanpartloadpowercoeffs = 3; 
            return vav1;
        }
                
        /// <summary>
        /// DX heat pump to water-cooled VAV, the same sequence as the packaged DX version with the
        /// heat pump system as the converter input.
        /// </summary>
        public EnergyPlusLibrary.TemplateWatercooledVAV equatevavwithheatpump(EnergyPlusLibrary.TemplateDXheatpump p1)
        {
            EnergyPlusLibrary.TemplateWatercooledVAV vav1 = new TemplateWatercooledVAV();
            vav1.nattachedzones = p1.nattachedzones;
            vav1.templatethermostat = this.equatethermostat(p1.templatethermostat);
            equatezoneleveltemplates equatezone = new equatezoneleveltemplates();
            equatesystemleveltemplates equatesys = new equatesystemleveltemplates();
            vav1.systemname = p1.systemname;
            for (int i = 0; i < vav1.nattachedzones; i++)
            {
                vav1.attachedzonenames[i] = p1.attachedzonenames[i];
                equatezone.SetData(1, p1.zoneunitary[i]);
                vav1.zonevav[i] = equatezone.GetData1();
            }
           
            equatesys.SetData(3, p1.heatpumpunitary);
            vav1.systemvav = equatesys.GetData3();
            if (vav1.chilledwaterloop == null || vav1.nchillers < 1)
            {
                vav1.setupnomenclaturecw();
            }
            vav1.systemvav.supplyfanpartloadpowercoeffs = 3; 
            return vav1;
        }

        /// <summary>
        /// DX VAV to water-cooled VAV. VAV zones copy directly with equatezonevav, the packaged VAV
        /// system converts to a VAV system with selector 3, and boilers copy by count.
        /// setupnomenclaturecw runs on the same empty-plant condition before the hot water loop is
        /// copied. The coefficient setting keeps whatever the converter returned.
        /// </summary>
        public EnergyPlusLibrary.TemplateWatercooledVAV equatevavwithdxvav(EnergyPlusLibrary.TemplateDXVAV dv1)
        {
            EnergyPlusLibrary.TemplateWatercooledVAV r1 = new TemplateWatercooledVAV();

            r1.nattachedzones = dv1.nattachedzones;
            r1.templatethermostat = this.equatethermostat(dv1.templatethermostat);
            equatesystemleveltemplates syseqt = new equatesystemleveltemplates();

            r1.systemname = dv1.systemname;
            for (int i = 0; i < dv1.nattachedzones; i++)
            {
                r1.attachedzonenames[i] = dv1.attachedzonenames[i];
                r1.zonevav[i] = this.equatezonevav(dv1.zonevav[i]);
            }

            syseqt.SetData(3, dv1.systemvav);
            r1.systemvav = syseqt.GetData3();
            r1.nboilers = dv1.nboilers;
            for (int i = 0; i < r1.nboilers; i++)
            {
                r1.boilers[i] = equateboiler(dv1.boilers[i]);
            }
            // Same empty-plant check on the new template; here it runs after the boilers are
            // copied and before the hot water loop.
            if (r1.chilledwaterloop == null || r1.nchillers < 1)
            {
                r1.setupnomenclaturecw();
            }
            if (dv1.hotwaterloop != null)
            {
                r1.hotwaterloop = equatehwloop(dv1.hotwaterloop);
            }

            r1.hotwater = dv1.hotwater; return r1;
        }

        /// <summary>
        /// Fan-powered DX VAV to water-cooled VAV. Fan-powered zones are converted with selector 1
        /// and the packaged VAV system with selector 3. The empty-plant check runs last, after
        /// boilers and hot water are set.
        /// </summary>
        public EnergyPlusLibrary.TemplateWatercooledVAV equatevavwithfanpowereddxvav(EnergyPlusLibrary.TemplateDXFanpoweredVAV dv1)
        {
            EnergyPlusLibrary.TemplateWatercooledVAV r1 = new TemplateWatercooledVAV();

            r1.nattachedzones = dv1.nattachedzones;
            r1.templatethermostat = this.equatethermostat(dv1.templatethermostat);
            equatezoneleveltemplates zoneequate = new equatezoneleveltemplates();
            equatesystemleveltemplates syseqt = new equatesystemleveltemplates();

            r1.systemname = dv1.systemname;
            for (int i = 0; i < dv1.nattachedzones; i++)
            {
                r1.attachedzonenames[i] = dv1.attachedzonenames[i];
                zoneequate.SetData(1, dv1.zonevavfanpowered[i]);
                r1.zonevav[i] = zoneequate.GetData1();
            }

            syseqt.SetData(3, dv1.systemvav);
            r1.systemvav = syseqt.GetData3();
            r1.nboilers = dv1.nboilers;
            for (int i = 0; i < r1.nboilers; i++)
            {
                r1.boilers[i] = equateboiler(dv1.boilers[i]);
            }
            if (dv1.hotwaterloop != null)
            {
                r1.hotwaterloop = equatehwloop(dv1.hotwaterloop);
            }

            r1.hotwater = dv1.hotwater;
            // Same empty-plant check as the other water-cooled targets, reading only the target's
            // chilledwaterloop and nchillers.
            if (r1.chilledwaterloop == null || r1.nchillers < 1)
            {
                r1.setupnomenclaturecw();
            }
            return r1;
        }

        /// <summary>
        /// Water-cooled fan-powered VAV to water-cooled VAV. Unlike the other conversions into a
        /// water-cooled VAV template, it carries the whole plant: the electric chiller through
        /// Equateclass.equateelectricchiller, the VAV system by direct copy with equatesystemvav,
        /// the boiler, chiller and tower counts and records, and both water loops when present.
        /// Only the zone records are converted, through selector 1. No setupnomenclaturecw call is
        /// made, so the chilled water side comes from the source.
        /// </summary>
        public EnergyPlusLibrary.TemplateWatercooledVAV equatevavwithfanpoweredwatercooledvav(EnergyPlusLibrary.TemplateWatercooledFanpoweredVAV dv1)
        {
            EnergyPlusLibrary.TemplateWatercooledVAV r1 = new TemplateWatercooledVAV();
            r1.electricchiller = new EPelectricchiller();
            r1.nattachedzones = dv1.nattachedzones;
            r1.templatethermostat = this.equatethermostat(dv1.templatethermostat);
            Equateclass eqtclass1 = new Equateclass();
            // The electric chiller record is built by Equateclass.equateelectricchiller, not by a
            // helper in this class.
            r1.electricchiller = eqtclass1.equateelectricchiller(dv1.electricchiller);
            equatezoneleveltemplates zoneequate = new equatezoneleveltemplates();

            r1.systemname = dv1.systemname;
            for (int i = 0; i < dv1.nattachedzones; i++)
            {
                r1.attachedzonenames[i] = dv1.attachedzonenames[i];
                zoneequate.SetData(1, dv1.zonevavfanpowered[i]);
                r1.zonevav[i] = zoneequate.GetData1();
            }

            r1.systemvav = this.equatesystemvav(dv1.systemvav);
            r1.nboilers = dv1.nboilers;
            // Chiller and tower counts are set before the loops that use them as bounds below, and
            // each target collection must already have that many slots.
            r1.nchillers = dv1.nchillers;
            r1.ntowers = dv1.ntowers;
            for (int i = 0; i < r1.nboilers; i++)
            {
                r1.boilers[i] = equateboiler(dv1.boilers[i]);
            }
            if (dv1.hotwaterloop != null)
            {
                r1.hotwaterloop = equatehwloop(dv1.hotwaterloop);
            }

            r1.hotwater = dv1.hotwater;
            // A null source chilled water loop leaves the constructor's loop in place; a non-null
            // one is copied field by field through equatecwloop.
            if (dv1.chilledwaterloop != null)
            {
                r1.chilledwaterloop = equatecwloop(dv1.chilledwaterloop);
            }

            // Example: nchillers 2 and ntowers 1 copy chillers[0], chillers[1] and towers[0].
            for (int i = 0; i < r1.nchillers; i++)
            {
                r1.chillers[i] = equatechiller(dv1.chillers[i]);
            }

            for (int i = 0; i < r1.ntowers; i++)
            {
                r1.towers[i] = equatetower(dv1.towers[i]);
            }
            return r1;
        }

        /// <summary>
        /// Packaged DX to water-cooled fan-powered VAV. Unitary zones become fan-powered zones
        /// through selector 2 and GetData2, and the unitary system becomes a VAV system through
        /// selector 3 and GetData3. setupnomenclaturecw runs if the new template has no chilled
        /// water loop or no chillers, and the coefficient setting is forced to 3.
        /// </summary>
        public EnergyPlusLibrary.TemplateWatercooledFanpoweredVAV equatefanpoweredvavwithdxpackaged(EnergyPlusLibrary.TemplateDXpackaged p1)
        {
            EnergyPlusLibrary.TemplateWatercooledFanpoweredVAV vav1 = new TemplateWatercooledFanpoweredVAV();
            vav1.nattachedzones = p1.nattachedzones;
            vav1.templatethermostat = this.equatethermostat(p1.templatethermostat);
            equatezoneleveltemplates equatezone = new equatezoneleveltemplates();
            equatesystemleveltemplates equatesys = new equatesystemleveltemplates();
            vav1.systemname = p1.systemname;
            for (int i = 0; i < vav1.nattachedzones; i++)
            {
                vav1.attachedzonenames[i] = p1.attachedzonenames[i];
                equatezone.SetData(2, p1.zoneunitary[i]);
                vav1.zonevavfanpowered[i] = equatezone.GetData2();
            }
           
            equatesys.SetData(3, p1.systemunitary);
            vav1.systemvav = equatesys.GetData3();
            if (vav1.chilledwaterloop == null || vav1.nchillers < 1)
            {
                vav1.setupnomenclaturecw();
            }
            vav1.systemvav.supplyfanpartloadpowercoeffs = 3; return vav1;
        }

        /// <summary>
        /// DX heat pump to water-cooled fan-powered VAV, following the packaged DX version step for
        /// step with the heat pump system as the converter input.
        /// </summary>
        public EnergyPlusLibrary.TemplateWatercooledFanpoweredVAV equatefanpoweredvavwithheatpump(EnergyPlusLibrary.TemplateDXheatpump p1)
        {
            EnergyPlusLibrary.TemplateWatercooledFanpoweredVAV vav1 = new TemplateWatercooledFanpoweredVAV();
            vav1.nattachedzones = p1.nattachedzones;
            vav1.templatethermostat = this.equatethermostat(p1.templatethermostat);
            equatezoneleveltemplates equatezone = new equatezoneleveltemplates();
            equatesystemleveltemplates equatesys = new equatesystemleveltemplates();
            vav1.systemname = p1.systemname;
            for (int i = 0; i < vav1.nattachedzones; i++)
            {
                vav1.attachedzonenames[i] = p1.attachedzonenames[i];
                equatezone.SetData(2, p1.zoneunitary[i]);
                vav1.zonevavfanpowered[i] = equatezone.GetData2();
            }
           
            equatesys.SetData(3, p1.heatpumpunitary);
            vav1.systemvav = equatesys.GetData3();
            if (vav1.chilledwaterloop == null || vav1.nchillers < 1)
            {
                vav1.setupnomenclaturecw();
            }
            vav1.systemvav.supplyfanpartloadpowercoeffs = 3; 
            return vav1;
        }

        /// <summary>
        /// DX VAV to water-cooled fan-powered VAV. VAV zones become fan-powered zones with selector
        /// 2, and the packaged VAV system becomes a VAV system with selector 3. Boilers and hot
        /// water carry over, and the empty-plant check runs last.
        /// </summary>
        public EnergyPlusLibrary.TemplateWatercooledFanpoweredVAV equatefanpoweredvavwithdxvav(EnergyPlusLibrary.TemplateDXVAV dv1)
        {
            EnergyPlusLibrary.TemplateWatercooledFanpoweredVAV r1 = new TemplateWatercooledFanpoweredVAV();

            r1.nattachedzones = dv1.nattachedzones;
            r1.templatethermostat = this.equatethermostat(dv1.templatethermostat);
            equatezoneleveltemplates zoneequate = new equatezoneleveltemplates();
            equatesystemleveltemplates syseqt = new equatesystemleveltemplates();

            r1.systemname = dv1.systemname;
            for (int i = 0; i < dv1.nattachedzones; i++)
            {
                r1.attachedzonenames[i] = dv1.attachedzonenames[i];
                zoneequate.SetData(2, dv1.zonevav[i]);
                r1.zonevavfanpowered[i] = zoneequate.GetData2();
            }

            syseqt.SetData(3, dv1.systemvav);
            r1.systemvav = syseqt.GetData3();
            r1.nboilers = dv1.nboilers;
            for (int i = 0; i < r1.nboilers; i++)
            {
                r1.boilers[i] = equateboiler(dv1.boilers[i]);
            }
            if (dv1.hotwaterloop != null)
            {
                r1.hotwaterloop = equatehwloop(dv1.hotwaterloop);
            }

            r1.hotwater = dv1.hotwater;
            if (r1.chilledwaterloop == null || r1.nchillers < 1)
            {
                r1.setupnomenclaturecw();
            }
            return r1;
        }

        /// <summary>
        /// Fan-powered DX VAV to water-cooled fan-powered VAV. Fan-powered zones copy directly with
        /// equatevavfanpowered, and only the system is converted, with selector 3.
        /// </summary>
        public EnergyPlusLibrary.TemplateWatercooledFanpoweredVAV equatefanpoweredvavwithfanpowereddxvav(EnergyPlusLibrary.TemplateDXFanpoweredVAV dv1)
        {
            EnergyPlusLibrary.TemplateWatercooledFanpoweredVAV r1 = new TemplateWatercooledFanpoweredVAV();
            r1.nattachedzones = dv1.nattachedzones;
            r1.templatethermostat = this.equatethermostat(dv1.templatethermostat);
            equatesystemleveltemplates syseqt = new equatesystemleveltemplates();

            r1.systemname = dv1.systemname;
            for (int i = 0; i < dv1.nattachedzones; i++)
            {
                r1.attachedzonenames[i] = dv1.attachedzonenames[i];
                r1.zonevavfanpowered[i] = this.equatevavfanpowered(dv1.zonevavfanpowered[i]);
            }

            syseqt.SetData(3, dv1.systemvav);
            r1.systemvav = syseqt.GetData3();
            r1.nboilers = dv1.nboilers;
            for (int i = 0; i < r1.nboilers; i++)
            {
                r1.boilers[i] = equateboiler(dv1.boilers[i]);
            }
            if (dv1.hotwaterloop != null)
            {
                r1.hotwaterloop = equatehwloop(dv1.hotwaterloop);
            }

            r1.hotwater = dv1.hotwater;
            if (r1.chilledwaterloop == null || r1.nchillers < 1)
            {
                r1.setupnomenclaturecw();
            }
            return r1;
        }

        /// <summary>
        /// Water-cooled VAV to water-cooled fan-powered VAV. Both carry a VAV system and a full
        /// plant, so the system, electric chiller, boilers, chillers, towers and water loops are
        /// copied directly. Only the zones are converted, from VAV to fan-powered with selector 2.
        /// As in the reverse conversion, no setupnomenclaturecw call is made.
        /// </summary>
        public EnergyPlusLibrary.TemplateWatercooledFanpoweredVAV equatefanpoweredvavwithvav (EnergyPlusLibrary.TemplateWatercooledVAV dv1)
        {
            EnergyPlusLibrary.TemplateWatercooledFanpoweredVAV r1 = new TemplateWatercooledFanpoweredVAV();
            r1.nattachedzones = dv1.nattachedzones;
            r1.templatethermostat = this.equatethermostat(dv1.templatethermostat);
            equatezoneleveltemplates zoneequate = new equatezoneleveltemplates();
            r1.electricchiller = new EPelectricchiller();
            Equateclass eqtclass2 = new Equateclass();
            r1.electricchiller = eqtclass2.equateelectricchiller(dv1.electricchiller);
            r1.systemname = dv1.systemname;
            for (int i = 0; i < dv1.nattachedzones; i++)
            {
                r1.attachedzonenames[i] = dv1.attachedzonenames[i];
                zoneequate.SetData(2, dv1.zonevav[i]);
                r1.zonevavfanpowered[i] = zoneequate.GetData2();
            }

            // The VAV system is copied rather than converted, since both water-cooled templates
            // hold EPTemplateSystemVAV.
            r1.systemvav = this.equatesystemvav(dv1.systemvav);
            r1.nboilers = dv1.nboilers;
            r1.nchillers = dv1.nchillers;
            r1.ntowers = dv1.ntowers;
            for (int i = 0; i < r1.nboilers; i++)
            {
                r1.boilers[i] = equateboiler(dv1.boilers[i]);
            }
            if (dv1.hotwaterloop != null)
            {
                r1.hotwaterloop = equatehwloop(dv1.hotwaterloop);
            }

            r1.hotwater = dv1.hotwater;
            if (dv1.chilledwaterloop != null)
            {
                r1.chilledwaterloop = equatecwloop(dv1.chilledwaterloop);
            }

            // Chillers and towers are copied using the counts set just above, and the target
            // collections must already hold that many slots.
            for (int i = 0; i < r1.nchillers; i++)
            {
                r1.chillers[i] = equatechiller(dv1.chillers[i]);
            }

            for (int i = 0; i < r1.ntowers; i++)
            {
                r1.towers[i] = equatetower(dv1.towers[i]);
            }
            return r1;
        }

        /// <summary>
        /// Copies a packaged DX template into a new one of the same type: the thermostat array up
        /// to nthermostats, then the system, main thermostat and zones. The zone loop also writes
        /// each attached zone name into the copied zone record. Zone records therefore end up named
        /// after the attached list, even if the source record held a different zonename.
        /// </summary>
        public EnergyPlusLibrary.TemplateDXpackaged equatetemplatedxpackaged(EnergyPlusLibrary.TemplateDXpackaged t1)
        {
            EnergyPlusLibrary.TemplateDXpackaged r1 = new TemplateDXpackaged();
            r1 = new TemplateDXpackaged();
            r1.systemunitary = new EPTemplateSystemUnitary();
            r1.templatethermostat = new EPTemplateThermostat();
            r1.nthermostats = t1.nthermostats;
            // Example: nthermostats 2 copies templatethermostatarray[0] and [1]; a count of 0
            // leaves the array as constructed.
            for (int i = 0; i < r1.nthermostats; i++)
            {
                r1.templatethermostatarray[i] = new EPTemplateThermostat();
                r1.templatethermostatarray[i] = this.equatethermostat(t1.templatethermostatarray[i]);
            }
            r1.systemname = t1.systemname;
            r1.systemunitary = this.equatesystemunitary(t1.systemunitary);
            r1.templatethermostat = this.equatethermostat(t1.templatethermostat);
            r1.nattachedzones = t1.nattachedzones;
            for (int i = 0; i < r1.nattachedzones; i++)
            {
                r1.zoneunitary[i] = new EPTemplateZoneUnitary();
                r1.zoneunitary[i] = this.equatezoneunitary(t1.zoneunitary[i]);
                r1.attachedzonenames[i] = t1.attachedzonenames[i];
                // Example: attachedzonenames[1] "Core" with zoneunitary[1].zonename "Old" gives a
                // copied zone record named "Core". The name must be copied on the line above
                // first, or the old target value would be written.
                r1.zoneunitary[i].zonename = r1.attachedzonenames[i];
            }
            return r1;
        }
        /// <summary>
        /// Same-type copy for DX heat pump templates: the system through
        /// equatesystemunitaryheatpump, the thermostat, and the zones by count. Unlike the packaged
        /// DX copy, it copies no thermostat array and keeps each zone record's own zonename instead
        /// of overwriting it from the attached list.
        /// </summary>
        public EnergyPlusLibrary.TemplateDXheatpump equatetemplateheatpump(EnergyPlusLibrary.TemplateDXheatpump t1)
        {
            EnergyPlusLibrary.TemplateDXheatpump r1 = new TemplateDXheatpump();
            r1 = new TemplateDXheatpump();
            r1.heatpumpunitary = new EPTemplateSystemUnitaryHeatPumpAirToAir();
            r1.templatethermostat = new EPTemplateThermostat();
            r1.systemname = t1.systemname;
            r1.heatpumpunitary = this.equatesystemunitaryheatpump(t1.heatpumpunitary);
            r1.templatethermostat = this.equatethermostat(t1.templatethermostat);
            r1.nattachedzones = t1.nattachedzones;
            for (int i = 0; i < r1.nattachedzones; i++)
            {
                r1.zoneunitary[i] = new EPTemplateZoneUnitary();
                r1.zoneunitary[i] = this.equatezoneunitary(t1.zoneunitary[i]);
                r1.attachedzonenames[i] = t1.attachedzonenames[i];
            }
            return r1;
        }
        /// <summary>
        /// Same-type copy for fan coil systems: thermostat, both water loops, the zone count and
        /// the boiler, chiller and tower counts, then each collection by index. Both loops are
        /// copied without a null check, so a null source loop throws NullReferenceException inside
        /// equatecwloop or equatehwloop. A null thermostat does the same in equatethermostat.
        /// </summary>
        public EnergyPlusLibrary.TemplateFanCoilSystem equatefancoilsystem(EnergyPlusLibrary.TemplateFanCoilSystem t1)
        {
            EnergyPlusLibrary.TemplateFanCoilSystem r1 = new TemplateFanCoilSystem();
            r1 = new TemplateFanCoilSystem();
            r1.templatethermostat = new EPTemplateThermostat();
            r1.chilledwaterloop = new EPTemplatePlantChilledWaterLoop();
            r1.hotwaterloop = new EPTemplatePlantHotWaterLoop();
            r1.templatethermostat = this.equatethermostat(t1.templatethermostat);
            r1.nattachedzones = t1.nattachedzones;
            r1.chilledwaterloop = this.equatecwloop(t1.chilledwaterloop);
            r1.hotwaterloop = this.equatehwloop(t1.hotwaterloop);
            r1.nboilers = t1.nboilers;
            r1.nchillers = t1.nchillers;
            r1.ntowers = t1.ntowers;
            // Each zone's fan coil record is copied with equatefancoil. attachedzonenames and
            // zonefancoil on the new template must have nattachedzones slots.
            for (int i = 0; i < r1.nattachedzones; i++)
            {
                r1.attachedzonenames[i] = t1.attachedzonenames[i];
                r1.zonefancoil[i] = new EPTemplateZoneFanCoil();
                r1.zonefancoil[i] = this.equatefancoil(t1.zonefancoil[i]);
            }
            for (int i = 0; i < r1.nboilers; i++)
            {
                r1.boilers[i] = new EPTemplatePlantBoiler();
                r1.boilers[i] = this.equateboiler(t1.boilers[i]);
            }
            for (int i = 0; i < r1.nchillers; i++)
            {
                r1.chillers[i] = new EPTemplatePlantChiller();
                r1.chillers[i] = this.equatechiller(t1.chillers[i]);
            }
            for (int i = 0; i < r1.ntowers; i++)
            {
                r1.towers[i] = new EPTemplatePlantTower();
                r1.towers[i] = this.equatetower(t1.towers[i]);
            }
            return r1;
        }
        /// <summary>
        /// Same-type copy for DX VAV templates, including pump powers and the packaged VAV system.
        /// The hot water loop is copied only when the hotwater flag is true, so a source with the
        /// flag off leaves the target's constructor loop even if the source holds one. With the
        /// flag on, a null source loop throws inside equatehwloop.
        /// </summary>
        public EnergyPlusLibrary.TemplateDXVAV equatetemplatedxvav(EnergyPlusLibrary.TemplateDXVAV t1)
        {
            EnergyPlusLibrary.TemplateDXVAV r1 = new TemplateDXVAV();
            r1.templatethermostat = new EPTemplateThermostat();
            r1.templatethermostat = this.equatethermostat(t1.templatethermostat);
            r1.systemvav = new EPTemplateSystemPackagedVAV();
            r1.systemvav = this.equatesystempackagedvav(t1.systemvav);
            r1.pumppowers = this.equatetemplatepumppowers(t1.pumppowers);
            r1.nattachedzones = t1.nattachedzones;
            r1.nboilers = t1.nboilers;
            // The flag is copied before the check below reads it from the target, so the check
            // sees the source's value.
            r1.hotwater = t1.hotwater;
            r1.systemname = t1.systemname;
            // Example: hotwater false skips equatehwloop entirely; true copies the source loop
            // field by field.
            if (r1.hotwater)
            {
                r1.hotwaterloop = new EPTemplatePlantHotWaterLoop();
                r1.hotwaterloop = this.equatehwloop(t1.hotwaterloop);
            }
            for (int i = 0; i < r1.nattachedzones; i++)
            {
                r1.attachedzonenames[i] = t1.attachedzonenames[i];
                r1.zonevav[i] = new EPTemplateZoneVAV();
                r1.zonevav[i] = this.equatezonevav(t1.zonevav[i]);
            }
            for (int i = 0; i < r1.nboilers; i++)
            {
                r1.boilers[i] = new EPTemplatePlantBoiler();
                r1.boilers[i] = this.equateboiler(t1.boilers[i]);
            }

            return r1;
        }
        /// <summary>
        /// Same-type copy for fan-powered DX VAV templates, matching equatetemplatedxvav except
        /// that zones are EPTemplateZoneVAVFanPowered records copied with equatevavfanpowered.
        /// </summary>
        public EnergyPlusLibrary.TemplateDXFanpoweredVAV equatetemplatedxvavfanpowered(EnergyPlusLibrary.TemplateDXFanpoweredVAV t1)
        {
            EnergyPlusLibrary.TemplateDXFanpoweredVAV r1 = new TemplateDXFanpoweredVAV();
            r1 = new TemplateDXFanpoweredVAV();
            r1.templatethermostat = new EPTemplateThermostat();
            r1.templatethermostat = this.equatethermostat(t1.templatethermostat);
            r1.systemvav = new EPTemplateSystemPackagedVAV();
            r1.systemvav = this.equatesystempackagedvav(t1.systemvav);
            r1.pumppowers = this.equatetemplatepumppowers(t1.pumppowers);
            r1.nboilers = t1.nboilers;
            r1.nattachedzones = t1.nattachedzones;
            r1.hotwater = t1.hotwater;
            r1.systemname = t1.systemname;
            if (r1.hotwater)
            {
                r1.hotwaterloop = new EPTemplatePlantHotWaterLoop();
                r1.hotwaterloop = this.equatehwloop(t1.hotwaterloop);
            }
            for (int i = 0; i < r1.nattachedzones; i++)
            {
                r1.attachedzonenames[i] = t1.attachedzonenames[i];
                r1.zonevavfanpowered[i] = new EPTemplateZoneVAVFanPowered();
                r1.zonevavfanpowered[i] = this.equatevavfanpowered(t1.zonevavfanpowered[i]);
            }
            for (int i = 0; i < r1.nboilers; i++)
            {
                r1.boilers[i] = new EPTemplatePlantBoiler();
                r1.boilers[i] = this.equateboiler(t1.boilers[i]);
            }
            return r1;
        }
        /// <summary>
        /// Same-type copy for water-cooled VAV templates. It copies thermostat, pump powers,
        /// counts, VAV system, electric chiller through Equateclass, chilled water loop, and the
        /// hot water loop when hotwater is true, then zones, boilers, chillers and towers by count.
        /// The chilled water loop is copied without a null check, so a null source loop throws.
        /// </summary>
        public EnergyPlusLibrary.TemplateWatercooledVAV equatewatercooledvav(EnergyPlusLibrary.TemplateWatercooledVAV t1)
        {
            EnergyPlusLibrary.TemplateWatercooledVAV r1 = new TemplateWatercooledVAV();
            r1 = new TemplateWatercooledVAV();
            r1.templatethermostat = this.equatethermostat(t1.templatethermostat);
            r1.pumppowers = this.equatetemplatepumppowers(t1.pumppowers);
            r1.nattachedzones = t1.nattachedzones;
            r1.nboilers = t1.nboilers;
            r1.nchillers = t1.nchillers;
            r1.ntowers = t1.ntowers;
            r1.systemvav = new EPTemplateSystemVAV();
            r1.systemvav = this.equatesystemvav(t1.systemvav);
            Equateclass eqtclass3 = new Equateclass();
            r1.electricchiller = new EPelectricchiller();
            r1.electricchiller = eqtclass3.equateelectricchiller(t1.electricchiller);
            r1.chilledwaterloop = new EPTemplatePlantChilledWaterLoop();
            r1.chilledwaterloop = this.equatecwloop(t1.chilledwaterloop);
            r1.hotwater = t1.hotwater;
            r1.systemname = t1.systemname;
           if (r1.hotwater)
            {
                r1.hotwaterloop = new EPTemplatePlantHotWaterLoop();
                r1.hotwaterloop = this.equatehwloop(t1.hotwaterloop);
            }

            for (int i = 0; i < r1.nattachedzones; i++)
            {
                r1.attachedzonenames[i] = t1.attachedzonenames[i];
                r1.zonevav[i] = new EPTemplateZoneVAV();
                r1.zonevav[i] = this.equatezonevav(t1.zonevav[i]);
            }
            for (int i = 0; i < r1.nboilers; i++)
            {
                r1.boilers[i] = this.equateboiler(t1.boilers[i]);
            }
            for (int i = 0; i < r1.nchillers; i++)
            {
                r1.chillers[i] = this.equatechiller(t1.chillers[i]);
            }
            for (int i = 0; i < r1.ntowers; i++)
            {
                r1.towers[i] = this.equatetower(t1.towers[i]);
            }
            return r1;
        }
        /// <summary>
        /// Pulls the outdoor air settings of a unitary zone into a templateoam, renaming the
        /// oaflowrate* fields to outdoorairflowrate*. minsaflowfraction is not assigned and keeps
        /// its default.
        /// </summary>
        public EnergyPlusLibrary.templateoam equateoamwithzoneunitary(EnergyPlusLibrary.EPTemplateZoneUnitary t1)
        {
            EnergyPlusLibrary.templateoam r1 = new templateoam();

            r1.zonename = t1.zonename;
            r1.outdoorairmethod = t1.outdoorairmethod;
            r1.outdoorairflowrateperperson = t1.oaflowrateperperson;
            r1.outdoorairflowrateperzonefloorarea = t1.oaflowrateperzonefloorarea;
            r1.outdoorairflowrateperzone = t1.oaflowrateperzone;
            return r1;
        }

        /// <summary>
        /// Outdoor air settings of a VAV zone; unlike the unitary version it also fills
        /// minsaflowfraction from supplyairminflowfraction.
        /// </summary>
        public EnergyPlusLibrary.templateoam equateoamwithzonevav(EnergyPlusLibrary.EPTemplateZoneVAV t1)
        {
            EnergyPlusLibrary.templateoam r1 = new templateoam();

            r1.zonename = t1.zonename;
            r1.outdoorairmethod = t1.outdoorairmethod;
            r1.minsaflowfraction = t1.supplyairminflowfraction;
            r1.outdoorairflowrateperperson = t1.outdoorairflowrateperperson;
            r1.outdoorairflowrateperzone = t1.outdoorairflowrateperzone;
            r1.outdoorairflowrateperzonefloorarea =  t1.outdoorairflowrateperzonefloorarea;
            return r1;
        }

        /// <summary>
        /// Baseboard settings of a unitary zone. baseboardschedule, baseboardheatingtype and
        /// baseboardheatingcap become schedule, baseboardtype and capacity, tagged with the zone
        /// name.
        /// </summary>
        public EnergyPlusLibrary.templatebaseboard equatebaseboaredwithzoneunitary(EnergyPlusLibrary.EPTemplateZoneUnitary t1)
        {
            EnergyPlusLibrary.templatebaseboard f1 = new templatebaseboard();
            f1.zonename = t1.zonename;
            f1.schedule = t1.baseboardschedule;
            f1.baseboardtype = t1.baseboardheatingtype;
            f1.capacity = t1.baseboardheatingcap;

            return f1;
        }

        /// <summary>
        /// VAV zone version of the baseboard extraction; the source fields are spelled
        /// baseboardheatingschedule and baseboardheatertype.
        /// </summary>
        public EnergyPlusLibrary.templatebaseboard equatebaseboardwithzonevav(EnergyPlusLibrary.EPTemplateZoneVAV t1)
        {
            EnergyPlusLibrary.templatebaseboard f1 = new templatebaseboard();
            f1.zonename = t1.zonename;
            f1.schedule = t1.baseboardheatingschedule;
            f1.baseboardtype = t1.baseboardheatertype;
            f1.capacity = t1.baseboardheatingcap;

            return f1;
        }

        /// <summary>
        /// Reheat coil settings of a VAV zone: type, schedule and heating damper action, tagged
        /// with the zone name.
        /// </summary>
        public EnergyPlusLibrary.templaterhcoil equaterhwithzonevav(EnergyPlusLibrary.EPTemplateZoneVAV t1)
        {
            EnergyPlusLibrary.templaterhcoil r1 = new templaterhcoil();
            r1.zonename = t1.zonename;
            r1.rhtype = t1.reheatcoiltype;
            r1.rhschedule = t1.reheatcoilschedule;
            r1.rhdamper = t1.heatingdamperaction;

            return r1;
        }

        /// <summary>
        /// Fan-powered box settings of a fan-powered VAV zone: fan pressure rise, motor and total
        /// efficiencies, flow type, secondary maximum flow and parallel fan on-flow fraction, under
        /// the shorter templatefpb names.
        /// </summary>
        public EnergyPlusLibrary.templatefpb equatefpbwithzonevavfpb(EnergyPlusLibrary.EPTemplateZoneVAVFanPowered t1)
        {
            EnergyPlusLibrary.templatefpb f1 = new templatefpb();
            f1.fanpressure = t1.fandeltapressure;
            f1.flowtype = t1.flowtype;
            f1.motorefficiency = t1.fanmotorefficiency;
            f1.totalefficiency = t1.fantotalefficiency;
            f1.zonename = t1.zonename;
            f1.secondarysupplymaxflowrate = t1.secondarysupplymaxflowrate;
            f1.parallelfanonflowfraction = t1.parallelfanonflowfraction;
            return f1;
        }

        /// <summary>
        /// Outdoor air settings of a fan-powered VAV zone. minsaflowfraction is not assigned and
        /// keeps its default, and primarysupplyminflowfraction is not read.
        /// </summary>
        public EnergyPlusLibrary.templateoam equateoamswithzonevavfpb(EnergyPlusLibrary.EPTemplateZoneVAVFanPowered t1)
        {
            EnergyPlusLibrary.templateoam o1 = new templateoam();

            o1.outdoorairflowrateperperson = t1.outdoorairflowrateperperson;
            o1.outdoorairflowrateperzone = t1.outdoorairflowrateperzone;
            o1.outdoorairflowrateperzonefloorarea = t1.outdoorairflowrateperzonefloorarea;
            o1.outdoorairmethod = t1.outdoorairmethod;
            o1.zonename = t1.zonename;
            
            return o1;
        }

        /// <summary>
        /// Baseboard settings of a fan-powered VAV zone, where the capacity comes from
        /// baseboardheatingcapacity rather than the ...cap spelling of the other zone types.
        /// </summary>
        public EnergyPlusLibrary.templatebaseboard equatebaseboardwithzonevavfpb(EnergyPlusLibrary.EPTemplateZoneVAVFanPowered t1)
        {
            EnergyPlusLibrary.templatebaseboard f1 = new templatebaseboard();
            f1.baseboardtype = t1.baseboardheatingtype;
            f1.schedule = t1.baseboardheatingschedule;
            f1.zonename = t1.zonename;
            f1.capacity = t1.baseboardheatingcapacity;

            return f1;
        }

        /// <summary>
        /// Reheat coil settings of a fan-powered VAV zone. Only type, schedule and zone name are
        /// read, so rhdamper keeps its default.
        /// </summary>
        public EnergyPlusLibrary.templaterhcoil equaterhcoilwithzonevavfpb(EnergyPlusLibrary.EPTemplateZoneVAVFanPowered t1)
        {
            EnergyPlusLibrary.templaterhcoil r1 = new templaterhcoil();

            r1.rhschedule = t1.reheatcoilschedule;
            r1.rhtype = t1.reheatcoiltype;
            r1.zonename = t1.zonename;

            return r1;
        }

        /// <summary>
        /// Same-type copy for water-cooled fan-powered VAV templates, matching equatewatercooledvav
        /// step for step except that zones are copied with equatevavfanpowered. The chilled water
        /// loop again has no null check.
        /// </summary>
        public EnergyPlusLibrary.TemplateWatercooledFanpoweredVAV equatewatercooledvavfanpowered(EnergyPlusLibrary.TemplateWatercooledFanpoweredVAV t1)
        {
            EnergyPlusLibrary.TemplateWatercooledFanpoweredVAV r1 = new TemplateWatercooledFanpoweredVAV();
            r1 = new TemplateWatercooledFanpoweredVAV();
            r1.templatethermostat = new EPTemplateThermostat();
            r1.templatethermostat = this.equatethermostat(t1.templatethermostat);
            r1.pumppowers = this.equatetemplatepumppowers(t1.pumppowers);
            r1.nattachedzones = t1.nattachedzones;
            r1.nboilers = t1.nboilers;
            r1.nchillers = t1.nchillers;
            r1.ntowers = t1.ntowers;
            r1.systemvav = new EPTemplateSystemVAV();
            r1.systemvav = this.equatesystemvav(t1.systemvav);
            Equateclass eqtclass4 = new Equateclass();
            r1.electricchiller = new EPelectricchiller();
            r1.electricchiller = eqtclass4.equateelectricchiller(t1.electricchiller);
            r1.chilledwaterloop = new EPTemplatePlantChilledWaterLoop();
            r1.chilledwaterloop = this.equatecwloop(t1.chilledwaterloop);
            r1.hotwater = t1.hotwater;
            r1.systemname = t1.systemname;
 
            if (r1.hotwater)
            {
                r1.hotwaterloop = new EPTemplatePlantHotWaterLoop();
                r1.hotwaterloop = this.equatehwloop(t1.hotwaterloop);
            }

            for (int i = 0; i < r1.nattachedzones; i++)
            {
                r1.attachedzonenames[i] = t1.attachedzonenames[i];
                r1.zonevavfanpowered[i] = new EPTemplateZoneVAVFanPowered();
                r1.zonevavfanpowered[i] = this.equatevavfanpowered(t1.zonevavfanpowered[i]);
            }
            for (int i = 0; i < r1.nboilers; i++)
            {
                r1.boilers[i] = new EPTemplatePlantBoiler();
                r1.boilers[i] = this.equateboiler(t1.boilers[i]);
            }
            for (int i = 0; i < r1.nchillers; i++)
            {
                r1.chillers[i] = new EPTemplatePlantChiller();
                r1.chillers[i] = this.equatechiller(t1.chillers[i]);
            }
            for (int i = 0; i < r1.ntowers; i++)
            {
                r1.towers[i] = new EPTemplatePlantTower();
                r1.towers[i] = this.equatetower(t1.towers[i]);
            }
            return r1;
        }

        /// <summary>
        /// Copies the thermostat name, the heating and cooling setpoint schedules and the constant
        /// setpoints; coolingsetpoinschedule is spelled this way on both sides. Every template
        /// conversion and copy above calls it for the template thermostat, so a null thermostat
        /// fails there first.
        /// </summary>
        public EnergyPlusLibrary.EPTemplateThermostat equatethermostat(EnergyPlusLibrary.EPTemplateThermostat t1)
        {
            EnergyPlusLibrary.EPTemplateThermostat r1 = new EPTemplateThermostat();
            r1.name = t1.name;
            r1.heatingsetpointschedule = t1.heatingsetpointschedule;
            r1.coolingsetpoinschedule = t1.coolingsetpoinschedule;
            r1.constantheatingsetpoint = t1.constantheatingsetpoint;
            r1.constantcoolingsetpoint = t1.constantcoolingsetpoint;
            return r1;
        }

        /// <summary>
        /// Copies a unitary zone record: zone, system and thermostat names, flow sizing, outdoor
        /// air method and rates, plenums and baseboard settings. It is used both by same-type
        /// copies and by the conversions between packaged DX and heat pump templates.
        /// </summary>
        public EnergyPlusLibrary.EPTemplateZoneUnitary equatezoneunitary(EnergyPlusLibrary.EPTemplateZoneUnitary z1)
        {
            EnergyPlusLibrary.EPTemplateZoneUnitary r1 = new EPTemplateZoneUnitary();
            r1.unitarysystemname = z1.unitarysystemname;
            r1.thermostatname = z1.thermostatname;
            r1.supplyairmaxflow = z1.supplyairmaxflow;
            r1.supplyairsizingfactor = z1.supplyairsizingfactor;
            r1.outdoorairmethod = z1.outdoorairmethod;
            r1.oaflowrateperperson = z1.oaflowrateperperson;
            r1.oaflowrateperzonefloorarea = z1.oaflowrateperzonefloorarea;
            r1.oaflowrateperzone = z1.oaflowrateperzone;
            r1.supplyplenumname = z1.supplyplenumname;
            r1.returnplenumname = z1.returnplenumname;
            r1.baseboardheatingtype = z1.baseboardheatingtype;
            r1.baseboardschedule = z1.baseboardschedule;
            r1.baseboardheatingcap = z1.baseboardheatingcap;
            r1.zonename = z1.zonename;
            return r1;
        }

        /// <summary>
        /// Copies a VAV zone record, including the minimum flow fraction and the reheat coil and
        /// damper settings. The conversions between water-cooled VAV and DX VAV use it because both
        /// sides hold this record type.
        /// </summary>
        public EnergyPlusLibrary.EPTemplateZoneVAV equatezonevav(EnergyPlusLibrary.EPTemplateZoneVAV v1)
        {
            EnergyPlusLibrary.EPTemplateZoneVAV r1 = new EPTemplateZoneVAV();
            r1.zonename = v1.zonename;
            r1.templatezonevavsystemname = v1.templatezonevavsystemname;
            r1.templatethermostatname = v1.templatethermostatname;
            r1.supplyairmaxflowrate = v1.supplyairmaxflowrate;
            r1.supplyairsizingfactor = v1.supplyairsizingfactor;
            r1.supplyairminflowfraction = v1.supplyairminflowfraction;
            r1.outdoorairmethod = v1.outdoorairmethod;
            r1.outdoorairflowrateperperson = v1.outdoorairflowrateperperson;
            r1.outdoorairflowrateperzonefloorarea = v1.outdoorairflowrateperzonefloorarea;
            r1.outdoorairflowrateperzone = v1.outdoorairflowrateperzone;
            r1.reheatcoiltype = v1.reheatcoiltype;
            r1.reheatcoilschedule = v1.reheatcoilschedule;
            r1.heatingdamperaction = v1.heatingdamperaction;
            r1.supplyplenumname = v1.supplyplenumname;
            r1.returnplenumname = v1.returnplenumname;
            r1.baseboardheatertype = v1.baseboardheatertype;
            r1.baseboardheatingschedule = v1.baseboardheatingschedule;
            r1.baseboardheatingcap = v1.baseboardheatingcap;
            return r1;
        }

        /// <summary>
        /// Copies a fan-powered VAV zone record: primary and secondary flows, flow type, parallel
        /// fan fraction, fan performance, reheat, plenums and baseboard.
        /// </summary>
        public EnergyPlusLibrary.EPTemplateZoneVAVFanPowered equatevavfanpowered(EnergyPlusLibrary.EPTemplateZoneVAVFanPowered v1)
        {
            EnergyPlusLibrary.EPTemplateZoneVAVFanPowered r1 = new EPTemplateZoneVAVFanPowered();
            r1.zonename = v1.zonename;
            r1.templatevavsystemname = v1.templatevavsystemname;
            r1.templatethermostatname = v1.templatethermostatname;
            r1.primarysupplymaxflowrate = v1.primarysupplymaxflowrate;
            r1.supplyairsizingfactor = v1.supplyairsizingfactor;
            r1.primarysupplyminflowfraction = v1.primarysupplyminflowfraction;
            r1.secondarysupplymaxflowrate = v1.secondarysupplymaxflowrate;
            r1.flowtype = v1.flowtype;
            r1.parallelfanonflowfraction = v1.parallelfanonflowfraction;
            r1.outdoorairmethod = v1.outdoorairmethod;
            r1.outdoorairflowrateperperson = v1.outdoorairflowrateperperson;
            r1.outdoorairflowrateperzonefloorarea = v1.outdoorairflowrateperzonefloorarea;
            r1.outdoorairflowrateperzone = v1.outdoorairflowrateperzone;
            r1.reheatcoiltype = v1.reheatcoiltype;
            r1.reheatcoilschedule = v1.reheatcoilschedule;
            r1.fantotalefficiency = v1.fantotalefficiency;
            r1.fandeltapressure = v1.fandeltapressure;
            r1.fanmotorefficiency = v1.fanmotorefficiency;
            r1.supplyplenumname = v1.supplyplenumname;
            r1.returnplenumname = v1.returnplenumname;
            r1.baseboardheatingtype = v1.baseboardheatingtype;
            r1.baseboardheatingschedule = v1.baseboardheatingschedule;
            r1.baseboardheatingcapacity = v1.baseboardheatingcapacity;
            return r1;
        }

        /// <summary>
        /// Copies a unitary system record field by field under identical names, including the
        /// dehumidification fields that the heat pump conversions skip.
        /// </summary>
        public EnergyPlusLibrary.EPTemplateSystemUnitary equatesystemunitary(EnergyPlusLibrary.EPTemplateSystemUnitary s1)
        {
            EnergyPlusLibrary.EPTemplateSystemUnitary r1 = new EPTemplateSystemUnitary();
            r1.name = s1.name;
            r1.availschedname = s1.availschedname;
            r1.controlzone = s1.controlzone;
            r1.supplyfanmaxflowrate = s1.supplyfanmaxflowrate;
            r1.supplyfanopmodeschedulename = s1.supplyfanopmodeschedulename;
            r1.supplyfantotalefficiency = s1.supplyfantotalefficiency;
            r1.supplyfandeltapressure = s1.supplyfandeltapressure;
            r1.supplyfanmotorefficiency = s1.supplyfanmotorefficiency;
            r1.supplyfanmotorinairstreamfraction = s1.supplyfanmotorinairstreamfraction;
            r1.coolingcoiltype = s1.coolingcoiltype;
            r1.coolingcoilschedule = s1.coolingcoilschedule;
            r1.coolingcoilcap = s1.coolingcoilcap;
            r1.coolingcoilshr = s1.coolingcoilshr;
            r1.coolingcoilcop = s1.coolingcoilcop;
            r1.heatingcoiltype = s1.heatingcoiltype;
            r1.heatingcoilschedule = s1.heatingcoilschedule;
            r1.heatingcoilcap = s1.heatingcoilcap;
            r1.gasheatingcoileff = s1.gasheatingcoileff;
            r1.gasheatingparasiticelectricload = s1.gasheatingparasiticelectricload;
            r1.maxoaflowrate = s1.maxoaflowrate;
            r1.minoaflowrate = s1.minoaflowrate;
            r1.minoaschedule = s1.minoaschedule;
            r1.economizertype = s1.economizertype;
            r1.economizerlockout = s1.economizerlockout;
            r1.economizeruppertemplimit = s1.economizeruppertemplimit;
            r1.economizerlowertemplimit = s1.economizerlowertemplimit;
            r1.economizerupperenthalpylimit = s1.economizerupperenthalpylimit;
            r1.supplyplenumname = s1.supplyplenumname;
            r1.returnplenumname = s1.returnplenumname;
            r1.supplyfanplacement = s1.supplyfanplacement;
            r1.nightcyclecontrol = s1.nightcyclecontrol;
            r1.nightcyclecontrolzone = s1.nightcyclecontrolzone;
            r1.heatrecoverytype = s1.heatrecoverytype;
            r1.sensibleheatrecovereff = s1.sensibleheatrecovereff;
            r1.latentheatrecoveryeff = s1.latentheatrecoveryeff;
            r1.dehumidificationicontroltype = s1.dehumidificationicontroltype;
            r1.dehumidificationcontrolzone = s1.dehumidificationcontrolzone;
            r1.dehumidificationsetpoint = s1.dehumidificationsetpoint;
            r1.humidifiertype = s1.humidifiertype;
            r1.humidifierschedule = s1.humidifierschedule;
            r1.humidifiercapacity = s1.humidifiercapacity;
            r1.humidifierratedpower = s1.humidifierratedpower;
            r1.humidifercontrolzone = s1.humidifercontrolzone;
            r1.humidifersetpoint = s1.humidifersetpoint;
            r1.compressortype = s1.compressortype;
            r1.minplr = s1.minplr;
            r1.plfcurve1 = s1.plfcurve1;
            r1.plfcurve2 = s1.plfcurve2;
            r1.elecenthalpycurve = s1.elecenthalpycurve;
            return r1;
        }

        /// <summary>
        /// Copies a heat pump system record. It includes the heating and no-load flows, the hp*
        /// heating coil and defrost fields and the supplemental coil maximum outdoor dry-bulb, all
        /// of which the conversions to other system kinds leave behind.
        /// </summary>
        public EnergyPlusLibrary.EPTemplateSystemUnitaryHeatPumpAirToAir equatesystemunitaryheatpump(EnergyPlusLibrary.EPTemplateSystemUnitaryHeatPumpAirToAir hp1)
        {
            EnergyPlusLibrary.EPTemplateSystemUnitaryHeatPumpAirToAir r1 = new EPTemplateSystemUnitaryHeatPumpAirToAir();
            r1.name = hp1.name;
            r1.availschedname = hp1.availschedname;
            r1.controlzone = hp1.controlzone;
            r1.coolingsupplyairflowrate = hp1.coolingsupplyairflowrate;
            r1.heatingsupplyairflowrate = hp1.heatingsupplyairflowrate;
            r1.noloadsupplyairflowrate = hp1.noloadsupplyairflowrate;
            r1.supplyfanopschedule = hp1.supplyfanopschedule;
            r1.supplyfanplacement = hp1.supplyfanplacement;
            r1.supplyfantotaleff = hp1.supplyfantotaleff;
            r1.supplyfandeltapressure = hp1.supplyfandeltapressure;
            r1.supplyfanmotoreff = hp1.supplyfanmotoreff;
            r1.supplyfanmotorinairstream = hp1.supplyfanmotorinairstream;
            r1.coolingcoiltype = hp1.coolingcoiltype;
            r1.coolingcoilschedule = hp1.coolingcoilschedule;
            r1.coolingcoilcap = hp1.coolingcoilcap;
            r1.coolingcoilshr = hp1.coolingcoilshr;
            r1.coolingcoilcop = hp1.coolingcoilcop;
            r1.hpheatingcoiltype = hp1.hpheatingcoiltype;
            r1.hpheatingcoilschedule = hp1.hpheatingcoilschedule;
            r1.hpheatingcoilcap = hp1.hpheatingcoilcap;
            r1.hpheatingcoilcop = hp1.hpheatingcoilcop;
            r1.hpminoadb = hp1.hpminoadb;
            r1.hpdefrostmaxoadb = hp1.hpdefrostmaxoadb;
            r1.hpdefroststrategy = hp1.hpdefroststrategy;
            r1.hpdefrostcontrol = hp1.hpdefrostcontrol;
            r1.hpdefrosttimeperiod = hp1.hpdefrosttimeperiod;
            r1.suppheatingcoiltype = hp1.suppheatingcoiltype;
            r1.suppheatingcoilschedule = hp1.suppheatingcoilschedule;
            r1.suppheatingcoilcap = hp1.suppheatingcoilcap;
            r1.suppheatingcoilmaxoadb = hp1.suppheatingcoilmaxoadb;
            r1.suppgaseff = hp1.suppgaseff;
            r1.suppgasparasiticload = hp1.suppgasparasiticload;
            r1.maxoaflowrate = hp1.maxoaflowrate;
            r1.minoaflowrate = hp1.minoaflowrate;
            r1.minoaschedule = hp1.minoaschedule;
            r1.economizertype = hp1.economizertype;
            r1.economizerlockout = hp1.economizerlockout;
            r1.economizermaxlimitdrybulb = hp1.economizermaxlimitdrybulb;
            r1.economizermaxlimitenthalpy = hp1.economizermaxlimitenthalpy;
            r1.economizermaxlimitdewpoint = hp1.economizermaxlimitdewpoint;
            r1.economizerminlimitdrybulb = hp1.economizerminlimitdrybulb;
            r1.supplyplenumname = hp1.supplyplenumname;
            r1.returnplenumname = hp1.returnplenumname;
            r1.nightcyclecontrol = hp1.nightcyclecontrol;
            r1.nightcyclecontrolzone = hp1.nightcyclecontrolzone;
            r1.heatrecoverytype = hp1.heatrecoverytype;
            r1.sensibleheatrecovereff = hp1.sensibleheatrecovereff;
            r1.latentheatrecoveryeff = hp1.latentheatrecoveryeff;
            r1.humidifiertype = hp1.humidifiertype;
            r1.humidifierschedule = hp1.humidifierschedule;
            r1.humidifiercapacity = hp1.humidifiercapacity;
            r1.humidifierratedpower = hp1.humidifierratedpower;
            r1.humidifercontrolzone = hp1.humidifercontrolzone;
            r1.humidifersetpoint = hp1.humidifersetpoint;
            r1.compressortype = hp1.compressortype;
            r1.minplr = hp1.minplr;
            r1.plfcurve1 = hp1.plfcurve1;
            r1.plfcurve2 = hp1.plfcurve2;
            r1.elecenthalpycurve = hp1.elecenthalpycurve;
            return r1;
        }

        /// <summary>
        /// Copies a VAV system record, including preheat coil fields, minimum static pressure and
        /// fan curve. The fan coefficients are written element by element into the new record's own
        /// collection.
        /// </summary>
        public EnergyPlusLibrary.EPTemplateSystemVAV equatesystemvav(EnergyPlusLibrary.EPTemplateSystemVAV sv1)
        {
            EnergyPlusLibrary.EPTemplateSystemVAV r1 = new EPTemplateSystemVAV();
            r1.name = sv1.name;
            r1.availschedname = sv1.availschedname;
            r1.supplyfanmaxflow = sv1.supplyfanmaxflow;
            r1.supplyfanminflow = sv1.supplyfanminflow;
            r1.supplyfantotaleff = sv1.supplyfantotaleff;
            r1.supplyfandeltapressure = sv1.supplyfandeltapressure;
            r1.supplyfanmotoreff = sv1.supplyfanmotoreff;
            r1.supplyfanmotorinairstream = sv1.supplyfanmotorinairstream;
            r1.coolingcoiltype = sv1.coolingcoiltype;
            r1.coolingcoilschedule = sv1.coolingcoilschedule;
            r1.coolingcoilsetpointshcedule = sv1.coolingcoilsetpointshcedule;
            r1.coolingcoildesignsetpoint = sv1.coolingcoildesignsetpoint;
            r1.heatingcoiltype = sv1.heatingcoiltype;
            r1.heatingcoilschedule = sv1.heatingcoilschedule;
            r1.heatingcoilsetpointschedule = sv1.heatingcoilsetpointschedule;
            r1.heatingcoildesignsetpoint = sv1.heatingcoildesignsetpoint;
            r1.gasheatingcoileff = sv1.gasheatingcoileff;
            r1.gasheatingparasiticload = sv1.gasheatingparasiticload;
            r1.preheatcoiltype = sv1.preheatcoiltype;
            r1.preheatcoilschedule = sv1.preheatcoilschedule;
            r1.preheatcoilsetpointschedule = sv1.preheatcoilsetpointschedule;
            r1.preheatcoildesignsetpoint = sv1.preheatcoildesignsetpoint;
            r1.gaspreheatcoileff = sv1.gaspreheatcoileff;
            r1.gaspreheatparasiticload = sv1.gaspreheatparasiticload;
            r1.maxoaflowrate = sv1.maxoaflowrate;
            r1.minoaflowrate = sv1.minoaflowrate;
            r1.minoacontroltype = sv1.minoacontroltype;
            r1.minoaschedule = sv1.minoaschedule;
            r1.economizertype = sv1.economizertype;
            r1.economizerlockout = sv1.economizerlockout;
            r1.economizeruppertemplimit = sv1.economizeruppertemplimit;
            r1.economizerlowertemplimit = sv1.economizerlowertemplimit;
            r1.economizerupperenthalpylimit = sv1.economizerupperenthalpylimit;
            r1.supplyplenumname = sv1.supplyplenumname;
            r1.returnplenumname = sv1.returnplenumname;
            r1.supplyfanplacement = sv1.supplyfanplacement;
            r1.supplyfanpartloadpowercoeffs = sv1.supplyfanpartloadpowercoeffs;
            r1.nightcyclecontrol = sv1.nightcyclecontrol;
            r1.nightcyclecontrolzone = sv1.nightcyclecontrolzone;
            r1.heatrecoverytype = sv1.heatrecoverytype;
            r1.sensibleheatrecoveryeff = sv1.sensibleheatrecoveryeff;
            r1.latentheatrecoveryeff = sv1.latentheatrecoveryeff;
            r1.coolingcoilsetpointresettype = sv1.coolingcoilsetpointresettype;
            r1.heatingcoilsetpointresettype = sv1.heatingcoilsetpointresettype;
            r1.dehumidificationcontroltype = sv1.dehumidificationcontroltype;
            r1.dehumidificationcontrolzone = sv1.dehumidificationcontrolzone;
            r1.dehumidificationsetpoint = sv1.dehumidificationsetpoint;
            r1.humidifiertype = sv1.humidifiertype;
            r1.humidifierschedule = sv1.humidifierschedule;
            r1.humidifierratedcap = sv1.humidifierratedcap;
            r1.humidifierratedelecpower = sv1.humidifierratedelecpower;
            r1.humidifiercontrolzone = sv1.humidifiercontrolzone;
            r1.humidifiersetpoint = sv1.humidifiersetpoint;
            r1.minstaticpress = sv1.minstaticpress;
            r1.fullfancurve = sv1.fullfancurve;
            r1.elecenthalpycurve = sv1.elecenthalpycurve;
            // Fixed bound of 5. The source and the new record's fancoefficients must each have at
            // least five entries or indexing throws, and entries past the fifth are not copied.
            for (int i = 0; i < 5; i++)
            {
                r1.fancoefficients[i] = sv1.fancoefficients[i];
            }
            return r1;
        }

        /// <summary>
        /// Copies a packaged VAV system record. It includes coil capacities, SHR, COP, compressor
        /// and part-load data and the dewpoint limit that the conversions to a VAV system do not
        /// carry, plus the same five-entry fan coefficient copy.
        /// </summary>
        public EnergyPlusLibrary.EPTemplateSystemPackagedVAV equatesystempackagedvav(EnergyPlusLibrary.EPTemplateSystemPackagedVAV sv1)
        {
            EnergyPlusLibrary.EPTemplateSystemPackagedVAV r1 = new EPTemplateSystemPackagedVAV();
            r1.name = sv1.name;
            r1.availschedname = sv1.availschedname;
            r1.supplyfanmaxflow = sv1.supplyfanmaxflow;
            r1.supplyfanminflow = sv1.supplyfanminflow;
            r1.supplyfanplacement = sv1.supplyfanplacement;
            r1.supplyfantotaleff = sv1.supplyfantotaleff;
            r1.supplyfandeltapressure = sv1.supplyfandeltapressure;
            r1.supplyfanmotoreff = sv1.supplyfanmotoreff;
            r1.supplyfanmotorinairstream = sv1.supplyfanmotorinairstream;
            r1.coolingcoiltype = sv1.coolingcoiltype;
            r1.coolingcoilschedule = sv1.coolingcoilschedule;
            r1.coolingcoilsetpointshcedule = sv1.coolingcoilsetpointshcedule;
            r1.coolingcoildesignsetpoint = sv1.coolingcoildesignsetpoint;
            r1.coolingcoilcap = sv1.coolingcoilcap;
            r1.coolingcoilshr = sv1.coolingcoilshr;
            r1.coolingcoilcop = sv1.coolingcoilcop;
            r1.heatingcoiltype = sv1.heatingcoiltype;
            r1.heatingcoilschedule = sv1.heatingcoilschedule;
            r1.heatingcoilsetpointschedule = sv1.heatingcoilsetpointschedule;
            r1.heatingcoildesignsetpoint = sv1.heatingcoildesignsetpoint;
            r1.heatingcoilcap = sv1.heatingcoilcap;
            r1.gasheatingcoileff = sv1.gasheatingcoileff;
            r1.gasheatingparasiticload = sv1.gasheatingparasiticload;
            r1.maxoaflowrate = sv1.maxoaflowrate;
            r1.minoaflowrate = sv1.minoaflowrate;
            r1.minoacontroltype = sv1.minoacontroltype;
            r1.minoaschedule = sv1.minoaschedule;
            r1.economizertype = sv1.economizertype;
            r1.economizerlockout = sv1.economizerlockout;
            r1.economizermaxlimitdrybulb = sv1.economizermaxlimitdrybulb;
            r1.economizermaxlimitenthalpy = sv1.economizermaxlimitenthalpy;
            r1.economizermaxlimitdewpoint = sv1.economizermaxlimitdewpoint;
            r1.economizerminlimitdrybulb = sv1.economizerminlimitdrybulb;
            r1.supplyplenumname = sv1.supplyplenumname;
            r1.returnplenumname = sv1.returnplenumname;
            r1.supplyfanpartloadpowercoeffs = sv1.supplyfanpartloadpowercoeffs;
            r1.nightcyclecontrol = sv1.nightcyclecontrol;
            r1.nightcyclecontrolzone = sv1.nightcyclecontrolzone;
            r1.heatrecoverytype = sv1.heatrecoverytype;
            r1.sensibleheatrecoveryeff = sv1.sensibleheatrecoveryeff;
            r1.latentheatrecoveryeff = sv1.latentheatrecoveryeff;
            r1.coolingcoilsetpointresettype = sv1.coolingcoilsetpointresettype;
            r1.heatingcoilsetpointresettype = sv1.heatingcoilsetpointresettype;
            r1.dehumidificationcontroltype = sv1.dehumidificationcontroltype;
            r1.dehumidificationcontrolzone = sv1.dehumidificationcontrolzone;
            r1.dehumidificationsetpoint = sv1.dehumidificationsetpoint;
            r1.humidifiertype = sv1.humidifiertype;
            r1.humidifierschedule = sv1.humidifierschedule;
            r1.humidifierratedcap = sv1.humidifierratedcap;
            r1.humidifierratedelecpower = sv1.humidifierratedelecpower;
            r1.humidifiercontrolzone = sv1.humidifiercontrolzone;
            r1.humidifiersetpoint = sv1.humidifiersetpoint;
            r1.compressortype = sv1.compressortype;
            r1.minplr = sv1.minplr;
            r1.plfcurve1 = sv1.plfcurve1;
            r1.plfcurve2 = sv1.plfcurve2;
            r1.minstaticpress = sv1.minstaticpress;
            r1.fullfancurve = sv1.fullfancurve;
            r1.elecenthalpycurve = sv1.elecenthalpycurve;
            // Same five-entry bound as in equatesystemvav, with the same requirement on both
            // collections.
            for (int i = 0; i < 5; i++)
            {
                r1.fancoefficients[i] = sv1.fancoefficients[i];
            }
            return r1;
        }
        
        /// <summary>
        /// Copies a chiller record: type, capacity, nominal COP, condenser type, priority and
        /// sizing factor.
        /// </summary>
        public EnergyPlusLibrary.EPTemplatePlantChiller equatechiller(EnergyPlusLibrary.EPTemplatePlantChiller c1)
        {
            EnergyPlusLibrary.EPTemplatePlantChiller r1 = new EPTemplatePlantChiller();
            r1.name = c1.name;
            r1.chillertype = c1.chillertype;
            r1.capacity = c1.capacity;
            r1.nominalcop = c1.nominalcop;
            r1.condensertype = c1.condensertype;
            r1.priority = c1.priority;
            r1.sizingfactor = c1.sizingfactor;
            return r1;
        }

        /// <summary>
        /// Copies a cooling tower record: high- and low-speed capacities and fan powers,
        /// free-convection capacity, priority and sizing factor.
        /// </summary>
        public EPTemplatePlantTower equatetower(EnergyPlusLibrary.EPTemplatePlantTower t1)
        {
            EnergyPlusLibrary.EPTemplatePlantTower r1 = new EPTemplatePlantTower();
            r1.name = t1.name;
            r1.towertype = t1.towertype;
            r1.highspeednomcap = t1.highspeednomcap;
            r1.highspeedfanpower = t1.highspeedfanpower;
            r1.lowspeednomcap = t1.lowspeednomcap;
            r1.lowspeedfanpower = t1.lowspeedfanpower;
            r1.freeconvectioncap = t1.freeconvectioncap;
            r1.priority = t1.priority;
            r1.sizingfactor = t1.sizingfactor;
            return r1;
        }

        /// <summary>
        /// Copies a boiler record: type, capacity, efficiency, fuel type, priority and sizing
        /// factor.
        /// </summary>
        public EnergyPlusLibrary.EPTemplatePlantBoiler equateboiler(EnergyPlusLibrary.EPTemplatePlantBoiler b1)
        {
            EnergyPlusLibrary.EPTemplatePlantBoiler r1 = new EPTemplatePlantBoiler();
            r1.name = b1.name;
            r1.boilertype = b1.boilertype;
            r1.capacity = b1.capacity;
            r1.efficiency = b1.efficiency;
            r1.fueltype = b1.fueltype;
            r1.priority = b1.priority;
            r1.sizingfactor = b1.sizingfactor;
            return r1;
        }

        /// <summary>
        /// Copies a hot water loop record, including pump settings, operation scheme, setpoint and
        /// the outdoor dry-bulb reset pairs. Callers guard it with a null check or the hotwater
        /// flag, except equatefancoilsystem.
        /// </summary>
        public EnergyPlusLibrary.EPTemplatePlantHotWaterLoop equatehwloop(EnergyPlusLibrary.EPTemplatePlantHotWaterLoop hw1)
        {
            EnergyPlusLibrary.EPTemplatePlantHotWaterLoop r1 = new EPTemplatePlantHotWaterLoop();
            r1.name = hw1.name;
            r1.pumpschedulename = hw1.pumpschedulename;
            r1.pumpcontroltype = hw1.pumpcontroltype;
            r1.hotwaterplantopschemetype = hw1.hotwaterplantopschemetype;
            r1.hotwaterplanteqopschemename = hw1.hotwaterplanteqopschemename;
            r1.hotwatersetpointschedule = hw1.hotwatersetpointschedule;
            r1.hotwaterdesignsetpoint = hw1.hotwaterdesignsetpoint;
            r1.hotwaterpumpconfig = hw1.hotwaterpumpconfig;
            r1.hotwaterpumpratedhead = hw1.hotwaterpumpratedhead;
            r1.hotwatersetpointresettype = hw1.hotwatersetpointresettype;
            r1.hotwatersetpointodblow = hw1.hotwatersetpointodblow;
            r1.hotwaterresetodblow = hw1.hotwaterresetodblow;
            r1.hotwatersetpointodbhigh = hw1.hotwatersetpointodbhigh;
            r1.hotwaterresetodbhigh = hw1.hotwaterresetodbhigh;
            return r1;
        }

        /// <summary>
        /// Copies a chilled water loop record, including chilled and condenser water pump heads,
        /// setpoints and the outdoor dry-bulb reset pairs. The two full-plant conversions
        /// null-check its argument; the same-type copies do not.
        /// </summary>
        public EnergyPlusLibrary.EPTemplatePlantChilledWaterLoop equatecwloop(EnergyPlusLibrary.EPTemplatePlantChilledWaterLoop cw1)
        {
            EnergyPlusLibrary.EPTemplatePlantChilledWaterLoop r1 = new EPTemplatePlantChilledWaterLoop();
            r1.name = cw1.name;
            r1.pumpschedulename = cw1.pumpschedulename;
            r1.pumpcontroltype = cw1.pumpcontroltype;
            r1.chillerplantopschemetype = cw1.chillerplantopschemetype;
            r1.chillerequipopschemename = cw1.chillerequipopschemename;
            r1.chilledwatersetpointschedule = cw1.chilledwatersetpointschedule;
            r1.chilledwatersetpoint = cw1.chilledwatersetpoint;
            r1.chilledwaterpumpconfig = cw1.chilledwaterpumpconfig;
            r1.primarychilledwaterpumphead = cw1.primarychilledwaterpumphead;
            r1.secondarychilledwaterpumphead = cw1.secondarychilledwaterpumphead;
            r1.condenserplantopscheme = cw1.condenserplantopscheme;
            r1.condenserequipopschemename = cw1.condenserequipopschemename;
            r1.condenserwatertempcontroltype = cw1.condenserwatertempcontroltype;
            r1.condenserwatersetpointschedule = cw1.condenserwatersetpointschedule;
            r1.condenserwatersetpoint = cw1.condenserwatersetpoint;
            r1.condenserwaterpumphead = cw1.condenserwaterpumphead;
            r1.chilledwatersetpointresettype = cw1.chilledwatersetpointresettype;
            r1.chilledwatersetpointatodblow = cw1.chilledwatersetpointatodblow;
            r1.chilledwaterresetodblow = cw1.chilledwaterresetodblow;
            r1.chilledwatersetpointodbhigh = cw1.chilledwatersetpointodbhigh;
            r1.chilledwaterresetodbhigh = cw1.chilledwaterresetodbhigh;
            return r1;
        }

        /// <summary>
        /// Copies a zone fan coil record: flows, outdoor air settings, fan performance, and the
        /// cooling and heating coil types, schedules and design setpoints.
        /// </summary>
        public EnergyPlusLibrary.EPTemplateZoneFanCoil equatefancoil(EnergyPlusLibrary.EPTemplateZoneFanCoil fc1)
        {
            EnergyPlusLibrary.EPTemplateZoneFanCoil r1 = new EPTemplateZoneFanCoil();
            r1.zonename = fc1.zonename;
            r1.templatethermostatname = fc1.templatethermostatname;
            r1.supplyairmaxflowrate = fc1.supplyairmaxflowrate;
            r1.supplyairsizingfactor = fc1.supplyairsizingfactor;
            r1.outdoorairmethod = fc1.outdoorairmethod;
            r1.outdoorairflowrateperperson = fc1.outdoorairflowrateperperson;
            r1.outdoorairflowrateperarea = fc1.outdoorairflowrateperarea;
            r1.outdoorairflowrateperzone = fc1.outdoorairflowrateperzone;
            r1.availabilityschedule = fc1.availabilityschedule;
            r1.totalefficiency = fc1.totalefficiency;
            r1.deltapressure = fc1.deltapressure;
            r1.motorefficiency = fc1.motorefficiency;
            r1.motorinairstream = fc1.motorinairstream;
            r1.coolingcoiltype = fc1.coolingcoiltype;
            r1.coolingavailschedule = fc1.coolingavailschedule;
            r1.coolingcoildesignsetpoint = fc1.coolingcoildesignsetpoint;
            r1.heatingcoiltype = fc1.heatingcoiltype;
            r1.heatingavailschedule = fc1.heatingavailschedule;
            r1.heatingcoildesignsetpoint = fc1.heatingcoildesignsetpoint;
            return r1;
        }

        /// <summary>
        /// Copies a templateoam record, including minsaflowfraction, which the zone extractors
        /// above fill only for VAV zones.
        /// </summary>
        public EnergyPlusLibrary.templateoam equateoams(EnergyPlusLibrary.templateoam t1)
        {
            EnergyPlusLibrary.templateoam o1 = new templateoam();

            o1.outdoorairmethod = t1.outdoorairmethod;
            o1.zonename = t1.zonename;
            o1.outdoorairflowrateperperson = t1.outdoorairflowrateperperson;
            o1.outdoorairflowrateperzonefloorarea = t1.outdoorairflowrateperzonefloorarea;
            o1.outdoorairflowrateperzone = t1.outdoorairflowrateperzone;
            o1.minsaflowfraction = t1.minsaflowfraction;

            return o1;

        }

        /// <summary>
        /// Copies a templatebaseboard record: type, schedule, zone name and capacity.
        /// </summary>
        public EnergyPlusLibrary.templatebaseboard equatetemplatebaseboards(EnergyPlusLibrary.templatebaseboard t1)
        {
            EnergyPlusLibrary.templatebaseboard b1 = new templatebaseboard();
            b1.baseboardtype = t1.baseboardtype;
            b1.schedule = t1.schedule;
            b1.zonename = t1.zonename;
            b1.capacity = t1.capacity;

            return b1;
        }

        /// <summary>
        /// Copies a templaterhcoil record, including the damper action that the fan-powered
        /// extractor leaves at its default.
        /// </summary>
        public EnergyPlusLibrary.templaterhcoil equatetemplaterhcoil(EnergyPlusLibrary.templaterhcoil rh1)
        {
            EnergyPlusLibrary.templaterhcoil r1 = new templaterhcoil();
            r1.rhdamper = rh1.rhdamper;
            r1.rhschedule = rh1.rhschedule;
            r1.rhtype = rh1.rhtype;
            r1.zonename = rh1.zonename;

            return r1;
        }

        /// <summary>
        /// Copies a templatefpb record with all seven fields that equatefpbwithzonevavfpb fills.
        /// </summary>
        public EnergyPlusLibrary.templatefpb equatetemplatefpb(EnergyPlusLibrary.templatefpb fpb1)
        {
            EnergyPlusLibrary.templatefpb f1 = new templatefpb();
            f1.fanpressure = fpb1.fanpressure;
            f1.flowtype = fpb1.flowtype;
            f1.motorefficiency = fpb1.motorefficiency;
            f1.parallelfanonflowfraction = fpb1.parallelfanonflowfraction;
            f1.secondarysupplymaxflowrate = fpb1.secondarysupplymaxflowrate;
            f1.totalefficiency = fpb1.totalefficiency;
            f1.zonename = fpb1.zonename;

            return f1;
        }
    }
}
