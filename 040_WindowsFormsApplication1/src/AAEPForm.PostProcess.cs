/*
 * Merges per-plant simulation results and reads tab-separated report text, then drives which
 * output menu items are enabled. postprocess2 reads one CSV per plant with readincsv and copies
 * the data into one iocsvclass, which it writes out. pp3 and postprocess read every line of each
 * plant's report file. They find a section by its marker string, read values at fixed row offsets
 * from it, and pass location totals to writelocaldata. Small helpers slice 3-D arrays, format
 * chart titles and cell names, fetch curve coefficients and format "!-" annotated lines.
 * checkoutputreports and disableoutputs switch menu items on and off according to whether the
 * result files exist on disk.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Microsoft.Office.Interop.Word;
using ep = EnergyPlusLibrary;
using zg = ZedGraph;

using CommandLib;


namespace WindowsFormsApplication1
{
    public partial class AAEPForm : Form
    {
        /// <summary>
        /// Builds one combined data set from the CSV files of the first ap.nplants plants and
        /// writes it out. insourcefiles2 must hold at least ap.nplants paths. The environment block
        /// comes only from the first plant. Zone data is copied from every plant in turn, so for a
        /// given zone index the last plant read supplies the final values.
        /// </summary>
        private void postprocess2(string[] insourcefiles2)
        {
            // Accumulator for the merged result. Only environmentdata and zonedatas are filled
            // here before the two write calls.
            ep.iocsvclass iO = new ep.iocsvclass();

            for (int i = 0; i < ap.nplants; i++)
            {
                ep.iocsvclass iO1 = new ep.iocsvclass();
                // The freshly constructed object is replaced by whatever readincsv returns, so the
                // first construction has no effect on the data.
                iO1 = readincsv(insourcefiles2[i]);
                // Environment rows are the same input for every plant, so they are copied once: 5
                // rows by 8760 entries, taken from plant 0.
                if (i==0)
                {
                    for (int j = 0; j < 5; j++)
                    {
                        for (int day = 0; day < 8760; day++)
                        {
                            iO.environmentdata[j,day] = iO1.environmentdata[j,day];
                        }
                    }
                }
                // Copies every zone, hour and entry from this plant, covering all sbc.sbc.nzones
                // zones. A later plant overwrites the same cells. With three plants, for example,
                // zonedatas ends up holding plant 3's values.
                for (int j = 0; j < sbc.sbc.nzones; j++)
                {
                    for (int hour = 0; hour < 24; hour++)
                    {
                        for (int day = 0; day < 8760; day++)
                        {
                            iO.zonedatas[j,hour,day] = iO1.zonedatas[j,hour,day];
                        }
                    }
                }

            }

            // For building type 5, zone 0's data is replaced. All 24 hourly slots are cleared
            // first, so only slot 0 carries a value afterwards.
            if (sbc.sbc.basicbuildingdata.buildingtype == 5)
            {
                for (int hour = 0; hour < 24; hour++)
                {
                    for (int day = 0; day < 8760; day++)
                    {
                        iO.zonedatas[0,hour,day] = 0.0;
                    }
                }
                for (int day = 0; day < 8760; day++)
                {
                    // Each of the 8760 entries of hour slot 0 gets the same constant, element 1 of
                    // the first system's air setpoint array.
                    iO.zonedatas[0, 0, day] = bld.systems[0].dsAirSys.Air1.SetPoint[1];
                }

            }
            // The environment is written before the zone data. writezonedatas is told how many
            // zones to emit, matching the copy loop above.
            iO.writeenvironment();
            iO.writezonedatas(sbc.sbc.nzones);
        }

        /// <summary>
        /// Scans each plant's tab-separated report file for summary values. For every plant it
        /// calls writelocaldata with the weather location name and the cost and CO2 totals. The
        /// other arrays filled here stay local to this method. Parsing relies on fixed row offsets
        /// after each marker line, so any change to the report layout shifts every value read.
        /// </summary>
        private void pp3(string[] insourcefiles)
        {
            // The first dimension of each array is the plant index, capped at 10. ap.nplants must
            // not exceed 10. The inner sizes limit the field counts the report rows may have: 2
            // header fields, 11 unit fields, and 1 label plus 11 numbers per monthly or peak row.
            string[,,] categ = new string[10, 2, 2];
            string[,,] units = new string[10, 1, 11];
            string[,,] monthz = new string[10, 12, 1];
            double[,,] monthr = new double[10, 12, 11];
            string[,,] peakz = new string[10, 3, 1];
            double[,,] peakr = new double[10, 3, 11];
            string[,,] peaku = new string[10, 1, 11];
            int itrack = 0;
            double[] systemkBtuOLD = new double[10];
            double[] ggeGasOLD = new double[10];
            double[] NAGasOLD = new double[10];
            double[] espGasOLD = new double[10];
            double[] gasusage = new double[10];
            double[] waterusage = new double[10];
            double[] elecusage = new double[10];
            double[] peghusage = new double[10];
            double[] peudhusage = new double[10];
            double[] pcudhusage = new double[10];
            string[] columnunits = new string[17];
            double[] floorarea = new double[10];
            double[] watercost = new double[10];
            double[] gascost = new double[10];
            double[] reductionvacuum = new double[10];
            double[] reductionpump = new double[10];
            double[] reductionfan = new double[10];
            double[] reductioninter = new double[10];
            string[] infilenames = new string[10];
            // These are shared across plants and not reset inside the plant loop. If a file lacks
            // the marker, writelocaldata receives the previous plant's totals, or 0.0 for the
            // first plant.
            double oldtotalcost = 0.0;
            double oldtotalco2 = 0.0;
            // C# already zero-initialises new double arrays, so this loop only restates the
            // starting values for five of them.
            for (int j5 = 0; j5 < 10; j5++)
            {
                systemkBtuOLD[j5] = 0.0;
                gasusage[j5] = 0.0;
                elecusage[j5] = 0.0;
                waterusage[j5] = 0.0;
                peghusage[j5] = 0.0;
            }
            // Always copies ten entries, so insourcefiles must have a length of at least 10 even
            // when fewer plants are used. Otherwise an IndexOutOfRangeException is thrown.
            for (int j5 = 0; j5 < 10; j5++)
            {
                infilenames[j5] = insourcefiles[j5];
            }

            for (int j2 = 0; j2 < ap.nplants; j2++)
            {
                // The whole file is read into memory. A missing file throws, and the remaining
                // plants are then not processed.
                string[] lines = System.IO.File.ReadAllLines(infilenames[j2]);
                // The -1000 sentinels keep the offset checks below from matching before their
                // marker is seen. For example, with location = -1000, i == location + 7 would need
                // i = -993, which never occurs.
                int rowsave = -1000;
                int peakpos = -1000;
                int demandSummaryPos = -1000;
                int economicsSummaryPos = -1000;
                int location = -1000;

                string tempstr;
                for (int i = 0; i < lines.Length; i++)
                {
                    // A marker can appear more than once. Each occurrence moves the anchor, so
                    // later rows are read relative to the last one found.
                    if (lines[i].Contains("InputVerificationandResultsSummary"))
                    {
                        location = i;
                    }
                    if (i == location + 7)
                    {
                        string[] words = lines[i].Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);

                        oldtotalcost = dd.doubleoutput(words[1]);
                    }
                    if (i == location + 9)
                    {
                        string[] words = lines[i].Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);

                        oldtotalco2 = dd.doubleoutput(words[1]);

                    }
                    // The four rows at offsets 12 to 15 after this marker are each checked on
                    // their own. So the electric, water and gas rows may appear in any order
                    // within that range.
                    if (lines[i].Contains("Economics Results Summary Report"))
                    {
                        economicsSummaryPos = i;

                    }
                    if (i == economicsSummaryPos + 12)
                    {
                        string[] words = lines[i].Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                        // Rows with fewer than 7 non-empty fields are skipped. This leaves the
                        // matching array entry at its previous value, zero unless set earlier for
                        // this plant.
                        if (words.Length >= 7)
                        {
                            if (words[5].Contains("ELECT"))
                            {
                                espGasOLD[j2] = Convert.ToDouble(words[6]);
                            }
                            else if (words[5].Contains("WATER"))
                            {
                                NAGasOLD[j2] = Convert.ToDouble(words[6]);
                            }
                            else if (words[5].Contains("GAS"))
                            {
                                ggeGasOLD[j2] = Convert.ToDouble(words[6]);
                            }
                        }
                    }
                    if (i == economicsSummaryPos + 13)
                    {
                        string[] words = lines[i].Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                        if (words.Length >= 7)
                        {
                            if (words[5].Contains("ELECT"))
                            {
                                espGasOLD[j2] = Convert.ToDouble(words[6]);
                            }
                            else if (words[5].Contains("WATER"))
                            {
                                NAGasOLD[j2] = Convert.ToDouble(words[6]);
                            }
                            else if (words[5].Contains("GAS"))
                            {
                                ggeGasOLD[j2] = Convert.ToDouble(words[6]);
                            }
                        }
                    }
                    if (i == economicsSummaryPos + 14)
                    {
                        string[] words = lines[i].Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                        if (words.Length >= 7)
                        {
                            if (words[5].Contains("ELECT"))
                            {
                                espGasOLD[j2] = Convert.ToDouble(words[6]);
                            }
                            else if (words[5].Contains("WATER"))
                            {
                                NAGasOLD[j2] = Convert.ToDouble(words[6]);
                            }
                            else if (words[5].Contains("GAS"))
                            {
                                ggeGasOLD[j2] = Convert.ToDouble(words[6]);
                            }
                        }
                    }
                    if (i == economicsSummaryPos + 15)
                    {
                        string[] words = lines[i].Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                        if (words.Length >= 7)
                        {
                            if (words[5].Contains("ELECT"))
                            {
                                espGasOLD[j2] = Convert.ToDouble(words[6]);
                            }
                            else if (words[5].Contains("WATER"))
                            {
                                NAGasOLD[j2] = Convert.ToDouble(words[6]);
                            }
                            else if (words[5].Contains("GAS"))
                            {
                                ggeGasOLD[j2] = Convert.ToDouble(words[6]);
                            }
                        }
                    }



                    // Fixed offsets from this marker select single rows: 43, 48, 49 and 53 each
                    // supply one value in field 1, and 57 supplies four values.
                    if (lines[i].Contains("AnnualBuildingUtilityPerformanceSummary"))
                    {
                        peakpos = i;

                    }
                    // The values read at offsets 43, 48, 49 and 53 are each added into
                    // waterusage[j2] as well as stored in their own arrays. waterusage therefore
                    // ends as the sum of those four values.
                    if (i == peakpos + 43)
                    {
                        string[] words = lines[i].Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                        gasusage[j2] = Convert.ToDouble(words[1]);
                        waterusage[j2] += gasusage[j2];
                    }
                    if (i == peakpos + 48)
                    {
                        string[] words = lines[i].Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);

                        peudhusage[j2] = Convert.ToDouble(words[1]);
                        waterusage[j2] += peudhusage[j2];

                    }
                    if (i == peakpos + 49)
                    {
                        string[] words = lines[i].Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);

                        pcudhusage[j2] = Convert.ToDouble(words[1]);
                        waterusage[j2] += pcudhusage[j2];
                    }
                    if (i == peakpos + 53)
                    {
                        string[] words = lines[i].Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);

                        elecusage[j2] = Convert.ToDouble(words[1]);
                        waterusage[j2] += elecusage[j2];
                    }
                    // Fields 1, 2, 3 and 6 of this row are read, so the row must split into at
                    // least 7 non-empty fields.
                    if (i == peakpos + 57)
                    {
                        string[] words = lines[i].Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);

                        peghusage[j2] = Convert.ToDouble(words[1]);
                        watercost[j2] = Convert.ToDouble(words[2]);
                        gascost[j2] = Convert.ToDouble(words[3]);
                        floorarea[j2] = Convert.ToDouble(words[6]);

                    }

                    // Row 21 after this marker supplies the single value stored in
                    // reductionvacuum.
                    if (lines[i].Contains("DemandEndUseComponentsSummary"))
                    {
                        demandSummaryPos = i;
                    }
                    if (i == demandSummaryPos + 21)
                    {
                        string[] words = lines[i].Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);

                        reductionvacuum[j2] = Convert.ToDouble(words[1]);
                    }
                    // The marker line itself is the first header row. Its tab-separated fields go
                    // into categ, which holds only two fields per row, so a third field would
                    // throw.
                    if (lines[i].Contains("AirLoopSystemComponentEnergyUseMonthly"))
                    {
                        rowsave = i;

                        string[] words = lines[i].Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                        for (int j1 = 0; j1 < words.Length; j1++)
                        {
                            categ[j2, 0, j1] = words[j1];
                        }

                        // itrack counts how many monthly-table markers were met across all plants.
                        // It is not read later in this method.
                        itrack++;
                    }
                    // Rows 1 and 2 after the marker are the second header row and the unit row.
                    // The unit row may have at most 11 fields.
                    if (i == rowsave + 1)
                    {
                        string[] words = lines[i].Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                        for (int j1 = 0; j1 < words.Length; j1++)
                        {
                            categ[j2, 1, j1] = words[j1];

                        }
                    }
                    if (i == rowsave + 2)
                    {
                        string[] words = lines[i].Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                        for (int j1 = 0; j1 < words.Length; j1++)
                        {
                            units[j2, 0, j1] = words[j1];
                        }
                    }
                    // At offset 3, all twelve monthly rows are read in one step using i + j1
                    // rather than waiting for later loop passes. The file must therefore have at
                    // least 12 lines from here on.
                    if (i == rowsave + 3)
                    {
                        for (int j1 = 0; j1 < 12; j1++)
                        {
                            string[] words = lines[i + j1].Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                            for (int j = 0; j < words.Length; j++)
                            {
                                // Field 0 of each row is the row label. The fields after it shift
                                // down by one, so field 1 lands in column 0 of monthr.
                                if (j == 0) monthz[j2, j1, j] = words[j];
                                else monthr[j2, j1, j - 1] = Convert.ToDouble(words[j]);
                            }
                        }
                    }
                    // Offset 16 is the first of three rows read together into peakz and peakr,
                    // with the same label and value split as the monthly rows.
                    if (i == rowsave + 16)
                    {
                        for (int j1 = 0; j1 < 3; j1++)
                        {
                            string[] words = lines[i + j1].Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                            for (int j = 0; j < words.Length; j++)
                            {
                                if (j == 0) peakz[j2, j1, j] = words[j];
                                else peakr[j2, j1, j - 1] = Convert.ToDouble(words[j]);
                            }
                        }
                    }
                }
                // The location name is the weather file's last path segment without the _TMY3.epw
                // suffix. For example, C:\weather\SiteA_TMY3.epw becomes "SiteA " after the
                // replace and "SiteA" after Trim. A name without that suffix is passed through
                // unchanged apart from trimming.
                string weatherfile = weatherinput.WeatherName;
                string[] pathParts = weatherfile.Split(new string[] { "\\", "/" }, StringSplitOptions.RemoveEmptyEntries);
                tempstr = pathParts[pathParts.Length - 1].Replace("_TMY3.epw", " ");
                // Called once per plant, with the totals that are current after that plant's file
                // was scanned.
                writelocaldata(tempstr.Trim(), oldtotalco2, oldtotalcost, weatherinput.oabarometricpressure, weatherinput.city);
            }
        }


        /// <summary>
        /// Runs the same report scan as pp3, calls writelocaldata the same way, then derives column
        /// names and units for each plant's monthly table and rescales values according to si. The
        /// same preconditions apply: at most 10 plants and at least 10 entries in insourcefiles.
        /// The arrays it fills and the columnunits labels stay local to this method.
        /// </summary>
        private void postprocess(string[] insourcefiles)
        {

            string[,,] categ = new string[10, 2, 2];
            string[,,] units = new string[10, 1, 11];
            string[,,] monthz = new string[10, 12, 1];
            double[,,] monthr = new double[10, 12, 11];
            string[,,] peakz = new string[10, 3, 1];
            double[,,] peakr = new double[10, 3, 11];
            string[,,] peaku = new string[10, 1, 11];
            int itrack = 0;
            double[] systemkBtuOLD = new double[10];
            double[] gasusage = new double[10];
            double[] waterusage = new double[10];
            double[] elecusage = new double[10];
            double[] peghusage = new double[10];
            double[] peudhusage = new double[10];
            double[] pcudhusage = new double[10];
            string[] columnunits = new string[17];
            double[] floorarea = new double[10];
            double[] watercost = new double[10];
            double[] gascost = new double[10];
            double[] NAGasOLD = new double[10];
            double[] ggeGasOLD = new double[10];
            double[] espGasOLD = new double[10];
            double[] reductionvacuum = new double[10];
            double[] reductionpump = new double[10];
            double[] reductionfan = new double[10];
            double[] reductioninter = new double[10];
            string[] infilenames = new string[10];
            double oldtotalcost = 0.0;
            double oldtotalco2 = 0.0;
            // Unlike pp3, this loop resets peudhusage rather than waterusage. Both start at zero
            // anyway because of array default initialisation.
            for (int j5 = 0; j5 < 10; j5++)
            {
                systemkBtuOLD[j5] = 0.0;
                gasusage[j5] = 0.0;
                peudhusage[j5] = 0.0;
                elecusage[j5] = 0.0;
                peghusage[j5] = 0.0;
            }
            for (int j5 = 0; j5 < 10; j5++)
            {
                infilenames[j5] = insourcefiles[j5];
            }

            // Each plant is handled fully in turn: scan, writelocaldata, unit parsing and scaling,
            // before the next file is read.
            for (int j2 = 0; j2 < ap.nplants; j2++)
            {
                string[] lines = System.IO.File.ReadAllLines(infilenames[j2]);
                int rowsave = -1000;
                int peakpos = -1000;
                int demandSummaryPos = -1000;
                int economicsSummaryPos = -1000;
                int location = -1000;

                string tempstr;
                for (int i = 0; i < lines.Length; i++)
                {
                    if (lines[i].Contains("InputVerificationandResultsSummary"))
                    {
                        location = i;
                    }
                    if (i == location + 7)
                    {
                        string[] words = lines[i].Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);

                        oldtotalcost = dd.doubleoutput(words[1]);
                    }
                    if (i == location + 9)
                    {
                        string[] words = lines[i].Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);

                        oldtotalco2 = dd.doubleoutput(words[1]);

                    }
                    if (lines[i].Contains("Economics Results Summary Report"))
                    {
                        economicsSummaryPos = i;

                    }
                    // The economics, annual-summary, demand and monthly-table offsets below match
                    // pp3 exactly. A layout change must be made in both methods.
                    if (i == economicsSummaryPos + 12)
                    {
                        string[] words = lines[i].Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                        if (words.Length >= 7)
                        {
                            if (words[5].Contains("ELECT"))
                            {
                                espGasOLD[j2] =  Convert.ToDouble(words[6]);
                            }
                            else if (words[5].Contains("WATER"))
                            {
                                NAGasOLD[j2] = Convert.ToDouble(words[6]);
                            }
                            else if (words[5].Contains("GAS"))
                            {
                                ggeGasOLD[j2] = Convert.ToDouble(words[6]);
                            }
                        }
                    }
                    if (i == economicsSummaryPos + 13)
                    {
                        string[] words = lines[i].Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                        if (words.Length >= 7)
                        {
                            if (words[5].Contains("ELECT"))
                            {
                                espGasOLD[j2] = Convert.ToDouble(words[6]);
                            }
                            else if (words[5].Contains("WATER"))
                            {
                                NAGasOLD[j2] = Convert.ToDouble(words[6]);
                            }
                            else if (words[5].Contains("GAS"))
                            {
                                ggeGasOLD[j2] = Convert.ToDouble(words[6]);
                            }
                        }
                    }
                    if (i == economicsSummaryPos + 14)
                    {
                        string[] words = lines[i].Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                        if (words.Length >= 7)
                        {
                            if (words[5].Contains("ELECT"))
                            {
                                espGasOLD[j2] =  Convert.ToDouble(words[6]);
                            }
                            else if (words[5].Contains("WATER"))
                            {
                                NAGasOLD[j2] = Convert.ToDouble(words[6]);
                            }
                            else if (words[5].Contains("GAS"))
                            {
                                ggeGasOLD[j2] = Convert.ToDouble(words[6]);
                            }
                        }
                    }
                    if (i == economicsSummaryPos + 15)
                    {
                        string[] words = lines[i].Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                        if (words.Length >= 7)
                        {
                            if (words[5].Contains("ELECT"))
                            {
                                espGasOLD[j2] =  Convert.ToDouble(words[6]);
                            }
                            else if (words[5].Contains("WATER"))
                            {
                                NAGasOLD[j2] = Convert.ToDouble(words[6]);
                            }
                            else if (words[5].Contains("GAS"))
                            {
                                ggeGasOLD[j2] = Convert.ToDouble(words[6]);
                            }
                        }
                    }


                    // Offsets 43, 48, 49 and 53 are summed into waterusage here too, before the si
                    // scaling below is applied to every total.
                    if (lines[i].Contains("AnnualBuildingUtilityPerformanceSummary"))
                    {
                        peakpos = i;

                    }
                    if (i == peakpos + 43)
                    {
                        string[] words = lines[i].Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                        gasusage[j2] = Convert.ToDouble(words[1]);
                        waterusage[j2] += gasusage[j2];
                    }
                    if (i == peakpos + 48)
                    {
                        string[] words = lines[i].Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);

                        peudhusage[j2] = Convert.ToDouble(words[1]);
                        waterusage[j2] += peudhusage[j2];

                    }
                    if (i == peakpos + 49)
                    {
                        string[] words = lines[i].Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);

                        pcudhusage[j2] = Convert.ToDouble(words[1]);
                        waterusage[j2] += pcudhusage[j2];
                    }
                    if (i == peakpos + 53)
                    {
                        string[] words = lines[i].Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);

                        elecusage[j2] = Convert.ToDouble(words[1]);
                        waterusage[j2] += elecusage[j2];
                    }
                    if (i == peakpos + 57)
                    {
                        string[] words = lines[i].Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);

                        peghusage[j2] = Convert.ToDouble(words[1]);
                        watercost[j2] = Convert.ToDouble(words[2]);
                        gascost[j2] = Convert.ToDouble(words[3]);
                        floorarea[j2] = Convert.ToDouble(words[6]);

                    }

                    if (lines[i].Contains("DemandEndUseComponentsSummary"))
                    {
                        demandSummaryPos = i;
                    }
                    if (i == demandSummaryPos + 21)
                    {
                        string[] words = lines[i].Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);

                        reductionvacuum[j2] = Convert.ToDouble(words[1]);
                    }
                    // The monthly table's first header row. The unit row at offset 2 is what the
                    // name and unit parsing after the scan works on.
                    if (lines[i].Contains("AirLoopSystemComponentEnergyUseMonthly"))
                    {
                        rowsave = i;

                        string[] words = lines[i].Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                        for (int j1 = 0; j1 < words.Length; j1++)
                        {
                            categ[j2, 0, j1] = words[j1];
                        }

                        itrack++;
                    }
                    if (i == rowsave + 1)
                    {
                        string[] words = lines[i].Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                        for (int j1 = 0; j1 < words.Length; j1++)
                        {
                            categ[j2, 1, j1] = words[j1];

                        }
                    }
                    if (i == rowsave + 2)
                    {
                        string[] words = lines[i].Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                        for (int j1 = 0; j1 < words.Length; j1++)
                        {
                            units[j2, 0, j1] = words[j1];
                        }
                    }
                    // Reads the twelve monthly rows in one step. Values stay in their raw form
                    // until the ELECTRIC and GAS conversion after the scan.
                    if (i == rowsave + 3)
                    {
                        for (int j1 = 0; j1 < 12; j1++)
                        {
                            string[] words = lines[i + j1].Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                            for (int j = 0; j < words.Length; j++)
                            {
                                if (j == 0) monthz[j2, j1, j] = words[j];
                                else monthr[j2, j1, j - 1] = Convert.ToDouble(words[j]);
                            }
                        }
                    }
                    if (i == rowsave + 16)
                    {
                        for (int j1 = 0; j1 < 3; j1++)
                        {
                            string[] words = lines[i + j1].Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                            for (int j = 0; j < words.Length; j++)
                            {
                                if (j == 0) peakz[j2, j1, j] = words[j];
                                else peakr[j2, j1, j - 1] = Convert.ToDouble(words[j]);
                            }
                        }
                    }

                }
                string weatherfile = weatherinput.WeatherName;
                string[] pathParts = weatherfile.Split(new string[] { "\\", "/" }, StringSplitOptions.RemoveEmptyEntries);
                tempstr = pathParts[pathParts.Length - 1].Replace("_TMY3.epw", " ");
                // writelocaldata runs before unit parsing and scaling, so it receives the raw
                // totals read from the file.
                writelocaldata(tempstr.Trim(), oldtotalco2, oldtotalcost, weatherinput.oabarometricpressure, weatherinput.city);
                // Turns each of the 11 raw unit-row fields into a column name, kept in units, and
                // a unit label, kept in peaku.
                for (int j1 = 0; j1 < 11; j1++)
                {
                    // A missing field becomes an empty string, so the Split and the later Contains
                    // checks never see null.
                    if (units[j2, 0, j1] == null) units[j2, 0, j1] = "";
                    // An empty separator array makes Split break on whitespace.
                    string[] pieces = units[j2, 0, j1].Split(new string[0], StringSplitOptions.RemoveEmptyEntries);

                    ArrayList temp = new ArrayList();
                    StringBuilder columnName = new StringBuilder();
                    StringBuilder unit = new StringBuilder();

                    for (int i = 0; i < pieces.Length; i++)
                    {
                        temp.Insert(i, pieces[i]);
                    }
                    // Drops pieces 0, 1 and the second-to-last one. Pieces in between become the
                    // name, each followed by a space, and the last piece becomes the unit. For six
                    // pieces A B C D E F, the name is "C D " and the unit is "F". With three
                    // pieces the name is empty and the third piece is the unit.
                    for (int i = 0; i < temp.Count; i++)
                    {
                        if (i != 0 && i != 1 && i != (temp.Count - 2))
                        {
                            if (i != (temp.Count - 1))
                            {
                                columnName.Append(temp[i]);
                                columnName.Append(" ");

                            }
                            else
                            {
                                unit.Append(temp[i]);
                            }

                        }
                        // These stores happen on every pass of the inner loop, so the final values
                        // are those after the last piece. With no pieces, the loop body never
                        // runs: units keeps the empty string and peaku stays null.
                        units[j2, 0, j1] = columnName.ToString();
                        peaku[j2, 0, j1] = unit.ToString();
                    }
                }

                // Conversion is applied column by column. It runs only when si is true, and it is
                // chosen by a substring of the parsed column name.
                for (int j1 = 0; j1 < 11; j1++)
                {
                    // Electric columns are divided by 3,600,000 and relabelled [kWh]: all 12
                    // monthly values and all 3 peak values of column j1. A name containing both
                    // ELECTRIC and GAS would be divided by both factors.
                    if (units[j2, 0, j1].Contains("ELECTRIC") && si)
                    {
                        peaku[j2, 0, j1] = "[kWh]";
                        for (int j = 0; j < 12; j++)
                        {
                            monthr[j2, j, j1] = monthr[j2, j, j1] / 3600000.0;
                        }
                        for (int j = 0; j < 3; j++)
                        {
                            peakr[j2, j, j1] = peakr[j2, j, j1] / 3600000.0;
                        }

                    }
                    // Gas columns are divided by 1,055,055.6 and relabelled [kBtu], for the same
                    // 12 monthly and 3 peak values.
                    if (units[j2, 0, j1].Contains("GAS") && si)
                    {
                        peaku[j2, 0, j1] = "[kBtu]";
                        for (int j = 0; j < 12; j++)
                        {
                            monthr[j2, j, j1] = monthr[j2, j, j1] / 1055055.6;
                        }
                        for (int j = 0; j < 3; j++)
                        {
                            peakr[j2, j, j1] = peakr[j2, j, j1] / 1055055.6;
                        }

                    }

                }
                // When si is true, each annual total is multiplied by 277.777..., which is 1000 /
                // 3.6. The same factor is used for every total, including the summed waterusage.
                if (si)
                {
                    gasusage[j2] = gasusage[j2] * 277.77777777777777;
                    elecusage[j2] = elecusage[j2] * 277.77777777777777;
                    pcudhusage[j2] = pcudhusage[j2] * 277.77777777777777;
                    peudhusage[j2] = peudhusage[j2] * 277.77777777777777;
                    waterusage[j2] = waterusage[j2] * 277.77777777777777;
                    peghusage[j2] = peghusage[j2] * 277.77777777777777;
                }
                else
                {
                    // When si is false, each annual total is divided by 3.412 instead.
                    gasusage[j2] = gasusage[j2] / 3.412;
                    elecusage[j2] = elecusage[j2] / 3.412;
                    pcudhusage[j2] = pcudhusage[j2] / 3.412;
                    peudhusage[j2] = peudhusage[j2] / 3.412;
                    waterusage[j2] = waterusage[j2] / 3.412;
                    peghusage[j2] = peghusage[j2] / 3.412;

                }
                // Divided by 1000 whatever the value of si.
                reductionvacuum[j2] = reductionvacuum[j2] / 1000.0;

            }
            // Labels for up to 17 summary columns. Indexes 6 and 8 are left null.
            columnunits[0] = "(kWh)";
            columnunits[1] = "(kWh)";
            columnunits[2] = "(kWh)";
            columnunits[3] = "(kWh)";
            columnunits[4] = "(kWh)";
            columnunits[5] = "(kWh)";
            columnunits[7] = "(kW)";
            columnunits[9] = "(cubic feet)";
            columnunits[10] = "($)";
            columnunits[11] = "($)";
            columnunits[12] = "($)";
            columnunits[13] = "($)";
            columnunits[14] = "($)";
            columnunits[15] = "($)";
            columnunits[16] = "($)";
        }



        /// <summary>
        /// Copies one r by c slice, at first index which, out of a 3-D string array. which, r and c
        /// must fit the source dimensions or an IndexOutOfRangeException is thrown. For example,
        /// setstringmatrix(monthz, 0, 12, 1) gives plant 0's twelve month labels.
        /// </summary>
        private string[,] setstringmatrix(string[,,] inputstring, int which, int r, int c)
        {
            string[,] output = new string[r, c];
            for (int i1 = 0; i1 < r; i1++)
            {
                for (int j1 = 0; j1 < c; j1++)
                {
                    output[i1, j1] = inputstring[which, i1, j1];
                }
            }
            return output;
        }
        /// <summary>
        /// The double counterpart of setstringmatrix, with the same bounds rules. For example,
        /// setdoublematrix(monthr, 2, 12, 11) returns plant 2's monthly values.
        /// </summary>
        private double[,] setdoublematrix(double[,,] inputdouble, int which, int r, int c)
        {
            double[,] output = new double[r, c];
            for (int i1 = 0; i1 < r; i1++)
            {
                for (int j1 = 0; j1 < c; j1++)
                {
                    output[i1, j1] = inputdouble[which, i1, j1];
                }
            }
            return output;
        }

        /// <summary>
        /// Builds a title of the form "name (unit)" no longer than 31 characters by cutting the end
        /// of the name. For example, a 30-character name with "[kWh]" gives total 36, so 5
        /// characters are removed: 25 + 1 + 5 = 31. units must be shorter than 31 characters, or
        /// Remove gets a negative start index and throws.
        /// </summary>
        private string charttitle(string columntitle, string units)
        {
            int total = columntitle.Length + units.Length + 1;
            string modifiedcolumntitle = "";
            // The + 1 in total counts the space placed between the name and the units.
            if (total > 31)
            {
                modifiedcolumntitle = columntitle.Remove(columntitle.Length - (total - 31));
            }
            else
            {
                modifiedcolumntitle = columntitle;
            }

            StringBuilder strInputBld = new StringBuilder();
            strInputBld.Append(modifiedcolumntitle);
            strInputBld.Append(" ");
            // Square brackets become parentheses, so "[kBtu]" appears as "(kBtu)".
            string tempstr = units.Replace("[", "(");
            tempstr = tempstr.Replace("]", ")");
            strInputBld.Append(tempstr);


            string OutputColumn2 = strInputBld.ToString();

            return OutputColumn2;
        }
        /// <summary>
        /// Concatenates a column string and a row number, for example ("B", 12) gives "B12".
        /// </summary>
        private string createoutputstrings(string column, int row)
        {
            StringBuilder strInputBld = new StringBuilder();
            strInputBld.Append(column);
            strInputBld.Append(row);
            string OutputStr = strInputBld.ToString();

            return OutputStr;
        }
        /// <summary>
        /// Returns six curve values, chosen by the system group index1 and the member index index2:
        /// four coefficients, then the minimum and maximum x. index2 must be valid for the chosen
        /// group's array.
        /// </summary>
        private double[] elecenthalpyout(int index1, int index2)
        {
            double[] output = new double[6];
            int temper = 0;
            // index1 values 0, 1, 3, 4, 5 and 6 each read from a different system array. Any other
            // value, including 2, leaves temper at 0, and curve type 0 is then used.
            if (index1 == 0)
            {
                temper = st.ts.system1[index2].systemunitary.elecenthalpycurve;
            }
            else if (index1 == 1)
            {
                temper = st.ts.system2[index2].heatpumpunitary.elecenthalpycurve;

            }
            else if (index1 == 3)
            {
                temper = st.ts.system4[index2].systemvav.elecenthalpycurve;

            }
            else if (index1 == 4)
            {
                temper = st.ts.system5[index2].systemvav.elecenthalpycurve;

            }
            else if (index1 == 5)
            {
                temper = st.ts.system6[index2].systemvav.elecenthalpycurve;

            }
            else if (index1 == 6)
            {
                temper = st.ts.system7[index2].systemvav.elecenthalpycurve;

            }
            // setcurve must run after curvetype is assigned, because it fills the coefficients and
            // limits read just below.
            ep.elecenthalpycurve curve = new ep.elecenthalpycurve();
            curve.curvetype = temper;
            curve.setcurve();
            output[0] = curve.coeff1;
            output[1] = curve.coeff2;
            output[2] = curve.coeff3;
            output[3] = curve.coeff4;
            output[4] = curve.minx;
            output[5] = curve.maxx;
            return output;
        }
        /// <summary>
        /// Appends a separator and a "!-" note after data. Type 1 adds a comma and type 2 a
        /// semicolon, and any other type appends the description directly after data. For example,
        /// (1, "Zone1", "Name") gives "Zone1,          !- Name".
        /// </summary>
        private string buildoutline(int type, string data, string description)
        {
            StringBuilder strInputBld = new StringBuilder();
            strInputBld.Append(data);
            if (type == 1)
            {
                strInputBld.Append(",          !- ");

            }
            if (type == 2)
            {
                strInputBld.Append(";          !- ");

            }
            strInputBld.Append(description);

            return (strInputBld.ToString());

        }
        /// <summary>
        /// Clicking the reports menu re-checks the disk, so file-dependent items reflect files
        /// created since the last check.
        /// </summary>
        private void reportsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            checkoutputreports();
        }

        /// <summary>
        /// Has no body. checkoutputreports and disableoutputs set whether this item is enabled.
        /// </summary>
        private void resultsSummaryToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void buildingOutputToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void systemOutputToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Enables menu entries for result files that exist under readwritepath. Items are only
        /// ever set to enabled here, so disableoutputs is needed to reset them.
        /// </summary>
        private void checkoutputreports()
        {
            // whichprog 1 hands off completely to the Word or non-Word setup, chosen by whether
            // wordoutput is positive. The file checks below are skipped.
            if (whichprog == 1)
            {
                if (wordoutput > 0)
                {
                    setupreportsword();
                }
                else
                {
                    setupreportsnoword();
                }
            }
            else

            {

                // The summary file name is the save file's base plus "_Summary.xlsx". For example,
                // "house.idf" gives "house_Summary.xlsx".
                StringBuilder extnBld = new StringBuilder();
                string extension;
                if (currentsavefile.Contains("."))
                {
                    // Only the text before the first dot is kept, so "my.house.idf" gives
                    // "my_Summary.xlsx". ext is computed but not used.
                    string[] pieces = currentsavefile.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                    string minusext = pieces[0].Trim();
                    string ext = pieces[1].Trim();
                    extnBld.Append(minusext);
                    extnBld.Append("_");
                    extnBld.Append("Summary");
                    extnBld.Append(".xlsx");
                }
                else
                {
                    extnBld.Append(currentsavefile);
                    extnBld.Append("_");
                    extnBld.Append("Summary");
                    extnBld.Append(".xlsx");
                }
                extension = extnBld.ToString();

                // The summary menu item is enabled only when that exact file exists in
                // readwritepath.
                if (System.IO.File.Exists(Path.Combine(readwritepath, extension)))
                {
                    resultsSummaryXLSToolStripMenuItem.Enabled = true;
                }

                // For each plant i, three names are tried: base_(i+1)Table with .html, .csv and
                // .txt. Each existing file enables its parent menu item and that plant's submenu
                // entry.
                for (int i = 0; i < ap.nplants; i++)
                {
                    StringBuilder fextnBld = new StringBuilder();
                    string fextension;
                    if (currentsavefile.Contains("."))
                    {
                        string[] pieces = currentsavefile.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                        string minusext = pieces[0].Trim();
                        string ext = pieces[1].Trim();
                        fextnBld.Append(minusext);
                        fextnBld.Append("_");
                        fextnBld.Append((i + 1));
                        fextnBld.Append("Table");
                        fextnBld.Append(".html");
                    }
                    else
                    {
                        fextnBld.Append(currentsavefile);
                        fextnBld.Append("_");
                        fextnBld.Append((i + 1));
                        fextnBld.Append("Table");
                        fextnBld.Append(".html");
                    }
                    fextension = fextnBld.ToString();

                    // An HTML table enables the results-summary menu. The plant entries without a
                    // numeric suffix belong to this menu.
                    if (System.IO.File.Exists(Path.Combine(readwritepath, fextension)))
                    {
                        resultsSummaryToolStripMenuItem.Enabled = true;
                        // Only plants 0 to 5 have menu entries. For a seventh or later plant, only
                        // the parent item is enabled.
                        if (i == 0)
                        {
                            plant1ToolStripMenuItem.Enabled = true;
                        }
                        else if (i == 1)
                        {
                            plant2ToolStripMenuItem.Enabled = true;
                        }
                        else if (i == 2)
                        {
                            plant3ToolStripMenuItem.Enabled = true;
                        }
                        else if (i == 3)
                        {
                            plant4ToolStripMenuItem.Enabled = true;
                        }
                        else if (i == 4)
                        {
                            plant5ToolStripMenuItem.Enabled = true;
                        }
                        else if (i == 5)
                        {
                            plant6ToolStripMenuItem.Enabled = true;
                        }
                    }
                    StringBuilder sextnBld = new StringBuilder();
                    string sextension;
                    if (currentsavefile.Contains("."))
                    {
                        string[] pieces = currentsavefile.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                        string minusext = pieces[0].Trim();
                        string ext = pieces[1].Trim();
                        sextnBld.Append(minusext);
                        sextnBld.Append("_");
                        sextnBld.Append((i + 1));
                        sextnBld.Append("Table");
                        sextnBld.Append(".csv");
                    }
                    else
                    {
                        sextnBld.Append(currentsavefile);
                        sextnBld.Append("_");
                        sextnBld.Append((i + 1));
                        sextnBld.Append("Table");
                        sextnBld.Append(".csv");
                    }
                    sextension = sextnBld.ToString();

                    // A CSV table enables the building-output menu and the plant entries with
                    // suffix 1.
                    if (System.IO.File.Exists(Path.Combine(readwritepath, sextension)))
                    {
                        buildingOutputToolStripMenuItem.Enabled = true;
                        if (i == 0)
                        {
                            plant1ToolStripMenuItem1.Enabled = true;
                        }
                        else if (i == 1)
                        {
                            plant2ToolStripMenuItem1.Enabled = true;
                        }
                        else if (i == 2)
                        {
                            plant3ToolStripMenuItem1.Enabled = true;
                        }
                        else if (i == 3)
                        {
                            plant4ToolStripMenuItem1.Enabled = true;
                        }
                        else if (i == 4)
                        {
                            plant5ToolStripMenuItem1.Enabled = true;
                        }
                        else if (i == 5)
                        {
                            plant6ToolStripMenuItem1.Enabled = true;
                        }
                    }
                    StringBuilder tsextnBld = new StringBuilder();
                    string tsextension;
                    if (currentsavefile.Contains("."))
                    {
                        string[] pieces = currentsavefile.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                        string minusext = pieces[0].Trim();
                        string ext = pieces[1].Trim();
                        tsextnBld.Append(minusext);
                        tsextnBld.Append("_");
                        tsextnBld.Append((i + 1));
                        tsextnBld.Append("Table");
                        tsextnBld.Append(".txt");
                    }
                    else
                    {
                        tsextnBld.Append(currentsavefile);
                        tsextnBld.Append("_");
                        tsextnBld.Append((i + 1));
                        tsextnBld.Append("Table");
                        tsextnBld.Append(".txt");
                    }
                    tsextension = tsextnBld.ToString();

                    // A TXT table enables the system-output menu and the plant entries with suffix
                    // 2.
                    if (System.IO.File.Exists(Path.Combine(readwritepath, tsextension)))
                    {
                        systemOutputToolStripMenuItem.Enabled = true;
                        if (i == 0)
                        {
                            plant1ToolStripMenuItem2.Enabled = true;
                        }
                        else if (i == 1)
                        {
                            plant2ToolStripMenuItem2.Enabled = true;
                        }
                        else if (i == 2)
                        {
                            plant3ToolStripMenuItem2.Enabled = true;
                        }
                        else if (i == 3)
                        {
                            plant4ToolStripMenuItem2.Enabled = true;
                        }
                        else if (i == 4)
                        {
                            plant5ToolStripMenuItem2.Enabled = true;
                        }
                        else if (i == 5)
                        {
                            plant6ToolStripMenuItem2.Enabled = true;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Resets the output menus. whichprog 1 delegates to disableoutput.
        /// </summary>
        private void disableoutputs()
        {
            if (whichprog == 1)
            {
                disableoutput();
            }
            else
            {

                // Also disables reportsToolStripMenuItem, which checkoutputreports never sets back
                // to enabled.
                resultsSummaryXLSToolStripMenuItem.Enabled = false;
                reportsToolStripMenuItem.Enabled = false;
                resultsSummaryToolStripMenuItem.Enabled = false;
                buildingOutputToolStripMenuItem.Enabled = false;
                systemOutputToolStripMenuItem.Enabled = false;
                plant1ToolStripMenuItem.Enabled = false;
                plant2ToolStripMenuItem.Enabled = false;
                plant3ToolStripMenuItem.Enabled = false;
                plant4ToolStripMenuItem.Enabled = false;
                plant5ToolStripMenuItem.Enabled = false;
                plant6ToolStripMenuItem.Enabled = false;
                plant1ToolStripMenuItem1.Enabled = false;
                plant2ToolStripMenuItem1.Enabled = false;
                plant3ToolStripMenuItem1.Enabled = false;
                plant4ToolStripMenuItem1.Enabled = false;
                plant5ToolStripMenuItem1.Enabled = false;
                plant6ToolStripMenuItem1.Enabled = false;
                plant1ToolStripMenuItem2.Enabled = false;
                plant2ToolStripMenuItem2.Enabled = false;
                plant3ToolStripMenuItem2.Enabled = false;
                plant4ToolStripMenuItem2.Enabled = false;
                plant5ToolStripMenuItem2.Enabled = false;
                plant6ToolStripMenuItem2.Enabled = false;
            }
        }

        /// <summary>
        /// Has no body, so clicking this item does nothing.
        /// </summary>
        private void calculationToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
    }
}
