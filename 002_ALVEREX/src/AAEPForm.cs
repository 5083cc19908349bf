/*
 * Runs a building energy project from one window. The constructor finds the program folder and
 * loads the default project, and PrepareProject then fills the name lists the dialogs and combo
 * boxes read. Each editing menu item opens a dialog on one slice of bld. On OKtoggle it writes the
 * result back, sets madechanges and usually calls ShowProject. AskToSave guards New, Open and
 * closing the window. RunCalculation saves first, then writes xfer.$$$ and runs the engine, and
 * the graph items work only once CheckResults finds results.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ZoneLoadsLib;

namespace ALVEREX
{
    /// <summary>
    /// Main window of the Energy and Economics Calculator. It holds one project (bld) and opens
    /// each form with its part of it: the weather site, zones, systems, plants, utility rates and
    /// component dialogs of the current system and plant. A project is saved as a .bld file with
    /// its companions beside it (s.dat systems, p.dat plants, r.dat rates, d.dat demand), which
    /// are also the engine's input. Run starts the engine, HHCALC32.exe, beside this program; the
    /// graphs read the results it writes (M.PLT monthly, U.PLT end use).
    /// </summary>
    public class AAEPForm : Form
    {
        /// <summary>
        /// The project being edited. NewProject and OpenProject replace it whole, and each accepted
        /// dialog writes its result into its fields.
        /// </summary>
        public BuildingData bld;
        /// <summary>
        /// Full path of the project's .bld file; null until the project is saved or opened.
        /// </summary>
        public string currentsavefile;
        /// <summary>
        /// Set by every accepted dialog and cleared by NewProject, OpenProject and SaveProject.
        /// AskToSave prompts only while it is set.
        /// </summary>
        public bool madechanges;
        /// <summary>
        /// True when M.PLT exists beside the saved project. CheckResults needs it, together with a
        /// save file, before any graph opens.
        /// </summary>
        public bool IsCalculated;

        /// <summary>
        /// Application directory: the data files (Locations, WEATHER, part-load tables) and the
        /// engine are beside the program, the defaults and rates in its Enpc folder.
        /// </summary>
        private string executablename;
        private string enpcpath;
        /// <summary>
        /// Handed to the systems dialog. Nothing in this form assigns it after construction.
        /// </summary>
        private SoilProps soilpropsfromweather = new SoilProps();
        private double groundalpha;
        private double[,] meangroundtemps = new double[3, 12];
        /// <summary>
        /// Round-trips through the cooling coil dialog: passed in, then read back on OK. It starts
        /// at 0 and lives on this form rather than in bld.
        /// </summary>
        private int whichgroundtemps;

        private System.ComponentModel.IContainer components = null;
        private MenuStrip menuStrip1;
        private Label lblProject;
        private Label lblSystem;
        private Label lblPlant;
        private ComboBox cbSystem;
        private ComboBox cbPlant;

        public AAEPForm()
        {
            InitializeComponent();
            // CodeBase is a file URI, so LocalPath turns it into a file path before
            // GetDirectoryName strips the file name.
            executablename = Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
            enpcpath = Path.Combine(executablename, "Enpc");
            // Loading defaults here means bld, the name lists and both combo boxes are filled
            // before the window first shows.
            NewProject();
        }

        #region Project

        /// <summary>
        /// Loads the default project from Enpc in the program's own order: rates, demand, the
        /// building, then the system and plant defaults.
        /// </summary>
        public void NewProject()
        {
            bld = new BuildingData();
            bld.ReadinUtility(Path.Combine(enpcpath, "RATEINFO1.DAT"));
            bld.ReadinDemand(Path.Combine(enpcpath, "DEMAND1.DAT"));
            bld.readinbld(Path.Combine(enpcpath, "DEFAULT.BLD"));
            bld.readindefaults_system(Path.Combine(enpcpath, "OFFICE1S.DEF"), 0, enpcpath);
            bld.readindefaults_plant(Path.Combine(enpcpath, "OFFICE1P.DEF"), 0, enpcpath);
            // The system defaults give supply air per sq ft and exhaust per person: each zone's
            // airflows are those rates times its floor area and people, summed for the system.
            for (int i = 0; i < bld.nsystems; i++)
            {
                for (int j = 0; j < bld.nzones; j++)
                {
                    DataSysZoneParms zp = bld.systems[i].dsZoneParms[j];
                    if (bld.systems[i].StoZ.ZoneConnect[j])
                    {
                        // The per-unit rates are kept before SupplyCFM and ExhaustCFM are
                        // overwritten; reversing these lines would lose them. If SupplyCFM is 1
                        // and the zone area is 2000, the zone gets 2000 cfm, which is also added
                        // to Air2.Value[0].
                        zp.cfmPerSqFoot = zp.SupplyCFM;
                        zp.cfmPerPerson = zp.ExhaustCFM;
                        zp.SupplyCFM *= bld.zones[j].Value[0];
                        zp.ExhaustCFM *= bld.zones[j].PeopleSum;
                        bld.systems[i].dsAirSys.Air2.Value[0] += zp.SupplyCFM;
                        bld.systems[i].dsAirSys.Air2.Value[2] += zp.ExhaustCFM;
                    }
                }
            }
            // Must run before ShowProject, which fills the combo boxes from snames and pnames.
            PrepareProject();
            currentsavefile = null;
            madechanges = false;
            IsCalculated = false;
            ShowProject();
        }

        /// <summary>
        /// Opens a project saved by SaveProject.
        /// </summary>
        public void OpenProject(string bldfile)
        {
            // Reads into a separate object and assigns bld only after every read returns, so an
            // exception from a reader leaves the current project as it was.
            BuildingData opened = new BuildingData();
            opened.ReadinUtility(Companion(bldfile, "r.dat"));
            opened.ReadinDemand(Companion(bldfile, "d.dat"));
            opened.readinbld(bldfile);
            // s.dat is read with readindefaults_system1, the partner of writeSystems2 in
            // SaveProject, not with the reader NewProject uses for .DEF files.
            opened.readindefaults_system1(Companion(bldfile, "s.dat"), 0, enpcpath);
            opened.readindefaults_plant(Companion(bldfile, "p.dat"), 0, enpcpath);
            bld = opened;
            PrepareProject();
            currentsavefile = bldfile;
            madechanges = false;
            // For Office.bld this checks OfficeM.PLT in the same folder, so results from an
            // earlier run are recognized on open.
            IsCalculated = File.Exists(Companion(bldfile, "M.PLT"));
            ShowProject();
        }

        /// <summary>
        /// Writes the project and its companion files, which are also the engine's input.
        /// </summary>
        public void SaveProject(string bldfile)
        {
            // The project records its own file name and folder before the writes.
            bld.savefilename = Path.GetFileName(bldfile);
            bld.path = Path.GetDirectoryName(bldfile);
            bld.writeoutbld(bldfile);
            // Floor area (Value[0]) of each zone, by zone index, for writeSystems2. Slots past
            // nzones stay 0.
            double[] zoneareas = new double[100];
            for (int i = 0; i < bld.nzones; i++)
            {
                zoneareas[i] = bld.zones[i].Value[0];
            }
            bld.writeSystems2(Companion(bldfile, "s.dat"), zoneareas);
            bld.writePlants(Companion(bldfile, "p.dat"));
            bld.writeoutrateinfo1(Companion(bldfile, "r.dat"));
            bld.writeoutdemand1(Companion(bldfile, "d.dat"));
            // Later plain Saves, RunCalculation and the graph file names all use this path.
            currentsavefile = bldfile;
            madechanges = false;
            ShowProject();
        }

        /// <summary>
        /// The name of a file that goes with the project, e.g. Office.bld gives Offices.dat.
        /// </summary>
        public static string Companion(string bldfile, string suffix)
        {
            // No separator is added between the stem and the suffix, so Office.bld with M.PLT
            // gives OfficeM.PLT. For a bare file name GetDirectoryName returns an empty string and
            // the result is just the new name.
            return Path.Combine(Path.GetDirectoryName(bldfile), Path.GetFileNameWithoutExtension(bldfile) + suffix);
        }

        /// <summary>
        /// The readers keep names only inside the zones, systems and plants; the lists that the
        /// forms take are filled from them. A zone read from a .bld holds only its people and
        /// floor area: it gets the rest of a zone's parts, with its people as one occupancy level.
        /// This program has no simple mode, so the project is detailed whatever its .bld marks.
        /// </summary>
        private void PrepareProject()
        {
            bld.simplemode = false;
            for (int i = 0; i < bld.nzones; i++)
            {
                ZoneDatas zone = bld.zones[i];
                // A null first 24-hour fraction schedule marks a zone that came bare from a .bld
                // file.
                if (zone.dzHourFracs.ZSL24Data[0] == null)
                {
                    // Area and people are kept aside across SetName, which fills in the zone's
                    // other parts, and are written back after it.
                    double area = zone.Value[0];
                    double people = zone.PeopleSum;
                    zone.SetName(zone.ZoneName);
                    zone.Value[0] = area;
                    zone.PeopleSum = people;
                    zone.nPeopleTypes = 1;
                    zone.dzOcc.nPeopleTypes = 1;
                    // The single occupancy level carries all of the zone's people.
                    zone.dzOcc.ZOData[0].NPeopleAtLevel = people;
                }
                bld.znames[i] = zone.ZoneName;
            }
            for (int i = 0; i < bld.nsystems; i++)
            {
                bld.snames[i] = bld.systems[i].SysName;
            }
            for (int i = 0; i < bld.nplants; i++)
            {
                bld.pnames[i] = bld.plants[i].PlantName;
            }
        }

        /// <summary>
        /// Rebuilds the summary label, both combo lists and the window title from bld and
        /// currentsavefile; every change that alters names, counts or the file ends here.
        /// </summary>
        private void ShowProject()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Project: ");
            sb.Append(currentsavefile == null ? "(not saved)" : currentsavefile);
            sb.AppendLine();
            sb.Append("Weather site: ");
            sb.Append(bld.Wth.FullName);
            sb.AppendLine();
            sb.AppendFormat("{0} zones, {1} systems, {2} plants", bld.nzones, bld.nsystems, bld.nplants);
            if (IsCalculated)
            {
                sb.AppendLine();
                sb.Append("Results are ready.");
            }
            lblProject.Text = sb.ToString();
            // Items.Clear resets SelectedIndex to -1, so the old index is read first and floored
            // at 0, then capped at the new count. With the third system selected (index 2) and the
            // list now holding 2 systems, index 1 is chosen.
            int sys = Math.Max(cbSystem.SelectedIndex, 0);
            int plant = Math.Max(cbPlant.SelectedIndex, 0);
            cbSystem.Items.Clear();
            for (int i = 0; i < bld.nsystems; i++)
            {
                cbSystem.Items.Add(bld.snames[i]);
            }
            cbPlant.Items.Clear();
            for (int i = 0; i < bld.nplants; i++)
            {
                cbPlant.Items.Add(bld.pnames[i]);
            }
            // With no systems the combo stays empty, and CurrentSystem returns null so the
            // component items do nothing.
            if (bld.nsystems > 0)
            {
                cbSystem.SelectedIndex = Math.Min(sys, bld.nsystems - 1);
            }
            if (bld.nplants > 0)
            {
                cbPlant.SelectedIndex = Math.Min(plant, bld.nplants - 1);
            }
            StringBuilder title = new StringBuilder();
            title.Append("Energy and Economics Calculator");
            if (currentsavefile != null)
            {
                title.Append(": ");
                title.Append(Path.GetFileName(currentsavefile));
            }
            Text = title.ToString();
        }

        /// <summary>
        /// Offers to save unsaved changes; false when the user cancels the save dialog.
        /// </summary>
        private bool AskToSave()
        {
            // True means the caller may go on; nothing has changed, so there is nothing to ask.
            if (!madechanges)
            {
                return true;
            }
            Form11 ask = new Form11();
            ask.ShowDialog();
            // Declining to save also returns true, so the caller goes on and the changes are
            // dropped.
            if (ask.OKtoggle)
            {
                // A project never saved asks for a file name.
                return SaveAs(currentsavefile == null);
            }
            return true;
        }

        /// <summary>
        /// Saves to currentsavefile unless askname is set or there is no file yet. It returns false
        /// only when the file dialog is cancelled, and that false travels back through AskToSave to
        /// stop New, Open or closing.
        /// </summary>
        private bool SaveAs(bool askname)
        {
            string file = currentsavefile;
            if (askname || file == null)
            {
                SaveFileDialog dialog = new SaveFileDialog();
                dialog.Filter = "Building files (*.bld)|*.bld";
                dialog.DefaultExt = "bld";
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                file = dialog.FileName;
            }
            SaveProject(file);
            return true;
        }

        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!AskToSave())
            {
                return;
            }
            // After the save prompt, New still needs a second confirmation before the defaults are
            // reloaded.
            GenerateNewClarificationForm clarify = new GenerateNewClarificationForm();
            clarify.ShowDialog();
            if (clarify.OKtoggle)
            {
                NewProject();
            }
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!AskToSave())
            {
                return;
            }
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Building files (*.bld)|*.bld";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                OpenProject(dialog.FileName);
            }
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The result is ignored: a cancelled dialog just leaves the project unsaved.
            SaveAs(false);
        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveAs(true);
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void AAEPForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!AskToSave())
            {
                // Cancelling the closing event keeps the window open when the save dialog was
                // cancelled.
                e.Cancel = true;
            }
        }

        #endregion

        #region Building

        private void weatherToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form10 site = new Form10();
            site.SetData(bld.Wth);
            site.ShowDialog();
            if (site.OKtoggle)
            {
                bld.Wth = site.GetData();
                // The ground values come from the weather dialog and are held on this form, not in
                // bld.
                groundalpha = site.GetData2();
                meangroundtemps = site.GetData3();
                madechanges = true;
                ShowProject();
            }
        }

        private void zonesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ZoneList zl = new ZoneList();
            // Each list dialog is given this window's Size.
            zl.setupZones(bld.zones, bld.znames, bld.nzones, Size);
            zl.ShowDialog();
            if (zl.OKtoggle)
            {
                bld.zones = zl.GetZones();
                bld.znames = zl.Getnames();
                // Zones, names and count are replaced together so the three stay in step for the
                // other dialogs and SaveProject.
                bld.nzones = zl.Getnumzones();
                madechanges = true;
                ShowProject();
            }
        }

        private void systemsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SystemListForm1 slf1 = new SystemListForm1();
            slf1.SetData(bld, Size, soilpropsfromweather);
            slf1.ShowDialog();
            if (slf1.OKtoggle)
            {
                // The systems dialog also returns the plants (GetData4), since plants link to
                // systems by slot.
                bld.nsystems = slf1.GetData1();
                bld.systems = slf1.GetData2();
                bld.snames = slf1.GetData3();
                bld.plants = slf1.GetData4();
                // Plants keep no link to a system slot that no longer exists.
                for (int i = 0; i < bld.nplants; i++)
                {
                    // SystemConnect is walked over 50 slots from nsystems upward. If systems drop
                    // from 5 to 3, slots 3 and 4 lose any link.
                    for (int j = bld.nsystems; j < 50; j++)
                    {
                        bld.plants[i].PtoS.SystemConnect[j] = false;
                    }
                }
                madechanges = true;
                ShowProject();
            }
        }

        private void plantsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PlantList pl = new PlantList();
            pl.SetData(bld, Size);
            pl.ShowDialog();
            if (pl.OKtoggle)
            {
                bld.plants = pl.GetData1();
                bld.pnames = pl.GetData2();
                bld.nplants = pl.GetData3();
                madechanges = true;
                ShowProject();
            }
        }

        private void ratesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UtilityRatesForm urf = new UtilityRatesForm();
            urf.SetData(bld.aard);
            urf.ShowDialog();
            if (urf.OKtoggle)
            {
                bld.aard = urf.GetData();
                // Rates are not part of the summary, so ShowProject is not called.
                madechanges = true;
            }
        }

        #endregion

        #region Components

        private SystemDatas CurrentSystem()
        {
            // No selection counts as the first system. CurrentPlant below does the same for
            // plants.
            return bld.nsystems > 0 ? bld.systems[Math.Max(cbSystem.SelectedIndex, 0)] : null;
        }

        private PlantDatas CurrentPlant()
        {
            return bld.nplants > 0 ? bld.plants[Math.Max(cbPlant.SelectedIndex, 0)] : null;
        }

        /// <summary>
        /// The component items share one pattern: take the current system or plant, give the dialog
        /// its part, and write it back only on OKtoggle.
        /// </summary>
        private void fanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SystemDatas sys = CurrentSystem();
            if (sys == null) return;
            SimpleFanSelection form = new SimpleFanSelection();
            form.SetData(sys.dsFan);
            form.ShowDialog();
            if (form.OKtoggle)
            {
                sys.dsFan = form.GetData();
                madechanges = true;
            }
        }

        private void coolingCoilToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SystemDatas sys = CurrentSystem();
            if (sys == null) return;
            // With a set point of 75 and a difference of 20, the dialog receives 55 as the cap.
            SimpleCoolingCoilForm form = new SimpleCoolingCoilForm();
            // The coil floor temperature may not exceed the system's supply air temperature.
            form.SetData(sys.dsCCoil, sys.dsAirSys.Air1.SetPoint[1] - sys.dsAirSys.SupplyTempDiff, whichgroundtemps);
            form.ShowDialog();
            if (form.OKtoggle)
            {
                sys.dsCCoil = form.GetData();
                whichgroundtemps = form.GetData2();
                madechanges = true;
            }
        }

        private void heatRecoveryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SystemDatas sys = CurrentSystem();
            if (sys == null) return;
            HeatRecovery form = new HeatRecovery();
            // This dialog and the simple one below edit the same dsHRecov, so whichever is
            // accepted last wins.
            form.SetData(sys.dsHRecov);
            form.ShowDialog();
            if (form.OKtoggle)
            {
                sys.dsHRecov = form.GetData();
                madechanges = true;
            }
        }

        private void simpleHeatRecoveryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SystemDatas sys = CurrentSystem();
            if (sys == null) return;
            SimpleHeatRecoveryForm form = new SimpleHeatRecoveryForm();
            form.SetData(sys.dsHRecov);
            form.ShowDialog();
            if (form.OKtoggle)
            {
                sys.dsHRecov = form.GetData();
                madechanges = true;
            }
        }

        private void outsideAirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SystemDatas sys = CurrentSystem();
            if (sys == null) return;
            SimpleOutsdieAirControl form = new SimpleOutsdieAirControl();
            form.SetData(sys.dsOutsideAir);
            form.ShowDialog();
            if (form.OKtoggle)
            {
                sys.dsOutsideAir = form.GetData();
                madechanges = true;
            }
        }

        private void heatPumpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SystemDatas sys = CurrentSystem();
            if (sys == null) return;
            HeatPumpData form = new HeatPumpData();
            // The heat pump data is stored inside the cooling coil record.
            form.Setdata(sys.dsCCoil.HeatPump);
            form.ShowDialog();
            if (form.OKtoggle)
            {
                sys.dsCCoil.HeatPump = form.GetData();
                madechanges = true;
            }
        }

        private void chillerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PlantDatas plant = CurrentPlant();
            if (plant == null) return;
            // A plant with no chillers gets a warning instead of the chiller dialog.
            if (plant.dpChillers.nChillers <= 0)
            {
                RenameWarning rw = new RenameWarning();
                rw.SetData("There are no chillers in this plant!");
                rw.ShowDialog();
                return;
            }
            SimpleChillerForm form = new SimpleChillerForm();
            form.SetData(plant.dpChillers);
            form.ShowDialog();
            if (form.OKtoggle)
            {
                plant.dpChillers = form.GetData();
                madechanges = true;
            }
        }

        #endregion

        #region Run and results

        /// <summary>
        /// Saves the project (its files are the engine's input), writes the transfer file xfer.$$$
        /// that names them and the weather file, and runs the engine beside this program, waiting
        /// for it to finish.
        /// </summary>
        public void RunCalculation()
        {
            // An unsaved project must be named first; cancelling the dialog stops the run.
            if (currentsavefile == null && !SaveAs(true))
            {
                return;
            }
            // Saved again on every run so the engine reads the current edits.
            SaveProject(currentsavefile);
            // The transfer file sits in the program folder and is overwritten on each run.
            string xfer = Path.Combine(executablename, "xfer.$$$");
            using (StreamWriter output = File.CreateText(xfer))
            {
                output.WriteLine("11111111");
                output.WriteLine("Created by QUANOTO E&E Analyzer Program at {0}", DateTime.Today.ToShortDateString());
                output.WriteLine("9003");
                // The folder line ends with a separator, and the next line is the project name
                // without its extension.
                output.WriteLine(Path.GetDirectoryName(currentsavefile) + Path.DirectorySeparatorChar);
                output.WriteLine(Path.GetFileNameWithoutExtension(currentsavefile));
                // The weather file is WeatherName plus .WTH inside the WEATHER folder beside the
                // program.
                output.WriteLine(Path.Combine(Path.Combine(executablename, "WEATHER"), bld.Wth.WeatherName + ".WTH"));
            }
            ProcessStartInfo engine = new ProcessStartInfo(Path.Combine(executablename, "HHCALC32.exe"));
            engine.WorkingDirectory = executablename;
            // UseShellExecute false starts the exe directly. WaitForExit then blocks this window
            // until the engine ends.
            engine.UseShellExecute = false;
            using (Process run = Process.Start(engine))
            {
                run.WaitForExit();
            }
            // Success is judged only by whether M.PLT exists afterwards.
            IsCalculated = File.Exists(Companion(currentsavefile, "M.PLT"));
            if (!IsCalculated)
            {
                RenameWarning rw = new RenameWarning();
                rw.SetData("The calculation did not produce results.");
                rw.ShowDialog();
            }
            ShowProject();
        }

        private void runToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RunCalculation();
        }

        /// <summary>
        /// True when there are results to plot; otherwise it shows a warning and returns false.
        /// </summary>
        private bool CheckResults()
        {
            if (IsCalculated && currentsavefile != null)
            {
                return true;
            }
            RenameWarning rw = new RenameWarning();
            rw.SetData("Run the calculation first!");
            rw.ShowDialog();
            return false;
        }

        /// <summary>
        /// Each monthly graph menu item carries its chart number (1 to 12) in its Tag.
        /// </summary>
        private void monthlyGraphToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!CheckResults()) return;
            MonthlyDataGraphOutput plotview = new MonthlyDataGraphOutput();
            // Tag holds the boxed chart number set in InitializeComponent, 1 for Fan Energy
            // through 12 for Total Cooling Energy.
            plotview.SetData((int)((ToolStripItem)sender).Tag, Companion(currentsavefile, "M.PLT"), bld.nplants, bld.pnames);
            plotview.ShowDialog();
        }

        private void pieGraphToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!CheckResults()) return;
            PieGraphOutput plotview = new PieGraphOutput();
            plotview.SetData(Companion(currentsavefile, "U.PLT"), bld.nplants, bld.pnames);
            plotview.ShowDialog();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Returns the new item so the caller can set its Tag, as the monthly graph items do.
        /// </summary>
        private ToolStripMenuItem AddItem(ToolStripMenuItem parent, string name, string text, EventHandler click)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(text, null, click);
            item.Name = name;
            parent.DropDownItems.Add(item);
            return item;
        }

        /// <summary>
        /// Builds the menus in code. The monthly graph items are numbered 1 to 12 in the order of
        /// the charts array, and that number is what the graph window receives.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.lblProject = new System.Windows.Forms.Label();
            this.lblSystem = new System.Windows.Forms.Label();
            this.lblPlant = new System.Windows.Forms.Label();
            this.cbSystem = new System.Windows.Forms.ComboBox();
            this.cbPlant = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            ToolStripMenuItem file = new ToolStripMenuItem("&File");
            AddItem(file, "newToolStripMenuItem", "&New", this.newToolStripMenuItem_Click);
            AddItem(file, "openToolStripMenuItem", "&Open...", this.openToolStripMenuItem_Click);
            AddItem(file, "saveToolStripMenuItem", "&Save", this.saveToolStripMenuItem_Click);
            AddItem(file, "saveAsToolStripMenuItem", "Save &As...", this.saveAsToolStripMenuItem_Click);
            AddItem(file, "exitToolStripMenuItem", "E&xit", this.exitToolStripMenuItem_Click);
            ToolStripMenuItem building = new ToolStripMenuItem("&Building");
            AddItem(building, "weatherToolStripMenuItem", "&Weather Site...", this.weatherToolStripMenuItem_Click);
            AddItem(building, "zonesToolStripMenuItem", "&Zones...", this.zonesToolStripMenuItem_Click);
            AddItem(building, "systemsToolStripMenuItem", "&Systems...", this.systemsToolStripMenuItem_Click);
            AddItem(building, "plantsToolStripMenuItem", "&Plants...", this.plantsToolStripMenuItem_Click);
            AddItem(building, "ratesToolStripMenuItem", "&Utility Rates...", this.ratesToolStripMenuItem_Click);
            ToolStripMenuItem components1 = new ToolStripMenuItem("&Components");
            AddItem(components1, "fanToolStripMenuItem", "&Fan Selection...", this.fanToolStripMenuItem_Click);
            AddItem(components1, "coolingCoilToolStripMenuItem", "&Cooling Coil...", this.coolingCoilToolStripMenuItem_Click);
            AddItem(components1, "heatRecoveryToolStripMenuItem", "&Heat Recovery...", this.heatRecoveryToolStripMenuItem_Click);
            AddItem(components1, "simpleHeatRecoveryToolStripMenuItem", "&Simple Heat Recovery...", this.simpleHeatRecoveryToolStripMenuItem_Click);
            AddItem(components1, "outsideAirToolStripMenuItem", "&Outside Air Control...", this.outsideAirToolStripMenuItem_Click);
            AddItem(components1, "heatPumpToolStripMenuItem", "Heat &Pump Data...", this.heatPumpToolStripMenuItem_Click);
            AddItem(components1, "chillerToolStripMenuItem", "C&hiller...", this.chillerToolStripMenuItem_Click);
            ToolStripMenuItem run = new ToolStripMenuItem("&Run");
            AddItem(run, "runToolStripMenuItem", "&Calculate", this.runToolStripMenuItem_Click);
            ToolStripMenuItem results = new ToolStripMenuItem("Re&sults");
            string[] charts = { "Fan Energy", "Cooling Energy", "Electric Heat Energy", "Gas Heat Energy", "Boiler Electric Energy",
                "Total Electric Energy", "Total Gas Energy", "Gas Consumption", "Alternative Fuel", "Total Electric Cost",
                "Total Energy Cost", "Total Cooling Energy" };
            for (int i = 0; i < charts.Length; i++)
            {
                AddItem(results, "monthlyGraph" + (i + 1) + "ToolStripMenuItem", charts[i] + "...", this.monthlyGraphToolStripMenuItem_Click).Tag = i + 1;
            }
            AddItem(results, "pieGraphToolStripMenuItem", "&Percent Utilization...", this.pieGraphToolStripMenuItem_Click);
            this.menuStrip1.Items.AddRange(new ToolStripItem[] { file, building, components1, run, results });
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(600, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // lblProject
            // 
            this.lblProject.Location = new System.Drawing.Point(20, 40);
            this.lblProject.Name = "lblProject";
            this.lblProject.Size = new System.Drawing.Size(560, 80);
            this.lblProject.TabIndex = 1;
            // 
            // lblSystem
            // 
            this.lblSystem.Location = new System.Drawing.Point(20, 133);
            this.lblSystem.Name = "lblSystem";
            this.lblSystem.Size = new System.Drawing.Size(150, 20);
            this.lblSystem.TabIndex = 2;
            this.lblSystem.Text = "Current system:";
            // 
            // cbSystem
            // 
            this.cbSystem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSystem.Location = new System.Drawing.Point(180, 130);
            this.cbSystem.Name = "cbSystem";
            this.cbSystem.Size = new System.Drawing.Size(250, 21);
            this.cbSystem.TabIndex = 3;
            // 
            // lblPlant
            // 
            this.lblPlant.Location = new System.Drawing.Point(20, 168);
            this.lblPlant.Name = "lblPlant";
            this.lblPlant.Size = new System.Drawing.Size(150, 20);
            this.lblPlant.TabIndex = 4;
            this.lblPlant.Text = "Current plant:";
            // 
            // cbPlant
            // 
            this.cbPlant.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPlant.Location = new System.Drawing.Point(180, 165);
            this.cbPlant.Name = "cbPlant";
            this.cbPlant.Size = new System.Drawing.Size(250, 21);
            this.cbPlant.TabIndex = 5;
            // 
            // AAEPForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 220);
            this.Controls.Add(this.lblProject);
            this.Controls.Add(this.lblSystem);
            this.Controls.Add(this.cbSystem);
            this.Controls.Add(this.lblPlant);
            this.Controls.Add(this.cbPlant);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "AAEPForm";
            this.Text = "Energy and Economics Calculator";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AAEPForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
