/*
 * Sets up and resets the analysis project behind the main form, and writes the text files that
 * other steps read. The constructor and generatenew follow the same order: set units and the save
 * folder, load the default weather and building, read the report switches, then build default
 * systems and plants, or, when whichprog is not 1, a single system with default economics. Most
 * methods work on shared fields (bld, sbc, ep, weatherinput), and bld and st are replaced with new
 * objects on reset, so anything that fills them must run after clearsystemsandplants.
 * btnEconomics_Click edits economics through dialogs and writes the rate and demand files to two
 * places.
 */
using System;

using System.Windows.Forms;
using System.IO;
using System.Text;
using ZedGraph;
using EnergyPlusLibrary;
using ZoneLoadsLib;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;

namespace WindowsFormsApplication1
{
    public partial class AAEPForm : Form
    {
        #region Constructor
        public AAEPForm()
        {

            // InitializeComponent must come first, because simplemodeactivate and the later setup
            // steps work on the menu items and buttons it creates.
            InitializeComponent();
            simplemodeactivate();
            
            // bld is still the object made by its field initializer here, so the flag is set on
            // the building that the rest of the constructor fills.
            bld.simplemode = true;
            siunits();
            createsavedirectory();
            newbuilding();

            readinreportselection();
            // The eight economic inputs count as unset when they add up to zero, as they do when
            // none has been given. Only then are they filled, for example with a 20-year lifespan
            // and a 6% market discount rate.
            if (ep.discountedcashflow + ep.electricityinflation + ep.gasinflation + ep.lifespan + ep.maintenanceinflation + ep.marketdiscountrate + ep.oilinflation + ep.waterinflation == 0)
            {
                ep.discountedcashflow = 20.0;
                ep.electricityinflation = 8.0;
                ep.gasinflation = 8.0;
                ep.lifespan = 20.0;
                ep.maintenanceinflation = 5.0;
                ep.marketdiscountrate = 6.0;
                ep.oilinflation = 8.0;
                ep.waterinflation = 8.0;
            }
            // This form is used only to build the default output table style and summary table
            // choices for the current unit flag si. No ShowDialog is called on it, and SetData and
            // copydata run before the two getters.
            Form94 outputform = new Form94();
            outputform.SetData(si);
            outputform.copydata();
            tablestyle = outputform.getdata1();
            tables = outputform.getdata2();

            hourlyloadswithsimplesystems();
            
            disableoutputs();

            // defaultsystems is true only while systemclickmethod runs, and defaultplant only
            // while plantclickmethod runs, so those methods can tell a default build from a user
            // click.
            defaultsystems = true;

            systemclickmethod();
            

            defaultsystems = false;
            defaultplant = true;
            plantclickmethod();
            defaultplant = false;
            // This is cleared last, so the changes made during setup do not count as unsaved user
            // edits.
            madechanges = false;
        }
        #endregion

        #region  Getter & Setter para
        private string enpcpath;
        /// <summary>
        /// enpcpath is filled by newsimplesystemandplants from the executable's folder, and
        /// readwritepath by createsavedirectory.
        /// </summary>
        private string aeeappath;
        private string readwritepath;
        private string executablename;

        private bool IsCalculated;
        private bool wordout;
        private string currentsavefile;
        private double version;
        private bool si;
        private bool simplemode;
        private int wordoutput;
        private bool madechanges;
        private bool linked;
        private bool defaultsystems;
        private bool defaultplant;
        private string openedpath;
        private bool openedfile;
        private bool autosize;
        /// <summary>
        /// whichprog picks the workflow: 1 takes the hourly-loads branch in generatenew and the
        /// EconomicParameters dialog in btnEconomics_Click, and any other value takes the other
        /// branch.
        /// </summary>
        private int whichprog;
        private bool readinidf;
        #endregion

