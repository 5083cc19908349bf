/*
 * Saves and loads the form's building model as IDF files with derived companion files, and sets
 * the program's mode, units and currency. Saving writes one IDF per plant, the first under the
 * chosen name and each later one with an _N suffix. When whichprog is 1, it also writes a .bld
 * file and two .dat files whose names come from the IDF name. Opening with whichprog 1 reads a
 * single IDF section by section into sbc, st and ap, rebuilds bld from the companion files, and
 * then switches to simple or detailed mode; any other whichprog reads the main IDF and merges the
 * templates of any _N files beside it. The save and open paths share readwritepath and
 * currentsavefile, so each dialog starts from the folder left by the last one.
 * testcondensesimplesystems folds each plant's systems into one and stores a count in nsubsystems,
 * which detailmodeactivate reads to expand systems again.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;
using ZedGraph;
using Word = Microsoft.Office.Interop.Word;
using Microsoft.Office.Interop.Word;

using Microsoft.Win32;
using EnergyPlusLibrary;
using ZoneLoadsLib;
using PlanttoSystemConnections = ZoneLoadsLib.PlanttoSystemConnections;
using ALVEREX;

namespace WindowsFormsApplication1
{
    public partial class AAEPForm : Form
    {
        #region "Save Functions"
        /// <summary>
        /// Shows a Save dialog and, when it is confirmed, writes each plant's IDF through
        /// writeinfile; with whichprog 1 it also writes the companion .bld and .dat files.
        /// Cancelling changes nothing: readwritepath, currentsavefile, the title and madechanges
        /// all keep their values. The dialog opens in readwritepath, which createsavedirectory sets
        /// up while it is still null, and proposes currentsavefile as the name.
        /// </summary>
        private void activatesave()
        {
            SaveFileDialog openfile = new SaveFileDialog();
            if (readwritepath != null)
            {
                openfile.InitialDirectory = readwritepath;
            }
            else
            {
                createsavedirectory();
                openfile.InitialDirectory = readwritepath;
            }
            openfile.Filter = "idf files (*.idf)|*.idf|All files (*.*)|*.*";
            openfile.FilterIndex = 1;
            openfile.RestoreDirectory = true;
            if (currentsavefile != null)
            {
                openfile.FileName = currentsavefile;
            }

            if (openfile.ShowDialog() == DialogResult.OK)
            {
                string filepath = openfile.FileName;
                // The folder and the file name are kept separately: the folder becomes the
                // starting point of later Open and Save dialogs, and the name is offered by the
                // next Save dialog.
                readwritepath = Path.GetDirectoryName(openfile.FileName);
                string savefile = Path.GetFileName(openfile.FileName);
                currentsavefile = savefile;

                // One IDF is written per plant. Plant 0 uses the chosen name unchanged, and plant
                // i gets _(i+1) before the extension. Example: office.idf with three plants gives
                // office.idf, office_2.idf and office_3.idf in the same folder, the names
                // activateopen looks for when whichprog is not 1.
                for (int i = 0; i < ap.nplants; i++)
                {
                    string curpath = "";
                    if (i == 0)
                    {
                        curpath = currentsavefile;
                    }
                    else
                    {
                        // When the name has a dot, the suffix goes between the part before the
                        // first dot and the part after it. Without a dot, the suffix is followed
                        // by .idf, so office becomes office_2.idf.
                        if (currentsavefile.Contains("."))
                        {
                            string[] pieces = currentsavefile.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                            string firstpart = pieces[0].Trim();
                            string secondpart = pieces[1].Trim();
                            StringBuilder sb = new StringBuilder();
                            sb.Append(firstpart);
                            sb.Append("_");
                            sb.Append((i + 1));
                            sb.Append(".");
                            sb.Append(secondpart);
                            curpath = sb.ToString();
                        }
                        else
                        {
                            StringBuilder sb = new StringBuilder();
                            sb.Append(currentsavefile);
                            sb.Append("_");
                            sb.Append((i + 1));
                            sb.Append(".");
                            sb.Append("idf");
                            curpath = sb.ToString();
                        }
                    }
                    StringBuilder plantPathBuilder = new StringBuilder();
                    plantPathBuilder.Append(readwritepath);
                    plantPathBuilder.Append("/");
                    plantPathBuilder.Append(curpath);
                    // writeinfile receives the full path together with the plant index i that the
                    // file belongs to.
                    writeinfile(plantPathBuilder.ToString(), i);
                }

                if (whichprog == 1)
                {
                    string tempstr = currentsavefile;
                    if (Path.GetExtension(tempstr).Equals(".idf", StringComparison.OrdinalIgnoreCase))
                    {
                        tempstr = Path.ChangeExtension(tempstr, ".idf");
                    }

                    StringBuilder sb = new StringBuilder();
                    sb.Append(readwritepath);
                    sb.Append("/");
                    sb.Append(tempstr);
                    // The companion names come from text replacement on the built path. office.idf
                    // becomes office.bld, then offices.dat for the systems and officep.dat for the
                    // plants, which are the same names activateopen reads back.
                    sb.Replace(".idf", ".bld");

                    bld.writeoutbld(sb.ToString());
                    sb.Replace(".bld", "s.dat");

                    // Zone areas are scaled by 10.764, the square-metre to square-foot factor, so
                    // 100 becomes 1076.4. Only the first nzones entries are filled and the rest
                    // stay 0.
                    double[] floorareas = new double[100];
                    for (int i = 0; i < sbc.sbc.nzones; i++)
                    {
                        floorareas[i] = sbc.sbc.zoneareas[i] * 10.764;
                    }
                    bld.writeSystems2(sb.ToString(), floorareas);

                    sb.Replace("s.dat", "p.dat");
                    bld.writePlants(sb.ToString());
                }
                StringBuilder titleBuilder = new StringBuilder();
                titleBuilder.Append("QUANOTO Detailed Energy and Economics Analysis Program Version 1.0.1:");
                titleBuilder.Append(" ");
                titleBuilder.Append(currentsavefile);
                this.Text = titleBuilder.ToString();
                // The title shows the saved name and the unsaved-changes flag is cleared, so the
                // open handler will not offer to save until madechanges is set again.
                madechanges = false;

            }
        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Save As always goes through the dialog, even when currentsavefile is already set.
            activatesave();
        }
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With unsaved changes, Form99 asks first. When its OKtoggle is set, the work is saved
            // over the current file if there is one, and otherwise through Save As. In every case
            // the open continues afterwards.
            if (madechanges)
            {
                Form99 f = new Form99();
                f.ShowDialog();
                if (f.OKtoggle)
                {
                    if (currentsavefile != null)
                    {
                        saveover();
                    }
                    else
                    {
                        activatesave();
                    }
                }

            }
            // activateopen returns nothing, so outputs are disabled and linked is cleared whether
            // or not a file was actually opened.
            disableoutputs();
            activateopen();
            linked = false;
        }

        //This Subroutine combines the systems connected to each plant into a single system
        // per plant, keeping the number of combined subsystems
        public void testcondensesimplesystems()
        {
            equateclassforzll eq = new equateclassforzll();
            // Merging runs only in simple mode and only with more than two systems; otherwise bld
            // is left as it is.
            if (bld.simplemode)
            {
                if (bld.nsystems > 2)
                {
                    //Going through the systems
                    //First currently stored separately into an array of system objects used for simple systems
                    SystemDatas[] systemconnect = new SystemDatas[50];
                    PlanttoSystemConnections[] plantconnect = new PlanttoSystemConnections[6];
                    // Read from this copy, so a slot that an earlier plant replaced with its
                    // combined system is still read as it was.
                    SystemDatas[] originals = (SystemDatas[])bld.systems.Clone();

                    // For each plant, every system its PtoS flags connect is copied in slot order
                    // into systemconnect[0..counter-1]. systemconnect is reused across plants, and
                    // only its first counter entries matter. Example: plant 0 flagged on slots 0,
                    // 2 and 3 gives counter 3.
                    for (int i = 0; i < bld.nplants; i++)
                    {
                        int counter = 0;
                        SystemDatas megasys = new SystemDatas();
                        plantconnect[i] = new PlanttoSystemConnections();

                        for (int j = 0; j < 50; j++)
                        {
                            if (bld.plants[i].PtoS.SystemConnect[j] == true)
                            {
                                systemconnect[counter] = new SystemDatas();
                                plantconnect[i].SystemConnect[j] = true;
                                systemconnect[counter] = eq.equatesystems(originals[j]);
                                counter++;
                            }
                        }

                        // Air2.Value[0] and [2] and the DX coil Value[0] are zeroed here and then
                        // rebuilt below as running sums: the air values over every connected zone,
                        // the coil value over every merged system. Example: zones at 400 and 600
                        // supply CFM give a combined 1000.
                        if (counter > 1)
                        {
                            // The merged system starts as a copy of the first connected system, so
                            // its remaining settings come from that one. The zone flags and
                            // per-zone data of every connected system are then laid over it, and a
                            // later system overwrites an earlier one where both connect the same
                            // zone.
                            megasys = eq.equatesystems(systemconnect[0]);
                            megasys.dsAirSys.Air2.Value[0] = 0.0;
                            megasys.dsAirSys.Air2.Value[2] = 0.0;
                            megasys.dsCCoil.DX.DirectX.Value[0] = 0.0;
                            for (int j = 0; j < counter; j++)
                            {
                                for (int k = 0; k < 100; k++)
                                {
                                    if (systemconnect[j].StoZ.ZoneConnect[k] == true)
                                    {
                                        megasys.StoZ.ZoneConnect[k] = true;
                                        megasys.dsAirSys.zonenames[k] = systemconnect[j].dsAirSys.zonenames[k];
                                        megasys.dsAirSys.Air2.BoosterFan[k, 0] = systemconnect[j].dsAirSys.Air2.BoosterFan[k, 0];
                                        megasys.dsAirSys.Air2.BoosterFan[k, 1] = systemconnect[j].dsAirSys.Air2.BoosterFan[k, 1];
                                        megasys.dsZoneParms[k] = new DataSysZoneParms();
                                        megasys.dsZoneParms[k].Multiplier = systemconnect[j].dsZoneParms[k].Multiplier;
                                        megasys.dsZoneParms[k].SupplyCFM = systemconnect[j].dsZoneParms[k].SupplyCFM;
                                        megasys.dsZoneParms[k].ExhaustCFM = systemconnect[j].dsZoneParms[k].ExhaustCFM;
                                        megasys.dsZoneParms[k].cfmPerPerson = systemconnect[j].dsZoneParms[k].cfmPerPerson;
                                        megasys.dsZoneParms[k].cfmPerSqFoot = systemconnect[j].dsZoneParms[k].cfmPerSqFoot;

                                        // The air values are added once for each connected zone.
                                        megasys.dsAirSys.Air2.Value[0] = megasys.dsAirSys.Air2.Value[0] + systemconnect[j].dsZoneParms[k].SupplyCFM;
                                        megasys.dsAirSys.Air2.Value[2] = megasys.dsAirSys.Air2.Value[2] + systemconnect[j].dsZoneParms[k].ExhaustCFM;
                                    }
                                }
                                megasys.dsCCoil.DX.DirectX.Value[0] = megasys.dsCCoil.DX.DirectX.Value[0] + systemconnect[j].dsCCoil.DX.DirectX.Value[0];
                            }
                            // The zone count is the number of zones connected to the combined
                            // system.
                            int zonecount = 0;
                            for (int k = 0; k < 100; k++)
                            {
                                if (megasys.StoZ.ZoneConnect[k] == true)
                                {
                                    zonecount++;
                                }
                            }
                            megasys.nZones = zonecount;
                            megasys.dsAirSys.nzones = zonecount;
                            // The merged system takes the part of the first system's name before
                            // its first comma, so AHU-1,Main becomes AHU-1; a name without a comma
                            // is kept whole.
                            string thesystemname = systemconnect[0].SysName.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries)[0];
                            megasys.SetName(thesystemname);


                        }
                        //Now that the systemconnect[j] has been made into a single created system
                        //the various components of megasys are passed in to the full building systems
                        //array where all systems are kept track of
                        if (counter > 1)
                        {
                            // Plant i's combined system goes into slot i. The slots from nplants
                            // upward are cleared below.
                            // nsubsystems holds the merged count so detailmodeactivate can expand
                            // it again.
                            bld.systems[i] = eq.equatesystems(megasys);
                            bld.systems[i].nsubsystems = counter;
                        }
                        else if (counter == 1)
                        {
                            // A plant with a single system gets nsubsystems 0, which marks it as
                            // not expandable. A plant with no systems gets an empty system.
                            bld.systems[i] = eq.equatesystems(systemconnect[0]);
                            bld.systems[i].nsubsystems = 0;
                        }
                        else
                        {
                            bld.systems[i] = megasys;
                            bld.systems[i].nsubsystems = 0;
                        }
                    }
                    // After merging, plant i connects only to system i and counts one system, so
                    // plants and systems map one to one. Example: plant 0 on systems 0, 2 and 3
                    // and plant 1 on system 1 end with plant 0 on slot 0 (nsubsystems 3), plant 1
                    // on slot 1 (nsubsystems 0) and nsystems 2.
                    for (int i = 0; i < bld.nplants; i++)
                    {
                        bld.plants[i].nSystems = 1;
                        for (int j = 0; j < 50; j++)
                        {
                            bld.plants[i].PtoS.SystemConnect[j] = false;
                        }
                        bld.plants[i].PtoS.SystemConnect[i] = true;
                    }
                    bld.nsystems = bld.nplants;
                    // Every system slot past the ones that remain is cleared.
                    for (int j = bld.nplants; j < 50; j++)
                    {
                        bld.systems[j] = null;
                    }
                }
            }
        }
        #endregion

        #region "Open Functions"
        /// <summary>
        /// Shows an Open dialog and, once it is confirmed, clears the existing systems and plants
        /// and loads the chosen IDF into the form's model. With whichprog 1 it reads one IDF and
        /// its companion files; with any other value it reads the main IDF and then any _N files
        /// beside it. Cancelling leaves the model as it was, though readwritepath may by then hold
        /// the default folder.
        /// </summary>
        private void activateopen()
        {
            OpenFileDialog openfile = new OpenFileDialog();
            if (readwritepath != null)
            {
                openfile.InitialDirectory = readwritepath;
            }
            else
            {
                // With no remembered folder, C:\AAONEPlus becomes readwritepath even when it does
                // not exist, and the dialog is pointed there only when it does.
                string stdpath = "C:\\AAONEPlus";
                readwritepath = stdpath;
                if (Directory.Exists(stdpath))
                {
                    openfile.InitialDirectory = stdpath;
                }
            }
            openfile.Filter = "idf files (*.idf)|*.idf|All files (*.*)|*.*";
            openfile.FilterIndex = 1;
            openfile.RestoreDirectory = true;
            if (openfile.ShowDialog() == DialogResult.OK)
            {
                openedfile = true;
                clearsystemsandplants();
                string filepath = openfile.FileName;
                readwritepath = Path.GetDirectoryName(openfile.FileName);
                string opensavefile = Path.GetFileName(openfile.FileName);
                StringBuilder openpath = new StringBuilder();
                openpath.Append(openfile.FileName);

                // openedpath keeps the full path of the opened file, while currentsavefile keeps
                // only its name, which later saves propose.
                openedpath = Path.Combine(readwritepath, opensavefile);
                currentsavefile = opensavefile;

                StringBuilder titleBuilder = new StringBuilder();
                titleBuilder.Append("QUANOTO Detailed Energy and Economics Analysis Program Version 1.0.1:");
                titleBuilder.Append(" ");
                titleBuilder.Append(currentsavefile);

                //Save as part of the title bar of the program
                this.Text = titleBuilder.ToString();
                #region "Read In IDF"

                string[] currentfilesforreadin = new string[10];
                #region Readin first 7.0 or 3.1
                // whichprog 1 reads one IDF plus the companion .bld and .dat files. Any other
                // value takes the multi-file branch below.
                if (whichprog == 1)
                {
                    currentfilesforreadin[0] = filepath;
                    //Reads in all contents for the first 7.0/3.1 idf files
                    using (StreamReader sr = new StreamReader(filepath)) //Checks Version
                    {
                        EPVersion epv = new EPVersion();
                        string line;
                        // The version scan skips blank lines and lines starting with !, then takes
                        // the text before the first comma or semicolon. On a Version keyword in
                        // upper, title or lower case, it hands the same reader to epv.readin,
                        // which continues from that point in the stream.
                        while ((line = sr.ReadLine()) != null)
                        {
                            if (!line.StartsWith("!") && line != "")
                            {
                                string writtenline = line.Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries)[0].Trim();

                                if (writtenline == "VERSION" || writtenline == "Version" || writtenline == "version")
                                {
                                    epv.readin(sr);
                                }
                            }
                        }
                        // Only 7.0 and 3.1 are recognised. Any other identifier leaves
                        // this.version at the value it had before the open.
                        if (epv.versionidentifier == "7.0")
                        {
                            this.version = 7.0;
                        }
                        else if (epv.versionidentifier == "3.1")
                        {
                            this.version = 3.1;
                        }
                    }
                    // Each section gets its own StreamReader, so every reader starts at the top of
                    // the file no matter how far the previous one read.
                    using (StreamReader sr = new StreamReader(filepath))
                    {
                        basictemplatesim bts = new basictemplatesim();
                        bts.readin(sr, this.version);
                    }
                    // A new SimpleBuildingClass replaces the previous one, and its zones must be
                    // read before the loads, because readinloads takes the zone names and count
                    // that readinzones fills in.
                    using (StreamReader sr = new StreamReader(filepath))
                    {
                        sbc.sbc = new SimpleBuildingClass();
                        sbc.sbc.readinzones(sr, this.version);
                        weatherinput.WeatherName = sbc.sbc.inputweather.WeatherName;
                    }
                    // A zonetype of -1 marks the building as read from the IDF itself, and its
                    // path is kept for later use. Its zones are read again as Import reads them,
                    // into the model that the save writes.
                    if (sbc.sbc.zbg.zonetype == -1)
                    {
                        readinidf = true;
                        sbc.sbd.idfpath = openpath.ToString();
                        using (StreamReader sr = new StreamReader(filepath))
                        {
                            sbc.sbc.readinzones2(sr, this.version);
                        }
                    }
                    else
                    {
                        readinidf = false;
                    }
                    using (StreamReader sr = new StreamReader(filepath))
                    {
                        sbc.sbc.readincompliance(sr);
                    }
                    using (StreamReader sr = new StreamReader(filepath))
                    {
                        sbc.sbc.readininfiltration(sr);
                    }
                    using (StreamReader sr = new StreamReader(filepath))
                    {
                        sbc.sbc.readindaylight(sr);
                    }
                    using (StreamReader sr = new StreamReader(filepath))
                    {
                        sbc.sbc.readinloads(sr, sbc.sbc.zonenames, sbc.sbc.nzones, this.version);
                    }
                    using (StreamReader sr = new StreamReader(filepath))
                    {
                        sbc.sbc.readinthermostats(sr);
                    }
                    using (StreamReader sr = new StreamReader(filepath))
                    {
                        st.readintemplatesystems(sr, this.version);
                    }
                    // With a single file there is one plant: plant 0 is read from this file and
                    // connected to every template system of all seven types.
                    ap.nplants = 1;
                    using (StreamReader sr = new StreamReader(filepath))
                    {
                        ap.readinap(sr, 0);
                    }
                    for (int i = 0; i < 7; i++)
                    {
                        for (int j = 0; j < st.nsystems[i]; j++)
                        {
                            ap.plants[0].ptos.SystemConnect[i, j] = true;
                        }
                    }

                    // systemnamequeue lists the system names flattened in type order. Example: two
                    // type-0 systems and one type-2 system fill entries 0, 1 and 2 in that order.
                    int counterforsym = 0;
                    for (int i = 0; i < 7; i++)
                    {
                        for (int j = 0; j < st.nsystems[i]; j++)
                        {
                            systemnamequeue[counterforsym] = st.systemnames[i, j];
                            counterforsym++;
                        }
                    }
                    //Loads utility rate and demand data
                    bld = new BuildingData();
                    string zonedatapath = Path.Combine(enpcpath, "RATEINFO1.DAT");
                    string demandpath = Path.Combine(enpcpath, "DEMAND1.DAT");
                    bld.ReadinUtility(zonedatapath);
                    bld.ReadinDemand(demandpath);

                    // The companion names are derived the same way activatesave writes them:
                    // office.idf gives office.bld, offices.dat and officep.dat. The two .dat files
                    // are read for slot 0, and enpcpath is also passed to those calls.
                    StringBuilder bldfilename = new StringBuilder();
                    bldfilename.Append(filepath);
                    bldfilename.Replace(".idf", ".bld");
                    bld.readinbld(bldfilename.ToString());
                    bldfilename.Replace(".bld", "s.dat");
                    bld.readindefaults_system1(bldfilename.ToString(), 0, enpcpath);
                    bldfilename.Replace("s.dat", "p.dat");
                    bld.readindefaults_plant(bldfilename.ToString(), 0, enpcpath);

                    bld.condensesimplesystems();

                    // On each open the report date is set to today, switches 1, 2, 4, 5, 11, 12,
                    // 15, 16 and 17 are turned on, and the other ten are turned off, overriding
                    // anything readinbld set.
                    bld.userinfo.date = DateTime.Today.ToShortDateString();
                    bld.reportswitch[0] = false;
                    bld.reportswitch[1] = true;
                    bld.reportswitch[2] = true;
                    bld.reportswitch[3] = false;
                    bld.reportswitch[4] = true;
                    bld.reportswitch[5] = true;
                    bld.reportswitch[6] = false;
                    bld.reportswitch[7] = false;
                    bld.reportswitch[8] = false;
                    bld.reportswitch[9] = false;
                    bld.reportswitch[10] = false;
                    bld.reportswitch[11] = true;
                    bld.reportswitch[12] = true;
                    bld.reportswitch[13] = false;
                    bld.reportswitch[14] = false;
                    bld.reportswitch[15] = true;
                    bld.reportswitch[16] = true;
                    bld.reportswitch[17] = true;
                    bld.reportswitch[18] = false;
                    // Zone names come from sbc. System and plant names are copied into the name
                    // arrays and each is passed back through SetName.
                    bld.nzones = sbc.sbc.nzones;
                    for (int i = 0; i < sbc.sbc.nzones; i++)
                    {
                        bld.znames[i] = sbc.sbc.zonenames[i];
                    }
                    for (int i = 0; i < bld.nsystems; i++)
                    {
                        bld.snames[i] = bld.systems[i].SysName;
                        bld.systems[i].SetName(bld.systems[i].SysName);
                    }
                    for (int i = 0; i < bld.nplants; i++)
                    {
                        bld.pnames[i] = bld.plants[i].PlantName;
                        bld.plants[i].SetName(bld.plants[i].PlantName);
                    }
                    // The weather input goes through deletewarningform's SetData and GetData and
                    // is stored back before it sets the coil weather limits below.
                    deletewarningform dwf = new deletewarningform();
                    dwf.SetData(this.weatherinput);
                    this.weatherinput = dwf.GetData();

                    // For each zone a system connects, the rates are recomputed from the stored
                    // flows: cfmPerSqFoot is SupplyCFM divided by the zone's Value[0], and
                    // cfmPerPerson is ExhaustCFM divided by PeopleSum. Example: 1000 over 2000
                    // gives 0.5.
                    for (int i = 0; i < bld.nsystems; i++)
                    {
                        for (int j = 0; j < 100; j++)
                        {
                            if (bld.systems[i].StoZ.ZoneConnect[j] == true)
                            {
                                bld.systems[i].dsZoneParms[j].cfmPerSqFoot = bld.systems[i].dsZoneParms[j].SupplyCFM / bld.zones[j].Value[0];
                                bld.systems[i].dsZoneParms[j].cfmPerPerson = bld.systems[i].dsZoneParms[j].ExhaustCFM / bld.zones[j].PeopleSum;
                            }
                        }
                        // Weather limits are converted from Celsius to Fahrenheit as C × 1.8 + 32,
                        // so a maxdb of 35 gives 95.
                        bld.systems[i].dsCCoil.DX.Weather.OutsideDryBulbMax = weatherinput.maxdb * 1.8 + 32;
                        bld.systems[i].dsCCoil.DX.Weather.OutsideDryBulbMin = weatherinput.mindb * 1.8 + 32;
                        bld.systems[i].dsCCoil.DX.Weather.OutsideWetBulbMax = weatherinput.maxmcwb * 1.8 + 32;
                        bld.systems[i].dsCCoil.DX.SSTData.coiltype = bld.systems[i].dsCCoil.coilType;
                        bld.systems[i].dsCCoil.DX.SSTData.floorcoiltemp = bld.systems[i].dsCCoil.Ramp.FloorCoilTemp;
                        bld.systems[i].dsCCoil.DX.SSTData.supplyfanefficiency = bld.systems[i].dsFan.fanSpec.Value[2];
                        bld.systems[i].dsCCoil.DX.SSTData.supplyfantotalpressure = bld.systems[i].dsFan.fanSpec.Value[0];
                        bld.systems[i].dsCCoil.DX.SSTData.systemindex = bld.systems[i].dsAirSys.systemIndex;
                        // The DX adjustment constants are set to the same fixed values for every
                        // system on each open, replacing whatever was read.
                        bld.systems[i].dsCCoil.DX.DirectX.DXAdj1 = 0.2984;
                        bld.systems[i].dsCCoil.DX.DirectX.DXAdj2 = 0.1334;
                        bld.systems[i].dsCCoil.DX.DirectX.DXAdj3 = 34.603;
                        bld.systems[i].dsCCoil.DX.DirectX.OldDXFLPR = 0.287331;
                        // A systemIndex of 4 or lower sets IsConstantVolume; any higher index
                        // clears it.
                        if (bld.systems[i].dsAirSys.systemIndex <= 4)
                        {
                            bld.systems[i].dsFan.IsConstantVolume = true;
                        }
                        else
                        {
                            bld.systems[i].dsFan.IsConstantVolume = false;
                        }

                    }


                    // Output menu items are enabled when their files exist beside the IDF. For
                    // office.idf the names are officeM.PLT, officeU.PLT and officeSUM.doc, and
                    // officeS.doc and officeP.doc are checked only when officeSUM.doc exists.
                    // These items are only enabled here, never disabled.
                    StringBuilder toenablecheck = new StringBuilder();
                    toenablecheck.Append(readwritepath);
                    toenablecheck.Append("\\");
                    toenablecheck.Append(currentsavefile);

                    // The .idf name is first turned into the .bld name, from which the output
                    // names are derived.
                    toenablecheck.Replace(".idf", ".bld");
                    toenablecheck.Replace(".bld", "M.PLT");
                    if (File.Exists(toenablecheck.ToString()))
                    {
                        monthlyDataToolStripMenuItem.Enabled = true;
                    }
                    toenablecheck.Replace("M.PLT", "U.PLT");
                    if (File.Exists(toenablecheck.ToString()))
                    {
                        percentUtilizationToolStripMenuItem.Enabled = true;
                    }
                    toenablecheck.Replace("U.PLT", "SUM.doc");
                    if (File.Exists(toenablecheck.ToString()))
                    {
                        toolStripMenuItem3.Enabled = true;
                        toenablecheck.Replace("SUM.doc", "S.doc");

                        if (File.Exists(toenablecheck.ToString()))
                        {
                            toolStripMenuItem4.Enabled = true;
                        }
                        toenablecheck.Replace("S.doc", "P.doc");
                        if (File.Exists(toenablecheck.ToString()))
                        {
                            toolStripMenuItem5.Enabled = true;
                        }

                    }

                    // A building saved in detailed mode has its condensed systems expanded, the
                    // Simple menu item disabled and a modal warning shown. Otherwise the Simple
                    // menu item is enabled and simple mode is set.
                    if (bld.simplemode == false)
                    {
                        detailmodeactivate();
                        bld.simplemode = false;
                        if (bld.simplemode == false)
                        {
                            simpleToolStripMenuItem.Enabled = false;
                        }

                        string mywarning = "This building was saved in Detailed Mode!\r\nSwitching to Detailed Mode!";

                        RenameWarning rw = new RenameWarning();
                        rw.SetData(mywarning);
                        rw.Activate();
                        rw.Focus();
                        rw.ShowDialog();
                    }
                    else
                    {
                        bld.simplemode = true;
                        if (bld.simplemode == true)
                        {
                            simpleToolStripMenuItem.Enabled = true;
                        }
                        simplemodeactivate();
                    }

                }
                #endregion
                else
                {
                    // Up to ten files are read: slot 0 is the chosen IDF, and slots 1 to 9 are the
                    // name_2 to name_10 files that activatesave writes for extra plants. A missing
                    // file is skipped and the later slots are still tried.
                    for (int fileslot = 0; fileslot < 10; fileslot++)
                    {
                        if (fileslot == 0)
                        {
                            currentfilesforreadin[0] = filepath;
                            using (StreamReader sr = new StreamReader(filepath))
                            {
                                basictemplatesim bts = new basictemplatesim();
                                // This branch passes no version to bts.readin, and the other
                                // readers get whatever value this.version already holds.
                                bts.readin(sr);
                            }
                            using (StreamReader sr = new StreamReader(filepath))
                            {
                                sbc.sbc = new SimpleBuildingClass();
                                sbc.sbc.readinzones(sr, this.version);
                            }
                            using (StreamReader sr = new StreamReader(filepath))
                            {
                                sbc.sbc.readininfiltration(sr);
                            }
                            using (StreamReader sr = new StreamReader(filepath))
                            {
                                sbc.sbc.readinloads(sr, sbc.sbc.zonenames, sbc.sbc.nzones, this.version);
                            }
                            using (StreamReader sr = new StreamReader(filepath))
                            {
                                st.readintemplatesystems(sr, this.version);
                            }
                            ap.nplants = 1;
                            using (StreamReader sr = new StreamReader(filepath))
                            {
                                ap.readinap(sr, 0);
                            }
                            for (int i = 0; i < 7; i++)
                            {
                                for (int j = 0; j < st.nsystems[i]; j++)
                                {
                                    ap.plants[0].ptos.SystemConnect[i, j] = true;
                                }
                            }
                        }
                        else
                        {
                            string currentpathforread = "";
                            // The extra file's name is built from currentsavefile's parts around
                            // its first dot, so office.idf in slot 1 gives office_2.idf in
                            // readwritepath.
                            if (filepath.Contains("."))
                            {
                                string[] pieces = currentsavefile.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                                string firstpart = pieces[0].Trim();
                                string secondpart = pieces[1].Trim();
                                StringBuilder sb = new StringBuilder();
                                sb.Append(readwritepath);
                                sb.Append("\\");
                                sb.Append(firstpart);
                                sb.Append("_");
                                sb.Append((fileslot + 1));
                                sb.Append(".");
                                sb.Append(secondpart);
                                currentpathforread = sb.ToString();
                            }
                            else
                            {
                                StringBuilder sb = new StringBuilder();
                                sb.Append(readwritepath);
                                sb.Append("\\");
                                sb.Append(currentsavefile);
                                sb.Append("_");
                                sb.Append((fileslot + 1));
                                sb.Append(".");
                                sb.Append("idf");
                                currentpathforread = sb.ToString();
                            }
                            if (File.Exists(currentpathforread))
                            {
                                currentfilesforreadin[fileslot] = currentpathforread;
                                // Each extra file's templates are read into a separate
                                // SimpleTemplateSystem and then appended after st's existing
                                // systems of the same type.
                                SimpleTemplateSystem stin = new SimpleTemplateSystem();
                                using (StreamReader sr = new StreamReader(currentfilesforreadin[fileslot]))
                                {
                                    stin.readintemplatesystems(sr, this.version);
                                }
                                for (int i = 0; i < 7; i++)
                                {
                                    // New systems go after the old count of their type. Example:
                                    // with 2 type-0 systems already in st and 1 in the file, the
                                    // file's system 0 lands at index 2. st.nsystems is raised only
                                    // at the end of this block, because every loop here uses the
                                    // old count as its offset.
                                    for (int j = st.nsystems[i]; j < st.nsystems[i] + stin.nsystems[i]; j++)
                                    {
                                        st.systemnames[i, j] = stin.systemnames[i, j - st.nsystems[i]];
                                        st.zoneconnections[i, j] = new SystemtoZoneConnections1();
                                        for (int k = 0; k < 100; k++)
                                        {
                                            // Every zone flag is copied into the one new
                                            // connection object.
                                            st.zoneconnections[i, j].ZoneConnect[k] = stin.zoneconnections[i, j - st.nsystems[i]].ZoneConnect[k];
                                        }
                                    }
                                }
                                int counts = 0;
                                for (int i = 0; i < 7; i++)
                                {
                                    for (int j = 0; j < st.nsystems[i]; j++)
                                    {
                                        // systemtype gets a 0 for each old and each new system, so
                                        // its first counts entries cover all systems across the
                                        // seven types.
                                        st.systemtype[counts] = 0;
                                        counts++;
                                    }
                                    for (int j = 0; j < stin.nsystems[i]; j++)
                                    {
                                        st.systemtype[counts] = 0;
                                        counts++;
                                    }
                                }
                                // Each of the seven template types is copied by its own
                                // Equatetemplateclass method into the slots after the existing
                                // ones.
                                Equatetemplateclass eq = new Equatetemplateclass();
                                for (int i = st.nsystems[0]; i < st.nsystems[0] + stin.nsystems[0]; i++)
                                {
                                    st.ts.system1[i] = new TemplateDXpackaged();
                                    st.ts.system1[i] = eq.equatetemplatedxpackaged(stin.ts.system1[i - st.nsystems[0]]);
                                }
                                for (int i = st.nsystems[1]; i < st.nsystems[1] + stin.nsystems[1]; i++)
                                {
                                    st.ts.system2[i] = new TemplateDXheatpump();
                                    st.ts.system2[i] = eq.equatetemplateheatpump(stin.ts.system2[i - st.nsystems[1]]);
                                }
                                for (int i = st.nsystems[2]; i < st.nsystems[2] + stin.nsystems[2]; i++)
                                {
                                    st.ts.system3[i] = new TemplateFanCoilSystem();
                                    st.ts.system3[i] = eq.equatefancoilsystem(stin.ts.system3[i - st.nsystems[2]]);
                                }
                                for (int i = st.nsystems[3]; i < st.nsystems[3] + stin.nsystems[3]; i++)
                                {
                                    st.ts.system4[i] = new TemplateDXVAV();
                                    st.ts.system4[i] = eq.equatetemplatedxvav(stin.ts.system4[i - st.nsystems[3]]);
                                }
                                for (int i = st.nsystems[4]; i < st.nsystems[4] + stin.nsystems[4]; i++)
                                {
                                    st.ts.system5[i] = new TemplateDXFanpoweredVAV();
                                    st.ts.system5[i] = eq.equatetemplatedxvavfanpowered(stin.ts.system5[i - st.nsystems[4]]);
                                }
                                for (int i = st.nsystems[5]; i < st.nsystems[5] + stin.nsystems[5]; i++)
                                {
                                    st.ts.system6[i] = new TemplateWatercooledVAV();
                                    st.ts.system6[i] = eq.equatewatercooledvav(stin.ts.system6[i - st.nsystems[5]]);
                                }
                                for (int i = st.nsystems[6]; i < st.nsystems[6] + stin.nsystems[6]; i++)
                                {
                                    st.ts.system7[i] = new TemplateWatercooledFanpoweredVAV();
                                    st.ts.system7[i] = eq.equatewatercooledvavfanpowered(stin.ts.system7[i - st.nsystems[6]]);
                                }
                                // Plant fileslot is connected only to the systems this file appended.
                                ap.nplants = fileslot + 1;
                                // The plant data for this slot is read from the same extra file
                                // into plant index fileslot.
                                using (StreamReader sr = new StreamReader(currentfilesforreadin[fileslot]))
                                {
                                    ap.readinap(sr, fileslot);
                                }
                                for (int i = 0; i < 7; i++)
                                {
                                    for (int j = st.nsystems[i]; j < st.nsystems[i] + stin.nsystems[i]; j++)
                                    {
                                        ap.plants[fileslot].ptos.SystemConnect[i, j] = true;
                                    }
                                }
                                for (int i = 0; i < 7; i++)
                                {
                                    st.nsystems[i] = st.nsystems[i] + stin.nsystems[i];
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
        #endregion

        #region "Mode Functions"
        //Switch to the simple mode of the program, use templates rather than individual systems and plants
        private void simplemodeactivate()
        {
            // Simple mode only sets the flag and the menu checks; it does not rebuild or merge any
            // systems.
            simplemode = true;
            simpleToolStripMenuItem.Checked = true;
            detailedToolStripMenuItem.Checked = false;
        }

        //Switch to the detailed mode of the program, use individual systems and plants rather than templates
        //condensed systems are expanded back into their subsystems
        private void detailmodeactivate()
        {
            // Detailed mode cannot be left through the Simple menu item, which is disabled here.
            simplemode = false;
            detailedToolStripMenuItem.Checked = true;
            simpleToolStripMenuItem.Checked = false;
            simpleToolStripMenuItem.Enabled = false;

            // The subsystem counts of the first two systems are read before any expansion, because
            // the second system's index depends on the first one's count. Example: after system 0
            // with 3 subsystems is expanded, system 1 is expanded at index 3; otherwise it is
            // expanded at index 1.
            int system1subsystems = 0;
            int system2subsystems = 0;
            if (bld.systems[0].nsubsystems > 0)
            {
                system1subsystems = bld.systems[0].nsubsystems;
            }
            if (bld.systems[1] != null)
            {
                if (bld.systems[1].nsubsystems > 0)
                {
                    system2subsystems = bld.systems[1].nsubsystems;
                }
            }
            if (bld.systems[0].nsubsystems > 0)
            {
                bld.expandsystem(0, true);
            }
            if (system2subsystems > 0)
            {
                if (system1subsystems > 0)
                {
                    bld.expandsystem(system1subsystems, true);
                }
                else
                {
                    bld.expandsystem(1, true);
                }

            }
            // All counts are then zeroed, so these systems count as not expandable and a later
            // call expands nothing.
            for (int i = 0; i < bld.nsystems; i++)
            {
                bld.systems[i].nsubsystems = 0;
            }
        }
        #endregion

        #region "Tool Strip Menu Events"
        //SI units toolstrip menu
        private void SItoolstripitem_Click(object sender, EventArgs e)
        {
            // siunits runs first and leaves si false with English checked. The lines after it
            // override that, ending with SI checked, English unchecked, si true and
            // unitconversions 0.
            siunits();
            SItoolstripitem.Enabled = true;
            SItoolstripitem.Checked = true;
            Englishtoolstipitem.Checked = false;
            si = true;
            tablestyle.unitconversions = 0;
        }

        //SI units function
        private void siunits()
        {
            // Called on its own, this leaves English checked and si false, while unitconversions
            // is set to 0, the same value the SI handler uses.
            SItoolstripitem.Enabled = true;
            SItoolstripitem.Checked = false;
            Englishtoolstipitem.Checked = true;
            si = false;
            tablestyle.unitconversions = 0;
        }

        //English units toolstrip menu
        private void Englishtoolstipitem_Click(object sender, EventArgs e)
        {
            englishunits();
        }

        //English units function
        private void englishunits()
        {
            // English units set unitconversions to 4 and si to false, and check only the English
            // item.
            SItoolstripitem.Checked = false;
            Englishtoolstipitem.Checked = true;
            si = false;
            tablestyle.unitconversions = 4;

        }
        #endregion

        //Setup default country function, currently USA default
        private void setupdefaultcountry()
        {
            // The default country and monetary unit are fixed strings set by this call.
            defaultcountry.country = "UNITED STATES (US Dollar)";
            defaultcountry.monetaryunit = "USD";
        }

        private void monetaryUnitsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Form53 is given the current defaultcountry, and its result replaces defaultcountry
            // only when OKtoggle is set, so cancelling keeps the old value.
            Form53 f = new Form53();
            f.SetData(this.defaultcountry);
            f.ShowDialog();
            if (f.OKtoggle)
            {
                this.defaultcountry = f.GetData();
            }
        }
    }
}
