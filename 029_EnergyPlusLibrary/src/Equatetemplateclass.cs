/*
 * Converts one kind of HVAC system template into another, and duplicates template records, by
 * creating a new target object and assigning fields from the source one at a time. Each
 * system-level conversion carries over the system name, the thermostat and the attached zone
 * names, then turns each zone record and the system record into the target's form. Records that
 * already share a type pass through this class's own equate helpers. Records of a different type
 * go through an equatezoneleveltemplates or equatesystemleveltemplates instance, loaded with
 * SetData and read back with the getter that matches the selector. The class holds no fields, so
 * calls share no state and can run in any order.
 */
namespace EnergyPlusLibrary
{
    /// <summary>
    /// No method here writes to its argument; each builds and returns a new object. Every loop
    /// writes into arrays of a newly constructed target, indexed up to a count taken from the
    /// source. The target type's constructor must therefore supply arrays at least that long, or
    /// indexing throws IndexOutOfRangeException. A null array or a null argument throws
    /// NullReferenceException at the first access.
    /// </summary>
    public class Equatetemplateclass
    {
        /// <summary>
        /// Returns a new pump-power record holding tp1's name and the boiler, chiller, tower-pump
        /// and tower-fan power and type values. A null tp1 throws on the first read. The four
        /// same-type VAV copy methods near the end of the class pass their source's pumppowers
        /// straight into this method.
        /// </summary>
        public templatepumppowers equatetemplatepumppowers(templatepumppowers tp1)
        {
            templatepumppowers t = new templatepumppowers();
            t.name = tp1.name;
            t.boilerpumppower = tp1.boilerpumppower;
            t.boilerpumptype = tp1.boilerpumptype;
            t.chillerpumppower = tp1.chillerpumppower;
            t.chillerpumptype = tp1.chillerpumptype;
            t.towerfanpower = tp1.towerfanpower;
            t.towerfantype = tp1.towerfantype;
            t.towerpumppower = tp1.towerpumppower;
            t.towerpumptype = tp1.towerpumptype;
            return t;
        }

        /// <summary>
        /// Builds a packaged DX template from a heat pump template. Both templates keep their zones
        /// in the unitary zone form, so zone records are duplicated with equatezoneunitary rather
        /// than converted. Only the system record changes type, through a system-level converter
        /// with selector 0 and GetData.
        /// </summary>
        public TemplateDXpackaged equatedxpackagedwithheatpumppackaged(TemplateDXheatpump hp1)
        {
            TemplateDXpackaged dxp = new TemplateDXpackaged();
            // The zone count is set first because the loop below bounds itself on it. With zero
            // zones the loop body never runs, and only the thermostat, the system name and the
            // system record get filled.
            dxp.nattachedzones = hp1.nattachedzones;
            {
                dxp.templatethermostat = equatethermostat(hp1.templatethermostat);
                dxp.systemname = hp1.systemname;
                // Index q pairs each zone name with its zone record. Both source arrays, and both
                // target arrays, must hold at least nattachedzones entries.
                for (int q = 0; q < dxp.nattachedzones; q++)
                {
                    dxp.attachedzonenames[q] = hp1.attachedzonenames[q];
                    dxp.zoneunitary[q] = equatezoneunitary(hp1.zoneunitary[q]);
                    
                }
                // Selector 0 with GetData yields the value stored in systemunitary. Throughout
                // this class the number passed to SetData matches the getter called next: 0 with
                // GetData, 1 with GetData1, 2 with GetData2, 3 with GetData3.
                equatesystemleveltemplates tsut10 = new equatesystemleveltemplates();
                tsut10.SetData(0,hp1.heatpumpunitary);
                dxp.systemunitary = tsut10.GetData();
            }
            return dxp;
        }

        /// <summary>
        /// Builds a packaged DX template from a DX VAV template. The zone VAV records and the
        /// system VAV record both change type, so one zone-level converter and one system-level
        /// converter are created before any copying and reused. Boilers and the hot water loop of
        /// the source are not read.
        /// </summary>
        public TemplateDXpackaged equatedxpackagedwithdxvav(TemplateDXVAV dv1)
        {
            TemplateDXpackaged dxp = new TemplateDXpackaged();
            dxp.nattachedzones = dv1.nattachedzones;
            {

                // One converter serves every zone. Each iteration calls SetData for zone q and
                // reads GetData before the next iteration loads another zone, which is the
                // load-then-read order used with these converters everywhere in the class.
                equatezoneleveltemplates tsut1 = new equatezoneleveltemplates();//equatezonelevel instance
                equatesystemleveltemplates tsut=new equatesystemleveltemplates();//equatesystemlevel instance
                dxp.systemname = dv1.systemname;
                dxp.templatethermostat = equatethermostat(dv1.templatethermostat);
                for (int q = 0; q < dxp.nattachedzones; q++)
                {
                    dxp.attachedzonenames[q] = dv1.attachedzonenames[q];
                    tsut1.SetData(0,dv1.zonevav[q]);
                    dxp.zoneunitary[q] = tsut1.GetData();
                   
                }
                // The system record also uses selector 0. Selector 0 appears on both the zone and
                // system converters in every conversion whose result is a packaged DX template.
                tsut.SetData(0, dv1.systemvav);
                dxp.systemunitary = tsut.GetData();
            }
            return dxp;
        }

        /// <summary>
        /// Same steps as the DX VAV version, except that the zone records come from
        /// zonevavfanpowered. Selector 0 still produces the unitary forms the packaged result
        /// holds.
        /// </summary>
        public TemplateDXpackaged equatedxpackagedwithfanpowereddxvav(TemplateDXFanpoweredVAV dv1)
        {
            TemplateDXpackaged dxp = new TemplateDXpackaged();
            dxp.nattachedzones = dv1.nattachedzones;
            {
                equatezoneleveltemplates dxz = new equatezoneleveltemplates();//equatezonelevel instance
                equatesystemleveltemplates dxsyssa = new equatesystemleveltemplates();//equatesystemlevel instance
                dxp.systemname = dv1.systemname;
                dxp.templatethermostat = equatethermostat(dv1.templatethermostat);
                for (int q = 0; q < dxp.nattachedzones; q++)
                {
                    dxp.attachedzonenames[q] = dv1.attachedzonenames[q];
                    dxz.SetData(0,dv1.zonevavfanpowered[q]);
                    dxp.zoneunitary[q] = dxz.GetData();
                }
                dxsyssa.SetData(0,dv1.systemvav);
                dxp.systemunitary = dxsyssa.GetData();
            }
            return dxp;
        }

        /// <summary>
        /// Mirrors the DX VAV conversion for a water-cooled VAV source. The source's boilers,
        /// chillers, towers and water loops are not read, so the packaged result carries only
        /// thermostat, names, zones and system record.
        /// </summary>
        public TemplateDXpackaged equatedxpackagedwithwatercooled(TemplateWatercooledVAV dv1)
        {
            TemplateDXpackaged dxp = new TemplateDXpackaged();
            dxp.nattachedzones = dv1.nattachedzones;
            {
                equatezoneleveltemplates dxz = new equatezoneleveltemplates();//equatezonelevel instance
                equatesystemleveltemplates dxsyssa = new equatesystemleveltemplates();//equatesystemlevel instance
                dxp.systemname = dv1.systemname;
                dxp.templatethermostat = equatethermostat(dv1.templatethermostat);
                for (int q = 0; q < dxp.nattachedzones; q++)
                {
                    dxp.attachedzonenames[q] = dv1.attachedzonenames[q];
                    dxz.SetData(0,dv1.zonevav[q]);
                    dxp.zoneunitary[q] = dxz.GetData();
                }
                dxsyssa.SetData(0,dv1.systemvav);
                dxp.systemunitary = dxsyssa.GetData();
            }
            return dxp;
        }

        /// <summary>
        /// Fan-powered water-cooled source: zone records come from zonevavfanpowered and the system
        /// record from systemvav, both converted with selector 0, and no plant data is read.
        /// </summary>
        public TemplateDXpackaged equatedxpackagedwithfanpoweredwatercooled(TemplateWatercooledFanpoweredVAV dv1)
        {
            TemplateDXpackaged dxp = new TemplateDXpackaged();
            dxp.nattachedzones = dv1.nattachedzones;
            {
                equatezoneleveltemplates dxz = new equatezoneleveltemplates();//equatezonelevel instance
                equatesystemleveltemplates dxsyssa = new equatesystemleveltemplates();//equatesystemlevel instance
                dxp.systemname = dv1.systemname;
                dxp.templatethermostat = equatethermostat(dv1.templatethermostat);
                for (int q = 0; q < dxp.nattachedzones; q++)
                {
                    dxp.attachedzonenames[q] = dv1.attachedzonenames[q];
                    dxz.SetData(0,dv1.zonevavfanpowered[q]);
                    dxp.zoneunitary[q] = dxz.GetData();
                }
                dxsyssa.SetData(0,dv1.systemvav);
                dxp.systemunitary = dxsyssa.GetData();
            }
            return dxp;
        }

        /// <summary>
        /// The reverse of equatedxpackagedwithheatpumppackaged. Zone records are duplicated
        /// unchanged with equatezoneunitary, and only the system record is converted, with selector
        /// 1 and GetData1, so the result lands in heatpumpunitary.
        /// </summary>
        public TemplateDXheatpump equateheatpumpwithdxpackaged(TemplateDXpackaged p1)
        {
            TemplateDXheatpump hp = new TemplateDXheatpump();
            hp.nattachedzones = p1.nattachedzones;
            {
                hp.templatethermostat = equatethermostat(p1.templatethermostat);

                hp.systemname = p1.systemname;

                for(int q=0; q<hp.nattachedzones; q++)
                {
                    hp.attachedzonenames[q] = p1.attachedzonenames[q];
                    hp.zoneunitary[q] = equatezoneunitary(p1.zoneunitary[q]);
                }
                equatesystemleveltemplates tsum = new equatesystemleveltemplates();
                tsum.SetData(1, p1.systemunitary);
                hp.heatpumpunitary = tsum.GetData1();
            }
            return hp;
        }

        /// <summary>
        /// Builds a heat pump template from a DX VAV template. The zone converter is created before
        /// the loop and reused per zone, while the system converter is created after the loop, just
        /// before its single use.
        /// </summary>
        public TemplateDXheatpump equateheatpumpwithdxvav(TemplateDXVAV p1)
        {
            TemplateDXheatpump hp = new TemplateDXheatpump();
            hp.nattachedzones = p1.nattachedzones;
            {
                equatezoneleveltemplates tsut1 = new equatezoneleveltemplates();
                hp.templatethermostat = equatethermostat(p1.templatethermostat);
                hp.systemname = p1.systemname;
                for (int q = 0; q < hp.nattachedzones; q++)
                {
                    hp.attachedzonenames[q] = p1.attachedzonenames[q];
                    // Heat pump zones use the same unitary zone form as packaged DX zones. That is
                    // why the selector-0 zone conversion used for packaged DX targets reappears
                    // here, while the system record switches to selector 1.
                    tsut1.SetData(0,p1.zonevav[q]);
                    hp.zoneunitary[q] = tsut1.GetData();
                }
                equatesystemleveltemplates tsut = new equatesystemleveltemplates();
                tsut.SetData(1,p1.systemvav);
                hp.heatpumpunitary = tsut.GetData1();
            }
            return hp;
        }

        /// <summary>
        /// Same conversion for a fan-powered DX VAV source: zones are read from zonevavfanpowered,
        /// and the system record from systemvav with selector 1.
        /// </summary>
        public TemplateDXheatpump equateheatpumpwithfanpowereddxvav(TemplateDXFanpoweredVAV p1)
        {
            TemplateDXheatpump hp = new TemplateDXheatpump();
            hp.nattachedzones = p1.nattachedzones;
            {
                equatezoneleveltemplates tsut1 = new equatezoneleveltemplates();
                hp.templatethermostat = equatethermostat(p1.templatethermostat);
                hp.systemname = p1.systemname;
                for (int q = 0; q < hp.nattachedzones; q++)
                {
                    hp.attachedzonenames[q] = p1.attachedzonenames[q];
                    tsut1.SetData(0,p1.zonevavfanpowered[q]);
                    hp.zoneunitary[q] = tsut1.GetData();
                }
                equatesystemleveltemplates tsut = new equatesystemleveltemplates();
                tsut.SetData(1, p1.systemvav);
                hp.heatpumpunitary = tsut.GetData1();
            }
            return hp;
        }

