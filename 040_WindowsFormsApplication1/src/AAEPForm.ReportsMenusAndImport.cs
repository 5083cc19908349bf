/*
 * Handles the report, help and import menus of the main form. After a calculation, the two
 * report-setup methods build report file names from the saved model's path and turn on the menu
 * item for each one that exists. The click handlers open those reports and the help manuals, edit
 * the user information, and copy the first system/plant alternative into the second. The import
 * handler loads zones, loads, infiltration, daylighting and thermostats from a chosen input file,
 * then fills in defaults. The two compare helpers write out each material, construction or
 * schedule whose name, ignoring case, is absent from a second set.
 */
using System.IO;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using EnergyPlusLibrary;
using System.Diagnostics;
using CommandLib;

namespace WindowsFormsApplication1
{
    public partial class AAEPForm : Form
    {
        /// <summary>
        /// Turns on the report menu items for the plain-text output set. Each item is enabled only
        /// when its file exists next to the saved model. Nothing is disabled here, so items left on
        /// from an earlier call stay on, and toolStripMenuItem6 is not touched.
        /// </summary>
        private void setupreportsnoword()
        {
            // Without a finished calculation there are no report files to look for, so no items
            // change.
            if (IsCalculated)
            {
                StringBuilder sb = new StringBuilder();
                // The folder and the save-file name are joined with a forward slash; File.Exists
                // accepts it as a separator on Windows.
                sb.Append(readwritepath);
                sb.Append("/");
                sb.Append(currentsavefile);
                // The path is built once and then re-suffixed in place. Each Replace must match
                // the suffix written by the step before, so the order of these steps matters. For
                // example, "Office.idf" becomes "OfficeM.PLT", then "OfficeU.PLT", "Office.txt",
                // "OfficeS.txt" and "OfficeP.txt".
                sb.Replace(".idf", "M.PLT");

                // Each check runs against the path as it stands after the Replace just before it.
                if (File.Exists(sb.ToString()))
                {
                    monthlyDataToolStripMenuItem.Enabled = true;
                }
                sb.Replace("M.PLT", "U.PLT");

                if (File.Exists(sb.ToString()))
                {
                    percentUtilizationToolStripMenuItem.Enabled = true;
                }
                // The summary text report takes the bare ".txt" suffix with no letter before it.
                sb.Replace("U.PLT", ".txt");

                if (File.Exists(sb.ToString()))
                {
                    toolStripMenuItem3.Enabled = true;
                }
                // This matches the bare ".txt" just written, so it has to come before the "P"
                // step.
                sb.Replace(".txt", "S.txt");

                if (File.Exists(sb.ToString()))
                {
                    toolStripMenuItem4.Enabled = true;
                }
                // Last step of the chain: "OfficeS.txt" becomes "OfficeP.txt", the file the
                // toolStripMenuItem5 handler opens when .doc output is off.
                sb.Replace("S.txt", "P.txt");

                if (File.Exists(sb.ToString()))
                {
                    toolStripMenuItem5.Enabled = true;
                }
            }

        }