        #region 既存変数
        /// <summary>
        /// Win32 call that writes the short (8.3) form of path into shortPath. It returns the
        /// length written, the buffer size needed if shortPathLength is too small, or 0 on failure.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetShortPathName", CharSet = CharSet.Auto)]
        public static extern int GetShortPathName(
                [MarshalAs(UnmanagedType.LPTStr)] string path,
                [MarshalAs(UnmanagedType.LPTStr)] StringBuilder shortPath,
                int shortPathLength
                );
        /// <summary>
        /// The folder is fixed and created only when it is missing. readwritepath is set in either
        /// case.
        /// </summary>
        private void createsavedirectory()
        {
            string aaonplusfilepath = "C:\\AAONEPlus";
            if (!Directory.Exists(aaonplusfilepath))
            {
                Directory.CreateDirectory(aaonplusfilepath);
            }
            readwritepath = aaonplusfilepath;
        }
        public void setversion(double inversion)
        {
            version = inversion;
        }
        string[] systemnamequeue = new string[10];

        VariableDeclarations vd = new VariableDeclarations();

        TotalBuildingClass tbc = new TotalBuildingClass();

        string[] attachedeconrates = new string[4];
        economicsparameters ep = new economicsparameters();

        BuildingData bld = new BuildingData();

        string[] vfile0 = new string[10];

        doubledecision dd = new doubledecision();

        EPWeatherDatas weatherinput = new EPWeatherDatas();

        SimpleBuildingControl sbc = new SimpleBuildingControl();
        SimpleTemplateSystem st = new SimpleTemplateSystem();
        int[] whichgroundtemp = new int[50];

        SoilProps soilpropsfromweather = new SoilProps();

        Allplants ap = new Allplants();
        EPOutputControlTableStyle tablestyle = new EPOutputControlTableStyle();
        EPOutputtablesummaryreports tables = new EPOutputtablesummaryreports();
        EPcurrencytype defaultcountry = new EPcurrencytype();
        #endregion 既存変数

        #region Method
        #region Method_書き込み・読み込み
        /// <summary>
        /// Reads 19 on/off report switches from ReportSelection.DAT next to the executable. Its
        /// three lines hold 4, 8 and 7 space-separated values, filling switches 0–3, 4–11 and
        /// 12–18. For example, a first line "1 0 1 1" turns on switches 0, 2 and 3.
        /// </summary>
        private void readinreportselection()
        {
            int[] switches = new int[19];
            int[] linestarts = { 0, 4, 12 };
            int[] linelengths = { 4, 8, 7 };
            string reportfilename = Path.Combine(Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath), "ReportSelection.DAT");
            using (StreamReader file = new StreamReader(reportfilename))
            {
                for (int line = 0; line < 3; line++)
                {
                    string[] Data = file.ReadLine().Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    // Extra tokens on a line are ignored, and missing ones leave their switch at
                    // 0, which is off.
                    for (int i = 0; i < Data.Length && i < linelengths[line]; i++)
                    {
                        // Splitting only on spaces can leave tokens such as a tab. Trimming skips
                        // those, while a non-numeric token makes Convert.ToInt32 throw
                        // FormatException.
                        if (Data[i].Trim() != "")
                            switches[linestarts[line] + i] = Convert.ToInt32(Data[i]);
                    }
                }
            }
            for (int i = 0; i < switches.Length; i++)
            {
                // Only the value 1 turns a switch on; any other number is off. bld.reportswitch
                // needs at least 19 entries.
                bld.reportswitch[i] = switches[i] == 1;
            }
        }
        #endregion

        #region Method_EnergyPlus実行
        /// <summary>
        /// Empties the ten plant slots and swaps st and bld for new objects, which loses everything
        /// set on the old bld, such as simplemode and the report switches. Callers must set those
        /// again afterwards.
        /// </summary>
        private void clearsystemsandplants()
        {
            ap.nplants = 0;
            for (int i = 0; i < 10; i++)
            {
                ap.plants[i] = null;
            }
            st = null;
            st = new SimpleTemplateSystem();
            bld = null;
            bld = new BuildingData();
        }