        /// <summary>
        /// Water-cooled VAV source: zone VAV records convert with selector 0 and the system VAV
        /// record with selector 1. The water-side plant of the source is not read.
        /// </summary>
        public TemplateDXheatpump equateheatpumpwithwatercooled(TemplateWatercooledVAV p1)
        {
            TemplateDXheatpump hp = new TemplateDXheatpump();
            hp.nattachedzones = p1.nattachedzones;
            {
                equatezoneleveltemplates tsut1 = new equatezoneleveltemplates();
                hp.templatethermostat = equatethermostat(p1.templatethermostat);
                hp.systemname = p1.systemname;
                for (int q = 0; q < hp.nattachedzones; q++)
                {
                    hp.attachedzonenames[q] = p1.attachedzonenames[q];
                    tsut1.SetData(0,p1.zonevav[q]);
                    hp.zoneunitary[q] = tsut1.GetData();
                }
                equatesystemleveltemplates tsut = new equatesystemleveltemplates();
                tsut.SetData(1, p1.systemvav);
                hp.heatpumpunitary = tsut.GetData1();
            }
            return hp;
        }

        /// <summary>
        /// Overload of the previous method, chosen by argument type. Passing a fan-powered
        /// water-cooled template selects this version, which reads zonevavfanpowered instead of
        /// zonevav.
        /// </summary>
        public TemplateDXheatpump equateheatpumpwithwatercooled(TemplateWatercooledFanpoweredVAV p1)
        {
            TemplateDXheatpump hp = new TemplateDXheatpump();
            hp.nattachedzones = p1.nattachedzones;
            {
                equatezoneleveltemplates tsut1 = new equatezoneleveltemplates();
                hp.templatethermostat = equatethermostat(p1.templatethermostat);
                hp.systemname = p1.systemname;
                for (int q = 0; q < hp.nattachedzones; q++)
                {
                    hp.attachedzonenames[q] = p1.attachedzonenames[q];
                    tsut1.SetData(0,p1.zonevavfanpowered[q]);
                    hp.zoneunitary[q] = tsut1.GetData();
                }
                equatesystemleveltemplates tsut = new equatesystemleveltemplates();
                tsut.SetData(1, p1.systemvav);
                hp.heatpumpunitary = tsut.GetData1();
            }
            return hp;
        }
        
        /// <summary>
        /// Builds a DX VAV template from a packaged DX template. Zone records go from unitary to
        /// VAV form with selector 1 and GetData1. The system record goes to the packaged VAV form
        /// with selector 2 and GetData2. No boilers or hot water loop exist in the source, so none
        /// are set.
        /// </summary>
        public TemplateDXVAV equatedxvavwithdxpackaged(TemplateDXpackaged p1)
        {
            TemplateDXVAV dv = new TemplateDXVAV();
            dv.nattachedzones = p1.nattachedzones;
            {
                dv.templatethermostat = equatethermostat(p1.templatethermostat);
                equatezoneleveltemplates tsut1 = new equatezoneleveltemplates();
                equatesystemleveltemplates tsut2 = new equatesystemleveltemplates();
                dv.systemname = p1.systemname;
                for (int q = 0; q < dv.nattachedzones; q++)
                {
                    dv.attachedzonenames[q] = p1.attachedzonenames[q];
                    tsut1.SetData(1,p1.zoneunitary[q]);
                    dv.zonevav[q] = tsut1.GetData1();
                }
                tsut2.SetData(2, p1.systemunitary);
                dv.systemvav = tsut2.GetData2();
                // Set after GetData2, so 3 replaces whatever value the converted record carried.
                // Placing it before the conversion would let the GetData2 result overwrite it.
                dv.systemvav.supplyfanpartloadpowercoeffs = 3;
                // Gives the converted system record the template's system name. For example, with
                // systemname "Sys" the result's systemvav.name also reads "Sys" whatever GetData2
                // returned. The heat pump path below leaves the name as returned.
                dv.systemvav.name = dv.systemname;
            }
            return dv;
        }

        /// <summary>
        /// Heat pump source: zones convert with selector 1 and heatpumpunitary converts with
        /// selector 2, followed by the same forced value of 3.
        /// </summary>
        public TemplateDXVAV equatedxvavwithdxheatpump(TemplateDXheatpump hp1)
        {
            TemplateDXVAV dv = new TemplateDXVAV();
            dv.nattachedzones = hp1.nattachedzones;
            {
                dv.templatethermostat = equatethermostat(hp1.templatethermostat);
                equatezoneleveltemplates tsut1 = new equatezoneleveltemplates();
                equatesystemleveltemplates tsut2 = new equatesystemleveltemplates();
                dv.systemname = hp1.systemname;
                for (int q = 0; q < dv.nattachedzones; q++)
                {
                    dv.attachedzonenames[q] = hp1.attachedzonenames[q];
                    tsut1.SetData(1,hp1.zoneunitary[q]);
                    dv.zonevav[q] =tsut1.GetData1();
                }
                tsut2.SetData(2,hp1.heatpumpunitary);
                dv.systemvav = tsut2.GetData2();
                dv.systemvav.supplyfanpartloadpowercoeffs = 3;
            }
            return dv;
        }

        /// <summary>
        /// Both templates hold a packaged VAV system record, so it is duplicated with
        /// equatesystempackagedvav rather than converted. supplyfanpartloadpowercoeffs therefore
        /// keeps the source's value instead of being set to 3. Zone records change from fan-powered
        /// to plain VAV with selector 1. Boilers and an optional hot water loop are carried over as
        /// well.
        /// </summary>
        public TemplateDXVAV equatedxvavwithfanpowereddxvav(TemplateDXFanpoweredVAV dv1)
        {
            TemplateDXVAV dv = new TemplateDXVAV();
            dv.nattachedzones = dv1.nattachedzones;
            {
                equatezoneleveltemplates tsut1 = new equatezoneleveltemplates();
                dv.templatethermostat = equatethermostat(dv1.templatethermostat);
                dv.systemname = dv1.systemname;
                for (int q = 0; q < dv1.nattachedzones; q++)
                {
                    dv.attachedzonenames[q] = dv1.attachedzonenames[q];
                    tsut1.SetData(1,dv1.zonevavfanpowered[q]);
                    dv.zonevav[q] = tsut1.GetData1();
                }
                dv.systemvav = equatesystempackagedvav(dv1.systemvav);

                // The boiler count is copied before the loop that bounds on it. With zero boilers
                // the target's boiler array is left as constructed.
                dv.nboilers = dv1.nboilers;
                for (int q = 0; q < dv.nboilers; q++)
                {
                    dv.boilers[q] = equateboiler(dv1.boilers[q]);

                }
                // The loop is copied only when the source has one. A null source loop leaves the
                // target's hotwaterloop at its constructed value and keeps null out of
                // equatehwloop, which reads its argument's fields directly.
                if (dv1.hotwaterloop != null)
                {
                    dv.hotwaterloop = equatehwloop(dv1.hotwaterloop);
                }
                // The flag is copied on its own, separately from the loop. It can read true while
                // the loop was skipped as null, or false while a loop was copied.
                dv.hotwater = dv1.hotwater;


            }
            return dv;
        }

        /// <summary>
        /// Zone VAV records have the same type on both sides and are duplicated with equatezonevav.
        /// The water-cooled system record is converted to the packaged VAV form with selector 2.
        /// Chillers, towers and the chilled water loop of the source are not read.
        /// </summary>
        public TemplateDXVAV equatedxvavwithvav(TemplateWatercooledVAV dv1)
        {
            TemplateDXVAV dv = new TemplateDXVAV();
            dv.nattachedzones = dv1.nattachedzones;
            {
                dv.templatethermostat = equatethermostat(dv1.templatethermostat);
                equatesystemleveltemplates tsut2 = new equatesystemleveltemplates();
                dv.systemname = dv1.systemname;
                for (int q = 0; q < dv1.nattachedzones; q++)
                {
                    dv.attachedzonenames[q] = dv1.attachedzonenames[q];
                    dv.zonevav[q] = equatezonevav(dv1.zonevav[q]);
                }
                tsut2.SetData(2, dv1.systemvav);
                dv.systemvav = tsut2.GetData2();

                dv.nboilers = dv1.nboilers;

                for (int q = 0; q < dv.nboilers; q++)
                {
                    dv.boilers[q] = equateboiler(dv1.boilers[q]);
                }
                if (dv1.hotwaterloop != null)
                {
                    dv.hotwaterloop = equatehwloop(dv1.hotwaterloop);
                }
                dv.hotwater = dv1.hotwater;
            }
            return dv;
        }

        /// <summary>
        /// Fan-powered water-cooled source: zone records convert to plain VAV with selector 1 and
        /// the system record to packaged VAV with selector 2. Boilers and the optional hot water
        /// loop are then copied as in the other water-side sources.
        /// </summary>
        public TemplateDXVAV equatedxvavwithvavfanpowered(TemplateWatercooledFanpoweredVAV dv1)
        {
            TemplateDXVAV dv = new TemplateDXVAV();
            dv.nattachedzones = dv1.nattachedzones;
            {
                equatezoneleveltemplates tsut1 = new equatezoneleveltemplates();
            { 
                
                    dv.templatethermostat = equatethermostat(dv1.templatethermostat);
                    dv.systemname = dv1.systemname;
                    for (int q = 0; q < dv1.nattachedzones; q++)
                    {
                        dv.attachedzonenames[q] = dv1.attachedzonenames[q];
                        tsut1.SetData(1,dv1.zonevavfanpowered[q]);
                        dv.zonevav[q] = tsut1.GetData1();
                    }
                    equatesystemleveltemplates tsut2 = new equatesystemleveltemplates();
                    tsut2.SetData(2, dv1.systemvav);
                    dv.systemvav = tsut2.GetData2();
                    dv.nboilers = dv1.nboilers;


                    for (int q = 0; q < dv.nboilers; q++)
                    {
                        dv.boilers[q] = equateboiler(dv1.boilers[q]);
                    }
                    if (dv1.hotwaterloop != null)
                    {
                        dv.hotwaterloop = equatehwloop(dv1.hotwaterloop);
                    }
                    dv.hotwater = dv1.hotwater;

                
                }

               


                
            }
            return dv;
        }

        /// <summary>
        /// Builds a fan-powered DX VAV template from a packaged DX template. Selector 2 serves both
        /// converters, but they are separate classes. On the zone converter it yields the
        /// fan-powered zone form; on the system converter it yields the packaged VAV system form.
        /// </summary>
        public TemplateDXFanpoweredVAV equatedxvavfanpoweredwithdxpackaged(TemplateDXpackaged p1)
        {
            TemplateDXFanpoweredVAV dvf = new TemplateDXFanpoweredVAV();
            dvf.nattachedzones = p1.nattachedzones;
            {
                dvf.templatethermostat = equatethermostat(p1.templatethermostat);
                equatezoneleveltemplates tsut1 = new equatezoneleveltemplates();
                equatesystemleveltemplates tsut2 = new equatesystemleveltemplates();
                dvf.systemname = p1.systemname;
                for (int q = 0; q < dvf.nattachedzones; q++)
                {
                    dvf.attachedzonenames[q] = p1.attachedzonenames[q];
                    tsut1.SetData(2,p1.zoneunitary[q]);
                    dvf.zonevavfanpowered[q] =tsut1.GetData2();
                }
                tsut2.SetData(2,p1.systemunitary);
                dvf.systemvav = tsut2.GetData2();
                // Forced to 3 after conversion, as in the DX VAV conversions from unitary sources.
                dvf.systemvav.supplyfanpartloadpowercoeffs = 3;
            }
            return dvf;
        }

