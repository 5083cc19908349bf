using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Site selection: chooses the weather file (an EPW from the WeatherFiles folder beside the
    /// program, type 0, or any EPW file, type 1) and takes the site data from it: city and
    /// location name, barometric pressure from the elevation, the climate zone from the heating
    /// and cooling degree days, the cooling design dry bulb with its mean coincident wet bulb and
    /// the heating design dry bulb (from the file's design conditions, else from its hours), and
    /// the monthly ground temperatures at its three depths (GetData3, in F). forceshutdown takes
    /// the data without showing the dialog.
    /// </summary>
    public class deletewarningform : EditDataForm
    {
        public bool setdefaultweather;

        private EPWeatherDatas weather = new EPWeatherDatas();
        private string oldweathername = "";
        private double[,] groundtemps = new double[3, 12];
        private ComboBox comboBox1;
        private TextBox textBox1;
        private CheckBox checkBox1;
        private string weatherfolder;
        private string installfolder;

        public deletewarningform()
        {
            Text = "Site Selection";
            Name = "deletewarningform";
            // The install folder as the program takes it, so that WeatherName starts with the
            // FullWeatherPath that Program and setupweather build.
            installfolder = Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
            weatherfolder = Path.Combine(installfolder, "WeatherFiles");
            Label label1 = new Label();
            label1.Location = new System.Drawing.Point(4, 8);
            label1.Size = new System.Drawing.Size(384, 16);
            label1.Text = "Weather file (WeatherFiles folder):";
            comboBox1 = new ComboBox();
            comboBox1.Name = "comboBox1";
            comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox1.Location = new System.Drawing.Point(4, 28);
            comboBox1.Size = new System.Drawing.Size(384, 21);
            if (Directory.Exists(weatherfolder))
            {
                string[] files = Directory.GetFiles(weatherfolder, "*.epw");
                Array.Sort(files);
                foreach (string f in files)
                {
                    comboBox1.Items.Add(Path.GetFileName(f));
                }
            }
            Label label2 = new Label();
            label2.Location = new System.Drawing.Point(4, 60);
            label2.Size = new System.Drawing.Size(384, 16);
            label2.Text = "or another weather file (full path):";
            textBox1 = new TextBox();
            textBox1.Name = "textBox1";
            textBox1.Location = new System.Drawing.Point(4, 80);
            textBox1.Size = new System.Drawing.Size(384, 20);
            checkBox1 = new CheckBox();
            checkBox1.Name = "checkBox1";
            checkBox1.Location = new System.Drawing.Point(4, 112);
            checkBox1.Size = new System.Drawing.Size(384, 20);
            checkBox1.Text = "Use as the default weather";
            panel1.Controls.Add(label1);
            panel1.Controls.Add(comboBox1);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(textBox1);
            panel1.Controls.Add(checkBox1);
        }

        /// <summary>
        /// First run: no weather yet, the first file of the WeatherFiles folder is chosen.
        /// </summary>
        public void SetData()
        {
            if (comboBox1.Items.Count > 0)
            {
                comboBox1.SelectedIndex = 0;
            }
        }

        public void SetData(EPWeatherDatas inweather)
        {
            weather = inweather;
            oldweathername = inweather.WeatherName;
            string name = Path.GetFileName(inweather.WeatherName.Replace('\\', '/'));
            if (inweather.type == 0 && comboBox1.Items.Contains(name))
            {
                comboBox1.SelectedItem = name;
            }
            else if (inweather.WeatherName != "")
            {
                textBox1.Text = inweather.WeatherName;
            }
            else
            {
                SetData();
            }
        }

        /// <summary>
        /// Takes the data of the chosen file as OK does, without showing the dialog.
        /// </summary>
        public void forceshutdown()
        {
            OKtoggle = InterfacetoData();
        }

        protected override bool InterfacetoData()
        {
            string file;
            int type;
            if (textBox1.Text.Trim() != "")
            {
                file = textBox1.Text.Trim();
                type = 1;
            }
            else if (comboBox1.SelectedIndex >= 0)
            {
                file = Path.Combine(weatherfolder, comboBox1.SelectedItem.ToString());
                type = 0;
            }
            else
            {
                return Refuse("Please choose a weather file.");
            }
            if (!File.Exists(file))
            {
                return Refuse("The weather file " + file + " was not found.");
            }
            EPWeatherDatas read = new EPWeatherDatas();
            double[,] ground = new double[3, 12];
            if (!ReadEPW(file, read, ground))
            {
                return Refuse("The file " + file + " is not an EPW weather file.");
            }
            read.type = type;
            if (type == 0)
            {
                read.FullWeatherPath = Path.Combine(installfolder, "WeatherFiles/");
                read.WeatherName = read.FullWeatherPath + Path.GetFileName(file);
            }
            else
            {
                read.FullWeatherPath = Path.GetDirectoryName(file);
                read.WeatherName = file;
            }
            weather = read;
            groundtemps = ground;
            setdefaultweather = checkBox1.Checked;
            return true;
        }

        private bool Refuse(string mess)
        {
            ALVEREX.RenameWarning rw = new ALVEREX.RenameWarning();
            rw.SetData(mess);
            if (Visible)
            {
                rw.ShowDialog();
            }
            return false;
        }

        /// <summary>
        /// Reads the header and the hourly dry bulb, dew point and pressure of an EPW file.
        /// </summary>
        private static bool ReadEPW(string file, EPWeatherDatas w, double[,] ground)
        {
            CultureInfo ci = CultureInfo.InvariantCulture;
            double elevation = 0.0, designdb = double.NaN, designwb = double.NaN, heatingdb = double.NaN;
            double maxdb = double.MinValue, maxdbwb = 0.0, mindb = double.MaxValue;
            double[] daysum = new double[366];
            int[] daycount = new int[366];
            bool located = false;
            int hour = 0;
            foreach (string line in File.ReadAllLines(file))
            {
                string[] f = line.Split(',');
                if (f[0] == "LOCATION" && f.Length >= 10)
                {
                    located = true;
                    w.city = f[1].Trim();
                    w.FullName = (f[1].Trim() + " " + f[2].Trim() + " " + f[3].Trim()).Trim();
                    double.TryParse(f[9], NumberStyles.Float, ci, out elevation);
                }
                else if (f[0] == "DESIGN CONDITIONS")
                {
                    int h = Array.IndexOf(f, "Heating"), c = Array.IndexOf(f, "Cooling");
                    if (h > 0 && h + 3 < f.Length) double.TryParse(f[h + 3], NumberStyles.Float, ci, out heatingdb);
                    // Cooling is followed by the hottest month, the daily range, then the 0.4 %
                    // dry bulb and its mean coincident wet bulb.
                    if (c > 0 && c + 4 < f.Length)
                    {
                        double.TryParse(f[c + 3], NumberStyles.Float, ci, out designdb);
                        double.TryParse(f[c + 4], NumberStyles.Float, ci, out designwb);
                    }
                }
                else if (f[0] == "GROUND TEMPERATURES" && f.Length > 1)
                {
                    int n = 0;
                    int.TryParse(f[1], out n);
                    for (int d = 0; d < n && d < 3; d++)
                    {
                        for (int m = 0; m < 12; m++)
                        {
                            int k = 2 + d * 16 + 4 + m;
                            double t;
                            if (k < f.Length && double.TryParse(f[k], NumberStyles.Float, ci, out t))
                            {
                                ground[d, m] = t * 1.8 + 32.0;
                            }
                        }
                    }
                }
                else if (located && f.Length > 9 && f[0].Trim().Length == 4 && char.IsDigit(f[0].Trim()[0]))
                {
                    double db, dp, p;
                    if (!double.TryParse(f[6], NumberStyles.Float, ci, out db) || !double.TryParse(f[7], NumberStyles.Float, ci, out dp) || !double.TryParse(f[9], NumberStyles.Float, ci, out p))
                    {
                        continue;
                    }
                    int day = Math.Min(hour / 24, 365);
                    daysum[day] += db;
                    daycount[day]++;
                    if (db > maxdb)
                    {
                        maxdb = db;
                        maxdbwb = WetBulb(db, dp, p);
                    }
                    if (db < mindb)
                    {
                        mindb = db;
                    }
                    hour++;
                }
            }
            if (!located || hour == 0)
            {
                return false;
            }
            double hdd18 = 0.0, cdd10 = 0.0;
            for (int d = 0; d < 366; d++)
            {
                if (daycount[d] == 0) continue;
                double mean = daysum[d] / daycount[d];
                hdd18 += Math.Max(0.0, 18.0 - mean);
                cdd10 += Math.Max(0.0, mean - 10.0);
            }
            w.climatezone = ClimateZone(hdd18, cdd10);
            // Standard atmosphere pressure at the site's elevation, in Pa.
            w.oabarometricpressure = Math.Round(101325.0 * Math.Pow(1.0 - 2.25577e-5 * elevation, 5.2559), 0);
            w.maxdb = double.IsNaN(designdb) ? maxdb : designdb;
            w.maxmcwb = double.IsNaN(designwb) ? maxdbwb : designwb;
            w.mindb = double.IsNaN(heatingdb) ? mindb : heatingdb;
            return true;
        }

        /// <summary>
        /// The ASHRAE 90.1 thermal climate zone, 1 to 8, from the degree days (base 18 C heating,
        /// base 10 C cooling).
        /// </summary>
        private static int ClimateZone(double hdd18, double cdd10)
        {
            if (cdd10 > 5000.0) return 1;
            if (cdd10 > 3500.0) return 2;
            if (hdd18 <= 2000.0) return 3;
            if (hdd18 <= 3000.0) return 4;
            if (hdd18 <= 4000.0) return 5;
            if (hdd18 <= 5000.0) return 6;
            if (hdd18 <= 7000.0) return 7;
            return 8;
        }

        /// <summary>
        /// Wet bulb (C) from dry bulb and dew point (C) and pressure (Pa), by bisection on the
        /// psychrometric equation.
        /// </summary>
        private static double WetBulb(double db, double dp, double p)
        {
            double w = 0.621945 * Pws(dp) / (p - Pws(dp));
            double lo = dp, hi = db;
            for (int i = 0; i < 40; i++)
            {
                double wb = (lo + hi) / 2.0;
                double wsstar = 0.621945 * Pws(wb) / (p - Pws(wb));
                double wcalc = ((2501.0 - 2.326 * wb) * wsstar - 1.006 * (db - wb)) / (2501.0 + 1.86 * db - 4.186 * wb);
                if (wcalc > w) hi = wb; else lo = wb;
            }
            return Math.Round((lo + hi) / 2.0, 1);
        }

        private static double Pws(double t)
        {
            return 610.94 * Math.Exp(17.625 * t / (t + 243.04));
        }

        public EPWeatherDatas GetData()
        {
            return weather;
        }

        public double[,] GetData3()
        {
            return groundtemps;
        }

        /// <summary>
        /// True when a weather file other than the one handed in was taken.
        /// </summary>
        public bool GetStat()
        {
            return weather.WeatherName != oldweathername;
        }
    }
}