        /// <summary>
        /// clearsystemsandplants runs before newbuilding and readinreportselection, because both of
        /// those write into bld, which the clear replaces.
        /// </summary>
        private void generatenew()
        {
            siunits();
            disableoutputs();
            createsavedirectory();
            clearsystemsandplants();
            // A new project starts in simple mode, as the program does.
            simplemodeactivate();
            simpleToolStripMenuItem.Enabled = true;
            bld.simplemode = true;
            newbuilding();
            readinreportselection();
            if (whichprog == 1)
            {
                hourlyloadswithsimplesystems();
                disableoutputs();
                defaultsystems = true;
                systemclickmethod();
                defaultsystems = false;
                defaultplant = true;
                plantclickmethod();
                defaultplant = false;
            }
            else
            {
                // The constructor runs both the hourly setup and the economics and table defaults,
                // but a new project gets only one of the two, chosen by whichprog.
                initialize1system(0);
                if (ep.discountedcashflow + ep.electricityinflation + ep.gasinflation + ep.lifespan + ep.maintenanceinflation + ep.marketdiscountrate + ep.oilinflation + ep.waterinflation == 0)
                {
                    ep.discountedcashflow = 20.0;
                    ep.electricityinflation = 8.0;
                    ep.gasinflation = 8.0;
                    ep.lifespan = 20.0;
                    ep.maintenanceinflation = 5.0;
                    ep.marketdiscountrate = 6.0;
                    ep.oilinflation = 8.0;
                    ep.waterinflation = 8.0;
                }
                Form94 outputform = new Form94();
                outputform.SetData(si);
                outputform.copydata();
                tablestyle = outputform.getdata1();
                tables = outputform.getdata2();
            }
            // Resetting these three marks the new project as unsaved, with no file behind it.
            madechanges = false;
            openedfile = false;
            openedpath = "";
        }

        /// <summary>
        /// Chooses the 34 output variables, each given frequency 2. nvariables must equal the
        /// length of whichvariables (34), or the loop reads past the array.
        /// </summary>
        private void setupvd()
        {
            int[] whichvariables = { 0, 1, 2, 20, 6, 8, 9, 10, 11, 12, 13, 16, 17, 23, 25, 26, 27, 28, 29, 31, 33, 34, 35, 36, 37, 38, 39, 40, 41, 42, 43, 44, 45, 5 };
            vd.nvariables = 34;
            for (int i = 0; i < vd.nvariables; i++)
            {
                vd.variablesforoutput[i] = new outputvariables();
                vd.variablesforoutput[i].frequency = 2;
                vd.variablesforoutput[i].whichvariable = whichvariables[i];
            }
        }