        /// <summary>
        /// Heat pump source: the same two selector-2 conversions, with heatpumpunitary as the
        /// system input, then the forced value of 3.
        /// </summary>
        public TemplateDXFanpoweredVAV equatedxvavfanpoweredwithheatpump(TemplateDXheatpump p1)
        {
            TemplateDXFanpoweredVAV dvf = new TemplateDXFanpoweredVAV();
            dvf.nattachedzones = p1.nattachedzones;
            {
                dvf.templatethermostat = equatethermostat(p1.templatethermostat);
                equatezoneleveltemplates tsut1 = new equatezoneleveltemplates();
                equatesystemleveltemplates tsut2 = new equatesystemleveltemplates();
                dvf.systemname = p1.systemname;
                for (int q = 0; q < dvf.nattachedzones; q++)
                {
                    dvf.attachedzonenames[q] = p1.attachedzonenames[q];
                    tsut1.SetData(2,p1.zoneunitary[q]);
                    dvf.zonevavfanpowered[q] =tsut1.GetData2();
                }
                tsut2.SetData(2,p1.heatpumpunitary);
                dvf.systemvav = tsut2.GetData2();
                dvf.systemvav.supplyfanpartloadpowercoeffs = 3;

            }
            return dvf;
        }
        /// <summary>
        /// A DX VAV source already has the packaged VAV system type, so the system record is
        /// duplicated with equatesystempackagedvav. Only the zone records convert, from VAV to
        /// fan-powered form with selector 2. Boilers and the optional hot water loop follow.
        /// </summary>
        public TemplateDXFanpoweredVAV equatedxvavfanpoweredwithdxvav(TemplateDXVAV dv1)
        {
            TemplateDXFanpoweredVAV dvf = new TemplateDXFanpoweredVAV();
            dvf.nattachedzones = dv1.nattachedzones;
            {
                dvf.templatethermostat = equatethermostat(dv1.templatethermostat);
                equatezoneleveltemplates tsut1 = new equatezoneleveltemplates();
                
                dvf.systemname = dv1.systemname;
                for (int q = 0; q < dv1.nattachedzones; q++)
                {
                    dvf.attachedzonenames[q] = dv1.attachedzonenames[q];
                    tsut1.SetData(2,dv1.zonevav[q]);
                    dvf.zonevavfanpowered[q] = tsut1.GetData2();
                }
                dvf.systemvav = equatesystempackagedvav(dv1.systemvav);
                dvf.nboilers = dv1.nboilers;
                for (int q = 0; q < dvf.nboilers; q++)
                {
                    dvf.boilers[q] = equateboiler(dv1.boilers[q]);
                }
               
                if (dv1.hotwaterloop != null)
                {
                    dvf.hotwaterloop = equatehwloop(dv1.hotwaterloop);
                }
                dvf.hotwater = dv1.hotwater;
            }
            return dvf;
        }
        /// <summary>
        /// Water-cooled VAV source: zones and system both convert with selector 2, one on each
        /// converter. The system converter is created after the zone loop, right before it is used.
        /// </summary>
        public TemplateDXFanpoweredVAV equatedxvavfanpoweredwithvav(TemplateWatercooledVAV dv1)
        {
            TemplateDXFanpoweredVAV dvf = new TemplateDXFanpoweredVAV();
            dvf.nattachedzones = dv1.nattachedzones;
            {
                dvf.templatethermostat = equatethermostat(dv1.templatethermostat);
                equatezoneleveltemplates tsut1 = new equatezoneleveltemplates();
                dvf.systemname = dv1.systemname;
                for (int q = 0; q < dv1.nattachedzones; q++)
                {
                    dvf.attachedzonenames[q] = dv1.attachedzonenames[q];
                    tsut1.SetData(2,dv1.zonevav[q]);
                    dvf.zonevavfanpowered[q] = tsut1.GetData2();
                }
                equatesystemleveltemplates tsut2 = new equatesystemleveltemplates();
                tsut2.SetData(2,dv1.systemvav);
                dvf.systemvav = tsut2.GetData2();
                dvf.nboilers = dv1.nboilers;
                for (int q = 0; q < dvf.nboilers; q++)
                {
                    dvf.boilers[q] = equateboiler(dv1.boilers[q]);
                }
                if (dv1.hotwaterloop != null)
                {
                    dvf.hotwaterloop = equatehwloop(dv1.hotwaterloop);
                }
                dvf.hotwater = dv1.hotwater;
            }
            return dvf;
        }
        /// <summary>
        /// Fan-powered zones exist on both sides, so each zone record is duplicated with
        /// equatevavfanpowered. Only the water-cooled system record needs the selector-2 conversion
        /// to packaged VAV form.
        /// </summary>
        public TemplateDXFanpoweredVAV equatedxvavfanpoweredwithvavfanpowered(TemplateWatercooledFanpoweredVAV dv1)
        {
            TemplateDXFanpoweredVAV dvf = new TemplateDXFanpoweredVAV();
            dvf.nattachedzones = dv1.nattachedzones;
            {
                dvf.templatethermostat = equatethermostat(dv1.templatethermostat);
                equatesystemleveltemplates tsut2 = new equatesystemleveltemplates();
                dvf.systemname = dv1.systemname;
                for (int q = 0; q < dv1.nattachedzones; q++)
                {
                    dvf.attachedzonenames[q] = dv1.attachedzonenames[q];
                    dvf.zonevavfanpowered[q] = equatevavfanpowered(dv1.zonevavfanpowered[q]);
                }
                tsut2.SetData(2, dv1.systemvav);
                dvf.systemvav = tsut2.GetData2();
                dvf.nboilers = dv1.nboilers;
                for (int q = 0; q < dvf.nboilers; q++)
                {
                    dvf.boilers[q] = equateboiler(dv1.boilers[q]);
                }
                if (dv1.hotwaterloop != null)
                {
                    dvf.hotwaterloop =equatehwloop(dv1.hotwaterloop);
                }
                dvf.hotwater = dv1.hotwater;

            }
            return dvf;
        }



        /// <summary>
        /// Builds a water-cooled VAV template from a packaged DX template. Zones convert to VAV
        /// form with selector 1, and the system record converts to the water-cooled VAV form with
        /// selector 3 and GetData3. No plant data comes from the source.
        /// </summary>
        public TemplateWatercooledVAV equatevavwithdxpackaged(TemplateDXpackaged p1)
        {
            TemplateWatercooledVAV wcv = new TemplateWatercooledVAV();
            wcv.nattachedzones = p1.nattachedzones;
            {
                wcv.templatethermostat = equatethermostat(p1.templatethermostat);
                equatezoneleveltemplates tsut1 = new equatezoneleveltemplates();
                equatesystemleveltemplates tsut2 = new equatesystemleveltemplates();
                wcv.systemname = p1.systemname;
                for (int q = 0; q < wcv.nattachedzones; q++)
                {
                    wcv.attachedzonenames[q] = p1.attachedzonenames[q];
                    tsut1.SetData(1,p1.zoneunitary[q]);
                    wcv.zonevav[q] = tsut1.GetData1();
                }
                tsut2.SetData(3,p1.systemunitary);
                wcv.systemvav = tsut2.GetData3();
                // Nothing has assigned chilled water data to the new object, so this test sees
                // what the constructor left. If the loop is null or fewer than one chiller is
                // counted, setupnomenclaturecw runs on the result. The || short-circuits, so
                // nchillers is read only when a loop exists.
                if (wcv.chilledwaterloop == null || wcv.nchillers < 1)
                {
                    wcv.setupnomenclaturecw();
                }
                // Assigned after setupnomenclaturecw and after GetData3, so neither call can
                // replace the 3.
                wcv.systemvav.supplyfanpartloadpowercoeffs = 3;
             
                
            }
            return wcv;
        }

        /// <summary>
        /// Heat pump source: zones with selector 1, heatpumpunitary with selector 3, then the same
        /// chilled water check and forced value.
        /// </summary>
        public TemplateWatercooledVAV equatevavwithheatpump(TemplateDXheatpump p1)
        {
            TemplateWatercooledVAV wcv = new TemplateWatercooledVAV();
            wcv.nattachedzones = p1.nattachedzones;
            {
                wcv.templatethermostat = equatethermostat(p1.templatethermostat);
                equatezoneleveltemplates tsut1 = new equatezoneleveltemplates();
                equatesystemleveltemplates tsut2 = new equatesystemleveltemplates();
                wcv.systemname = p1.systemname;
                for (int q = 0; q < wcv.nattachedzones; q++)
                {
                    wcv.attachedzonenames[q] = p1.attachedzonenames[q];
                    tsut1.SetData(1,p1.zoneunitary[q]);
                    wcv.zonevav[q] = tsut1.GetData1();
                }
                tsut2.SetData(3,p1.heatpumpunitary);
                wcv.systemvav = tsut2.GetData3();
                if (wcv.chilledwaterloop == null || wcv.nchillers < 1)
                {
                    wcv.setupnomenclaturecw();
                }
                wcv.systemvav.supplyfanpartloadpowercoeffs = 3;
            }
            return wcv;
        }

        /// <summary>
        /// Zone VAV records are duplicated with equatezonevav. The packaged VAV system record
        /// converts to water-cooled form with selector 3. Boilers and the optional hot water loop
        /// come over from the source. The chilled water check runs here between the boiler loop and
        /// the hot water copy.
        /// </summary>
        public TemplateWatercooledVAV equatevavwithdxvav(TemplateDXVAV dv1)
        {
            TemplateWatercooledVAV wcv = new TemplateWatercooledVAV();
            wcv.nattachedzones = dv1.nattachedzones;
            {
                wcv.templatethermostat = equatethermostat(dv1.templatethermostat);
                equatesystemleveltemplates tsut2 = new equatesystemleveltemplates();
                wcv.systemname = dv1.systemname;
                for (int q = 0; q < wcv.nattachedzones; q++)
                {
                    wcv.attachedzonenames[q] = dv1.attachedzonenames[q];
                    wcv.zonevav[q] = equatezonevav(dv1.zonevav[q]);
                }
                tsut2.SetData(3,dv1.systemvav);
                wcv.systemvav = tsut2.GetData3();
                wcv.nboilers = dv1.nboilers;
                for (int q = 0; q < wcv.nboilers; q++)
                {
                    wcv.boilers[q] = equateboiler(dv1.boilers[q]);
                }
                if (wcv.chilledwaterloop == null || wcv.nchillers < 1)
                {
                    wcv.setupnomenclaturecw();
                }
                if (dv1.hotwaterloop != null)
                {
                    wcv.hotwaterloop = equatehwloop(dv1.hotwaterloop);
                }
                wcv.hotwater = dv1.hotwater;
            }
            return wcv;
        }

        /// <summary>
        /// Fan-powered DX VAV source: zones convert to VAV with selector 1 and the system with
        /// selector 3. Boilers and hot water are copied, and the chilled water check runs last.
        /// </summary>
        public TemplateWatercooledVAV equatevavwithfanpowereddxvav(TemplateDXFanpoweredVAV dv1)
        {
            TemplateWatercooledVAV wcv = new TemplateWatercooledVAV();
            wcv.nattachedzones = dv1.nattachedzones;
            {
                wcv.templatethermostat = equatethermostat(dv1.templatethermostat);
                equatezoneleveltemplates tsut1 = new equatezoneleveltemplates();
                equatesystemleveltemplates tsut2 = new equatesystemleveltemplates();
                wcv.systemname = dv1.systemname;
                for (int q = 0; q < wcv.nattachedzones; q++)
                {
                    wcv.attachedzonenames[q] = dv1.attachedzonenames[q];
                    tsut1.SetData(1,dv1.zonevavfanpowered[q]);
                    wcv.zonevav[q] = tsut1.GetData1();
                }
                tsut2.SetData(3, dv1.systemvav);
                wcv.systemvav = tsut2.GetData3();
                wcv.nboilers = dv1.nboilers;
                for (int q = 0; q < wcv.nboilers; q++)
                {
                    wcv.boilers[q] = equateboiler(dv1.boilers[q]);
                }
                if (dv1.hotwaterloop != null)
                {
                    wcv.hotwaterloop = equatehwloop(dv1.hotwaterloop);
                }
                wcv.hotwater = dv1.hotwater;
                if (wcv.chilledwaterloop == null || wcv.nchillers < 1)
                {
                    wcv.setupnomenclaturecw();
                }
                
            }
            return wcv;
        }

