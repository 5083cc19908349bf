/*
 * Lets the user pick a weather site by state and city. On OK it fills a weather data object with
 * the site's file name, display name and extreme outdoor temperatures, and keeps ground
 * temperatures and soil diffusivity for the caller to fetch. SetData loads Locations2.DAT into
 * parallel arrays indexed by location, groups location names into per-state rows of the cities
 * grid, and preselects the boxes for the incoming weather file. Row i of that grid, item i of
 * comboBox1 and stateab[i] must refer to the same state. On OK, CopyDataBack maps the selection
 * back to a location index, scans the site's .WTH file for dry-bulb and wet-bulb extremes, and
 * reads its monthly temperature file. The caller then reads OKtoggle and calls GetData, GetData2
 * and GetData3.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace ALVEREX
{
    /// <summary>
    /// Form to select the location for weather data.
    /// </summary>
    public partial class Form10 : Form
    {
        /// <summary>
        /// Folder holding the running assembly; Locations2.DAT and the WEATHER subfolder are looked
        /// up under it.
        /// </summary>
        private string enpcpath;
        /// <summary>
        /// Path of the selected site's monthly temperature file; CopyDataBack stores the raw name
        /// here, and findstatfile then overwrites it with the full path.
        /// </summary>
        private string fsp;
        /// <summary>
        /// Soil diffusivity in square feet per day. findstatfile sets it only when the temperature
        /// file has a diffusivity line; otherwise it keeps its old value, which starts at 0.
        /// </summary>
        private double groundalpha;
        /// <summary>
        /// Number of lines read from the location file, blank lines included; it bounds every scan
        /// of the parallel location arrays.
        /// </summary>
        private int numlocs;
        /// <summary>
        /// Both buttons close the dialog with DialogResult.Cancel, so this flag, not the dialog
        /// result, tells the caller whether OK was pressed.
        /// </summary>
        public bool OKtoggle;
        
        
        /// <summary>
        /// Filled by ReadInData with the highest and lowest adjusted dry-bulb and the highest
        /// wet-bulb over the whole file; CopyDataBack copies them into theData.
        /// </summary>
        private double currenthighdrybulb;
        private double currentlowdrybulb;
        private double currentmcwb;
        
        

// File Names Holder for Monthly Temperature Statistics
        private string[] statfilenames = new string[400];

// Monthly mean ground temperatures
        private double[,] meangroundtemps = new double[3,12];

        /// <summary>
        /// Parallel arrays indexed by location: entry i of locations, states, filenames and
        /// statfilenames describes the same line of the location file, and at most 400 lines fit.
        /// </summary>
        private string[] locations = new string[400];
        private string[] states = new string[400]; 
        private string[] filenames = new string[400];
        /// <summary>
        /// Location names grouped by state: the row is the state index shared with comboBox1 and
        /// stateab, and the column is the order of appearance in the file; counter holds how many
        /// columns each row uses.
        /// </summary>
        private string[,] cities = new string[60, 20];
        private int[] counter = new int[60];

        /// <summary>
        /// Working copy that the dialog edits; SetData fills it from the caller's object and
        /// GetData returns it.
        /// </summary>
        ZoneLoadsLib.WeatherDatas theData = new ZoneLoadsLib.WeatherDatas();

        /// <summary>
        /// Abbreviation for each comboBox1 item, filled by setupstates; entries 54 to 59 stay null.
        /// </summary>
        private string[] stateab = new string[60];


        /// <summary>
        /// Only builds the controls; the lists stay empty until SetData runs.
        /// </summary>
        public Form10()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters here. The path must be set before the file is read, locationsort needs
        /// numlocs from loadlocationdata2, and setupboxes must run last because selecting a state
        /// fires the handler that reads the cities grid. Each call appends the state names to
        /// comboBox1 again, so alignment with stateab holds only if it is called once per form
        /// instance.
        /// </summary>
        public void SetData(ZoneLoadsLib.WeatherDatas inData)
        {
            // Only these five fields are copied into the form's own object.
            this.theData.WeatherName = inData.WeatherName;
            this.theData.OutsideDryBulbMax = inData.OutsideDryBulbMax;
            this.theData.OutsideDryBulbMin = inData.OutsideDryBulbMin;
            this.theData.OutsideWetBulbMax = inData.OutsideWetBulbMax;
            this.theData.FullName = inData.FullName;
            this.enpcpath = setpath();
            setupstates();
            setupcombobox1();
            loadlocationdata2();
            locationsort();
            setupboxes(this.theData.WeatherName);
            this.OKtoggle = false;
        }
        
        /// <summary>
        /// Turns the executing assembly's CodeBase URI into a local file path and returns the
        /// folder containing it.
        /// </summary>
        private string setpath()
        {
            return Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
        }

        /// <summary>
        /// Returns the working object; its fields describe a new site only after OK has run
        /// CopyDataBack.
        /// </summary>
        public ZoneLoadsLib.WeatherDatas GetData()
        {
            return this.theData;
        }

        /// <summary>
        /// Returns soil diffusivity in ft²/day; it reflects the chosen site only after OK has run
        /// findstatfile for a file that contains the value.
        /// </summary>
        public double GetData2()
        {
            return this.groundalpha;
        }

        /// <summary>
        /// Returns the form's own 3 x 12 array of Fahrenheit ground temperatures, not a copy, so
        /// changes made by either side are shared.
        /// </summary>
        public double[,] GetData3()
        {
            return this.meangroundtemps;
        }

        /// <summary>
        /// Function to copy the data back to the original form after the OK button is pushed.
        /// </summary>
        private void CopyDataBack()
        {
            // Stays 0 when the current weather file matches no location, so the first location's
            // name and temperature file are used then.
            int highlightindex = 0;

            // With no city selected, the line of the current weather file is used instead.
            for (int i = 0; i < numlocs; i++)
            {
                // Later matches overwrite earlier ones, so the last line with this file name wins.
                if (filenames[i] == this.theData.WeatherName)
                {
                    highlightindex = i;
                }
            }

            // comboBox2 is cleared whenever comboBox1's selection changes, so a non-negative city
            // index always belongs to the state currently selected.
            int stateindex = this.comboBox1.SelectedIndex;
            int locationindex = this.comboBox2.SelectedIndex;


            // With no city selected the index is -1, and the weather file stays as it was.
            if (locationindex >= 0)
            {
                for (int i = 0; i < numlocs; i++)
                {
                    // The name alone is not enough, because the same city name can appear under
                    // two states. For example, with state index 4, stateab[4] is "CA", so only
                    // lines whose state column is "CA" can match.
                    if (this.cities[stateindex, locationindex] == locations[i] &&
                        this.states[i] == stateab[stateindex])
                    {
                        this.theData.WeatherName = filenames[i];
                        // Holds the bare file name until findstatfile replaces it with the full
                        // path.
                        fsp = statfilenames[i];
                        highlightindex = i;
                    }
                }
            }

            // Must run before the three assignments at the end, which copy the extremes it
            // computes; a missing .WTH file makes the StreamReader constructor throw.
            ReadInData(this.theData.WeatherName);

            // The display name is "location, abbreviation": a location Springfield under "IL"
            // gives "Springfield, IL".
            StringBuilder fullname = new StringBuilder();
            fullname.Append(locations[highlightindex]);
            fullname.Append(", ");
            fullname.Append(states[highlightindex]);
            // Also refreshes meangroundtemps and groundalpha for the chosen line.
            findstatfile(highlightindex);
            this.theData.FullName = fullname.ToString();

//added to transport monthly temperatures with sitedata
            this.theData.OutsideDryBulbMax = this.currenthighdrybulb;
            this.theData.OutsideDryBulbMin = this.currentlowdrybulb;
            this.theData.OutsideWetBulbMax = this.currentmcwb;
        }

        /// <summary>
        /// Function to setup the original form information on the replacement form
        /// </summary>
        private void setupboxes(string inputfile)
        {
            // If inputfile matches no line, index stays 0 and the search below uses the first
            // location.
            int index = 0;
            int stateindex = 0;
            int locationindex = 0;

            for (int i = 0; i < numlocs; i++)
            {
                if (inputfile == filenames[i])
                {
                    index = i;
                }
            }

            // Scans all 60 by 20 cells. A cell with the same name under another state fails the
            // abbreviation test, and if nothing matches, both indices stay 0, which selects the
            // first city of the first state.
            for (int i = 0; i < 60; i++)
            {
                for (int j = 0; j < 20; j++)
                {
                    if (this.cities[i, j] == locations[index] &&
                        states[index] == stateab[i])
                    {
                        stateindex = i;
                        locationindex = j;
                    }
                }
            }

            // State first: this fires comboBox1_SelectedIndexChanged, which clears and refills
            // comboBox2, so a city chosen before it would be wiped out.
            this.comboBox1.SelectedIndex = stateindex;
            this.comboBox2.SelectedIndex = locationindex;

        }

        /// <summary>
        /// Function to establish combo box one
        /// </summary>
        private void setupcombobox1()
        {
            // Item order is the state index used by stateab and by the rows in locationsort, so an
            // item inserted here must be mirrored in both places.
            comboBox1.Items.Add("Alabama");
            comboBox1.Items.Add("Alaska");
            comboBox1.Items.Add("Arizona");
            comboBox1.Items.Add("Arkansas");
            comboBox1.Items.Add("California");
            comboBox1.Items.Add("Colorado");
            comboBox1.Items.Add("Connecticut");
            comboBox1.Items.Add("Delaware");
            comboBox1.Items.Add("Florida");
            comboBox1.Items.Add("Georgia");
            comboBox1.Items.Add("Hawaii");
            comboBox1.Items.Add("Idaho");
            comboBox1.Items.Add("Illinois");
            comboBox1.Items.Add("Indiana");
            comboBox1.Items.Add("Iowa");
            comboBox1.Items.Add("Kansas");
            comboBox1.Items.Add("Kentucky");
            comboBox1.Items.Add("Louisiana");
            comboBox1.Items.Add("Maine");
            comboBox1.Items.Add("Maryland");
            comboBox1.Items.Add("Massachusetts");
            comboBox1.Items.Add("Michigan");
            comboBox1.Items.Add("Minnesota");
            comboBox1.Items.Add("Mississippi");
            comboBox1.Items.Add("Missouri");
            comboBox1.Items.Add("Montana");
            comboBox1.Items.Add("Nebraska");
            comboBox1.Items.Add("Nevada");
            comboBox1.Items.Add("New Hampshire");
            comboBox1.Items.Add("New Jersey");
            comboBox1.Items.Add("New Mexico");
            comboBox1.Items.Add("New York");
            comboBox1.Items.Add("North Carolina");
            comboBox1.Items.Add("North Dakota");
            comboBox1.Items.Add("Ohio");
            comboBox1.Items.Add("Oklahoma");
            comboBox1.Items.Add("Oregon");
            comboBox1.Items.Add("Pennsylvania");
            comboBox1.Items.Add("Rhode Island");
            comboBox1.Items.Add("South Carolina");
            comboBox1.Items.Add("South Dakota");
            comboBox1.Items.Add("Tennessee");
            comboBox1.Items.Add("Texas");
            comboBox1.Items.Add("Utah");
            comboBox1.Items.Add("Vermont");
            comboBox1.Items.Add("Virginia");
            comboBox1.Items.Add("Washington");
            comboBox1.Items.Add("West Virginia");
            comboBox1.Items.Add("Wisconsin");
            comboBox1.Items.Add("Wyoming");
            comboBox1.Items.Add("District of Columbia");
            comboBox1.Items.Add("Canada");
            comboBox1.Items.Add("Puerto Rico");
            comboBox1.Items.Add("Other");
        }

        /// <summary>
        /// Function to load location data from Locations.Dat
        /// </summary>
        private void loadlocationdata()
        {
            // Read in information from Locations.DAT file
            // Lists the weather sites available
            using (StreamReader sr = new StreamReader(Path.Combine(enpcpath, "Locations.DAT")))
            {
                String line;
                int locationcount = 0;
                int columncount = 0;

                // Reads Locations.DAT with the same tab or semicolon columns as loadlocationdata2,
                // but every column after the state is treated as the file name, so the last such
                // column wins.
                while ((line = sr.ReadLine()) != null)
                {
                    columncount = 0;
                    foreach (String word in line.Split(new string[] { "\t", ";" }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        // Whitespace-only pieces survive Split but are not stored; they still
                        // advance columncount below.
                        if (word.Trim() != "" && word.Trim() != " ")
                        {
                            switch (columncount)
                            {
                                case 0:
                                    locations[locationcount] = word;
                                    break;
                                case 1:
                                    states[locationcount] = word;
                                    break;
                                default:
                                    // Drops the first character of the column, so "_NAME" becomes
                                    // "NAME".
                                    string word2 = word.Substring(1);
                                    filenames[locationcount] = word2;
                                    break;
                            }
                        }
                        columncount++;
                    }
                    // A blank line still counts as a location, leaving null fields at that index.
                    locationcount++;
                }
                this.numlocs = locationcount;
            }
        }

        /// <summary>
        /// Function to load location data from Locations2.dat
        /// </summary>
        private void loadlocationdata2()
        {
            // Each line holds location, state abbreviation, weather file name and monthly
            // temperature file name, separated by tabs or semicolons. Empty pieces between
            // adjacent separators are dropped, so "A;;B" yields two columns. More than 400 lines
            // would run past the arrays.
            using (StreamReader sr = new StreamReader(Path.Combine(enpcpath, "Locations2.DAT")))
            {
                String line;
                int locationcount = 0;
                int columncount = 0;

                while ((line = sr.ReadLine()) != null)
                {
                    columncount = 0;
                    foreach (String word in line.Split(new string[] { "\t", ";" }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        if (word.Trim() != "" && word.Trim() != " ")
                        {
                            switch (columncount)
                            {
                                case 0:
                                    locations[locationcount] = word;
                                    break;
                                case 1:
                                    states[locationcount] = word;
                                    break;
                                case 2:
                                    string word2 = word.Substring(1);
                                    filenames[locationcount] = word2;
                                    break;
                                case 3:   // reads site monthly temperature file name
                                    // Stored untrimmed; findstatfile trims it when it builds the
                                    // path.
                                    statfilenames[locationcount] = word;
                                    break;
                                default:
                                    break;
                            }
                        }
                        columncount++;
                    }
                    // Blank lines are counted too, leaving null entries at their index.
                    locationcount++;
                }
                this.numlocs = locationcount;
            }
        }

/// <summary>
/// Function to find Monthly Temperature data from selected weather station site from File Name stored in Locations.dat
/// </summary>
/// <param name="which"> Index number that corresponds to the weather file name</param>
        private void findstatfile(int which)
        {
            string line;

// extract monthly temperature file name from Locations.dat information
            FileInfo fi = new FileInfo(Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath));

            // fi is built from the assembly folder, so fi.DirectoryName is that folder's parent,
            // and the file is looked up in parent\ADEEAP SOURCE\WeatherFiles. The entry must be
            // non-null, so the location line needs a fourth column.
            string fsp_s = (Path.Combine(Path.Combine(Path.Combine(fi.DirectoryName, "ADEEAP SOURCE"),
                "WeatherFiles"), statfilenames[which].Trim()));

             // Overwrites the bare name that CopyDataBack stored with the full path.
             fsp = fsp_s;
            // Create an instance of StreamReader to read from a file.
            // The using statement also closes the StreamReader.
            string datastart = "Monthly Calculated \"undisturbed\" Ground Temperatures";

            // When the file is absent, meangroundtemps and groundalpha keep their previous values,
            // which are zeros on first use.
            if (File.Exists(fsp)) //checks for existence of file 
            {
             using (StreamReader sr = new StreamReader(fsp))
            {
                    // Read and display lines from the file until the end of 
                    // the file is reached.
                    while ((line = sr.ReadLine()) != null)
                    {
                        string skippedLine;
                        // The table starts one line below this heading, and the next three lines
                        // are the three rows of the array.
                        if (line.Contains(datastart))
                        {

                            // a pointer to beginning of Table numbers
                            skippedLine = sr.ReadLine();
                            // Each row's first two tokens are labels and tokens 2 onward are month
                            // values, so 12 months fill columns 0 to 11. A row with more than 14
                            // tokens would run past the array, and a missing line makes ReadLine
                            // return null so Split throws.
                            for (int rownum = 0; rownum < 3; rownum++)
                            {
                                string[] rowTokens = sr.ReadLine().Split(new string[] { "\t", " " },
                                    StringSplitOptions.RemoveEmptyEntries);
                                int colcounter = 0;
                                foreach (String word in rowTokens)
                                {
                                    if (colcounter >= 2)

                                    {
                                        double grntemp = Convert.ToDouble(word); // value in Celsius
                                        // For example, 10.0 °C becomes 10.0 × 1.8 + 32 = 50.0 °F.
                                        meangroundtemps[rownum, colcounter - 2] = (grntemp*1.8) + 32.0; // convert to Fahrenheit
                                    }
                                    colcounter++;
                                }
                            }

                        }
// read in default soil diffusivity for site
                        string diffusivitytext = "Calculations use a standard soil diffusivity of";
                        string unitstext = "{m**2/day}";
                        string dashtext = "- ";
                        if (line.Contains(diffusivitytext))
                        {
                           // Removes the sentence, the units and the dash, leaving only the
                           // number, which is parsed with the current culture. For example, "...
                           // of 0.05 {m**2/day}" leaves "0.05".
                           double alphametric = Convert.ToDouble(line.Replace(diffusivitytext, " ").Replace(unitstext, " ").Replace(dashtext, " ").Trim() );

                           // One square metre is 10.7639104167 square feet, so 0.05 m²/day becomes
                           // about 0.538 ft²/day.
                           this.groundalpha = alphametric * 10.7639104167; // changed to units of ft^2/d 
                        }                
                        
                    }
                }
            }
        
            
        }

        /// <summary>
        /// Function that sets up a list of state abbreviations
        /// </summary>
        private void setupstates()
        {
            // Index i must match comboBox1 item i and the row i that locationsort fills; "CN" and
            // "OT" pair with the Canada and Other items at 51 and 53.
            stateab[0] = "AL";
            stateab[1] = "AK";
            stateab[2] = "AZ";
            stateab[3] = "AR";
            stateab[4] = "CA";
            stateab[5] = "CO";
            stateab[6] = "CT";
            stateab[7] = "DE";
            stateab[8] = "FL";
            stateab[9] = "GA";
            stateab[10] = "HI";
            stateab[11] = "ID";
            stateab[12] = "IL";
            stateab[13] = "IN";
            stateab[14] = "IA";
            stateab[15] = "KS";
            stateab[16] = "KY";
            stateab[17] = "LA";
            stateab[18] = "ME";
            stateab[19] = "MD";
            stateab[20] = "MA";
            stateab[21] = "MI";
            stateab[22] = "MN";
            stateab[23] = "MS";
            stateab[24] = "MO";
            stateab[25] = "MT";
            stateab[26] = "NE";
            stateab[27] = "NV";
            stateab[28] = "NH";
            stateab[29] = "NJ";
            stateab[30] = "NM";
            stateab[31] = "NY";
            stateab[32] = "NC";
            stateab[33] = "ND";
            stateab[34] = "OH";
            stateab[35] = "OK";
            stateab[36] = "OR";
            stateab[37] = "PA";
            stateab[38] = "RI";
            stateab[39] = "SC";
            stateab[40] = "SD";
            stateab[41] = "TN";
            stateab[42] = "TX";
            stateab[43] = "UT";
            stateab[44] = "VT";
            stateab[45] = "VA";
            stateab[46] = "WA";
            stateab[47] = "WV";
            stateab[48] = "WI";
            stateab[49] = "WY";
            stateab[50] = "DC";
            stateab[51] = "CN";
            stateab[52] = "PR";
            stateab[53] = "OT";
        }

        /// <summary>
        /// Function to set up combo box 2
        /// </summary>
        /// <param name="stateindex"></param>
        private void setupcombobox2(int stateindex)
        {
            // counter limits the loop to filled cells, so unused null cells are never added.
            for (int i = 0; i < counter[stateindex]; i++)
            {
                comboBox2.Items.Add(cities[stateindex, i]);
            }
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing first keeps cities from the previously selected state out of the list.
            comboBox2.Items.Clear();
            comboBox2.Text = "";
            comboBox2.SelectedIndex = -1;

            if (comboBox1.SelectedIndex > -1)
            {
                setupcombobox2(comboBox1.SelectedIndex);
            }
            // A state with no locations leaves comboBox2 empty with SelectedIndex -1, so OK then
            // keeps the current weather file.
            if (comboBox2.Items.Count > 0)
            {
                comboBox2.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Function to sort the locations into the combo boxes.
        /// </summary>
        private void locationsort()
        {
            // Resetting the counters makes each sort start every row at column 0.
            for (int i = 0; i < 60; i++)
            {
                counter[i] = 0;
            }

            // Each location goes to the row of its abbreviation, in file order. If locations 3 and
            // 7 are both "AL", cities[0,0] and cities[0,1] receive them and counter[0] ends at 2.
            // Abbreviations outside this chain land in no row, and a 21st location for one state
            // exceeds the 20 columns and throws.
            for (int i = 0; i < numlocs; i++)
            {
                if (states[i] == "AL")
                {
                    this.cities[0, counter[0]] = locations[i];
                    counter[0]++;
                }
                else if (states[i] == "AK")
                {
                    this.cities[1, counter[1]] = locations[i];
                    counter[1]++;
                }
                else if (states[i] == "AZ")
                {
                    this.cities[2, counter[2]] = locations[i];
                    counter[2]++;
                }
                else if (states[i] == "AR")
                {
                    this.cities[3, counter[3]] = locations[i];
                    counter[3]++;
                }
                else if (states[i] == "CA")
                {
                    this.cities[4, counter[4]] = locations[i];
                    counter[4]++;
                }
                else if (states[i] == "CO")
                {
                    this.cities[5, counter[5]] = locations[i];
                    counter[5]++;
                }
                else if (states[i] == "CT")
                {
                    this.cities[6, counter[6]] = locations[i];
                    counter[6]++;
                }
                else if (states[i] == "DE")
                {
                    this.cities[7, counter[7]] = locations[i];
                    counter[7]++;
                }
                else if (states[i] == "FL")
                {
                    this.cities[8, counter[8]] = locations[i];
                    counter[8]++;
                }
                else if (states[i] == "GA")
                {
                    this.cities[9, counter[9]] = locations[i];
                    counter[9]++;
                }
                else if (states[i] == "HI")
                {
                    this.cities[10, counter[10]] = locations[i];
                    counter[10]++;
                }
                else if (states[i] == "ID")
                {
                    this.cities[11, counter[11]] = locations[i];
                    counter[11]++;
                }
                else if (states[i] == "IL")
                {
                    this.cities[12, counter[12]] = locations[i];
                    counter[12]++;
                }
                else if (states[i] == "IN")
                {
                    this.cities[13, counter[13]] = locations[i];
                    counter[13]++;
                }
                else if (states[i] == "IA")
                {
                    this.cities[14, counter[14]] = locations[i];
                    counter[14]++;
                }
                else if (states[i] == "KS")
                {
                    this.cities[15, counter[15]] = locations[i];
                    counter[15]++;
                }
                else if (states[i] == "KY")
                {
                    this.cities[16, counter[16]] = locations[i];
                    counter[16]++;
                }
                else if (states[i] == "LA")
                {
                    this.cities[17, counter[17]] = locations[i];
                    counter[17]++;
                }
                else if (states[i] == "ME")
                {
                    this.cities[18, counter[18]] = locations[i];
                    counter[18]++;
                }
                else if (states[i] == "MD")
                {
                    this.cities[19, counter[19]] = locations[i];
                    counter[19]++;
                }
                else if (states[i] == "MA")
                {
                    this.cities[20, counter[20]] = locations[i];
                    counter[20]++;
                }
                else if (states[i] == "MI")
                {
                    this.cities[21, counter[21]] = locations[i];
                    counter[21]++;
                }
                else if (states[i] == "MN")
                {
                    this.cities[22, counter[22]] = locations[i];
                    counter[22]++;
                }
                else if (states[i] == "MS")
                {
                    this.cities[23, counter[23]] = locations[i];
                    counter[23]++;
                }
                else if (states[i] == "MO")
                {
                    this.cities[24, counter[24]] = locations[i];
                    counter[24]++;
                }
                else if (states[i] == "MT")
                {
                    this.cities[25, counter[25]] = locations[i];
                    counter[25]++;
                }
                else if (states[i] == "NE")
                {
                    this.cities[26, counter[26]] = locations[i];
                    counter[26]++;
                }
                else if (states[i] == "NV")
                {
                    this.cities[27, counter[27]] = locations[i];
                    counter[27]++;
                }
                else if (states[i] == "NH")
                {
                    this.cities[28, counter[28]] = locations[i];
                    counter[28]++;
                }
                else if (states[i] == "NJ")
                {
                    this.cities[29, counter[29]] = locations[i];
                    counter[29]++;
                }
                else if (states[i] == "NM")
                {
                    this.cities[30, counter[30]] = locations[i];
                    counter[30]++;
                }
                else if (states[i] == "NY")
                {
                    this.cities[31, counter[31]] = locations[i];
                    counter[31]++;
                }
                else if (states[i] == "NC")
                {
                    this.cities[32, counter[32]] = locations[i];
                    counter[32]++;
                }
                else if (states[i] == "ND")
                {
                    this.cities[33, counter[33]] = locations[i];
                    counter[33]++;
                }
                else if (states[i] == "OH")
                {
                    this.cities[34, counter[34]] = locations[i];
                    counter[34]++;
                }
                else if (states[i] == "OK")
                {
                    this.cities[35, counter[35]] = locations[i];
                    counter[35]++;
                }
                else if (states[i] == "OR")
                {
                    this.cities[36, counter[36]] = locations[i];
                    counter[36]++;
                }
                else if (states[i] == "PA")
                {
                    this.cities[37, counter[37]] = locations[i];
                    counter[37]++;
                }
                else if (states[i] == "RI")
                {
                    this.cities[38, counter[38]] = locations[i];
                    counter[38]++;
                }
                else if (states[i] == "SC")
                {
                    this.cities[39, counter[39]] = locations[i];
                    counter[39]++;
                }
                else if (states[i] == "SD")
                {
                    this.cities[40, counter[40]] = locations[i];
                    counter[40]++;
                }
                else if (states[i] == "TN")
                {
                    this.cities[41, counter[41]] = locations[i];
                    counter[41]++;
                }
                else if (states[i] == "TX")
                {
                    this.cities[42, counter[42]] = locations[i];
                    counter[42]++;
                }
                else if (states[i] == "UT")
                {
                    this.cities[43, counter[43]] = locations[i];
                    counter[43]++;
                }
                else if (states[i] == "VT")
                {
                    this.cities[44, counter[44]] = locations[i];
                    counter[44]++;
                }
                else if (states[i] == "VA")
                {
                    this.cities[45, counter[45]] = locations[i];
                    counter[45]++;
                }
                else if (states[i] == "WA")
                {
                    this.cities[46, counter[46]] = locations[i];
                    counter[46]++;
                }
                else if (states[i] == "WV")
                {
                    this.cities[47, counter[47]] = locations[i];
                    counter[47]++;
                }
                else if (states[i] == "WI")
                {
                    this.cities[48, counter[48]] = locations[i];
                    counter[48]++;
                }
                else if (states[i] == "WY")
                {
                    this.cities[49, counter[49]] = locations[i];
                    counter[49]++;
                }
                else if (states[i] == "DC")
                {
                    this.cities[50, counter[50]] = locations[i];
                    counter[50]++;
                }
                else if (states[i] == "CN")
                {
                    this.cities[51, counter[51]] = locations[i];
                    counter[51]++;
                }
                else if (states[i] == "PR")
                {
                    this.cities[52, counter[52]] = locations[i];
                    counter[52]++;
                }
                else if (states[i] == "OT")
                {
                    this.cities[53, counter[53]] = locations[i];
                    counter[53]++;
                }
            }
        }

        /// <summary>
        /// Opens enpcpath\WEATHER\&lt;name&gt;.WTH and scans its records for extremes. The file has
        /// one header line, then, for each of 12 months, a line whose first token is the number of
        /// record lines that follow.
        /// </summary>
        private void ReadInData(string weatherfile)
        {
            double highdb, lowdb, highwb;
            int hoursperday = 0;

            double drybulb = 0.0;
            double wetbulb = 0.0;

            string path = Path.Combine(enpcpath, "WEATHER\\");
            StringBuilder eplusweather = new StringBuilder();
            eplusweather.Append(path);
            eplusweather.Append(weatherfile);
            eplusweather.Append(".WTH");

            StreamReader sr = new StreamReader(eplusweather.ToString());

            try
            {
                String line;
                
                int loopcounter = 0;
                int colcounter = 0;
                string[] splitline;

                line = sr.ReadLine();
                // The highs start at -500 and the low at 500, so a first record between those
                // bounds replaces all three.
                highdb = -500;
                lowdb = -500 + 1000;
                highwb = -500;

                for (int i = 0; i < 12; i++)
                {
                    // Only the first token is used: a month header starting with 24 makes the next
                    // 24 lines that month's records. If the header has no tokens, hoursperday
                    // keeps the previous month's count.
                    splitline = sr.ReadLine().Split(new string[] { "\t", "   ", " " },
                        StringSplitOptions.RemoveEmptyEntries);
                    loopcounter = 0;
                    foreach (String word in splitline)
                    {
                        if (word.Trim() != "" && word.Trim() != " " && loopcounter == 0)
                        {
                            hoursperday = Convert.ToInt32(word);
                        }
                        loopcounter++;
                    }

                    for (int j = 0; j < hoursperday; j++)
                    {
                        splitline = sr.ReadLine().Split(new string[] { "\t", "   ", " " },
                            StringSplitOptions.RemoveEmptyEntries);
                        loopcounter = 0;
                        foreach (String word in splitline)
                        {
                            // Token 1 is dry-bulb, lowered by 2.0 before comparing, and token 15
                            // is wet-bulb; a line with fewer tokens keeps the previous record's
                            // values.
                            if (word.Trim() != "" && word.Trim() != " " && loopcounter == 1)
                            {
                                drybulb = Convert.ToDouble(word);
                                // changed this from 8 to 2. Mixed up hours and minutes
                                drybulb = drybulb - 2.0;
                            }
                            if (loopcounter == 15)
                            {
                                wetbulb = Convert.ToDouble(word);
                            }
                            loopcounter++;
                        }
                        // The extremes are never reset between months, so they run across the
                        // whole file rather than per month.
                        if (drybulb > highdb)
                        {
                            highdb = drybulb;
                        }
                        if (drybulb < lowdb)
                        {
                            lowdb = drybulb;
                        }
                        if (wetbulb > highwb)
                        {
                            highwb = wetbulb;
                        }

                    }
                    // Written after every month, so the fields end with the file-wide extremes,
                    // and an exception partway through leaves the values from the months already
                    // finished.
                    this.currenthighdrybulb = highdb;
                    this.currentlowdrybulb = lowdb;
                    this.currentmcwb = highwb;
                }
            }
            finally
            {
                // Closes the file even when parsing or a missing line throws; the exception still
                // propagates to CopyDataBack.
                if (sr != null)
                    ((IDisposable)sr).Dispose();
            }
        }

        /// <summary>
        /// Sets the flag, then copies the chosen site into theData before the dialog closes.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.OKtoggle = true;
            CopyDataBack();
        }

        /// <summary>
        /// Leaves theData untouched, so GetData still returns the values passed to SetData.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            this.OKtoggle = false;
        }
    }
}