        public void setupall()
        {
            tbc.setsys();
        }
        /// <summary>
        /// Points the shared paths at the Enpc folder, then loads rates, demand, the default
        /// building and the default system and plant files into bld, in that order. The paths are
        /// built with "/", which Windows file APIs accept.
        /// </summary>
        private void newsimplesystemandplants()
        {
            // FileInfo is built on the executable itself, so its DirectoryName is the executable's
            // folder, and Enpc is looked for there.
            FileInfo thisfileinfo = new FileInfo(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
            GlobalENPCPath.gloabalaeeappath = thisfileinfo.DirectoryName;
            GlobalENPCPath.globalenpcpath = System.IO.Path.Combine(GlobalENPCPath.gloabalaeeappath, "Enpc");
            enpcpath = GlobalENPCPath.globalenpcpath;
            string ratedatafilename = enpcpath + "/RATEINFO1.DAT";
            string demanddatafilename = enpcpath + "/DEMAND1.DAT";
            string buildingenergyfilename = enpcpath + "/DEFAULT.BLD";
            string filename1c = enpcpath + "/OFFICE1S.DEF";
            string filename1d = enpcpath + "/OFFICE1P.DEF";
            bld.ReadinUtility(ratedatafilename);//建物単位での料金表情報読み込み
            bld.ReadinDemand(demanddatafilename);//建物単位での電気使用データ読み込み
            bld.readinbld(buildingenergyfilename);
            bld.readindefaults_system(filename1c, 0, enpcpath);//デフォルトシステムデータ読み込み
            bld.readindefaults_plant(filename1d, 0, enpcpath);//デフォルトプラントデータ読み込み

            // snames and pnames are kept in step with the loaded systems and plants, and each
            // object also gets its own name through SetName.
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
        }

        #endregion
        #region Method_画面・表示関係

        private void btnEconomics_Click(object sender, EventArgs e)
        {
            if (whichprog == 1)
            {
                EconomicParameters economicparameters = new EconomicParameters();
                economicparameters.SetData(bld.Econ, bld.aard);
                economicparameters.Activate();
                economicparameters.Focus();
                economicparameters.ShowDialog();
                // The dialog's results are copied back only when OKtoggle is set. Otherwise bld
                // keeps its previous economics.
                if (economicparameters.OKtoggle)
                {
                    bld.Econ = economicparameters.GetData();
                    bld.aard = economicparameters.GetData2();
                    // Each plant whose first utility code matches a rate code in Urate[0] takes
                    // that rate's peak settings for every month, all three indices and all 24
                    // hours. If several rates share the code, the last one in the list wins.
                    for (int i = 0; i < bld.nplants; i++)
                    {
                        for (int j = 0; j < bld.aard.Urate[0].nRates; j++)
                        {
                            if (bld.plants[i].dpCosts.UtilityCode[0] == bld.aard.Urate[0].Rate[j].RateCode)
                            {
                                for (int m = 0; m < 12; m++)
                                {
                                    for (int n = 0; n < 3; n++)
                                    {
                                        for (int p = 0; p < 24; p++)
                                        {
                                            bld.plants[i].dpCosts.edd.PeakSetting[m, n, p] = bld.aard.Urate[0].Rate[j].DemandSched.PeakSetting[m, n, p];
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // The same four files are written twice: into the Enpc folder and, through the
                    // bare names below, into the current working directory.
                    string filenamebldyplus = enpcpath + "/DEMAND.DAT";
                    string filenamebldyplus1 = enpcpath + "/DEMAND1.DAT";
                    string filename1bldyplus = enpcpath + "/RATEINFO.DAT";
                    string filename2bldyplus = enpcpath + "/RATEINFO1.DAT";
                    bld.writeoutdemand(filenamebldyplus);
                    bld.writeoutdemand1(filenamebldyplus1);
                    bld.writeoutrateinfo(filename1bldyplus);
                    bld.writeoutrateinfo1(filename2bldyplus);
                    bld.writeoutdemand("DEMAND.DAT");
                    bld.writeoutdemand1("DEMAND1.DAT");
                    bld.writeoutrateinfo("RATEINFO.DAT");
                    bld.writeoutrateinfo1("RATEINFO1.DAT");
                }
            }
            else
            {
                Form121 economicform = new Form121();
                economicform.SetData(ep);
                economicform.ShowDialog();
                // ep is replaced with the form's data however the dialog was closed, because no OK
                // check is made on this path.
                ep = economicform.GetData();
                if (economicform.forward)
                {
                    // Shown only when the economics form reports forward. No data is passed to it
                    // or read back.
                    Form55 economicdetailedform = new Form55();
                    economicdetailedform.ShowDialog();
                }
            }
        }
        public void newbuilding()
        {
            // setupweather must run first, because the climate zone passed to sbc comes from the
            // weather defaults it reads.
            setupweather();

            bld.userinfo.date = DateTime.Today.ToShortDateString();

            // A new sbc is made each time, and its units and climate zone are set before
            // rundefault.
            sbc = new SimpleBuildingControl();
            sbc.setunits(si);
            sbc.setclimatezone(weatherinput.climatezone);
            sbc.rundefault();

            this.Text = "QUANOTO Detailed Energy and Economics Analysis Program Version 1.0.1";
        }

        /// <summary>
        /// Reads weatherdefault.txt from the working directory. Lines starting with "!" and empty
        /// lines are skipped, and the remaining data lines are taken by position: 0 is the full
        /// name, 1 the type, 2 the file name, 3 the folder, 4 the city, 5 the pressure, 6 the
        /// climate zone, and 7–9 the design temperatures. Data lines after the tenth are ignored.
        /// </summary>
        public void setupweather()
        {
            int count = 0;
            string weatherfilename = "";
            using (StreamReader file = new StreamReader("weatherdefault.txt"))
            {
                string Line;
                while ((Line = file.ReadLine()) != null)
                {
                    if (!Line.StartsWith("!") && Line != "")
                    {
                        // Only the first field is used, so "Chicago, IL" gives "Chicago", because
                        // text after the first comma or semicolon is dropped.
                        string[] Data = Line.Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries);
                        if (count == 0)
                            weatherinput.FullName = Data[0].Trim();
                        else if (count == 1)
                            weatherinput.type = Convert.ToInt32(Data[0].Trim());
                        else if (count == 2)
                            weatherfilename = Data[0].Trim();
                        else if (count == 3)
                        {
                            string temppath = Data[0].Trim();
                            // The value "temp" means the WeatherFiles folder beside the
                            // executable, not a literal path.
                            if (temppath == "temp")
                            {
                                string pass2 = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
                                weatherinput.FullWeatherPath = pass2 + "/WeatherFiles";
                            }
                            else
                                weatherinput.FullWeatherPath = temppath;
                        }
                        else if (count == 4)
                            weatherinput.city = Data[0].Trim();
                        else if (count == 5)
                            weatherinput.oabarometricpressure = dd.doubleoutput(Data[0].Trim());
                        else if (count == 6)
                            weatherinput.climatezone = Convert.ToInt32(Data[0].Trim());
                        else if (count == 7)
                            weatherinput.maxdb = dd.doubleoutput(Data[0].Trim());
                        else if (count == 8)
                            weatherinput.mindb = dd.doubleoutput(Data[0].Trim());
                        else if (count == 9)
                            weatherinput.maxmcwb = dd.doubleoutput(Data[0].Trim());
                        count++;
                    }
                }
            }

            // For type 0 the file name is appended straight onto the folder with no separator, so
            // the name must begin with a separator or the folder must end with one.
            if (weatherinput.type == 0)
                weatherinput.WeatherName = weatherinput.FullWeatherPath + weatherfilename;
            else
                weatherinput.WeatherName = weatherfilename;
            // No ShowDialog is called on this form. It is given the weather data, then
            // forceshutdown and GetData run before GetData3 supplies the mean ground temperatures.
            deletewarningform helpsoilpropform = new deletewarningform();
            helpsoilpropform.SetData(weatherinput);
            helpsoilpropform.forceshutdown();
            helpsoilpropform.GetData();
            soilpropsfromweather.meangroundtemps = helpsoilpropform.GetData3();
        }


        /// <summary>
        /// Writes localdata.txt in the working directory. The first line holds altitude, latitude,
        /// pressure, zone count and loc, each followed by ", ". The second line holds the city in
        /// single quotes, followed by one line per zone naming zonedatas{i}.txt. Numbers are
        /// formatted with the current culture.
        /// </summary>
        private void writelocaldata(string loc, double alt, double lat, double oabp, string city)
        {
            using (System.IO.StreamWriter file = System.IO.File.CreateText("localdata.txt"))
            {
                file.Write(alt.ToString("f1"));
                file.Write(", ");
                file.Write(lat.ToString("f3"));
                file.Write(", ");
                double oabpinhg = 0.0;
                // The factor converts pascals to inches of mercury, so 101325 is written as
                // 29.891. A negative pressure is written as -999.000, and zero as 0.000.
                if (oabp >= 0.0)
                    oabpinhg = oabp * 0.000295;
                else
                    oabpinhg = -999.0;
                file.Write(oabpinhg.ToString("f3"));
                file.Write(", ");
                file.Write(sbc.sbc.nzones);
                file.Write(", ");
                file.Write(loc);
                file.Write(", ");
                file.WriteLine();
                file.Write("'");
                file.Write(city);
                file.Write("'");
                file.WriteLine();
                for (int i = 0; i < sbc.sbc.nzones; i++)
                {
                    string zoneFileName = "zonedatas" + i + ".txt";
                    file.WriteLine(zoneFileName);
                }
            }
        }

        /// <summary>
        /// Writes dhd.txt: the given text, then the zone count, then all zone names and then all
        /// zone volumes, one per line. A reader must expect 2 × nzones + 2 lines.
        /// </summary>
        private void writeoutinfoforspecial(string infile)
        {
            using (System.IO.StreamWriter file = System.IO.File.CreateText("dhd.txt"))
            {
                file.Write(infile);
                file.WriteLine();
                file.Write(sbc.sbc.nzones.ToString());
                file.WriteLine();
                for (int i = 0; i < sbc.sbc.nzones; i++)
                {
                    file.Write(sbc.sbc.zonenames[i]);
                    file.WriteLine();
                }
                for (int i = 0; i < sbc.sbc.nzones; i++)
                {
                    file.Write(sbc.sbc.zonevolumes[i]);
                    file.WriteLine();
                }
            }
        }
        #endregion
        #endregion
    }
}