        /// <summary>
        /// Both templates are water-cooled, so the system record has the same type and is
        /// duplicated with equatesystemvav. The whole plant side is copied across: electric
        /// chiller, boiler, chiller and tower lists, and both water loops. No setupnomenclaturecw
        /// call is made. Only zone records convert, from fan-powered to VAV form with selector 1.
        /// </summary>
        public TemplateWatercooledVAV equatevavwithfanpoweredwatercooledvav(TemplateWatercooledFanpoweredVAV dv1)
        {
            TemplateWatercooledVAV wcv = new TemplateWatercooledVAV();
            wcv.nattachedzones = dv1.nattachedzones;
            {
                wcv.templatethermostat = equatethermostat(dv1.templatethermostat);
                wcv.electricchiller = new EPelectricchiller();
                Equateclass equ = new Equateclass();
                // A new Equateclass instance is made for this call. The electric chiller it
                // returns becomes the target's, so the source's electricchiller must be in
                // whatever state that method accepts.
                wcv.electricchiller = equ.equateelectricchiller(dv1.electricchiller);
                equatezoneleveltemplates tsut1 = new equatezoneleveltemplates();
                wcv.systemname = dv1.systemname;
                for (int q = 0; q < dv1.nattachedzones; q++)
                {
                    wcv.attachedzonenames[q] = dv1.attachedzonenames[q];
                    tsut1.SetData(1,dv1.zonevavfanpowered[q]);
                    wcv.zonevav[q] = tsut1.GetData1();
                }
                wcv.systemvav = equatesystemvav(dv1.systemvav);
                wcv.nboilers = dv1.nboilers;
                // The chiller and tower counts are copied together with the boiler count, ahead of
                // the loops that bound on them. The source's chillers and towers arrays must hold
                // those counts.
                wcv.nchillers = dv1.nchillers;
                wcv.ntowers = dv1.ntowers;
                for (int q = 0; q < wcv.nboilers; q++)
                {
                    wcv.boilers[q] = equateboiler(dv1.boilers[q]);
                }
                if (dv1.hotwaterloop != null)
                {
                    wcv.hotwaterloop = equatehwloop(dv1.hotwaterloop);
                }
                wcv.hotwater = dv1.hotwater;
                if (dv1.chilledwaterloop != null)
                {
                    wcv.chilledwaterloop = equatecwloop(dv1.chilledwaterloop);
                }
                // Each chiller and tower entry below its count must be non-null, because
                // equatechiller and equatetower read its fields directly.
                for (int q = 0; q < wcv.nchillers; q++)
                    wcv.chillers[q] = equatechiller(dv1.chillers[q]);
                for (int q = 0; q < wcv.ntowers; q++)
                    wcv.towers[q] = equatetower(dv1.towers[q]);

            }
            return wcv;
        }

        /// <summary>
        /// Builds a fan-powered water-cooled VAV template from a packaged DX template. Zones
        /// convert to fan-powered form with selector 2 and the system record to water-cooled VAV
        /// form with selector 3.
        /// </summary>
        public TemplateWatercooledFanpoweredVAV equatefanpoweredvavwithdxpackaged(TemplateDXpackaged p1)
        {
            TemplateWatercooledFanpoweredVAV wcvf = new TemplateWatercooledFanpoweredVAV();
            wcvf.nattachedzones = p1.nattachedzones;
            {
                wcvf.templatethermostat = equatethermostat(p1.templatethermostat);
                equatezoneleveltemplates tsut1 = new equatezoneleveltemplates();
                equatesystemleveltemplates tsut2 = new equatesystemleveltemplates();
                wcvf.systemname = p1.systemname;
                for (int q = 0; q < wcvf.nattachedzones; q++)
                {
                    wcvf.attachedzonenames[q] = p1.attachedzonenames[q];
                    tsut1.SetData(2,p1.zoneunitary[q]);
                    wcvf.zonevavfanpowered[q] = tsut1.GetData2();
                }
                tsut2.SetData(3,p1.systemunitary);
                wcvf.systemvav = tsut2.GetData3();
                // Checked on the fresh object as in the water-cooled VAV conversions.
                // setupnomenclaturecw runs when the constructed loop is null or no chiller is
                // counted.
                if (wcvf.chilledwaterloop == null || wcvf.nchillers < 1)
                {
                    wcvf.setupnomenclaturecw();
                }
                wcvf.systemvav.supplyfanpartloadpowercoeffs = 3;
            }
            return wcvf;
        }

        /// <summary>
        /// Heat pump source: zones with selector 2, heatpumpunitary with selector 3, the chilled
        /// water check, then the forced value of 3.
        /// </summary>
        public TemplateWatercooledFanpoweredVAV equatefanpoweredvavwithheatpump(TemplateDXheatpump p1)
        {
            TemplateWatercooledFanpoweredVAV wcvf = new TemplateWatercooledFanpoweredVAV();
            wcvf.nattachedzones = p1.nattachedzones;
            {
                wcvf.templatethermostat = equatethermostat(p1.templatethermostat);
                equatezoneleveltemplates tsut1 = new equatezoneleveltemplates();
                equatesystemleveltemplates tsut2 = new equatesystemleveltemplates();
                wcvf.systemname = p1.systemname;
                for (int q = 0; q < wcvf.nattachedzones; q++)
                {
                    wcvf.attachedzonenames[q] = p1.attachedzonenames[q];
                    tsut1.SetData(2,p1.zoneunitary[q]);
                    wcvf.zonevavfanpowered[q] = tsut1.GetData2();
                }
                tsut2.SetData(3,p1.heatpumpunitary);
                wcvf.systemvav = tsut2.GetData3();
                if (wcvf.chilledwaterloop == null || wcvf.nchillers < 1)
                {
                    wcvf.setupnomenclaturecw();
                }
                wcvf.systemvav.supplyfanpartloadpowercoeffs = 3;
            }
            return wcvf;
        }

        /// <summary>
        /// DX VAV source: zone VAV records become fan-powered with selector 2 and the system record
        /// becomes water-cooled with selector 3. Boilers and hot water are copied, and the chilled
        /// water check runs last without forcing supplyfanpartloadpowercoeffs.
        /// </summary>
        public TemplateWatercooledFanpoweredVAV equatefanpoweredvavwithdxvav(TemplateDXVAV dv1)
        {
            TemplateWatercooledFanpoweredVAV wcvf = new TemplateWatercooledFanpoweredVAV();
            wcvf.nattachedzones = dv1.nattachedzones;
            {
                wcvf.templatethermostat = equatethermostat(dv1.templatethermostat);
                equatezoneleveltemplates tsut1 = new equatezoneleveltemplates();
                equatesystemleveltemplates tsut = new equatesystemleveltemplates();
                wcvf.systemname = dv1.systemname;
                for (int q = 0; q < wcvf.nattachedzones; q++)
                {
                    wcvf.attachedzonenames[q] = dv1.attachedzonenames[q];
                    tsut1.SetData(2,dv1.zonevav[q]);
                    wcvf.zonevavfanpowered[q] = tsut1.GetData2();
                }
                tsut.SetData(3,dv1.systemvav);
                wcvf.systemvav = tsut.GetData3();
                wcvf.nboilers = dv1.nboilers;
                for (int q = 0; q < wcvf.nboilers; q++)
                {
                    wcvf.boilers[q] = equateboiler(dv1.boilers[q]);
                }
                if (dv1.hotwaterloop != null)
                {
                    wcvf.hotwaterloop = equatehwloop(dv1.hotwaterloop);                    
                }
                wcvf.hotwater = dv1.hotwater;
                if (wcvf.chilledwaterloop == null || wcvf.nchillers < 1)
                {
                    wcvf.setupnomenclaturecw();
                }
            }
            return wcvf;
        }

        /// <summary>
        /// Fan-powered zones on both sides are duplicated with equatevavfanpowered. Only the system
        /// record converts, with selector 3. Boilers and hot water are copied before the chilled
        /// water check.
        /// </summary>
        public TemplateWatercooledFanpoweredVAV equatefanpoweredvavwithfanpowereddxvav(TemplateDXFanpoweredVAV dv1)
        {
            TemplateWatercooledFanpoweredVAV wcvf = new TemplateWatercooledFanpoweredVAV();
            wcvf.nattachedzones = dv1.nattachedzones;
            {
                wcvf.templatethermostat = equatethermostat(dv1.templatethermostat);
                equatesystemleveltemplates tsut = new equatesystemleveltemplates();
                wcvf.systemname = dv1.systemname;
                for (int q = 0; q < wcvf.nattachedzones; q++)
                {
                    wcvf.attachedzonenames[q] = dv1.attachedzonenames[q];
                    wcvf.zonevavfanpowered[q] = equatevavfanpowered(dv1.zonevavfanpowered[q]);
                }
                tsut.SetData(3,dv1.systemvav);
                wcvf.systemvav = tsut.GetData3();
                wcvf.nboilers = dv1.nboilers;
                for (int q = 0; q < wcvf.nboilers; q++)
                {
                    wcvf.boilers[q] = equateboiler(dv1.boilers[q]);
                }
                if (dv1.hotwaterloop != null)
                {
                    wcvf.hotwaterloop = equatehwloop(dv1.hotwaterloop);
                   
                }
                wcvf.hotwater = dv1.hotwater;
                if (wcvf.chilledwaterloop == null || wcvf.nchillers < 1)
                {
                    wcvf.setupnomenclaturecw();
                }
                

            }
            return wcvf;
        }

        /// <summary>
        /// Water-cooled VAV source: the system record has the same type and is duplicated with
        /// equatesystemvav. The electric chiller, boilers, chillers, towers and both loops are
        /// copied as in equatevavwithfanpoweredwatercooledvav. Only zone records convert, from VAV
        /// to fan-powered form with selector 2.
        /// </summary>
        public TemplateWatercooledFanpoweredVAV equatefanpoweredvavwithvav(TemplateWatercooledVAV dv1)
        {
            TemplateWatercooledFanpoweredVAV wcvf = new TemplateWatercooledFanpoweredVAV();
            wcvf.nattachedzones = dv1.nattachedzones;
            {
                wcvf.templatethermostat = equatethermostat(dv1.templatethermostat);
                equatezoneleveltemplates tsut1 = new equatezoneleveltemplates();
                wcvf.electricchiller = new EPelectricchiller();
                Equateclass equ = new Equateclass();
                wcvf.electricchiller = equ.equateelectricchiller(dv1.electricchiller);
                wcvf.systemname = dv1.systemname;
                for (int q = 0; q < wcvf.nattachedzones; q++)
                {
                    wcvf.attachedzonenames[q] = dv1.attachedzonenames[q];
                    tsut1.SetData(2,dv1.zonevav[q]);
                    wcvf.zonevavfanpowered[q] = tsut1.GetData2();
                }
                wcvf.systemvav = equatesystemvav(dv1.systemvav);
                wcvf.nboilers = dv1.nboilers;
                wcvf.nchillers = dv1.nchillers;
                wcvf.ntowers = dv1.ntowers;
                for (int q = 0; q < wcvf.nboilers; q++)
                {
                    wcvf.boilers[q] = equateboiler(dv1.boilers[q]);
                }
                if (dv1.hotwaterloop != null)
                {
                    wcvf.hotwaterloop = equatehwloop(dv1.hotwaterloop);                    
                }
                wcvf.hotwater = dv1.hotwater;
                if (dv1.chilledwaterloop != null)
                {
                    wcvf.chilledwaterloop = equatecwloop(dv1.chilledwaterloop);
                }
                for (int q = 0; q < wcvf.nchillers; q++)
                    wcvf.chillers[q] = equatechiller(dv1.chillers[q]);
                for (int q = 0; q < wcvf.ntowers; q++)
                    wcvf.towers[q] = equatetower(dv1.towers[q]);

            }
            return wcvf;
        }

        /// <summary>
        /// Same-type copy of a packaged DX template. The system record, the thermostat and each
        /// zone record pass through their own equate helpers, so the result holds newly created
        /// objects for each of them.
        /// </summary>
        public TemplateDXpackaged equatetemplatedxpackaged(TemplateDXpackaged t1)
        {
            TemplateDXpackaged dxp = new TemplateDXpackaged();
            dxp.systemname = t1.systemname;
            dxp.systemunitary = equatesystemunitary(t1.systemunitary);
            dxp.templatethermostat = equatethermostat(t1.templatethermostat);
            dxp.nattachedzones = t1.nattachedzones;
            for (int q = 0; q < dxp.nattachedzones; q++)
            {
                dxp.zoneunitary[q] = equatezoneunitary(t1.zoneunitary[q]);
                dxp.attachedzonenames[q] = t1.attachedzonenames[q];
                // Runs after both the zone copy and the name copy, so the attached zone name wins
                // over the name stored in the zone record. For example, a record with zonename "A"
                // listed under attached name "B" comes out as "B". Moving this line above the
                // equatezoneunitary call would let the copy overwrite it.
                dxp.zoneunitary[q].zonename = dxp.attachedzonenames[q];
            }
            return dxp;
        }

        /// <summary>
        /// Same-type copy of a heat pump template. Unlike the packaged DX copy, each zone record
        /// keeps the zonename it was copied with; attached names are stored alongside but not
        /// written into the records.
        /// </summary>
        public TemplateDXheatpump equatetemplateheatpump(TemplateDXheatpump t1)
        {
            TemplateDXheatpump hp = new TemplateDXheatpump();
            hp.systemname = t1.systemname;
            hp.heatpumpunitary = equatesystemunitaryheatpump(t1.heatpumpunitary);
            hp.templatethermostat = equatethermostat(t1.templatethermostat);
            hp.nattachedzones = t1.nattachedzones;
            for (int q = 0; q < hp.nattachedzones; q++)
            {
                hp.zoneunitary[q] = equatezoneunitary(t1.zoneunitary[q]);
                hp.attachedzonenames[q] = t1.attachedzonenames[q];
            }
            return hp;
        }