        /// <summary>
        /// Does the same as setupreportsnoword, but for the .doc output set. The two .PLT plot
        /// files are checked the same way, while the three report items look for .doc names. For
        /// example, "Office.idf" leads to "OfficeM.PLT", "OfficeU.PLT", "OfficeSUM.doc",
        /// "OfficeS.doc" and "OfficeP.doc".
        /// </summary>
        private void setupreportsword()
        {
            if (IsCalculated)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(readwritepath);
                sb.Append("/");
                sb.Append(currentsavefile);
                sb.Replace(".idf", "M.PLT");

                if (File.Exists(sb.ToString()))
                {
                    monthlyDataToolStripMenuItem.Enabled = true;
                }
                sb.Replace("M.PLT", "U.PLT");

                if (File.Exists(sb.ToString()))
                {
                    percentUtilizationToolStripMenuItem.Enabled = true;
                }
                // The summary report takes the "SUM.doc" suffix here, where the text set uses a
                // bare ".txt".
                sb.Replace("U.PLT", "SUM.doc");

                if (File.Exists(sb.ToString()))
                {
                    toolStripMenuItem3.Enabled = true;
                }
                // "SUM.doc" is matched whole, so "OfficeSUM.doc" becomes "OfficeS.doc" rather than
                // having only part of the suffix changed.
                sb.Replace("SUM.doc", "S.doc");

                if (File.Exists(sb.ToString()))
                {
                    toolStripMenuItem4.Enabled = true;
                }
                // Must follow the "S.doc" step, since it matches the suffix that step wrote.
                sb.Replace("S.doc", "P.doc");

                if (File.Exists(sb.ToString()))
                {
                    toolStripMenuItem5.Enabled = true;
                }
            }

        }

        /// <summary>
        /// Turns on all six output menu items without checking that any report file exists. This
        /// includes toolStripMenuItem6, which neither report-setup method touches.
        /// </summary>
        private void enableoutput()
        {
            monthlyDataToolStripMenuItem.Enabled = true;
            percentUtilizationToolStripMenuItem.Enabled = true;
            toolStripMenuItem3.Enabled = true;
            toolStripMenuItem6.Enabled = true;
            toolStripMenuItem4.Enabled = true;
            toolStripMenuItem5.Enabled = true;
        }

        /// <summary>
        /// Turns off the same six items that enableoutput turns on, so each output menu is greyed
        /// out until it is enabled again.
        /// </summary>
        private void disableoutput()
        {
            monthlyDataToolStripMenuItem.Enabled = false;
            percentUtilizationToolStripMenuItem.Enabled = false;
            toolStripMenuItem3.Enabled = false;
            toolStripMenuItem6.Enabled = false;
            toolStripMenuItem4.Enabled = false;
            toolStripMenuItem5.Enabled = false;
        }

        private void button1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the "P" report with the program the shell associates with its extension. The .doc
        /// file is used when it exists and wordout is set; otherwise the text file is opened if it
        /// exists, and when neither exists nothing happens. Here the path is joined with a
        /// backslash, and the text name uses an upper-case "P.TXT".
        /// </summary>
        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(readwritepath);
            sb.Append("\\");
            sb.Append(currentsavefile);
            // For example, "Office.idf" becomes "OfficeP.doc" and then "OfficeP.TXT"; both names
            // are captured before either is checked.
            sb.Replace(".idf", "P.doc");

            string worddoc = sb.ToString();

            sb.Replace("P.doc", "P.TXT");

            string textdoc = sb.ToString();

