/*
 * Writes a complete EnergyPlus input file for the form's current settings and one chosen plant.
 * When sbc.sbc.zbg.zonetype is -1, it first gathers IDF text from an outside file. That file is
 * either the one at sbc.sbd.idfpath, with selected object types turned into comments, or the one
 * at openedpath, cut off at the end marker this method itself writes; schedule and material
 * readers are loaded from the same source. It then loads fixed library files for materials, window
 * data and twenty-one schedule sets. Sections are written in a fixed order: building, weather,
 * zones, plant, connected systems, materials and schedules, performance curves, attached tariffs
 * and output tables.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Windows.Forms;
using Microsoft.Win32;

using System.Linq;
using EnergyPlusLibrary;
using Word = Microsoft.Office.Interop.Word;

namespace WindowsFormsApplication1
{
    public partial class AAEPForm : Form
    {
        /// <summary>
        /// filetowrite is created or overwritten, and currentplant indexes ap.plants to pick which
        /// systems and tariffs are written. The method reads several form fields (openedfile,
        /// openedpath, si, version, readwritepath, currentsavefile) and may change openedpath, so
        /// the next call can read from a different source.
        /// </summary>
        private void writeinfile(String filetowrite, int currentplant) // Write out the input files
        {
            // These two readers stay empty unless zonetype is -1. In that case they hold the
            // schedules and materials found in the outside IDF file and are passed to
            // testschedules and testmaterials near the end.
            ReadInCompactSchedulesClass rd3ics = new ReadInCompactSchedulesClass();
            ReadInMaterialsclass rd1iclass = new ReadInMaterialsclass();
            // idfText collects the outside file's lines, each ended with CRLF, and is written
            // ahead of the end marker further down.
            StringBuilder idfText = new StringBuilder();

            // Only when zonetype is -1 and no file has been opened is the file at sbc.sbd.idfpath
            // read, edited and reused.
            if (sbc.sbc.zbg.zonetype == -1 && !openedfile)
            {
                //Remove E+ 3D zones for air loop simulation.
                String[] linearray = File.ReadAllLines(sbc.sbd.idfpath);
                // Copying into an ArrayList lets the loop below rewrite entries in place by index
                // while it walks forward.
                ArrayList larray = new ArrayList();
                for (int i = 0; i < linearray.Length; i++) //load up the array
                {
                    larray.Insert(i, linearray[i]);
                }
                for (int nl = 0; nl < larray.Count; nl++)
                {
                    String tls = larray[nl].ToString();
                    // Blank lines and lines already starting with '!' are skipped. Because of
                    // this, the loop also passes over lines commented out by an earlier match, so
                    // an object is never prefixed twice.
                    if (tls != "" && (!tls.StartsWith("!")))
                    {
                        // Splitting on ',' and ';' leaves the object keyword as the first token;
                        // for example "  People," gives "People" after Trim, and "RunPeriod;"
                        // gives "RunPeriod".
                        String[] tlsa = tls.Split(new String[] { ",",";"},StringSplitOptions.RemoveEmptyEntries); // comma
                        String sl = tlsa[0].Trim();
                        if (sl == "People" || sl == "Lights" || sl == "ElectricEquipment" || sl == "GasEquipment" || sl == "HotWaterEquipment" ||
                            sl == "SteamEquipment" || sl == "OtherEquipment")
                        {
                            // From the keyword line onward, each line gets a '!' prefix until the
                            // line whose text before any '!' remark holds ';', which ends the IDF
                            // object; that closing line is prefixed too. Example: "Lights,", "
                            // L1,", "  Zone1;  !- Zone" all become comments, and scanning resumes
                            // on the next line. A one-line object such as "RunPeriod;" leaves the
                            // loop at once, and only that line is prefixed.
                            int nls = nl;
                            String line = tls.Split(new String[] { "!" }, StringSplitOptions.RemoveEmptyEntries)[0].Trim();

                            while (!line.Contains(";"))
                            {
                                larray[nls] = "!" + larray[nls].ToString();
                                nls++;
                                // Only the part before a trailing '!' remark is tested, so a ';'
                                // inside a remark does not end the object early.
                                line = larray[nls].ToString().Split(new String[] { "!"}, StringSplitOptions.RemoveEmptyEntries)[0].Trim();
                            }
                            larray[nls] = "!" + larray[nls].ToString();
                        }
                        // Same commenting pattern as above, applied to the site location and
                        // simulation control objects.
                        if (sl == "Site:Location" || sl == "SimulationControl" )
                        {
                            int nls = nl;
                            String line = tls.Split(new String[] { "!" }, StringSplitOptions.RemoveEmptyEntries)[0].Trim();

                            while (!line.Contains(";"))
                            {
                                larray[nls] = "!" + larray[nls].ToString();
                                nls++;
                                line = larray[nls].ToString().Split(new String[] { "!"}, StringSplitOptions.RemoveEmptyEntries)[0].Trim();
                            }
                            larray[nls] = "!" + larray[nls].ToString();
                        }
                        // Same pattern for infiltration and daylighting control objects.
                        if (sl == "ZoneInfiltration:DesignFlowRate" || sl == "Daylighting:Controls" )
                        {
                            int nls = nl;
                            String line = tls.Split(new String[] { "!" }, StringSplitOptions.RemoveEmptyEntries)[0].Trim();

                            while (!line.Contains(";"))
                            {
                                larray[nls] = "!" + larray[nls].ToString();
                                nls++;
                                line = larray[nls].ToString().Split(new String[] { "!"}, StringSplitOptions.RemoveEmptyEntries)[0].Trim();
                            }
                            larray[nls] = "!" + larray[nls].ToString();
                        }
                        // Same pattern for zones and detailed surfaces.
                        if (sl == "Zone" || sl == "BuildingSurface:Detailed" || sl == "FenestrationSurface:Detailed")
                        {
                            int nls = nl;
                            String line = tls.Split(new String[] { "!" }, StringSplitOptions.RemoveEmptyEntries)[0].Trim();

                            while (!line.Contains(";"))
                            {
                                larray[nls] = "!" + larray[nls].ToString();
                                nls++;
                                line = larray[nls].ToString().Split(new String[] { "!"}, StringSplitOptions.RemoveEmptyEntries)[0].Trim();
                            }
                            larray[nls] = "!" + larray[nls].ToString();
                        }
                        // Same pattern for the run period object.
                        if (sl == "RunPeriod")
                        {
                            int nls = nl;
                            String line = tls.Split(new String[] { "!" }, StringSplitOptions.RemoveEmptyEntries)[0].Trim();

                            while (!line.Contains(";"))
                            {
                                larray[nls] = "!" + larray[nls].ToString();
                                nls++;
                                line = larray[nls].ToString().Split(new String[] { "!"}, StringSplitOptions.RemoveEmptyEntries)[0].Trim();
                            }
                            larray[nls] = "!" + larray[nls].ToString();
                        }
                    }
                }
                // The edited lines, commented ones included, are joined with CRLF into idfText.
                for (int nl = 0; nl < larray.Count; nl++)
                {
                    String tls = larray[nl].ToString();
                    idfText.Append(tls + "\r\n");
                }
                // These readers are given the file path, not larray, so they read the file as it
                // stands on disk, without the '!' prefixes added above.
                rd3ics.readinschedules(sbc.sbd.idfpath);
                rd1iclass.readingeneralconstructiondata(sbc.sbd.idfpath);
                rd1iclass.readinwindowmaterial(sbc.sbd.idfpath);
                rd1iclass.readinwindowgas(sbc.sbd.idfpath);
                rd1iclass.readinwindowconstructions(sbc.sbd.idfpath);
                rd1iclass.readinwindowblind(sbc.sbd.idfpath);
                rd1iclass.readinwindowscreen(sbc.sbd.idfpath);
                rd1iclass.readinwindowshade(sbc.sbd.idfpath);
            }
            else if (sbc.sbc.zbg.zonetype == -1 && openedfile && File.Exists(openedpath))
            {
                //read in data from external idf file for simulation building
                String[] linearray = File.ReadAllLines(openedpath);
                // Same copy into an ArrayList as in the first branch; here the lines are only
                // read, not rewritten.
                ArrayList larray = new ArrayList();
                for (int i = 0; i < linearray.Length; i++) //load up the array
                {
                    larray.Insert(i, linearray[i]);
                }
                // enddata starts true and is cleared at the first line containing the end marker.
                // It is never set back, so the marker line and everything after it are dropped.
                // This is the marker written below after idfText, so reopening a file written by
                // this method keeps only the text that came before it. If the marker is absent,
                // the whole file is kept.
                bool enddata = true;
                for (int nl = 0; nl < larray.Count; nl++)
                {
                    String tls = larray[nl].ToString();
                    if (tls.Contains("END Data From 3D Modeling File"))
                    { enddata = false; }
                    if (enddata)
                        idfText.Append(tls + "\r\n");
                }
                // The readers take a file name, so the trimmed text is written to
                // tmpforschedules.txt in the current directory, read back and then deleted below;
                // an existing file of that name is overwritten.
                using (StreamWriter sw = File.CreateText("tmpforschedules.txt"))
                {
                    sw.Write(idfText.ToString());
                }
                // Reading the temporary file rather than openedpath means schedules and materials
                // that sat after the marker are not picked up.
                rd3ics.readinschedules("tmpforschedules.txt");
                rd1iclass.readingeneralconstructiondata("tmpforschedules.txt");
                rd1iclass.readinwindowmaterial("tmpforschedules.txt");
                rd1iclass.readinwindowgas("tmpforschedules.txt");
                // As in the first branch, window constructions are read here too, so rd1iclass
                // holds those from the reopened file.
                rd1iclass.readinwindowconstructions("tmpforschedules.txt");
                rd1iclass.readinwindowblind("tmpforschedules.txt");
                rd1iclass.readinwindowscreen("tmpforschedules.txt");
                rd1iclass.readinwindowshade("tmpforschedules.txt");
                //Remove temporary file
                if (File.Exists("tmpforschedules.txt"))
                { File.Delete("tmpforschedules.txt"); }
            }

            // Everything from here on is written through sw. File.CreateText replaces any existing
            // file, and the using block flushes and closes it at the end.
            using (StreamWriter sw = File.CreateText(filetowrite))
            {
                // rd1class and rd2class hold library materials and window constructions. Each of
                // rd3class and rd3a to rd3t holds one schedule library file, read by relative name
                // from the current directory.
                ReadInMaterialsclass rd1class = new ReadInMaterialsclass();
                ReadInMaterialsclass rd2class = new ReadInMaterialsclass();
                ReadInCompactSchedulesClass rd3class = new ReadInCompactSchedulesClass();
                ReadInCompactSchedulesClass rd3a = new ReadInCompactSchedulesClass();
                ReadInCompactSchedulesClass rd3b = new ReadInCompactSchedulesClass();
                ReadInCompactSchedulesClass rd3c = new ReadInCompactSchedulesClass();
                ReadInCompactSchedulesClass rd3d = new ReadInCompactSchedulesClass();
                ReadInCompactSchedulesClass rd3e = new ReadInCompactSchedulesClass();
                ReadInCompactSchedulesClass rd3f = new ReadInCompactSchedulesClass();
                ReadInCompactSchedulesClass rd3g = new ReadInCompactSchedulesClass();
                ReadInCompactSchedulesClass rd3h = new ReadInCompactSchedulesClass();
                ReadInCompactSchedulesClass rd3i = new ReadInCompactSchedulesClass();
                ReadInCompactSchedulesClass rd3j = new ReadInCompactSchedulesClass();
                ReadInCompactSchedulesClass rd3k = new ReadInCompactSchedulesClass();
                ReadInCompactSchedulesClass rd3l = new ReadInCompactSchedulesClass();
                ReadInCompactSchedulesClass rd3m = new ReadInCompactSchedulesClass();
                ReadInCompactSchedulesClass rd3n = new ReadInCompactSchedulesClass();
                ReadInCompactSchedulesClass rd3o = new ReadInCompactSchedulesClass();
                ReadInCompactSchedulesClass rd3p = new ReadInCompactSchedulesClass();
                ReadInCompactSchedulesClass rd3q = new ReadInCompactSchedulesClass();
                ReadInCompactSchedulesClass rd3r = new ReadInCompactSchedulesClass();
                ReadInCompactSchedulesClass rd3s = new ReadInCompactSchedulesClass();
                ReadInCompactSchedulesClass rd3t = new ReadInCompactSchedulesClass();



                // perform read ins first

                if (si)
                {
                    // When si is true, the files without the IP suffix are read; otherwise the
                    // IP-suffixed ones are. rd2class receives only the shaded window
                    // constructions.
                    rd1class.readingeneralconstructiondata("NewMaterials.idf");
                    rd1class.readinwindowmaterial("NewWindowGlass.idf");
                    rd1class.readinwindowgas(("NewWindowGas.idf"));
                    rd1class.readinwindowconstructions("NewWindowConstruct.idf");
                    rd2class.readinwindowconstructions("Shadedwindowconst.idf");
                }
                else
                {
                    rd1class.readingeneralconstructiondata("NewMaterialsIP.idf");
                    rd1class.readinwindowmaterial("NewWindowGlassIP.idf");
                    rd1class.readinwindowgas(("NewWindowGasIP.idf"));
                    rd1class.readinwindowconstructions("NewWindowConstructIP.idf");
                    rd2class.readinwindowconstructions("ShadedwindowconstIP.idf");
                }
                // The blind, screen and shade files and all schedule files are the same whatever
                // si is.
                rd1class.readinwindowblind("newwindowblinds.idf");
                rd1class.readinwindowscreen("newwindowscreens.idf");
                rd1class.readinwindowshade("newwindowshade.idf");
                rd3class.readinschedules("Schedules.idf");
                rd3a.readinschedules("ActivitySchedules.idf");
                rd3b.readinschedules("ThermostatSchedules.idf");
                rd3c.readinschedules("seasonschedule.idf");
                rd3d.readinschedules("touschedule.idf");
                rd3e.readinschedules("monthlyschedule.idf");
                rd3f.readinschedules("BlindSchedules.idf");
                rd3g.readinschedules("ShadingSchedules.idf");
                rd3h.readinschedules("MinOASchedules.idf");
                rd3i.readinschedules("OccupancySchedules.idf");
                rd3j.readinschedules("LightingSchedules.idf");
                rd3k.readinschedules("InfiltrationSchedules.idf");
                rd3l.readinschedules("EquipmentSchedules.idf");
                rd3m.readinschedules("WaterHeatingSchedules.idf");
                rd3n.readinschedules("RefrigeratedCaseSchedules.idf");
                rd3o.readinschedules("CaseStockingSchedules.idf");
                rd3p.readinschedules("CreditReductionSchedules.idf");
                rd3q.readinschedules("CaseLightingSchedules.idf");
                rd3r.readinschedules("DefrostSchedule.idf");
                rd3s.readinschedules("DripDownSchedule.idf");
                rd3t.readinschedules("Fanavailability.idf");

                // bs.setup() runs before either bs.write2 or bs.writeout below.
                sbc.sbc.bs.setup();

                if (sbc.sbc.zbg.zonetype == -1 && !openedfile)
                {
                    // The outside text comes first, then the marker line that the reopen branch
                    // above searches for, then write2 in place of writeout.
                    sw.Write(idfText.ToString());
                    sw.WriteLine("!============== END Data From 3D Modeling File ============");
                    sbc.sbc.bs.write2(sw, version);
                }
                else if (sbc.sbc.zbg.zonetype == -1 && openedfile)
                {
                    // If openedpath did not exist, the reading branch above was skipped, so
                    // idfText is empty here and only the marker and the write2 output are written.
                    sw.Write(idfText.ToString());
                    sw.WriteLine("!============== END Data From 3D Modeling File ============");
                    sbc.sbc.bs.write2(sw, version);
                    // openedpath is pointed at readwritepath combined with currentsavefile, so the
                    // next call with this zone type reads from that path.
                    openedpath = Path.Combine(readwritepath, currentsavefile);
                }
                else
                {
                    // Other zone types get no outside text and no marker, and use writeout.
                    sbc.sbc.bs.writeout(sw, version);
                }

                // Blank lines separate the weather, zone and plant sections. setupvd runs right
                // before vd.writeout on every call.
                sw.WriteLine();
                weatherinput.writeout(sw);
                sw.WriteLine();
                sbc.sbc.writeout(sw, version);
                sw.WriteLine();
                ap.writetout(sw, currentplant);
                setupvd();
                vd.writeout(sw);

                // A system is written only if its entry in the current plant's SystemConnect table
                // is true. The first index is the group (0 to 6, matching system1 to system7), and
                // the second is its position, bounded by st.nsystems for that group. Example: with
                // st.nsystems[2] = 3 and only SystemConnect[2,1] true, only st.ts.system3[1] is
                // written. Groups system1 and system4 also pass version.
                if (sbc.sbc.zbg.zonetype == -1)
                {
                    for (int i = 0; i < st.nsystems[0]; i++)
                        if (ap.plants[currentplant].ptos.SystemConnect[0, i] == true)
                            st.ts.system1[i].writeout(sw, version);
                    for (int i = 0; i < st.nsystems[1]; i++)
                        if (ap.plants[currentplant].ptos.SystemConnect[1, i] == true)
                            st.ts.system2[i].writeout(sw);
                    for (int i = 0; i < st.nsystems[2]; i++)
                        if (ap.plants[currentplant].ptos.SystemConnect[2, i] == true)
                            st.ts.system3[i].writeout(sw);
                    for (int i = 0; i < st.nsystems[3]; i++)
                        if (ap.plants[currentplant].ptos.SystemConnect[3, i] == true)
                            st.ts.system4[i].writeout(sw,version);
                    for (int i = 0; i < st.nsystems[4]; i++)
                        if (ap.plants[currentplant].ptos.SystemConnect[4, i] == true)
                            st.ts.system5[i].writeout(sw);
                    for (int i = 0; i < st.nsystems[5]; i++)
                        if (ap.plants[currentplant].ptos.SystemConnect[5, i] == true)
                            st.ts.system6[i].writeout(sw);
                    for (int i = 0; i < st.nsystems[6]; i++)
                        if (ap.plants[currentplant].ptos.SystemConnect[6, i] == true)
                            st.ts.system7[i].writeout(sw);
                }
                else
                {
                    // This branch runs the same loops as the one above, so system output is the
                    // same for every zone type; an edit to one branch does not reach the other.
                    for (int i = 0; i < st.nsystems[0]; i++)
                        if (ap.plants[currentplant].ptos.SystemConnect[0, i] == true)
                            st.ts.system1[i].writeout(sw, version);
                    for (int i = 0; i < st.nsystems[1]; i++)
                        if (ap.plants[currentplant].ptos.SystemConnect[1, i] == true)
                            st.ts.system2[i].writeout(sw);
                    for (int i = 0; i < st.nsystems[2]; i++)
                        if (ap.plants[currentplant].ptos.SystemConnect[2, i] == true)
                            st.ts.system3[i].writeout(sw);
                    for (int i = 0; i < st.nsystems[3]; i++)
                        if (ap.plants[currentplant].ptos.SystemConnect[3, i] == true)
                            st.ts.system4[i].writeout(sw, version);
                    for (int i = 0; i < st.nsystems[4]; i++)
                        if (ap.plants[currentplant].ptos.SystemConnect[4, i] == true)
                            st.ts.system5[i].writeout(sw);
                    for (int i = 0; i < st.nsystems[5]; i++)
                        if (ap.plants[currentplant].ptos.SystemConnect[5, i] == true)
                            st.ts.system6[i].writeout(sw);
                    for (int i = 0; i < st.nsystems[6]; i++)
                        if (ap.plants[currentplant].ptos.SystemConnect[6, i] == true)
                            st.ts.system7[i].writeout(sw);
                }

                // For zone types other than -1, the library materials and shaded window
                // constructions are copied out as read.
                if (sbc.sbc.zbg.zonetype != -1)
                {
                    rd1class.copydatatofile(sw);
                    sw.WriteLine();
                    rd2class.copydatatofile(sw);
                    sw.WriteLine();
                }

                if (sbc.sbc.zbg.zonetype == -1 )
                {
                    // For the -1 zone type, each library reader is passed together with the reader
                    // loaded from the outside file. The six schedule sets given true (rd3class,
                    // rd3a, rd3b, rd3c, rd3f, rd3o) are the same six whose type limits the else
                    // branch writes out.
                    testmaterials(sw, rd1class, rd1iclass);
                    testmaterials(sw, rd2class, rd1iclass);
                    testschedules(sw, rd3class, rd3ics, true);
                    testschedules(sw, rd3a, rd3ics, true);
                    testschedules(sw, rd3b, rd3ics, true);
                    testschedules(sw, rd3c, rd3ics, true);
                    testschedules(sw, rd3d, rd3ics, false);
                    testschedules(sw, rd3e, rd3ics, false);
                    testschedules(sw, rd3f, rd3ics, true);
                    testschedules(sw, rd3g, rd3ics, false);
                    testschedules(sw, rd3h, rd3ics, false);
                    testschedules(sw, rd3i, rd3ics, false);
                    testschedules(sw, rd3j, rd3ics, false);
                    testschedules(sw, rd3k, rd3ics, false);
                    testschedules(sw, rd3l, rd3ics, false);
                    testschedules(sw, rd3m, rd3ics, false);
                    testschedules(sw, rd3n, rd3ics, false);
                    testschedules(sw, rd3o, rd3ics, true);
                    testschedules(sw, rd3p, rd3ics, false);
                    testschedules(sw, rd3q, rd3ics, false);
                    testschedules(sw, rd3r, rd3ics, false);
                    testschedules(sw, rd3s, rd3ics, false);
                    testschedules(sw, rd3t, rd3ics, false);
                }
                else
                {
                    // Where a set's type limits are written, they come before its schedules, and
                    // every object is followed by a blank line. Sets with no limits loop are
                    // written as schedules only, so any limits they hold are not output here.
                    for (int i = 0; i < rd3class.nlimits; i++)
                    {
                        rd3class.typelimits[i].writeout(sw, version);
                        sw.WriteLine();
                    }
                    for (int i = 0; i < rd3class.nschedules; i++)
                    {
                        rd3class.Schedules[i].writeout(sw);
                        sw.WriteLine();
                    }
                    for (int i = 0; i < rd3a.nlimits; i++)
                    {
                        rd3a.typelimits[i].writeout(sw, version);
                        sw.WriteLine();
                    }
                    for (int i = 0; i < rd3a.nschedules; i++)
                    {
                        rd3a.Schedules[i].writeout(sw);
                        sw.WriteLine();
                    }
                    for (int i = 0; i < rd3b.nlimits; i++)
                    {
                        rd3b.typelimits[i].writeout(sw, version);
                        sw.WriteLine();
                    }
                    for (int i = 0; i < rd3b.nschedules; i++)
                    {
                        rd3b.Schedules[i].writeout(sw);
                        sw.WriteLine();
                    }
                    for (int i = 0; i < rd3c.nlimits; i++)
                    {
                        rd3c.typelimits[i].writeout(sw, version);
                        sw.WriteLine();
                    }
                    for (int i = 0; i < rd3c.nschedules; i++)
                    {
                        rd3c.Schedules[i].writeout(sw);
                        sw.WriteLine();
                    }
                    for (int i = 0; i < rd3d.nschedules; i++)
                    {
                        rd3d.Schedules[i].writeout(sw);
                        sw.WriteLine();
                    }
                    for (int i = 0; i < rd3e.nschedules; i++)
                    {
                        rd3e.Schedules[i].writeout(sw);
                        sw.WriteLine();
                    }
                    for (int i = 0; i < rd3f.nlimits; i++)
                    {
                        rd3f.typelimits[i].writeout(sw, version);
                        sw.WriteLine();
                    }
                    for (int i = 0; i < rd3f.nschedules; i++)
                    {
                        rd3f.Schedules[i].writeout(sw);
                        sw.WriteLine();
                    }
                    for (int i = 0; i < rd3g.nschedules; i++)
                    {
                        rd3g.Schedules[i].writeout(sw);
                        sw.WriteLine();
                    }
                    for (int i = 0; i < rd3h.nschedules; i++)
                    {
                        rd3h.Schedules[i].writeout(sw);
                        sw.WriteLine();
                    }
                    for (int i = 0; i < rd3i.nschedules; i++)
                    {
                        rd3i.Schedules[i].writeout(sw);
                        sw.WriteLine();
                    }
                    for (int i = 0; i < rd3j.nschedules; i++)
                    {
                        rd3j.Schedules[i].writeout(sw);
                        sw.WriteLine();
                    }
                    for (int i = 0; i < rd3k.nschedules; i++)
                    {
                        rd3k.Schedules[i].writeout(sw);
                        sw.WriteLine();
                    }
                    for (int i = 0; i < rd3l.nschedules; i++)
                    {
                        rd3l.Schedules[i].writeout(sw);
                        sw.WriteLine();
                    }
                    for (int i = 0; i < rd3m.nschedules; i++)
                    {
                        rd3m.Schedules[i].writeout(sw);
                        sw.WriteLine();
                    }
                    for (int i = 0; i < rd3n.nschedules; i++)
                    {
                        rd3n.Schedules[i].writeout(sw);
                        sw.WriteLine();
                    }
                    for (int i = 0; i < rd3o.nlimits; i++)
                    {
                        rd3o.typelimits[i].writeout(sw, version);
                        sw.WriteLine();
                    }
                    for (int i = 0; i < rd3o.nschedules; i++)
                    {
                        rd3o.Schedules[i].writeout(sw);
                        sw.WriteLine();
                    }
                    for (int i = 0; i < rd3p.nschedules; i++)
                    {
                        rd3p.Schedules[i].writeout(sw);
                        sw.WriteLine();
                    }
                    for (int i = 0; i < rd3q.nschedules; i++)
                    {
                        rd3q.Schedules[i].writeout(sw);
                        sw.WriteLine();
                    }
                    for (int i = 0; i < rd3r.nschedules; i++)
                    {
                        rd3r.Schedules[i].writeout(sw);
                        sw.WriteLine();
                    }
                    for (int i = 0; i < rd3s.nschedules; i++)
                    {
                        rd3s.Schedules[i].writeout(sw);
                        sw.WriteLine();
                    }
                    for (int i = 0; i < rd3t.nschedules; i++)
                    {
                        rd3t.Schedules[i].writeout(sw);
                        sw.WriteLine();
                    }
                }
                // Compressor and case performance curves are read from their own files and written
                // for every zone type.
                readinperfcurves rpc1 = new readinperfcurves();
                readinperfcurves rpc2 = new readinperfcurves();
                rpc1.readinperf("CompressorPLF.idf");
                rpc2.readinperf("CasePerfCurves.idf");
                rpc1.writeoutperfcurves(sw);
                sw.WriteLine();
                rpc2.writeoutperfcurves(sw);
                sw.WriteLine();

                Form55 fe = new Form55(); // create the tariff form to load up and store data
                // Each loaded tariff is written once when its name equals any of the plant's
                // attachedeconrates slots 0 to 3. The else-if chain stops at the first match, so a
                // tariff named in two slots is still written only once. Example: with slots "T1",
                // "T2" and a tariff named "T2", the tariff fails slot 0, matches slot 1 and is
                // written; tariffs matching no slot are skipped.
                for (int i = 0; i < fe.ntotaltariffs; i++)
                {
                    if (ap.plants[currentplant].attachedeconrates[0] == fe.alltariff[i].rp.tariffname)
                    {
                        fe.alltariff[i].writealltariff(sw);
                        sw.WriteLine();
                    }
                    else
                        if (ap.plants[currentplant].attachedeconrates[1] == fe.alltariff[i].rp.tariffname)
                        {
                            fe.alltariff[i].writealltariff(sw);
                            sw.WriteLine();
                        }
                        else
                            if (ap.plants[currentplant].attachedeconrates[2] == fe.alltariff[i].rp.tariffname)
                            {
                                fe.alltariff[i].writealltariff(sw);
                                sw.WriteLine();
                            }
                            else
                                if (ap.plants[currentplant].attachedeconrates[3] == fe.alltariff[i].rp.tariffname)
                                {
                                    fe.alltariff[i].writealltariff(sw);
                                    sw.WriteLine();
                                }
                }
                // The output table style and tables close the file; leaving the using block then
                // flushes and closes sw.
                tablestyle.writeout(sw);
                sw.WriteLine();
                tables.writeout(sw);
                sw.WriteLine();
            }
        }
    }
}