        /// <summary>
        /// Same-type copy of a fan coil system. Both water loops are copied without a null check,
        /// so the source must have a chilled and a hot water loop. The zone, boiler, chiller and
        /// tower counts are set before any of the four loops that use them.
        /// </summary>
        public TemplateFanCoilSystem equatefancoilsystem(TemplateFanCoilSystem t1)
        {
            TemplateFanCoilSystem fcs = new TemplateFanCoilSystem();
            fcs.templatethermostat = equatethermostat(t1.templatethermostat);
            fcs.nattachedzones = t1.nattachedzones;
            fcs.chilledwaterloop = equatecwloop(t1.chilledwaterloop);
            fcs.hotwaterloop = equatehwloop(t1.hotwaterloop);
            fcs.nboilers = t1.nboilers;
            fcs.nchillers = t1.nchillers;
            fcs.ntowers = t1.ntowers;
            // Each zone's name and fan coil record share index q. The fan coil records are
            // duplicated with equatefancoil.
            for (int q = 0; q < fcs.nattachedzones; q++)
            {
                fcs.attachedzonenames[q] = t1.attachedzonenames[q];
                fcs.zonefancoil[q] = equatefancoil(t1.zonefancoil[q]);
            }
            for (int q = 0; q < fcs.nboilers; q++)
            {
                fcs.boilers[q] = equateboiler(t1.boilers[q]);
            }
            for (int q = 0; q < fcs.nchillers; q++)
            {
                fcs.chillers[q] = equatechiller(t1.chillers[q]);
            }
            for (int q = 0; q < fcs.ntowers; q++)
            {
                fcs.towers[q] = equatetower(t1.towers[q]);
            }
            return fcs;
        }

        /// <summary>
        /// Same-type copy of a DX VAV template. The system record, thermostat and pump powers are
        /// duplicated through their helpers, and zones, boilers and the hot water loop follow.
        /// </summary>
        public TemplateDXVAV equatetemplatedxvav(TemplateDXVAV t1)
        {
            TemplateDXVAV dv = new TemplateDXVAV();
            dv.templatethermostat = equatethermostat(t1.templatethermostat);
            dv.systemvav = equatesystempackagedvav(t1.systemvav);
            dv.pumppowers = equatetemplatepumppowers(t1.pumppowers);
            dv.nattachedzones = t1.nattachedzones;
            dv.nboilers = t1.nboilers;
            dv.hotwater = t1.hotwater;
            dv.systemname = t1.systemname;
            // This copy is gated on the hotwater flag, not on the loop reference. A false flag
            // leaves the target's constructed loop even when the source has one. A true flag with
            // a null source loop throws inside equatehwloop.
            if (dv.hotwater)
            {
                dv.hotwaterloop = equatehwloop(t1.hotwaterloop);
            }
            for (int q = 0; q < dv.nattachedzones; q++)
            {
                dv.attachedzonenames[q] = t1.attachedzonenames[q];
                dv.zonevav[q] = equatezonevav(t1.zonevav[q]);
            }
            for (int q = 0; q < dv.nboilers; q++)
            {
                dv.boilers[q] = equateboiler(t1.boilers[q]);
            }
            return dv;
        }

        /// <summary>
        /// Same-type copy of a fan-powered DX VAV template. It follows the DX VAV copy, with
        /// fan-powered zone records duplicated by equatevavfanpowered, and the hot water loop again
        /// gated on the flag.
        /// </summary>
        public TemplateDXFanpoweredVAV equatetemplatedxvavfanpowered(TemplateDXFanpoweredVAV t1)
        {
            TemplateDXFanpoweredVAV dvf = new TemplateDXFanpoweredVAV();
            dvf.templatethermostat = equatethermostat(t1.templatethermostat);
            dvf.systemvav = equatesystempackagedvav(t1.systemvav);
            dvf.pumppowers = equatetemplatepumppowers(t1.pumppowers);
            dvf.nboilers = t1.nboilers;
            dvf.nattachedzones = t1.nattachedzones;
            dvf.hotwater = t1.hotwater;
            dvf.systemname = t1.systemname;
            if (dvf.hotwater)
            {
                dvf.hotwaterloop = equatehwloop(t1.hotwaterloop);
            }
            for (int q = 0; q < dvf.nattachedzones; q++)
            {
                dvf.attachedzonenames[q] = t1.attachedzonenames[q];
                dvf.zonevavfanpowered[q] = equatevavfanpowered(t1.zonevavfanpowered[q]);
            }
            for (int q = 0; q < dvf.nboilers; q++)
            {
                dvf.boilers[q] = equateboiler(t1.boilers[q]);
            }
            return dvf;
        }

        /// <summary>
        /// Same-type copy of a water-cooled VAV template. The chilled water loop is copied without
        /// a null check, while the hot water loop is copied only when the flag is true. The chiller
        /// and tower lists are bounded by counts copied at the top.
        /// </summary>
        public TemplateWatercooledVAV equatewatercooledvav(TemplateWatercooledVAV t1)
        {
            TemplateWatercooledVAV wcv = new TemplateWatercooledVAV();
            wcv.templatethermostat = equatethermostat(t1.templatethermostat);
            wcv.pumppowers = equatetemplatepumppowers(t1.pumppowers);
            wcv.nattachedzones = t1.nattachedzones;
            wcv.nboilers = t1.nboilers;
            wcv.nchillers = t1.nchillers;
            wcv.ntowers = t1.ntowers;
            {
                wcv.systemvav = equatesystemvav(t1.systemvav);
                Equateclass equatebetter = new Equateclass();
                // A separate Equateclass instance supplies the electric chiller copy. Its result
                // replaces the target's electric chiller.
                wcv.electricchiller = equatebetter.equateelectricchiller(t1.electricchiller);
                wcv.chilledwaterloop = equatecwloop(t1.chilledwaterloop);
                wcv.hotwater = t1.hotwater;
                wcv.systemname = t1.systemname;
                if (wcv.hotwater)
                {
                    wcv.hotwaterloop = equatehwloop(t1.hotwaterloop);
                }

                for (int q = 0; q < wcv.nattachedzones; q++)
                {
                    wcv.attachedzonenames[q] = t1.attachedzonenames[q];
                    wcv.zonevav[q] = equatezonevav(t1.zonevav[q]);
                }
                for (int q = 0; q < wcv.nboilers; q++)
                {
                    wcv.boilers[q] = equateboiler(t1.boilers[q]);
                }
                for (int q = 0; q < wcv.nchillers; q++)
                {
                    wcv.chillers[q] = equatechiller(t1.chillers[q]);
                }
                for (int q = 0; q < wcv.ntowers; q++)
                {
                    wcv.towers[q] = equatetower(t1.towers[q]);
                }
            }
            return wcv;
        }



        /// <summary>
        /// Builds an outdoor-air record from a unitary zone record by mapping field names. For
        /// example, oaflowrateperperson becomes outdoorairflowrateperperson. minsaflowfraction is
        /// not assigned and keeps the new record's default.
        /// </summary>
        public templateoam equateoamwithzoneunitary(EPTemplateZoneUnitary t1)
        {
            templateoam oam = new templateoam();
            oam.zonename = t1.zonename;
            oam.outdoorairmethod = t1.outdoorairmethod;
            oam.outdoorairflowrateperperson = t1.oaflowrateperperson;
            oam.outdoorairflowrateperzonefloorarea = t1.oaflowrateperzonefloorarea;
            oam.outdoorairflowrateperzone = t1.oaflowrateperzone;
            return oam;
        }

        /// <summary>
        /// Outdoor-air record from a zone VAV record. Besides the three flow rates and the method,
        /// it fills minsaflowfraction from supplyairminflowfraction, a field the unitary version
        /// does not set.
        /// </summary>
        public templateoam equateoamwithzonevav(EPTemplateZoneVAV t1)
        {
            templateoam oam = new templateoam();
            oam.zonename = t1.zonename;
            oam.outdoorairmethod = t1.outdoorairmethod;
            oam.minsaflowfraction = t1.supplyairminflowfraction;
            oam.outdoorairflowrateperperson = t1.outdoorairflowrateperperson;
            oam.outdoorairflowrateperzone = t1.outdoorairflowrateperzone;
            oam.outdoorairflowrateperzonefloorarea = t1.outdoorairflowrateperzonefloorarea;
            return oam;
        }

        /// <summary>
        /// Baseboard record from a unitary zone: baseboardschedule maps to schedule,
        /// baseboardheatingtype to baseboardtype, and baseboardheatingcap to capacity.
        /// </summary>
        public templatebaseboard equatebaseboaredwithzoneunitary(EPTemplateZoneUnitary t1)
        {
            templatebaseboard baseb = new templatebaseboard();
            baseb.zonename = t1.zonename;
            baseb.schedule = t1.baseboardschedule;
            baseb.baseboardtype = t1.baseboardheatingtype;
            baseb.capacity = t1.baseboardheatingcap;
            return baseb;
        }

        /// <summary>
        /// Baseboard record from a zone VAV record. The source names differ from the unitary
        /// version: baseboardheatingschedule and baseboardheatertype.
        /// </summary>
        public templatebaseboard equatebaseboardwithzonevav(EPTemplateZoneVAV t1)
        {
            templatebaseboard baseb = new templatebaseboard();
            baseb.zonename = t1.zonename;
            baseb.schedule = t1.baseboardheatingschedule;
            baseb.baseboardtype = t1.baseboardheatertype;
            baseb.capacity = t1.baseboardheatingcap;
            return baseb;
        }

        /// <summary>
        /// Reheat coil record from a zone VAV record. The damper setting comes from
        /// heatingdamperaction, alongside the coil type and schedule.
        /// </summary>
        public templaterhcoil equaterhwithzonevav(EPTemplateZoneVAV t1)
        {
            templaterhcoil rh = new templaterhcoil();
            rh.zonename = t1.zonename;
            rh.rhtype = t1.reheatcoiltype;
            rh.rhschedule = t1.reheatcoilschedule;
            rh.rhdamper = t1.heatingdamperaction;
            
            return rh;
        }

        /// <summary>
        /// Fan-powered box record from a fan-powered zone record. The fan pressure and
        /// efficiencies, flow type, secondary maximum flow and parallel-fan flow fraction are moved
        /// under shorter names.
        /// </summary>
        public templatefpb equatefpbwithzonevavfpb(EPTemplateZoneVAVFanPowered t1)
        {
            templatefpb fpb = new templatefpb();
            fpb.fanpressure = t1.fandeltapressure;
            fpb.flowtype = t1.flowtype;
            fpb.motorefficiency = t1.fanmotorefficiency;
            fpb.totalefficiency = t1.fantotalefficiency;
            fpb.zonename = t1.zonename;
            fpb.secondarysupplymaxflowrate = t1.secondarysupplymaxflowrate;
            fpb.parallelfanonflowfraction = t1.parallelfanonflowfraction;
            return fpb;
        }

        /// <summary>
        /// Outdoor-air record from a fan-powered zone record. As in the unitary version,
        /// minsaflowfraction is left at the new record's default.
        /// </summary>
        public templateoam equateoamswithzonevavfpb(EPTemplateZoneVAVFanPowered t1)
        {
            templateoam oam = new templateoam();
            oam.outdoorairflowrateperperson = t1.outdoorairflowrateperperson;
            oam.outdoorairflowrateperzone = t1.outdoorairflowrateperzone;
            oam.outdoorairflowrateperzonefloorarea = t1.outdoorairflowrateperzonefloorarea;
            oam.outdoorairmethod = t1.outdoorairmethod;
            oam.zonename = t1.zonename;
            return oam;
        }

        /// <summary>
        /// Baseboard record from a fan-powered zone record, reading baseboardheatingcapacity where
        /// the other two versions read baseboardheatingcap.
        /// </summary>
        public templatebaseboard equatebaseboardwithzonevavfpb(EPTemplateZoneVAVFanPowered t1)
        {
            templatebaseboard baseb = new templatebaseboard();
            baseb.baseboardtype = t1.baseboardheatingtype;
            baseb.schedule = t1.baseboardheatingschedule;
            baseb.zonename = t1.zonename;
            baseb.capacity = t1.baseboardheatingcapacity;
            return baseb;
        }