            // With wordout false, an existing .doc is ignored and only the text file is tried.
            if ((File.Exists(worddoc) == true) && (wordout == true))
            {
                Process.Start(worddoc);
            }
            else
            {
                if (File.Exists(textdoc) == true)
                {
                    Process.Start(textdoc);
                }
            }

        }

        /// <summary>
        /// Edits the building's user information in a modal dialog. The current values are passed
        /// in first, and the result is read back only when the dialog reports OK, so Cancel leaves
        /// bld.userinfo unchanged.
        /// </summary>
        private void userInformationToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            UserInformationForm uifdialogbox = new UserInformationForm();
            uifdialogbox.SetData(bld.userinfo);
            uifdialogbox.Activate();
            uifdialogbox.Focus();

            // ShowDialog blocks until the dialog closes, so OKtoggle is read only after the user
            // is done.
            uifdialogbox.ShowDialog();

            if (uifdialogbox.OKtoggle == true)
            {
                bld.userinfo = uifdialogbox.GetData();
            }

        }

        /// <summary>
        /// Overwrites alternative slot 1 with a copy of slot 0, for both the system and the plant,
        /// built by equatesystems and equateplants. After each copy, the slot-1 object gets the
        /// name held in snames[1] or pnames[1], so it keeps the second alternative's label. The
        /// message appears after both copies with no further check; an exception from either call
        /// stops the handler before it.
        /// </summary>
        private void copyAlternative1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bld.systems[1] = null;
            bld.systems[1] = new ZoneLoadsLib.SystemDatas();
            ZoneLoadsLib.equateclassforzll ecz = new ZoneLoadsLib.equateclassforzll();

            // The result of equatesystems replaces the SystemDatas made just above, so slot 1 ends
            // up holding the object that equatesystems returns.
            bld.systems[1] = ecz.equatesystems(bld.systems[0]);
            bld.systems[1].SetName(bld.snames[1]);

            bld.plants[1] = null;
            bld.plants[1] = new ZoneLoadsLib.PlantDatas();

            bld.plants[1] = ecz.equateplants(bld.plants[0]);
            bld.plants[1].SetName(bld.pnames[1]);

            MessageBox.Show("Copy Successful");

        }

        /// <summary>
        /// Opens the addendum PDF through the shell's PDF handler. A Documentation folder beside
        /// the running assembly is tried first, then a fixed install folder. If the file is in
        /// neither place, nothing happens and no message is shown.
        /// </summary>
        private void detailedProgramAddendumToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // CodeBase is a file URI string, not a plain path, so it goes through Uri.LocalPath
            // before GetDirectoryName can take its folder.
            string currentAssemblyDirectoryName = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);

            string pdfpath = Path.Combine(currentAssemblyDirectoryName, "Documentation\\ADEEAP Manual Addendum.pdf");

            if (File.Exists(pdfpath) == true)
            {
                Process.Start(pdfpath);
            }
            else
            {
                // Fallback used only when the copy beside the assembly is missing; it is checked
                // for existence just like the first path.
                pdfpath = @"C:\Program Files (x86)\AAONECat32\AEEAP\ADEEAP SOURCE\Documentation\ADEEAP Manual Addendum.pdf";

                if (File.Exists(pdfpath) == true)
                {
                    Process.Start(pdfpath);
                }

            }

        }

        /// <summary>
        /// Uses the same two-place lookup as the addendum handler, but for the main program manual
        /// PDF: beside the assembly first, then the fixed install folder, and it does nothing if
        /// both are missing.
        /// </summary>
        private void aEEAPManualSystemPlantEconomicsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string currentAssemblyDirectoryName = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);

            string pdfpath = Path.Combine(currentAssemblyDirectoryName, "Documentation\\QUANOTO Energy and Economics Analysis Program Manual.pdf");

            if (File.Exists(pdfpath) == true)
            {
                Process.Start(pdfpath);
            }
            else
            {
                pdfpath = @"C:\Program Files (x86)\AAONECat32\AEEAP\ADEEAP SOURCE\Documentation\QUANOTO Energy and Economics Analysis Program Manual.pdf";

                if (File.Exists(pdfpath) == true)
                {
                    Process.Start(pdfpath);
                }
            }

        }

        /// <summary>
        /// Hands a web address to the shell, which opens it in the default browser. Unlike the PDF
        /// handlers, nothing is checked first, so a failure from Process.Start is not caught here.
        /// </summary>
        private void energyPlusIManlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string pdfpath = @"https://energyplus.net/sites/default/files/pdfs/pdfs_v8.3.0/InputOutputReference.pdf";
            Process.Start(pdfpath);
        }

        /// <summary>
        /// Writes to sw every entry of rimc whose name, compared in upper case, does not appear
        /// among the same kind of entry in temprimc. This covers ten kinds: constructions, air-gap,
        /// basic and no-mass materials, and window blinds, constructions, gases, glass, screens and
        /// shades. Each kind is compared only with its own kind, and each written entry is followed
        /// by a blank line. The result is what rimc adds to temprimc.
        /// </summary>
        private void testmaterials(StreamWriter sw, ReadInMaterialsclass rimc, ReadInMaterialsclass temprimc)
        {
            // Upper-casing both sides makes "Brick" and "BRICK" count as the same, so that
            // construction is not written. Each comparison checks every temprimc entry against
            // every rimc entry.
            for (int i = 0; i < rimc.nconstructions; ++i)
            {
                string matname="";

                matname = rimc.Constructions[i].name.ToUpper();

                // The inner loop keeps scanning after a match; found only ever turns true, so
                // extra matches do not change the result.
                bool found = false;
                for (int j = 0; j < temprimc.nconstructions; ++j)
                {
                    string tmat="";
                    tmat = temprimc.Constructions[j].name.ToUpper();

                    if (matname == tmat)
                    {
                        found = true;
                    }
                }

                // Duplicate names inside rimc are each written when they are absent from temprimc,
                // because rimc is never checked against itself.
                if (found == false)
                {
                    rimc.Constructions[i].writeout(sw);
                    sw.WriteLine();
                }
                
            }

            // Air-gap materials are compared by materialname, while constructions use name; the
            // window kinds further down use name as well.
            for (int i = 0; i < rimc.nbasicairgapmaterials; ++i)
            {
                string matname = "";

                matname = rimc.basicairgapmaterials[i].materialname.ToUpper();

                bool found = false;
                for (int j = 0; j < temprimc.nbasicairgapmaterials; ++j)
                {
                    string tmat = "";
                    tmat = temprimc.basicairgapmaterials[j].materialname.ToUpper();

                    if (matname == tmat)
                    {
                        found = true;
                    }
                }

                if (found == false)
                {
                    rimc.basicairgapmaterials[i].writeout(sw);
                    sw.WriteLine();
                }

            }

            // With a count of zero in rimc nothing of this kind is written; with a count of zero
            // in temprimc every rimc entry of this kind is written.
            for (int i = 0; i < rimc.nbasicmaterials; ++i)
            {
                string matname = "";

                matname = rimc.BasicMaterials[i].materialname.ToUpper();

                bool found = false;
                for (int j = 0; j < temprimc.nbasicmaterials; ++j)
                {
                    string tmat = "";
                    tmat = temprimc.BasicMaterials[j].materialname.ToUpper();

                    if (matname == tmat)
                    {
                        found = true;
                    }
                }

                if (found == false)
                {
                    rimc.BasicMaterials[i].writeout(sw);
                    sw.WriteLine();
                }
            }

            for (int i = 0; i < rimc.nbasicnomassmaterials; ++i)
            {
                string matname = "";

                matname = rimc.BasicNoMassMaterials[i].materialname.ToUpper();

                bool found = false;
                for (int j = 0; j < temprimc.nbasicnomassmaterials; ++j)
                {
                    string tmat = "";
                    tmat = temprimc.BasicNoMassMaterials[j].materialname.ToUpper();

                    if (matname == tmat)
                    {
                        found = true;
                    }
                }

                if (found == false)
                {
                    rimc.BasicNoMassMaterials[i].writeout(sw);
                    sw.WriteLine();
                }

            }

            // From here on, the window kinds follow the same pattern, comparing by name in upper
            // case.
            for (int i = 0; i < rimc.nwindowblinds; ++i)
            {
                string Name = "";

                Name = rimc.windowblinds[i].name.ToUpper();

                bool found = false;
                for (int j = 0; j < temprimc.nwindowblinds; ++j)
                {
                    string tmat = "";
                    tmat = temprimc.windowblinds[j].name.ToUpper();

                    if (Name == tmat)
                    {
                        found = true;
                    }
                }

                if (found == false)
                {
                    rimc.windowblinds[i].writeout(sw);
                    sw.WriteLine();
                }

            }

            for (int i = 0; i < rimc.nwindowconstructions; ++i)
            {
                string Name = "";

                Name = rimc.windowconstructions[i].name.ToUpper();

                bool found = false;
                for (int j = 0; j < temprimc.nwindowconstructions; ++j)
                {
                    string tmat = "";
                    tmat = temprimc.windowconstructions[j].name.ToUpper();

                    if (Name == tmat)
                    {
                        found = true;
                    }
                }

                if (found == false)
                {
                    rimc.windowconstructions[i].writeout(sw);
                    sw.WriteLine();
                }

            }

            for (int i = 0; i < rimc.nwindowgasmaterials; ++i)
            {
                string Name = "";

                Name = rimc.windowgas[i].name.ToUpper();

                bool found = false;
                for (int j = 0; j < temprimc.nwindowgasmaterials; ++j)
                {
                    string tmat = "";
                    tmat = temprimc.windowgas[j].name.ToUpper();

                    if (Name == tmat)
                    {
                        found = true;
                    }
                }

                if (found == false)
                {
                    rimc.windowgas[i].writeout(sw);
                    sw.WriteLine();
                }

            }

            for (int i = 0; i < rimc.nwindowglassmaterials; ++i)
            {
                string Name = "";

                Name = rimc.windowglass[i].name.ToUpper();

                bool found = false;
                for (int j = 0; j < temprimc.nwindowglassmaterials; ++j)
                {
                    string tmat = "";
                    tmat = temprimc.windowglass[j].name.ToUpper();

                    if (Name == tmat)
                    {
                        found = true;
                    }
                }

                if (found == false)
                {
                    rimc.windowglass[i].writeout(sw);
                    sw.WriteLine();
                }

            }

            for (int i = 0; i < rimc.nwindowscreens; ++i)
            {
                string Name = "";

                Name = rimc.windowscreens[i].name.ToUpper();

                bool found = false;
                for (int j = 0; j < temprimc.nwindowscreens; ++j)
                {
                    string tmat = "";
                    tmat = temprimc.windowscreens[j].name.ToUpper();

                    if (Name == tmat)
                    {
                        found = true;
                    }
                }

                if (found == false)
                {
                    rimc.windowscreens[i].writeout(sw);
                    sw.WriteLine();
                }

            }

            for (int i = 0; i < rimc.nwindowshades; ++i)
            {
                string Name = "";

                Name = rimc.windowshades[i].name.ToUpper();

                bool found = false;
                for (int j = 0; j < temprimc.nwindowshades; ++j)
                {
                    string tmat = "";
                    tmat = temprimc.windowshades[j].name.ToUpper();

                    if (Name == tmat)
                    {
                        found = true;
                    }
                }

                if (found == false)
                {
                    rimc.windowshades[i].writeout(sw);
                    sw.WriteLine();
                }

            }

        }

        /// <summary>
        /// Writes the schedules, and optionally the type limits, from rcsc that temprcsc lacks by
        /// upper-cased name. Each written block is followed by a blank line. Limits come first when
        /// they are written, then schedules.
        /// </summary>
        private void testschedules(StreamWriter sw, ReadInCompactSchedulesClass rcsc, ReadInCompactSchedulesClass temprcsc, bool printlimits)
        {
            // When printlimits is false, the type-limit pass is skipped and only schedules are
            // compared.
            if (printlimits == true)
            {
                for (int i = 0; i < rcsc.nlimits; ++i)
                {
                    string name = "";
                    name = rcsc.typelimits[i].name.ToUpper();

                    bool found = false;

                    for (int j = 0; j < temprcsc.nlimits; ++j)
                    {
                        string tname = "";
                        tname = temprcsc.typelimits[j].name.ToUpper();

                        if (name == tname)
                        {
                            found = true;
                        }
                    }

                    if (found == false)
                    {
                        // Type limits are written with the form's version, while schedules below
                        // are written without one.
                        rcsc.typelimits[i].writeout(sw, this.version);
                        sw.WriteLine();
                    }

                }

            }

            // Schedules are always compared, whatever printlimits is.
            for (int i = 0; i < rcsc.nschedules; ++i)
            {
                string name = "";
                name = rcsc.Schedules[i].name.ToUpper();

                bool found = false;

                for (int j = 0; j < temprcsc.nschedules; ++j)
                {
                    string tname = "";
                    tname = temprcsc.Schedules[j].name.ToUpper();

                    if (name == tname)
                    {
                        found = true;
                    }
                }

                if (found == false)
                {
                    rcsc.Schedules[i].writeout(sw);
                    sw.WriteLine();
                }

            }

        }

        /// <summary>
        /// Works like the other overload, but first loads the comparison set from the file at path,
        /// and it always writes the type limits.
        /// </summary>
        private void testschedules(StreamWriter sw, ReadInCompactSchedulesClass rcsc, string path)
        {
            ReadInCompactSchedulesClass temprcsc = new ReadInCompactSchedulesClass();

            // The comparison set is fully read before any compare; what readinschedules does with
            // a missing or bad file is up to that method.
            temprcsc.readinschedules(path);

            for (int i = 0; i < rcsc.nlimits; ++i)
            {
                string name = "";
                name = rcsc.typelimits[i].name.ToUpper();

                bool found = false;

                for (int j = 0; j < temprcsc.nlimits; ++j)
                {
                    string tname = "";
                    tname = temprcsc.typelimits[j].name.ToUpper();

                    if (name == tname)
                    {
                        found = true;
                    }
                }

                if (found == false)
                {
                    rcsc.typelimits[i].writeout(sw, this.version);
                    sw.WriteLine();
                }

            }

            for (int i = 0; i < rcsc.nschedules; ++i)
            {
                string name = "";
                name = rcsc.Schedules[i].name.ToUpper();

                bool found = false;

                for (int j = 0; j < temprcsc.nschedules; ++j)
                {
                    string tname = "";
                    tname = temprcsc.Schedules[j].name.ToUpper();

                    if (name == tname)
                    {
                        found = true;
                    }
                }

                if (found == false)
                {
                    rcsc.Schedules[i].writeout(sw);
                    sw.WriteLine();
                }

            }

        }

        /// <summary>
        /// Imports a building from a chosen input file into sbc.sbc. It first offers to save
        /// unsaved work, disables the outputs and shows a file dialog. On OK it clears the old
        /// loads and infiltrations, reads each section from the file, and replaces -999 entries
        /// with fixed values. It also gives each zone a new named thermostat and then sets the
        /// import flags and defaults.
        /// </summary>
        private void importBuildingidfToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The save prompt appears only when there are unsaved changes; declining it goes on to
            // the import without saving.
            if (madechanges == true)
            {
                Form99 forms = new Form99();
                forms.ShowDialog();

                if (forms.OKtoggle == true)
                {
                    // With a known save file the work is saved over it; otherwise activatesave
                    // handles the save.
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

            // Outputs are disabled before the file dialog opens, so cancelling still leaves them
            // off.
            disableoutputs();

            // The default folder is created when missing so the dialog can start in it.
            string path = @"C:\AAONEPlus";
            if (Directory.Exists(path) == false)
            {
                Directory.CreateDirectory(path);
            }

            string wpath = "";

            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.InitialDirectory = path;
            openFileDialog1.Filter = "idf files (*.idf)|*.idf|All files (*.*)|*.*";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.RestoreDirectory = true;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                StringBuilder sbx = new StringBuilder();
                sbx.Append(openFileDialog1.FileName);
                wpath = sbx.ToString();

                // The chosen path is stored on sbc.sbd.idfpath before any reading begins.
                sbc.sbd.idfpath = wpath;

                // Old loads and infiltrations are cleared first, so data from the previous model
                // does not mix with the imported data. clearloads receives the zone count from
                // before the new zones are read.
                sbc.sbc.loads.clearloads(sbc.sbc.nzones);
                sbc.sbc.clearinfiltrations();

                // Each section gets its own reader so it parses from the start of the file. Zones
                // must be read first, because the loads reader takes the zone names and zone count
                // that readinzones2 fills in.
                using (StreamReader inputreader = new StreamReader(wpath))
                {
                    sbc.sbc.readinzones2(inputreader, this.version);
                }
                using (StreamReader inputreader = new StreamReader(wpath))
                {
                    sbc.sbc.loads.readin(inputreader, sbc.sbc.zonenames, sbc.sbc.nzones, this.version);
                }
                using (StreamReader inputreader = new StreamReader(wpath))
                {
                    sbc.sbc.readininfiltration(inputreader);
                }
                using (StreamReader inputreader = new StreamReader(wpath))
                {
                    sbc.sbc.readindaylight(inputreader);
                }
                using (StreamReader inputreader = new StreamReader(wpath))
                {
                    sbc.sbc.readinthermostats(inputreader);
                }

                // Runs over every imported zone and every load of each kind, turning any field
                // equal to -999 into 0. Only the fields listed for each kind are touched.
                for (int i = 0; i < sbc.sbc.nzones; ++i)
                {
                    for (int j = 0; j < sbc.sbc.loads.nlightloads[i]; ++j)
                    {
                        if (sbc.sbc.loads.Lightloads[i, j].returnairfraction == -999)
                        {
                            sbc.sbc.loads.Lightloads[i, j].returnairfraction = 0;
                        }
                        if (sbc.sbc.loads.Lightloads[i, j].fractionradiant == -999)
                        {
                            sbc.sbc.loads.Lightloads[i, j].fractionradiant = 0;
                        }
                        if (sbc.sbc.loads.Lightloads[i, j].fractionvisible == -999)
                        {
                            sbc.sbc.loads.Lightloads[i, j].fractionvisible = 0;
                        }
                    }
                    for (int j = 0; j < sbc.sbc.loads.nelectricloads[i]; ++j)
                    {
                        if (sbc.sbc.loads.Electricloads[i, j].fractionlatent == -999)
                        {
                            sbc.sbc.loads.Electricloads[i, j].fractionlatent = 0;
                        }
                        if (sbc.sbc.loads.Electricloads[i, j].fractionradiant == -999)
                        {
                            sbc.sbc.loads.Electricloads[i, j].fractionradiant = 0;
                        }
                        if (sbc.sbc.loads.Electricloads[i, j].fractionlost == -999)
                        {
                            sbc.sbc.loads.Electricloads[i, j].fractionlost = 0;
                        }

                    }
                    for (int j = 0; j < sbc.sbc.loads.ngasequiploads[i]; ++j)
                    {
                        if (sbc.sbc.loads.GasEquiploads[i, j].fractionlatent == -999)
                        {
                            sbc.sbc.loads.GasEquiploads[i, j].fractionlatent = 0;
                        }
                        if (sbc.sbc.loads.GasEquiploads[i, j].fractionradiant == -999)
                        {
                            sbc.sbc.loads.GasEquiploads[i, j].fractionradiant = 0;
                        }
                        if (sbc.sbc.loads.GasEquiploads[i, j].fractionlost == -999)
                        {
                            sbc.sbc.loads.GasEquiploads[i, j].fractionlost = 0;
                        }
                    }
                    for (int j = 0; j < sbc.sbc.loads.nhotwaterloads[i]; ++j)
                    {
                        if (sbc.sbc.loads.HotWaterloads[i, j].fractionlatent == -999)
                        {
                            sbc.sbc.loads.HotWaterloads[i, j].fractionlatent = 0;
                        }
                        if (sbc.sbc.loads.HotWaterloads[i, j].fractionradiant == -999)
                        {
                            sbc.sbc.loads.HotWaterloads[i, j].fractionradiant = 0;
                        }
                        if (sbc.sbc.loads.HotWaterloads[i, j].fractionlost == -999)
                        {
                            sbc.sbc.loads.HotWaterloads[i, j].fractionlost = 0;
                        }
                    }
                    for (int j = 0; j < sbc.sbc.loads.nsteamloads[i]; ++j)
                    {
                        if (sbc.sbc.loads.Steamloads[i, j].fractionlatent == -999)
                        {
                            sbc.sbc.loads.Steamloads[i, j].fractionlatent = 0;
                        }
                        if (sbc.sbc.loads.Steamloads[i, j].fractionradiant == -999)
                        {
                            sbc.sbc.loads.Steamloads[i, j].fractionradiant = 0;
                        }
                        if (sbc.sbc.loads.Steamloads[i, j].fractionlost == -999)
                        {
                            sbc.sbc.loads.Steamloads[i, j].fractionlost = 0;
                        }
                    }
                    for (int j = 0; j < sbc.sbc.loads.notherloads[i]; ++j)
                    {
                        if (sbc.sbc.loads.Otherloads[i, j].fractionlatent == -999)
                        {
                            sbc.sbc.loads.Otherloads[i, j].fractionlatent = 0;
                        }
                        if (sbc.sbc.loads.Otherloads[i, j].fractionradiant == -999)
                        {
                            sbc.sbc.loads.Otherloads[i, j].fractionradiant = 0;
                        }
                        if (sbc.sbc.loads.Otherloads[i, j].fractionlost == -999)
                        {
                            sbc.sbc.loads.Otherloads[i, j].fractionlost = 0;
                        }
                    }
                    // Baseboard loads have only fractionradiant checked.
                    for (int j = 0; j < sbc.sbc.loads.nbaseboardloads[i]; ++j)
                    {
                        if (sbc.sbc.loads.Baseboardloads[i, j].fractionradiant == -999)
                        {
                            sbc.sbc.loads.Baseboardloads[i, j].fractionradiant = 0;
                        }

                    }
                    // Zones with no infiltration entry are skipped, so a null slot stays null.
                    if (sbc.sbc.infiltrations[i] != null)
                    {

                        // The first coefficient becomes 1 and the other three become 0. For
                        // example, {-999, -999, 0.5, -999} becomes {1, 0, 0.5, 0}.
                        if (sbc.sbc.infiltrations[i].coeffs[0] == -999)
                        {
                            sbc.sbc.infiltrations[i].coeffs[0] = 1;
                        }
                        if (sbc.sbc.infiltrations[i].coeffs[1] == -999)
                        {
                            sbc.sbc.infiltrations[i].coeffs[1] = 0;
                        }
                        if (sbc.sbc.infiltrations[i].coeffs[2] == -999)
                        {
                            sbc.sbc.infiltrations[i].coeffs[2] = 0;
                        }
                        if (sbc.sbc.infiltrations[i].coeffs[3] == -999)
                        {
                            sbc.sbc.infiltrations[i].coeffs[3] = 0;
                        }
                    }
                    // Every zone gets a new EPTemplateThermostat in its slot, replacing what was
                    // there before. Each is named after its zone; for example, "Lobby" gives
                    // "Lobby Thermostat".
                    sbc.sbc.thermostats[i] = new EPTemplateThermostat();

                    sbc.sbc.thermostats[i].name = sbc.sbc.zonenames[i] + " Thermostat";

                }

                // The zone type is reset to -1, the model is flagged as read and no longer as an
                // opened project, so the input file is written from the imported file, and, when the
                // model has zones, the systems and plants are set on them as Building sets them. These happen
                // only after a successful pick; cancelling the dialog leaves the previous state, apart
                // from the outputs already disabled above.
                sbc.sbc.zbg.zonetype = -1;
                readinidf = true;
                openedfile = false;
                if (sbc.sbc.nzones > 0) newbuildingdefaults();

            }

        }

        private void modeToolStripMenuItem1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The standard form disposal. On explicit disposal it releases the designer's component
        /// container when there is one, then lets the base Form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
