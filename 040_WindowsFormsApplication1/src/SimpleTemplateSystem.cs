/*
 * Reads an EnergyPlus input stream, picks out HVACTemplate zone, system and plant objects and some
 * specially headed comment blocks, then groups them into per-system bundles stored in the public
 * TemplateSystem field ts. readintemplatesystems works in two phases. First it scans the whole
 * stream, and each object's readin or readinspecial method reads that object's own lines from the
 * shared reader. Only then does it link objects to systems by name, so a zone or plant object may
 * come before or after its system in the file. Results are shared through public fields:
 * systemtype lists each built system's kind code in build order, while systemnames,
 * zoneconnections and nsystems use that kind code as the row and the system's position within its
 * kind as the column.
 */
using System;
using System.IO;
using EnergyPlusLibrary;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Holds the systems built by readintemplatesystems. A second call on the same instance keeps
    /// counting from the earlier nsystems values but rewrites systemtype from slot 0.
    /// </summary>
    public class SimpleTemplateSystem
    {
        /// <summary>
        /// Built systems, grouped by kind: system1 unitary (code 0), system2 heat pump (1), system4
        /// packaged VAV (3), system5 packaged VAV with fan-powered zones (4), system6 VAV (5),
        /// system7 VAV with fan-powered zones (6). Each system is stored at the column nsystems
        /// held for its code when it was built.
        /// </summary>
        public TemplateSystem ts = new TemplateSystem();

        /// <summary>
        /// One kind code per built system, in build order: every unitary system (0), then every
        /// heat pump (1), then each VAV system (5 or 6), then each packaged VAV system (3 or 4).
        /// The array has ten slots, so no more than ten systems fit.
        /// </summary>
        public int[] systemtype = new int[10];

        /// <summary>
        /// Row is the kind code and column is the system's position within that kind.
        /// ZoneConnect[i] is set to true when the i-th Zone object read from the stream is served
        /// by that system. An entry stays null if none of the system's template zones named a zone
        /// that was read.
        /// </summary>
        public SystemtoZoneConnections1[,] zoneconnections = new SystemtoZoneConnections1[8, 10];
        /// <summary>
        /// Template system name, using the same row/column layout as zoneconnections.
        /// </summary>
        public string[,] systemnames = new string[8, 10];//only pick up systemname 
        public systemnamesclass[,] snames = new systemnamesclass[8, 10]; //if pick up other stuff 

        /// <summary>
        /// Count of systems built per kind code. Each count is also the next free column in
        /// systemnames, zoneconnections and the matching ts array.
        /// </summary>
        public int[] nsystems = new int[8];

        /// <summary>
        /// All arrays are allocated by the field initializers. This assignment gives slot 0 the
        /// unitary code, which is already the int default.
        /// </summary>
        public SimpleTemplateSystem()
        {
            systemtype[0] = 0;
        }

        /// <summary>
        /// Reads sr until ReadLine returns null, so the stream is left at its end. version is
        /// passed only to the readers of Zone, Zone:Unitary, Zone:VAV and System:Unitary objects.
        /// Every parsed object goes into a local array, so nothing reaches the public fields until
        /// phase two, after the last line has been read.
        /// </summary>
        public void readintemplatesystems(StreamReader sr, double version)
        {
            // Local holding arrays with 100 slots each, filled in file order. The counters
            // declared further down give how many slots of each array are in use.
            EPTemplateZoneIdealLoadsAirSystem[] eptzidealloadssystem = new EPTemplateZoneIdealLoadsAirSystem[100];
            EPTemplateZoneFanCoil[] eptzfancoil = new EPTemplateZoneFanCoil[100];
            EPTemplateZonePTAC[] eptzptac = new EPTemplateZonePTAC[100];
            EPTemplateZonePTHP[] eptzpthp = new EPTemplateZonePTHP[100];
            EPTemplateZoneUnitary[] eptzunitary = new EPTemplateZoneUnitary[100];
            EPTemplateZoneVAV[] eptzvav = new EPTemplateZoneVAV[100];
            EPTemplateZoneVAVFanPowered[] eptzvavfp = new EPTemplateZoneVAVFanPowered[100];

            EPTemplateSystemUnitary[] eptsunitary = new EPTemplateSystemUnitary[100];
            EPTemplateSystemUnitaryHeatPumpAirToAir[] eptshp = new EPTemplateSystemUnitaryHeatPumpAirToAir[100];
            EPTemplateSystemVAV[] eptsvav = new EPTemplateSystemVAV[100];
            EPTemplateSystemPackagedVAV[] eptspvav = new EPTemplateSystemPackagedVAV[100];
            EPTemplatePlantChilledWaterLoop[] eptscw = new EPTemplatePlantChilledWaterLoop[100];
            EPTemplatePlantChiller[] eptplantchiller = new EPTemplatePlantChiller[100];
            EPelectricchiller[] elecchiller = new EPelectricchiller[100];
            EPTemplatePlantTower[] eptplanttower = new EPTemplatePlantTower[100];
            EPTemplatePlantHotWaterLoop[] eptshw = new EPTemplatePlantHotWaterLoop[100];
            EPTemplatePlantBoiler[] eptboiler = new EPTemplatePlantBoiler[100];

            // Zone objects are kept only for their names, which later become the zone indices used
            // by ZoneConnect.
            EPZone[] eptzone = new EPZone[100];

            string[] zonename = new string[100];

            // Records taken from comment-headed blocks. They carry no system of their own and are
            // later attached to systems by name.
            templatesystemcompressorcharacteristics[] unitarycompressorcharacteristics =
                new templatesystemcompressorcharacteristics[100];
            templatefanadditional[] unitaryfanadditional = new templatefanadditional[100];
            elecenthalpycurve[] eenthalpy = new elecenthalpycurve[100];

            templatepumppowers[] tpp = new templatepumppowers[100];

            // Each counter is both the number of objects read of its kind and the next free index
            // in its array. For example, pim counts enthalpy curves and systemvavfp counts
            // packaged VAV systems.
            int zonesRead = 0;

            int unitarycompressorset = 0;
            int unitaryfanadditionalcount = 0;
            int plantchiller = 0;
            int plantelecchiller = 0;
            int plantpumppowers = 0;
            int plantboiler = 0;
            int planttower = 0;
            int pim = 0;
            int systemunitary = 0;
            int systemheatpump = 0;
            int systemvav = 0;
            int systemvavfp = 0;
            int zoneideal = 0;
            int zonewithfanfoil = 0;
            int zonewithptac = 0;
            int zonewithpthp = 0;
            int zonewithunitary = 0;
            int zonewithvav = 0;
            int zonewithvavfanpowered = 0;

            int hotwaterloop = 0;
            int chilledwaterloop = 0;

            // Position in systemtype. It is advanced once for every system built, across all
            // kinds.
            int systemnum = 0;

            string line;
            int i1;
            int unitarysystemcount;

            // Phase one: classify each line, and let the matching reader consume the object's
            // remaining lines from the same reader.
            while ((line = sr.ReadLine()) != null)
            {
                string[] splitline;
                // Only a "!" in the very first column marks a comment line. An indented comment
                // line falls into this branch, where its first token keeps the "!" and matches no
                // keyword, so it is ignored.
                if (!line.StartsWith("!"))
                {
                    // Empty lines are skipped. A line made only of spaces is not equal to "" and
                    // still goes through the split.
                    if (line != "")
                    {
                        // Splitting on commas and semicolons and dropping empty pieces turns "
                        // HVACTemplate:Zone:VAV," into the single token "  HVACTemplate:Zone:VAV",
                        // which Trim reduces to the keyword.
                        string[] c = { ",", ";" };
                        splitline = line.Split(c, StringSplitOptions.RemoveEmptyEntries);
                        string testLine = splitline[0].Trim();
                        // Each reader receives only sr, positioned just after the keyword line, so
                        // it reads the object's field lines itself. When the reader returns, the
                        // loop continues after that object. Anything after the keyword on the
                        // keyword line itself is not passed on.
                        if (testLine == "Zone") //need to read these in to get the total zone names in the project--no choice
                        {
                            eptzone[zonesRead] = new EPZone();
                            eptzone[zonesRead].readin(sr, version);
                            zonesRead++;
                        }
                        else if (testLine == "HVACTemplate:Zone:IdealLoadsAirSystem") //need zone attachments to all but packaged units
                        {
                            eptzidealloadssystem[zoneideal] = new EPTemplateZoneIdealLoadsAirSystem();
                            eptzidealloadssystem[zoneideal].readin(sr);
                            zoneideal++;
                        }

                        else if (testLine == "HVACTemplate:Zone:FanCoil") //need zone attachments
                        {
                            eptzfancoil[zonewithfanfoil] = new EPTemplateZoneFanCoil();
                            eptzfancoil[zonewithfanfoil].readin(sr);
                            zonewithfanfoil++;
                        }
                        else if (testLine == "HVACTemplate:Zone:PTAC") //need zone attachments
                        {
                            eptzptac[zonewithptac] = new EPTemplateZonePTAC();
                            eptzptac[zonewithptac].readin(sr);
                            zonewithptac++;
                        }
                        else if (testLine == "HVACTemplate:Zone:PTHP") //need zone attachments
                        {
                            eptzpthp[zonewithpthp] = new EPTemplateZonePTHP();
                            eptzpthp[zonewithpthp].readin(sr);
                            zonewithpthp++;
                        }
                        else if (testLine == "HVACTemplate:Zone:Unitary") //need zone attachments
                        {
                            eptzunitary[zonewithunitary] = new EPTemplateZoneUnitary();
                            eptzunitary[zonewithunitary].readin(sr, version);
                            zonewithunitary++;
                        }
                        else if (testLine == "HVACTemplate:Zone:VAV") //need zone attachments
                        {
                            eptzvav[zonewithvav] = new EPTemplateZoneVAV();
                            eptzvav[zonewithvav].readin(sr, version);
                            zonewithvav++;
                        }
                        else if (testLine == "HVACTemplate:Zone:VAV:FanPowered") //need zone attachments
                        {
                            eptzvavfp[zonewithvavfanpowered] = new EPTemplateZoneVAVFanPowered();
                            eptzvavfp[zonewithvavfanpowered].readin(sr);
                            zonewithvavfanpowered++;
                        }
                        else if (testLine == "HVACTemplate:System:Unitary")
                        {
                            eptsunitary[systemunitary] = new EPTemplateSystemUnitary();
                            eptsunitary[systemunitary].readin(sr, version);
                            systemunitary++;
                        }
                        else if (testLine == "HVACTemplate:System:UnitaryHeatPump:AirToAir")
                        {
                            eptshp[systemheatpump] = new EPTemplateSystemUnitaryHeatPumpAirToAir();
                            eptshp[systemheatpump].readin(sr);
                            systemheatpump++;
                        }
                        else if (testLine == "HVACTemplate:System:VAV")
                        {
                            eptsvav[systemvav] = new EPTemplateSystemVAV();
                            eptsvav[systemvav].readin(sr);
                            systemvav++;
                        }
                        else if (testLine == "HVACTemplate:System:PackagedVAV")
                        {
                            eptspvav[systemvavfp] = new EPTemplateSystemPackagedVAV();
                            eptspvav[systemvavfp].readin(sr);
                            systemvavfp++;
                        }
                        else if (testLine == "HVACTemplate:Plant:ChilledWaterLoop")
                        {
                            eptscw[chilledwaterloop] = new EPTemplatePlantChilledWaterLoop();
                            eptscw[chilledwaterloop].readin(sr);
                            chilledwaterloop++;
                        }
                        else if (testLine == "HVACTemplate:Plant:Chiller")
                        {
                            eptplantchiller[plantchiller] = new EPTemplatePlantChiller();
                            eptplantchiller[plantchiller].readin(sr);
                            plantchiller++;
                        }
                        else if (testLine == "HVACTemplate:Plant:Tower")
                        {
                            eptplanttower[planttower] = new EPTemplatePlantTower();
                            eptplanttower[planttower].readin(sr);
                            planttower++;
                        }
                        else if (testLine == "HVACTemplate:Plant:HotWaterLoop")
                        {
                            eptshw[hotwaterloop] = new EPTemplatePlantHotWaterLoop();
                            eptshw[hotwaterloop].readin(sr);
                            hotwaterloop++;
                        }
                        else if (testLine == "HVACTemplate:Plant:Boiler")
                        {
                            eptboiler[plantboiler] = new EPTemplatePlantBoiler();
                            eptboiler[plantboiler].readin(sr);
                            plantboiler++;
                        }
                    }
                }
                else if (line.StartsWith("!"))
                {
                    string[] c = { ",", ";" };
                    splitline = line.Split(c, StringSplitOptions.RemoveEmptyEntries);
                    string testLine = splitline[0].Trim();
                    // These tests are separate ifs, not else-ifs. A header containing several of
                    // the names runs several readers one after another, and each one consumes
                    // further lines from sr.
                    if (testLine.Contains("CompressorCharacteristics"))
                    {
                        unitarycompressorcharacteristics[unitarycompressorset] = new templatesystemcompressorcharacteristics();
                        unitarycompressorcharacteristics[unitarycompressorset].readinspecial(sr);
                        unitarycompressorset++;
                    }
                    if (testLine.Contains("FanCharacteristics"))
                    {
                        unitaryfanadditional[unitaryfanadditionalcount] = new templatefanadditional();
                        unitaryfanadditional[unitaryfanadditionalcount].readinspecial(sr);
                        unitaryfanadditionalcount++;
                    }
                    if (testLine.Contains("ElectronicEnthalpyCurve"))
                    {
                        eenthalpy[pim] = new elecenthalpycurve();
                        eenthalpy[pim].readinspecial(sr);
                        pim++;
                    }
                    // Accepts headers containing "Chiller:Electric" but rejects any that also
                    // contain "EIR", so a "Chiller:Electric:EIR" header is skipped.
                    if (testLine.Contains("Chiller:Electric") && !testLine.Contains("EIR"))
                    {
                        elecchiller[plantelecchiller] = new EPelectricchiller();
                        elecchiller[plantelecchiller].readspecial(sr);
                        plantelecchiller++;
                    }

                    // Pump-power blocks are read with readin, while the other comment-headed
                    // blocks use readinspecial or readspecial.
                    if (testLine.Contains("WaterPumpPowers"))
                    {
                        tpp[plantpumppowers] = new templatepumppowers();
                        tpp[plantpumppowers].readin(sr);
                        plantpumppowers++;
                    }
                }
            }

            //now get the zone names
            for (i1 = 0; i1 < zonesRead; i1++)
            {
                // A zone's index in zonename is its read order, and that index is the position set
                // in ZoneConnect.
                zonename[i1] = eptzone[i1].zonename;
            }

            // Phase two starts at slot 0 of systemtype, one kind after another in a fixed order.
            systemnum = 0;
            // Builds one code-0 system for each System:Unitary object.
            for (unitarysystemcount = 0; unitarysystemcount < systemunitary; unitarysystemcount++)
            {
                string sn = eptsunitary[unitarysystemcount].name;
                systemtype[systemnum] = 0;

                // The equate methods return the objects that are stored in ts. The freshly
                // constructed object on the line before each call is replaced by that return
                // value.
                Equatetemplateclass eoc = new Equatetemplateclass();

                // Unitary systems use row 0 and column nsystems[0].
                systemnames[0, nsystems[0]] = sn;
                ts.system1[nsystems[0]] = new TemplateDXpackaged();
                ts.system1[nsystems[0]].systemunitary = new EPTemplateSystemUnitary();
                ts.system1[nsystems[0]].systemunitary = eoc.equatesystemunitary(eptsunitary[unitarysystemcount]);
                int zoneide;

                // Compressor records attach only on an exact name match. The loop does not stop at
                // the first match, so if two records share a name, the later one's values remain.
                for (i1 = 0; i1 < unitarycompressorset; i1++)
                {
                    if (unitarycompressorcharacteristics[i1].name == ts.system1[nsystems[0]].systemunitary.name)
                    {
                        ts.system1[nsystems[0]].systemunitary.compressortype = unitarycompressorcharacteristics[i1].
                            compressortype;
                        ts.system1[nsystems[0]].systemunitary.minplr = unitarycompressorcharacteristics[i1].minplr;
                        ts.system1[nsystems[0]].systemunitary.plfcurve1 = unitarycompressorcharacteristics[i1].
                            plfcurve1;
                        ts.system1[nsystems[0]].systemunitary.plfcurve2 = unitarycompressorcharacteristics[i1].
                            plfcurve2;
                    }
                }
                // The enthalpy curve also needs an exact name match, and the last match wins.
                for (i1 = 0; i1 < pim; i1++)
                {
                    if (eenthalpy[i1].name == ts.system1[nsystems[0]].systemunitary.name)
                    {
                        ts.system1[nsystems[0]].systemunitary.elecenthalpycurve = eenthalpy[i1].curvetype;
                    }
                }

                // zoneide counts the zones attached to this system and is also the next free slot
                // in zoneunitary and attachedzonenames.
                zoneide = 0;
                for (int zonecount = 0; zonecount < zonewithunitary; zonecount++)
                {
                    // A Zone:Unitary template attaches when its unitarysystemname equals the
                    // system name exactly, comparing the raw name rather than the equated one.
                    if (eptzunitary[zonecount].unitarysystemname == sn)
                    {
                        ts.system1[nsystems[0]].zoneunitary[zoneide] = new EPTemplateZoneUnitary();
                        ts.system1[nsystems[0]].zoneunitary[zoneide] = eoc.equatezoneunitary(eptzunitary[zonecount]);
                        ts.system1[nsystems[0]].attachedzonenames[zoneide] = ts.system1[nsystems[0]].zoneunitary[zoneide].zonename;

                        // Finds the read order of the attached zone's name and marks it. With
                        // zones "A","B","C" read in that order and zones "C" and "A" attached,
                        // ZoneConnect[2] and ZoneConnect[0] become true.
                        for (i1 = 0; i1 < zonesRead; i1++)
                        {
                            if (ts.system1[nsystems[0]].attachedzonenames[zoneide] == zonename[i1])
                            {
                                // The connection entry is created only when the first matching
                                // zone is found.
                                if (zoneconnections[0, nsystems[0]] == null)
                                    zoneconnections[0, nsystems[0]] = new SystemtoZoneConnections1();
                                zoneconnections[0, nsystems[0]].ZoneConnect[i1] = true;
                            }
                        }

                        zoneide++;
                    }
                }
                // Stores the final count, which is 0 when no Zone:Unitary template names this
                // system.
                ts.system1[nsystems[0]].nattachedzones = zoneide;

                // Both counters advance together, so the next system takes the next systemtype
                // slot and the next column in row 0.
                systemnum++;
                nsystems[0]++;

            }

            // Heat pumps follow the same steps as unitary systems but use code and row 1 and store
            // into ts.system2.
            for (unitarysystemcount = 0; unitarysystemcount < systemheatpump; unitarysystemcount++)
            {
                string sn = eptshp[unitarysystemcount].name;
                systemtype[systemnum] = 1;
                Equatetemplateclass eoc = new Equatetemplateclass();

                systemnames[1, nsystems[1]] = sn;
                ts.system2[nsystems[1]] = new TemplateDXheatpump();
                ts.system2[nsystems[1]].heatpumpunitary = new EPTemplateSystemUnitaryHeatPumpAirToAir();
                ts.system2[nsystems[1]].heatpumpunitary = eoc.equatesystemunitaryheatpump(eptshp[unitarysystemcount]);
                int zoneide;

                // Compressor and enthalpy records attach to heat pumps by exact name, and the last
                // match wins.
                for (i1 = 0; i1 < unitarycompressorset; i1++)
                {
                    if (unitarycompressorcharacteristics[i1].name == ts.system2[nsystems[1]].heatpumpunitary.name)
                    {
                        ts.system2[nsystems[1]].heatpumpunitary.compressortype = unitarycompressorcharacteristics[i1].
                            compressortype;
                        ts.system2[nsystems[1]].heatpumpunitary.minplr = unitarycompressorcharacteristics[i1].minplr;
                        ts.system2[nsystems[1]].heatpumpunitary.plfcurve1 = unitarycompressorcharacteristics[i1].
                            plfcurve1;
                        ts.system2[nsystems[1]].heatpumpunitary.plfcurve2 = unitarycompressorcharacteristics[i1].
                            plfcurve2;
                    }
                }
                for (i1 = 0; i1 < pim; i1++)
                {
                    if (eenthalpy[i1].name == ts.system2[nsystems[1]].heatpumpunitary.name)
                    {
                        ts.system2[nsystems[1]].heatpumpunitary.elecenthalpycurve = eenthalpy[i1].curvetype;
                    }
                }

                zoneide = 0;
                // Heat pumps draw on the same Zone:Unitary list as unitary systems, so a zone
                // naming a heat pump's system name attaches here.
                for (int zonecount = 0; zonecount < zonewithunitary; zonecount++)
                {
                    if (eptzunitary[zonecount].unitarysystemname == sn)
                    {
                        ts.system2[nsystems[1]].zoneunitary[zoneide] = new EPTemplateZoneUnitary();
                        ts.system2[nsystems[1]].zoneunitary[zoneide] = eoc.equatezoneunitary(eptzunitary[zonecount]);
                        ts.system2[nsystems[1]].attachedzonenames[zoneide] = ts.system2[nsystems[1]].zoneunitary[zoneide].zonename;

                        for (i1 = 0; i1 < zonesRead; i1++)
                        {
                            if (ts.system2[nsystems[1]].attachedzonenames[zoneide] == zonename[i1])
                            {
                                if (zoneconnections[1, nsystems[1]] == null)
                                    zoneconnections[1, nsystems[1]] = new SystemtoZoneConnections1();
                                zoneconnections[1, nsystems[1]].ZoneConnect[i1] = true;
                            }
                        }

                        zoneide++;
                    }
                }
                // Zero when no Zone:Unitary template names this heat pump.
                ts.system2[nsystems[1]].nattachedzones = zoneide;

                systemnum++;
                nsystems[1]++;

            }

            // Holds the current VAV or packaged VAV system name while its kind is chosen and its
            // zones are matched.
            string vavsystemname;

            // Each System:VAV object becomes code 6 if any fan-powered zone names it, and code 5
            // otherwise.
            for (unitarysystemcount = 0; unitarysystemcount < systemvav; unitarysystemcount++)
            {
                vavsystemname = eptsvav[unitarysystemcount].name;
                // The loop writes 5 on every miss and stops on the first hit. For system "B" with
                // fan-powered zones naming "A","B", slot 0 gives 5, slot 1 gives 6 and the loop
                // breaks, so the result is 6. With no fan-powered zones at all, the else branch
                // gives 5.
                if (zonewithvavfanpowered > 0)
                {
                    for (i1 = 0; i1 < zonewithvavfanpowered; i1++)
                    {
                        if (eptzvavfp[i1].templatevavsystemname == vavsystemname)
                        {
                            systemtype[systemnum] = 6;
                            break;
                        }
                        else
                        {
                            systemtype[systemnum] = 5;
                        }
                    }
                }

                else systemtype[systemnum] = 5;
                Equatetemplateclass eot = new Equatetemplateclass();


                // Code 5 is stored in ts.system6 at column nsystems[5], and its zones come from
                // the plain Zone:VAV templates.
                if (systemtype[systemnum] == 5)
                {
                    systemnames[5, nsystems[5]] = vavsystemname;
                    ts.system6[nsystems[5]] = new TemplateWatercooledVAV();
                    ts.system6[nsystems[5]].systemvav = new EPTemplateSystemVAV();
                    ts.system6[nsystems[5]].systemvav = eot.equatesystemvav(eptsvav[unitarysystemcount]);
                    int zv;

                    int tempnumchillers;
                    int tempnumtowers;

                    // Fan characteristics attach by exact name. Five coefficients are copied, so
                    // each fan record needs at least five entries in fancoeffs.
                    for (i1 = 0; i1 < unitaryfanadditionalcount; i1++)
                    {
                        if (unitaryfanadditional[i1].name == ts.system6[nsystems[5]].systemvav.name)
                        {
                            ts.system6[nsystems[5]].systemvav.fullfancurve = unitaryfanadditional[i1].fullfancurve;
                            for (int zf = 0; zf < 5; zf++)
                                ts.system6[nsystems[5]].systemvav.fancoefficients[zf] = unitaryfanadditional[i1].fancoeffs[zf];
                            ts.system6[nsystems[5]].systemvav.minstaticpress = unitaryfanadditional[i1].minstaticpress;
                        }
                    }

                    // Pump powers attach whenever the record's name contains the system name, and
                    // the last such record wins. A system named "VAV 1" would also take a record
                    // named "VAV 10 pumps".
                    for (i1 = 0; i1 < plantpumppowers; i1++)
                    {
                        if (tpp[i1].name.Contains(ts.system6[nsystems[5]].systemvav.name))
                        {
                            ts.system6[nsystems[5]].pumppowers = new templatepumppowers();
                            ts.system6[nsystems[5]].pumppowers = eot.equatetemplatepumppowers(tpp[i1]);
                        }
                    }

                    // The enthalpy curve needs an exact name match, and the last match wins.
                    for (i1 = 0; i1 < pim; i1++)
                    {
                        if (eenthalpy[i1].name == ts.system6[nsystems[5]].systemvav.name)
                        {
                            ts.system6[nsystems[5]].systemvav.elecenthalpycurve = eenthalpy[i1].curvetype;
                        }
                    }


                    // zv counts attached plain VAV zones and is also the next free slot in zonevav
                    // and attachedzonenames.
                    zv = 0;
                    for (int zonecount = 0; zonecount < zonewithvav; zonecount++)
                    {
                        if (eptzvav[zonecount].templatezonevavsystemname == vavsystemname)
                        {
                            ts.system6[nsystems[5]].zonevav[zv] = new EPTemplateZoneVAV();
                            ts.system6[nsystems[5]].zonevav[zv] = eot.equatezonevav(eptzvav[zonecount]);
                            ts.system6[nsystems[5]].attachedzonenames[zv] = ts.system6[nsystems[5]].zonevav[zv].zonename;
                            // Marks the read-order index of the zone, creating the connection
                            // entry on the first match.
                            for (i1 = 0; i1 < zonesRead; i1++)
                            {
                                if (ts.system6[nsystems[5]].attachedzonenames[zv] == zonename[i1])
                                {
                                    if (zoneconnections[5, nsystems[5]] == null)
                                        zoneconnections[5, nsystems[5]] = new SystemtoZoneConnections1();
                                    zoneconnections[5, nsystems[5]].ZoneConnect[i1] = true;
                                }
                            }

                            zv++;
                        }
                    }
                    // Zero when no Zone:VAV template names this system.
                    ts.system6[nsystems[5]].nattachedzones = zv;

                    // The hotwater flag is set only when a hot water loop whose name contains the
                    // system name is found. If more than one matches, the last loop is kept.
                    for (i1 = 0; i1 < hotwaterloop; i1++)
                    {
                        if (eptshw[i1].name.Contains(ts.system6[nsystems[5]].systemvav.name))
                        {
                            ts.system6[nsystems[5]].hotwaterloop = new EPTemplatePlantHotWaterLoop();
                            ts.system6[nsystems[5]].hotwaterloop = eot.equatehwloop(eptshw[i1]);
                            ts.system6[nsystems[5]].hotwater = true;
                        }
                    }

                    // tempnumchillers counts boilers here. nboilers is updated on each match, so
                    // it keeps its previous value when no boiler name contains the system name.
                    tempnumchillers = 0;
                    for (i1 = 0; i1 < plantboiler; i1++)
                    {
                        if (eptboiler[i1].name.Contains(ts.system6[nsystems[5]].systemvav.name))
                        {
                            ts.system6[nsystems[5]].boilers[tempnumchillers] = new EPTemplatePlantBoiler();
                            ts.system6[nsystems[5]].boilers[tempnumchillers] = eot.equateboiler(eptboiler[i1]);
                            tempnumchillers++;
                            ts.system6[nsystems[5]].nboilers = tempnumchillers;
                        }
                    }

                    int tchil;
                    tchil = 0;
                    // Chillers are counted with tempnumtowers and towers with tchil. Each count is
                    // written to nchillers or ntowers only when a match occurs.
                    tempnumtowers = 0;
                    for (i1 = 0; i1 < plantchiller; i1++)
                    {
                        if (eptplantchiller[i1].name.Contains(ts.system6[nsystems[5]].systemvav.name))
                        {
                            ts.system6[nsystems[5]].chillers[tempnumtowers] = new EPTemplatePlantChiller();
                            ts.system6[nsystems[5]].chillers[tempnumtowers] = eot.equatechiller(eptplantchiller[i1]);
                            tempnumtowers++;
                            ts.system6[nsystems[5]].nchillers = tempnumtowers;
                        }
                    }
                    // The electric chiller comes from the comment-headed blocks and goes through
                    // Equateclass rather than Equatetemplateclass. The last record whose name
                    // contains the system name wins.
                    for (i1 = 0; i1 < plantelecchiller; i1++)
                    {
                        if (elecchiller[i1].name.Contains(ts.system6[nsystems[5]].systemvav.name))
                        {
                            ts.system6[nsystems[5]].electricchiller = new EPelectricchiller();
                            Equateclass eoc = new Equateclass();
                            ts.system6[nsystems[5]].electricchiller = eoc.equateelectricchiller(elecchiller[i1]);
                        }
                    }
                    //BEGIN PLANT TOWER INPUT
                    for (i1 = 0; i1 < planttower; i1++)
                    {
                        // Every tower whose name contains the system name is appended at slot
                        // tchil.
                        if (eptplanttower[i1].name.Contains(ts.system6[nsystems[5]].systemvav.name))
                        {
                            ts.system6[nsystems[5]].towers[tchil] = new EPTemplatePlantTower();
                            ts.system6[nsystems[5]].towers[tchil] = eot.equatetower(eptplanttower[i1]);
                            tchil++;
                            ts.system6[nsystems[5]].ntowers = tchil;
                        }
                    }

                    // Only one chilled water loop is kept, namely the last one whose name contains
                    // the system name.
                    for (i1 = 0; i1 < chilledwaterloop; i1++)
                    {
                        if (eptscw[i1].name.Contains(ts.system6[nsystems[5]].systemvav.name))
                        {
                            ts.system6[nsystems[5]].chilledwaterloop = new EPTemplatePlantChilledWaterLoop();
                            ts.system6[nsystems[5]].chilledwaterloop = eot.equatecwloop(eptscw[i1]);
                        }
                    }

                    // Advances only inside this branch, so a system is counted once whichever kind
                    // it became.
                    systemnum++;
                    nsystems[5]++;
                }
                else if (systemtype[systemnum] == 6)
                {
                    // Code 6 is stored in ts.system7 at column nsystems[6]. Its zones come only
                    // from the fan-powered templates, so a plain Zone:VAV naming this system is
                    // not attached.
                    systemnames[6, nsystems[6]] = vavsystemname;
                    ts.system7[nsystems[6]] = new TemplateWatercooledFanpoweredVAV();
                    ts.system7[nsystems[6]].systemvav = new EPTemplateSystemVAV();
                    ts.system7[nsystems[6]].systemvav = eot.equatesystemvav(eptsvav[unitarysystemcount]);
                    int zv;

                    int tempnumchillers;
                    int tempnumtowers;
                    // Fan characteristics attach by exact name and copy five coefficients, as for
                    // code 5.
                    for (i1 = 0; i1 < unitaryfanadditionalcount; i1++)
                    {
                        if (unitaryfanadditional[i1].name == ts.system7[nsystems[6]].systemvav.name)
                        {
                            ts.system7[nsystems[6]].systemvav.fullfancurve = unitaryfanadditional[i1].fullfancurve;
                            for (int zf = 0; zf < 5; zf++)
                                ts.system7[nsystems[6]].systemvav.fancoefficients[zf] = unitaryfanadditional[i1].fancoeffs[zf];
                            ts.system7[nsystems[6]].systemvav.minstaticpress = unitaryfanadditional[i1].minstaticpress;
                        }
                    }
                    // Exact-name enthalpy curve, last match wins.
                    for (i1 = 0; i1 < pim; i1++)
                    {
                        if (eenthalpy[i1].name == ts.system7[nsystems[6]].systemvav.name)
                        {
                            ts.system7[nsystems[6]].systemvav.elecenthalpycurve = eenthalpy[i1].curvetype;
                        }
                    }

                    // zv counts fan-powered zones whose templatevavsystemname equals this system
                    // name and gives the next free slot in zonevavfanpowered.
                    zv = 0;
                    for (int zonecount = 0; zonecount < zonewithvavfanpowered; zonecount++)
                    {
                        if (eptzvavfp[zonecount].templatevavsystemname == vavsystemname)
                        {
                            ts.system7[nsystems[6]].zonevavfanpowered[zv] = new EPTemplateZoneVAVFanPowered();
                            ts.system7[nsystems[6]].zonevavfanpowered[zv] = eot.equatevavfanpowered(eptzvavfp[zonecount]);
                            ts.system7[nsystems[6]].attachedzonenames[zv] = ts.system7[nsystems[6]].zonevavfanpowered[zv].zonename;
                            // Marks the read-order index of each attached zone, creating the
                            // connection entry on the first match.
                            for (i1 = 0; i1 < zonesRead; i1++)
                            {
                                if (ts.system7[nsystems[6]].attachedzonenames[zv] == zonename[i1])
                                {
                                    if (zoneconnections[6, nsystems[6]] == null)
                                        zoneconnections[6, nsystems[6]] = new SystemtoZoneConnections1();
                                    zoneconnections[6, nsystems[6]].ZoneConnect[i1] = true;
                                }
                            }

                            zv++;
                        }
                    }
                    // Fan-powered zone count for this system.
                    ts.system7[nsystems[6]].nattachedzones = zv;

                    // Same substring rule as for code 5: the last matching hot water loop is kept
                    // and the hotwater flag is set.
                    for (i1 = 0; i1 < hotwaterloop; i1++)
                    {
                        if (eptshw[i1].name.Contains(ts.system7[nsystems[6]].systemvav.name))
                        {
                            ts.system7[nsystems[6]].hotwaterloop = new EPTemplatePlantHotWaterLoop();
                            ts.system7[nsystems[6]].hotwaterloop = eot.equatehwloop(eptshw[i1]);
                            ts.system7[nsystems[6]].hotwater = true;
                        }
                    }

                    int tchil;

                    // Boilers are counted in tempnumchillers, and nboilers changes only on a
                    // match.
                    tempnumchillers = 0;
                    for (i1 = 0; i1 < plantboiler; i1++)
                    {
                        if (eptboiler[i1].name.Contains(ts.system7[nsystems[6]].systemvav.name))
                        {
                            ts.system7[nsystems[6]].boilers[tempnumchillers] = new EPTemplatePlantBoiler();
                            ts.system7[nsystems[6]].boilers[tempnumchillers] = eot.equateboiler(eptboiler[i1]);
                            tempnumchillers++;
                            ts.system7[nsystems[6]].nboilers = tempnumchillers;
                        }
                    }

                    // tempnumtowers counts chillers and tchil counts towers, the same pairing as
                    // in the code-5 branch.
                    tchil = 0;
                    tempnumtowers = 0;
                    for (i1 = 0; i1 < plantchiller; i1++)
                    {
                        if (eptplantchiller[i1].name.Contains(ts.system7[nsystems[6]].systemvav.name))
                        {
                            ts.system7[nsystems[6]].chillers[tempnumtowers] = new EPTemplatePlantChiller();
                            ts.system7[nsystems[6]].chillers[tempnumtowers] = eot.equatechiller(eptplantchiller[i1]);
                            tempnumtowers++;
                            ts.system7[nsystems[6]].nchillers = tempnumtowers;
                        }
                    }
                    // The electric chiller is taken from the comment-headed records through
                    // Equateclass, and the last substring match wins.
                    for (i1 = 0; i1 < plantelecchiller; i1++)
                    {
                        if (elecchiller[i1].name.Contains(ts.system7[nsystems[6]].systemvav.name))
                        {
                            ts.system7[nsystems[6]].electricchiller = new EPelectricchiller();
                            Equateclass eoc = new Equateclass();
                            ts.system7[nsystems[6]].electricchiller = eoc.equateelectricchiller(elecchiller[i1]);
                        }
                    }

                    // Pump powers are attached after the chillers in this branch. The same
                    // substring rule applies and the last match wins.
                    for (i1 = 0; i1 < plantpumppowers; i1++)
                    {
                        if (tpp[i1].name.Contains(ts.system7[nsystems[6]].systemvav.name))
                        {
                            ts.system7[nsystems[6]].pumppowers = new templatepumppowers();
                            ts.system7[nsystems[6]].pumppowers = eot.equatetemplatepumppowers(tpp[i1]);
                        }
                    }
                    //BEGIN PLANT TOWER INPUT
                    for (i1 = 0; i1 < planttower; i1++)
                    {
                        // Every tower whose name contains the system name is appended, and ntowers
                        // follows the count.
                        if (eptplanttower[i1].name.Contains(ts.system7[nsystems[6]].systemvav.name))
                        {
                            ts.system7[nsystems[6]].towers[tchil] = new EPTemplatePlantTower();
                            ts.system7[nsystems[6]].towers[tchil] = eot.equatetower(eptplanttower[i1]);
                            tchil++;
                            ts.system7[nsystems[6]].ntowers = tchil;
                        }
                    }

                    // The last chilled water loop whose name contains the system name is kept.
                    for (i1 = 0; i1 < chilledwaterloop; i1++)
                    {
                        if (eptscw[i1].name.Contains(ts.system7[nsystems[6]].systemvav.name))
                        {
                            ts.system7[nsystems[6]].chilledwaterloop = new EPTemplatePlantChilledWaterLoop();
                            ts.system7[nsystems[6]].chilledwaterloop = eot.equatecwloop(eptscw[i1]);
                        }
                    }

                    // One systemtype slot and one row-6 column are used per code-6 system.
                    systemnum++;
                    nsystems[6]++;
                }

            }//for systems

            //BEGIN PACKAGED VAV SYSTEMS

            for (unitarysystemcount = 0; unitarysystemcount < systemvavfp; unitarysystemcount++)
            {
                // Each packaged VAV system becomes code 4 if any fan-powered zone names it, and
                // code 3 otherwise, using the same first-hit loop as for System:VAV.
                vavsystemname = eptspvav[unitarysystemcount].name;
                if (zonewithvavfanpowered > 0)
                {
                    for (i1 = 0; i1 < zonewithvavfanpowered; i1++)
                    {
                        if (eptzvavfp[i1].templatevavsystemname == vavsystemname)
                        {
                            systemtype[systemnum] = 4;
                            break;
                        }
                        else
                        {
                            systemtype[systemnum] = 3;
                        }
                    }
                }

                else systemtype[systemnum] = 3;
                Equatetemplateclass eot = new Equatetemplateclass();


                // Code 3 is stored in ts.system4. Its plant lookups cover the hot water loop,
                // boilers and pump powers, but not chillers, towers or a chilled water loop.
                if (systemtype[systemnum] == 3)
                {
                    systemnames[3, nsystems[3]] = vavsystemname;
                    ts.system4[nsystems[3]] = new TemplateDXVAV();
                    ts.system4[nsystems[3]].systemvav = new EPTemplateSystemPackagedVAV();
                    ts.system4[nsystems[3]].systemvav = eot.equatesystempackagedvav(eptspvav[unitarysystemcount]);
                    int zv;

                    // Compressor records attach by exact name, and the last match wins.
                    for (i1 = 0; i1 < unitarycompressorset; i1++)
                    {
                        if (unitarycompressorcharacteristics[i1].name == ts.system4[nsystems[3]].systemvav.name)
                        {
                            ts.system4[nsystems[3]].systemvav.compressortype = unitarycompressorcharacteristics[i1].
                                compressortype;
                            ts.system4[nsystems[3]].systemvav.minplr = unitarycompressorcharacteristics[i1].minplr;
                            ts.system4[nsystems[3]].systemvav.plfcurve1 = unitarycompressorcharacteristics[i1].
                                plfcurve1;
                            ts.system4[nsystems[3]].systemvav.plfcurve2 = unitarycompressorcharacteristics[i1].
                                plfcurve2;
                        }
                    }

                    for (i1 = 0; i1 < pim; i1++)
                    {
                        if (eenthalpy[i1].name == ts.system4[nsystems[3]].systemvav.name)
                        {
                            ts.system4[nsystems[3]].systemvav.elecenthalpycurve = eenthalpy[i1].curvetype;
                        }
                    }

                    // Fan characteristics attach by exact name, and five coefficients are copied.
                    for (i1 = 0; i1 < unitaryfanadditionalcount; i1++)
                    {
                        if (unitaryfanadditional[i1].name == ts.system4[nsystems[3]].systemvav.name)
                        {
                            ts.system4[nsystems[3]].systemvav.fullfancurve = unitaryfanadditional[i1].fullfancurve;
                            for (int zf = 0; zf < 5; zf++)
                                ts.system4[nsystems[3]].systemvav.fancoefficients[zf] = unitaryfanadditional[i1].fancoeffs[zf];
                            ts.system4[nsystems[3]].systemvav.minstaticpress = unitaryfanadditional[i1].minstaticpress;
                        }
                    }

                    // Attaches the plain Zone:VAV templates whose templatezonevavsystemname equals
                    // this system name, and marks their read-order indices in row 3.
                    zv = 0;
                    for (int zonecount = 0; zonecount < zonewithvav; zonecount++)
                    {
                        if (eptzvav[zonecount].templatezonevavsystemname == vavsystemname)
                        {
                            ts.system4[nsystems[3]].zonevav[zv] = new EPTemplateZoneVAV();
                            ts.system4[nsystems[3]].zonevav[zv] = eot.equatezonevav(eptzvav[zonecount]);
                            ts.system4[nsystems[3]].attachedzonenames[zv] = ts.system4[nsystems[3]].zonevav[zv].zonename;
                            for (i1 = 0; i1 < zonesRead; i1++)
                            {
                                if (ts.system4[nsystems[3]].attachedzonenames[zv] == zonename[i1])
                                {
                                    if (zoneconnections[3, nsystems[3]] == null)
                                        zoneconnections[3, nsystems[3]] = new SystemtoZoneConnections1();
                                    zoneconnections[3, nsystems[3]].ZoneConnect[i1] = true;
                                }
                            }

                            zv++;
                        }
                    }
                    // Zero when no Zone:VAV template names this system.
                    ts.system4[nsystems[3]].nattachedzones = zv;

                    // The last hot water loop whose name contains the system name is kept, and the
                    // hotwater flag is set.
                    for (i1 = 0; i1 < hotwaterloop; i1++)
                    {
                        if (eptshw[i1].name.Contains(ts.system4[nsystems[3]].systemvav.name))
                        {
                            ts.system4[nsystems[3]].hotwaterloop = new EPTemplatePlantHotWaterLoop();
                            ts.system4[nsystems[3]].hotwaterloop = eot.equatehwloop(eptshw[i1]);
                            ts.system4[nsystems[3]].hotwater = true;
                        }
                    }

                    int tchil;
                    // tchil counts boilers in this branch, and nboilers changes only on a match.
                    tchil = 0;
                    for (i1 = 0; i1 < plantboiler; i1++)
                    {
                        if (eptboiler[i1].name.Contains(ts.system4[nsystems[3]].systemvav.name))
                        {
                            ts.system4[nsystems[3]].boilers[tchil] = new EPTemplatePlantBoiler();
                            ts.system4[nsystems[3]].boilers[tchil] = eot.equateboiler(eptboiler[i1]);
                            tchil++;
                            ts.system4[nsystems[3]].nboilers = tchil;
                        }
                    }

                    // Pump powers attach by substring match, and the last match wins.
                    for (i1 = 0; i1 < plantpumppowers; i1++)
                    {
                        if (tpp[i1].name.Contains(ts.system4[nsystems[3]].systemvav.name))
                        {
                            ts.system4[nsystems[3]].pumppowers = new templatepumppowers();
                            ts.system4[nsystems[3]].pumppowers = eot.equatetemplatepumppowers(tpp[i1]);
                        }
                    }
                    // One systemtype slot and one row-3 column are used per code-3 system.
                    systemnum++;
                    nsystems[3]++;
                }

                else if (systemtype[systemnum] == 4)
                {
                    // Code 4 is stored in ts.system5. Its zones come only from the fan-powered
                    // templates, and its plant lookups match those of code 3.
                    systemnames[4, nsystems[4]] = vavsystemname;
                    ts.system5[nsystems[4]] = new TemplateDXFanpoweredVAV();
                    ts.system5[nsystems[4]].systemvav = new EPTemplateSystemPackagedVAV();
                    ts.system5[nsystems[4]].systemvav = eot.equatesystempackagedvav(eptspvav[unitarysystemcount]);
                    int zv;


                    // Compressor records attach by exact name, and the last match wins.
                    for (i1 = 0; i1 < unitarycompressorset; i1++)
                    {
                        if (unitarycompressorcharacteristics[i1].name == ts.system5[nsystems[4]].systemvav.name)
                        {
                            ts.system5[nsystems[4]].systemvav.compressortype = unitarycompressorcharacteristics[i1].
                                compressortype;
                            ts.system5[nsystems[4]].systemvav.minplr = unitarycompressorcharacteristics[i1].minplr;
                            ts.system5[nsystems[4]].systemvav.plfcurve1 = unitarycompressorcharacteristics[i1].
                                plfcurve1;
                            ts.system5[nsystems[4]].systemvav.plfcurve2 = unitarycompressorcharacteristics[i1].
                                plfcurve2;
                        }
                    }

                    // Exact-name enthalpy curve, last match wins.
                    for (i1 = 0; i1 < pim; i1++)
                    {
                        if (eenthalpy[i1].name == ts.system5[nsystems[4]].systemvav.name)
                        {
                            ts.system5[nsystems[4]].systemvav.elecenthalpycurve = eenthalpy[i1].curvetype;
                        }
                    }

                    // Fan characteristics attach by exact name, and five coefficients are copied.
                    for (i1 = 0; i1 < unitaryfanadditionalcount; i1++)
                    {
                        if (unitaryfanadditional[i1].name == ts.system5[nsystems[4]].systemvav.name)
                        {
                            ts.system5[nsystems[4]].systemvav.fullfancurve = unitaryfanadditional[i1].fullfancurve;
                            for (int zf = 0; zf < 5; zf++)
                                ts.system5[nsystems[4]].systemvav.fancoefficients[zf] = unitaryfanadditional[i1].fancoeffs[zf];
                            ts.system5[nsystems[4]].systemvav.minstaticpress = unitaryfanadditional[i1].minstaticpress;
                        }
                    }


                    // Attaches the fan-powered zones whose templatevavsystemname equals this
                    // system name, and marks their read-order indices in row 4.
                    zv = 0;
                    for (int zonecount = 0; zonecount < zonewithvavfanpowered; zonecount++)
                    {
                        if (eptzvavfp[zonecount].templatevavsystemname == vavsystemname)
                        {
                            ts.system5[nsystems[4]].zonevavfanpowered[zv] = new EPTemplateZoneVAVFanPowered();
                            ts.system5[nsystems[4]].zonevavfanpowered[zv] = eot.equatevavfanpowered(eptzvavfp[zonecount]);
                            ts.system5[nsystems[4]].attachedzonenames[zv] = ts.system5[nsystems[4]].zonevavfanpowered[zv].zonename;
                            for (i1 = 0; i1 < zonesRead; i1++)
                            {
                                if (ts.system5[nsystems[4]].attachedzonenames[zv] == zonename[i1])
                                {
                                    if (zoneconnections[4, nsystems[4]] == null)
                                        zoneconnections[4, nsystems[4]] = new SystemtoZoneConnections1();
                                    zoneconnections[4, nsystems[4]].ZoneConnect[i1] = true;
                                }
                            }

                            zv++;
                        }
                    }
                    // Fan-powered zone count for this system.
                    ts.system5[nsystems[4]].nattachedzones = zv;

                    // The last hot water loop whose name contains the system name is kept, and the
                    // hotwater flag is set.
                    for (i1 = 0; i1 < hotwaterloop; i1++)
                    {
                        if (eptshw[i1].name.Contains(ts.system5[nsystems[4]].systemvav.name))
                        {
                            ts.system5[nsystems[4]].hotwaterloop = new EPTemplatePlantHotWaterLoop();
                            ts.system5[nsystems[4]].hotwaterloop = eot.equatehwloop(eptshw[i1]);
                            ts.system5[nsystems[4]].hotwater = true;
                        }
                    }

                    int tchil;
                    // tchil counts boilers, and nboilers changes only on a match.
                    tchil = 0;
                    for (i1 = 0; i1 < plantboiler; i1++)
                    {
                        if (eptboiler[i1].name.Contains(ts.system5[nsystems[4]].systemvav.name))
                        {
                            ts.system5[nsystems[4]].boilers[tchil] = new EPTemplatePlantBoiler();
                            ts.system5[nsystems[4]].boilers[tchil] = eot.equateboiler(eptboiler[i1]);
                            tchil++;
                            ts.system5[nsystems[4]].nboilers = tchil;
                        }
                    }

                    // Pump powers attach by substring match, and the last match wins.
                    for (i1 = 0; i1 < plantpumppowers; i1++)
                    {
                        if (tpp[i1].name.Contains(ts.system5[nsystems[4]].systemvav.name))
                        {
                            ts.system5[nsystems[4]].pumppowers = new templatepumppowers();
                            ts.system5[nsystems[4]].pumppowers = eot.equatetemplatepumppowers(tpp[i1]);
                        }
                    }
                    // One systemtype slot and one row-4 column are used per code-4 system.
                    systemnum++;
                    nsystems[4]++;
                }


            }

        }
    }
}