        /// <summary>
        /// Reheat coil record from a fan-powered zone record. Only type, schedule and zone name are
        /// set, so rhdamper keeps the new record's default.
        /// </summary>
        public templaterhcoil equaterhcoilwithzonevavfpb(EPTemplateZoneVAVFanPowered t1)
        {
            templaterhcoil rh = new templaterhcoil();
            rh.rhschedule = t1.reheatcoilschedule;
            rh.rhtype = t1.reheatcoiltype;
            rh.zonename = t1.zonename;
            return rh;
        }

        /// <summary>
        /// Same-type copy of a fan-powered water-cooled VAV template, in the same order as
        /// equatewatercooledvav. The chilled water loop is copied without a check, and the hot
        /// water loop only when the flag is true.
        /// </summary>
        public TemplateWatercooledFanpoweredVAV equatewatercooledvavfanpowered(TemplateWatercooledFanpoweredVAV t1)
        {
            TemplateWatercooledFanpoweredVAV wcvf = new TemplateWatercooledFanpoweredVAV();
            wcvf.templatethermostat = equatethermostat(t1.templatethermostat);
            wcvf.pumppowers = equatetemplatepumppowers(t1.pumppowers);
            wcvf.nattachedzones = t1.nattachedzones;
            wcvf.nboilers = t1.nboilers;
            wcvf.nchillers = t1.nchillers;
            wcvf.ntowers = t1.ntowers;
            {
                wcvf.systemvav = equatesystemvav(t1.systemvav);
                Equateclass equatebetter = new Equateclass();
                wcvf.electricchiller = equatebetter.equateelectricchiller(t1.electricchiller);
                wcvf.chilledwaterloop = equatecwloop(t1.chilledwaterloop);
                wcvf.hotwater = t1.hotwater;
                wcvf.systemname = t1.systemname;
                if (wcvf.hotwater)
                {
                    wcvf.hotwaterloop = equatehwloop(t1.hotwaterloop);
                }

                for (int q = 0; q < wcvf.nattachedzones; q++)
                {
                    wcvf.attachedzonenames[q] = t1.attachedzonenames[q];
                    wcvf.zonevavfanpowered[q] = equatevavfanpowered(t1.zonevavfanpowered[q]);
                }
                for (int q = 0; q < wcvf.nboilers; q++)
                {
                    wcvf.boilers[q] = equateboiler(t1.boilers[q]);
                }
                for (int q = 0; q < wcvf.nchillers; q++)
                {
                    wcvf.chillers[q] = equatechiller(t1.chillers[q]);
                }
                for (int q = 0; q < wcvf.ntowers; q++)
                {
                    wcvf.towers[q] = equatetower(t1.towers[q]);
                }

            }
            return wcvf;
        }



        /// <summary>
        /// Duplicates a thermostat: name, both setpoint schedules and both constant setpoints.
        /// Nearly every template method above calls it first, so a template with a null thermostat
        /// throws before anything else is copied.
        /// </summary>
        public EPTemplateThermostat equatethermostat(EPTemplateThermostat t1)
        {
            EPTemplateThermostat t2 = new EPTemplateThermostat();
            t2.name = t1.name;
            t2.heatingsetpointschedule = t1.heatingsetpointschedule;
            t2.coolingsetpoinschedule = t1.coolingsetpoinschedule;
            t2.constantheatingsetpoint = t1.constantheatingsetpoint;
            t2.constantcoolingsetpoint = t1.constantcoolingsetpoint;


            return t2;
        }

        /// <summary>
        /// Duplicates a unitary zone record field by field. Any field not listed keeps the value
        /// given by the constructor.
        /// </summary>
        public EPTemplateZoneUnitary equatezoneunitary(EPTemplateZoneUnitary z1)
        {
            EPTemplateZoneUnitary z2 = new EPTemplateZoneUnitary();
            z2.unitarysystemname = z1.unitarysystemname;
            z2.thermostatname = z1.thermostatname;
            z2.supplyairmaxflow = z1.supplyairmaxflow;
            z2.supplyairsizingfactor = z1.supplyairsizingfactor;
            z2.outdoorairmethod = z1.outdoorairmethod;
            z2.oaflowrateperperson = z1.oaflowrateperperson;
            z2.oaflowrateperzonefloorarea = z1.oaflowrateperzonefloorarea;
            z2.oaflowrateperzone = z1.oaflowrateperzone;
            z2.supplyplenumname = z1.supplyplenumname;
            z2.returnplenumname = z1.returnplenumname;
            z2.baseboardheatingtype = z1.baseboardheatingtype;
            z2.baseboardschedule = z1.baseboardschedule;
            z2.baseboardheatingcap = z1.baseboardheatingcap;
            z2.zonename = z1.zonename;


            return z2;
        }

        /// <summary>
        /// Duplicates a zone VAV record, including the minimum-flow settings, reheat settings,
        /// plenum names and baseboard settings. The DX VAV and water-cooled copies use it whenever
        /// zone records already share this type.
        /// </summary>
        public EPTemplateZoneVAV equatezonevav(EPTemplateZoneVAV v1)
        {
            EPTemplateZoneVAV v2 = new EPTemplateZoneVAV();
            v2.zonename = v1.zonename;
            v2.templatezonevavsystemname = v1.templatezonevavsystemname;
            v2.templatethermostatname = v1.templatethermostatname;
            v2.supplyairmaxflowrate = v1.supplyairmaxflowrate;
            v2.zoneheatingsizingfactor = v1.zoneheatingsizingfactor;
            v2.zonecoolingsizingfactor = v1.zonecoolingsizingfactor;
            v2.minimumairflowmethod = v1.minimumairflowmethod;
            v2.constantminflowfraction = v1.constantminflowfraction;
            v2.fixedminimumflowrate = v1.fixedminimumflowrate;
            v2.minflowfractionschedule = v1.minflowfractionschedule;
            v2.supplyairsizingfactor = v1.supplyairsizingfactor;
            v2.supplyairminflowfraction = v1.supplyairminflowfraction;
            v2.outdoorairmethod = v1.outdoorairmethod;
            v2.outdoorairflowrateperperson = v1.outdoorairflowrateperperson;
            v2.outdoorairflowrateperzonefloorarea = v1.outdoorairflowrateperzonefloorarea;
            v2.outdoorairflowrateperzone = v1.outdoorairflowrateperzone;
            v2.reheatcoiltype = v1.reheatcoiltype;
            v2.reheatcoilschedule = v1.reheatcoilschedule;
            v2.heatingdamperaction = v1.heatingdamperaction;
            v2.maxflowperzoneareaduringreheat = v1.maxflowperzoneareaduringreheat;
            v2.maxflowfractionduringreheat = v1.maxflowfractionduringreheat;
            v2.maxreheattemp = v1.maxreheattemp;
            v2.dsoaobjectname = v1.dsoaobjectname;
            v2.supplyplenumname = v1.supplyplenumname;
            v2.returnplenumname = v1.returnplenumname;
            v2.baseboardheatertype = v1.baseboardheatertype;
            v2.baseboardheatingschedule = v1.baseboardheatingschedule;
            v2.baseboardheatingcap = v1.baseboardheatingcap;
            return v2;
        }

        /// <summary>
        /// Duplicates a fan-powered zone VAV record, covering primary and secondary flows, fan
        /// efficiencies and pressure, reheat, plenums and baseboard settings.
        /// </summary>
        public EPTemplateZoneVAVFanPowered equatevavfanpowered(EPTemplateZoneVAVFanPowered v1)
        {
            EPTemplateZoneVAVFanPowered v2 = new EPTemplateZoneVAVFanPowered();
            v2.zonename = v1.zonename;
            v2.templatevavsystemname = v1.templatevavsystemname;
            v2.templatethermostatname = v1.templatethermostatname;
            v2.primarysupplymaxflowrate = v1.primarysupplymaxflowrate;
            v2.supplyairsizingfactor = v1.supplyairsizingfactor;
            v2.primarysupplyminflowfraction = v1.primarysupplyminflowfraction;
            v2.secondarysupplymaxflowrate = v1.secondarysupplymaxflowrate;
            v2.flowtype = v1.flowtype;
            v2.parallelfanonflowfraction = v1.parallelfanonflowfraction;
            v2.outdoorairmethod = v1.outdoorairmethod;
            v2.outdoorairflowrateperperson = v1.outdoorairflowrateperperson;
            v2.outdoorairflowrateperzonefloorarea = v1.outdoorairflowrateperzonefloorarea;
            v2.outdoorairflowrateperzone = v1.outdoorairflowrateperzone;
            v2.reheatcoiltype = v1.reheatcoiltype;
            v2.reheatcoilschedule = v1.reheatcoilschedule;
            v2.fantotalefficiency = v1.fantotalefficiency;
            v2.fandeltapressure = v1.fandeltapressure;
            v2.fanmotorefficiency = v1.fanmotorefficiency;
            v2.supplyplenumname = v1.supplyplenumname;
            v2.returnplenumname = v1.returnplenumname;
            v2.baseboardheatingtype = v1.baseboardheatingtype;
            v2.baseboardheatingschedule = v1.baseboardheatingschedule;
            v2.baseboardheatingcapacity = v1.baseboardheatingcapacity;
            return v2;
        }

        /// <summary>
        /// Duplicates a unitary system record: fan, coils, outdoor air, economizer limits, plenums,
        /// heat recovery, humidity control and compressor curves. Only equatetemplatedxpackaged
        /// calls it; the conversions reach this type through equatesystemleveltemplates instead.
        /// </summary>
        public EPTemplateSystemUnitary equatesystemunitary(EPTemplateSystemUnitary s1)
        {
            EPTemplateSystemUnitary s2 = new EPTemplateSystemUnitary();
            s2.name = s1.name;
            s2.availschedname = s1.availschedname;
            s2.controlzone = s1.controlzone;
            s2.supplyfanmaxflowrate = s1.supplyfanmaxflowrate;
            s2.supplyfanopmodeschedulename = s1.supplyfanopmodeschedulename;
            s2.supplyfantotalefficiency = s1.supplyfantotalefficiency;
            s2.supplyfandeltapressure = s1.supplyfandeltapressure;
            s2.supplyfanmotorefficiency = s1.supplyfanmotorefficiency;
            s2.supplyfanmotorinairstreamfraction = s1.supplyfanmotorinairstreamfraction;
            s2.coolingcoiltype = s1.coolingcoiltype;
            s2.coolingcoilschedule = s1.coolingcoilschedule;
            s2.coolingcoilcap = s1.coolingcoilcap;
            s2.coolingcoilshr = s1.coolingcoilshr;
            s2.coolingcoilcop = s1.coolingcoilcop;
            s2.heatingcoiltype = s1.heatingcoiltype;
            s2.heatingcoilschedule = s1.heatingcoilschedule;
            s2.heatingcoilcap = s1.heatingcoilcap;
            s2.gasheatingcoileff = s1.gasheatingcoileff;
            s2.gasheatingparasiticelectricload = s1.gasheatingparasiticelectricload;
            s2.maxoaflowrate = s1.maxoaflowrate;
            s2.minoaflowrate = s1.minoaflowrate;
            s2.minoaschedule = s1.minoaschedule;
            s2.economizertype = s1.economizertype;
            s2.economizerlockout = s1.economizerlockout;
            s2.economizeruppertemplimit = s1.economizeruppertemplimit;
            s2.economizerlowertemplimit = s1.economizerlowertemplimit;
            s2.economizerupperenthalpylimit = s1.economizerupperenthalpylimit;
            s2.supplyplenumname = s1.supplyplenumname;
            s2.returnplenumname = s1.returnplenumname;
            s2.supplyfanplacement = s1.supplyfanplacement;
            s2.nightcyclecontrol = s1.nightcyclecontrol;
            s2.nightcyclecontrolzone = s1.nightcyclecontrolzone;
            s2.heatrecoverytype = s1.heatrecoverytype;
            s2.sensibleheatrecovereff = s1.sensibleheatrecovereff;
            s2.latentheatrecoveryeff = s1.latentheatrecoveryeff;
            s2.dehumidificationicontroltype = s1.dehumidificationicontroltype;
            s2.dehumidificationcontrolzone = s1.dehumidificationcontrolzone;
            s2.dehumidificationsetpoint = s1.dehumidificationsetpoint;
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
            s2.coolingcoilSAtemp = s1.coolingcoilSAtemp;
            s2.heatingdesignSAtemp = s1.heatingdesignSAtemp;
            s2.economizermaxlimitdewpoint = s1.economizermaxlimitdewpoint;
            return s2;
        }

        /// <summary>
        /// Duplicates an air-to-air heat pump system record, including the defrost and supplemental
        /// heating fields that the unitary system record lacks.
        /// </summary>
        public EPTemplateSystemUnitaryHeatPumpAirToAir equatesystemunitaryheatpump(EPTemplateSystemUnitaryHeatPumpAirToAir hp1)
        {
            EPTemplateSystemUnitaryHeatPumpAirToAir hp2 = new EPTemplateSystemUnitaryHeatPumpAirToAir();
            hp2.name = hp1.name;
            hp2.availschedname = hp1.availschedname;
            hp2.controlzone = hp1.controlzone;
            hp2.coolingsupplyairflowrate = hp1.coolingsupplyairflowrate;
            hp2.heatingsupplyairflowrate = hp1.heatingsupplyairflowrate;
            hp2.noloadsupplyairflowrate = hp1.noloadsupplyairflowrate;
            hp2.supplyfanopschedule = hp1.supplyfanopschedule;
            hp2.supplyfanplacement = hp1.supplyfanplacement;
            hp2.supplyfantotaleff = hp1.supplyfantotaleff;
            hp2.supplyfandeltapressure = hp1.supplyfandeltapressure;
            hp2.supplyfanmotoreff = hp1.supplyfanmotoreff;
            hp2.supplyfanmotorinairstream = hp1.supplyfanmotorinairstream;
            hp2.coolingcoiltype = hp1.coolingcoiltype;
            hp2.coolingcoilschedule = hp1.coolingcoilschedule;
            hp2.coolingcoilcap = hp1.coolingcoilcap;
            hp2.coolingcoilshr = hp1.coolingcoilshr;
            hp2.coolingcoilcop = hp1.coolingcoilcop;
            hp2.hpheatingcoiltype = hp1.hpheatingcoiltype;
            hp2.hpheatingcoilschedule = hp1.hpheatingcoilschedule;
            hp2.hpheatingcoilcap = hp1.hpheatingcoilcap;
            hp2.hpheatingcoilcop = hp1.hpheatingcoilcop;
            hp2.hpminoadb = hp1.hpminoadb;
            hp2.hpdefrostmaxoadb = hp1.hpdefrostmaxoadb;
            hp2.hpdefroststrategy = hp1.hpdefroststrategy;
            hp2.hpdefrostcontrol = hp1.hpdefrostcontrol;
            hp2.hpdefrosttimeperiod = hp1.hpdefrosttimeperiod;
            hp2.suppheatingcoiltype = hp1.suppheatingcoiltype;
            hp2.suppheatingcoilschedule = hp1.suppheatingcoilschedule;
            hp2.suppheatingcoilcap = hp1.suppheatingcoilcap;
            hp2.suppheatingcoilmaxoadb = hp1.suppheatingcoilmaxoadb;
            hp2.suppgaseff = hp1.suppgaseff;
            hp2.suppgasparasiticload = hp1.suppgasparasiticload;
            hp2.maxoaflowrate = hp1.maxoaflowrate;
            hp2.minoaflowrate = hp1.minoaflowrate;
            hp2.minoaschedule = hp1.minoaschedule;
            hp2.economizertype = hp1.economizertype;
            hp2.economizerlockout = hp1.economizerlockout;
            hp2.economizermaxlimitdrybulb = hp1.economizermaxlimitdrybulb;
            hp2.economizermaxlimitenthalpy = hp1.economizermaxlimitenthalpy;
            hp2.economizermaxlimitdewpoint = hp1.economizermaxlimitdewpoint;
            hp2.economizerminlimitdrybulb = hp1.economizerminlimitdrybulb;
            hp2.supplyplenumname = hp1.supplyplenumname;
            hp2.returnplenumname = hp1.returnplenumname;
            hp2.nightcyclecontrol = hp1.nightcyclecontrol;
            hp2.nightcyclecontrolzone = hp1.nightcyclecontrolzone;
            hp2.heatrecoverytype = hp1.heatrecoverytype;
            hp2.sensibleheatrecovereff = hp1.sensibleheatrecovereff;
            hp2.latentheatrecoveryeff = hp1.latentheatrecoveryeff;
            hp2.humidifiertype = hp1.humidifiertype;
            hp2.humidifierschedule = hp1.humidifierschedule;
            hp2.humidifiercapacity = hp1.humidifiercapacity;
            hp2.humidifierratedpower = hp1.humidifierratedpower;
            hp2.humidifercontrolzone = hp1.humidifercontrolzone;
            hp2.humidifersetpoint = hp1.humidifersetpoint;
            hp2.compressortype = hp1.compressortype;
            hp2.minplr = hp1.minplr;
            hp2.plfcurve1 = hp1.plfcurve1;
            hp2.plfcurve2 = hp1.plfcurve2;
            hp2.elecenthalpycurve = hp1.elecenthalpycurve;
            return hp2;
        }

        /// <summary>
        /// Duplicates a water-cooled VAV system record, including the fan part-load setting and the
        /// preheat coil fields that the packaged VAV record lacks.
        /// </summary>
        public EPTemplateSystemVAV equatesystemvav(EPTemplateSystemVAV sv1)
        {
            EPTemplateSystemVAV sv2 = new EPTemplateSystemVAV();
            sv2.name = sv1.name;
            sv2.availschedname = sv1.availschedname;
            sv2.supplyfanmaxflow = sv1.supplyfanmaxflow;
            sv2.supplyfanminflow = sv1.supplyfanminflow;
            sv2.supplyfantotaleff = sv1.supplyfantotaleff;
            sv2.supplyfandeltapressure = sv1.supplyfandeltapressure;
            sv2.supplyfanmotoreff = sv1.supplyfanmotoreff;
            sv2.supplyfanmotorinairstream = sv1.supplyfanmotorinairstream;
            sv2.coolingcoiltype = sv1.coolingcoiltype;
            sv2.coolingcoilschedule = sv1.coolingcoilschedule;
            sv2.coolingcoilsetpointshcedule = sv1.coolingcoilsetpointshcedule;
            sv2.coolingcoildesignsetpoint = sv1.coolingcoildesignsetpoint;
            sv2.heatingcoiltype = sv1.heatingcoiltype;
            sv2.heatingcoilschedule = sv1.heatingcoilschedule;
            sv2.heatingcoilsetpointschedule = sv1.heatingcoilsetpointschedule;
            sv2.heatingcoildesignsetpoint = sv1.heatingcoildesignsetpoint;
            sv2.gasheatingcoileff = sv1.gasheatingcoileff;
            sv2.gasheatingparasiticload = sv1.gasheatingparasiticload;
            sv2.preheatcoiltype = sv1.preheatcoiltype;
            sv2.preheatcoilschedule = sv1.preheatcoilschedule;
            sv2.preheatcoilsetpointschedule = sv1.preheatcoilsetpointschedule;
            sv2.preheatcoildesignsetpoint = sv1.preheatcoildesignsetpoint;
            sv2.gaspreheatcoileff = sv1.gaspreheatcoileff;
            sv2.gaspreheatparasiticload = sv1.gaspreheatparasiticload;
            sv2.maxoaflowrate = sv1.maxoaflowrate;
            sv2.minoaflowrate = sv1.minoaflowrate;
            sv2.minoacontroltype = sv1.minoacontroltype;
            sv2.minoaschedule = sv1.minoaschedule;
            sv2.economizertype = sv1.economizertype;
            sv2.economizerlockout = sv1.economizerlockout;
            sv2.economizeruppertemplimit = sv1.economizeruppertemplimit;
            sv2.economizerlowertemplimit = sv1.economizerlowertemplimit;
            sv2.economizerupperenthalpylimit = sv1.economizerupperenthalpylimit;
            sv2.supplyplenumname = sv1.supplyplenumname;
            sv2.returnplenumname = sv1.returnplenumname;
            sv2.supplyfanplacement = sv1.supplyfanplacement;
            // Copied from the source here. Several cross-type conversions above instead set this
            // field to 3 after GetData2 or GetData3.
            sv2.supplyfanpartloadpowercoeffs = sv1.supplyfanpartloadpowercoeffs;
            sv2.nightcyclecontrol = sv1.nightcyclecontrol;
            sv2.nightcyclecontrolzone = sv1.nightcyclecontrolzone;
            sv2.heatrecoverytype = sv1.heatrecoverytype;
            sv2.sensibleheatrecoveryeff = sv1.sensibleheatrecoveryeff;
            sv2.latentheatrecoveryeff = sv1.latentheatrecoveryeff;
            sv2.coolingcoilsetpointresettype = sv1.coolingcoilsetpointresettype;
            sv2.heatingcoilsetpointresettype = sv1.heatingcoilsetpointresettype;
            sv2.dehumidificationcontroltype = sv1.dehumidificationcontroltype;
            sv2.dehumidificationcontrolzone = sv1.dehumidificationcontrolzone;
            sv2.dehumidificationsetpoint = sv1.dehumidificationsetpoint;
            sv2.humidifiertype = sv1.humidifiertype;
            sv2.humidifierschedule = sv1.humidifierschedule;
            sv2.humidifierratedcap = sv1.humidifierratedcap;
            sv2.humidifierratedelecpower = sv1.humidifierratedelecpower;
            sv2.humidifiercontrolzone = sv1.humidifiercontrolzone;
            sv2.humidifiersetpoint = sv1.humidifiersetpoint;
            sv2.minstaticpress = sv1.minstaticpress;
            sv2.fullfancurve = sv1.fullfancurve;
            sv2.elecenthalpycurve = sv1.elecenthalpycurve;
            // Copies exactly indices 0 to 4. Both fancoefficients arrays must be non-null and hold
            // at least five entries, or the loop throws. A sixth entry, if present, keeps the
            // target's value. Elements are assigned into sv2's own array rather than the array
            // reference being assigned across.
            for (int q = 0; q < 5; q++)
            {
                sv2.fancoefficients[q] = sv1.fancoefficients[q];
            }
            return sv2;
        }

        /// <summary>
        /// Duplicates a packaged VAV system record, which adds coil capacities, cooling SHR and
        /// COP, and compressor part-load fields, and uses the same five-entry fan coefficient copy.
        /// </summary>
        public EPTemplateSystemPackagedVAV equatesystempackagedvav(EPTemplateSystemPackagedVAV sv1)
        {
            EPTemplateSystemPackagedVAV sv2 = new EPTemplateSystemPackagedVAV();
            sv2.name = sv1.name;
            sv2.availschedname = sv1.availschedname;
            sv2.supplyfanmaxflow = sv1.supplyfanmaxflow;
            sv2.supplyfanminflow = sv1.supplyfanminflow;
            sv2.supplyfanplacement = sv1.supplyfanplacement;
            sv2.supplyfantotaleff = sv1.supplyfantotaleff;
            sv2.supplyfandeltapressure = sv1.supplyfandeltapressure;
            sv2.supplyfanmotoreff = sv1.supplyfanmotoreff;
            sv2.supplyfanmotorinairstream = sv1.supplyfanmotorinairstream;
            sv2.coolingcoiltype = sv1.coolingcoiltype;
            sv2.coolingcoilschedule = sv1.coolingcoilschedule;
            sv2.coolingcoilsetpointshcedule = sv1.coolingcoilsetpointshcedule;
            sv2.coolingcoildesignsetpoint = sv1.coolingcoildesignsetpoint;
            sv2.coolingcoilcap = sv1.coolingcoilcap;
            sv2.coolingcoilshr = sv1.coolingcoilshr;
            sv2.coolingcoilcop = sv1.coolingcoilcop;
            sv2.heatingcoiltype = sv1.heatingcoiltype;
            sv2.heatingcoilschedule = sv1.heatingcoilschedule;
            sv2.heatingcoilsetpointschedule = sv1.heatingcoilsetpointschedule;
            sv2.heatingcoildesignsetpoint = sv1.heatingcoildesignsetpoint;
            sv2.heatingcoilcap = sv1.heatingcoilcap;
            sv2.gasheatingcoileff = sv1.gasheatingcoileff;
            sv2.gasheatingparasiticload = sv1.gasheatingparasiticload;
            sv2.maxoaflowrate = sv1.maxoaflowrate;
            sv2.minoaflowrate = sv1.minoaflowrate;
            sv2.minoacontroltype = sv1.minoacontroltype;
            sv2.minoaschedule = sv1.minoaschedule;
            sv2.economizertype = sv1.economizertype;
            sv2.economizerlockout = sv1.economizerlockout;
            sv2.economizermaxlimitdrybulb = sv1.economizermaxlimitdrybulb;
            sv2.economizermaxlimitenthalpy = sv1.economizermaxlimitenthalpy;
            sv2.economizermaxlimitdewpoint = sv1.economizermaxlimitdewpoint;
            sv2.economizerminlimitdrybulb = sv1.economizerminlimitdrybulb;
            sv2.supplyplenumname = sv1.supplyplenumname;
            sv2.returnplenumname = sv1.returnplenumname;
            sv2.supplyfanpartloadpowercoeffs = sv1.supplyfanpartloadpowercoeffs;
            sv2.nightcyclecontrol = sv1.nightcyclecontrol;
            sv2.nightcyclecontrolzone = sv1.nightcyclecontrolzone;
            sv2.heatrecoverytype = sv1.heatrecoverytype;
            sv2.sensibleheatrecoveryeff = sv1.sensibleheatrecoveryeff;
            sv2.latentheatrecoveryeff = sv1.latentheatrecoveryeff;
            sv2.coolingcoilsetpointresettype = sv1.coolingcoilsetpointresettype;
            sv2.heatingcoilsetpointresettype = sv1.heatingcoilsetpointresettype;
            sv2.dehumidificationcontroltype = sv1.dehumidificationcontroltype;
            sv2.dehumidificationcontrolzone = sv1.dehumidificationcontrolzone;
            sv2.dehumidificationsetpoint = sv1.dehumidificationsetpoint;
            sv2.humidifiertype = sv1.humidifiertype;
            sv2.humidifierschedule = sv1.humidifierschedule;
            sv2.humidifierratedcap = sv1.humidifierratedcap;
            sv2.humidifierratedelecpower = sv1.humidifierratedelecpower;
            sv2.humidifiercontrolzone = sv1.humidifiercontrolzone;
            sv2.humidifiersetpoint = sv1.humidifiersetpoint;
            sv2.compressortype = sv1.compressortype;
            sv2.minplr = sv1.minplr;
            sv2.plfcurve1 = sv1.plfcurve1;
            sv2.plfcurve2 = sv1.plfcurve2;
            sv2.minstaticpress = sv1.minstaticpress;
            sv2.fullfancurve = sv1.fullfancurve;
            sv2.elecenthalpycurve = sv1.elecenthalpycurve;
            for (int q = 0; q < 5; q++)
            {
                sv2.fancoefficients[q] = sv1.fancoefficients[q];
            }
            return sv2;
        }

        /// <summary>
        /// Duplicates a plant chiller: type, capacity, nominal COP, condenser type, priority and
        /// sizing factor.
        /// </summary>
        public EPTemplatePlantChiller equatechiller(EPTemplatePlantChiller c1)
        {
            EPTemplatePlantChiller c2 = new EPTemplatePlantChiller();
            c2.name = c1.name;
            c2.chillertype = c1.chillertype;
            c2.capacity = c1.capacity;
            c2.nominalcop = c1.nominalcop;
            c2.condensertype = c1.condensertype;
            c2.priority = c1.priority;
            c2.sizingfactor = c1.sizingfactor;



            return c2;
        }

        /// <summary>
        /// Duplicates a cooling tower's type, high- and low-speed capacity and fan power, free
        /// convection capacity, priority and sizing factor.
        /// </summary>
        public EPTemplatePlantTower equatetower(EPTemplatePlantTower t1)
        {
            EPTemplatePlantTower t2 = new EPTemplatePlantTower();
            t2.name = t1.name;
            t2.towertype = t1.towertype;
            t2.highspeednomcap = t1.highspeednomcap;
            t2.highspeedfanpower = t1.highspeedfanpower;
            t2.lowspeednomcap = t1.lowspeednomcap;
            t2.lowspeedfanpower = t1.lowspeedfanpower;
            t2.freeconvectioncap = t1.freeconvectioncap;
            t2.priority = t1.priority;
            t2.sizingfactor = t1.sizingfactor;


            return t2;
        }

        /// <summary>
        /// Duplicates a boiler's type, capacity, efficiency, fuel, priority and sizing factor.
        /// Every boiler loop in this class calls it once per index below nboilers.
        /// </summary>
        public EPTemplatePlantBoiler equateboiler(EPTemplatePlantBoiler b1)
        {
            EPTemplatePlantBoiler b2 = new EPTemplatePlantBoiler();
            b2.name = b1.name;
            b2.boilertype = b1.boilertype;
            b2.capacity = b1.capacity;
            b2.efficiency = b1.efficiency;
            b2.fueltype = b1.fueltype;
            b2.priority = b1.priority;
            b2.sizingfactor = b1.sizingfactor;


            return b2;
        }

        /// <summary>
        /// Duplicates a hot water loop, including the outdoor-temperature reset pairs. Callers
        /// either check the source loop for null first or rely on the hotwater flag.
        /// </summary>
        public EPTemplatePlantHotWaterLoop equatehwloop(EPTemplatePlantHotWaterLoop hw1)
        {
            EPTemplatePlantHotWaterLoop hw2 = new EPTemplatePlantHotWaterLoop();
            hw2.name = hw1.name;
            hw2.pumpschedulename = hw1.pumpschedulename;
            hw2.pumpcontroltype = hw1.pumpcontroltype;
            hw2.hotwaterplantopschemetype = hw1.hotwaterplantopschemetype;
            hw2.hotwaterplanteqopschemename = hw1.hotwaterplanteqopschemename;
            hw2.hotwatersetpointschedule = hw1.hotwatersetpointschedule;
            hw2.hotwaterdesignsetpoint = hw1.hotwaterdesignsetpoint;
            hw2.hotwaterpumpconfig = hw1.hotwaterpumpconfig;
            hw2.hotwaterpumpratedhead = hw1.hotwaterpumpratedhead;
            hw2.hotwatersetpointresettype = hw1.hotwatersetpointresettype;
            hw2.hotwatersetpointodblow = hw1.hotwatersetpointodblow;
            hw2.hotwaterresetodblow = hw1.hotwaterresetodblow;
            hw2.hotwatersetpointodbhigh = hw1.hotwatersetpointodbhigh;
            hw2.hotwaterresetodbhigh = hw1.hotwaterresetodbhigh;


            return hw2;
        }

        /// <summary>
        /// Duplicates a chilled water loop, with its pump heads, condenser scheme and setpoint, and
        /// chilled water reset pairs.
        /// </summary>
        public EPTemplatePlantChilledWaterLoop equatecwloop(EPTemplatePlantChilledWaterLoop cw1)
        {
            EPTemplatePlantChilledWaterLoop cw2 = new EPTemplatePlantChilledWaterLoop();
            cw2.name = cw1.name;
            cw2.pumpschedulename = cw1.pumpschedulename;
            cw2.pumpcontroltype = cw1.pumpcontroltype;
            cw2.chillerplantopschemetype = cw1.chillerplantopschemetype;
            cw2.chillerequipopschemename = cw1.chillerequipopschemename;
            cw2.chilledwatersetpointschedule = cw1.chilledwatersetpointschedule;
            cw2.chilledwatersetpoint = cw1.chilledwatersetpoint;
            cw2.chilledwaterpumpconfig = cw1.chilledwaterpumpconfig;
            cw2.primarychilledwaterpumphead = cw1.primarychilledwaterpumphead;
            cw2.secondarychilledwaterpumphead = cw1.secondarychilledwaterpumphead;
            cw2.condenserplantopscheme = cw1.condenserplantopscheme;
            cw2.condenserequipopschemename = cw1.condenserequipopschemename;
            cw2.condenserwatertempcontroltype = cw1.condenserwatertempcontroltype;
            cw2.condenserwatersetpointschedule = cw1.condenserwatersetpointschedule;
            cw2.condenserwatersetpoint = cw1.condenserwatersetpoint;
            cw2.condenserwaterpumphead = cw1.condenserwaterpumphead;
            cw2.chilledwatersetpointresettype = cw1.chilledwatersetpointresettype;
            cw2.chilledwatersetpointatodblow = cw1.chilledwatersetpointatodblow;
            cw2.chilledwaterresetodblow = cw1.chilledwaterresetodblow;
            cw2.chilledwatersetpointodbhigh = cw1.chilledwatersetpointodbhigh;
            cw2.chilledwaterresetodbhigh = cw1.chilledwaterresetodbhigh;


            return cw2;
        }



        /// <summary>
        /// Duplicates a fan coil zone record: air flows, outdoor air rates, fan efficiencies and
        /// pressure, and both coil types with their schedules and design setpoints.
        /// </summary>
        public EPTemplateZoneFanCoil equatefancoil(EPTemplateZoneFanCoil fc1)
        {
            EPTemplateZoneFanCoil fc2 = new EPTemplateZoneFanCoil();
            fc2.zonename = fc1.zonename;
            fc2.templatethermostatname = fc1.templatethermostatname;
            fc2.supplyairmaxflowrate = fc1.supplyairmaxflowrate;
            fc2.supplyairsizingfactor = fc1.supplyairsizingfactor;
            fc2.outdoorairmethod = fc1.outdoorairmethod;
            fc2.outdoorairflowrateperperson = fc1.outdoorairflowrateperperson;
            fc2.outdoorairflowrateperarea = fc1.outdoorairflowrateperarea;
            fc2.outdoorairflowrateperzone = fc1.outdoorairflowrateperzone;
            fc2.availabilityschedule = fc1.availabilityschedule;
            fc2.totalefficiency = fc1.totalefficiency;
            fc2.deltapressure = fc1.deltapressure;
            fc2.motorefficiency = fc1.motorefficiency;
            fc2.motorinairstream = fc1.motorinairstream;
            fc2.coolingcoiltype = fc1.coolingcoiltype;
            fc2.coolingavailschedule = fc1.coolingavailschedule;
            fc2.coolingcoildesignsetpoint = fc1.coolingcoildesignsetpoint;
            fc2.heatingcoiltype = fc1.heatingcoiltype;
            fc2.heatingavailschedule = fc1.heatingavailschedule;
            fc2.heatingcoildesignsetpoint = fc1.heatingcoildesignsetpoint;
            return fc2;
        }

        /// <summary>
        /// Duplicates an outdoor-air record, including minsaflowfraction, so a record built by
        /// equateoamwithzonevav keeps its minimum flow fraction.
        /// </summary>
        public templateoam equateoams(templateoam t1)
        {
            templateoam t2 = new templateoam();
            t2.outdoorairmethod = t1.outdoorairmethod;
            t2.zonename = t1.zonename;
            t2.outdoorairflowrateperperson = t1.outdoorairflowrateperperson;
            t2.outdoorairflowrateperzonefloorarea = t1.outdoorairflowrateperzonefloorarea;
            t2.outdoorairflowrateperzone = t1.outdoorairflowrateperzone;
            t2.minsaflowfraction = t1.minsaflowfraction;
            return t2;
        }

        /// <summary>
        /// Duplicates a baseboard record: type, schedule, zone name and capacity.
        /// </summary>
        public templatebaseboard equatetemplatebaseboards(templatebaseboard t1)
        {
            templatebaseboard t2 = new templatebaseboard();
            t2.baseboardtype = t1.baseboardtype;
            t2.schedule = t1.schedule;
            t2.zonename = t1.zonename;
            t2.capacity = t1.capacity;
            return t2;
        }

        /// <summary>
        /// Duplicates a reheat coil record, including the damper value that only the zone VAV
        /// builder sets.
        /// </summary>
        public templaterhcoil equatetemplaterhcoil(templaterhcoil rh1)
        {
            templaterhcoil t1 = new templaterhcoil();
            t1.rhdamper= rh1.rhdamper;
            t1.rhschedule = rh1.rhschedule;
            t1.rhtype = rh1.rhtype;
            t1.zonename = rh1.zonename;
            return t1;
        }

        /// <summary>
        /// Duplicates a fan-powered box record with the same fields equatefpbwithzonevavfpb fills.
        /// </summary>
        public templatefpb equatetemplatefpb(templatefpb fpb1)
        {
            templatefpb t1 = new templatefpb();
            t1.fanpressure = fpb1.fanpressure;
            t1.flowtype = fpb1.flowtype;
            t1.motorefficiency = fpb1.motorefficiency;
            t1.parallelfanonflowfraction = fpb1.parallelfanonflowfraction;
            t1.secondarysupplymaxflowrate = fpb1.secondarysupplymaxflowrate;
            t1.totalefficiency = fpb1.totalefficiency;
            t1.zonename = fpb1.zonename;
            return t1;
        }
    
    }
}
